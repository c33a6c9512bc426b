/*
 * Implements Communication over a System.IO.Ports serial port held in a single field. Open builds
 * that port from a SerialPortCommunicationSettings value after closing any earlier one. Every
 * read, write and ClearData call first goes through AssertOpen, which throws
 * CommunicationException with reason CLOSED when no open port exists. The single-byte write and
 * whole-buffer overloads forward to the offset-and-count forms, and GetChannels works without an
 * open port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace hi
{
    internal class SerialPortCommunication : Communication
    {
        private SerialPort port = null;

        /// <summary>
        /// The check compares the exact runtime type, so a null or any other settings type throws a
        /// plain Exception before the cast.
        /// </summary>
        public void Open(string portName, CommunicationSettings settings)
        {
            if (settings == null ||
                settings.GetType() != typeof(SerialPortCommunicationSettings))
            {
                throw new Exception();
            }

            SerialPortCommunicationSettings serialSettings =
                (SerialPortCommunicationSettings)settings;

            Open(portName, serialSettings);
        }

        public void Open(string portName, SerialPortCommunicationSettings settings)
        {
            // Closing first releases a port left open by an earlier call, so reopening does not
            // leak it.
            Close();

            try
            {
                this.port = new SerialPort(portName, settings.baudRate, settings.parity,
                    settings.dataBits, settings.stopBits);

                // Reads and writes that wait longer than 10000 ms throw a TimeoutException.
                port.ReadTimeout = 10000;
                port.WriteTimeout = 10000;
                port.Handshake = Handshake.None;
                // Bytes with parity errors are replaced by this value instead of being dropped.
                // Mono does not implement ParityReplace (its setter throws), so it is skipped there.
                if (Type.GetType("Mono.Runtime") == null)
                    port.ParityReplace = 44;
                // RTS is raised and DTR is held low, with no handshaking.
                port.RtsEnable = true;
                port.DtrEnable = false;
                port.Open();
                // Stale bytes left in either buffer are dropped, so the first read sees only new
                // data.
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
            }
            catch (Exception e)
            {
                // Any failure during construction or opening is wrapped with reason
                // UNABLE_TO_OPEN, and the original is kept as the inner exception.
                throw new CommunicationException(CommunicationException.Reason.UNABLE_TO_OPEN,
                    "Failed to open comm port", e);
            }

            return;
        }

        public void Close()
        {
            // Closing is a no-op when no port exists or it is already closed.
            if (port == null || !port.IsOpen)
                return;

            port.Close();
            port.Dispose();
        }

        public string[] GetChannels()
        {
            return SerialPort.GetPortNames();
        }

        public string ReadLine()
        {
            AssertOpen();

            return port.ReadLine();
        }

        public byte Read()
        {
            AssertOpen();
            // Blocks until a byte arrives or the read timeout expires.
            return (byte)port.ReadByte();
        }

        public int Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            AssertOpen();

            // Returns how many bytes were actually read, which can be fewer than count.
            return port.Read(buffer, offset, count);
        }

        public void ClearData()
        {
            AssertOpen();
            // Repeats the discard with a 10 ms pause until a check finds no new input, so it only
            // returns once the line has gone quiet.
            do
            {
                port.DiscardInBuffer();
                port.DiscardOutBuffer();

                Thread.Sleep(10);
            } while (port.BytesToRead > 0);
        }

        public byte[] ReadAvailable()
        {
            AssertOpen();
            MemoryStream data = new MemoryStream();
            // Drains the input in chunks sized to BytesToRead and sleeps 100 ms after each chunk,
            // so bytes still arriving are collected. An empty array is returned when nothing is
            // waiting.
            while (port.BytesToRead > 0)
            {
                byte[] chunk = new byte[port.BytesToRead];
                // Only the count actually read is copied, not the full chunk size.
                data.Write(chunk, 0, port.Read(chunk, 0, chunk.Length));
                Thread.Sleep(100);
            }
            return data.ToArray();
        }

        public void WriteLine(string line)
        {
            AssertOpen();
            port.WriteLine(line);
        }

        public void Write(string text)
        {
            AssertOpen();
            port.Write(text);
        }

        public void Write(byte data)
        {
            Write(new byte[] { data });
        }

        public void Write(byte[] buffer)
        {
            Write(buffer, 0, buffer.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            AssertOpen();

            port.Write(buffer, offset, count);
        }

        private void AssertOpen()
        {
            if (port == null || !port.IsOpen)
                throw new CommunicationException(CommunicationException.Reason.CLOSED);
        }
    }
}

// Stand-in for the two-channel temperature logger, a device this machine does not have. It opens
// a pseudo-terminal, links a serial port name such as /dev/ttyUSB0 to it, and answers the
// logger's side of the protocol that src/HI141Protocol.cs speaks, from a list of readings.
// Run under stubs/serial-env: LoggerDevice.exe PORT PASSWORD READINGS-FILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class LoggerDevice : IDisposable
    {
        private const byte ACK = 27;
        private const byte CAN = 24;
        private const byte DLE = 10;
        private const byte ENQ = 5;
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;
        private const int LOG_DONE = 3;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)]
        private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern int unlockpt(int fd);
        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fds, uint count, int timeout);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkPath);
        [DllImport("libc")]
        private static extern int unlink(string path);

        private readonly string m_link;
        private readonly int m_master;
        private readonly int m_slave;
        private readonly Thread m_thread;
        private volatile bool m_running = true;

        private readonly List<double[]> m_readings;
        private readonly Dictionary<string, byte[]> m_blocks = new Dictionary<string, byte[]>();
        private ushort m_password;
        private bool m_session;
        private int m_state = LOG_DONE;
        private bool m_fahrenheit;
        private bool m_channel1;
        private bool m_channel2;
        private int? m_sampleNumber;

        /// <summary>
        /// Each reading holds one value, or two for two channels.
        /// </summary>
        public LoggerDevice(string link, ushort password, IList<double[]> readings)
        {
            m_link = link;
            m_password = password;
            m_readings = new List<double[]>(readings);
            m_channel1 = true;
            m_channel2 = m_readings.Any(r => r.Length > 1);

            DateTime start = DateTime.Now;
            m_blocks["/LI"] = new byte[] { 0xFC, 0x00, 0x59, 0x00, 0x00, 0xFF };
            m_blocks["/ST"] = new byte[] { 0, 0, Bcd(start.Second), Bcd(start.Minute), Bcd(start.Hour),
                Bcd(start.Day), Bcd(start.Month), Bcd(start.Year - 2000), 0, 0, 0 };
            m_blocks["/DT"] = new byte[4];
            int total = ValuesHeld().Count;
            m_blocks["/TS"] = new byte[] { (byte)total, (byte)(total >> 8), 0, 0 };

            m_master = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_master < 0 || grantpt(m_master) != 0 || unlockpt(m_master) != 0)
                throw new IOException("No pseudo-terminal: error " + Marshal.GetLastWin32Error());
            string slaveName = Marshal.PtrToStringAnsi(ptsname(m_master));
            // Held open so that the master reads no hang-up between the program's opens.
            m_slave = open(slaveName, O_RDWR | O_NOCTTY);
            unlink(link);
            if (symlink(slaveName, link) != 0)
                throw new IOException("Cannot link " + link + ": error " + Marshal.GetLastWin32Error());

            m_thread = new Thread(Run);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        public void Dispose()
        {
            m_running = false;
            m_thread.Join();
            unlink(m_link);
            close(m_slave);
            close(m_master);
        }

        public static List<double[]> ReadReadings(string file)
        {
            return File.ReadAllLines(file)
                .Where(line => line.Trim().Length > 0)
                .Select(line => line.Split(new[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
        }

        public static void Main(string[] args)
        {
            using (new LoggerDevice(args[0], ushort.Parse(args[1]), ReadReadings(args[2])))
            {
                Console.WriteLine("Logger stand-in on " + args[0] + "; it ends when its input ends.");
                Console.In.ReadToEnd();
            }
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    byte command = Next();
                    if (command == ENQ)
                    {
                        Send(ACK);
                        Send(Enquiry());
                    }
                    else if (command == DLE)
                    {
                        WakeUp();
                    }
                    else if (command == '?' || command == '/')
                    {
                        string name = Encoding.ASCII.GetString(new[] { command, Next(), Next() });
                        if (m_session || name == "?EN")
                            Answer(name);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void WakeUp()
        {
            Send(ACK);
            int high = Next();
            Send(ACK);
            int low = Next();
            m_session = (high << 8 | low) == m_password;
            Send(m_session ? ACK : CAN);
        }

        private void Answer(string command)
        {
            switch (command)
            {
                case "?EN":
                    Send(ACK);
                    m_session = false;
                    break;
                case "/EN":
                    Send(ACK);
                    byte[] status = Next(2);
                    Send(ACK);
                    m_state = status[0] >> 5;
                    m_channel1 = (status[0] & 0x04) != 0;
                    m_channel2 = (status[0] & 0x02) != 0;
                    m_fahrenheit = (status[1] & 0x01) != 0;
                    m_session = false;
                    break;
                case "/AL": Keep(command, 8); break;
                case "/TS": Keep(command, 4); break;
                case "/DT": Keep(command, 4); break;
                case "/PW":
                    byte[] password = Keep(command, 4);
                    m_password = (ushort)(password[0] << 8 | password[1]);
                    break;
                case "/LI": Keep(command, 6); break;
                case "/ST": Keep(command, 11); break;
                case "/NS":
                    byte[] number = Keep(command, 4);
                    m_sampleNumber = number[0] | number[1] << 8;
                    break;
                case "/ID":
                    Send(ACK);
                    Next(16);
                    Send(ACK, ACK);
                    Next(16);
                    Send(ACK);
                    break;
                case "?CL":
                    Send(ACK);
                    Send(new byte[51]);
                    break;
                case "?LI":
                case "?ST":
                case "?DT":
                case "?TS":
                    Send(ACK);
                    Send(m_blocks["/" + command.Substring(1)]);
                    Send(ACK);
                    break;
                case "?NS":
                    int sampleNumber = m_sampleNumber ?? ValuesHeld().Count;
                    Send(ACK);
                    for (int i = 0; i < 8; i++)
                        Send((byte)sampleNumber, (byte)(sampleNumber >> 8));
                    Send(ACK);
                    break;
                case "?RD":
                    SendData();
                    break;
            }
        }

        /// <summary>
        /// Takes a command's data block: ACK after the command, ACK after the data.
        /// </summary>
        private byte[] Keep(string command, int length)
        {
            Send(ACK);
            byte[] data = Next(length);
            Send(ACK);
            m_blocks[command] = data;
            return data;
        }

        private byte[] Enquiry()
        {
            byte[] data = new byte[14];
            data[1] = (byte)(m_fahrenheit ? 1 : 0);
            data[2] = (byte)(m_state << 5 | (m_channel1 ? 0x04 : 0) | (m_channel2 ? 0x02 : 0));
            // Firmware digit 2; channel 2 fitted and an LCD.
            data[3] = 0x23;
            string serial = "123456";
            for (int i = 0; i < 6; i++)
                data[10 - i] = OddParity((byte)serial[i]);
            return data;
        }

        private static byte OddParity(byte value)
        {
            int ones = 0;
            for (int bit = 0; bit < 7; bit++)
                ones += (value >> bit) & 1;
            return (byte)(ones % 2 == 0 ? value | 0x80 : value);
        }

        /// <summary>
        /// The values in the order they are logged: channel 1 then channel 2 of each reading with
        /// both channels in use, else the one channel's value of each.
        /// </summary>
        private List<double> ValuesHeld()
        {
            List<double> values = new List<double>();
            foreach (double[] reading in m_readings)
            {
                if (m_channel1)
                    values.Add(reading[0]);
                if (m_channel2)
                    values.Add(reading[reading.Length - 1]);
            }
            return values;
        }

        private void SendData()
        {
            byte[] total = m_blocks["/TS"];
            int count = total[0] | total[1] << 8;
            List<double> values = ValuesHeld();

            Send(ACK);
            int sent = 0;
            for (; sent < count && sent < values.Count; sent++)
            {
                Send(Encode(values[sent]));
                Send(ACK);
            }
            if (sent < count)
                Send(ACK);
        }

        /// <summary>
        /// Tenths of a degree: byte 0 their tens and units in BCD, byte 1 low nibble their
        /// hundreds, byte 1 bits 4-5 hundreds of degrees, or 3 below zero.
        /// </summary>
        private static byte[] Encode(double value)
        {
            int tenths = (int)Math.Round(Math.Abs(value) * 10);
            int point = value < 0 ? 3 : tenths / 1000;
            tenths %= 1000;
            return new byte[] { Bcd(tenths % 100), (byte)(tenths / 100 | point << 4) };
        }

        private static byte Bcd(int value)
        {
            return (byte)((value / 10) << 4 | value % 10);
        }

        private byte Next()
        {
            return Next(1)[0];
        }

        private byte[] Next(int length)
        {
            byte[] data = new byte[length];
            byte[] one = new byte[1];
            for (int i = 0; i < length; i++)
            {
                PollFd pollFd = new PollFd { fd = m_master, events = POLLIN };
                while (poll(ref pollFd, 1, 100) <= 0 || read(m_master, one, (IntPtr)1).ToInt64() != 1)
                {
                    if (!m_running)
                        throw new OperationCanceledException();
                    pollFd.revents = 0;
                }
                data[i] = one[0];
            }
            return data;
        }

        private void Send(params byte[] data)
        {
            write(m_master, data, (IntPtr)data.Length);
        }
    }
}

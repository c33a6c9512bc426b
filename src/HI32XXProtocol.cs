/*
 * Talks to a meter over a Communication link with framed text commands; Connect succeeds only when
 * the meter-info query yields a parsed reply, which is cached in deviceInformation so later calls
 * skip the link. Logging and data reading are not supported and report failure.
 */
using System.Linq;
using System.Text;

namespace hi
{
    class HI32XXProtocol : Protocol
    {
        private const byte COMMAND_PREFIX = 0x10;
        private const byte COMMAND_SUFFFIX = 0x0D;

        private const string COMMAND_METER_INFO = "MDR";

        /// <summary>
        /// Stays null until a reply is parsed; once set, GetDeviceInformation returns it without
        /// sending anything.
        /// </summary>
        private DeviceInformation deviceInformation = null;

        public HI32XXProtocol(Communication comm) : base(comm)
        {

        }

        public override bool Connect(ConnectOptions options, out ConnectResult result)
        {
            // Default outcome, kept when the query throws a CommunicationException or yields no
            // information.
            result = ConnectResult.INVALID_RESPONSE;
            
            try
            {
                GetDeviceInformation();

                if (deviceInformation != null)
                {
                    result = ConnectResult.CONNECTED;

                    return true;
                }
            }
            catch (CommunicationException)
            {
            }

            return false;
        }

        public override bool Disconnect()
        {
            return true;
        }

        public override bool StartLogging(LogSessionInformation logSessionInfo)
        {
            // Logging is not supported here, so the request always reports failure.
            return false;
        }

        public override bool ReadData(out LoggingSession session)
        {
            session = null;
            return false;
        }

        public override DeviceInformation GetDeviceInformation()
        {
            if (deviceInformation == null)
            {
                // Goes out as 0x10, the ASCII bytes of MDR, then 0x0D.
                SendCommand(COMMAND_METER_INFO);
                // Reads exactly 14 bytes; ASCII decoding gives one character per byte, so the
                // reply string has 14 characters.
                string response = Read(14);

                // Response <chars: 6><firmware version: 5 chars><delimiter: single byte, 0x0D>
                if (response != null && response.Length >= 6)
                {
                    deviceInformation = new DeviceInformation();
                    deviceInformation.name = response.Substring(0, 6);
                    // Index 6 is skipped; firmware takes indices 7 to 13, seven characters
                    // including any trailing delimiter.
                    deviceInformation.firmware = response.Substring(7);
                }
            }

            return deviceInformation;
        }

        private void SendCommand(string command)
        {
            comm.Write(COMMAND_PREFIX);
            comm.Write(command);
            comm.Write(COMMAND_SUFFFIX);
        }

        /// <summary>
        /// Reads a string of a specified fixed character length
        /// </summary>
        /// <param name="chars">Num characters to read from the meter</param>
        /// <returns></returns>
        private string Read(int chars)
        {
            byte[] data = new byte[chars];
            comm.Read(data);

            return Encoding.ASCII.GetString(data);
        }
    }
}

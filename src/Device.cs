/*
 * Wraps one found device, keeping the DeviceInformation read during discovery together with the
 * Protocol that talks to it and the Communication channel beneath, and forwards connect, logging
 * and read calls to the protocol.
 */
namespace hi
{
    class Device
    {
        private DeviceInformation m_deviceInformation;
        private Protocol m_protocol;
        private Communication m_comm;

        public string Name
        {
            get
            {
                return m_deviceInformation != null ? m_deviceInformation.name : null;
            }
        }
        
        public DeviceInformation DeviceInformation
        {
            get
            {
                return m_deviceInformation;
            }
        }

        public bool Connected
        {
            get
            {
                // A device built without a protocol reports false here instead of throwing.
                return m_protocol != null && m_protocol.Connected;
            }
        }

        public Device(DeviceInformation deviceInformation, Protocol protocol, Communication comm)
        {
            m_deviceInformation = deviceInformation;
            m_protocol = protocol;
            m_comm = comm;
        }

        public bool Connect(ConnectOptions options, out ConnectResult result)
        {
            return m_protocol.Connect(options, out result);
        }

        public bool StartLogging(LogSessionInformation logSessionInfo)
        {
            return m_protocol.StartLogging(logSessionInfo);
        }

        public LoggingSession ReadData()
        {
            LoggingSession loggingSession;
            // A false return from the protocol becomes null, so callers test the result for null
            // rather than a flag.
            if (m_protocol.ReadData(out loggingSession))
            {
                return loggingSession;
            }

            return null;
        }

        public void Disconnect()
        {
            // The protocol is disconnected before the channel it runs over is closed.
            m_protocol.Disconnect();
            m_comm.Close();
        }
    }
}

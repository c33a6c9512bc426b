/*
 * Abstract base for device protocols, where subclasses connect, read device information, start
 * logging and read data over the Communication given to the constructor. The protected connected
 * flag behind Connected is never set in this class.
 */
namespace hi
{
    abstract class Protocol
    {
        public abstract bool Connect(ConnectOptions options, out ConnectResult result);
        public abstract bool Disconnect();

        public abstract DeviceInformation GetDeviceInformation();
        public abstract bool StartLogging(LogSessionInformation logSessionInfo);
        public abstract bool ReadData(out LoggingSession session);

        protected Communication comm;
        protected bool connected;
        public bool Connected { get { return connected; } }

        public Protocol(Communication comm)
        {
            this.comm = comm;
        }
    }
}

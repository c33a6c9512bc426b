/*
 * Status read from the device: the state taken from the top three bits of a reply byte, the
 * temperature unit, and which channels are in use. The order of the State members fixes their
 * numeric codes.
 */
namespace hi
{
    class HI141DeviceStatus
    {
        public enum State
        {
            MEASUREMENT,
            WAIT_TO_LOG,
            LOGGING,
            LOG_DONE,
            DEAD_BATTERY,
            SHUT_DOWN,
            ERROR
        };

        public State state;
        public TemperatureUnit unit;
        public bool useChannel1;
        public bool useChannel2;
    }
}

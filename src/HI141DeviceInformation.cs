/*
 * Device description that HI141Protocol.GetDeviceInformation fills from the capability bits of its
 * reply, together with the current status.
 */
namespace hi
{
    class HI141DeviceInformation : DeviceInformation
    {
        public bool lcd;
        public bool channel1;
        public bool channel2;
        public bool externalSensor;
        public bool internalVRA;

        public HI141DeviceStatus status;
    }
}

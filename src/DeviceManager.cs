/*
 * Holds a static registry of protocol-and-channel pairings, set up once in the static constructor,
 * plus a static list of devices found through them; FindDevices rebuilds that list from scratch,
 * and the current device is held separately.
 */
using System.Collections.Generic;

namespace hi
{
    class DeviceManager
    {
        private static List<DeviceCommunicationInformation> deviceCommunicationInformations;
        private static List<Device> m_devices;

        private static Device m_currentDevice;
        
        public static Device CurentDevice
        {
            get
            {
                return m_currentDevice;
            }

            set
            {
                m_currentDevice = value;
            }
        }

        public static IList<Device> Devices
        {
            get
            {
                // Callers get a read-only view, which still reflects later changes to the list.
                return m_devices.AsReadOnly();
            }
        }

        public static bool IsConnected
        {
            get
            {
                // Only checks that a current device was set, not whether it is still connected.
                return (m_currentDevice != null);
            }
        }

        static DeviceManager()
        {
            deviceCommunicationInformations = new List<DeviceCommunicationInformation>();
            m_devices = new List<Device>();

            deviceCommunicationInformations.Add(new DeviceCommunicationInformation(typeof(HI141Protocol), typeof(SerialPortCommunication), new SerialPortCommunicationSettings(2400, System.IO.Ports.Parity.Even, 8, System.IO.Ports.StopBits.One)));
        }

        public static IList<Device> FindDevices()
        {
            // Every earlier device is disconnected and dropped first, so each call starts from an
            // empty list.
            DisconnectAllDevices();

            foreach (DeviceCommunicationInformation dci in deviceCommunicationInformations)
            {
                Device device = dci.FindDevice();
                if (device != null)
                {
                    m_devices.Add(device);
                }
            }
            return m_devices;
        }

        public static void DisconnectAllDevices()
        {
            foreach (Device d in m_devices)
            {
                d.Disconnect();
            }
            m_devices.Clear();
        }
    }
}

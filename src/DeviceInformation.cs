namespace hi
{
    // A type used to specify the device information
    public class DeviceInformation
    {
        /// <summary>
        /// Fields are filled from the device after connecting.
        /// </summary>
        public string name;
        public string firmware;
        public string serial;
        public string controlNumber;
    }
}

/*
 * Fills the shared ManagementObjectSearcher.Entities list to check which Plug and Play entries
 * Ftdi.GetUSBDevices maps from port to model, and empties the list in finally.
 */
using System.Collections.Generic;
using System.Management;
using Xunit;

namespace hi.Tests
{
    public class FtdiTests
    {
        [Fact]
        public void OnlyModelsBetweenUnderscoresAreKnown()
        {
            ManagementObjectSearcher.Entities.Add(new ManagementBaseObject("USB Serial Port (COM7)", @"FTDIBUS\VID_0403+PID_6001+_HI148_A\0000"));
            ManagementObjectSearcher.Entities.Add(new ManagementBaseObject("USB Serial Port (COM8)", @"FTDIBUS\VID_0403+PID_6001+HI148A\0000"));
            // A chip number in the name comes before the port.
            ManagementObjectSearcher.Entities.Add(new ManagementBaseObject("FT232R USB UART (COM9)", @"FTDIBUS\VID_0403+PID_6001+_HI148_B\0000"));
            try
            {
                Dictionary<string, string> devices = Ftdi.GetUSBDevices(new List<string> { "HI148" });

                // COM8 is left out because its HI148A has no underscores around the model.
                Assert.Equal(new Dictionary<string, string> { { "COM7", "HI148" }, { "COM9", "HI148" } }, devices);
            }
            finally
            {
                ManagementObjectSearcher.Entities.Clear();
            }
        }
    }
}

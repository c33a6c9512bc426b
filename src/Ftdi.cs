/*
 * Finds the serial ports whose Plug and Play device ID contains one of the given model strings. It
 * uses a WMI query for entities whose name includes "(COM" and a digit. Each match is stored in
 * the static knownDevices dictionary, with the port name, such as "COM7", as key and the model as
 * value. The dictionary is emptied at the start of every call and is also the return value. If a
 * second model matches the same port, Dictionary.Add throws.
 */
using System.Collections.Generic;
using System.Management;
using System.Text.RegularExpressions;

namespace hi
{
    public static class Ftdi
    {
        /// <summary>
        /// Every call refills this same instance in place, so a dictionary returned by an earlier
        /// call changes as well.
        /// </summary>
        public static Dictionary<string, string> knownDevices { get; private set; }

        public static Dictionary<string, string> GetUSBDevices(List<string> models)
        {
            if (knownDevices == null)
            {
                knownDevices = new Dictionary<string, string>();
            }
            else
            {
                knownDevices.Clear();
            }

            ManagementObjectCollection moc;

            // The LIKE pattern keeps only entities whose Name contains "(COM" followed by a digit.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM[0-9]%'"))
            {
                moc = searcher.Get();
            }

            string id = string.Empty;
            string port = string.Empty;

            foreach (ManagementBaseObject mo in moc)
            {
                id = (string)mo.GetPropertyValue("PNPDeviceID");
                // The digits of the name's "(COMn" suffix become the port number, e.g. "USB Serial
                // Port (COM7)" gives "COM7".
                port = "COM" + Regex.Match(mo.GetPropertyValue("Name").ToString(), @"(?<=\(COM)\d+").Value;

                foreach (string model in models)
                {
                    // The model is placed between underscores inside a regular expression, so
                    // model "ABC" matches an ID that contains "_ABC_".
                    if (Regex.Match(id, "_" + model + "_").Value != string.Empty)
                    {
                        knownDevices.Add(port, model);
                    }
                }
            }

            moc.Dispose();

            return knownDevices;
        }
    }
}

// Stand-in for Windows Management Instrumentation (WMI), which this machine does not have: only
// what src/Ftdi.cs calls. There are no Windows Plug and Play entities here, so the searcher
// answers from Entities, which is empty unless a test adds to it, and does not parse its query.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

        public ManagementBaseObject(string name, string pnpDeviceId)
        {
            m_properties["Name"] = name;
            m_properties["PNPDeviceID"] = pnpDeviceId;
        }

        public object GetPropertyValue(string propertyName)
        {
            return m_properties[propertyName];
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> m_objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            m_objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        /// <summary>
        /// The Plug and Play entities this machine reports.
        /// </summary>
        public static readonly List<ManagementBaseObject> Entities = new List<ManagementBaseObject>();

        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(new List<ManagementBaseObject>(Entities));
        }

        public void Dispose()
        {
        }
    }
}

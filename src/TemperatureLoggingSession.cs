/*
 * Base session holding a name, a unit string and a caller-supplied list of samples, which
 * subclasses pass as a typed generic list. Implementing IListSource lets data binding use that
 * sample list directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace hi
{
    public abstract class TemperatureLoggingSession : LoggingSession, IListSource
    {
        private string name;
        private IList temperatures;
        private string unit;

        public string Name
        {
            get { return name; }
        }

        public IList Temperatures
        {
            get
            {
                return temperatures;
            }
        }

        public string Unit
        {
            get { return unit; }
        }

        public TemperatureLoggingSession(string name, string unit, IList temperatures)
        {
            this.name = name;
            this.unit = unit;
            this.temperatures = temperatures;
        }

        /// <summary>
        /// False tells binders that the returned list holds the data itself and is not a list of
        /// lists.
        /// </summary>
        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return temperatures;
        }
    }
}

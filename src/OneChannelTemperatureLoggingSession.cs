/*
 * Specializes the temperature session to start with a new empty list of OneChannelTemperatureData
 * and to keep a channel number that is set at construction and exposed read-only.
 */
using System.Collections.Generic;

namespace hi
{
    public class OneChannelTemperatureLoggingSession : TemperatureLoggingSession
    {
        private uint channel;

        public uint Channel
        {
            get { return channel; }
        }

        public OneChannelTemperatureLoggingSession(string name, string unit, uint channel) :
            base(name, unit, new List<OneChannelTemperatureData>())
        {
            this.channel = channel;
        }
    }
}

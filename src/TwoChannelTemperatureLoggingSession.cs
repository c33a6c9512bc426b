/*
 * Gives the base session a new empty list typed for TwoChannelTemperatureData samples.
 */
using System.Collections.Generic;

namespace hi
{
    public class TwoChannelTemperatureLoggingSession : TemperatureLoggingSession
    {
        public TwoChannelTemperatureLoggingSession(string name, string unit) :
            base(name, unit, new List<TwoChannelTemperatureData>())
        {
        }
    }
}

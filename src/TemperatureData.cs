/*
 * Models timestamped temperature samples as a small hierarchy. The abstract base holds the
 * timestamp, the one-channel type adds a reading, and the two-channel type adds a second reading.
 * Every value is set once in a constructor and exposed read-only.
 */
using System;

namespace hi
{
    public abstract class TemperatureData : LoggingData
    {
        private DateTime timestamp;

        public DateTime Timestamp
        {
            get { return timestamp; }
        }

        public TemperatureData(DateTime timestamp)
        {
            this.timestamp = timestamp;
        }
    }

    public class OneChannelTemperatureData : TemperatureData
    {
        private double temperature;

        public double TemperatureChannelOne
        {
            get { return temperature; }
        }

        public OneChannelTemperatureData(DateTime timestamp, double temperature)
            : base(timestamp)
        {
            this.temperature = temperature;
        }
    }

    /// <summary>
    /// Deriving from the one-channel type lets a two-channel sample stand wherever a one-channel
    /// sample is expected, with its first reading in TemperatureChannelOne.
    /// </summary>
    public class TwoChannelTemperatureData : OneChannelTemperatureData
    {
        private double temperature2;

        public double TemperatureChannelTwo
        {
            get { return temperature2; }
        }

        public TwoChannelTemperatureData(DateTime timestamp, double temperature1, double temperature2)
            : base(timestamp, temperature1)
        {
            this.temperature2 = temperature2;
        }
    }
}

/*
 * Settings that HI141Protocol.StartLogging writes to the device: intervals, alarm limits, sample
 * counts, delay, ID, password, start time, and the display and channel flags. When both channels
 * are enabled, StartLogging changes loggingIntervalInSeconds and totalSamples in place.
 */
using System;

namespace hi
{
    public class HI141LogSessionInformation : LogSessionInformation
    {
        public string id;
        /// <summary>
        /// SetLoggingInterval fails if the logging interval is above 360000 s or the measurement
        /// interval is outside 1 to 60 s.
        /// </summary>
        public UInt32 loggingIntervalInSeconds;
        public UInt32 measurementIntervaInSeconds;
        public bool showSamples;
        public bool showOverwrites;
        public bool showMinMax;
        public bool showHighAlarm;
        public bool showLowAlarm;
        public bool showBeyondLimit;

        public bool lowAlarmOneEnabled;
        public bool highAlarmOneEnabled;
        public bool lowAlarmTwoEnabled;
        public bool highAlarmTwoEnabled;

        public double lowAlarmOne;
        public double highAlarmOne;
        public double lowAlarmTwo;
        public double highAlarmTwo;

        public UInt16 password;
        public UInt16 overwriteCount;
        public UInt16 totalSamples;
        public UInt32 delayTime;
        public DateTime startTime;

        /// <summary>
        /// When useMagneticKey is false, the disable-magnetic-key flag is sent as set.
        /// </summary>
        public bool useMagneticKey;
        public TemperatureUnit temperatureUnit;

        public bool showLEDs;
        public bool showLCD;

        public bool saveMax;
        public bool saveMin;

        public bool channelOneEnabled;
        public bool channelTwoEnabled;
    }
}

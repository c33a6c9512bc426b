/*
 * Runs a byte-level command protocol over the base class's comm object. Every command string,
 * control byte or data packet is written and must then be answered by the byte named ACK;
 * SendCommand, SendData and ReceiveAck enforce this. Connect sends DLE and then the password.
 * GetDeviceInformation parses a 14-byte reply into the deviceInformation field, which ShutDown and
 * ReadData read later, so it has to succeed before either of them runs. StartLogging writes each
 * setting in turn and ends with the end-with-changes command, which clears connected. ReadData
 * reads the timing and sample counts back and then streams the samples; most time and count fields
 * travel as BCD through bcd_encode and bcd_decode.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;

using System.IO;

namespace hi
{
    class HI141Protocol : Protocol
    {
        /// <summary>
        /// Single-byte control values. A reply equal to ACK means success, and in the sample stream
        /// ACK also closes each frame and marks the end of the data.
        /// </summary>
        private const byte ACK = 27;
        private const byte CAN = 24;
        private const byte DLE = 10;
        private const byte ENQ = 5;
        private const byte DC1 = 17;
        private const byte DC2 = 18;
        private const byte DC4 = 20;
        // Commands
        private const string END_COMMUNICATION_WITHOUT_CHANGES = "?EN";
        /// <summary>
        /// Codes beginning with '?' ask the device for values and codes beginning with '/' write
        /// values. Each code is sent as a string and answered with ACK.
        /// </summary>
        private const string END_COMMUNICATION_WITH_CHANGES = "/EN";
        private const string REQUEST_BATTERY = "?RB";
        private const string REQUEST_CALIBRATION_DATA = "?CL";
        private const string REQUEST_DATA = "?RD";
        private const string REQUEST_DELAY_TIME = "?DT";
        private const string REQUEST_CURRENT_SAMPLE_NUMBER = "?NS";
        private const string REQUEST_TOTAL_SAMPLES = "?TS";
        private const string REQUEST_LOGGING_INTERVAL = "?LI";
        private const string REQUEST_START_TIME = "?ST";
        private const string SET_ALARMS = "/AL";
        private const string SET_CURRENT_SAMPLE_NUMBER = "/NS";
        private const string SET_DELAY_TIME = "/DT";
        private const string SET_IDENTIFICATION = "/ID";
        private const string SET_LOGGING_INTERVAL = "/LI";
        private const string SET_OFFSET_TIME = "/OT";
        private const string SET_PASSWORD = "/PW";
        private const string SET_TOTAL_SAMPLES = "/TS";
        private const string SET_START_TIME = "/ST";

        /// <summary>
        /// Set only by GetDeviceInformation. ShutDown reads status.useChannel2 and ReadData reads
        /// both channel flags, so GetDeviceInformation must have succeeded before either runs.
        /// </summary>
        private HI141DeviceInformation deviceInformation;

        public HI141Protocol(Communication comm) : base(comm)
        {

        }

        /// <summary>
        /// Wakes the device with DLE, then sends the 16-bit password high byte first; 0x1234 goes
        /// out as 0x12 and then 0x34, and each byte needs its own ACK. A wrong options type returns
        /// false before anything is sent.
        /// </summary>
        public override bool Connect(ConnectOptions options, out ConnectResult result)
        {
            // This is the result for every failure path except a rejected low password byte.
            result = ConnectResult.INVALID_RESPONSE;

            if (!(options is HI141ConnectOptions))
            {
                return false;
            }

            HI141ConnectOptions hi141Options = (HI141ConnectOptions)options;

            // If DLE gets no ACK, ShutDown sends the end-with-changes sequence and DLE is tried
            // once more. ShutDown reads deviceInformation, so this path needs device information
            // from an earlier call.
            if (!SendCommand(DLE))
            {
                if (!ShutDown())
                {
                    return false;
                }

                if (!SendCommand(DLE))
                {
                    return false;
                }
            }

            // Send the password
            if (!SendCommand((byte)((hi141Options.password >> 8) & 0xFF)))
            {
                return false;
            }
            // Only the ACK for the low byte decides between INVALID_PASSWORD and success. A
            // missing ACK for the high byte still reports INVALID_RESPONSE.
            if (!SendCommand((byte)(hi141Options.password & 0xFF)))
            {
                result = ConnectResult.INVALID_PASSWORD;
                return false;
            }
            
            // connected is the base-class flag that Disconnect checks and that
            // DisconnectWithoutChanges and EndCommunication clear.
            connected = true;
            result = ConnectResult.CONNECTED;

            return true;
        }

        /// <summary>
        /// Returns true at once when no session is open. Otherwise it ends the session with
        /// ShutDown and, if that fails, runs ShutDown once more and returns that second result.
        /// </summary>
        public override bool Disconnect()
        {
            if (!connected)
            {
                return true;
            }

            if (ShutDown())
            {
                return true;
            }

            return ShutDown();
        }

        /**
         * Shuts down the device
         */
        private bool ShutDown()
        {
            // Ends the session with changes: state SHUT_DOWN, magnetic key disabled, channel 1 on,
            // channel 2 as last read from the device, no new log, and Celsius. With channel 2 in
            // use the two flag bytes are 0xAE and 0x00; without it they are 0xAC and 0x00.
            return EndCommunication(
                HI141DeviceStatus.State.SHUT_DOWN,
                false,
                true,
                true,
                deviceInformation.status.useChannel2,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                TemperatureUnit.Celsius);
        }

        /**
         * Disconnect without changing anything
         */
        private bool DisconnectWithoutChanges()
        {
            // connected is cleared only when ?EN gets an ACK, and the return value is whether the
            // flag is now false. So when the session was already closed, a failed send still
            // returns true.
            if (SendCommand(END_COMMUNICATION_WITHOUT_CHANGES))
            {
                connected = false;
            }

            return !connected;
        }

        /// <summary>
        /// Ends the session without changes and then runs Connect again. If the first step fails,
        /// result stays INVALID_RESPONSE.
        /// </summary>
        private bool Reconnect(ConnectOptions options, out ConnectResult result)
        {
            result = ConnectResult.INVALID_RESPONSE;

            if (!DisconnectWithoutChanges())
            {
                return false;
            }

            if (!Connect(options, out result))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends ENQ. If there is no ACK, it discards pending input, ends the session without
        /// changes and tries ENQ once more. It then needs exactly 14 reply bytes, returns null
        /// otherwise, and replaces the shared deviceInformation field on success.
        /// </summary>
        public override DeviceInformation GetDeviceInformation()
        {
            if (!SendCommand(ENQ))
            {
                // Failed to get the device information. Try again
                ClearData();
                if (!DisconnectWithoutChanges())
                {
                    return null;
                }

                ClearData();
                if (!SendCommand(ENQ))
                {
                    return null;
                }
            }

            // ReceiveData returns an empty array on a timeout, so this length check also catches a
            // silent device.
            byte[] data = ReceiveData(14);
            if (data.Length != 14)
            {
                return null;
            }

            deviceInformation = new HI141DeviceInformation();
            deviceInformation.status = new HI141DeviceStatus();
            deviceInformation.name = "SOLTEVO";
            // The firmware text is the high nibble of byte 3 followed by the digit 1, so 0x3B
            // gives "31".
            deviceInformation.firmware = ((data[3] >> 4) & 0xF).ToString() + (1).ToString();
            // The low four bits of byte 3 are capability flags: bit 0 channel 2, bit 1 LCD, bit 2
            // external sensor and bit 3 internalVRA. For example, 0x3B sets channel 2, LCD and
            // internalVRA.
            deviceInformation.lcd = (data[3] & 0x02) == 0x02;
            deviceInformation.externalSensor = (data[3] & 0x04) == 0x04;
            deviceInformation.internalVRA = (data[3] & 0x08) == 0x08;
            // Channel 1 is reported as present whatever the reply says.
            deviceInformation.channel1 = true;
            deviceInformation.channel2 = (data[3] & 0x01) == 0x01;
            // Byte 2 uses the same layout as the first byte EndCommunication sends: the state is
            // in bits 5 to 7, channel 1 in bit 2 and channel 2 in bit 1. For example, 0xA6 gives
            // state 5 (SHUT_DOWN) with both channels in use.
            deviceInformation.status.state = (HI141DeviceStatus.State)(data[2] >> 5);
            // Bit 0 of byte 1 is 0 for Celsius, the same as bit 0 of the second byte
            // EndCommunication sends.
            deviceInformation.status.unit = (data[1] & 0x01) == 0 ? TemperatureUnit.Celsius : TemperatureUnit.Fahrenheit;
            deviceInformation.status.useChannel1 = (data[2] & 0x4) == 0x4;
            deviceInformation.status.useChannel2 = (data[2] & 0x2) == 0x2;

            // Bytes 5 to 10 each carry a serial digit in the low seven bits and a parity bit in
            // bit 7, which ValidateSerial checks. If any byte fails the check, the serial is left
            // empty.
            if (ValidateSerial(new byte[] { data[5], data[6], data[7], data[8], data[9], data[10] }))
            {
                // Digits are printed in reverse order, starting with data[10], after the parity
                // bit is masked off and '0' is subtracted. So the characters '1' to '6' in bytes 5
                // to 10 give "654321".
                deviceInformation.serial = string.Format("{5:d}{4:d}{3:d}{2:d}{1:d}{0:d}",
                    (data[5] & 0x7F) - '0',
                    (data[6] & 0x7F) - '0',
                    (data[7] & 0x7F) - '0',
                    (data[8] & 0x7F) - '0',
                    (data[9] & 0x7F) - '0',
                    (data[10] & 0x7F) - '0');
            }
            else
            {
                deviceInformation.serial = "";
            }

            // The control number uses bytes 11 and 12 and the top three bits of byte 0 (REG3, 0 to
            // 7), plus a base of 6 or 3 chosen from byte 6. With all three at zero and base 6 the
            // result is 6 + 8*109 + 4096*191 = 783214.
            byte REG1 = data[11];
            byte REG2 = data[12];
            byte REG3 = 0;
            UInt32 Control_Number = 0;
            byte MSN = 0;

            deviceInformation.controlNumber = "";

            REG3 = (byte)((data[0] >> 5) % 8);
            MSN = (byte)(data[6] >> 4);

            // A byte is never negative, so only the upper bound decides. Byte 6 is a serial digit
            // whose high nibble includes its parity bit: 0x35 gives nibble 3 and base 6, while
            // 0xB5 gives 11 and base 3.
            if ((MSN >= 0x00) && (MSN <= 0x09))
            {
                Control_Number = 6U;
            }
            else
            {
                Control_Number = 3U;
            }

            Control_Number = Control_Number + (8 * (REG1 + 109U));
            Control_Number = Control_Number + (4096 * (REG2 + 191U));
            // Math.Pow returns a double, so this sum is computed in floating point and then cast
            // back to uint.
            Control_Number = (uint)(Control_Number + (Math.Pow(2, 21) * REG3));

            deviceInformation.controlNumber += string.Format("{0}", Control_Number);

            return deviceInformation;
        }

        /**
         * Program the device with the log options
         */
        public override bool StartLogging(LogSessionInformation logSessionInfo)
        {
            // Any other LogSessionInformation subtype is rejected before anything is sent.
            if (!(logSessionInfo is HI141LogSessionInformation))
            {
                return false;
            }

            bool bothChannels = false;
            HI141LogSessionInformation information = (HI141LogSessionInformation)logSessionInfo;

            // The adjustments below write into the caller's object, so after the call it holds the
            // values actually sent.
            bothChannels = information.channelOneEnabled && information.channelTwoEnabled;
            // Only an interval of exactly 1 is raised to 2.
            if (bothChannels && information.loggingIntervalInSeconds == 1)
            {
                // If both channels are active, the logging interval must be at least 2 seconds
                information.loggingIntervalInSeconds = 2;
            }

            // With two channels, ReadDataValues pairs consecutive readings, so the count is
            // doubled: 500 becomes 1000. A count above 32767 wraps when cast back to ushort.
            if (bothChannels)
            {
                // When both channels are active, the total samples must be doubled
                information.totalSamples = (ushort)(information.totalSamples * 2);
            }               

            // The steps run in a fixed order and stop at the first failure, which leaves the
            // device partly programmed. Only the final EndCommunication clears connected.
            if (!SetAlarms(
                information.lowAlarmOneEnabled,
                information.lowAlarmOne,
                information.highAlarmOneEnabled,
                information.highAlarmOne,
                information.lowAlarmTwoEnabled,
                information.lowAlarmTwo,
                information.highAlarmTwoEnabled,
                information.highAlarmTwo))
            {
                return false;
            }

            if (!SetTotalSamples(information.totalSamples, information.overwriteCount))
            {
                return false;
            }

            if (!SetDelayTime(information.delayTime))
            {
                return false;
            }

            if (!SetID(information.id))
            {
                return false;
            }

            if (!SetPassword(information.password))
            {
                return false;
            }

            if (!SetLoggingInterval(information.loggingIntervalInSeconds, information.measurementIntervaInSeconds,
                information.showSamples, information.showOverwrites, information.showMinMax, information.showHighAlarm, information.showLowAlarm))
            {
                return false;
            }

            // Calibration must be read successfully before the start time and the final flags are
            // sent.
            if (!ReadCalibration())
            {
                return false;
            }

            if (!SetStartTime(information.startTime))
            {
                return false;
            }

            // Writes state WAIT_TO_LOG with the new-log bit set. After a successful send,
            // connected is false.
            if (!EndCommunication(HI141DeviceStatus.State.WAIT_TO_LOG,
                true,
                information))
            {
                return false;
            }

            return true;
        }

        /**
         * Reads the log data from the device
         */
        public override bool ReadData(out LoggingSession session)
        {
            session = null;

            // Leftover input is discarded first, so that the replies that follow are read in step
            // with their requests.
            ClearData();

            UInt16 totalSamples;
            UInt16 overwriteCount;
            int currentSampleNumber;
            UInt32 loggingIntervalInSeconds;
            DateTime startTime;
            UInt32 delayTimeInSeconds;

            /* Get device configuration */
            if (!GetLoggingInterval(out loggingIntervalInSeconds))
            {
                return false;
            }

            /* Get the device's startup time */
            if (!GetStartTime(out startTime))
            {
                return false;
            }

            if (!GetDelayTime(out delayTimeInSeconds))
            {
                return false;
            }

            /* Create a new logging session object */
            if (deviceInformation.status.useChannel1 && deviceInformation.status.useChannel2)
            {
                // Dual channel session
                session = new TwoChannelTemperatureLoggingSession(startTime.ToString("G"), "°");
            }
            else
            {
                // Single channel session
                UInt32 channel = (UInt32)(deviceInformation.status.useChannel1 ? 1 : 2);

                // The channel comes from the status read by GetDeviceInformation: 1 if channel 1
                // is in use, otherwise 2. The session label is the start time in general format,
                // taken before the delay is added.
                session = new OneChannelTemperatureLoggingSession(startTime.ToString("G"), "°", channel);
            }

            /* Get sample count */
            if (!GetTotalSamples(out totalSamples, out overwriteCount))
            {
                return false;
            }

            /* Get the last sample number */
            if (!RestoreCurrentSampleNumber(out currentSampleNumber))
            {
                return false;
            }

            // Samples are timed from the start time plus the programmed delay. A start of 10:00:00
            // with a 90 s delay puts the first sample at 10:01:30.
            startTime = startTime.AddSeconds(delayTimeInSeconds);

            // A read loop that stops early still returns true, so the session can hold fewer
            // samples than totalSamples.
            if (!ReadDataValues(totalSamples, loggingIntervalInSeconds, startTime, ref session))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends ?RD and then decodes up to samples two-byte readings. With two channels,
        /// even-indexed readings are channel 1 and each odd one completes a pair stamped at
        /// interval*(i/2), so i=5 gives start + 2 intervals. With one channel, reading i is stamped
        /// at interval*i.
        /// </summary>
        private bool ReadDataValues(int samples, UInt32 loggingIntervalInSeconds, DateTime startTime, ref LoggingSession session)
        {
            bool twoChannels = (session is TwoChannelTemperatureLoggingSession);
            double temperature;
            double previous = 0;

            // The second send runs only if the first one gets no ACK.
            if (!SendCommand(REQUEST_DATA) && !SendCommand(REQUEST_DATA))
            {
                return false;
            }

            for (int i = 0; i < samples; i++)
            {
                byte[] data = ReadDataValue();

                if (data == null)
                {
                    // A null reading (end marker, bad frame or timeout) ends the loop without
                    // failing the read.
                    break;
                }

                // The 12 bits decode as three BCD digits in tenths. Bits 4 and 5 of byte 1 then
                // add hundreds, or the value 3 there negates the result. For example, data[0]=0x45
                // and data[1]=0x12 give 24.5, then point 1 adds 100 for 124.5; data[1]=0x32 gives
                // -24.5.
                temperature = ((data[1] & 0x0F) * 100 + (data[0] >> 4) * 10 + (data[0] & 0x0F)) / 10.0;
                {
                    int point = (data[1] >> 4) & 0x3;

                    if (point == 3)
                    {
                        temperature *= -1;
                    }
                    else
                    {
                        temperature += point * 100;
                    }
                }

                if (twoChannels)
                {
                    // An even-indexed reading waits in previous for its odd partner. If the stream
                    // ends after an even index, that last reading is dropped.
                    if (i % 2 == 1)
                    {
                        TwoChannelTemperatureData t = new TwoChannelTemperatureData(
                            startTime.AddSeconds(loggingIntervalInSeconds * (i / 2)),
                            previous,
                            temperature);
                        ((TwoChannelTemperatureLoggingSession)session).Temperatures.Add(t);
                    }
                    else
                    {
                        previous = temperature;
                    }
                }
                else
                {
                    OneChannelTemperatureData t = new OneChannelTemperatureData(
                        startTime.AddSeconds(loggingIntervalInSeconds * i),
                        temperature);
                    ((OneChannelTemperatureLoggingSession)session).Temperatures.Add(t);
                }
            }

            return true;
        }

        /**
         * Reads a data value. If it encouters end of transmission, or the device falls silent, it
         * returns null.
         */
        byte[] ReadDataValue()
        {
            try
            {
                // A frame is two data bytes followed by ACK. ACK as the first byte marks the end,
                // and a third byte other than ACK ends the read as well.
                byte a = comm.Read();

                if (a == ACK)
                {
                    return null;
                }

                byte b = comm.Read();

                byte c = comm.Read();

                if (c == ACK)
                {
                    return new byte[] { a, b };
                }

                return null;
            }
            catch (TimeoutException)
            {
                return null;
            }
        }

        /**
         * Reads the calibration data
         */
        private bool ReadCalibration()
        {
            if (!SendCommand(REQUEST_CALIBRATION_DATA))
            {
                return false;
            }

            // Needs exactly 51 bytes. Their content is not kept; only their arrival decides
            // success.
            if (ReceiveData(51).Length != 51)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Each limit is scaled to tenths and truncated toward zero, made non-negative by
        /// Complement, and packed as four BCD digits, low pair first. For example, 25.5 becomes 255
        /// and is sent as 0x55 0x02; -5.0 becomes -50, then 9950, and is sent as 0x50 0x99.
        /// </summary>
        private bool SetAlarms(bool lowAlarmOneEnabled, double lowAlarmOne, bool highAlarmOneEnabled, double highAlarmOne, bool lowAlarmTwoEnabled, double lowAlarmTwo, bool highAlarmTwoEnabled, double highAlarmTwo)
        {
            // The four-digit packing fits scaled values from -999.9 to 999.9; outside that range
            // the hundreds quotient exceeds one BCD digit pair.
            uint tmpLow1 = Complement((int)(lowAlarmOne * 10));
            uint tmpHigh1 = Complement((int)(highAlarmOne * 10));
            uint tmpLow2 = Complement((int)(lowAlarmTwo * 10));
            uint tmpHigh2 = Complement((int)(highAlarmTwo * 10));
            uint rem, quot;
            // Slot layout: bytes 0-1 low alarm one, 2-3 low alarm two, 4-5 high alarm one, 6-7
            // high alarm two.
            byte[] data = new byte[8];

            if (lowAlarmOneEnabled)
            {
                data[0] = 0;
                data[1] = 0;
                uint low = (tmpLow1 % 100);
                rem = low % 10;
                quot = low / 10;
                data[0] = (byte)((quot) << 4);
                data[0] |= (byte)(rem);

                low = (tmpLow1 / 100);
                rem = low % 10;
                quot = low / 10;
                data[1] = (byte)((quot) << 4);
                data[1] |= (byte)(rem);
            }
            else
            {
                // A disabled alarm is sent as a fixed pair: 0x00 0x95 for low alarms and 0x00 0x15
                // for high alarms.
                data[0] = 0;
                data[1] = 0x95;
            }

            if (highAlarmOneEnabled)
            {
                data[4] = 0;
                data[5] = 0;
                uint high = (tmpHigh1 % 100);
                rem = high % 10;
                quot = high / 10;
                data[4] = (byte)((quot) << 4);
                data[4] |= (byte)(rem);

                high = (tmpHigh1 / 100);
                rem = high % 10;
                quot = high / 10;
                data[5] = (byte)((quot) << 4);
                data[5] |= (byte)(rem);
            }
            else
            {
                data[4] = 0;
                data[5] = 0x15;
            }

            if (lowAlarmTwoEnabled)
            {
                data[2] = 0;
                data[3] = 0;
                
                uint low = (tmpLow2 % 100);
                rem = low % 10;
                quot = low / 10;
                data[2] = (byte)((quot) << 4);
                data[2] |= (byte)(rem);

                low = (tmpLow2 / 100);
                rem = low % 10;
                quot = low / 10;
                data[3] = (byte)((quot) << 4);
                data[3] |= (byte)(rem);
            }
            else
            {
                data[2] = 0;
                data[3] = 0x95;
            }

            if (highAlarmTwoEnabled)
            {
                data[6] = 0;
                data[7] = 0;

                uint high = (tmpHigh2 % 100);
                rem = high % 10;
                quot = high / 10;
                data[6] = (byte)((quot) << 4);
                data[6] |= (byte)(rem);

                high = (tmpHigh2 / 100);
                rem = high % 10;
                quot = high / 10;
                data[7] = (byte)((quot) << 4);
                data[7] |= (byte)(rem);
            }
            else
            {
                data[6] = 0;
                data[7] = 0x15;
            }

            // The command and the 8-byte packet each need their own ACK.
            if (!SendCommand(SET_ALARMS))
            {
                return false;
            }

            if (!SendData(data))
            {
                return false;
            }            

            return true;
        }

        /// <summary>
        /// The reply is two little-endian 16-bit values followed by ACK. For example, 0xE8 0x03
        /// 0x00 0x00 gives 1000 samples and 0 overwrites.
        /// </summary>
        private bool GetTotalSamples(out UInt16 totalSamples, out UInt16 overwriteCount)
        {

            totalSamples = 0;
            overwriteCount = 0;


            if (!SendCommand(REQUEST_TOTAL_SAMPLES))
            {
                return false;
            }

            byte[] data = ReceiveData(4);
            if (data.Length != 4)
            {
              
                return false;
            }

            if (!ReceiveAck())
            {
                
                return false;
            }

            totalSamples = (UInt16)(data[0] + data[1] * 256);
            overwriteCount = (UInt16)(data[2] + data[3] * 256);

            return true;
        }

        /// <summary>
        /// Uses the same layout as GetTotalSamples, both values little-endian, so 1000 goes out as
        /// 0xE8 0x03.
        /// </summary>
        private bool SetTotalSamples(UInt16 totalSamples, UInt16 overwriteCount)
        {
            byte[] data = new byte[4];

            data[0] = (byte)(totalSamples & 0xFF);
            data[1] = (byte)((totalSamples >> (8)) & 0xFF);
            data[2] = (byte)(overwriteCount & 0xFF);
            data[3] = (byte)((overwriteCount >> (8)) & 0xFF);

            if (!SendCommand(SET_TOTAL_SAMPLES))
            {
                
                return false;
            }

            if (!SendData(data))
            {
               
                return false;
            }

            return true;
        }

        /// <summary>
        /// Splits the delay into a unit digit worth 360000 s (100 hours, matching GetDelayTime),
        /// BCD hours, BCD minutes and BCD seconds. A check nibble goes in the top of the last byte.
        /// </summary>
        private bool SetDelayTime(UInt32 delayTimeInSeconds)
        {

            // 3596400 is 9 * 360000 + 99 * 3600, which keeps the unit digit at most 9 and the
            // hours at most 99.
            if (delayTimeInSeconds > 3596400)
            {
                return false;
            }

            int days = (int)delayTimeInSeconds / 360000;
            int daysRest = (int)delayTimeInSeconds - days * 360000;
            int hours = daysRest / 3600;
            int hoursRest = daysRest - hours * 3600;
            int minutes = hoursRest / 60;
            int minutesRest = hoursRest - minutes * 60;

            byte[] data = new byte[4];

            data[0] = bcd_encode(minutesRest);
            data[1] = bcd_encode(minutes);
            data[2] = bcd_encode(hours);
            data[3] = (byte)((days) & 0x0F);

            // The check is the XOR of the seven digit nibbles, each moved into the high half. For
            // 90 s the first three bytes are 0x30 0x01 0x00 and the check is 0x20, so the last
            // byte is 0x20.
            byte check = (byte)((data[0] & 0xF0) ^
                                ((data[0] & 0x0F) << 4) ^
                                (data[1] & 0xF0) ^
                                ((data[1] & 0x0F) << 4) ^
                                (data[2] & 0xF0) ^
                                ((data[2] & 0x0F) << 4) ^
                                ((data[3] & 0x0F) << 4));

            data[3] |= check;

            if (!SendCommand(SET_DELAY_TIME))
            {


                return false;
            }

            if (!SendData(data))
            {
              

                return false;
            }
 
            return true;
        }

        /// <summary>
        /// Reverses SetDelayTime. The seconds, minutes and hours are BCD, the low nibble of byte 3
        /// counts 100-hour units, and the check nibble is ignored. So 0x30 0x01 0x00 0x20 gives 90.
        /// </summary>
        private bool GetDelayTime(out UInt32 delayTimeInSeconds)
        {
            delayTimeInSeconds = 0;

            if (!SendCommand(REQUEST_DELAY_TIME))
            {
                return false;
            }

            byte[] data = ReceiveData(4);
            if (data.Length != 4)
            {
                return false;
            }

            if (!ReceiveAck())
            {
                return false;
            }

            int seconds = bcd_decode(data[0]);
            int minutes = bcd_decode(data[1]);
            int hours = bcd_decode(data[2]);
            int days = bcd_decode((byte)(data[3] & 0x0F));

            delayTimeInSeconds = (UInt32)(seconds + minutes * 60 + (hours + days * 100) * 3600);

            return true;
        }

        /// <summary>
        /// Sends the value's decimal digit pairs, lowest pair first, as plain binary rather than
        /// BCD. For example, 123456 gives 56, 34, 12 (0x38, 0x22, 0x0C).
        /// </summary>
        private bool SetOffsetTime(UInt32 offset)
        {
            byte[] data = new byte[3];

            data[0] = (byte)(offset % 100);
            data[1] = (byte)((offset / 100) % 100);
            data[2] = (byte)((offset / 10000) % 100);

            if (!SendCommand(SET_OFFSET_TIME))
            {
                return false;
            }

            if (!SendData(data))
            {
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// The password is sent twice, high byte first each time, so 0x1234 goes out as 12 34 12 34
        /// hex, the byte order Connect also uses.
        /// </summary>
        private bool SetPassword(UInt16 password)
        {
            byte[] data = new byte[4];

            data[0] = (byte)((password >> 8) & 0xFF);
            data[1] = (byte)(password & 0xFF);
            data[2] = data[0];
            data[3] = data[1];

            if (!SendCommand(SET_PASSWORD))
            {
                return false;
            }

            if (!SendData(data))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only bytes 2 to 4 (BCD seconds, minutes, hours) are used. The device stores one less
        /// than the interval, so 1 is added back: 0x59 0x00 0x00 gives 60.
        /// </summary>
        private bool GetLoggingInterval(out UInt32 loggingIntervalInSeconds)
        {
            loggingIntervalInSeconds = 0;

            // Request the interval
            if (!SendCommand(REQUEST_LOGGING_INTERVAL))
            {
                return false;
            }

            // Receive data 
            byte[] data = ReceiveData(6);
            if (data.Length != 6)
            {
                return false;
            }

            if (!ReceiveAck())
            {
                return false;
            }

            // Parse interval
            loggingIntervalInSeconds = (UInt32)(1 + 
                (bcd_decode(data[2]) +
                bcd_decode(data[3]) * 60 +
                bcd_decode(data[4]) * 3600));

            return true;
        }

        private bool SetLoggingInterval(UInt32 loggingIntervalInSeconds, UInt32 measurementIntervaInSeconds,
                                        bool showSamples, bool showOverwrites, bool showMinMax, bool showHighAlarm, bool showLowAlarm)
        {
            byte[] data = new byte[6];
            byte bits;

            // The measurement interval must be 1 to 60 seconds and the logging interval no more
            // than 360000 seconds, since the hours take two BCD digits.
            if (measurementIntervaInSeconds < 1 || measurementIntervaInSeconds > 60)
            {
                return false;
            }

            if (loggingIntervalInSeconds > 360000)
            {
                return false;
            }

            // Both intervals are stored one less than their value. A 60 s logging interval goes
            // out as 00:00:59, and a 1 s measurement interval goes out as 0x00.
            measurementIntervaInSeconds--;
            loggingIntervalInSeconds--;

            UInt32 hours = loggingIntervalInSeconds / 3600;
            UInt32 hoursRemainder = loggingIntervalInSeconds % 3600;
            UInt32 minutes= hoursRemainder / 60;
            UInt32 minutesRemainder = hoursRemainder % 60;

            // All display bits start set, and each enabled option clears its bits: min/max clears
            // bits 6-7, high alarm bit 5, low alarm bit 4, samples bit 3 and overwrites bit 2.
            // Showing samples and min/max gives 0x34.
            bits = 0xFC;
            if (showMinMax) bits &= 0x3F;
            if (showHighAlarm) bits &= 0xDF;
            if (showLowAlarm) bits &= 0xEF;
            if (showSamples) bits &= 0xF7;
            if (showOverwrites) bits &= 0xFB;

            data[0] = bits;
            data[1] = bcd_encode((int)measurementIntervaInSeconds);
            data[2] = bcd_encode((int)minutesRemainder);
            data[3] = bcd_encode((int)minutes);
            data[4] = bcd_encode((int)hours);

            data[5] = 0xFF;

            // Send command
            if (!SendCommand(SET_LOGGING_INTERVAL))
            {
                return false;
            }

            // Send Data 
            if (!SendData(data))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The ID is padded with spaces to 32 characters and sent as two 16-character halves.
        /// Characters past the 32nd stay in the second half, and Encoding.ASCII turns non-ASCII
        /// characters into '?'. A null id throws.
        /// </summary>
        private bool SetID(string id)
        {
            string label = id.PadRight(32);
            byte[] firstHalf = Encoding.ASCII.GetBytes(label.Substring(0, 16));
            byte[] secondHalf = Encoding.ASCII.GetBytes(label.Substring(16));

            if (!SendCommand(SET_IDENTIFICATION))
            {
                return false;
            }

            if (!SendData(firstHalf))
            {
                return false;
            }

            // The first half needs its own ACK before the second half is written.
            if (!ReceiveAck())
            {
                return false;
            }

            if (!SendData(secondHalf))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the current sample number, writes it back and reads it again, and fails if the two
        /// reads differ. For example, 120 is written as 0x78 0x00 0x78 0x00 and must read back as
        /// 120.
        /// </summary>
        private bool RestoreCurrentSampleNumber(out int currentSampleNumber)
        {
            currentSampleNumber = 0;

            int number;

            if (!GetCurrentSampleNumber(out number))
            {
                return false;
            }

            if (!SetCurrentSampleNumber(number))
            {
                return false;
            }

            int number2 = 0;
            if (!GetCurrentSampleNumber(out number2))
            {
                return false;
            }

            if (number2 != number)
            {
                return false;
            }

            currentSampleNumber = number;

            return true;
        }

        /// <summary>
        /// The 16-byte reply holds eight little-endian 16-bit copies, and the largest copy is
        /// taken. Seven copies of 0x0078 and one of 0x0000 still give 120.
        /// </summary>
        private bool GetCurrentSampleNumber(out int sampleNumber)
        {
            sampleNumber = 0;

            if (!SendCommand(REQUEST_CURRENT_SAMPLE_NUMBER))
            {
                return false;
            }

            byte[] data = ReceiveData(16);
            if (data.Length != 16)
            {
                return false;
            }

            if (!ReceiveAck())
            {
                return false;
            }

            int highest = 0;
            for (int i = 0; i < 8; i++)
            {
                int copy = data[2 * i] + data[2 * i + 1] * 256;
                highest = Math.Max(highest, copy);
            }

            sampleNumber = highest;

            return true;
        }

        /// <summary>
        /// Sends the low 16 bits twice, little-endian each time; any higher bits of sampleNumber
        /// are dropped.
        /// </summary>
        private bool SetCurrentSampleNumber(int sampleNumber)
        {
            if (!SendCommand(SET_CURRENT_SAMPLE_NUMBER))
            {
                return false;
            }

            if (!SendData(new byte[] { 
                (byte)(sampleNumber & 0xFF),
                (byte)((sampleNumber >> 8) & 0xFF),
                (byte)(sampleNumber & 0xFF),
                (byte)((sampleNumber >> 8) & 0xFF)
            }))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The reply is 11 bytes and then ACK. Bytes 2 to 7 are BCD seconds, minutes, hours, day,
        /// month and year after 2000, and bytes 8 to 10 form a little-endian 24-bit count that is
        /// added as seconds. For example, 0x30 0x15 0x09 0x21 0x03 0x24 gives 2024-03-21 09:15:30.
        /// </summary>
        private bool GetStartTime(out DateTime startTime)
        {
            startTime = new DateTime(0);

            if (!SendCommand(REQUEST_START_TIME))
            {
                return false;
            }

            byte[] data = ReceiveData(11);
            if (data.Length != 11)
            {
                return false;
            }

            if (!ReceiveAck())
            {
                return false;
            }

            int microseconds = data[10] * 256 * 256 + data[9] * 256 + data[8];
            int year = 2000 + bcd_decode(data[7]);
            int month =  bcd_decode(data[6]);
            int day = bcd_decode(data[5]);
            int hour = bcd_decode(data[4]);
            int minutes = bcd_decode(data[3]);
            int seconds = bcd_decode(data[2]);
            // An impossible date such as month 0 makes the constructor throw
            // ArgumentOutOfRangeException, which derives from ArgumentException and so becomes a
            // false return.
            try
            {
                startTime = new DateTime(year, month, day, hour, minutes, seconds);
                startTime = startTime.AddSeconds(microseconds);
            } catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bytes 0 and 1 come from a new Random, bytes 2 to 7 use GetStartTime's BCD layout, and
        /// the 24-bit count is zero, so sub-second parts are dropped. The year is sent as Year -
        /// 2000, so only 2000 to 2099 round-trip.
        /// </summary>
        private bool SetStartTime(DateTime startTime)
        {
            Random r = new Random();
            byte [] startTimeData = new byte[11];

            startTimeData[0] = (byte)r.Next(256);
            startTimeData[1] = (byte)r.Next(256);
            startTimeData[2] = bcd_encode(startTime.Second);
            startTimeData[3] = bcd_encode(startTime.Minute);
            startTimeData[4] = bcd_encode(startTime.Hour);
            startTimeData[5] = bcd_encode(startTime.Day);
            startTimeData[6] = bcd_encode(startTime.Month);
            startTimeData[7] = bcd_encode(startTime.Year - 2000);
            startTimeData[8] = 0;
            startTimeData[9] = 0;
            startTimeData[10] = 0;

            if (!SendCommand(SET_START_TIME))
            {
                return false;
            }

            if (!SendData(startTimeData))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Maps the session settings onto the flag bytes. The magnetic-key bit is set when
        /// useMagneticKey is false, and the dead-battery and continuous-logging bits are always
        /// sent clear.
        /// </summary>
        private bool EndCommunication(HI141DeviceStatus.State state, bool newLog, HI141LogSessionInformation lsi)
        {
            return EndCommunication(state, false, !lsi.useMagneticKey, lsi.channelOneEnabled, lsi.channelTwoEnabled, newLog, lsi.saveMax, 
                lsi.saveMin, false, lsi.showBeyondLimit, lsi.showLCD, lsi.showLEDs, lsi.temperatureUnit);
        }

        /// <summary>
        /// Packs two flag bytes, sends them after /EN, and clears connected only when both are
        /// acknowledged. Byte 0 holds the state in bits 5-7, then dead battery, magnetic key
        /// disabled, channel 1, channel 2 and new log in bits 4 to 0. Byte 1 holds max in bit 6,
        /// min 5, continuous 4, latch 3, LCD 2, LED 1 and Fahrenheit 0. WAIT_TO_LOG with the key
        /// disabled, both channels and newLog gives 0x2F.
        /// </summary>
        private bool EndCommunication(HI141DeviceStatus.State state, bool deadBattery, bool disableMagneticKey, bool useChannel1, bool useChannel2,
                                     bool newLog, bool maxSample, bool minSample, bool continuousLogging, bool latch, bool showLCD, bool ShowLED, TemperatureUnit unit)
        {
            byte[] data = new byte[2];

            data[0] |= 0;
            data[0] |= (byte)(((int)state) << 5);
            data[0] |= (byte)(deadBattery ? 1 << 4 : 0);
            data[0] |= (byte)(disableMagneticKey ? 1 << 3 : 0);
            data[0] |= (byte)(useChannel1 ? 1 << 2 : 0);
            data[0] |= (byte)(useChannel2 ? 1 << 1 : 0);
            data[0] |= (byte)(newLog ? 1 : 0);

            data[1] |= 0;
            data[1] |= (byte)(maxSample ? 1 << 6 : 0);
            data[1] |= (byte)(minSample ? 1 << 5 : 0);
            data[1] |= (byte)(continuousLogging ? 1 << 4 : 0);
            data[1] |= (byte)(latch ?  1 << 3 : 0);
            data[1] |= (byte)(showLCD ? 1 << 2 : 0);
            data[1] |= (byte)(ShowLED ? 1 << 1 : 0);
            data[1] |= (byte)(unit == TemperatureUnit.Fahrenheit ? 1 : 0);

            if (!SendCommand(END_COMMUNICATION_WITH_CHANGES))
            {
                return false;
            }

            if (!SendData(data))
            {
                return false;
            }

            connected = false;
            return true;
        }

        /**
         * Encodes a byte in BCD
         */
        private byte bcd_encode(int value)
        {
            // Only the last two decimal digits are kept: 47 gives 0x47 and 123 gives 0x23.
            return (byte)((((value % 100) / 10) << 4) + (value % 10));
        }

        /**
         * Decodes a byte in BCD
         */
        private int bcd_decode(byte value)
        {
            // Nibbles above 9 are not rejected, so 0x1A gives 20.
            return ((value & 0xF0) >> 4) * 10 + (value & 0x0F);
        }

        /**
         * Returns the complement of the received value
         */
        private UInt32 Complement(int value)
        {
            // Negative values are shifted up by 10000, so -50 gives 9950; values of zero or more
            // pass through unchanged.
            if (value < 0)
            {
                return (UInt32)(10000 + value);
            }

            return (UInt32)value;
        }

        /**
         * Validates the received serial number
         */
        private bool ValidateSerial(byte[] data)
        {
            // Counts the ones in the low seven bits and fails when bit 7 equals that count's
            // parity, so the total number of ones must be odd. For example, 0x31 has three ones,
            // so 0x31 passes and 0xB1 fails.
            foreach (byte element in data)
            {
                int ones = 0;
                int bits = element;
                int parityBit = (element >> 7);

                for (int j = 0; j < 7; j++)
                {
                    ones += (bits & 0x01);
                    bits >>= 1;
                }

                if (parityBit == ones % 2)
                {
                    return false;
                }
            }

            return true;
        }

        // Communication methods
        /// <summary>
        /// Sends a command
        /// </summary>
        /// <param name="command">Command to be sent</param>
        /// <returns>True if the command is sent succesfully</returns>
        private bool SendCommand(byte command)
        {
            // A timeout while writing gives false, as does a missing or different reply byte;
            // other exceptions propagate.
            try
            {
                comm.Write(command);

                return ReceiveAck();

            } catch (TimeoutException e)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a command with its optional arguments
        /// </summary>
        /// <param name="command">command to be sent</param>
        private bool SendCommand(string command)
        {
            return SendCommand(command, null);
        }

        /// <summary>
        /// When argument is given it is written straight after the command, and the single ACK
        /// covers both.
        /// </summary>
        private bool SendCommand(string command, string argument)
        {
            try
            {
                comm.Write(command);

                if (argument != null)
                {
                    comm.Write(argument);
                }
                return ReceiveAck();
            }
            catch (TimeoutException e)
            {
                return false;
            }
        }

        /// <summary>
        /// Discards 'garbage' data from the serial port
        /// </summary>
        private void ClearData()
        {
            comm.ClearData();
        }

        /// <summary>
        /// Sends a data packet
        /// </summary>
        /// <param name="data">data packet to be sent</param>
        /// <returns>true if the data is sent succesfully</returns>
        private bool SendData(byte[] data)
        {
            // The whole packet is written in one call and acknowledged by a single byte.
            try
            {
                comm.Write(data);

                return ReceiveAck();
            }
            catch (TimeoutException e)
            {
                return false;
            }
        }


        /// <summary>
        /// Waits until ACK is received
        /// </summary>
        /// <returns>true if ACK has been received, false otherwise</returns>
        private bool ReceiveAck()
        {
            // Consumes exactly one byte. A value other than ACK is lost, so the next read starts
            // after it.
            try
            {
                if (comm.Read() != ACK)
                {
                    return false;
                }
            }
            catch (TimeoutException e)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a specified number of bytes
        /// </summary>
        /// <param name="length">Number of bytes to read</param>
        private byte[] ReceiveData(int length)
        {
            // Loops until length bytes have arrived, because a read can return fewer. Any timeout
            // discards what was read and returns an empty array, which callers detect by its
            // length.
            int bytesRead = 0;

            try
            {
                byte[] data = new byte[length];
                while (bytesRead != length)
                {
                    int toRead = length - bytesRead;

                    int read = comm.Read(data, bytesRead, toRead);
                    bytesRead += read;
                }

                return data;
            }
            catch (TimeoutException e)
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Does a single read of up to 1024 bytes; a timeout yields an empty array rather than an
        /// exception.
        /// </summary>
        private byte[] ReceiveData()
        {
            MemoryStream stream = new MemoryStream();

            byte[] buffer = new byte[1024];

            try
            {
                int read = comm.Read(buffer);

                stream.Write(buffer, 0, read);
            } catch (TimeoutException e)
            {

            }

            return stream.ToArray();
        }
    }
}

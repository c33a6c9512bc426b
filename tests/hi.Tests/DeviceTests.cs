/*
 * Tests the HI141 device path against the LoggerDevice that LoggerTest attaches: finding it and
 * reading its information, the password check on connect, one- and two-channel downloads,
 * programming a new session and shutting the logger down on disconnect. One test swaps in a serial
 * communication that stops answering midway through a download, to show that the readings received
 * before the timeout are kept.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Xunit;

namespace hi.Tests
{
    public class DeviceTests : LoggerTest
    {
        [Fact]
        public void FindReadsTheDeviceInformation()
        {
            Attach(TWO_CHANNELS);

            IList<Device> devices = DeviceManager.FindDevices();

            HI141DeviceInformation info = Assert.IsType<HI141DeviceInformation>(Assert.Single(devices).DeviceInformation);
            Assert.Equal("123456", info.serial);
            Assert.Equal("21", info.firmware);
            // REG1, REG2 and REG3 are 0 and byte 6 ('5' with its parity bit) is no digit nibble.
            Assert.Equal("783211", info.controlNumber);
            Assert.True(info.lcd && info.channel2);
            Assert.Equal(HI141DeviceStatus.State.LOG_DONE, info.status.state);
            Assert.Equal(TemperatureUnit.Celsius, info.status.unit);

            // Detach disconnects and disposes the logger, so a fresh search must now come back
            // empty.
            Detach();
            Assert.Empty(DeviceManager.FindDevices());
        }

        [Fact]
        public void ConnectChecksThePassword()
        {
            Attach(TWO_CHANNELS);
            Device device = DeviceManager.FindDevices()[0];
            ConnectResult result;

            // PASSWORD + 1 is 1235, one off the logger's 1234, so this connect must fail and leave
            // the same Device disconnected before the right password is tried.
            Assert.False(device.Connect(new HI141ConnectOptions { password = PASSWORD + 1 }, out result));
            Assert.Equal(ConnectResult.INVALID_PASSWORD, result);
            Assert.False(device.Connected);

            Assert.True(device.Connect(new HI141ConnectOptions { password = PASSWORD }, out result));
            Assert.Equal(ConnectResult.CONNECTED, result);
            Assert.True(device.Connected);
        }

        [Fact]
        public void ReadGivesBothChannelsStampedByTheInterval()
        {
            // Taken one second early so that the first timestamp, which the download takes from
            // the clock, can be checked to lie between this moment and the end of the read.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Attach(TWO_CHANNELS);

            TwoChannelTemperatureLoggingSession session =
                Assert.IsType<TwoChannelTemperatureLoggingSession>(FindAndConnect().ReadData());

            TwoChannelTemperatureData[] data = session.Temperatures.Cast<TwoChannelTemperatureData>().ToArray();
            Assert.Equal(TWO_CHANNELS.Select(r => r[0]), data.Select(d => d.TemperatureChannelOne));
            Assert.Equal(TWO_CHANNELS.Select(r => r[1]), data.Select(d => d.TemperatureChannelTwo));
            Assert.InRange(data[0].Timestamp, before, DateTime.Now);
            // For four readings the expected timestamps are the first plus 0, 60, 120 and 180
            // seconds.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => data[0].Timestamp.AddSeconds(60 * i)), data.Select(d => d.Timestamp));
        }

        [Fact]
        public void ReadGivesOneChannelWhenOneIsInUse()
        {
            Attach(new List<double[]> { new[] { 20.0 }, new[] { -0.5 } });

            OneChannelTemperatureLoggingSession session =
                Assert.IsType<OneChannelTemperatureLoggingSession>(FindAndConnect().ReadData());

            Assert.Equal(1U, session.Channel);
            Assert.Equal(new[] { 20.0, -0.5 }, session.Temperatures.Cast<OneChannelTemperatureData>().Select(d => d.TemperatureChannelOne));
        }

        /// <summary>
        /// The program's serial port, on which the logger falls silent after two readings of a
        /// download, as a read then times out.
        /// </summary>
        private class FallingSilentCommunication : SerialPortCommunication, Communication
        {
            private int m_readsLeft = -1;

            /// <summary>
            /// Re-declaring Communication makes calls through the interface land in these two
            /// methods, while the plain Write and Read calls inside them go to the
            /// SerialPortCommunication members.
            /// </summary>
            void Communication.Write(string text)
            {
                // The ?RD command sets the countdown to 7: reads made while the counter is 7 down
                // to 1 are answered, and the eighth, finding 0, throws TimeoutException. Before
                // ?RD the counter starts at -1 and only moves further below zero, so earlier reads
                // are not cut off.
                if (text == "?RD")
                    m_readsLeft = 1 + 2 * 3;
                Write(text);
            }

            byte Communication.Read()
            {
                if (m_readsLeft-- == 0)
                    throw new TimeoutException();
                return Read();
            }
        }

        [Fact]
        public void ReadKeepsTheReadingsBeforeTheLoggerFallsSilent()
        {
            Attach(new List<double[]> { new[] { 20.0 }, new[] { -0.5 }, new[] { 21.0 } });
            // Built directly rather than found through DeviceManager, so that the protocol runs
            // over FallingSilentCommunication at 2400 baud, even parity, 8 data bits and one stop
            // bit.
            Device device = new DeviceCommunicationInformation(typeof(HI141Protocol), typeof(FallingSilentCommunication),
                new SerialPortCommunicationSettings(2400, Parity.Even, 8, StopBits.One)).FindDevice();
            try
            {
                ConnectResult result;
                Assert.True(device.Connect(new HI141ConnectOptions { password = PASSWORD }, out result));

                OneChannelTemperatureLoggingSession session =
                    Assert.IsType<OneChannelTemperatureLoggingSession>(device.ReadData());

                // Three readings are stored, but only the first two arrive before the timeout, and
                // ReadData still returns them as a session.
                Assert.Equal(new[] { 20.0, -0.5 }, session.Temperatures.Cast<OneChannelTemperatureData>().Select(d => d.TemperatureChannelOne));
            }
            finally
            {
                device.Disconnect();
            }
        }

        /// <summary>
        /// Channel one is always on; the tests vary channel two, the logging interval and the
        /// sample count.
        /// </summary>
        private static HI141LogSessionInformation Settings(bool channelTwo, uint interval, ushort samples)
        {
            return new HI141LogSessionInformation
            {
                id = "",
                loggingIntervalInSeconds = interval,
                measurementIntervaInSeconds = 1,
                totalSamples = samples,
                startTime = DateTime.Now,
                channelOneEnabled = true,
                channelTwoEnabled = channelTwo,
                password = PASSWORD
            };
        }

        [Fact]
        public void StartLoggingProgramsTheNextSession()
        {
            Attach(TWO_CHANNELS);
            HI141LogSessionInformation info = Settings(false, 120, 5);
            info.delayTime = 90;
            info.temperatureUnit = TemperatureUnit.Fahrenheit;
            // Drops the sub-second part of the start time, so 10:15:30.700 becomes 10:15:30, which
            // is what the timestamps compared below are expected to start from.
            DateTime start = info.startTime.AddTicks(-(info.startTime.Ticks % TimeSpan.TicksPerSecond));

            Device device = FindAndConnect();
            Assert.True(device.StartLogging(info));
            // Starting a session leaves the device disconnected, so it is found and connected
            // again before its state is checked.
            Assert.False(device.Connected);

            device = FindAndConnect();
            HI141DeviceInformation deviceInfo = (HI141DeviceInformation)device.DeviceInformation;
            Assert.Equal(TemperatureUnit.Fahrenheit, deviceInfo.status.unit);
            Assert.Equal(HI141DeviceStatus.State.WAIT_TO_LOG, deviceInfo.status.state);
            OneChannelTemperatureLoggingSession session =
                Assert.IsType<OneChannelTemperatureLoggingSession>(device.ReadData());
            OneChannelTemperatureData[] data = session.Temperatures.Cast<OneChannelTemperatureData>().ToArray();
            Assert.Equal(TWO_CHANNELS.Count, data.Length);
            // The first timestamp is the start plus the 90-second delay; the second adds the
            // 120-second interval, 210 seconds in all.
            Assert.Equal(start.AddSeconds(90), data[0].Timestamp);
            Assert.Equal(start.AddSeconds(90 + 120), data[1].Timestamp);

            // Both channels: a 1-second interval is raised to 2, and the samples are doubled.
            HI141LogSessionInformation both = Settings(true, 1, 5);
            Assert.True(FindAndConnect().StartLogging(both));
            // StartLogging changes the object passed in, so the raised interval and the doubled
            // sample count (5 to 10) are read back from it.
            Assert.Equal(2U, both.loggingIntervalInSeconds);
            Assert.Equal(10, both.totalSamples);
        }

        [Fact]
        public void DisconnectShutsTheLoggerDown()
        {
            Attach(TWO_CHANNELS);
            FindAndConnect();

            DeviceManager.DisconnectAllDevices();

            HI141DeviceInformation info = (HI141DeviceInformation)DeviceManager.FindDevices()[0].DeviceInformation;
            Assert.Equal(HI141DeviceStatus.State.SHUT_DOWN, info.status.state);
        }
    }
}

/*
 * Shared base for the tests that need the logger. It refuses to run outside the serial
 * environment, attaches a LoggerDevice with the given readings and the shared password, finds and
 * connects the first device, and detaches on Dispose. Parallel runs are turned off for the
 * assembly because these tests share DeviceManager's static state and the one port.
 */
using System;
using System.Collections.Generic;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace hi.Tests
{
    /// <summary>
    /// Base of the tests that search the serial ports: they run only under stubs/serial-env, with
    /// the logger stand-in on /dev/ttyUSB0.
    /// </summary>
    public abstract class LoggerTest : IDisposable
    {
        protected const ushort PASSWORD = 1234;
        protected static readonly List<double[]> TWO_CHANNELS = new List<double[]>
        {
            new[] { 21.5, 19.0 }, new[] { 22.0, -3.5 }, new[] { 104.2, 20.5 }, new[] { 23.1, 21.7 }
        };

        private LoggerDevice m_logger;

        protected LoggerTest()
        {
            if (Environment.GetEnvironmentVariable("SERIAL_ENV") != "1")
                throw new InvalidOperationException("This test searches the serial ports: run it under stubs/serial-env.");
        }

        protected void Attach(List<double[]> readings)
        {
            m_logger = new LoggerDevice("/dev/ttyUSB0", PASSWORD, readings);
        }

        /// <summary>
        /// Disconnects every device and clears the current one before disposing the logger; with no
        /// logger attached, only the first two steps run.
        /// </summary>
        protected void Detach()
        {
            DeviceManager.DisconnectAllDevices();
            DeviceManager.CurentDevice = null;
            if (m_logger != null)
                m_logger.Dispose();
            m_logger = null;
        }

        internal static Device FindAndConnect()
        {
            Device device = DeviceManager.FindDevices()[0];
            ConnectResult result;
            Assert.True(device.Connect(new HI141ConnectOptions { password = PASSWORD }, out result));
            return device;
        }

        public void Dispose()
        {
            Detach();
        }
    }
}

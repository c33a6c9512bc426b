/*
 * Drives LogSettingsForm as a user would, clicking Next through the start mode, display, alarms
 * and time pages. The first test saves to a connected logger and reads the result back. The other
 * tests pass no device and check only the pages, their validation and the session information that
 * BuildSessionInformation builds from them. The alarms page is also tested on its own inside a
 * plain Form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace hi.Tests
{
    public class LogSettingsFormTests : LoggerTest
    {
        [Fact]
        public void SaveProgramsTheLoggerWithThePagesSettings()
        {
            Attach(TWO_CHANNELS);
            Device device = FindAndConnect();

            using (LogSettingsForm form = new LogSettingsForm(device, PASSWORD))
            {
                // Shown first so that the pages and their controls are created and can become
                // visible.
                form.Show();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();
                form.pageAlarms.chkChannelTwo.Checked = false;
                form.btnNext.PerformClick();
                ((NumericUpDown)form.pageTime.Controls["intervalValue"]).Value = 2;
                form.btnNext.PerformClick();
                form.btnSave.PerformClick();

                Assert.Equal("The settings were saved in the logger.", form.pageFinished.lblInfo.Text);
                form.Close();
            }

            OneChannelTemperatureLoggingSession session =
                Assert.IsType<OneChannelTemperatureLoggingSession>(FindAndConnect().ReadData());
            OneChannelTemperatureData[] data = session.Temperatures.Cast<OneChannelTemperatureData>().ToArray();
            // The interval value of 2 set above comes back as 120 seconds between downloaded
            // readings.
            Assert.Equal(120, (data[1].Timestamp - data[0].Timestamp).TotalSeconds);
        }
    }

    public class LogSettingsPagesTests
    {
        private const ushort PASSWORD = 1234;

        [Fact]
        public void SettingsAreTakenFromThePages()
        {
            using (LogSettingsForm form = new LogSettingsForm(null, PASSWORD))
            {
                form.Show();
                // Choosing a delayed start makes the time page show the delay fields and the
                // magnetic key option and hide the start date and end time, as checked below.
                form.pageStartMode.radioDelay.Checked = true;
                form.btnNext.PerformClick();
                form.pageDisplay.cmbTempUnit.SelectedIndex = 1;
                form.btnNext.PerformClick();
                form.pageAlarms.chkChannelTwo.Checked = false;
                form.btnNext.PerformClick();
                Assert.True(form.pageTime.delayDaysValue.Visible && form.pageTime.chkMagneticKey.Visible);
                Assert.False(form.pageTime.startDatePicker.Visible || form.pageTime.lblEndTime.Visible);
                form.pageTime.delayDaysValue.Value = 1;
                form.pageTime.delayHoursValue.Value = 2;
                form.pageTime.delayMinutesValue.Value = 3;
                form.pageTime.delaySecondsValue.Value = 4;
                form.pageTime.chkMagneticKey.Checked = true;
                // Sampling choice 2 turns on saving the minimum but not the maximum.
                form.pageTime.cmbSampling.SelectedIndex = 2;

                HI141LogSessionInformation info = form.BuildSessionInformation();

                // 1 day, 2 hours, 3 minutes and 4 seconds: 86400 + 7200 + 180 + 4 = 93784 seconds.
                Assert.Equal(93784U, info.delayTime);
                Assert.True(info.useMagneticKey);
                Assert.True(info.saveMin);
                Assert.False(info.saveMax);
                Assert.True(info.channelOneEnabled);
                Assert.False(info.channelTwoEnabled);
                // Unit index 1 on the display page gives Fahrenheit.
                Assert.Equal(TemperatureUnit.Fahrenheit, info.temperatureUnit);
                Assert.Equal(PASSWORD, info.password);
                form.Close();
            }
        }

        [Fact]
        public void TheTimePageIsNotReadyForTooManySamplesOrOne()
        {
            using (LogSettingsForm form = new LogSettingsForm(null, PASSWORD))
            {
                form.Show();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();
                // Three clicks of Next from the start page reach the time page, which is ready
                // with its default values.
                Assert.True(form.pageTime.Visible);
                Assert.True(form.pageTime.Ready);

                // With 8001 samples the page is not ready, marks the field red and keeps Next from
                // leaving it.
                form.pageTime.samplesValue.Value = 8001;
                Assert.False(form.pageTime.Ready);
                Assert.Equal(Color.Red, form.pageTime.samplesValue.BackColor);
                form.btnNext.PerformClick();
                Assert.True(form.pageTime.Visible);

                form.pageTime.samplesValue.Value = 1;
                Assert.False(form.pageTime.Ready);
                form.Close();
            }
        }

        [Fact]
        public void AStartBeforeTheLoadTimeStillSetsTheStopTime()
        {
            using (LogSettingsForm form = new LogSettingsForm(null, PASSWORD))
            {
                form.Show();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();

                // Midnight today lies before the form was loaded. Two samples span one interval,
                // one minute with the page's defaults, so the stop time must still be one minute
                // after the start.
                form.pageTime.startTimePicker.Value = DateTime.Today;
                form.pageTime.samplesValue.Value = 2;

                Assert.Equal(form.pageTime.StartDateTime.AddMinutes(1), form.pageTime.StopDateTime);
                form.Close();
            }
        }

        [Fact]
        public void TheLowAlarmStaysBelowTheHighAlarmWhenThePageIsShownAgain()
        {
            using (LogSettingsForm form = new LogSettingsForm(null, PASSWORD))
            {
                form.Show();
                form.btnNext.PerformClick();
                form.btnNext.PerformClick();
                // Leaving the alarms page and coming back must keep each low alarm's maximum at
                // one below its high alarm.
                form.btnBack.PerformClick();
                form.btnNext.PerformClick();

                Assert.Equal(form.pageAlarms.highAlarmOneValue.Value - 1, form.pageAlarms.lowAlarmOneValue.Maximum);
                Assert.Equal(form.pageAlarms.highAlarmTwoValue.Value - 1, form.pageAlarms.lowAlarmTwoValue.Maximum);
                form.Close();
            }
        }

        [Fact]
        public void TheAlarmsPageKeepsOneChannelOn()
        {
            using (Form form = new Form())
            {
                LogSettingsAlarms alarms = new LogSettingsAlarms();
                form.Controls.Add(alarms);
                form.Show();

                alarms.chkChannelTwo.Checked = false;
                Assert.Equal(ChannelMode.Single, alarms.ChannelMode);

                // With channel two already off, unchecking channel one is undone, so at least one
                // channel stays on.
                alarms.chkChannelOne.Checked = false;
                Assert.True(alarms.chkChannelOne.Checked);
                Assert.Equal(ChannelMode.Single, alarms.ChannelMode);
                form.Close();
            }
        }
    }
}

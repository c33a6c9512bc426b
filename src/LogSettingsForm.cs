using System;
using System.Windows.Forms;

namespace hi
{
    /// <summary>
    /// The settings wizard: shows the LogSettings pages one at a time and, on Save, programs the
    /// logger with a new logging session.
    /// </summary>
    public partial class LogSettingsForm : Form
    {
        private Device m_device;
        private ushort m_password;
        private UserControl[] m_pages;
        private int m_page;

        /// <summary>
        /// The password is the one the device was connected with; the logger keeps it for the next
        /// connect.
        /// </summary>
        internal LogSettingsForm(Device device, ushort password)
        {
            InitializeComponent();

            m_device = device;
            m_password = password;
            m_pages = new UserControl[] { pageStartMode, pageDisplay, pageAlarms, pageTime, pageFinished };
            ShowPage(0);
        }

        private void ShowPage(int page)
        {
            if (m_pages[page] == pageAlarms)
            {
                pageAlarms.TUnit = pageDisplay.TUnit;
            }
            if (m_pages[page] == pageTime)
            {
                // The time page applies the channel mode when it becomes visible.
                pageTime.ChannelMode = pageAlarms.ChannelMode;
                ShowStartMode(pageStartMode.StartMode == StartMode.Fixed);
            }

            m_page = page;
            for (int i = 0; i < m_pages.Length; i++)
            {
                m_pages[i].Visible = (i == page);
            }

            btnBack.Enabled = page > 0;
            btnNext.Enabled = page < m_pages.Length - 1;
            btnSave.Enabled = page == m_pages.Length - 1;
        }

        /// <summary>
        /// A fixed start is set with the start and stop pickers, a delayed one with the delay
        /// values and the magnetic key; both stand in the same places.
        /// </summary>
        private void ShowStartMode(bool fixedStart)
        {
            Control[] fixedControls = { pageTime.lblStartTime, pageTime.lblEndTime,
                pageTime.startDatePicker, pageTime.startTimePicker, pageTime.stopDatePicker, pageTime.stopTimePicker };
            Control[] delayControls = { pageTime.lblDelay, pageTime.delayDaysValue, pageTime.delayHoursValue,
                pageTime.delayMinutesValue, pageTime.delaySecondsValue, pageTime.lblDays, pageTime.lblHours,
                pageTime.lblMinutes, pageTime.lblSeconds, pageTime.lblMagneticKey, pageTime.chkMagneticKey };

            foreach (Control control in fixedControls)
            {
                control.Visible = fixedStart;
            }
            foreach (Control control in delayControls)
            {
                control.Visible = !fixedStart;
            }
        }

        /// <summary>
        /// Only the start mode and time pages can be not ready; the time page marks the cause in
        /// red.
        /// </summary>
        private bool PageReady()
        {
            if (m_pages[m_page] == pageStartMode)
            {
                return pageStartMode.Ready;
            }
            if (m_pages[m_page] == pageTime)
            {
                return pageTime.Ready;
            }
            return true;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowPage(m_page - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (PageReady())
            {
                ShowPage(m_page + 1);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!PageReady())
            {
                return;
            }

            pageFinished.progressBar.Value = pageFinished.progressBar.Minimum;
            bool saved = m_device.StartLogging(BuildSessionInformation());
            pageFinished.progressBar.Value = pageFinished.progressBar.Maximum;
            pageFinished.lblInfo.Text = saved
                ? "The settings were saved in the logger."
                : "The settings could not be saved in the logger.";
        }

        /// <summary>
        /// The new session's settings from the pages. The logger counts its delay from the start
        /// time it is given, so a fixed start is sent as now plus the time until it.
        /// </summary>
        internal HI141LogSessionInformation BuildSessionInformation()
        {
            DateTime now = DateTime.Now;
            HI141LogSessionInformation info = new HI141LogSessionInformation();

            info.id = "";
            info.loggingIntervalInSeconds = pageTime.LoggingInterval;
            info.measurementIntervaInSeconds = pageTime.MeasurementInterval;
            info.totalSamples = (ushort)pageTime.samplesValue.Value;
            info.overwriteCount = 0;

            info.startTime = now;
            if (pageStartMode.StartMode == StartMode.Fixed)
            {
                info.delayTime = (uint)Math.Max(0, (pageTime.StartDateTime - now).TotalSeconds);
                info.useMagneticKey = false;
            }
            else
            {
                info.delayTime = (uint)(pageTime.delayDaysValue.Value * 86400 + pageTime.delayHoursValue.Value * 3600
                    + pageTime.delayMinutesValue.Value * 60 + pageTime.delaySecondsValue.Value);
                info.useMagneticKey = pageTime.chkMagneticKey.Checked;
            }

            info.saveMax = pageTime.cmbSampling.Text == "Store maximum";
            info.saveMin = pageTime.cmbSampling.Text == "Store minimum";

            info.showLCD = pageDisplay.chkDisplay.Checked;
            info.showLEDs = pageDisplay.chkLEDs.Checked;
            info.showSamples = pageDisplay.chkSamples.Checked;
            info.showMinMax = pageDisplay.chkMinMax.Checked;
            info.showHighAlarm = pageDisplay.chkHighAlarm.Checked;
            info.showLowAlarm = pageDisplay.chkLowAlarm.Checked;
            info.showBeyondLimit = pageDisplay.chkBeyondLimit.Checked;
            info.showOverwrites = false;
            info.temperatureUnit = pageDisplay.TUnit;

            info.channelOneEnabled = pageAlarms.chkChannelOne.Checked;
            info.channelTwoEnabled = pageAlarms.chkChannelTwo.Checked;
            info.lowAlarmOneEnabled = pageAlarms.chkLowAlarmOne.Checked;
            info.lowAlarmOne = (double)pageAlarms.lowAlarmOneValue.Value;
            info.highAlarmOneEnabled = pageAlarms.chkHighAlarmOne.Checked;
            info.highAlarmOne = (double)pageAlarms.highAlarmOneValue.Value;
            info.lowAlarmTwoEnabled = pageAlarms.chkLowAlarmTwo.Checked;
            info.lowAlarmTwo = (double)pageAlarms.lowAlarmTwoValue.Value;
            info.highAlarmTwoEnabled = pageAlarms.chkHighAlarmTwo.Checked;
            info.highAlarmTwo = (double)pageAlarms.highAlarmTwoValue.Value;

            info.password = m_password;

            return info;
        }
    }
}

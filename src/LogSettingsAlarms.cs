/*
 * Lets the user set high and low alarm limits for two channels and choose whether one or both
 * channels are active. The TUnit setter, the high-alarm ValueChanged handlers and the Load handler
 * each keep a channel's low-alarm maximum one below its high-alarm value, so a low limit cannot
 * reach the high one. The channel checkboxes keep at least one channel on and recompute
 * ChannelMode on every change.
 */
using System;
using System.Windows.Forms;

namespace hi
{
    public partial class LogSettingsAlarms : UserControl
    {
        public LogSettingsAlarms()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only; it changes only through the two channel checkbox handlers.
        /// </summary>
        public ChannelMode ChannelMode
        {
            get { return channelModeValue; }
        }


        /// <summary>
        /// Starts as Dual, matching both channel checkboxes being checked in the designer.
        /// </summary>
        private ChannelMode channelModeValue = ChannelMode.Dual;
        /// <summary>
        /// Write-only: sets the spin box ranges for the chosen unit; any other enum value leaves
        /// the ranges unchanged but still applies the cap below.
        /// </summary>
        public TemperatureUnit TUnit
        {
            set
            {
                // Narrowing a high range can clamp its value and fire ValueChanged, which resets
                // the low maximum; the switch then overwrites that low maximum, so the cap has to
                // be applied again after it.
                switch (value)
                {
                    case TemperatureUnit.Celsius:
                        {

                            highAlarmOneValue.Minimum = -30; highAlarmOneValue.Maximum = 125;
                            highAlarmTwoValue.Minimum = -30; highAlarmTwoValue.Maximum = 125;
                            lowAlarmOneValue.Minimum = -40; lowAlarmOneValue.Maximum = 115;
                            lowAlarmTwoValue.Minimum = -40; lowAlarmTwoValue.Maximum = 115;
                            
                        }
                        break;
                    case TemperatureUnit.Fahrenheit:
                        {
                            highAlarmOneValue.Minimum = -30; highAlarmOneValue.Maximum = 257;
                            highAlarmTwoValue.Minimum = -30; highAlarmTwoValue.Maximum = 257;
                            lowAlarmOneValue.Minimum = -40; lowAlarmOneValue.Maximum = 237;
                            lowAlarmTwoValue.Minimum = -40; lowAlarmTwoValue.Maximum = 237;
                        }
                        break;
                }
                // The unit's low maximum must not lift the cap of one below the high alarm.
                lowAlarmOneValue.Maximum = Math.Min(lowAlarmOneValue.Maximum, highAlarmOneValue.Value - 1);
                // Example: Celsius with a high alarm of 50 gives a low maximum of Min(115, 49) =
                // 49.
                lowAlarmTwoValue.Maximum = Math.Min(lowAlarmTwoValue.Maximum, highAlarmTwoValue.Value - 1);
            }
        }
        private void chkChannelOne_CheckedChanged(object sender, EventArgs e)
        {
            // Forces channel one back on when channel two is off, so both cannot be cleared;
            // setting it raises this handler again before the rest runs.
            if (!chkChannelTwo.Checked)
                chkChannelOne.Checked = true;

            bool yes = chkChannelOne.Checked;

            highAlarmOneValue.Enabled = yes;
            lowAlarmOneValue.Enabled = yes;
            chkHighAlarmOne.Enabled = yes;
            chkLowAlarmOne.Enabled = yes;

            // Dual only when both boxes are checked, otherwise Single.
            channelModeValue = (yes && chkChannelTwo.Checked) ? ChannelMode.Dual : ChannelMode.Single;
        }

        private void chkChannelTwo_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkChannelOne.Checked)
                chkChannelTwo.Checked = true;

            bool yes = chkChannelTwo.Checked;

            highAlarmTwoValue.Enabled = yes;
            lowAlarmTwoValue.Enabled = yes;
            chkHighAlarmTwo.Enabled = yes;
            chkLowAlarmTwo.Enabled = yes;

            channelModeValue = (yes && chkChannelOne.Checked) ? ChannelMode.Dual : ChannelMode.Single;
        }

        private void highAlarmOneValue_ValueChanged(object sender, EventArgs e)
        {
            // Lowering the maximum also clamps a larger low value: a high of 30 pulls a low of 40
            // down to 29.
            lowAlarmOneValue.Maximum = this.highAlarmOneValue.Value - 1;
        }

        private void highAlarmTwoValue_ValueChanged(object sender, EventArgs e)
        {
            lowAlarmTwoValue.Maximum = this.highAlarmTwoValue.Value - 1;
        }

        /// <summary>
        /// The designer sets the high values before attaching ValueChanged, so the cap is applied
        /// here once the control loads.
        /// </summary>
        private void LogSettingsAlarms_Load(object sender, EventArgs e)
        {
            lowAlarmOneValue.Maximum = this.highAlarmOneValue.Value - 1;
            lowAlarmTwoValue.Maximum = this.highAlarmTwoValue.Value - 1;
        }
    }
}

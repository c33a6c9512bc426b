/*
 * Lets the user choose which readings the display shows and which temperature unit to use,
 * exposing the choice through public checkboxes and the TUnit property.
 */
using System;
using System.Windows.Forms;

namespace hi
{
    public partial class LogSettingsDisplay : UserControl
    {
        public LogSettingsDisplay()
        {
            InitializeComponent();

            // The combo shows each entry's Value text and returns its Key as SelectedValue, which
            // the selection handler casts to TemperatureUnit.
            cmbTempUnit.DisplayMember = "Value";
            cmbTempUnit.ValueMember = "Key";
            cmbTempUnit.DataSource = GUIUtils.GetListValues(typeof(TemperatureUnit));
            cmbTempUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Turning the display off disables and unchecks every sub-option; turning it on re-enables
        /// and rechecks them all, discarding earlier picks.
        /// </summary>
        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool yes = chkDisplay.Checked;
            chkSamples.Enabled = yes;
            chkBeyondLimit.Enabled = yes;
            chkMinMax.Enabled = yes;
            chkHighAlarm.Enabled = yes;
            chkLowAlarm.Enabled = yes;

            chkSamples.Checked = yes;
            chkBeyondLimit.Checked = yes;
            chkMinMax.Checked = yes;
            chkHighAlarm.Checked = yes;
            chkLowAlarm.Checked = yes;
        }

        private TemperatureUnit temperatureUnit;
        public TemperatureUnit TUnit
        {
            get { return temperatureUnit; }
        }

        private void cmbTempUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            temperatureUnit = (TemperatureUnit)cmbTempUnit.SelectedValue;
        }
    }
}

/*
 * Lets the user choose a fixed or a delayed start with two radio buttons and reports the choice
 * through StartMode; Ready is always true.
 */
using System;
using System.Windows.Forms;

namespace hi
{
    public partial class LogSettingsStartModeControl : UserControl
    {
        /// <summary>
        /// Stays at StartMode's default value until a CheckedChanged handler runs, because the
        /// designer checks radioFixed before attaching its handler.
        /// </summary>
        private StartMode startModeValue;
        private Boolean readyValue = true;

        public LogSettingsStartModeControl()
        {
            InitializeComponent();
        }

        public StartMode StartMode
        {
            get
            {
                return this.startModeValue;
            }
        }

        public Boolean Ready
        {
            get
            {
                return this.readyValue;
            }
        }

        /// <summary>
        /// Moving the selection raises CheckedChanged on both buttons; the Checked test lets only
        /// the newly checked one write the mode.
        /// </summary>
        private void radioFixed_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                this.startModeValue = StartMode.Fixed;
            }
        }

        private void radioDelay_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                this.startModeValue = StartMode.Delay;
            }
        }
    }
}

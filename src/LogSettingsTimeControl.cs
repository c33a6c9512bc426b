/*
 * Lets the user set a logging schedule from start and stop times, a sample interval with a unit, a
 * measurement interval and a sample count, and keeps these values consistent. Edits to the times,
 * the interval or the measurement value run CalculateSamples, which holds the stop time and
 * derives the sample count. Edits to the sample count run CalculateStopTime, which holds the count
 * and moves the stop time. Each method writes controls whose ValueChanged handlers call the other,
 * so the shared updating flag makes that nested call return at once. Each pass also recomputes
 * Ready and paints failing inputs red, with limits that depend on the channel mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace hi
{
    public partial class LogSettingsTimeControl : UserControl
    {

        /// <summary>
        /// Sample limit in Dual channel mode; the other modes allow twice this, 16000.
        /// </summary>
        private static readonly uint MAX_SAMPLES = 8000;

        /// <summary>
        /// True while either calculation runs, so ValueChanged events raised by its own writes
        /// don't start the other calculation.
        /// </summary>
        private Boolean updating = false;

        #region public properties

        public ComboBox cmbSampling;

        private enum MultipleMeasure : uint
        {
            [Description("None (store actual)")]
            None = 0,
            [Description("Store maximum")]
            Max,
            [Description("Store minimum")]
            Min             
        }

        /// <summary>
        /// Values are unit lengths in seconds.
        /// </summary>
        private enum TimeUnit : uint
        {
            [Description("Seconds")]
            Seconds = 1,
            [Description("Minutes")]
            Minutes = 60,
            [Description("Hours")]
            Hours = 3600
        }

        private ChannelMode channelModeValue = ChannelMode.Dual;
        /// <summary>
        /// Only stores the mode; nothing is rechecked until VisibleChanged or another edit runs, so
        /// set it before the control is shown.
        /// </summary>
        public ChannelMode ChannelMode
        {
            set
            {
                this.channelModeValue = value;
            }
        }

        private Boolean readyValue = true;
        /// <summary>
        /// Result of the latest calculation: false when start is not before stop, when the interval
        /// is zero, or when a limit check failed.
        /// </summary>
        public Boolean Ready
        {
            get
            {
                return this.readyValue;
            }
        }

        /// <summary>
        /// Takes the day from startDatePicker and the hour and minute from startTimePicker; a date
        /// picker at 14:37:12 with a time picker at 09:05 gives that day at 09:05, and the time
        /// picker's seconds are dropped.
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                DateTime value = this.startDatePicker.Value;
                // clear time of day of date picked
                value = value.Subtract(new TimeSpan(value.Hour, value.Minute, value.Second));
                value = value.AddHours(this.startTimePicker.Value.Hour);
                value = value.AddMinutes(this.startTimePicker.Value.Minute);

                return value;
            }
        }

        /// <summary>
        /// Built the same way as StartDateTime, from the two stop pickers.
        /// </summary>
        public DateTime StopDateTime
        {
           get
            {
                DateTime value = this.stopDatePicker.Value;
                // clear time of day of date picked
                value = value.Subtract(new TimeSpan(value.Hour, value.Minute, value.Second));
                value = value.AddHours(this.stopTimePicker.Value.Hour);
                value = value.AddMinutes(this.stopTimePicker.Value.Minute);

                return value;
            }
        }

        /// <summary>
        /// Seconds between logged samples: the box value truncated to a whole number, times the
        /// selected unit's Key; 5 with a Key of 60 gives 300. The cast unboxes SelectedValue, so
        /// the bound Key must be unboxable as UInt32.
        /// </summary>
        public UInt32 LoggingInterval
        {
            get
            {
                return ((UInt32)this.intervalValue.Value * (UInt32)this.cmbIntervalUnit.SelectedValue);
            }
        }

        /// <summary>
        /// Same product, taken from the measurement box and its unit list.
        /// </summary>
        public UInt32 MeasurementInterval
        {
            get
            {
                return ((UInt32)this.measureValue.Value * (UInt32)this.cmbMeasureUnit.SelectedValue);
            }
        }

        #endregion

        #region public control ui

        public Label lblDelay;
        public Label lblMagneticKey;
        public DateTimePicker stopDatePicker;
        public DateTimePicker stopTimePicker;
        public DateTimePicker startDatePicker;
        public Label lblEndTime;
        public Label lblStartTime;
        public DateTimePicker startTimePicker;
        public CheckBox chkMagneticKey;
        public NumericUpDown delayDaysValue;
        public NumericUpDown delayHoursValue;
        public NumericUpDown delayMinutesValue;
        public NumericUpDown delaySecondsValue;
        public Label lblDays;
        public Label lblHours;
        public Label lblMinutes;
        public Label lblSeconds;
        public NumericUpDown samplesValue;

        #endregion

        public LogSettingsTimeControl()
        {
            InitializeComponent();

            this.cmbIntervalUnit.DisplayMember = "Value";
            this.cmbIntervalUnit.ValueMember = "Key";
            // Items bind Key as the value and Value as the shown text; index 1 makes the second
            // unit entry the default.
            this.cmbIntervalUnit.DataSource = GUIUtils.GetListValues(typeof(TimeUnit));
            this.cmbIntervalUnit.SelectedIndex = 1;

            this.cmbSampling.DisplayMember = "Value";
            this.cmbSampling.ValueMember = "Key";
            this.cmbSampling.DataSource = GUIUtils.GetListValues(typeof(MultipleMeasure));
            this.cmbSampling.SelectedIndex = 0;

            this.cmbMeasureUnit.DisplayMember = "Value";
            this.cmbMeasureUnit.ValueMember = "Key";
            // Removing index 2 before index 1 keeps both indices pointing at the original entries,
            // so the second and third entries are dropped and the first stays at the front.
            IList list = GUIUtils.GetListValues(typeof(TimeUnit));
            list.RemoveAt(2);
            list.RemoveAt(1);
            this.cmbMeasureUnit.DataSource = list;
            this.cmbMeasureUnit.SelectedIndex = 0;

            // Pickers show hours and minutes only, matching StartDateTime and StopDateTime, which
            // read just those parts.
            this.startTimePicker.CustomFormat = "HH:mm";
            this.stopTimePicker.CustomFormat = "HH:mm";
        }

        private void LogSettingsTimeControl_Load(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // clear seconds of date time picked
            now = now.Subtract(new TimeSpan(0, 0, now.Second));
            // MinDate keeps the start date from being set earlier than the current minute.
            this.startDatePicker.MinDate = now;
            // Each of these assignments raises ValueChanged and so runs CalculateSamples.
            this.startTimePicker.Value = now;
            this.startDatePicker.Value = now;

            // NumericUpDown raises ValueChanged only when the value changes, and 100 is already
            // the designer's value, so CalculateStopTime is called directly to place the stop
            // pickers from 100 samples.
            this.samplesValue.Value = 100;
            this.CalculateStopTime();
        }

        /// <summary>
        /// Holds start and stop fixed, sets samplesValue to the number of whole intervals between
        /// them plus one, and then validates.
        /// </summary>
        private void CalculateSamples()
        {
            if (this.updating)
            {
                return;
            }

            this.updating = true;

            Int32 samples = 1;

            // calculate samples number
            UInt32 interval = (UInt32)(this.intervalValue.Value * (UInt32)this.cmbIntervalUnit.SelectedValue);            
            // A zero interval would divide by zero, so in that case the count stays 1 and Ready
            // becomes false.
            if (interval != 0)
            {
                DateTime startDateTime = this.StartDateTime;
                DateTime stopDateTime = this.StopDateTime;

                // From 10:00 to 11:00 with a 60 s interval this gives 3600 / 60 + 1 = 61; the
                // Int32 cast truncates, and a stop before the start gives a negative count.
                samples = (Int32)(stopDateTime.Subtract(startDateTime).TotalSeconds / interval) + 1;

                UInt32 measureInterval = (UInt32)this.measureValue.Value;         
        
                // Clamping to 1 keeps the later write within samplesValue's Minimum, because
                // NumericUpDown throws for values outside its range.
                samples = (samples 
                    > 0) ? samples: 1;

                this.readyValue = startDateTime.CompareTo(stopDateTime) < 0;

                // Colors are reset first, so a field stays red only while its check still fails.
                this.samplesValue.BackColor = Color.White;
                this.intervalValue.BackColor = Color.White;
                this.measureValue.BackColor = Color.White;

                // Dual mode also requires a measurement value of at least 2, the same rule that
                // VisibleChanged applies.
                if (channelModeValue == ChannelMode.Dual)
                {
                    if (samples > MAX_SAMPLES)
                    {
                        this.samplesValue.BackColor = Color.Red;
                        this.readyValue = false;
                    }
                    if (interval < measureInterval)
                    {
                        this.intervalValue.BackColor = Color.Red;
                        this.readyValue = false;
                    }
                    if (measureInterval < 2)
                    {
                        this.measureValue.BackColor = Color.Red;
                        this.readyValue = false;
                    }
                }
                else
                {
                    if (samples > (MAX_SAMPLES * 2))
                    {
                        this.samplesValue.BackColor = Color.Red;
                        this.readyValue = false;
                    }
                    if (interval < measureInterval)
                    {
                        this.intervalValue.BackColor = Color.Red;
                        this.readyValue = false;
                    }
                }
            }
            else
            {
                this.readyValue = false;
            }

            // This write raises samplesValue_ValueChanged, and its CalculateStopTime returns at
            // once because updating is still set.
            this.samplesValue.Value = samples;
            this.updating = false;
        }

        /// <summary>
        /// Inverse of CalculateSamples: holds the start and the sample count and moves the stop
        /// pickers to start + interval × (samples − 1) seconds; 100 samples at 60 s put the stop
        /// 5940 s, or 1 h 39 min, after the start.
        /// </summary>
        private void CalculateStopTime()
        {
            if (this.updating)
            {
                return;
            }

            this.updating = true;

            DateTime startDateTime = this.StartDateTime;
            // samplesValue's Minimum of 1 keeps samples − 1 from wrapping below zero.
            UInt32 samples = (UInt32)this.samplesValue.Value;
            UInt32 interval = (UInt32)(this.intervalValue.Value * (UInt32)this.cmbIntervalUnit.SelectedValue);
            UInt32 measureInterval = (UInt32)this.measureValue.Value;

            // calculate stop time
            DateTime stopDateTime = startDateTime.AddSeconds(
                    ((UInt32)this.intervalValue.Value * (UInt32)this.cmbIntervalUnit.SelectedValue * (samples - 1)));

            // These writes raise the stop pickers' ValueChanged, and CalculateSamples returns
            // there because of the flag.
            this.stopDatePicker.Value = stopDateTime;
            this.stopTimePicker.Value = stopDateTime;

            // Same checks as in CalculateSamples, applied to the count as the user entered it.
            this.readyValue = startDateTime.CompareTo(stopDateTime) < 0;

            this.samplesValue.BackColor = Color.White;
            this.intervalValue.BackColor = Color.White;
            this.measureValue.BackColor = Color.White;

            // check end time constraint
            if (channelModeValue == ChannelMode.Dual)
            {
                if (samples > MAX_SAMPLES)
                {
                    this.samplesValue.BackColor = Color.Red;
                    this.readyValue = false;
                }
                if (interval < measureInterval)
                {
                    this.intervalValue.BackColor = Color.Red;
                    this.readyValue = false;
                }
                if (measureInterval < 2)
                {
                    this.measureValue.BackColor = Color.Red;
                    this.readyValue = false;
                }
            }
            else
            {
                if (samples > (MAX_SAMPLES * 2))
                {
                    this.samplesValue.BackColor = Color.Red;
                    this.readyValue = false;
                }
                if (interval < measureInterval)
                {
                    this.intervalValue.BackColor = Color.Red;
                    this.readyValue = false;
                }
            }

            this.updating = false;
        }

        private void startDatePicker_ValueChanged(object sender, EventArgs e)
        {
            // This keeps the stop date from going before the start date; its time of day is left
            // out, since the start time comes from the time picker.
            this.stopDatePicker.MinDate = this.startDatePicker.Value.Date;
            // The stop time is held and the sample count follows.
            this.CalculateSamples();
        }

        private void startTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateSamples();
        }

        private void stopDatePicker_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateSamples();
        }

        private void stopTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateSamples();
        }

        private void intervalValue_ValueChanged(object sender, EventArgs e)
        {            
            this.CalculateSamples();
        }

        /// <summary>
        /// Recalculates on key release as well as on ValueChanged; any call nested inside it
        /// returns because of the updating flag.
        /// </summary>
        private void intervalValue_KeyUp(object sender, KeyEventArgs e)
        {
           this.CalculateSamples();
        }

        private void cmbIntervalUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CalculateSamples();
        }

        /// <summary>
        /// Changing the count moves the stop time instead of recomputing the count.
        /// </summary>
        private void samplesValue_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateStopTime();
        }

        /// <summary>
        /// When the control is shown, adjusts the inputs to fit the current channel mode before
        /// recalculating.
        /// </summary>
        private void LogSettingsTimeControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (channelModeValue == ChannelMode.Dual)
                {
                    // In Dual mode an interval of 1 in the first unit entry becomes 2, and the
                    // measurement value is raised to at least 2, to match the Dual check that
                    // measureInterval is at least 2.
                    if (this.cmbIntervalUnit.SelectedIndex == 0 && this.intervalValue.Value == 1)
                    {
                        this.intervalValue.Value = 2;
                    }
                    if (this.measureValue.Value < 2)
                    {
                        this.measureValue.Value = 2;
                    }
                }
                else
                {
                    // Other modes set a measurement value of exactly 2 back to 1, reversing the
                    // Dual adjustment.
                    if (this.measureValue.Value == 2)
                    {
                        this.measureValue.Value = 1;
                    }
                }
            }
            // Runs when the control is hidden too; the writes above have already triggered a
            // calculation, so this covers the case where no value changed.
            this.CalculateSamples();
        }

        private void samplesValue_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalculateStopTime();
        }

        /// <summary>
        /// A change to the measurement value rechecks the limits through CalculateSamples.
        /// </summary>
        private void measureValueValueChanged(object sender, EventArgs e)
        {
            this.CalculateSamples();
        }
    }
}

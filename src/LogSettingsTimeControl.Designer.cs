namespace hi
{
    partial class LogSettingsTimeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cmbSampling = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbMeasureUnit = new System.Windows.Forms.ComboBox();
            this.measureValue = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.stopDatePicker = new System.Windows.Forms.DateTimePicker();
            this.stopTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbIntervalUnit = new System.Windows.Forms.ComboBox();
            this.intervalValue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.samplesValue = new System.Windows.Forms.NumericUpDown();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblMagneticKey = new System.Windows.Forms.Label();
            this.chkMagneticKey = new System.Windows.Forms.CheckBox();
            this.delayDaysValue = new System.Windows.Forms.NumericUpDown();
            this.delayHoursValue = new System.Windows.Forms.NumericUpDown();
            this.delayMinutesValue = new System.Windows.Forms.NumericUpDown();
            this.delaySecondsValue = new System.Windows.Forms.NumericUpDown();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblHours = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblSeconds = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.measureValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayDaysValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayHoursValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayMinutesValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaySecondsValue)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSampling
            // 
            this.cmbSampling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSampling.FormattingEnabled = true;
            this.cmbSampling.Location = new System.Drawing.Point(99, 133);
            this.cmbSampling.Name = "cmbSampling";
            this.cmbSampling.Size = new System.Drawing.Size(184, 21);
            this.cmbSampling.TabIndex = 46;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 137);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "Multiple sampling:";
            // 
            // cmbMeasureUnit
            // 
            this.cmbMeasureUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasureUnit.FormattingEnabled = true;
            this.cmbMeasureUnit.Location = new System.Drawing.Point(218, 105);
            this.cmbMeasureUnit.Name = "cmbMeasureUnit";
            this.cmbMeasureUnit.Size = new System.Drawing.Size(65, 21);
            this.cmbMeasureUnit.TabIndex = 44;
            // 
            // measureValue
            // 
            this.measureValue.Location = new System.Drawing.Point(150, 105);
            this.measureValue.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.measureValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.measureValue.Name = "measureValue";
            this.measureValue.Size = new System.Drawing.Size(58, 20);
            this.measureValue.TabIndex = 43;
            this.measureValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.measureValue.ValueChanged += new System.EventHandler(this.measureValueValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Measure every:";
            // 
            // stopDatePicker
            // 
            this.stopDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.stopDatePicker.Location = new System.Drawing.Point(101, 29);
            this.stopDatePicker.Name = "stopDatePicker";
            this.stopDatePicker.Size = new System.Drawing.Size(107, 20);
            this.stopDatePicker.TabIndex = 41;
            this.stopDatePicker.ValueChanged += new System.EventHandler(this.stopDatePicker_ValueChanged);
            // 
            // stopTimePicker
            // 
            this.stopTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.stopTimePicker.Location = new System.Drawing.Point(218, 29);
            this.stopTimePicker.Name = "stopTimePicker";
            this.stopTimePicker.ShowUpDown = true;
            this.stopTimePicker.Size = new System.Drawing.Size(65, 20);
            this.stopTimePicker.TabIndex = 40;
            this.stopTimePicker.ValueChanged += new System.EventHandler(this.stopTimePicker_ValueChanged);
            // 
            // startDatePicker
            // 
            this.startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDatePicker.Location = new System.Drawing.Point(101, 3);
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Size = new System.Drawing.Size(107, 20);
            this.startDatePicker.TabIndex = 39;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.startDatePicker_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 13);
            this.label4.TabIndex = 37;
            this.label4.Text = "Total samples for channel: ";
            // 
            // cmbIntervalUnit
            // 
            this.cmbIntervalUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntervalUnit.FormattingEnabled = true;
            this.cmbIntervalUnit.Location = new System.Drawing.Point(218, 55);
            this.cmbIntervalUnit.Name = "cmbIntervalUnit";
            this.cmbIntervalUnit.Size = new System.Drawing.Size(65, 21);
            this.cmbIntervalUnit.TabIndex = 36;
            this.cmbIntervalUnit.SelectedIndexChanged += new System.EventHandler(this.cmbIntervalUnit_SelectedIndexChanged);
            // 
            // intervalValue
            // 
            this.intervalValue.Location = new System.Drawing.Point(150, 55);
            this.intervalValue.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.intervalValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalValue.Name = "intervalValue";
            this.intervalValue.Size = new System.Drawing.Size(58, 20);
            this.intervalValue.TabIndex = 35;
            this.intervalValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalValue.ValueChanged += new System.EventHandler(this.intervalValue_ValueChanged);
            this.intervalValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.intervalValue_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Log sample every:";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(3, 33);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(51, 13);
            this.lblEndTime.TabIndex = 33;
            this.lblEndTime.Text = "Stop time";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(3, 7);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(54, 13);
            this.lblStartTime.TabIndex = 32;
            this.lblStartTime.Text = "Start time:";
            // 
            // startTimePicker
            // 
            this.startTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startTimePicker.Location = new System.Drawing.Point(216, 3);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.ShowUpDown = true;
            this.startTimePicker.Size = new System.Drawing.Size(65, 20);
            this.startTimePicker.TabIndex = 31;
            this.startTimePicker.ValueChanged += new System.EventHandler(this.startTimePicker_ValueChanged);
            // 
            // samplesValue
            // 
            this.samplesValue.Location = new System.Drawing.Point(150, 78);
            this.samplesValue.Maximum = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.samplesValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.samplesValue.Name = "samplesValue";
            this.samplesValue.Size = new System.Drawing.Size(58, 20);
            this.samplesValue.TabIndex = 47;
            this.samplesValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.samplesValue.ValueChanged += new System.EventHandler(this.samplesValue_ValueChanged);
            this.samplesValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.samplesValue_KeyUp);
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(3, 7);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(37, 13);
            this.lblDelay.TabIndex = 48;
            this.lblDelay.Text = "Delay:";
            // 
            // lblMagneticKey
            // 
            this.lblMagneticKey.AutoSize = true;
            this.lblMagneticKey.Location = new System.Drawing.Point(3, 33);
            this.lblMagneticKey.Name = "lblMagneticKey";
            this.lblMagneticKey.Size = new System.Drawing.Size(137, 13);
            this.lblMagneticKey.TabIndex = 49;
            this.lblMagneticKey.Text = "Use magnetic key / Button:";
            // 
            // chkMagneticKey
            // 
            this.chkMagneticKey.AutoSize = true;
            this.chkMagneticKey.Location = new System.Drawing.Point(193, 32);
            this.chkMagneticKey.Name = "chkMagneticKey";
            this.chkMagneticKey.Size = new System.Drawing.Size(15, 14);
            this.chkMagneticKey.TabIndex = 50;
            this.chkMagneticKey.UseVisualStyleBackColor = true;
            // 
            // delayDaysValue
            // 
            this.delayDaysValue.Location = new System.Drawing.Point(98, 3);
            this.delayDaysValue.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.delayDaysValue.Name = "delayDaysValue";
            this.delayDaysValue.Size = new System.Drawing.Size(35, 20);
            this.delayDaysValue.TabIndex = 51;
            // 
            // delayHoursValue
            // 
            this.delayHoursValue.Location = new System.Drawing.Point(148, 3);
            this.delayHoursValue.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.delayHoursValue.Name = "delayHoursValue";
            this.delayHoursValue.Size = new System.Drawing.Size(35, 20);
            this.delayHoursValue.TabIndex = 52;
            // 
            // delayMinutesValue
            // 
            this.delayMinutesValue.Location = new System.Drawing.Point(198, 3);
            this.delayMinutesValue.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.delayMinutesValue.Name = "delayMinutesValue";
            this.delayMinutesValue.Size = new System.Drawing.Size(35, 20);
            this.delayMinutesValue.TabIndex = 53;
            // 
            // delaySecondsValue
            // 
            this.delaySecondsValue.Location = new System.Drawing.Point(248, 3);
            this.delaySecondsValue.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.delaySecondsValue.Name = "delaySecondsValue";
            this.delaySecondsValue.Size = new System.Drawing.Size(35, 20);
            this.delaySecondsValue.TabIndex = 54;
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(133, 7);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(13, 13);
            this.lblDays.TabIndex = 55;
            this.lblDays.Text = "d";
            // 
            // lblHours
            // 
            this.lblHours.AutoSize = true;
            this.lblHours.Location = new System.Drawing.Point(183, 7);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(13, 13);
            this.lblHours.TabIndex = 56;
            this.lblHours.Text = "h";
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(233, 7);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(15, 13);
            this.lblMinutes.TabIndex = 57;
            this.lblMinutes.Text = "m";
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(283, 7);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(12, 13);
            this.lblSeconds.TabIndex = 58;
            this.lblSeconds.Text = "s";
            // 
            // LogSettingsTimeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblHours);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.delaySecondsValue);
            this.Controls.Add(this.delayMinutesValue);
            this.Controls.Add(this.delayHoursValue);
            this.Controls.Add(this.delayDaysValue);
            this.Controls.Add(this.chkMagneticKey);
            this.Controls.Add(this.lblMagneticKey);
            this.Controls.Add(this.lblDelay);
            this.Controls.Add(this.samplesValue);
            this.Controls.Add(this.cmbSampling);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbMeasureUnit);
            this.Controls.Add(this.measureValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.stopDatePicker);
            this.Controls.Add(this.stopTimePicker);
            this.Controls.Add(this.startDatePicker);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbIntervalUnit);
            this.Controls.Add(this.intervalValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.startTimePicker);
            this.Name = "LogSettingsTimeControl";
            this.Size = new System.Drawing.Size(300, 160);
            this.Load += new System.EventHandler(this.LogSettingsTimeControl_Load);
            this.VisibleChanged += new System.EventHandler(this.LogSettingsTimeControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.measureValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayDaysValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayHoursValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayMinutesValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaySecondsValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbMeasureUnit;
        private System.Windows.Forms.NumericUpDown measureValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbIntervalUnit;
        private System.Windows.Forms.NumericUpDown intervalValue;
        private System.Windows.Forms.Label label3;
    }
}

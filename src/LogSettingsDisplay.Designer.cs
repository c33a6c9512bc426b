namespace hi
{
    partial class LogSettingsDisplay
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

        private void InitializeComponent()
        {
            this.chkLEDs = new System.Windows.Forms.CheckBox();
            this.chkDisplay = new System.Windows.Forms.CheckBox();
            this.chkSamples = new System.Windows.Forms.CheckBox();
            this.chkBeyondLimit = new System.Windows.Forms.CheckBox();
            this.chkMinMax = new System.Windows.Forms.CheckBox();
            this.chkHighAlarm = new System.Windows.Forms.CheckBox();
            this.chkLowAlarm = new System.Windows.Forms.CheckBox();
            this.cmbTempUnit = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkLEDs
            // 
            this.chkLEDs.AutoSize = true;
            this.chkLEDs.Checked = true;
            this.chkLEDs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLEDs.Location = new System.Drawing.Point(5, 5);
            this.chkLEDs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkLEDs.Name = "chkLEDs";
            this.chkLEDs.Size = new System.Drawing.Size(102, 21);
            this.chkLEDs.TabIndex = 0;
            this.chkLEDs.Text = "Show LEDs";
            this.chkLEDs.UseVisualStyleBackColor = true;
            // 
            // chkDisplay
            // 
            this.chkDisplay.AutoSize = true;
            this.chkDisplay.Checked = true;
            this.chkDisplay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplay.Location = new System.Drawing.Point(5, 33);
            this.chkDisplay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkDisplay.Name = "chkDisplay";
            this.chkDisplay.Size = new System.Drawing.Size(114, 21);
            this.chkDisplay.TabIndex = 1;
            this.chkDisplay.Text = "Show Display";
            this.chkDisplay.UseVisualStyleBackColor = true;
            this.chkDisplay.CheckedChanged += new System.EventHandler(this.chkDisplay_CheckedChanged);
            // 
            // chkSamples
            // 
            this.chkSamples.AutoSize = true;
            this.chkSamples.Checked = true;
            this.chkSamples.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSamples.Location = new System.Drawing.Point(60, 62);
            this.chkSamples.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkSamples.Name = "chkSamples";
            this.chkSamples.Size = new System.Drawing.Size(96, 21);
            this.chkSamples.TabIndex = 2;
            this.chkSamples.Text = "# Samples";
            this.chkSamples.UseVisualStyleBackColor = true;
            // 
            // chkBeyondLimit
            // 
            this.chkBeyondLimit.AutoSize = true;
            this.chkBeyondLimit.Checked = true;
            this.chkBeyondLimit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBeyondLimit.Location = new System.Drawing.Point(60, 90);
            this.chkBeyondLimit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBeyondLimit.Name = "chkBeyondLimit";
            this.chkBeyondLimit.Size = new System.Drawing.Size(106, 21);
            this.chkBeyondLimit.TabIndex = 3;
            this.chkBeyondLimit.Text = "Beyond limit";
            this.chkBeyondLimit.UseVisualStyleBackColor = true;
            // 
            // chkMinMax
            // 
            this.chkMinMax.AutoSize = true;
            this.chkMinMax.Checked = true;
            this.chkMinMax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMinMax.Location = new System.Drawing.Point(60, 118);
            this.chkMinMax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkMinMax.Name = "chkMinMax";
            this.chkMinMax.Size = new System.Drawing.Size(81, 21);
            this.chkMinMax.TabIndex = 4;
            this.chkMinMax.Text = "Min/Max";
            this.chkMinMax.UseVisualStyleBackColor = true;
            // 
            // chkHighAlarm
            // 
            this.chkHighAlarm.AutoSize = true;
            this.chkHighAlarm.Checked = true;
            this.chkHighAlarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHighAlarm.Location = new System.Drawing.Point(60, 146);
            this.chkHighAlarm.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkHighAlarm.Name = "chkHighAlarm";
            this.chkHighAlarm.Size = new System.Drawing.Size(98, 21);
            this.chkHighAlarm.TabIndex = 5;
            this.chkHighAlarm.Text = "High alarm";
            this.chkHighAlarm.UseVisualStyleBackColor = true;
            // 
            // chkLowAlarm
            // 
            this.chkLowAlarm.AutoSize = true;
            this.chkLowAlarm.Checked = true;
            this.chkLowAlarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLowAlarm.Location = new System.Drawing.Point(60, 175);
            this.chkLowAlarm.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkLowAlarm.Name = "chkLowAlarm";
            this.chkLowAlarm.Size = new System.Drawing.Size(94, 21);
            this.chkLowAlarm.TabIndex = 6;
            this.chkLowAlarm.Text = "Low alarm";
            this.chkLowAlarm.UseVisualStyleBackColor = true;
            // 
            // cmbTempUnit
            // 
            this.cmbTempUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTempUnit.FormattingEnabled = true;
            this.cmbTempUnit.Location = new System.Drawing.Point(287, 2);
            this.cmbTempUnit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbTempUnit.Name = "cmbTempUnit";
            this.cmbTempUnit.Size = new System.Drawing.Size(63, 24);
            this.cmbTempUnit.TabIndex = 7;
            this.cmbTempUnit.SelectedIndexChanged += new System.EventHandler(this.cmbTempUnitSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(236, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Unit:";
            // 
            // LogSettingsDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTempUnit);
            this.Controls.Add(this.chkLowAlarm);
            this.Controls.Add(this.chkHighAlarm);
            this.Controls.Add(this.chkMinMax);
            this.Controls.Add(this.chkBeyondLimit);
            this.Controls.Add(this.chkSamples);
            this.Controls.Add(this.chkDisplay);
            this.Controls.Add(this.chkLEDs);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "LogSettingsDisplay";
            this.Size = new System.Drawing.Size(357, 198);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkDisplay;
        public System.Windows.Forms.CheckBox chkLEDs;
        public System.Windows.Forms.CheckBox chkSamples;
        public System.Windows.Forms.CheckBox chkBeyondLimit;
        public System.Windows.Forms.CheckBox chkMinMax;
        public System.Windows.Forms.CheckBox chkHighAlarm;
        public System.Windows.Forms.CheckBox chkLowAlarm;
        public System.Windows.Forms.ComboBox cmbTempUnit;
    }
}

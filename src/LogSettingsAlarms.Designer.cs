namespace hi
{
    partial class LogSettingsAlarms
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkLowAlarmOne = new System.Windows.Forms.CheckBox();
            this.chkHighAlarmOne = new System.Windows.Forms.CheckBox();
            this.lowAlarmOneValue = new System.Windows.Forms.NumericUpDown();
            this.highAlarmOneValue = new System.Windows.Forms.NumericUpDown();
            this.chkChannelOne = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkLowAlarmTwo = new System.Windows.Forms.CheckBox();
            this.chkHighAlarmTwo = new System.Windows.Forms.CheckBox();
            this.lowAlarmTwoValue = new System.Windows.Forms.NumericUpDown();
            this.highAlarmTwoValue = new System.Windows.Forms.NumericUpDown();
            this.chkChannelTwo = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmOneValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmOneValue)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmTwoValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmTwoValue)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkLowAlarmOne);
            this.groupBox1.Controls.Add(this.chkHighAlarmOne);
            this.groupBox1.Controls.Add(this.lowAlarmOneValue);
            this.groupBox1.Controls.Add(this.highAlarmOneValue);
            this.groupBox1.Controls.Add(this.chkChannelOne);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(213, 98);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // chkLowAlarmOne
            // 
            this.chkLowAlarmOne.AutoSize = true;
            this.chkLowAlarmOne.Checked = true;
            this.chkLowAlarmOne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLowAlarmOne.Location = new System.Drawing.Point(15, 69);
            this.chkLowAlarmOne.Margin = new System.Windows.Forms.Padding(4);
            this.chkLowAlarmOne.Name = "chkLowAlarmOne";
            this.chkLowAlarmOne.Size = new System.Drawing.Size(95, 21);
            this.chkLowAlarmOne.TabIndex = 13;
            this.chkLowAlarmOne.Text = "Low Alarm";
            this.chkLowAlarmOne.UseVisualStyleBackColor = true;
            // 
            // chkHighAlarmOne
            // 
            this.chkHighAlarmOne.AutoSize = true;
            this.chkHighAlarmOne.Checked = true;
            this.chkHighAlarmOne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHighAlarmOne.Location = new System.Drawing.Point(15, 41);
            this.chkHighAlarmOne.Margin = new System.Windows.Forms.Padding(4);
            this.chkHighAlarmOne.Name = "chkHighAlarmOne";
            this.chkHighAlarmOne.Size = new System.Drawing.Size(99, 21);
            this.chkHighAlarmOne.TabIndex = 12;
            this.chkHighAlarmOne.Text = "High Alarm";
            this.chkHighAlarmOne.UseVisualStyleBackColor = true;
            // 
            // lowAlarmOneValue
            // 
            this.lowAlarmOneValue.Location = new System.Drawing.Point(131, 66);
            this.lowAlarmOneValue.Margin = new System.Windows.Forms.Padding(4);
            this.lowAlarmOneValue.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.lowAlarmOneValue.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.lowAlarmOneValue.Name = "lowAlarmOneValue";
            this.lowAlarmOneValue.Size = new System.Drawing.Size(64, 22);
            this.lowAlarmOneValue.TabIndex = 11;
            this.lowAlarmOneValue.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // highAlarmOneValue
            // 
            this.highAlarmOneValue.Location = new System.Drawing.Point(131, 39);
            this.highAlarmOneValue.Margin = new System.Windows.Forms.Padding(4);
            this.highAlarmOneValue.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.highAlarmOneValue.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.highAlarmOneValue.Name = "highAlarmOneValue";
            this.highAlarmOneValue.Size = new System.Drawing.Size(64, 22);
            this.highAlarmOneValue.TabIndex = 10;
            this.highAlarmOneValue.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.highAlarmOneValue.ValueChanged += new System.EventHandler(this.highAlarmOneValue_ValueChanged);
            // 
            // chkChannelOne
            // 
            this.chkChannelOne.AutoSize = true;
            this.chkChannelOne.Checked = true;
            this.chkChannelOne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkChannelOne.Location = new System.Drawing.Point(20, 0);
            this.chkChannelOne.Margin = new System.Windows.Forms.Padding(4);
            this.chkChannelOne.Name = "chkChannelOne";
            this.chkChannelOne.Size = new System.Drawing.Size(135, 21);
            this.chkChannelOne.TabIndex = 9;
            this.chkChannelOne.Text = "Channel 1 active";
            this.chkChannelOne.UseVisualStyleBackColor = true;
            this.chkChannelOne.CheckedChanged += new System.EventHandler(this.chkChannelOne_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkLowAlarmTwo);
            this.groupBox2.Controls.Add(this.chkHighAlarmTwo);
            this.groupBox2.Controls.Add(this.lowAlarmTwoValue);
            this.groupBox2.Controls.Add(this.highAlarmTwoValue);
            this.groupBox2.Controls.Add(this.chkChannelTwo);
            this.groupBox2.Location = new System.Drawing.Point(225, 4);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(213, 98);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            // 
            // chkLowAlarmTwo
            // 
            this.chkLowAlarmTwo.AutoSize = true;
            this.chkLowAlarmTwo.Checked = true;
            this.chkLowAlarmTwo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLowAlarmTwo.Location = new System.Drawing.Point(15, 69);
            this.chkLowAlarmTwo.Margin = new System.Windows.Forms.Padding(4);
            this.chkLowAlarmTwo.Name = "chkLowAlarmTwo";
            this.chkLowAlarmTwo.Size = new System.Drawing.Size(95, 21);
            this.chkLowAlarmTwo.TabIndex = 13;
            this.chkLowAlarmTwo.Text = "Low Alarm";
            this.chkLowAlarmTwo.UseVisualStyleBackColor = true;
            // 
            // chkHighAlarmTwo
            // 
            this.chkHighAlarmTwo.AutoSize = true;
            this.chkHighAlarmTwo.Checked = true;
            this.chkHighAlarmTwo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHighAlarmTwo.Location = new System.Drawing.Point(15, 41);
            this.chkHighAlarmTwo.Margin = new System.Windows.Forms.Padding(4);
            this.chkHighAlarmTwo.Name = "chkHighAlarmTwo";
            this.chkHighAlarmTwo.Size = new System.Drawing.Size(99, 21);
            this.chkHighAlarmTwo.TabIndex = 12;
            this.chkHighAlarmTwo.Text = "High Alarm";
            this.chkHighAlarmTwo.UseVisualStyleBackColor = true;
            // 
            // lowAlarmTwoValue
            // 
            this.lowAlarmTwoValue.Location = new System.Drawing.Point(131, 68);
            this.lowAlarmTwoValue.Margin = new System.Windows.Forms.Padding(4);
            this.lowAlarmTwoValue.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.lowAlarmTwoValue.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.lowAlarmTwoValue.Name = "lowAlarmTwoValue";
            this.lowAlarmTwoValue.Size = new System.Drawing.Size(64, 22);
            this.lowAlarmTwoValue.TabIndex = 11;
            this.lowAlarmTwoValue.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // highAlarmTwoValue
            // 
            this.highAlarmTwoValue.Location = new System.Drawing.Point(131, 37);
            this.highAlarmTwoValue.Margin = new System.Windows.Forms.Padding(4);
            this.highAlarmTwoValue.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.highAlarmTwoValue.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.highAlarmTwoValue.Name = "highAlarmTwoValue";
            this.highAlarmTwoValue.Size = new System.Drawing.Size(64, 22);
            this.highAlarmTwoValue.TabIndex = 10;
            this.highAlarmTwoValue.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.highAlarmTwoValue.ValueChanged += new System.EventHandler(this.highAlarmTwoValue_ValueChanged);
            // 
            // chkChannelTwo
            // 
            this.chkChannelTwo.AutoSize = true;
            this.chkChannelTwo.Checked = true;
            this.chkChannelTwo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkChannelTwo.Location = new System.Drawing.Point(20, 0);
            this.chkChannelTwo.Margin = new System.Windows.Forms.Padding(4);
            this.chkChannelTwo.Name = "chkChannelTwo";
            this.chkChannelTwo.Size = new System.Drawing.Size(135, 21);
            this.chkChannelTwo.TabIndex = 9;
            this.chkChannelTwo.Text = "Channel 2 active";
            this.chkChannelTwo.UseVisualStyleBackColor = true;
            this.chkChannelTwo.CheckedChanged += new System.EventHandler(this.chkChannelTwo_CheckedChanged);
            // 
            // LogSettingsAlarms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LogSettingsAlarms";
            this.Size = new System.Drawing.Size(447, 107);
            this.Load += new System.EventHandler(this.LogSettingsAlarms_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmOneValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmOneValue)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowAlarmTwoValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highAlarmTwoValue)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.CheckBox chkChannelOne;
        public System.Windows.Forms.CheckBox chkChannelTwo;
        public System.Windows.Forms.CheckBox chkLowAlarmOne;
        public System.Windows.Forms.CheckBox chkHighAlarmOne;
        public System.Windows.Forms.NumericUpDown lowAlarmOneValue;
        public System.Windows.Forms.NumericUpDown highAlarmOneValue;
        public System.Windows.Forms.CheckBox chkLowAlarmTwo;
        public System.Windows.Forms.CheckBox chkHighAlarmTwo;
        public System.Windows.Forms.NumericUpDown lowAlarmTwoValue;
        public System.Windows.Forms.NumericUpDown highAlarmTwoValue;
    }
}

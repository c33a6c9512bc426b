namespace hi
{
    partial class LogSettingsStartModeControl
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
            this.radioFixed = new System.Windows.Forms.RadioButton();
            this.radioDelay = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioFixed
            // 
            this.radioFixed.AutoSize = true;
            this.radioFixed.Checked = true;
            this.radioFixed.Location = new System.Drawing.Point(3, 3);
            this.radioFixed.Name = "radioFixed";
            this.radioFixed.Size = new System.Drawing.Size(98, 17);
            this.radioFixed.TabIndex = 1;
            this.radioFixed.TabStop = true;
            this.radioFixed.Text = "Fixed start time.";
            this.radioFixed.UseVisualStyleBackColor = true;
            this.radioFixed.CheckedChanged += new System.EventHandler(this.radioFixed_CheckedChanged);
            // 
            // radioDelay
            // 
            this.radioDelay.AutoSize = true;
            this.radioDelay.Location = new System.Drawing.Point(3, 26);
            this.radioDelay.Name = "radioDelay";
            this.radioDelay.Size = new System.Drawing.Size(90, 17);
            this.radioDelay.TabIndex = 2;
            this.radioDelay.TabStop = true;
            this.radioDelay.Text = "Delayed start.";
            this.radioDelay.UseVisualStyleBackColor = true;
            this.radioDelay.CheckedChanged += new System.EventHandler(this.radioDelay_CheckedChanged);
            // 
            // LogSettingsStartModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioDelay);
            this.Controls.Add(this.radioFixed);
            this.Name = "LogSettingsStartModeControl";
            this.Size = new System.Drawing.Size(188, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.RadioButton radioFixed;
        public System.Windows.Forms.RadioButton radioDelay;
    }
}

namespace hi
{
    partial class LogSettingsFinished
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(15, 13);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(263, 13);
            this.lblInfo.TabIndex = 21;
            this.lblInfo.Text = "Press 'Save' below to save your settings in the device.";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(18, 58);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(242, 23);
            this.progressBar.TabIndex = 22;
            // 
            // LogSettingsFinished
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInfo);
            this.Name = "LogSettingsFinished";
            this.Size = new System.Drawing.Size(280, 111);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ProgressBar progressBar;
        public System.Windows.Forms.Label lblInfo;
    }
}

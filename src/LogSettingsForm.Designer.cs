namespace hi
{
    partial class LogSettingsForm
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
            this.pageStartMode = new hi.LogSettingsStartModeControl();
            this.pageDisplay = new hi.LogSettingsDisplay();
            this.pageAlarms = new hi.LogSettingsAlarms();
            this.pageTime = new hi.LogSettingsTimeControl();
            this.pageFinished = new hi.LogSettingsFinished();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pageStartMode
            // 
            this.pageStartMode.Location = new System.Drawing.Point(12, 12);
            this.pageStartMode.Name = "pageStartMode";
            this.pageStartMode.TabIndex = 0;
            // 
            // pageDisplay
            // 
            this.pageDisplay.Location = new System.Drawing.Point(12, 12);
            this.pageDisplay.Name = "pageDisplay";
            this.pageDisplay.TabIndex = 1;
            // 
            // pageAlarms
            // 
            this.pageAlarms.Location = new System.Drawing.Point(12, 12);
            this.pageAlarms.Name = "pageAlarms";
            this.pageAlarms.TabIndex = 2;
            // 
            // pageTime
            // 
            this.pageTime.Location = new System.Drawing.Point(12, 12);
            this.pageTime.Name = "pageTime";
            this.pageTime.TabIndex = 3;
            // 
            // pageFinished
            // 
            this.pageFinished.Location = new System.Drawing.Point(12, 12);
            this.pageFinished.Name = "pageFinished";
            this.pageFinished.TabIndex = 4;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(222, 232);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(303, 232);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(384, 232);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // LogSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 267);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pageFinished);
            this.Controls.Add(this.pageTime);
            this.Controls.Add(this.pageAlarms);
            this.Controls.Add(this.pageDisplay);
            this.Controls.Add(this.pageStartMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New log";
            this.ResumeLayout(false);
        }

        public hi.LogSettingsStartModeControl pageStartMode;
        public hi.LogSettingsDisplay pageDisplay;
        public hi.LogSettingsAlarms pageAlarms;
        public hi.LogSettingsTimeControl pageTime;
        public hi.LogSettingsFinished pageFinished;
        public System.Windows.Forms.Button btnBack;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.Button btnSave;
    }
}

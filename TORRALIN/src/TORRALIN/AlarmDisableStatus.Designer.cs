namespace TORRALIN
{
    partial class AlarmDisableStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDischargeTimer = new System.Windows.Forms.Label();
            this.labelDischargeTimerValue = new System.Windows.Forms.Label();
            this.labelRTestTimer = new System.Windows.Forms.Label();
            this.labelRTestTimerValue = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDischargeTimer
            // 
            this.labelDischargeTimer.AutoSize = true;
            this.labelDischargeTimer.Location = new System.Drawing.Point(12, 15);
            this.labelDischargeTimer.Name = "labelDischargeTimer";
            this.labelDischargeTimer.TabIndex = 0;
            this.labelDischargeTimer.Text = "Discharge alarm disable timer:";
            // 
            // labelDischargeTimerValue
            // 
            this.labelDischargeTimerValue.AutoSize = true;
            this.labelDischargeTimerValue.Location = new System.Drawing.Point(220, 15);
            this.labelDischargeTimerValue.Name = "labelDischargeTimerValue";
            this.labelDischargeTimerValue.TabIndex = 1;
            // 
            // labelRTestTimer
            // 
            this.labelRTestTimer.AutoSize = true;
            this.labelRTestTimer.Location = new System.Drawing.Point(12, 40);
            this.labelRTestTimer.Name = "labelRTestTimer";
            this.labelRTestTimer.TabIndex = 2;
            this.labelRTestTimer.Text = "Resistance test alarm disable timer:";
            // 
            // labelRTestTimerValue
            // 
            this.labelRTestTimerValue.AutoSize = true;
            this.labelRTestTimerValue.Location = new System.Drawing.Point(220, 40);
            this.labelRTestTimerValue.Name = "labelRTestTimerValue";
            this.labelRTestTimerValue.TabIndex = 3;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonClear.Location = new System.Drawing.Point(116, 72);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(90, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "Clear timers";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(212, 72);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            // 
            // AlarmDisableStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(314, 107);
            this.Controls.Add(this.labelDischargeTimer);
            this.Controls.Add(this.labelDischargeTimerValue);
            this.Controls.Add(this.labelRTestTimer);
            this.Controls.Add(this.labelRTestTimerValue);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmDisableStatus";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarm Disable Timers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDischargeTimerValue;
        private System.Windows.Forms.Label labelDischargeTimer;
        private System.Windows.Forms.Label labelRTestTimer;
        private System.Windows.Forms.Label labelRTestTimerValue;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonClose;
    }
}

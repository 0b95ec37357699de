namespace DigitalInput
{
    partial class DigitalInput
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.checkBoxMajorEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxMajorLatch = new System.Windows.Forms.CheckBox();
            this.checkBoxNormalOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxMinorEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxMinorLatch = new System.Windows.Forms.CheckBox();
            this.checkBoxMaintenance = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 6);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(45, 3);
            this.textBoxName.MaxLength = 20;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(160, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // checkBoxMajorEnable
            // 
            this.checkBoxMajorEnable.AutoSize = true;
            this.checkBoxMajorEnable.Location = new System.Drawing.Point(3, 29);
            this.checkBoxMajorEnable.Name = "checkBoxMajorEnable";
            this.checkBoxMajorEnable.TabIndex = 2;
            this.checkBoxMajorEnable.Text = "Major";
            this.checkBoxMajorEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxMajorLatch
            // 
            this.checkBoxMajorLatch.AutoSize = true;
            this.checkBoxMajorLatch.Location = new System.Drawing.Point(73, 29);
            this.checkBoxMajorLatch.Name = "checkBoxMajorLatch";
            this.checkBoxMajorLatch.TabIndex = 3;
            this.checkBoxMajorLatch.Text = "Major Latch";
            this.checkBoxMajorLatch.UseVisualStyleBackColor = true;
            // 
            // checkBoxNormalOpen
            // 
            this.checkBoxNormalOpen.AutoSize = true;
            this.checkBoxNormalOpen.Location = new System.Drawing.Point(173, 29);
            this.checkBoxNormalOpen.Name = "checkBoxNormalOpen";
            this.checkBoxNormalOpen.TabIndex = 4;
            this.checkBoxNormalOpen.Text = "Normally Open";
            this.checkBoxNormalOpen.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinorEnable
            // 
            this.checkBoxMinorEnable.AutoSize = true;
            this.checkBoxMinorEnable.Location = new System.Drawing.Point(3, 52);
            this.checkBoxMinorEnable.Name = "checkBoxMinorEnable";
            this.checkBoxMinorEnable.TabIndex = 5;
            this.checkBoxMinorEnable.Text = "Minor";
            this.checkBoxMinorEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinorLatch
            // 
            this.checkBoxMinorLatch.AutoSize = true;
            this.checkBoxMinorLatch.Location = new System.Drawing.Point(73, 52);
            this.checkBoxMinorLatch.Name = "checkBoxMinorLatch";
            this.checkBoxMinorLatch.TabIndex = 6;
            this.checkBoxMinorLatch.Text = "Minor Latch";
            this.checkBoxMinorLatch.UseVisualStyleBackColor = true;
            // 
            // checkBoxMaintenance
            // 
            this.checkBoxMaintenance.AutoSize = true;
            this.checkBoxMaintenance.Location = new System.Drawing.Point(173, 52);
            this.checkBoxMaintenance.Name = "checkBoxMaintenance";
            this.checkBoxMaintenance.TabIndex = 7;
            this.checkBoxMaintenance.Text = "Maintenance Switch";
            this.checkBoxMaintenance.UseVisualStyleBackColor = true;
            // 
            // DigitalInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.checkBoxMajorEnable);
            this.Controls.Add(this.checkBoxMajorLatch);
            this.Controls.Add(this.checkBoxNormalOpen);
            this.Controls.Add(this.checkBoxMinorEnable);
            this.Controls.Add(this.checkBoxMinorLatch);
            this.Controls.Add(this.checkBoxMaintenance);
            this.Name = "DigitalInput";
            this.Size = new System.Drawing.Size(310, 75);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.CheckBox checkBoxMajorEnable;
        private System.Windows.Forms.CheckBox checkBoxMajorLatch;
        private System.Windows.Forms.CheckBox checkBoxNormalOpen;
        private System.Windows.Forms.CheckBox checkBoxMinorEnable;
        private System.Windows.Forms.CheckBox checkBoxMinorLatch;
        private System.Windows.Forms.CheckBox checkBoxMaintenance;
    }
}

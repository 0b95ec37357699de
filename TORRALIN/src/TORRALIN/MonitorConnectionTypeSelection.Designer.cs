namespace TORRALIN
{
    partial class MonitorConnectionTypeSelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorConnectionTypeSelection));
            this.radioButtonUXTM = new System.Windows.Forms.RadioButton();
            this.radioButtonUXIM = new System.Windows.Forms.RadioButton();
            this.radioButtonUXIMe = new System.Windows.Forms.RadioButton();
            this.buttonMonitorSelect = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonUXTMBootloader = new System.Windows.Forms.RadioButton();
            this.radioButtonUnknown = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonUXTM
            // 
            this.radioButtonUXTM.AutoSize = true;
            this.radioButtonUXTM.Location = new System.Drawing.Point(104, 90);
            this.radioButtonUXTM.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonUXTM.Name = "radioButtonUXTM";
            this.radioButtonUXTM.Size = new System.Drawing.Size(64, 20);
            this.radioButtonUXTM.TabIndex = 1;
            this.radioButtonUXTM.Text = "UXTM";
            this.radioButtonUXTM.UseVisualStyleBackColor = true;
            // 
            // radioButtonUXIM
            // 
            this.radioButtonUXIM.AutoSize = true;
            this.radioButtonUXIM.Location = new System.Drawing.Point(104, 34);
            this.radioButtonUXIM.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonUXIM.Name = "radioButtonUXIM";
            this.radioButtonUXIM.Size = new System.Drawing.Size(58, 20);
            this.radioButtonUXIM.TabIndex = 2;
            this.radioButtonUXIM.Text = "UXIM";
            this.radioButtonUXIM.UseVisualStyleBackColor = true;
            // 
            // radioButtonUXIMe
            // 
            this.radioButtonUXIMe.AutoSize = true;
            this.radioButtonUXIMe.Location = new System.Drawing.Point(104, 62);
            this.radioButtonUXIMe.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonUXIMe.Name = "radioButtonUXIMe";
            this.radioButtonUXIMe.Size = new System.Drawing.Size(66, 20);
            this.radioButtonUXIMe.TabIndex = 3;
            this.radioButtonUXIMe.Text = "UXIMe";
            this.radioButtonUXIMe.UseVisualStyleBackColor = true;
            // 
            // buttonMonitorSelect
            // 
            this.buttonMonitorSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonMonitorSelect.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.buttonMonitorSelect.FlatAppearance.BorderSize = 0;
            this.buttonMonitorSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonMonitorSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonMonitorSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMonitorSelect.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMonitorSelect.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonMonitorSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonMonitorSelect.Image")));
            this.buttonMonitorSelect.Location = new System.Drawing.Point(122, 229);
            this.buttonMonitorSelect.Name = "buttonMonitorSelect";
            this.buttonMonitorSelect.Size = new System.Drawing.Size(140, 40);
            this.buttonMonitorSelect.TabIndex = 14;
            this.buttonMonitorSelect.Text = "OK";
            this.buttonMonitorSelect.UseVisualStyleBackColor = true;
            this.buttonMonitorSelect.Click += new System.EventHandler(this.buttonMonitorSelect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonUXTMBootloader);
            this.groupBox1.Controls.Add(this.radioButtonUnknown);
            this.groupBox1.Controls.Add(this.radioButtonUXTM);
            this.groupBox1.Controls.Add(this.radioButtonUXIM);
            this.groupBox1.Controls.Add(this.radioButtonUXIMe);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Location = new System.Drawing.Point(64, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 176);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Monitor Type";
            // 
            // radioButtonUXTMBootloader
            // 
            this.radioButtonUXTMBootloader.AutoSize = true;
            this.radioButtonUXTMBootloader.Location = new System.Drawing.Point(104, 113);
            this.radioButtonUXTMBootloader.Name = "radioButtonUXTMBootloader";
            this.radioButtonUXTMBootloader.Size = new System.Drawing.Size(134, 20);
            this.radioButtonUXTMBootloader.TabIndex = 5;
            this.radioButtonUXTMBootloader.TabStop = true;
            this.radioButtonUXTMBootloader.Text = "UXTM Bootloader";
            this.radioButtonUXTMBootloader.UseVisualStyleBackColor = true;
            // 
            // radioButtonUnknown
            // 
            this.radioButtonUnknown.AutoSize = true;
            this.radioButtonUnknown.Checked = true;
            this.radioButtonUnknown.Location = new System.Drawing.Point(104, 139);
            this.radioButtonUnknown.Name = "radioButtonUnknown";
            this.radioButtonUnknown.Size = new System.Drawing.Size(81, 20);
            this.radioButtonUnknown.TabIndex = 4;
            this.radioButtonUnknown.TabStop = true;
            this.radioButtonUnknown.Text = "Unknown";
            this.radioButtonUnknown.UseVisualStyleBackColor = true;
            // 
            // MonitorConnectionTypeSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(380, 312);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonMonitorSelect);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonitorConnectionTypeSelection";
            this.Text = "Device type not know";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton radioButtonUXTM;
        private System.Windows.Forms.RadioButton radioButtonUXIM;
        private System.Windows.Forms.RadioButton radioButtonUXIMe;
        private System.Windows.Forms.Button buttonMonitorSelect;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonUnknown;
        private System.Windows.Forms.RadioButton radioButtonUXTMBootloader;
    }
}

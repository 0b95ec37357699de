namespace intertierAlarmThreshold
{
    partial class intertierAlarmThreshold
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
            this.labelString = new System.Windows.Forms.Label();
            this.comboBoxString = new System.Windows.Forms.ComboBox();
            this.labelCell = new System.Windows.Forms.Label();
            this.comboBoxCell = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelString
            // 
            this.labelString.AutoSize = true;
            this.labelString.Location = new System.Drawing.Point(3, 6);
            this.labelString.Name = "labelString";
            this.labelString.TabIndex = 0;
            this.labelString.Text = "String";
            // 
            // comboBoxString
            // 
            this.comboBoxString.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxString.Location = new System.Drawing.Point(45, 3);
            this.comboBoxString.Name = "comboBoxString";
            this.comboBoxString.Size = new System.Drawing.Size(55, 21);
            this.comboBoxString.TabIndex = 1;
            this.comboBoxString.SelectedIndexChanged += new System.EventHandler(this.comboBoxString_SelectedIndexChanged);
            // 
            // labelCell
            // 
            this.labelCell.AutoSize = true;
            this.labelCell.Location = new System.Drawing.Point(106, 6);
            this.labelCell.Name = "labelCell";
            this.labelCell.TabIndex = 2;
            this.labelCell.Text = "Cell";
            // 
            // comboBoxCell
            // 
            this.comboBoxCell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCell.Location = new System.Drawing.Point(138, 3);
            this.comboBoxCell.Name = "comboBoxCell";
            this.comboBoxCell.Size = new System.Drawing.Size(55, 21);
            this.comboBoxCell.TabIndex = 3;
            // 
            // intertierAlarmThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelString);
            this.Controls.Add(this.comboBoxString);
            this.Controls.Add(this.labelCell);
            this.Controls.Add(this.comboBoxCell);
            this.Name = "intertierAlarmThreshold";
            this.Size = new System.Drawing.Size(198, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelString;
        private System.Windows.Forms.ComboBox comboBoxString;
        private System.Windows.Forms.Label labelCell;
        private System.Windows.Forms.ComboBox comboBoxCell;
    }
}

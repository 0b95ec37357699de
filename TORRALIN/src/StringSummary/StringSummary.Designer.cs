namespace StringSummary
{
    partial class StringSummary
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
            this.labelMax = new System.Windows.Forms.Label();
            this.labelMaxValue = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMinValue = new System.Windows.Forms.Label();
            this.labelAvg = new System.Windows.Forms.Label();
            this.labelAvgValue = new System.Windows.Forms.Label();
            this.labelRows = new System.Windows.Forms.Label();
            this.labelRowValues = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(3, 3);
            this.labelMax.Name = "labelMax";
            this.labelMax.TabIndex = 0;
            this.labelMax.Text = "Max:";
            // 
            // labelMaxValue
            // 
            this.labelMaxValue.AutoSize = true;
            this.labelMaxValue.Location = new System.Drawing.Point(80, 3);
            this.labelMaxValue.Name = "labelMaxValue";
            this.labelMaxValue.TabIndex = 1;
            this.labelMaxValue.Text = "";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(3, 19);
            this.labelMin.Name = "labelMin";
            this.labelMin.TabIndex = 2;
            this.labelMin.Text = "Min:";
            // 
            // labelMinValue
            // 
            this.labelMinValue.AutoSize = true;
            this.labelMinValue.Location = new System.Drawing.Point(80, 19);
            this.labelMinValue.Name = "labelMinValue";
            this.labelMinValue.TabIndex = 3;
            this.labelMinValue.Text = "";
            // 
            // labelAvg
            // 
            this.labelAvg.AutoSize = true;
            this.labelAvg.Location = new System.Drawing.Point(3, 35);
            this.labelAvg.Name = "labelAvg";
            this.labelAvg.TabIndex = 4;
            this.labelAvg.Text = "Avg:";
            // 
            // labelAvgValue
            // 
            this.labelAvgValue.AutoSize = true;
            this.labelAvgValue.Location = new System.Drawing.Point(80, 35);
            this.labelAvgValue.Name = "labelAvgValue";
            this.labelAvgValue.TabIndex = 5;
            this.labelAvgValue.Text = "";
            // 
            // labelRows
            // 
            this.labelRows.AutoSize = true;
            this.labelRows.Location = new System.Drawing.Point(3, 51);
            this.labelRows.Name = "labelRows";
            this.labelRows.TabIndex = 6;
            this.labelRows.Text = "";
            // 
            // labelRowValues
            // 
            this.labelRowValues.AutoSize = true;
            this.labelRowValues.Location = new System.Drawing.Point(80, 51);
            this.labelRowValues.Name = "labelRowValues";
            this.labelRowValues.TabIndex = 7;
            this.labelRowValues.Text = "";
            // 
            // StringSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.labelMaxValue);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelMinValue);
            this.Controls.Add(this.labelAvg);
            this.Controls.Add(this.labelAvgValue);
            this.Controls.Add(this.labelRows);
            this.Controls.Add(this.labelRowValues);
            this.Name = "StringSummary";
            this.Size = new System.Drawing.Size(180, 185);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelMaxValue;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelMinValue;
        private System.Windows.Forms.Label labelAvg;
        private System.Windows.Forms.Label labelAvgValue;
        private System.Windows.Forms.Label labelRows;
        private System.Windows.Forms.Label labelRowValues;
    }
}

namespace intertierThresholdEnableLatch
{
    partial class intertierThresholdEnableLatch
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelIt1 = new System.Windows.Forms.Label();
            this.labelIt2 = new System.Windows.Forms.Label();
            this.labelIt3 = new System.Windows.Forms.Label();
            this.labelIt4 = new System.Windows.Forms.Label();
            this.textBoxIt1 = new System.Windows.Forms.TextBox();
            this.textBoxIt2 = new System.Windows.Forms.TextBox();
            this.textBoxIt3 = new System.Windows.Forms.TextBox();
            this.textBoxIt4 = new System.Windows.Forms.TextBox();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxContact = new System.Windows.Forms.CheckBox();
            this.checkBoxLatched = new System.Windows.Forms.CheckBox();
            this.labelIt5 = new System.Windows.Forms.Label();
            this.labelIt6 = new System.Windows.Forms.Label();
            this.labelIt7 = new System.Windows.Forms.Label();
            this.labelIt8 = new System.Windows.Forms.Label();
            this.textBoxIt5 = new System.Windows.Forms.TextBox();
            this.textBoxIt6 = new System.Windows.Forms.TextBox();
            this.textBoxIt7 = new System.Windows.Forms.TextBox();
            this.textBoxIt8 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.checkBoxContact, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelIt1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelIt2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelIt3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelIt4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxEnable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelIt5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelIt6, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelIt7, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelIt8, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt5, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt6, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt7, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxIt8, 3, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(305, 183);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelIt1
            // 
            this.labelIt1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt1.AutoSize = true;
            this.labelIt1.Location = new System.Drawing.Point(22, 40);
            this.labelIt1.Name = "labelIt1";
            this.labelIt1.Size = new System.Drawing.Size(51, 13);
            this.labelIt1.TabIndex = 0;
            this.labelIt1.Text = "Intertier 1";
            // 
            // labelIt2
            // 
            this.labelIt2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt2.AutoSize = true;
            this.labelIt2.Location = new System.Drawing.Point(22, 71);
            this.labelIt2.Name = "labelIt2";
            this.labelIt2.Size = new System.Drawing.Size(51, 13);
            this.labelIt2.TabIndex = 1;
            this.labelIt2.Text = "Intertier 2";
            // 
            // labelIt3
            // 
            this.labelIt3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt3.AutoSize = true;
            this.labelIt3.Location = new System.Drawing.Point(22, 102);
            this.labelIt3.Name = "labelIt3";
            this.labelIt3.Size = new System.Drawing.Size(51, 13);
            this.labelIt3.TabIndex = 2;
            this.labelIt3.Text = "Intertier 3";
            // 
            // labelIt4
            // 
            this.labelIt4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt4.AutoSize = true;
            this.labelIt4.Location = new System.Drawing.Point(22, 133);
            this.labelIt4.Name = "labelIt4";
            this.labelIt4.Size = new System.Drawing.Size(51, 13);
            this.labelIt4.TabIndex = 3;
            this.labelIt4.Text = "Intertier 4";
            // 
            // textBoxIt1
            // 
            this.textBoxIt1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt1.Location = new System.Drawing.Point(79, 36);
            this.textBoxIt1.MaxLength = 5;
            this.textBoxIt1.Name = "textBoxIt1";
            this.textBoxIt1.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt1.TabIndex = 4;
            this.textBoxIt1.Text = "0";
            this.textBoxIt1.Leave += new System.EventHandler(this.textBoxIt1_Leave);
            // 
            // textBoxIt2
            // 
            this.textBoxIt2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt2.Location = new System.Drawing.Point(79, 67);
            this.textBoxIt2.MaxLength = 5;
            this.textBoxIt2.Name = "textBoxIt2";
            this.textBoxIt2.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt2.TabIndex = 5;
            this.textBoxIt2.Text = "0";
            this.textBoxIt2.Leave += new System.EventHandler(this.textBoxIt2_Leave);
            // 
            // textBoxIt3
            // 
            this.textBoxIt3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt3.Location = new System.Drawing.Point(79, 98);
            this.textBoxIt3.MaxLength = 5;
            this.textBoxIt3.Name = "textBoxIt3";
            this.textBoxIt3.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt3.TabIndex = 6;
            this.textBoxIt3.Text = "0";
            this.textBoxIt3.Leave += new System.EventHandler(this.textBoxIt3_Leave);
            // 
            // textBoxIt4
            // 
            this.textBoxIt4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt4.Location = new System.Drawing.Point(79, 129);
            this.textBoxIt4.MaxLength = 5;
            this.textBoxIt4.Name = "textBoxIt4";
            this.textBoxIt4.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt4.TabIndex = 7;
            this.textBoxIt4.Text = "0";
            this.textBoxIt4.Leave += new System.EventHandler(this.textBoxIt4_Leave);
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(3, 7);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(59, 17);
            this.checkBoxEnable.TabIndex = 8;
            this.checkBoxEnable.Text = "Enable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxLatched);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(79, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(70, 25);
            this.panel1.TabIndex = 10;
            // 
            // checkBoxContact
            // 
            this.checkBoxContact.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxContact.AutoSize = true;
            this.checkBoxContact.Location = new System.Drawing.Point(155, 7);
            this.checkBoxContact.Name = "checkBoxContact";
            this.checkBoxContact.Size = new System.Drawing.Size(63, 17);
            this.checkBoxContact.TabIndex = 10;
            this.checkBoxContact.Text = "Contact";
            this.checkBoxContact.UseVisualStyleBackColor = true;
            // 
            // checkBoxLatched
            // 
            this.checkBoxLatched.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxLatched.AutoSize = true;
            this.checkBoxLatched.Location = new System.Drawing.Point(3, 4);
            this.checkBoxLatched.Name = "checkBoxLatched";
            this.checkBoxLatched.Size = new System.Drawing.Size(53, 17);
            this.checkBoxLatched.TabIndex = 9;
            this.checkBoxLatched.Text = "Latch";
            this.checkBoxLatched.UseVisualStyleBackColor = true;
            // 
            // labelIt5
            // 
            this.labelIt5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt5.AutoSize = true;
            this.labelIt5.Location = new System.Drawing.Point(174, 40);
            this.labelIt5.Name = "labelIt5";
            this.labelIt5.Size = new System.Drawing.Size(51, 13);
            this.labelIt5.TabIndex = 11;
            this.labelIt5.Text = "Intertier 5";
            // 
            // labelIt6
            // 
            this.labelIt6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt6.AutoSize = true;
            this.labelIt6.Location = new System.Drawing.Point(174, 71);
            this.labelIt6.Name = "labelIt6";
            this.labelIt6.Size = new System.Drawing.Size(51, 13);
            this.labelIt6.TabIndex = 12;
            this.labelIt6.Text = "Intertier 6";
            // 
            // labelIt7
            // 
            this.labelIt7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt7.AutoSize = true;
            this.labelIt7.Location = new System.Drawing.Point(174, 102);
            this.labelIt7.Name = "labelIt7";
            this.labelIt7.Size = new System.Drawing.Size(51, 13);
            this.labelIt7.TabIndex = 13;
            this.labelIt7.Text = "Intertier 7";
            // 
            // labelIt8
            // 
            this.labelIt8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelIt8.AutoSize = true;
            this.labelIt8.Location = new System.Drawing.Point(174, 133);
            this.labelIt8.Name = "labelIt8";
            this.labelIt8.Size = new System.Drawing.Size(51, 13);
            this.labelIt8.TabIndex = 14;
            this.labelIt8.Text = "Intertier 8";
            // 
            // textBoxIt5
            // 
            this.textBoxIt5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt5.Enabled = false;
            this.textBoxIt5.Location = new System.Drawing.Point(231, 36);
            this.textBoxIt5.MaxLength = 5;
            this.textBoxIt5.Name = "textBoxIt5";
            this.textBoxIt5.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt5.TabIndex = 15;
            this.textBoxIt5.Text = "0";
            this.textBoxIt5.Leave += new System.EventHandler(this.textBoxIt5_Leave);
            // 
            // textBoxIt6
            // 
            this.textBoxIt6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt6.Enabled = false;
            this.textBoxIt6.Location = new System.Drawing.Point(231, 67);
            this.textBoxIt6.MaxLength = 5;
            this.textBoxIt6.Name = "textBoxIt6";
            this.textBoxIt6.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt6.TabIndex = 16;
            this.textBoxIt6.Text = "0";
            this.textBoxIt6.Leave += new System.EventHandler(this.textBoxIt6_Leave);
            // 
            // textBoxIt7
            // 
            this.textBoxIt7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt7.Enabled = false;
            this.textBoxIt7.Location = new System.Drawing.Point(231, 98);
            this.textBoxIt7.MaxLength = 5;
            this.textBoxIt7.Name = "textBoxIt7";
            this.textBoxIt7.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt7.TabIndex = 17;
            this.textBoxIt7.Text = "0";
            this.textBoxIt7.Leave += new System.EventHandler(this.textBoxIt7_Leave);
            // 
            // textBoxIt8
            // 
            this.textBoxIt8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxIt8.Enabled = false;
            this.textBoxIt8.Location = new System.Drawing.Point(231, 129);
            this.textBoxIt8.MaxLength = 5;
            this.textBoxIt8.Name = "textBoxIt8";
            this.textBoxIt8.Size = new System.Drawing.Size(70, 20);
            this.textBoxIt8.TabIndex = 18;
            this.textBoxIt8.Text = "0";
            this.textBoxIt8.Leave += new System.EventHandler(this.textBoxIt8_Leave);
            // 
            // intertierThresholdEnableLatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "intertierThresholdEnableLatch";
            this.Size = new System.Drawing.Size(305, 183);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelIt1;
        private System.Windows.Forms.Label labelIt2;
        private System.Windows.Forms.Label labelIt3;
        private System.Windows.Forms.Label labelIt4;
        private System.Windows.Forms.TextBox textBoxIt1;
        private System.Windows.Forms.TextBox textBoxIt2;
        private System.Windows.Forms.TextBox textBoxIt3;
        private System.Windows.Forms.TextBox textBoxIt4;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.CheckBox checkBoxLatched;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxContact;
        private System.Windows.Forms.Label labelIt5;
        private System.Windows.Forms.Label labelIt6;
        private System.Windows.Forms.Label labelIt7;
        private System.Windows.Forms.Label labelIt8;
        private System.Windows.Forms.TextBox textBoxIt5;
        private System.Windows.Forms.TextBox textBoxIt6;
        private System.Windows.Forms.TextBox textBoxIt7;
        private System.Windows.Forms.TextBox textBoxIt8;
    }
}

namespace highLowAlarmThreshold
{
    partial class highLowAlarmThreshold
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
            this.highEnable = new System.Windows.Forms.CheckBox();
            this.textBoxHighThreshold = new System.Windows.Forms.TextBox();
            this.highLatch = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.highTitle = new System.Windows.Forms.Label();
            this.textBoxLowThreshold = new System.Windows.Forms.TextBox();
            this.lowEnable = new System.Windows.Forms.CheckBox();
            this.lowTitle = new System.Windows.Forms.Label();
            this.lowLatch = new System.Windows.Forms.CheckBox();
            this.lowContact = new System.Windows.Forms.CheckBox();
            this.highContact = new System.Windows.Forms.CheckBox();
            this.btnHighIndivThreshold = new System.Windows.Forms.Button();
            this.btnLowIndivThreshold = new System.Windows.Forms.Button();
            this.highActive = new System.Windows.Forms.CheckBox();
            this.lowActive = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // highEnable
            // 
            this.highEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.highEnable.AutoSize = true;
            this.highEnable.Checked = true;
            this.highEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.highEnable.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.highEnable.Location = new System.Drawing.Point(233, 8);
            this.highEnable.Margin = new System.Windows.Forms.Padding(0);
            this.highEnable.Name = "highEnable";
            this.highEnable.Size = new System.Drawing.Size(15, 14);
            this.highEnable.TabIndex = 1;
            this.highEnable.UseVisualStyleBackColor = true;
            this.highEnable.CheckedChanged += new System.EventHandler(this.highEnable_CheckedChanged);
            // 
            // textBoxHighThreshold
            // 
            this.textBoxHighThreshold.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxHighThreshold.Location = new System.Drawing.Point(175, 5);
            this.textBoxHighThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxHighThreshold.Name = "textBoxHighThreshold";
            this.textBoxHighThreshold.Size = new System.Drawing.Size(44, 20);
            this.textBoxHighThreshold.TabIndex = 0;
            this.textBoxHighThreshold.Text = "1";
            this.textBoxHighThreshold.Leave += new System.EventHandler(this.textBoxHighThreshold_Leave);
            // 
            // highLatch
            // 
            this.highLatch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.highLatch.AutoSize = true;
            this.highLatch.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.highLatch.Location = new System.Drawing.Point(267, 8);
            this.highLatch.Margin = new System.Windows.Forms.Padding(0);
            this.highLatch.Name = "highLatch";
            this.highLatch.Size = new System.Drawing.Size(15, 14);
            this.highLatch.TabIndex = 2;
            this.highLatch.UseVisualStyleBackColor = true;
            this.highLatch.CheckedChanged += new System.EventHandler(this.highLatch_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.Controls.Add(this.highLatch, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBoxHighThreshold, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.highEnable, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.highTitle, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBoxLowThreshold, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lowEnable, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lowTitle, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lowLatch, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lowContact, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.highContact, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnHighIndivThreshold, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnLowIndivThreshold, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.highActive, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.lowActive, 5, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(425, 60);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // highTitle
            // 
            this.highTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.highTitle.AutoSize = true;
            this.highTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.highTitle.Location = new System.Drawing.Point(0, 8);
            this.highTitle.Margin = new System.Windows.Forms.Padding(0);
            this.highTitle.Name = "highTitle";
            this.highTitle.Size = new System.Drawing.Size(164, 13);
            this.highTitle.TabIndex = 3;
            this.highTitle.Text = "Charger Cable Negative (mOhms)";
            // 
            // textBoxLowThreshold
            // 
            this.textBoxLowThreshold.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxLowThreshold.Location = new System.Drawing.Point(175, 35);
            this.textBoxLowThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxLowThreshold.Name = "textBoxLowThreshold";
            this.textBoxLowThreshold.Size = new System.Drawing.Size(44, 20);
            this.textBoxLowThreshold.TabIndex = 5;
            this.textBoxLowThreshold.Text = "0";
            this.textBoxLowThreshold.Leave += new System.EventHandler(this.textBoxLowThreshold_Leave);
            // 
            // lowEnable
            // 
            this.lowEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lowEnable.AutoSize = true;
            this.lowEnable.Checked = true;
            this.lowEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lowEnable.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lowEnable.Location = new System.Drawing.Point(233, 38);
            this.lowEnable.Margin = new System.Windows.Forms.Padding(0);
            this.lowEnable.Name = "lowEnable";
            this.lowEnable.Size = new System.Drawing.Size(15, 14);
            this.lowEnable.TabIndex = 6;
            this.lowEnable.UseVisualStyleBackColor = true;
            this.lowEnable.CheckedChanged += new System.EventHandler(this.lowEnable_CheckedChanged);
            // 
            // lowTitle
            // 
            this.lowTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lowTitle.AutoSize = true;
            this.lowTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lowTitle.Location = new System.Drawing.Point(0, 38);
            this.lowTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lowTitle.Name = "lowTitle";
            this.lowTitle.Size = new System.Drawing.Size(164, 13);
            this.lowTitle.TabIndex = 4;
            this.lowTitle.Text = "Charger Cable Negative (mOhms)";
            // 
            // lowLatch
            // 
            this.lowLatch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lowLatch.AutoSize = true;
            this.lowLatch.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lowLatch.Location = new System.Drawing.Point(267, 38);
            this.lowLatch.Margin = new System.Windows.Forms.Padding(0);
            this.lowLatch.Name = "lowLatch";
            this.lowLatch.Size = new System.Drawing.Size(15, 14);
            this.lowLatch.TabIndex = 7;
            this.lowLatch.UseVisualStyleBackColor = true;
            this.lowLatch.CheckedChanged += new System.EventHandler(this.lowLatch_CheckedChanged);
            // 
            // lowContact
            // 
            this.lowContact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lowContact.AutoSize = true;
            this.lowContact.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lowContact.Location = new System.Drawing.Point(302, 38);
            this.lowContact.Margin = new System.Windows.Forms.Padding(0);
            this.lowContact.Name = "lowContact";
            this.lowContact.Size = new System.Drawing.Size(15, 14);
            this.lowContact.TabIndex = 9;
            this.lowContact.UseVisualStyleBackColor = true;
            // 
            // highContact
            // 
            this.highContact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.highContact.AutoSize = true;
            this.highContact.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.highContact.Location = new System.Drawing.Point(302, 8);
            this.highContact.Margin = new System.Windows.Forms.Padding(0);
            this.highContact.Name = "highContact";
            this.highContact.Size = new System.Drawing.Size(15, 14);
            this.highContact.TabIndex = 8;
            this.highContact.UseVisualStyleBackColor = true;
            // 
            // btnHighIndivThreshold
            // 
            this.btnHighIndivThreshold.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHighIndivThreshold.Enabled = false;
            this.btnHighIndivThreshold.ForeColor = System.Drawing.Color.Black;
            this.btnHighIndivThreshold.Location = new System.Drawing.Point(349, 3);
            this.btnHighIndivThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.btnHighIndivThreshold.Name = "btnHighIndivThreshold";
            this.btnHighIndivThreshold.Size = new System.Drawing.Size(74, 23);
            this.btnHighIndivThreshold.TabIndex = 10;
            this.btnHighIndivThreshold.Text = "Indiv.Thresh";
            this.btnHighIndivThreshold.UseVisualStyleBackColor = true;
            this.btnHighIndivThreshold.Visible = false;
            this.btnHighIndivThreshold.Click += new System.EventHandler(this.btnHighIndivThreshold_Click);
            // 
            // btnLowIndivThreshold
            // 
            this.btnLowIndivThreshold.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLowIndivThreshold.Enabled = false;
            this.btnLowIndivThreshold.ForeColor = System.Drawing.Color.Black;
            this.btnLowIndivThreshold.Location = new System.Drawing.Point(349, 33);
            this.btnLowIndivThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.btnLowIndivThreshold.Name = "btnLowIndivThreshold";
            this.btnLowIndivThreshold.Size = new System.Drawing.Size(74, 23);
            this.btnLowIndivThreshold.TabIndex = 11;
            this.btnLowIndivThreshold.Text = "Indiv.Thresh";
            this.btnLowIndivThreshold.UseVisualStyleBackColor = true;
            this.btnLowIndivThreshold.Visible = false;
            this.btnLowIndivThreshold.Click += new System.EventHandler(this.btnLowIndivThreshold_Click);
            // 
            // highActive
            // 
            this.highActive.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.highActive.AutoSize = true;
            this.highActive.Enabled = false;
            this.highActive.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.highActive.Location = new System.Drawing.Point(332, 8);
            this.highActive.Margin = new System.Windows.Forms.Padding(0);
            this.highActive.Name = "highActive";
            this.highActive.Size = new System.Drawing.Size(15, 14);
            this.highActive.TabIndex = 12;
            this.highActive.UseVisualStyleBackColor = true;
            this.highActive.Visible = false;
            this.highActive.CheckedChanged += new System.EventHandler(this.highActive_CheckedChanged);
            // 
            // lowActive
            // 
            this.lowActive.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lowActive.AutoSize = true;
            this.lowActive.Enabled = false;
            this.lowActive.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lowActive.Location = new System.Drawing.Point(332, 38);
            this.lowActive.Margin = new System.Windows.Forms.Padding(0);
            this.lowActive.Name = "lowActive";
            this.lowActive.Size = new System.Drawing.Size(15, 14);
            this.lowActive.TabIndex = 13;
            this.lowActive.UseVisualStyleBackColor = true;
            this.lowActive.Visible = false;
            this.lowActive.CheckedChanged += new System.EventHandler(this.lowActive_CheckedChanged);
            // 
            // highLowAlarmThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "highLowAlarmThreshold";
            this.Size = new System.Drawing.Size(425, 60);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox highLatch;
        private System.Windows.Forms.CheckBox highEnable;
        private System.Windows.Forms.Label highTitle;
        private System.Windows.Forms.Label lowTitle;
        private System.Windows.Forms.CheckBox lowEnable;
        private System.Windows.Forms.CheckBox lowLatch;
        private System.Windows.Forms.CheckBox highContact;
        private System.Windows.Forms.CheckBox lowContact;
        public System.Windows.Forms.Button btnLowIndivThreshold;
        public System.Windows.Forms.Button btnHighIndivThreshold;
        public System.Windows.Forms.CheckBox highActive;
        public System.Windows.Forms.CheckBox lowActive;
        public System.Windows.Forms.TextBox textBoxHighThreshold;
        public System.Windows.Forms.TextBox textBoxLowThreshold;
    }
}

namespace AlarnThreshold
{
    partial class AlarmThreshold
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
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxLatch = new System.Windows.Forms.CheckBox();
            this.Title = new System.Windows.Forms.Label();
            this.checkBoxContact = new System.Windows.Forms.CheckBox();
            this.btnIndivThreshold = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxThreshold = new System.Windows.Forms.TextBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEnable.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBoxEnable.Location = new System.Drawing.Point(233, 8);
            this.checkBoxEnable.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(15, 14);
            this.checkBoxEnable.TabIndex = 1;
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // checkBoxLatch
            // 
            this.checkBoxLatch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxLatch.AutoSize = true;
            this.checkBoxLatch.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBoxLatch.Location = new System.Drawing.Point(267, 8);
            this.checkBoxLatch.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLatch.Name = "checkBoxLatch";
            this.checkBoxLatch.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLatch.TabIndex = 2;
            this.checkBoxLatch.UseVisualStyleBackColor = true;
            this.checkBoxLatch.CheckedChanged += new System.EventHandler(this.checkBoxLatch_CheckedChanged);
            // 
            // Title
            // 
            this.Title.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Title.AutoSize = true;
            this.Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Title.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Title.Location = new System.Drawing.Point(0, 9);
            this.Title.Margin = new System.Windows.Forms.Padding(0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(164, 13);
            this.Title.TabIndex = 3;
            this.Title.Text = "Charger Cable Negative (mOhms)";
            // 
            // checkBoxContact
            // 
            this.checkBoxContact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxContact.AutoSize = true;
            this.checkBoxContact.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBoxContact.Location = new System.Drawing.Point(302, 8);
            this.checkBoxContact.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxContact.Name = "checkBoxContact";
            this.checkBoxContact.Size = new System.Drawing.Size(15, 14);
            this.checkBoxContact.TabIndex = 4;
            this.checkBoxContact.UseVisualStyleBackColor = true;
            this.checkBoxContact.CheckedChanged += new System.EventHandler(this.checkBoxContact_CheckedChanged);
            // 
            // btnIndivThreshold
            // 
            this.btnIndivThreshold.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnIndivThreshold.Enabled = false;
            this.btnIndivThreshold.ForeColor = System.Drawing.Color.Black;
            this.btnIndivThreshold.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIndivThreshold.Location = new System.Drawing.Point(347, 4);
            this.btnIndivThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.btnIndivThreshold.Name = "btnIndivThreshold";
            this.btnIndivThreshold.Size = new System.Drawing.Size(78, 23);
            this.btnIndivThreshold.TabIndex = 5;
            this.btnIndivThreshold.Text = "Indiv.Thresh";
            this.btnIndivThreshold.UseVisualStyleBackColor = true;
            this.btnIndivThreshold.Visible = false;
            this.btnIndivThreshold.Click += new System.EventHandler(this.btnIndivThreshold_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel2.Controls.Add(this.textBoxThreshold, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxLatch, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.Title, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxContact, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxEnable, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxActive, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnIndivThreshold, 6, 0);
            this.tableLayoutPanel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, -1);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(425, 51);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // textBoxThreshold
            // 
            this.textBoxThreshold.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxThreshold.Location = new System.Drawing.Point(175, 5);
            this.textBoxThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxThreshold.Name = "textBoxThreshold";
            this.textBoxThreshold.Size = new System.Drawing.Size(44, 20);
            this.textBoxThreshold.TabIndex = 0;
            this.textBoxThreshold.TextChanged += new System.EventHandler(this.textBoxThreshold_TextChanged);
            this.textBoxThreshold.Leave += new System.EventHandler(this.textBoxThreshold_Leave);
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Enabled = false;
            this.checkBoxActive.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBoxActive.Location = new System.Drawing.Point(332, 8);
            this.checkBoxActive.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(15, 14);
            this.checkBoxActive.TabIndex = 6;
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.Visible = false;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // AlarmThreshold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AlarmThreshold";
            this.Size = new System.Drawing.Size(425, 31);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBoxLatch;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.CheckBox checkBoxContact;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public System.Windows.Forms.Button btnIndivThreshold;
        public System.Windows.Forms.CheckBox checkBoxActive;
        public System.Windows.Forms.TextBox textBoxThreshold;
    }
}

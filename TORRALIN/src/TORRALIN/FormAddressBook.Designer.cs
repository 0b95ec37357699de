namespace TORRALIN
{
    partial class FormAddressBook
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
            this.components = new System.ComponentModel.Container();
            this.dataGridViewAddressBook = new System.Windows.Forms.DataGridView();
            this.bindingSourceAddressBook = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetAddressBook = new System.Data.DataSet();
            this.dataTableAddressBook = new System.Data.DataTable();
            this.dataColumnLocation = new System.Data.DataColumn();
            this.dataColumnIPAddress = new System.Data.DataColumn();
            this.dataColumnPortNumber = new System.Data.DataColumn();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddressBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAddressBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAddressBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableAddressBook)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewAddressBook
            // 
            this.dataGridViewAddressBook.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAddressBook.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAddressBook.DataSource = this.bindingSourceAddressBook;
            this.dataGridViewAddressBook.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewAddressBook.Name = "dataGridViewAddressBook";
            this.dataGridViewAddressBook.Size = new System.Drawing.Size(460, 200);
            this.dataGridViewAddressBook.TabIndex = 0;
            // 
            // bindingSourceAddressBook
            // 
            this.bindingSourceAddressBook.DataMember = "Table1";
            this.bindingSourceAddressBook.DataSource = this.dataSetAddressBook;
            // 
            // dataSetAddressBook
            // 
            this.dataSetAddressBook.DataSetName = "NewDataSet";
            this.dataSetAddressBook.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableAddressBook});
            // 
            // dataTableAddressBook
            // 
            this.dataTableAddressBook.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnLocation,
            this.dataColumnIPAddress,
            this.dataColumnPortNumber});
            this.dataTableAddressBook.TableName = "Table1";
            // 
            // dataColumnLocation
            // 
            this.dataColumnLocation.ColumnName = "Location";
            // 
            // dataColumnIPAddress
            // 
            this.dataColumnIPAddress.ColumnName = "IPAddress";
            // 
            // dataColumnPortNumber
            // 
            this.dataColumnPortNumber.ColumnName = "PortNumber";
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(316, 222);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 222);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormAddressBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 257);
            this.Controls.Add(this.dataGridViewAddressBook);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormAddressBook";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monitor Address Book";
            this.Load += new System.EventHandler(this.FormAddressBook_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddressBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAddressBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAddressBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableAddressBook)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewAddressBook;
        private System.Windows.Forms.BindingSource bindingSourceAddressBook;
        private System.Data.DataSet dataSetAddressBook;
        private System.Data.DataTable dataTableAddressBook;
        private System.Data.DataColumn dataColumnLocation;
        private System.Data.DataColumn dataColumnIPAddress;
        private System.Data.DataColumn dataColumnPortNumber;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}

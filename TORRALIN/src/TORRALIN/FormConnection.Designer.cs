namespace TORRALIN
{
    partial class FormConnection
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnection));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonAdvanced = new System.Windows.Forms.RadioButton();
            this.radioButtonNetwork = new System.Windows.Forms.RadioButton();
            this.radioButtonUSB = new System.Windows.Forms.RadioButton();
            this.groupBoxConnectionDetail = new System.Windows.Forms.GroupBox();
            this.wizardTabControlConnectionDetail = new WizardTabControl();
            this.tabPageUSB = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabPageAvaliableUXTM = new System.Windows.Forms.TabPage();
            this.dataGridViewAvaliableUXTM = new System.Windows.Forms.DataGridView();
            this.ColumnUXTMNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPortNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnModelNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataSetUXTMLocal = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.IP = new System.Data.DataColumn();
            this.PortNumber = new System.Data.DataColumn();
            this.SerialNumber = new System.Data.DataColumn();
            this.XPortNumber = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.tabPageUXTMIP = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxAddressName = new System.Windows.Forms.ComboBox();
            this.ipAddressControlIP = new IPAddressControlLib.IPAddressControl();
            this.textBoxPortNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelConnectStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.dataSetUXTMRemote = new System.Data.DataSet();
            this.dataTable2 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataSetAddressBook = new System.Data.DataSet();
            this.dataTable3 = new System.Data.DataTable();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonFindUXTM = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBoxConnectionDetail.SuspendLayout();
            this.wizardTabControlConnectionDetail.SuspendLayout();
            this.tabPageUSB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPageAvaliableUXTM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvaliableUXTM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetUXTMLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.tabPageUXTMIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetUXTMRemote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAddressBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonAdvanced);
            this.groupBox1.Controls.Add(this.radioButtonNetwork);
            this.groupBox1.Controls.Add(this.radioButtonUSB);
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Location = new System.Drawing.Point(40, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(604, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection Type";
            // 
            // radioButtonAdvanced
            // 
            this.radioButtonAdvanced.AutoSize = true;
            this.radioButtonAdvanced.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonAdvanced.Location = new System.Drawing.Point(193, 20);
            this.radioButtonAdvanced.Name = "radioButtonAdvanced";
            this.radioButtonAdvanced.Size = new System.Drawing.Size(81, 17);
            this.radioButtonAdvanced.TabIndex = 2;
            this.radioButtonAdvanced.TabStop = true;
            this.radioButtonAdvanced.Text = "Advanced";
            this.radioButtonAdvanced.UseVisualStyleBackColor = true;
            this.radioButtonAdvanced.Click += new System.EventHandler(this.radioButtonAdvanced_Click);
            // 
            // radioButtonNetwork
            // 
            this.radioButtonNetwork.AutoSize = true;
            this.radioButtonNetwork.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNetwork.Location = new System.Drawing.Point(104, 20);
            this.radioButtonNetwork.Name = "radioButtonNetwork";
            this.radioButtonNetwork.Size = new System.Drawing.Size(72, 17);
            this.radioButtonNetwork.TabIndex = 1;
            this.radioButtonNetwork.TabStop = true;
            this.radioButtonNetwork.Text = "Network";
            this.radioButtonNetwork.UseVisualStyleBackColor = true;
            this.radioButtonNetwork.Click += new System.EventHandler(this.radioButtonNetwork_Click);
            // 
            // radioButtonUSB
            // 
            this.radioButtonUSB.AutoSize = true;
            this.radioButtonUSB.Checked = true;
            this.radioButtonUSB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonUSB.Location = new System.Drawing.Point(25, 20);
            this.radioButtonUSB.Name = "radioButtonUSB";
            this.radioButtonUSB.Size = new System.Drawing.Size(49, 17);
            this.radioButtonUSB.TabIndex = 0;
            this.radioButtonUSB.TabStop = true;
            this.radioButtonUSB.Text = "USB";
            this.radioButtonUSB.UseVisualStyleBackColor = true;
            this.radioButtonUSB.Click += new System.EventHandler(this.radioButtonUSB_Click);
            // 
            // groupBoxConnectionDetail
            // 
            this.groupBoxConnectionDetail.Controls.Add(this.wizardTabControlConnectionDetail);
            this.groupBoxConnectionDetail.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxConnectionDetail.Location = new System.Drawing.Point(40, 210);
            this.groupBoxConnectionDetail.Name = "groupBoxConnectionDetail";
            this.groupBoxConnectionDetail.Size = new System.Drawing.Size(604, 239);
            this.groupBoxConnectionDetail.TabIndex = 2;
            this.groupBoxConnectionDetail.TabStop = false;
            this.groupBoxConnectionDetail.Text = "USB";
            // 
            // wizardTabControlConnectionDetail
            // 
            this.wizardTabControlConnectionDetail.Controls.Add(this.tabPageUSB);
            this.wizardTabControlConnectionDetail.Controls.Add(this.tabPageAvaliableUXTM);
            this.wizardTabControlConnectionDetail.Controls.Add(this.tabPageUXTMIP);
            this.wizardTabControlConnectionDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardTabControlConnectionDetail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardTabControlConnectionDetail.Location = new System.Drawing.Point(3, 16);
            this.wizardTabControlConnectionDetail.Name = "wizardTabControlConnectionDetail";
            this.wizardTabControlConnectionDetail.SelectedIndex = 0;
            this.wizardTabControlConnectionDetail.Size = new System.Drawing.Size(598, 220);
            this.wizardTabControlConnectionDetail.TabIndex = 0;
            this.wizardTabControlConnectionDetail.SelectedIndexChanged += new System.EventHandler(this.wizardTabControlConnectionDetail_SelectedIndexChanged);
            // 
            // tabPageUSB
            // 
            this.tabPageUSB.BackColor = System.Drawing.Color.DimGray;
            this.tabPageUSB.Controls.Add(this.pictureBox2);
            this.tabPageUSB.Location = new System.Drawing.Point(4, 22);
            this.tabPageUSB.Name = "tabPageUSB";
            this.tabPageUSB.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUSB.Size = new System.Drawing.Size(590, 194);
            this.tabPageUSB.TabIndex = 0;
            this.tabPageUSB.Text = "USB";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::TORRALIN.Properties.Resources.USBConnection;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(228, 46);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(127, 102);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // tabPageAvaliableUXTM
            // 
            this.tabPageAvaliableUXTM.BackColor = System.Drawing.Color.DimGray;
            this.tabPageAvaliableUXTM.Controls.Add(this.dataGridViewAvaliableUXTM);
            this.tabPageAvaliableUXTM.Location = new System.Drawing.Point(4, 22);
            this.tabPageAvaliableUXTM.Name = "tabPageAvaliableUXTM";
            this.tabPageAvaliableUXTM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAvaliableUXTM.Size = new System.Drawing.Size(590, 194);
            this.tabPageAvaliableUXTM.TabIndex = 1;
            this.tabPageAvaliableUXTM.Text = "Avaliable UXTM";
            this.tabPageAvaliableUXTM.UseVisualStyleBackColor = true;
            // 
            // dataGridViewAvaliableUXTM
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGridViewAvaliableUXTM.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAvaliableUXTM.AutoGenerateColumns = false;
            this.dataGridViewAvaliableUXTM.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAvaliableUXTM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewAvaliableUXTM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAvaliableUXTM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUXTMNumber,
            this.ColumnIP,
            this.ColumnPortNumber,
            this.ColumnSerialNumber,
            this.ColumnModelNumber});
            this.dataGridViewAvaliableUXTM.DataSource = this.dataSetUXTMLocal;
            this.dataGridViewAvaliableUXTM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAvaliableUXTM.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewAvaliableUXTM.Name = "dataGridViewAvaliableUXTM";
            this.dataGridViewAvaliableUXTM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAvaliableUXTM.Size = new System.Drawing.Size(584, 188);
            this.dataGridViewAvaliableUXTM.TabIndex = 0;
            // 
            // ColumnUXTMNumber
            // 
            this.ColumnUXTMNumber.DataPropertyName = "DeviceNumber";
            this.ColumnUXTMNumber.HeaderText = "Device #";
            this.ColumnUXTMNumber.Name = "ColumnUXTMNumber";
            // 
            // ColumnIP
            // 
            this.ColumnIP.DataPropertyName = "IP";
            this.ColumnIP.HeaderText = "IP address";
            this.ColumnIP.Name = "ColumnIP";
            // 
            // ColumnPortNumber
            // 
            this.ColumnPortNumber.DataPropertyName = "PortNumber";
            this.ColumnPortNumber.HeaderText = "Port Number";
            this.ColumnPortNumber.Name = "ColumnPortNumber";
            // 
            // ColumnSerialNumber
            // 
            this.ColumnSerialNumber.DataPropertyName = "SerialNumber";
            this.ColumnSerialNumber.HeaderText = "Serial Number";
            this.ColumnSerialNumber.Name = "ColumnSerialNumber";
            // 
            // ColumnModelNumber
            // 
            this.ColumnModelNumber.DataPropertyName = "ModelNumber";
            this.ColumnModelNumber.HeaderText = "Model Number";
            this.ColumnModelNumber.Name = "ColumnModelNumber";
            // 
            // dataSetUXTMLocal
            // 
            this.dataSetUXTMLocal.DataSetName = "UXTMs_on_Local_Network";
            this.dataSetUXTMLocal.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.IP,
            this.PortNumber,
            this.SerialNumber,
            this.XPortNumber,
            this.dataColumn3});
            this.dataTable1.TableName = "TableLocal";
            // 
            // IP
            // 
            this.IP.ColumnName = "IP";
            // 
            // PortNumber
            // 
            this.PortNumber.ColumnName = "PortNumber";
            // 
            // SerialNumber
            // 
            this.SerialNumber.ColumnName = "SerialNumber";
            // 
            // XPortNumber
            // 
            this.XPortNumber.ColumnName = "DeviceNumber";
            this.XPortNumber.DataType = typeof(byte);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "ModelNumber";
            // 
            // tabPageUXTMIP
            // 
            this.tabPageUXTMIP.BackColor = System.Drawing.Color.DimGray;
            this.tabPageUXTMIP.Controls.Add(this.label4);
            this.tabPageUXTMIP.Controls.Add(this.label3);
            this.tabPageUXTMIP.Controls.Add(this.comboBoxAddressName);
            this.tabPageUXTMIP.Controls.Add(this.ipAddressControlIP);
            this.tabPageUXTMIP.Controls.Add(this.textBoxPortNumber);
            this.tabPageUXTMIP.Controls.Add(this.label2);
            this.tabPageUXTMIP.Controls.Add(this.label1);
            this.tabPageUXTMIP.Controls.Add(this.pictureBox3);
            this.tabPageUXTMIP.Location = new System.Drawing.Point(4, 22);
            this.tabPageUXTMIP.Name = "tabPageUXTMIP";
            this.tabPageUXTMIP.Size = new System.Drawing.Size(590, 194);
            this.tabPageUXTMIP.TabIndex = 2;
            this.tabPageUXTMIP.Text = "UXTM IP";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(94, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(420, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Please go to address book from the File menu to add or edit the devices";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Monitor";
            // 
            // comboBoxAddressName
            // 
            this.comboBoxAddressName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddressName.FormattingEnabled = true;
            this.comboBoxAddressName.Location = new System.Drawing.Point(335, 36);
            this.comboBoxAddressName.Name = "comboBoxAddressName";
            this.comboBoxAddressName.Size = new System.Drawing.Size(184, 21);
            this.comboBoxAddressName.TabIndex = 8;
            this.comboBoxAddressName.SelectedIndexChanged += new System.EventHandler(this.comboBoxAddressName_SelectedIndexChanged);
            // 
            // ipAddressControlIP
            // 
            this.ipAddressControlIP.AllowInternalTab = false;
            this.ipAddressControlIP.AutoHeight = true;
            this.ipAddressControlIP.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControlIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControlIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControlIP.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressControlIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ipAddressControlIP.Location = new System.Drawing.Point(335, 76);
            this.ipAddressControlIP.MinimumSize = new System.Drawing.Size(102, 21);
            this.ipAddressControlIP.Name = "ipAddressControlIP";
            this.ipAddressControlIP.ReadOnly = true;
            this.ipAddressControlIP.Size = new System.Drawing.Size(184, 21);
            this.ipAddressControlIP.TabIndex = 5;
            this.ipAddressControlIP.Text = "...";
            // 
            // textBoxPortNumber
            // 
            this.textBoxPortNumber.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPortNumber.Enabled = false;
            this.textBoxPortNumber.Location = new System.Drawing.Point(335, 115);
            this.textBoxPortNumber.Name = "textBoxPortNumber";
            this.textBoxPortNumber.ReadOnly = true;
            this.textBoxPortNumber.Size = new System.Drawing.Size(184, 21);
            this.textBoxPortNumber.TabIndex = 4;
            this.textBoxPortNumber.Text = "10001";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Port number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(260, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "IP Address";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::TORRALIN.Properties.Resources.EthernetConnection;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox3.Location = new System.Drawing.Point(58, 27);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(133, 104);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Gray;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelConnectStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 556);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(686, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelConnectStatus
            // 
            this.toolStripStatusLabelConnectStatus.BackColor = System.Drawing.Color.Gray;
            this.toolStripStatusLabelConnectStatus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStripStatusLabelConnectStatus.Name = "toolStripStatusLabelConnectStatus";
            this.toolStripStatusLabelConnectStatus.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabelConnectStatus.Text = "Not ready";
            // 
            // dataSetUXTMRemote
            // 
            this.dataSetUXTMRemote.DataSetName = "UXTM_on_remote";
            this.dataSetUXTMRemote.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable2});
            // 
            // dataTable2
            // 
            this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
            this.dataTable2.TableName = "TableRemote";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "IP";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "PortNumber";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // dataSetAddressBook
            // 
            this.dataSetAddressBook.DataSetName = "NewDataSet";
            this.dataSetAddressBook.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable3});
            // 
            // dataTable3
            // 
            this.dataTable3.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6});
            this.dataTable3.TableName = "Table1";
            // 
            // dataColumn4
            // 
            this.dataColumn4.Caption = "Location";
            this.dataColumn4.ColumnName = "Location";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "IPAddress";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "PortNumber";
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Enabled = false;
            this.pictureBoxStatus.Image = global::TORRALIN.Properties.Resources.TX_Data;
            this.pictureBoxStatus.Location = new System.Drawing.Point(376, 32);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(261, 50);
            this.pictureBoxStatus.TabIndex = 6;
            this.pictureBoxStatus.TabStop = false;
            this.pictureBoxStatus.Visible = false;
            // 
            // buttonConnect
            // 
            this.buttonConnect.FlatAppearance.BorderSize = 0;
            this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConnect.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonConnect.Image = global::TORRALIN.Properties.Resources.ThemeButtonOut;
            this.buttonConnect.Location = new System.Drawing.Point(501, 486);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(140, 40);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Connect to Monitor";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            this.buttonConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonConnect_MouseDown);
            this.buttonConnect.MouseLeave += new System.EventHandler(this.buttonConnect_MouseLeave);
            this.buttonConnect.MouseHover += new System.EventHandler(this.buttonConnect_MouseHover);
            // 
            // buttonFindUXTM
            // 
            this.buttonFindUXTM.Enabled = false;
            this.buttonFindUXTM.FlatAppearance.BorderSize = 0;
            this.buttonFindUXTM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFindUXTM.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFindUXTM.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonFindUXTM.Image = global::TORRALIN.Properties.Resources.ThemeButtonOut;
            this.buttonFindUXTM.Location = new System.Drawing.Point(43, 486);
            this.buttonFindUXTM.Name = "buttonFindUXTM";
            this.buttonFindUXTM.Size = new System.Drawing.Size(140, 40);
            this.buttonFindUXTM.TabIndex = 3;
            this.buttonFindUXTM.Text = "Find Battery Monitor";
            this.buttonFindUXTM.UseVisualStyleBackColor = true;
            this.buttonFindUXTM.Click += new System.EventHandler(this.buttonFindUXTM_Click);
            this.buttonFindUXTM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFindUXTM_MouseDown);
            this.buttonFindUXTM.MouseLeave += new System.EventHandler(this.buttonFindUXTM_MouseLeave);
            this.buttonFindUXTM.MouseHover += new System.EventHandler(this.buttonFindUXTM_MouseHover);
            // 
            // FormConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(686, 578);
            this.Controls.Add(this.pictureBoxStatus);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonFindUXTM);
            this.Controls.Add(this.groupBoxConnectionDetail);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnection";
            this.Text = "Connecting to Monitor";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxConnectionDetail.ResumeLayout(false);
            this.wizardTabControlConnectionDetail.ResumeLayout(false);
            this.tabPageUSB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPageAvaliableUXTM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvaliableUXTM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetUXTMLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.tabPageUXTMIP.ResumeLayout(false);
            this.tabPageUXTMIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetUXTMRemote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAddressBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonAdvanced;
        private System.Windows.Forms.RadioButton radioButtonNetwork;
        private System.Windows.Forms.RadioButton radioButtonUSB;
        private System.Windows.Forms.GroupBox groupBoxConnectionDetail;
        private WizardTabControl wizardTabControlConnectionDetail;
        private System.Windows.Forms.TabPage tabPageUSB;
        private System.Windows.Forms.TabPage tabPageAvaliableUXTM;
        private System.Windows.Forms.TabPage tabPageUXTMIP;
        private System.Windows.Forms.Button buttonFindUXTM;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.DataGridView dataGridViewAvaliableUXTM;
        private System.Windows.Forms.PictureBox pictureBox2;
        private IPAddressControlLib.IPAddressControl ipAddressControlIP;
        private System.Windows.Forms.TextBox textBoxPortNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectStatus;
        private System.Data.DataSet dataSetUXTMLocal;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn IP;
        private System.Data.DataColumn PortNumber;
        private System.Data.DataColumn SerialNumber;
        private System.Data.DataColumn XPortNumber;
        private System.Data.DataSet dataSetUXTMRemote;
        private System.Data.DataTable dataTable2;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Windows.Forms.PictureBox pictureBoxStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUXTMNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPortNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnModelNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxAddressName;
        private System.Data.DataSet dataSetAddressBook;
        private System.Data.DataTable dataTable3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Windows.Forms.Label label4;
    }
}

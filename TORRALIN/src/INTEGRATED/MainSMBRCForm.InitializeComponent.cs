/*
 * Builds the main window: a tree of two device sections beside a tab control with realtime, alarm,
 * setup, tools and report pages, plus menus, status strip and timers. Layout stays suspended while
 * controls are created and wired to their handlers.
 */
namespace INTEGRATED
{
    partial class MainSMBRCForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Both sections reuse the same node texts, so only the node names tell them apart. The
        /// ELSi section is added first.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Realtime Readings");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Alarm Status");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Setup");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Discharge Events");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Tools");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Report");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Battery Monitor", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Realtime Readings");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Alarm Status");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Setup");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Tools");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Report");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Battery ELSi Module", new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12});
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MainSplitControl = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.TabControlMain = new WizardTabControl();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExport2File = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHistoryAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.retrieveHistoryAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eLSiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eLSSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bRCConfiguratorHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productDescriptionGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.installationManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startupGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calnorixOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calnorixMoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.btnHideTree = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusIcon = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSystemStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabPageRoot = new System.Windows.Forms.TabPage();
            this.tabPageRealtimeData = new System.Windows.Forms.TabPage();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageTemperature = new System.Windows.Forms.TabPage();
            this.tabPageLevel = new System.Windows.Forms.TabPage();
            this.temperatureGraph = new ZedGraph.ZedGraphControl();
            this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelMaxValue = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMinValue = new System.Windows.Forms.Label();
            this.labelAvg = new System.Windows.Forms.Label();
            this.labelAvgValue = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tableLayoutPanelAlarmStatus = new System.Windows.Forms.TableLayoutPanel();
            this.AlarmDataGridView = new System.Windows.Forms.DataGridView();
            this.AlarmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmCellNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnThreshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanelAlarmButtons = new System.Windows.Forms.TableLayoutPanel();
            this.ButtonGetAlarm = new System.Windows.Forms.Button();
            this.ButtonResetAlarm = new System.Windows.Forms.Button();
            this.TabControlSubSetup = new System.Windows.Forms.TabControl();
            this.TabPageSetupGeneral = new System.Windows.Forms.TabPage();
            this.tabPageSetupAlarmThreshold = new System.Windows.Forms.TabPage();
            this.tabPageSystemNames = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label28 = new System.Windows.Forms.Label();
            this.LabelRealtime = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.InstallDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBoxRs485Protocol = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxRs485Address = new System.Windows.Forms.TextBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.radioButtonTemperatureC = new System.Windows.Forms.RadioButton();
            this.radioButtonTemperatureF = new System.Windows.Forms.RadioButton();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButtonLevelNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonLevelTest = new System.Windows.Forms.RadioButton();
            this.buttonSendConfig = new System.Windows.Forms.Button();
            this.buttonFactoryDefault = new System.Windows.Forms.Button();
            this.tableLayoutPanelAlarmSetup = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAlarmThreshold = new System.Windows.Forms.GroupBox();
            this.alarmThresholdHighCell = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdLowCell = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdLevel = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdHardwareFailure = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdSensorFallingOff = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdSensorCritical = new AlarnThreshold.AlarmThreshold();
            this.groupBoxLevelLightCounts = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxTopLevelCounts = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxBottomLevelCounts = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxLedCurrent = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonRefreshAlarmThreshold = new System.Windows.Forms.Button();
            this.buttonApplyAlarmThreshold = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxLocationName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxBatteryName = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxString1Name = new System.Windows.Forms.TextBox();
            this.buttonSystemNameRefresh = new System.Windows.Forms.Button();
            this.buttonSystemNameApply = new System.Windows.Forms.Button();
            this.TabControlTools = new System.Windows.Forms.TabControl();
            this.TabToolsGeneral = new System.Windows.Forms.TabPage();
            this.tabPageSetSystemInformation = new System.Windows.Forms.TabPage();
            this.tabPageDeviceInformation = new System.Windows.Forms.TabPage();
            this.tabPageBootLog = new System.Windows.Forms.TabPage();
            this.tabPageDiag = new System.Windows.Forms.TabPage();
            this.tabToolsFirmwareUpload = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelModelNumber = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelEquipmentTag = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.LabelRomVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.LabelFlashVersion = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.LabelPCBRevision = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelCodeSpace = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelLastFirmwareUpgradeTime = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelElsDriverVersion = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.textBoxEquipmentTag = new System.Windows.Forms.TextBox();
            this.buttonSetEquipmentTag = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label56 = new System.Windows.Forms.Label();
            this.TextBoxModelNumber = new System.Windows.Forms.TextBox();
            this.btnSetModelNumber = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.TextBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.buttonSetSerialNumber = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewSensorInformation = new System.Windows.Forms.DataGridView();
            this.sensorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sensorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label36 = new System.Windows.Forms.Label();
            this.labelDeviceInforTotalCell = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labelELSID = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.labelELSMacAddress = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.labelELSStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelELSApplicationVersion = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelELSBootloaderVersion = new System.Windows.Forms.Label();
            this.buttonDiscoverSensor = new System.Windows.Forms.Button();
            this.buttonRefreshSensorStatus = new System.Windows.Forms.Button();
            this.dataGridViewBootLog = new System.Windows.Forms.DataGridView();
            this.ColumnBootLogNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBootLogReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBootLogTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonGetAddressAndResetButtonState = new System.Windows.Forms.Button();
            this.buttonDiagLight = new System.Windows.Forms.Button();
            this.buttonDiagSensorLight = new System.Windows.Forms.Button();
            this.buttonDiagRelayApply = new System.Windows.Forms.Button();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.FileNameBox = new System.Windows.Forms.TextBox();
            this.FirmwareUpgradeStatusProgressBar = new System.Windows.Forms.ProgressBar();
            this.FirmwareUpgradeStatusLabel = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel37 = new System.Windows.Forms.TableLayoutPanel();
            this.label37 = new System.Windows.Forms.Label();
            this.textBoxReportCustomer = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.textBoxReportLocation = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.textBoxReportBattery = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBoxReportString = new System.Windows.Forms.TextBox();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel38 = new System.Windows.Forms.TableLayoutPanel();
            this.label68 = new System.Windows.Forms.Label();
            this.textBoxReportOwnerCompanyName = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxReportSiteContact = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.textBoxReportOwnerAddress = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.textBoxReportOwnerPhone = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.textBoxReportOwnerEmail = new System.Windows.Forms.TextBox();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel39 = new System.Windows.Forms.TableLayoutPanel();
            this.label77 = new System.Windows.Forms.Label();
            this.textBoxReportTechnicianName = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.textBoxReportAgentCompanyName = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.textBoxReportRef = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.textBoxReportSiteID = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.textBoxReportEquipmentTag = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.textBoxReportAgentAddress = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.textBoxReportAgentPhone = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.textBoxReportAgentEmail = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel43 = new System.Windows.Forms.TableLayoutPanel();
            this.label85 = new System.Windows.Forms.Label();
            this.textBoxReportManufacture = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.textBoxReportModel = new System.Windows.Forms.TextBox();
            this.buttonCreateReport = new System.Windows.Forms.Button();
            this.buttonLoadReport = new System.Windows.Forms.Button();
            this.RealtimeReadingTimer = new System.Windows.Forms.Timer(this.components);
            this.USBCommand = new System.Windows.Forms.Timer(this.components);
            this.StatusTimer = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerFirmwareUpgrade = new System.ComponentModel.BackgroundWorker();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.openFileDialogReport = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogReport = new System.Windows.Forms.SaveFileDialog();
            this.Icon16x16 = new System.Windows.Forms.ImageList(this.components);
            this.Icon24x24 = new System.Windows.Forms.ImageList(this.components);
            this.TabPageButtonImage = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.MainSplitControl.Panel1.SuspendLayout();
            this.MainSplitControl.Panel2.SuspendLayout();
            this.MainSplitControl.SuspendLayout();
            this.TabControlMain.SuspendLayout();
            this.tabPageRealtimeData.SuspendLayout();
            this.tabPageAlarm.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.tabPageTools.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageTemperature.SuspendLayout();
            this.tabPageLevel.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanelAlarmStatus.SuspendLayout();
            this.tableLayoutPanelAlarmButtons.SuspendLayout();
            this.TabControlSubSetup.SuspendLayout();
            this.TabPageSetupGeneral.SuspendLayout();
            this.tabPageSetupAlarmThreshold.SuspendLayout();
            this.tabPageSystemNames.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tableLayoutPanelAlarmSetup.SuspendLayout();
            this.groupBoxAlarmThreshold.SuspendLayout();
            this.groupBoxLevelLightCounts.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.TabControlTools.SuspendLayout();
            this.TabToolsGeneral.SuspendLayout();
            this.tabPageSetSystemInformation.SuspendLayout();
            this.tabPageDeviceInformation.SuspendLayout();
            this.tabPageBootLog.SuspendLayout();
            this.tabPageDiag.SuspendLayout();
            this.tabToolsFirmwareUpload.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.tableLayoutPanel37.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.tableLayoutPanel38.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.tableLayoutPanel39.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tableLayoutPanel43.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBootLog)).BeginInit();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolStripMenuItemHistoryAlarm,
            this.firmwareUpgradeToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            // toolStrip1
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConnect,
            this.btnHideTree});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1024, 25);
            this.toolStrip1.TabIndex = 1;
            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusIcon,
            this.toolStripStatusLabel1,
            this.toolStripSystemStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1024, 22);
            this.statusStrip1.TabIndex = 2;
            // MainSplitControl
            this.MainSplitControl.Panel1.Controls.Add(this.treeView1);
            this.MainSplitControl.Panel2.Controls.Add(this.TabControlMain);
            this.MainSplitControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitControl.Location = new System.Drawing.Point(0, 49);
            this.MainSplitControl.Name = "MainSplitControl";
            this.MainSplitControl.Size = new System.Drawing.Size(1024, 629);
            this.MainSplitControl.SplitterDistance = 200;
            this.MainSplitControl.TabIndex = 3;
            // treeView1
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.Icon16x16;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode7});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // TabControlMain
            this.TabControlMain.Controls.Add(this.tabPageRoot);
            this.TabControlMain.Controls.Add(this.tabPageRealtimeData);
            this.TabControlMain.Controls.Add(this.tabPageAlarm);
            this.TabControlMain.Controls.Add(this.tabPageSetup);
            this.TabControlMain.Controls.Add(this.tabPageTools);
            this.TabControlMain.Controls.Add(this.tabPageReport);
            this.TabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlMain.Name = "TabControlMain";
            this.TabControlMain.SelectedIndex = 0;
            this.TabControlMain.TabIndex = 0;
            // tabPageRoot
            this.tabPageRoot.Name = "tabPageRoot";
            this.tabPageRoot.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRoot.TabIndex = 0;
            this.tabPageRoot.Text = "Battery ELSi Module";
            this.tabPageRoot.UseVisualStyleBackColor = true;
            // tabPageRealtimeData
            this.tabPageRealtimeData.Controls.Add(this.tableLayoutPanel1);
            this.tabPageRealtimeData.Name = "tabPageRealtimeData";
            this.tabPageRealtimeData.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRealtimeData.TabIndex = 1;
            this.tabPageRealtimeData.Text = "Realtime Readings";
            this.tabPageRealtimeData.UseVisualStyleBackColor = true;
            // tableLayoutPanel1
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox7, 0, 1);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.TabIndex = 0;
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPageTemperature);
            this.tabControl1.Controls.Add(this.tabPageLevel);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // tabPageTemperature
            this.tabPageTemperature.Controls.Add(this.temperatureGraph);
            this.tabPageTemperature.Name = "tabPageTemperature";
            this.tabPageTemperature.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTemperature.TabIndex = 0;
            this.tabPageTemperature.Text = "Temperature";
            this.tabPageTemperature.UseVisualStyleBackColor = true;
            // temperatureGraph
            this.temperatureGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperatureGraph.Name = "temperatureGraph";
            this.temperatureGraph.TabIndex = 0;
            // tabPageLevel
            this.tabPageLevel.Controls.Add(this.zedGraphControlLevel);
            this.tabPageLevel.Name = "tabPageLevel";
            this.tabPageLevel.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLevel.TabIndex = 1;
            this.tabPageLevel.Text = "Level";
            this.tabPageLevel.UseVisualStyleBackColor = true;
            // zedGraphControlLevel
            this.zedGraphControlLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlLevel.Name = "zedGraphControlLevel";
            this.zedGraphControlLevel.TabIndex = 0;
            // groupBox7
            this.groupBox7.Controls.Add(this.tableLayoutPanel6);
            this.groupBox7.Controls.Add(this.button1);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Summary";
            // tableLayoutPanel6
            this.tableLayoutPanel6.Controls.Add(this.labelMax, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelMaxValue, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelMin, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelMinValue, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelAvg, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelAvgValue, 5, 0);
            this.tableLayoutPanel6.ColumnCount = 6;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.Size = new System.Drawing.Size(600, 26);
            this.tableLayoutPanel6.TabIndex = 0;
            // labelMax
            this.labelMax.AutoSize = true;
            this.labelMax.Name = "labelMax";
            this.labelMax.TabIndex = 0;
            this.labelMax.Text = "Max:";
            // labelMaxValue
            this.labelMaxValue.AutoSize = true;
            this.labelMaxValue.Name = "labelMaxValue";
            this.labelMaxValue.TabIndex = 1;
            this.labelMaxValue.Text = "--";
            // labelMin
            this.labelMin.AutoSize = true;
            this.labelMin.Name = "labelMin";
            this.labelMin.TabIndex = 2;
            this.labelMin.Text = "Min:";
            // labelMinValue
            this.labelMinValue.AutoSize = true;
            this.labelMinValue.Name = "labelMinValue";
            this.labelMinValue.TabIndex = 3;
            this.labelMinValue.Text = "--";
            // labelAvg
            this.labelAvg.AutoSize = true;
            this.labelAvg.Name = "labelAvg";
            this.labelAvg.TabIndex = 4;
            this.labelAvg.Text = "Avg:";
            // labelAvgValue
            this.labelAvgValue.AutoSize = true;
            this.labelAvgValue.Name = "labelAvgValue";
            this.labelAvgValue.TabIndex = 5;
            this.labelAvgValue.Text = "--";
            // button1
            this.button1.Location = new System.Drawing.Point(620, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 28);
            this.button1.TabIndex = 1;
            this.button1.Text = "Read Sensors";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // tabPageAlarm
            this.tabPageAlarm.Controls.Add(this.tableLayoutPanelAlarmStatus);
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAlarm.TabIndex = 2;
            this.tabPageAlarm.Text = "Alarm Status";
            this.tabPageAlarm.UseVisualStyleBackColor = true;
            // tableLayoutPanelAlarmStatus
            this.tableLayoutPanelAlarmStatus.Controls.Add(this.AlarmDataGridView, 0, 0);
            this.tableLayoutPanelAlarmStatus.Controls.Add(this.tableLayoutPanelAlarmButtons, 0, 1);
            this.tableLayoutPanelAlarmStatus.ColumnCount = 1;
            this.tableLayoutPanelAlarmStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlarmStatus.Name = "tableLayoutPanelAlarmStatus";
            this.tableLayoutPanelAlarmStatus.RowCount = 2;
            this.tableLayoutPanelAlarmStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelAlarmStatus.TabIndex = 0;
            // AlarmDataGridView
            this.AlarmDataGridView.AllowUserToAddRows = false;
            this.AlarmDataGridView.AllowUserToDeleteRows = false;
            this.AlarmDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.AlarmDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AlarmDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AlarmNumber,
            this.AlarmParameter,
            this.AlarmCellNumber,
            this.AlarmType,
            this.ColumnThreshold,
            this.AlarmValue,
            this.AlarmStartTime});
            this.AlarmDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlarmDataGridView.Name = "AlarmDataGridView";
            this.AlarmDataGridView.ReadOnly = true;
            this.AlarmDataGridView.TabIndex = 0;
            // tableLayoutPanelAlarmButtons
            this.tableLayoutPanelAlarmButtons.Controls.Add(this.ButtonGetAlarm, 0, 0);
            this.tableLayoutPanelAlarmButtons.Controls.Add(this.ButtonResetAlarm, 1, 0);
            this.tableLayoutPanelAlarmButtons.ColumnCount = 3;
            this.tableLayoutPanelAlarmButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelAlarmButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelAlarmButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlarmButtons.Name = "tableLayoutPanelAlarmButtons";
            this.tableLayoutPanelAlarmButtons.RowCount = 1;
            this.tableLayoutPanelAlarmButtons.TabIndex = 1;
            // ButtonGetAlarm
            this.ButtonGetAlarm.Location = new System.Drawing.Point(3, 3);
            this.ButtonGetAlarm.Name = "ButtonGetAlarm";
            this.ButtonGetAlarm.Size = new System.Drawing.Size(110, 28);
            this.ButtonGetAlarm.TabIndex = 0;
            this.ButtonGetAlarm.Text = "Get Alarm";
            this.ButtonGetAlarm.UseVisualStyleBackColor = true;
            this.ButtonGetAlarm.Click += new System.EventHandler(this.ButtonGetAlarm_Click);
            this.ButtonGetAlarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonGetAlarm_MouseDown);
            this.ButtonGetAlarm.MouseHover += new System.EventHandler(this.ButtonGetAlarm_MouseHover);
            this.ButtonGetAlarm.MouseLeave += new System.EventHandler(this.ButtonGetAlarm_MouseLeave);
            // ButtonResetAlarm
            this.ButtonResetAlarm.Location = new System.Drawing.Point(123, 3);
            this.ButtonResetAlarm.Name = "ButtonResetAlarm";
            this.ButtonResetAlarm.Size = new System.Drawing.Size(110, 28);
            this.ButtonResetAlarm.TabIndex = 1;
            this.ButtonResetAlarm.Text = "Reset Alarm";
            this.ButtonResetAlarm.UseVisualStyleBackColor = true;
            this.ButtonResetAlarm.Click += new System.EventHandler(this.ButtonResetAlarm_Click);
            this.ButtonResetAlarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonResetAlarm_MouseDown);
            this.ButtonResetAlarm.MouseHover += new System.EventHandler(this.ButtonResetAlarm_MouseHover);
            this.ButtonResetAlarm.MouseLeave += new System.EventHandler(this.ButtonResetAlarm_MouseLeave);
            // tabPageSetup
            this.tabPageSetup.Controls.Add(this.TabControlSubSetup);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetup.TabIndex = 3;
            this.tabPageSetup.Text = "Setup";
            this.tabPageSetup.UseVisualStyleBackColor = true;
            // TabControlSubSetup
            this.TabControlSubSetup.Controls.Add(this.TabPageSetupGeneral);
            this.TabControlSubSetup.Controls.Add(this.tabPageSetupAlarmThreshold);
            this.TabControlSubSetup.Controls.Add(this.tabPageSystemNames);
            this.TabControlSubSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlSubSetup.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControlSubSetup.ItemSize = new System.Drawing.Size(150, 24);
            this.TabControlSubSetup.Name = "TabControlSubSetup";
            this.TabControlSubSetup.SelectedIndex = 0;
            this.TabControlSubSetup.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControlSubSetup.TabIndex = 0;
            this.TabControlSubSetup.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControlSubSetup_Selected);
            this.TabControlSubSetup.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlSubSetup_DrawItem);
            // TabPageSetupGeneral
            this.TabPageSetupGeneral.Controls.Add(this.tableLayoutPanel2);
            this.TabPageSetupGeneral.Controls.Add(this.groupBox18);
            this.TabPageSetupGeneral.Controls.Add(this.groupBox10);
            this.TabPageSetupGeneral.Controls.Add(this.buttonSendConfig);
            this.TabPageSetupGeneral.Controls.Add(this.buttonFactoryDefault);
            this.TabPageSetupGeneral.Name = "TabPageSetupGeneral";
            this.TabPageSetupGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageSetupGeneral.TabIndex = 0;
            this.TabPageSetupGeneral.Text = "General";
            this.TabPageSetupGeneral.UseVisualStyleBackColor = true;
            // tableLayoutPanel2
            this.tableLayoutPanel2.Controls.Add(this.label28, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.LabelRealtime, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label25, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.InstallDatePicker, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label30, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxRs485Protocol, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label32, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.textBoxRs485Address, 1, 3);
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(480, 112);
            this.tableLayoutPanel2.TabIndex = 0;
            // label28
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            this.label28.TabIndex = 0;
            this.label28.Text = "Real Time Clock:";
            // LabelRealtime
            this.LabelRealtime.AutoSize = true;
            this.LabelRealtime.Name = "LabelRealtime";
            this.LabelRealtime.TabIndex = 1;
            this.LabelRealtime.Text = "N/A";
            // label25
            this.label25.AutoSize = true;
            this.label25.Name = "label25";
            this.label25.TabIndex = 2;
            this.label25.Text = "Install Date:";
            // InstallDatePicker
            this.InstallDatePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InstallDatePicker.Name = "InstallDatePicker";
            this.InstallDatePicker.TabIndex = 3;
            // label30
            this.label30.AutoSize = true;
            this.label30.Name = "label30";
            this.label30.TabIndex = 4;
            this.label30.Text = "RS485 Protocol:";
            // comboBoxRs485Protocol
            this.comboBoxRs485Protocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxRs485Protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRs485Protocol.Items.AddRange(new object[] {
            "MODBUS",
            "BACNET"});
            this.comboBoxRs485Protocol.Name = "comboBoxRs485Protocol";
            this.comboBoxRs485Protocol.TabIndex = 5;
            // label32
            this.label32.AutoSize = true;
            this.label32.Name = "label32";
            this.label32.TabIndex = 6;
            this.label32.Text = "RS485 Address:";
            // textBoxRs485Address
            this.textBoxRs485Address.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRs485Address.Name = "textBoxRs485Address";
            this.textBoxRs485Address.TabIndex = 7;
            // groupBox18
            this.groupBox18.Controls.Add(this.radioButtonTemperatureC);
            this.groupBox18.Controls.Add(this.radioButtonTemperatureF);
            this.groupBox18.Location = new System.Drawing.Point(8, 128);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(230, 50);
            this.groupBox18.TabIndex = 1;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Temperature Unit";
            // radioButtonTemperatureC
            this.radioButtonTemperatureC.AutoSize = true;
            this.radioButtonTemperatureC.Location = new System.Drawing.Point(12, 20);
            this.radioButtonTemperatureC.Name = "radioButtonTemperatureC";
            this.radioButtonTemperatureC.TabIndex = 0;
            this.radioButtonTemperatureC.Text = "Celsius";
            // radioButtonTemperatureF
            this.radioButtonTemperatureF.AutoSize = true;
            this.radioButtonTemperatureF.Location = new System.Drawing.Point(110, 20);
            this.radioButtonTemperatureF.Name = "radioButtonTemperatureF";
            this.radioButtonTemperatureF.TabIndex = 1;
            this.radioButtonTemperatureF.Text = "Fahrenheit";
            // groupBox10
            this.groupBox10.Controls.Add(this.radioButtonLevelNormal);
            this.groupBox10.Controls.Add(this.radioButtonLevelTest);
            this.groupBox10.Location = new System.Drawing.Point(258, 128);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(230, 50);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Level Mode";
            // radioButtonLevelNormal
            this.radioButtonLevelNormal.AutoSize = true;
            this.radioButtonLevelNormal.Location = new System.Drawing.Point(12, 20);
            this.radioButtonLevelNormal.Name = "radioButtonLevelNormal";
            this.radioButtonLevelNormal.TabIndex = 0;
            this.radioButtonLevelNormal.Text = "Normal";
            // radioButtonLevelTest
            this.radioButtonLevelTest.AutoSize = true;
            this.radioButtonLevelTest.Location = new System.Drawing.Point(110, 20);
            this.radioButtonLevelTest.Name = "radioButtonLevelTest";
            this.radioButtonLevelTest.TabIndex = 1;
            this.radioButtonLevelTest.Text = "Fixed";
            // buttonSendConfig
            this.buttonSendConfig.Location = new System.Drawing.Point(8, 190);
            this.buttonSendConfig.Name = "buttonSendConfig";
            this.buttonSendConfig.Size = new System.Drawing.Size(110, 28);
            this.buttonSendConfig.TabIndex = 3;
            this.buttonSendConfig.Text = "Apply";
            this.buttonSendConfig.UseVisualStyleBackColor = true;
            this.buttonSendConfig.Click += new System.EventHandler(this.buttonSendConfig_Click);
            this.buttonSendConfig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSendConfig_MouseDown);
            this.buttonSendConfig.MouseHover += new System.EventHandler(this.buttonSendConfig_MouseHover);
            this.buttonSendConfig.MouseLeave += new System.EventHandler(this.buttonSendConfig_MouseLeave);
            // buttonFactoryDefault
            this.buttonFactoryDefault.Location = new System.Drawing.Point(128, 190);
            this.buttonFactoryDefault.Name = "buttonFactoryDefault";
            this.buttonFactoryDefault.Size = new System.Drawing.Size(110, 28);
            this.buttonFactoryDefault.TabIndex = 4;
            this.buttonFactoryDefault.Text = "Factory Default";
            this.buttonFactoryDefault.UseVisualStyleBackColor = true;
            this.buttonFactoryDefault.Click += new System.EventHandler(this.buttonFactoryDefault_Click);
            this.buttonFactoryDefault.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFactoryDefault_MouseDown);
            this.buttonFactoryDefault.MouseHover += new System.EventHandler(this.buttonFactoryDefault_MouseHover);
            this.buttonFactoryDefault.MouseLeave += new System.EventHandler(this.buttonFactoryDefault_MouseLeave);
            // tabPageSetupAlarmThreshold
            this.tabPageSetupAlarmThreshold.Controls.Add(this.tableLayoutPanelAlarmSetup);
            this.tabPageSetupAlarmThreshold.Name = "tabPageSetupAlarmThreshold";
            this.tabPageSetupAlarmThreshold.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetupAlarmThreshold.TabIndex = 1;
            this.tabPageSetupAlarmThreshold.Text = "Alarm Threshold";
            this.tabPageSetupAlarmThreshold.UseVisualStyleBackColor = true;
            // tableLayoutPanelAlarmSetup
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.groupBoxAlarmThreshold, 0, 0);
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.groupBoxLevelLightCounts, 0, 1);
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanelAlarmSetup.AutoScroll = true;
            this.tableLayoutPanelAlarmSetup.ColumnCount = 1;
            this.tableLayoutPanelAlarmSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlarmSetup.Name = "tableLayoutPanelAlarmSetup";
            this.tableLayoutPanelAlarmSetup.RowCount = 3;
            this.tableLayoutPanelAlarmSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelAlarmSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelAlarmSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelAlarmSetup.TabIndex = 0;
            // groupBoxAlarmThreshold
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdHighCell);
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdLowCell);
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdLevel);
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdHardwareFailure);
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdSensorFallingOff);
            this.groupBoxAlarmThreshold.Controls.Add(this.alarmThresholdSensorCritical);
            this.groupBoxAlarmThreshold.Name = "groupBoxAlarmThreshold";
            this.groupBoxAlarmThreshold.Size = new System.Drawing.Size(450, 220);
            this.groupBoxAlarmThreshold.TabIndex = 0;
            this.groupBoxAlarmThreshold.TabStop = false;
            this.groupBoxAlarmThreshold.Text = "Alarm Thresholds";
            // alarmThresholdHighCell
            this.alarmThresholdHighCell.Location = new System.Drawing.Point(12, 20);
            this.alarmThresholdHighCell.Name = "alarmThresholdHighCell";
            this.alarmThresholdHighCell.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdHighCell.TabIndex = 0;
            this.alarmThresholdHighCell.alarmDecimal = ((byte)(1));
            this.alarmThresholdHighCell.alarmTitle = "High Cell Temperature (F)";
            this.alarmThresholdHighCell.useIndividualThreshold = false;
            this.alarmThresholdHighCell.useThreshold = true;
            // alarmThresholdLowCell
            this.alarmThresholdLowCell.Location = new System.Drawing.Point(12, 52);
            this.alarmThresholdLowCell.Name = "alarmThresholdLowCell";
            this.alarmThresholdLowCell.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdLowCell.TabIndex = 1;
            this.alarmThresholdLowCell.alarmDecimal = ((byte)(1));
            this.alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (F)";
            this.alarmThresholdLowCell.useIndividualThreshold = false;
            this.alarmThresholdLowCell.useThreshold = true;
            // alarmThresholdLevel
            this.alarmThresholdLevel.Location = new System.Drawing.Point(12, 84);
            this.alarmThresholdLevel.Name = "alarmThresholdLevel";
            this.alarmThresholdLevel.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdLevel.TabIndex = 2;
            this.alarmThresholdLevel.alarmDecimal = ((byte)(1));
            this.alarmThresholdLevel.alarmTitle = "Level";
            this.alarmThresholdLevel.useIndividualThreshold = false;
            this.alarmThresholdLevel.useThreshold = false;
            // alarmThresholdHardwareFailure
            this.alarmThresholdHardwareFailure.Location = new System.Drawing.Point(12, 116);
            this.alarmThresholdHardwareFailure.Name = "alarmThresholdHardwareFailure";
            this.alarmThresholdHardwareFailure.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdHardwareFailure.TabIndex = 3;
            this.alarmThresholdHardwareFailure.alarmDecimal = ((byte)(1));
            this.alarmThresholdHardwareFailure.alarmTitle = "Hardware Failure";
            this.alarmThresholdHardwareFailure.alwaysEnable = true;
            this.alarmThresholdHardwareFailure.useIndividualThreshold = false;
            this.alarmThresholdHardwareFailure.useThreshold = false;
            // alarmThresholdSensorFallingOff
            this.alarmThresholdSensorFallingOff.Location = new System.Drawing.Point(12, 148);
            this.alarmThresholdSensorFallingOff.Name = "alarmThresholdSensorFallingOff";
            this.alarmThresholdSensorFallingOff.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdSensorFallingOff.TabIndex = 4;
            this.alarmThresholdSensorFallingOff.alarmDecimal = ((byte)(1));
            this.alarmThresholdSensorFallingOff.alarmTitle = "Sensor Detached";
            this.alarmThresholdSensorFallingOff.alwaysEnable = true;
            this.alarmThresholdSensorFallingOff.useIndividualThreshold = false;
            this.alarmThresholdSensorFallingOff.useThreshold = false;
            // alarmThresholdSensorCritical
            this.alarmThresholdSensorCritical.Location = new System.Drawing.Point(12, 180);
            this.alarmThresholdSensorCritical.Name = "alarmThresholdSensorCritical";
            this.alarmThresholdSensorCritical.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdSensorCritical.TabIndex = 5;
            this.alarmThresholdSensorCritical.alarmDecimal = ((byte)(1));
            this.alarmThresholdSensorCritical.alarmTitle = "Critical";
            this.alarmThresholdSensorCritical.alwaysEnable = true;
            this.alarmThresholdSensorCritical.useIndividualThreshold = false;
            this.alarmThresholdSensorCritical.useThreshold = false;
            // groupBoxLevelLightCounts
            this.groupBoxLevelLightCounts.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxLevelLightCounts.Name = "groupBoxLevelLightCounts";
            this.groupBoxLevelLightCounts.Size = new System.Drawing.Size(450, 110);
            this.groupBoxLevelLightCounts.TabIndex = 1;
            this.groupBoxLevelLightCounts.TabStop = false;
            this.groupBoxLevelLightCounts.Text = "Level Light Counts";
            // tableLayoutPanel5
            this.tableLayoutPanel5.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxTopLevelCounts, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label15, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.textBoxBottomLevelCounts, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.textBoxLedCurrent, 1, 2);
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel5.TabIndex = 0;
            // label14
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            this.label14.TabIndex = 0;
            this.label14.Text = "Top Level Counts:";
            // textBoxTopLevelCounts
            this.textBoxTopLevelCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxTopLevelCounts.Name = "textBoxTopLevelCounts";
            this.textBoxTopLevelCounts.TabIndex = 1;
            // label15
            this.label15.AutoSize = true;
            this.label15.Name = "label15";
            this.label15.TabIndex = 2;
            this.label15.Text = "Bottom Level Counts:";
            // textBoxBottomLevelCounts
            this.textBoxBottomLevelCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBottomLevelCounts.Name = "textBoxBottomLevelCounts";
            this.textBoxBottomLevelCounts.TabIndex = 3;
            // label16
            this.label16.AutoSize = true;
            this.label16.Name = "label16";
            this.label16.TabIndex = 4;
            this.label16.Text = "LED Current:";
            // textBoxLedCurrent
            this.textBoxLedCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLedCurrent.Name = "textBoxLedCurrent";
            this.textBoxLedCurrent.TabIndex = 5;
            // panel4
            this.panel4.Controls.Add(this.buttonRefreshAlarmThreshold);
            this.panel4.Controls.Add(this.buttonApplyAlarmThreshold);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(450, 36);
            this.panel4.TabIndex = 2;
            // buttonRefreshAlarmThreshold
            this.buttonRefreshAlarmThreshold.Location = new System.Drawing.Point(3, 3);
            this.buttonRefreshAlarmThreshold.Name = "buttonRefreshAlarmThreshold";
            this.buttonRefreshAlarmThreshold.Size = new System.Drawing.Size(110, 28);
            this.buttonRefreshAlarmThreshold.TabIndex = 0;
            this.buttonRefreshAlarmThreshold.Text = "Refresh";
            this.buttonRefreshAlarmThreshold.UseVisualStyleBackColor = true;
            this.buttonRefreshAlarmThreshold.Click += new System.EventHandler(this.buttonRefreshAlarmThreshold_Click);
            this.buttonRefreshAlarmThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshAlarmThreshold_MouseDown);
            this.buttonRefreshAlarmThreshold.MouseHover += new System.EventHandler(this.buttonRefreshAlarmThreshold_MouseHover);
            this.buttonRefreshAlarmThreshold.MouseLeave += new System.EventHandler(this.buttonRefreshAlarmThreshold_MouseLeave);
            // buttonApplyAlarmThreshold
            this.buttonApplyAlarmThreshold.Location = new System.Drawing.Point(123, 3);
            this.buttonApplyAlarmThreshold.Name = "buttonApplyAlarmThreshold";
            this.buttonApplyAlarmThreshold.Size = new System.Drawing.Size(110, 28);
            this.buttonApplyAlarmThreshold.TabIndex = 1;
            this.buttonApplyAlarmThreshold.Text = "Apply";
            this.buttonApplyAlarmThreshold.UseVisualStyleBackColor = true;
            this.buttonApplyAlarmThreshold.Click += new System.EventHandler(this.buttonApplyAlarmThreshold_Click);
            this.buttonApplyAlarmThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonApplyAlarmThreshold_MouseDown);
            this.buttonApplyAlarmThreshold.MouseHover += new System.EventHandler(this.buttonApplyAlarmThreshold_MouseHover);
            this.buttonApplyAlarmThreshold.MouseLeave += new System.EventHandler(this.buttonApplyAlarmThreshold_MouseLeave);
            // tabPageSystemNames
            this.tabPageSystemNames.Controls.Add(this.groupBox11);
            this.tabPageSystemNames.Controls.Add(this.buttonSystemNameRefresh);
            this.tabPageSystemNames.Controls.Add(this.buttonSystemNameApply);
            this.tabPageSystemNames.Name = "tabPageSystemNames";
            this.tabPageSystemNames.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystemNames.TabIndex = 2;
            this.tabPageSystemNames.Text = "System Names";
            this.tabPageSystemNames.UseVisualStyleBackColor = true;
            // groupBox11
            this.groupBox11.Controls.Add(this.tableLayoutPanel9);
            this.groupBox11.Location = new System.Drawing.Point(8, 8);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(480, 110);
            this.groupBox11.TabIndex = 0;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "System Names";
            // tableLayoutPanel9
            this.tableLayoutPanel9.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.textBoxLocationName, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.textBoxBatteryName, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.textBoxString1Name, 1, 2);
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 3;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel9.TabIndex = 0;
            // label13
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            this.label13.TabIndex = 0;
            this.label13.Text = "Location:";
            // textBoxLocationName
            this.textBoxLocationName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLocationName.Name = "textBoxLocationName";
            this.textBoxLocationName.TabIndex = 1;
            // label12
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.TabIndex = 2;
            this.label12.Text = "Battery:";
            // textBoxBatteryName
            this.textBoxBatteryName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBatteryName.Name = "textBoxBatteryName";
            this.textBoxBatteryName.TabIndex = 3;
            // label24
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            this.label24.TabIndex = 4;
            this.label24.Text = "String:";
            // textBoxString1Name
            this.textBoxString1Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxString1Name.Name = "textBoxString1Name";
            this.textBoxString1Name.TabIndex = 5;
            // buttonSystemNameRefresh
            this.buttonSystemNameRefresh.Location = new System.Drawing.Point(8, 126);
            this.buttonSystemNameRefresh.Name = "buttonSystemNameRefresh";
            this.buttonSystemNameRefresh.Size = new System.Drawing.Size(110, 28);
            this.buttonSystemNameRefresh.TabIndex = 1;
            this.buttonSystemNameRefresh.Text = "Refresh";
            this.buttonSystemNameRefresh.UseVisualStyleBackColor = true;
            this.buttonSystemNameRefresh.Click += new System.EventHandler(this.buttonSystemNameRefresh_Click);
            this.buttonSystemNameRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSystemNameRefresh_MouseDown);
            this.buttonSystemNameRefresh.MouseHover += new System.EventHandler(this.buttonSystemNameRefresh_MouseHover);
            this.buttonSystemNameRefresh.MouseLeave += new System.EventHandler(this.buttonSystemNameRefresh_MouseLeave);
            // buttonSystemNameApply
            this.buttonSystemNameApply.Location = new System.Drawing.Point(128, 126);
            this.buttonSystemNameApply.Name = "buttonSystemNameApply";
            this.buttonSystemNameApply.Size = new System.Drawing.Size(110, 28);
            this.buttonSystemNameApply.TabIndex = 2;
            this.buttonSystemNameApply.Text = "Apply";
            this.buttonSystemNameApply.UseVisualStyleBackColor = true;
            this.buttonSystemNameApply.Click += new System.EventHandler(this.buttonSystemNameApply_Click);
            this.buttonSystemNameApply.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSystemNameApply_MouseDown);
            this.buttonSystemNameApply.MouseHover += new System.EventHandler(this.buttonSystemNameApply_MouseHover);
            this.buttonSystemNameApply.MouseLeave += new System.EventHandler(this.buttonSystemNameApply_MouseLeave);
            // tabPageTools
            this.tabPageTools.Controls.Add(this.TabControlTools);
            this.tabPageTools.Name = "tabPageTools";
            this.tabPageTools.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTools.TabIndex = 4;
            this.tabPageTools.Text = "Tools";
            this.tabPageTools.UseVisualStyleBackColor = true;
            // TabControlTools
            this.TabControlTools.Controls.Add(this.TabToolsGeneral);
            this.TabControlTools.Controls.Add(this.tabPageSetSystemInformation);
            this.TabControlTools.Controls.Add(this.tabPageDeviceInformation);
            this.TabControlTools.Controls.Add(this.tabPageBootLog);
            this.TabControlTools.Controls.Add(this.tabPageDiag);
            this.TabControlTools.Controls.Add(this.tabToolsFirmwareUpload);
            this.TabControlTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlTools.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControlTools.ItemSize = new System.Drawing.Size(120, 24);
            this.TabControlTools.Name = "TabControlTools";
            this.TabControlTools.SelectedIndex = 0;
            this.TabControlTools.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControlTools.TabIndex = 0;
            this.TabControlTools.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.TabControlTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlTools_DrawItem);
            // TabToolsGeneral
            this.TabToolsGeneral.Controls.Add(this.groupBox4);
            this.TabToolsGeneral.Controls.Add(this.groupBox13);
            this.TabToolsGeneral.Name = "TabToolsGeneral";
            this.TabToolsGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.TabToolsGeneral.TabIndex = 0;
            this.TabToolsGeneral.Text = "General";
            this.TabToolsGeneral.UseVisualStyleBackColor = true;
            // groupBox4
            this.groupBox4.Controls.Add(this.tableLayoutPanel3);
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(480, 260);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ELSi Information";
            // tableLayoutPanel3
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelSerialNumber, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelModelNumber, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelEquipmentTag, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.LabelRomVersion, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.LabelFlashVersion, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.label31, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.LabelPCBRevision, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.label9, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.labelCodeSpace, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.label10, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.labelLastFirmwareUpgradeTime, 1, 7);
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 8);
            this.tableLayoutPanel3.Controls.Add(this.labelElsDriverVersion, 1, 8);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 9;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.TabIndex = 0;
            // label1
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial Number:";
            // labelSerialNumber
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.TabIndex = 1;
            this.labelSerialNumber.Text = "N/A";
            // label2
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Model Number:";
            // labelModelNumber
            this.labelModelNumber.AutoSize = true;
            this.labelModelNumber.Name = "labelModelNumber";
            this.labelModelNumber.TabIndex = 3;
            this.labelModelNumber.Text = "N/A";
            // label4
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.TabIndex = 4;
            this.label4.Text = "Equipment Tag:";
            // labelEquipmentTag
            this.labelEquipmentTag.AutoSize = true;
            this.labelEquipmentTag.Name = "labelEquipmentTag";
            this.labelEquipmentTag.TabIndex = 5;
            this.labelEquipmentTag.Text = "N/A";
            // label5
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.TabIndex = 6;
            this.label5.Text = "ROM Version:";
            // LabelRomVersion
            this.LabelRomVersion.AutoSize = true;
            this.LabelRomVersion.Name = "LabelRomVersion";
            this.LabelRomVersion.TabIndex = 7;
            this.LabelRomVersion.Text = "N/A";
            // label6
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.TabIndex = 8;
            this.label6.Text = "Flash Version:";
            // LabelFlashVersion
            this.LabelFlashVersion.AutoSize = true;
            this.LabelFlashVersion.Name = "LabelFlashVersion";
            this.LabelFlashVersion.TabIndex = 9;
            this.LabelFlashVersion.Text = "N/A";
            // label31
            this.label31.AutoSize = true;
            this.label31.Name = "label31";
            this.label31.TabIndex = 10;
            this.label31.Text = "PCB Revision:";
            // LabelPCBRevision
            this.LabelPCBRevision.AutoSize = true;
            this.LabelPCBRevision.Name = "LabelPCBRevision";
            this.LabelPCBRevision.TabIndex = 11;
            this.LabelPCBRevision.Text = "N/A";
            // label9
            this.label9.AutoSize = true;
            this.label9.Name = "label9";
            this.label9.TabIndex = 12;
            this.label9.Text = "Code Space:";
            // labelCodeSpace
            this.labelCodeSpace.AutoSize = true;
            this.labelCodeSpace.Name = "labelCodeSpace";
            this.labelCodeSpace.TabIndex = 13;
            this.labelCodeSpace.Text = "N/A";
            // label10
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.TabIndex = 14;
            this.label10.Text = "Last Firmware Upgrade:";
            // labelLastFirmwareUpgradeTime
            this.labelLastFirmwareUpgradeTime.AutoSize = true;
            this.labelLastFirmwareUpgradeTime.Name = "labelLastFirmwareUpgradeTime";
            this.labelLastFirmwareUpgradeTime.TabIndex = 15;
            this.labelLastFirmwareUpgradeTime.Text = "N/A";
            // label7
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            this.label7.TabIndex = 16;
            this.label7.Text = "ELS Driver Version:";
            // labelElsDriverVersion
            this.labelElsDriverVersion.AutoSize = true;
            this.labelElsDriverVersion.Name = "labelElsDriverVersion";
            this.labelElsDriverVersion.TabIndex = 17;
            this.labelElsDriverVersion.Text = "N/A";
            // groupBox13
            this.groupBox13.Controls.Add(this.textBoxEquipmentTag);
            this.groupBox13.Controls.Add(this.buttonSetEquipmentTag);
            this.groupBox13.Location = new System.Drawing.Point(8, 276);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(480, 56);
            this.groupBox13.TabIndex = 1;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Equipment Tag";
            // textBoxEquipmentTag
            this.textBoxEquipmentTag.Location = new System.Drawing.Point(12, 22);
            this.textBoxEquipmentTag.MaxLength = 32;
            this.textBoxEquipmentTag.Name = "textBoxEquipmentTag";
            this.textBoxEquipmentTag.Size = new System.Drawing.Size(330, 20);
            this.textBoxEquipmentTag.TabIndex = 0;
            // buttonSetEquipmentTag
            this.buttonSetEquipmentTag.Location = new System.Drawing.Point(356, 18);
            this.buttonSetEquipmentTag.Name = "buttonSetEquipmentTag";
            this.buttonSetEquipmentTag.Size = new System.Drawing.Size(110, 28);
            this.buttonSetEquipmentTag.TabIndex = 1;
            this.buttonSetEquipmentTag.Text = "Set";
            this.buttonSetEquipmentTag.UseVisualStyleBackColor = true;
            this.buttonSetEquipmentTag.Click += new System.EventHandler(this.buttonSetEquipmentTag_Click);
            this.buttonSetEquipmentTag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSetEquipmentTag_MouseDown);
            this.buttonSetEquipmentTag.MouseHover += new System.EventHandler(this.buttonSetEquipmentTag_MouseHover);
            this.buttonSetEquipmentTag.MouseLeave += new System.EventHandler(this.buttonSetEquipmentTag_MouseLeave);
            // tabPageSetSystemInformation
            this.tabPageSetSystemInformation.Controls.Add(this.groupBox16);
            this.tabPageSetSystemInformation.Name = "tabPageSetSystemInformation";
            this.tabPageSetSystemInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetSystemInformation.TabIndex = 1;
            this.tabPageSetSystemInformation.Text = "System Information";
            this.tabPageSetSystemInformation.UseVisualStyleBackColor = true;
            // groupBox16
            this.groupBox16.Controls.Add(this.label56);
            this.groupBox16.Controls.Add(this.TextBoxModelNumber);
            this.groupBox16.Controls.Add(this.btnSetModelNumber);
            this.groupBox16.Controls.Add(this.label57);
            this.groupBox16.Controls.Add(this.TextBoxSerialNumber);
            this.groupBox16.Controls.Add(this.buttonSetSerialNumber);
            this.groupBox16.Location = new System.Drawing.Point(8, 8);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(480, 90);
            this.groupBox16.TabIndex = 0;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "System Information";
            // label56
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(12, 26);
            this.label56.Name = "label56";
            this.label56.TabIndex = 0;
            this.label56.Text = "Model Number:";
            // TextBoxModelNumber
            this.TextBoxModelNumber.Location = new System.Drawing.Point(120, 22);
            this.TextBoxModelNumber.MaxLength = 25;
            this.TextBoxModelNumber.Name = "TextBoxModelNumber";
            this.TextBoxModelNumber.Size = new System.Drawing.Size(220, 20);
            this.TextBoxModelNumber.TabIndex = 1;
            // btnSetModelNumber
            this.btnSetModelNumber.Location = new System.Drawing.Point(356, 18);
            this.btnSetModelNumber.Name = "btnSetModelNumber";
            this.btnSetModelNumber.Size = new System.Drawing.Size(110, 28);
            this.btnSetModelNumber.TabIndex = 2;
            this.btnSetModelNumber.Text = "Set";
            this.btnSetModelNumber.UseVisualStyleBackColor = true;
            this.btnSetModelNumber.Click += new System.EventHandler(this.btnSetSystemNumber_Click);
            this.btnSetModelNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetSystemNumber_MouseDown);
            this.btnSetModelNumber.MouseHover += new System.EventHandler(this.btnSetSystemNumber_MouseHover);
            this.btnSetModelNumber.MouseLeave += new System.EventHandler(this.btnSetSystemNumber_MouseLeave);
            // label57
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(12, 58);
            this.label57.Name = "label57";
            this.label57.TabIndex = 3;
            this.label57.Text = "Serial Number:";
            // TextBoxSerialNumber
            this.TextBoxSerialNumber.Location = new System.Drawing.Point(120, 54);
            this.TextBoxSerialNumber.MaxLength = 25;
            this.TextBoxSerialNumber.Name = "TextBoxSerialNumber";
            this.TextBoxSerialNumber.Size = new System.Drawing.Size(220, 20);
            this.TextBoxSerialNumber.TabIndex = 4;
            // buttonSetSerialNumber
            this.buttonSetSerialNumber.Location = new System.Drawing.Point(356, 50);
            this.buttonSetSerialNumber.Name = "buttonSetSerialNumber";
            this.buttonSetSerialNumber.Size = new System.Drawing.Size(110, 28);
            this.buttonSetSerialNumber.TabIndex = 5;
            this.buttonSetSerialNumber.Text = "Set";
            this.buttonSetSerialNumber.UseVisualStyleBackColor = true;
            this.buttonSetSerialNumber.Click += new System.EventHandler(this.buttonSetSerialNumber_Click);
            this.buttonSetSerialNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSetSerialNumber_MouseDown);
            this.buttonSetSerialNumber.MouseHover += new System.EventHandler(this.buttonSetSerialNumber_MouseHover);
            this.buttonSetSerialNumber.MouseLeave += new System.EventHandler(this.buttonSetSerialNumber_MouseLeave);
            // tabPageDeviceInformation
            this.tabPageDeviceInformation.Controls.Add(this.tableLayoutPanel4);
            this.tabPageDeviceInformation.Name = "tabPageDeviceInformation";
            this.tabPageDeviceInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceInformation.TabIndex = 2;
            this.tabPageDeviceInformation.Text = "Device Information";
            this.tabPageDeviceInformation.UseVisualStyleBackColor = true;
            // tableLayoutPanel4
            this.tableLayoutPanel4.Controls.Add(this.dataGridViewSensorInformation, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.TabIndex = 0;
            // dataGridViewSensorInformation
            this.dataGridViewSensorInformation.AllowUserToAddRows = false;
            this.dataGridViewSensorInformation.AllowUserToDeleteRows = false;
            this.dataGridViewSensorInformation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSensorInformation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSensorInformation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sensorID,
            this.sensorStatus});
            this.dataGridViewSensorInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSensorInformation.Name = "dataGridViewSensorInformation";
            this.dataGridViewSensorInformation.ReadOnly = true;
            this.dataGridViewSensorInformation.TabIndex = 0;
            this.dataGridViewSensorInformation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSensorInformation_CellClick);
            // panel3
            this.panel3.Controls.Add(this.groupBox12);
            this.panel3.Controls.Add(this.buttonDiscoverSensor);
            this.panel3.Controls.Add(this.buttonRefreshSensorStatus);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 1;
            // groupBox12
            this.groupBox12.Controls.Add(this.tableLayoutPanel13);
            this.groupBox12.Location = new System.Drawing.Point(3, 3);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(420, 200);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Sensor Information";
            // tableLayoutPanel13
            this.tableLayoutPanel13.Controls.Add(this.label36, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.labelDeviceInforTotalCell, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.label21, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.labelELSID, 1, 1);
            this.tableLayoutPanel13.Controls.Add(this.label22, 0, 2);
            this.tableLayoutPanel13.Controls.Add(this.labelELSMacAddress, 1, 2);
            this.tableLayoutPanel13.Controls.Add(this.label23, 0, 3);
            this.tableLayoutPanel13.Controls.Add(this.labelELSStatus, 1, 3);
            this.tableLayoutPanel13.Controls.Add(this.label3, 0, 4);
            this.tableLayoutPanel13.Controls.Add(this.labelELSApplicationVersion, 1, 4);
            this.tableLayoutPanel13.Controls.Add(this.label8, 0, 5);
            this.tableLayoutPanel13.Controls.Add(this.labelELSBootloaderVersion, 1, 5);
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 6;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.TabIndex = 0;
            // label36
            this.label36.AutoSize = true;
            this.label36.Name = "label36";
            this.label36.TabIndex = 0;
            this.label36.Text = "Total Sensors:";
            // labelDeviceInforTotalCell
            this.labelDeviceInforTotalCell.AutoSize = true;
            this.labelDeviceInforTotalCell.Name = "labelDeviceInforTotalCell";
            this.labelDeviceInforTotalCell.TabIndex = 1;
            this.labelDeviceInforTotalCell.Text = "N/A";
            // label21
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            this.label21.TabIndex = 2;
            this.label21.Text = "Sensor ID:";
            // labelELSID
            this.labelELSID.AutoSize = true;
            this.labelELSID.Name = "labelELSID";
            this.labelELSID.TabIndex = 3;
            this.labelELSID.Text = "N/A";
            // label22
            this.label22.AutoSize = true;
            this.label22.Name = "label22";
            this.label22.TabIndex = 4;
            this.label22.Text = "MAC Address:";
            // labelELSMacAddress
            this.labelELSMacAddress.AutoSize = true;
            this.labelELSMacAddress.Name = "labelELSMacAddress";
            this.labelELSMacAddress.TabIndex = 5;
            this.labelELSMacAddress.Text = "N/A";
            // label23
            this.label23.AutoSize = true;
            this.label23.Name = "label23";
            this.label23.TabIndex = 6;
            this.label23.Text = "Status:";
            // labelELSStatus
            this.labelELSStatus.AutoSize = true;
            this.labelELSStatus.Name = "labelELSStatus";
            this.labelELSStatus.TabIndex = 7;
            this.labelELSStatus.Text = "N/A";
            // label3
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.TabIndex = 8;
            this.label3.Text = "Application Version:";
            // labelELSApplicationVersion
            this.labelELSApplicationVersion.AutoSize = true;
            this.labelELSApplicationVersion.Name = "labelELSApplicationVersion";
            this.labelELSApplicationVersion.TabIndex = 9;
            this.labelELSApplicationVersion.Text = "N/A";
            // label8
            this.label8.AutoSize = true;
            this.label8.Name = "label8";
            this.label8.TabIndex = 10;
            this.label8.Text = "Bootloader Version:";
            // labelELSBootloaderVersion
            this.labelELSBootloaderVersion.AutoSize = true;
            this.labelELSBootloaderVersion.Name = "labelELSBootloaderVersion";
            this.labelELSBootloaderVersion.TabIndex = 11;
            this.labelELSBootloaderVersion.Text = "N/A";
            // buttonDiscoverSensor
            this.buttonDiscoverSensor.Location = new System.Drawing.Point(3, 212);
            this.buttonDiscoverSensor.Name = "buttonDiscoverSensor";
            this.buttonDiscoverSensor.Size = new System.Drawing.Size(130, 28);
            this.buttonDiscoverSensor.TabIndex = 1;
            this.buttonDiscoverSensor.Text = "Discover Sensors";
            this.buttonDiscoverSensor.UseVisualStyleBackColor = true;
            this.buttonDiscoverSensor.Click += new System.EventHandler(this.buttonDiscoverSensor_Click);
            this.buttonDiscoverSensor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiscoverSensor_MouseDown);
            this.buttonDiscoverSensor.MouseHover += new System.EventHandler(this.buttonDiscoverSensor_MouseHover);
            this.buttonDiscoverSensor.MouseLeave += new System.EventHandler(this.buttonDiscoverSensor_MouseLeave);
            // buttonRefreshSensorStatus
            this.buttonRefreshSensorStatus.Location = new System.Drawing.Point(143, 212);
            this.buttonRefreshSensorStatus.Name = "buttonRefreshSensorStatus";
            this.buttonRefreshSensorStatus.Size = new System.Drawing.Size(130, 28);
            this.buttonRefreshSensorStatus.TabIndex = 2;
            this.buttonRefreshSensorStatus.Text = "Refresh Status";
            this.buttonRefreshSensorStatus.UseVisualStyleBackColor = true;
            this.buttonRefreshSensorStatus.Click += new System.EventHandler(this.buttonRefreshSensorStatus_Click);
            this.buttonRefreshSensorStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshSensorStatus_MouseDown);
            this.buttonRefreshSensorStatus.MouseHover += new System.EventHandler(this.buttonRefreshSensorStatus_MouseHover);
            this.buttonRefreshSensorStatus.MouseLeave += new System.EventHandler(this.buttonRefreshSensorStatus_MouseLeave);
            // tabPageBootLog
            this.tabPageBootLog.Controls.Add(this.dataGridViewBootLog);
            this.tabPageBootLog.Name = "tabPageBootLog";
            this.tabPageBootLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBootLog.TabIndex = 3;
            this.tabPageBootLog.Text = "Boot Log";
            this.tabPageBootLog.UseVisualStyleBackColor = true;
            // dataGridViewBootLog
            this.dataGridViewBootLog.AllowUserToAddRows = false;
            this.dataGridViewBootLog.AllowUserToDeleteRows = false;
            this.dataGridViewBootLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBootLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBootLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBootLogNumber,
            this.ColumnBootLogReason,
            this.ColumnBootLogTime});
            this.dataGridViewBootLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBootLog.Name = "dataGridViewBootLog";
            this.dataGridViewBootLog.ReadOnly = true;
            this.dataGridViewBootLog.TabIndex = 0;
            // tabPageDiag
            this.tabPageDiag.Controls.Add(this.buttonGetAddressAndResetButtonState);
            this.tabPageDiag.Controls.Add(this.buttonDiagLight);
            this.tabPageDiag.Controls.Add(this.buttonDiagSensorLight);
            this.tabPageDiag.Controls.Add(this.buttonDiagRelayApply);
            this.tabPageDiag.Name = "tabPageDiag";
            this.tabPageDiag.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDiag.TabIndex = 4;
            this.tabPageDiag.Text = "Diagnostic";
            this.tabPageDiag.UseVisualStyleBackColor = true;
            // buttonGetAddressAndResetButtonState
            this.buttonGetAddressAndResetButtonState.Location = new System.Drawing.Point(8, 8);
            this.buttonGetAddressAndResetButtonState.Name = "buttonGetAddressAndResetButtonState";
            this.buttonGetAddressAndResetButtonState.Size = new System.Drawing.Size(160, 28);
            this.buttonGetAddressAndResetButtonState.TabIndex = 0;
            this.buttonGetAddressAndResetButtonState.Text = "Get Button State";
            this.buttonGetAddressAndResetButtonState.UseVisualStyleBackColor = true;
            this.buttonGetAddressAndResetButtonState.Click += new System.EventHandler(this.buttonGetAddressAndResetButtonState_Click);
            this.buttonGetAddressAndResetButtonState.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGetAddressAndResetButtonState_MouseDown);
            this.buttonGetAddressAndResetButtonState.MouseHover += new System.EventHandler(this.buttonGetAddressAndResetButtonState_MouseHover);
            this.buttonGetAddressAndResetButtonState.MouseLeave += new System.EventHandler(this.buttonGetAddressAndResetButtonState_MouseLeave);
            // buttonDiagLight
            this.buttonDiagLight.Location = new System.Drawing.Point(8, 44);
            this.buttonDiagLight.Name = "buttonDiagLight";
            this.buttonDiagLight.Size = new System.Drawing.Size(160, 28);
            this.buttonDiagLight.TabIndex = 1;
            this.buttonDiagLight.Text = "ELSi Light";
            this.buttonDiagLight.UseVisualStyleBackColor = true;
            this.buttonDiagLight.Click += new System.EventHandler(this.buttonDiagLight_Click);
            this.buttonDiagLight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagLight_MouseDown);
            this.buttonDiagLight.MouseHover += new System.EventHandler(this.buttonDiagLight_MouseHover);
            this.buttonDiagLight.MouseLeave += new System.EventHandler(this.buttonDiagLight_MouseLeave);
            // buttonDiagSensorLight
            this.buttonDiagSensorLight.Location = new System.Drawing.Point(8, 80);
            this.buttonDiagSensorLight.Name = "buttonDiagSensorLight";
            this.buttonDiagSensorLight.Size = new System.Drawing.Size(160, 28);
            this.buttonDiagSensorLight.TabIndex = 2;
            this.buttonDiagSensorLight.Text = "Sensor Light";
            this.buttonDiagSensorLight.UseVisualStyleBackColor = true;
            this.buttonDiagSensorLight.Click += new System.EventHandler(this.buttonDiagSensorLight_Click);
            this.buttonDiagSensorLight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagSensorLight_MouseDown);
            this.buttonDiagSensorLight.MouseHover += new System.EventHandler(this.buttonDiagSensorLight_MouseHover);
            this.buttonDiagSensorLight.MouseLeave += new System.EventHandler(this.buttonDiagSensorLight_MouseLeave);
            // buttonDiagRelayApply
            this.buttonDiagRelayApply.Location = new System.Drawing.Point(8, 116);
            this.buttonDiagRelayApply.Name = "buttonDiagRelayApply";
            this.buttonDiagRelayApply.Size = new System.Drawing.Size(160, 28);
            this.buttonDiagRelayApply.TabIndex = 3;
            this.buttonDiagRelayApply.Text = "Turn On";
            this.buttonDiagRelayApply.UseVisualStyleBackColor = true;
            this.buttonDiagRelayApply.Click += new System.EventHandler(this.button3_Click);
            this.buttonDiagRelayApply.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagRelayApply_MouseDown);
            this.buttonDiagRelayApply.MouseHover += new System.EventHandler(this.buttonDiagRelayApply_MouseHover);
            this.buttonDiagRelayApply.MouseLeave += new System.EventHandler(this.buttonDiagRelayApply_MouseLeave);
            // tabToolsFirmwareUpload
            this.tabToolsFirmwareUpload.Controls.Add(this.groupBox25);
            this.tabToolsFirmwareUpload.Name = "TabToolsFirmwareUpload";
            this.tabToolsFirmwareUpload.Padding = new System.Windows.Forms.Padding(3);
            this.tabToolsFirmwareUpload.TabIndex = 5;
            this.tabToolsFirmwareUpload.Text = "Firmware Upload";
            this.tabToolsFirmwareUpload.UseVisualStyleBackColor = true;
            // groupBox25
            this.groupBox25.Controls.Add(this.FileNameBox);
            this.groupBox25.Controls.Add(this.FirmwareUpgradeStatusProgressBar);
            this.groupBox25.Controls.Add(this.FirmwareUpgradeStatusLabel);
            this.groupBox25.Location = new System.Drawing.Point(8, 8);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(480, 110);
            this.groupBox25.TabIndex = 0;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Firmware File";
            // FileNameBox
            this.FileNameBox.Location = new System.Drawing.Point(12, 22);
            this.FileNameBox.Name = "FileNameBox";
            this.FileNameBox.Size = new System.Drawing.Size(454, 20);
            this.FileNameBox.TabIndex = 0;
            // FirmwareUpgradeStatusProgressBar
            this.FirmwareUpgradeStatusProgressBar.Location = new System.Drawing.Point(12, 52);
            this.FirmwareUpgradeStatusProgressBar.Name = "FirmwareUpgradeStatusProgressBar";
            this.FirmwareUpgradeStatusProgressBar.Size = new System.Drawing.Size(454, 20);
            this.FirmwareUpgradeStatusProgressBar.TabIndex = 1;
            // FirmwareUpgradeStatusLabel
            this.FirmwareUpgradeStatusLabel.AutoSize = true;
            this.FirmwareUpgradeStatusLabel.Location = new System.Drawing.Point(12, 82);
            this.FirmwareUpgradeStatusLabel.Name = "FirmwareUpgradeStatusLabel";
            this.FirmwareUpgradeStatusLabel.TabIndex = 2;
            // tabPageReport
            this.tabPageReport.Controls.Add(this.groupBox17);
            this.tabPageReport.Controls.Add(this.groupBox34);
            this.tabPageReport.Controls.Add(this.groupBox35);
            this.tabPageReport.Controls.Add(this.groupBox15);
            this.tabPageReport.Controls.Add(this.buttonLoadReport);
            this.tabPageReport.Controls.Add(this.buttonCreateReport);
            this.tabPageReport.AutoScroll = true;
            this.tabPageReport.Name = "tabPageReport";
            this.tabPageReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReport.TabIndex = 5;
            this.tabPageReport.Text = "Report";
            this.tabPageReport.UseVisualStyleBackColor = true;
            // groupBox17
            this.groupBox17.Controls.Add(this.tableLayoutPanel37);
            this.groupBox17.Location = new System.Drawing.Point(8, 8);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(560, 130);
            this.groupBox17.TabIndex = 0;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "General";
            // tableLayoutPanel37
            this.tableLayoutPanel37.Controls.Add(this.label37, 0, 0);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportCustomer, 1, 0);
            this.tableLayoutPanel37.Controls.Add(this.label64, 0, 1);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportLocation, 1, 1);
            this.tableLayoutPanel37.Controls.Add(this.label66, 0, 2);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportBattery, 1, 2);
            this.tableLayoutPanel37.Controls.Add(this.label67, 0, 3);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportString, 1, 3);
            this.tableLayoutPanel37.ColumnCount = 2;
            this.tableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel37.Name = "tableLayoutPanel37";
            this.tableLayoutPanel37.RowCount = 4;
            this.tableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel37.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel37.TabIndex = 0;
            // label37
            this.label37.AutoSize = true;
            this.label37.Name = "label37";
            this.label37.TabIndex = 0;
            this.label37.Text = "Customer:";
            // textBoxReportCustomer
            this.textBoxReportCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportCustomer.Name = "textBoxReportCustomer";
            this.textBoxReportCustomer.TabIndex = 1;
            // label64
            this.label64.AutoSize = true;
            this.label64.Name = "label64";
            this.label64.TabIndex = 2;
            this.label64.Text = "Location:";
            // textBoxReportLocation
            this.textBoxReportLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportLocation.Name = "textBoxReportLocation";
            this.textBoxReportLocation.TabIndex = 3;
            // label66
            this.label66.AutoSize = true;
            this.label66.Name = "label66";
            this.label66.TabIndex = 4;
            this.label66.Text = "Battery:";
            // textBoxReportBattery
            this.textBoxReportBattery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportBattery.Name = "textBoxReportBattery";
            this.textBoxReportBattery.TabIndex = 5;
            // label67
            this.label67.AutoSize = true;
            this.label67.Name = "label67";
            this.label67.TabIndex = 6;
            this.label67.Text = "String:";
            // textBoxReportString
            this.textBoxReportString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportString.Name = "textBoxReportString";
            this.textBoxReportString.TabIndex = 7;
            // groupBox34
            this.groupBox34.Controls.Add(this.tableLayoutPanel38);
            this.groupBox34.Location = new System.Drawing.Point(8, 146);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(560, 156);
            this.groupBox34.TabIndex = 1;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "Equipment Owner";
            // tableLayoutPanel38
            this.tableLayoutPanel38.Controls.Add(this.label68, 0, 0);
            this.tableLayoutPanel38.Controls.Add(this.textBoxReportOwnerCompanyName, 1, 0);
            this.tableLayoutPanel38.Controls.Add(this.label70, 0, 1);
            this.tableLayoutPanel38.Controls.Add(this.textBoxReportSiteContact, 1, 1);
            this.tableLayoutPanel38.Controls.Add(this.label71, 0, 2);
            this.tableLayoutPanel38.Controls.Add(this.textBoxReportOwnerAddress, 1, 2);
            this.tableLayoutPanel38.Controls.Add(this.label75, 0, 3);
            this.tableLayoutPanel38.Controls.Add(this.textBoxReportOwnerPhone, 1, 3);
            this.tableLayoutPanel38.Controls.Add(this.label76, 0, 4);
            this.tableLayoutPanel38.Controls.Add(this.textBoxReportOwnerEmail, 1, 4);
            this.tableLayoutPanel38.ColumnCount = 2;
            this.tableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel38.Name = "tableLayoutPanel38";
            this.tableLayoutPanel38.RowCount = 5;
            this.tableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel38.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel38.TabIndex = 0;
            // label68
            this.label68.AutoSize = true;
            this.label68.Name = "label68";
            this.label68.TabIndex = 0;
            this.label68.Text = "Company Name:";
            // textBoxReportOwnerCompanyName
            this.textBoxReportOwnerCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportOwnerCompanyName.Name = "textBoxReportOwnerCompanyName";
            this.textBoxReportOwnerCompanyName.TabIndex = 1;
            // label70
            this.label70.AutoSize = true;
            this.label70.Name = "label70";
            this.label70.TabIndex = 2;
            this.label70.Text = "Site Contact(s):";
            // textBoxReportSiteContact
            this.textBoxReportSiteContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportSiteContact.Name = "textBoxReportSiteContact";
            this.textBoxReportSiteContact.TabIndex = 3;
            // label71
            this.label71.AutoSize = true;
            this.label71.Name = "label71";
            this.label71.TabIndex = 4;
            this.label71.Text = "Address:";
            // textBoxReportOwnerAddress
            this.textBoxReportOwnerAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportOwnerAddress.Name = "textBoxReportOwnerAddress";
            this.textBoxReportOwnerAddress.TabIndex = 5;
            // label75
            this.label75.AutoSize = true;
            this.label75.Name = "label75";
            this.label75.TabIndex = 6;
            this.label75.Text = "Phone Number:";
            // textBoxReportOwnerPhone
            this.textBoxReportOwnerPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportOwnerPhone.Name = "textBoxReportOwnerPhone";
            this.textBoxReportOwnerPhone.TabIndex = 7;
            // label76
            this.label76.AutoSize = true;
            this.label76.Name = "label76";
            this.label76.TabIndex = 8;
            this.label76.Text = "Email Address:";
            // textBoxReportOwnerEmail
            this.textBoxReportOwnerEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportOwnerEmail.Name = "textBoxReportOwnerEmail";
            this.textBoxReportOwnerEmail.TabIndex = 9;
            // groupBox35
            this.groupBox35.Controls.Add(this.tableLayoutPanel39);
            this.groupBox35.Location = new System.Drawing.Point(8, 310);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(560, 234);
            this.groupBox35.TabIndex = 2;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "Commissioning Agent";
            // tableLayoutPanel39
            this.tableLayoutPanel39.Controls.Add(this.label77, 0, 0);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportTechnicianName, 1, 0);
            this.tableLayoutPanel39.Controls.Add(this.label78, 0, 1);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportAgentCompanyName, 1, 1);
            this.tableLayoutPanel39.Controls.Add(this.label79, 0, 2);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportRef, 1, 2);
            this.tableLayoutPanel39.Controls.Add(this.label80, 0, 3);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportSiteID, 1, 3);
            this.tableLayoutPanel39.Controls.Add(this.label81, 0, 4);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportEquipmentTag, 1, 4);
            this.tableLayoutPanel39.Controls.Add(this.label82, 0, 5);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportAgentAddress, 1, 5);
            this.tableLayoutPanel39.Controls.Add(this.label83, 0, 6);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportAgentPhone, 1, 6);
            this.tableLayoutPanel39.Controls.Add(this.label84, 0, 7);
            this.tableLayoutPanel39.Controls.Add(this.textBoxReportAgentEmail, 1, 7);
            this.tableLayoutPanel39.ColumnCount = 2;
            this.tableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel39.Name = "tableLayoutPanel39";
            this.tableLayoutPanel39.RowCount = 8;
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel39.TabIndex = 0;
            // label77
            this.label77.AutoSize = true;
            this.label77.Name = "label77";
            this.label77.TabIndex = 0;
            this.label77.Text = "Technician(s) name:";
            // textBoxReportTechnicianName
            this.textBoxReportTechnicianName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportTechnicianName.Name = "textBoxReportTechnicianName";
            this.textBoxReportTechnicianName.TabIndex = 1;
            // label78
            this.label78.AutoSize = true;
            this.label78.Name = "label78";
            this.label78.TabIndex = 2;
            this.label78.Text = "Company Name:";
            // textBoxReportAgentCompanyName
            this.textBoxReportAgentCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportAgentCompanyName.Name = "textBoxReportAgentCompanyName";
            this.textBoxReportAgentCompanyName.TabIndex = 3;
            // label79
            this.label79.AutoSize = true;
            this.label79.Name = "label79";
            this.label79.TabIndex = 4;
            this.label79.Text = "Ref/PO/Ticket:";
            // textBoxReportRef
            this.textBoxReportRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportRef.Name = "textBoxReportRef";
            this.textBoxReportRef.TabIndex = 5;
            // label80
            this.label80.AutoSize = true;
            this.label80.Name = "label80";
            this.label80.TabIndex = 6;
            this.label80.Text = "Site ID:";
            // textBoxReportSiteID
            this.textBoxReportSiteID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportSiteID.Name = "textBoxReportSiteID";
            this.textBoxReportSiteID.TabIndex = 7;
            // label81
            this.label81.AutoSize = true;
            this.label81.Name = "label81";
            this.label81.TabIndex = 8;
            this.label81.Text = "Equipment Tag:";
            // textBoxReportEquipmentTag
            this.textBoxReportEquipmentTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportEquipmentTag.Name = "textBoxReportEquipmentTag";
            this.textBoxReportEquipmentTag.TabIndex = 9;
            // label82
            this.label82.AutoSize = true;
            this.label82.Name = "label82";
            this.label82.TabIndex = 10;
            this.label82.Text = "Address:";
            // textBoxReportAgentAddress
            this.textBoxReportAgentAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportAgentAddress.Name = "textBoxReportAgentAddress";
            this.textBoxReportAgentAddress.TabIndex = 11;
            // label83
            this.label83.AutoSize = true;
            this.label83.Name = "label83";
            this.label83.TabIndex = 12;
            this.label83.Text = "Phone Number:";
            // textBoxReportAgentPhone
            this.textBoxReportAgentPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportAgentPhone.Name = "textBoxReportAgentPhone";
            this.textBoxReportAgentPhone.TabIndex = 13;
            // label84
            this.label84.AutoSize = true;
            this.label84.Name = "label84";
            this.label84.TabIndex = 14;
            this.label84.Text = "Email Address:";
            // textBoxReportAgentEmail
            this.textBoxReportAgentEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportAgentEmail.Name = "textBoxReportAgentEmail";
            this.textBoxReportAgentEmail.TabIndex = 15;
            // groupBox15
            this.groupBox15.Controls.Add(this.tableLayoutPanel43);
            this.groupBox15.Location = new System.Drawing.Point(8, 552);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(560, 78);
            this.groupBox15.TabIndex = 3;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Battery";
            // tableLayoutPanel43
            this.tableLayoutPanel43.Controls.Add(this.label85, 0, 0);
            this.tableLayoutPanel43.Controls.Add(this.textBoxReportManufacture, 1, 0);
            this.tableLayoutPanel43.Controls.Add(this.label86, 0, 1);
            this.tableLayoutPanel43.Controls.Add(this.textBoxReportModel, 1, 1);
            this.tableLayoutPanel43.ColumnCount = 2;
            this.tableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel43.Name = "tableLayoutPanel43";
            this.tableLayoutPanel43.RowCount = 2;
            this.tableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel43.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel43.TabIndex = 0;
            // label85
            this.label85.AutoSize = true;
            this.label85.Name = "label85";
            this.label85.TabIndex = 0;
            this.label85.Text = "Manufacturer:";
            // textBoxReportManufacture
            this.textBoxReportManufacture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportManufacture.Name = "textBoxReportManufacture";
            this.textBoxReportManufacture.TabIndex = 1;
            // label86
            this.label86.AutoSize = true;
            this.label86.Name = "label86";
            this.label86.TabIndex = 2;
            this.label86.Text = "Model:";
            // textBoxReportModel
            this.textBoxReportModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxReportModel.Name = "textBoxReportModel";
            this.textBoxReportModel.TabIndex = 3;
            // buttonLoadReport
            this.buttonLoadReport.Location = new System.Drawing.Point(8, 638);
            this.buttonLoadReport.Name = "buttonLoadReport";
            this.buttonLoadReport.Size = new System.Drawing.Size(110, 28);
            this.buttonLoadReport.TabIndex = 4;
            this.buttonLoadReport.Text = "Load Report";
            this.buttonLoadReport.UseVisualStyleBackColor = true;
            this.buttonLoadReport.Click += new System.EventHandler(this.buttonLoadReport_Click);
            // buttonCreateReport
            this.buttonCreateReport.Location = new System.Drawing.Point(126, 638);
            this.buttonCreateReport.Name = "buttonCreateReport";
            this.buttonCreateReport.Size = new System.Drawing.Size(110, 28);
            this.buttonCreateReport.TabIndex = 5;
            this.buttonCreateReport.Text = "Create Report";
            this.buttonCreateReport.UseVisualStyleBackColor = true;
            this.buttonCreateReport.Click += new System.EventHandler(this.buttonCreateReport_Click);
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem,
            this.toolStripMenuItemExport2File,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.fileToolStripMenuItem.Text = "&File";
            // connectionToolStripMenuItem
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.connectionToolStripMenuItem.Text = "&Connect to Monitor";
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.connectionToolStripMenuItem_Click);
            // toolStripMenuItemExport2File
            this.toolStripMenuItemExport2File.Name = "toolStripMenuItemExport2File";
            this.toolStripMenuItemExport2File.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemExport2File.Text = "Export Realtime Data to File";
            this.toolStripMenuItemExport2File.Click += new System.EventHandler(this.toolStripMenuItemExport2File_Click);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // toolStripMenuItemHistoryAlarm
            this.toolStripMenuItemHistoryAlarm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.retrieveHistoryAlarmToolStripMenuItem});
            this.toolStripMenuItemHistoryAlarm.Name = "toolStripMenuItemHistoryAlarm";
            this.toolStripMenuItemHistoryAlarm.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemHistoryAlarm.Text = "History Alarm";
            // retrieveHistoryAlarmToolStripMenuItem
            this.retrieveHistoryAlarmToolStripMenuItem.Name = "retrieveHistoryAlarmToolStripMenuItem";
            this.retrieveHistoryAlarmToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.retrieveHistoryAlarmToolStripMenuItem.Text = "Retrieve History Alarm";
            // firmwareUpgradeToolStripMenuItem
            this.firmwareUpgradeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eLSiToolStripMenuItem,
            this.eLSSensorsToolStripMenuItem});
            this.firmwareUpgradeToolStripMenuItem.Name = "firmwareUpgradeToolStripMenuItem";
            this.firmwareUpgradeToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.firmwareUpgradeToolStripMenuItem.Text = "Firmware Upgrade";
            // eLSiToolStripMenuItem
            this.eLSiToolStripMenuItem.Name = "eLSiToolStripMenuItem";
            this.eLSiToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.eLSiToolStripMenuItem.Text = "ELSi";
            // eLSSensorsToolStripMenuItem
            this.eLSSensorsToolStripMenuItem.Name = "eLSSensorsToolStripMenuItem";
            this.eLSSensorsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.eLSSensorsToolStripMenuItem.Text = "ELS Sensors";
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bRCConfiguratorHelpToolStripMenuItem,
            this.documentsToolStripMenuItem,
            this.productDescriptionGuideToolStripMenuItem,
            this.installationManualToolStripMenuItem,
            this.startupGuideToolStripMenuItem,
            this.calibrationGuideToolStripMenuItem,
            this.calnorixOnlineToolStripMenuItem,
            this.calnorixMoreToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            // bRCConfiguratorHelpToolStripMenuItem
            this.bRCConfiguratorHelpToolStripMenuItem.Name = "bRCConfiguratorHelpToolStripMenuItem";
            this.bRCConfiguratorHelpToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.bRCConfiguratorHelpToolStripMenuItem.Text = "Configurator Help";
            this.bRCConfiguratorHelpToolStripMenuItem.Click += new System.EventHandler(this.bRCConfiguratorHelpToolStripMenuItem_Click);
            // documentsToolStripMenuItem
            this.documentsToolStripMenuItem.Name = "documentsToolStripMenuItem";
            this.documentsToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.documentsToolStripMenuItem.Text = "Documents";
            this.documentsToolStripMenuItem.Click += new System.EventHandler(this.documentsToolStripMenuItem_Click);
            // productDescriptionGuideToolStripMenuItem
            this.productDescriptionGuideToolStripMenuItem.Name = "productDescriptionGuideToolStripMenuItem";
            this.productDescriptionGuideToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.productDescriptionGuideToolStripMenuItem.Text = "Product Description Guide";
            this.productDescriptionGuideToolStripMenuItem.Click += new System.EventHandler(this.productDescriptionGuideToolStripMenuItem_Click);
            // installationManualToolStripMenuItem
            this.installationManualToolStripMenuItem.Name = "installationManualToolStripMenuItem";
            this.installationManualToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.installationManualToolStripMenuItem.Text = "Installation Manual";
            this.installationManualToolStripMenuItem.Click += new System.EventHandler(this.installationManualToolStripMenuItem_Click);
            // startupGuideToolStripMenuItem
            this.startupGuideToolStripMenuItem.Name = "startupGuideToolStripMenuItem";
            this.startupGuideToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.startupGuideToolStripMenuItem.Text = "Getting Started Guide";
            this.startupGuideToolStripMenuItem.Click += new System.EventHandler(this.startupGuideToolStripMenuItem_Click);
            // calibrationGuideToolStripMenuItem
            this.calibrationGuideToolStripMenuItem.Name = "calibrationGuideToolStripMenuItem";
            this.calibrationGuideToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.calibrationGuideToolStripMenuItem.Text = "Calibration Guide";
            this.calibrationGuideToolStripMenuItem.Click += new System.EventHandler(this.calibrationGuideToolStripMenuItem_Click);
            // calnorixOnlineToolStripMenuItem
            this.calnorixOnlineToolStripMenuItem.Name = "calnorixOnlineToolStripMenuItem";
            this.calnorixOnlineToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.calnorixOnlineToolStripMenuItem.Text = "Calnorix Online";
            this.calnorixOnlineToolStripMenuItem.Click += new System.EventHandler(this.calnorixOnlineToolStripMenuItem_Click);
            // calnorixMoreToolStripMenuItem
            this.calnorixMoreToolStripMenuItem.Name = "calnorixMoreToolStripMenuItem";
            this.calnorixMoreToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.calnorixMoreToolStripMenuItem.Text = "More from Calnorix";
            this.calnorixMoreToolStripMenuItem.Click += new System.EventHandler(this.calnorixMoreToolStripMenuItem_Click);
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // toolStripButtonConnect
            this.toolStripButtonConnect.Image = global::TORRALIN.Properties.Resources.Connect1;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(130, 22);
            this.toolStripButtonConnect.Text = "Connect to Monitor";
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // btnHideTree
            this.btnHideTree.Image = global::TORRALIN.Properties.Resources.HideTree;
            this.btnHideTree.Name = "btnHideTree";
            this.btnHideTree.Size = new System.Drawing.Size(80, 22);
            this.btnHideTree.Text = "Hide Tree";
            this.btnHideTree.Click += new System.EventHandler(this.btnHideTree_Click);
            // toolStripStatusIcon
            this.toolStripStatusIcon.Image = global::TORRALIN.Properties.Resources.Disconnect1;
            this.toolStripStatusIcon.Name = "toolStripStatusIcon";
            this.toolStripStatusIcon.Size = new System.Drawing.Size(16, 17);
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(300, 17);
            this.toolStripStatusLabel1.Text = "Offline";
            // toolStripSystemStatus
            this.toolStripSystemStatus.Name = "toolStripSystemStatus";
            this.toolStripSystemStatus.Size = new System.Drawing.Size(200, 17);
            // AlarmNumber
            this.AlarmNumber.HeaderText = "No.";
            this.AlarmNumber.Name = "AlarmNumber";
            this.AlarmNumber.ReadOnly = true;
            // AlarmParameter
            this.AlarmParameter.HeaderText = "Parameter";
            this.AlarmParameter.Name = "AlarmParameter";
            this.AlarmParameter.ReadOnly = true;
            // AlarmCellNumber
            this.AlarmCellNumber.HeaderText = "Cell";
            this.AlarmCellNumber.Name = "AlarmCellNumber";
            this.AlarmCellNumber.ReadOnly = true;
            // AlarmType
            this.AlarmType.HeaderText = "Type";
            this.AlarmType.Name = "AlarmType";
            this.AlarmType.ReadOnly = true;
            // ColumnThreshold
            this.ColumnThreshold.HeaderText = "Threshold";
            this.ColumnThreshold.Name = "ColumnThreshold";
            this.ColumnThreshold.ReadOnly = true;
            // AlarmValue
            this.AlarmValue.HeaderText = "Value";
            this.AlarmValue.Name = "AlarmValue";
            this.AlarmValue.ReadOnly = true;
            // AlarmStartTime
            this.AlarmStartTime.HeaderText = "Start Time";
            this.AlarmStartTime.Name = "AlarmStartTime";
            this.AlarmStartTime.ReadOnly = true;
            // sensorID
            this.sensorID.HeaderText = "Sensor";
            this.sensorID.Name = "sensorID";
            this.sensorID.ReadOnly = true;
            // sensorStatus
            this.sensorStatus.HeaderText = "Status";
            this.sensorStatus.Name = "sensorStatus";
            this.sensorStatus.ReadOnly = true;
            // ColumnBootLogNumber
            this.ColumnBootLogNumber.HeaderText = "No.";
            this.ColumnBootLogNumber.Name = "ColumnBootLogNumber";
            this.ColumnBootLogNumber.ReadOnly = true;
            // ColumnBootLogReason
            this.ColumnBootLogReason.HeaderText = "Reason";
            this.ColumnBootLogReason.Name = "ColumnBootLogReason";
            this.ColumnBootLogReason.ReadOnly = true;
            // ColumnBootLogTime
            this.ColumnBootLogTime.HeaderText = "Time";
            this.ColumnBootLogTime.Name = "ColumnBootLogTime";
            this.ColumnBootLogTime.ReadOnly = true;
            // RealtimeReadingTimer
            this.RealtimeReadingTimer.Interval = 1000;
            this.RealtimeReadingTimer.Tick += new System.EventHandler(this.RealtimeReadingTimer_Tick);
            // USBCommand
            this.USBCommand.Enabled = true;
            this.USBCommand.Interval = 100;
            this.USBCommand.Tick += new System.EventHandler(this.USBCommand_Tick);
            // StatusTimer
            this.StatusTimer.Interval = 1000;
            this.StatusTimer.Tick += new System.EventHandler(this.StatusTimer_Tick);
            // backgroundWorkerFirmwareUpgrade
            this.backgroundWorkerFirmwareUpgrade.WorkerReportsProgress = true;
            this.backgroundWorkerFirmwareUpgrade.WorkerSupportsCancellation = true;
            // helpProvider1
            // openFileDialogReport
            // saveFileDialogReport
            this.saveFileDialogReport.Filter = "PDF Files (*.pdf)|*.pdf";
            // Icon16x16
            this.Icon16x16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.Icon16x16.ImageSize = new System.Drawing.Size(16, 16);
            this.Icon16x16.TransparentColor = System.Drawing.Color.Transparent;
            this.Icon16x16.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.Icon16x16.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.Icon16x16.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.Icon16x16.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.Icon16x16.Images.Add(new System.Drawing.Bitmap(16, 16));
            // Icon24x24
            this.Icon24x24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.Icon24x24.ImageSize = new System.Drawing.Size(24, 24);
            this.Icon24x24.TransparentColor = System.Drawing.Color.Transparent;
            this.Icon24x24.Images.Add(new System.Drawing.Bitmap(24, 24));
            // TabPageButtonImage
            this.TabPageButtonImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.TabPageButtonImage.ImageSize = new System.Drawing.Size(24, 24);
            this.TabPageButtonImage.TransparentColor = System.Drawing.Color.Transparent;
            this.TabPageButtonImage.Images.Add(new System.Drawing.Bitmap(24, 24));
            treeNode1.Name = "NodeRealtime";
            treeNode1.Text = "Realtime Readings";
            treeNode2.Name = "NodeAlarmStatus";
            treeNode2.Text = "Alarm Status";
            treeNode3.Name = "NodeSetup";
            treeNode3.Text = "Setup";
            treeNode4.Name = "NodeDischargeEvent";
            treeNode4.Text = "Discharge Events";
            treeNode5.Name = "NodeTools";
            treeNode5.Text = "Tools";
            treeNode6.Name = "NodeReport";
            treeNode6.Text = "Report";
            treeNode7.Name = "NodeRoot";
            treeNode7.Text = "Battery Monitor";
            treeNode8.Name = "NodeRealtimeELS";
            treeNode8.Text = "Realtime Readings";
            treeNode9.Name = "NodeAlarmStatusELS";
            treeNode9.Text = "Alarm Status";
            treeNode10.Name = "NodeSetupELS";
            treeNode10.Text = "Setup";
            treeNode11.Name = "NodeToolsELS";
            treeNode11.Text = "Tools";
            treeNode12.Name = "NodeReportELS";
            treeNode12.Text = "Report";
            treeNode13.Name = "NodeRootELS";
            treeNode13.Text = "Battery ELSi Module";
            // MainSMBRCForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.MainSplitControl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainSMBRCForm";
            this.Text = "Integrated Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.MainSplitControl.Panel1.ResumeLayout(false);
            this.MainSplitControl.Panel2.ResumeLayout(false);
            this.MainSplitControl.ResumeLayout(false);
            this.TabControlMain.ResumeLayout(false);
            this.tabPageRealtimeData.ResumeLayout(false);
            this.tabPageRealtimeData.PerformLayout();
            this.tabPageAlarm.ResumeLayout(false);
            this.tabPageAlarm.PerformLayout();
            this.tabPageSetup.ResumeLayout(false);
            this.tabPageSetup.PerformLayout();
            this.tabPageTools.ResumeLayout(false);
            this.tabPageTools.PerformLayout();
            this.tabPageReport.ResumeLayout(false);
            this.tabPageReport.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageTemperature.ResumeLayout(false);
            this.tabPageTemperature.PerformLayout();
            this.tabPageLevel.ResumeLayout(false);
            this.tabPageLevel.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanelAlarmStatus.ResumeLayout(false);
            this.tableLayoutPanelAlarmStatus.PerformLayout();
            this.tableLayoutPanelAlarmButtons.ResumeLayout(false);
            this.tableLayoutPanelAlarmButtons.PerformLayout();
            this.TabControlSubSetup.ResumeLayout(false);
            this.TabPageSetupGeneral.ResumeLayout(false);
            this.TabPageSetupGeneral.PerformLayout();
            this.tabPageSetupAlarmThreshold.ResumeLayout(false);
            this.tabPageSetupAlarmThreshold.PerformLayout();
            this.tabPageSystemNames.ResumeLayout(false);
            this.tabPageSystemNames.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tableLayoutPanelAlarmSetup.ResumeLayout(false);
            this.tableLayoutPanelAlarmSetup.PerformLayout();
            this.groupBoxAlarmThreshold.ResumeLayout(false);
            this.groupBoxAlarmThreshold.PerformLayout();
            this.groupBoxLevelLightCounts.ResumeLayout(false);
            this.groupBoxLevelLightCounts.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.TabControlTools.ResumeLayout(false);
            this.TabToolsGeneral.ResumeLayout(false);
            this.TabToolsGeneral.PerformLayout();
            this.tabPageSetSystemInformation.ResumeLayout(false);
            this.tabPageSetSystemInformation.PerformLayout();
            this.tabPageDeviceInformation.ResumeLayout(false);
            this.tabPageDeviceInformation.PerformLayout();
            this.tabPageBootLog.ResumeLayout(false);
            this.tabPageBootLog.PerformLayout();
            this.tabPageDiag.ResumeLayout(false);
            this.tabPageDiag.PerformLayout();
            this.tabToolsFirmwareUpload.ResumeLayout(false);
            this.tabToolsFirmwareUpload.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.tableLayoutPanel37.ResumeLayout(false);
            this.tableLayoutPanel37.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.tableLayoutPanel38.ResumeLayout(false);
            this.tableLayoutPanel38.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.groupBox35.PerformLayout();
            this.tableLayoutPanel39.ResumeLayout(false);
            this.tableLayoutPanel39.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.tableLayoutPanel43.ResumeLayout(false);
            this.tableLayoutPanel43.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBootLog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem productDescriptionGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem installationManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startupGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrationGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calnorixMoreToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPageBootLog;
        private System.Windows.Forms.TabPage tabPageDiag;
        private System.Windows.Forms.DataGridView dataGridViewBootLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogTime;
        private System.Windows.Forms.Button buttonGetAddressAndResetButtonState;
        private System.Windows.Forms.Button buttonDiagLight;
        private System.Windows.Forms.Button buttonDiagSensorLight;
        private System.Windows.Forms.Button buttonDiagRelayApply;
        /// <summary>
        /// Ticks every 1000 ms once it is enabled; the designer, unlike for USBCommand, leaves it
        /// disabled.
        /// </summary>
        private System.Windows.Forms.Timer StatusTimer;
    }
}

/*
 * Builds and tears down the main window: InitializeComponent creates the navigation tree, nested
 * tabs, menus, timers and dialogs and wires their handlers, while Dispose frees the container that
 * owns the timers and image list.
 */
namespace UXCT60
{
    partial class MainSMBRCForm
    {
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched.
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Realtime Data");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Alarm Status");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Setup");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Discharge Events");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Tools");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Reports");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Monitor", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4, treeNode5, treeNode6 });
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Realtime Data");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Alarm Status");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Setup");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Tools");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Reports");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Battery ELSi Module", new System.Windows.Forms.TreeNode[] { treeNode8, treeNode9, treeNode10, treeNode11, treeNode12 });
            this.MainSplitControl = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.TabControlMain = new UXCT60.WizardTabControl();
            this.tabPageRoot = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageRealtimeData = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageTemperature = new System.Windows.Forms.TabPage();
            this.temperatureGraph = new ZedGraph.ZedGraphControl();
            this.tabPageLevel = new System.Windows.Forms.TabPage();
            this.zedGraphControlLevel = new ZedGraph.ZedGraphControl();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelMaxValue = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMinValue = new System.Windows.Forms.Label();
            this.labelAvg = new System.Windows.Forms.Label();
            this.labelAvgValue = new System.Windows.Forms.Label();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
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
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.TabControlSubSetup = new System.Windows.Forms.TabControl();
            this.TabPageSetupGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel41 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSendConfig = new System.Windows.Forms.Button();
            this.buttonFactoryDefault = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButtonLevelTest = new System.Windows.Forms.RadioButton();
            this.radioButtonLevelNormal = new System.Windows.Forms.RadioButton();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.radioButtonTemperatureF = new System.Windows.Forms.RadioButton();
            this.radioButtonTemperatureC = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelRealtime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.InstallDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxRs485Protocol = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxRs485Address = new System.Windows.Forms.TextBox();
            this.tabPageSetupAlarmThreshold = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelAlarmSetup = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRefreshAlarmThreshold = new System.Windows.Forms.Button();
            this.buttonApplyAlarmThreshold = new System.Windows.Forms.Button();
            this.groupBoxLevelLightCounts = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxTopLevelCounts = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxBottomLevelCounts = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxLedCurrent = new System.Windows.Forms.TextBox();
            this.groupBoxAlarmThreshold = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel49 = new System.Windows.Forms.TableLayoutPanel();
            this.alarmThresholdSensorCritical = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdSensorFallingOff = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdHardwareFailure = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdLevel = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdLowCell = new AlarnThreshold.AlarmThreshold();
            this.alarmThresholdHighCell = new AlarnThreshold.AlarmThreshold();
            this.tabPageSystemNames = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSystemNameRefresh = new System.Windows.Forms.Button();
            this.buttonSystemNameApply = new System.Windows.Forms.Button();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxLocationName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxBatteryName = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxString1Name = new System.Windows.Forms.TextBox();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.TabControlTools = new System.Windows.Forms.TabControl();
            this.TabToolsGeneral = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxEquipmentTag = new System.Windows.Forms.TextBox();
            this.buttonSetEquipmentTag = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label28 = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.labelModelNumber = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.labelEquipmentTag = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.LabelRomVersion = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.LabelFlashVersion = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelElsDriverVersion = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LabelPCBRevision = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelCodeSpace = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelLastFirmwareUpgradeTime = new System.Windows.Forms.Label();
            this.tabPageSetSystemInformation = new System.Windows.Forms.TabPage();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.label56 = new System.Windows.Forms.Label();
            this.TextBoxModelNumber = new System.Windows.Forms.TextBox();
            this.btnSetModelNumber = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.TextBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.buttonSetSerialNumber = new System.Windows.Forms.Button();
            this.tabPageDeviceInformation = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dataGridViewSensorInformation = new System.Windows.Forms.DataGridView();
            this.sensorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sensorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.buttonSensorStandalone = new System.Windows.Forms.Button();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDiscoverSensor = new System.Windows.Forms.Button();
            this.buttonRefreshSensorStatus = new System.Windows.Forms.Button();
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
            this.label8 = new System.Windows.Forms.Label();
            this.labelELSApplicationVersion = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelELSBootloaderVersion = new System.Windows.Forms.Label();
            this.tabPageBootLog = new System.Windows.Forms.TabPage();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.dataGridViewBootLog = new System.Windows.Forms.DataGridView();
            this.ColumnBootLogNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBootLogReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBootLogTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel34 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonBootLogRefresh = new System.Windows.Forms.Button();
            this.buttonBootLogClear = new System.Windows.Forms.Button();
            this.tabPageDiag = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTools = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonGetAddressAndResetButtonState = new System.Windows.Forms.Button();
            this.labelDiscoverAlarmButton = new System.Windows.Forms.Label();
            this.labelRemoteAlarmResetButton = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxELSiLight = new System.Windows.Forms.ComboBox();
            this.buttonDiagLight = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxSensorID = new System.Windows.Forms.ComboBox();
            this.buttonDiagSensorLight = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxRelay = new System.Windows.Forms.ComboBox();
            this.buttonDiagRelayApply = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.btnHideTree = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusIcon = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSystemStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExport2File = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHistoryAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.retrieveHistoryAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHistoryAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eLSiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eLSSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.RealtimeReadingTimer = new System.Windows.Forms.Timer(this.components);
            this.USBCommand = new System.Windows.Forms.Timer(this.components);
            this.StatusTimer = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerFirmwareUpgrade = new System.ComponentModel.BackgroundWorker();
            this.Icon16x16 = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.openFileDialogReport = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogReport = new System.Windows.Forms.SaveFileDialog();
            this.MainSplitControl.Panel1.SuspendLayout();
            this.MainSplitControl.Panel2.SuspendLayout();
            this.MainSplitControl.SuspendLayout();
            this.TabControlMain.SuspendLayout();
            this.tabPageRoot.SuspendLayout();
            this.tabPageRealtimeData.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageTemperature.SuspendLayout();
            this.tabPageLevel.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageAlarm.SuspendLayout();
            this.tableLayoutPanelAlarmStatus.SuspendLayout();
            this.tableLayoutPanelAlarmButtons.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.TabControlSubSetup.SuspendLayout();
            this.TabPageSetupGeneral.SuspendLayout();
            this.tableLayoutPanel41.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabPageSetupAlarmThreshold.SuspendLayout();
            this.tableLayoutPanelAlarmSetup.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxLevelLightCounts.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBoxAlarmThreshold.SuspendLayout();
            this.tableLayoutPanel49.SuspendLayout();
            this.tabPageSystemNames.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPageTools.SuspendLayout();
            this.TabControlTools.SuspendLayout();
            this.TabToolsGeneral.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tabPageSetSystemInformation.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.tabPageDeviceInformation.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tabPageBootLog.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.tableLayoutPanel34.SuspendLayout();
            this.tabPageDiag.SuspendLayout();
            this.tableLayoutPanelTools.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.tableLayoutPanel37.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.tableLayoutPanel38.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.tableLayoutPanel39.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tableLayoutPanel43.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBootLog)).BeginInit();
            this.SuspendLayout();
            // MainSplitControl
            this.MainSplitControl.Panel1.Controls.Add(this.treeView1);
            this.MainSplitControl.Panel2.Controls.Add(this.TabControlMain);
            this.MainSplitControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitControl.Name = "MainSplitControl";
            this.MainSplitControl.Size = new System.Drawing.Size(1024, 628);
            this.MainSplitControl.SplitterDistance = 220;
            // treeView1
            treeNode1.Name = "NodeRealtime";
            treeNode1.Text = "Realtime Data";
            treeNode2.Name = "NodeAlarmStatus";
            treeNode2.Text = "Alarm Status";
            treeNode3.Name = "NodeSetup";
            treeNode3.Text = "Setup";
            treeNode4.Name = "NodeDischargeEvent";
            treeNode4.Text = "Discharge Events";
            treeNode5.Name = "NodeTools";
            treeNode5.Text = "Tools";
            treeNode6.Name = "NodeReport";
            treeNode6.Text = "Reports";
            treeNode7.Name = "NodeRoot";
            treeNode7.Text = "Monitor";
            treeNode8.Name = "NodeRealtimeELS";
            treeNode8.Text = "Realtime Data";
            treeNode9.Name = "NodeAlarmStatusELS";
            treeNode9.Text = "Alarm Status";
            treeNode10.Name = "NodeSetupELS";
            treeNode10.Text = "Setup";
            treeNode11.Name = "NodeToolsELS";
            treeNode11.Text = "Tools";
            treeNode12.Name = "NodeReportELS";
            treeNode12.Text = "Reports";
            treeNode13.Name = "NodeRootELS";
            treeNode13.Text = "Battery ELSi Module";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode13, treeNode7 });
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.Icon16x16;
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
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
            // tabPageRoot
            this.tabPageRoot.Controls.Add(this.label3);
            this.tabPageRoot.Name = "tabPageRoot";
            this.tabPageRoot.Text = "ELSi";
            // label3
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Name = "label3";
            this.label3.Text = "Battery ELSi Module";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tabPageRealtimeData
            this.tabPageRealtimeData.Controls.Add(this.tabControl1);
            this.tabPageRealtimeData.Controls.Add(this.groupBox7);
            this.tabPageRealtimeData.Name = "tabPageRealtimeData";
            this.tabPageRealtimeData.Text = "Realtime Data";
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPageTemperature);
            this.tabControl1.Controls.Add(this.tabPageLevel);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // tabPageTemperature
            this.tabPageTemperature.Controls.Add(this.temperatureGraph);
            this.tabPageTemperature.Name = "tabPageTemperature";
            this.tabPageTemperature.Text = "Temperature";
            // temperatureGraph
            this.temperatureGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperatureGraph.Name = "temperatureGraph";
            // tabPageLevel
            this.tabPageLevel.Controls.Add(this.zedGraphControlLevel);
            this.tabPageLevel.Name = "tabPageLevel";
            this.tabPageLevel.Text = "Level";
            // zedGraphControlLevel
            this.zedGraphControlLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlLevel.Name = "zedGraphControlLevel";
            // groupBox7
            this.groupBox7.Controls.Add(this.tableLayoutPanel1);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(600, 50);
            this.groupBox7.Text = "Summary";
            // tableLayoutPanel1
            this.tableLayoutPanel1.Controls.Add(this.labelMax, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMaxValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMin, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMinValue, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAvg, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAvgValue, 5, 0);
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            // labelMax
            this.labelMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMax.AutoSize = true;
            this.labelMax.Name = "labelMax";
            this.labelMax.Text = "Max:";
            // labelMaxValue
            this.labelMaxValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMaxValue.AutoSize = true;
            this.labelMaxValue.Name = "labelMaxValue";
            this.labelMaxValue.Text = "N/A";
            // labelMin
            this.labelMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMin.AutoSize = true;
            this.labelMin.Name = "labelMin";
            this.labelMin.Text = "Min:";
            // labelMinValue
            this.labelMinValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMinValue.AutoSize = true;
            this.labelMinValue.Name = "labelMinValue";
            this.labelMinValue.Text = "N/A";
            // labelAvg
            this.labelAvg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAvg.AutoSize = true;
            this.labelAvg.Name = "labelAvg";
            this.labelAvg.Text = "Avg:";
            // labelAvgValue
            this.labelAvgValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAvgValue.AutoSize = true;
            this.labelAvgValue.Name = "labelAvgValue";
            this.labelAvgValue.Text = "N/A";
            // tabPageAlarm
            this.tabPageAlarm.Controls.Add(this.tableLayoutPanelAlarmStatus);
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.Text = "Alarm Status";
            // tableLayoutPanelAlarmStatus
            this.tableLayoutPanelAlarmStatus.Controls.Add(this.AlarmDataGridView, 0, 0);
            this.tableLayoutPanelAlarmStatus.Controls.Add(this.tableLayoutPanelAlarmButtons, 0, 1);
            this.tableLayoutPanelAlarmStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelAlarmStatus.ColumnCount = 1;
            this.tableLayoutPanelAlarmStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlarmStatus.Name = "tableLayoutPanelAlarmStatus";
            this.tableLayoutPanelAlarmStatus.RowCount = 2;
            // AlarmDataGridView
            this.AlarmDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.AlarmNumber, this.AlarmParameter, this.AlarmCellNumber, this.AlarmType, this.ColumnThreshold, this.AlarmValue, this.AlarmStartTime });
            this.AlarmDataGridView.AllowUserToAddRows = false;
            this.AlarmDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.AlarmDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AlarmDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlarmDataGridView.Name = "AlarmDataGridView";
            this.AlarmDataGridView.ReadOnly = true;
            this.AlarmDataGridView.RowHeadersVisible = false;
            // AlarmNumber
            this.AlarmNumber.HeaderText = "No.";
            // AlarmParameter
            this.AlarmParameter.HeaderText = "Parameter";
            // AlarmCellNumber
            this.AlarmCellNumber.HeaderText = "Cell";
            // AlarmType
            this.AlarmType.HeaderText = "Type";
            // ColumnThreshold
            this.ColumnThreshold.HeaderText = "Threshold";
            // AlarmValue
            this.AlarmValue.HeaderText = "Value";
            // AlarmStartTime
            this.AlarmStartTime.HeaderText = "Start Time";
            // tableLayoutPanelAlarmButtons
            this.tableLayoutPanelAlarmButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelAlarmButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlarmButtons.Controls.Add(this.ButtonGetAlarm, 0, 0);
            this.tableLayoutPanelAlarmButtons.Controls.Add(this.ButtonResetAlarm, 1, 0);
            this.tableLayoutPanelAlarmButtons.AutoSize = true;
            this.tableLayoutPanelAlarmButtons.ColumnCount = 2;
            this.tableLayoutPanelAlarmButtons.Name = "tableLayoutPanelAlarmButtons";
            this.tableLayoutPanelAlarmButtons.RowCount = 1;
            this.tableLayoutPanelAlarmButtons.Size = new System.Drawing.Size(400, 40);
            // ButtonGetAlarm
            this.ButtonGetAlarm.Name = "ButtonGetAlarm";
            this.ButtonGetAlarm.Size = new System.Drawing.Size(130, 28);
            this.ButtonGetAlarm.Text = "Get Alarm";
            this.ButtonGetAlarm.Click += new System.EventHandler(this.ButtonGetAlarm_Click);
            this.ButtonGetAlarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonGetAlarm_MouseDown);
            this.ButtonGetAlarm.MouseHover += new System.EventHandler(this.ButtonGetAlarm_MouseHover);
            this.ButtonGetAlarm.MouseLeave += new System.EventHandler(this.ButtonGetAlarm_MouseLeave);
            // ButtonResetAlarm
            this.ButtonResetAlarm.Name = "ButtonResetAlarm";
            this.ButtonResetAlarm.Size = new System.Drawing.Size(130, 28);
            this.ButtonResetAlarm.Text = "Reset Alarm";
            this.ButtonResetAlarm.Click += new System.EventHandler(this.ButtonResetAlarm_Click);
            this.ButtonResetAlarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonResetAlarm_MouseDown);
            this.ButtonResetAlarm.MouseHover += new System.EventHandler(this.ButtonResetAlarm_MouseHover);
            this.ButtonResetAlarm.MouseLeave += new System.EventHandler(this.ButtonResetAlarm_MouseLeave);
            // tabPageSetup
            this.tabPageSetup.Controls.Add(this.TabControlSubSetup);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Text = "Setup";
            // TabControlSubSetup
            this.TabControlSubSetup.Controls.Add(this.TabPageSetupGeneral);
            this.TabControlSubSetup.Controls.Add(this.tabPageSetupAlarmThreshold);
            this.TabControlSubSetup.Controls.Add(this.tabPageSystemNames);
            this.TabControlSubSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlSubSetup.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControlSubSetup.ItemSize = new System.Drawing.Size(150, 25);
            this.TabControlSubSetup.Name = "TabControlSubSetup";
            this.TabControlSubSetup.SelectedIndex = 0;
            this.TabControlSubSetup.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControlSubSetup.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControlSubSetup_Selected);
            this.TabControlSubSetup.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlSubSetup_DrawItem);
            // TabPageSetupGeneral
            this.TabPageSetupGeneral.Controls.Add(this.tableLayoutPanel41);
            this.TabPageSetupGeneral.Controls.Add(this.groupBox10);
            this.TabPageSetupGeneral.Controls.Add(this.groupBox18);
            this.TabPageSetupGeneral.Controls.Add(this.groupBox4);
            this.TabPageSetupGeneral.Name = "TabPageSetupGeneral";
            this.TabPageSetupGeneral.Text = "General";
            // tableLayoutPanel41
            this.tableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel41.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel41.Controls.Add(this.buttonSendConfig, 0, 0);
            this.tableLayoutPanel41.Controls.Add(this.buttonFactoryDefault, 1, 0);
            this.tableLayoutPanel41.ColumnCount = 2;
            this.tableLayoutPanel41.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel41.Name = "tableLayoutPanel41";
            this.tableLayoutPanel41.RowCount = 1;
            this.tableLayoutPanel41.Size = new System.Drawing.Size(400, 40);
            // buttonSendConfig
            this.buttonSendConfig.Name = "buttonSendConfig";
            this.buttonSendConfig.Size = new System.Drawing.Size(130, 28);
            this.buttonSendConfig.Text = "Apply";
            this.buttonSendConfig.Click += new System.EventHandler(this.buttonSendConfig_Click);
            this.buttonSendConfig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSendConfig_MouseDown);
            this.buttonSendConfig.MouseHover += new System.EventHandler(this.buttonSendConfig_MouseHover);
            this.buttonSendConfig.MouseLeave += new System.EventHandler(this.buttonSendConfig_MouseLeave);
            // buttonFactoryDefault
            this.buttonFactoryDefault.Name = "buttonFactoryDefault";
            this.buttonFactoryDefault.Size = new System.Drawing.Size(130, 28);
            this.buttonFactoryDefault.Text = "Factory Default";
            this.buttonFactoryDefault.Click += new System.EventHandler(this.buttonFactoryDefault_Click);
            this.buttonFactoryDefault.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFactoryDefault_MouseDown);
            this.buttonFactoryDefault.MouseHover += new System.EventHandler(this.buttonFactoryDefault_MouseHover);
            this.buttonFactoryDefault.MouseLeave += new System.EventHandler(this.buttonFactoryDefault_MouseLeave);
            // groupBox10
            this.groupBox10.Controls.Add(this.radioButtonLevelTest);
            this.groupBox10.Controls.Add(this.radioButtonLevelNormal);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(600, 50);
            this.groupBox10.Text = "Level Mode";
            // radioButtonLevelTest
            this.radioButtonLevelTest.AutoSize = true;
            this.radioButtonLevelTest.Location = new System.Drawing.Point(100, 20);
            this.radioButtonLevelTest.Name = "radioButtonLevelTest";
            this.radioButtonLevelTest.Text = "Fixed";
            // radioButtonLevelNormal
            this.radioButtonLevelNormal.AutoSize = true;
            this.radioButtonLevelNormal.Checked = true;
            this.radioButtonLevelNormal.Location = new System.Drawing.Point(20, 20);
            this.radioButtonLevelNormal.Name = "radioButtonLevelNormal";
            this.radioButtonLevelNormal.Text = "Normal";
            // groupBox18
            this.groupBox18.Controls.Add(this.radioButtonTemperatureF);
            this.groupBox18.Controls.Add(this.radioButtonTemperatureC);
            this.groupBox18.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(600, 50);
            this.groupBox18.Text = "Temperature Unit";
            // radioButtonTemperatureF
            this.radioButtonTemperatureF.AutoSize = true;
            this.radioButtonTemperatureF.Location = new System.Drawing.Point(100, 20);
            this.radioButtonTemperatureF.Name = "radioButtonTemperatureF";
            this.radioButtonTemperatureF.Text = "F";
            // radioButtonTemperatureC
            this.radioButtonTemperatureC.AutoSize = true;
            this.radioButtonTemperatureC.Checked = true;
            this.radioButtonTemperatureC.Location = new System.Drawing.Point(20, 20);
            this.radioButtonTemperatureC.Name = "radioButtonTemperatureC";
            this.radioButtonTemperatureC.Text = "C";
            // groupBox4
            this.groupBox4.Controls.Add(this.tableLayoutPanel3);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(600, 140);
            this.groupBox4.Text = "Configuration";
            // tableLayoutPanel3
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.LabelRealtime, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.InstallDatePicker, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxRs485Protocol, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.textBoxRs485Address, 1, 3);
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Realtime Clock:";
            // LabelRealtime
            this.LabelRealtime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LabelRealtime.AutoSize = true;
            this.LabelRealtime.Name = "LabelRealtime";
            this.LabelRealtime.Text = "N/A";
            // label2
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.Text = "Install Date:";
            // InstallDatePicker
            this.InstallDatePicker.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.InstallDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.InstallDatePicker.Name = "InstallDatePicker";
            // label5
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.Text = "RS485 Protocol:";
            // comboBoxRs485Protocol
            this.comboBoxRs485Protocol.Items.AddRange(new object[] { "MODBUS", "BACnet" });
            this.comboBoxRs485Protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRs485Protocol.Name = "comboBoxRs485Protocol";
            this.comboBoxRs485Protocol.Size = new System.Drawing.Size(120, 21);
            // label6
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.Text = "RS485 Address:";
            // textBoxRs485Address
            this.textBoxRs485Address.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxRs485Address.Name = "textBoxRs485Address";
            this.textBoxRs485Address.Text = "1";
            // tabPageSetupAlarmThreshold
            this.tabPageSetupAlarmThreshold.Controls.Add(this.tableLayoutPanelAlarmSetup);
            this.tabPageSetupAlarmThreshold.Name = "tabPageSetupAlarmThreshold";
            this.tabPageSetupAlarmThreshold.Text = "Alarm Threshold";
            // tableLayoutPanelAlarmSetup
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.groupBoxAlarmThreshold, 0, 0);
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.groupBoxLevelLightCounts, 0, 1);
            this.tableLayoutPanelAlarmSetup.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanelAlarmSetup.ColumnCount = 1;
            this.tableLayoutPanelAlarmSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlarmSetup.Name = "tableLayoutPanelAlarmSetup";
            this.tableLayoutPanelAlarmSetup.RowCount = 3;
            // tableLayoutPanel2
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.buttonRefreshAlarmThreshold, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonApplyAlarmThreshold, 1, 0);
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.Size = new System.Drawing.Size(400, 40);
            // buttonRefreshAlarmThreshold
            this.buttonRefreshAlarmThreshold.Name = "buttonRefreshAlarmThreshold";
            this.buttonRefreshAlarmThreshold.Size = new System.Drawing.Size(130, 28);
            this.buttonRefreshAlarmThreshold.Text = "Refresh";
            this.buttonRefreshAlarmThreshold.Click += new System.EventHandler(this.buttonRefreshAlarmThreshold_Click);
            this.buttonRefreshAlarmThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshAlarmThreshold_MouseDown);
            this.buttonRefreshAlarmThreshold.MouseHover += new System.EventHandler(this.buttonRefreshAlarmThreshold_MouseHover);
            this.buttonRefreshAlarmThreshold.MouseLeave += new System.EventHandler(this.buttonRefreshAlarmThreshold_MouseLeave);
            // buttonApplyAlarmThreshold
            this.buttonApplyAlarmThreshold.Name = "buttonApplyAlarmThreshold";
            this.buttonApplyAlarmThreshold.Size = new System.Drawing.Size(130, 28);
            this.buttonApplyAlarmThreshold.Text = "Apply";
            this.buttonApplyAlarmThreshold.Click += new System.EventHandler(this.buttonApplyAlarmThreshold_Click);
            this.buttonApplyAlarmThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonApplyAlarmThreshold_MouseDown);
            this.buttonApplyAlarmThreshold.MouseHover += new System.EventHandler(this.buttonApplyAlarmThreshold_MouseHover);
            this.buttonApplyAlarmThreshold.MouseLeave += new System.EventHandler(this.buttonApplyAlarmThreshold_MouseLeave);
            // groupBoxLevelLightCounts
            this.groupBoxLevelLightCounts.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxLevelLightCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLevelLightCounts.Name = "groupBoxLevelLightCounts";
            this.groupBoxLevelLightCounts.Size = new System.Drawing.Size(600, 110);
            this.groupBoxLevelLightCounts.Text = "Level Light Counts";
            // tableLayoutPanel5
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxTopLevelCounts, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label15, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.textBoxBottomLevelCounts, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.textBoxLedCurrent, 1, 2);
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            // label14
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            this.label14.Text = "Top Level Counts:";
            // textBoxTopLevelCounts
            this.textBoxTopLevelCounts.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxTopLevelCounts.Name = "textBoxTopLevelCounts";
            this.textBoxTopLevelCounts.Text = "0";
            // label15
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Name = "label15";
            this.label15.Text = "Bottom Level Counts:";
            // textBoxBottomLevelCounts
            this.textBoxBottomLevelCounts.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxBottomLevelCounts.Name = "textBoxBottomLevelCounts";
            this.textBoxBottomLevelCounts.Text = "0";
            // label16
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Name = "label16";
            this.label16.Text = "LED Current:";
            // textBoxLedCurrent
            this.textBoxLedCurrent.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLedCurrent.Name = "textBoxLedCurrent";
            this.textBoxLedCurrent.Text = "0";
            // groupBoxAlarmThreshold
            this.groupBoxAlarmThreshold.Controls.Add(this.tableLayoutPanel49);
            this.groupBoxAlarmThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAlarmThreshold.Name = "groupBoxAlarmThreshold";
            this.groupBoxAlarmThreshold.Size = new System.Drawing.Size(600, 230);
            this.groupBoxAlarmThreshold.Text = "Alarm Thresholds";
            // tableLayoutPanel49
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdSensorCritical, 0, 5);
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdSensorFallingOff, 0, 4);
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdHardwareFailure, 0, 3);
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdLevel, 0, 2);
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdLowCell, 0, 1);
            this.tableLayoutPanel49.Controls.Add(this.alarmThresholdHighCell, 0, 0);
            this.tableLayoutPanel49.ColumnCount = 1;
            this.tableLayoutPanel49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel49.Name = "tableLayoutPanel49";
            this.tableLayoutPanel49.RowCount = 6;
            // alarmThresholdSensorCritical
            this.alarmThresholdSensorCritical.Name = "alarmThresholdSensorCritical";
            this.alarmThresholdSensorCritical.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdSensorCritical.alarmDecimal = ((byte)(1));
            this.alarmThresholdSensorCritical.alarmTitle = "Sensor Critical";
            this.alarmThresholdSensorCritical.alwaysEnable = true;
            this.alarmThresholdSensorCritical.maxValue = 65535F;
            this.alarmThresholdSensorCritical.useAlarmContact = false;
            this.alarmThresholdSensorCritical.useIndividualThreshold = false;
            this.alarmThresholdSensorCritical.useThreshold = false;
            // alarmThresholdSensorFallingOff
            this.alarmThresholdSensorFallingOff.Name = "alarmThresholdSensorFallingOff";
            this.alarmThresholdSensorFallingOff.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdSensorFallingOff.alarmDecimal = ((byte)(1));
            this.alarmThresholdSensorFallingOff.alarmTitle = "Sensor Falling Off";
            this.alarmThresholdSensorFallingOff.alwaysEnable = true;
            this.alarmThresholdSensorFallingOff.maxValue = 65535F;
            this.alarmThresholdSensorFallingOff.useAlarmContact = false;
            this.alarmThresholdSensorFallingOff.useIndividualThreshold = false;
            this.alarmThresholdSensorFallingOff.useThreshold = false;
            // alarmThresholdHardwareFailure
            this.alarmThresholdHardwareFailure.Name = "alarmThresholdHardwareFailure";
            this.alarmThresholdHardwareFailure.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdHardwareFailure.alarmDecimal = ((byte)(1));
            this.alarmThresholdHardwareFailure.alarmTitle = "Hardware Failure";
            this.alarmThresholdHardwareFailure.alwaysEnable = true;
            this.alarmThresholdHardwareFailure.maxValue = 65535F;
            this.alarmThresholdHardwareFailure.useAlarmContact = false;
            this.alarmThresholdHardwareFailure.useIndividualThreshold = false;
            this.alarmThresholdHardwareFailure.useThreshold = false;
            // alarmThresholdLevel
            this.alarmThresholdLevel.Name = "alarmThresholdLevel";
            this.alarmThresholdLevel.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdLevel.alarmDecimal = ((byte)(1));
            this.alarmThresholdLevel.alarmTitle = "Low Level";
            this.alarmThresholdLevel.maxValue = 65535F;
            this.alarmThresholdLevel.useAlarmContact = false;
            this.alarmThresholdLevel.useIndividualThreshold = false;
            this.alarmThresholdLevel.useThreshold = false;
            // alarmThresholdLowCell
            this.alarmThresholdLowCell.Name = "alarmThresholdLowCell";
            this.alarmThresholdLowCell.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdLowCell.alarmDecimal = ((byte)(1));
            this.alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (C)";
            this.alarmThresholdLowCell.maxValue = 65535F;
            this.alarmThresholdLowCell.useAlarmContact = false;
            this.alarmThresholdLowCell.useIndividualThreshold = false;
            this.alarmThresholdLowCell.useThreshold = true;
            // alarmThresholdHighCell
            this.alarmThresholdHighCell.Name = "alarmThresholdHighCell";
            this.alarmThresholdHighCell.Size = new System.Drawing.Size(425, 31);
            this.alarmThresholdHighCell.alarmDecimal = ((byte)(1));
            this.alarmThresholdHighCell.alarmTitle = "High Cell Temperature (C)";
            this.alarmThresholdHighCell.maxValue = 65535F;
            this.alarmThresholdHighCell.useAlarmContact = false;
            this.alarmThresholdHighCell.useIndividualThreshold = false;
            this.alarmThresholdHighCell.useThreshold = true;
            // tabPageSystemNames
            this.tabPageSystemNames.Controls.Add(this.tableLayoutPanel8);
            this.tabPageSystemNames.Controls.Add(this.groupBox11);
            this.tabPageSystemNames.Name = "tabPageSystemNames";
            this.tabPageSystemNames.Text = "System Names";
            // tableLayoutPanel8
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.buttonSystemNameRefresh, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.buttonSystemNameApply, 1, 0);
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.Size = new System.Drawing.Size(400, 40);
            // buttonSystemNameRefresh
            this.buttonSystemNameRefresh.Name = "buttonSystemNameRefresh";
            this.buttonSystemNameRefresh.Size = new System.Drawing.Size(130, 28);
            this.buttonSystemNameRefresh.Text = "Refresh";
            this.buttonSystemNameRefresh.Click += new System.EventHandler(this.buttonSystemNameRefresh_Click);
            // buttonSystemNameApply
            this.buttonSystemNameApply.Name = "buttonSystemNameApply";
            this.buttonSystemNameApply.Size = new System.Drawing.Size(130, 28);
            this.buttonSystemNameApply.Text = "Apply";
            this.buttonSystemNameApply.Click += new System.EventHandler(this.buttonSystemNameApply_Click);
            // groupBox11
            this.groupBox11.Controls.Add(this.tableLayoutPanel9);
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(600, 110);
            this.groupBox11.Text = "System Names";
            // tableLayoutPanel9
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.textBoxLocationName, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.label13, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.textBoxBatteryName, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.textBoxString1Name, 1, 2);
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 3;
            // label12
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.Text = "Location Name:";
            // textBoxLocationName
            this.textBoxLocationName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLocationName.MaxLength = 20;
            this.textBoxLocationName.Name = "textBoxLocationName";
            // label13
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            this.label13.Text = "Battery Name:";
            // textBoxBatteryName
            this.textBoxBatteryName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxBatteryName.MaxLength = 42;
            this.textBoxBatteryName.Name = "textBoxBatteryName";
            // label24
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            this.label24.Text = "String Name:";
            // textBoxString1Name
            this.textBoxString1Name.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxString1Name.Enabled = false;
            this.textBoxString1Name.MaxLength = 42;
            this.textBoxString1Name.Name = "textBoxString1Name";
            // tabPageTools
            this.tabPageTools.Controls.Add(this.TabControlTools);
            this.tabPageTools.Name = "tabPageTools";
            this.tabPageTools.Text = "Tools";
            // TabControlTools
            this.TabControlTools.Controls.Add(this.TabToolsGeneral);
            this.TabControlTools.Controls.Add(this.tabPageSetSystemInformation);
            this.TabControlTools.Controls.Add(this.tabPageDeviceInformation);
            this.TabControlTools.Controls.Add(this.tabPageBootLog);
            this.TabControlTools.Controls.Add(this.tabPageDiag);
            this.TabControlTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlTools.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControlTools.ItemSize = new System.Drawing.Size(150, 25);
            this.TabControlTools.Name = "TabControlTools";
            this.TabControlTools.SelectedIndex = 0;
            this.TabControlTools.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControlTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlTools_DrawItem);
            this.TabControlTools.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // TabToolsGeneral
            this.TabToolsGeneral.Controls.Add(this.groupBox13);
            this.TabToolsGeneral.Controls.Add(this.groupBox1);
            this.TabToolsGeneral.Name = "TabToolsGeneral";
            this.TabToolsGeneral.Text = "General";
            // groupBox13
            this.groupBox13.Controls.Add(this.tableLayoutPanel18);
            this.groupBox13.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(600, 60);
            this.groupBox13.Text = "Equipment Tag";
            // tableLayoutPanel18
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.Controls.Add(this.textBoxEquipmentTag, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.buttonSetEquipmentTag, 1, 0);
            this.tableLayoutPanel18.AutoSize = true;
            this.tableLayoutPanel18.ColumnCount = 2;
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            // textBoxEquipmentTag
            this.textBoxEquipmentTag.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxEquipmentTag.MaxLength = 32;
            this.textBoxEquipmentTag.Name = "textBoxEquipmentTag";
            // buttonSetEquipmentTag
            this.buttonSetEquipmentTag.Name = "buttonSetEquipmentTag";
            this.buttonSetEquipmentTag.Size = new System.Drawing.Size(130, 28);
            this.buttonSetEquipmentTag.Text = "Set";
            this.buttonSetEquipmentTag.Click += new System.EventHandler(this.buttonSetEquipmentTag_Click);
            this.buttonSetEquipmentTag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSetEquipmentTag_MouseDown);
            this.buttonSetEquipmentTag.MouseHover += new System.EventHandler(this.buttonSetEquipmentTag_MouseHover);
            this.buttonSetEquipmentTag.MouseLeave += new System.EventHandler(this.buttonSetEquipmentTag_MouseLeave);
            // groupBox1
            this.groupBox1.Controls.Add(this.tableLayoutPanel10);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 270);
            this.groupBox1.Text = "ELSi Information";
            // tableLayoutPanel10
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.label28, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelSerialNumber, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.label30, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.labelModelNumber, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.label32, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelEquipmentTag, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.label33, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.LabelRomVersion, 1, 3);
            this.tableLayoutPanel10.Controls.Add(this.label31, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.LabelFlashVersion, 1, 4);
            this.tableLayoutPanel10.Controls.Add(this.label7, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.labelElsDriverVersion, 1, 5);
            this.tableLayoutPanel10.Controls.Add(this.label4, 0, 6);
            this.tableLayoutPanel10.Controls.Add(this.LabelPCBRevision, 1, 6);
            this.tableLayoutPanel10.Controls.Add(this.label10, 0, 7);
            this.tableLayoutPanel10.Controls.Add(this.labelCodeSpace, 1, 7);
            this.tableLayoutPanel10.Controls.Add(this.label9, 0, 8);
            this.tableLayoutPanel10.Controls.Add(this.labelLastFirmwareUpgradeTime, 1, 8);
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 9;
            // label28
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            this.label28.Text = "Serial Number:";
            // labelSerialNumber
            this.labelSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Text = "N/A";
            // label30
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.AutoSize = true;
            this.label30.Name = "label30";
            this.label30.Text = "Model Number:";
            // labelModelNumber
            this.labelModelNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelModelNumber.AutoSize = true;
            this.labelModelNumber.Name = "labelModelNumber";
            this.labelModelNumber.Text = "N/A";
            // label32
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.Name = "label32";
            this.label32.Text = "Equipment Tag:";
            // labelEquipmentTag
            this.labelEquipmentTag.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEquipmentTag.AutoSize = true;
            this.labelEquipmentTag.Name = "labelEquipmentTag";
            this.labelEquipmentTag.Text = "N/A";
            // label33
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.AutoSize = true;
            this.label33.Name = "label33";
            this.label33.Text = "ROM Version:";
            // LabelRomVersion
            this.LabelRomVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LabelRomVersion.AutoSize = true;
            this.LabelRomVersion.Name = "LabelRomVersion";
            this.LabelRomVersion.Text = "N/A";
            // label31
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label31.AutoSize = true;
            this.label31.Name = "label31";
            this.label31.Text = "Flash Version:";
            // LabelFlashVersion
            this.LabelFlashVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LabelFlashVersion.AutoSize = true;
            this.LabelFlashVersion.Name = "LabelFlashVersion";
            this.LabelFlashVersion.Text = "N/A";
            // label7
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            this.label7.Text = "ELS Driver Version:";
            // labelElsDriverVersion
            this.labelElsDriverVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelElsDriverVersion.AutoSize = true;
            this.labelElsDriverVersion.Name = "labelElsDriverVersion";
            this.labelElsDriverVersion.Text = "N/A";
            // label4
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "PCB Revision:";
            // LabelPCBRevision
            this.LabelPCBRevision.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LabelPCBRevision.AutoSize = true;
            this.LabelPCBRevision.Name = "LabelPCBRevision";
            this.LabelPCBRevision.Text = "N/A";
            // label10
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.Text = "Code Space:";
            // labelCodeSpace
            this.labelCodeSpace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCodeSpace.AutoSize = true;
            this.labelCodeSpace.Name = "labelCodeSpace";
            this.labelCodeSpace.Text = "N/A";
            // label9
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Name = "label9";
            this.label9.Text = "Last Firmware Upgrade:";
            // labelLastFirmwareUpgradeTime
            this.labelLastFirmwareUpgradeTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLastFirmwareUpgradeTime.AutoSize = true;
            this.labelLastFirmwareUpgradeTime.Name = "labelLastFirmwareUpgradeTime";
            this.labelLastFirmwareUpgradeTime.Text = "N/A";
            // tabPageSetSystemInformation
            this.tabPageSetSystemInformation.Controls.Add(this.groupBox16);
            this.tabPageSetSystemInformation.Name = "tabPageSetSystemInformation";
            this.tabPageSetSystemInformation.Text = "Set System Information";
            // groupBox16
            this.groupBox16.Controls.Add(this.tableLayoutPanel19);
            this.groupBox16.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(600, 100);
            this.groupBox16.Text = "System Information";
            // tableLayoutPanel19
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.Controls.Add(this.label56, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.TextBoxModelNumber, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.btnSetModelNumber, 2, 0);
            this.tableLayoutPanel19.Controls.Add(this.label57, 0, 1);
            this.tableLayoutPanel19.Controls.Add(this.TextBoxSerialNumber, 1, 1);
            this.tableLayoutPanel19.Controls.Add(this.buttonSetSerialNumber, 2, 1);
            this.tableLayoutPanel19.AutoSize = true;
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 2;
            // label56
            this.label56.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label56.AutoSize = true;
            this.label56.Name = "label56";
            this.label56.Text = "Model Number:";
            // TextBoxModelNumber
            this.TextBoxModelNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TextBoxModelNumber.MaxLength = 25;
            this.TextBoxModelNumber.Name = "TextBoxModelNumber";
            // btnSetModelNumber
            this.btnSetModelNumber.Name = "btnSetModelNumber";
            this.btnSetModelNumber.Size = new System.Drawing.Size(130, 28);
            this.btnSetModelNumber.Text = "Set";
            this.btnSetModelNumber.Click += new System.EventHandler(this.btnSetSystemNumber_Click);
            this.btnSetModelNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetSystemNumber_MouseDown);
            this.btnSetModelNumber.MouseHover += new System.EventHandler(this.btnSetSystemNumber_MouseHover);
            this.btnSetModelNumber.MouseLeave += new System.EventHandler(this.btnSetSystemNumber_MouseLeave);
            // label57
            this.label57.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label57.AutoSize = true;
            this.label57.Name = "label57";
            this.label57.Text = "Serial Number:";
            // TextBoxSerialNumber
            this.TextBoxSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TextBoxSerialNumber.MaxLength = 25;
            this.TextBoxSerialNumber.Name = "TextBoxSerialNumber";
            // buttonSetSerialNumber
            this.buttonSetSerialNumber.Name = "buttonSetSerialNumber";
            this.buttonSetSerialNumber.Size = new System.Drawing.Size(130, 28);
            this.buttonSetSerialNumber.Text = "Set";
            this.buttonSetSerialNumber.Click += new System.EventHandler(this.buttonSetSerialNumber_Click);
            this.buttonSetSerialNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonSetSerialNumber_MouseDown);
            this.buttonSetSerialNumber.MouseHover += new System.EventHandler(this.buttonSetSerialNumber_MouseHover);
            this.buttonSetSerialNumber.MouseLeave += new System.EventHandler(this.buttonSetSerialNumber_MouseLeave);
            // tabPageDeviceInformation
            this.tabPageDeviceInformation.Controls.Add(this.groupBox9);
            this.tabPageDeviceInformation.Controls.Add(this.panel4);
            this.tabPageDeviceInformation.Name = "tabPageDeviceInformation";
            this.tabPageDeviceInformation.Text = "Device Information";
            // groupBox9
            this.groupBox9.Controls.Add(this.dataGridViewSensorInformation);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Text = "Sensors";
            // dataGridViewSensorInformation
            this.dataGridViewSensorInformation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.sensorID, this.sensorStatus });
            this.dataGridViewSensorInformation.AllowUserToAddRows = false;
            this.dataGridViewSensorInformation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSensorInformation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSensorInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSensorInformation.Name = "dataGridViewSensorInformation";
            this.dataGridViewSensorInformation.ReadOnly = true;
            this.dataGridViewSensorInformation.RowHeadersVisible = false;
            this.dataGridViewSensorInformation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSensorInformation_CellClick);
            // sensorID
            this.sensorID.HeaderText = "Sensor";
            // sensorStatus
            this.sensorStatus.HeaderText = "Status";
            // panel4
            this.panel4.Controls.Add(this.groupBox14);
            this.panel4.Controls.Add(this.tableLayoutPanel7);
            this.panel4.Controls.Add(this.groupBox12);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(330, 300);
            // groupBox14
            this.groupBox14.Controls.Add(this.buttonSensorStandalone);
            this.groupBox14.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(600, 60);
            this.groupBox14.Text = "Sensor Standalone";
            // buttonSensorStandalone
            this.buttonSensorStandalone.Location = new System.Drawing.Point(10, 20);
            this.buttonSensorStandalone.Name = "buttonSensorStandalone";
            this.buttonSensorStandalone.Size = new System.Drawing.Size(130, 28);
            this.buttonSensorStandalone.Text = "Sensor Standalone";
            this.buttonSensorStandalone.Click += new System.EventHandler(this.buttonSensorStandalone_Click);
            // tableLayoutPanel7
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.buttonDiscoverSensor, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.buttonRefreshSensorStatus, 1, 0);
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.Size = new System.Drawing.Size(400, 40);
            // buttonDiscoverSensor
            this.buttonDiscoverSensor.Name = "buttonDiscoverSensor";
            this.buttonDiscoverSensor.Size = new System.Drawing.Size(130, 28);
            this.buttonDiscoverSensor.Text = "Discover Sensors";
            this.buttonDiscoverSensor.Click += new System.EventHandler(this.buttonDiscoverSensor_Click);
            this.buttonDiscoverSensor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiscoverSensor_MouseDown);
            this.buttonDiscoverSensor.MouseHover += new System.EventHandler(this.buttonDiscoverSensor_MouseHover);
            this.buttonDiscoverSensor.MouseLeave += new System.EventHandler(this.buttonDiscoverSensor_MouseLeave);
            // buttonRefreshSensorStatus
            this.buttonRefreshSensorStatus.Name = "buttonRefreshSensorStatus";
            this.buttonRefreshSensorStatus.Size = new System.Drawing.Size(130, 28);
            this.buttonRefreshSensorStatus.Text = "Refresh";
            this.buttonRefreshSensorStatus.Click += new System.EventHandler(this.buttonRefreshSensorStatus_Click);
            this.buttonRefreshSensorStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshSensorStatus_MouseDown);
            this.buttonRefreshSensorStatus.MouseHover += new System.EventHandler(this.buttonRefreshSensorStatus_MouseHover);
            this.buttonRefreshSensorStatus.MouseLeave += new System.EventHandler(this.buttonRefreshSensorStatus_MouseLeave);
            // groupBox12
            this.groupBox12.Controls.Add(this.tableLayoutPanel13);
            this.groupBox12.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(600, 200);
            this.groupBox12.Text = "Sensor Details";
            // tableLayoutPanel13
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.label36, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.labelDeviceInforTotalCell, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.label21, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.labelELSID, 1, 1);
            this.tableLayoutPanel13.Controls.Add(this.label22, 0, 2);
            this.tableLayoutPanel13.Controls.Add(this.labelELSMacAddress, 1, 2);
            this.tableLayoutPanel13.Controls.Add(this.label23, 0, 3);
            this.tableLayoutPanel13.Controls.Add(this.labelELSStatus, 1, 3);
            this.tableLayoutPanel13.Controls.Add(this.label8, 0, 4);
            this.tableLayoutPanel13.Controls.Add(this.labelELSApplicationVersion, 1, 4);
            this.tableLayoutPanel13.Controls.Add(this.label11, 0, 5);
            this.tableLayoutPanel13.Controls.Add(this.labelELSBootloaderVersion, 1, 5);
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 6;
            // label36
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.AutoSize = true;
            this.label36.Name = "label36";
            this.label36.Text = "Total Sensors:";
            // labelDeviceInforTotalCell
            this.labelDeviceInforTotalCell.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceInforTotalCell.AutoSize = true;
            this.labelDeviceInforTotalCell.Name = "labelDeviceInforTotalCell";
            this.labelDeviceInforTotalCell.Text = "N/A";
            // label21
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            this.label21.Text = "Sensor ID:";
            // labelELSID
            this.labelELSID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelELSID.AutoSize = true;
            this.labelELSID.Name = "labelELSID";
            this.labelELSID.Text = "N/A";
            // label22
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Name = "label22";
            this.label22.Text = "Address:";
            // labelELSMacAddress
            this.labelELSMacAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelELSMacAddress.AutoSize = true;
            this.labelELSMacAddress.Name = "labelELSMacAddress";
            this.labelELSMacAddress.Text = "N/A";
            // label23
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.Name = "label23";
            this.label23.Text = "Status:";
            // labelELSStatus
            this.labelELSStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelELSStatus.AutoSize = true;
            this.labelELSStatus.Name = "labelELSStatus";
            this.labelELSStatus.Text = "N/A";
            // label8
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Name = "label8";
            this.label8.Text = "Application Version:";
            // labelELSApplicationVersion
            this.labelELSApplicationVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelELSApplicationVersion.AutoSize = true;
            this.labelELSApplicationVersion.Name = "labelELSApplicationVersion";
            this.labelELSApplicationVersion.Text = "N/A";
            // label11
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            this.label11.Text = "Bootloader Version:";
            // labelELSBootloaderVersion
            this.labelELSBootloaderVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelELSBootloaderVersion.AutoSize = true;
            this.labelELSBootloaderVersion.Name = "labelELSBootloaderVersion";
            this.labelELSBootloaderVersion.Text = "N/A";
            // tabPageBootLog
            this.tabPageBootLog.Controls.Add(this.groupBox19);
            this.tabPageBootLog.Controls.Add(this.tableLayoutPanel34);
            this.tabPageBootLog.Name = "tabPageBootLog";
            this.tabPageBootLog.Text = "Boot Log";
            // groupBox19
            this.groupBox19.Controls.Add(this.dataGridViewBootLog);
            this.groupBox19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Text = "Boot Log";
            // dataGridViewBootLog
            this.dataGridViewBootLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.ColumnBootLogNumber, this.ColumnBootLogReason, this.ColumnBootLogTime });
            this.dataGridViewBootLog.AllowUserToAddRows = false;
            this.dataGridViewBootLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBootLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBootLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBootLog.Name = "dataGridViewBootLog";
            this.dataGridViewBootLog.ReadOnly = true;
            this.dataGridViewBootLog.RowHeadersVisible = false;
            // ColumnBootLogNumber
            this.ColumnBootLogNumber.HeaderText = "No.";
            // ColumnBootLogReason
            this.ColumnBootLogReason.HeaderText = "Reason";
            // ColumnBootLogTime
            this.ColumnBootLogTime.HeaderText = "Time";
            // tableLayoutPanel34
            this.tableLayoutPanel34.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel34.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel34.Controls.Add(this.buttonBootLogRefresh, 0, 0);
            this.tableLayoutPanel34.Controls.Add(this.buttonBootLogClear, 1, 0);
            this.tableLayoutPanel34.ColumnCount = 2;
            this.tableLayoutPanel34.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel34.Name = "tableLayoutPanel34";
            this.tableLayoutPanel34.RowCount = 1;
            this.tableLayoutPanel34.Size = new System.Drawing.Size(400, 40);
            // buttonBootLogRefresh
            this.buttonBootLogRefresh.Name = "buttonBootLogRefresh";
            this.buttonBootLogRefresh.Size = new System.Drawing.Size(130, 28);
            this.buttonBootLogRefresh.Text = "Refresh";
            this.buttonBootLogRefresh.Click += new System.EventHandler(this.buttonBootLogRefresh_Click);
            // buttonBootLogClear
            this.buttonBootLogClear.Name = "buttonBootLogClear";
            this.buttonBootLogClear.Size = new System.Drawing.Size(130, 28);
            this.buttonBootLogClear.Text = "Clear";
            this.buttonBootLogClear.Click += new System.EventHandler(this.buttonBootLogClear_Click);
            // tabPageDiag
            this.tabPageDiag.Controls.Add(this.tableLayoutPanelTools);
            this.tabPageDiag.Name = "tabPageDiag";
            this.tabPageDiag.Text = "Diagnostic";
            // tableLayoutPanelTools
            this.tableLayoutPanelTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTools.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanelTools.Controls.Add(this.groupBox5, 1, 0);
            this.tableLayoutPanelTools.Controls.Add(this.groupBox8, 0, 1);
            this.tableLayoutPanelTools.Controls.Add(this.groupBox2, 1, 1);
            this.tableLayoutPanelTools.Controls.Add(this.groupBox6, 0, 2);
            this.tableLayoutPanelTools.ColumnCount = 2;
            this.tableLayoutPanelTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTools.Name = "tableLayoutPanelTools";
            this.tableLayoutPanelTools.RowCount = 3;
            // groupBox3
            this.groupBox3.Controls.Add(this.tableLayoutPanel14);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(600, 110);
            this.groupBox3.Text = "Buttons";
            // tableLayoutPanel14
            this.tableLayoutPanel14.Controls.Add(this.buttonGetAddressAndResetButtonState, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.labelDiscoverAlarmButton, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.labelRemoteAlarmResetButton, 0, 2);
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 3;
            // buttonGetAddressAndResetButtonState
            this.buttonGetAddressAndResetButtonState.Name = "buttonGetAddressAndResetButtonState";
            this.buttonGetAddressAndResetButtonState.Size = new System.Drawing.Size(160, 28);
            this.buttonGetAddressAndResetButtonState.Text = "Get Button State";
            this.buttonGetAddressAndResetButtonState.Click += new System.EventHandler(this.buttonGetAddressAndResetButtonState_Click);
            this.buttonGetAddressAndResetButtonState.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGetAddressAndResetButtonState_MouseDown);
            this.buttonGetAddressAndResetButtonState.MouseHover += new System.EventHandler(this.buttonGetAddressAndResetButtonState_MouseHover);
            this.buttonGetAddressAndResetButtonState.MouseLeave += new System.EventHandler(this.buttonGetAddressAndResetButtonState_MouseLeave);
            // labelDiscoverAlarmButton
            this.labelDiscoverAlarmButton.AutoSize = true;
            this.labelDiscoverAlarmButton.Name = "labelDiscoverAlarmButton";
            this.labelDiscoverAlarmButton.Text = "Discover and Alarm Reset:";
            // labelRemoteAlarmResetButton
            this.labelRemoteAlarmResetButton.AutoSize = true;
            this.labelRemoteAlarmResetButton.Name = "labelRemoteAlarmResetButton";
            this.labelRemoteAlarmResetButton.Text = "Remote Alarm Reset:";
            // groupBox5
            this.groupBox5.Controls.Add(this.tableLayoutPanel20);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(600, 60);
            this.groupBox5.Text = "ELSi Light";
            // tableLayoutPanel20
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.Controls.Add(this.comboBoxELSiLight, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.buttonDiagLight, 1, 0);
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.ColumnCount = 2;
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            // comboBoxELSiLight
            this.comboBoxELSiLight.Items.AddRange(new object[] { "Light 1", "Light 2" });
            this.comboBoxELSiLight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxELSiLight.Name = "comboBoxELSiLight";
            this.comboBoxELSiLight.Size = new System.Drawing.Size(120, 21);
            // buttonDiagLight
            this.buttonDiagLight.Name = "buttonDiagLight";
            this.buttonDiagLight.Size = new System.Drawing.Size(130, 28);
            this.buttonDiagLight.Text = "Turn On";
            this.buttonDiagLight.Click += new System.EventHandler(this.buttonDiagLight_Click);
            this.buttonDiagLight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagLight_MouseDown);
            this.buttonDiagLight.MouseHover += new System.EventHandler(this.buttonDiagLight_MouseHover);
            this.buttonDiagLight.MouseLeave += new System.EventHandler(this.buttonDiagLight_MouseLeave);
            // groupBox8
            this.groupBox8.Controls.Add(this.tableLayoutPanel23);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(600, 60);
            this.groupBox8.Text = "Sensor Light";
            // tableLayoutPanel23
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Controls.Add(this.comboBoxSensorID, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.buttonDiagSensorLight, 1, 0);
            this.tableLayoutPanel23.AutoSize = true;
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            // comboBoxSensorID
            this.comboBoxSensorID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorID.Name = "comboBoxSensorID";
            this.comboBoxSensorID.Size = new System.Drawing.Size(120, 21);
            // buttonDiagSensorLight
            this.buttonDiagSensorLight.Name = "buttonDiagSensorLight";
            this.buttonDiagSensorLight.Size = new System.Drawing.Size(130, 28);
            this.buttonDiagSensorLight.Text = "Turn On";
            this.buttonDiagSensorLight.Click += new System.EventHandler(this.buttonDiagSensorLight_Click);
            this.buttonDiagSensorLight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagSensorLight_MouseDown);
            this.buttonDiagSensorLight.MouseHover += new System.EventHandler(this.buttonDiagSensorLight_MouseHover);
            this.buttonDiagSensorLight.MouseLeave += new System.EventHandler(this.buttonDiagSensorLight_MouseLeave);
            // groupBox2
            this.groupBox2.Controls.Add(this.tableLayoutPanel6);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(600, 60);
            this.groupBox2.Text = "Relay";
            // tableLayoutPanel6
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.comboBoxRelay, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.buttonDiagRelayApply, 1, 0);
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            // comboBoxRelay
            this.comboBoxRelay.Items.AddRange(new object[] { "Relay 1", "Relay 2" });
            this.comboBoxRelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRelay.Name = "comboBoxRelay";
            this.comboBoxRelay.Size = new System.Drawing.Size(120, 21);
            // buttonDiagRelayApply
            this.buttonDiagRelayApply.Name = "buttonDiagRelayApply";
            this.buttonDiagRelayApply.Size = new System.Drawing.Size(130, 28);
            this.buttonDiagRelayApply.Text = "Turn On";
            this.buttonDiagRelayApply.Click += new System.EventHandler(this.button3_Click);
            this.buttonDiagRelayApply.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDiagRelayApply_MouseDown);
            this.buttonDiagRelayApply.MouseHover += new System.EventHandler(this.buttonDiagRelayApply_MouseHover);
            this.buttonDiagRelayApply.MouseLeave += new System.EventHandler(this.buttonDiagRelayApply_MouseLeave);
            // groupBox6
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(600, 60);
            this.groupBox6.Text = "Scan";
            // button1
            this.button1.Location = new System.Drawing.Point(10, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 28);
            this.button1.Text = "Get Scan Reading";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // tabPageReport
            this.tabPageReport.Controls.Add(this.tableLayoutPanel17);
            this.tabPageReport.Name = "tabPageReport";
            this.tabPageReport.Text = "Report";
            // tableLayoutPanel17
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.Controls.Add(this.groupBox17, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.groupBox34, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.groupBox35, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.groupBox15, 1, 1);
            this.tableLayoutPanel17.Controls.Add(this.buttonCreateReport, 0, 2);
            this.tableLayoutPanel17.Controls.Add(this.buttonLoadReport, 1, 2);
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnCount = 2;
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 3;
            // groupBox17
            this.groupBox17.Controls.Add(this.tableLayoutPanel37);
            this.groupBox17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Text = "General";
            // tableLayoutPanel37
            this.tableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel37.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel37.Controls.Add(this.label37, 0, 0);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportCustomer, 1, 0);
            this.tableLayoutPanel37.Controls.Add(this.label64, 0, 1);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportLocation, 1, 1);
            this.tableLayoutPanel37.Controls.Add(this.label66, 0, 2);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportBattery, 1, 2);
            this.tableLayoutPanel37.Controls.Add(this.label67, 0, 3);
            this.tableLayoutPanel37.Controls.Add(this.textBoxReportString, 1, 3);
            this.tableLayoutPanel37.AutoSize = true;
            this.tableLayoutPanel37.ColumnCount = 2;
            this.tableLayoutPanel37.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel37.Name = "tableLayoutPanel37";
            this.tableLayoutPanel37.RowCount = 4;
            // label37
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.AutoSize = true;
            this.label37.Name = "label37";
            this.label37.Text = "Customer:";
            // textBoxReportCustomer
            this.textBoxReportCustomer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportCustomer.Name = "textBoxReportCustomer";
            // label64
            this.label64.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label64.AutoSize = true;
            this.label64.Name = "label64";
            this.label64.Text = "Location:";
            // textBoxReportLocation
            this.textBoxReportLocation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportLocation.Name = "textBoxReportLocation";
            // label66
            this.label66.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label66.AutoSize = true;
            this.label66.Name = "label66";
            this.label66.Text = "Battery:";
            // textBoxReportBattery
            this.textBoxReportBattery.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportBattery.Name = "textBoxReportBattery";
            // label67
            this.label67.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label67.AutoSize = true;
            this.label67.Name = "label67";
            this.label67.Text = "String:";
            // textBoxReportString
            this.textBoxReportString.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportString.Name = "textBoxReportString";
            // groupBox34
            this.groupBox34.Controls.Add(this.tableLayoutPanel38);
            this.groupBox34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Text = "Equipment Owner";
            // tableLayoutPanel38
            this.tableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel38.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            this.tableLayoutPanel38.AutoSize = true;
            this.tableLayoutPanel38.ColumnCount = 2;
            this.tableLayoutPanel38.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel38.Name = "tableLayoutPanel38";
            this.tableLayoutPanel38.RowCount = 5;
            // label68
            this.label68.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label68.AutoSize = true;
            this.label68.Name = "label68";
            this.label68.Text = "Company Name:";
            // textBoxReportOwnerCompanyName
            this.textBoxReportOwnerCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportOwnerCompanyName.Name = "textBoxReportOwnerCompanyName";
            // label70
            this.label70.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label70.AutoSize = true;
            this.label70.Name = "label70";
            this.label70.Text = "Site Contact(s):";
            // textBoxReportSiteContact
            this.textBoxReportSiteContact.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportSiteContact.Name = "textBoxReportSiteContact";
            // label71
            this.label71.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label71.AutoSize = true;
            this.label71.Name = "label71";
            this.label71.Text = "Address:";
            // textBoxReportOwnerAddress
            this.textBoxReportOwnerAddress.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportOwnerAddress.Name = "textBoxReportOwnerAddress";
            // label75
            this.label75.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label75.AutoSize = true;
            this.label75.Name = "label75";
            this.label75.Text = "Phone Number:";
            // textBoxReportOwnerPhone
            this.textBoxReportOwnerPhone.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportOwnerPhone.Name = "textBoxReportOwnerPhone";
            // label76
            this.label76.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label76.AutoSize = true;
            this.label76.Name = "label76";
            this.label76.Text = "Email Address:";
            // textBoxReportOwnerEmail
            this.textBoxReportOwnerEmail.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportOwnerEmail.Name = "textBoxReportOwnerEmail";
            // groupBox35
            this.groupBox35.Controls.Add(this.tableLayoutPanel39);
            this.groupBox35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Text = "Commissioning Agent";
            // tableLayoutPanel39
            this.tableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel39.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            this.tableLayoutPanel39.AutoSize = true;
            this.tableLayoutPanel39.ColumnCount = 2;
            this.tableLayoutPanel39.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel39.Name = "tableLayoutPanel39";
            this.tableLayoutPanel39.RowCount = 8;
            // label77
            this.label77.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label77.AutoSize = true;
            this.label77.Name = "label77";
            this.label77.Text = "Technician(s) name:";
            // textBoxReportTechnicianName
            this.textBoxReportTechnicianName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportTechnicianName.Name = "textBoxReportTechnicianName";
            // label78
            this.label78.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label78.AutoSize = true;
            this.label78.Name = "label78";
            this.label78.Text = "Company Name:";
            // textBoxReportAgentCompanyName
            this.textBoxReportAgentCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportAgentCompanyName.Name = "textBoxReportAgentCompanyName";
            // label79
            this.label79.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label79.AutoSize = true;
            this.label79.Name = "label79";
            this.label79.Text = "Ref/PO/Ticket:";
            // textBoxReportRef
            this.textBoxReportRef.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportRef.Name = "textBoxReportRef";
            // label80
            this.label80.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label80.AutoSize = true;
            this.label80.Name = "label80";
            this.label80.Text = "Site ID:";
            // textBoxReportSiteID
            this.textBoxReportSiteID.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportSiteID.Name = "textBoxReportSiteID";
            // label81
            this.label81.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label81.AutoSize = true;
            this.label81.Name = "label81";
            this.label81.Text = "Equipment Tag:";
            // textBoxReportEquipmentTag
            this.textBoxReportEquipmentTag.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportEquipmentTag.Name = "textBoxReportEquipmentTag";
            // label82
            this.label82.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label82.AutoSize = true;
            this.label82.Name = "label82";
            this.label82.Text = "Address:";
            // textBoxReportAgentAddress
            this.textBoxReportAgentAddress.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportAgentAddress.Name = "textBoxReportAgentAddress";
            // label83
            this.label83.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label83.AutoSize = true;
            this.label83.Name = "label83";
            this.label83.Text = "Phone Number:";
            // textBoxReportAgentPhone
            this.textBoxReportAgentPhone.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportAgentPhone.Name = "textBoxReportAgentPhone";
            // label84
            this.label84.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label84.AutoSize = true;
            this.label84.Name = "label84";
            this.label84.Text = "Email Address:";
            // textBoxReportAgentEmail
            this.textBoxReportAgentEmail.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportAgentEmail.Name = "textBoxReportAgentEmail";
            // groupBox15
            this.groupBox15.Controls.Add(this.tableLayoutPanel43);
            this.groupBox15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Text = "Battery Information";
            // tableLayoutPanel43
            this.tableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel43.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel43.Controls.Add(this.label85, 0, 0);
            this.tableLayoutPanel43.Controls.Add(this.textBoxReportManufacture, 1, 0);
            this.tableLayoutPanel43.Controls.Add(this.label86, 0, 1);
            this.tableLayoutPanel43.Controls.Add(this.textBoxReportModel, 1, 1);
            this.tableLayoutPanel43.AutoSize = true;
            this.tableLayoutPanel43.ColumnCount = 2;
            this.tableLayoutPanel43.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel43.Name = "tableLayoutPanel43";
            this.tableLayoutPanel43.RowCount = 2;
            // label85
            this.label85.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label85.AutoSize = true;
            this.label85.Name = "label85";
            this.label85.Text = "Manufacturer:";
            // textBoxReportManufacture
            this.textBoxReportManufacture.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportManufacture.Name = "textBoxReportManufacture";
            // label86
            this.label86.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label86.AutoSize = true;
            this.label86.Name = "label86";
            this.label86.Text = "Model:";
            // textBoxReportModel
            this.textBoxReportModel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxReportModel.Name = "textBoxReportModel";
            // buttonCreateReport
            this.buttonCreateReport.Name = "buttonCreateReport";
            this.buttonCreateReport.Size = new System.Drawing.Size(130, 28);
            this.buttonCreateReport.Text = "Create Report";
            this.buttonCreateReport.Click += new System.EventHandler(this.buttonCreateReport_Click);
            // buttonLoadReport
            this.buttonLoadReport.Name = "buttonLoadReport";
            this.buttonLoadReport.Size = new System.Drawing.Size(130, 28);
            this.buttonLoadReport.Text = "Load Report";
            this.buttonLoadReport.Click += new System.EventHandler(this.buttonLoadReport_Click);
            // toolStrip1
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButtonConnect, this.btnHideTree });
            this.toolStrip1.Name = "toolStrip1";
            // toolStripButtonConnect
            this.toolStripButtonConnect.Image = global::TORRALIN.Properties.Resources.Connect1;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Text = "Connect to Monitor";
            this.toolStripButtonConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // btnHideTree
            this.btnHideTree.Image = global::TORRALIN.Properties.Resources.HideTree;
            this.btnHideTree.Name = "btnHideTree";
            this.btnHideTree.Text = "Hide Tree";
            this.btnHideTree.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHideTree.Click += new System.EventHandler(this.btnHideTree_Click);
            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusIcon, this.toolStripStatusLabel1, this.toolStripSystemStatus });
            this.statusStrip1.Name = "statusStrip1";
            // toolStripStatusIcon
            this.toolStripStatusIcon.Image = global::TORRALIN.Properties.Resources.Disconnect1;
            this.toolStripStatusIcon.Name = "toolStripStatusIcon";
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Offline";
            // toolStripSystemStatus
            this.toolStripSystemStatus.Name = "toolStripSystemStatus";
            this.toolStripSystemStatus.Text = "";
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.connectionToolStripMenuItem, this.toolStripMenuItemExport2File, this.toolStripMenuItemHistoryAlarm, this.firmwareUpgradeToolStripMenuItem, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // connectionToolStripMenuItem
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Text = "&Connect to Monitor";
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.connectionToolStripMenuItem_Click);
            // toolStripMenuItemExport2File
            this.toolStripMenuItemExport2File.Name = "toolStripMenuItemExport2File";
            this.toolStripMenuItemExport2File.Text = "Export Realtime Data to File";
            this.toolStripMenuItemExport2File.Click += new System.EventHandler(this.toolStripMenuItemExport2File_Click);
            // toolStripMenuItemHistoryAlarm
            this.toolStripMenuItemHistoryAlarm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.retrieveHistoryAlarmToolStripMenuItem, this.clearHistoryAlarmToolStripMenuItem });
            this.toolStripMenuItemHistoryAlarm.Name = "toolStripMenuItemHistoryAlarm";
            this.toolStripMenuItemHistoryAlarm.Text = "History Alarm";
            // retrieveHistoryAlarmToolStripMenuItem
            this.retrieveHistoryAlarmToolStripMenuItem.Name = "retrieveHistoryAlarmToolStripMenuItem";
            this.retrieveHistoryAlarmToolStripMenuItem.Text = "Retrieve History Alarm";
            this.retrieveHistoryAlarmToolStripMenuItem.Click += new System.EventHandler(this.retrieveHistoryAlarmToolStripMenuItem_Click);
            // clearHistoryAlarmToolStripMenuItem
            this.clearHistoryAlarmToolStripMenuItem.Name = "clearHistoryAlarmToolStripMenuItem";
            this.clearHistoryAlarmToolStripMenuItem.Text = "Clear History Alarm";
            this.clearHistoryAlarmToolStripMenuItem.Click += new System.EventHandler(this.clearHistoryAlarmToolStripMenuItem_Click);
            // firmwareUpgradeToolStripMenuItem
            this.firmwareUpgradeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.eLSiToolStripMenuItem, this.eLSSensorsToolStripMenuItem });
            this.firmwareUpgradeToolStripMenuItem.Name = "firmwareUpgradeToolStripMenuItem";
            this.firmwareUpgradeToolStripMenuItem.Text = "Firmware Upgrade";
            // eLSiToolStripMenuItem
            this.eLSiToolStripMenuItem.Name = "eLSiToolStripMenuItem";
            this.eLSiToolStripMenuItem.Text = "ELSi";
            this.eLSiToolStripMenuItem.Click += new System.EventHandler(this.eLSiToolStripMenuItem_Click);
            // eLSSensorsToolStripMenuItem
            this.eLSSensorsToolStripMenuItem.Name = "eLSSensorsToolStripMenuItem";
            this.eLSSensorsToolStripMenuItem.Text = "ELS Sensors";
            this.eLSSensorsToolStripMenuItem.Click += new System.EventHandler(this.eLSSensorsToolStripMenuItem_Click);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.bRCConfiguratorHelpToolStripMenuItem, this.documentsToolStripMenuItem, this.productDescriptionGuideToolStripMenuItem, this.installationManualToolStripMenuItem, this.startupGuideToolStripMenuItem, this.calibrationGuideToolStripMenuItem, this.calnorixOnlineToolStripMenuItem, this.calnorixMoreToolStripMenuItem, this.aboutToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // bRCConfiguratorHelpToolStripMenuItem
            this.bRCConfiguratorHelpToolStripMenuItem.Name = "bRCConfiguratorHelpToolStripMenuItem";
            this.bRCConfiguratorHelpToolStripMenuItem.Text = "ELSi Configurator Help";
            this.bRCConfiguratorHelpToolStripMenuItem.Click += new System.EventHandler(this.bRCConfiguratorHelpToolStripMenuItem_Click);
            // documentsToolStripMenuItem
            this.documentsToolStripMenuItem.Name = "documentsToolStripMenuItem";
            this.documentsToolStripMenuItem.Text = "Documents";
            this.documentsToolStripMenuItem.Click += new System.EventHandler(this.documentsToolStripMenuItem_Click);
            // productDescriptionGuideToolStripMenuItem
            this.productDescriptionGuideToolStripMenuItem.Name = "productDescriptionGuideToolStripMenuItem";
            this.productDescriptionGuideToolStripMenuItem.Text = "Product Description Guide";
            this.productDescriptionGuideToolStripMenuItem.Click += new System.EventHandler(this.productDescriptionGuideToolStripMenuItem_Click);
            // installationManualToolStripMenuItem
            this.installationManualToolStripMenuItem.Name = "installationManualToolStripMenuItem";
            this.installationManualToolStripMenuItem.Text = "Installation Guide";
            this.installationManualToolStripMenuItem.Click += new System.EventHandler(this.installationManualToolStripMenuItem_Click);
            // startupGuideToolStripMenuItem
            this.startupGuideToolStripMenuItem.Name = "startupGuideToolStripMenuItem";
            this.startupGuideToolStripMenuItem.Text = "Getting Started Guide";
            this.startupGuideToolStripMenuItem.Click += new System.EventHandler(this.startupGuideToolStripMenuItem_Click);
            // calibrationGuideToolStripMenuItem
            this.calibrationGuideToolStripMenuItem.Name = "calibrationGuideToolStripMenuItem";
            this.calibrationGuideToolStripMenuItem.Text = "Calibration Guide";
            this.calibrationGuideToolStripMenuItem.Click += new System.EventHandler(this.calibrationGuideToolStripMenuItem_Click);
            // calnorixOnlineToolStripMenuItem
            this.calnorixOnlineToolStripMenuItem.Name = "calnorixOnlineToolStripMenuItem";
            this.calnorixOnlineToolStripMenuItem.Text = "Calnorix Online";
            this.calnorixOnlineToolStripMenuItem.Click += new System.EventHandler(this.calnorixOnlineToolStripMenuItem_Click);
            // calnorixMoreToolStripMenuItem
            this.calnorixMoreToolStripMenuItem.Name = "calnorixMoreToolStripMenuItem";
            this.calnorixMoreToolStripMenuItem.Text = "Value of Monitoring";
            this.calnorixMoreToolStripMenuItem.Click += new System.EventHandler(this.calnorixMoreToolStripMenuItem_Click);
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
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
            // Icon16x16
            this.Icon16x16.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.Icon16x16.ImageSize = new System.Drawing.Size(16, 16);
            this.Icon16x16.TransparentColor = System.Drawing.Color.Transparent;
            // openFileDialogReport
            this.openFileDialogReport.Filter = "PDF Files (*.pdf)|*.pdf";
            // saveFileDialogReport
            this.saveFileDialogReport.Filter = "PDF Files (*.pdf)|*.pdf";
            // MainSMBRCForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.MainSplitControl);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainSMBRCForm";
            this.Text = "ELSi Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AlarmDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBootLog)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.tableLayoutPanel43.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.tableLayoutPanel39.ResumeLayout(false);
            this.groupBox35.ResumeLayout(false);
            this.tableLayoutPanel38.ResumeLayout(false);
            this.groupBox34.ResumeLayout(false);
            this.tableLayoutPanel37.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tabPageReport.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanelTools.ResumeLayout(false);
            this.tabPageDiag.ResumeLayout(false);
            this.tableLayoutPanel34.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.tabPageBootLog.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.tabPageDeviceInformation.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.tabPageSetSystemInformation.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.TabToolsGeneral.ResumeLayout(false);
            this.TabControlTools.ResumeLayout(false);
            this.tabPageTools.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tabPageSystemNames.ResumeLayout(false);
            this.tableLayoutPanel49.ResumeLayout(false);
            this.groupBoxAlarmThreshold.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.groupBoxLevelLightCounts.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanelAlarmSetup.ResumeLayout(false);
            this.tabPageSetupAlarmThreshold.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.tableLayoutPanel41.ResumeLayout(false);
            this.TabPageSetupGeneral.ResumeLayout(false);
            this.TabControlSubSetup.ResumeLayout(false);
            this.tabPageSetup.ResumeLayout(false);
            this.tableLayoutPanelAlarmButtons.ResumeLayout(false);
            this.tableLayoutPanelAlarmStatus.ResumeLayout(false);
            this.tabPageAlarm.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tabPageLevel.ResumeLayout(false);
            this.tabPageTemperature.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageRealtimeData.ResumeLayout(false);
            this.tabPageRoot.ResumeLayout(false);
            this.TabControlMain.ResumeLayout(false);
            this.MainSplitControl.Panel1.ResumeLayout(false);
            this.MainSplitControl.Panel2.ResumeLayout(false);
            this.MainSplitControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem productDescriptionGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem installationManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startupGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrationGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calnorixMoreToolStripMenuItem;
        /// <summary>
        /// Ticks every 1000 ms into StatusTimer_Tick, but starts disabled, unlike USBCommand.
        /// </summary>
        private System.Windows.Forms.Timer StatusTimer;
        private System.Windows.Forms.Button button1;
    }
}

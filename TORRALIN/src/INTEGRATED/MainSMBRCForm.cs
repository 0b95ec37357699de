/*
 * Windows Forms window that configures and monitors a device through a TorraLin command object. A
 * tree on the left chooses which page TabControlMain shows. Each selection stops the realtime
 * timer if it is running, clears TorraLin's commands, and then issues the request that the chosen
 * page needs. Realtime readings are polled by RealtimeReadingTimer and drawn as temperature and
 * level bar graphs, with alarm limits converted to the chosen Celsius or Fahrenheit unit.
 * Temperatures go to and from the monitor as hundredths of a degree Celsius through four
 * conversion helpers. Tree nodes this form does not handle are handed back to the parent form, and
 * this form hides itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using FTD2XX_NET;
using System.Threading;
using System.Resources;
using ZedGraph;
using TORRALIN.Properties;
using StringSummary;
using DigitalInput;
using TORRALIN;

namespace INTEGRATED
{
    public partial class MainSMBRCForm : Form
    {
        #region Member Variables
        /// <summary>
        /// Parent window of the other TORRALIN.MainSMBRCForm type. The constructor also gives it to
        /// the TorraLin object, and tree nodes this form does not handle go back to it through its
        /// nodeName and treeView1_Refresh.
        /// </summary>
        public TORRALIN.MainSMBRCForm mParent;
        /// <summary>
        /// Name of the tree node to select when the form loads. MainForm_Load copies it from the
        /// parent's nodeName.
        /// </summary>
        public string nodeName;
        public bool Capability_FirmwareUpdate_ELS2 = false;
        /// <summary>
        /// Command object for the monitor. Every request in this form goes through it:
        /// configuration, alarm thresholds, site information and realtime data. Its realtimeData,
        /// configuration and alarmSetup members are read back to fill the UI.
        /// </summary>
        private TorraLin TORRALIN = new TorraLin();
        bool bConnected = false;
        /// <summary>
        /// Tick counter for RealtimeReadingTimer. It starts at 2, so the first tick raises it to 3
        /// and requests data at once. After that it resets to 0, so later requests go out on every
        /// second tick.
        /// </summary>
        byte timerLoadCellReading = 2;
        private uint MaxCell = 0;
        private uint MinCell = 0;
        private double Max;
        private double Min;
        private float avg = 0;
        // Firmware upgrade variables
        bool bFirmwareUpgrade = false;
        /// <summary>
        /// Six display names for alarm parameters, kept in this fixed order.
        /// </summary>
        private string[] tableAlarmParameter = { "Cell Temperature", "Cell to Cell Temperature", "Level", "Hardware Failure", "Sensor Detached", "Critical" };

        // Setup update delegates for all UI entry points

        private delegate void uiUpdateDelegate();

        // Create an array to store these update delegates

        private uiUpdateDelegate[] uiUpdate = new uiUpdateDelegate[20];

        bool bBackGroundWorkDone = true;
        int usbErrorCounter = 0;
        string msgConnectMonitor = "Connect to Monitor";
        string msgDisconnectMonitor = "Disconnect from Monitor";
        /// <summary>
        /// True until realtime data is shown for the first time. populateTemperatureAndStatus then
        /// closes the splash screen once and clears this flag, so later updates leave the splash
        /// alone.
        /// </summary>
        bool initLoading = true;

        // Command response state strings
        private string[] commandStatus = new string[20];


        // Get Realtime Data control mask

        private byte _diagButtonMask = 0;

        private ushort currentCellSensorSelected = 0;

        bool bDisplayCellSensorInformation = false;

        
        /// <summary>
        /// Splash screen opened while the configuration, alarm thresholds or site information load
        /// from the monitor.
        /// </summary>
        SplashScreenForm sf = new SplashScreenForm();
        bool splashScreenRunning = false;
        /// <summary>
        /// Fonts for iTextSharp text, built from base fonts held as static members of
        /// TORRALIN.MainSMBRCForm. This one is 12 point underlined, the next is 12 point bold, and
        /// the third is 8 point regular.
        /// </summary>
        iTextSharp.text.Font times = new iTextSharp.text.Font(global::TORRALIN.MainSMBRCForm.bfTimes, 12, iTextSharp.text.Font.UNDERLINE, iTextSharp.text.BaseColor.Black);
        iTextSharp.text.Font timesTabulate = new iTextSharp.text.Font(global::TORRALIN.MainSMBRCForm.bfTimes, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        iTextSharp.text.Font timesRegular = new iTextSharp.text.Font(global::TORRALIN.MainSMBRCForm.bfTimesRegular, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
        byte _sensorFirmwareUpgradeID = 255;

        // Form controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private ZedGraph.ZedGraphControl temperatureGraph;
        private System.Windows.Forms.TabControl TabControlSubSetup;
        private System.Windows.Forms.TabPage TabPageSetupGeneral;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer MainSplitControl;
        private System.Windows.Forms.Label LabelPCBRevision;
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the UI thread. In this code it is switched on
        /// only where the realtime page is added, and switched off on every tree selection and on
        /// close.
        /// </summary>
        private System.Windows.Forms.Timer RealtimeReadingTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label LabelRomVersion;
        private System.Windows.Forms.TabControl TabControlTools;
        private System.Windows.Forms.TabPage TabToolsGeneral;
        private System.Windows.Forms.ToolStripButton btnHideTree;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ImageList Icon16x16;
        private System.Windows.Forms.ImageList Icon24x24;
        private System.Windows.Forms.ToolStripStatusLabel StatusRunningMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSystemStatus;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private System.Windows.Forms.ImageList TabPageButtonImage;
        /// <summary>
        /// Firmware upgrade worker. It is started from the tools node when the firmware upload tab
        /// is current, and cancellation is requested on every tree selection.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerFirmwareUpgrade;
        private System.Windows.Forms.Timer USBCommand;
        /// <summary>
        /// Main page host. Here it holds at most one page at a time, because each tree selection
        /// clears it before adding a page.
        /// </summary>
        private WizardTabControl TabControlMain;
        private System.Windows.Forms.TabPage tabPageRoot;
        private System.Windows.Forms.TabPage tabPageRealtimeData;
        private System.Windows.Forms.TabPage tabPageSetup;
        private System.Windows.Forms.TabPage tabPageTools;
        private System.Windows.Forms.Button buttonSendConfig;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeNumber;
        private System.Windows.Forms.ToolStripMenuItem documentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calnorixOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bRCConfiguratorHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusIcon;
        private System.Windows.Forms.TabPage tabPageSetSystemInformation;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelModelNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonFactoryDefault;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label LabelFlashVersion;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageDeviceInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel36;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button buttonSetSerialNumber;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button btnSetModelNumber;
        private System.Windows.Forms.TextBox TextBoxModelNumber;
        private System.Windows.Forms.TextBox TextBoxSerialNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpgradeToolStripMenuItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelEquipmentTag;
        private System.Windows.Forms.TabPage tabPageAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlarmStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlarmButtons;
        private System.Windows.Forms.Button ButtonGetAlarm;
        private System.Windows.Forms.Button ButtonResetAlarm;
        private System.Windows.Forms.DataGridView AlarmDataGridView;
        private System.Windows.Forms.TabPage tabPageSetupAlarmThreshold;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlarmSetup;
        private System.Windows.Forms.GroupBox groupBoxAlarmThreshold;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel49;
        private AlarnThreshold.AlarmThreshold alarmThresholdLevel;
        private System.Windows.Forms.Button buttonRefreshAlarmThreshold;
        private System.Windows.Forms.Button buttonApplyAlarmThreshold;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dataGridViewSensorInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TabPage tabPageSystemNames;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Button buttonSystemNameRefresh;
        private System.Windows.Forms.Button buttonSystemNameApply;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox textBoxString1Name;
        private System.Windows.Forms.TextBox textBoxLocationName;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label LabelRealtime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button buttonDiscoverSensor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Label labelELSStatus;
        private System.Windows.Forms.Label labelELSMacAddress;
        private System.Windows.Forms.Label labelELSID;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Label labelDeviceInforTotalCell;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPageReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox groupBox35;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel39;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox textBoxReportTechnicianName;
        private System.Windows.Forms.TextBox textBoxReportAgentCompanyName;
        private System.Windows.Forms.TextBox textBoxReportRef;
        private System.Windows.Forms.TextBox textBoxReportSiteID;
        private System.Windows.Forms.TextBox textBoxReportEquipmentTag;
        private System.Windows.Forms.TextBox textBoxReportAgentAddress;
        private System.Windows.Forms.TextBox textBoxReportAgentPhone;
        private System.Windows.Forms.TextBox textBoxReportAgentEmail;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel37;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox textBoxReportCustomer;
        private System.Windows.Forms.TextBox textBoxReportLocation;
        private System.Windows.Forms.TextBox textBoxReportBattery;
        private System.Windows.Forms.TextBox textBoxReportString;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox34;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel38;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox textBoxReportOwnerCompanyName;
        private System.Windows.Forms.TextBox textBoxReportSiteContact;
        private System.Windows.Forms.TextBox textBoxReportOwnerAddress;
        private System.Windows.Forms.TextBox textBoxReportOwnerPhone;
        private System.Windows.Forms.TextBox textBoxReportOwnerEmail;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel43;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.TextBox textBoxReportManufacture;
        private System.Windows.Forms.TextBox textBoxReportModel;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Button buttonCreateReport;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button buttonLoadReport;
        private System.Windows.Forms.OpenFileDialog openFileDialogReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialogReport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport2File;
        private System.Windows.Forms.Button buttonRefreshSensorStatus;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxBatteryName;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.RadioButton radioButtonTemperatureC;
        private System.Windows.Forms.RadioButton radioButtonTemperatureF;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker dateTimePickerInstallDate;
        private System.Windows.Forms.Label labelPointValueTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private ZedGraph.ZedGraphControl zedGraphControlLevel;
        private System.Windows.Forms.TextBox textBoxRs485Address;
        private System.Windows.Forms.ComboBox comboBoxRs485Protocol;
        private System.Windows.Forms.Panel panel4;
        private AlarnThreshold.AlarmThreshold alarmThresholdHighCell;
        private AlarnThreshold.AlarmThreshold alarmThresholdLowCell;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelELSApplicationVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn sensorID;
        private System.Windows.Forms.DataGridViewTextBoxColumn sensorStatus;
        private System.Windows.Forms.ToolStripMenuItem eLSiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eLSSensorsToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageTemperature;
        private System.Windows.Forms.TabPage tabPageLevel;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelAvg;
        private System.Windows.Forms.Label labelMaxValue;
        private System.Windows.Forms.Label labelMinValue;
        private System.Windows.Forms.Label labelAvgValue;
        private System.Windows.Forms.Label labelPointValue;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelLastFirmwareUpgradeTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelCodeSpace;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker InstallDatePicker;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHistoryAlarm;
        private System.Windows.Forms.ToolStripMenuItem retrieveHistoryAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryAlarmToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxLevelLightCounts;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxLedCurrent;
        private System.Windows.Forms.TextBox textBoxBottomLevelCounts;
        private System.Windows.Forms.TextBox textBoxTopLevelCounts;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton radioButtonLevelTest;
        private System.Windows.Forms.RadioButton radioButtonLevelNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmCellNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmStartTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelELSBootloaderVersion;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Button buttonSetEquipmentTag;
        private System.Windows.Forms.TextBox textBoxEquipmentTag;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button buttonSensorStandalone;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelElsDriverVersion;
        private AlarnThreshold.AlarmThreshold alarmThresholdHardwareFailure;
        private AlarnThreshold.AlarmThreshold alarmThresholdSensorFallingOff;
        private AlarnThreshold.AlarmThreshold alarmThresholdSensorCritical;
        private System.Windows.Forms.TabPage tabToolsFirmwareUpload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Label FirmwareUpgradeStatusLabel;
        private System.Windows.Forms.ProgressBar FirmwareUpgradeStatusProgressBar;
        private System.Windows.Forms.Button UpgradeButton;
        private System.Windows.Forms.TextBox FileNameBox;
        private System.Windows.Forms.Button FileBrowserButton;
        private System.Windows.Forms.TabPage tabPageMonitorLoadControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;

        #endregion


        // Constructor

        #region Constructor

        public MainSMBRCForm(TORRALIN.MainSMBRCForm form, bool capabilityFirmwareUpdateELS2)
        {
            mParent = form;
            // TORRALIN needs the parent reference before any command is sent, so it is set ahead of
            // the UI setup below.
            TORRALIN.mParent = mParent;
            // Stored before InitializeComponent runs, so the flag is already set when the controls
            // are built.
            Capability_FirmwareUpdate_ELS2 = capabilityFirmwareUpdateELS2;
            // Creates the controls. It must come before the calls below that use them, such as
            // clearing TabControlMain.
            InitializeComponent();


            InitUpdateDelegate();
            InitCommunicationStatus();
            // The form starts with no page. The tree selection made in MainForm_Load adds the
            // first one.
            TabControlMain.TabPages.Clear();
            setSetupUI();
            initDiagnosticDropdownList();

            // The worker's handlers are attached once, here. A later RunWorkerAsync then runs
            // backgroundWorkerFirmwareUpgrade_DoWork on a thread-pool thread, and progress is
            // reported through backgroundWorkerFirmwareUpgrade_ProgressChanged.
            backgroundWorkerFirmwareUpgrade.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorkerFirmwareUpgrade_DoWork);
            backgroundWorkerFirmwareUpgrade.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorkerFirmwareUpgrade_ProgressChanged);
        }
        #endregion

        #region Basic Methods 

        //display help menu--aboutbox
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the about box modally over this form. The call returns only when the box is
            // closed.
            AboutBox1 b = new AboutBox1();
            b.ShowDialog(this);

            FTDI ft = new FTDI();
        }

        //function for closing main form
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnect from Monitor

            disconnectMonitor();

            // Once the monitor is disconnected, polling is stopped and TorraLin's commands are
            // cleared, so no realtime request runs or stays waiting after the form closes.
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
        }

        // Hide or display tree view

        private void btnHideTree_Click(object sender, EventArgs e)
        {
            // Toggles the tree panel. Afterwards the button's image and text always describe what
            // the next click will do.
            if (MainSplitControl.Panel1Collapsed)
            {
                MainSplitControl.Panel1Collapsed = false;
                btnHideTree.Image = global::TORRALIN.Properties.Resources.HideTree;
                btnHideTree.Text = "Hide Tree";
            }
            else
            {
                MainSplitControl.Panel1Collapsed = true;
                btnHideTree.Image = global::TORRALIN.Properties.Resources.DisplayTree;
                btnHideTree.Text = "Display Tree";
            }
        }


        /// <summary>
        /// Checks for a second running copy, sets the title, connects, and then selects the node
        /// the parent asked for. That selection raises treeView1_AfterSelect, which fills the page
        /// area. The window is maximized last.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // If another process with the same name is found, this shows an error and asks the
            // application to exit.
            checkApplicationDuplicate();
            showMainFormTitle();

            treeView1.ExpandAll();
            // The parent's node name is read before connectToMonitor runs and stored in nodeName
            // afterwards. The search below therefore uses the value the parent held when the form
            // loaded.
            string temp = mParent.nodeName;
            connectToMonitor();
            nodeName = temp;
            treeView1.Select();
            // Searches two levels deep: each top-level node, then that node's children. A break
            // inside the inner loop leaves only that loop, so later top-level nodes are still
            // checked. If no name matches, this loop selects nothing.
            foreach (TreeNode child in treeView1.Nodes)
            {
                if (child.Name == nodeName)
                {
                    treeView1.SelectedNode = child;
                    break;
                }
                else
                {
                    foreach (TreeNode subchild in child.Nodes)
                    {
                        if (subchild.Name == nodeName)
                        {
                            treeView1.SelectedNode = subchild;
                            break;
                        }
                    }
                }
            }

            this.WindowState = FormWindowState.Maximized;
        }


        private void showMainFormTitle()
        {
            // The fixed title is set before the debug-only controls are hidden.
            this.Text = "Integrated Configurator";
            // Disable Change Model and Serial Number
            DisableDebuggerFeature();
        }


        /// <summary>
        /// Hides the model number button, disables the serial number button, and removes the system
        /// information page from the tools tabs. It also hides and disables the level light count
        /// group, so none of these settings can be changed from this form.
        /// </summary>
        private void DisableDebuggerFeature()
        {
            btnSetModelNumber.Enabled = false;
            btnSetModelNumber.Visible = false;
            buttonSetSerialNumber.Enabled = false;
            btnSetModelNumber.Enabled = false;
            TabControlTools.TabPages.Remove(tabPageSetSystemInformation);

            groupBoxLevelLightCounts.Enabled = false;
            groupBoxLevelLightCounts.Visible = false;
        }


        /// <summary>
        /// When connected, shows "Connected to" plus the given IP, or just "Connected" when the IP
        /// is empty, with the connect icon. When offline, the IP is ignored. A null IP does not
        /// equal "", so it produces "Connected to " with nothing after it.
        /// </summary>
        private void updateStatus(string IP)
        {
            if (bConnected)
            {
                if (IP != "")
                    toolStripStatusLabel1.Text = "Connected to " + IP;
                else
                    toolStripStatusLabel1.Text = "Connected";

                toolStripStatusIcon.Image = global::TORRALIN.Properties.Resources.Connect1;
            }
            else
            {
                toolStripStatusLabel1.Text = "Offline";
                toolStripStatusIcon.Image = global::TORRALIN.Properties.Resources.Disconnect1;
            }
        }

        private void initializeHelpProvider()
        {
            // Builds the path from Environment.CurrentDirectory, which is the process working
            // directory. It can differ from the folder that holds the executable.
            string hlpPath = System.Environment.CurrentDirectory + "\\Documentation\\UXIM_UXTM_Configurator.chm";
            helpProvider1.HelpNamespace = hlpPath;
        }

        /// <summary>
        /// Lists processes with this process's name and returns the first one whose Id differs. It
        /// returns that process only when the executing assembly's location, with forward slashes
        /// changed to backslashes, equals the current process's main module file name. Otherwise it
        /// returns null.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //Loop through the running processes in with the same name 
            foreach (Process process in processes)
            {
                //Ignore the current process 
                if (process.Id != current.Id)
                {
                    //Make sure that the process is running from the exe file. 
                    if (Assembly.GetExecutingAssembly().Location.
                         Replace("/", "\\") == current.MainModule.FileName)
                    {
                        //Return the other process instance.  
                        return process;
                    }
                }
            }

            //No other instance was found, return null.  
            return null;
        }

        //checks to see if application has already been used
        void checkApplicationDuplicate()
        {
            // A non-null result means another process was found. The user is told, and
            // Application.Exit is called.
            if (RunningInstance() != null)
            {
                MessageBox.Show("ELSi Configurator cannot be started because another instance is running.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        // Enable realtime

        void EnableRealtimeNode()
        {
            // Shows only the realtime page. The timer is switched on only if it is off, so an
            // active timer keeps running.
            TabControlMain.TabPages.Clear();
            TabControlMain.TabPages.Add(tabPageRealtimeData);
            if (RealtimeReadingTimer.Enabled == false) RealtimeReadingTimer.Enabled = true;
        }

        void enableFirmwareUpgradeTab()
        {
            // Setting SelectedNode raises treeView1_AfterSelect, which rebuilds the pages. The
            // firmware upload tab is chosen after that has happened.
            treeView1.SelectedNode = treeView1.Nodes["NodeRoot"].Nodes["NodeTools"];
            TabControlTools.SelectedTab = TabControlTools.TabPages["TabToolsFirmwareUpload"];
        }



        /// <summary>
        /// Central page switch. First it stops polling, clears the pages and asks the firmware
        /// worker to cancel. Then it shows the page for the selected node's name and sends that
        /// page's first request. Names it does not recognise are passed to the parent.
        /// </summary>
        public void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the selected node highlighted while the tree does not have focus.
            treeView1.HideSelection = false;

            // Polling stops before any page change, so a realtime request is not issued alongside
            // another page's commands. clearCommand is called only when the timer was running.
            if (RealtimeReadingTimer.Enabled == true)
            {
                RealtimeReadingTimer.Enabled = false;
                TORRALIN.clearCommand();
            }

            TabControlMain.TabPages.Clear();

            // Requests cancellation whenever the selection changes. BackgroundWorker only sets
            // CancellationPending, so the work stops only if DoWork checks that flag.
            backgroundWorkerFirmwareUpgrade.CancelAsync();

            // Only the names listed here are handled by this form. Any other name reaches the
            // default branch.
            switch (treeView1.SelectedNode.Name)
            {
                case "NodeRootELS":
                    TabControlMain.TabPages.Add(tabPageRoot);
                    break;
                case "NodeRealtimeELS":
                    TabControlMain.TabPages.Add(tabPageRealtimeData);
                    if (RealtimeReadingTimer.Enabled == false) RealtimeReadingTimer.Enabled = true;
                    break;
                case "NodeAlarmStatusELS":
                    TabControlMain.TabPages.Add(tabPageAlarm);
                    // The alarm page loads the alarm records as soon as it is shown.
                    gettingAlarmRecord();
                    break;
                case "NodeSetupELS":
                    TabControlMain.TabPages.Add(tabPageSetup);
                    // Opens on the first sub-tab and loads the system configuration, with the
                    // splash screen, for it.
                    TabControlSubSetup.SelectedIndex = 0;
                    getSystemConfiguration();
                    break;
                case "NodeToolsELS":
                    TabControlMain.TabPages.Add(tabPageTools);
                    TabControlTools.SelectedIndex = 0;
                    // SelectedIndex was just set to 0, so this checks which tab the designer
                    // placed first. The general tab reads the hardware number. The firmware tab
                    // starts the worker. Any other tab only keeps polling off.
                    if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
                    {
                        GetHardwareSystemNumber();
                    }
                    else if (TabControlTools.SelectedTab.Name == "TabToolsFirmwareUpload")
                    {
                        // Go To Firmware Upgrade Page

                        RealtimeReadingTimer.Enabled = false;
                        TORRALIN.clearCommand();

                        // RunWorkerAsync throws InvalidOperationException while the worker is
                        // busy, so it is started only when idle.
                        if (!backgroundWorkerFirmwareUpgrade.IsBusy)
                            backgroundWorkerFirmwareUpgrade.RunWorkerAsync();
                    }
                    else
                    {
                        RealtimeReadingTimer.Enabled = false;
                        TORRALIN.clearCommand();
                    }
                    break;

                case "NodeReportELS":

                    // Scanning is stopped through stopMonitorScan before the report page is shown.
                    TORRALIN.stopMonitorScan(0);
                    TabControlMain.TabPages.Add(tabPageReport);
                    break;

                default:

                    // Any other node belongs to the parent. Its name is handed over, the parent's
                    // tree is refreshed, and this form is hidden rather than closed. FormClosing
                    // therefore does not run, and disconnectMonitor is not called.
                    mParent.nodeName = treeView1.SelectedNode.Name;
                    mParent.treeView1_Refresh();
                    this.Hide();
                    break;
            }
        }

        //display setup node information
        private void getSystemConfiguration()
        {
            // The request is sent first and the splash screen opens after it. The status text
            // tells the user what is loading.
            TORRALIN.getSystemConfiguration();
            StartSplashScreen();
            upDateSplashStatusText("Loading configuration from monitor");
        }


        private void RealtimeReadingTimer_Tick(object sender, EventArgs e)
        {
            // Worked sequence from the start value of 2: tick 1 gives 3 and requests, then resets
            // to 0; tick 2 gives 1 and skips; tick 3 gives 2 and requests. The counter never
            // passes 3, so the byte cannot overflow.
            timerLoadCellReading++;
            if (timerLoadCellReading >= 2)
            {
                TORRALIN.GetRealtimeData();
                timerLoadCellReading = 0;
            }
        }

        private void updateSensorDiagnosticList()
        {
        }


        private void populateTemperatureAndStatus()
        {
            // The status bar mirrors the monitor's status string. Contains is case-sensitive, so
            // only the exact text "Alarm" selects the alarm icon.
            toolStripSystemStatus.Text = TORRALIN.realtimeData.systemStatusString;

            if (toolStripSystemStatus.Text.Contains("Alarm"))
            {
                toolStripSystemStatus.Image = Resources.ActiveAlarm;
            }
            else
            {
                toolStripSystemStatus.Image = global::TORRALIN.Properties.Resources.MonitorMode;
            }

            populateSensorDeviceInformation();
            updateSensorDiagnosticList();


            // The menu item shows how many history alarms the last realtime data reported, for
            // example "Retrieve History Alarm (3)".
            retrieveHistoryAlarmToolStripMenuItem.Text = "Retrieve History Alarm (" + TORRALIN.realtimeData.totalHistoryAlarm.ToString() + ")";

            // The first realtime update closes the splash that was opened while loading. This
            // happens once per form, because initLoading is never set back to true here.
            if (initLoading)
            {
                StopSplashScreen();
                initLoading = false;
            }


            // Single Channel

            float TemperatureLimit = TORRALIN.alarmSetup.getTemperature().High / 10f;
            // Thresholds arrive in hundredths of a degree Celsius; divided by 10 they are in the
            // tenths that DrawCellReadingBargraph expects, so the Fahrenheit offset below is 320.
            float TemperatureLimitLow = TORRALIN.alarmSetup.getTemperature().Low / 10f;


            #region Alarm Parameter Unit

            // Convert alarm limits when the unit is set to fahrenheit

            if (TORRALIN.configuration.bTemperatureUnitF == true)
            {

                #region Alarm Parameter F

                // Worked number: a High of 3500 becomes 350 after the division above. Then 350 *
                // 90 / 50 = 630, plus 320 gives 950, which is 95.0 °F in tenths and matches 35.00
                // °C. The Low limit goes through the same steps.
                TemperatureLimit = TemperatureLimit * 90 / 50 + 320;
                TemperatureLimitLow = TemperatureLimitLow * 90 / 50 + 320;

                #endregion
            }

            #endregion



            // Display Temperature

            double[] cellTemp = new double[TORRALIN.realtimeData.totalCellSensor];
            // The array length follows totalCellSensor, so with zero sensors both graphs receive
            // empty arrays. In Fahrenheit each cell is converted on its own; for example, 25.0 °C
            // becomes 77.0.
            for (int iLoop = 0; iLoop < TORRALIN.realtimeData.totalCellSensor; iLoop++)
                if (TORRALIN.configuration.bTemperatureUnitF == true)
                {
                    cellTemp[iLoop] = TORRALIN.realtimeData.getCellTemperature(iLoop) * 9.0 / 5.0 + 32.0;
                }
                else
                {
                    cellTemp[iLoop] = TORRALIN.realtimeData.getCellTemperature(iLoop);
                }


            if (TORRALIN.configuration.bTemperatureUnitF == true)
            {

                // The two calls differ only in the axis title. The values and limits were already
                // converted above.
                DrawCellReadingBargraph(temperatureGraph, "Cell Temperature", "Temperature (F)", cellTemp, TemperatureLimit, TemperatureLimitLow, 1);
            }
            else
            {
                DrawCellReadingBargraph(temperatureGraph, "Cell Temperature", "Temperature (C)", cellTemp, TemperatureLimit, TemperatureLimitLow, 1);
            }

            // Display Level

            double[] cellLevel = cellTemp;

            // cellLevel refers to the same array as cellTemp. The levels therefore overwrite the
            // temperatures, which the temperature graph has already drawn.
            for (int iLoop = 0; iLoop < TORRALIN.realtimeData.totalCellSensor; iLoop++)
            {
                cellLevel[iLoop] = TORRALIN.realtimeData.getCellLevel(iLoop);
            }

            DrawLevelReadingBargraph(cellLevel);

        }
        #region PopulateReading

        private void PopulateScanReading()
        {
            // When bComOK is false the status shows "Not responding!". The graphs are still
            // redrawn from whatever realtimeData currently holds.
            if (!TORRALIN.bComOK)
            {
                toolStripStatusLabel1.Text = "Not responding!";
            }
            populateTemperatureAndStatus();
        }

        //enable summary control
        private void enableSummary()
        {
            // Enables every control inside tableLayoutPanel1 at once. disableSummary below does
            // the opposite.
            tableLayoutPanel1.Enabled = true;
        }

        //disable summary control
        private void disableSummary()
        {
            tableLayoutPanel1.Enabled = false;
        }
        #endregion


        #region Alarm Threshold

        private void getAlarmThreshold()
        {
            // Sends the threshold request and then opens the splash screen with a loading message,
            // the same pattern as getSystemConfiguration.
            TORRALIN.getAlarmThreshold();
            StartSplashScreen();
            upDateSplashStatusText("Loading alarm threshold from monitor");
        }
        #endregion

        #region Setup

        private void TabControlSubSetup_Selected(object sender, TabControlEventArgs e)
        {
            // Each setup sub-tab reloads its data from the monitor when it is selected. The system
            // names tab requests both the site information and the hardware number.
            switch (TabControlSubSetup.SelectedTab.Name)
            {
                case "TabPageSetupGeneral":
                    getSystemConfiguration();
                    break;
                case "tabPageSetupAlarmThreshold":
                    getAlarmThreshold();
                    break;
                case "tabPageSystemNames":
                    getSiteInformation();
                    GetHardwareSystemNumber();
                    break;
                default:
                    // Tabs not listed above request the configuration directly, with no splash
                    // screen.
                    TORRALIN.getSystemConfiguration();
                    break;
            }
        }

        private void getSiteInformation()
        {
            // Sends the request and then shows the splash screen with a site information message.
            TORRALIN.getSiteInformation();
            StartSplashScreen();
            upDateSplashStatusText("Loading site information from monitor");
        }

        private void TabControlSubSetup_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Drawing the tab headers is passed to TabPageRedraw, which receives the tab control
            // and the draw event.
            TabPageRedraw(TabControlSubSetup, e);
        }

        // Convert a displayed temperature to the monitor's value in hundredths of a degree Celsius
        private ushort getTemperatureValueFromBox(float Value)
        {
            // Worked numbers: 95 °F gives (95 − 32) * 5 / 9 = 35, which is sent as 3500. Any
            // Fahrenheit value at or below 32 is sent as 0. In Celsius, 25.5 is sent as 2550.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                if (Value > 32f)
                    Value = (Value - 32f) * 5f / 9f;
                else
                    Value = 0f;
            }
            // The cast drops any fraction beyond hundredths. For example, 25.567 gives 2556.
            return (ushort)(Value * 100f);
        }

        // Convert the monitor's temperature value to the displayed unit
        private float setTemperatureValue2Box(ushort Value)
        {
            // Reverses getTemperatureValueFromBox. 3500 becomes 35.00 °C, or 95.0 °F when
            // Fahrenheit is selected.
            float temperature = Value;
            temperature /= 100f;
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                temperature = temperature * 9f / 5f + 32f;
            }
            return temperature;
        }

        /// <summary>
        /// Used for temperature differences, so there is no 32-degree offset. A 9 °F difference
        /// becomes 5, which is sent as 500. In Celsius, 3.5 is sent as 350.
        /// </summary>
        private ushort getTemperatureDeltaValueFromBox(float Value)
        {
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                Value = Value * 5f / 9f;
            }
            return (ushort)(Value * 100f);
        }

        /// <summary>
        /// Reverses getTemperatureDeltaValueFromBox. 500 becomes 5.00 °C, or 9.0 °F, again with no
        /// 32-degree offset.
        /// </summary>
        private float setTemperatureDeltaValue2Box(ushort Value)
        {
            float temperature = Value;
            temperature /= 100f;
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                temperature = temperature * 9f / 5f;
            }
            return temperature;
        }
        #endregion

        #endregion
    }
}

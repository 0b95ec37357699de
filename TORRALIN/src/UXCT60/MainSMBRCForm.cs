/*
 * Runs a WinForms configurator window for one monitor: a tree view picks the one page that
 * TabControlMain shows, and each selection sends requests through the shared TorraLin object held
 * in the TORRALIN field. Requests that load data (configuration, alarm thresholds, site
 * information) are paired with a splash screen. A periodic timer asks for realtime readings, which
 * populateTemperatureAndStatus turns into status text, a sensor list and temperature and level bar
 * graphs. The form is opened from a parent TORRALIN.MainSMBRCForm. Tree nodes this form does not
 * handle are passed back to that parent, and this window then hides. Temperatures are written to
 * the monitor as unsigned hundredths of a degree Celsius and are shown in Fahrenheit when the
 * configuration asks for it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using AlarnThreshold;
using TORRALIN.Properties;

using System.Net.NetworkInformation;

using System.Diagnostics;
using System.Threading;


using ZedGraph;
using System.Management;


using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO.Ports;
using FTD2XX_NET;
using System.Collections.Generic;
using TORRALIN;
using static TORRALIN.MainSMBRCForm;

namespace UXCT60
{
    public partial class MainSMBRCForm : Form
    {

        /// <summary>
        /// Parent form that opened this one. Its nodeName sets the first tree selection in
        /// MainForm_Load, and nodes this form does not handle are written back to it before its
        /// treeView1_Refresh is called.
        /// </summary>
        private TORRALIN.MainSMBRCForm mParent;

        /// <summary>
        /// Key of the tree node to select on load. It starts at the root node key and is
        /// overwritten with the parent's value in MainForm_Load.
        /// </summary>
        public string nodeName = "NodeRootELS";
        /// <summary>
        /// Shared link to the monitor that carries every request and all realtime, configuration
        /// and alarm data. The field has the same name as the namespace, so inside method bodies
        /// TORRALIN means this field, and resources are reached through global::TORRALIN.
        /// </summary>
        private TorraLin TORRALIN = new TorraLin();
        /// <summary>
        /// Read by updateStatus to choose between the online and offline text and icon.
        /// </summary>
        private bool bConnected = false;
        /// <summary>
        /// Tick counter for RealtimeReadingTimer. Starting at 2 makes the very first tick send a
        /// request instead of waiting one tick.
        /// </summary>
        private byte timerLoadCellReading = 2;
        private uint MaxCell = 0, MinCell = 0;
        private double Max;
        private double Min;
        private float avg = 0;
        private bool bFirmwareUpgrade = false;

        /// <summary>
        /// Six alarm parameter captions in a fixed order.
        /// </summary>
        private string[] tableAlarmParameter = { "Cell Temperature", "Cell to Cell Temperature", "Level", "Hardware Failure", "Sensor Detached", "Critical" };

        public delegate void uiUpdateDelegate();
        /// <summary>
        /// Holds up to 20 parameterless UI refresh callbacks; the array length is the limit on how
        /// many can be stored.
        /// </summary>
        private uiUpdateDelegate[] uiUpdate = new uiUpdateDelegate[20];


        private bool bBackGroundWorkDone = true;

        private int usbErrorCounter = 0;

        /// <summary>
        /// Captions for the connect and disconnect command. They are static, so every instance of
        /// the form shares them.
        /// </summary>
        private static string msgConnectMonitor = "Connect to Monitor";
        private static string msgDisconnectMonitor = "Disconnect from Monitor";

        /// <summary>
        /// Stays true until the first realtime population. That population closes the splash screen
        /// and clears this flag, so later refreshes leave the splash alone.
        /// </summary>
        private bool initLoading = true;
        private string[] commandStatus = new string[20];
        private byte _diagButtonMask = 0;
        private ushort currentCellSensorSelected = 0;
        private bool bDisplayCellSensorInformation = false;
        /// <summary>
        /// A single splash screen object is created with the form and reused for every loading
        /// step.
        /// </summary>
        private SplashScreenForm sf = new SplashScreenForm();
        private bool splashScreenRunning = false;

        /* for pdf report */
        private iTextSharp.text.Font times = new iTextSharp.text.Font(bfTimes, 12f, iTextSharp.text.Font.UNDERLINE, iTextSharp.text.BaseColor.Black);
        /// <summary>
        /// Fonts for the PDF report: bold 12 pt and regular 8 pt, both black.
        /// </summary>
        private iTextSharp.text.Font timesTabulate = new iTextSharp.text.Font(bfTimes, 12f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        private iTextSharp.text.Font timesRegular = new iTextSharp.text.Font(bfTimesRegular, 8f, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);

        private byte _sensorFirmwareUpgradeID = 255;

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
        private System.ComponentModel.BackgroundWorker backgroundWorkerFirmwareUpgrade;
        private System.Windows.Forms.Timer USBCommand;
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
        private System.Windows.Forms.TabPage tabPageDiag;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTools;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonGetAddressAndResetButtonState;
        private System.Windows.Forms.Label labelRemoteAlarmResetButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonDiagRelayApply;
        private System.Windows.Forms.ComboBox comboBoxRelay;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonDiagLight;
        private System.Windows.Forms.ComboBox comboBoxELSiLight;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button buttonDiagSensorLight;
        private System.Windows.Forms.ComboBox comboBoxSensorID;
        private System.Windows.Forms.Button buttonRefreshSensorStatus;
        private System.Windows.Forms.TabPage tabPageBootLog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel34;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Button buttonBootLogClear;
        private System.Windows.Forms.Button buttonBootLogRefresh;
        private System.Windows.Forms.DataGridView dataGridViewBootLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogTime;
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
        private System.Windows.Forms.Label labelDiscoverAlarmButton;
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

        public MainSMBRCForm(TORRALIN.MainSMBRCForm form)
        {
            // InitializeComponent must run first, because every call after it works on
            // designer-created controls.
            InitializeComponent();
            // Main form Setup
            InitUpdateDelegate();
            InitCommunicationStatus();
            mParent = form;

            // With the page list empty, no page shows until a tree selection adds one.
            TabControlMain.TabPages.Clear();
            setSetupUI();
            initDiagnosticDropdownList();
            

        }


        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {          
            AboutBox1 MyAboutBox = new AboutBox1();
            // ShowDialog blocks until the about box is closed.
            MyAboutBox.ShowDialog();
            FTDI ftdi = new FTDI();
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnects first. It then stops the realtime timer so no further GetRealtimeData
            // request goes out, and finally drops any commands still queued in TORRALIN.
            disconnectMonitor();
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
        }

        private void btnHideTree_Click(object sender, EventArgs e)
        {
            // Toggles the tree panel. The button's icon and text always describe what the next
            // click will do.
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

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs before anything else, so a second copy reports the error before it tries to
            // connect.
            checkApplicationDuplicate();
            showMainFormTitle();
            treeView1.ExpandAll();
            // The parent's node name is read before connectToMonitor and assigned after it, so the
            // selection below targets the node the parent last showed.
            string lastNodeName = mParent.nodeName;
            connectToMonitor();
            nodeName = lastNodeName;
            treeView1.Select();
            // Searches only the top-level nodes and their direct children. The inner break leaves
            // only the inner loop, so the scan goes on, and a later match under another top node
            // would replace the selection. Setting SelectedNode raises treeView1_AfterSelect,
            // which builds that page. If nothing matches, no node is selected and TabControlMain
            // stays empty.
            foreach (TreeNode t in treeView1.Nodes)
            {
                if (t.Name == nodeName)
                {
                    treeView1.SelectedNode = t;
                    break;
                }
                else
                {
                    foreach (TreeNode tn in t.Nodes)
                    {
                        if (tn.Name == nodeName)
                        {
                            treeView1.SelectedNode = tn;
                            break;
                        }
                    }
                }
            }
            // The window is maximized only after the tree selection and the connection attempt.
            this.WindowState = FormWindowState.Maximized;
        }


        private void showMainFormTitle()
        {
            this.Text = "ELSi Configurator";

            // Called on every title setup, so the controls listed in DisableDebuggerFeature are
            // hidden in every run.
            DisableDebuggerFeature();
               
        }


        private void DisableDebuggerFeature()
        {
            // Hides the model and serial number setters, removes the system information page from
            // the Tools tabs, and hides and disables the level light counts group.
            btnSetModelNumber.Enabled = false; btnSetModelNumber.Visible = false;
            buttonSetSerialNumber.Enabled = false; btnSetModelNumber.Enabled = false;
            TabControlTools.TabPages.Remove(tabPageSetSystemInformation);


            groupBoxLevelLightCounts.Enabled = false;
            groupBoxLevelLightCounts.Visible = false;
        }


        private void updateStatus(string IP)
        {
            // bConnected, not IP, decides between online and offline. An empty IP shows plain
            // "Connected". A null IP is not equal to "", so it takes the first branch and shows
            // "Connected to " with nothing after it.
            if (bConnected)
            {
                if (IP != "")
                {
                    
                    toolStripStatusLabel1.Text = "Connected to "+IP;                 
                }   
                else {
                    toolStripStatusLabel1.Text = "Connected";
                }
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
            // Environment.CurrentDirectory is the process working directory, which can differ from
            // the folder that holds the executable. The help path therefore depends on how the
            // program was started.
            String currentPath = Environment.CurrentDirectory;
            String helpFile = currentPath + "\\Documentation\\UXIM_UXTM_Configurator.chm";
            helpProvider1.HelpNamespace = helpFile;
        }

        #region forbid  Multi Instances

        /// <summary>
        /// Gets all processes that share this process's name. For each one whose Id differs from
        /// this process, it compares the executing assembly's location (forward slashes turned into
        /// backslashes) with this process's own main module file name. It returns that process on
        /// the first equal comparison, or null if no process gives one.
        /// </summary>
        public static Process RunningInstance()
        {
            // Get the current process & name
            Process currentProcess = Process.GetCurrentProcess();
            Process[] procs = Process.GetProcessesByName(currentProcess.ProcessName);

            // Find any other duplicate(s) in the process list
            foreach (Process proc in procs)
            {
                // Check if a process is not the current running process
                if (proc.Id != currentProcess.Id)
                {
                    // Check if the processes match
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", @"\") == currentProcess.MainModule.FileName)
                    {
                        return proc;
                    }
                }
            }

            // Return null if another instance was not found
            return null;
        }


        /// <summary>
        /// When another instance is found, the user sees an error box and Application.Exit is
        /// called. Application.Exit returns to its caller, so control then goes back to
        /// MainForm_Load.
        /// </summary>
        private void checkApplicationDuplicate()
        {

            // Check if it is duplicate run
            if (RunningInstance() != null)
            {
                MessageBox.Show("ELSi Configurator cannot be started because another instance is running.",
                              "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

        }
        #endregion

        private void EnableRealtimeNode()
        {
            // Shows only the realtime page. The timer is started only if it is not running, so a
            // running timer keeps its tick count.
            TabControlMain.TabPages.Clear();
            TabControlMain.TabPages.Add(tabPageRealtimeData);

            if (!RealtimeReadingTimer.Enabled)
            {
                RealtimeReadingTimer.Enabled = true;
            }
        }



        private void enableFirmwareUpgradeTab()
        {
                /* enable bootload mode */
                treeView1.SelectedNode = treeView1.Nodes["NodeRoot"].Nodes["NodeTools"];
                TabControlTools.SelectedTab = TabControlTools.TabPages["TabToolsFirmwareUpload"];
        }

        // ---------------  This is main function preparing the contents for each tab  -----------------------
        public void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the selected node highlighted while focus moves to the page on the right.
            treeView1.HideSelection = false;
            // While the realtime timer runs, queued commands are cleared before the newly selected
            // page sends its own requests.
            if (RealtimeReadingTimer.Enabled)
            {
                TORRALIN.clearCommand();
            }

            // Only one page shows at a time: the list is emptied and the chosen node adds its page
            // back. Scanning restarts on every selection, and only the report node stops it again.
            TabControlMain.TabPages.Clear();
            TORRALIN.startMonitorScan();
            switch (treeView1.SelectedNode.Name)
            {
                case "NodeRootELS":
                    TabControlMain.TabPages.Add(tabPageRoot);
                    break;
                case "NodeRealtimeELS":
                    TabControlMain.TabPages.Add(tabPageRealtimeData);
                    // Once on, the timer is not turned off by the root, alarm, setup or report
                    // nodes, so readings keep coming while those pages show.
                    if (!RealtimeReadingTimer.Enabled) RealtimeReadingTimer.Enabled = true;
                    break;
                case "NodeAlarmStatusELS":
                     TabControlMain.TabPages.Add(tabPageAlarm);
                     // Alarm records are requested as soon as the alarm page is added.
                     gettingAlarmRecord();
                    break;
                case "NodeSetupELS":
                    TabControlMain.TabPages.Add(tabPageSetup);
                    // Setup always opens on its first sub-page, and the configuration request is
                    // sent directly from here.
                    TabControlSubSetup.SelectedIndex = 0;
                    getSystemConfiguration();
                    break;
                case "NodeToolsELS":
                    TabControlMain.TabPages.Add(tabPageTools);
                    // After SelectedIndex is set to 0, SelectedTab is always the first Tools page,
                    // so the branch that runs depends only on which page is first. The two other
                    // branches both stop the timer and clear queued commands.
                    TabControlTools.SelectedIndex = 0;
                    if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
                    {
                        GetHardwareSystemNumber();
                    }
                    else
                        if (TabControlTools.SelectedTab.Name == "TabToolsFirmwareUpload")
                        {
                            RealtimeReadingTimer.Enabled = false;
                            TORRALIN.clearCommand();
                        }
                        else
                        {
                            RealtimeReadingTimer.Enabled = false;
                            TORRALIN.clearCommand();
                        }
                    break;
                case "NodeReportELS":
                    // The scan started above is stopped again for the report page.
                    TORRALIN.stopMonitorScan(0);
                    TabControlMain.TabPages.Add(tabPageReport); 
                    break;

                default:
                    // Any other node belongs to the parent. Its name is stored there, the parent's
                    // tree is refreshed, and this form is hidden rather than closed, so its timer
                    // and fields stay as they are.
                    mParent.nodeName = treeView1.SelectedNode.Name;
                    mParent.treeView1_Refresh();
                    this.Hide();
                    break;
            }

        }

        private void getSystemConfiguration()
        {
            // The request is sent first, then the splash appears with its status text. The first
            // realtime population in populateTemperatureAndStatus is one place that closes it.
            TORRALIN.getSystemConfiguration();
            StartSplashScreen();
            upDateSplashStatusText("Loading configuration from monitor");
        }

        private void RealtimeReadingTimer_Tick(object sender, EventArgs e)
        {
            // Requests realtime data on every second tick. After a request the counter is 0: the
            // next tick makes it 1 and is skipped, the one after makes it 2 and sends. The
            // starting value 2 becomes 3 on the first tick, which also sends.
            timerLoadCellReading++;

            if (timerLoadCellReading >= 2)
            {
                TORRALIN.GetRealtimeData();
                timerLoadCellReading = 0;
            }
        }

        private void updateSensorDiagnosticList()
        {
            // Rebuilds the diagnostic sensor list only when its size differs from totalCellSensor,
            // so the user's choice survives refreshes where the count is unchanged. Entries are
            // 1-based text, so three sensors give "1", "2" and "3", and the first is selected. A
            // count of 0 leaves an empty list with nothing selected.
            if (comboBoxSensorID.Items.Count != TORRALIN.realtimeData.totalCellSensor)
            {
                comboBoxSensorID.Items.Clear();

                for (int i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
                {
                    comboBoxSensorID.Items.Add((i+1).ToString());
                }
                if (comboBoxSensorID.Items.Count != 0)
                {
                    comboBoxSensorID.SelectedIndex = 0;
                }
            }
        }

        private void populateTemperatureAndStatus()
        {
  
            toolStripSystemStatus.Text = TORRALIN.realtimeData.systemStatusString;
            // The icon is chosen by a case-sensitive search for "Alarm" in the monitor's status
            // string. Any other text shows the monitor-mode icon.
            if (toolStripSystemStatus.Text.Contains("Alarm"))
            {
                toolStripSystemStatus.Image = global::TORRALIN.Properties.Resources.ActiveAlarm;
            }
            else
            {
                toolStripSystemStatus.Image = global::TORRALIN.Properties.Resources.MonitorMode; 
            }
            populateSensorDeviceInformation();
            updateSensorDiagnosticList();
            // The menu caption carries the history alarm count, for example "Retrieve History
            // Alarm (3)".
            retrieveHistoryAlarmToolStripMenuItem.Text = "Retrieve History Alarm (" + TORRALIN.realtimeData.totalHistoryAlarm.ToString() +")";
            
            // Only the first population closes the splash screen; after that, initLoading stays
            // false.
            if (initLoading)
            {
                StopSplashScreen();
                initLoading = false;
            }

            // The monitor returns thresholds in hundredths of a degree. Divided by 10 they are in
            // tenths, as DrawCellReadingBargraph expects, so a raw 4500 becomes 450.
            float Temperature_HighThreshold = TORRALIN.alarmSetup.getTemperature().High / 10.0f;
            float Temperature_LowThreshold =  TORRALIN.alarmSetup.getTemperature().Low / 10.0f;
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                // The thresholds are in tenths of a degree here, so the factor 90/50 (9/5) comes
                // with an offset of 320 tenths, the 32 degrees the cell readings below add. For
                // example, 40.0 C (400) gives 400*1.8+320 = 1040, drawn as 104.0 F.
                Temperature_HighThreshold = Temperature_HighThreshold * 90 / 50 + 320;
                Temperature_LowThreshold = Temperature_LowThreshold * 90 / 50 + 320;
            }

            // Per-cell values in display units. The Fahrenheit branch uses 9/5 and +32, so 25 C
            // shows as 77 F. The array length follows totalCellSensor, so with no sensors the
            // graphs receive an empty array.
            double[] cellTemperature = new double[TORRALIN.realtimeData.totalCellSensor];
            for (int i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
            {
                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    cellTemperature[i] = TORRALIN.realtimeData.getCellTemperature(i) * 9.0 / 5.0 + 32.0;
                }
                else
                {
                    cellTemperature[i] = (double)TORRALIN.realtimeData.getCellTemperature(i);
                }
            }

            // Only the axis title differs between the two units; the data and thresholds are
            // already converted.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                DrawCellReadingBargraph(temperatureGraph, "Cell Temperature", "Temperature (F)", cellTemperature, Temperature_HighThreshold, Temperature_LowThreshold, 1);
            }
            else
            {
                DrawCellReadingBargraph(temperatureGraph, "Cell Temperature", "Temperature (C)", cellTemperature, Temperature_HighThreshold, Temperature_LowThreshold, 1);
            }

            // Once the temperature graph is drawn, the same array is refilled slot by slot with
            // each cell's level reading.
            for (int i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
            {
                cellTemperature[i] = (double)TORRALIN.realtimeData.getCellLevel(i);
            }

            DrawLevelReadingBargraph(cellTemperature);
        }

        private void PopulateScanReading()
        {
            // A failed communication only changes the status text. The displays are still
            // refreshed from whatever realtimeData currently holds.
            if (!TORRALIN.bComOK)
            {
                toolStripStatusLabel1.Text = "Not responding!";
            }

            populateTemperatureAndStatus();
        }

        private void enableSummary()
        {
            // Enabling or disabling the summary panel applies to every control inside it.
            tableLayoutPanel1.Enabled = true;
        }
        private void disableSummary()
        {
            tableLayoutPanel1.Enabled = false;
        }

        private void getAlarmThreshold()
        {
            // Thresholds are requested only for a standalone unit. Otherwise nothing is sent and
            // no splash appears, so the threshold page keeps its current values.
            if (isStandaloneUnit())
            {
                TORRALIN.getAlarmThreshold();
                StartSplashScreen();
                upDateSplashStatusText("Loading alarm threshold from monitor");
            }
        }

        private void TabControlSubSetup_Selected(object sender, TabControlEventArgs e)
        {
            // Each setup page loads its own data when selected. The names page asks for site
            // information and the hardware system number. Any page not listed requests the
            // configuration without showing a splash screen.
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
                    TORRALIN.getSystemConfiguration();
                    break;
            }
        }

        private void getSiteInformation()
        {
            TORRALIN.getSiteInformation();
            StartSplashScreen();
            upDateSplashStatusText("Loading site information from monitor");
        }

        private void TabControlSubSetup_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-drawn tab headers are painted by TabPageRedraw.
            TabPageRedraw(TabControlSubSetup,e);
        }

        private ushort getTemperatureValueFromBox(float Value)
        {
            // Converts a displayed temperature to unsigned hundredths of a degree Celsius. In
            // Fahrenheit mode, 104.0 becomes (104-32)*5/9 = 40.0 and then 4000. Any value at or
            // below 32 F becomes 0 instead of going negative. The cast truncates, so 40.005 C
            // gives 4000, and the ushort covers 0 to 655.35 C.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
  
                if (Value > 32.0)
                {
                    Value = (float)((Value - 32.0) * 5.0 / 9.0);

                }
                else
                {
                    Value = 0;
                }
            }

            return (ushort)(Value * 100);
        }

        private float setTemperatureValue2Box(ushort Value)
        {
            // Reverses getTemperatureValueFromBox: 4000 becomes 40.00 C, or 104.0 F when the
            // configuration selects Fahrenheit. Any ushort maps to 0.00 through 655.35 C before
            // conversion.
            float f = Value;
            f = f / 100;
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                f = (float)(f * 9.0 / 5.0 + 32.0);   
            }
            return f;

        }

    }

}

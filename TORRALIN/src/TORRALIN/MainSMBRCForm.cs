/*
 * Declares the state of the main configuration form and its controls: a CPort created with the
 * form and exposed publicly, a few mutable numeric fields, sample-count constants, flash layout
 * constants, and a long list of menu, tool strip, tab page, graph, grid, timer and custom-control
 * fields. None of the control fields has an initializer, so each holds null until something
 * assigns it, and touching one before that throws NullReferenceException. Four StringSummary
 * controls are among them, and each must have its Type set before any value, because setting Type
 * clears what was shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;            // for USB driver access (from FTDI)
using System.Net.NetworkInformation;
using System.Net.Sockets;
using ZedGraph;
using System.Management;
using ExcelLibrary.SpreadSheet;
using System.Threading;
using System.ComponentModel;


namespace TORRALIN
{     
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// One CPort is built when the form is constructed and lasts as long as the form. Because
        /// the field is public and not readonly, outside code can read or reassign it, and anything
        /// holding the earlier reference keeps using that instance.
        /// </summary>
        public CPort port = new CPort();
            
        /// <summary>
        /// Has no initializer, so it is null until assigned and must be checked before use.
        /// </summary>
        TreeNode tn;
        /// <summary>
        /// Public and mutable, starting at 0; any code holding the form can change it, and nothing
        /// here limits its range.
        /// </summary>
        public int thresholdType = 0;
        
        /// <summary>
        /// Max and Min have no initializer, so both start at 0.0 as C# field defaults.
        /// </summary>
        double Max;
        double Min;
        /// <summary>
        /// The sample counts are ushort constants, so each must fit in 0 to 65535. Arithmetic on
        /// them is done in int, so TOTAL_R_SAMPLES * 2 is the int 2048, evaluated at compile time.
        /// </summary>
        private const ushort TOTAL_R_SAMPLES = 1024;
        /// <summary>
        /// At 200, this is smaller than the other two counts, which are both 1024.
        /// </summary>
        private const ushort TOTAL_CORRELATED_SAMPLES = 200;
        private const ushort TOTAL_PARAMETER_SAMPLES = 1024;

        /// <summary>
        /// Public consts are copied into any assembly that reads them when that assembly is
        /// compiled, so changing one also means rebuilding those assemblies. 0x100 is 256 bytes.
        /// </summary>
        public const UInt32 FLASH_PAGE_SIZE_BYTES = 0x100; /* 256 Bytes size Page */
        /// <summary>
        /// 0x40 is 64 words, so a word here is 256 / 64 = 4 bytes; this constant and the byte size
        /// must change together.
        /// </summary>
        public const UInt32 FLASH_PAGE_SIZE_WORDS = 0x40; /* 64 Words size Page */
        /// <summary>
        /// 0x100000 is 1,048,576, which is a multiple of 0x100, so stepping from it by whole pages
        /// stays page-aligned: three pages on is 0x100000 + 3 × 0x100 = 0x100300.
        /// </summary>
        public const UInt32 AT91C_IFLASH = 0x100000; /* base address of FLASH Memory */

        /// <summary>
        /// Neither Lines nor LineData has an initializer, so both hold their type's default until
        /// assigned.
        /// </summary>
        private string[] Lines;
        private SLineData LineData;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// A ToolStripButton raises Click like a Button but sits inside a ToolStrip. btnResetAlarm
        /// here and ButtonResetAlarm further down are two separate controls despite their similar
        /// names.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnResetAlarm;
        private System.Windows.Forms.ToolStripButton btnStartStopResistance;
        private System.Windows.Forms.ToolStripButton btnMode;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox TORRALINGroupBox;
        private System.Windows.Forms.Label LabelAmbient1Value;
        /// <summary>
        /// Paired by name with the graph fields CellVoltageGraph, TemperatureGraph, IntercellRGraph
        /// and, further down, InternalRGraph.
        /// </summary>
        private System.Windows.Forms.TabControl TabControlCellReading;
        private System.Windows.Forms.TabPage TabVoltage;
        /// <summary>
        /// ZedGraph draws from the control's GraphPane; after curves change, AxisChange and then
        /// Invalidate or Refresh are needed before the plot shows the new data.
        /// </summary>
        private ZedGraph.ZedGraphControl CellVoltageGraph;
        private System.Windows.Forms.TabPage TabTemperature;
        private ZedGraph.ZedGraphControl TemperatureGraph;
        private System.Windows.Forms.TabPage TabInternalR;
        private System.Windows.Forms.TabPage TabIntercellR;
        private ZedGraph.ZedGraphControl IntercellRGraph;
        private System.Windows.Forms.TabControl TabControlSubSetup;
        private System.Windows.Forms.TabPage TabPageSetupGeneral;
        /// <summary>
        /// TextBox accepts any text, so a number read from it has to be parsed and range-checked by
        /// the reader; for example, "300" here would not fit a byte.
        /// </summary>
        private System.Windows.Forms.TextBox Rs485AddressBox;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// A ComboBox reports SelectedIndex as -1 when nothing is selected, so code reading it must
        /// handle that case before using it as an index.
        /// </summary>
        private System.Windows.Forms.ComboBox SystemConfigurationComBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ResistanceTestIntervalBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// DateTimePicker.Value is always a valid DateTime, unlike the free-text boxes around it.
        /// </summary>
        private System.Windows.Forms.DateTimePicker InstallDatePicker;
        private System.Windows.Forms.TabPage TabPageSetupAlarmThreshold;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer MainSplitControl;
        private System.Windows.Forms.Label LabelPCBRevision;
        private System.Windows.Forms.Label LabelApplicationVersion;
        /// <summary>
        /// Eight alarm-named text columns are declared further down, from AlarmNumber through
        /// AlarmStartTime with ColumnThreshold among them.
        /// </summary>
        private System.Windows.Forms.DataGridView AlarmDataGridView;
        private System.Windows.Forms.Button ButtonResetAlarm;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, and only after Start or Enabled =
        /// true. A slow Tick handler freezes the form, and ticks due in the meantime do not queue
        /// up.
        /// </summary>
        private System.Windows.Forms.Timer RealtimeReadingTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Each Forms timer runs on its own Interval, in milliseconds. Because all of their ticks
        /// run on the one UI thread, two handlers never run at the same moment.
        /// </summary>
        private System.Windows.Forms.Timer StatusTimer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelLowAmbient;
        private System.Windows.Forms.Label labelHighAmbient;
        private System.Windows.Forms.Label labelCell2Ambient;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button ButtonSendThreshold;
        /// <summary>
        /// These sixteen threshold text boxes run from LowCellBox to DischargeTriggerBox.
        /// HighCellBox is declared apart from them, further down, so a change to the cell pair must
        /// cover both places.
        /// </summary>
        private System.Windows.Forms.TextBox LowCellBox;
        private System.Windows.Forms.TextBox HighResistanceBox;
        private System.Windows.Forms.TextBox LowResistanceBox;
        private System.Windows.Forms.TextBox HighTemperatureBox;
        private System.Windows.Forms.TextBox LowTemperatureBox;
        private System.Windows.Forms.TextBox HighIntercellBox;
        private System.Windows.Forms.TextBox HighAmbientBox;
        private System.Windows.Forms.TextBox LowAmbientBox;
        private System.Windows.Forms.TextBox HighOvBox;
        private System.Windows.Forms.TextBox LowOvBox;
        private System.Windows.Forms.TextBox HighStringBox;
        private System.Windows.Forms.TextBox HighRippleBox;
        private System.Windows.Forms.TextBox HighFloatBox;
        private System.Windows.Forms.TextBox LowFloatBox;
        private System.Windows.Forms.TextBox Cell2AmbientBox;
        private System.Windows.Forms.TextBox DischargeTriggerBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button ButtonRTest;
        /// <summary>
        /// Like the other Forms timers, RTestTimer ticks on the UI thread, so its handler can
        /// update LabelRTestCell and RTestProgressBar directly.
        /// </summary>
        private System.Windows.Forms.Timer RTestTimer;
        private System.Windows.Forms.Label LabelRTestCell;
        private ZedGraph.ZedGraphControl InternalRGraph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        /// <summary>
        /// ProgressBar.Value must stay within Minimum and Maximum, or setting it throws
        /// ArgumentOutOfRangeException; a percentage should be clamped to the bar's range before it
        /// is assigned.
        /// </summary>
        private System.Windows.Forms.ProgressBar FirmwareUpgradeStatusProgressBar;
        private System.Windows.Forms.Button UpgradeButton;
        private System.Windows.Forms.Button FileBrowserButton;
        private System.Windows.Forms.TextBox FileNameBox;
        private System.Windows.Forms.Label LabelBootloaderVersion;
        private System.Windows.Forms.Button ButtonCalibration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label labelAmbient1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label LabelDin1;
        private System.Windows.Forms.Label LabelDin2;
        private System.Windows.Forms.Label LabelDin3;
        private System.Windows.Forms.Button ButtonGetAlarm;
        private System.Windows.Forms.TabControl TabControlTools;
        private System.Windows.Forms.TabPage TabToolsGeneral;
        private System.Windows.Forms.TabPage TabToolsFirmwareUpload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.ToolStripButton btnHideTree;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.Button btnAlarmContact;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlarmButtons;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// An ImageList serves images by index or key, so reordering its images changes which
        /// picture an index-based reference shows.
        /// </summary>
        private System.Windows.Forms.ImageList Icon16x16;
        private System.Windows.Forms.ImageList Icon24x24;
        private System.Windows.Forms.ToolStripStatusLabel StatusRunningMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel StatusAlarmDisableTimer;
        /// <summary>
        /// The four edge ToolStripPanels and ContentPanel are the parts of a ToolStripContainer
        /// layout, with strips docking at the edges around the content.
        /// </summary>
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.Label LabelRealtime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private System.Windows.Forms.ImageList TabPageButtonImage;
        private System.Windows.Forms.TabPage TabToolLoadTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private System.Windows.Forms.GroupBox groupBoxLoadTestDataAnalysis;
        private System.Windows.Forms.Button buttonLoadTest;
        private System.Windows.Forms.TabPage TabToolRawCounts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel27;
        private System.Windows.Forms.Label LabelRawCountsMax;
        private System.Windows.Forms.Label LabelRawCountsMin;
        private System.Windows.Forms.Label LabelRawCountsAvg;
        private System.Windows.Forms.Label LabelRawCountsRms;
        private System.Windows.Forms.Label LabelRawCountsSD;
        private System.Windows.Forms.Label LabelRawCountsDelta;
        private System.Windows.Forms.ComboBox ComboBoxRawCountsParameter;
        private System.Windows.Forms.Button btnGetRawCounts;
        private System.Windows.Forms.Label label29;
        private ZedGraph.ZedGraphControl ParameterRawCountsGraph;
        /// <summary>
        /// DoWork runs on a thread-pool thread, so it must not touch controls such as
        /// FirmwareUpgradeStatusProgressBar directly. ReportProgress and RunWorkerCompleted raise
        /// their events on the UI thread when the worker is started from it, and ReportProgress
        /// throws unless WorkerReportsProgress is true.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerFirmwareUpgrade;
        /// <summary>
        /// Despite its name, USBCommand is a Timer, not a command object; like the other Forms
        /// timers, its Tick runs on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer USBCommand;
        private System.Windows.Forms.CheckBox CheckBoxCorrelatedSample;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private System.Windows.Forms.DataGridView DischargeDataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel28;
        private System.Windows.Forms.Button ButtonRefreshDischarge;
        private System.Windows.Forms.Button ButtonClearDischarge;
        private System.Windows.Forms.ComboBox ComboBoxRs485Baudrate;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Declared as WizardTabControl rather than a plain TabControl; the pages after it are
        /// typed as ordinary TabPage.
        /// </summary>
        private WizardTabControl TabControlMain;
        private System.Windows.Forms.TabPage tabPageRoot;
        private System.Windows.Forms.TabPage tabPageRealtimeData;
        private System.Windows.Forms.TabPage tabPageAlarmStatus;
        private System.Windows.Forms.TabPage tabPageSetup;
        private System.Windows.Forms.TabPage tabPageDischarge;
        private System.Windows.Forms.TabPage tabPageTools;
        private System.Windows.Forms.Button buttonSendConfig;
        private System.Windows.Forms.TabPage TabToolGainCalibration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel29;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel30;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonGetGainInputRawCounts1;
        private System.Windows.Forms.TextBox textBoxGainCalInput1;
        private System.Windows.Forms.ComboBox comboBoxGainCalSelection;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel31;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dataGridViewGainCalibration;
        private System.Windows.Forms.Button buttonUpdateCalibration;
        private System.Windows.Forms.Label labelGainCalRawCounts1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label labelPowerSelectTitle;
        private System.Windows.Forms.Label labelPowerSelect;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button buttonGetGainInputRawCounts2;
        private System.Windows.Forms.Label labelGainCalRawCounts2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.DataGridViewTextBoxColumn GainName;
        private System.Windows.Forms.DataGridViewTextBoxColumn K;
        private System.Windows.Forms.DataGridViewTextBoxColumn GainOffset;
        private System.Windows.Forms.TextBox textBoxGainCalInput2;
        private System.Windows.Forms.ComboBox comboBoxGainSelection;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.CheckBox checkBoxUpdateShunt;
        /// <summary>
        /// DischargeNumber is declared here, apart from the six other discharge columns that appear
        /// later, from DischargeString through DischargeEndAmbient.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeNumber;
        private System.Windows.Forms.TabPage tabPageSetupNetwork;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel33;
        /// <summary>
        /// These come from IPAddressControlLib rather than Windows Forms; the network mask is a
        /// ComboBox next to them, not an address control.
        /// </summary>
        private IPAddressControlLib.IPAddressControl ipAddressControlNetworkIP;
        private IPAddressControlLib.IPAddressControl ipAddressControlNetworkGateway;
        private System.Windows.Forms.ComboBox comboBoxNetworkNetMask;
        private System.Windows.Forms.Button buttonNetworkApply;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ToolStripMenuItem documentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calnorixOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calnorixMoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bRCConfiguratorHelpToolStripMenuItem;
        /// <summary>
        /// Valid TCP and UDP ports run from 0 to 65535. TextBox does not enforce this, so the text
        /// must be parsed and checked before use.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPortNumber;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        /// <summary>
        /// A HelpProvider attaches help strings or help topics to individual controls through its
        /// Set methods and shows them when F1 is pressed on that control.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TabPage TabPageToolBootLog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel34;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.DataGridView dataGridViewBootLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBootLogTime;
        private System.Windows.Forms.Button buttonBootLogRefresh;
        private System.Windows.Forms.Button buttonBootLogClear;
        /// <summary>
        /// toolStripButtonConnect and toolStripStatusIcon are separate controls, one in a tool
        /// strip and one in the status strip.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusIcon;
        private System.Windows.Forms.TabPage TabPageVelledex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel35;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button buttonYDNTest;
        private System.Windows.Forms.Label labelYDNResult;
        private System.Windows.Forms.Button buttonLatchAlarm;
        private System.Windows.Forms.Label labelLatchAlarm;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox textBoxENPBarCode;
        private System.Windows.Forms.Button buttonSetENPBarCode;
        private System.Windows.Forms.CheckBox checkBoxNegtiveInput;
        private System.Windows.Forms.TabPage tabPageSetSystemInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel36;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Button btnSetSystemNumber;
        private System.Windows.Forms.TextBox TextBoxModelNumber;
        private System.Windows.Forms.TextBox TextBoxSerialNumber;
        private System.Windows.Forms.TextBox textBoxSubVersion;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelModelNumber;
        private System.Windows.Forms.Label labelTemperatureUnit;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// RadioButtons with AutoCheck on uncheck each other only among buttons that share the same
        /// parent container, so the °C and °F choice stays exclusive only while both sit in the
        /// same panel.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonTempC;
        private System.Windows.Forms.RadioButton radioButtonTempF;
        private System.Windows.Forms.TabPage tabPageSiteInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel32;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button buttonUpdateSiteInformation;
        private System.Windows.Forms.TextBox textBoxString4Name;
        private System.Windows.Forms.TextBox textBoxString3Name;
        private System.Windows.Forms.TextBox textBoxString2Name;
        private System.Windows.Forms.TextBox textBoxString1Name;
        private System.Windows.Forms.TextBox textBoxBatteryName;
        private System.Windows.Forms.TextBox textBoxLocationName;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button buttonUpdateRemotePassword;
        private System.Windows.Forms.TextBox textBoxRemotePassword;
        private System.Windows.Forms.GroupBox groupBox15;
        /// <summary>
        /// A separate Forms timer, so its interval and enabled state are independent of the other
        /// timers.
        /// </summary>
        private System.Windows.Forms.Timer timerGroundFault;
        private System.Windows.Forms.Button buttonDischargeDetail;
        private ZedGraph.ZedGraphControl zedGraphControlLT;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.Button buttonLoadTestExport;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxLTCellChannal;
        private System.Windows.Forms.ComboBox comboBoxLTLoadStep;
        private System.Windows.Forms.Label labelLTAvg;
        private System.Windows.Forms.Label labelLTMax;
        private System.Windows.Forms.Label labelLTMin;
        private System.Windows.Forms.Label labelLTStd;
        private System.Windows.Forms.Label labelLTRms;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        /// <summary>
        /// Three load-test radio buttons share the exclusive-choice rule above, which holds only
        /// while all three sit in the same container.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonLTLoaded;
        private System.Windows.Forms.RadioButton radioButtonLTTestI;
        private System.Windows.Forms.RadioButton radioButtonLTUnloaded;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelTemperatureSetup;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox checkBoxEnableCellTemperature;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelITSetup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        /// <summary>
        /// Four intertier rows each use the same field pattern, a High text box plus a String and a
        /// Cell combo box numbered 1 to 4; all twelve fields must be read together for any one row.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxIT1High;
        private System.Windows.Forms.TextBox textBoxIT2High;
        private System.Windows.Forms.TextBox textBoxIT3High;
        private System.Windows.Forms.TextBox textBoxIT4High;
        private System.Windows.Forms.ComboBox comboBoxIT1String;
        private System.Windows.Forms.ComboBox comboBoxIT2String;
        private System.Windows.Forms.ComboBox comboBoxIT3String;
        private System.Windows.Forms.ComboBox comboBoxIT4String;
        private System.Windows.Forms.ComboBox comboBoxIT1Cell;
        private System.Windows.Forms.ComboBox comboBoxIT2Cell;
        private System.Windows.Forms.ComboBox comboBoxIT3Cell;
        private System.Windows.Forms.ComboBox comboBoxIT4Cell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel40;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSetupGeneral;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.GroupBox groupBox23;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Label FirmwareUpgradeStatusLabel;
        private System.Windows.Forms.Label labelRawCountsValue;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonFactoryDefault;
        private System.Windows.Forms.TabPage tabPageSetupResistance;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.ComboBox comboBoxRtestMode;
        /// <summary>
        /// 50 Hz and 60 Hz are offered as radio buttons, so at most one is checked when both share
        /// a container.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton50HZ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton radioButton60HZ;
        private System.Windows.Forms.Button buttonSetupRTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel42;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// The same ProgressBar range rule applies here: Value outside Minimum to Maximum throws.
        /// </summary>
        private System.Windows.Forms.ProgressBar RTestProgressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Each of the four StringSummary controls clears itself whenever its Type is set, so Type
        /// comes first and the readings are written after it; it also holds at most eight rows, at
        /// indexes 0 to 7.
        /// </summary>
        private StringSummary.StringSummary stringSummary1;
        private StringSummary.StringSummary stringSummary2;
        private StringSummary.StringSummary stringSummary3;
        private StringSummary.StringSummary stringSummary4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.RadioButton radioButtonIntercellScale;
        private System.Windows.Forms.RadioButton radioButtonIntertierScale;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox textBoxTRCell2Ambient;
        private System.Windows.Forms.TextBox textBoxTRFloatCurrent;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label labelAmbient2;
        private System.Windows.Forms.Label LabelAmbient2Value;
        private System.Windows.Forms.TextBox textBoxGroundFault;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.CheckBox checkBoxEnableChargerCable;
        private System.Windows.Forms.TextBox textBoxChargerCablePositive;
        private System.Windows.Forms.TextBox textBoxChargerCableNegtive;
        /// <summary>
        /// The positive and negative ground fault text boxes are free text like the others, so
        /// their contents have to be parsed before use.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPositiveGroundFault;
        private System.Windows.Forms.TextBox textBoxNegativeGroundFault;
        private System.Windows.Forms.Label labelPGroundFault;
        private System.Windows.Forms.Label labelNGroundFault;
        private System.Windows.Forms.TabPage tabPageDiagnostic;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.ComboBox comboBoxDiagAlarmContact;
        private System.Windows.Forms.Button buttonDiagAlarmContact;
        private System.Windows.Forms.GroupBox groupBox28;
        private System.Windows.Forms.ComboBox comboBoxDiagVoltage;
        private System.Windows.Forms.Label labelDiagVoltage;
        private System.Windows.Forms.Button buttonDiagVoltage;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.ComboBox comboBoxDiagTestI;
        private System.Windows.Forms.Label labelDiagTestI;
        private System.Windows.Forms.Button buttonDiagTestI;
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.ComboBox comboBoxDiagIntertier;
        private System.Windows.Forms.Label labelDiagIntertier;
        private System.Windows.Forms.Button buttonDiagIntertier;
        private System.Windows.Forms.GroupBox groupBox31;
        private System.Windows.Forms.Button buttonDiagRs485;
        private System.Windows.Forms.GroupBox groupBox32;
        private System.Windows.Forms.Label labelPNGFResult;
        private System.Windows.Forms.Button buttonDiagPNGFTest;
        private System.Windows.Forms.GroupBox groupBox33;
        private System.Windows.Forms.ComboBox comboBoxDiagLightColor;
        private System.Windows.Forms.ComboBox comboBoxDiagLight;
        private System.Windows.Forms.Button buttonDiagLight;
        private System.Windows.Forms.TextBox textBoxGFOv;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxAmbientTemperature;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabPage tabPageReport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox groupBox34;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox35;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel38;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel37;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel39;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel43;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.TextBox textBoxReportOwnerCompanyName;
        private System.Windows.Forms.TextBox textBoxReportSiteContact;
        private System.Windows.Forms.TextBox textBoxReportOwnerAddress;
        private System.Windows.Forms.TextBox textBoxReportOwnerPhone;
        private System.Windows.Forms.TextBox textBoxReportOwnerEmail;
        private System.Windows.Forms.TextBox textBoxReportCustomer;
        private System.Windows.Forms.TextBox textBoxReportLocation;
        private System.Windows.Forms.TextBox textBoxReportBattery;
        private System.Windows.Forms.TextBox textBoxReportString;
        private System.Windows.Forms.TextBox textBoxReportTechnicianName;
        private System.Windows.Forms.TextBox textBoxReportAgentCompanyName;
        private System.Windows.Forms.TextBox textBoxReportRef;
        private System.Windows.Forms.TextBox textBoxReportSiteID;
        private System.Windows.Forms.TextBox textBoxReportEquipmentTag;
        private System.Windows.Forms.TextBox textBoxReportAgentAddress;
        private System.Windows.Forms.TextBox textBoxReportAgentPhone;
        private System.Windows.Forms.TextBox textBoxReportAgentEmail;
        private System.Windows.Forms.TextBox textBoxReportManufacture;
        private System.Windows.Forms.TextBox textBoxReportModel;
        private System.Windows.Forms.TextBox textBoxReportInstallDate;
        private System.Windows.Forms.TextBox textBoxReportCapacity;
        private System.Windows.Forms.TextBox textBoxReportAverageCellR;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button buttonCreateReport;
        private System.Windows.Forms.Button buttonLoadReport;
        /// <summary>
        /// ShowDialog on these dialogs returns DialogResult.OK only when the user confirms;
        /// FileName is meaningful only in that case.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialogReport;
        private System.Windows.Forms.TabPage tabPageSetupMinorAlarmThreshold;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel44;
        private System.Windows.Forms.GroupBox groupBoxMinorStringAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel45;
        private System.Windows.Forms.GroupBox groupBoxMinorCellAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel46;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel47;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Button buttonMinorApply;
        /// <summary>
        /// The ten minor AlarmThreshold fields here and the ten major ones further down use the
        /// same ten suffixes, from HighIntercell to ChargerCablePositive, so a parameter added to
        /// one set keeps the pair symmetric only if it is added to the other.
        /// </summary>
        private AlarnThreshold.AlarmThreshold atMinorHighIntercell;
        private AlarnThreshold.AlarmThreshold atMinorHighString;
        private AlarnThreshold.AlarmThreshold atMinorHighRipple;
        private AlarnThreshold.AlarmThreshold atMinorCell2Ambient;
        private AlarnThreshold.AlarmThreshold atMinorTRCell2Ambient;
        private AlarnThreshold.AlarmThreshold atMinorTRFloat;
        private AlarnThreshold.AlarmThreshold atMinorChargerCableNegative;
        private AlarnThreshold.AlarmThreshold atMinorPositiveGroundFault;
        private AlarnThreshold.AlarmThreshold atMinorNegativeGroundFault;
        private AlarnThreshold.AlarmThreshold atMinorChargerCablePositive;
        /// <summary>
        /// This is the high-cell counterpart to LowCellBox, which is declared with the other
        /// threshold text boxes much earlier.
        /// </summary>
        private System.Windows.Forms.TextBox HighCellBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label labelHighCellTemp;
        private System.Windows.Forms.Label labelLowCellTemp;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.TabPage tabPageSetupMajorAlarmThreshold;
        private System.Windows.Forms.TabPage tabPageSystem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSetupSystem;
        private System.Windows.Forms.GroupBox groupBox40;
        private System.Windows.Forms.CheckBox checkBoxPNGroundFaultEnable;
        private System.Windows.Forms.CheckBox checkBoxChargerCableEnable;
        private System.Windows.Forms.TextBox textBoxmajorDischargeTrigger;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.GroupBox groupBox41;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel53;
        /// <summary>
        /// The intertierAlarmThreshold fields run it1Enable to it8Enable. Numbers 1 to 4 are
        /// declared here and 5 to 8 later, in the order 8, 7, 5, 6, so code that walks them must
        /// list all eight explicitly.
        /// </summary>
        private intertierAlarmThreshold.intertierAlarmThreshold it1Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it2Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it3Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it4Enable;
        private System.Windows.Forms.GroupBox groupBox42;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel48;
        private System.Windows.Forms.GroupBox groupBoxMajorStringAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel49;
        /// <summary>
        /// The major counterparts of the minor AlarmThreshold set. The two TR controls and
        /// HighIntercell are declared a little further down, under their own group boxes.
        /// </summary>
        private AlarnThreshold.AlarmThreshold atMajorHighString;
        private AlarnThreshold.AlarmThreshold atMajorHighRipple;
        private AlarnThreshold.AlarmThreshold atMajorCell2Ambient;
        private AlarnThreshold.AlarmThreshold atMajorChargerCablePositive;
        private AlarnThreshold.AlarmThreshold atMajorChargerCableNegative;
        private AlarnThreshold.AlarmThreshold atMajorPositiveGroundFault;
        private AlarnThreshold.AlarmThreshold atMajorNegativeGroundFault;
        private System.Windows.Forms.GroupBox groupBox39;
        private AlarnThreshold.AlarmThreshold atMajorTRCell2Ambient;
        private AlarnThreshold.AlarmThreshold atMajorTRFloat;
        private System.Windows.Forms.GroupBox groupBoxMajorCellAlarm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel50;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel51;
        private AlarnThreshold.AlarmThreshold atMajorHighIntercell;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button buttonMajorApply;
        private System.Windows.Forms.GroupBox groupBox44;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel52;
        private System.Windows.Forms.Button buttonDigitalInputApply;
        /// <summary>
        /// Three DigitalInput controls are numbered 1 to 3, matching the three labels LabelDin1 to
        /// LabelDin3 declared earlier.
        /// </summary>
        private DigitalInput.DigitalInput digitalInput1;
        private DigitalInput.DigitalInput digitalInput2;
        private DigitalInput.DigitalInput digitalInput3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel54;
        private System.Windows.Forms.TabPage tabPageRBaseLine;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel56;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel57;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel59;
        private ZedGraph.ZedGraphControl graphBaselineR;
        private System.Windows.Forms.TabPage tabPageIntercellBaseline;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel60;
        private ZedGraph.ZedGraphControl graphBaselineIntercell;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeString;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeLowOv;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeHighStringCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn DischargeEndAmbient;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCellVoltageExport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRExport;
        private System.Windows.Forms.ToolStripMenuItem baselineResistanceToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageFiberOpticTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel58;
        private System.Windows.Forms.GroupBox groupBox45;
        private System.Windows.Forms.Button buttonFiberOpticTest;
        private System.Windows.Forms.Label labelFiberOpticResult;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.ComboBox comboBoxFiberOpticSerialPort;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.ComboBox comboBoxRs485Test;
        private System.Windows.Forms.CheckBox checkBoxtestFixture;
        private System.Windows.Forms.TabPage tabPageCorrelation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel61;
        private System.Windows.Forms.GroupBox groupBox46;
        private System.Windows.Forms.GroupBox groupBox47;
        private System.Windows.Forms.GroupBox groupBox48;
        private System.Windows.Forms.TextBox textBoxDischargeActual;
        private System.Windows.Forms.Button buttonDischargeCorrelation;
        private System.Windows.Forms.TextBox textBoxInternalRCRT;
        private System.Windows.Forms.TextBox textBoxInternalRMeasured;
        private System.Windows.Forms.Button buttonInternalRCorrelation;
        private System.Windows.Forms.ComboBox comboBoxIntercellReference;
        private System.Windows.Forms.Button buttonIntercellReference;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label labelDischargeFactor;
        private System.Windows.Forms.Label labelInternalRFactor;
        private System.Windows.Forms.Label labelDischargeMeasuredValue;
        private System.Windows.Forms.Label labelMostNegativeCell;
        private System.Windows.Forms.CheckBox checkBoxMostNegativeCell;
        /// <summary>
        /// History menu items: one loads, and the delete items cover alarm, resistance and all
        /// history, with the two separators dividing them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHistoryReadings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLoadHistoryReadings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteHisotryData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteHistoryAlarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteHistoryResistance;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteAllHistory;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox groupBox49;
        private System.Windows.Forms.Button buttonDemoHistoryData;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmStringNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmCellNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnThreshold;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmStartTime;
        /// <summary>
        /// The highLowAlarmThreshold fields form a major set (Ambient, Ov, Cell, Temperature,
        /// Float, and Resistance declared further down) and a minor set of the same six.
        /// highLowAlarmThreshold1 fits neither naming pattern.
        /// </summary>
        private highLowAlarmThreshold.highLowAlarmThreshold atMajorAmbientThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMajorOvThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMajorCellThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMajorTemperatureThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorCellThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorResistanceThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorTemperatureThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorAmbientThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold highLowAlarmThreshold1;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorOvThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMinorFloatThreshold;
        private highLowAlarmThreshold.highLowAlarmThreshold atMajorFloatThreshold;
        private System.Windows.Forms.GroupBox groupBoxFloatFactor;
        private System.Windows.Forms.Label labelFloatMeasuredValue;
        private System.Windows.Forms.Label labelFloatFactor;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.TextBox textBoxFloatActual;
        private System.Windows.Forms.Button buttonFloatCorrelation;
        private System.Windows.Forms.GroupBox groupBoxRippleCorrelation;
        private System.Windows.Forms.Label labelRippleMeasuredValue;
        private System.Windows.Forms.Label labelRippleFactor;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.TextBox textBoxRippleActual;
        private System.Windows.Forms.Button buttonRippleCorrelation;
        private System.Windows.Forms.GroupBox groupBox36;
        /// <summary>
        /// The major and minor intertier settings use the same intertierThresholdEnableLatch
        /// control type, one instance each.
        /// </summary>
        private intertierThresholdEnableLatch.intertierThresholdEnableLatch majorIntertierThreshold;
        private System.Windows.Forms.GroupBox groupBox37;
        private intertierThresholdEnableLatch.intertierThresholdEnableLatch minorIntertierThreshold;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddressBook;
        private System.Windows.Forms.GroupBox groupBoxAutoRTestSet;
        /// <summary>
        /// The three auto R test radio buttons share this one value combo box, so the meaning of
        /// the selected value depends on which radio button is checked.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxAutoRTestValue;
        private System.Windows.Forms.RadioButton radioButtonAutoRTestWeekDay;
        private System.Windows.Forms.RadioButton radioButtonAutoRTestAbsoluteDay;
        private System.Windows.Forms.RadioButton radioButtonAutoRTestDayInterval;
        private System.Windows.Forms.CheckBox checkBoxEnableAutoRTest;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.ComboBox comboBoxModbusMap;
        private System.Windows.Forms.GroupBox groupBoxMajorSetClear;
        private System.Windows.Forms.Button buttonGlobalMajorSet;
        private System.Windows.Forms.ComboBox comboBoxGlobalMajor;
        private System.Windows.Forms.Button buttonGlobalMajorClear;
        private System.Windows.Forms.GroupBox groupBox38;
        private System.Windows.Forms.ComboBox comboBoxGlobalMinor;
        private System.Windows.Forms.Button buttonGlobalMinorClear;
        private System.Windows.Forms.Button buttonGlobalMinorSet;
        /// <summary>
        /// The intertierAlarmThreshold fields continue here in the order 8, 7, 5, 6.
        /// </summary>
        private intertierAlarmThreshold.intertierAlarmThreshold it8Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it7Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it5Enable;
        private intertierAlarmThreshold.intertierAlarmThreshold it6Enable;
        private System.Windows.Forms.Label label98;
        /// <summary>
        /// The auto R test time is free text, not a DateTimePicker, so it must be parsed and
        /// validated before use.
        /// </summary>
        private System.Windows.Forms.TextBox txtAutoRTestTime;
        /// <summary>
        /// A LinkLabel only raises LinkClicked; it opens nothing by itself unless a handler does
        /// so.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label108;
        /// <summary>
        /// Unlike every other control field here, this one is public, so code outside the form can
        /// reach the major resistance threshold control directly.
        /// </summary>
        public highLowAlarmThreshold.highLowAlarmThreshold atMajorResistanceThreshold;
        private System.Windows.Forms.Button btnHighIntertierIndivThreshold;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        /// <summary>
        /// A BindingSource passes its DataSource items to bound controls; changing DataSource
        /// rebinds every control bound to it.
        /// </summary>
        private System.Windows.Forms.BindingSource testStepBindingSource;
        private System.Windows.Forms.Button buttonStartupReport;
        private System.Windows.Forms.Label labelMaintenanceModeAutoRevertHours;
        /// <summary>
        /// The maintenance auto-revert hours come from a ComboBox, so SelectedIndex can be -1 when
        /// nothing is chosen, and reading it must handle that.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxMaintenanceModeAutoRevertHours;

    }
}

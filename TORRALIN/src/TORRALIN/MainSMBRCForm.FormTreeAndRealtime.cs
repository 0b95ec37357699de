/*
 * Runs the main configurator window for a monitor. It opens the connection through the TorraLin
 * object, reads the firmware capability bits, and uses the tree view to decide which single tab
 * page is shown and which device reads run. Selecting a tree node clears the main tabs and adds
 * the matching page. It then loads data, starts or stops the realtime timer or the hardware scan,
 * or, for any unlisted node, opens a module form modally. Timer ticks fetch readings, and the
 * Populate methods draw them as bar graphs and labels over 24 cells on a UXTM and 62 on other
 * monitors. Major and minor individual high resistance thresholds are edited in a generated grid
 * dialog and sent back through the shared majorminor flag.
 */
using ExcelLibrary;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Data;
using System.Threading;
using System.IO.Compression;
using System.Diagnostics;
using System.Management;

using FTD2XX_NET;
using iTextSharp.text;
using iTextSharp.text.pdf;

using TORRALIN;
using TORRALIN.Properties;

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// The one device-access object for this form: the port, configuration, thresholds,
        /// baseline and realtime readings used by every method here are reached through it.
        /// </summary>
        private TorraLin TORRALIN = new TorraLin();

        /// <summary>
        /// Module forms opened from treeView1_AfterSelect for unlisted nodes. Each is created on
        /// first use and reused until it is disposed.
        /// </summary>
        private UXCT60.MainSMBRCForm ELS = null;
        private INTEGRATED.MainSMBRCForm ELS_INTEGRATED = null;

        public string portName = "USB";
        public string IPAddress = "";
        public string portNumber = "";
        /// <summary>
        /// Set true in treeView1_AfterSelect when the integrated module form is chosen over the
        /// other one.
        /// </summary>
        public bool integrated = false;

        /// <summary>
        /// Name of the last selected tree node. treeView1_Refresh uses it to reselect that node,
        /// and it is handed to whichever module form opens.
        /// </summary>
        public string nodeName = "NodeRoot";

        /// <summary>
        /// Sized for 62 cells, the largest count handled here. SetResistanceThresholds replaces the
        /// array with the one it just sent, so the editor reopens on the last values sent.
        /// </summary>
        public double[] majorHighResistanceThresholds = new double[62];
        public double[] minorHighResistanceThresholds = new double[62];
        /// <summary>
        /// True means the major set and false the minor set, for loading, sending and caching
        /// thresholds. The two IndividualThresholdHigh handlers set it just before opening the
        /// editor.
        /// </summary>
        public bool majorminor = true;
        /// <summary>
        /// Defaults to 24 until getHardwareConfiguration reads the configured count. It limits how
        /// many rows the threshold editor shows.
        /// </summary>
        public int totalCells = 24;

        /// <summary>
        /// Result of the last openPort call, read by updateStatus to choose the status text and
        /// icon.
        /// </summary>
        private bool bUXTMConnected = false;

        private uint RTestTimerCounter = 0;
        private uint RTestStopCounter = 0;
        private bool bRLoadFaultMessageDisplayed = false;
        private uint MaxCell = 0;
        private uint MinCell = 0;
        private float avg = 0f;
        private string[] RTestResultText = new string[]
        {
            "R test OK",
            "High ambient temperature detected",
            "Load fault detected. \r\n\r\n Resistance test is disabled. \r\n\r\nPlease press OK to close program and power cycle the unit.",
            "Wrong configuration",
            "High cell voltage",
            "Low cell voltage",
            "High test current",
            "Low test current",
            "Wrong MLM code detected",
            "Load high voltage detected"
        };
        private bool checkScanStopFirstTime = true;
        /// <summary>
        /// While true, treeView1_AfterSelect returns at once, so no tree selection changes tabs or
        /// timers.
        /// </summary>
        private bool bFirmwareUpgrade = false;
        private readonly ushort[] crcTable = new ushort[]
        {
            0x0000, 0x1021, 0x2042, 0x3063, 0x4084, 0x50A5, 0x60C6, 0x70E7,
            0x8108, 0x9129, 0xA14A, 0xB16B, 0xC18C, 0xD1AD, 0xE1CE, 0xF1EF
        };
        private uiUpdateDelegate[] uiUpdate = new uiUpdateDelegate[65];
        private bool bHardwareResponse = false;
        private bool bBackGroundWorkDone = true;
        private string msgConnectMonitor = "Connect to Monitor";
        private string msgDisconnectMonitor = "Disconnect from Monitor";
        private string[] commandStatus = new string[]
        {
            "Getting calibration",
            "Getting configurations",
            "Setting configuration",
            "Getting thresholds",
            "Setting thresholds",
            "Getting raw counts",
            "Get diagnostic readings",
            "R test control",
            "Getting monitor information",
            "Start PN ground fault test",
            "Getting button status",
            "Setting hardware control",
            "getting ground fault threshold",
            "Setting ground fault threshold",
            "Getting load test raw counts",
            "Setting system numbers",
            "Getting realtime reading",
            "Getting resistance reading",
            "Firmware upgrade",
            "Set Single Configuration",
            "Getting hardware status",
            "Getting string alarms",
            "Getting system numbers",
            "Getting discharge",
            "Getting gain calibration",
            "Setting gain calibration",
            "Getting gain raw counts",
            "Getting site information",
            "Setting site information",
            "Getting remote password",
            "Setting remote password",
            "Getting network setup",
            "Setting network setup",
            "Getting boot log",
            "Getting Velledex bar code",
            "Setting Velledex bar code",
            "Getting Ground Fault and Shunt",
            "Idle",
            "Getting Discharge Detail",
            "Getting Button Status",
            "Getting PN Ground Fault",
            "Getting minor alarm",
            "Getting minor alarm threshold",
            "Setting minor alarm threshold",
            "Getting major and minor alarm status",
            "Getting major and minor alarm config",
            "Getting R baseline value",
            "Getting digital input config and name",
            "Setting digital input name",
            "Getting MODBUS request",
            "Getting correlation request",
            "Idle",
            "Idle",
            "Idle",
            "Getting major current and latched alarm",
            "Getting minor current and latched alarm",
            "Idle",
            "Idle",
            "Idle",
            "Idle",
            "Idle",
            "Getting Resistance Thresholds",
            "Setting Resistance Thresholds",
            "Idle"
        };
        private ushort dischargeNumber = 0;
        /// <summary>
        /// iTextSharp fonts for PDF output: 12 pt underlined, 12 pt bold and 10 pt regular, all
        /// black.
        /// </summary>
        private iTextSharp.text.Font times = new iTextSharp.text.Font(bfTimes, 12f, iTextSharp.text.Font.UNDERLINE, BaseColor.Black);
        private iTextSharp.text.Font timesTabulate = new iTextSharp.text.Font(bfTimes, 12f, iTextSharp.text.Font.BOLD, BaseColor.Black);
        private iTextSharp.text.Font timesRegular = new iTextSharp.text.Font(bfTimesRegular, 10f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
        private SplashScreenForm sf = new SplashScreenForm();
        private bool splashScreenRunning = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both version strings reflect whatever system numbers TORRALIN currently holds.
        /// </summary>
        public string applicationVersion { get { return TORRALIN.systemNumber.ApplicationVersion; } }
        public string bootloaderVersion { get { return TORRALIN.systemNumber.BootloaderVersion; } }

        public string ELSReportTitle
        {
            get { return _ELSReportTitle; }
            set { _ELSReportTitle = value; }
        }

        public MainSMBRCForm()
        {
            InitializeComponent();
            InitUiUpdateDelegate();
            // The main tab control starts empty. treeView1_AfterSelect later adds exactly one page
            // for the selected node.
            TabControlMain.TabPages.Clear();
            // Default choices for the drop-down lists, given as indexes into their designer item
            // lists.
            ComboBoxRawCountsParameter.SelectedIndex = 0;
            comboBoxGainSelection.SelectedIndex = 0;
            ComboBoxRs485Baudrate.SelectedIndex = 3;
            comboBoxNetworkNetMask.SelectedIndex = 5;
            comboBoxRtestMode.SelectedIndex = 0;
            textBoxSubVersion.Text = "0";
            comboBoxGlobalMajor.SelectedIndex = 1;
            comboBoxGlobalMinor.SelectedIndex = 0;
            initializeLoadTest();
            initDiagnosticDropDownList();
            initFiberOpticTest();
            initRs485Test();
            initConfiguratorFolder();

            // Both threshold controls show their individual high-threshold button and route it to
            // the same editor, one for the major set and one for the minor set.
            atMajorResistanceThreshold.btnHighIndivThreshold.Enabled = true;
            atMajorResistanceThreshold.btnHighIndivThreshold.Visible = true;
            atMajorResistanceThreshold.highActive.Enabled = true;
            atMajorResistanceThreshold.highActive.Visible = true;
            atMajorResistanceThreshold.IndividualThresholdHigh += atMajorResistanceThreshold_IndividualThresholdHigh;

            atMinorResistanceThreshold.btnHighIndivThreshold.Enabled = true;
            atMinorResistanceThreshold.btnHighIndivThreshold.Visible = true;
            atMinorResistanceThreshold.highActive.Enabled = true;
            atMinorResistanceThreshold.highActive.Visible = true;
            atMinorResistanceThreshold.IndividualThresholdHigh += atMinorResistanceThreshold_IndividualThresholdHigh;
        }

        #region READ AND WRITE REGISTERS FROM SERVER
        /// <summary>
        /// Loads data from MODBUS server.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="reg">Starting register to read.</param>
        /// <param name="str">Buffer to hold string(s).</param>
        /// <param name="u">Buffer to hold unsigned integer(s).</param>
        /// <param name="i32">Buffer to hold signed integer(s).</param>
        /// <returns>True if successful. False if failed.</returns>
        public bool loadModbusData(CPort port, ushort reg, out string[] str, out ushort[] u, out int[] i32)
        {
            // Forwards to the realtime data object, which fills all three out buffers and reports
            // success.
            return TORRALIN.realtimeData.loadModbusData(port, reg, out str, out u, out i32);
        }

        /// <summary>
        /// Sends short data to MODBUS server.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="inreg">SMBRC register to send.</param>
        /// <param name="howManyRegs">Number or SMBRC registers to send.</param>
        /// <param name="u">Buffer holding unsigned integer to send.</param>
        /// <returns></returns>
        public bool sendModbusData(CPort port, ushort inreg, ushort howManyRegs, ushort[] u)
        {
            return TORRALIN.realtimeData.sendModbusData(port, inreg, howManyRegs, u);
        }
        #endregion
        #region Capabilities

        /// <summary>
        /// Gets capabilities of firmware.
        /// </summary>
        /// <returns></returns>
        public bool getCapabilities()
        {
            // The command is tried up to three times. Each try resets the transmit buffer, loads
            // the single command byte and sends it, and the loop stops at the first success.
            bool bOK = false;

            for (int i = 0; i < 3 ;i++)
            {
                port.ResetTx();
                port.SetTxByte(0x40);
                bOK = port.SendCommand(9);
                if (bOK)
                    break;
            }

            // The reply starts with an address byte, which is skipped, followed by a status byte.
            byte b = port.GetRxByte();		// Skip Address.
            b = port.GetRxByte();		// Get Status.
            // The high nibble counts capability words and the low four bits are flags. Example:
            // status 0x25 gives LengthOfBitWords 2, sets ELS2 and individual high-resistance
            // thresholds, clears scheduling and the new firmware update, then reads a second byte.
            int LengthOfBitWords = (b & 0xf0) >> 4;		// Get Bit Words
            Capability_ELS2 = (b & 0x01) == 0x01;
            Capability_ResistanceTestScheduling = (b & 0x02) == 0x02;
            Capability_IndividualThresholds_HighResistance = (b & 0x04) == 0x04;
            Capability_FirmwareUpdate_New = (b & 0x08) == 0x08;
            // With one capability word or none, the four second-byte flags keep whatever values
            // they held before.
            if (LengthOfBitWords > 1)
            {
                b = port.GetRxByte();		// Get Other Capabilities.
                Capability_FirmwareUpdate_ELS2 = (b & 0x01) == 0x01;
                Capability_MLC = (b & 0x02) == 0x02;
                Capability_MaintenanceModeAutoRevert = (b & 0x04) == 0x04;
                Capability_MaintenanceModeSwitching = (b & 0x08) == 0x08;
           }
            // The return value reports only whether a send succeeded.
            return bOK;   
        }

     

        /// <summary>
        /// Loads the set chosen by majorminor. When a load fails or the first threshold reads zero,
        /// it loads up to two more times. All 62 values are then copied out, whatever the third
        /// attempt returned.
        /// </summary>
        public double[] GetResistanceThresholds()
        {
            double[] x = new double[62];
            if (!TORRALIN.Baseline.loadResistanceThresholds(port, majorminor) || TORRALIN.Baseline._ResistanceThreshold[0] == 0)
            {
                if (!TORRALIN.Baseline.loadResistanceThresholds(port, majorminor) || TORRALIN.Baseline._ResistanceThreshold[0] == 0)
                {
                    TORRALIN.Baseline.loadResistanceThresholds(port, majorminor);
                }
            }
            x = new double[62];
            for (int n = 0; n < 62; n++)
                x[n] = TORRALIN.Baseline.ResistanceThreshold(n);
            return x;
        }
        /// <summary>
        /// Each value is cast to UInt16, which drops the fraction, so 1234.7 becomes 1234. All 62
        /// are stored before one send, so the array must hold at least 62 entries.
        /// </summary>
        public void SetResistanceThresholds(double[] y)
        {
            for (int n = 0; n < 62; n++)
                TORRALIN.Baseline.SetResistanceThreshold(n, (UInt16)y[n]);
            TORRALIN.Baseline.sendResistanceThresholds(port, majorminor);
            // The caller's array itself is kept as the cached copy for the selected set.
            if (majorminor)
                majorHighResistanceThresholds = y;
            else
                minorHighResistanceThresholds = y;
        }



        /// <summary>
        /// Reloads the monitor baseline, then returns 24 values on a UXTM and 62 otherwise.
        /// thresholdType 11 selects internal resistance, 15 selects intercell, and any other value
        /// leaves zeros. Returns null when communication is not OK.
        /// </summary>
        public double[] GetCells()
        {
            double[] dCell = null;

            if (TORRALIN.bComOK)
            {
                TORRALIN.Baseline.loadMonitor(TORRALIN.firmwareVersion, port);
                if (CMonitor.Name == "UXTM")
                {
                    dCell = new double[24];
                    for (int i = 0; i < 24; i++)
                    {
                        switch (thresholdType)
                        {
                            case 11:
                                dCell[i] = TORRALIN.Baseline.GetInternal(i);
                                break;
                            case 15:
                                dCell[i] = TORRALIN.Baseline.GetIntercell(i);
                                break;
                        }
                    }
                }
                else
                {
                    dCell = new double[62];
                    for (int i = 0; i < 62; i++)
                    {
                        switch (thresholdType)
                        {
                            case 11:
                                dCell[i] = TORRALIN.Baseline.GetInternal(i);
                                break;
                            case 15:
                                dCell[i] = TORRALIN.Baseline.GetIntercell(i);
                                break;
                        }
                    }
                }
            }
            return dCell;
        }

        public CDateTime GetStartTime()
        {
            // The baseline start time is held as seconds and converted to a date here.
            return TORRALIN.Seconds2Date(TORRALIN.Baseline.StartTime);
        }

        private void atMajorResistanceThreshold_IndividualThresholdHigh(object sender, EventArgs e)
        {
            // The major set is selected before the editor opens, so Apply later sends to the major
            // thresholds.
            majorminor = true;
            editHighResistanceThresholds(majorHighResistanceThresholds);
        }

        private void atMinorResistanceThreshold_IndividualThresholdHigh(object sender, EventArgs e)
        {
            // The minor set is selected before the editor opens, so Apply later sends to the minor
            // thresholds.
            majorminor = false;
            editHighResistanceThresholds(minorHighResistanceThresholds);
        }

        /// <summary>
        /// Per-cell high resistance thresholds beside the baseline internal resistance, in a plain
        /// grid. Apply sends them with the majorminor the caller set.
        /// </summary>
        private void editHighResistanceThresholds(double[] thresholds)
        {
            // Type 11 makes GetCells return baseline internal resistances, which fill the
            // read-only Baseline column.
            thresholdType = 11;
            double[] cells = GetCells();
            Form f = new Form();
            f.Text = (majorminor ? "Major" : "Minor") + " individual high resistance thresholds (uOhm)";
            f.StartPosition = FormStartPosition.CenterParent;
            DataGridView g = new DataGridView();
            g.Dock = DockStyle.Fill;
            g.AllowUserToAddRows = false;
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            g.Columns.Add("Cell", "Cell");
            g.Columns.Add("Baseline", "Baseline");
            g.Columns.Add("Threshold", "Threshold");
            g.Columns[0].ReadOnly = true;
            g.Columns[1].ReadOnly = true;
            // Rows run to the smaller of totalCells and the array length. With 24 cells and a
            // 62-entry array, 24 rows are shown.
            for (int i = 0; i < Math.Min(totalCells, thresholds.Length); i++)
                g.Rows.Add((i + 1).ToString(), cells == null ? "" : cells[i].ToString(), thresholds[i].ToString());
            Button apply = new Button();
            apply.Text = "Apply";
            apply.Dock = DockStyle.Bottom;
            // Apply closes the dialog with OK. Closing it any other way discards the edits.
            apply.DialogResult = DialogResult.OK;
            f.Controls.Add(g);
            f.Controls.Add(apply);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                double[] y = (double[])thresholds.Clone();
                for (int i = 0; i < g.Rows.Count; i++)
                    y[i] = Convert.ToDouble(g.Rows[i].Cells[2].Value);
                // Sent to the set the calling handler chose through majorminor.
                SetResistanceThresholds(y);
            }
        }

        #endregion

        #region pocket folder

        private void initConfiguratorFolder()
        {
            // If the data folder cannot be confirmed, the user is told and the application is
            // asked to exit.
            if (!Utility.isConfiguratorDirectoryExit())
            {
                MessageBox.Show("Cannot create Configurator data folder!\r\n\r\nPress OK to restart the program", "Create folder error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        #endregion
        #region Event Handler

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 aboutBox = new AboutBox1();
            aboutBox.ShowDialog();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // stop the read timer
            RealtimeReadingTimer.Enabled = false;
            // The R test and status timers are stopped with the realtime timer, so none of them
            // fires while the form closes.
            RTestTimer.Enabled = false;
            StatusTimer.Enabled = false;
        }


        private void btnHideTree_Click(object sender, EventArgs e)
        {
            // The icon and text always name the action the next click will take.
            if (MainSplitControl.Panel1Collapsed)
            {
                MainSplitControl.Panel1Collapsed = false;
                btnHideTree.Image = Resources.HideTree;
                btnHideTree.Text = "Hide Tree";
            }
            else
            {
                MainSplitControl.Panel1Collapsed = true;
                btnHideTree.Image = Resources.DisplayTree;
                btnHideTree.Text = "Display Tree";
            }
        }

        private void btnAlarmContact_Click(object sender, EventArgs e)
        {
            // The button text is the only record of the contact state. The first click closes the
            // contact and the next one opens it.
            if (btnAlarmContact.Text == "Activate Alarm Contact")
            {
                btnAlarmContact.Text = "De-activate Alarm Contact";
                TORRALIN.HardwareControl(EHardwareControlFunction.CLOSE_ALARM_CONTACT);
            }
            else
            {
                btnAlarmContact.Text = "Activate Alarm Contact";
                TORRALIN.HardwareControl(EHardwareControlFunction.OPEN_ALARM_CONTACT);
            }
        }

        private void btnAlarmContact_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(btnAlarmContact);
        }

        private void btnAlarmContact_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(btnAlarmContact);
        }

        private void btnAlarmContact_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(btnAlarmContact);
        }



        private void displayMaintenanceMode()
        {
            // The button text names the mode the next click switches to. btnMode_Click compares
            // against this exact string.
            btnMode.Text = "Switch to Monitor Mode";
            btnMode.Image = Resources.MonitorMode;
        }

        private void displayMonitorMode()
        {
            btnMode.Text = "Switch to Maintenance Mode";
            btnMode.Image = Resources.MaintenanceMode;
        }

        private void btnMode_Click(object sender, EventArgs e)
        {
            // Any pending command is cleared before the mode change is sent.
            TORRALIN.clearCommand();
            // The mode is read back from the button text, which must match the strings in
            // displayMonitorMode and displayMaintenanceMode.
            if (btnMode.Text == "Switch to Maintenance Mode")
            {
                displayMaintenanceMode();
                TORRALIN.HardwareControl(EHardwareControlFunction.SET_HARDWARE_MAINTENANCE_MODE);
                // Entering maintenance mode resets the monitor alarms. Returning to monitor mode
                // restarts the hardware scan.
                resetMonitorAlarm();
            }
            else
            {
                displayMonitorMode();
                TORRALIN.HardwareControl(EHardwareControlFunction.SET_HARDWARE_MONITOR_MODE);
                StartHardwareScan();
            }
        }



        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = "UXTM/UXIM/UXIMe Configurator";
            treeView1.ExpandAll();
            comboBoxGainCalSelection.SelectedIndex = 0;
            // The form starts offline. A connection is made later through openPort.
            enableOfflineMode();
        }

        private void showMainFormTitle()
        {
            // UXIM_E is shown as UXIMe, and any unrecognised name falls back to the UXTM title.
            if (CMonitor.Name == "UXTM")
            {
                this.Text = "UXTM Configurator";
            }
            else if (CMonitor.Name == "UXIM")
            {
                this.Text = "UXIM Configurator";
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                this.Text = "UXIMe Configurator";
            }
			else			
            {
                this.Text = "UXTM Configurator";
            }

            // Debugger tabs and controls are hidden every time the title is set.
            DisableDebuggerFeature();
        }

        private void enableDebuggerFeature()
        {
            btnSetSystemNumber.Enabled = true;
            btnSetSystemNumber.Visible = true;

            enableLoadTest();
            // The Contains checks stop a tools page from being added twice when this runs more
            // than once.
            if (!TabControlTools.TabPages.Contains(TabToolRawCounts))
            {
                TabControlTools.TabPages.Add(TabToolRawCounts);
            }
            if (!TabControlTools.TabPages.Contains(tabPageFiberOpticTest))
            {
                TabControlTools.TabPages.Add(tabPageFiberOpticTest);
            }
            enableVelledexTab();
            if (!TabControlTools.TabPages.Contains(tabPageSetSystemInformation))
            {
                TabControlTools.TabPages.Add(tabPageSetSystemInformation);
            }
            enableDiagnosticTab();

            comboBoxGainCalSelection.Enabled = true;
            textBoxGainCalInput1.Enabled = true;
            buttonGetGainInputRawCounts1.Enabled = true;
            textBoxGainCalInput2.Enabled = true;
            buttonGetGainInputRawCounts2.Enabled = true;
            buttonUpdateCalibration.Enabled = true;

            ButtonCalibration.Enabled = true;
            ButtonCalibration.Visible = true;

            checkBoxtestFixture.Enabled = true;
            checkBoxtestFixture.Visible = true;
        }

        private void DisableDebuggerFeature()
        {
            btnSetSystemNumber.Enabled = false;
            btnSetSystemNumber.Visible = false;

            // Removes the load test page as well as the pages the enable method adds, so the tools
            // tab order changes with this state.
            TabControlTools.TabPages.Remove(TabToolLoadTest);
            TabControlTools.TabPages.Remove(TabToolRawCounts);
            TabControlTools.TabPages.Remove(tabPageFiberOpticTest);
            disableVelledexTab();
            TabControlTools.TabPages.Remove(tabPageSetSystemInformation);
            disableDiagnosticTab();

            comboBoxGainCalSelection.Enabled = false;
            textBoxGainCalInput1.Enabled = false;
            buttonGetGainInputRawCounts1.Enabled = false;
            textBoxGainCalInput2.Enabled = false;
            buttonGetGainInputRawCounts2.Enabled = false;
            buttonUpdateCalibration.Enabled = false;

            checkBoxtestFixture.Enabled = false;
            checkBoxtestFixture.Visible = false;
        }

        public bool openPort(string portName, string IPAddress, string portNumber)
        {
            // Any exception while opening is reported, and the form stays offline.
            try
            {
                // The port is taken from TORRALIN after opening, so later commands use the same
                // connection.
                bUXTMConnected = TORRALIN.openPort(portName, IPAddress, portNumber); // open the port with default setting
                // The opened port is stored so later commands use the same connection.
                port = TORRALIN.Port;
                updateStatus(IPAddress);
            }
            catch
            {
                MessageBox.Show("Cannot make connection to monitor.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bUXTMConnected = false;
            }

            return bUXTMConnected;
        }

        #endregion

        #region Update Status
        private void updateStatus(string IP)
        {
            if (bUXTMConnected)
            {
                // The address is shown when one was given, as for a network connection. An empty
                // address shows plain "Connected".
                if (IP != "")
                {
                    toolStripStatusLabel1.Text = "Connected to " + IP;
                }
                else
                {
                    toolStripStatusLabel1.Text = "Connected";
                }

                toolStripStatusIcon.Image = Resources.Connect1;
            }
            else
            {
                toolStripStatusLabel1.Text = "Offline";
                toolStripStatusIcon.Image = Resources.Disconnect1;
            }
        }
        #endregion

        #region helpFile

        private void initializeHelpProvider()
        {
            string helpFile;

            if (CMonitor.Name == "UXTM")
            {
                // The help path is built from the current working directory, so it depends on
                // where the program was started.
                helpFile = System.Environment.CurrentDirectory + "\\Documentation\\UXIM_UXTM_Configurator.chm";
            }
            else
            {
                helpFile = System.Environment.CurrentDirectory + "\\Documentation\\UXIM_UXTM_Configurator.chm";
            }

            helpProvider1.HelpNamespace = helpFile;
        }

        #endregion

        #region realtime node

        private void EnableRealtimeNode()
        {
            // Selects the first child of the first root node and shows only the realtime page. The
            // realtime timer is started if it is stopped.
            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
            TabControlMain.TabPages.Clear();
            TabControlMain.TabPages.Add(tabPageRealtimeData);

            if (!RealtimeReadingTimer.Enabled)
            {
                RealtimeReadingTimer.Enabled = true;
            }
        }

        #region hardware configuration

        private void getHardwareConfiguration()
        {
            // Waits for wait4LoadSetupGeneral before reading the configuration. The refreshed
            // totalCells then sets the row count in the threshold editor.
            wait4LoadSetupGeneral();
            TORRALIN.GetHardwareConfiguration();
            totalCells = TORRALIN.configuration.TotalCell;
        }

        #endregion

        #region each ele of tree view

        byte CurrentGain = 0;


        public void treeView1_Refresh()
        {
            // Searches only the top-level nodes and their direct children. Setting SelectedNode
            // raises AfterSelect in WinForms when the selection changes, and that rebuilds the
            // tabs.
            treeView1.Select();
            foreach (TreeNode t in treeView1.Nodes)
            {
                if (t.Name == nodeName)
                {
                    treeView1.SelectedNode = t;
                    break;
                }

                foreach (TreeNode s in t.Nodes)
                {
                    // A match here ends only the inner loop. The outer loop keeps going, so a
                    // later node with the same name would be selected instead.
                    if (s.Name == nodeName)
                    {
                        treeView1.SelectedNode = s;
                        break;
                    }
                }
            }
        }

        public void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While a firmware upgrade runs, tree selections are ignored completely.
            if (bFirmwareUpgrade) return;
            TreeNode tn = treeView1.SelectedNode;
            nodeName = tn.Name;
            treeView1.HideSelection = false;

            // Everything below runs only while the R test button reads "Start". While it reads
            // "Stop", a selection changes nothing but nodeName.
            if (ButtonRTest.Text == "Start")
            {
                if (RealtimeReadingTimer.Enabled == true)
                {
                    // The realtime timer is stopped on every node change, and only the realtime
                    // node starts it again. The status timer is started for every node.
                    RealtimeReadingTimer.Enabled = false;
                }


                StatusTimer.Start();
                // The tab control takes the focus first, so no control on a removed page holds it.
                TabControlMain.Select();
                // Focus moves to the tab control before its pages are cleared.
                TabControlMain.TabPages.Clear();
                String name = nodeName;
                switch (nodeName)
                {
                    case "NodeRoot":
                        TabControlMain.TabPages.Add(tabPageRoot);
                        break;
                    case "NodeRealtime":
                        TabControlMain.TabPages.Add(tabPageRealtimeData);
                        TabControlCellReading.SelectedIndex = 0;
                        if (RealtimeReadingTimer.Enabled == false)
                        {
                            RealtimeReadingTimer.Enabled = true;
                        }
                        break;
                    case "NodeAlarmStatus":
                        TabControlMain.TabPages.Add(tabPageAlarmStatus);
                        getCurrentAlarms();
                        break;
                    case "NodeSetup":
                        TabControlMain.TabPages.Add(tabPageSetup);
                        TabControlSubSetup.SelectedIndex = 0;
                        getHardwareConfiguration();
                        break;
                    case "NodeDischargeEvent":
                        TabControlMain.TabPages.Add(tabPageDischarge);
                        TORRALIN.GetDischarge();
                        break;
                    case "NodeTools":
                        TabControlMain.TabPages.Add(tabPageTools);
                        // Which page sits at index 0 depends on whether the debugger features
                        // added or removed tools pages.
                        TabControlTools.SelectedIndex = 0;
                        
                        // Firmware upgrade wants a USB connection, so the label names the port in
                        // use otherwise.
                        if (port.portName != "USB")
                            FirmwareUpgradeStatusLabel.Text = ("Please connect via USB instead of " + port.portName + ".");
                        else
                            FirmwareUpgradeStatusLabel.Text = "";
                        if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
                        {
                            TORRALIN.GetHardwareSystemNumber();
                        }
                        else if ((TabControlTools.SelectedTab.Name == "TabPageVelledex"))
                        {
                            TORRALIN.GetENPBarCode();
                        }
                        else
                        {
                            // These tool tabs stop the hardware scan. Every other tools tab except
                            // General and Velledex starts it again.
                            if ((TabControlTools.SelectedTab.Name == "TabToolRawCounts") ||
                                (TabControlTools.SelectedTab.Name == "TabToolsFirmwareUpload") ||
								(TabControlTools.SelectedTab.Name == "TabToolLoadTest") ||
								(TabControlTools.SelectedTab.Name == "tabPageDiagnostic") ||
                                (TabControlTools.SelectedTab.Name == "TabToolGainCalibration"))
                            {
                                StopHardwareScan();
                            }
						    else
                            {
                                StartHardwareScan();
                            }
                            if (TabControlTools.SelectedTab.Name == "TabToolRawCounts")
                            {
                                TORRALIN.calibration.loadMonitor(TORRALIN.Port);
                                TORRALIN.gainCalibration.loadMonitor(TORRALIN.Port);
                            }
						}
                        break;
                    case "NodeReport":
                        TabControlMain.TabPages.Add(tabPageReport);
                        break;

                    default:
                        // integrated.
                        ushort[] us;
                        int[] i;
                        string[] str;
                        // Any other node lands here. If the ELS2 capability is set, register 30683
                        // is read up to twice, and a successful read chooses the integrated module
                        // form. Otherwise the other module form is used.
                        if ((Capability_ELS2)
                            && (
                                TORRALIN.realtimeData.loadModbusData(port, 30683, out str, out us, out i)
                                || TORRALIN.realtimeData.loadModbusData(port, 30683, out str, out us, out i)
                                ))
                        {
                            integrated = true;
                            // The status timer is stopped and any pending command cleared before
                            // the module form takes over the port.
                            StatusTimer.Stop();
                            TORRALIN.clearCommand();
                            // The form is reused across selections and recreated only once it has
                            // been disposed.
                            if (ELS_INTEGRATED == null || ELS_INTEGRATED.IsDisposed)
                            {
                                ELS_INTEGRATED = null;
                                ELS_INTEGRATED = new INTEGRATED.MainSMBRCForm(this, Capability_FirmwareUpdate_ELS2);
                            }
                            ELS_INTEGRATED.nodeName = nodeName;
                            // ShowDialog blocks here until the module screen closes. Exit on the screen
                            // closes it with Abort, and the program ends here, outside its modal loop.
                            if (ELS_INTEGRATED.ShowDialog() == DialogResult.Abort)
                                Application.Exit();

                        }
                        else
                        {
                            // The form is reused across selections and recreated only once it has
                            // been disposed.
                            if (ELS == null || ELS.IsDisposed)
                            {
                                ELS = null;
                                ELS = new UXCT60.MainSMBRCForm(this);
                            }
                            ELS.nodeName = nodeName;
                            if (ELS.ShowDialog() == DialogResult.Abort)
                                Application.Exit();
                        }
                        // A screen that hides itself to hand a node back does not enable this form
                        // again under Mono.
                        Enabled = true;
                        break;
                }
            }
        }
        #endregion
        #endregion
        #region realtime reading

        private uint timerLogRealtime = 0;
        /// <summary>
        /// Each tick requests a fresh set of realtime readings. The timer runs only while the
        /// realtime node shows the voltage or temperature tab.
        /// </summary>
        private void RealtimeReadingTimer_Tick(object sender, EventArgs e)
        {
            TORRALIN.GetRealtimeData();
        }

        bool _loadCellReading = false;
        bool _loadInternalResistance = false;
        bool _loadBaselineData = false;

        private void TabControlCellReading_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the R test runs, the internal resistance tab is forced to stay selected.
            if (ButtonRTest.Text == "Stop")
            {
                TabControlCellReading.SelectedTab = TabInternalR;
            }
            else
            {
                // Resistance and baseline tabs are filled once when selected. For intercell, scale
                // 0 is used when the intercell radio button is checked and 1 when the intertier
                // button is checked.
                if (TabControlCellReading.SelectedTab == TabInternalR)
                {
                    PopulateCellInternalR();
                }
                else if (TabControlCellReading.SelectedTab == TabIntercellR)
                {
                    if (radioButtonIntercellScale.Checked)
                    {
                        PopulateCellIntercellR(0);
                    }
                    else if (radioButtonIntertierScale.Checked)
                    {
                        PopulateCellIntercellR(1);
                    }
                }
                else if (TabControlCellReading.SelectedTab == tabPageRBaseLine)
                {
                    PopulateBaselineCellInternalR();
                }
                else if (TabControlCellReading.SelectedTab == tabPageIntercellBaseline)
                {
                    PopulateBaselineIntercell();
                }
            }



            // The timer runs only on the voltage and temperature tabs. The other tabs show data
            // loaded once on selection.
            if ((TabControlCellReading.SelectedTab != TabVoltage) &&
                (TabControlCellReading.SelectedTab != TabTemperature))
            {
                RealtimeReadingTimer.Enabled = false;
            }
            else
            {
                RealtimeReadingTimer.Enabled = true;
            }
        }
        #region draw tab
        private void TabControlCellReading_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPageRedraw(TabControlCellReading, e);
        }
        #endregion

        #region Cell voltage

        /// <summary>
        /// Draws 24 cells on a UXTM and 62 otherwise. The high and low cell thresholds are divided
        /// by 1000 to match the volt axis, so 2350 is drawn at 2.35.
        /// </summary>
        private void PopulateCellVoltage()
        {
            if (CMonitor.Name == "UXTM")
            {
                double[] CellV = new double[24];
                for (int i = 0; i < 24; i++)
                {
                    CellV[i] = TORRALIN.realtimeData.GetCellVoltage(i);
                }

                DrawCellReadingBargraph(CellVoltageGraph, "Cell Voltage", "Voltage (V)", CellV, TORRALIN.majorThreshold.HighCell / 1000f, TORRALIN.majorThreshold.LowCell / 1000f, 0);
            }
            else
            {
                double[] CellV = new double[62];
                for (int i = 0; i < 62; i++)
                {
                    CellV[i] = TORRALIN.realtimeData.GetCellVoltage(i);
                }

                DrawCellReadingBargraph(CellVoltageGraph, "Cell Voltage", "Voltage (V)", CellV, TORRALIN.majorThreshold.HighCell / 1000f, TORRALIN.majorThreshold.LowCell / 1000f, 0);
            }

            displayAmbient();

            // Bits 0x80, 0x40 and 0x20 of the status byte report digital inputs 1 to 3. A set bit
            // shows Closed.
            if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & 0x80) == 0x80)
            {
                LabelDin1.Text = "Closed";
            }
            else
            {
                LabelDin1.Text = "Opened";
            }

            if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & 0x40) == 0x40)
            {
                LabelDin2.Text = "Closed";
            }
            else
            {
                LabelDin2.Text = "Opened";
            }

            if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & 0x20) == 0x20)
            {
                LabelDin3.Text = "Closed";
            }
            else
            {
                LabelDin3.Text = "Opened";
            }

            // The first cleared bit among 0x04, 0x08 and 0x10 picks supply C, B or A. For example
            // 0x14 has 0x04 set and 0x08 clear, so it gives B. If all three are set, it shows N/a.
            if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & (0x04)) == 0x00)
            {
                labelPowerSelect.Text = "C";
            }
            else if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & (0x08)) == 0x00)
            {
                labelPowerSelect.Text = "B";
            }
            else if ((TORRALIN.realtimeData.DigitalInputAndPowerSelection & (0x10)) == 0x00)
            {
                labelPowerSelect.Text = "A";
            }
            else
            {
                labelPowerSelect.Text = "N/a";
            }

            // Marks the voltage readings as displayed.
            _loadCellReading = true;
        }

        #endregion

        #region Cell temperature

        /// <summary>
        /// Cell readings arrive in Celsius and are converted per cell when Fahrenheit is
        /// configured. Raw thresholds divide by 1024 for Celsius. 9/5120 combines the divide by
        /// 1024 with 9/5, so 25600 gives 25.0 C or 77.0 F.
        /// </summary>
        private void PopulateCellTemperature()
        {
            if (CMonitor.Name == "UXTM")
            {
                double[] CellT = new double[24];
                for (int i = 0; i < 24; i++)
                {
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        CellT[i] = (double)TORRALIN.realtimeData.GetCellTemperature(i) * 9.0 / 5.0 + 32;
                    }
                    else
                    {
                        CellT[i] = TORRALIN.realtimeData.GetCellTemperature(i);
                    }
                }

                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    DrawCellReadingBargraph(TemperatureGraph, "Cell Temperature", "Temperature (F)", CellT, (float)TORRALIN.majorThreshold.HighTemperature * 9.0f / 5120.0f + 32.0f, (float)TORRALIN.majorThreshold.LowTemperature * 9.0f / 5120.0f + 32.0f, 1);
                }
                else
                {
                    DrawCellReadingBargraph(TemperatureGraph, "Cell Temperature", "Temperature (C)", CellT, (float)TORRALIN.majorThreshold.HighTemperature / 1024.0f, (float)TORRALIN.majorThreshold.LowTemperature / 1024.0f, 1);
                }
            }
            else
            {
                double[] CellT = new double[62];
                for (int i = 0; i < 62; i++)
                {
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        CellT[i] = (double)TORRALIN.realtimeData.GetCellTemperature(i) * 9.0 / 5.0 + 32;
                    }
                    else
                    {
                        CellT[i] = TORRALIN.realtimeData.GetCellTemperature(i);
                    }
                }

                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    DrawCellReadingBargraph(TemperatureGraph, "Cell Temperature", "Temperature (F)", CellT, (float)TORRALIN.majorThreshold.HighTemperature * 9.0f / 5120.0f + 32.0f, (float)TORRALIN.majorThreshold.LowTemperature * 9.0f / 5120.0f + 32.0f, 1);
                }
                else
                {
                    DrawCellReadingBargraph(TemperatureGraph, "Cell Temperature", "Temperature (C)", CellT, (float)TORRALIN.majorThreshold.HighTemperature / 1024.0f, (float)TORRALIN.majorThreshold.LowTemperature / 1024.0f, 1);
                }
            }

            displayAmbient();
        }

        private void displayAmbient()
        {
            // Setting 0 disables both ambient labels, 1 enables the first and 2 enables both. Any
            // other value leaves the enabled states unchanged.
            switch (TORRALIN.configuration.ambientTemperatureConfig)
            {
                case 0:
                    labelAmbient1.Enabled = false;
                    LabelAmbient1Value.Enabled = false;
                    labelAmbient2.Enabled = false;
                    LabelAmbient2Value.Enabled = false;
                    break;

                case 1:
                    labelAmbient1.Enabled = true;
                    LabelAmbient1Value.Enabled = true;
                    labelAmbient2.Enabled = false;
                    LabelAmbient2Value.Enabled = false;
                    break;

                case 2:
                    labelAmbient1.Enabled = true;
                    LabelAmbient1Value.Enabled = true;
                    labelAmbient2.Enabled = true;
                    LabelAmbient2Value.Enabled = true;
                    break;
            }

            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                // The ".0" format gives one decimal and no leading zero, so 0.5 shows as ".5".
                LabelAmbient1Value.Text = (TORRALIN.realtimeData.Ambient * 9f / 5f + 32f).ToString(".0") + " F";
            }
            else
            {
                LabelAmbient1Value.Text = TORRALIN.realtimeData.Ambient.ToString(".0") + " C";
            }

            // The second ambient text is updated only on UXIM and UXIM_E. Other monitors keep its
            // previous text.
            if (CMonitor.Name == "UXIM")
            {
                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    LabelAmbient2Value.Text = (TORRALIN.realtimeData.Ambient_1 * 9f / 5f + 32f).ToString(".0") + " F";
                }
                else
                {
                    LabelAmbient2Value.Text = TORRALIN.realtimeData.Ambient_1.ToString(".0") + " C";
                }
            }
			else if (CMonitor.Name == "UXIM_E")
			{
				if (TORRALIN.configuration.bTemperatureUnitF)
				{
					LabelAmbient2Value.Text = (TORRALIN.realtimeData.Ambient_1 * 9f / 5f + 32f).ToString(".0") + " F";
				}
				else
				{
					LabelAmbient2Value.Text = TORRALIN.realtimeData.Ambient_1.ToString(".0") + " C";
				}
			}
        }

        #endregion

        /// <summary>
        /// Fills only the tab currently visible, then always refreshes the string current labels.
        /// If communication is down, the status label shows "Not responding!" instead.
        /// </summary>
        private void PopulateScanReading()
        {
            if (TORRALIN.bComOK)
            {
                if (TabControlCellReading.SelectedTab == TabVoltage)
                {
                    PopulateCellVoltage();
                }
                else if (TabControlCellReading.SelectedTab == TabTemperature)
                {
                    if (TORRALIN.configuration.cellTemperatureEnable)
                    {
                        PopulateCellTemperature();
                    }
                    else
                    {
                        // The summary panel is disabled while the message box is open. The view
                        // then falls back to the voltage tab.
                        disableSummary();
                        MessageBox.Show("Cell temperature is not available!", "Cell temperature", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        enableSummary();
                        TabControlCellReading.SelectedTab = TabVoltage;
                    }
                }

                // String 0 current is shown as an absolute value. The discharge label divides it
                // by 1000, so -2500 shows "2.5" for discharge and "2500" for float.
                float c = TORRALIN.realtimeData.GetStringCurrent(0);
                labelDischargeMeasuredValue.Text = (Math.Abs(c) / 1000f).ToString();
                labelFloatMeasuredValue.Text = (Math.Abs(c)).ToString();
                labelRippleMeasuredValue.Text = (TORRALIN.realtimeData.GetRippleCurrent(0)).ToString();

            }
            else
            {
                toolStripStatusLabel1.Text = "Not responding!";
            }
        }

        private void enableSummary()
        {
            tableLayoutPanel1.Enabled = true;
        }

        private void disableSummary()
        {
            tableLayoutPanel1.Enabled = false;
        }
        #endregion
    }
}

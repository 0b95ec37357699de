/*
 * Connects the form's calibration, firmware, site-setup, status and discharge controls to the
 * shared TORRALIN monitor object, and runs the loop that talks to the monitor. Button handlers
 * fill TORRALIN fields from the GUI and call its request methods. USBCommand_Tick starts one
 * BackgroundWorker at a time for the next queued command, and USBWorkCompleted then calls
 * UpdateUI. UpdateUI reads the finished command number and calls the matching uiUpdate delegate,
 * which copies the reply back into the controls. bBackGroundWorkDone keeps exchanges one at a
 * time, and bFirmwareUpgrade holds back tab changes and status polling while a firmware image is
 * being written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using AlarnThreshold;
using FTD2XX_NET;
using ZedGraph;
using System.Resources;
using System.Diagnostics;
using IPAddressControlLib;
using StringSummary;
using intertierAlarmThreshold;
using DigitalInput;
using intertierThresholdEnableLatch;
using System.Management;


namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        private void buttonUpdateCalibration_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(buttonUpdateCalibration);
        }

        /// <summary>
        /// Asks for the raw counts of the first calibration point (second argument 0). Both capture
        /// buttons stay disabled until PopulateGainCalibrationRawCounts enables them again.
        /// CurrentGain records the selected gain, and that method later reads it to pick the slot
        /// the result is stored in.
        /// </summary>
        private void buttonGainCalibration_Click(object sender, EventArgs e) {
            buttonGetGainInputRawCounts1.Enabled = false;
            buttonGetGainInputRawCounts2.Enabled = false;
            Application.UseWaitCursor = true;
            // SelectedIndex is -1 when nothing is selected, and the cast then gives 255, which
            // getOldGainIndex maps to slot 2 through its default case.
            CurrentGain = (byte)comboBoxGainCalSelection.SelectedIndex;
            TORRALIN.GetGainCalibrationRawCounts(getOldGainIndex(CurrentGain), 0);
        }

        private void buttonGetGainInputRawCounts_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(buttonGetGainInputRawCounts1);
        }

        private void buttonGetGainInputRawCounts_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(buttonGetGainInputRawCounts1);
        }

        private void buttonGetGainInputRawCounts_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(buttonGetGainInputRawCounts1);
        }


        /// <summary>
        /// Does the same as buttonGainCalibration_Click, but passes 1 as the second argument so the
        /// monitor captures the second calibration point.
        /// </summary>
        private void buttonGetGainOffsetRawCounts_Click(object sender, EventArgs e) {
            buttonGetGainInputRawCounts1.Enabled = false;
            buttonGetGainInputRawCounts2.Enabled = false;
            Application.UseWaitCursor = true;
            CurrentGain = (byte)comboBoxGainCalSelection.SelectedIndex;
            TORRALIN.GetGainCalibrationRawCounts(getOldGainIndex(CurrentGain), 1);
        }

        private void buttonGetGainOffsetRawCounts_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(buttonGetGainInputRawCounts2);
        }

        private void buttonGetGainOffsetRawCounts_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(buttonGetGainInputRawCounts2);
        }

        private void buttonGetGainOffsetRawCounts_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(buttonGetGainInputRawCounts2);
        }

        /// <summary>
        /// Fits a straight line through two points, where x is the signal typed into each input box
        /// and y is the raw count the monitor returned for that point. The slope is stored as the
        /// gain constant and the y-intercept as the gain offset, both in the slot chosen by
        /// CurrentGain at click time. It runs as the UI handler for uiUpdate slot 26.
        /// </summary>
        private void PopulateGainCalibrationRawCounts() {
            if (TORRALIN.bComOK) {
                labelGainCalRawCounts1.Text = TORRALIN.gainCalibration.GainRawCounts1.ToString();
                labelGainCalRawCounts2.Text = TORRALIN.gainCalibration.GainRawCounts2.ToString();
                // When either box does not hold a number, both signals are taken as zero and the
                // check below refuses them.
                float xVal1, xVal2;
                if (!float.TryParse(textBoxGainCalInput1.Text, out xVal1) || !float.TryParse(textBoxGainCalInput2.Text, out xVal2))
                    xVal1 = xVal2 = 0;
                float yVal1 = TORRALIN.gainCalibration.GainRawCounts1;
                float yVal2 = TORRALIN.gainCalibration.GainRawCounts2;
                // Both differences must be non-zero, or one of the divisions below would divide by
                // zero. For example, with signals 0 and 10 and counts 100 and 1100, the constant
                // is 10/1000 = 0.01 and the offset is (100*10 - 1100*0)/10 = 100. So signal =
                // constant * (counts - offset), which gives back 0 at 100 counts and 10 at 1100
                // counts.
                if ((yVal2 != yVal1) && (xVal2 != xVal1)) {
                    TORRALIN.gainCalibration.SetGainCalConstant(getOldGainIndex(CurrentGain), (xVal2 - xVal1) / (yVal2 - yVal1));
                    TORRALIN.gainCalibration.SetGainOffset(getOldGainIndex(CurrentGain), (yVal1 * xVal2 - yVal2 * xVal1) / (xVal2 - xVal1));
                }
                else {
                    // On a degenerate pair, the slot is zeroed instead of keeping its old values.
                    TORRALIN.gainCalibration.SetGainCalConstant(getOldGainIndex(CurrentGain), 0);
                    TORRALIN.gainCalibration.SetGainOffset(getOldGainIndex(CurrentGain), 0);

                    MessageBox.Show("Error: Two points have same raw counts or two signal are same!", "Gain calibration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Rebuilds the nine-row grid so it shows the value just written.
                PopulateGainCalibration();
                Application.UseWaitCursor = false;
            }
            else
                displayComErrorMessage("Gain raw counts", "Monitor is not responding!");
            // The buttons are enabled again on both branches, so a failed exchange does not leave
            // them disabled.
            buttonGetGainInputRawCounts1.Enabled = true;
            buttonGetGainInputRawCounts2.Enabled = true;
        }

        /// <summary>
        /// Maps the combo-box selection to a slot in the nine-slot gain calibration table: 0 to 2,
        /// 1 to 5, 2 to 8, and any other value to 2. Every gain read or write in this file passes
        /// through here.
        /// </summary>
        private byte getOldGainIndex(byte newGainIndex) {
            byte oldGainIndex = 2;
            switch (newGainIndex) {
                case 0: //A signle gain cal for old type of monitor. Use gain 3 cal data
                    oldGainIndex = 2;
                    break;
                case 1: //A multiple gain cal for old type of monitor. Use gain 1 cal data
                    oldGainIndex = 5;
                    break;
                case 2: //A multiple gain cal for old type of monitor. Use gain 2 cal data
                    oldGainIndex = 8;
                    break;
                default: //A signle gain cal for old type of monitor. Use gain 3 cal data
                    oldGainIndex = 2;
                    break;

            }
            return oldGainIndex;
        }

        /// <summary>
        /// Only sends the request. The grid is filled later, when the reply reaches
        /// PopulateGainCalibration through uiUpdate slot 24.
        /// </summary>
        private void LoadGainCalibration() {
            TORRALIN.GetGainCalibration();
        }

        private void FileBrowserButton_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Hex Files (*.hex)|*.hex";
            if (dialog.ShowDialog() == DialogResult.OK)
                FileNameBox.Text = dialog.FileName;
        }

        /// <summary>
        /// Clicks are ignored while a write is already running. The flag set here stops tab
        /// switching and status polling until RunWorkerCompleted clears it.
        /// </summary>
        private void UpgradeButton_Click(object sender, EventArgs e) {
            if (!backgroundWorkerFirmwareUpgrade.IsBusy) {
                bFirmwareUpgrade = true;
                UpgradeButton.Enabled = false;
                backgroundWorkerFirmwareUpgrade.RunWorkerAsync(FileNameBox.Text);
            }
        }

        /// <summary>
        /// Sends the .hex file one flash page at a time, each at the address the file gives it
        /// (the image starts at page 32), until done or a page fails.
        /// </summary>
        private void backgroundWorkerFirmwareUpgrade_DoWork(object sender, DoWorkEventArgs e) {
            INTEGRATED.CHex2Bin hex = new INTEGRATED.CHex2Bin();
            e.Result = hex.createCodeImage((string)e.Argument);
            // When createCodeImage returns false, the loop never runs and that false becomes the
            // worker's result.
            for (UInt16 page = 0; page < hex.totalPage && (bool)e.Result; page++) {
                // Page n of the image is written at flash page n + 32, so the pages below 32 are
                // never written by this loop.
                TORRALIN.armFlashPage.Address = AT91C_IFLASH + (UInt32)(page + 32) * FLASH_PAGE_SIZE_BYTES;
                for (int i = 0; i < FLASH_PAGE_SIZE_BYTES; i++)
                    TORRALIN.armFlashPage.Data[i] = hex.getCodeByte(page, i);
                e.Result = TORRALIN.UploadArmFlashPage2Hardware();
                // Integer percent of pages sent. For example, with 200 pages the first page
                // reports 0 and the last reports 100.
                backgroundWorkerFirmwareUpgrade.ReportProgress((page + 1) * 100 / hex.totalPage);
            }
        }

        private void backgroundWorkerFirmwareUpgrade_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            FirmwareUpgradeStatusProgressBar.Value = e.ProgressPercentage;
            FirmwareUpgradeStatusLabel.Text = e.ProgressPercentage.ToString() + "%";
        }

        private void backgroundWorkerFirmwareUpgrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            bFirmwareUpgrade = false;
            UpgradeButton.Enabled = true;
            // e.Error is checked first because reading e.Result after the worker has thrown raises
            // an exception. With no error, the result is the outcome of the last step that ran.
            FirmwareUpgradeStatusLabel.Text = (e.Error == null && (bool)e.Result) ? "Firmware upgrade completed." : "Firmware upgrade failed.";
        }

        /// <summary>
        /// Shows all nine gain slots, numbered 1 to 9 for display, with their constant and offset.
        /// </summary>
        private void PopulateGainCalibration() {
            dataGridViewGainCalibration.Rows.Clear();
            for (byte i = 0; i < 9; i++) {
                dataGridViewGainCalibration.Rows.Add((i + 1).ToString(), TORRALIN.gainCalibration.GetGainConstant(i).ToString(), TORRALIN.gainCalibration.GetGainOffset(i).ToString());
            }
        }

        private void ackGaincalibrationSet() {
            displayComInformation("Gain calibration", "Gain calibration has been sent to monitor.");
        }

        /// <summary>
        /// Plots the latest raw-count samples against their sample index and shows their
        /// statistics. It runs as the UI handler for uiUpdate slot 5.
        /// </summary>
        private void PopulateParameterRawCounts() {
            if (TORRALIN.bComOK) {
                UInt16[] counts = new UInt16[TOTAL_PARAMETER_SAMPLES];
                ZedGraph.PointPairList ppList = new ZedGraph.PointPairList();
                for (int i = 0; i < TOTAL_PARAMETER_SAMPLES; i++) {
                    counts[i] = TORRALIN.parameterRawCounts.GetCounts(i);
                    ppList.Add(i, counts[i]);
                }
                // The old curve is removed first so the graph only shows the newest capture.
                ParameterRawCountsGraph.GraphPane.CurveList.Clear();
                ParameterRawCountsGraph.GraphPane.Title.Text = ComboBoxRawCountsParameter.Text;
                ParameterRawCountsGraph.GraphPane.AddCurve(ComboBoxRawCountsParameter.Text, ppList, Color.Black, SymbolType.Circle);
                // AxisChange rescales the axes to the new data, and Invalidate makes the control
                // repaint.
                ParameterRawCountsGraph.AxisChange();
                ParameterRawCountsGraph.Invalidate();

                CDataAnalysis da = new CDataAnalysis();
                LabelRawCountsMax.Text = "Max: " + da.max(counts).ToString();
                LabelRawCountsMin.Text = "Min: " + da.min(counts).ToString();
                LabelRawCountsAvg.Text = "Avg: " + da.avg(counts).ToString();
                LabelRawCountsRms.Text = "Rms: " + da.rms(counts).ToString("0");
                LabelRawCountsSD.Text = "Std: " + da.std(counts).ToString("0.0000");
                // Delta is the peak-to-peak spread. For example, samples between 2010 and 2048
                // give Delta 38.
                LabelRawCountsDelta.Text = "Delta: " + (da.max(counts) - da.min(counts)).ToString();
            }
            else
                displayComErrorMessage("Raw counts", "Monitor is not responding!");
        }


        private void btnSetSystemNumber_Click(object sender, EventArgs e) 
        {
            // The system number is sent only when the sub-version check passes.
            if (GetSerialAndModelFromGUI())
                TORRALIN.SetHardwareSystemNumber();
        }

        private void btnSetSystemNumber_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(btnSetSystemNumber);
        }

        private void btnSetSystemNumber_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(btnSetSystemNumber);
        }

        private void btnSetSystemNumber_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(btnSetSystemNumber);
        }


        /// <summary>
        /// The serial and model numbers are stored before the sub-version is checked, so they are
        /// already set even when this returns false. The sub-version is accepted only if it parses
        /// to a value from 0 to 15.
        /// </summary>
        private bool GetSerialAndModelFromGUI()
        {
            bool weGood = true;
            TORRALIN.systemNumber.SerialNumber = TextBoxSerialNumber.Text;

            TORRALIN.systemNumber.ModelNumber = TextBoxModelNumber.Text;
  

            if (Convert.ToByte(textBoxSubVersion.Text) < 16)
                TORRALIN.systemNumber.PCBSubVersion = textBoxSubVersion.Text;
            else {
                MessageBox.Show("Sub revision cannot be greater than 15.", "Sub Revision Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                weGood = false;
            }

            return weGood;
        }

        /// <summary>
        /// All four string names are copied even if fewer strings are configured. The configured
        /// string count is passed along to SetSiteInformation.
        /// </summary>
        private void buttonUpdateSiteInformation_Click(object sender, EventArgs e) {
            TORRALIN.siteInformation.LocationName = textBoxLocationName.Text;
            TORRALIN.siteInformation.BatteryName = textBoxBatteryName.Text;
            TORRALIN.siteInformation.SetStringName(0, textBoxString1Name.Text);
            TORRALIN.siteInformation.SetStringName(1, textBoxString2Name.Text);
            TORRALIN.siteInformation.SetStringName(2, textBoxString3Name.Text);
            TORRALIN.siteInformation.SetStringName(3, textBoxString4Name.Text);
            TORRALIN.SetSiteInformation(TORRALIN.configuration.TotalString);
        }

        private void buttonUpdateSiteInformation_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(buttonUpdateSiteInformation);
        }

        private void buttonUpdateSiteInformation_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(buttonUpdateSiteInformation);
        }

        private void buttonUpdateSiteInformation_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(buttonUpdateSiteInformation);
        }

        private void buttonUpdateRemotePassword_Click(object sender, EventArgs e) {
            TORRALIN.siteInformation.RemotePassword = textBoxRemotePassword.Text;
            TORRALIN.SetRemotePassword();
        }

        private void buttonUpdateRemotePassword_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(buttonUpdateRemotePassword);
        }

        private void buttonUpdateRemotePassword_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(buttonUpdateRemotePassword);
        }

        private void buttonUpdateRemotePassword_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(buttonUpdateRemotePassword);
        }

        /// <summary>
        /// Fills the site fields from the reply, for uiUpdate slot 27. Only string names 0 to 3 are
        /// shown.
        /// </summary>
        private void PopulateSiteInformation() {
            if (TORRALIN.bComOK) {
                textBoxLocationName.Text = TORRALIN.siteInformation.LocationName;
                textBoxBatteryName.Text = TORRALIN.siteInformation.BatteryName;
                textBoxString1Name.Text = TORRALIN.siteInformation.GetStringName(0);
                textBoxString2Name.Text = TORRALIN.siteInformation.GetStringName(1);

                textBoxString3Name.Text = TORRALIN.siteInformation.GetStringName(2);
                textBoxString4Name.Text = TORRALIN.siteInformation.GetStringName(3);
            }
            else
                displayComErrorMessage("Site information", "Monitor is not responding!");
        }

        private void ackSiteInformationSet() {
            displayComInformation("Site information", "Site information has been sent to monitor.");
        }

        private void PopulateRemotePassword() {
            if (TORRALIN.bComOK)
                textBoxRemotePassword.Text = TORRALIN.siteInformation.RemotePassword;
            else
                displayComErrorMessage("Remote password", "Monitor is not responding!");
        }

        private void ackRemotePasswordSet() {
            displayComInformation("Remote password", "Password has been sent to monitor.");
        }

        /// <summary>
        /// Tool tabs that talk to the monitor directly stop the hardware scan. Every other tab
        /// restarts it and requests the data that tab shows.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (bFirmwareUpgrade) {
                // During a firmware write the selection is forced back to tab index 1, so the user
                // cannot leave it. Setting it to the index it already has does not raise this
                // event again.
                TabControlTools.SelectedIndex = 1;
                return;
            }
            if (TabControlTools.SelectedTab.Name == "TabToolRawCounts" ||
                              TabControlTools.SelectedTab.Name == "TabToolsFirmwareUpload" ||
                              TabControlTools.SelectedTab.Name == "TabToolLoadTest" ||
                              TabControlTools.SelectedTab.Name == "tabPageDiagnostic" ||
                              TabControlTools.SelectedTab.Name == "TabToolGainCalibration") {
                StopHardwareScan();
                if (TabControlTools.SelectedTab.Name == "TabToolGainCalibration") {
                    LoadGainCalibration();
                }
                if (TabControlTools.SelectedTab.Name == "TabToolRawCounts") {
                    // The raw-counts tab loads both calibration tables from the monitor over the
                    // open port when the tab is entered.
                    TORRALIN.calibration.loadMonitor(TORRALIN.Port);
                    TORRALIN.gainCalibration.loadMonitor(TORRALIN.Port);
                }
            }
            else {
                StartHardwareScan();
                if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
                    TORRALIN.GetHardwareSystemNumber();
                if (TabControlTools.SelectedTab.Name == "TabPageToolBootLog")
                    TORRALIN.GetBootLog();
                if (TabControlTools.SelectedTab.Name == "TabPageVelledex")
                    TORRALIN.GetENPBarCode();
            }

        }

        private void tabControl1_Leave(object sender, EventArgs e) {

        }
        /// <summary>
        /// Only runs when the mode button shows the text used in monitor mode. In any other case
        /// the timers stay off and no start command is sent.
        /// </summary>
        private void StartHardwareScan() {
            if (btnMode.Text == "Switch to Maintenance Mode") {
                StatusTimer.Enabled = true;
                RealtimeReadingTimer.Enabled = true;
                TORRALIN.HardwareControl(EHardwareControlFunction.START_HARDWARE_SCAN);
            }
        }

        /// <summary>
        /// Both timers are turned off before the stop is sent so that no new status or reading
        /// requests are made. clearCommand is called before HardwareControl, so the stop is
        /// requested after the pending commands are cleared.
        /// </summary>
        private void StopHardwareScan() {
            StatusRunningMode.Text = " Scan is stopped in Monitor";
            StatusRunningMode.Invalidate();
            StatusTimer.Enabled = false;
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            TORRALIN.HardwareControl(EHardwareControlFunction.STOP_HARDWARE_SCAN);
        }

        private void TabControlTools_DrawItem(object sender, DrawItemEventArgs e) {
            TabPageRedraw(TabControlTools, e);

        }

        /// <summary>
        /// These three helpers swap the themed image for the press, hover and leave states. Every
        /// button's mouse handlers in this file use them.
        /// </summary>
        private void setButtonMouseDownImage(Button b) {
            b.Image = Properties.Resources.ThemeButtonDown;
        }

        private void setButtonMouseHoverImage(Button b) {
            b.Image = Properties.Resources.ThemeButtonOver;
        }

        private void setButtonMouseLeaveImage(Button b) {
            b.Image = Properties.Resources.ThemeButtonOut;
        }


        private void displayComErrorMessage(string title, string msg) {

        }

        private void displayComInformation(string title, string msg) {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /**
         * initilize the uiUpdate array.
         * */
        private void InitUiUpdateDelegate() {

            // Slot k handles command value k + 1, because UpdateUI subtracts one. The slots set to
            // uiReserved do nothing when their command completes.
            uiUpdate[0] = uiReserved;
            uiUpdate[1] = PopulateConfiguration2GUI;
            uiUpdate[2] = ackConfigurationSet;
            uiUpdate[3] = PopulateOldOrMajorThreshold2Box;
            uiUpdate[4] = ackThresholdSet;
            uiUpdate[5] = PopulateParameterRawCounts;
            uiUpdate[6] = populateDiagReading;
            uiUpdate[7] = uiReserved;
            uiUpdate[8] = uiReserved;
            uiUpdate[9] = populatePNGFTest;
            uiUpdate[10] = uiReserved;
            uiUpdate[11] = uiReserved;

            uiUpdate[12] = PopulatePNGroundFault;
            uiUpdate[13] = uiReserved;
            uiUpdate[14] = uiPopulateLoadTest;
            uiUpdate[15] = ackSystemNumberSet;
            uiUpdate[16] = PopulateScanReading;
            uiUpdate[17] = PopulateCellInternalR;
            uiUpdate[18] = uiReserved;
            uiUpdate[19] = uiReserved;
            uiUpdate[20] = PopulateHardwareStatus;

            uiUpdate[21] = PopulateRegularOrMajorAlarmRecord;
            uiUpdate[22] = PopulateSystemNumbers;

            uiUpdate[23] = PopulateDischargeRecord;

            uiUpdate[24] = PopulateGainCalibration;
            uiUpdate[25] = ackGaincalibrationSet;
            uiUpdate[26] = PopulateGainCalibrationRawCounts;
            uiUpdate[27] = PopulateSiteInformation;
            uiUpdate[28] = ackSiteInformationSet;
            uiUpdate[29] = PopulateRemotePassword;
            uiUpdate[30] = ackRemotePasswordSet;
            uiUpdate[31] = PopulateNetworkSetup;
            uiUpdate[32] = ackNetworkSet;
            uiUpdate[33] = populateBootLog;
            uiUpdate[34] = populateENPBarCode;
            uiUpdate[35] = ackENPBarCodeSet;

            uiUpdate[36] = uiReserved;
            uiUpdate[37] = uiReserved;
            uiUpdate[38] = uiReserved;
            uiUpdate[39] = uiReserved;
            uiUpdate[40] = uiReserved;


            uiUpdate[41] = PopulateMinorAlarmRecord;
            uiUpdate[42] = populateMinorConfigAndThreshold2Box;
            uiUpdate[43] = ackThresholdSet;
            uiUpdate[44] = uiReserved;
            uiUpdate[45] = uiReserved;
            uiUpdate[46] = PopulateBaselineCellInternalR;
            uiUpdate[47] = populateDigitalInputConfigAndName;
            uiUpdate[48] = uiReserved;
            uiUpdate[49] = uiReserved;
            uiUpdate[50] = populateCorrelation;
            uiUpdate[51] = uiReserved;
            uiUpdate[52] = uiReserved;
            uiUpdate[53] = uiReserved;

            // Slots 54 and 55 share their handlers with slots 21 and 41, so both command values
            // refresh the same alarm-record views.
            uiUpdate[54] = PopulateRegularOrMajorAlarmRecord;
            uiUpdate[55] = PopulateMinorAlarmRecord;

        }

        /// <summary>
        /// Runs on the UI thread after every exchange. For example, when getUICommand returns 27,
        /// it calls uiUpdate[26], which is PopulateGainCalibrationRawCounts.
        /// </summary>
        private void UpdateUI() {
            ECommand uiMsg;

            uiMsg = TORRALIN.getUICommand();
            // Values outside 1 to 64 skip the dispatch, but the wait cursor is still cleared
            // below.
            if ((int)uiMsg < 65 && (int)uiMsg >= 1) {
                uiUpdate[(byte)uiMsg - 1].Invoke();
                if (TORRALIN.bComOK == false) toolStripStatusLabel1.Text = "Not responding!";
            }
            // This is where the wait cursor set by the button handlers is cleared, whether or not
            // a handler ran.
            Application.UseWaitCursor = false;
        }

        private void uiReserved() {
        }

        /// <summary>
        /// A new worker is made for each exchange. Because it is started from the UI thread, its
        /// completion handler runs back on the UI thread, where USBWorkCompleted can touch
        /// controls.
        /// </summary>
        private void DoBackgroundWork() {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(DoUSBWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(USBWorkCompleted);
            // Cleared here on the UI thread, so the next tick cannot start a second worker before
            // this one runs.
            bBackGroundWorkDone = false;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Every tick while an alarm is active, the alarm node switches between images 4 and 1,
        /// which makes it blink. Each tick also asks for a new status. Both are skipped during a
        /// firmware write.
        /// </summary>
        private void StatusTimer_Tick(object sender, EventArgs e) {
            if (!bFirmwareUpgrade) {
                if (TORRALIN.majorAlarm.total != 0)
                {
                    TreeNode tn = treeView1.Nodes[0].Nodes["NodeAlarmStatus"];
                    if (tn.ImageIndex == 4)
                    {
                        tn.ImageIndex = 1;
                        tn.SelectedImageIndex = 1;
                    }
                    else
                    {
                        tn.ImageIndex = 4;
                        tn.SelectedImageIndex = 4;
                    }
                }

                TORRALIN.GetHardwareStatus();
            }
        }

        /// <summary>
        /// Shows the status reply in the status strip. The first reply after a connect also sets the
        /// mode button from the monitor and restarts a scan left stopped. The alarm total drives the
        /// node blink in StatusTimer_Tick.
        /// </summary>
        private void PopulateHardwareStatus() {
            // The reply is read only when the last exchange succeeded.
            if (TORRALIN.bComOK) {
                CHardwareStatus hs = TORRALIN.hardwareStatus;
                if (checkScanStopFirstTime) {
                    checkScanStopFirstTime = false;
                    if (hs.MaintenanceMode)
                        displayMaintenanceMode();
                    else {
                        displayMonitorMode();
                        if (!hs.MonitorMode)
                            StartHardwareScan();
                    }
                }
                // The first matching state wins: discharge, then resistance test, then
                // maintenance, then monitor. If none of them is set, the previous text stays.
                if (hs.DischargeInProgress) {
                    StatusRunningMode.Text = " Discharge in progress";
                    StatusRunningMode.Image = Properties.Resources.ActiveDischarge;
                }
                else if (hs.RTestInProgress) {
                    StatusRunningMode.Text = " Resistance test in progress";
                    StatusRunningMode.Image = Properties.Resources.progress;
                    LabelRTestCell.Text = "Testing cell " + hs.RTestCell.ToString();
                    // Clamped so that a cell number above the bar's Maximum cannot make setting
                    // Value throw.
                    RTestProgressBar.Value = Math.Min((int)hs.RTestCell, RTestProgressBar.Maximum);
                }
                else if (hs.MaintenanceMode) {
                    StatusRunningMode.Text = " Maintenance mode";
                    StatusRunningMode.Image = Properties.Resources.MaintenanceMode;
                }
                else if (hs.MonitorMode) {
                    StatusRunningMode.Text = " Monitor mode";
                    StatusRunningMode.Image = Properties.Resources.MonitorMode;
                }
                // Either timer being non-zero is enough to show the partial-disable notice.
                if (hs.DischargeAlarmDisableTimer != 0 || hs.RTestAalrmDisableTimer != 0) {
                    StatusAlarmDisableTimer.Text = " Alarms partially disabled";
                    StatusAlarmDisableTimer.Image = Properties.Resources.AlarmsPartialDisable;
                }
                else {
                    StatusAlarmDisableTimer.Text = "";
                    StatusAlarmDisableTimer.Image = null;
                }
                // Copying the total here is what starts or stops the blink in StatusTimer_Tick.
                // When the total is zero, the node is also reset to image 1, so it does not stay
                // on image 4.
                TORRALIN.majorAlarm.total = hs.TotalAlarm;
                if (hs.TotalAlarm == 0) {
                    TreeNode tn = treeView1.Nodes[0].Nodes["NodeAlarmStatus"];
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;
                }
            }
            else
                displayComErrorMessage("Hardware status", "Monitor is not responding!");
        }

        /// <summary>
        /// Runs on a pool thread. It does only the exchange and records whether it succeeded, and
        /// leaves all control updates to USBWorkCompleted.
        /// </summary>
        private void DoUSBWork(object sender, DoWorkEventArgs e) {
            bHardwareResponse = false;
            if (TORRALIN.TORRALINCommunication()) {
                bHardwareResponse = true;
            }
        }

        private void USBWorkCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // The UI is updated before the done flag is set, so the next tick cannot start an
            // exchange until this reply has been shown.
            UpdateUI();
            bBackGroundWorkDone = true;

        }

        /// <summary>
        /// Polled by a timer. Once the port reports a connection error, the timer is turned off
        /// before the message box so that it cannot show the box again, and then the application
        /// exits.
        /// </summary>
        private void USBCommand_Tick(object sender, EventArgs e) {
            if (bUXTMConnected) {
                if (TORRALIN.portConnectionError) {
                    USBCommand.Enabled = false;
                    MessageBox.Show("Monitor is not responding!\r\n\r\nPress OK to restart the program", "Communication Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();

                }
                // Only one USB exchange runs at a time. A new worker starts only after the
                // previous one has completed, and only for a queued command, so a command added
                // while the worker runs is not answered by that worker's UI update.
                if (bBackGroundWorkDone) {
                    SCommand command;
                    command = TORRALIN.getCurrentCommand();
                    // The same 1 to 64 range and minus-one indexing as UpdateUI. For example,
                    // command 5 shows commandStatus[4], padded to 35 characters so the status
                    // strip width stays steady.
                    if ((int)command.Command < 65 && (int)command.Command >= 1) {
                        string s = commandStatus[(byte)command.Command - 1];
                        toolStripStatusLabel1.Text = s.PadRight(35);
                        DoBackgroundWork();
                    }
                }
            }
        }


        private void ButtonClearDischarge_Click(object sender, EventArgs e) {
            // Tests the status text that PopulateHardwareStatus sets, so this literal must match
            // that text exactly, including the leading space.
            if (StatusRunningMode.Text != " Discharge in progress") {
                if (MessageBox.Show("Are you sure you want to delete all discharge data in monitor?\n" +
                  "\r", "Warning",
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Warning) == DialogResult.Yes) {
                    if (DischargeDataGridView.Rows.Count != 0) {
                        DischargeDataGridView.Rows.Clear();
                    }
                    // The local grid is emptied right away. Data is cleared in the monitor only
                    // through the hardware-control request.
                    TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_DISCHARGE_DATA);
                }
            }
            else {
                MessageBox.Show("Discharge data cannot be deleted during discharge.\n" +
                  "\r", "Discharge delete",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
            }

        }

        private void ButtonClearDischarge_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(ButtonClearDischarge);
        }

        private void ButtonClearDischarge_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(ButtonClearDischarge);
        }

        private void ButtonClearDischarge_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(ButtonClearDischarge);
        }

        private void ButtonRefreshDischarge_Click(object sender, EventArgs e) {
            if (StatusRunningMode.Text != " Discharge in progress") {
                Application.UseWaitCursor = true;
                DischargeDataGridView.Rows.Clear();
                // Relies on the discharge count from the last status reply. When it is zero, no
                // request is sent, and the wait cursor is cleared by the next UpdateUI.
                if (TORRALIN.hardwareStatus.TotalDischarge != 0) {
                    TORRALIN.GetDischarge();
                }
                else {
                    MessageBox.Show("No Discharge record found in hardware!", "Discharge data",MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else {
                MessageBox.Show("Discharge cannot be refreshed during discharge.", "Discharge refresh",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
            }
        }

        private void ButtonRefreshDischarge_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(ButtonRefreshDischarge);
        }

        private void ButtonRefreshDischarge_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(ButtonRefreshDischarge);
        }

        private void ButtonRefreshDischarge_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(ButtonRefreshDischarge);
        }

        /// <summary>
        /// Builds one grid row per discharge record from the last reply, for uiUpdate slot 23.
        /// </summary>
        private void PopulateDischargeRecord() {
            if (TORRALIN.bComOK) {
                CDateTime time = new CDateTime();
                string[] str = new string[6];
                DischargeDataGridView.Rows.Clear();
                // Set to false again after the rows are added, which removes the blank entry row
                // the grid shows while it is true.
                DischargeDataGridView.AllowUserToAddRows = true;
                for (uint i = 0; i < TORRALIN.dischargeSum.total; i++) {
                    CDischargeSumRecord rec = TORRALIN.dischargeSum.GetRecord(i);

                    // Strings are stored from 0 but shown from 1.
                    str[0] = (rec.String + 1).ToString();


                    time = TORRALIN.Seconds2Date(rec.StartTime);
                    str[1] = time.TimeString;

                    time = TORRALIN.Seconds2Date(rec.EndTime);
                    str[2] = time.TimeString;

                    // LowOv is in hundredths of a volt. For example, 5432 becomes 54.320 Vdc.
                    str[3] = ((float)(rec.LowOv) / 100).ToString("00.000") + " Vdc";

                    str[4] = rec.HighStringCurrent.ToString() + " Adc";
                    // The ambient value is scaled by 1/1024 to degrees C. For example, 25600 gives
                    // 25 C, or 25*9/5+32 = 77 F when the configuration asks for Fahrenheit.
                    if (TORRALIN.configuration.bTemperatureUnitF)
                        str[5] = (rec.EndAmbient / 1024 * 9 / 5 + 32).ToString() + " F";
                    else
                        str[5] = (rec.EndAmbient / 1024).ToString() + " C";

                    DischargeDataGridView.Rows.Add(str);
                }
                DischargeDataGridView.AllowUserToAddRows = false;
            }
            else
                displayComErrorMessage("Discharge", "Monitor is not responding!");

        }

        private void StatusRunningMode_Click(object sender, EventArgs e) {
            // Opens a dialog built from the last status reply. The dialog does not send a request
            // here.
            HardwareStatus hw = new HardwareStatus(TORRALIN.hardwareStatus);
            hw.ShowDialog();
        }

        private void StatusAlarmDisableTimer_Click(object sender, EventArgs e) {
            AlarmDisableStatus ds = new AlarmDisableStatus(TORRALIN.hardwareStatus);

            // The alarm-disable timers are cleared only when the dialog returns Yes.
            if (ds.ShowDialog() == DialogResult.Yes)
                TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_ALARM_DISABLE_TIMERS);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        private void calnorixOnlineToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void calnorixMoreToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://www.vendor.example/ValueOfMonitoring/Index.html");
        }

        private void productDescriptionGuideToolStripMenuItem_Click(object sender, EventArgs e) {
            string s;
            // The path is built from the process working directory, not the executable's folder,
            // so it depends on where the program was started from. The other documentation items
            // below work the same way.
            s = Environment.CurrentDirectory + "\\Documentation\\4200_096 UXTM Product Description Guide.pdf";


            System.Diagnostics.Process.Start(s);
        }

        private void installationManualToolStripMenuItem_Click(object sender, EventArgs e) {
            string s;
            s = Environment.CurrentDirectory + "\\Documentation\\4200_097 UXTM Installation Guide.pdf";

            System.Diagnostics.Process.Start(s);
        }

        private void startupGuideToolStripMenuItem_Click(object sender, EventArgs e) {
            string s;
            s = Environment.CurrentDirectory + "\\Documentation\\4200_098 UXTM Getting Started Guide.pdf";

            System.Diagnostics.Process.Start(s);

        }

        private void bRCConfiguratorHelpToolStripMenuItem_Click(object sender, EventArgs e) {
            string s;
            if (CMonitor.Name == "UXTM")
            {
                s = Environment.CurrentDirectory + "\\Documentation\\UXIM_UXTM_Configurator.chm";

            }
            else
            {
                s = Environment.CurrentDirectory + "\\Documentation\\UXIM_UXTM_Configurator.chm";
            }

            System.Diagnostics.Process.Start(s);
        }

        private void calibrationGuideToolStripMenuItem_Click(object sender, EventArgs e) {
            string s;
            s = Environment.CurrentDirectory + "\\Documentation\\4200_099 UXTM Calibration Guide.pdf";

            System.Diagnostics.Process.Start(s);
        }

        private void documentsToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(Environment.CurrentDirectory + "\\Documentation");

        }




        /// <summary>
        /// Owner-draws one tab header. It fills the strip beyond the tabs in dim gray, then draws
        /// the tab's image and title, rotating them for tabs placed on the left or right.
        /// </summary>
        private void TabPageRedraw(TabControl tc, DrawItemEventArgs e) {

            TabPage page = tc.TabPages[e.Index];
            Rectangle r = tc.GetTabRect(e.Index);
            SolidBrush TextBrush = new SolidBrush(Color.White);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // clear the control header area

            SolidBrush OuterHeaderBrush = new SolidBrush(Color.DimGray);

            // The filled area starts three pixels after the last tab header and runs to the
            // control's height.
            int x = tc.Location.X + tc.ItemSize.Width * tc.TabCount + 3;
            int y = tc.Location.Y;
            int w = tc.Width - TabControlSubSetup.ItemSize.Width* tc.TabCount;
            int h = tc.Height;
            Rectangle headerR = new Rectangle(x, y, w, h);

            e.Graphics.FillRectangle(OuterHeaderBrush, headerR);
            OuterHeaderBrush.Dispose();

            // determine if the tabs are left or right aligned
            if (tc.Alignment == TabAlignment.Left ||
              tc.Alignment == TabAlignment.Right) {
                // trick to write vertical text...
                // rotate everything 90 degrees
                float RotateAngle = 90;
                // Left-side tabs read bottom to top (270°), and right-side tabs read top to bottom
                // (90°).
                if (tc.Alignment == TabAlignment.Left) RotateAngle = 270;
                PointF cp = new PointF(r.Left + (r.Width / 2), r.Top + (r.Height / 2));
                e.Graphics.TranslateTransform(cp.X, cp.Y);
                e.Graphics.RotateTransform(RotateAngle);
                // The rectangle is swapped and centered on the new origin. For example, a tab 30
                // wide and 100 tall becomes (-50, -15, 100, 30) in rotated space.
                r = new Rectangle(-(r.Height / 2), -(r.Width / 2), r.Height, r.Width);
            }
            // draw header background
            if (Convert.ToBoolean(e.State & DrawItemState.Selected)) {
                TextBrush.Color = Color.Black;
                e.Graphics.DrawImage(Properties.Resources.tabButton2_Over, r);
            }
            else {
                e.Graphics.DrawImage(Properties.Resources.tabButton3_Out, r);

            }
            // draw the tabpage's title
            e.Graphics.DrawString(page.Text, e.Font, TextBrush, r, sf);
            // The transform is reset so the rotation does not carry over to the next tab drawn on
            // the same Graphics.
            e.Graphics.ResetTransform();
            TextBrush.Dispose();
        }

        private void connectionToolStripMenuItem_Click(object sender, EventArgs e) {
            // Menu item text carries an "&" mnemonic prefix, so it is added before comparing. The
            // toolbar button below compares without it.
            if (connectionToolStripMenuItem.Text == "&" + msgConnectMonitor) {
                connectToMonitor();

            }
            else {
                disconnectMonitor();
            }

        }

        private void toolStripButtonConnect_Click(object sender, EventArgs e) {
            if (toolStripButtonConnect.Text == msgConnectMonitor) {
                connectToMonitor();
            }
            else {
                disconnectMonitor();
            }
        }
    }
}

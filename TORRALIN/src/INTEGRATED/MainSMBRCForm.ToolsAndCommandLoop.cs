/*
 * Runs the form's command loop and its tool pages. A timer tick starts one background exchange at
 * a time through TORRALIN. When the exchange completes on the UI thread, the returned command is
 * looked up in the handler table that InitUpdateDelegate builds, and the matching UI handler runs.
 * The flag bBackGroundWorkDone is shared by the tick, the worker start and the completion handler,
 * and it keeps exchanges strictly one after another. The dispatch and status-text tables must both
 * be filled before the loop dispatches. Button, tab and menu handlers ask TORRALIN for data or
 * change what the form enables, and connecting or disconnecting flips bConnected, which gates the
 * whole loop.
 */
#define SUBSETUP

using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.Windows.Forms;
using System.Timers;

using System.Security.Cryptography;
using ZedGraph;
using TORRALIN;

namespace INTEGRATED
{
    /// <summary>
    /// The main form class for the BRC configurator
    /// </summary>
    public partial class MainSMBRCForm : Form
    {
        #region Delegates
        #region Toolstrip Events
        /// <summary>
        /// The MouseDown, MouseHover and MouseLeave handlers in this file swap a button's
        /// background between the down, over and out theme images through the three helpers further
        /// below; only the image changes, never the button's state.
        /// </summary>
        private void ButtonResetAlarm_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(ButtonResetAlarm);
        }
        private void ButtonResetAlarm_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonResetAlarm);
        }
        private void ButtonResetAlarm_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonResetAlarm);
        }
        #endregion
        /// <summary>
        /// Writes the model number text into the shared TORRALIN.systemNumber and then calls
        /// SetHardwareSystemNumber with selector 0; the serial number and equipment tag buttons
        /// below do the same with their own field and selectors 1 and 2.
        /// </summary>
        private void btnSetSystemNumber_Click(object sender, EventArgs e)
        {
            TORRALIN.systemNumber.ModelNumber = TextBoxModelNumber.Text;
            TORRALIN.SetHardwareSystemNumber(0);
        }

        /// <summary>
        /// The hover, leave and down handlers of this button restyle btnSetModelNumber.
        /// </summary>
        private void btnSetSystemNumber_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(btnSetModelNumber);
        }

        private void btnSetSystemNumber_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(btnSetModelNumber);
        }

        private void btnSetSystemNumber_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(btnSetModelNumber);
        }

        private void buttonSetSerialNumber_Click(object sender, EventArgs e)
        {
            TORRALIN.systemNumber.SerialNumber = TextBoxSerialNumber.Text;
            TORRALIN.SetHardwareSystemNumber(1);
        }
        private void buttonSetSerialNumber_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSetSerialNumber);
        }
        private void buttonSetSerialNumber_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSetSerialNumber);
        }
        private void buttonSetSerialNumber_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSetSerialNumber);
        }
        private void buttonSetEquipmentTag_Click(object sender, EventArgs e)
        {
            TORRALIN.systemNumber.equipmentTag = textBoxEquipmentTag.Text;
            TORRALIN.SetHardwareSystemNumber(2);
        }

        private void buttonSetEquipmentTag_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSetEquipmentTag);
        }

        private void buttonSetEquipmentTag_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSetEquipmentTag);
        }

        private void buttonSetEquipmentTag_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSetEquipmentTag);
        }

        /// <summary>
        /// Asks TORRALIN for the system numbers and then raises the splash screen; the reply
        /// arrives later through the command loop and is shown by the GET_SYSTEM_INFORMATION entry
        /// of the dispatch table.
        /// </summary>
        private void GetHardwareSystemNumber()
        {
            TORRALIN.GetHardwareSystemNumber();
            StartSplashScreen();
            upDateSplashStatusText("Loading monitor information");
        }

        /// <summary>
        /// Runs on every change of the tools tab and decides whether polling runs and which request
        /// is made for the newly shown page.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CancelAsync only sets a request flag on the worker, so the upgrade worker may still
            // be running when the firmware branch below checks IsBusy.
            backgroundWorkerFirmwareUpgrade.CancelAsync();
            // Polling restarts on every tab except the diagnostic and device information tabs, and
            // those two stop it in their own branches below.
            if ((TabControlTools.SelectedTab.Name != "tabPageDiag") && (TabControlTools.SelectedTab.Name != "tabPageDeviceInformation"))
                TORRALIN.startMonitorScan();
            if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
            {
                // General
                GetHardwareSystemNumber();
            }
            else if (TabControlTools.SelectedTab.Name == "tabPageDeviceInformation")
            {
                // ELS info
                TORRALIN.stopMonitorScan(1); // For device discover, polling costs too much time. 
                // The grid is refilled from the latest real-time data; if it has any rows, the
                // first sensor becomes the selection and its details are requested.
                populateSensorDeviceInformation();
                if (dataGridViewSensorInformation.Rows.Count > 0)
                {
                    currentCellSensorSelected = 0;
                    getCellSensorInformation();
                }
            }
            else if (TabControlTools.SelectedTab.Name == "tabPageBootLog")
            {
                // boot log
                GetBootLog();
            }
            else if (TabControlTools.SelectedTab.Name == "tabPageDiag")
            {
                TORRALIN.stopMonitorScan(1); //For diagonstic mode, running polling commands will mix with diagnostic commands.
            }
            else if (TabControlTools.SelectedTab.Name == "TabToolsFirmwareUpload")
            { //tabToolsFirmwareUpgrade, bring it to forefront so firmware upgrade happens if the tab is shown.
                // The upgrade worker starts again only when it is not busy. If it is still ending
                // after the cancel above, no second run starts on this visit.
                if (!backgroundWorkerFirmwareUpgrade.IsBusy)
                    backgroundWorkerFirmwareUpgrade.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Same pattern as GetHardwareSystemNumber: the request goes out first, the splash follows,
        /// and populateBootLog shows the reply when the loop dispatches GET_BOOT_LOG.
        /// </summary>
        private void GetBootLog()
        {
            TORRALIN.GetBootLog();
            StartSplashScreen();
            upDateSplashStatusText("Loading boot information from monitor");
        }
        /// <summary>
        /// Owner-draw hook for the tools tab strip; all painting happens in TabPageRedraw.
        /// </summary>
        private void TabControlTools_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPageRedraw(TabControlTools, e);
        }
#endregion

        #region help functions-mouse appearance
        /// <summary>
        /// Each helper only replaces the button's Image with one of three theme bitmaps from the
        /// resources; text, size and Enabled are left alone.
        /// </summary>
        public void setButtonMouseDownImage(Button b)
        {
            b.Image = global::TORRALIN.Properties.Resources.ThemeButtonDown;
        }
        public void setButtonMouseHoverImage(Button b)
        {
            b.Image = global::TORRALIN.Properties.Resources.ThemeButtonOver;
        }
        public void setButtonMouseLeaveImage(Button b)
        {
            b.Image = global::TORRALIN.Properties.Resources.ThemeButtonOut;
        }
        #endregion


        #region methods

        private void displayComErrorMessage(string title,string msg)
        {
        }
        /// <summary>
        /// The box is modal on the UI thread. When it is shown from a dispatch handler inside
        /// USBWorkCompleted, bBackGroundWorkDone stays false until OK is pressed, so no new
        /// exchange starts while it is open.
        /// </summary>
        private void displayComInformation(string title, string msg)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Builds the response dispatch table. Every slot below END first gets the no-op
        /// uiReserved, so UpdateUI never meets an empty slot for a valid code. Each known command
        /// then overwrites its own slot with its handler.
        /// </summary>
        private void InitUpdateDelegate()
        {
            for (int i = 0; i < (int)ECommand.END; i++)
            {
                uiUpdate[i] = uiReserved;
            }
            // Each entry subtracts one from the command code to get its table slot.
            // GET_SYSTEM_INFORMATION sits at slot (code - 1).
            uiUpdate[(byte)ECommand.GET_SYSTEM_INFORMATION - 1] = PopulateSystemNumbers;
            uiUpdate[(byte)ECommand.SET_SYSTEM_INFORMATION - 1] = uiConfirmSetSystemInformation;
            uiUpdate[(byte)ECommand.GET_TEMPERATURE_AND_LEVEL - 1] = PopulateScanReading;
            // HARDWARE_CONTROL is mapped to the no-op on purpose, so its reply only clears the
            // wait cursor and, on failure, sets the status text.
            uiUpdate[(byte)ECommand.HARDWARE_CONTROL - 1] = uiReserved;
            uiUpdate[(byte)ECommand.GET_BOOT_LOG - 1] = populateBootLog;
            uiUpdate[(byte)ECommand.SET_CONFIGURATION - 1] = uiConfirmSetConfiguration;
            uiUpdate[(byte)ECommand.GET_CONFIGURATION - 1] = PopulateConfiguration2GUI;
            uiUpdate[(byte)ECommand.GET_SENSOR_INFORMATION - 1] = populateSensorDetails;
            uiUpdate[(byte)ECommand.GET_DIAGNOSTIC_INFORMATION - 1] = populateDiagnostic;
            uiUpdate[(byte)ECommand.GET_ALARM_THRESHOLD - 1] = populateAlarmThreshold;
            uiUpdate[(byte)ECommand.SET_ALARM_THRESHOLD - 1] = uiConfirmSetAlarmSetup;
            uiUpdate[(byte)ECommand.GET_CURRENT_AND_LATCH_ALARM - 1] = populateCurrentAlarm;
            uiUpdate[(byte)ECommand.GET_SITE_INFORMATION - 1] = populateSystemNames;
            uiUpdate[(byte)ECommand.SET_SITE_INFORMATION - 1] = uiConfirmSetSiteInformation;
        }

        /// <summary>
        /// Runs on the UI thread from USBWorkCompleted. It takes from TORRALIN the command whose
        /// reply just came back and calls the handler in that command's slot. If bComOK then
        /// reports a failed exchange, it writes Not responding over the Idle text that the caller
        /// set just before.
        /// </summary>
        private void UpdateUI()
        {
            // sync response
            ECommand e = TORRALIN.getUICommand();
            // Only codes below END have a slot. Anything else skips dispatch but still
            // clears the wait cursor.
            if (e < ECommand.END)
            {
                uiUpdate[(byte)e -1]();
                if (!TORRALIN.bComOK)
                    toolStripStatusLabel1.Text = "Not responding!";
            }

            // The wait cursor is cleared after every completion, whether or not a handler ran.
            Application.UseWaitCursor = false;
        }

        private void uiReserved()
        {
        }
        private void uiConfirmSetSystemInformation()
        {
            displayComInformation("Set System Information", "System Information is sent to ELSi");
        }
        private void uiConfirmSetConfiguration()
        {
            displayComInformation("Set Configuration", "Configuration is sent to ELSi");
        }
        private void uiConfirmSetAlarmSetup()
        {
            displayComInformation("Set Alarm Threshold", "Alarm thresholds are sent to ELSi");
        }

        /// <summary>
        /// Each exchange gets a fresh BackgroundWorker. DoUSBWork runs on a pool thread. The worker
        /// is started from the UI thread, so RunWorkerCompleted, and with it USBWorkCompleted, is
        /// raised back on the UI thread, where controls may be touched.
        /// </summary>
        private void DoBackgroundWork()
        {

            BackgroundWorker wudWork = new BackgroundWorker();
            wudWork.DoWork += new DoWorkEventHandler(DoUSBWork);
            wudWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(USBWorkCompleted);
            // Cleared here on the UI thread, so the next tick cannot start a second worker before
            // this one runs.
            bBackGroundWorkDone = false;
            wudWork.RunWorkerAsync();
        }

        private void StatusTimer_Tick(object sender, EventArgs e)
        {
            if (!bFirmwareUpgrade)
            {
            }
   
        }
        /// <summary>
        /// Runs off the UI thread and touches no controls. ok2SendNextCommand is lowered for the
        /// length of the exchange and raised again only when TORRALINCommunication returns true;
        /// after a failed exchange it stays false.
        /// </summary>
        private void DoUSBWork(object sender, DoWorkEventArgs e)
        {
            TORRALIN.ok2SendNextCommand = false;
            if (TORRALIN.TORRALINCommunication())
            {
                TORRALIN.ok2SendNextCommand = true;
            }
        }

        /// <summary>
        /// The order matters. The status is reset and the reply dispatched before
        /// bBackGroundWorkDone is set, so the next tick cannot start another exchange while a
        /// handler, or a modal box it opened, is still running.
        /// </summary>
        private void USBWorkCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripStatusLabel1.Text = "Idle";
            UpdateUI();
            bBackGroundWorkDone = true;
        }
        /// <summary>
        /// Heartbeat of the loop, and it does nothing while disconnected. Once the previous
        /// exchange has finished, the status bar names the command about to run, using the same
        /// code-minus-one slot as the dispatch table, and exactly one new exchange is started.
        /// </summary>
        private void USBCommand_Tick(object sender, EventArgs e)
        {

            if (bConnected)
            {
                if (bBackGroundWorkDone )
                {
                    toolStripStatusLabel1.Text = "Idle";
                    SCommand inf = TORRALIN.getCurrentCommand();
                    if (inf.Command < ECommand.END)
                    {
                        String acvMsg = commandStatus[(byte)inf.Command-1];
                        // Padding to 35 characters keeps the label a steady width. For example,
                        // Get Boot Log Information has 24 characters and gains 11 spaces; longer
                        // texts are left as they are.
                        toolStripStatusLabel1.Text = acvMsg.PadRight(35);
                    }
                    DoBackgroundWork();
                }

                // The error count is checked on every connected tick, busy or not, and trips at 5
                // or more. The timer is disabled first so that later ticks raise no further boxes,
                // and the program exits once OK is pressed.
                if (usbErrorCounter > 4)
                {
                    USBCommand.Enabled = false;
                    StopSplashScreen();
                    MessageBox.Show("USB connection has been lost.\r\n\r\nPlease press OK and restart program",
                                                "USB Connection Error",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
        }
        #endregion
 
        #region menu event
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Abort closes this screen and the main form ends the program once its modal loop is over.
            DialogResult = DialogResult.Abort;
        }
     
        #endregion
        /// <summary>
        /// Opens a web page through the shell's default handler for the address.
        /// </summary>
        private void calnorixOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.calnorix.example");
        }

        private void calnorixMoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.calnorix.example/ValueOfMonitoring/Index.html");
        }
        /// <summary>
        /// Each documentation entry joins Environment.CurrentDirectory, the process working
        /// directory, with a Documentation subfolder and lets Process.Start open the file with its
        /// associated program. If the file is missing, Process.Start throws, and nothing here
        /// catches it.
        /// </summary>
        private void productDescriptionGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfFullPath = System.Environment.CurrentDirectory + "\\Documentation\\4200_096 UXTM Product Description Guide.pdf";
            Process pdf = System.Diagnostics.Process.Start(pdfFullPath);
        }

        private void installationManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfFullPath = System.Environment.CurrentDirectory + "\\Documentation\\4200_097 UXTM Installation Guide.pdf";
            System.Diagnostics.Process.Start(pdfFullPath);
        }

        private void startupGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfFullPath = System.Environment.CurrentDirectory + "\\Documentation\\4200_098 UXTM Getting Started Guide.pdf";
            System.Diagnostics.Process.Start(pdfFullPath);

        }

        private void bRCConfiguratorHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfFullPath = System.Environment.CurrentDirectory + "\\Documentation\\UXCT_Configurator.chm";
            System.Diagnostics.Process.Start(pdfFullPath);
        }
        private void calibrationGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfFullPath = System.Environment.CurrentDirectory + "\\Documentation\\4200_099 UXTM Calibration Guide.pdf";
            System.Diagnostics.Process.Start(pdfFullPath);
        }
        /// <summary>
        /// Passing the folder path itself makes the shell open the Documentation folder in a
        /// window.
        /// </summary>
        private void documentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(System.Environment.CurrentDirectory + "\\Documentation");
        }

        /// <summary>
        /// Paints one tab header. It also fills a dim gray rectangle beside the headers, starting 3
        /// pixels past the combined ItemSize width of all tabs. For example, with Location.X 10,
        /// ItemSize.Width 120 and 4 tabs, x is 10 + 480 + 3 = 493.
        /// </summary>
        private void TabPageRedraw(System.Windows.Forms.TabControl tc, System.Windows.Forms.DrawItemEventArgs e)
        {
            System.Windows.Forms.TabPage tp = tc.TabPages[e.Index];
            System.Drawing.Rectangle rect = tc.GetTabRect(e.Index);

            System.Drawing.SolidBrush tb = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Center;
            sf.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.SolidBrush bb = new SolidBrush(System.Drawing.Color.DimGray);
            int x = tc.Location.X + (tc.ItemSize.Width * tc.TabCount)+3;
            int y = tc.Location.Y;
            int width = tc.Width - (TabControlSubSetup.ItemSize.Width  * tc.TabCount);
            int height = tc.Height;
            System.Drawing.Rectangle paintWindow = new Rectangle(x, y, width, height);

            e.Graphics.FillRectangle(bb, paintWindow);
            bb.Dispose();

            //Rotate Text and Rectangle for Left and Right Alignment
            if ((tc.Alignment == System.Windows.Forms.TabAlignment.Left) || (tc.Alignment == System.Windows.Forms.TabAlignment.Right))
            {
                // For side tabs, the origin moves to the tab centre and the drawing turns 270
                // degrees on the left or 90 on the right. The rectangle is rebuilt around the new
                // origin with its sides swapped: a tab at 0,0 sized 30 by 100 is centred at 15,50
                // and becomes -50,-15 sized 100 by 30.
                float angle = 90;
                if (tc.Alignment == System.Windows.Forms.TabAlignment.Left)
                    angle = 270;

                System.Drawing.PointF p = new System.Drawing.PointF(rect.Left + (rect.Width / 2),
                            rect.Top + (rect.Height / 2));
                e.Graphics.TranslateTransform(p.X, p.Y);
                e.Graphics.RotateTransform(angle);
                rect = new System.Drawing.Rectangle(-(rect.Height / 2), -(rect.Width / 2),
                            rect.Height, rect.Width);
            }
            //Change the background of the selected TabPage
            if (Convert.ToBoolean(e.State & System.Windows.Forms.DrawItemState.Selected))
            {
                tb.Color = Color.Black;
                e.Graphics.DrawImage(global::TORRALIN.Properties.Resources.tabButton2_Over, rect);
            }
            else{
                e.Graphics.DrawImage(global::TORRALIN.Properties.Resources.tabButton3_Out, rect);
            }
                
            e.Graphics.DrawString(tp.Text, e.Font, tb, rect, sf);
            //Reset Transform
            e.Graphics.ResetTransform();
            tb.Dispose();
        }
        /// <summary>
        /// The menu entry and the toolbar button keep the connection state in their texts. The menu
        /// text carries a leading &amp; for its access key, so the comparison adds one.
        /// connectToMonitor and disconnectMonitor rewrite both texts together, which keeps the two
        /// controls in step.
        /// </summary>
        private void connectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (connectionToolStripMenuItem.Text == "&" + msgConnectMonitor)
            {
                connectToMonitor();
            }
            else
            {
                disconnectMonitor();
            }

        }
        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            if (toolStripButtonConnect.Text == msgConnectMonitor)
            {
                connectToMonitor();
            }
            else
            {
                disconnectMonitor();
            }
        }
        /// <summary>
        /// connect to monitor
        /// </summary>
        private void connectToMonitor()
        {
            // bConnected is set before anything else, which lets USBCommand_Tick start exchanges
            // on its next tick. The two splash updates run back to back, so the second text
            // replaces the first almost at once.
            FormConnection cform = new FormConnection(this);

            bConnected = true;
            connectionToolStripMenuItem.Text = "&" + msgDisconnectMonitor;
            toolStripButtonConnect.Text = msgDisconnectMonitor;
            toolStripButtonConnect.Image = global::TORRALIN.Properties.Resources.Disconnect1;

            disableOfflineMode();
            setMonitorAware();

            toolStripStatusLabel1.Text = "Get Configuration.";
            /////load information from monitor. 
            StartSplashScreen();
            upDateSplashStatusText("Loading configuration from monitor");
            upDateSplashStatusText("Loading alarm thresholds from monitor");
            EnableRealtimeNode();
            setRealtimeClock();
            setAlarmEnableDisableUI();
        }

        private void setMonitorAware()
        {

            initializeHelpProvider();
            showMainFormTitle();
        }
        private void setFirmwareAware()
        {
            enableFactoryDefault();
        }

        private void enableFactoryDefault()
        {
            buttonFactoryDefault.Enabled = true;
        }
        private void disableFactoryDefault()
        {
            buttonFactoryDefault.Enabled = false;
        }
        /// <summary>
        /// Returns 0 when TORRALIN.firmwareVersion is below 10800 and 1 from 10800 up; for example,
        /// 10799 gives 0 and 10800 gives 1.
        /// </summary>
        private byte getHardwareRevisionMode()
        {
            byte oldFirmware = 0;  //0 - old firmware
            byte newFirmware = 1;    //1 - new firmware
            
            if (TORRALIN.firmwareVersion < 10800)
            {
                return oldFirmware;
            }
            else
            {
                return newFirmware;
            }
                
        }

        /// <summary>
        /// Disconect laptop from monitor.
        /// User should make sure monitor is not in middle on communication.
        /// </summary>
        private void disconnectMonitor()
        {
            // The realtime timer stops first. The command queue is cleared both before the port
            // closes and again after bConnected drops, so it is left empty once the tick loop
            // stops starting exchanges.
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            TORRALIN.closePort();
            bConnected = false;
            TORRALIN.clearCommand();

            updateStatus("");

            enableOfflineMode();

            connectionToolStripMenuItem.Text = "&" + msgConnectMonitor;
            toolStripButtonConnect.Text = msgConnectMonitor;
            toolStripButtonConnect.Image = global::TORRALIN.Properties.Resources.Connect1;
        }
        /// <summary>
        /// Leaves only tabPageRoot in the main tab control and disables the tree, the tab control,
        /// the tree button and the menu items that need a monitor.
        /// </summary>
        private void enableOfflineMode()
        {
            // The tab control takes the focus first, so no control on a removed page holds it.
            TabControlMain.Select();
            treeView1.Enabled = false;
            TabControlMain.TabPages.Clear();
            TabControlMain.TabPages.Add(tabPageRoot);
            TabControlMain.Enabled = false;
            btnHideTree.Enabled = false;

            toolStripMenuItemExport2File.Enabled = false;
            toolStripMenuItemHistoryAlarm.Enabled = false;
            firmwareUpgradeToolStripMenuItem.Enabled = false;
            eLSiToolStripMenuItem.Enabled = false;
            eLSSensorsToolStripMenuItem.Enabled = false;

        }
        /// <summary>
        /// Re-enables the same controls that enableOfflineMode turns off; it adds no tab pages
        /// back.
        /// </summary>
        private void disableOfflineMode()
        {
            treeView1.Enabled = true;
            TabControlMain.Enabled = true;
            btnHideTree.Enabled = true;

            toolStripMenuItemExport2File.Enabled = true;
            toolStripMenuItemHistoryAlarm.Enabled = true;
            firmwareUpgradeToolStripMenuItem.Enabled = true;
            eLSiToolStripMenuItem.Enabled = true;
            eLSSensorsToolStripMenuItem.Enabled = true;
        }

        private void setSetupUI()
        {
        }

        /// <summary>
        /// Builds the status text table using the same code-minus-one slots as the dispatch table.
        /// A slot without a name keeps an empty string, so for that command the status bar shows
        /// only padding.
        /// </summary>
        private void InitCommunicationStatus()
        {
            for (int i = 0; i < (int)ECommand.END; i++)
            {
                commandStatus[i] = "";
            }
            commandStatus[(byte)ECommand.GET_SYSTEM_INFORMATION -1] = "Get System number";
            commandStatus[(byte)ECommand.SET_SYSTEM_INFORMATION -1] = "Set System number";
            commandStatus[(byte)ECommand.GET_TEMPERATURE_AND_LEVEL -1] = "Get Real Time Data and Status";
            commandStatus[(byte)ECommand.HARDWARE_CONTROL -1] = "Hardware Control";
            commandStatus[(byte)ECommand.GET_BOOT_LOG -1] = "Get Boot Log Information";
            commandStatus[(byte)ECommand.SET_CONFIGURATION -1] = "Set Configuration";
            commandStatus[(byte)ECommand.GET_CONFIGURATION -1] = "Get Configuration";
            commandStatus[(byte)ECommand.GET_SENSOR_INFORMATION -1] = "Get Sensor Information";
            commandStatus[(byte)ECommand.GET_DIAGNOSTIC_INFORMATION -1] = "Get Diagnostic Information";
            commandStatus[(byte)ECommand.GET_ALARM_THRESHOLD -1] = "Get Alarm Thresholds";
            commandStatus[(byte)ECommand.SET_ALARM_THRESHOLD -1] = "Set Alarm Thresholds";
            commandStatus[(byte)ECommand.GET_CURRENT_AND_LATCH_ALARM -1] = "Get Current Alarm";
            commandStatus[(byte)ECommand.GET_SITE_INFORMATION -1] = "Get System Name";
            commandStatus[(byte)ECommand.SET_SITE_INFORMATION -1] = "Set System Name";

        }
        private void button1_Click(object sender, EventArgs e)
        {
            TORRALIN.getScanReading();
        }

        /// <summary>
        /// Resets the device information labels to N/A and empties the grid, so no stale rows
        /// remain if a discovery finds nothing.
        /// </summary>
        private void clearSensorDiscover()
        {
            labelDeviceInforTotalCell.Text = "N/A";
            labelELSID.Text = "N/A";
            labelELSMacAddress.Text = "N/A";
            labelELSStatus.Text = "N/A";
            labelELSApplicationVersion.Text = "N/A";
            labelELSBootloaderVersion.Text = "N/A";
            dataGridViewSensorInformation.Rows.Clear();
        }

        private void disableDiscoverButtons()
        {
            buttonRefreshSensorStatus.Enabled = false;
            buttonDiscoverSensor.Enabled = false;
        }
        private void enableDiscoverButtons()
        {
            buttonRefreshSensorStatus.Enabled = true;
            buttonDiscoverSensor.Enabled = true;
        }

        /// <summary>
        /// The buttons are disabled and the splash raised before discovery starts.
        /// populateSensorDeviceInformation re-enables the buttons and closes the splash only when
        /// the device information tab is selected and TORRALIN.bComOK is true; otherwise both stay
        /// as they are.
        /// </summary>
        private void buttonDiscoverSensor_Click(object sender, EventArgs e)
        {
            disableDiscoverButtons();
            StartSplashScreen();
            upDateSplashStatusText("Discovering Sensors");

            clearSensorDiscover();
            TORRALIN.startSensorDiscover();
            populateSensorDeviceInformation();
        }

        private void buttonDiscoverSensor_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiscoverSensor);
        }

        private void buttonDiscoverSensor_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiscoverSensor);
        }

        private void buttonDiscoverSensor_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiscoverSensor);
        }

        /// <summary>
        /// Only asks TORRALIN for real-time data and configuration; nothing on the form changes
        /// here.
        /// </summary>
        private void buttonRefreshSensorStatus_Click(object sender, EventArgs e)
        {

            TORRALIN.GetRealtimeData();
            TORRALIN.getSystemConfiguration();
          

        }

        private void buttonRefreshSensorStatus_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonRefreshSensorStatus);
        }

        private void buttonRefreshSensorStatus_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonRefreshSensorStatus);
        }

        private void buttonRefreshSensorStatus_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonRefreshSensorStatus);
        }
        private void displayPlugUsbCableMessage()
        {
            MessageBox.Show("   Please unplug and plug USB cable to continue.",
                                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only a non-empty name from the save dialog is used. If the name does not contain .xls
        /// anywhere, .xls is appended, while a name such as data.xlsx already contains it and is
        /// kept as typed. A save failure is shown in a box and Excel is not started, but
        /// startExcelFile itself sits outside the try.
        /// </summary>
        private void toolStripMenuItemExport2File_Click(object sender, EventArgs e)
        {
            SaveFileDialog sdlg = new SaveFileDialog();
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                if (sdlg.FileName != "")
                {
                    if (!sdlg.FileName.Contains(".xls"))
                    {
                        sdlg.FileName = sdlg.FileName + ".xls";
                    }
                    try
                    {
                        saveRealtimeData2File(sdlg.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    startExcelFile(sdlg.FileName);
                }
            }

        }
        /// <summary>
        /// Writes one sheet: a timestamp row, then one temperature row per sensor, then one blank
        /// row, then one level row per sensor. Any exception is passed on to the caller, which shows it
        /// and opens no file.
        /// </summary>
        private void saveRealtimeData2File(string fileName)
        {
            // Layout example with three sensors: row 0 holds the timestamp, temperatures fill rows
            // 1 to 3, row 4 stays empty, and levels fill rows 5 to 7.
            try
            {
                string cellLevel = "";
                int rowIndex = 1;
                // Create a new workbook
                ExcelLibrary.SpreadSheet.Workbook wk = new ExcelLibrary.SpreadSheet.Workbook();
                ExcelLibrary.SpreadSheet.Worksheet ws = new ExcelLibrary.SpreadSheet.Worksheet("Real time reading");
                ws.Cells[0, 0] = new ExcelLibrary.SpreadSheet.Cell("Date and Time");
                ws.Cells[0, 1] = new ExcelLibrary.SpreadSheet.Cell(DateTime.Now.ToString());
                for (int i=0; i<TORRALIN.realtimeData.totalCellSensor; i++)
                {
                    ws.Cells[rowIndex, 0] = new ExcelLibrary.SpreadSheet.Cell("Cell Temperature(F) " + (i+1).ToString());
                    // Converts Celsius to Fahrenheit in float math and formats with one decimal;
                    // for example, 25 becomes 25 * 9 / 5 + 32 = 77.0.
                    ws.Cells[rowIndex, 1] = new ExcelLibrary.SpreadSheet.Cell((Decimal)(TORRALIN.realtimeData.getCellTemperature(i) * 9.0F / 5.0F + 32), "0.0");
                    rowIndex++;
                }
                rowIndex++;
                for (int i=0; i<TORRALIN.realtimeData.totalCellSensor; i++)
                {
                    ws.Cells[rowIndex, 0] = new ExcelLibrary.SpreadSheet.Cell("Cell Level " + (i+1).ToString());
                    // Only the electrolyte-low code is written as Low; every other level value is
                    // written as Normal.
                    if (TORRALIN.realtimeData.getCellLevel(i) == (byte)EELSLevel.DBC_ELS_BATTERY_ELECTROLYTE_LOW)
                    {
                        cellLevel = "Low";
                    }
                    else
                    {
                        cellLevel = "Normal";
                    }
                    ws.Cells[rowIndex, 1] = new ExcelLibrary.SpreadSheet.Cell(cellLevel);
                    rowIndex++;
                }

                // Column 2 of rows 0 to 99 receives empty cells regardless of the sensor count.
                for (int i = 0; i < 100; i++)
                {
                    ws.Cells[i, 2] = new ExcelLibrary.SpreadSheet.Cell("");
                }
                wk.Worksheets.Add(ws);
                // Save File.
                wk.Save(fileName);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Starts excel.exe by name, so it has to be found through the search path or its app
        /// registration. The file name is wrapped in quotes so that a path with spaces stays a
        /// single argument.
        /// </summary>
        private void startExcelFile(String fileName)
        {
            Process processExcel = new Process();
            processExcel.StartInfo.FileName = "excel.exe";
            processExcel.StartInfo.Arguments = "\"" + fileName + "\"";
            processExcel.Start();
        }
        private void buttonGetAddressAndResetButtonState_Click(object sender, EventArgs e)
        {
            TORRALIN.getDiagnostic();
        }
        private void updateDiagnosticButtons()
        {
        }
        private void buttonDiagLight_Click(object sender, EventArgs e)
        {
        }

        private void buttonDiagSensorLight_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }
        private void populateDiagnostic()
        {
        }
        private void initDiagnosticDropdownList()
        {
        }
        private void buttonGetAddressAndResetButtonState_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void buttonGetAddressAndResetButtonState_MouseHover(object sender, EventArgs e)
        {
        }
        private void buttonGetAddressAndResetButtonState_MouseLeave(object sender, EventArgs e)
        {
        }
        private void buttonDiagLight_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void buttonDiagLight_MouseHover(object sender, EventArgs e)
        {
        }

        private void buttonDiagLight_MouseLeave(object sender, EventArgs e)
        {
        }

        private void buttonDiagSensorLight_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void buttonDiagSensorLight_MouseHover(object sender, EventArgs e)
        {
        }

        private void buttonDiagSensorLight_MouseLeave(object sender, EventArgs e)
        {
        }

        private void buttonDiagRelayApply_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void buttonDiagRelayApply_MouseHover(object sender, EventArgs e)
        {
        }
        private void buttonDiagRelayApply_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dispatch handler for sensor information replies. It shows data only while
        /// bDisplayCellSensorInformation is armed by getCellSensorInformation, then disarms it so
        /// later replies do not overwrite the labels. The ID is shown one-based, so row 0 appears
        /// as 1.
        /// </summary>
        private void populateSensorDetails()
        {
            if (bDisplayCellSensorInformation)
            {
                labelELSID.Text = ((UInt16)(currentCellSensorSelected + 1)).ToString();
                labelELSMacAddress.Text = TORRALIN.elsInformation.macAddress;
                labelELSStatus.Text = TORRALIN.elsInformation.Status;
                labelELSApplicationVersion.Text = TORRALIN.elsInformation.applicationVersion;
                labelELSBootloaderVersion.Text = TORRALIN.elsInformation.bootloaderVersion;
                bDisplayCellSensorInformation = false;
            }
            
        }
        /// <summary>
        /// Does nothing unless the device information tab is selected and TORRALIN.bComOK is true.
        /// In that case it closes the splash, re-enables the discover buttons, reloads temperatures
        /// and levels, and rebuilds the grid with one row per sensor.
        /// </summary>
        private void populateSensorDeviceInformation()
        {
            if (TabControlTools.SelectedTab.Name == "tabPageDeviceInformation")
            {
                if (TORRALIN.bComOK)
                {
                    StopSplashScreen();
                    enableDiscoverButtons();
                    TORRALIN.realtimeData.loadMonitorCellTemperatureAndLevel(mParent);
                    // remove all rows
                    dataGridViewSensorInformation.Rows.Clear();

                    // AllowUserToAddRows is on only while rows are added and off afterwards, so
                    // the grid ends without the new-row placeholder, and Rows.Count below counts
                    // real sensors only.
                    dataGridViewSensorInformation.AllowUserToAddRows = true;

                    for (byte i = 0; i < TORRALIN.realtimeData.totalCellSensor; ++i)
                    {
                        dataGridViewSensorInformation.Rows.Add(TORRALIN.realtimeData.getSensorStatusString(i));
                    }
                    dataGridViewSensorInformation.AllowUserToAddRows = false;

                    // The warning appears from 63 sensors up; every row has still been added
                    // above.
                    if (TORRALIN.realtimeData.totalCellSensor > 62)
                    {
                        MessageBox.Show("Number of sensor detected exceeds maximum limit. The system supports up to 62 sensors.",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (dataGridViewSensorInformation.Rows.Count > 0)
                    {
                        currentCellSensorSelected = 0;
                        getCellSensorInformation();
                    }

                    labelDeviceInforTotalCell.Text = TORRALIN.realtimeData.totalCellSensor.ToString();


                }
            }

        }
        #region Site Information
        private void uiConfirmSetSiteInformation()
        {
            displayComInformation("Set System Names", "System Names are sent to ELSi");
        }
        private void buttonSystemNameRefresh_Click(object sender, EventArgs e)
        {
            getSiteInformation();
        }
        /// <summary>
        /// Copies the three text boxes into the shared TORRALIN.siteInformation;
        /// buttonSystemNameApply calls this just before setSiteInformation so the shared object
        /// already holds the typed names.
        /// </summary>
        private void getSystemNamesFromBox()
        {
            TORRALIN.siteInformation.locationName = textBoxLocationName.Text;
            TORRALIN.siteInformation.batteryName = textBoxBatteryName.Text;
            TORRALIN.siteInformation.stringName = textBoxString1Name.Text;
        }
        private void buttonSystemNameApply_Click(object sender, EventArgs e)
        {
            getSystemNamesFromBox();
            TORRALIN.setSiteInformation();
        }
        private void buttonSystemNameApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSystemNameApply);
        }

        private void buttonSystemNameApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSystemNameApply);
        }

        private void buttonSystemNameApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSystemNameApply);
        }

        private void buttonSystemNameRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSystemNameRefresh);
        }

        private void buttonSystemNameRefresh_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSystemNameRefresh);
        }

        private void buttonSystemNameRefresh_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSystemNameRefresh);
        }

        /// <summary>
        /// Dispatch handler for GET_SITE_INFORMATION replies. It fills the three boxes, enables the
        /// string name box and closes the splash.
        /// </summary>
        private void populateSystemNames()
        {
            textBoxLocationName.Text = TORRALIN.siteInformation.locationName;
            textBoxBatteryName.Text = TORRALIN.siteInformation.batteryName;
            textBoxString1Name.Text = TORRALIN.siteInformation.stringName;
            textBoxString1Name.Enabled = true;
            StopSplashScreen();
        }
#endregion // Site Information
        #region particle counter
        /// <summary>
        /// Requests details for the sensor at currentCellSensorSelected and arms
        /// bDisplayCellSensorInformation, so that populateSensorDetails shows the next sensor
        /// information reply.
        /// </summary>
        private void getCellSensorInformation()
        {
            TORRALIN.getCellSensorInformation(currentCellSensorSelected);
            bDisplayCellSensorInformation = true;
        }

        /// <summary>
        /// Drops pending commands, then requests the details of the clicked row's sensor.
        /// </summary>
        private void dataGridViewSensorInformation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            currentCellSensorSelected = (UInt16)e.RowIndex;
            TORRALIN.clearCommand();
            getCellSensorInformation();
        }

        /// <summary>
        /// StopSplashScreen always leaves splashScreenRunning false, so the check below always
        /// passes and every call starts a new splash thread. The thread is a background thread, so
        /// it cannot keep the process alive at exit.
        /// </summary>
        private void StartSplashScreen()
        {
            StopSplashScreen();  //force stop splash screen before call it.
            if (splashScreenRunning == false)
            {
                //create a thread to show SplashScreen
                Thread ssThread = new Thread(new ThreadStart(SplashScreen.ShowSplashScreen));
                ssThread.IsBackground = true;
                ssThread.Start();
                splashScreenRunning = true;
            }
        }

        private void StopSplashScreen()    //Stop the SplashScreen from MainForm
        {
            if (splashScreenRunning == true)
            {
                SplashScreen.CloseSplashScreen();
                splashScreenRunning = false;
            }
        }
        /// <summary>
        /// Polls with Thread.Sleep(1) up to 10 times for the splash to report that it is on, then
        /// sends the text either way. With timer resolution this can block the UI thread for
        /// noticeably more than 10 ms.
        /// </summary>
        private void upDateSplashStatusText(string text)
        {
            int i = 0;
            do
            {
                Thread.Sleep(1);
                i++;
            } while (!SplashScreen.isSplashScreenOn && i < 10);
            SplashScreen.UdpateStatusText(text);
        }
        private void buttonLoadReport_Click(object sender, EventArgs e)
        {
            openFileDialogReport.Filter = "PDF Files (*.pdf)|*.pdf";
            if (openFileDialogReport.ShowDialog() == DialogResult.OK)
            {
                populatePdfReport(openFileDialogReport.FileName);
            }

        }

        /// <summary>
        /// Tries to open the file for read and write. An IOException on an existing file returns
        /// true. A missing file raises FileNotFoundException, which is also an IOException, and
        /// then returns false because File.Exists fails. Other exceptions, such as
        /// UnauthorizedAccessException, pass to the caller, and a null or empty path throws
        /// ArgumentException.
        /// </summary>
        public bool IsFileInUse(string path)
        {
            if (String.IsNullOrEmpty(path))
                throw new ArgumentException("'path' cannot be null or empty.", "path");

            try
            {

                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
                {
                }
            }
            catch (IOException)
            {
                if (File.Exists(path))
                {
                    return true;
                }

            }
            return false;
        }
#endregion
    }
}

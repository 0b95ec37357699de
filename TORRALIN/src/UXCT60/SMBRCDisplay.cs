/*
 * Handles the user interface side of working with a monitor over a port: themed button images,
 * owner-drawn tabs, connecting and disconnecting, a timer-driven polling loop, spreadsheet export
 * and diagnostic output toggles. USBCommand_Tick starts one BackgroundWorker at a time, guarded by
 * bBackGroundWorkDone. DoUSBWork runs a single TORRALIN.TORRALINCommunication exchange off the UI
 * thread and counts consecutive failures in usbErrorCounter. USBWorkCompleted then calls UpdateUI
 * back on the UI thread, which looks up the reply's command in the uiUpdate delegate table, while
 * the tick shows the pending command's text from commandStatus; both arrays use slot command value
 * minus one. InitUpdateDelegate and InitCommunicationStatus must fill these tables before the
 * timer runs with bConnected set, and the click handlers mostly write TORRALIN state or queue
 * requests without waiting for replies.
 */
using ExcelLibrary.SpreadSheet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TORRALIN.Properties;
using UXCT60;
using TORRALIN;

namespace UXCT60
{    public partial class MainSMBRCForm : Form
    {   
        /// <summary>
        /// Each hover, leave and down handler in this class only swaps the button's image among the
        /// three theme bitmaps; no pressed or hovered state is stored anywhere.
        /// </summary>
        private void ButtonGetAlarm_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonGetAlarm);
        }
        private void ButtonGetAlarm_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonGetAlarm);
        }

        /// <summary>
        /// The grid is emptied at once, before the reset request is passed on with argument 0, and
        /// nothing here waits for the monitor to act on it.
        /// </summary>
        private void ButtonResetAlarm_Click(object sender, EventArgs e)
        {
            AlarmDataGridView.Rows.Clear();
            TORRALIN.HardwareControl(EHardwareControlFunction.RESET_ALARM, 0);
        }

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

        /// <summary>
        /// The model number goes into the shared systemNumber record first, so the value is in
        /// place when SetHardwareSystemNumber is called; index 0 is the model number here, 1 the
        /// serial number and 2 the equipment tag in the two handlers below.
        /// </summary>
        private void btnSetSystemNumber_Click(object sender, EventArgs e)
        {
            TORRALIN.systemNumber.ModelNumber = TextBoxModelNumber.Text;
            TORRALIN.SetHardwareSystemNumber(0);    // System number is 0
        }
        /// <summary>
        /// These three handlers belong to the set-system-number button events but change the image
        /// of btnSetModelNumber, the control named here.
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
            TORRALIN.SetHardwareSystemNumber(1);		// System number is 1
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
            TORRALIN.SetHardwareSystemNumber(2);		// System number is 2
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
        /// Requests the system numbers and then opens the splash screen with a status line; the
        /// call returns without waiting for the reply.
        /// </summary>
        private void GetHardwareSystemNumber()
        {
            TORRALIN.GetHardwareSystemNumber();
            StartSplashScreen();
            upDateSplashStatusText("Loading monitor information");
        }

        /// <summary>
        /// Chooses by the tab page Name, not its caption, so renaming a page in the designer
        /// changes what happens. Every tab except the diagnostic and device information pages
        /// starts monitor scanning first; those two stop it with stopMonitorScan(1). For example,
        /// choosing the boot log tab starts scanning and then requests the boot log.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (TabControlTools.SelectedTab.Name != "tabPageDiag" && TabControlTools.SelectedTab.Name != "tabPageDeviceInformation")
            {
                TORRALIN.startMonitorScan();
            }

            if (TabControlTools.SelectedTab.Name == "TabToolsGeneral")
            {
                //General              
                GetHardwareSystemNumber();
            }
            else if (TabControlTools.SelectedTab.Name == "tabPageDeviceInformation")
            {
                // Sensor Information
                TORRALIN.stopMonitorScan(1);
                
                // With an empty sensor grid no detail request is made, and the detail labels keep
                // what they last showed.
                if (dataGridViewSensorInformation.Rows.Count > 0)
                {
                    // Selection goes back to the first row, so each visit to this tab shows sensor
                    // 1's details first.
                    currentCellSensorSelected = 0;
                    this.getCellSensorInformation();                    
                }

            }
            else if (TabControlTools.SelectedTab.Name == "tabPageBootLog")
            {
                GetBootLog();
            }
            else if (TabControlTools.SelectedTab.Name == "tabPageDiag")
            {
                TORRALIN.stopMonitorScan(1);
            }
        } //End of tabControl1_SelectedIndexChange

        /// <summary>
        /// Same pattern as GetHardwareSystemNumber: the request is made first, then the splash
        /// screen opens, and nothing waits for the reply here.
        /// </summary>
        private void GetBootLog()
        {
            TORRALIN.GetBootLog();
            StartSplashScreen();
            upDateSplashStatusText("Loading boot information from monitor");
        }

        /// <summary>
        /// WinForms raises DrawItem only when the tab control's DrawMode is OwnerDrawFixed; all
        /// painting is done in TabPageRedraw.
        /// </summary>
        private void TabControlTools_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPageRedraw(TabControlTools, e);
        }

        /// <summary>
        /// These three setters are public and assign the shared theme bitmaps from Resources
        /// directly to the button.
        /// </summary>
        public void setButtonMouseDownImage(Button b)
        {
            b.Image = Resources.ThemeButtonDown;
        }

        public void setButtonMouseHoverImage(Button b)
        {
            b.Image = Resources.ThemeButtonOver;
        }

        public void setButtonMouseLeaveImage(Button b)
        {
            b.Image = Resources.ThemeButtonOut;
        }

        private void displayComErrorMessage(string title, string msg)
        {
        }

        private void displayComInformation(string title, string msg)
        {
            // The box is modal. When it is reached from UpdateUI inside USBWorkCompleted,
            // bBackGroundWorkDone stays false until the user presses OK, so the polling timer
            // cannot start another exchange while the box is open.
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds the table UpdateUI uses: a command with value n gets its handler at slot n - 1,
        /// so the array must hold at least (int)ECommand.END entries.
        /// </summary>
        private void InitUpdateDelegate()
        {
            // first we need to intialize all the delegate pointers
            int i;
            // Every slot first gets the no-op uiReserved, so any command below END without its own
            // handler does nothing instead of calling a null delegate.
            for (i = 0; i < (int)ECommand.END; i++)
            {
                uiUpdate[i] = new uiUpdateDelegate(uiReserved);
            }

            uiUpdate[(int)ECommand.GET_SYSTEM_INFORMATION - 1] = new uiUpdateDelegate(PopulateSystemNumbers);   
            uiUpdate[(int)ECommand.SET_SYSTEM_INFORMATION - 1] = new uiUpdateDelegate(uiConfirmSetSystemInformation);
            uiUpdate[(int)ECommand.GET_TEMPERATURE_AND_LEVEL - 1] = new uiUpdateDelegate(PopulateScanReading);
            // Hardware control replies deliberately map to the no-op, so resets, lights and relays
            // cause no UI update when their exchange completes.
            uiUpdate[(int)ECommand.HARDWARE_CONTROL - 1] = new uiUpdateDelegate(uiReserved);
            uiUpdate[(int)ECommand.GET_BOOT_LOG - 1] = new uiUpdateDelegate(populateBootLog);
            uiUpdate[(int)ECommand.SET_CONFIGURATION - 1] = new uiUpdateDelegate(uiConfirmSetConfiguration);
            uiUpdate[(int)ECommand.GET_CONFIGURATION - 1] = new uiUpdateDelegate(PopulateConfiguration2GUI);
            uiUpdate[(int)ECommand.GET_SENSOR_INFORMATION - 1] = new uiUpdateDelegate(populateSensorDetails);
            uiUpdate[(int)ECommand.GET_DIAGNOSTIC_INFORMATION - 1] = new uiUpdateDelegate(populateDiagnostic);
            uiUpdate[(int)ECommand.GET_ALARM_THRESHOLD - 1] = new uiUpdateDelegate(populateAlarmThreshold);
            uiUpdate[(int)ECommand.SET_ALARM_THRESHOLD - 1] = new uiUpdateDelegate(uiConfirmSetAlarmSetup);
            uiUpdate[(int)ECommand.GET_CURRENT_AND_LATCH_ALARM - 1] = new uiUpdateDelegate(populateCurrentAlarm);
            uiUpdate[(int)ECommand.GET_SITE_INFORMATION - 1] = new uiUpdateDelegate(populateSystemNames);
            uiUpdate[(int)ECommand.SET_SITE_INFORMATION - 1] = new uiUpdateDelegate(uiConfirmSetSiteInformation);
        }

        /// <summary>
        /// Runs on the UI thread after each exchange. Only commands below END reach the table; END
        /// or higher skips the callback but still clears the wait cursor. USBWorkCompleted sets the
        /// label to Idle just before this, so a failed exchange leaves Not responding! showing
        /// until the next tick rewrites it.
        /// </summary>
        private void UpdateUI()
        {
            ECommand cmd = TORRALIN.getUICommand();
            
            if (cmd < ECommand.END)
            {
                // Uses the same n - 1 slot rule as InitUpdateDelegate; the callback can open a
                // modal box, as the uiConfirm methods do.
                uiUpdate[(int)cmd - 1]();
                if (!TORRALIN.bComOK)
                {
                    toolStripStatusLabel1.Text = "Not responding!";
                }
            }
            // The wait cursor is cleared after every completed exchange, whichever command it was.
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


        // backround
        private void DoBackgroundWork()
        {
            // A fresh worker is made for each exchange. DoUSBWork runs on a thread pool thread,
            // and because RunWorkerAsync is called from the UI thread, USBWorkCompleted comes back
            // on the UI thread.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += DoUSBWork;
            worker.RunWorkerCompleted += USBWorkCompleted;
            // Cleared here on the UI thread, so the next tick cannot start a second worker before
            // this one runs.
            bBackGroundWorkDone = false;
            worker.RunWorkerAsync();
        }

        private void StatusTimer_Tick(object sender, EventArgs e)
        {
            if (!bFirmwareUpgrade)
            {
            }
        }

        /// <summary>
        /// Runs off the UI thread, so it touches no controls; it only writes
        /// TORRALIN.ok2SendNextCommand and usbErrorCounter, which the UI thread reads later. The
        /// counter counts consecutive failures: any exchange with bComOK set puts it back to 0, so
        /// four failures, a success and two more failures leave it at 2.
        /// </summary>
        private void DoUSBWork(object sender,DoWorkEventArgs e)
        {
            // The flag is cleared before the exchange and set again only when TORRALINCommunication
            // reports success.
            TORRALIN.ok2SendNextCommand = false;
            BackgroundWorker worker = sender as BackgroundWorker;
            if (TORRALIN.TORRALINCommunication())
            {
                TORRALIN.ok2SendNextCommand = true;
            }
            if (TORRALIN.bComOK)
            {
                usbErrorCounter = 0;
            }
            else
            {
                usbErrorCounter++;
            }
        }
        
        /// <summary>
        /// Order matters: the label is reset, the reply is dispatched (possibly showing a modal
        /// box), and only then is bBackGroundWorkDone set, which lets the next tick start another
        /// worker.
        /// </summary>
        private void USBWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripStatusLabel1.Text = "Idle";
            UpdateUI();
            bBackGroundWorkDone = true;
        }

        /// <summary>
        /// Polling loop. While connected and no worker is running, each tick shows the text for the
        /// command about to go out and starts one worker. The lost-connection check runs on every
        /// connected tick, even while a worker is still busy.
        /// </summary>
        private void USBCommand_Tick(object sender, EventArgs e)
        {
            if (bConnected)
            {
                if (bBackGroundWorkDone)
                {                 
                    toolStripStatusLabel1.Text = "Idle";
                    //update status label
                    SCommand cmd = TORRALIN.getCurrentCommand();
                    if (cmd.Command < ECommand.END)
                    {
                        // Same value-minus-one indexing as the uiUpdate table; the text is padded
                        // with spaces to 35 characters before it is shown.
                        string s = commandStatus[(byte)((int)cmd.Command - 1)];
                        toolStripStatusLabel1.Text = s.PadRight(35);
                    }
                    //dispatch a new command thread
                    DoBackgroundWork();
                } //bBackGroundWorkDone

                // More than four means a fifth consecutive failed exchange. The timer is disabled
                // before the modal box opens, so no further ticks start exchanges while it is
                // shown.
                if (usbErrorCounter > 4)
                {
                    USBCommand.Enabled = false;
                    StopSplashScreen();
                    MessageBox.Show("USB connection has been lost.\r\n\r\nPlease press OK and restart program", "USB Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting DialogResult on a form shown modally closes it.
                    DialogResult = DialogResult.Abort;
                }
            }
        }

        /// <summary>
        /// Abort closes this screen and the main form ends the program once its modal loop is over.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Hands the address to the shell, which opens it with the default handler for that scheme.
        /// </summary>
        private void calnorixOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void calnorixMoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/ValueOfMonitoring/Index.html");
        }
        private void productDescriptionGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The path is built from the process's current working directory, not the program's
            // folder, so it only resolves when the program was started with that directory as its
            // working directory. The shell then opens the file with its associated application.
            string productDescriptionGuide = Environment.CurrentDirectory + @"\Documentation\4200_096 UXTM Product Description Guide.pdf";
            System.Diagnostics.Process.Start(productDescriptionGuide);
        }
        private void installationManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string installation = Environment.CurrentDirectory + @"\Documentation\4200_097 UXTM Installation Guide.pdf";
            System.Diagnostics.Process.Start(installation);
        }
        private void startupGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string startup = Environment.CurrentDirectory + @"\Documentation\4200_098 UXTM Getting Started Guide.pdf";
            System.Diagnostics.Process.Start(startup);
        }

        private void bRCConfiguratorHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same working-directory rule as the guides above; the shell opens the compiled help
            // file with its associated viewer.
            string bRCConfiguratorHelp = Environment.CurrentDirectory + @"\Documentation\UXCT_Configurator.chm";
            System.Diagnostics.Process.Start(bRCConfiguratorHelp);
        }

        private void calibrationGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string calibration = Environment.CurrentDirectory + @"\Documentation\4200_099 UXTM Calibration Guide.pdf";
            System.Diagnostics.Process.Start(calibration);
        }

        private void documentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starting a folder path opens that folder in the shell's file browser.
            System.Diagnostics.Process.Start(Environment.CurrentDirectory + @"\Documentation");
        }

        /// <summary>
        /// Paints one tab: its image, centred caption, and a DimGray fill over the strip beside the
        /// tabs.
        /// </summary>
        private void TabPageRedraw(TabControl tc, DrawItemEventArgs e)
        {
            //Get the item from the collection.
            TabPage _tabPage = tc.TabPages[e.Index];

            //Get the real bounds for the tab rectangle.
            Rectangle _tabBounds = tc.GetTabRect(e.Index);

            //Define solid brush
            SolidBrush _textBrush = new SolidBrush(System.Drawing.Color.White);

            //Set sring format
            StringFormat _sringFlags = new StringFormat();
            _sringFlags.Alignment = StringAlignment.Center;
            _sringFlags.LineAlignment = StringAlignment.Center;

            // Fill the whole area between tabpages
            SolidBrush redBrush = new SolidBrush(Color.DimGray);
            // The fill starts three pixels past the last tab: with Location.X 10, ItemSize.Width
            // 100 and 4 tabs it starts at x = 413. Its width subtracts TabControlSubSetup's item
            // width times this control's tab count from this control's width.
            int itemWidth = tc.Location.X + tc.ItemSize.Width * tc.TabCount + 3;
            int itemHeight = tc.Location.Y;
            int itemAddWidth = tc.Width - TabControlSubSetup.ItemSize.Width * tc.TabCount;
            int itemAddHeight = tc.Height;
            Rectangle myRectangle = new Rectangle(itemWidth, itemHeight, itemAddWidth, itemAddHeight);
            e.Graphics.FillRectangle(redBrush, myRectangle);
            redBrush.Dispose();

            // Side-aligned tabs are drawn rotated about the tab centre: 90 degrees for Right, 270
            // for Left. Top and bottom tabs are drawn unrotated.
            if (tc.Alignment == TabAlignment.Left || tc.Alignment == TabAlignment.Right)
            {
                float angle = 90;

                if (tc.Alignment == TabAlignment.Left)
                    angle = 270;

                // Width and height are halved as integers before the float conversion, so an odd
                // size drops half a pixel from the centre.
                PointF p = new PointF((float)(_tabBounds.Left + (_tabBounds.Width / 2)), (float)(_tabBounds.Top + (_tabBounds.Height / 2)));                
                e.Graphics.TranslateTransform(p.X, p.Y);
                e.Graphics.RotateTransform(angle);
                // Re-expresses the bounds around the new origin with width and height swapped: a
                // 30 by 100 tab becomes the rectangle (-50, -15, 100, 30), which the rotation lays
                // back over the tab.
                _tabBounds = new Rectangle(-(_tabBounds.Height / 2), -(_tabBounds.Width / 2), _tabBounds.Height, _tabBounds.Width);                
            }

            //If we are currently painting the Selected TabItem we'll
            //change the brush color.
            if (Convert.ToBoolean(e.State & DrawItemState.Selected))
            {
                // The selected tab gets black text on the over image; all others keep white text
                // on the out image.
                _textBrush.Color = Color.Black;
                e.Graphics.DrawImage(Resources.tabButton2_Over, _tabBounds);
            }
            else
            {
                e.Graphics.DrawImage(Resources.tabButton3_Out, _tabBounds);
            }
            
            //Draw string. Center the text each time
            e.Graphics.DrawString(_tabPage.Text, e.Font, _textBrush, _tabBounds, _sringFlags);
            // Undoes the translate and rotate so later drawing on this Graphics starts from the
            // normal coordinate space.
            e.Graphics.ResetTransform();

            //Dispose objects
            _textBrush.Dispose();
        }

        /// <summary>
        /// The menu text carries the mnemonic ampersand, so it is compared with "&amp;" plus the
        /// message. The toolbar button text has none; connectToMonitor and disconnectMonitor switch
        /// both texts together, which keeps the two toggles in step.
        /// </summary>
        private void connectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (connectionToolStripMenuItem.Text == "&" + MainSMBRCForm.msgConnectMonitor)
            {
                connectToMonitor();
            }
            else
            {
                disconnectMonitor();
            }
        }

        /// <summary>
        /// Same toggle as the menu item, comparing the toolbar caption without the ampersand.
        /// </summary>
        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            if (toolStripButtonConnect.Text == MainSMBRCForm.msgConnectMonitor)
            {
                connectToMonitor();
            }
            else
            {
                disconnectMonitor();
            }
        }

        /// <summary>
        /// A port is chosen through FormConnection and opened, then the form switches to its
        /// connected state and reads the monitor's code state. A code state of 0 leads to the
        /// firmware upgrade; any other value loads configuration and alarm thresholds behind the
        /// splash screen and starts scanning. A cancelled port choice or a failed open shows the
        /// replug message and leaves the form offline.
        /// </summary>
        private void connectToMonitor()
        {
            FormConnection connection = new FormConnection(this);
            if (connection.getPortName() == true)
            {
                if (TORRALIN.openPort(CMonitor.portName) == true)
                {
                    // From here on, USBCommand_Tick starts dispatching workers on its next tick.
                    bConnected = true;
                    connectionToolStripMenuItem.Text = "&" + MainSMBRCForm.msgDisconnectMonitor;
                    toolStripButtonConnect.Text = MainSMBRCForm.msgDisconnectMonitor;
                    toolStripButtonConnect.Image = Resources.Disconnect1;
                    disableOfflineMode();
                    setMonitorAware();
                    
                    if (TORRALIN.getMonitorCodeState() == true)
                    {
                        if (TORRALIN.getMonitorCodeState() == true)
                        {
                            if (TORRALIN.monitorCodeState.codeState == 0)
                            {
                                // The realtime timer is off while elsiFirmwareUpgrade runs and is
                                // switched back on when it returns.
                                RealtimeReadingTimer.Enabled = false;
                                elsiFirmwareUpgrade();
                                RealtimeReadingTimer.Enabled = true;
                            }
                            else
                            {
                                toolStripStatusLabel1.Text = "Get Configuration.";
                                StartSplashScreen();
                                upDateSplashStatusText("Loading configuration from monitor");
                                // Configuration is loaded before the alarm thresholds, and monitor
                                // scanning starts only after both loads and the realtime view
                                // setup.
                                TORRALIN.loadSystemConfiguration();
                                upDateSplashStatusText("Loading alarm thresholds from monitor");
                                TORRALIN.loadAlarmThresholdFromMonitor();
                                
                                EnableRealtimeNode();
                                setRealtimeClock();
                                
                                TORRALIN.startMonitorScan();                                
                                setAlarmEnableDisableUI();                               
                            }
                        }
                        else
                        {
                            displayPlugUsbCableMessage();
                        }
                    }
                }
                else
                {
                    displayPlugUsbCableMessage();
                }
            }
            else
            {    
                // user press cancel or error
                displayPlugUsbCableMessage();
            }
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
        /// Returns 0 for a firmwareVersion below 10800 and 1 otherwise: 10799 gives 0, 10800 gives
        /// 1.
        /// </summary>
        private byte getHardwareRevisionMode()
        {
            if (TORRALIN.firmwareVersion < 10800)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        
        /// <summary>
        /// The realtime timer is stopped first. The command queue is cleared both before the port
        /// closes and again after bConnected is cleared; once bConnected is false, USBCommand_Tick
        /// starts no new workers, though one already running is not stopped here.
        /// </summary>
        private void disconnectMonitor()
        {
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            TORRALIN.closePort();
            bConnected = false;
            TORRALIN.clearCommand();
            updateStatus(string.Empty);
            enableOfflineMode();
            connectionToolStripMenuItem.Text = "&" + MainSMBRCForm.msgConnectMonitor;
            toolStripButtonConnect.Text = MainSMBRCForm.msgConnectMonitor;
            toolStripButtonConnect.Image = Resources.Connect1;
        }
        
        /// <summary>
        /// Leaves only the root page and disables navigation and the menus that need a monitor.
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
        /// Enables the same controls enableOfflineMode disables, but adds none of the removed tab
        /// pages back.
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
        /// Fills the status texts in step with the uiUpdate table, at slot command value minus one.
        /// Commands without a text keep an empty string, so the status label shows only padding
        /// spaces for them.
        /// </summary>
        private void InitCommunicationStatus()
        {  
            for  (int i=0;i< (int)ECommand.END;i++)
            {
                 commandStatus[i] = "";
            }
            commandStatus[(int)ECommand.GET_SYSTEM_INFORMATION - 1] = "Get System number";
            commandStatus[(int)ECommand.SET_SYSTEM_INFORMATION - 1] = "Set System number";
            commandStatus[(int)ECommand.GET_TEMPERATURE_AND_LEVEL - 1] = "Get Real Time Data and Status";
            commandStatus[(int)ECommand.HARDWARE_CONTROL - 1] = "Hardware Control";
            commandStatus[(int)ECommand.GET_BOOT_LOG - 1] = "Get Boot Log Information";
            commandStatus[(int)ECommand.SET_CONFIGURATION - 1] = "Set Configuration";
            commandStatus[(int)ECommand.GET_CONFIGURATION - 1] = "Get Configuration";
            commandStatus[(int)ECommand.GET_SENSOR_INFORMATION - 1] = "Get Sensor Information";
            commandStatus[(int)ECommand.GET_DIAGNOSTIC_INFORMATION - 1] = "Get Diagnostic Information";
            commandStatus[(int)ECommand.GET_ALARM_THRESHOLD - 1] = "Get Alarm Thresholds";
            commandStatus[(int)ECommand.SET_ALARM_THRESHOLD - 1] = "Set Alarm Thresholds";
            commandStatus[(int)ECommand.GET_CURRENT_AND_LATCH_ALARM - 1] = "Get Current Alarm";
            commandStatus[(int)ECommand.GET_SITE_INFORMATION - 1] = "Get System Name";
            commandStatus[(int)ECommand.SET_SITE_INFORMATION - 1] = "Set System Name";
        }

        /// <summary>
        /// Requests a scan reading directly, outside the timer's own sequence.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TORRALIN.getScanReading();
        }

        /// <summary>
        /// Resets every detail label to N/A and empties the grid, so no stale sensor shows while
        /// discovery runs.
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
        /// The buttons are disabled before discovery starts, so repeat clicks cannot start a second
        /// discovery; this handler does not enable them again.
        /// </summary>
        private void buttonDiscoverSensor_Click(object sender, EventArgs e)
        {
            disableDiscoverButtons();
            StartSplashScreen();
            upDateSplashStatusText("Discovering Sensors");
            clearSensorDiscover();
            TORRALIN.startSensorDiscover();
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
        /// Two requests are made in order: realtime data first, then the system configuration.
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
            MessageBox.Show("   Please unplug and plug USB cable to continue.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Export flow: the name gets .xls appended only if it contains .xls nowhere, so report
        /// becomes report.xls while report.xlsx is kept as is. If saving throws, the message is
        /// shown and the file is not opened.
        /// </summary>
        private void toolStripMenuItemExport2File_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dialog.FileName != "")
                {
                    if (!dialog.FileName.Contains(".xls"))
                    {
                        dialog.FileName += ".xls";
                    }
                    try
                    {
                        saveRealtimeData2File(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    startExcelFile(dialog.FileName);
                }
            }
        }
        
        /// <summary>
        /// Layout: row 0 holds the time stamp, then one temperature row per cell, one blank row,
        /// then one level row per cell. With 3 cells, temperatures sit in rows 1 to 3 and levels in
        /// rows 5 to 7. Any exception is passed on to the caller, which shows it and opens no file.
        /// </summary>
        private void saveRealtimeData2File(string fileName)
        {
            try
            {
                string highLowMsg;
                int totalCellSensor = TORRALIN.realtimeData.totalCellSensor;
                int row = 1;

                Workbook workbook = new Workbook();
                Worksheet worksheet = new Worksheet("Real time reading");

                worksheet.Cells[0, 0] = new Cell("Date and Time");
                worksheet.Cells[0, 1] = new Cell(System.DateTime.Now.ToString());
                
                for (int i = 0; i < totalCellSensor; i++)
                {
                    worksheet.Cells[row, 0] = new Cell("Cell Temperature(F) " + (i+1).ToString());
                    // Converts the reading with value * 9 / 5 + 32 and shows one decimal place: a
                    // reading of 25 is stored as 77.0.
                    worksheet.Cells[row, 1] = new Cell((decimal)(TORRALIN.realtimeData.getCellTemperature(i) * 9 / 5 + 32), "0.0");
                    row++;
                }

                row++;

                for (int i = 0; i < totalCellSensor; i++)
                {
                    worksheet.Cells[row, 0] = new Cell("Cell Level " + (i + 1).ToString());
                    // A level value of 1 is written as Low; every other value is written as
                    // Normal.
                    if (TORRALIN.realtimeData.getCellLevel(i)==1) 
                    {
                        highLowMsg = "Low";
                    }
                    else
                    {
                        highLowMsg = "Normal"; 
                    }
                    worksheet.Cells[row, 1] = new Cell(highLowMsg);
                    row++;
                }
                
                // Writes empty cells into column 2 of rows 0 to 99 whatever the cell count.
                for (int i = 0; i < 100; i++)
                {
                    worksheet.Cells[i, 2] = new Cell("");
                }
                
                workbook.Worksheets.Add(worksheet);
                workbook.Save(fileName);

            }
            finally
            {

            }
        }

        /// <summary>
        /// The path is wrapped in double quotes so a name with spaces reaches the program as one
        /// argument; the program is found by executable name alone.
        /// </summary>
        private void startExcelFile(string fileName)
        {
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();

            myProcess.StartInfo.FileName = "excel.exe";
            myProcess.StartInfo.Arguments = "\"" + fileName + "\"";
            myProcess.Start();
        }

        /// <summary>
        /// Requests diagnostic data; its reply is shown by populateDiagnostic through the update
        /// table.
        /// </summary>
        private void buttonGetAddressAndResetButtonState_Click(object sender, EventArgs e)
        {
            TORRALIN.getDiagnostic();
        }

        /// <summary>
        /// _diagButtonMask holds one bit per active output: 0x01 light, 0x02 sensor light, 0x04
        /// relay. All six controls are disabled first. A mask of exactly 1, 2 or 4 enables only
        /// that output's button so it can be turned off; 8 leaves everything disabled; 0 or any mix
        /// of bits enables all six. For example, turning the sensor light on gives mask 2, and
        /// turning it off gives 0, which enables everything again.
        /// </summary>
        private void updateDiagnosticButtons()
        {
          buttonDiagLight.Enabled = false;
          buttonDiagSensorLight.Enabled = false;
          buttonDiagRelayApply.Enabled = false;
          comboBoxELSiLight.Enabled = false;
          comboBoxSensorID.Enabled = false;
          comboBoxRelay.Enabled = false;
          switch (_diagButtonMask)
          {
              case 1:
                  {
                      //light on state
                      buttonDiagLight.Enabled = true;
                  }
                  break;
              case 2:
                  {
                      buttonDiagSensorLight.Enabled = true;
                  }
                  break;
              case 4:
                  {
                      buttonDiagRelayApply.Enabled = true;
                  }
                  break;
              case 8:
                  {                      
                  }
                  break;
              default:
                  {
                      buttonDiagLight.Enabled = true;
                      buttonDiagSensorLight.Enabled = true;
                      buttonDiagRelayApply.Enabled = true;
                      comboBoxELSiLight.Enabled = true;
                      comboBoxSensorID.Enabled = true;
                      comboBoxRelay.Enabled = true;
                  }
                  break;
          }
        }
        
        private void buttonDiagLight_Click(object sender, EventArgs e)
        {
            // With no items SelectedIndex is -1, which the cast turns into 65535; the count checks
            // below keep that value from being sent.
            ushort hardWareID = (ushort)comboBoxELSiLight.SelectedIndex;
            // Toggles by the button caption: Turn On sets bit 0x01 and switches the light on,
            // anything else clears it with 0xfe and switches it off. The caption and mask change
            // even when the list is empty and nothing is sent.
            if (buttonDiagLight.Text == "Turn On")
            {
                buttonDiagLight.Text = "Turn Off";
                _diagButtonMask = (byte)(_diagButtonMask | 0x01);
                if (comboBoxELSiLight.Items.Count != 0)
                {
                    TORRALIN.turnOnELSiLight(hardWareID);
                }
            }
            else
            {
                buttonDiagLight.Text = "Turn On";
                _diagButtonMask = (byte)(_diagButtonMask & 0xfe);
                if (comboBoxELSiLight.Items.Count != 0)
                {
                    TORRALIN.turnOffELSiLight(hardWareID);
                }
            }
            updateDiagnosticButtons();
        }

        private void buttonDiagSensorLight_Click(object sender, EventArgs e)
        {
            // Same toggle as the light button, using bit 0x02 and clearing it with 0xfd.
            if (buttonDiagSensorLight.Text == "Turn On")
            {
                buttonDiagSensorLight.Text = "Turn Off";
                _diagButtonMask = (byte)(_diagButtonMask | 0x02);
                if (comboBoxSensorID.Items.Count != 0)
                {
                    TORRALIN.turnOnSensorLight((ushort)comboBoxSensorID.SelectedIndex);
                }
            }
            else
            {
                buttonDiagSensorLight.Text = "Turn On";
                _diagButtonMask = (byte)(_diagButtonMask & 0xfd);
                if (comboBoxSensorID.Items.Count != 0)
                {
                    TORRALIN.turnOffSensorLight((ushort)comboBoxSensorID.SelectedIndex);
                }
            }
            updateDiagnosticButtons();
        }

        /// <summary>
        /// Relay toggle for buttonDiagRelayApply, using bit 0x04 and clearing it with 0xfb; as with
        /// the lights, the caption and mask change even when the relay list is empty.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (buttonDiagRelayApply.Text == "Turn On")
            {
                buttonDiagRelayApply.Text = "Turn Off";
                _diagButtonMask = (byte)(_diagButtonMask | 0x04);
                if (comboBoxRelay.Items.Count != 0)
                {
                    TORRALIN.turnOnUxctRelay((ushort)comboBoxRelay.SelectedIndex);
                }
            }
            else
            {
                buttonDiagRelayApply.Text = "Turn On";
                _diagButtonMask = (byte)(_diagButtonMask & 0xfb);
                if (comboBoxRelay.Items.Count != 0)
                {
                    TORRALIN.turnOffUxctRelay((ushort)comboBoxRelay.SelectedIndex);
                }
            }
            updateDiagnosticButtons();
        }

        /// <summary>
        /// Maps the two button flags of the last diagnostic reply to Closed when set and Open when
        /// clear.
        /// </summary>
        private void populateDiagnostic()
        {
            if (TORRALIN.Diagnostic.localButtonPressed)
            {
                labelDiscoverAlarmButton.Text = "Discover and Alarm Reset: Closed";
            }
            else
            {
                labelDiscoverAlarmButton.Text = "Discover and Alarm Reset: Open";
            }

            if (TORRALIN.Diagnostic.remoteButtonPressed)
            {
                labelRemoteAlarmResetButton.Text = "Remote Alarm Reset: Closed";
            }
            else
            {
                labelRemoteAlarmResetButton.Text = "Remote Alarm Reset: Open";
            }
        }

        /// <summary>
        /// Selects the first entry of each non-empty list; an empty list keeps SelectedIndex at -1.
        /// </summary>
        private void initDiagnosticDropdownList()
        {
            if (comboBoxELSiLight.Items.Count != 0)
            {
                this.comboBoxELSiLight.SelectedIndex = 0;
            }
            if (comboBoxSensorID.Items.Count != 0)
            {
                this.comboBoxSensorID.SelectedIndex = 0;
            }

            if (comboBoxRelay.Items.Count != 0)
            {
                this.comboBoxRelay.SelectedIndex = 0;
            }
        }

        private void buttonGetAddressAndResetButtonState_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonGetAddressAndResetButtonState);
        }
        private void buttonGetAddressAndResetButtonState_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonGetAddressAndResetButtonState);
        }
        private void buttonGetAddressAndResetButtonState_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonGetAddressAndResetButtonState);
        }  

        private void buttonDiagLight_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagLight);
        }
        private void buttonDiagLight_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagLight);
        }
        private void buttonDiagLight_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagLight);
        }

        private void buttonDiagSensorLight_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagSensorLight);
        }
        private void buttonDiagSensorLight_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagSensorLight);
        }
        private void buttonDiagSensorLight_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagSensorLight);
        }

        private void buttonDiagRelayApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagRelayApply);
        }
        private void buttonDiagRelayApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagRelayApply);
        }
        private void buttonDiagRelayApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagRelayApply);
        }

        /// <summary>
        /// Updates the labels only when bDisplayCellSensorInformation is set and then clears it, so
        /// a reply changes the labels once and later replies are ignored until the flag is set
        /// again. The ID shown is 1-based: a currentCellSensorSelected of 0 shows 1.
        /// </summary>
        private void populateSensorDetails()
        {
            if (bDisplayCellSensorInformation)
            {
                labelELSID.Text = (currentCellSensorSelected + 1).ToString();
                labelELSMacAddress.Text = TORRALIN.elsInformation.macAddress;
                labelELSStatus.Text = TORRALIN.elsInformation.Status;
                labelELSApplicationVersion.Text = TORRALIN.elsInformation.applicationVersion;
                labelELSBootloaderVersion.Text = TORRALIN.elsInformation.bootloaderVersion;
                bDisplayCellSensorInformation = false;
            }
        }
    }
}

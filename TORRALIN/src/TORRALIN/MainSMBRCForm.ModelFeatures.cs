/*
 * Configures the main form for the attached monitor model and its firmware version, and holds bulk
 * switches for the major alarm threshold controls. connectToMonitor runs the connection dialog,
 * reads capabilities and both resistance threshold sets, then calls setMonitorAware, which
 * identifies the running module either from the monitor itself or from a user selection dialog.
 * The chosen model's SetUI method sets CMonitor.Name and shows or hides controls.
 * loadInitialSettingFromMonitor then calls setFirmwareAware, which branches on that name and on
 * TORRALIN.firmwareVersion to switch features on or off, and goes on to download configuration and
 * thresholds. Module states handled as bootloader skip the downloads and lead to the firmware
 * upload tab instead.
 */
using ExcelLibrary.SpreadSheet;
using FTD2XX_NET;
using intertierAlarmThreshold;
using intertierThresholdEnableLatch;
using IPAddressControlLib;
using StringSummary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using ZedGraph;



namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
    
        /// <summary>
        /// Runs the modal connection dialog and, if it leaves bUXTMConnected true, switches the UI
        /// to connected mode, loads capabilities and thresholds, identifies the monitor, and
        /// decides whether the second tree node is shown. If the flag is false after the dialog,
        /// nothing below runs, so the menu text and button image stay unchanged.
        /// </summary>
        private void connectToMonitor()
        {
            // Set on every connection attempt, before the dialog opens and regardless of whether
            // the connection succeeds.
            checkScanStopFirstTime = true;
            FormConnection formCOMPort = new FormConnection(this);
            // ShowDialog blocks until the dialog closes, so bUXTMConnected is read only after the
            // dialog has finished.
            formCOMPort.ShowDialog();
            if (bUXTMConnected)
            {
                // The menu item gets a leading ampersand for its keyboard mnemonic, while the
                // toolbar button text uses the plain message.
                this.connectionToolStripMenuItem.Text = "&" + msgDisconnectMonitor;
                this.toolStripButtonConnect.Text = msgDisconnectMonitor;
                toolStripButtonConnect.Image = Properties.Resources.Disconnect1;
                this.disableOfflineMode();


                // getCapabilities runs before setMonitorAware and before the ELS2 check below, and
                // both of those read Capability_ flags: Capability_ResistanceTestScheduling in
                // setFirmwareAware and Capability_ELS2 further down in this method.
                this.getCapabilities();
                // The two GetResistanceThresholds calls are identical apart from the majorminor
                // field set just before each one. That field is the only input that differs
                // between filling the minor set (false) and the major set (true), so its
                // assignment must stay directly before each call.
                majorminor = false;
                minorHighResistanceThresholds = GetResistanceThresholds();
                
                majorminor = true;
                majorHighResistanceThresholds = GetResistanceThresholds();

                // setMonitorAware can itself call disconnectMonitor and enableOfflineMode when the
                // unit does not respond or a firmware upgrade is declined. Even then, the tree
                // node probe below still runs afterwards.
                setMonitorAware();
                try
                {
                    // Opens an FTDI device by description string only to test whether it is
                    // present. On success the handle is closed immediately and the second tree
                    // node is shown.
                    FTDI temp = new FTDI();
                    FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
                    ftStatus = temp.OpenByDescription("ELSir");
                    if (ftStatus == FTDI.FT_STATUS.FT_OK)
                    { 
                        temp.Close(); 
                        // The node is added only when the tree has exactly one root node. This
                        // keeps repeated connections from adding tn twice.
                        if (treeView1.Nodes.Count == 1) treeView1.Nodes.Add(tn);
                    }
                    else
                    {
                        int[] RSAddress;
                        string[] RSData;
                        ushort[] RSCS;
                        // Without the FTDI device, the node is shown only if Capability_ELS2 is
                        // set and a Modbus read at address 30683 succeeds. Because of the ||, the
                        // identical read is issued a second time only when the first returns
                        // false. The out arrays are not used here; only success or failure
                        // matters.
                        if (Capability_ELS2 && (TORRALIN.realtimeData.loadModbusData(port, 30683, out RSData, out RSCS, out RSAddress) || TORRALIN.realtimeData.loadModbusData(port, 30683, out RSData, out RSCS, out RSAddress)))
                        {
                            if (treeView1.Nodes.Count == 1) treeView1.Nodes.Add(tn);
                        }
                        else if (treeView1.Nodes.Count > 1)
                        {
                            // The node is saved into tn before removal, so a later connection can
                            // add back the same instance. A tree with only one node is left
                            // unchanged.
                            tn = treeView1.Nodes[1];
                            treeView1.Nodes[1].Remove();
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Any exception during the probe is handled like a failed probe: the second
                    // node is removed and kept in tn.
                    if (treeView1.Nodes.Count > 1)
                    {
                        tn = treeView1.Nodes[1];
                        treeView1.Nodes[1].Remove();
                    }
                }
            }

        }

        /// <summary>
        /// Shows a splash screen, then downloads system number, configuration and thresholds,
        /// enables realtime views and status polling, and sets the device clock. It relies on
        /// CMonitor.Name already being set by a model SetUI call, because setFirmwareAware branches
        /// on that name. Each setMonitorAware path that calls this method calls the SetUI method
        /// first.
        /// </summary>
        private void loadInitialSettingFromMonitor()
        {
            StartSplashScreen();
            upDateSplashStatusText("Checking System Numbers");
            toolStripStatusLabel1.Text = "Get system number.";
            TORRALIN.downloadSystemNumber();
            // Runs after the system number download and before the configuration and threshold
            // downloads, so feature tabs are enabled or disabled by model and firmware version
            // before the settings are fetched.
            setFirmwareAware();
            toolStripStatusLabel1.Text = "Get Configuration.";
            upDateSplashStatusText("Downloading System Configurations");
            TORRALIN.DownloadConfiguration();

            upDateSplashStatusText("Downloading Alarm Thresholds");
            toolStripStatusLabel1.Text = "Get Alarm Thresholds.";
            TORRALIN.DownloadThreshold();

            // The splash is closed before the realtime node, intercell reference and status timer
            // are set up. StatusTimer is switched on only after all three downloads have returned.
            StopSplashScreen();
            this.EnableRealtimeNode();
            this.initIntercellReference();
            this.StatusTimer.Enabled = true;
            // Each field is cast to byte from the local time. The year is stored as an offset from
            // 2000, so only years from 2000 to 2255 fit the byte.
            CDateTime date = new CDateTime();
            date.Second = (byte)DateTime.Now.Second;
            date.Minute = (byte)DateTime.Now.Minute;
            date.Hour = (byte)DateTime.Now.Hour;
            date.Day = (byte)DateTime.Now.Day;
            date.Month = (byte)DateTime.Now.Month;
            date.Year = (byte)(DateTime.Now.Year - 2000);
            // Date2Seconds turns the built date into a seconds value stored in
            // TORRALIN.configuration.RealtimeClock. It has to be stored before the following
            // SetHardwareConfiguration call.
            TORRALIN.configuration.RealtimeClock = TORRALIN.Date2Seconds(date);  
            // Set hardware real clock with current time
            TORRALIN.SetHardwareConfiguration();           
            
        }

        /// <summary>
        /// Selects the NodeTools node under NodeRoot by key and switches TabControlTools to the
        /// firmware upload page. The monitor connection is left as it is.
        /// </summary>
        private void enableFirmwareUpgradeTab()
        {
            treeView1.SelectedNode = treeView1.Nodes["NodeRoot"].Nodes["NodeTools"];
            TabControlTools.SelectedTab = TabControlTools.TabPages["TabToolsFirmwareUpload"];
        }


        /// <summary>
        /// Identifies the running module and sets up the matching model UI. The resistance setup
        /// tab is removed at the start of every call, and nothing in this method adds it back.
        /// </summary>
        private void setMonitorAware()
        {
            StartSplashScreen();
            upDateSplashStatusText("Connecting to monitor");

            if (TabControlSubSetup.TabPages.Contains(tabPageSetupResistance))
            {
                TabControlSubSetup.TabPages.Remove(tabPageSetupResistance);
            }
            // When getMonitorInformation returns true, the model comes from
            // TORRALIN.monitorRunningModuleInformation. When it returns false, the user picks the
            // type in a dialog.
            if (TORRALIN.getMonitorInformation())
            {
                // The splash is stopped here because loadInitialSettingFromMonitor starts its own.
                StopSplashScreen();
                initializeHelpProvider();
                // Three values lead to a model SetUI call plus the full settings download. The two
                // values commented as bootload states lead to the upgrade prompt instead. Any
                // other value matches no case, so no model UI is set, nothing is downloaded, and
                // the method goes straight on to the title update.
                switch (TORRALIN.monitorRunningModuleInformation)
                {
                    case 67045880:
                        {
                            uximESetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                    // UXIME in bootload state
                    case 83823102:
                        {
                            uximESetUI();
                            jump2FirmwareUpgrade("UXIMe");
                        }
                        break;
                    case 67045886:
                        {
                            uximSetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                    // UXIM in bootload state
                    case 50399742:
                        {
                            uximSetUI();
                            jump2FirmwareUpgrade("UXIM");
                        }
                        break;
                    case 67045882:
                        {
                            uxtmSetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                }
            }
            else
            {
                // Fallback when the monitor cannot report its module information. The dialog's
                // monitorRunningType chooses the path.
                MonitorConnectionTypeSelection typeSelectionDlg = new MonitorConnectionTypeSelection();
                typeSelectionDlg.ShowDialog();
                switch (typeSelectionDlg.monitorRunningType)
                {
                    case EMonitorRunningModuleInformation.UXIME:
                        {
                            uximESetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                    case EMonitorRunningModuleInformation.UXIM:
                        {
                            uximSetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                    case EMonitorRunningModuleInformation.UXTM:
                        {
                            uxtmSetUI();
                            loadInitialSettingFromMonitor();
                        }
                        break;
                    // Unlike the bootload cases above, this selection opens the firmware upgrade
                    // tab directly, with no yes/no prompt and no settings download.
                    case EMonitorRunningModuleInformation.UXTM_BOOTLOADER:
                        {
                            uxtmSetUI();
                            enableFirmwareUpgradeTab();
                        }
                        break;
                    // An unresponsive unit, or any selection not listed, disconnects and puts the
                    // form into offline mode.
                    case EMonitorRunningModuleInformation.UNIT_NOT_RESPONDING:
                    default:
                        {
                            disconnectMonitor();
                            enableOfflineMode();
                        }
                        break;
                }
            }
            // The title is refreshed on every path, including the offline ones.
            showMainFormTitle();
            StopSplashScreen();
        }

        /// <summary>
        /// monitorName is used only in the prompt text. Answering Yes opens the upgrade tab while
        /// staying connected. Any other answer disconnects and switches to offline mode.
        /// </summary>
        private void jump2FirmwareUpgrade(string monitorName)
        {
            if (MessageBox.Show(monitorName + " is in bootloader mode.\r\n\r\nDo you want to start firmware upgrade?",
                "Information",
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                enableFirmwareUpgradeTab();
            }
            else
            {
                disconnectMonitor();
                enableOfflineMode();
            }
        }

        /// <summary>
        /// The ripple correlation group is shown and enabled together. uximESetUI turns it on,
        /// while setFirmwareAware can turn it off again for lower UXIM_E firmware.
        /// </summary>
        private void enableRippleCorrelation()
        {
            this.groupBoxRippleCorrelation.Enabled = true;
            this.groupBoxRippleCorrelation.Visible = true;
        }

        private void disableRippleCorrelation()
        {
            this.groupBoxRippleCorrelation.Enabled = false;
            this.groupBoxRippleCorrelation.Visible = false;
        }

        /// <summary>
        /// Sets the UI for the UXTM model. CMonitor.Name is assigned first because setFirmwareAware
        /// compares it against the literal "UXTM".
        /// </summary>
        private void uxtmSetUI()
        {
            CMonitor.Name = "UXTM";
            this.setUXTMSetupUI();
            this.setUXTMRawCountsparameter();
            this.setUXTMSiteInformationUI();
            this.enableCellTemperatureTab();
            // This model is set up with a single ambient reading, so the second ambient label and
            // its value are disabled.
            this.labelAmbient1.Text = "Ambient:";
            this.labelAmbient2.Enabled = false;
            this.LabelAmbient2Value.Enabled = false;

            // Charger cable, P/N ground fault, float factor and ripple correlation controls are
            // switched off, and the power select labels are shown instead.
            this.disableChargerCable();
            this.disablePNGroundFault();
            this.labelPowerSelectTitle.Enabled = true;
            this.labelPowerSelectTitle.Visible = true;
            this.labelPowerSelect.Enabled = true;
            this.labelPowerSelect.Visible = true;
            this.labelPGroundFault.Enabled = false;
            this.labelPGroundFault.Visible = false;
            this.textBoxPositiveGroundFault.Enabled = false;
            this.textBoxPositiveGroundFault.Visible = false;
            this.labelNGroundFault.Enabled = false;
            this.labelNGroundFault.Visible = false;
            this.textBoxNegativeGroundFault.Enabled = false;
            this.textBoxNegativeGroundFault.Visible = false;
            // Gives the ambient temperature combo the items "None" and "1".
            this.setAmbientTemperatureConfig(1);
            // History menus are disabled for this model. Of the three SetUI methods, only
            // uximESetUI enables them.
            this.disableHistoryMenus();
            this.groupBoxFloatFactor.Enabled = false;
            this.groupBoxFloatFactor.Visible = false;
            this.disableRippleCorrelation();

            
        }

        /// <summary>
        /// Disables the History parent menu and then each of its drop-down items by index, so the
        /// items stay disabled even if the parent is enabled later elsewhere.
        /// </summary>
        private void disableHistoryMenus()
        {
            this.toolStripMenuItemHistoryReadings.Enabled = false;
            for (int i = 0; i < this.toolStripMenuItemHistoryReadings.DropDownItems.Count; i++)
            {
                this.toolStripMenuItemHistoryReadings.DropDownItems[i].Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of disableHistoryMenus: it enables the parent menu and every drop-down item.
        /// </summary>
        private void enableHistoryMenus()
        {
            this.toolStripMenuItemHistoryReadings.Enabled = true;
            for (int i = 0; i < this.toolStripMenuItemHistoryReadings.DropDownItems.Count; i++)
            {
                this.toolStripMenuItemHistoryReadings.DropDownItems[i].Enabled = true;
            }
        }

        /// <summary>
        /// Disables the Export parent menu and each of its drop-down items.
        /// </summary>
        private void disableExportMenus()
        {
            this.toolStripMenuItemExport.Enabled = false;
            for (int i = 0; i < this.toolStripMenuItemExport.DropDownItems.Count; i++)
            {
                this.toolStripMenuItemExport.DropDownItems[i].Enabled = false;
            }
        }

        private void enableExportMenus()
        {
            this.toolStripMenuItemExport.Enabled = true;
            for (int i = 0; i < this.toolStripMenuItemExport.DropDownItems.Count; i++)
            {
                this.toolStripMenuItemExport.DropDownItems[i].Enabled = true;
            }
        }

        /// <summary>
        /// Sets the UI for the UXIM model. It matches uximESetUI except for the setup UI method
        /// called, history menus being off, and float factor and ripple correlation being hidden.
        /// </summary>
        private void uximSetUI()
        {
            CMonitor.Name = "UXIM";
            // Calls setUXIMSetupUI; the UXIM_E path calls setUXIM_ESetupUI instead.
            setUXIMSetupUI();
            this.setUXIMSiteInformationUI();
            this.setUXIMRawCountsparameter();
            this.disableVelledexTab();
            this.disableCellTemperatureTab();
            this.labelAmbient1.Text = "Ambient 1:";
            this.labelAmbient2.Enabled = true;
            this.LabelAmbient2Value.Enabled = true;
            this.enableChargerCable();
            this.enablePNGroundFault();
            this.enableDischargeDetail();
            this.labelPowerSelectTitle.Enabled = false;
            this.labelPowerSelectTitle.Visible = false;
            this.labelPowerSelect.Enabled = false;
            this.labelPowerSelect.Visible = false;
            this.labelPGroundFault.Enabled = true;
            this.labelPGroundFault.Visible = true;
            this.textBoxPositiveGroundFault.Enabled = true;
            this.textBoxPositiveGroundFault.Visible = true;
            this.labelNGroundFault.Enabled = true;
            this.labelNGroundFault.Visible = true;
            this.textBoxNegativeGroundFault.Enabled = true;
            this.textBoxNegativeGroundFault.Visible = true;
            // Two ambient sensors give the combo the items "None", "1" and "2".
            this.setAmbientTemperatureConfig(2);

            this.disableHistoryMenus();
            
            this.groupBoxFloatFactor.Enabled = false;
            this.groupBoxFloatFactor.Visible = false;
            this.disableRippleCorrelation();
            
        }

        /// <summary>
        /// Sets the UI for the UXIM_E model, with CMonitor.Name "UXIM_E". History menus, float
        /// factor and ripple correlation are enabled here. When settings are then loaded,
        /// setFirmwareAware may disable ripple correlation again depending on the firmware version.
        /// </summary>
        private void uximESetUI()
        {
            CMonitor.Name = "UXIM_E";
            setUXIM_ESetupUI();
            this.setUXIMSiteInformationUI();
            this.setUXIMRawCountsparameter();
            this.disableVelledexTab();
            this.disableCellTemperatureTab();
            this.labelAmbient1.Text = "Ambient 1:";
            this.labelAmbient2.Enabled = true;
            this.LabelAmbient2Value.Enabled = true;
            this.enableChargerCable();
            this.enablePNGroundFault();
            this.enableDischargeDetail();
            this.labelPowerSelectTitle.Enabled = false;
            this.labelPowerSelectTitle.Visible = false;
            this.labelPowerSelect.Enabled = false;
            this.labelPowerSelect.Visible = false;
            this.labelPGroundFault.Enabled = true;
            this.labelPGroundFault.Visible = true;
            this.textBoxPositiveGroundFault.Enabled = true;
            this.textBoxPositiveGroundFault.Visible = true;
            this.labelNGroundFault.Enabled = true;
            this.labelNGroundFault.Visible = true;
            this.textBoxNegativeGroundFault.Enabled = true;
            this.textBoxNegativeGroundFault.Visible = true;
            this.setAmbientTemperatureConfig(2);
            this.enableHistoryMenus();
            
            this.groupBoxFloatFactor.Enabled = true;
            this.groupBoxFloatFactor.Visible = true;
            this.enableRippleCorrelation();
        }

        /// <summary>
        /// Rebuilds the ambient sensor choices as "None" followed by 1 to numberOfTemp. For
        /// example, numberOfTemp 2 gives "None", "1", "2". Clearing first keeps repeated model
        /// switches from piling up entries.
        /// </summary>
        private void setAmbientTemperatureConfig(byte numberOfTemp)
        {
            this.comboBoxAmbientTemperature.Items.Clear();
            this.comboBoxAmbientTemperature.Items.Add("None");
            for (byte i = 0; i < numberOfTemp; i++)
            {
                this.comboBoxAmbientTemperature.Items.Add((i + 1).ToString());
            }
        }

        /// <summary>
        /// The discharge detail button is shown and enabled together; setFirmwareAware may switch
        /// it off for some UXTM firmware.
        /// </summary>
        private void enableDischargeDetail()
        {
            this.buttonDischargeDetail.Enabled = true;
            this.buttonDischargeDetail.Visible = true;
        }

        private void disableDischargeDetail()
        {
            this.buttonDischargeDetail.Enabled = false;
            this.buttonDischargeDetail.Visible = false;
        }

        /// <summary>
        /// Adds the temperature tab back only if it is missing, so repeated calls do not duplicate
        /// it. It is inserted at index 1, so it becomes the second page.
        /// </summary>
        private void enableCellTemperatureTab()
        {
            if (!this.TabControlCellReading.TabPages.Contains(this.TabTemperature))
            {
                this.TabControlCellReading.TabPages.Insert(1, this.TabTemperature);
            }
            this.HighTemperatureBox.Enabled = true;
            this.LowTemperatureBox.Enabled = true;
            this.Cell2AmbientBox.Enabled = true;
        }

        /// <summary>
        /// Removes the temperature tab and disables the high, low and cell-to-ambient boxes.
        /// </summary>
        private void disableCellTemperatureTab()
        {
            this.TabControlCellReading.TabPages.Remove(this.TabTemperature);
            this.HighTemperatureBox.Enabled = false;
            this.LowTemperatureBox.Enabled = false;
            this.Cell2AmbientBox.Enabled = false;
        }
        /// <summary>
        /// Disables the charger cable checkboxes, text boxes and the four major and minor charger
        /// cable threshold controls. The casts to Control make each assignment use Control.Enabled,
        /// even if the threshold control type declares its own Enabled member.
        /// </summary>
        private void disableChargerCable()
        {
            checkBoxEnableChargerCable.Enabled = false;
            textBoxChargerCableNegtive.Enabled = false;
            textBoxChargerCablePositive.Enabled = false;
            this.checkBoxChargerCableEnable.Enabled = false;
            ((Control)this.atMajorChargerCablePositive).Enabled = false;
            ((Control)this.atMajorChargerCableNegative).Enabled = false;
            ((Control)this.atMinorChargerCablePositive).Enabled = false;
            ((Control)this.atMinorChargerCableNegative).Enabled = false;

        }

        /// <summary>
        /// Mirror of disableChargerCable, using the same Control casts.
        /// </summary>
        private void enableChargerCable()
        {
            checkBoxEnableChargerCable.Enabled = true;
            textBoxChargerCableNegtive.Enabled = true;
            textBoxChargerCablePositive.Enabled = true;
            this.checkBoxChargerCableEnable.Enabled = true;
            ((Control)this.atMajorChargerCablePositive).Enabled = true;
            ((Control)this.atMajorChargerCableNegative).Enabled = true;
            ((Control)this.atMinorChargerCablePositive).Enabled = true;
            ((Control)this.atMinorChargerCableNegative).Enabled = true;
        }
        /// <summary>
        /// Disables the P/N ground fault enable checkbox and the major and minor positive and
        /// negative ground fault threshold controls.
        /// </summary>
        private void disablePNGroundFault()
        {
            checkBoxPNGroundFaultEnable.Enabled = false;
            ((Control)this.atMajorPositiveGroundFault).Enabled = false;
            ((Control)this.atMajorNegativeGroundFault).Enabled = false;
            ((Control)this.atMinorPositiveGroundFault).Enabled = false;
            ((Control)this.atMinorNegativeGroundFault).Enabled = false;
        }

        /// <summary>
        /// Mirror of disablePNGroundFault: it re-enables the checkbox and the four threshold
        /// controls.
        /// </summary>
        private void enablePNGroundFault()
        {
            checkBoxPNGroundFaultEnable.Enabled = true;
            ((Control)this.atMajorPositiveGroundFault).Enabled = true;
            ((Control)this.atMajorNegativeGroundFault).Enabled = true;
            ((Control)this.atMinorPositiveGroundFault).Enabled = true;
            ((Control)this.atMinorNegativeGroundFault).Enabled = true;
        }

        private void enableAmbientTemperatureConfig()
        {
            this.comboBoxAmbientTemperature.Enabled = true;
        }

        private void disableAmbientTemperatureConfig()
        {
            this.comboBoxAmbientTemperature.Enabled = false;
        }

        /// <summary>
        /// Removes the correlation setup page only when it is present.
        /// </summary>
        private void disableCorrelation()
        {
            if (this.TabControlSubSetup.TabPages.Contains(this.tabPageCorrelation))
            {
                this.TabControlSubSetup.TabPages.Remove(this.tabPageCorrelation);
            }
        }

        /// <summary>
        /// Adds the correlation page only when it is missing. Add appends it as the last page of
        /// TabControlSubSetup.
        /// </summary>
        private void enableCorrelation()
        {
            if (!this.TabControlSubSetup.TabPages.Contains(this.tabPageCorrelation))
            {
                this.TabControlSubSetup.TabPages.Add(this.tabPageCorrelation);
            }
        }

        /// <summary>
        /// Enables or disables features from CMonitor.Name and TORRALIN.firmwareVersion. Extended
        /// intertier setup and the minor alarm contact tab are disabled first for every model; only
        /// the UXIM and UXIM_E branches turn extended intertier back on, and nothing here
        /// re-enables minor contacts. A name other than the three listed gets only these baseline
        /// disables and checkIfUseOldAlarm.
        /// </summary>
        private void setFirmwareAware()
        {
            uint version = TORRALIN.firmwareVersion;
            this.disableExtendedIntertierSetup();
            this.disableParameterMinorAlarmContactTab();
            // The UXTM branch first enables a set of features, then the version chain below
            // disables the ones the version does not support. Auto resistance test UI starts
            // disabled here and is enabled only through the capability check at the end.
            if (CMonitor.Name == "UXTM")
            {
                    this.disableParameterMajorAlarmContactTab();
                    this.disableAutoRTestUI();
                    this.enableCellTemperatureUI();
                    this.enableTemperatureUnitUI();
                    this.enableIntertierSetup();
                    if (this.isEnableDischargeDetail())
                    {
                    }
                    this.enableFactoryDefault();
                    this.enableThermalRunaway();
                // Version ranges for UXTM: up to 11000 disables most features, including the
                // temperature unit; from 11001 to 11299 the temperature unit stays on; exactly
                // 11300 keeps cell temperature, intertier, discharge detail and factory default;
                // from 11301 to 11999 only discharge detail and ambient config are disabled; and
                // 12000 or higher enables both.
                if (version <= 11000)
                    {
                        this.disableCellTemperatureUI();
                        this.disableTemperatureUnitUI();
                        this.disableIntertierSetup();
                        this.disableLoadTest();
                        this.disableDischargeDetail();
                        this.disableRTestModeUI();
                        this.disableFactoryDefault();
                        this.disableThermalRunaway();
                        this.disableAmbientTemperatureConfig();
                    }
                    else if (version > 11000 && version < 11300)
                    {
                        this.disableCellTemperatureUI();
                        this.disableIntertierSetup();
                        this.disableLoadTest();
                        this.disableDischargeDetail();
                        this.disableRTestModeUI();
                        this.disableFactoryDefault();
                        this.disableThermalRunaway();
                        this.disableAmbientTemperatureConfig();
                    }
                    else if (version == 11300)
                    {
                        this.disableLoadTest();
                        this.disableRTestModeUI();
                        this.disableAmbientTemperatureConfig();
                    }
                    else if (version < 12000)
                    {
                        this.disableDischargeDetail();
                        this.disableAmbientTemperatureConfig();
                    }
                    else if (version >= 12000)
                    {
                        this.enableDischargeDetail();
                        this.enableAmbientTemperatureConfig();
                    }
                    else
                    {
                    }

                    // Correlation and most-negative-cell are decided independently of the chain
                    // above. For example, version 12600 enables discharge detail, ambient config
                    // and correlation, but not most-negative-cell, which needs 12900.
                    if (version < 12500)
                    {
                        this.disableCorrelation();
                    }
                    else
                    {
                        this.enableCorrelation();
                    }
                    
                    if(version>=12900)
                    {
                        this.enableMostNegativeCell();
                    }
                    else
                    {
                        this.disableMostNegativeCell();
                    }
                    // Auto resistance test UI is enabled by the capability flag read in
                    // connectToMonitor, whatever the firmware version.
                    if (Capability_ResistanceTestScheduling) this.enableAutoRTestUI();
            }
            else if (CMonitor.Name == "UXIM")
            {
                // In the UXIM branch each feature has its own threshold: ambient config from
                // 10300, correlation from 10800, most-negative-cell from 11000, the major alarm
                // contact tab from 11301, and extended intertier from 11302. For example, version
                // 11301 gets everything except extended intertier.
                this.enableFactoryDefault();
                this.disableRTestModeUI();
                this.disableAutoRTestUI();
                this.disableCellTemperatureUI();
                if(version<10300)
                {
                    this.disableAmbientTemperatureConfig();
                }
                else
                {
                    this.enableAmbientTemperatureConfig();
                }
                if(version<10800)
                {
                    this.disableCorrelation();
                }
                else
                {
                    this.enableCorrelation();
                }

                if(version>=11000)
                {
                    this.enableMostNegativeCell();
                }
                else
                {
                    this.disableMostNegativeCell();
                }

                if (version >= 11301)
                {
                    this.enableParameterMajorAlarmContactTab();
                }
                else
                {
                    this.disableParameterMajorAlarmContactTab();
                }

                if (version >= 11302)
                {
                    this.enableExtendedIntertierSetup();
                }
                else
                {
                    this.disableExtendedIntertierSetup();
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                // In the UXIM_E branch, correlation, ambient config and most-negative-cell are
                // always on, and the rest is gated by version: ripple correlation from 20011, auto
                // resistance test and Modbus mapping from 20100, and the major contact tab and
                // extended intertier from 20200. For example, version 20150 gets ripple, auto R
                // test and Modbus mapping only.
                this.enableFactoryDefault();
                this.disableRTestModeUI();
                this.disableCellTemperatureUI();
                this.enableAmbientTemperatureConfig();
                this.enableCorrelation();
                this.enableMostNegativeCell();
                if (version >= 20011)
                {
                    this.enableRippleCorrelation();
                }
                else
                {
                    this.disableRippleCorrelation();
                }
                if(version>=20100)
                {
                    this.enableAutoRTestUI();
                    this.enableModbusMappingUI();
                }
                else
                {
                    this.disableAutoRTestUI();
                    this.disableModbusMappingUI();
                }

                if(version>=20200)
                {
                    this.enableParameterMajorAlarmContactTab();
                    this.enableExtendedIntertierSetup();
                }
                else
                {
                    this.disableParameterMajorAlarmContactTab();
                    this.disableExtendedIntertierSetup();
                }
            }

            // Called for every model name, including names that matched no branch.
            this.checkIfUseOldAlarm(version);
            
        }

        /// <summary>
        /// Sets useAlarmContact on every major threshold control and on majorIntertierThreshold,
        /// and shows label105 and label106.
        /// </summary>
        private void enableParameterMajorAlarmContactTab()
        {

            atMajorAmbientThreshold.useAlarmContact = true;
            atMajorOvThreshold.useAlarmContact = true;
            atMajorHighString.useAlarmContact = true;
            atMajorHighRipple.useAlarmContact = true;
            atMajorFloatThreshold.useAlarmContact = true;
            atMajorCell2Ambient.useAlarmContact = true;
            atMajorChargerCablePositive.useAlarmContact = true;
            atMajorChargerCableNegative.useAlarmContact = true;
            atMajorPositiveGroundFault.useAlarmContact = true;
            atMajorNegativeGroundFault.useAlarmContact = true;
            atMajorTRCell2Ambient.useAlarmContact = true;
            atMajorTRFloat.useAlarmContact = true;
            atMajorCellThreshold.useAlarmContact = true;
            atMajorResistanceThreshold.useAlarmContact = true;
            atMajorTemperatureThreshold.useAlarmContact = true;
            atMajorHighIntercell.useAlarmContact = true;
            majorIntertierThreshold.useAlarmContact = true;
            // Index 0 is the entry that buttonGlobalMajorSet_Click maps to enabling contacts, so
            // enabling the tab also resets the global selector to that choice.
            comboBoxGlobalMajor.SelectedIndex = 0;
            label105.Visible = true;
            label106.Visible = true;
        }

        /// <summary>
        /// Clears useAlarmContact on the same controls and hides the two labels.
        /// comboBoxGlobalMajor is left at its current selection.
        /// </summary>
        private void disableParameterMajorAlarmContactTab()
        {
            atMajorAmbientThreshold.useAlarmContact = false;
            atMajorOvThreshold.useAlarmContact = false;
            atMajorHighString.useAlarmContact = false;
            atMajorHighRipple.useAlarmContact = false;
            atMajorFloatThreshold.useAlarmContact = false;
            atMajorCell2Ambient.useAlarmContact = false;
            atMajorChargerCablePositive.useAlarmContact = false;
            atMajorChargerCableNegative.useAlarmContact = false;
            atMajorPositiveGroundFault.useAlarmContact = false;
            atMajorNegativeGroundFault.useAlarmContact = false;
            atMajorTRCell2Ambient.useAlarmContact = false  ;
            atMajorTRFloat.useAlarmContact = false;
            atMajorCellThreshold.useAlarmContact = false;
            atMajorResistanceThreshold.useAlarmContact = false;
            atMajorTemperatureThreshold.useAlarmContact = false;
            atMajorHighIntercell.useAlarmContact = false;
            majorIntertierThreshold.useAlarmContact = false;
            label105.Visible = false;
            label106.Visible = false;
        }

        /// <summary>
        /// Minor counterpart of the major contact tab switch. It also resets comboBoxGlobalMinor to
        /// index 0.
        /// </summary>
        private void enableParameterMinorAlarmContactTab()
        {
            atMinorAmbientThreshold.useAlarmContact = true;
            atMinorOvThreshold.useAlarmContact = true;
            atMinorHighString.useAlarmContact = true;
            atMinorHighRipple.useAlarmContact = true;
            atMinorFloatThreshold.useAlarmContact = true;
            atMinorCell2Ambient.useAlarmContact = true;
            atMinorChargerCablePositive.useAlarmContact = true;
            atMinorChargerCableNegative.useAlarmContact = true;
            atMinorPositiveGroundFault.useAlarmContact = true;
            atMinorNegativeGroundFault.useAlarmContact = true;
            atMinorTRCell2Ambient.useAlarmContact = true;
            atMinorTRFloat.useAlarmContact = true;
            atMinorCellThreshold.useAlarmContact = true;
            atMinorResistanceThreshold.useAlarmContact = true;
            atMinorTemperatureThreshold.useAlarmContact = true;
            atMinorHighIntercell.useAlarmContact = true;
            minorIntertierThreshold.useAlarmContact = true;
            comboBoxGlobalMinor.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears useAlarmContact on every minor threshold control. setFirmwareAware calls this for
        /// every model.
        /// </summary>
        private void disableParameterMinorAlarmContactTab()
        {
            atMinorAmbientThreshold.useAlarmContact = false;
            atMinorOvThreshold.useAlarmContact = false;
            atMinorHighString.useAlarmContact = false;
            atMinorHighRipple.useAlarmContact = false;
            atMinorFloatThreshold.useAlarmContact = false;
            atMinorCell2Ambient.useAlarmContact = false;
            atMinorChargerCablePositive.useAlarmContact = false;
            atMinorChargerCableNegative.useAlarmContact = false;
            atMinorPositiveGroundFault.useAlarmContact = false;
            atMinorNegativeGroundFault.useAlarmContact = false;
            atMinorTRCell2Ambient.useAlarmContact = false;
            atMinorTRFloat.useAlarmContact = false;
            atMinorCellThreshold.useAlarmContact = false;
            atMinorResistanceThreshold.useAlarmContact = false;
            atMinorTemperatureThreshold.useAlarmContact = false;
            atMinorHighIntercell.useAlarmContact = false;
            minorIntertierThreshold.useAlarmContact = false;
        }

        /// <summary>
        /// Turns on alarm enable for every major threshold. Controls with high and low limits take
        /// both highAlarmEnable and lowAlarmEnable, single-limit controls take alarmEnable, and the
        /// intertier control uses intertierThresholdEnabled.
        /// </summary>
        private void globalEnableMajorAlarm()
        {
            this.atMajorAmbientThreshold.highAlarmEnable = true;
            this.atMajorAmbientThreshold.lowAlarmEnable = true;
            this.atMajorOvThreshold.highAlarmEnable = true;
            this.atMajorOvThreshold.lowAlarmEnable = true;
            this.atMajorHighString.alarmEnable = true;
            this.atMajorHighRipple.alarmEnable = true;
            this.atMajorFloatThreshold.highAlarmEnable = true;
            this.atMajorFloatThreshold.lowAlarmEnable = true;
            this.atMajorCell2Ambient.alarmEnable = true;
            this.atMajorChargerCablePositive.alarmEnable = true;
            this.atMajorChargerCableNegative.alarmEnable = true;
            this.atMajorPositiveGroundFault.alarmEnable = true;
            this.atMajorNegativeGroundFault.alarmEnable = true;
            this.atMajorTRCell2Ambient.alarmEnable = true;
            this.atMajorTRFloat.alarmEnable = true;
            this.atMajorCellThreshold.highAlarmEnable = true;
            this.atMajorCellThreshold.lowAlarmEnable = true;
            this.atMajorResistanceThreshold.highAlarmEnable = true;
            this.atMajorResistanceThreshold.lowAlarmEnable = true;
            this.atMajorTemperatureThreshold.highAlarmEnable = true;
            this.atMajorTemperatureThreshold.lowAlarmEnable = true;
            this.atMajorHighIntercell.alarmEnable = true;
            this.majorIntertierThreshold.intertierThresholdEnabled = true;
        }

        /// <summary>
        /// Mirror of globalEnableMajorAlarm, clearing the same flags on the same controls.
        /// </summary>
        private void globalDisableMajorAlarm()
        {
            this.atMajorAmbientThreshold.highAlarmEnable = false;
            this.atMajorAmbientThreshold.lowAlarmEnable = false;
            this.atMajorOvThreshold.highAlarmEnable = false;
            this.atMajorOvThreshold.lowAlarmEnable = false;
            this.atMajorHighString.alarmEnable = false;
            this.atMajorHighRipple.alarmEnable = false;
            this.atMajorFloatThreshold.highAlarmEnable = false;
            this.atMajorFloatThreshold.lowAlarmEnable = false;
            this.atMajorCell2Ambient.alarmEnable = false;
            this.atMajorChargerCablePositive.alarmEnable = false;
            this.atMajorChargerCableNegative.alarmEnable = false;
            this.atMajorPositiveGroundFault.alarmEnable = false;
            this.atMajorNegativeGroundFault.alarmEnable = false;
            this.atMajorTRCell2Ambient.alarmEnable = false;
            this.atMajorTRFloat.alarmEnable = false;
            this.atMajorCellThreshold.highAlarmEnable = false;
            this.atMajorCellThreshold.lowAlarmEnable = false;
            this.atMajorResistanceThreshold.highAlarmEnable = false;
            this.atMajorResistanceThreshold.lowAlarmEnable = false;
            this.atMajorTemperatureThreshold.highAlarmEnable = false;
            this.atMajorTemperatureThreshold.lowAlarmEnable = false;
            this.atMajorHighIntercell.alarmEnable = false;
            this.majorIntertierThreshold.intertierThresholdEnabled = false;
        }

        /// <summary>
        /// Turns on latching for every major threshold, using the same high/low versus single-flag
        /// split as the alarm enable, with intertierThresholdLatched for the intertier control.
        /// </summary>
        private void globalEnableMajorLatch()
        {
            this.atMajorAmbientThreshold.highAlarmLatch = true;
            this.atMajorAmbientThreshold.lowAlarmLatch = true;
            this.atMajorOvThreshold.highAlarmLatch = true;
            this.atMajorOvThreshold.lowAlarmLatch = true;
            this.atMajorHighString.alarmLatch = true;
            this.atMajorHighRipple.alarmLatch = true;
            this.atMajorFloatThreshold.highAlarmLatch = true;
            this.atMajorFloatThreshold.lowAlarmLatch = true;
            this.atMajorCell2Ambient.alarmLatch = true;
            this.atMajorChargerCablePositive.alarmLatch = true;
            this.atMajorChargerCableNegative.alarmLatch = true;
            this.atMajorPositiveGroundFault.alarmLatch = true;
            this.atMajorNegativeGroundFault.alarmLatch = true;
            this.atMajorTRCell2Ambient.alarmLatch = true;
            this.atMajorTRFloat.alarmLatch = true;
            this.atMajorCellThreshold.highAlarmLatch = true;
            this.atMajorCellThreshold.lowAlarmLatch = true;
            this.atMajorResistanceThreshold.highAlarmLatch = true;
            this.atMajorResistanceThreshold.lowAlarmLatch = true;
            this.atMajorTemperatureThreshold.highAlarmLatch = true;
            this.atMajorTemperatureThreshold.lowAlarmLatch = true;
            this.atMajorHighIntercell.alarmLatch = true;
            this.majorIntertierThreshold.intertierThresholdLatched = true;
        }

        /// <summary>
        /// Mirror of globalEnableMajorLatch, clearing every latch flag.
        /// </summary>
        private void globalDisableMajorLatch()
        {
            this.atMajorAmbientThreshold.highAlarmLatch = false;
            this.atMajorAmbientThreshold.lowAlarmLatch = false;
            this.atMajorOvThreshold.highAlarmLatch = false;
            this.atMajorOvThreshold.lowAlarmLatch = false;
            this.atMajorHighString.alarmLatch = false;
            this.atMajorHighRipple.alarmLatch = false;
            this.atMajorFloatThreshold.highAlarmLatch = false;
            this.atMajorFloatThreshold.lowAlarmLatch = false;
            this.atMajorCell2Ambient.alarmLatch = false;
            this.atMajorChargerCablePositive.alarmLatch = false;
            this.atMajorChargerCableNegative.alarmLatch = false;
            this.atMajorPositiveGroundFault.alarmLatch = false;
            this.atMajorNegativeGroundFault.alarmLatch = false;
            this.atMajorTRCell2Ambient.alarmLatch = false;
            this.atMajorTRFloat.alarmLatch = false;
            this.atMajorCellThreshold.highAlarmLatch = false;
            this.atMajorCellThreshold.lowAlarmLatch = false;
            this.atMajorResistanceThreshold.highAlarmLatch = false;
            this.atMajorResistanceThreshold.lowAlarmLatch = false;
            this.atMajorTemperatureThreshold.highAlarmLatch = false;
            this.atMajorTemperatureThreshold.lowAlarmLatch = false;
            this.atMajorHighIntercell.alarmLatch = false;
            this.majorIntertierThreshold.intertierThresholdLatched = false;
        }

        /// <summary>
        /// Turns on the alarm contact for every major threshold, with intertierContact for the
        /// intertier control.
        /// </summary>
        private void globalEnableMajorContact()
        {
            this.atMajorAmbientThreshold.highAlarmContact = true;
            this.atMajorAmbientThreshold.lowAlarmContact = true;
            this.atMajorOvThreshold.highAlarmContact = true;
            this.atMajorOvThreshold.lowAlarmContact = true;
            this.atMajorHighString.alarmContact = true;
            this.atMajorHighRipple.alarmContact = true;
            this.atMajorFloatThreshold.highAlarmContact = true;
            this.atMajorFloatThreshold.lowAlarmContact = true;
            this.atMajorCell2Ambient.alarmContact = true;
            this.atMajorChargerCablePositive.alarmContact = true;
            this.atMajorChargerCableNegative.alarmContact = true;
            this.atMajorPositiveGroundFault.alarmContact = true;
            this.atMajorNegativeGroundFault.alarmContact = true;
            this.atMajorTRCell2Ambient.alarmContact = true;
            this.atMajorTRFloat.alarmContact = true;
            this.atMajorCellThreshold.highAlarmContact = true;
            this.atMajorCellThreshold.lowAlarmContact = true;
            this.atMajorResistanceThreshold.highAlarmContact = true;
            this.atMajorResistanceThreshold.lowAlarmContact = true;
            this.atMajorTemperatureThreshold.highAlarmContact = true;
            this.atMajorTemperatureThreshold.lowAlarmContact = true;
            this.atMajorHighIntercell.alarmContact = true;
            this.majorIntertierThreshold.intertierContact = true;
        }

        /// <summary>
        /// Mirror of globalEnableMajorContact, clearing every contact flag.
        /// </summary>
        private void globalDisableMajorContact()
        {
            this.atMajorAmbientThreshold.highAlarmContact = false;
            this.atMajorAmbientThreshold.lowAlarmContact = false;
            this.atMajorOvThreshold.highAlarmContact = false;
            this.atMajorOvThreshold.lowAlarmContact = false;
            this.atMajorHighString.alarmContact = false;
            this.atMajorHighRipple.alarmContact = false;
            this.atMajorFloatThreshold.highAlarmContact = false;
            this.atMajorFloatThreshold.lowAlarmContact = false;
            this.atMajorCell2Ambient.alarmContact = false;
            this.atMajorChargerCablePositive.alarmContact = false;
            this.atMajorChargerCableNegative.alarmContact = false;
            this.atMajorPositiveGroundFault.alarmContact = false;
            this.atMajorNegativeGroundFault.alarmContact = false;
            this.atMajorTRCell2Ambient.alarmContact = false;
            this.atMajorTRFloat.alarmContact = false;
            this.atMajorCellThreshold.highAlarmContact = false;
            this.atMajorCellThreshold.lowAlarmContact = false;
            this.atMajorResistanceThreshold.highAlarmContact = false;
            this.atMajorResistanceThreshold.lowAlarmContact = false;
            this.atMajorTemperatureThreshold.highAlarmContact = false;
            this.atMajorTemperatureThreshold.lowAlarmContact = false;
            this.atMajorHighIntercell.alarmContact = false;
            this.majorIntertierThreshold.intertierContact = false;
        }

        /// <summary>
        /// Applies the global selector to all major thresholds: index 0 enables contacts, 1 enables
        /// alarms and 2 enables latching. Any other index, including -1 with no selection, does
        /// nothing. The button only turns flags on; it never clears them.
        /// </summary>
        private void buttonGlobalMajorSet_Click(object sender, EventArgs e)
        {
            switch (comboBoxGlobalMajor.SelectedIndex)
            {
                case 0: 
                    {
                        this.globalEnableMajorContact();
                    } break;
                case 1: 
                    {
                        this.globalEnableMajorAlarm();
                    }break;
                case 2: 
                    {
                        this.globalEnableMajorLatch();
                    }break;
            }
        }

        /// <summary>
        /// Swaps the button image on mouse down through setButtonMouseDownImage.
        /// </summary>
        private void buttonGlobalMajorSet_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(this.buttonGlobalMajorSet);
        }
    }

}

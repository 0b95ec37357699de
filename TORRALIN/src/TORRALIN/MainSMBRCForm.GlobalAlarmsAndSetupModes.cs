/*
 * Shows or hides setup, tools and diagnostics controls on the main form according to the monitor
 * model in CMonitor.Name and the firmware version held by TORRALIN. The global minor buttons set
 * or clear alarm-enable or latch flags across the minor threshold controls in one step; the major
 * clear button does the same through methods kept elsewhere in the class. Disconnecting closes the
 * port through TORRALIN, empties its command queue, puts the form into offline mode and stops
 * three timers. The boot log, bar code, discharge detail and serial test handlers send requests
 * through TORRALIN or a YDN23 port and show the results in grids, labels or message boxes.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using System.Threading;
using System.Media;
using System.Security.Cryptography;
using System.Management;
using ZedGraph;

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// The hover, leave and mouse-down handlers in this file only swap the button image through
        /// the shared setButtonMouse*Image helpers, with the button passed in. The same pattern
        /// repeats for each button below.
        /// </summary>
        private void buttonGlobalMajorSet_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonGlobalMajorSet);
        }

        private void buttonGlobalMajorSet_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonGlobalMajorSet);
        }

        

        /// <summary>
        /// The major combo picks the target: index 0 clears contacts, 1 clears alarm enables and 2
        /// clears latches. Any other index, including -1 when nothing is selected, falls through
        /// the switch and changes nothing.
        /// </summary>
        private void buttonGlobalMajorClear_Click(object sender, EventArgs e)
        {
            switch (comboBoxGlobalMajor.SelectedIndex)
            {
                case 0: globalDisableMajorContact(); break;
                case 1: globalDisableMajorAlarm(); break;
                case 2: globalDisableMajorLatch(); break;
            }
        }

        private void buttonGlobalMajorClear_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonGlobalMajorClear);
        }

        private void buttonGlobalMajorClear_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonGlobalMajorClear);
        }

        private void buttonGlobalMajorClear_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonGlobalMajorClear);
        }

        /// <summary>
        /// Sets the enable flags on the minor threshold controls named below. Two-sided thresholds
        /// get both highAlarmEnable and lowAlarmEnable, so one click covers both bounds, while
        /// one-sided controls have a single alarmEnable. Only the in-memory flags on the controls
        /// change; nothing in this method sends them to the monitor.
        /// </summary>
        private void globalEnableMinorAlarm()
        {
            atMinorAmbientThreshold.highAlarmEnable = true;
            atMinorAmbientThreshold.lowAlarmEnable = true;
            atMinorOvThreshold.highAlarmEnable = true;
            atMinorOvThreshold.lowAlarmEnable = true;
            atMinorHighString.alarmEnable = true;
            atMinorHighRipple.alarmEnable = true;
            atMinorFloatThreshold.highAlarmEnable = true;
            atMinorFloatThreshold.lowAlarmEnable = true;
            atMinorCell2Ambient.alarmEnable = true;
            atMinorChargerCablePositive.alarmEnable = true;
            atMinorChargerCableNegative.alarmEnable = true;
            atMinorPositiveGroundFault.alarmEnable = true;
            atMinorNegativeGroundFault.alarmEnable = true;
            atMinorTRCell2Ambient.alarmEnable = true;
            atMinorTRFloat.alarmEnable = true;

            atMinorCellThreshold.highAlarmEnable = true;
            atMinorCellThreshold.lowAlarmEnable = true;
            atMinorResistanceThreshold.highAlarmEnable = true;
            atMinorResistanceThreshold.lowAlarmEnable = true;
            atMinorTemperatureThreshold.highAlarmEnable = true;
            atMinorTemperatureThreshold.lowAlarmEnable = true;

            atMinorHighIntercell.alarmEnable = true;

            // The intertier threshold is a separate object with its own flag name, so it is set
            // apart from the at-prefixed controls.
            minorIntertierThreshold.intertierThresholdEnabled = true;
        }

        /// <summary>
        /// Mirrors globalEnableMinorAlarm control for control. If a control is added to one list
        /// and not the other, a global clear would leave it enabled, or a global set would skip it.
        /// </summary>
        private void globalDisableMinorAlarm()
        {
            atMinorAmbientThreshold.highAlarmEnable = false;
            atMinorAmbientThreshold.lowAlarmEnable = false;
            atMinorOvThreshold.highAlarmEnable = false;
            atMinorOvThreshold.lowAlarmEnable = false;
            atMinorHighString.alarmEnable = false;
            atMinorHighRipple.alarmEnable = false;
            atMinorFloatThreshold.highAlarmEnable = false;
            atMinorFloatThreshold.lowAlarmEnable = false;
            atMinorCell2Ambient.alarmEnable = false;
            atMinorChargerCablePositive.alarmEnable = false;
            atMinorChargerCableNegative.alarmEnable = false;
            atMinorPositiveGroundFault.alarmEnable = false;
            atMinorNegativeGroundFault.alarmEnable = false;
            atMinorTRCell2Ambient.alarmEnable = false;
            atMinorTRFloat.alarmEnable = false;

            atMinorCellThreshold.highAlarmEnable = false;
            atMinorCellThreshold.lowAlarmEnable = false;
            atMinorResistanceThreshold.highAlarmEnable = false;
            atMinorResistanceThreshold.lowAlarmEnable = false;
            atMinorTemperatureThreshold.highAlarmEnable = false;
            atMinorTemperatureThreshold.lowAlarmEnable = false;

            atMinorHighIntercell.alarmEnable = false;

            minorIntertierThreshold.intertierThresholdEnabled = false;
        }

        /// <summary>
        /// Sets the latch flags on the same minor controls that globalEnableMinorAlarm touches.
        /// Latch and enable are separate flags, so latching a control does not enable its alarm.
        /// </summary>
        private void globalEnableMinorLatch()
        {
            atMinorAmbientThreshold.highAlarmLatch = true;
            atMinorAmbientThreshold.lowAlarmLatch = true;
            atMinorOvThreshold.highAlarmLatch = true;
            atMinorOvThreshold.lowAlarmLatch = true;
            atMinorHighString.alarmLatch = true;
            atMinorHighRipple.alarmLatch = true;
            atMinorFloatThreshold.highAlarmLatch = true;
            atMinorFloatThreshold.lowAlarmLatch = true;
            atMinorCell2Ambient.alarmLatch = true;
            atMinorChargerCablePositive.alarmLatch = true;
            atMinorChargerCableNegative.alarmLatch = true;
            atMinorPositiveGroundFault.alarmLatch = true;
            atMinorNegativeGroundFault.alarmLatch = true;
            atMinorTRCell2Ambient.alarmLatch = true;
            atMinorTRFloat.alarmLatch = true;

            atMinorCellThreshold.highAlarmLatch = true;
            atMinorCellThreshold.lowAlarmLatch = true;
            atMinorResistanceThreshold.highAlarmLatch = true;
            atMinorResistanceThreshold.lowAlarmLatch = true;
            atMinorTemperatureThreshold.highAlarmLatch = true;
            atMinorTemperatureThreshold.lowAlarmLatch = true;

            atMinorHighIntercell.alarmLatch = true;

            // The intertier object uses intertierThresholdLatched rather than an alarmLatch field.
            minorIntertierThreshold.intertierThresholdLatched = true;
        }

        /// <summary>
        /// Mirrors globalEnableMinorLatch, clearing every latch flag that method sets.
        /// </summary>
        private void globalDisableMinorLatch()
        {
            atMinorAmbientThreshold.highAlarmLatch = false;
            atMinorAmbientThreshold.lowAlarmLatch = false;
            atMinorOvThreshold.highAlarmLatch = false;
            atMinorOvThreshold.lowAlarmLatch = false;
            atMinorHighString.alarmLatch = false;
            atMinorHighRipple.alarmLatch = false;
            atMinorFloatThreshold.highAlarmLatch = false;
            atMinorFloatThreshold.lowAlarmLatch = false;
            atMinorCell2Ambient.alarmLatch = false;
            atMinorChargerCablePositive.alarmLatch = false;
            atMinorChargerCableNegative.alarmLatch = false;
            atMinorPositiveGroundFault.alarmLatch = false;
            atMinorNegativeGroundFault.alarmLatch = false;
            atMinorTRCell2Ambient.alarmLatch = false;
            atMinorTRFloat.alarmLatch = false;

            atMinorCellThreshold.highAlarmLatch = false;
            atMinorCellThreshold.lowAlarmLatch = false;
            atMinorResistanceThreshold.highAlarmLatch = false;
            atMinorResistanceThreshold.lowAlarmLatch = false;
            atMinorTemperatureThreshold.highAlarmLatch = false;
            atMinorTemperatureThreshold.lowAlarmLatch = false;

            atMinorHighIntercell.alarmLatch = false;

            minorIntertierThreshold.intertierThresholdLatched = false;
        }

        /// <summary>
        /// The minor combo offers only two choices: 0 sets alarm enables and 1 sets latches. There
        /// is no contact case here, unlike the major clear, and any other index does nothing.
        /// </summary>
        private void buttonGlobalMinorSet_Click(object sender, EventArgs e)
        {
            switch (comboBoxGlobalMinor.SelectedIndex)
            {
                case 0: globalEnableMinorAlarm(); break;
                case 1: globalEnableMinorLatch(); break;
            }
        }

        private void buttonGlobalMinorSet_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonGlobalMinorSet);
        }

        private void buttonGlobalMinorSet_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonGlobalMinorSet);
        }

        private void buttonGlobalMinorSet_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonGlobalMinorSet);
        }

        /// <summary>
        /// Uses the same combo indices as buttonGlobalMinorSet_Click, so set and clear always act
        /// on the same group of flags.
        /// </summary>
        private void buttonGlobalMinorClear_Click(object sender, EventArgs e)
        {
            switch (comboBoxGlobalMinor.SelectedIndex)
            {
                case 0: globalDisableMinorAlarm(); break;
                case 1: globalDisableMinorLatch(); break;
            }
        }

        private void buttonGlobalMinorClear_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonGlobalMinorClear);
        }

        private void buttonGlobalMinorClear_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonGlobalMinorClear);
        }

        private void buttonGlobalMinorClear_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonGlobalMinorClear);
        }
        /// <summary>
        /// Shows and enables the label and the check box together, so these methods never leave one
        /// of them visible without the other.
        /// </summary>
        private void enableMostNegativeCell()
        {
            labelMostNegativeCell.Enabled = true;
            labelMostNegativeCell.Visible = true;
            checkBoxMostNegativeCell.Enabled = true;
            checkBoxMostNegativeCell.Visible = true;
        }

        private void disableMostNegativeCell()
        {
            labelMostNegativeCell.Enabled = false;
            labelMostNegativeCell.Visible = false;
            checkBoxMostNegativeCell.Enabled = false;
            checkBoxMostNegativeCell.Visible = false;
        }

        /// <summary>
        /// Only the Enabled state changes, so the two thermal runaway boxes stay visible but
        /// read-only while they are disabled.
        /// </summary>
        private void enableThermalRunaway()
        {
            textBoxTRCell2Ambient.Enabled = true;
            textBoxTRFloatCurrent.Enabled = true;
        }

        private void disableThermalRunaway()
        {
            textBoxTRCell2Ambient.Enabled = false;
            textBoxTRFloatCurrent.Enabled = false;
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
        /// The label's visibility follows the two radio buttons, so the heading never shows without
        /// its choices.
        /// </summary>
        private void enableTemperatureUnitUI()
        {
            radioButtonTempF.Enabled = true;
            radioButtonTempC.Enabled = true;
            radioButtonTempF.Visible = true;
            radioButtonTempC.Visible = true;
            labelTemperatureUnit.Visible = true;
        }

        private void disableTemperatureUnitUI()
        {
            radioButtonTempF.Enabled = false;
            radioButtonTempC.Enabled = false;
            radioButtonTempF.Visible = false;
            radioButtonTempC.Visible = false;
            labelTemperatureUnit.Visible = false;
        }

        /// <summary>
        /// Makes the cell-temperature check box, graph and temperature threshold controls usable
        /// again. The thresholds are not restored here, so values zeroed by
        /// disableCellTemperatureUI stay 0 until they are loaded or typed again.
        /// </summary>
        private void enableCellTemperatureUI()
        {
            checkBoxEnableCellTemperature.Enabled = true;
            checkBoxEnableCellTemperature.Visible = true;
            TemperatureGraph.Enabled = true;
            labelTemperatureSetup.Visible = true;

            atMajorCell2Ambient.Enabled = true;
            atMajorCell2Ambient.Visible = true;
            atMajorTRCell2Ambient.Enabled = true;
            atMajorTRCell2Ambient.Visible = true;
            atMinorCell2Ambient.Enabled = true;
            atMinorCell2Ambient.Visible = true;
            atMinorTRCell2Ambient.Enabled = true;
            atMinorTRCell2Ambient.Visible = true;

            atMajorTemperatureThreshold.Enabled = true;
            atMajorTemperatureThreshold.Visible = true;
            atMinorTemperatureThreshold.Enabled = true;
            atMinorTemperatureThreshold.Visible = true;
        }

        /// <summary>
        /// Hides the temperature controls and also zeroes their thresholds, so a hidden control
        /// does not keep an earlier value.
        /// </summary>
        private void disableCellTemperatureUI()
        {
            checkBoxEnableCellTemperature.Enabled = false;
            checkBoxEnableCellTemperature.Visible = false;
            TemperatureGraph.Enabled = false;
            labelTemperatureSetup.Visible = false;

            atMajorCell2Ambient.Enabled = false;
            atMajorCell2Ambient.Visible = false;
            // Each cell-to-ambient control is zeroed right after it is hidden. For example, a
            // major threshold of 10 becomes 0 here.
            atMajorCell2Ambient.alarmThreshold = 0;
            atMajorTRCell2Ambient.Enabled = false;
            atMajorTRCell2Ambient.Visible = false;
            atMajorTRCell2Ambient.alarmThreshold = 0;

            atMinorCell2Ambient.Enabled = false;
            atMinorCell2Ambient.Visible = false;
            atMinorCell2Ambient.alarmThreshold = 0;
            atMinorTRCell2Ambient.Enabled = false;
            atMinorTRCell2Ambient.Visible = false;
            atMinorTRCell2Ambient.alarmThreshold = 0;

            atMajorTemperatureThreshold.Enabled = false;
            atMajorTemperatureThreshold.Visible = false;
            atMajorTemperatureThreshold.highThreshold = 0;
            atMajorTemperatureThreshold.lowThreshold = 0;
            atMinorTemperatureThreshold.Enabled = false;
            atMinorTemperatureThreshold.Visible = false;
            atMinorTemperatureThreshold.highThreshold = 0;
            atMinorTemperatureThreshold.lowThreshold = 0;
        }

        /// <summary>
        /// Picks the alarm layout from the model name and firmware version. Trace: "UXTM" at 12199
        /// gets the old layout, and at 12200 the new one. "UXIM" at 10499 gets the old layout, and
        /// at 10500 the new one. "UXIM_E" always gets the new layout, whatever Version is.
        /// </summary>
        private void checkIfUseOldAlarm(uint Version)
        {
            if (CMonitor.Name == "UXTM")
            {
                if (Version < 12200)
                {
                    enableOldAlarm();
                }
                else
                {
                    enableNewAlarm();
                }
            }else if (CMonitor.Name == "UXIM")
            {
                if (Version < 10500)
                {
                    enableOldAlarm();
                }
                else
                {
                    enableNewAlarm();
                }
            }else if(CMonitor.Name == "UXIM_E"){
                enableNewAlarm();
            }
            else
            {
                // Any model name not matched above falls back to the old single alarm page.
                enableOldAlarm();
            }
        }

        //UXTM, firmwave version 12.2 or larger used new alarm method
        //UXIM, firmwave version 10.5 or larger used new alarm method
        private void enableOldAlarm()
        {
            // Removes the five pages used by the new layout from two tab controls and adds the
            // single combined alarm page. Each step checks Contains first, so repeated calls leave
            // every page present at most once.
            if (TabControlSubSetup.TabPages.Contains(tabPageSetupMajorAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Remove(tabPageSetupMajorAlarmThreshold);
            }
            if (TabControlSubSetup.TabPages.Contains(tabPageSetupMinorAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Remove(tabPageSetupMinorAlarmThreshold);
            }
            if (TabControlSubSetup.TabPages.Contains(tabPageSystem))
            {
                TabControlSubSetup.TabPages.Remove(tabPageSystem);
            }
            if (TabControlCellReading.TabPages.Contains(tabPageRBaseLine))
            {
                TabControlCellReading.TabPages.Remove(tabPageRBaseLine);
            }
            if (TabControlCellReading.TabPages.Contains(tabPageIntercellBaseline))
            {
                TabControlCellReading.TabPages.Remove(tabPageIntercellBaseline);
            }

            // TabPages.Add appends at the end, so the combined page always lands after the pages
            // already in the setup tab control.
            if (!TabControlSubSetup.TabPages.Contains(TabPageSetupAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Add(TabPageSetupAlarmThreshold);
            }
        }

        /// <summary>
        /// The exact inverse of enableOldAlarm: it adds the five new-layout pages, in this order,
        /// and removes the combined page. Because Add appends, the order of these checks decides
        /// the tab order.
        /// </summary>
        private void enableNewAlarm()
        {
            if (!TabControlSubSetup.TabPages.Contains(tabPageSetupMajorAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Add(tabPageSetupMajorAlarmThreshold);
            }
            if (!TabControlSubSetup.TabPages.Contains(tabPageSetupMinorAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Add(tabPageSetupMinorAlarmThreshold);
            }
            if (!TabControlSubSetup.TabPages.Contains(tabPageSystem))
            {
                TabControlSubSetup.TabPages.Add(tabPageSystem);
            }
            if (!TabControlCellReading.TabPages.Contains(tabPageRBaseLine))
            {
                TabControlCellReading.TabPages.Add(tabPageRBaseLine);
            }

            if (!TabControlCellReading.TabPages.Contains(tabPageIntercellBaseline))
            {
                TabControlCellReading.TabPages.Add(tabPageIntercellBaseline);
            }
            if (TabControlSubSetup.TabPages.Contains(TabPageSetupAlarmThreshold))
            {
                TabControlSubSetup.TabPages.Remove(TabPageSetupAlarmThreshold);
            }
        }

        /// <summary>
        /// Only UXTM is restricted. Discharge detail is refused when its firmware is 11300 or
        /// lower, or when systemNumber.rawRevision is below 48. Trace: 11300 gives false; 11301
        /// with revision 48 gives true. Every other model returns true.
        /// </summary>
        private bool isEnableDischargeDetail()
        {
            if (CMonitor.Name == "UXTM")
            {
                if (TORRALIN.firmwareVersion <= 11300)
                {
                    return false;
                }
                // This check is reached only when the firmware test has passed, so both conditions
                // must hold for a UXTM to return true.
                if (TORRALIN.systemNumber.rawRevision < 48)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 0 for firmware below 10800 and 1 from 10800 up. For example, 10799 gives 0 and
        /// 10800 gives 1.
        /// </summary>
        private byte getHardwareRevisionMode()
        {
            if (TORRALIN.firmwareVersion < 10800)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// The port is closed and the connected flag cleared before the command queue is emptied
        /// and the UI reset. The timers are stopped last.
        /// </summary>
        private void disconnectMonitor()
        {
            // The port is closed before bUXTMConnected is cleared, matching the order stated in
            // the summary above.
            TORRALIN.closePort();
            bUXTMConnected = false;
            TORRALIN.clearCommand();
            updateStatus("");

            enableOfflineMode();
            connectionToolStripMenuItem.Text = "&" + msgConnectMonitor;
            toolStripButtonConnect.Text = msgConnectMonitor;
            toolStripButtonConnect.Image = global::TORRALIN.Properties.Resources.Connect1;
            // Sets both ImageIndex and SelectedImageIndex to 4, so the alarm status node shows the
            // same icon whether or not it is selected.
            TreeNode t = treeView1.Nodes[0].Nodes["NodeAlarmStatus"];
            t.ImageIndex = 4;
            t.SelectedImageIndex = 4;
            // These three timers stay off until code elsewhere enables them again.
            StatusTimer.Enabled = false;
            RealtimeReadingTimer.Enabled = false;
            RTestTimer.Enabled = false;

            // Resets the status strip to the monitor mode text and image.
            StatusRunningMode.Text = " Monitor mode";
            StatusRunningMode.Image = global::TORRALIN.Properties.Resources.MonitorMode;

        }

        private void enableOfflineMode()
        {
            // The tab control takes the focus first, so no control on a removed page holds it.
            TabControlMain.Select();
            treeView1.Enabled = false;
            // Clears every page from the main tab control and re-adds only the root page, so no
            // other page stays reachable while offline.
            TabControlMain.TabPages.Clear();
            TabControlMain.TabPages.Add(tabPageRoot);
            TabControlMain.Enabled = false;
            btnHideTree.Enabled = false;
            btnResetAlarm.Enabled = false;
            btnStartStopResistance.Enabled = false;
            btnMode.Enabled = false;
            disableHistoryMenus();
            disableExportMenus();
        }

        /// <summary>
        /// Re-enables the controls that enableOfflineMode turned off. It does not re-add the main
        /// tab pages that enableOfflineMode cleared.
        /// </summary>
        private void disableOfflineMode()
        {
            treeView1.Enabled = true;
            TabControlMain.Enabled = true;
            btnHideTree.Enabled = true;
            btnResetAlarm.Enabled = true;
            btnStartStopResistance.Enabled = true;
            btnMode.Enabled = true;
            enableHistoryMenus();
            enableExportMenus();
        }

        /// <summary>
        /// The channel and load lists are only rebuilt when the tab is first added. While the tab
        /// is present, a later call does nothing and keeps the lists of the earlier model until
        /// disableLoadTest removes the tab.
        /// </summary>
        private void enableLoadTest()
        {
            if (!TabControlTools.TabPages.Contains(TabToolLoadTest))
            {
                TabControlTools.TabPages.Add(TabToolLoadTest);

                comboBoxLTCellChannal.Items.Clear();
                comboBoxLTLoadStep.Items.Clear();

                int i;
                // UXTM lists 24 cells and 19 load steps.
                if (CMonitor.Name == "UXTM")
                {
                    for (i = 0; i < 24; i++)
                    {
                        comboBoxLTCellChannal.Items.Add("Cell " + (i + 1).ToString());
                    }

                    for (i = 0; i < 19; i++)
                    {
                        comboBoxLTLoadStep.Items.Add("Load " + (i + 1).ToString());
                    }

                }
                else
                {
                    // Other models list 62 cells and then two charger entries, at indices 62 and
                    // 63, followed by 6 load steps. A selected index therefore maps to a cell
                    // number only below 62.
                    for (i = 0; i < 62; i++)
                    {
                        comboBoxLTCellChannal.Items.Add("Cell " + (i + 1).ToString());
                    }

                    comboBoxLTCellChannal.Items.Add("Charg +");
                    comboBoxLTCellChannal.Items.Add("Charg -");

                    for (i = 0; i < 6; i++)
                    {
                        comboBoxLTLoadStep.Items.Add("Load " + (i + 1).ToString());
                    }
                }

                // Runs only after both lists are filled, and only when the tab has just been
                // added.
                initializeLoadTest();
            }
        }

        /// <summary>
        /// The Contains check lets this run when the tab is already gone. Removing the tab also
        /// lets the next enableLoadTest rebuild the lists.
        /// </summary>
        private void disableLoadTest()
        {
            if (TabControlTools.TabPages.Contains(TabToolLoadTest))
            {
                TabControlTools.TabPages.Remove(TabToolLoadTest);
            }
        }

        /// <summary>
        /// Adds the tab only when it is missing, so repeated calls never add it twice.
        /// </summary>
        private void enableVelledexTab()
        {
            if (!TabControlTools.TabPages.Contains(TabPageVelledex))
            {
                TabControlTools.TabPages.Add(TabPageVelledex);
            }
        }

        private void disableVelledexTab()
        {
            if (TabControlTools.TabPages.Contains(TabPageVelledex))
            {
                TabControlTools.TabPages.Remove(TabPageVelledex);
            }
        }

        private void enableRTestModeUI()
        {
            // Re-enables the mode combo and the 50/60 Hz choice. It does not re-add the resistance
            // setup page that disableRTestModeUI removes.
            comboBoxRtestMode.Enabled = true;
            radioButton50HZ.Enabled = true;
            radioButton60HZ.Enabled = true;
        }

        private void disableRTestModeUI()
        {
            comboBoxRtestMode.Enabled = false;
            radioButton50HZ.Enabled = false;
            radioButton60HZ.Enabled = false;
            // Unlike the other removals in this file, this one has no Contains check before it.
            TabControlSubSetup.TabPages.Remove(tabPageSetupResistance);
        }

        /// <summary>
        /// The scheduled test replaces the plain interval box, which then only shows the interval.
        /// </summary>
        private void enableAutoRTestUI()
        {
            groupBoxAutoRTestSet.Enabled = true;
            groupBoxAutoRTestSet.Visible = true;
            ResistanceTestIntervalBox.Enabled = false;
        }

        /// <summary>
        /// The inverse of enableAutoRTestUI: it hides the scheduled group and makes the interval
        /// box editable again.
        /// </summary>
        private void disableAutoRTestUI()
        {
            groupBoxAutoRTestSet.Enabled = false;
            groupBoxAutoRTestSet.Visible = false;
            ResistanceTestIntervalBox.Enabled = true;
        }

        /// <summary>
        /// Fills the configuration combo in enum order, from BS_00_1X18X1 up to but not including
        /// END. Item position therefore equals the enum value minus the first value.
        /// </summary>
        private void setUXTMSetupUI()
        {
            SystemConfigurationComBox.Items.Clear();
            for (EUXTMSystemConfigurationNumber i = EUXTMSystemConfigurationNumber.BS_00_1X18X1; i < EUXTMSystemConfigurationNumber.END; i++)
            {
                // The enum value is cast to byte to index the model's name array, so that array
                // must have an entry for each value below END.
                SystemConfigurationComBox.Items.Add(TORRALIN.UXTMConfigName[(byte)i]);
            }

            // Only the UXTM setup keeps the RS485 baud rate selectable; the UXIM and UXIM_E setups
            // disable it.
            ComboBoxRs485Baudrate.Enabled = true;
        }

        /// <summary>
        /// Same pattern as setUXTMSetupUI, but over the UXIM enum and UXIMConfigName.
        /// </summary>
        private void setUXIMSetupUI()
        {
            SystemConfigurationComBox.Items.Clear();
            for (EUXIMSystemConfigurationNumber i = EUXIMSystemConfigurationNumber.BS_1X58X2; i < EUXIMSystemConfigurationNumber.END; i++)
            {
                SystemConfigurationComBox.Items.Add(TORRALIN.UXIMConfigName[(byte)i]);
            }

            ComboBoxRs485Baudrate.Enabled = false;
        }

        /// <summary>
        /// Same pattern again, over the UXIM_E enum and UXIM_EConfigName.
        /// </summary>
        private void setUXIM_ESetupUI()
        {
            SystemConfigurationComBox.Items.Clear();
            for (EUXIM_ESystemConfigurationNumber i = EUXIM_ESystemConfigurationNumber.BS_1X58X2; i < EUXIM_ESystemConfigurationNumber.END; i++)
            {
                SystemConfigurationComBox.Items.Add(TORRALIN.UXIM_EConfigName[(byte)i]);
            }

            ComboBoxRs485Baudrate.Enabled = false;
        }

        /// <summary>
        /// UXTM allows names for strings 2 to 4; setUXIMSiteInformationUI turns the same boxes off.
        /// </summary>
        private void setUXTMSiteInformationUI()
        {
            textBoxString2Name.Enabled = true;
            textBoxString3Name.Enabled = true;
            textBoxString4Name.Enabled = true;
        }

        private void setUXIMSiteInformationUI()
        {
            textBoxString2Name.Enabled = false;
            textBoxString3Name.Enabled = false;
            textBoxString4Name.Enabled = false;
        }

        /// <summary>
        /// Builds the UXTM raw-count channel list in a fixed order: indices 0 to 23 are cells, 24
        /// to 47 intercells, 48 high offset, 49 low offset, 50 calibration, 51 to 69 loads and 70
        /// bus offset, 71 items in all.
        /// </summary>
        private void setUXTMRawCountsparameter()
        {
            string s1 = "Cell ";
            string sn;

            ComboBoxRawCountsParameter.Items.Clear();
            for (int i = 0; i < 24; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            s1 = "Intercell ";
            for (int i = 0; i < 24; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            ComboBoxRawCountsParameter.Items.Add("High offset (500 mv)");
            ComboBoxRawCountsParameter.Items.Add("Low offset (24 mv)");
            ComboBoxRawCountsParameter.Items.Add("Calibration");

            s1 = "Load ";
            for (int i = 0; i < 19; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            ComboBoxRawCountsParameter.Items.Add("Bus offset");

            // Selecting index 0 makes Cell 1 the current channel after every rebuild.
            ComboBoxRawCountsParameter.SelectedIndex = 0;

        }

        /// <summary>
        /// The UXIM layout is the same with other counts: 0 to 61 cells, 62 to 123 intercells, 124
        /// to 126 the offsets and calibration, 127 to 132 loads and 133 bus offset, 134 items in
        /// all.
        /// </summary>
        private void setUXIMRawCountsparameter()
        {
            string s1 = "Cell ";
            string sn;

            ComboBoxRawCountsParameter.Items.Clear();
            for (int i = 0; i < 62; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            s1 = "Intercell ";
            for (int i = 0; i < 62; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            ComboBoxRawCountsParameter.Items.Add("High offset (500 mv)");
            ComboBoxRawCountsParameter.Items.Add("Low offset (24 mv)");
            ComboBoxRawCountsParameter.Items.Add("Calibration");

            s1 = "Load ";
            for (int i = 0; i < 6; i++)
            {
                sn = s1 + (i + 1).ToString();
                ComboBoxRawCountsParameter.Items.Add(sn);
            }

            ComboBoxRawCountsParameter.Items.Add("Bus offset");

            ComboBoxRawCountsParameter.SelectedIndex = 0;
        }

        /// <summary>
        /// Empties the grid before asking TORRALIN for the log, so old rows are gone even if no
        /// reply arrives.
        /// </summary>
        private void buttonBootLogRefresh_Click(object sender, EventArgs e)
        {
            dataGridViewBootLog.Rows.Clear();
            TORRALIN.GetBootLog();
        }

        /// <summary>
        /// Fills the grid from the ten records held in TORRALIN.bootLog, but only when the last
        /// exchange succeeded; otherwise it shows a communication error.
        /// </summary>
        private void populateBootLog()
        {
            if (TORRALIN.bComOK)
            {
                string[] row = new string[3];
                int j = 1;
                dataGridViewBootLog.Rows.Clear();
                dataGridViewBootLog.AllowUserToAddRows = true;
                // Reads records 0 to 9 in a fixed loop, whatever the number of valid entries.
                for (byte i = 0; i < 10; i++)
                {
                    SBootLog rd = TORRALIN.bootLog.getRecord(i);

                    // A type of 6 or more marks an empty slot and produces no row.
                    if (rd.Type >= 6)    //no record
                    {
                        continue;
                    }
                    // Type 1 is skipped as well, so it never gets a row or a number.
                    if (rd.Type == 1)    //ignore read watchdog type
                    {
                        continue;
                    }
                    // j counts only the rows actually shown. For example, record types 0, 1, 7, 2
                    // give rows numbered 1 and 2.
                    row[0] = j.ToString();

                    // Types 0 and 2 to 5 get a name. The default case is unreachable here, because
                    // types 1 and 6 and up were skipped above.
                    switch (rd.Type)
                    {
                        case 0:
                            row[1] = "Power-up Reset";
                            break;
                        case 2:
                            row[1] = "Watchdog Reset";
                            break;
                        case 3:
                            row[1] = "Software Reset";
                            break;
                        case 4:
                            row[1] = "Power Cycle";
                            break;
                        case 5:
                            row[1] = "Brownout Reset";
                            break;
                        default:
                            row[1] = "--";
                            break;
                    }
                    // The record time is held in seconds and converted to a date through TORRALIN
                    // before display.
                    CDateTime d = new CDateTime();
                    d = TORRALIN.Seconds2Date(rd.Time);
                    row[2] = d.TimeString;

                    dataGridViewBootLog.Rows.Add(row);
                    j++;
                }
                // The grid ends read-only for new rows, whatever the setting was before the fill.
                dataGridViewBootLog.AllowUserToAddRows = false;

                // j is still 1 only when every record was skipped, so the message appears exactly
                // when the grid is empty.
                if (j == 1)
                {
                    MessageBox.Show("No boot log data.", "Boot Log", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                displayComErrorMessage("Boot log", "Monitor is not responding!");
            }
        }

        /// <summary>
        /// Clears the grid locally before asking TORRALIN to clear the log on the monitor.
        /// </summary>
        private void buttonBootLogClear_Click(object sender, EventArgs e)
        {
            dataGridViewBootLog.Rows.Clear();
            TORRALIN.clearBootLog();
        }
        private void buttonBootLogClear_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonBootLogClear);
        }

        private void buttonBootLogClear_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonBootLogClear);
        }

        private void buttonBootLogClear_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonBootLogClear);
        }
        private void buttonBootLogRefresh_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonBootLogRefresh);
        }

        private void buttonBootLogRefresh_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonBootLogRefresh);
        }

        private void buttonBootLogRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonBootLogRefresh);
        }
        private void buttonYDNTest_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonYDNTest);
        }

        private void buttonYDNTest_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonYDNTest);
        }

        private void buttonYDNTest_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonYDNTest);
        }

        /// <summary>
        /// Opens a YDN23 port on the chosen serial port, sends command 'T' with a 100-byte zero
        /// buffer, reads 136 bytes and closes the port. The test passes only when byte 0 is 0x7e
        /// and byte 135 is 13.
        /// </summary>
        private void buttonYDNTest_Click(object sender, EventArgs e)
        {
            YDN23 port = new YDN23((string)comboBoxRs485Test.SelectedItem);
            byte[] data = new byte[100];
            data.Initialize();
            port.send((byte)'T', 0, data);
            data = port.receive(136);
            port.closePort();
            // Only the first and last bytes of the reply are checked; the bytes between them are
            // not examined.
            if (data[0] == 0x7e && data[135] == 13)
            {
                labelYDNResult.Text = "Test Result: successful";
            }
            else
            {
                labelYDNResult.Text = "Test Result: Failed";
            }
        }

        /// <summary>
        /// Lists the serial port names the system reports and selects the first one. With no ports
        /// the combo stays empty and nothing is selected.
        /// </summary>
        private void initRs485Test()
        {
            string[] Ports;
            Ports = System.IO.Ports.SerialPort.GetPortNames();
            comboBoxRs485Test.Items.Clear();
            foreach (string p in Ports)
            {
                comboBoxRs485Test.Items.Add(p);
            }
            if (comboBoxRs485Test.Items.Count > 0)
            {
                comboBoxRs485Test.SelectedIndex = 0;
            }
        }

        private void buttonLatchAlarm_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonLatchAlarm);
        }

        private void buttonLatchAlarm_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonLatchAlarm);
        }

        private void buttonLatchAlarm_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonLatchAlarm);

        }

        /// <summary>
        /// Chooses the command from TORRALIN.hardwareStatus.LatchAlarm as last read. The button
        /// text then names the action the next click would take, so a latched device shows "Enable
        /// alarm latch" after its latch is disabled.
        /// </summary>
        private void buttonLatchAlarm_Click(object sender, EventArgs e)
        {
            if (TORRALIN.hardwareStatus.LatchAlarm)
            {
                buttonLatchAlarm.Text = "Enable alarm latch";
                TORRALIN.HardwareControl(EHardwareControlFunction.DISABLE_ALARM_LATCH);
            }
            else
            {
                buttonLatchAlarm.Text = "Disable alarm latch";
                TORRALIN.HardwareControl(EHardwareControlFunction.ENABLE_ALARM_LATCH);
            }
        }

        private void buttonSetENPBarCode_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSetENPBarCode);
        }

        private void buttonSetENPBarCode_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSetENPBarCode);
        }

        private void buttonSetENPBarCode_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSetENPBarCode);
        }

        /// <summary>
        /// The text box is copied into TORRALIN.enpBarCode first, because SetENPBarCode sends whatever
        /// that field holds.
        /// </summary>
        private void buttonSetENPBarCode_Click(object sender, EventArgs e)
        {
            GetENPBarCodeFromGUI();
            TORRALIN.SetENPBarCode();
        }

        /// <summary>
        /// Pads the text on the right with spaces up to 20 characters. For example, "AB12" gains 16
        /// spaces to reach length 20. Text of 20 characters or more is passed through unchanged,
        /// not cut.
        /// </summary>
        private void GetENPBarCodeFromGUI()
        {
            int i, j;
            string str = textBoxENPBarCode.Text;

            if (str.Length < 20)
            {
                j = 20 - str.Length;
                for (i = 0; i < j; i++)
                {
                    str = str + " ";
                }
            }

            // Only the field is set here; buttonSetENPBarCode_Click sends it afterwards.
            TORRALIN.enpBarCode.BarCode = str;
        }

        /// <summary>
        /// Shows the bar code last read into TORRALIN, but only when the last exchange succeeded;
        /// otherwise it reports the error.
        /// </summary>
        private void populateENPBarCode()
        {
            if (TORRALIN.bComOK)
            {
                textBoxENPBarCode.Text = TORRALIN.enpBarCode.BarCode;
            }
            else
            {
                displayComErrorMessage("ENP bar code", "Moniotr is not responding!");
            }
        }

        /// <summary>
        /// Confirms to the user that the bar code was sent; it does not report a reply from the
        /// monitor.
        /// </summary>
        private void ackENPBarCodeSet()
        {
            displayComInformation("ENP bar code", "Bar code has been sent to monitor.");
        }

        /// <summary>
        /// Opens the detail form for the discharge in the selected grid row, passing the port and
        /// the configuration counts and temperature unit from TORRALIN.
        /// </summary>
        private void buttonDischargeDetail_Click(object sender, EventArgs e)
        {
            // The button is disabled before anything else and is not re-enabled in this method, on
            // either branch.
            buttonDischargeDetail.Enabled = false;
            if (DischargeDataGridView.RowCount > 0)
            {
                Application.UseWaitCursor = true;
                // The grid row index is used directly as the discharge number. For example, the
                // third row gives 2.
                dischargeNumber = (ushort)DischargeDataGridView.CurrentCell.RowIndex;
                FormDischargeDetail Dform = new FormDischargeDetail(dischargeNumber,
                                                    TORRALIN.Port,
                                                    TORRALIN.configuration.bTemperatureUnitF,
                                                    TORRALIN.configuration.TotalCell,
                                                    TORRALIN.configuration.TotalStringCell,
                                                    TORRALIN.configuration.TotalString);
                // ShowDialog blocks until the form closes, so the wait cursor stays on for the
                // whole time the detail form is open.
                Dform.ShowDialog();
                Application.UseWaitCursor = false;
            }
            else
            {
                MessageBox.Show("No discharge is selected.\n\r\n\rPlease use refresh button to get discharge record from monitor.", "No discharge is selected", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

    }
}

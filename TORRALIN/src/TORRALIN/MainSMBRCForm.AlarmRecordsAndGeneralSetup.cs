/*
 * Builds the alarm record grid and the general, auto resistance test and old-style threshold setup
 * pages of the main form, and copies values between those controls and the shared
 * TORRALIN.configuration and TORRALIN.majorThreshold objects. Alarm rows are decoded from
 * CAlarmRecord bit fields by getCurrentAlarmString; major records are loaded first because that
 * pass clears the grid, and minor records are appended after them. Selecting a setup tab disables
 * the matching panel, shows the wait cursor and asks TORRALIN for the data;
 * PopulateConfiguration2GUI later fills the general page and turns the cursor back off. Sending
 * reads the controls back into the configuration, packing the install date and clock in the same
 * layout the populate methods unpack.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Globalization;

#endregion

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Turns one alarm record into the eight cell texts of a grid row: row number, parameter
        /// name, string, cell, high/low state, threshold, measured value and start time.
        /// CA.Parameter holds bits 0-6 as cell index, bits 7-9 as string index, bit 10 as latched
        /// and bit 11 as high; for example 0x0C83 gives string "2", cell "4" and "High Latched".
        /// Index is zero-based and shown one-based. Parameter indexes paraName directly, so the
        /// callers drop codes above the digital input code before calling.
        /// </summary>
        private string[] getCurrentAlarmString(int Index, byte alarmType, byte Parameter, CAlarmRecord CA)
        {
            // Column order must match the column order of AlarmDataGridView, since the array is
            // passed straight to Rows.Add.
            string[] ret = new string[8];
            string[] paraName = { "Cell Voltage", "Cell temperature", "Cell Internal", "Cell Intercell", "Overall Voltage", 
                                    "Discharge Current", "Float Current", "Ripple Current", "Ambient Temperature", "Cell to Ambient", 
                                    "Intertier", "Cell to Ambient Thermal Runaway", "Float Current Thermal Runaway", "Ground fault", "Charger Cable",
                                    "Digital Input"};

            // Row numbers are one-based; callers keep a running counter so numbering is continuous
            // across major and minor records.
            ret[0] = (Index + 1).ToString();
            // alarmType 1 and 2 prefix the name with Major or Minor; 0 is used by the
            // single-threshold layout and shows the bare name.
            switch (alarmType)
            {
                case 1:
                    ret[1] = "Major " + paraName[Parameter];
                    break;
                case 2:
                    ret[1] = "Minor " + paraName[Parameter];
                    break;
                default:  // 0
                    ret[1] = paraName[Parameter];
                    break;
            }
            // String number is the 3-bit field above the cell index, plus one, so it ranges 1 to
            // 8.
            ret[2] = (((CA.Parameter >> 7) & 0x7) + 1).ToString();
            // On UXIM_E the cell-to-ambient alarm uses the string field as an ambient sensor
            // selector instead: field value 1 appends " 2" to the name, any other value appends "
            // 1", and the string column is forced to "1".
            if (Parameter == (byte)en_Parameter.PARA_CELL2AMBIENT_DELTA && CMonitor.Name == "UXIM_E")
            {
                ushort ambientIndex = (ushort)((CA.Parameter >> 7) & 0x7);
                if (ambientIndex == 1)
                {
                    ret[1] += " 2";
                }
                else
                {
                    ret[1] += " 1";
                }
                ret[2] = "1";
            }
            // Cell number is the low 7 bits plus one, giving 1 to 128; several parameter cases
            // below reuse or replace this text.
            ret[3] = ((CA.Parameter & 0x7F) + 1).ToString();
            // Bit 11 chooses High over Low, and bit 10 adds Latched independently, so all four
            // combinations can appear.
            if ((CA.Parameter & 0x0800) == 0x0800)
            {
                ret[4] = "High";
            }
            else
            {
                ret[4] = "Low";
            }
            if ((CA.Parameter & 0x0400) == 0x0400)
            {
                ret[4] += " Latched";
            }
            // The threshold column is built by a shared helper from the same parameter, alarm type
            // and record.
            ret[5] = getParameterAlarmThresholdString(Parameter, alarmType, CA);
            // Scaling of CA.Value depends on the parameter; raw counts are shown unchanged for
            // resistances, currents and ground fault.
            switch (Parameter)
            {
                case (byte)en_Parameter.PARA_VOLTAGE:
                    // Cell voltage is in millivolts: 2250 shows as "2.250 Vdc".
                    ret[6] = ((float)CA.Value / 1000).ToString(".000") + " Vdc";
                    break;
                case (byte)en_Parameter.PARA_CELL_TEMP:
                    // Temperatures are stored in 1/1024 degree C steps: 25600 shows as "25.00 C"
                    // or, with the Fahrenheit setting, 25 * 9 / 5 + 32 = "77.00 F".
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        ret[6] = (CA.Value / 1024.0f * 9.0f / 5.0f + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        ret[6] = ((float)CA.Value / 1024).ToString(".00") + " C";
                    }
                    break;
                case (byte)en_Parameter.PARA_INTERNAL:
                    ret[6] = CA.Value.ToString() + " uohm";
                    break;
                case (byte)en_Parameter.PARA_INTERCELL:
                    ret[6] = CA.Value.ToString() + " uohm";
                    break;
                case (byte)en_Parameter.PARA_OVERALL:
                    // Overall voltage is in hundredths of a volt: 5400 shows as "54.00 Vdc".
                    ret[6] = ((float)CA.Value / 100).ToString(".00") + " Vdc";
                    break;
                case (byte)en_Parameter.PARA_DISCHARGE:
                    ret[6] = CA.Value.ToString() + " Adc";
                    break;
                case (byte)en_Parameter.PARA_FLOAT:
                    ret[6] = CA.Value.ToString() + " mAdc";
                    break;
                case (byte)en_Parameter.PARA_RIPPLE:
                    ret[6] = CA.Value.ToString() + " Aac";
                    break;
                case (byte)en_Parameter.PARA_AMBIENT:
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        ret[6] = (CA.Value / 1024.0f * 9.0f / 5.0f + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        ret[6] = ((float)CA.Value / 1024).ToString(".00") + " C";
                    }
                    // Ambient temperature is not tied to a string, so the string column reads N/A;
                    // the cell column keeps its decoded number.
                    ret[2] = "N/A";
                    break;
                // A delta is a difference, so the Fahrenheit conversion scales by 9/5 without the
                // 32 offset: 1024 shows as "1.80 F" or "1.00 C".
                case (byte)en_Parameter.PARA_CELL2AMBIENT_DELTA:
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        ret[6] = (CA.Value / 1024.0f * 9.0f / 5.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        ret[6] = ((float)CA.Value / 1024).ToString(".00") + " C";
                    }
                    break;
                case (byte)en_Parameter.PARA_INTERTIER:
                    ret[6] = CA.Value.ToString() + " uohm";
                    break;
                case (byte)en_Parameter.PARA_CELL2AMBIENT_THERMAL_RUNAWAY:
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        ret[6] = (CA.Value / 1024.0f * 9.0f / 5.0f + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        ret[6] = ((float)CA.Value / 1024).ToString(".00") + " C";
                    }
                    // Thermal runaway alarms are per string, so the cell column is replaced with
                    // N/A.
                    ret[3] = "N/A";
                    break;
                case (byte)en_Parameter.PARA_FLOATCURRENT_THERMAL_RUNAWAY:
                    ret[3] = "N/A";
                    ret[6] = CA.Value.ToString() + " mAdc";
                    break;
                // For ground fault the cell field selects the side: cell text "1" (field 0) is
                // Positive, "2" (field 1) is Negative, anything else N/A.
                case (byte)en_Parameter.PARA_GROUND_FAULT:
                    if (ret[3] == "1")
                    {
                        ret[3] = "Positive";
                    }
                    else if (ret[3] == "2")
                    {
                        ret[3] = "Negative";
                    }
                    else
                    {
                        ret[3] = "N/A";
                    }
                    ret[6] = CA.Value.ToString() + " kohm";
                    break;
                // Charger cable resistance is not per string, so the string column reads N/A.
                case (byte)en_Parameter.PARA_CHARGER_CABLE:
                    ret[2] = "N/A";
                    ret[6] = CA.Value.ToString() + " uohm";
                    break;
                // Digital input alarms take their name from the configured input names for cell
                // texts "1" to "3"; other values keep the name built above. Cell and value columns
                // become "--", and the state column shows only the alarm type, staying "--" for
                // type 0.
                case (byte)en_Parameter.PARA_DIGITAL_INPUT_ALARM:
                    switch (ret[3])
                    {
                        case "1":
                            ret[1] = TORRALIN.digitalInput.Name1;
                            break;
                        case "2":
                            ret[1] = TORRALIN.digitalInput.Name2;
                            break;
                        case "3":
                            ret[1] = TORRALIN.digitalInput.Name3;
                            break;
                    }
                    ret[3] = "--";
                    ret[4] = "--";
                    if (alarmType == 1)
                        ret[4] = "Major";
                    else if (alarmType == 2)
                        ret[4] = "Minor";
                    ret[6] = "--";
                    break;
            }
            // Start time is a seconds count converted to a date-time record whose TimeString fills
            // the last column.
            CDateTime recordDate = new CDateTime();
            recordDate = TORRALIN.Seconds2Date(CA.StartTime);
            ret[7] = recordDate.TimeString;

            return ret;
        }

        /// <summary>
        /// Clears the grid and adds one row per major alarm record, decoding each through
        /// getCurrentAlarmString. Must run before PopulateMinorAlarmRecord, which appends to the
        /// rows left here. Does nothing to the grid and shows an error when the monitor link is
        /// flagged as down.
        /// </summary>
        private void PopulateRegularOrMajorAlarmRecord()
        {
            if (TORRALIN.bComOK)
            {
                byte alarmType;
                byte alarmIndex;
                int i = 0;

                // Delete all row first.
                AlarmDataGridView.Rows.Clear();
                AlarmDataGridView.AllowUserToAddRows = true;
                // When the single alarm threshold tab page is present, the form uses one threshold
                // set, so rows are built with type 0 and carry no Major prefix; otherwise they are
                // labelled Major.
                if (TabControlSubSetup.TabPages.Contains(TabPageSetupAlarmThreshold))
                {
                    for (alarmIndex = 0; alarmIndex < TORRALIN.majorAlarm.total; alarmIndex++)
                    {
                        CAlarmRecord ca = TORRALIN.majorAlarm.GetAlarmRecord(alarmIndex);
                        // Bits 12 and up of the record's Parameter word hold the parameter code,
                        // kept here in alarmType and passed as the parameter argument.
                        alarmType = (byte)((ca.Parameter >> 12) & 0xFF);
                        // Records whose code is above the digital input code are skipped without
                        // using a row number, so numbering has no gaps.
                        if (alarmType <= (byte)en_Parameter.PARA_DIGITAL_INPUT_ALARM)
                        {
                            AlarmDataGridView.Rows.Add(getCurrentAlarmString(i, 0, alarmType, ca));
                            i++;
                        }
                    }
                }
                else
                {
                    for (alarmIndex = 0; alarmIndex < TORRALIN.majorAlarm.total; alarmIndex++)
                    {
                        CAlarmRecord ca = TORRALIN.majorAlarm.GetAlarmRecord(alarmIndex);
                        alarmType = (byte)((ca.Parameter >> 12) & 0xFF);
                        if (alarmType <= (byte)en_Parameter.PARA_DIGITAL_INPUT_ALARM)
                        {
                            AlarmDataGridView.Rows.Add(getCurrentAlarmString(i, (byte)en_AlarmType.MAJOR_ALARM, alarmType, ca));
                            i++;
                        }
                    }
                }
                AlarmDataGridView.AllowUserToAddRows = false;
            }
            else
            {
                displayComErrorMessage("Alarm", "Monitor is not responding!");
            }
        }

        /// <summary>
        /// Appends minor alarm rows after the existing ones, so it is meant to follow
        /// PopulateRegularOrMajorAlarmRecord; if called alone it adds to whatever rows are already
        /// in the grid.
        /// </summary>
        private void PopulateMinorAlarmRecord()
        {
            if (TORRALIN.bComOK)
            {
                byte alarmIndex, alarmType;
                int i = 0;

                // Numbering continues from the current row count, read before AllowUserToAddRows
                // is switched on: with 5 major rows the first minor row is numbered 6.
                i = AlarmDataGridView.Rows.Count;
                AlarmDataGridView.AllowUserToAddRows = true;
                for (alarmIndex = 0; alarmIndex < TORRALIN.minorAlarm.total; alarmIndex++)
                {
                    CAlarmRecord ca = TORRALIN.minorAlarm.GetAlarmRecord(alarmIndex);
                    alarmType = (byte)((ca.Parameter >> 12) & 0xFF);
                    if (alarmType <= (byte)en_Parameter.PARA_DIGITAL_INPUT_ALARM)
                    {
                        AlarmDataGridView.Rows.Add(getCurrentAlarmString(i, (byte)en_AlarmType.MINOR_ALARM, alarmType, ca));
                        i++;
                    }
                }
                AlarmDataGridView.AllowUserToAddRows = false;
            }
            else
            {
                displayComErrorMessage("Alarm", "Monitor is not responding!");
            }

        }

        private void ButtonResetAlarm_Click(object sender, EventArgs e)
        {
            resetMonitorAlarm();
        }

        private void btnResetAlarm_Click(object sender, EventArgs e)
        {
            resetMonitorAlarm();
        }

        /// <summary>
        /// Clears the grid, zeroes the major record count, sets the alarm status tree node icon to
        /// image 1 and then sends the reset command to the monitor. The minor record count is not
        /// changed here.
        /// </summary>
        private void resetMonitorAlarm()
        {
            if (AlarmDataGridView.Rows.Count != 0)
            {
                AlarmDataGridView.Rows.Clear();
            }

            TORRALIN.majorAlarm.total = 0;
            TreeNode myNode;
            // Looks up the alarm status node by key under the first root node; a missing key would
            // make myNode null and the next line would throw.
            myNode = treeView1.Nodes[0].Nodes["NodeAlarmStatus"];
            myNode.ImageIndex = 1;
            myNode.SelectedImageIndex = 1;
            ResetAlarm();
        }
        /// <summary>
        /// The hover, leave and down handlers only swap the button image through the shared image
        /// helpers.
        /// </summary>
        private void ButtonResetAlarm_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonResetAlarm);
        }

        private void ButtonResetAlarm_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonResetAlarm);
        }

        private void ButtonResetAlarm_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(ButtonResetAlarm);
        }
        /// <summary>
        /// Sends the reset command through TORRALIN; the grid and tree updates in resetMonitorAlarm
        /// happen before this call.
        /// </summary>
        private void ResetAlarm()
        {
            TORRALIN.HardwareControl(EHardwareControlFunction.RESET_ALARM);
        }

        /// <summary>
        /// Each setup tab loads its data from the monitor when selected, matched by the tab page
        /// Name strings, so renaming a page in the designer stops its data from loading. Pages that
        /// use a wait method are disabled with the wait cursor on before the request is made.
        /// </summary>
        private void TabControlSubSetup_Selected(object sender, TabControlEventArgs e)
        {
            if (TabControlSubSetup.SelectedTab.Name == "TabPageSetupGeneral")
            {
                // Loads the hardware configuration for the general page; PopulateConfiguration2GUI
                // ends by calling donewait4LoadSetupGeneral.
                getHardwareConfiguration();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "TabPageSetupAlarmThreshold" ||
                     TabControlSubSetup.SelectedTab.Name == "tabPageSetupMajorAlarmThreshold")
            {
                // The old single threshold page and the major threshold page both read the major
                // threshold set.
                wait4LoadMajorAlarmThreshold();
                TORRALIN.GetMajorThresholds();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "tabPageSetupMinorAlarmThreshold")
            {
                wait4LoadMinorAlarmThreshold();
                TORRALIN.GetMinorThresholds();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "tabPageSetupNetwork")
            {
                TORRALIN.GetNetworkSetup();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "tabPageSiteInformation")
            {
                // Site information is requested for the configured number of strings, followed by
                // the remote password.
                TORRALIN.GetSiteInformation(TORRALIN.configuration.TotalString);
                TORRALIN.GetRemotePassword();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "tabPageSystem")
            {
                // The system page needs the major thresholds as well as the digital input
                // settings, so both are requested, each after its own wait call.
                wait4LoadMajorAlarmThreshold();
                TORRALIN.GetMajorThresholds();
                wait4LoadSetupSystem();
                TORRALIN.getDigitalInput();
            }
            else if (TabControlSubSetup.SelectedTab.Name == "tabPageCorrelation")
            {
                TORRALIN.getCorrelation();
                // Correlation is the only page here that also starts the realtime reading timer.
                RealtimeReadingTimer.Enabled = true;
            }
        }

        private void TabControlSubSetup_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPageRedraw(TabControlSubSetup, e);
        }

        /// <summary>
        /// The wait and done pairs disable or re-enable one panel and set the application-wide wait
        /// cursor; because the cursor flag is shared, any done call clears it even if another load
        /// is still waiting.
        /// </summary>
        private void wait4LoadSetupGeneral()
        {
            tableLayoutPanelSetupGeneral.Enabled = false;
            Application.UseWaitCursor = true;
        }

        private void donewait4LoadSetupGeneral()
        {
            tableLayoutPanelSetupGeneral.Enabled = true;
            Application.UseWaitCursor = false;
        }

        private void wait4LoadSetupSystem()
        {
            tableLayoutPanelSetupSystem.Enabled = false;
            Application.UseWaitCursor = true;
        }

        private void donewait4LoadSetupSystem()
        {
            tableLayoutPanelSetupSystem.Enabled = true;
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// Sends only when both readers succeed: GetConfigurationFromGUI writes its fields into
        /// TORRALIN.configuration before getAutoRTestFromUI runs, so when the auto test check fails
        /// those fields stay changed in memory although nothing is sent.
        /// </summary>
        private void buttonSendConfig_Click(object sender, EventArgs e)
        {
            if (GetConfigurationFromGUI() == true)
            {
                if (getAutoRTestFromUI())
                {
                    TORRALIN.SetHardwareConfiguration();
                    // After the configuration is sent the intercell reference setup is rebuilt,
                    // and the factory default handler does the same.
                    initIntercellReference();
                }
            }
        }

        /// <summary>
        /// These two methods only switch the Modbus map combo on or off; its state decides whether
        /// PopulateConfiguration2GUI writes the map into it.
        /// </summary>
        private void enableModbusMappingUI()
        {
            comboBoxModbusMap.Enabled = true;
        }

        private void disableModbusMappingUI()
        {
            comboBoxModbusMap.Enabled = false;

        }
        private void buttonSendConfig_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonSendConfig);
        }

        private void buttonSendConfig_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonSendConfig);
        }

        private void buttonSendConfig_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonSendConfig);
        }

        /// <summary>
        /// Requires a Yes on the warning dialog; after the reset command the configuration is
        /// reloaded so the general page shows the monitor's default values.
        /// </summary>
        private void buttonFactoryDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("By clicking the factory default button,you will delete \n\r" +
                                "all historical data and reset the following:    \n\r\n\r" +
                                "     - Install Date\n\r" +
                                "     - Resistance Test Interval\n\r" +
                                "     - System Configuration\n\r" +
                                "     - RS-485 Address\n\r" +
                                "     - RS-485 Baud Rate\n\r" +
                                "     - Alarm Thresholds\n\r" +
                                "     - Temperature Scale\n\r\n\r" +
                                "Are you sure you want to continue?\n\r",
                                "Warning",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                TORRALIN.HardwareControl(EHardwareControlFunction.SET_FACTORY_DEFAULT);
                getHardwareConfiguration();
                initIntercellReference();
            }
        }

        private void buttonFactoryDefault_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonFactoryDefault);
        }

        private void buttonFactoryDefault_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonFactoryDefault);
        }

        private void buttonFactoryDefault_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonFactoryDefault);
        }

        /// <summary>
        /// Fills the general page from TORRALIN.configuration when the link is up, otherwise shows
        /// an error; either way it ends by re-enabling the general panel and clearing the wait
        /// cursor.
        /// </summary>
        private void PopulateConfiguration2GUI()
        {
            if (TORRALIN.bComOK)
            {
                int year, month, day;

                // InstallDate packs the year offset from 2000 in bits 16-23, month in bits 8-15
                // and day in bits 0-7, so offset 21, month 6, day 9 is 0x150609. Fixed fallback
                // values replace a zero year or an out-of-range month or day.
                year = (int)((TORRALIN.configuration.InstallDate >> 16) & 0xFF);
                if (year < 1)
                {
                    year = 0x0A;
                }
                month = (int)((TORRALIN.configuration.InstallDate >> 8) & 0xFF);
                if (month < 1 || month > 12)
                {
                    month = 0x03;
                }
                day = (int)(TORRALIN.configuration.InstallDate & 0xFF);
                if (day < 1 || day > 31)
                {
                    day = 7;
                }
                InstallDatePicker.Value = new DateTime(year + 2000, month, day);
                // Sets the auto test mode, value and time controls before the interval box is
                // filled, since the statement below reads the combo that this call fills.
                populateAutoRTest();
                // In custom auto-test mode with the interval box disabled, the combo value
                // overrides the device's interval before it is shown. populateAutoRTest has just
                // filled the combo from the monitor's mode, so in day-interval mode it holds a number.
                if (this.ResistanceTestIntervalBox.Enabled == false && this.comboBoxAutoRTestValue.Text != "" && TORRALIN.configuration.autoRTestControlMode == (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_DAY_INTERVAL)
                    TORRALIN.configuration.ResistanceTestDayInterval = Convert.ToByte(comboBoxAutoRTestValue.Text);
                ResistanceTestIntervalBox.Text = TORRALIN.configuration.ResistanceTestDayInterval.ToString();

                CDateTime timeString = new CDateTime();
                timeString = TORRALIN.Seconds2Date(TORRALIN.configuration.RealtimeClock);
                LabelRealtime.Text = timeString.TimeString;

                // systemNumber is used as the combo index directly, so it must be within the
                // combo's item count or setting SelectedIndex throws.
                SystemConfigurationComBox.SelectedIndex = TORRALIN.configuration.systemNumber;
                Rs485AddressBox.Text = TORRALIN.configuration.Rs485_ModbusAddress.ToString();

                // Baud rate is stored as 1 to 5 and shown as index 0 to 4; any other stored value
                // selects index 3. GetConfigurationFromGUI writes the index plus one back.
                if (TORRALIN.configuration.Rs485Baudrate > 0 && TORRALIN.configuration.Rs485Baudrate < 6)
                {
                    ComboBoxRs485Baudrate.SelectedIndex = TORRALIN.configuration.Rs485Baudrate - 1;
                }
                else
                {
                    ComboBoxRs485Baudrate.SelectedIndex = 3;
                }
                // Which temperature controls are filled depends on the monitor model; on UXTM the
                // unit and ambient settings need firmware above 11000 and cell temperature enable
                // needs 11300 or above.
                if (CMonitor.Name == "UXTM")
                {
                    if (TORRALIN.firmwareVersion > 11000)
                    {
                        populateTemperatureUnit();
                        if (TORRALIN.firmwareVersion >= 11300)
                        {
                            populateEnableCellTemperature();
                        }
                        comboBoxAmbientTemperature.SelectedIndex = TORRALIN.configuration.ambientTemperatureConfig;
                    }
                }
                else if (CMonitor.Name == "UXIM")
                {
                    populateTemperatureUnit();
                    populateEnableCellTemperature();
                    comboBoxAmbientTemperature.SelectedIndex = TORRALIN.configuration.ambientTemperatureConfig;
                }
                else if (CMonitor.Name == "UXIM_E")
                {
                    populateTemperatureUnit();
                    populateEnableCellTemperature();
                    comboBoxAmbientTemperature.SelectedIndex = TORRALIN.configuration.ambientTemperatureConfig;
                    // Only the UXIM_E branch fills the Modbus map list and, when the model reports
                    // the capability, shows the maintenance mode auto-revert hours selector.
                    populateModbusMap(); 
                    if (Capability_MaintenanceModeAutoRevert)
                    {
                        comboBoxMaintenanceModeAutoRevertHours.SelectedIndex = TORRALIN.configuration.MaintenanceModeAutoRevertHours;
                        comboBoxMaintenanceModeAutoRevertHours.Visible = true;
                        labelMaintenanceModeAutoRevertHours.Visible = true;
                    }
                }
                checkBoxtestFixture.Checked = TORRALIN.configuration.textFixtureEnable;
                checkBoxMostNegativeCell.Checked = TORRALIN.configuration.mostNegativeCell;
                // When the map combo is enabled the stored map is applied again as its index,
                // after populateModbusMap may already have set it.
                if (comboBoxModbusMap.Enabled)
                {
                    comboBoxModbusMap.SelectedIndex = (int)TORRALIN.configuration.modbusMap;
                }
            }
            else
            {
                displayComErrorMessage("Configuration", "Monitor is not responding!");
            }
            donewait4LoadSetupGeneral();
        }

        /// <summary>
        /// Maps stored values 0 and 1 to the same combo index; any other value is rewritten to 0 in
        /// the configuration as well as shown as index 0, so the next send carries 0.
        /// </summary>
        private void populateModbusMap()
        {
            if (TORRALIN.configuration.modbusMap == 0)
            {
                comboBoxModbusMap.SelectedIndex = 0;
            }
            else if (TORRALIN.configuration.modbusMap == 1)
            {
                comboBoxModbusMap.SelectedIndex = 1;
            }
            else
            {
                TORRALIN.configuration.modbusMap = 0;
                comboBoxModbusMap.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the unit radio buttons from the configuration, then updates the threshold control
        /// limits to match the unit.
        /// </summary>
        private void populateTemperatureUnit()
        {
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                radioButtonTempF.Checked = true;
                radioButtonTempC.Checked = false;
            }
            else
            {
                radioButtonTempF.Checked = false;
                radioButtonTempC.Checked = true;
            }
            setTemperatureMaxMinValue();
        }

        /// <summary>
        /// Sets the allowed ranges of the temperature threshold controls for the current unit: 32
        /// to 145 in Fahrenheit, 0 to 63 in Celsius. Cell-to-ambient delta controls share the upper
        /// limit but get their own lower limit of 2 F or 1 C instead of the absolute minimum.
        /// </summary>
        private void setTemperatureMaxMinValue()
        {
            float maxValue, minValue;
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                maxValue = 145f;
                minValue = 32.0f;
                atMajorCell2Ambient.minValue = 2.0f;
                atMajorTRCell2Ambient.minValue = 2.0f;
                atMinorCell2Ambient.minValue = 2.0f;
                atMinorTRCell2Ambient.minValue = 2.0f;
            }
            else
            {
                maxValue = 63.0f;
                minValue = 0.0f;
                atMajorCell2Ambient.minValue = 1.0f;
                atMajorTRCell2Ambient.minValue = 1.0f;
                atMinorCell2Ambient.minValue = 1.0f;
                atMinorTRCell2Ambient.minValue = 1.0f;
            }
            atMajorTemperatureThreshold.maxValue = maxValue;
            atMajorAmbientThreshold.maxValue = maxValue;
            atMajorCell2Ambient.maxValue = maxValue;
            atMajorTRCell2Ambient.maxValue = maxValue;
            atMinorTemperatureThreshold.maxValue = maxValue;
            atMinorAmbientThreshold.maxValue = maxValue;
            atMinorCell2Ambient.maxValue = maxValue;
            atMinorTRCell2Ambient.maxValue = maxValue;
            atMajorTemperatureThreshold.minValue = minValue;
            atMajorAmbientThreshold.minValue = minValue;
            atMinorTemperatureThreshold.minValue = minValue;
            atMinorAmbientThreshold.minValue = minValue;
        }

        private void populateEnableCellTemperature()
        {
            checkBoxEnableCellTemperature.Checked = TORRALIN.configuration.cellTemperatureEnable;
        }

        /// <summary>
        /// The confirmation is skipped while the realtime node is selected in the tree;
        /// SelectedNode must not be null here.
        /// </summary>
        private void ackConfigurationSet()
        {
            if (treeView1.SelectedNode.Name != "NodeRealtime")
                displayComInformation("Configuration", "Configuration has been sent to monitor.");
        }

        /// <summary>
        /// Copies the general page controls into TORRALIN.configuration and returns false after
        /// showing a message when the RS-485 address or test interval is not a number from 0 to
        /// 255. Fields assigned before a failing conversion are already changed when it returns.
        /// </summary>
        private bool GetConfigurationFromGUI()
        {
            TORRALIN.configuration.systemNumber = (byte)SystemConfigurationComBox.SelectedIndex;

            try
            {
                // Convert.ToByte throws on non-numeric text and on values outside 0 to 255; both
                // land in the catch.
                TORRALIN.configuration.Rs485_ModbusAddress = Convert.ToByte(Rs485AddressBox.Text);
            }
            catch
            {
                MessageBox.Show("RS-485 address is out of range.", "RS-485 Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Packs the picker date in the same layout PopulateConfiguration2GUI unpacks: year
            // minus 2000, then month and day, each shifted up 8 bits in turn.
            int year, month, day;
            uint date = 0;
            year = this.InstallDatePicker.Value.Year - 2000;
            date = (uint)year;
            date <<= 8;
            month = this.InstallDatePicker.Value.Month;
            date |= (uint)month;
            date <<= 8;
            day = this.InstallDatePicker.Value.Day;
            date |= (uint)day;
            TORRALIN.configuration.InstallDate = date;

            try
            {
                TORRALIN.configuration.ResistanceTestDayInterval = Convert.ToByte(ResistanceTestIntervalBox.Text);
            }
            catch
            {
                MessageBox.Show("Resistance test interval is out of range.", "Resistance Test Interval", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The monitor clock is set from the PC's current local time each time the
            // configuration is sent, with the year stored as an offset from 2000 in one byte.
            // DateTime.Now is read separately for each field.
            CDateTime rtClock = new CDateTime();
            rtClock.Second = (byte)DateTime.Now.Second;
            rtClock.Minute = (byte)DateTime.Now.Minute;
            rtClock.Hour = (byte)DateTime.Now.Hour;
            rtClock.Day = (byte)DateTime.Now.Day;
            rtClock.Month = (byte)DateTime.Now.Month;
            rtClock.Year = (byte)(DateTime.Now.Year - 2000);
            TORRALIN.configuration.RealtimeClock = TORRALIN.Date2Seconds(rtClock);
            TORRALIN.configuration.Rs485Baudrate = (byte)(ComboBoxRs485Baudrate.SelectedIndex + 1);
            TORRALIN.configuration.bTemperatureUnitF = radioButtonTempF.Checked;
            // Limits are recomputed right after the unit is read so the threshold controls follow
            // a unit change before the next threshold send.
            setTemperatureMaxMinValue();
            TORRALIN.configuration.cellTemperatureEnable = checkBoxEnableCellTemperature.Checked;
            TORRALIN.configuration.ambientTemperatureConfig = (byte)comboBoxAmbientTemperature.SelectedIndex;
            TORRALIN.configuration.textFixtureEnable = checkBoxtestFixture.Checked;
            TORRALIN.configuration.mostNegativeCell = checkBoxMostNegativeCell.Checked;
            // Only UXIM_E fills the map list; with none selected the map as loaded is sent back.
            if (comboBoxModbusMap.SelectedIndex >= 0)
                TORRALIN.configuration.modbusMap = (byte)comboBoxModbusMap.SelectedIndex;
            // Auto-revert hours are taken from the combo index and written only when the monitor
            // reports the capability, matching the condition under which the combo is shown.
            if (Capability_MaintenanceModeAutoRevert)
                TORRALIN.configuration.MaintenanceModeAutoRevertHours = (byte)comboBoxMaintenanceModeAutoRevertHours.SelectedIndex;
            return true;
        }

        /// <summary>
        /// Reads the scheduled resistance test into the configuration. A value or a time as hh:mm
        /// missing is reported and cancels the send. While the group is disabled for the model,
        /// the loaded settings are kept.
        /// </summary>
        private bool getAutoRTestFromUI()
        {
            if (!groupBoxAutoRTestSet.Enabled)
                return true;
            if (!checkBoxEnableAutoRTest.Checked)
            {
                TORRALIN.configuration.autoRTestControlMode = (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_DISABLE;
                return true;
            }
            DateTime time;
            if (comboBoxAutoRTestValue.SelectedIndex < 0 || !DateTime.TryParse(txtAutoRTestTime.Text, out time))
            {
                MessageBox.Show("Please select the resistance test day and enter the time as hh:mm.", "Auto resistance test", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Week days are sent as 0 (Sunday) to 6, intervals and days of the month as the number shown.
            if (radioButtonAutoRTestWeekDay.Checked)
            {
                TORRALIN.configuration.autoRTestControlMode = (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_WEEK_DAY;
                TORRALIN.configuration.autoRTestValue = (byte)comboBoxAutoRTestValue.SelectedIndex;
            }
            else
            {
                if (radioButtonAutoRTestAbsoluteDay.Checked)
                    TORRALIN.configuration.autoRTestControlMode = (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_ABSOLUTE_DAY;
                else
                    TORRALIN.configuration.autoRTestControlMode = (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_DAY_INTERVAL;
                TORRALIN.configuration.autoRTestValue = (byte)(comboBoxAutoRTestValue.SelectedIndex + 1);
            }
            // Only the hour and minute of the parsed text are used; any date part
            // DateTime.TryParse accepts is ignored.
            TORRALIN.configuration.autoRTestHour = (byte)time.Hour;
            TORRALIN.configuration.autoRTestMinute = (byte)time.Minute;
            return true;
        }

        /// <summary>
        /// Inverse of getAutoRTestFromUI: week day values are passed on as the combo index, while
        /// absolute day and interval values are reduced by one. In disable mode only the check box
        /// is cleared and the radio buttons and combo keep their previous state.
        /// </summary>
        private void populateAutoRTest()
        {
            byte mode = TORRALIN.configuration.autoRTestControlMode;
            int value = TORRALIN.configuration.autoRTestValue;
            checkBoxEnableAutoRTest.Checked = (mode != (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_DISABLE);
            if (mode == (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_WEEK_DAY)
            {
                radioButtonAutoRTestWeekDay.Checked = true;
                initAutoRTestValueWeekDay(value);
            }
            else if (mode == (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_ABSOLUTE_DAY)
            {
                radioButtonAutoRTestAbsoluteDay.Checked = true;
                initAutoRTestValueAbsoluteDay(value - 1);
            }
            else if (mode == (byte)EAutoResistanceTestControlMode.CONFIG_AUTO_R_TEST_DAY_INTERVAL)
            {
                radioButtonAutoRTestDayInterval.Checked = true;
                initAutoRTestValueDayInterval(value - 1);
            }
            // Hour and minute are padded to two digits, so 7 and 5 show as "07:05", which
            // getAutoRTestFromUI can parse back.
            txtAutoRTestTime.Text = TORRALIN.configuration.autoRTestHour.ToString("00") + ":" + TORRALIN.configuration.autoRTestMinute.ToString("00");
        }

        /// <summary>
        /// Removes the graph objects from the four graphs, reads the threshold boxes into the
        /// threshold set and then sends it to the monitor.
        /// </summary>
        private void ButtonSendThreshold_Click(object sender, EventArgs e)
        {
            CellVoltageGraph.GraphPane.GraphObjList.Clear();
            TemperatureGraph.GraphPane.GraphObjList.Clear();
            InternalRGraph.GraphPane.GraphObjList.Clear();
            IntercellRGraph.GraphPane.GraphObjList.Clear();
            GetOldThresholdFromBox();
            TORRALIN.SetThresholds();
        }

        private void ButtonSendThreshold_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonSendThreshold);
        }

        private void ButtonSendThreshold_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonSendThreshold);
        }

        private void ButtonSendThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(ButtonSendThreshold);
        }

        /// <summary>
        /// Chooses the threshold layout by the same test as the alarm grid: with the single alarm
        /// threshold page present the old boxes are filled, otherwise the major threshold boxes and
        /// major alarm settings.
        /// </summary>
        private void PopulateOldOrMajorThreshold2Box()
        {
            if (TabControlSubSetup.TabPages.Contains(TabPageSetupAlarmThreshold))
            {
                PopulateOldThreshold2Box();
            }
            else
            {
                populateMajorThreshold2Box();
                populateMajorAlarmConfig();
            }
        }

        /// <summary>
        /// Rebuilds the threshold setup for the configured strings and cells even when the link is
        /// down, then fills the boxes from majorThreshold only when it is up.
        /// </summary>
        private void PopulateOldThreshold2Box()
        {
            initThresholdSetup(TORRALIN.configuration.TotalString, TORRALIN.configuration.TotalStringCell);
            if (TORRALIN.bComOK)
            {
                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    labelHighCellTemp.Text = "High Cell Temperature (F)";
                    labelLowCellTemp.Text = "Low Cell Temperature (F)";
                    labelHighAmbient.Text = "High Ambient Temperature (F)";
                    labelLowAmbient.Text = "Low Ambient Temperature (F)";
                    labelCell2Ambient.Text = "Cell to Ambient Delta (F)";
                    // Deltas are stored in 1/1024 degree C steps; Fahrenheit multiplies by 9 and
                    // divides by 5 * 1024, so 5120 shows as 9.0 F or 5.0 C.
                    Cell2AmbientBox.Text = (TORRALIN.majorThreshold.HighCell2Ambient * 9 / 5120.0f).ToString(".0");
                    textBoxTRCell2Ambient.Text = (TORRALIN.majorThreshold.highTRCell2Ambient * 9 / 5120.0f).ToString(".0");
                }
                else
                {
                    labelHighCellTemp.Text = "High Cell Temperature (C)";
                    labelLowCellTemp.Text = "Low Cell Temperature (C)";
                    labelHighAmbient.Text = "High Ambient Temperature (C)";
                    labelLowAmbient.Text = "Low Ambient Temperature (C)";
                    labelCell2Ambient.Text = "Cell to Ambient Delta (C)";
                    Cell2AmbientBox.Text = (TORRALIN.majorThreshold.HighCell2Ambient / 1024.0f).ToString(".0");
                    textBoxTRCell2Ambient.Text = (TORRALIN.majorThreshold.highTRCell2Ambient / 1024.0f).ToString(".0");
                }
                // Cell voltage thresholds are in millivolts and overall voltage thresholds in
                // hundredths of a volt, shown with three and one decimals.
                HighCellBox.Text = (TORRALIN.majorThreshold.HighCell / 1000.0f).ToString(".000");
                LowCellBox.Text = (TORRALIN.majorThreshold.LowCell / 1000.0f).ToString(".000");
                HighResistanceBox.Text = TORRALIN.majorThreshold.HighResistance.ToString();
                LowResistanceBox.Text = TORRALIN.majorThreshold.LowResistance.ToString();
                // Absolute temperatures go through a shared formatter that handles the unit
                // conversion.
                HighTemperatureBox.Text = PopulateTemperatureString(TORRALIN.majorThreshold.HighTemperature);
                LowTemperatureBox.Text = PopulateTemperatureString(TORRALIN.majorThreshold.LowTemperature);
                HighIntercellBox.Text = TORRALIN.majorThreshold.HighIntercell.ToString();
                textBoxGroundFault.Text = TORRALIN.majorThreshold.groundFault.ToString();
                HighAmbientBox.Text = PopulateTemperatureString(TORRALIN.majorThreshold.HighAmbient);
                LowAmbientBox.Text = PopulateTemperatureString(TORRALIN.majorThreshold.LowAmbient);
                HighOvBox.Text = (TORRALIN.majorThreshold.HighOv / 100.0f).ToString(".0");
                LowOvBox.Text = (TORRALIN.majorThreshold.LowOv / 100.0f).ToString(".0");
                HighStringBox.Text = TORRALIN.majorThreshold.HighString.ToString();
                HighRippleBox.Text = TORRALIN.majorThreshold.HighRipple.ToString();
                HighFloatBox.Text = TORRALIN.majorThreshold.HighFloat.ToString();
                LowFloatBox.Text = TORRALIN.majorThreshold.LowFloat.ToString();
                DischargeTriggerBox.Text = TORRALIN.majorThreshold.DischargeTrigger.ToString();
                textBoxTRFloatCurrent.Text = TORRALIN.majorThreshold.highTRFloatCurrent.ToString();
                populateIntertierSetup();
                checkBoxEnableChargerCable.Checked = TORRALIN.majorThreshold.enableChargerCableMeasurement;
                textBoxChargerCablePositive.Text = TORRALIN.majorThreshold.chargerCablePositive.ToString();
                textBoxChargerCableNegtive.Text = TORRALIN.majorThreshold.chargerCableNegtive.ToString();
            }
            else
            {
                displayComErrorMessage("Alarm thresholds", "Monitor is not responding!");
            }
        }

        /// <summary>
        /// Fills the separate positive and negative ground fault boxes from the major threshold
        /// set.
        /// </summary>
        private void PopulatePNGroundFault()
        {
            textBoxPositiveGroundFault.Text = TORRALIN.majorThreshold.positiveGroundFault.ToString();
            textBoxNegativeGroundFault.Text = TORRALIN.majorThreshold.negativeGroundFault.ToString();            
        }

        private void ackThresholdSet()
        {
            displayComInformation("Settings Applied", "Settings Applied.");
        }

        /// <summary>
        /// Normalises a number typed in the current culture to invariant form by removing the
        /// currency group separator and turning the currency decimal separator into a dot. With "."
        /// as group and "," as decimal, "1.234,5" becomes "1234.5"; the group separator is removed
        /// first so a dot decimal survives.
        /// </summary>
        private string globalString(string s)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            s = s.Replace(ci.NumberFormat.CurrencyGroupSeparator, "").Replace(ci.NumberFormat.CurrencyDecimalSeparator, ".");
            return s;
        }
    }
}

/*
 * Moves alarm thresholds and system configuration between the form's controls and the TORRALIN
 * object's alarmSetup, configuration and systemNumber, and draws per-cell temperature and level
 * bar graphs from reading arrays. The populate methods copy TORRALIN state into controls, and the
 * matching click handlers copy controls back into that state before asking TORRALIN to send it.
 * For example, getAlarmThresholdFromBox has to fill alarmSetup before TORRALIN.setAlarmThreshold
 * runs. The graph code shares the form fields Max, Min, MaxCell, MinCell and avg with the summary
 * labels. Several populate paths end by closing the splash screen that was opened for the load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace INTEGRATED
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Copies one alarm control's enable flag, latch flag and threshold into either the high
        /// half (highLow true) or the low half (highLow false) of at. deltaValue picks the delta
        /// conversion over the absolute temperature conversion. The values are written into the
        /// object the caller passes. getAlarmThresholdFromBox calls no temperature setter
        /// afterwards, so its edit takes effect only through the object that getTemperature
        /// returns.
        /// </summary>
        private void getSingleAlarmThreshold(AlarnThreshold.AlarmThreshold aa, CAlarmThreshold at, bool highLow, bool deltaValue)
        {
            if (highLow)
            {
                at.highAlarmEnable = aa.alarmEnable;
                at.highAlarmLatch = aa.alarmLatch;
                // Both callers in this code pass false, so the absolute conversion is the one in
                // use.
                if (!deltaValue)
                    at.High = getTemperatureValueFromBox(aa.alarmThreshold);
                else
                    at.High = getTemperatureDeltaValueFromBox(aa.alarmThreshold);
            }
            else
            {
                at.lowAlarmEnable = aa.alarmEnable;
                at.lowAlarmLatch = aa.alarmLatch;
                if (!deltaValue)
                    at.Low = getTemperatureValueFromBox(aa.alarmThreshold);
                else
                    at.Low = getTemperatureDeltaValueFromBox(aa.alarmThreshold);
            }
        }

        /// <summary>
        /// Reads every alarm control into TORRALIN.alarmSetup. The high cell and low cell controls
        /// share one temperature threshold, filling its high and low halves. Every other alarm uses
        /// only the low half.
        /// </summary>
        private void getAlarmThresholdFromBox()
        {
            getSingleAlarmThreshold(alarmThresholdHighCell, TORRALIN.alarmSetup.getTemperature(), true, false);
            getSingleAlarmThreshold(alarmThresholdLowCell, TORRALIN.alarmSetup.getTemperature(), false, false);

            // Level, hardware failure, sensor falling off and sensor critical each get a disabled,
            // zeroed high half and Low set to 0, with only the enable and latch flags taken from
            // the control. The same at instance is reused, and every field is reassigned before
            // each setter, so nothing from one alarm carries into the next.
            CAlarmThreshold at = new CAlarmThreshold();
            at.highAlarmEnable = false;
            at.highAlarmLatch = false;
            at.High = 0;
            at.lowAlarmEnable = alarmThresholdLevel.alarmEnable;
            at.lowAlarmLatch = alarmThresholdLevel.alarmLatch;
            at.Low = 0;
            TORRALIN.alarmSetup.setLevel(at);

            // Convert.ToUInt16 and Convert.ToByte throw on empty or non-numeric text and on values
            // out of range, such as 70000 for a count or 300 for ledCurrent. Such an exception
            // leaves this method after setLevel has run but before the three failure alarms are
            // set.
            TORRALIN.alarmSetup.topLevelCounts = Convert.ToUInt16(textBoxTopLevelCounts.Text);
            TORRALIN.alarmSetup.bottomLevelCounts = Convert.ToUInt16(textBoxBottomLevelCounts.Text);
            TORRALIN.alarmSetup.ledCurrent = Convert.ToByte(textBoxLedCurrent.Text);

            at.highAlarmEnable = false;
            at.highAlarmLatch = false;
            at.High = 0;
            // The control itself is forced on before its flags are copied, so both the screen and
            // the sent setup show this alarm enabled whatever the user chose. Only its latch flag
            // is the user's choice.
            alarmThresholdHardwareFailure.alarmEnable = true;   // Always enable this alarm
            at.lowAlarmEnable = alarmThresholdHardwareFailure.alarmEnable;
            at.lowAlarmLatch = alarmThresholdHardwareFailure.alarmLatch;
            at.Low = 0;
            TORRALIN.alarmSetup.setHardwareFailureAlarm(at);

            at.highAlarmEnable = false;
            at.highAlarmLatch = false;
            at.High = 0;
            // Same forced enable as the hardware failure alarm.
            alarmThresholdSensorFallingOff.alarmEnable = true;
            at.lowAlarmEnable = alarmThresholdSensorFallingOff.alarmEnable;
            at.lowAlarmLatch = alarmThresholdSensorFallingOff.alarmLatch;
            at.Low = 0;
            TORRALIN.alarmSetup.setSensorFallingOffAlarm(at);

            at.highAlarmEnable = false;
            at.highAlarmLatch = false;
            at.High = 0;
            // Same forced enable as the other two failure alarms.
            alarmThresholdSensorCritical.alarmEnable = true;
            at.lowAlarmEnable = alarmThresholdSensorCritical.alarmEnable;
            at.lowAlarmLatch = alarmThresholdSensorCritical.alarmLatch;
            at.Low = 0;
            TORRALIN.alarmSetup.setSensorCriticalAlarm(at);
        }

        /// <summary>
        /// Reverse of getSingleAlarmThreshold: reads the high or low half of at into the control,
        /// turning the stored value into box form with setTemperatureValue2Box or its delta
        /// variant.
        /// </summary>
        private void populateSingleAlarmThreshold(AlarnThreshold.AlarmThreshold aa, CAlarmThreshold at, bool highLow, bool deltaValue)
        {
            if (highLow)
            {
                aa.alarmEnable = at.highAlarmEnable;
                aa.alarmLatch = at.highAlarmLatch;
                if (!deltaValue)
                    aa.alarmThreshold = setTemperatureValue2Box(at.High);
                else
                    aa.alarmThreshold = setTemperatureDeltaValue2Box(at.High);
            }
            else
            {
                aa.alarmEnable = at.lowAlarmEnable;
                aa.alarmLatch = at.lowAlarmLatch;
                if (!deltaValue)
                    aa.alarmThreshold = setTemperatureValue2Box(at.Low);
                else
                    aa.alarmThreshold = setTemperatureDeltaValue2Box(at.Low);
            }
        }

        /// <summary>
        /// Fills the alarm controls from TORRALIN.alarmSetup, the inverse of
        /// getAlarmThresholdFromBox. It ends by letting the UI repaint and closing the splash
        /// screen, so it is the last step once the alarm setup has been loaded.
        /// </summary>
        private void populateAlarmThreshold()
        {
            // Only the title text follows the unit setting here. The value conversion itself
            // happens inside setTemperatureValue2Box.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                alarmThresholdHighCell.alarmTitle = "High Cell Temperature (F)";
                alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (F)";
            }
            else
            {
                alarmThresholdHighCell.alarmTitle = "High Cell Temperature (C)";
                alarmThresholdLowCell.alarmTitle = "Low Cell Temperature (C)";
            }
            populateSingleAlarmThreshold(alarmThresholdHighCell, TORRALIN.alarmSetup.getTemperature(), true, false);
            populateSingleAlarmThreshold(alarmThresholdLowCell, TORRALIN.alarmSetup.getTemperature(), false, false);

            // The level threshold is copied raw from Low, with no temperature conversion, and only
            // the low half's flags are shown.
            alarmThresholdLevel.alarmEnable = TORRALIN.alarmSetup.getLevel().lowAlarmEnable;
            alarmThresholdLevel.alarmLatch = TORRALIN.alarmSetup.getLevel().lowAlarmLatch;
            alarmThresholdLevel.alarmThreshold = TORRALIN.alarmSetup.getLevel().Low;

            textBoxTopLevelCounts.Text = TORRALIN.alarmSetup.topLevelCounts.ToString();
            textBoxBottomLevelCounts.Text = TORRALIN.alarmSetup.bottomLevelCounts.ToString();
            textBoxLedCurrent.Text = TORRALIN.alarmSetup.ledCurrent.ToString();

            // The three failure alarms are displayed enabled regardless of the stored enable flag,
            // which matches getAlarmThresholdFromBox always sending them enabled.
            alarmThresholdHardwareFailure.alarmEnable = true;
            alarmThresholdHardwareFailure.alarmLatch = TORRALIN.alarmSetup.getHardwareFailureAlarm().lowAlarmLatch;
            alarmThresholdHardwareFailure.alarmThreshold = TORRALIN.alarmSetup.getHardwareFailureAlarm().Low;

            alarmThresholdSensorFallingOff.alarmEnable = true;
            alarmThresholdSensorFallingOff.alarmLatch = TORRALIN.alarmSetup.getSensorFallingOffAlarm().lowAlarmLatch;
            alarmThresholdSensorFallingOff.alarmThreshold = TORRALIN.alarmSetup.getSensorFallingOffAlarm().Low;

            alarmThresholdSensorCritical.alarmEnable = true;
            alarmThresholdSensorCritical.alarmLatch = TORRALIN.alarmSetup.getSensorCriticalAlarm().lowAlarmLatch;
            alarmThresholdSensorCritical.alarmThreshold = TORRALIN.alarmSetup.getSensorCriticalAlarm().Low;

            // DoEvents processes pending window messages so the refreshed controls paint before
            // the splash screen is closed.
            Application.DoEvents();
            StopSplashScreen();
        }

        /// <summary>
        /// Goes through getAlarmThreshold rather than getAlarmThresholdFromBox, so values edited in
        /// the controls are not written to alarmSetup here.
        /// </summary>
        private void buttonRefreshAlarmThreshold_Click(object sender, EventArgs e)
        {
            getAlarmThreshold();
        }

        /// <summary>
        /// Returns 0x00 when the cell thresholds are acceptable and 0x01 when both cell alarms are
        /// enabled and high is below low. For example, high 20 and low 25, both enabled, gives
        /// 0x01. Equal values pass. If either alarm is disabled, any pair passes. The comparison
        /// uses the raw control values before any conversion.
        /// </summary>
        private byte isHighLowValid()
        {
            if (alarmThresholdHighCell.alarmEnable && alarmThresholdLowCell.alarmEnable)
            {
                if (alarmThresholdHighCell.alarmThreshold < alarmThresholdLowCell.alarmThreshold)
                    return (0x01);
            }
            return (0x00);
        }

        private void buttonApplyAlarmThreshold_Click(object sender, EventArgs e)
        {
            // On 0x00 the controls are read into alarmSetup first, because setAlarmThreshold sends
            // whatever alarmSetup holds at that moment.
            switch (isHighLowValid())
            {
                case 0x00:
                    getAlarmThresholdFromBox();
                    TORRALIN.setAlarmThreshold();
                    MessageBox.Show("Settings sent to hardware.");
                    break;
                case 0x01:
                    MessageBox.Show("High cell threshold should be higher than low cell threshold.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// This handler and the other Mouse* handlers in this code only swap the button's image for
        /// hover, leave and press.
        /// </summary>
        private void buttonApplyAlarmThreshold_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonApplyAlarmThreshold);
        }

        private void buttonApplyAlarmThreshold_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonApplyAlarmThreshold);
        }

        private void buttonApplyAlarmThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonApplyAlarmThreshold);
        }

        private void buttonRefreshAlarmThreshold_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonRefreshAlarmThreshold);
        }

        private void buttonRefreshAlarmThreshold_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonRefreshAlarmThreshold);
        }

        private void buttonRefreshAlarmThreshold_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonRefreshAlarmThreshold);
        }

        /// <summary>
        /// Validates the RS485 address before anything else. Byte.TryParse accepts only 0 to 255,
        /// so empty, negative or larger text shows the error and returns with configuration
        /// unchanged.
        /// </summary>
        private void buttonSendConfig_Click(object sender, EventArgs e)
        {
            byte rs485Address;
            if (!Byte.TryParse(textBoxRs485Address.Text, out rs485Address))
            {
                MessageBox.Show("RS485 address must be a number from 0 to 255.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Stamps the configuration with the PC's local time. The year is stored as an offset
            // from 2000 in a byte, so 2024 becomes 24.
            CDateTime cdt = new CDateTime();
            cdt.Second = (byte)DateTime.Now.Second;
            cdt.Minute = (byte)DateTime.Now.Minute;
            cdt.Hour = (byte)DateTime.Now.Hour;
            cdt.Day = (byte)DateTime.Now.Day;
            cdt.Month = (byte)DateTime.Now.Month;
            cdt.Year = (byte)(DateTime.Now.Year - 2000);
            TORRALIN.configuration.realTimeSeconds = TORRALIN.Date2Seconds(cdt);

            // Packs the install date as year-2000 in bits 16 to 23, month in bits 8 to 15 and day
            // in bits 0 to 7. For example, 2023-05-17 gives 0x17 << 16 | 0x05 << 8 | 0x11 =
            // 0x00170511. populateInstallDateTime unpacks the same layout.
            uint installDateTime = (uint)(InstallDatePicker.Value.Year - 2000);
            installDateTime <<= 8;
            installDateTime |= (uint)InstallDatePicker.Value.Month;
            installDateTime <<= 8;
            installDateTime |= (uint)InstallDatePicker.Value.Day;
            TORRALIN.configuration.installDateTime = installDateTime;
            // The protocol is stored as the combo box index. setAlarmEnableDisableUI and
            // isStandaloneUnit compare it with 0 and 1.
            TORRALIN.configuration.rs485Protocol = (byte)comboBoxRs485Protocol.SelectedIndex;
            TORRALIN.configuration.rs485Address = rs485Address;
            TORRALIN.configuration.bTemperatureUnitF = radioButtonTemperatureF.Checked;
            TORRALIN.configuration.levelNormalMode = radioButtonLevelNormal.Checked;
            // All configuration fields are assigned before this call so the whole set goes out
            // together. The panel state is refreshed afterwards from the value just stored.
            TORRALIN.setSystemConfiguration();
            setAlarmEnableDisableUI();
        }

        /// <summary>
        /// Both branches enable both panels, so the alarm panels end up enabled for every protocol
        /// value.
        /// </summary>
        private void setAlarmEnableDisableUI()
        {
            if (TORRALIN.configuration.rs485Protocol == 1)
            {
                tableLayoutPanelAlarmSetup.Enabled = true;
                tableLayoutPanelAlarmStatus.Enabled = true;
            }
            else
            {
                tableLayoutPanelAlarmSetup.Enabled = true;
                tableLayoutPanelAlarmStatus.Enabled = true;
            }
        }

        /// <summary>
        /// Sends only the clock: the PC's local time, in the same year-2000 form as
        /// buttonSendConfig_Click, converted to seconds by Date2Seconds.
        /// </summary>
        private void setRealtimeClock()
        {
            CDateTime cdt = new CDateTime();
            cdt.Second = (byte)DateTime.Now.Second;
            cdt.Minute = (byte)DateTime.Now.Minute;
            cdt.Hour = (byte)DateTime.Now.Hour;
            cdt.Day = (byte)DateTime.Now.Day;
            cdt.Month = (byte)DateTime.Now.Month;
            cdt.Year = (byte)(DateTime.Now.Year - 2000);
            TORRALIN.setRealtimeClock(TORRALIN.Date2Seconds(cdt));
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

        // Factory Default Settings:
        // 1. Total Cell is 0
        // 2. Temperature Unit is F
        // 3. All alarm enable is disabled

        private void buttonFactoryDefault_Click(object sender, EventArgs e)
        {
            // The reset runs only on Yes. Afterwards getSystemConfiguration is requested so the
            // configuration shown reflects the device after the reset.
            if (MessageBox.Show("By clicking the factory default button, the following items will be reset:    \n\r" +
                "\n\r     - Total cell is 0\n\r     - Temperature unit is F\n\r     - All alarm will be disabled\n\r \n\rAre you sure you want to continue?\n\r",
                "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                TORRALIN.HardwareControl(EHardwareControlFunction.SET_FACTORY_DEFAULT, 0);
                TORRALIN.getSystemConfiguration();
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
        /// Unpacks the year, month and day bytes written by buttonSendConfig_Click. Out-of-range
        /// fields are replaced field by field: year 0 becomes 10 (2010), month outside 1 to 12
        /// becomes 3, and day outside 1 to 31 becomes 7. For example, 0xFFFFFFFF yields 2255-03-07.
        /// </summary>
        private void populateInstallDateTime()
        {
            int Day, Month, Year;
            Year = (int)((TORRALIN.configuration.installDateTime >> 16) & 0xFF);
            if (Year < 1) Year = 10;
            Month = (int)((TORRALIN.configuration.installDateTime >> 8) & 0xFF);
            if (Month < 1 || Month > 12) Month = 3;
            Day = (int)(TORRALIN.configuration.installDateTime & 0xFF);
            if (Day < 1 || Day > 31) Day = 7;
            InstallDatePicker.Value = new DateTime(Year + 2000, Month, Day);
        }

        /// <summary>
        /// Does nothing when TORRALIN.bComOK is false. In that case the controls keep their old
        /// values and the splash screen is not closed here.
        /// </summary>
        private void PopulateConfiguration2GUI()
        {
            if (TORRALIN.bComOK)
            {
                CDateTime cdt = new CDateTime();
                cdt = TORRALIN.Seconds2Date(TORRALIN.configuration.realTimeSeconds);
                LabelRealtime.Text = cdt.TimeString;
                populateInstallDateTime();
                comboBoxRs485Protocol.SelectedIndex = TORRALIN.configuration.rs485Protocol;
                textBoxRs485Address.Text = TORRALIN.configuration.rs485Address.ToString();
                // Each radio pair is set both ways explicitly, so the display matches the stored
                // flag whatever state the buttons were in.
                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    radioButtonTemperatureF.Checked = true;
                    radioButtonTemperatureC.Checked = false;
                }
                else
                {
                    radioButtonTemperatureF.Checked = false;
                    radioButtonTemperatureC.Checked = true;
                }
                if (TORRALIN.configuration.levelNormalMode)
                {
                    radioButtonLevelNormal.Checked = true;
                    radioButtonLevelTest.Checked = false;
                }
                else
                {
                    radioButtonLevelNormal.Checked = false;
                    radioButtonLevelTest.Checked = true;
                }
                StopSplashScreen();
                setAlarmEnableDisableUI();
            }
        }

        /// <summary>
        /// Tells the user that the configuration reached the monitor.
        /// </summary>
        private void ackConfigurationSet()
        {
            displayComInformation("Configuration", "Configuration has been sent to monitor.");
        }

        /// <summary>
        /// True only for protocol 1. Protocol 0 and any other value give false.
        /// </summary>
        private bool isStandaloneUnit()
        {
            if (TORRALIN.configuration.rs485Protocol == 0)
                return (false);
            else if (TORRALIN.configuration.rs485Protocol == 1)
                return (true);
            return (false);
        }

        /// <summary>
        /// The chained assignments put the serial number, model number and equipment tag in both
        /// the read-only labels and the editable text boxes. The splash screen is closed on both
        /// the success and the no-communication paths.
        /// </summary>
        private void PopulateSystemNumbers()
        {
            if (TORRALIN.bComOK)
            {
                labelSerialNumber.Text = TextBoxSerialNumber.Text = TORRALIN.systemNumber.SerialNumber;
                labelModelNumber.Text = TextBoxModelNumber.Text = TORRALIN.systemNumber.ModelNumber;
                labelEquipmentTag.Text = textBoxEquipmentTag.Text = TORRALIN.systemNumber.equipmentTag;
                LabelRomVersion.Text = TORRALIN.systemNumber.romVersion;
                labelElsDriverVersion.Text = TORRALIN.systemNumber.elsDriverVersion;
                LabelPCBRevision.Text = TORRALIN.systemNumber.pcbVersion;
                labelCodeSpace.Text = TORRALIN.systemNumber.codeSpace;
                // When code space reads "ROM", the flash version and last upgrade time are shown
                // as N/A instead of being read.
                if (labelCodeSpace.Text == "ROM")
                {
                    LabelFlashVersion.Text = "N/A";
                    labelLastFirmwareUpgradeTime.Text = "N/A";
                }
                else
                {
                    LabelFlashVersion.Text = TORRALIN.systemNumber.flashVersion;
                    labelLastFirmwareUpgradeTime.Text = getLastFirmwareUpgradeTime();
                }
            }
            else
            {
                displayComErrorMessage("System number", "Monitor is not responding!");
            }
            StopSplashScreen();
        }

        /// <summary>
        /// The value 0xFFFFFFFF yields "N/A". Any other value is converted to a date string through
        /// Seconds2Date.
        /// </summary>
        private string getLastFirmwareUpgradeTime()
        {
            if (TORRALIN.systemNumber.lastFirmwareUpgradeTime != 0xFFFFFFFF)
            {
                CDateTime cdt = new CDateTime();
                cdt = TORRALIN.Seconds2Date(TORRALIN.systemNumber.lastFirmwareUpgradeTime);
                return (cdt.TimeString);
            }
            else
                return ("N/A");
        }

        /// <summary>
        /// Tells the user that the system numbers reached the monitor.
        /// </summary>
        private void ackSystemNumberSet()
        {
            displayComInformation("System number", "System number has been sent to monitor.");
        }

        private void enableStringSummary(uint totalString)
        {
        }

        /// <summary>
        /// Draws one bar per cell from y, colors each bar against the High and Low thresholds,
        /// updates the max, min and average labels, and draws the threshold lines. Any exception,
        /// such as y being shorter than totalCellSensor, is caught silently, leaving the graph as
        /// far as it got.
        /// </summary>
        private void DrawCellReadingBargraph(ZedGraph.ZedGraphControl Graph, string Title, string YTitle, double[] y, float High, float Low, byte type)
        {
            try
            {
                // The thresholds arrive in tenths and are scaled to the units of y. For example,
                // 455 becomes 45.5.
                High /= 10.0f;
                Low /= 10.0f;

                ZedGraph.GraphPane currGraph = Graph.GraphPane;
                currGraph.CurveList.Clear();

                currGraph.Title.Text = Title;
                currGraph.XAxis.Title.Text = "Cell";
                currGraph.YAxis.Title.Text = YTitle;
                uint totalCellSensor, totalString;
                uint totalCombinedCellString, i, t;
                double sum, cellValue;
                totalString = 1;
                totalCellSensor = TORRALIN.realtimeData.totalCellSensor;

                uint maxCellString = TORRALIN.realtimeData.totalCellSensor;
                // With totalString fixed at 1, maxCellString always equals totalCellSensor. When
                // totalCellSensor is 0 the arrays are empty, so no bars are drawn.
                if (totalCellSensor == 0 || totalString * maxCellString > totalCellSensor)
                    maxCellString = totalCellSensor / totalString;

                enableStringSummary(totalString);

                double cellAverage = getAlberAverageReading(totalCellSensor, y);

                // Each array has one slot per cell plus one spacer slot between strings. With a
                // single string there is no spacer.
                double[] tempBarGraph = new double[totalCellSensor + totalString - 1];
                double[] tempBarGraphColor = new double[totalCellSensor + totalString - 1];
                string[] tempBarGraphCellNumber = new string[totalCellSensor + totalString - 1];

                t = 0;
                i = 0;
                for (uint j = 0; j < (uint)totalString; j++)
                {
                    sum = 0;
                    int cntb = 0;
                    Max = 0;
                    Min = 100000;
                    for (uint d = 0; d < maxCellString; d++)
                    {
                        tempBarGraph[i] = cellValue = y[t];
                        // Readings of 0, and readings of 120 and above, are left out of the
                        // average, and 0 is never taken as Min. A reading above 120 still counts
                        // for color and Max but is drawn with zero height. Exactly 120 is left out
                        // of the average but is drawn at full height.
                        if ((cellValue != 0) && (cellValue < 120))
                        {
                            sum += cellValue;
                            ++cntb;
                        }
                        // The color code becomes the bar's Z value: 3 above High, 1 below Low, and
                        // 2 otherwise, including values equal to either threshold.
                        if (cellValue > High)
                            tempBarGraphColor[i] = 3;
                        else if (cellValue < Low)
                            tempBarGraphColor[i] = 1;
                        else
                            tempBarGraphColor[i] = 2;
                        if (cellValue > Max)
                        {
                            Max = cellValue;
                            MaxCell = d;
                        }
                        if ((cellValue < Min) && (cellValue != 0))
                        {
                            Min = cellValue;
                            MinCell = d;
                        }
                        if (cellValue > 120)
                            tempBarGraph[i] = 0;
                        tempBarGraphCellNumber[i] = (d + 1).ToString();
                        i++;
                        t++;
                    }
                    if (j + (uint)1 < totalString)
                    {
                        tempBarGraph[i] = 0;
                        tempBarGraphColor[i] = 2;
                        tempBarGraphCellNumber[i] = "";
                        i++;
                    }
                    if (cntb != 0)
                    {
                        avg = (float)(sum / cntb);
                    }
                    else
                        avg = 0;
                    // If Min is still 100000, no nonzero reading was seen, so max, min and their
                    // cells are all shown as 0. Cell indexes are shown 1-based.
                    if (Min == 100000)
                    {
                        Max = Min = 0;
                        MaxCell = MinCell = 0;
                    }
                    displayTemperatureStringSummary((byte)(MaxCell + 1), (float)Max, (byte)(MinCell + 1), (float)Min, avg);
                }

                ZedGraph.PointPairList list = new ZedGraph.PointPairList();
                totalCombinedCellString = totalCellSensor + totalString - 1;

                string[] labels = new string[totalCombinedCellString];

                for (i = 0; i < totalCombinedCellString; i++)
                {
                    // X is 0 for every point because a Text X axis places bars by their order in
                    // the list, labeled from labels. The Z value carries the color code.
                    list.Add(0, tempBarGraph[i], tempBarGraphColor[i]);
                    labels[i] = tempBarGraphCellNumber[i];
                }

                // GradientByZ over the range 1 to 4 spreads the four colors evenly, so Z 1 is
                // yellow, 2 is green and 3 is red.
                Color[] levelsColor = { Color.Yellow, Color.Green, Color.Red, Color.Blue };
                ZedGraph.Fill f = new ZedGraph.Fill(levelsColor);
                f.Type = ZedGraph.FillType.GradientByZ;
                f.RangeMin = 1;
                f.RangeMax = 4;

                ZedGraph.BarItem curve = currGraph.AddBar("", list, Color.Green);
                curve.Bar.Fill = f;

                currGraph.Chart.Fill = new ZedGraph.Fill(Color.Black, Color.FromArgb(220, 220, 255), 45.0F);
                currGraph.XAxis.Scale.TextLabels = labels;
                currGraph.XAxis.Type = ZedGraph.AxisType.Text;
                // For other titles the Y axis spans half to one and a half times the trimmed
                // average. For example, an average of 25 gives 12.5 to 37.5. When every reading is
                // 0 this collapses to 0 to 0.
                if (!Title.Contains("Cell to Ambient"))
                {
                    currGraph.YAxis.Scale.Max = cellAverage * 1.5;
                    currGraph.YAxis.Scale.Min = cellAverage * 0.5;
                }
                else
                {
                    // It is possible for a CTA reading to be zero, and when all of the
                    // CTA readings are zero the average is zero too, so the Y axis min
                    // is fixed at -0.1 to keep the threshold lines visible and distinct.
                    currGraph.YAxis.Scale.Min = -0.1;
                }
                // AxisChange recomputes the scales, so the X range used for the lines and the Y
                // range used in the visibility checks are read after it.
                Graph.AxisChange();
                // Clearing the object list stops lines from earlier draws from piling up.
                currGraph.GraphObjList.Clear();
                ZedGraph.LineObj lineHigh = new ZedGraph.LineObj(System.Drawing.Color.Red, (float)currGraph.XAxis.Scale.Min, High, (float)currGraph.XAxis.Scale.Max, High);
                ZedGraph.LineObj lineLow = new ZedGraph.LineObj(System.Drawing.Color.Yellow, (float)currGraph.XAxis.Scale.Min, Low, (float)currGraph.XAxis.Scale.Max, Low);
                // A threshold line is added only when it falls strictly inside the Y range. A high
                // line at or above Max, or a low line at or below Min, is omitted.
                if (High < currGraph.YAxis.Scale.Max)
                    currGraph.GraphObjList.Add(lineHigh);
                if (Low > currGraph.YAxis.Scale.Min)
                    currGraph.GraphObjList.Add(lineLow);
                Graph.Invalidate();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Draws one bar per cell from level readings, as a fixed state rather than a measured
        /// height. A reading of 0 becomes height 1 and green. Any nonzero reading is yellow, with
        /// height 0 if it is above 250 or exactly 2, and 0.5 otherwise. For example, {0, 7, 300}
        /// gives heights 1, 0.5 and 0. Exceptions are caught silently.
        /// </summary>
        private void DrawLevelReadingBargraph(double[] y)
        {
            try
            {
                ZedGraph.GraphPane currGraph = zedGraphControlLevel.GraphPane;
                currGraph.CurveList.Clear();

                currGraph.Title.Text = "Cell Level";

                currGraph.XAxis.Title.Text = "Level";

                uint totalCellSensor, totalString;
                uint totalCombinedCellString, i, t;

                totalString = 1;
                totalCellSensor = TORRALIN.realtimeData.totalCellSensor;

                uint maxCellString = TORRALIN.realtimeData.totalCellSensor;
                if (totalCellSensor == 0 || (totalString * maxCellString) > totalCellSensor)
                    maxCellString = totalCellSensor / totalString;

                double cellAverage = getAlberAverageReading(totalCellSensor, y);

                double[] tempBarGraph = new double[totalCellSensor + totalString - 1];
                double[] tempBarGraphColor = new double[totalCellSensor + totalString - 1];
                string[] tempBarGraphCellNumber = new string[totalCellSensor + totalString - 1];

                double tempValue;

                t = 0;
                i = 0;
                for (uint j = 0; j < totalString; j++)
                {
                    for (uint d = 0; d < maxCellString; d++)
                    {
                        // The raw value stored through i is overwritten through t in the branches
                        // below. The two indexes stay equal because there is only one string.
                        tempBarGraph[i] = tempValue = y[t];
                        if (tempValue != 0)
                        {
                            if ((tempValue > 250) || (tempValue == 2))
                            {
                                tempBarGraphColor[i] = 1;
                                tempBarGraph[t] = 0;
                            }
                            else
                            {
                                tempBarGraphColor[i] = 1;
                                tempBarGraph[t] = 0.5;
                            }
                        }
                        else
                        {
                            tempBarGraphColor[i] = 2;
                            tempBarGraph[t] = 1;
                        }

                        tempBarGraphCellNumber[i] = (d + 1).ToString();
                        i++;
                        t++;
                    }
                }

                ZedGraph.PointPairList list = new ZedGraph.PointPairList();
                totalCombinedCellString = totalCellSensor + totalString - 1;

                string[] labels = new string[totalCombinedCellString];

                for (i = 0; i < totalCombinedCellString; i++)
                {
                    list.Add(0, tempBarGraph[i], tempBarGraphColor[i]);
                    labels[i] = tempBarGraphCellNumber[i];
                }

                Color[] levelsColor = { Color.Yellow, Color.Green, Color.Red, Color.Blue };
                ZedGraph.Fill f = new ZedGraph.Fill(levelsColor);
                f.Type = ZedGraph.FillType.GradientByZ;
                f.RangeMin = 1;
                f.RangeMax = 4;

                ZedGraph.BarItem curve = currGraph.AddBar("", list, Color.Green);
                curve.Bar.Fill = f;

                currGraph.Chart.Fill = new ZedGraph.Fill(Color.Black, Color.FromArgb(220, 220, 255), 45.0F);
                currGraph.XAxis.Scale.TextLabels = labels;
                currGraph.XAxis.Type = ZedGraph.AxisType.Text;
                zedGraphControlLevel.AxisChange();
                zedGraphControlLevel.Invalidate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the string summary labels with the unit letter taken from the configuration.
        /// Values are not converted here. The ".0" format gives one decimal and drops a leading
        /// zero, so 0.5 shows as ".5" and 0 as ".0".
        /// </summary>
        private void displayTemperatureStringSummary(byte maxCell, float maxValue, byte minCell, float minValue, float avg)
        {
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                labelMax.Text = "Max (" + maxCell.ToString() + "):";
                labelMaxValue.Text = maxValue.ToString(".0") + "F";
                labelMin.Text = "Min (" + minCell.ToString() + "):";
                labelMinValue.Text = minValue.ToString(".0") + "F";
                labelAvg.Text = "Avg:";
                labelAvgValue.Text = avg.ToString(".0") + "F";
            }
            else
            {
                labelMax.Text = "Max (" + maxCell.ToString() + "):";
                labelMaxValue.Text = maxValue.ToString(".0") + "C";
                labelMin.Text = "Min (" + minCell.ToString() + "):";
                labelMinValue.Text = minValue.ToString(".0") + "C";
                labelAvg.Text = "Avg:";
                labelAvgValue.Text = avg.ToString(".0") + "C";
            }
        }

        /// <summary>
        /// A newline is added only when the box already has text, so lines are separated without a
        /// leading blank line.
        /// </summary>
        private void AppendTextBoxLine(TextBox tb, string myStr)
        {
            if (tb.Text.Length > 0)
                tb.AppendText(Environment.NewLine);
            tb.AppendText(myStr);
        }

        /// <summary>
        /// Two-pass trimmed mean over the first totalcell readings, with totalcell clamped to
        /// y.Length. It averages the nonzero readings, then averages again without readings at or
        /// above 1.25 times that first result. For example, {20, 20, 20, 60, 0} gives 30 first, a
        /// cutoff of 37.5, and then 20. With no nonzero readings the result is 0.
        /// </summary>
        private double getAlberAverageReading(uint totalcell, double[] y)
        {
            int cnt = 0;
            double sum = 0;
            double Avg = 0;

            if (totalcell > y.Length)
                totalcell = (uint)y.Length;

            for (int i = 0; i < totalcell; i++)
            {
                if (y[i] != 0)
                {
                    sum += y[i];
                    cnt++;
                }
            }
            if (cnt != 0)
            {
                Avg = sum / cnt;

                cnt = 0;
                sum = 0;
                for (int i = 0; i < totalcell; i++)
                {
                    double v = y[i];
                    if (v != 0 && v < ((Avg) * 1.25))
                    {
                        sum += v;
                        cnt++;
                    }
                }
                if (cnt != 0)
                    Avg = sum / cnt;
                else
                    Avg = 0;
            }
            else    Avg = 0;
            return (Avg);
        }

        /// <summary>
        /// Builds the seven grid columns for one alarm: the 1-based row number, the parameter name
        /// from tableAlarmParameter, the 1-based cell, the type text, the threshold, the value and
        /// the start time. An alarmID above 5 gives seven empty strings, and tableAlarmParameter is
        /// never indexed for it.
        /// </summary>
        private string[] getCurrentAlarmString(int Index, CAlarmRecord CA)
        {
            string[] cas = new string[7];
            CDateTime cdt;
            if (CA.alarmID > 5)
            {
                for (int i = 0; i < 7; i++)     cas[i] = "";
                return (cas);
            }

            cas[0] = (Index + 1).ToString();
            cas[1] = tableAlarmParameter[CA.alarmID];
            cas[2] = (CA.cellID + 1).ToString();
            switch (CA.alarmID)
            {
                // Temperature alarm. Alarm types 1 and 3 (High, Latched High) show the high
                // threshold, and other types show the low one. The stored threshold is divided by
                // 100 for display, so 2550 shows as 25.5 C. The cell reading from realtimeData is
                // shown without that division.
                case 0:
                    if (TORRALIN.configuration.bTemperatureUnitF)
                    {
                        if ((CA.alarmType == 1) || (CA.alarmType == 3))
                            cas[4] = (TORRALIN.alarmSetup.getTemperature().High / 100f * 9f / 5f + 32f + 0.05).ToString(".0") + " F";
                        else
                            cas[4] = (TORRALIN.alarmSetup.getTemperature().Low / 100f * 9f / 5f + 32f + 0.05).ToString(".0") + " F";

                        cas[5] = (TORRALIN.realtimeData.getCellTemperature(CA.cellID) * 9f / 5f + 32f + 0.05).ToString(".0") + " F";
                    }
                    else
                    {
                        if ((CA.alarmType == 1) || (CA.alarmType == 3))
                            cas[4] = (TORRALIN.alarmSetup.getTemperature().High / 100f).ToString(".0") + " C";
                        else
                            cas[4] = (TORRALIN.alarmSetup.getTemperature().Low / 100f).ToString(".0") + " C";

                        cas[5] = (TORRALIN.realtimeData.getCellTemperature(CA.cellID)).ToString(".0") + " C";
                    }
                    break;
                // The peak value is divided by 10 and shown with two decimals. The F path scales
                // by 9/5 with no 32 offset, which converts a temperature difference rather than an
                // absolute temperature. cas[4] stays null here, so that column is blank.
                case 1:
                    if (TORRALIN.configuration.bTemperatureUnitF)
                        cas[5] = (CA.peakValue / 10f * 9f / 5f).ToString(".00") + " F";
                    else
                        cas[5] = (CA.peakValue / 10f).ToString(".00") + " C";
                    break;
                case 2:
                    cas[4] = "--";
                    cas[5] = "--";
                    break;
                case 3:
                    cas[4] = "--";
                    cas[5] = "--";
                    break;
                case 4:
                    cas[4] = "--";
                    cas[5] = "--";
                    break;
                case 5:
                    cas[4] = "--";
                    cas[5] = "--";
                    break;
                default:
                    cas[4] = "--";
                    cas[5] = "--";
                    break;
            }
            // The type text is set for every ID, then replaced below for IDs 3, 4 and 5.
            switch (CA.alarmType)
            {
                case 1:
                    cas[3] = "High";
                    break;
                case 2:
                    cas[3] = "Low";
                    break;
                case 3:
                    cas[3] = "Latched High";
                    break;
                case 4:
                    cas[3] = "Latched Low";
                    break;
                default:
                    cas[3] = "--";
                    break;
            }
            // ID 3 shows no cell or type. IDs 4 and 5 show "Latched" only for type 4, and "--"
            // otherwise.
            if (CA.alarmID == 3)
            {
                cas[2] = "--";
                cas[3] = "--";
            }
            else if (CA.alarmID == 4)
            {
                if (CA.alarmType == 4)  cas[3] = "Latched";
                else cas[3] = "--";
            }
            else if (CA.alarmID == 5)
            {
                if (CA.alarmType == 4)  cas[3] = "Latched";
                else cas[3] = "--";
            }
            // The start time is turned into text through Seconds2Date, the same conversion used
            // for the realtime label.
            cdt = new CDateTime();
            cdt = TORRALIN.Seconds2Date(CA.startTime);
            cas[6] = cdt.TimeString;

            return (cas);
        }

        /// <summary>
        /// Rebuilds the grid from TORRALIN.currentAlarm, skipping records whose alarmID is 0xFF.
        /// RowCounter counts only the rows added, so the numbers run on without gaps across skipped
        /// records. Adding rows is switched off at the end, so the grid shows no blank new-row
        /// line.
        /// </summary>
        private void populateCurrentAlarm()
        {
            byte CurrentTotalAlarm;
            int RowCounter = 0;
            AlarmDataGridView.Rows.Clear();
            AlarmDataGridView.AllowUserToAddRows = true;

            for (CurrentTotalAlarm = 0; CurrentTotalAlarm < TORRALIN.currentAlarm.totalAlarm; CurrentTotalAlarm++)
            {
                CAlarmRecord CA = TORRALIN.currentAlarm.GetAlarmRecord(CurrentTotalAlarm);
                if (CA.alarmID == 0xFF) continue;

                AlarmDataGridView.Rows.Add(getCurrentAlarmString(RowCounter, CA));
                ++RowCounter;
            }
            AlarmDataGridView.AllowUserToAddRows = false;
            StopSplashScreen();
        }

        /// <summary>
        /// Opens the splash screen before the request goes out. populateCurrentAlarm is the method
        /// in this code that closes it.
        /// </summary>
        private void gettingAlarmRecord()
        {
            StartSplashScreen();
            upDateSplashStatusText("Loading alarm records from monitor");
            TORRALIN.GetCurrentAlarm();
        }

        private void ButtonGetAlarm_Click(object sender, EventArgs e)
        {
            AlarmDataGridView.Rows.Clear();
            gettingAlarmRecord();
        }

        private void ButtonGetAlarm_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(ButtonGetAlarm);
        }

        private void ButtonGetAlarm_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonGetAlarm);
        }

        private void ButtonGetAlarm_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonGetAlarm);
        }

        /// <summary>
        /// Clears the grid and sends RESET_ALARM. The grid is not refilled here and stays empty
        /// until alarms are fetched again.
        /// </summary>
        private void ButtonResetAlarm_Click(object sender, EventArgs e)
        {
            AlarmDataGridView.Rows.Clear();
            TORRALIN.HardwareControl(EHardwareControlFunction.RESET_ALARM, 0);
        }
    }
}

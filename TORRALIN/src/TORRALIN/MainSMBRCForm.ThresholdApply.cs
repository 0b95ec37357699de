/*
 * Moves alarm-threshold and digital-input settings between the form's controls and the shared
 * TORRALIN objects majorThreshold, minorThreshold, digitalInput and configuration. The
 * read-and-apply paths take values from controls, scale some of them and write them into those
 * objects before calling TORRALIN methods such as SetMinorThresholds, SetThresholds or
 * setDigitalInputConfig. populateDigitalInputConfigAndName runs the other way, from the model back
 * into the controls. Mirror handlers keep each positive/negative charger-cable and ground-fault
 * control pair in step, which matters because the major copy reads enable, latch and contact only
 * from the positive control. The wait4Load/doneWait4Load pairs lock and unlock the threshold
 * groups and their apply buttons.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Forms;

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Fills TORRALIN.majorThreshold from the major alarm controls, one alarm type at a time.
        /// For most types the numeric threshold is written only when that alarm is enabled, while
        /// the enable, latch and contact flags are always written. It does not itself call
        /// SetThresholds; the only hardware call here is SetHardwareConfiguration, made when the
        /// high-resistance "active" checkbox disagrees with the stored configuration.
        /// </summary>
        void GetMajorThresholdFromBox()
        {
            // Runs before any field is assigned, so a threshold skipped below because its alarm is
            // disabled keeps whatever clearConfigAndLatch left in it.
            TORRALIN.majorThreshold.clearConfigAndLatch();
            // The cell threshold is scaled by 1000, so a box value of 2 is stored as 2000. The low
            // cell threshold below uses the same scaling.
            if (atMajorCellThreshold.highAlarmEnable) TORRALIN.majorThreshold.HighCell = atMajorCellThreshold.highThreshold * 1000;
            TORRALIN.majorThreshold.enableHighCell = atMajorCellThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighCell = atMajorCellThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighCellContact = atMajorCellThreshold.highAlarmContact;

            if (atMajorCellThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowCell = atMajorCellThreshold.lowThreshold * 1000;
            TORRALIN.majorThreshold.enableLowCell = atMajorCellThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowCell = atMajorCellThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowCellContact = atMajorCellThreshold.lowAlarmContact;

            // Resistance thresholds are cast to uint; any fractional part is dropped by the cast.
            if (atMajorResistanceThreshold.highAlarmEnable) TORRALIN.majorThreshold.HighResistance = (uint)atMajorResistanceThreshold.highThreshold;
            TORRALIN.majorThreshold.enableHighResistance = atMajorResistanceThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighResistance = atMajorResistanceThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighResistanceContact = atMajorResistanceThreshold.highAlarmContact;
            // Acts only when the checkbox and the stored configuration differ, so
            // SetHardwareConfiguration is not called when nothing changed.
            if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance != atMajorResistanceThreshold.highActive.Checked)
            {
                // Turning the option off always goes through; it updates the configuration and
                // pushes it to the hardware.
                if (!atMajorResistanceThreshold.highActive.Checked)
                {
                    TORRALIN.configuration.majorAlarmThresholdActive_HighResistance = atMajorResistanceThreshold.highActive.Checked;
                    TORRALIN.SetHardwareConfiguration();
                }
                else
                {
                    // Turning it on requires the first entry of majorHighResistanceThresholds to
                    // be positive. When it is, the minor-side flag is cleared in the same step, so
                    // major and minor are never both marked active by this path. Otherwise a
                    // message is shown and neither the configuration nor the hardware is touched.
                    if (majorHighResistanceThresholds[0] > 0)
                    {
                        TORRALIN.configuration.majorAlarmThresholdActive_HighResistance = atMajorResistanceThreshold.highActive.Checked;
                        TORRALIN.configuration.minorAlarmThresholdActive_HighResistance = false;
                        TORRALIN.SetHardwareConfiguration();
                    }
                    else
                        MessageBox.Show("Individual Thresholds Checkbox can only be set after specifing the thresholds by clicking the button next to it.");
                }
            }
            // The low resistance threshold has no "active" checkbox; only its value and flags are
            // copied.
            if (atMajorResistanceThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowResistance = (uint)atMajorResistanceThreshold.lowThreshold;
            TORRALIN.majorThreshold.enableLowResistance = atMajorResistanceThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowResistance = atMajorResistanceThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowResistanceContact = atMajorResistanceThreshold.lowAlarmContact;

            // Temperature and ambient values pass through getTemperatureValueFromBox instead of
            // being scaled inline. The same call is used for both limits of both temperature
            // types.
            if (atMajorTemperatureThreshold.highAlarmEnable) TORRALIN.majorThreshold.HighTemperature = getTemperatureValueFromBox(atMajorTemperatureThreshold.highThreshold);
            TORRALIN.majorThreshold.enableHighTemperature = atMajorTemperatureThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighTemperature = atMajorTemperatureThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighTemperatureContact = atMajorTemperatureThreshold.highAlarmContact;

            if (atMajorTemperatureThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowTemperature = getTemperatureValueFromBox(atMajorTemperatureThreshold.lowThreshold);
            TORRALIN.majorThreshold.enableLowTemperature = atMajorTemperatureThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowTemperature = atMajorTemperatureThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowTemperatureContact = atMajorTemperatureThreshold.lowAlarmContact;

            // The high intercell value is cast to uint, like the resistance thresholds.
            if (atMajorHighIntercell.alarmEnable) TORRALIN.majorThreshold.HighIntercell = (uint)atMajorHighIntercell.alarmThreshold;
            TORRALIN.majorThreshold.enableHighIntercell = atMajorHighIntercell.alarmEnable;
            TORRALIN.majorThreshold.latchHighIntercell = atMajorHighIntercell.alarmLatch;
            TORRALIN.majorThreshold.enableHighIntercellContact = atMajorHighIntercell.alarmContact;

            // LowIntercell and groundFault are always reset to 0 on each call, whatever the
            // controls hold.
            TORRALIN.majorThreshold.LowIntercell = 0;

            TORRALIN.majorThreshold.groundFault = 0;

            if (atMajorAmbientThreshold.highAlarmEnable) TORRALIN.majorThreshold.HighAmbient = getTemperatureValueFromBox(atMajorAmbientThreshold.highThreshold);
            TORRALIN.majorThreshold.enableHighAmbient = atMajorAmbientThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighAmbient = atMajorAmbientThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighAmbientContact = atMajorAmbientThreshold.highAlarmContact;

            if (atMajorAmbientThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowAmbient = getTemperatureValueFromBox(atMajorAmbientThreshold.lowThreshold);
            TORRALIN.majorThreshold.enableLowAmbient = atMajorAmbientThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowAmbient = atMajorAmbientThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowAmbientContact = atMajorAmbientThreshold.lowAlarmContact;

            // Cell-to-ambient, TR cell-to-ambient and TR float only get their flags here. Their
            // numeric thresholds are written further down.
            TORRALIN.majorThreshold.enableCell2Ambient = atMajorCell2Ambient.alarmEnable;
            TORRALIN.majorThreshold.latchCell2Ambient = atMajorCell2Ambient.alarmLatch;
            TORRALIN.majorThreshold.enableCell2AmbientContact = atMajorCell2Ambient.alarmContact;

            TORRALIN.majorThreshold.enableTRCell2Ambient = atMajorTRCell2Ambient.alarmEnable;
            TORRALIN.majorThreshold.latchTRCell2Ambient = atMajorTRCell2Ambient.alarmLatch;
            TORRALIN.majorThreshold.enableTRCell2AmbientContact = atMajorTRCell2Ambient.alarmContact;

            TORRALIN.majorThreshold.enableTRFloat = atMajorTRFloat.alarmEnable;
            TORRALIN.majorThreshold.latchTRFloat = atMajorTRFloat.alarmLatch;
            TORRALIN.majorThreshold.enableTRFloatContact = atMajorTRFloat.alarmContact;

            // Unlike its neighbours, HighOv is written whether or not its alarm is enabled. It is
            // scaled by 100, so 54 becomes 5400; LowOv uses the same factor but only when enabled.
            TORRALIN.majorThreshold.HighOv = atMajorOvThreshold.highThreshold * 100;
            TORRALIN.majorThreshold.enableHighOv = atMajorOvThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighOv = atMajorOvThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighOvContact = atMajorOvThreshold.highAlarmContact;

            if (atMajorOvThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowOv = atMajorOvThreshold.lowThreshold * 100;
            TORRALIN.majorThreshold.enableLowOv = atMajorOvThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowOv = atMajorOvThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowOvContact = atMajorOvThreshold.lowAlarmContact;

            // String, ripple and float thresholds are copied without any scaling.
            if (atMajorHighString.alarmEnable) TORRALIN.majorThreshold.HighString = atMajorHighString.alarmThreshold;
            TORRALIN.majorThreshold.enableHighString = atMajorHighString.alarmEnable;
            TORRALIN.majorThreshold.latchHighString = atMajorHighString.alarmLatch;
            TORRALIN.majorThreshold.enableHighStringContact = atMajorHighString.alarmContact;

            if (atMajorHighRipple.alarmEnable) TORRALIN.majorThreshold.HighRipple = atMajorHighRipple.alarmThreshold;
            TORRALIN.majorThreshold.enableHighRipple = atMajorHighRipple.alarmEnable;
            TORRALIN.majorThreshold.latchHighRipple = atMajorHighRipple.alarmLatch;
            TORRALIN.majorThreshold.enableHighRippleContact = atMajorHighRipple.alarmContact;

            if (atMajorFloatThreshold.highAlarmEnable) TORRALIN.majorThreshold.HighFloat = atMajorFloatThreshold.highThreshold;
            TORRALIN.majorThreshold.enableHighFloat = atMajorFloatThreshold.highAlarmEnable;
            TORRALIN.majorThreshold.latchHighFloat = atMajorFloatThreshold.highAlarmLatch;
            TORRALIN.majorThreshold.enableHighFloatContact = atMajorFloatThreshold.highAlarmContact;

            if (atMajorFloatThreshold.lowAlarmEnable) TORRALIN.majorThreshold.LowFloat = atMajorFloatThreshold.lowThreshold;
            TORRALIN.majorThreshold.enableLowFloat = atMajorFloatThreshold.lowAlarmEnable;
            TORRALIN.majorThreshold.latchLowFloat = atMajorFloatThreshold.lowAlarmLatch;
            TORRALIN.majorThreshold.enableLowFloatContact = atMajorFloatThreshold.lowAlarmContact;
            // The cell-to-ambient threshold is always written, whatever its enable state. In
            // Fahrenheit mode the difference is converted to Celsius (×5/9) and then scaled by
            // 1024, with 0.005 added after scaling: 9 becomes 9×5×1024/9 = 5120, plus 0.005. In
            // Celsius mode 5 becomes 5×1024 = 5120 directly.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                TORRALIN.majorThreshold.HighCell2Ambient = atMajorCell2Ambient.alarmThreshold * 5 * 1024 / 9 + (float)0.005;
            }
            else
            {
                TORRALIN.majorThreshold.HighCell2Ambient = atMajorCell2Ambient.alarmThreshold * 1024;
            }
            // Invalid text makes Convert.ToSingle throw here. In that case the intertier and later
            // fields below are left unset for this call.
            TORRALIN.majorThreshold.DischargeTrigger = Convert.ToSingle(globalString(textBoxmajorDischargeTrigger.Text), System.Globalization.CultureInfo.InvariantCulture);


            // Writes the string/cell selection for all eight intertier slots. The per-slot high
            // thresholds follow through setIntertierHigh once the shared flags are set.
            for (int i = 0; i < 8; i++)
                getMajorIntertierSetupFromBox(i);
            TORRALIN.majorThreshold.enableIntertier = majorIntertierThreshold.intertierThresholdEnabled;
            TORRALIN.majorThreshold.latchIntertier = majorIntertierThreshold.intertierThresholdLatched;
            TORRALIN.majorThreshold.enableIntertierContact = majorIntertierThreshold.intertierContact;

            // Slot index n takes highThreshold(n+1) from the major intertier control.
            TORRALIN.majorThreshold.setIntertierHigh(0, majorIntertierThreshold.highThreshold1);
            TORRALIN.majorThreshold.setIntertierHigh(1, majorIntertierThreshold.highThreshold2);
            TORRALIN.majorThreshold.setIntertierHigh(2, majorIntertierThreshold.highThreshold3);
            TORRALIN.majorThreshold.setIntertierHigh(3, majorIntertierThreshold.highThreshold4);
            TORRALIN.majorThreshold.setIntertierHigh(4, majorIntertierThreshold.highThreshold5);
            TORRALIN.majorThreshold.setIntertierHigh(5, majorIntertierThreshold.highThreshold6);
            TORRALIN.majorThreshold.setIntertierHigh(6, majorIntertierThreshold.highThreshold7);
            TORRALIN.majorThreshold.setIntertierHigh(7, majorIntertierThreshold.highThreshold8);

            // Uses the same Fahrenheit/Celsius scaling as the cell-to-ambient value above, so a
            // 9-degree difference in Fahrenheit and a 5-degree difference in Celsius both give
            // 5120.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                TORRALIN.majorThreshold.highTRCell2Ambient = atMajorTRCell2Ambient.alarmThreshold * 5 * 1024 / 9 + (float)0.005;
            }
            else
            {
                TORRALIN.majorThreshold.highTRCell2Ambient = atMajorTRCell2Ambient.alarmThreshold * 1024;
            }
            TORRALIN.majorThreshold.highTRFloatCurrent = atMajorTRFloat.alarmThreshold;

            // The measurement switch comes from the shared checkbox, separately from the alarm
            // enable flag below.
            TORRALIN.majorThreshold.enableChargerCableMeasurement = checkBoxChargerCableEnable.Checked;
            // Both positive and negative charger-cable thresholds depend on the positive control's
            // enable. The mirror handlers keep the negative control's enable, latch and contact
            // equal to the positive one's.
            if (atMajorChargerCablePositive.alarmEnable)
            {
                TORRALIN.majorThreshold.chargerCablePositive = (uint)atMajorChargerCablePositive.alarmThreshold;
                TORRALIN.majorThreshold.chargerCableNegtive = (uint)atMajorChargerCableNegative.alarmThreshold;
            }
            // Enable, latch and contact for the charger cable are read only from the positive
            // control.
            TORRALIN.majorThreshold.enableChargerCable = atMajorChargerCablePositive.alarmEnable;
            TORRALIN.majorThreshold.latchChargerCable = atMajorChargerCablePositive.alarmLatch;
            TORRALIN.majorThreshold.enableChargerCableContact = atMajorChargerCablePositive.alarmContact;

            // Ground fault follows the same pattern as the charger cable: both thresholds are
            // gated on the positive control, and the flags come only from it.
            if (atMajorPositiveGroundFault.alarmEnable)
            {
                TORRALIN.majorThreshold.positiveGroundFault = (uint)atMajorPositiveGroundFault.alarmThreshold;
                TORRALIN.majorThreshold.negativeGroundFault = (uint)atMajorNegativeGroundFault.alarmThreshold;
            }
            TORRALIN.majorThreshold.enableLowPNGroundFault = atMajorPositiveGroundFault.alarmEnable;
            TORRALIN.majorThreshold.latchLowPNGroundFault = atMajorPositiveGroundFault.alarmLatch;
            TORRALIN.majorThreshold.enableLowPNGroundFaultContact = atMajorPositiveGroundFault.alarmContact;

        }

        /// <summary>
        /// Builds an SIntertier holding the string and cell chosen in the it(i+1)Enable control and
        /// stores it as major intertier slot i. High is not set here; the caller sets it afterwards
        /// with setIntertierHigh.
        /// </summary>
        void getMajorIntertierSetupFromBox(int i)
        {
            SIntertier intertier = new SIntertier();
            // Any index outside 0 to 7 matches no case, so a freshly constructed SIntertier is
            // stored for that index.
            switch (i)
            {
                case (0):
                    intertier.String = it1Enable.itString;
                    intertier.Cell = it1Enable.itCell;
                    break;
                case (1):
                    intertier.String = it2Enable.itString;
                    intertier.Cell = it2Enable.itCell;
                    break;
                case (2):
                    intertier.String = it3Enable.itString;
                    intertier.Cell = it3Enable.itCell;
                    break;
                case (3):
                    intertier.String = it4Enable.itString;
                    intertier.Cell = it4Enable.itCell;
                    break;
                case (4):
                    intertier.String = it5Enable.itString;
                    intertier.Cell = it5Enable.itCell;
                    break;
                case (5):
                    intertier.String = it6Enable.itString;
                    intertier.Cell = it6Enable.itCell;
                    break;
                case (6):
                    intertier.String = it7Enable.itString;
                    intertier.Cell = it7Enable.itCell;
                    break;
                case (7):
                    intertier.String = it8Enable.itString;
                    intertier.Cell = it8Enable.itCell;
                    break;
            }
            TORRALIN.majorThreshold.setIntertierSetup(i, intertier);
        }

        /// <summary>
        /// Enables or greys out both major charger-cable controls to match the shared charger-cable
        /// checkbox. It reads checkBoxChargerCableEnable, not a major-specific box.
        /// </summary>
        private void checkBoxMajorChargerCableEnable_CheckedChanged(object sender, EventArgs e)
        {
            atMajorChargerCablePositive.Enabled = checkBoxChargerCableEnable.Checked;
            atMajorChargerCableNegative.Enabled = checkBoxChargerCableEnable.Checked;
        }

        /// <summary>
        /// The MouseDown, MouseHover and MouseLeave handlers for each apply button only swap the
        /// button's image through the shared setButton*Image helpers.
        /// </summary>
        private void buttonMajorApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonMajorApply);
        }

        private void buttonMajorApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonMajorApply);
        }

        private void buttonMajorApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonMajorApply);
        }

        /// <summary>
        /// Validates minor thresholds against the major ones before saving. If the check fails, the
        /// user can still save by answering Yes, which also resets the threshold boxes' colour to
        /// white. Answering No skips the save entirely.
        /// </summary>
        private void buttonMinorApply_Click(object sender, EventArgs e)
        {
            bool bSaveChange = true;
            if (!goodMajorMinorAlarmThreshold())
            {
                if (MessageBox.Show("One or more minor alarm thresholds are not within major alarm threshold range\r\n\r\nDo you want to continue?",
                    "Minor Alarm Threshold Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    setAllAlarmThresholdBox2ColorWhite();
                }
                else
                    bSaveChange = false;
            }
            // GetMinorThresholdFromBox must run first so that SetMinorThresholds works on the
            // values just read from the boxes.
            if (bSaveChange)
            {
                GetMinorThresholdFromBox();
                TORRALIN.SetMinorThresholds();
            }
        }

        /// <summary>
        /// Locks the major cell and string groups and their apply button.
        /// doneWait4LoadMajorAlarmThreshold reverses exactly these three changes, and the minor
        /// pair below does the same for the minor controls.
        /// </summary>
        void wait4LoadMajorAlarmThreshold()
        {
            groupBoxMajorCellAlarm.Enabled = false;
            groupBoxMajorStringAlarm.Enabled = false;
            buttonMajorApply.Enabled = false;
        }

        void doneWait4LoadMajorAlarmThreshold()
        {
            groupBoxMajorCellAlarm.Enabled = true;
            groupBoxMajorStringAlarm.Enabled = true;
            buttonMajorApply.Enabled = true;
        }

        void wait4LoadMinorAlarmThreshold()
        {
            groupBoxMinorCellAlarm.Enabled = false;
            groupBoxMinorStringAlarm.Enabled = false;
            buttonMinorApply.Enabled = false;
        }

        void doneWait4LoadMinorAlarmThreshold()
        {
            groupBoxMinorCellAlarm.Enabled = true;
            groupBoxMinorStringAlarm.Enabled = true;
            buttonMinorApply.Enabled = true;
        }

        private void buttonMinorApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonMinorApply);
        }

        private void buttonMinorApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonMinorApply);
        }

        private void buttonMinorApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonMinorApply);
        }

        /// <summary>
        /// Applies the digital-input setup and several related major-threshold fields together. The
        /// whole apply is refused when the maintenance switch is enabled on more than one input.
        /// </summary>
        private void buttonDigitalInputApply_Click(object sender, EventArgs e)
        {
            // This condition is true when two or more inputs have maintenance enabled. For
            // example, with input 1 off and inputs 2 and 3 on, the second clause matches. With
            // only input 3 on, neither clause matches and the apply proceeds.
            if ((digitalInput1.maintenanceEnable && (digitalInput2.maintenanceEnable || digitalInput3.maintenanceEnable))
                || (digitalInput2.maintenanceEnable && digitalInput3.maintenanceEnable))
            {
                MessageBox.Show("Maintenance Switch can only be enabled on one Digital Input at a time.");
            }
            else
            {
                // Each input's name, maintenance flag, major/minor enable and latch flags are
                // copied. The normally-open flags for all three inputs are copied afterwards.
                TORRALIN.digitalInput.Name1 = digitalInput1.digitalName;
                TORRALIN.digitalInput.enableMaintenanceSwitchD1 = digitalInput1.maintenanceEnable;
                TORRALIN.digitalInput.enableMajorD1 = digitalInput1.majorEnable;
                TORRALIN.digitalInput.latchMajorD1 = digitalInput1.majorLatch;
                TORRALIN.digitalInput.enableMinorD1 = digitalInput1.minorEnable;
                TORRALIN.digitalInput.latchMinorD1 = digitalInput1.minorLatch;

                TORRALIN.digitalInput.Name2 = digitalInput2.digitalName;
                TORRALIN.digitalInput.enableMaintenanceSwitchD2 = digitalInput2.maintenanceEnable;
                TORRALIN.digitalInput.enableMajorD2 = digitalInput2.majorEnable;
                TORRALIN.digitalInput.latchMajorD2 = digitalInput2.majorLatch;
                TORRALIN.digitalInput.enableMinorD2 = digitalInput2.minorEnable;
                TORRALIN.digitalInput.latchMinorD2 = digitalInput2.minorLatch;

                TORRALIN.digitalInput.Name3 = digitalInput3.digitalName;
                TORRALIN.digitalInput.enableMaintenanceSwitchD3 = digitalInput3.maintenanceEnable;
                TORRALIN.digitalInput.enableMajorD3 = digitalInput3.majorEnable;
                TORRALIN.digitalInput.latchMajorD3 = digitalInput3.majorLatch;
                TORRALIN.digitalInput.enableMinorD3 = digitalInput3.minorEnable;
                TORRALIN.digitalInput.latchMinorD3 = digitalInput3.minorLatch;

                TORRALIN.digitalInput.openD1 = digitalInput1.normalOpen;
                TORRALIN.digitalInput.openD2 = digitalInput2.normalOpen;
                TORRALIN.digitalInput.openD3 = digitalInput3.normalOpen;

                // The configuration is sent before the names. Both calls run before
                // DischargeTrigger is parsed below.
                TORRALIN.setDigitalInputConfig();
                TORRALIN.setDigitalInputName();

                TORRALIN.majorThreshold.enableChargerCableMeasurement = checkBoxChargerCableEnable.Checked;
                TORRALIN.majorThreshold.enablePNGroundFaultMeasurement = checkBoxPNGroundFaultEnable.Checked;

                // Parsed with the invariant culture after passing through globalString. Invalid
                // text throws here, after the digital input config and names have already been sent.
                TORRALIN.majorThreshold.DischargeTrigger = Convert.ToSingle(globalString(textBoxmajorDischargeTrigger.Text), System.Globalization.CultureInfo.InvariantCulture);
                // One SIntertier value is reused for all eight slots. Its String, Cell and High
                // are overwritten before each setIntertierSetup call, so every slot gets its own
                // selection and its own major high threshold.
                SIntertier SIT = new SIntertier();
                SIT.String = it1Enable.itString;
                SIT.Cell = it1Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold1;
                TORRALIN.majorThreshold.setIntertierSetup(0, SIT);
                SIT.String = it2Enable.itString;
                SIT.Cell = it2Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold2;
                TORRALIN.majorThreshold.setIntertierSetup(1, SIT);
                SIT.String = it3Enable.itString;
                SIT.Cell = it3Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold3;
                TORRALIN.majorThreshold.setIntertierSetup(2, SIT);
                SIT.String = it4Enable.itString;
                SIT.Cell = it4Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold4;
                TORRALIN.majorThreshold.setIntertierSetup(3, SIT);
                SIT.String = it5Enable.itString;
                SIT.Cell = it5Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold5;
                TORRALIN.majorThreshold.setIntertierSetup(4, SIT);
                SIT.String = it6Enable.itString;
                SIT.Cell = it6Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold6;
                TORRALIN.majorThreshold.setIntertierSetup(5, SIT);
                SIT.String = it7Enable.itString;
                SIT.Cell = it7Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold7;
                TORRALIN.majorThreshold.setIntertierSetup(6, SIT);
                SIT.String = it8Enable.itString;
                SIT.Cell = it8Enable.itCell;
                SIT.High = majorIntertierThreshold.highThreshold8;
                TORRALIN.majorThreshold.setIntertierSetup(7, SIT);

                // Called after all eight major intertier slots and the measurement and discharge
                // fields have been written into majorThreshold.
                TORRALIN.SetThresholds();

                // Slots 0 to 3 of minorThreshold get the same string/cell selections, paired with
                // the minor high thresholds. This runs after SetThresholds has been called.
                SIT.String = it1Enable.itString;
                SIT.Cell = it1Enable.itCell;
                SIT.High = minorIntertierThreshold.highThreshold1;
                TORRALIN.minorThreshold.setIntertierSetup(0, SIT);
                SIT.String = it2Enable.itString;
                SIT.Cell = it2Enable.itCell;
                SIT.High = minorIntertierThreshold.highThreshold2;
                TORRALIN.minorThreshold.setIntertierSetup(1, SIT);
                SIT.String = it3Enable.itString;
                SIT.Cell = it3Enable.itCell;
                SIT.High = minorIntertierThreshold.highThreshold3;
                TORRALIN.minorThreshold.setIntertierSetup(2, SIT);
                SIT.String = it4Enable.itString;
                SIT.Cell = it4Enable.itCell;
                SIT.High = minorIntertierThreshold.highThreshold4;
                TORRALIN.minorThreshold.setIntertierSetup(3, SIT);
            }
        }

        /// <summary>
        /// Builds an 8-bit mask with bit i set when major intertier slot i has a String value other
        /// than 255. The same mask is then given to both the major and minor intertier controls.
        /// </summary>
        void enableDisableIntertierThresholdBasedOnSetup()
        {
            byte mask = 0;
            byte temp = 1;
            SIntertier SIT = new SIntertier();
            for (byte i = 0; i < 8; i++)
            {
                SIT = TORRALIN.majorThreshold.getIntertierSetup(i);

                // For example, if only slots 0 and 2 have a String other than 255, the mask ends
                // as binary 101, which is 5.
                if (SIT.String != 255)
                {
                    mask |= temp;
                }
                // temp walks the bits 1, 2, 4 and so on up to 128. The shift after the last slot
                // wraps the byte to 0, but the loop has already finished by then.
                temp <<= 1;
            }
            majorIntertierThreshold.setupMask = mask;
            minorIntertierThreshold.setupMask = mask;
        }

        private void buttonDigitalInputApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDigitalInputApply);
        }

        private void buttonDigitalInputApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDigitalInputApply);
        }

        private void buttonDigitalInputApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDigitalInputApply);
        }

        /// <summary>
        /// Loads the controls from TORRALIN.digitalInput and majorThreshold, reversing
        /// buttonDigitalInputApply_Click. It finishes by calling donewait4LoadSetupSystem once
        /// every control has been filled.
        /// </summary>
        private void populateDigitalInputConfigAndName()
        {
            digitalInput1.digitalName = TORRALIN.digitalInput.Name1;
            digitalInput1.majorEnable = TORRALIN.digitalInput.enableMajorD1;
            digitalInput1.majorLatch = TORRALIN.digitalInput.latchMajorD1;
            digitalInput1.minorEnable = TORRALIN.digitalInput.enableMinorD1;
            digitalInput1.minorLatch = TORRALIN.digitalInput.latchMinorD1;

            digitalInput2.digitalName = TORRALIN.digitalInput.Name2;
            digitalInput2.majorEnable = TORRALIN.digitalInput.enableMajorD2;
            digitalInput2.majorLatch = TORRALIN.digitalInput.latchMajorD2;
            digitalInput2.minorEnable = TORRALIN.digitalInput.enableMinorD2;
            digitalInput2.minorLatch = TORRALIN.digitalInput.latchMinorD2;

            digitalInput3.digitalName = TORRALIN.digitalInput.Name3;
            digitalInput3.majorEnable = TORRALIN.digitalInput.enableMajorD3;
            digitalInput3.majorLatch = TORRALIN.digitalInput.latchMajorD3;
            digitalInput3.minorEnable = TORRALIN.digitalInput.enableMinorD3;
            digitalInput3.minorLatch = TORRALIN.digitalInput.latchMinorD3;

            digitalInput1.normalOpen = TORRALIN.digitalInput.openD1;
            digitalInput2.normalOpen = TORRALIN.digitalInput.openD2;
            digitalInput3.normalOpen = TORRALIN.digitalInput.openD3;

            // Maintenance checkboxes are shown and loaded only when the capability is present.
            // Otherwise they are hidden, and their maintenanceEnable values are not loaded, so
            // they keep whatever they held before.
            if (Capability_MaintenanceModeSwitching)
            {
                digitalInput1.maintenanceVisible = true;
                digitalInput1.maintenanceEnable = TORRALIN.digitalInput.enableMaintenanceSwitchD1;
                digitalInput2.maintenanceVisible = true;
                digitalInput2.maintenanceEnable = TORRALIN.digitalInput.enableMaintenanceSwitchD2;
                digitalInput3.maintenanceVisible = true;
                digitalInput3.maintenanceEnable = TORRALIN.digitalInput.enableMaintenanceSwitchD3;
            }
            else
            {
                digitalInput1.maintenanceVisible = false;
                digitalInput2.maintenanceVisible = false;
                digitalInput3.maintenanceVisible = false;

            }


            checkBoxChargerCableEnable.Checked = TORRALIN.majorThreshold.enableChargerCableMeasurement;
            checkBoxPNGroundFaultEnable.Checked = TORRALIN.majorThreshold.enablePNGroundFaultMeasurement;

            // This is formatted with the current culture, while the apply paths parse the text
            // with the invariant culture after globalString.
            textBoxmajorDischargeTrigger.Text = TORRALIN.majorThreshold.DischargeTrigger.ToString();
            SIntertier SIT = new SIntertier();
            // Runs before the eight intertier selections are copied into it1Enable to it8Enable,
            // using the configured string and cell counts.
            initMajorMinorThresholdSetup(TORRALIN.configuration.TotalString, TORRALIN.configuration.TotalStringCell);
            SIT = TORRALIN.majorThreshold.getIntertierSetup(0);
            it1Enable.itString = SIT.String;
            it1Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(1);
            it2Enable.itString = SIT.String;
            it2Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(2);
            it3Enable.itString = SIT.String;
            it3Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(3);
            it4Enable.itString = SIT.String;
            it4Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(4);
            it5Enable.itString = SIT.String;
            it5Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(5);
            it6Enable.itString = SIT.String;
            it6Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(6);
            it7Enable.itString = SIT.String;
            it7Enable.itCell = SIT.Cell;
            SIT = TORRALIN.majorThreshold.getIntertierSetup(7);
            it8Enable.itString = SIT.String;
            it8Enable.itCell = SIT.Cell;
            donewait4LoadSetupSystem();
        }

        /// <summary>
        /// Applies the shared checkbox to the enable state of all four charger-cable alarm
        /// controls, both major and minor, positive and negative.
        /// </summary>
        private void checkBoxChargerCableEnable_CheckedChanged(object sender, EventArgs e)
        {
            atMajorChargerCablePositive.alarmEnable = checkBoxChargerCableEnable.Checked;
            atMajorChargerCableNegative.alarmEnable = checkBoxChargerCableEnable.Checked;
            atMinorChargerCablePositive.alarmEnable = checkBoxChargerCableEnable.Checked;
            atMinorChargerCableNegative.alarmEnable = checkBoxChargerCableEnable.Checked;
        }

        /// <summary>
        /// Mirror handlers: a change of enable on one side copies both enable and latch to its
        /// partner, while latch and contact changes copy only that one value. This keeps each
        /// positive/negative pair equal, so reading only the positive control gives the pair's
        /// setting.
        /// </summary>
        private void atMajorChargerCablePositive_alarmEnableChanged(object sender, EventArgs e)
        {
            atMajorChargerCableNegative.alarmEnable = atMajorChargerCablePositive.alarmEnable;
            atMajorChargerCableNegative.alarmLatch = atMajorChargerCablePositive.alarmLatch;
        }

        private void atMajorChargerCableNegative_alarmEnableChanged(object sender, EventArgs e)
        {
            atMajorChargerCablePositive.alarmEnable = atMajorChargerCableNegative.alarmEnable;
            atMajorChargerCablePositive.alarmLatch = atMajorChargerCableNegative.alarmLatch;
        }

        private void atMajorChargerCablePositive_alarmLatchChanged(object sender, EventArgs e)
        {
            atMajorChargerCableNegative.alarmLatch = atMajorChargerCablePositive.alarmLatch;
        }

        private void atMajorChargerCableNegative_alarmLatchChanged(object sender, EventArgs e)
        {
            atMajorChargerCablePositive.alarmLatch = atMajorChargerCableNegative.alarmLatch;
        }

        private void atMajorChargerCablePositive_alarmContactChanged(object sender, EventArgs e)
        {
            atMajorChargerCableNegative.alarmContact = atMajorChargerCablePositive.alarmContact;
        }

        private void atMajorChargerCableNegative_alarmContactChanged(object sender, EventArgs e)
        {
            atMajorChargerCablePositive.alarmContact = atMajorChargerCableNegative.alarmContact;
        }

        /// <summary>
        /// The major ground-fault pair is mirrored the same way as the charger-cable pair.
        /// </summary>
        private void atMajorPositiveGroundFault_alarmEnableChanged(object sender, EventArgs e)
        {
            atMajorNegativeGroundFault.alarmEnable = atMajorPositiveGroundFault.alarmEnable;
            atMajorNegativeGroundFault.alarmLatch = atMajorPositiveGroundFault.alarmLatch;
        }

        private void atMajorNegativeGroundFault_alarmEnableChanged(object sender, EventArgs e)
        {
            atMajorPositiveGroundFault.alarmEnable = atMajorNegativeGroundFault.alarmEnable;
            atMajorPositiveGroundFault.alarmLatch = atMajorNegativeGroundFault.alarmLatch;
        }

        private void atMajorPositiveGroundFault_alarmLatchChanged(object sender, EventArgs e)
        {
            atMajorNegativeGroundFault.alarmLatch = atMajorPositiveGroundFault.alarmLatch;
        }

        private void atMajorNegativeGroundFault_alarmLatchChanged(object sender, EventArgs e)
        {
            atMajorPositiveGroundFault.alarmLatch = atMajorNegativeGroundFault.alarmLatch;
        }

        private void atMajorPositiveGroundFault_alarmContactChanged(object sender, EventArgs e)
        {
            atMajorNegativeGroundFault.alarmContact = atMajorPositiveGroundFault.alarmContact;
        }

        private void atMajorNegativeGroundFault_alarmContactChanged(object sender, EventArgs e)
        {
            atMajorPositiveGroundFault.alarmContact = atMajorNegativeGroundFault.alarmContact;
        }

        /// <summary>
        /// The minor charger-cable pair mirrors enable and latch in both directions, using the same
        /// rule as the major handlers.
        /// </summary>
        private void atMinorChargerCablePositive_alarmEnableChanged(object sender, EventArgs e)
        {
            atMinorChargerCableNegative.alarmEnable = atMinorChargerCablePositive.alarmEnable;
            atMinorChargerCableNegative.alarmLatch = atMinorChargerCablePositive.alarmLatch;
        }

        private void atMinorChargerCablePositive_alarmLatchChanged(object sender, EventArgs e)
        {
            atMinorChargerCableNegative.alarmLatch = atMinorChargerCablePositive.alarmLatch;
        }

        private void atMinorChargerCableNegative_alarmEnableChanged(object sender, EventArgs e)
        {
            atMinorChargerCablePositive.alarmEnable = atMinorChargerCableNegative.alarmEnable;
            atMinorChargerCablePositive.alarmLatch = atMinorChargerCableNegative.alarmLatch;
        }

        private void atMinorChargerCableNegative_alarmLatchChanged(object sender, EventArgs e)
        {
            atMinorChargerCablePositive.alarmLatch = atMinorChargerCableNegative.alarmLatch;
        }

        /// <summary>
        /// For the minor ground-fault pair, only positive-to-negative copying is handled, for
        /// enable (which also copies latch) and for latch.
        /// </summary>
        private void atMinorPositiveGroundFault_alarmEnableChanged(object sender, EventArgs e)
        {
            atMinorNegativeGroundFault.alarmEnable = atMinorPositiveGroundFault.alarmEnable;
            atMinorNegativeGroundFault.alarmLatch = atMinorPositiveGroundFault.alarmLatch;
        }

        private void atMinorPositiveGroundFault_alarmLatchChanged(object sender, EventArgs e)
        {
            atMinorNegativeGroundFault.alarmLatch = atMinorPositiveGroundFault.alarmLatch;
        }
    }
}

/*
 * Copies the minor alarm settings from the form's threshold controls into TORRALIN.minorThreshold,
 * converting units as it goes. It also checks that major and minor thresholds are ordered
 * correctly and handles the major Apply button. The checkers compare each major control with its
 * minor partner and set alarmRed on the pairs that conflict. The Apply handler uses the total
 * count of conflicts to decide whether to ask the user before going on. Shared state is the at*
 * controls' alarmRed flags, TORRALIN.minorThreshold and TORRALIN.configuration. In
 * GetMinorThresholdFromBox, clearConfigAndLatch runs first, and the eight intertier setups are
 * stored before the intertier highs.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ZedGraph;
using FTD2XX_NET;
using Excel = ExcelLibrary.SpreadSheet;
using ExcelLibrary.SpreadSheet;
using System.Management;


// This is the code for a windows application that allows user to interact with TORRALIN.  

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        #region Minor threshold

        /// <summary>
        /// get minor threshold setting from box
        /// interface with T-BAM
        /// </summary>
        private void GetMinorThresholdFromBox()
	    {
            
            // Keep this call ahead of every assignment below; any field it resets is then filled
            // again from the boxes in this same pass.
            TORRALIN.minorThreshold.clearConfigAndLatch();
            // The box value is multiplied by 1000, so a box value of 2.25 is stored as 2250.
            TORRALIN.minorThreshold.HighCell = atMinorCellThreshold.highThreshold * 1000;  // in mv
            TORRALIN.minorThreshold.enableHighCell = atMinorCellThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighCell = atMinorCellThreshold.highAlarmLatch;

            TORRALIN.minorThreshold.LowCell = atMinorCellThreshold.lowThreshold * 1000; // in mv 
            TORRALIN.minorThreshold.enableLowCell = atMinorCellThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowCell = atMinorCellThreshold.lowAlarmLatch;

            // The uint cast drops any fractional part of the box value, so 150.7 would be stored
            // as 150.
            TORRALIN.minorThreshold.HighResistance = (uint)atMinorResistanceThreshold.highThreshold; // uOhm
            TORRALIN.minorThreshold.enableHighResistance = atMinorResistanceThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighResistance = atMinorResistanceThreshold.highAlarmLatch;

            // check "high Individual threshold" alarms
            if (TORRALIN.configuration.minorAlarmThresholdActive_HighResistance != atMinorResistanceThreshold.highActive.Checked)
            {
                // Acts only when the checkbox state differs from the stored configuration, so
                // pressing apply again with no change does not call SetHardwareConfiguration.
                if (atMinorResistanceThreshold.highActive.Checked == false) // user uncheck
                {
                    // Unchecking is always accepted and pushed to the hardware configuration at
                    // once.
                    TORRALIN.configuration.minorAlarmThresholdActive_HighResistance = atMinorResistanceThreshold.highActive.Checked;
                    TORRALIN.SetHardwareConfiguration();
                }
                else
                {             // user check
                    // Checking is accepted only when the first per-cell minor high-resistance
                    // value is above zero, which shows the individual thresholds have been
                    // entered. Turning the minor mode on also clears the major individual flag, so
                    // both are never stored as active by this path.
                    if (minorHighResistanceThresholds[0] > 0)
                    {
                        TORRALIN.configuration.minorAlarmThresholdActive_HighResistance = atMinorResistanceThreshold.highActive.Checked;
                        TORRALIN.configuration.majorAlarmThresholdActive_HighResistance = false;
                        TORRALIN.SetHardwareConfiguration();
                    }
                    else
                        MessageBox.Show("Individual Thresholds Checkbox can only be set after specifing the thresholds by clicking the button next to it.");
                }
                
            }
           
            // The same truncating uint cast as the high value, so 20.9 is stored as 20.
            TORRALIN.minorThreshold.LowResistance = (uint)atMinorResistanceThreshold.lowThreshold; // uOhm
            TORRALIN.minorThreshold.enableLowResistance = atMinorResistanceThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowResistance = atMinorResistanceThreshold.lowAlarmLatch;

            // Temperatures go through getTemperatureValueFromBox rather than a fixed multiplier,
            // unlike the cell voltage and Ov values.
            TORRALIN.minorThreshold.HighTemperature = getTemperatureValueFromBox(atMinorTemperatureThreshold.highThreshold);
            TORRALIN.minorThreshold.enableHighTemperature = atMinorTemperatureThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighTemperature = atMinorTemperatureThreshold.highAlarmLatch;

            TORRALIN.minorThreshold.LowTemperature = getTemperatureValueFromBox(atMinorTemperatureThreshold.lowThreshold);
            TORRALIN.minorThreshold.enableLowTemperature = atMinorTemperatureThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowTemperature = atMinorTemperatureThreshold.lowAlarmLatch;

            TORRALIN.minorThreshold.HighIntercell = (uint)atMinorHighIntercell.alarmThreshold; // uOhm
            TORRALIN.minorThreshold.enableHighIntercell = atMinorHighIntercell.alarmEnable;
            TORRALIN.minorThreshold.latchHighIntercell = atMinorHighIntercell.alarmLatch;
            // No low-intercell control is read, so this field is always written as zero.
            TORRALIN.minorThreshold.LowIntercell = 0;


            // The single groundFault field is zeroed; the positive and negative ground-fault
            // values are filled separately further down.
            TORRALIN.minorThreshold.groundFault = 0;

            TORRALIN.minorThreshold.HighAmbient = getTemperatureValueFromBox(atMinorAmbientThreshold.highThreshold);
            TORRALIN.minorThreshold.enableHighAmbient = atMinorAmbientThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighAmbient = atMinorAmbientThreshold.highAlarmLatch;
            TORRALIN.minorThreshold.LowAmbient = getTemperatureValueFromBox(atMinorAmbientThreshold.lowThreshold);  // change in firmware to temperature centi Celsius
            TORRALIN.minorThreshold.enableLowAmbient = atMinorAmbientThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowAmbient = atMinorAmbientThreshold.lowAlarmLatch;
            

            // Only enable and latch flags are taken here for the cell-to-ambient, TR
            // cell-to-ambient and TR float alarms; their thresholds are set later, after unit
            // conversion.
            TORRALIN.minorThreshold.enableCell2Ambient = atMinorCell2Ambient.alarmEnable;
            TORRALIN.minorThreshold.latchCell2Ambient = atMinorCell2Ambient.alarmLatch;
            TORRALIN.minorThreshold.enableTRCell2Ambient = atMinorTRCell2Ambient.alarmEnable;
            TORRALIN.minorThreshold.latchTRCell2Ambient = atMinorTRCell2Ambient.alarmLatch;
            TORRALIN.minorThreshold.enableTRFloat = atMinorTRFloat.alarmEnable;
            TORRALIN.minorThreshold.latchTRFloat = atMinorTRFloat.alarmLatch;
            
            // Ov values are scaled by 100, so a box value of 2.5 is stored as 250.
            TORRALIN.minorThreshold.HighOv = atMinorOvThreshold.highThreshold * 100; 
            TORRALIN.minorThreshold.enableHighOv = atMinorOvThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighOv = atMinorOvThreshold.highAlarmLatch;
            TORRALIN.minorThreshold.LowOv = atMinorOvThreshold.lowThreshold * 100;
            TORRALIN.minorThreshold.enableLowOv = atMinorOvThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowOv = atMinorOvThreshold.lowAlarmLatch;

            
            // String, ripple and float thresholds are copied unscaled.
            TORRALIN.minorThreshold.HighString = atMinorHighString.alarmThreshold;
            TORRALIN.minorThreshold.enableHighString = atMinorHighString.alarmEnable;
            TORRALIN.minorThreshold.latchHighString = atMinorHighString.alarmLatch;

            TORRALIN.minorThreshold.HighRipple = atMinorHighRipple.alarmThreshold;
            TORRALIN.minorThreshold.enableHighRipple = atMinorHighRipple.alarmEnable;
            TORRALIN.minorThreshold.latchHighRipple = atMinorHighRipple.alarmLatch;


            TORRALIN.minorThreshold.HighFloat = atMinorFloatThreshold.highThreshold;
            TORRALIN.minorThreshold.enableHighFloat = atMinorFloatThreshold.highAlarmEnable;
            TORRALIN.minorThreshold.latchHighFloat = atMinorFloatThreshold.highAlarmLatch;
            TORRALIN.minorThreshold.LowFloat = atMinorFloatThreshold.lowThreshold;
            TORRALIN.minorThreshold.enableLowFloat = atMinorFloatThreshold.lowAlarmEnable;
            TORRALIN.minorThreshold.latchLowFloat = atMinorFloatThreshold.lowAlarmLatch;

            // high cell to ambient  0.25 deg C
        if (TORRALIN.configuration.bTemperatureUnitF == true)
        {
            // The box holds a difference in °F. It is multiplied by 5/9 to give a °C difference,
            // then by 1024 for Q10, then 0.005 is added. No 32° offset applies to a difference.
            // For example, 9 °F gives 9×5×1024/9 + 0.005 = 5120.005, which is 5 °C in Q10.
            TORRALIN.minorThreshold.HighCell2Ambient = atMinorCell2Ambient.alarmThreshold * 5.0f * 1024.0f / 9.0f + 0.005f;
        }
        else
        {
            // A Celsius difference goes straight to Q10, so 5 °C becomes 5120.
            TORRALIN.minorThreshold.HighCell2Ambient = atMinorCell2Ambient.alarmThreshold * 1024.0f;  // convert to Q10
        }

            // intertier thresholds
            for (int it=0; it<8; it++)
                getMinorIntertierSetupFromBox(it);
            
            // The loop above has already stored the string/cell setup for slots 0–7. Intertier
            // alarms then share one enable and one latch, and slot n gets highThreshold(n+1).
            TORRALIN.minorThreshold.enableIntertier= minorIntertierThreshold.intertierThresholdEnabled;
            TORRALIN.minorThreshold.latchIntertier= minorIntertierThreshold.intertierThresholdLatched;
            TORRALIN.minorThreshold.setIntertierHigh(0, minorIntertierThreshold.highThreshold1);
            TORRALIN.minorThreshold.setIntertierHigh(1, minorIntertierThreshold.highThreshold2);
            TORRALIN.minorThreshold.setIntertierHigh(2, minorIntertierThreshold.highThreshold3);
            TORRALIN.minorThreshold.setIntertierHigh(3, minorIntertierThreshold.highThreshold4);

            TORRALIN.minorThreshold.setIntertierHigh(4, minorIntertierThreshold.highThreshold5);
            TORRALIN.minorThreshold.setIntertierHigh(5, minorIntertierThreshold.highThreshold6);
            TORRALIN.minorThreshold.setIntertierHigh(6, minorIntertierThreshold.highThreshold7);
            TORRALIN.minorThreshold.setIntertierHigh(7, minorIntertierThreshold.highThreshold8);

            // high TR cell to ambient temperature  0.25 deg C
            if (TORRALIN.configuration.bTemperatureUnitF == true)
                TORRALIN.minorThreshold.highTRCell2Ambient = atMinorTRCell2Ambient.alarmThreshold * 5.0f * 1024.0f / 9.0f + 0.005f;
            else
                TORRALIN.minorThreshold.highTRCell2Ambient = atMinorTRCell2Ambient.alarmThreshold * 1024.0f;  // convert to Q10

            // high TR float currnet
            TORRALIN.minorThreshold.highTRFloatCurrent = atMinorTRFloat.alarmThreshold;
            


            // charger cable
            
            TORRALIN.minorThreshold.chargerCablePositive =(uint) atMinorChargerCablePositive.alarmThreshold;
            // The negative charger-cable threshold is truncated to uint the same way as the
            // positive one.
            TORRALIN.minorThreshold.chargerCableNegtive = (uint)atMinorChargerCableNegative.alarmThreshold;

            // Enable and latch for the charger cable come only from the positive control; the
            // negative control's flags are not read.
            TORRALIN.minorThreshold.enableChargerCable = atMinorChargerCablePositive.alarmEnable;
            TORRALIN.minorThreshold.latchChargerCable = atMinorChargerCablePositive.alarmLatch;


            // Both ground-fault thresholds are truncated to uint. As with the charger cable,
            // enable and latch come from the positive control alone.
            TORRALIN.minorThreshold.positiveGroundFault = (uint)atMinorPositiveGroundFault.alarmThreshold;
            TORRALIN.minorThreshold.negativeGroundFault = (uint)atMinorNegativeGroundFault.alarmThreshold;
            TORRALIN.minorThreshold.enableLowPNGroundFault =  atMinorPositiveGroundFault.alarmEnable;
            TORRALIN.minorThreshold.latchLowPNGroundFault = atMinorPositiveGroundFault.alarmLatch;

            
    }
        
       
        /// <summary>
        /// Maps slot index 0–7 to the controls it1Enable to it8Enable and stores that slot's string
        /// and cell. An index outside 0–7 matches no case, so a new SIntertier with no String or
        /// Cell assigned is passed to setIntertierSetup.
        /// </summary>
        private void getMinorIntertierSetupFromBox(int i)
        {
            SIntertier intertierSetup;

            intertierSetup = new SIntertier();

            switch (i)
            {
                case 0:
                    intertierSetup.String = it1Enable.itString;
                    intertierSetup.Cell = it1Enable.itCell;
                    break;
                case 1:
                    intertierSetup.String = it2Enable.itString;
                    intertierSetup.Cell = it2Enable.itCell;
                    break;
                case 2:
                    intertierSetup.String = it3Enable.itString;
                    intertierSetup.Cell = it3Enable.itCell;
                    break;
                case 3:
                    intertierSetup.String = it4Enable.itString;
                    intertierSetup.Cell = it4Enable.itCell;
                    break;
                case 4:
                    intertierSetup.String = it5Enable.itString;
                    intertierSetup.Cell = it5Enable.itCell;
                    break;
                case 5:
                    intertierSetup.String = it6Enable.itString;
                    intertierSetup.Cell = it6Enable.itCell;
                    break;
                case 6:
                    intertierSetup.String = it7Enable.itString;
                    intertierSetup.Cell = it7Enable.itCell;
                    break;
                case 7:
                    intertierSetup.String = it8Enable.itString;
                    intertierSetup.Cell = it8Enable.itCell;
                    break;

            }
            TORRALIN.minorThreshold.setIntertierSetup(i, intertierSetup);
        }

        #endregion
        #region Alarm threshold check

        /// <summary>
        /// Clears the red mark on every major and minor control that goodMajorMinorAlarmThreshold
        /// checks. The Apply handler uses it when the user chooses to keep thresholds that failed
        /// the check.
        /// </summary>
        private void setAllAlarmThresholdBox2ColorWhite()
        {
            atMajorAmbientThreshold.highAlarmRed = false;
            atMajorAmbientThreshold.lowAlarmRed = false;

            atMajorOvThreshold.highAlarmRed = false;
            atMajorOvThreshold.lowAlarmRed = false;

            atMajorHighString.alarmRed = false;
            
            atMajorHighRipple.alarmRed = false;

            atMajorFloatThreshold.highAlarmRed = false;
            atMajorFloatThreshold.lowAlarmRed = false;

            atMajorCell2Ambient.alarmRed = false;
            atMajorChargerCablePositive.alarmRed = false;
            atMajorChargerCableNegative.alarmRed = false;
            atMajorPositiveGroundFault.alarmRed = false;
            atMajorNegativeGroundFault.alarmRed = false;
            atMajorTRCell2Ambient.alarmRed = false;
            atMajorTRFloat.alarmRed = false;
            atMajorCellThreshold.highAlarmRed = false;
            atMajorCellThreshold.lowAlarmRed = false;
            atMajorResistanceThreshold.highAlarmRed = false;
            atMajorResistanceThreshold.lowAlarmRed = false;
            atMajorTemperatureThreshold.highAlarmRed = false;
            atMajorTemperatureThreshold.lowAlarmRed = false;
            atMajorHighIntercell.alarmRed = false;

            atMinorAmbientThreshold.highAlarmRed = false;
            atMinorAmbientThreshold.lowAlarmRed = false;

            atMinorOvThreshold.highAlarmRed = false;
            atMinorOvThreshold.lowAlarmRed = false;

            atMinorHighString.alarmRed = false;
            atMinorHighRipple.alarmRed = false;


            atMinorFloatThreshold.highAlarmRed = false;
            atMinorFloatThreshold.lowAlarmRed = false;

            atMinorCell2Ambient.alarmRed = false;
            atMinorChargerCablePositive.alarmRed = false;
            atMinorChargerCableNegative.alarmRed = false;
            atMinorPositiveGroundFault.alarmRed = false;
            atMinorNegativeGroundFault.alarmRed = false;
            atMinorTRCell2Ambient.alarmRed = false;
            atMinorTRFloat.alarmRed = false;
            atMinorCellThreshold.highAlarmRed = false;
            atMinorCellThreshold.lowAlarmRed = false;
            atMinorResistanceThreshold.highAlarmRed = false;
            atMinorResistanceThreshold.lowAlarmRed = false;
            atMinorTemperatureThreshold.highAlarmRed = false;
            atMinorTemperatureThreshold.lowAlarmRed = false;

            atMinorHighIntercell.alarmRed = false;

            
        }

        /// <summary>
        /// Checks the order Major.high ≥ Minor.high ≥ Minor.low ≥ Major.low, but only among
        /// thresholds that are both enabled and on visible controls. The four candidates form a bit
        /// mask: 1 is major high, 2 is minor high, 4 is minor low and 8 is major low. Each case
        /// compares only neighbours in that chain that are present. Returns 0 or 1, never more.
        /// </summary>
        private byte verifyHighLowAlarmThreshold( highLowAlarmThreshold.highLowAlarmThreshold Major, highLowAlarmThreshold.highLowAlarmThreshold Minor)
        {
            byte Enable = 0;
            byte howMany = 0;

            if (Major.highAlarmEnable && Major.Visible)
            {
                Enable |= 1;
            }
            if (Minor.highAlarmEnable && Minor.Visible)
            {

                Enable |= 2;
            }
            if (Minor.lowAlarmEnable && Minor.Visible)
            {

                Enable |= 4;
            }
            if (Major.lowAlarmEnable && Major.Visible)
            {

                Enable |= 8;
            }

            
            // With zero or one threshold active (0, 1, 2, 4, 8) there is nothing to compare. In
            // the other cases, only the flags of the active thresholds are set or cleared; the
            // others keep their current alarmRed. For example, mask 11 with major high 60, minor
            // high 50 and major low 10 passes. Raising minor high to 70 marks all three red and
            // returns 1.
            switch (Enable)
            {
                case 0:
			        break;
		        case 1:
			        break;
		        case 2:
			        break;
                case 3:
			        // Uses >=, so equal major and minor high values pass.
			        if (Major.highThreshold >= Minor.highThreshold)
			        {
				        Major.highAlarmRed = false;
				        Minor.highAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Minor.highAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 4:
			        break;
		        case 5:
			        // Mask 5 has no minor high, so major high is compared straight with minor low.
			        if (Major.highThreshold >= Minor.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 6:
			        // Mask 6 checks only that the minor band is not inverted; major thresholds are
			        // not involved.
			        if (Minor.highThreshold >= Minor.lowThreshold)
			        {
				        Minor.highAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Minor.highAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 7:
			        // Any single broken link marks all three active thresholds red, not just the
			        // offending pair.
			        if (Major.highThreshold >= Minor.highThreshold && Minor.highThreshold >= Minor.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Minor.highAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Minor.highAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 8:
			        break;
		        case 9:
			        // Mask 9 checks only that the major band is not inverted.
			        if(Major.highThreshold >= Major.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Major.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Major.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 10:
			        // Mask 10 compares minor high with major low, because minor low is not active.
			        if(Minor.highThreshold >= Major.lowThreshold)
			        {
				        Major.lowAlarmRed = false;
				        Minor.highAlarmRed = false;
			        }
			        else
			        {
				        Major.lowAlarmRed = true;
				        Minor.highAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 11:
			        if(Major.highThreshold >= Minor.highThreshold && Minor.highThreshold >= Major.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Major.lowAlarmRed = false;
				        Minor.highAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Major.lowAlarmRed = true;
				        Minor.highAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 12:
			        // Mask 12 checks that minor low is not below major low.
			        if(Minor.lowThreshold >= Major.lowThreshold)
			        {
				        Major.lowAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.lowAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 13:
			        if(Major.highThreshold >= Minor.lowThreshold && Minor.lowThreshold >= Major.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Major.lowAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Major.lowAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 14:
			        if(Minor.highThreshold >= Minor.lowThreshold && Minor.lowThreshold >= Major.lowThreshold)
			        {
				        Major.lowAlarmRed = false;
				        Minor.highAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.lowAlarmRed = true;
				        Minor.highAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
		        case 15:
			        // All four active: the full chain must hold. If it breaks at any point, all
			        // four are marked red, and the conflict still counts as one.
			        if(Major.highThreshold >= Minor.highThreshold && Minor.highThreshold >= Minor.lowThreshold && Minor.lowThreshold >= Major.lowThreshold)
			        {
				        Major.highAlarmRed = false;
				        Major.lowAlarmRed = false;
				        Minor.highAlarmRed = false;
				        Minor.lowAlarmRed = false;
			        }
			        else
			        {
				        Major.highAlarmRed = true;
				        Major.lowAlarmRed = true;
				        Minor.highAlarmRed = true;
				        Minor.lowAlarmRed = true;
                        howMany++;
			        }
			        break;
            }

            return howMany;
        }

        /// <summary>
        /// Single-value alarms pass only when both are active and the major threshold is strictly
        /// above the minor one. Equal values fail: major 100 with minor 100 marks both red and
        /// returns 1. If either threshold is disabled or hidden, nothing is compared and the red
        /// flags are left as they are.
        /// </summary>
        private byte verifySingleAlarmThreshold(AlarnThreshold.AlarmThreshold Major, AlarnThreshold.AlarmThreshold Minor)
        {
            byte Enable = 0;
            byte howMany = 0;

            if (Major.alarmEnable && Major.Visible)
            {
                Enable |= 1;
            }
            if (Minor.alarmEnable && Minor.Visible)
            {

                Enable |= 2;
            }
            switch (Enable)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    if (Major.alarmThreshold > Minor.alarmThreshold)
                    {
                        Major.alarmRed = false;
                        Minor.alarmRed = false;
                    }
                    else
                    {
                        Major.alarmRed = true;
                        Minor.alarmRed = true;
                        howMany++;
                    }
                    break;
            }

            return howMany;
        }

        /// <summary>
        /// Adds the results of six high/low pairs and ten single pairs, each 0 or 1. The total is
        /// at most 16, so it fits in a byte. Returns true only when every pair passed. Intertier
        /// thresholds are not among the pairs checked.
        /// </summary>
        private bool goodMajorMinorAlarmThreshold()
        {
            byte howMany = 0;

            howMany += verifyHighLowAlarmThreshold( atMajorAmbientThreshold,   atMinorAmbientThreshold );
            howMany += verifyHighLowAlarmThreshold( atMajorOvThreshold ,       atMinorOvThreshold );
            howMany += verifyHighLowAlarmThreshold( atMajorFloatThreshold ,    atMinorFloatThreshold );
            howMany += verifyHighLowAlarmThreshold( atMajorCellThreshold,      atMinorCellThreshold );
            howMany += verifyHighLowAlarmThreshold( atMajorResistanceThreshold,atMinorResistanceThreshold );
            howMany += verifyHighLowAlarmThreshold( atMajorTemperatureThreshold, atMinorTemperatureThreshold ) ;

            howMany += verifySingleAlarmThreshold(atMajorHighString,atMinorHighString);
            howMany += verifySingleAlarmThreshold(atMajorHighRipple,atMinorHighRipple);
            howMany += verifySingleAlarmThreshold(atMajorCell2Ambient, atMinorCell2Ambient);
            howMany += verifySingleAlarmThreshold(atMajorChargerCablePositive, atMinorChargerCablePositive);
            howMany += verifySingleAlarmThreshold(atMajorChargerCableNegative, atMinorChargerCableNegative);
            howMany += verifySingleAlarmThreshold(atMajorPositiveGroundFault, atMinorPositiveGroundFault);
            howMany += verifySingleAlarmThreshold(atMajorNegativeGroundFault, atMinorNegativeGroundFault);
            howMany += verifySingleAlarmThreshold(atMajorTRCell2Ambient, atMinorTRCell2Ambient);
            howMany += verifySingleAlarmThreshold(atMajorTRFloat, atMinorTRFloat);
            howMany += verifySingleAlarmThreshold(atMajorHighIntercell, atMinorHighIntercell);

            if (howMany != 0)
                return false;
            else
                return true;

           
        }
        #endregion
        #region Major threshold
        /// <summary>
        /// When the check passes, the thresholds are applied with no prompt. When it fails, the
        /// user is asked. Answering Yes clears the red marks and applies anyway. Answering No sends
        /// nothing and leaves the offending boxes red for the user to correct.
        /// </summary>
        private void buttonMajorApply_Click(object sender, EventArgs e)
        {
            bool goodThreshold = true;
            

            // check if major alarm threshold make sense relative to minor alarm threshold
            if (goodMajorMinorAlarmThreshold() == false)
            {
                // The red flags set by the checkers stay in place while this prompt is shown, so
                // the user can see which boxes conflict.
                if (MessageBox.Show("One or more major alarm thresholds are not within major alarm threshold range\r\n\r\nDo you want to continue?", "Major Alarm Threshold Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    setAllAlarmThresholdBox2ColorWhite();

                }
                else
                    goodThreshold = false;
                    

            }

            if (goodThreshold == true)
            {
                // reset the color of cell voltage graph and temperature graph
                CellVoltageGraph.GraphPane.GraphObjList.Clear();
                // All four graphs have their drawn objects cleared before new thresholds are
                // applied, not just the two named in the comment above.
                TemperatureGraph.GraphPane.GraphObjList.Clear();
                InternalRGraph.GraphPane.GraphObjList.Clear();
                IntercellRGraph.GraphPane.GraphObjList.Clear();

                // Reads the major values from the boxes. It runs before SetThresholds so the
                // values that call uses are the ones just checked and confirmed.
                GetMajorThresholdFromBox();

                // Only the major settings are read in this handler; TORRALIN.minorThreshold is
                // filled by GetMinorThresholdFromBox in its own path.
                TORRALIN.SetThresholds();
            }

            
        }
        #endregion
    }
}

/*
 * Copies the major and minor alarm limits and alarm flags from TORRALIN.majorThreshold and
 * TORRALIN.minorThreshold into the form's threshold controls, turning stored integers into display
 * values on the way. The major limit and flag fillers check TORRALIN.bComOK themselves, while
 * populateMinorConfigAndThreshold2Box makes that check for the two minor fillers and runs the
 * limits before the flags. Both limit fillers call populateMajorIntertierSetup, which first
 * prepares the link lists through initMajorMinorThresholdSetup and then has
 * displayMajorIntertierSetup draw the eight link setups from majorThreshold into it1Enable to
 * it8Enable. The major limit path releases its load wait on both branches, and the minor path
 * releases its wait either after the limits are filled or on failure.
 */
using AlarnThreshold;
using DigitalInput;
using intertierAlarmThreshold;
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace TORRALIN
{
    public partial class MainSMBRCForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the major limit controls from TORRALIN.majorThreshold. Titles follow the configured
        /// temperature unit, and raw stored numbers are scaled to display units.
        /// </summary>
        private void populateMajorThreshold2Box()

        {
            // Titles and values are written only while the monitor is answering; on failure the
            // controls keep their earlier contents, but the steps after the if/else still run.
            if (TORRALIN.bComOK)
            {
                // Only the titles and the two cell-to-ambient deltas depend on the unit here;
                // absolute temperature limits are handled further down through
                // PopulateTemperatureValue instead.
                if (TORRALIN.configuration.bTemperatureUnitF)
                {
                    atMajorTemperatureThreshold.highAlarmTitle = "High Cell Temperature (F)";
                    atMajorTemperatureThreshold.lowAlarmTitle = "Low Cell Temperature (F)";

                    atMajorAmbientThreshold.highAlarmTitle = "High Ambient Temperature (F)";
                    atMajorAmbientThreshold.lowAlarmTitle = "Low Ambient Temperature (F)";

                    atMajorCell2Ambient.alarmTitle = "Cell to Ambient Delta (F)";
                    // The Celsius branch divides the same raw value by 1024, and 9/5120 is that
                    // division followed by 9/5. There is no +32 offset because a difference is
                    // being converted. Example: raw 5120 shows as 5 in Celsius or 9 in Fahrenheit.
                    atMajorCell2Ambient.alarmThreshold = (float)(TORRALIN.majorThreshold.HighCell2Ambient * 9F / 5120F);
                    atMajorTRCell2Ambient.alarmTitle = "Cell to Ambient Delta (F)";
                    atMajorTRCell2Ambient.alarmThreshold = (float)(TORRALIN.majorThreshold.highTRCell2Ambient * 9F / 5120F);
                }
                else
                {
                    atMajorTemperatureThreshold.highAlarmTitle = "High Cell Temperature (C)";
                    atMajorTemperatureThreshold.lowAlarmTitle = "Low Cell Temperature (C)";

                    atMajorAmbientThreshold.highAlarmTitle = "High Ambient Temperature (C)";
                    atMajorAmbientThreshold.lowAlarmTitle = "Low Ambient Temperature (C)";

                    atMajorCell2Ambient.alarmTitle = "Cell to Ambient Delta (C)";
                    // Raw 2048 shows as 2.0 here; the same raw value would show as 3.6 in the
                    // Fahrenheit branch, since 2048 * 9 / 5120 = 3.6.
                    atMajorCell2Ambient.alarmThreshold = (float)(TORRALIN.majorThreshold.HighCell2Ambient / 1024F);
                    atMajorTRCell2Ambient.alarmTitle = "Cell to Ambient Delta (C)";
                    atMajorTRCell2Ambient.alarmThreshold = (float)(TORRALIN.majorThreshold.highTRCell2Ambient / 1024F);
                }

                // Cell limits are stored in thousandths, so a stored 2250 shows as 2.25. They do
                // not depend on the temperature unit, so they are set after the branch.
                atMajorCellThreshold.highThreshold = (float)TORRALIN.majorThreshold.HighCell / 1000F;
                atMajorCellThreshold.lowThreshold = (float)TORRALIN.majorThreshold.LowCell / 1000F;

                // Resistance, intercell, string, ripple, float, charger cable and ground-fault
                // limits are shown as stored. Only cell, Ov and the two deltas are scaled.
                atMajorResistanceThreshold.highThreshold = (float)TORRALIN.majorThreshold.HighResistance;
                atMajorResistanceThreshold.lowThreshold = (float)TORRALIN.majorThreshold.LowResistance;
                // The active box comes from TORRALIN.configuration, not from the threshold set.
                // When it is true, the high text box is disabled at the end of the method.
                atMajorResistanceThreshold.highActive.Checked = TORRALIN.configuration.majorAlarmThresholdActive_HighResistance;


                // Absolute temperature limits go through PopulateTemperatureValue rather than
                // being scaled inline like the deltas.
                atMajorTemperatureThreshold.highThreshold = PopulateTemperatureValue(TORRALIN.majorThreshold.HighTemperature);
                atMajorTemperatureThreshold.lowThreshold = PopulateTemperatureValue(TORRALIN.majorThreshold.LowTemperature);

                atMajorHighIntercell.alarmThreshold = (float)TORRALIN.majorThreshold.HighIntercell;

                atMajorAmbientThreshold.highThreshold = PopulateTemperatureValue(TORRALIN.majorThreshold.HighAmbient);
                atMajorAmbientThreshold.lowThreshold = PopulateTemperatureValue(TORRALIN.majorThreshold.LowAmbient);

                // Ov limits are stored in hundredths, so 1350 shows as 13.5.
                atMajorOvThreshold.highThreshold = (float)TORRALIN.majorThreshold.HighOv / 100F;
                atMajorOvThreshold.lowThreshold = (float)TORRALIN.majorThreshold.LowOv / 100F;

                atMajorHighString.alarmThreshold = TORRALIN.majorThreshold.HighString;

                atMajorHighRipple.alarmThreshold = TORRALIN.majorThreshold.HighRipple;

                atMajorFloatThreshold.highThreshold = TORRALIN.majorThreshold.HighFloat;
                atMajorFloatThreshold.lowThreshold = TORRALIN.majorThreshold.LowFloat;

                
                // The discharge trigger goes into a plain text box as its ToString form, not
                // through a threshold control.
                textBoxmajorDischargeTrigger.Text = TORRALIN.majorThreshold.DischargeTrigger.ToString();

                atMajorTRFloat.alarmThreshold = TORRALIN.majorThreshold.highTRFloatCurrent;

                // Draws the eight stored link setups before the intertier high limits below are
                // set. It also rebuilds the link lists that the drawing needs.
                populateMajorIntertierSetup();

                // Charger cable and ground-fault limits are only cast to float, with no scaling.
                atMajorChargerCablePositive.alarmThreshold = (float)TORRALIN.majorThreshold.chargerCablePositive;
                atMajorChargerCableNegative.alarmThreshold = (float)(TORRALIN.majorThreshold.chargerCableNegtive);
                atMajorPositiveGroundFault.alarmThreshold = (float)TORRALIN.majorThreshold.positiveGroundFault;
                atMajorNegativeGroundFault.alarmThreshold = (float)TORRALIN.majorThreshold.negativeGroundFault;

                // The eight intertier high limits use indices 0 to 7, as the eight link setups do.
                majorIntertierThreshold.highThreshold1 = TORRALIN.majorThreshold.getIntertierHigh(0);
                majorIntertierThreshold.highThreshold2 = TORRALIN.majorThreshold.getIntertierHigh(1);
                majorIntertierThreshold.highThreshold3 = TORRALIN.majorThreshold.getIntertierHigh(2);
                majorIntertierThreshold.highThreshold4 = TORRALIN.majorThreshold.getIntertierHigh(3);
                majorIntertierThreshold.highThreshold5 = TORRALIN.majorThreshold.getIntertierHigh(4);
                majorIntertierThreshold.highThreshold6 = TORRALIN.majorThreshold.getIntertierHigh(5);
                majorIntertierThreshold.highThreshold7 = TORRALIN.majorThreshold.getIntertierHigh(6);
                majorIntertierThreshold.highThreshold8 = TORRALIN.majorThreshold.getIntertierHigh(7);

                
                // These two measurement switches are set only on the major page; the minor filler
                // does not touch them.
                checkBoxChargerCableEnable.Checked = TORRALIN.majorThreshold.enableChargerCableMeasurement;
                checkBoxPNGroundFaultEnable.Checked = TORRALIN.majorThreshold.enablePNGroundFaultMeasurement;
            }
            else
            {
                // On this branch only the error is shown. The intertier enabling, the release of
                // the load wait and the resistance box step below still run.
                displayComErrorMessage("Alarm thresholds", "Monitor is not responding!");
            }
            // Runs on both branches. On the success path it runs after the link setups and
            // intertier limits have been drawn.
            enableDisableIntertierThresholdBasedOnSetup();
            // The major load wait is released whether or not the monitor answered.
            doneWait4LoadMajorAlarmThreshold();
            // Reads the configuration flag directly, so it applies even when the monitor did not
            // answer. This step only disables the box; nothing in this method enables it again.
            if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance) atMajorResistanceThreshold.textBoxHighThreshold.Enabled = false;
        }

        /// <summary>
        /// Copies the major enable, contact and latch flags into the controls, but only while the
        /// monitor is answering. Otherwise it does nothing and shows no message.
        /// </summary>
        private void populateMajorAlarmConfig()

        {
            if (TORRALIN.bComOK)
            {

                // Two-sided controls get separate high and low enable, contact and latch flags,
                // while single-sided controls use alarmEnable, alarmContact and alarmLatch.
                atMajorCellThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighCell;
                atMajorCellThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowCell;
                atMajorCellThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighCellContact;
                atMajorCellThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowCellContact;

                atMajorResistanceThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighResistance;
                atMajorResistanceThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowResistance;
                atMajorResistanceThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighResistanceContact;
                atMajorResistanceThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowResistanceContact;

                atMajorTemperatureThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighTemperature;
                atMajorTemperatureThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowTemperature;
                atMajorTemperatureThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighTemperatureContact;
                atMajorTemperatureThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowTemperatureContact;

                atMajorHighIntercell.alarmEnable = TORRALIN.majorThreshold.enableHighIntercell;
                atMajorHighIntercell.alarmContact = TORRALIN.majorThreshold.enableHighIntercellContact;

                atMajorAmbientThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighAmbient;
                atMajorAmbientThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowAmbient;
                atMajorAmbientThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighAmbientContact;
                atMajorAmbientThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowAmbientContact;

                atMajorOvThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighOv;
                atMajorOvThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowOv;
                atMajorOvThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighOvContact;
                atMajorOvThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowOvContact;

                atMajorHighString.alarmEnable = TORRALIN.majorThreshold.enableHighString;
                atMajorHighString.alarmContact = TORRALIN.majorThreshold.enableHighStringContact;

                atMajorHighRipple.alarmEnable = TORRALIN.majorThreshold.enableHighRipple;
                atMajorHighRipple.alarmContact = TORRALIN.majorThreshold.enableHighRippleContact;

                atMajorFloatThreshold.highAlarmEnable = TORRALIN.majorThreshold.enableHighFloat;
                atMajorFloatThreshold.lowAlarmEnable = TORRALIN.majorThreshold.enableLowFloat;
                atMajorFloatThreshold.highAlarmContact = TORRALIN.majorThreshold.enableHighFloatContact;
                atMajorFloatThreshold.lowAlarmContact = TORRALIN.majorThreshold.enableLowFloatContact;

                atMajorCell2Ambient.alarmEnable = TORRALIN.majorThreshold.enableCell2Ambient;
                atMajorCell2Ambient.alarmContact = TORRALIN.majorThreshold.enableCell2AmbientContact;
                atMajorTRCell2Ambient.alarmEnable = TORRALIN.majorThreshold.enableTRCell2Ambient;
                atMajorTRFloat.alarmEnable = TORRALIN.majorThreshold.enableTRFloat;
                atMajorTRCell2Ambient.alarmContact = TORRALIN.majorThreshold.enableTRCell2AmbientContact;
                atMajorTRFloat.alarmContact = TORRALIN.majorThreshold.enableTRFloatContact;

                // The positive and negative charger cable controls share one enable, one contact
                // and one latch flag, so they always show the same state after this call. The
                // ground-fault pair shares the LowPNGroundFault flags in the same way.
                atMajorChargerCablePositive.alarmEnable = TORRALIN.majorThreshold.enableChargerCable;
                atMajorChargerCableNegative.alarmEnable = TORRALIN.majorThreshold.enableChargerCable;
                atMajorChargerCablePositive.alarmContact = TORRALIN.majorThreshold.enableChargerCableContact;
                atMajorChargerCableNegative.alarmContact = TORRALIN.majorThreshold.enableChargerCableContact;
                atMajorPositiveGroundFault.alarmEnable = TORRALIN.majorThreshold.enableLowPNGroundFault;
                atMajorNegativeGroundFault.alarmEnable = TORRALIN.majorThreshold.enableLowPNGroundFault;
                atMajorPositiveGroundFault.alarmContact = TORRALIN.majorThreshold.enableLowPNGroundFaultContact;
                atMajorNegativeGroundFault.alarmContact = TORRALIN.majorThreshold.enableLowPNGroundFaultContact;

                // The intertier enable and contact apply to all eight links at once, not per link.
                majorIntertierThreshold.intertierThresholdEnabled = TORRALIN.majorThreshold.enableIntertier;
                majorIntertierThreshold.intertierContact = TORRALIN.majorThreshold.enableIntertierContact;


                // Latch flags are read from the same major set and go to the same controls as the
                // enable and contact flags above.
                atMajorCellThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighCell;
                atMajorCellThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowCell;

                atMajorResistanceThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighResistance;
                atMajorResistanceThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowResistance;

                atMajorTemperatureThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighTemperature;
                atMajorTemperatureThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowTemperature;

                atMajorHighIntercell.alarmLatch = TORRALIN.majorThreshold.latchHighIntercell;

                atMajorAmbientThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighAmbient;
                atMajorAmbientThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowAmbient;

                atMajorOvThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighOv;
                atMajorOvThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowOv;

                atMajorHighString.alarmLatch = TORRALIN.majorThreshold.latchHighString;

                atMajorHighRipple.alarmLatch = TORRALIN.majorThreshold.latchHighRipple;

                atMajorFloatThreshold.highAlarmLatch = TORRALIN.majorThreshold.latchHighFloat;
                atMajorFloatThreshold.lowAlarmLatch = TORRALIN.majorThreshold.latchLowFloat;

                atMajorCell2Ambient.alarmLatch = TORRALIN.majorThreshold.latchCell2Ambient;
                atMajorTRFloat.alarmLatch = TORRALIN.majorThreshold.latchTRFloat;
                atMajorTRCell2Ambient.alarmLatch = TORRALIN.majorThreshold.latchTRCell2Ambient;

                atMajorChargerCablePositive.alarmLatch = TORRALIN.majorThreshold.latchChargerCable;
                atMajorChargerCableNegative.alarmLatch = TORRALIN.majorThreshold.latchChargerCable;
                atMajorPositiveGroundFault.alarmLatch = TORRALIN.majorThreshold.latchLowPNGroundFault;
                atMajorNegativeGroundFault.alarmLatch = TORRALIN.majorThreshold.latchLowPNGroundFault;

                majorIntertierThreshold.intertierThresholdLatched = TORRALIN.majorThreshold.latchIntertier;
                // Runs only on the success branch, after the intertier enable, contact and latch
                // flags are in place.
                enableDisableIntertierThresholdBasedOnSetup();
            }
            else
            {

            }
        }

        /// <summary>
        /// There are eight intertier link setups, indices 0 to 7, each drawn into it1Enable to
        /// it8Enable once their lists hold the strings and cells.
        /// </summary>
        private void populateMajorIntertierSetup()
        {
            // This first value is replaced on every pass of the loop.
            SIntertier t = new SIntertier();
            // Rebuilt on every call from the configured TotalString and TotalStringCell, including
            // the call made from the minor limit filler.
            initMajorMinorThresholdSetup(TORRALIN.configuration.TotalString, TORRALIN.configuration.TotalStringCell);
            // Index i is both the setup slot read from majorThreshold and the control slot chosen
            // in displayMajorIntertierSetup.
            for (int i = 0; i < 8; i++)
            {
                t = TORRALIN.majorThreshold.getIntertierSetup(i);
                displayMajorIntertierSetup(i, t);
            }
        }

        /// <summary>
        /// Fills the minor limits and their flags only while the monitor is answering. Otherwise it
        /// shows an error, ends the load wait and leaves the controls as they were.
        /// </summary>
        private void populateMinorConfigAndThreshold2Box()
        {
            if (TORRALIN.bComOK)
            {
                // Limits go in first. populateMinorThreshold2Box releases the minor load wait at
                // its end, so the flags below are filled after the wait is over.
                populateMinorThreshold2Box();

                populateMinorAlarmConfig();
            }
            else
            {
                displayComErrorMessage("Alarm thresholds", "Monitor is not responding!");
                // The failure branch must release the wait itself, because
                // populateMinorThreshold2Box, which releases it on success, is skipped.
                doneWait4LoadMinorAlarmThreshold();
            }
        }

        /// <summary>
        /// Fills the minor limit controls from TORRALIN.minorThreshold. It has no communication check
        /// of its own, so callers must check bComOK first.
        /// </summary>
        private void populateMinorThreshold2Box()
        {
            // As in the major filler, only the titles and the deltas depend on the unit. When
            // CMonitor.Name is not "UXTM", the delta controls keep their earlier titles and
            // values.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                atMinorTemperatureThreshold.highAlarmTitle = "High Cell Temperature (F)";
                atMinorTemperatureThreshold.lowAlarmTitle = "Low Cell Temperature (F)";

                atMinorAmbientThreshold.highAlarmTitle = "High Ambient Temperature (F)";
                atMinorAmbientThreshold.lowAlarmTitle = "Low Ambient Temperature (F)";

                if (CMonitor.Name == "UXTM")
                {
                    atMinorCell2Ambient.alarmTitle = "Cell to Ambient Delta (F)";
                    // Same scaling as the major delta, so raw 1024 shows as 1 in Celsius or 1.8 in
                    // Fahrenheit.
                    atMinorCell2Ambient.alarmThreshold = (float)(TORRALIN.minorThreshold.HighCell2Ambient * 9F / 5120F);

                    atMinorTRCell2Ambient.alarmTitle = "Cell to Ambient Delta (F)";
                    atMinorTRCell2Ambient.alarmThreshold = (float)(TORRALIN.minorThreshold.highTRCell2Ambient * 9F / 5120F);
                }
            }
            else
            {
                atMinorTemperatureThreshold.highAlarmTitle = "High Cell Temperature (C)";
                atMinorTemperatureThreshold.lowAlarmTitle = "Low Cell Temperature (C)";

                atMinorAmbientThreshold.highAlarmTitle = "High Ambient Temperature (C)";
                atMinorAmbientThreshold.lowAlarmTitle = "Low Ambient Temperature (C)";

                if (CMonitor.Name == "UXTM")
                {
                    atMinorCell2Ambient.alarmTitle = "Cell to Ambient Delta (C)";
                    atMinorCell2Ambient.alarmThreshold = (float)(TORRALIN.minorThreshold.HighCell2Ambient / 1024F);
                    atMinorTRCell2Ambient.alarmTitle = "Cell to Ambient Delta (C)";
                    atMinorTRCell2Ambient.alarmThreshold = (float)(TORRALIN.minorThreshold.highTRCell2Ambient / 1024F);
                }
            }

            // Cell limits are in thousandths, as on the major page, so 2200 shows as 2.2.
            atMinorCellThreshold.highThreshold = (float)TORRALIN.minorThreshold.HighCell / 1000F;
            atMinorCellThreshold.lowThreshold = (float)TORRALIN.minorThreshold.LowCell / 1000F;

            atMinorResistanceThreshold.highThreshold = (float)TORRALIN.minorThreshold.HighResistance;
            atMinorResistanceThreshold.lowThreshold = (float)TORRALIN.minorThreshold.LowResistance;
            // Unlike the major filler, this filler sets the active box and disables the high text
            // box here, before the minor load wait is released. It likewise only disables the box.
            atMinorResistanceThreshold.highActive.Checked = TORRALIN.configuration.minorAlarmThresholdActive_HighResistance;
            if (TORRALIN.configuration.minorAlarmThresholdActive_HighResistance) atMinorResistanceThreshold.textBoxHighThreshold.Enabled = false;

            // Cell temperature limits are filled only for the "UXTM" monitor, while the ambient
            // limits below are filled for every monitor.
            if (CMonitor.Name == "UXTM")
            {
                atMinorTemperatureThreshold.highThreshold = PopulateTemperatureValue(TORRALIN.minorThreshold.HighTemperature);
                atMinorTemperatureThreshold.lowThreshold = PopulateTemperatureValue(TORRALIN.minorThreshold.LowTemperature);
            }
            // Intercell, string, ripple, float and TR float limits are shown as stored, without
            // scaling.
            atMinorHighIntercell.alarmThreshold = (float)TORRALIN.minorThreshold.HighIntercell;

            atMinorAmbientThreshold.highThreshold = PopulateTemperatureValue(TORRALIN.minorThreshold.HighAmbient);
            atMinorAmbientThreshold.lowThreshold = PopulateTemperatureValue(TORRALIN.minorThreshold.LowAmbient);

            // Ov limits are in hundredths, so 1200 shows as 12.0.
            atMinorOvThreshold.highThreshold = (float)TORRALIN.minorThreshold.HighOv / 100F;
            atMinorOvThreshold.lowThreshold = (float)TORRALIN.minorThreshold.LowOv / 100F;

            atMinorHighString.alarmThreshold = TORRALIN.minorThreshold.HighString;

            atMinorHighRipple.alarmThreshold = TORRALIN.minorThreshold.HighRipple;

            atMinorFloatThreshold.highThreshold = TORRALIN.minorThreshold.HighFloat;
            atMinorFloatThreshold.lowThreshold = TORRALIN.minorThreshold.LowFloat;

            atMinorTRFloat.alarmThreshold = TORRALIN.minorThreshold.highTRFloatCurrent;

            // Charger cable and ground-fault limits are only cast to float, as on the major page.
            atMinorChargerCablePositive.alarmThreshold = (float)TORRALIN.minorThreshold.chargerCablePositive;
            atMinorChargerCableNegative.alarmThreshold = (float)TORRALIN.minorThreshold.chargerCableNegtive;
            atMinorPositiveGroundFault.alarmThreshold = (float)TORRALIN.minorThreshold.positiveGroundFault;
            atMinorNegativeGroundFault.alarmThreshold = (float)TORRALIN.minorThreshold.negativeGroundFault;

            // Minor intertier high limits use the same slots 0 to 7 as the major ones.
            minorIntertierThreshold.highThreshold1 = TORRALIN.minorThreshold.getIntertierHigh(0);
            minorIntertierThreshold.highThreshold2 = TORRALIN.minorThreshold.getIntertierHigh(1);
            minorIntertierThreshold.highThreshold3 = TORRALIN.minorThreshold.getIntertierHigh(2);
            minorIntertierThreshold.highThreshold4 = TORRALIN.minorThreshold.getIntertierHigh(3);
            minorIntertierThreshold.highThreshold5 = TORRALIN.minorThreshold.getIntertierHigh(4);
            minorIntertierThreshold.highThreshold6 = TORRALIN.minorThreshold.getIntertierHigh(5);
            minorIntertierThreshold.highThreshold7 = TORRALIN.minorThreshold.getIntertierHigh(6);
            minorIntertierThreshold.highThreshold8 = TORRALIN.minorThreshold.getIntertierHigh(7);
            // The minor apply sends the links from it1Enable to it8Enable, as the major apply does.
            populateMajorIntertierSetup();

            // On this path the minor load wait ends after all values are in place.
            doneWait4LoadMinorAlarmThreshold();
        }

        /// <summary>
        /// Copies only the minor enable and latch flags. Unlike the major version, it sets no
        /// contact flags and makes no bComOK check, so it relies on
        /// populateMinorConfigAndThreshold2Box to call it only while the monitor answers.
        /// </summary>
        private void populateMinorAlarmConfig()
        {
            atMinorCellThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighCell;
            atMinorCellThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowCell;

            atMinorResistanceThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighResistance;
            atMinorResistanceThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowResistance;

            atMinorTemperatureThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighTemperature;
            atMinorTemperatureThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowTemperature;

            atMinorHighIntercell.alarmEnable = TORRALIN.minorThreshold.enableHighIntercell;

            atMinorAmbientThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighAmbient;
            atMinorAmbientThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowAmbient;

            atMinorOvThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighOv;
            atMinorOvThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowOv;

            atMinorHighString.alarmEnable = TORRALIN.minorThreshold.enableHighString;

            atMinorHighRipple.alarmEnable = TORRALIN.minorThreshold.enableHighRipple;

            atMinorFloatThreshold.highAlarmEnable = TORRALIN.minorThreshold.enableHighFloat;
            atMinorFloatThreshold.lowAlarmEnable = TORRALIN.minorThreshold.enableLowFloat;

            atMinorCell2Ambient.alarmEnable = TORRALIN.minorThreshold.enableCell2Ambient;
            atMinorTRCell2Ambient.alarmEnable = TORRALIN.minorThreshold.enableTRCell2Ambient;
            atMinorTRFloat.alarmEnable = TORRALIN.minorThreshold.enableTRFloat;

            // The charger cable pair and the ground-fault pair each share one enable flag and one
            // latch flag, as on the major page.
            atMinorChargerCablePositive.alarmEnable = TORRALIN.minorThreshold.enableChargerCable;
            atMinorChargerCableNegative.alarmEnable = TORRALIN.minorThreshold.enableChargerCable;
            atMinorPositiveGroundFault.alarmEnable = TORRALIN.minorThreshold.enableLowPNGroundFault;
            atMinorNegativeGroundFault.alarmEnable = TORRALIN.minorThreshold.enableLowPNGroundFault;

            minorIntertierThreshold.intertierThresholdEnabled = TORRALIN.minorThreshold.enableIntertier;


            // Latch flags mirror the major filler's assignments but are read from minorThreshold.
            atMinorCellThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighCell;
            atMinorCellThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowCell;

            atMinorResistanceThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighResistance;
            atMinorResistanceThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowResistance;

            atMinorTemperatureThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighTemperature;
            atMinorTemperatureThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowTemperature;

            atMinorHighIntercell.alarmLatch = TORRALIN.minorThreshold.latchHighIntercell;

            atMinorAmbientThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighAmbient;
            atMinorAmbientThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowAmbient;

            atMinorOvThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighOv;
            atMinorOvThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowOv;

            atMinorHighString.alarmLatch = TORRALIN.minorThreshold.latchHighString;

            atMinorHighRipple.alarmLatch = TORRALIN.minorThreshold.latchHighRipple;

            atMinorFloatThreshold.highAlarmLatch = TORRALIN.minorThreshold.latchHighFloat;
            atMinorFloatThreshold.lowAlarmLatch = TORRALIN.minorThreshold.latchLowFloat;

            atMinorCell2Ambient.alarmLatch = TORRALIN.minorThreshold.latchCell2Ambient;
            atMinorTRFloat.alarmLatch = TORRALIN.minorThreshold.latchTRFloat;
            atMinorTRCell2Ambient.alarmLatch = TORRALIN.minorThreshold.latchTRCell2Ambient;

            atMinorChargerCablePositive.alarmLatch = TORRALIN.minorThreshold.latchChargerCable;
            atMinorChargerCableNegative.alarmLatch = TORRALIN.minorThreshold.latchChargerCable;
            atMinorPositiveGroundFault.alarmLatch = TORRALIN.minorThreshold.latchLowPNGroundFault;
            atMinorNegativeGroundFault.alarmLatch = TORRALIN.minorThreshold.latchLowPNGroundFault;

            minorIntertierThreshold.intertierThresholdLatched = TORRALIN.minorThreshold.latchIntertier;
            // Runs on every call, after the minor intertier enable and latch flags are set.
            enableDisableIntertierThresholdBasedOnSetup();
        }

        /// <summary>
        /// Draws one stored link setup into the control for slot i. A string index outside the
        /// configured range is replaced by TotalString with cell 0.
        /// </summary>
        private void displayMajorIntertierSetup(int i, SIntertier t)
        {
            byte drawString;
            byte drawCell;

            // A string below TotalString is kept together with its cell, while TotalString itself
            // or anything larger goes to the else branch. Example: with TotalString 4, a setup of
            // string 2 and cell 7 draws as 2 and 7, while string 4 or 9 draws as 4 and 0.
            if (t.String < TORRALIN.configuration.TotalString)
            {
                drawString = t.String;
                drawCell = t.Cell;
            }
            else
            {
                // Whenever the string is out of range, the stored cell is dropped as well, so a
                // replaced setup never carries a cell number from the stored data.
                drawString = TORRALIN.configuration.TotalString;
                drawCell = 0;
            }

            // Slots 0 to 7 have a control each; any other index is ignored.
            switch (i)
            {
                case 0:
                    it1Enable.itString = drawString;
                    it1Enable.itCell = drawCell;
                    break;
                case 1:
                    it2Enable.itString = drawString;
                    it2Enable.itCell = drawCell;
                    break;
                case 2:
                    it3Enable.itString = drawString;
                    it3Enable.itCell = drawCell;
                    break;
                case 3:
                    it4Enable.itString = drawString;
                    it4Enable.itCell = drawCell;
                    break;
                case 4:
                    it5Enable.itString = drawString;
                    it5Enable.itCell = drawCell;
                    break;
                case 5:
                    it6Enable.itString = drawString;
                    it6Enable.itCell = drawCell;
                    break;
                case 6:
                    it7Enable.itString = drawString;
                    it7Enable.itCell = drawCell;
                    break;
                case 7:
                    it8Enable.itString = drawString;
                    it8Enable.itCell = drawCell;
                    break;
            }
        }
                
    }
}

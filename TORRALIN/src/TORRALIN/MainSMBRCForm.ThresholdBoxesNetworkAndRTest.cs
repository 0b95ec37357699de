/*
 * Moves alarm thresholds, intertier slots, network settings and resistance test control between
 * the form's controls and the shared TORRALIN object. Temperatures are kept in units of 1/1024 °C,
 * and the helpers here convert to and from Celsius or Fahrenheit text according to
 * configuration.bTemperatureUnitF. initThresholdSetup must fill the intertier combo boxes before
 * any intertier slot is shown or read back, because both directions treat a combo index as the
 * 0-based string number and the last item as "None". The resistance test uses ButtonRTest.Text as
 * its Start/Stop state flag, and RTestTimer polls the hardware status until the test ends. Network
 * host bits are stored as the netmask combo index plus 3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Globalization;

using FTD2XX_NET;


using StringSummary;

using highLowAlarmThreshold;
using intertierAlarmThreshold;
using intertierThresholdEnableLatch;

using DigitalInput;


using TORRALIN;
using IPAddressControlLib;
using ZedGraph;

namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
       
        /// <summary>
        /// Builds a fresh threshold set from the form. Empty boxes keep the CMajorThreshold
        /// defaults, and non-numeric text throws. TORRALIN.majorThreshold is replaced only on the last
        /// line, so a throw midway leaves the previous thresholds in place. The alarm config words
        /// read from the monitor have no boxes here and are carried over unchanged.
        /// </summary>
        private void GetOldThresholdFromBox()
        {
            // Starts from a new object, so every field not set below keeps the CMajorThreshold
            // default rather than the previous value, except the config, latch and contact words
            // copied next.
            CMajorThreshold t = new CMajorThreshold();
            t.highConfig = TORRALIN.majorThreshold.highConfig;
            t.highLatch = TORRALIN.majorThreshold.highLatch;
            t.lowConfig = TORRALIN.majorThreshold.lowConfig;
            t.lowLatch = TORRALIN.majorThreshold.lowLatch;
            t.highContact = TORRALIN.majorThreshold.highContact;
            t.lowContact = TORRALIN.majorThreshold.lowContact;
            if (HighCellBox.Text != "")
            {
                // Cell volts are scaled by 1000 to whole millivolt-style units, e.g. "2.25"
                // becomes 2250. The text goes through globalString and is then parsed with the
                // invariant culture.
                t.HighCell = Convert.ToSingle(globalString(HighCellBox.Text), CultureInfo.InvariantCulture) * 1000;
            }
            if (LowCellBox.Text != "")
            {
                t.LowCell = Convert.ToSingle(globalString(LowCellBox.Text), CultureInfo.InvariantCulture) * 1000;
            }
            if (HighResistanceBox.Text != "")
            {
                // Convert.ToUInt16 throws on non-numeric text and also on values below 0 or above
                // 65535, so an out-of-range entry aborts the whole method.
                t.HighResistance = Convert.ToUInt16(HighResistanceBox.Text);
            }
            if (LowResistanceBox.Text != "")
            {
                t.LowResistance = Convert.ToUInt16(LowResistanceBox.Text);
            }
            // Converted to 1/1024 °C steps by GetTemperatureFromString, which also clamps
            // Fahrenheit values at or below 32 to 0.
            if (HighTemperatureBox.Text != "")
            {
                // string to float, Celsuis or F
                t.HighTemperature = GetTemperatureFromString(HighTemperatureBox.Text);
            }
            if (LowTemperatureBox.Text != "")
            {
                t.LowTemperature = GetTemperatureFromString(LowTemperatureBox.Text);
            }
            if (HighIntercellBox.Text != "")
                t.HighIntercell = Convert.ToUInt16(HighIntercellBox.Text);
            // The low intercell threshold has no box and is always reset to 0 here.
            t.LowIntercell = 0;
            if (textBoxGroundFault.Text != "")
            {
                t.groundFault = Convert.ToSingle(textBoxGroundFault.Text);
            }
            if (HighAmbientBox.Text != "")
                t.HighAmbient = GetTemperatureFromString(HighAmbientBox.Text);
            if (LowAmbientBox.Text != "")
                t.LowAmbient = GetTemperatureFromString(LowAmbientBox.Text);

            // Scaled by 100, so "1.50" is stored as 150.
            if (HighOvBox.Text != "")
                t.HighOv = Convert.ToSingle(globalString(HighOvBox.Text), CultureInfo.InvariantCulture) * 100;
            if (LowOvBox.Text != "")
                t.LowOv = Convert.ToSingle(globalString(LowOvBox.Text), CultureInfo.InvariantCulture) * 100;
            if (HighStringBox.Text != "")
                t.HighString = Convert.ToSingle(globalString(HighStringBox.Text), CultureInfo.InvariantCulture);
            if (HighRippleBox.Text != "")
                t.HighRipple = Convert.ToSingle(globalString(HighRippleBox.Text), CultureInfo.InvariantCulture);
            if (HighFloatBox.Text != "")
                t.HighFloat = Convert.ToSingle(globalString(HighFloatBox.Text), CultureInfo.InvariantCulture);
            if (LowFloatBox.Text != "")
                t.LowFloat = Convert.ToSingle(globalString(LowFloatBox.Text), CultureInfo.InvariantCulture);

            // This is a temperature difference, so Fahrenheit is scaled without the 32 offset: 9
            // °F gives 9 * 5 * 1024 / 9 + 0.005 = 5120.005, the same as 5 °C * 1024. The 0.005 is
            // added only on the Fahrenheit path.
            if (Cell2AmbientBox.Text != "")
            {
                if (TORRALIN.configuration.bTemperatureUnitF)
                    t.HighCell2Ambient = Convert.ToSingle(globalString(Cell2AmbientBox.Text), CultureInfo.InvariantCulture) * 5 * 1024 / 9 + 0.005F;
                else
                    t.HighCell2Ambient = Convert.ToSingle(globalString(Cell2AmbientBox.Text), CultureInfo.InvariantCulture) * 1024;
            }

            if (DischargeTriggerBox.Text != "")
                t.DischargeTrigger = Convert.ToSingle(globalString(DischargeTriggerBox.Text), CultureInfo.InvariantCulture);
            // Reads the four intertier slots 0 to 3 from their combo boxes and high threshold
            // boxes.
            for (int i = 0; i < 4; i++)
                getIntertierSetupFromBox(t, i);
            if (textBoxTRCell2Ambient.Text != "")
            {
                // Same difference scaling as Cell2AmbientBox: no 32 offset in Fahrenheit, factor
                // 1024 in Celsius.
                if (TORRALIN.configuration.bTemperatureUnitF)
                    t.highTRCell2Ambient = Convert.ToSingle(globalString(textBoxTRCell2Ambient.Text), CultureInfo.InvariantCulture) * 5 * 1024 / 9 + 0.005F;
                else
                    t.highTRCell2Ambient = Convert.ToSingle(globalString(textBoxTRCell2Ambient.Text), CultureInfo.InvariantCulture) * 1024;
            }
            if (textBoxTRFloatCurrent.Text != "")
                t.highTRFloatCurrent = Convert.ToSingle(globalString(textBoxTRFloatCurrent.Text), CultureInfo.InvariantCulture);
            // When the box is unchecked, the charger cable fields keep the new object's defaults
            // instead of the previous thresholds' values.
            if (checkBoxEnableChargerCable.Checked)
            {
                t.enableChargerCableMeasurement = true;
                // Read only when the box is checked, so empty text here throws only while charger
                // cable measurement is enabled.
                t.chargerCablePositive = Convert.ToUInt16(textBoxChargerCablePositive.Text);
                t.chargerCableNegtive = Convert.ToUInt16(textBoxChargerCableNegtive.Text);
            }
            // Unlike the boxes above, these two are parsed with no empty check, so a blank box
            // throws FormatException and majorThreshold stays unchanged.
            t.positiveGroundFault = Convert.ToUInt16(textBoxPositiveGroundFault.Text);
            t.negativeGroundFault = Convert.ToUInt16(textBoxNegativeGroundFault.Text);
            // The only write to shared state, reached only if every parse above succeeded.
            TORRALIN.majorThreshold = t;
        }

        /// <summary>
        /// Fills one intertier slot from the form. The slot index selects which of the four combo
        /// box and text box sets is read.
        /// </summary>
        private void getIntertierSetupFromBox(CMajorThreshold t, int i)
        {
            string selectedIntertier;
            SIntertier st = new SIntertier();
            // 0xff marks the slot as unused and is kept when "None" is selected, along with the
            // SIntertier default Cell and High.
            st.String = 0xff;

            switch (i)
            {
                case 0:
                    // Requires an item to be selected; a null SelectedItem would throw here.
                    selectedIntertier = comboBoxIT1String.SelectedItem.ToString();

                    if (selectedIntertier != "None")
                    {
                        // The index equals the 0-based string number because initThresholdSetup
                        // adds strings 1..N in order before "None". The cell index is likewise
                        // 0-based, with index 0 showing "1".
                        st.String = (byte)comboBoxIT1String.SelectedIndex;
                        st.Cell = (byte)comboBoxIT1Cell.SelectedIndex;
                        st.High = Convert.ToUInt16(textBoxIT1High.Text);
                    }
                    break;
                case 1:
                    selectedIntertier = comboBoxIT2String.SelectedItem.ToString();

                    if (selectedIntertier != "None")
                    {
                        st.String = (byte)comboBoxIT2String.SelectedIndex;
                        st.Cell = (byte)comboBoxIT2Cell.SelectedIndex;
                        st.High = Convert.ToUInt16(textBoxIT2High.Text);
                    }
                    break;
                case 2:
                    selectedIntertier = comboBoxIT3String.SelectedItem.ToString();

                    if (selectedIntertier != "None")
                    {
                        st.String = (byte)comboBoxIT3String.SelectedIndex;
                        st.Cell = (byte)comboBoxIT3Cell.SelectedIndex;
                        st.High = Convert.ToUInt16(textBoxIT3High.Text);
                    }
                    break;
                case 3:
                    selectedIntertier = comboBoxIT4String.SelectedItem.ToString();

                    if (selectedIntertier != "None")
                    {
                        st.String = (byte)comboBoxIT4String.SelectedIndex;
                        st.Cell = (byte)comboBoxIT4Cell.SelectedIndex;
                        st.High = Convert.ToUInt16(textBoxIT4High.Text);
                    }
                    break;
            }
            // Store the slot even when it is "None", so clearing a selection overwrites any
            // earlier setting.
            t.setIntertierSetup(i, st);
        }

        /// <summary>
        /// Parses user text into 1/1024 °C steps. In Fahrenheit, 77 gives (77 - 32) * 5 * 1024 / 9
        /// = 25600, the same as 25 °C * 1024. Any Fahrenheit value at or below 32 becomes 0, so
        /// negative Celsius values can't be entered in Fahrenheit mode.
        /// </summary>
        private float GetTemperatureFromString(string S)
        {
            float Tmp = Convert.ToSingle(globalString(S), CultureInfo.InvariantCulture);

            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                if (Tmp > 32.0F)
                {
                    Tmp = (Tmp - 32) * 5 * 1024 / 9;
                }
                else
                {
                    Tmp = 0;
                }
            }
            else
                Tmp *= 1024;
            return Tmp;
        }

        /// <summary>
        /// Inverse of GetTemperatureFromString for display: 25600 gives 25600 * 9 / 5120 + 32 =
        /// 77.0 in Fahrenheit or 25.0 in Celsius.
        /// </summary>
        private string PopulateTemperatureString(float Value)
        {
            string S;

            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                float tmp = Value * 9 / 5120 + 32;
                // The custom format ".0" shows one decimal and drops the leading zero, so 0.5
                // prints as ".5". The decimal separator comes from the current culture.
                S = tmp.ToString(".0");
            }
            else
            {
                float tmp = Value / 1024;
                S = tmp.ToString(".0");
            }
            return S;
        }

        /// <summary>
        /// Same conversion as PopulateTemperatureString, but it returns the number unrounded
        /// instead of text.
        /// </summary>
        private float PopulateTemperatureValue(float Value)
        {
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                float tmp = Value * 9 / 5120 + 32;
                return tmp;
            }
            else
            {
                float tmp = Value / 1024;
                return tmp;
            }
        }

        /// <summary>
        /// Converts a number already read from the form into 1/1024 °C steps. Unlike
        /// GetTemperatureFromString it does not clamp at 32 °F, so 14 °F gives (14 - 32) * 5120 / 9
        /// = -10240, which is -10 °C.
        /// </summary>
        private float getTemperatureValueFromBox(float Value)
        {
            if (TORRALIN.configuration.bTemperatureUnitF)
                return (Value - 32) * 5120 / 9;
            else
                return Value * 1024;
        }

        /// <summary>
        /// Rebuilds the four intertier string and cell lists. It must run before
        /// displayIntertierSetup or getIntertierSetupFromBox, whose index mapping depends on this
        /// layout.
        /// </summary>
        private void initThresholdSetup(int totalString, int totalStringCell)
        {
            comboBoxIT1String.Items.Clear();
            comboBoxIT2String.Items.Clear();
            comboBoxIT3String.Items.Clear();
            comboBoxIT4String.Items.Clear();

            // Items are the numbers 1..totalString, so item i has index i - 1; with 0 strings only
            // "None" is added.
            for (int i = 0; i < totalString; i++)
            {
                comboBoxIT1String.Items.Add(i + 1);
                comboBoxIT2String.Items.Add(i + 1);
                comboBoxIT3String.Items.Add(i + 1);
                comboBoxIT4String.Items.Add(i + 1);
            }
            // "None" always goes last, at index totalString. displayIntertierSetup relies on this
            // when it maps an unused slot to TotalString.
            comboBoxIT1String.Items.Add("None");
            comboBoxIT2String.Items.Add("None");
            comboBoxIT3String.Items.Add("None");
            comboBoxIT4String.Items.Add("None");

            comboBoxIT1Cell.Items.Clear();
            comboBoxIT2Cell.Items.Clear();
            comboBoxIT3Cell.Items.Clear();
            comboBoxIT4Cell.Items.Clear();
            // The cell lists get one entry fewer than the cells per string: with 24 cells, entries
            // 1 to 23 are added. A value of 0 would make the bound -1, and the loop adds nothing.
            totalStringCell = totalStringCell - 1;
            for (int i = 0; i < totalStringCell; i++)
            {
                comboBoxIT1Cell.Items.Add(i + 1);
                comboBoxIT2Cell.Items.Add(i + 1);
                comboBoxIT3Cell.Items.Add(i + 1);
                comboBoxIT4Cell.Items.Add(i + 1);
            }
        }

        /// <summary>
        /// Passes the same string and cell counts to all eight intertier enable controls, including
        /// it5 to it8, which are used only in extended mode.
        /// </summary>
        private void initMajorMinorThresholdSetup(byte totalString, byte totalStringCell)
        {

            it1Enable.initItThreshold(totalString, totalStringCell);
            it2Enable.initItThreshold(totalString, totalStringCell);
            it3Enable.initItThreshold(totalString, totalStringCell);
            it4Enable.initItThreshold(totalString, totalStringCell);
            it5Enable.initItThreshold(totalString, totalStringCell);
            it6Enable.initItThreshold(totalString, totalStringCell);
            it7Enable.initItThreshold(totalString, totalStringCell);
            it8Enable.initItThreshold(totalString, totalStringCell);

        }

        /// <summary>
        /// Shows the four major intertier slots stored in TORRALIN.majorThreshold on the form.
        /// </summary>
        private void populateIntertierSetup()
        {
            // The object created here is replaced on the first loop pass by the value from
            // getIntertierSetup.
            SIntertier st = new SIntertier();

            for (int i = 0; i < 4; i++)
            {
                st = TORRALIN.majorThreshold.getIntertierSetup(i);
                displayIntertierSetup(i, st);
            }
        }

        /// <summary>
        /// Selects the string and cell combo entries for one slot and shows its high threshold.
        /// </summary>
        private void displayIntertierSetup(int i, SIntertier t)
        {
            int String, Cell;
            string High = t.High.ToString();

            // A string number at or beyond the configured count, such as the 0xff unused marker,
            // is shown as "None" (index TotalString) with cell index 0.
            if (t.String < TORRALIN.configuration.TotalString)
            {
                String = t.String;
                Cell = t.Cell;
            }
            else
            {
                String = TORRALIN.configuration.TotalString;
                Cell = 0;
            }

            switch (i)
            {
                case 0:
                    // The Items.Count checks keep SelectedIndex in range if the lists were built
                    // with fewer strings or cells than the slot holds, falling back to the last
                    // entry.
                    if (String < comboBoxIT1String.Items.Count)
                        comboBoxIT1String.SelectedIndex = String;
                    else
                        comboBoxIT1String.SelectedIndex = comboBoxIT1String.Items.Count - 1;    // "None"
                    if (Cell < comboBoxIT1Cell.Items.Count)
                        comboBoxIT1Cell.SelectedIndex = Cell;
                    else
                        comboBoxIT1Cell.SelectedIndex = comboBoxIT1Cell.Items.Count - 1;
                    textBoxIT1High.Text = High;
                    break;
                case 1:
                    if (String < comboBoxIT2String.Items.Count)
                        comboBoxIT2String.SelectedIndex = String;
                    else
                        comboBoxIT2String.SelectedIndex = comboBoxIT2String.Items.Count - 1;    // "None"
                    if (Cell < comboBoxIT2Cell.Items.Count)
                        comboBoxIT2Cell.SelectedIndex = Cell;
                    else
                        comboBoxIT2Cell.SelectedIndex = comboBoxIT2Cell.Items.Count - 1;
                    textBoxIT2High.Text = High;
                    break;
                case 2:
                    if (String < comboBoxIT3String.Items.Count)
                        comboBoxIT3String.SelectedIndex = String;
                    else
                        comboBoxIT3String.SelectedIndex = comboBoxIT3String.Items.Count - 1;    // "None"
                    if (Cell < comboBoxIT3Cell.Items.Count)
                        comboBoxIT3Cell.SelectedIndex = Cell;
                    else
                        comboBoxIT3Cell.SelectedIndex = comboBoxIT3Cell.Items.Count - 1;
                    textBoxIT3High.Text = High;
                    break;
                case 3:
                    if (String < comboBoxIT4String.Items.Count)
                        comboBoxIT4String.SelectedIndex = String;
                    else
                        comboBoxIT4String.SelectedIndex = comboBoxIT4String.Items.Count - 1;    // "None"
                    if (Cell < comboBoxIT4Cell.Items.Count)
                        comboBoxIT4Cell.SelectedIndex = Cell;
                    else
                        comboBoxIT4Cell.SelectedIndex = comboBoxIT4Cell.Items.Count - 1;
                    textBoxIT4High.Text = High;
                    break;

            }
        }

        /// <summary>
        /// Same string and cell mapping as displayIntertierSetup, but the values go to the it1 to
        /// it4 enable controls as bytes, and slots 4 to 7 are ignored.
        /// </summary>
        private void displayMinorIntertierSetup(int i, SIntertier t)
        {
            byte String, Cell;

            if (t.String < TORRALIN.configuration.TotalString)
            {
                String = t.String;
                Cell = t.Cell;
            }
            else
            {
                // TotalString is the index of "None" in the list built by initThresholdSetup, so
                // an unused slot points the control at that entry.
                String = TORRALIN.configuration.TotalString;
                Cell = 0;
            }


            switch (i)
            {
                case 0:
                    it1Enable.itString = String;
                    it1Enable.itCell = Cell;
                    break;
                case 1:
                    it2Enable.itString = String;
                    it2Enable.itCell = Cell;
                    break;
                case 2:
                    it3Enable.itString = String;
                    it3Enable.itCell = Cell;
                    break;
                case 3:
                    it4Enable.itString = String;
                    it4Enable.itCell = Cell;
                    break;
            }
        }
        /// <summary>
        /// Enables all twelve intertier controls. The cell and threshold boxes for a slot set to
        /// "None" are disabled again only when its string selection changes.
        /// </summary>
        private void enableIntertierSetup()
        {
            comboBoxIT1String.Enabled = true;
            comboBoxIT2String.Enabled = true;
            comboBoxIT3String.Enabled = true;
            comboBoxIT4String.Enabled = true;
            comboBoxIT1Cell.Enabled = true;
            comboBoxIT2Cell.Enabled = true;
            comboBoxIT3Cell.Enabled = true;
            comboBoxIT4Cell.Enabled = true;
            textBoxIT1High.Enabled = true;
            textBoxIT2High.Enabled = true;
            textBoxIT3High.Enabled = true;
            textBoxIT4High.Enabled = true;
        }
        private void disableIntertierSetup()
        {
            comboBoxIT1String.Enabled = false;
            comboBoxIT2String.Enabled = false;
            comboBoxIT3String.Enabled = false;
            comboBoxIT4String.Enabled = false;
            comboBoxIT1Cell.Enabled = false;
            comboBoxIT2Cell.Enabled = false;
            comboBoxIT3Cell.Enabled = false;
            comboBoxIT4Cell.Enabled = false;
            textBoxIT1High.Enabled = false;
            textBoxIT2High.Enabled = false;
            textBoxIT3High.Enabled = false;
            textBoxIT4High.Enabled = false;
        }

        /// <summary>
        /// Extended mode turns on the it5 to it8 controls and tells both the major and minor
        /// intertier threshold controls to use them; disableExtendedIntertierSetup reverses both
        /// steps.
        /// </summary>
        private void enableExtendedIntertierSetup()
        {
            it5Enable.Enabled = true;
            it6Enable.Enabled = true;
            it7Enable.Enabled = true;
            it8Enable.Enabled = true;

            majorIntertierThreshold.useExtendedIntertier = true;
            minorIntertierThreshold.useExtendedIntertier = true;
        }

        private void disableExtendedIntertierSetup()
        {
            it5Enable.Enabled = false;
            it6Enable.Enabled = false;
            it7Enable.Enabled = false;
            it8Enable.Enabled = false;

            majorIntertierThreshold.useExtendedIntertier = false;
            minorIntertierThreshold.useExtendedIntertier = false;
        }

        private void comboBoxIT1String_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDisableIntertierSetup(comboBoxIT1String, comboBoxIT1Cell, textBoxIT1High);
        }

        private void comboBoxIT2String_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDisableIntertierSetup(comboBoxIT2String, comboBoxIT2Cell, textBoxIT2High);
        }

        private void comboBoxIT3String_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDisableIntertierSetup(comboBoxIT3String, comboBoxIT3Cell, textBoxIT3High);
        }

        private void comboBoxIT4String_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDisableIntertierSetup(comboBoxIT4String, comboBoxIT4Cell, textBoxIT4High);
        }

        /// <summary>
        /// Disables the cell and threshold inputs of a slot whose string is "None". It compares the
        /// displayed text, so it depends on the literal "None" added by initThresholdSetup.
        /// </summary>
        private void enableDisableIntertierSetup(ComboBox String, ComboBox Cell, TextBox Threshold)
        {
            string selectedIntertier;

            selectedIntertier = String.SelectedItem.ToString();
            if (selectedIntertier == "None")
            {
                Cell.Enabled = false;
                Threshold.Enabled = false;
            }
            else
            {
                Cell.Enabled = true;
                Threshold.Enabled = true;
            }

        }
        /// <summary>
        /// IP and gateway are written to TORRALIN.networkSetup before the port is checked, so on a bad
        /// port they are already changed there but not sent.
        /// </summary>
        private void buttonNetworkApply_Click(object sender, EventArgs e)
        {
            TORRALIN.networkSetup.IP = ipAddressControlNetworkIP.GetAddressBytes();
            TORRALIN.networkSetup.Gateway = ipAddressControlNetworkGateway.GetAddressBytes();
            // Host bits are stored as the netmask combo index plus 3, e.g. index 5 gives 8.
            // PopulateNetworkSetup applies the reverse offset.
            TORRALIN.networkSetup.HostBits = (byte)(comboBoxNetworkNetMask.SelectedIndex + 3);
            try
            {
                // Convert.ToUInt16 throws FormatException on text that isn't a number and
                // OverflowException outside 0 to 65535. Both end up in the catch below, which
                // shows the same message.
                TORRALIN.networkSetup.PortNumber = Convert.ToUInt16(textBoxPortNumber.Text);

            }
            catch
            {
                MessageBox.Show("Port number is out of range.", "Port number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Sent only after the port number parses, so a bad port stops the send but not the IP,
            // gateway and host bit changes above.
            TORRALIN.SetNetworkSetup();
            // When the connection itself runs over the network, the new settings cut the link, so
            // the form closes after telling the user.
            if (TORRALIN.Port.portName == "Network")
            {
                MessageBox.Show("Network card will be disconnected for new setting to take effect. Please reopen UXTM Configurator Application.", "Network setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void buttonNetworkApply_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonNetworkApply);

        }

        private void buttonNetworkApply_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonNetworkApply);

        }

        private void buttonNetworkApply_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonNetworkApply);

        }
        private void PopulateNetworkSetup()
        {
            // Fills the boxes only while communication is marked OK; otherwise it shows an error
            // and leaves the fields untouched.
            if (TORRALIN.bComOK)
            {
                ipAddressControlNetworkIP.SetAddressBytes(TORRALIN.networkSetup.IP);
                ipAddressControlNetworkGateway.SetAddressBytes(TORRALIN.networkSetup.Gateway);
                // The list starts at 3 host bits, so a HostBits value outside 3 to 2 + item count
                // leaves the current selection unchanged.
                if (TORRALIN.networkSetup.HostBits < 3 || TORRALIN.networkSetup.HostBits - 3 >= comboBoxNetworkNetMask.Items.Count)
                {
                }
                else
                {
                    comboBoxNetworkNetMask.SelectedIndex = TORRALIN.networkSetup.HostBits - 3;
                }
                textBoxPortNumber.Text = TORRALIN.networkSetup.PortNumber.ToString();
            }
            else
            {
                displayComErrorMessage("Network", "Monitor is not responding!");

            }

        }
        private void ackNetworkSet()
        {
            displayComInformation("Network", "Network setup has been sent to monitor.");
        }
        /// <summary>
        /// Returns 0xff without reading the form for a UXTM monitor with firmwareVersion at or
        /// below 11300. Any other monitor name always uses the form setting.
        /// </summary>
        private byte getRTestMode()
        {
            byte testMode = 0xff;

            if (CMonitor.Name == "UXTM")
            {
                if (TORRALIN.firmwareVersion > 11300)
                    testMode = getRTestModeSetting();
            }
            else
                testMode = getRTestModeSetting();
            return testMode;
        }
        /// <summary>
        /// Maps the 60 Hz radio button and the mode combo index 0 to 2 to a byte code: 0xff, 0xfe
        /// or 0xfd when 60 Hz is checked, and 0xef, 0xee or 0xed otherwise. Any other index, such
        /// as -1 with nothing selected, returns 0xff for either frequency.
        /// </summary>
        private byte getRTestModeSetting()
        {
            byte testMode = 0xff;

            if (radioButton60HZ.Checked)
            {
                switch (comboBoxRtestMode.SelectedIndex)
                {
                    case 0:
                        testMode = 0xff;
                        break;
                    case 1:
                        testMode = 0xfe;
                        break;
                    case 2:
                        testMode = 0xfd;
                        break;
                }
            }
            else
            {
                switch (comboBoxRtestMode.SelectedIndex)
                {
                    case 0:
                        testMode = 0xef;
                        break;
                    case 1:
                        testMode = 0xee;
                        break;
                    case 2:
                        testMode = 0xed;
                        break;
                }
            }
            return testMode;
        }
        private void ButtonRTest_Click(object sender, EventArgs e)
        {
            StartOrStopResistanceTest(checkBoxUpdateShunt.Checked, getRTestMode());
        }

        private void ButtonRTest_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(ButtonRTest);
        }

        private void ButtonRTest_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(ButtonRTest);
        }

        private void ButtonRTest_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(ButtonRTest);
        }

        private void btnStartStopResistance_Click(object sender, EventArgs e)
        {
            // Switches the tree and the tab control to the internal resistance page before it
            // starts or stops the test, the same way ButtonRTest does.
            treeView1.SelectedNode = treeView1.Nodes["NodeRoot"].Nodes["NodeRealtime"];
            TabControlCellReading.SelectedTab = TabInternalR;
            StartOrStopResistanceTest(checkBoxUpdateShunt.Checked, getRTestMode());
        }

        /// <summary>
        /// Starts or stops the test depending on ButtonRTest.Text. setRTest changes that text to
        /// "Stop" and clearRTest sets it back to "Start".
        /// </summary>
        private void StartOrStopResistanceTest(bool bUpdateShunt, byte testMode)
        {
            // Checked before both branches, so while a discharge is in progress even a stop
            // request is refused.
            if (TORRALIN.hardwareStatus.DischargeInProgress)
            {
                MessageBox.Show("Resistance test cannot be started during discharge!", "Resistance test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (ButtonRTest.Text == "Start")
            {
                if (!TORRALIN.hardwareStatus.RTestInProgress)
                {
                    // setRTest runs before the start request so that the poll timer and its tick
                    // counter are reset for this test.
                    setRTest();
                    TORRALIN.StartRTest(bUpdateShunt, testMode);
                }
                else
                {
                    MessageBox.Show("Cannot start a new resistance test while hardware is doing resistance test", "Resistance test is in progress", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // The form is reset before the stop request is sent, whatever the hardware state.
                clearRTest();
                TORRALIN.StopRTest();
            }
        }



        private void checkBoxUpdateShunt_CheckedChanged(object sender, EventArgs e)
        {

            // Asks for confirmation only when the box becomes checked. Setting Checked to false
            // below raises this event again, but the unchecked state skips the prompt.
            if (checkBoxUpdateShunt.Checked)
            {
                if (MessageBox.Show("Checking this box enables baseline setup. All existing baseline values will be overwritten after the resistance test.\n\r\n\rDo you want to continue?\n\r", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    checkBoxUpdateShunt.Checked = true;

                }
                else
                {
                    checkBoxUpdateShunt.Checked = false;
                }
            }
        }

        /// <summary>
        /// Polls the test once per tick. The first four ticks after setRTest are skipped because
        /// the counter must exceed 4. After that, while the hardware reports a test in progress,
        /// each tick requests resistance data.
        /// </summary>
        private void RTestTimer_Tick(object sender, EventArgs e)
        {
            RTestTimerCounter++;
            if (RTestTimerCounter > 4)
            {
                if (TORRALIN.hardwareStatus.dataReady)
                {
                    if (TORRALIN.hardwareStatus.RTestInProgress)
                    {

                        TORRALIN.GetResistance();
                    }
                    else
                    {
                        // After the hardware stops, RTestStopCounter must exceed 1. It goes 0 to 1
                        // to 2 on two idle ticks, so the results are handled on the third idle
                        // tick.
                        if ((ButtonRTest.Text == "Stop") && (RTestStopCounter > 1))
                        {
                            clearRTest();
                            // RTestResult 0 gives no message, 1 means success, and n of 2 or more
                            // shows RTestResultText[n - 1]. When that index is 2 (result 3), the
                            // application exits.
                            byte tmp = TORRALIN.hardwareStatus.RTestResult;
                            if (tmp != 0)
                            {
                                tmp--;
                                if (tmp != 0)
                                {
                                    // This file only ever sets this flag, so at most one error
                                    // message box is shown here for the life of the form.
                                    if (!bRLoadFaultMessageDisplayed)
                                    {
                                        bRLoadFaultMessageDisplayed = true;
                                        MessageBox.Show("Resistance test Error\r\n\r\n    - " + RTestResultText[tmp], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (tmp == 2)
                                            Application.Exit();
                                    }
                                }
                                else
                                    MessageBox.Show("Resistance test is done.", "Resistance Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            // Fetches the final readings after the timer has been stopped by
                            // clearRTest, whatever the result code.
                            TORRALIN.GetResistance();
                        }
                        else
                        {
                            RTestStopCounter++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Puts the form in the running state. The button text "Stop" is what
        /// StartOrStopResistanceTest and RTestTimer_Tick test for.
        /// </summary>
        private void setRTest()
        {
            LabelRTestCell.Text = "Verifying intercell, cell voltage and test current...";
            ButtonRTest.Text = "Stop";
            btnStartStopResistance.Text = "Stop Resistance";
            btnStartStopResistance.Image = global::TORRALIN.Properties.Resources.StopResistanceTest;

            // One progress step per configured cell.
            RTestProgressBar.Maximum = (int)TORRALIN.configuration.TotalCell;
            // Stops realtime polling while the test runs. This method doesn't turn it back on, and
            // neither does clearRTest.
            RealtimeReadingTimer.Enabled = false;
            RTestTimer.Enabled = true;
            RTestTimerCounter = 0;
        }

        /// <summary>
        /// Returns the form to the idle state. Unchecking the shunt box here raises its
        /// CheckedChanged event but doesn't prompt.
        /// </summary>
        private void clearRTest()
        {
            ButtonRTest.Text = "Start";
            checkBoxUpdateShunt.Checked = false;
            btnStartStopResistance.Text = "Start Resistance";
            btnStartStopResistance.Image = global::TORRALIN.Properties.Resources.StartResistanceTest;
            RTestTimer.Enabled = false;
            RTestProgressBar.Value = 0;
            // Reset so that the next test again needs its idle ticks before its result is handled.
            RTestStopCounter = 0;
        }


        private void ButtonGetRData_Click(object sender, EventArgs e)
        {
            TORRALIN.GetResistance();
        }
        private void TabControlCellReading_Selected(object sender, TabControlEventArgs e)
        {
            // The tabs are matched by control Name, so renaming either tab stops the automatic
            // data request.
            if (TabControlCellReading.SelectedTab.Name == "TabInternalR")
            {
                TORRALIN.GetResistance();
            }
            else if (TabControlCellReading.SelectedTab.Name == "tabPageRBaseLine")
            {
                TORRALIN.getBaseline();
            }
        }

        /// <summary>
        /// Copies the identity fields read from the monitor into the labels and boxes, but only
        /// when communication is marked OK.
        /// </summary>
        private void PopulateSystemNumbers()
        {
            if (TORRALIN.bComOK)
            {
                TextBoxSerialNumber.Text = labelSerialNumber.Text = TORRALIN.systemNumber.SerialNumber;
                TextBoxModelNumber.Text = labelModelNumber.Text = TORRALIN.systemNumber.ModelNumber;
                LabelApplicationVersion.Text = TORRALIN.systemNumber.ApplicationVersion;
                LabelBootloaderVersion.Text = TORRALIN.systemNumber.BootloaderVersion;
                if (CMonitor.Name == "UXTM")
                {
                    // For UXTM, hardware revision mode 1 shows the PCB sub-version text. Any other
                    // mode shows the raw revision byte as a single character.
                    if (getHardwareRevisionMode() == 1)
                        LabelPCBRevision.Text = TORRALIN.systemNumber.PCBSubVersion;
                    else
                    {
                        LabelPCBRevision.Text = "";
                        LabelPCBRevision.Text = LabelPCBRevision.Text + (char)TORRALIN.systemNumber.rawRevision;
                    }
                }
                else if (CMonitor.Name == "UXIM")
                    LabelPCBRevision.Text = TORRALIN.systemNumber.PCBSubVersion;
                else if (CMonitor.Name == "UXIM_E")
                    LabelPCBRevision.Text = TORRALIN.systemNumber.PCBSubVersion;
            }
            else
            {
                displayComErrorMessage("System number", "Monitor is not responding!");
            }
        }

        private void ackSystemNumberSet()
        {
            displayComInformation("System number", "System number has been sent to monitor.");
        }

        /// <summary>
        /// Returns the major intertier slot (0 to 3) that matches a flat cell index, or 0xff if
        /// none does. The first matching slot wins.
        /// </summary>
        private byte isIntertier(uint cell)
        {
            byte i;
            uint intertier;
            SIntertier st = new SIntertier();

            for (i = 0; i < 4; i++)
            {
                st = TORRALIN.majorThreshold.getIntertierSetup(i);
                // Flattens string and cell into one index: string 1, cell 3 with 24 cells per
                // string gives 1 * 24 + 3 = 27. An unused slot with string 0xff gives 255 * 24 +
                // cell, which matches only such a large index.
                intertier = (uint)st.String * (uint)TORRALIN.configuration.TotalStringCell + st.Cell;
                if (cell == intertier)
                {
                    break;
                }
            }
            // i reaches 4 only when the loop finishes without a break, so it then becomes the "not
            // found" marker.
            if (i == 4)
                i = 0xff;
            return i;
        }

        /// <summary>
        /// Shows and enables the first totalString summary panels and hides the rest. A count
        /// outside 1 to 4 leaves all four panels as they were.
        /// </summary>
        private void enableStringSummary(uint totalString)
        {
            switch (totalString)
            {
                case 4:
                    stringSummary1.Enabled = true;
                    stringSummary2.Enabled = true;
                    stringSummary3.Enabled = true;
                    stringSummary4.Enabled = true;
                    stringSummary1.Visible = true;
                    stringSummary2.Visible = true;
                    stringSummary3.Visible = true;
                    stringSummary4.Visible = true;
                    break;
                case 3:
                    stringSummary1.Enabled = true;
                    stringSummary2.Enabled = true;
                    stringSummary3.Enabled = true;
                    stringSummary4.Enabled = false;
                    stringSummary1.Visible = true;
                    stringSummary2.Visible = true;
                    stringSummary3.Visible = true;
                    stringSummary4.Visible = false;
                    break;
                case 2:
                    stringSummary1.Enabled = true;
                    stringSummary2.Enabled = true;
                    stringSummary3.Enabled = false;
                    stringSummary4.Enabled = false;
                    stringSummary1.Visible = true;
                    stringSummary2.Visible = true;
                    stringSummary3.Visible = false;
                    stringSummary4.Visible = false;
                    break;
                case 1:
                    stringSummary1.Enabled = true;
                    stringSummary2.Enabled = false;
                    stringSummary3.Enabled = false;
                    stringSummary4.Enabled = false;
                    stringSummary1.Visible = true;
                    stringSummary2.Visible = false;
                    stringSummary3.Visible = false;
                    stringSummary4.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// String indexes outside 0-3 fall back to stringSummary1. The Max/Min/avg fields must be
        /// filled before the call.
        /// </summary>
        private void displayStringSummary(byte type, int String)
        {
            StringSummary.StringSummary ss = stringSummary1;
            switch (String)
            {
                case 0:
                    ss = stringSummary1;
                    break;
                case 1:
                    ss = stringSummary2;
                    break;
                case 2:
                    ss = stringSummary3;
                    break;
                case 3:
                    ss = stringSummary4;
                    break;
            }
            // Selects the summary kind: 0 is cell, 1 is temperature, 2 is internal resistance, and
            // 3 is intercell resistance. Any other type draws nothing.
            if (type == 0)
                displayCellStringSummary(String, ss, (byte)MaxCell, (float)Max, (byte)MinCell, (float)Min, avg);
            else if (type == 1)
                displayTemperatureStringSummary(String, ss, (byte)MaxCell, (float)Max, (byte)MinCell, (float)Min, avg);
            else if (type == 2)
            {
                // Only the internal resistance summary also receives the positive and negative
                // charger cable readings from TORRALIN.resistance.
                displayInternalRStringSummary(String, ss, (byte)MaxCell, (float)Max, (byte)MinCell, (float)Min, avg, TORRALIN.resistance.chargerCablePositive, TORRALIN.resistance.chargerCableNegtive);
            }
            else if (type == 3)
            {
                displayIntercellRStringSummary(String, ss, (byte)MaxCell, (float)Max, (byte)MinCell, (float)Min, avg);
            }
        }
    }
}

/*
 * A user control for editing up to eight 16-bit intertier thresholds, along with Enable, Latch and
 * Contact flags, whose rows are enabled or disabled by a bit mask. The setupMask,
 * useExtendedIntertier and intertierThresholdEnabled setters, plus the Enable checkbox's
 * CheckedChanged handler, lead into enableDisableThresholds. That method walks bits 0-7 of the
 * mask and calls enableThreshold or disableThreshold for each index. Threshold values are held
 * only as text in the boxes: the highThreshold properties write decimal text and parse it back
 * through getThreshold. Leave handlers force typed text into the 0-65535 range.
 */
using System;
using System.Windows.Forms;

namespace intertierThresholdEnableLatch
{
    public partial class intertierThresholdEnableLatch : UserControl
    {
        // _setupMask: bit value set in lower 4 bits based on the status of
        //  IT4^IT3^IT2^IT1
        //
        // bit value    IT4 IT3 IT2 IT1
        //          0    0   0   0   0
        //          1    0   0   0   1
        //          2    0   0   1   0
        //          4    0   1   0   0
        //          8    1   0   0   0
        //

        private byte _setupMask;

        /// <summary>
        /// Every setter touches controls, so InitializeComponent must run first; the field is
        /// assigned directly, so the designer states (Enable usable, boxes 5-8 disabled) remain
        /// until a setter runs.
        /// </summary>
        public intertierThresholdEnableLatch()
        {
            InitializeComponent();
            _setupMask = 0;
        }

        public byte setupMask
        {
            get { return (_setupMask); }
            set
            {
                _setupMask = value;
                // A mask of 0 leaves no row to enable, so Enable and Latch are both disabled and
                // cleared; clearing a checked Enable also raises CheckedChanged, which refreshes
                // the rows once before the explicit call below.
                if (_setupMask == 0)
                {
                    // Uncheck 'Enable' checkbox if setup mask is 0
                    checkBoxEnable.Enabled = false;
                    checkBoxEnable.Checked= false;
                    checkBoxLatched.Enabled = false;
                    checkBoxLatched.Checked = false;
                } 
                else
                {
                    // Allow the 'Enable' checkbox to be used
                    checkBoxEnable.Enabled = true;
                }
                // Runs for a nonzero mask too, so every row is re-evaluated against the new mask;
                // with Enable checked, mask 0x05 enables IT1 and IT3 and disables the rest.
                enableDisableThresholds();
            }
        }


        // useAlarmContact - when true, the checkbox for Alarm Contact is displayed

        private bool _useAlarmContact = true;

        // useExtendedIntertier - when true, LOD intertiers 5 - 8 are included

        private bool _useExtendedIntertier = false;

        public bool useExtendedIntertier
        {
            get { return (_useExtendedIntertier); }
            set
            {
                _useExtendedIntertier = value;
                if (_useExtendedIntertier)
                {
                    // Intertier 5 to 8 are enabled here, then narrowed to the mask and the Enable
                    // checkbox.
                    enableExtendedIntertier();
                    // Bit j governs threshold j, so mask bits 4-7 (values 16, 32, 64, 128) control
                    // IT5-IT8; with mask 0x30 and Enable checked, IT5 and IT6 stay enabled and IT7
                    // and IT8 are disabled.
                    for (byte j = 4; j < 8; ++j)
                    {
                        if (!checkBoxEnable.Checked || (_setupMask & (1 << j)) == 0)
                        {
                            disableThreshold(j);
                        }
                    }
                } else
                {
                    // Only rows 5-8 are changed; IT1-IT4 keep whatever state the mask gave them.
                    disableExtendedIntertier();
                }
            }
        }

        /// <summary>
        /// Turns on all four extended rows without regard to the mask, so the caller must narrow
        /// them afterwards, as the useExtendedIntertier setter does.
        /// </summary>
        private void enableExtendedIntertier()
        {
                labelIt5.Enabled = true;
                labelIt6.Enabled = true;
                labelIt7.Enabled = true;
                labelIt8.Enabled = true;
                textBoxIt5.Enabled = true;
                textBoxIt6.Enabled = true;
                textBoxIt7.Enabled = true;
                textBoxIt8.Enabled = true;
        }

        private void disableExtendedIntertier()
        {
            labelIt5.Enabled = false;
            labelIt6.Enabled = false;
            labelIt7.Enabled = false;
            labelIt8.Enabled = false;
            textBoxIt5.Enabled = false;
            textBoxIt6.Enabled = false;
            textBoxIt7.Enabled = false;
            textBoxIt8.Enabled = false;
        }

        public bool useAlarmContact
        {
            get { return (_useAlarmContact); }
            set
            {
                // Only shows or hides the Contact box; enableDisableThresholds applies this flag
                // again later and, while Enable is unchecked, also disables and clears the box.
                _useAlarmContact = value;
                checkBoxContact.Enabled = value;
                checkBoxContact.Visible = value;
                
            }
        }

        /// <summary>
        /// Indices 0-7 map to IT1-IT8, and any other value matches no case and changes nothing;
        /// unlike enableThreshold, it does not consult _useExtendedIntertier.
        /// </summary>
        public void disableThreshold(byte Threshold)
        {

            switch (Threshold)
            {
                case 0:
                    labelIt1.Enabled = false;
                    textBoxIt1.Enabled = false;
                    break;
                case 1:
                    labelIt2.Enabled = false;
                    textBoxIt2.Enabled = false;
                    break;
                case 2:
                    labelIt3.Enabled = false;
                    textBoxIt3.Enabled = false;
                    break;
                case 3:
                    labelIt4.Enabled = false;
                    textBoxIt4.Enabled = false;
                    break;
                case 4:
                    labelIt5.Enabled = false;
                    textBoxIt5.Enabled = false;
                    break;
                case 5:
                    labelIt6.Enabled = false;
                    textBoxIt6.Enabled = false;
                    break;
                case 6:
                    labelIt7.Enabled = false;
                    textBoxIt7.Enabled = false;
                    break;
                case 7:
                    labelIt8.Enabled = false;
                    textBoxIt8.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Indices 4-7 are enabled only while extended intertiers are in use, so a mask bit alone
        /// cannot turn on IT5-IT8.
        /// </summary>
        public void enableThreshold(byte Threshold)
        {
            switch (Threshold)
            {
                case 0:
                    labelIt1.Enabled = true;
                    textBoxIt1.Enabled = true;
                    break;
                case 1:
                    labelIt2.Enabled = true;
                    textBoxIt2.Enabled = true;
                    break;
                case 2:
                    labelIt3.Enabled = true;
                    textBoxIt3.Enabled = true;
                    break;
                case 3:
                    labelIt4.Enabled = true;
                    textBoxIt4.Enabled = true;
                    break;
                case 4:
                    if (_useExtendedIntertier)
                    {
                        labelIt5.Enabled = true;
                        textBoxIt5.Enabled = true;
                    }
                    break;
                case 5:
                    if (_useExtendedIntertier)
                    {
                        labelIt6.Enabled = true;
                        textBoxIt6.Enabled = true;
                    }
                    break;
                case 6:
                    if (_useExtendedIntertier)
                    {
                        labelIt7.Enabled = true;
                        textBoxIt7.Enabled = true;
                    }
                    break;
                case 7:
                    if (_useExtendedIntertier)
                    {
                        labelIt8.Enabled = true;
                        textBoxIt8.Enabled = true;
                    }
                    break;
            }
        }

        private ushort getThreshold(byte Threshold)
        {
            ushort retVal = 0;

            // An index outside 0-7 matches no case, so retVal stays 0.
            switch (Threshold)
            {
                case 0:
                    retVal = getIntertierValueFromBox(textBoxIt1.Text);
                    break;
                case 1:
                    retVal = getIntertierValueFromBox(textBoxIt2.Text);
                    break;
                case 2:
                    retVal = getIntertierValueFromBox(textBoxIt3.Text);
                    break;
                case 3:
                    retVal = getIntertierValueFromBox(textBoxIt4.Text);
                    break;
                case 4:
                    retVal = getIntertierValueFromBox(textBoxIt5.Text);
                    break;
                case 5:
                    retVal = getIntertierValueFromBox(textBoxIt6.Text);
                    break;
                case 6:
                    retVal = getIntertierValueFromBox(textBoxIt7.Text);
                    break;
                case 7:
                    retVal = getIntertierValueFromBox(textBoxIt8.Text);
                    break;
            }
            return (retVal);
        }

        /// <summary>
        /// Any text that Convert.ToUInt16 rejects, such as empty text, letters, "-1" or "70000",
        /// yields 0xffff, which is the same value a box holding 65535 returns.
        /// </summary>
        private ushort getIntertierValueFromBox(String t)
        {
            ushort retVal = 0;
            try
            {
                retVal = Convert.ToUInt16(t);
            }
            catch (Exception e)
            {
                retVal = (ushort) 0xffff;
            }
            return (retVal);
        }

        public bool intertierThresholdEnabled
        {
            get { return (checkBoxEnable.Checked); }
            set
            {
                // The explicit refresh covers the case where Checked already had this value and no
                // CheckedChanged fires; the setter does not check the mask, so with mask 0 Enable
                // can be checked while every row stays disabled.
                checkBoxEnable.Checked = value;
                enableDisableThresholds();
            }
        }

        public bool intertierThresholdLatched
        {
            get { return (checkBoxLatched.Checked); }
            set
            {
            
                // Sets the check state without looking at Enable, so Latch can be checked while
                // its box is disabled.
                checkBoxLatched.Checked = value;
            }
        }

        public bool intertierContact
        {
            get { return (checkBoxContact.Checked); }
            set
            {
                checkBoxContact.Checked = value;
            }
        }

        public ushort highThreshold1
        {
            get
            {
                // Parses the box text on every read, so text that does not parse reads as 0xffff.
                return( getThreshold(0));
            }
            set
            {
                // A ushort's decimal text always fits the 0-65535 range that checkInputThreshold
                // enforces.
                textBoxIt1.Text = value.ToString();
            }
        }

        public ushort highThreshold2
        {
            get
            {
                return (getThreshold(1));
            }
            set
            {
                textBoxIt2.Text = value.ToString();
            }
        }

        public ushort highThreshold3
        {
            get
            {
                return (getThreshold(2));
            }
            set
            {
                textBoxIt3.Text = value.ToString();
            }
        }

        public ushort highThreshold4
        {
            get
            {
                return (getThreshold(3));
            }
            set
            {
                textBoxIt4.Text = value.ToString();
            }
        }

        public ushort highThreshold5
        {
            get
            {
                return (getThreshold(4));
            }
            set
            {
                // The text is written even while the box is disabled, so extended thresholds keep
                // their values when switched off.
                textBoxIt5.Text = value.ToString();
            }
        }

        public ushort highThreshold6
        {
            get
            {
                return (getThreshold(5));
            }
            set
            {
                textBoxIt6.Text = value.ToString();
            }
        }

        public ushort highThreshold7
        {
            get
            {
                return (getThreshold(6));
            }
            set
            {
                textBoxIt7.Text = value.ToString();
            }
        }

        public ushort highThreshold8
        {
            get
            {
                return (getThreshold(7));
            }
            set
            {
                textBoxIt8.Text = value.ToString();
            }
        }

        #region Leave events
        /// <summary>
        /// Parses as UInt32 so that values above 65535 can be detected and clamped rather than
        /// rejected: "70000" becomes "65535", while letters, empty text or a negative number throw,
        /// leave i at 0 and reset the box to "0"; MaxLength 5 caps typed input at 99999.
        /// </summary>
        private void checkInputThreshold(TextBox t)
        {
            uint i = 0; ;
            try
            {
                i = Convert.ToUInt32(t.Text);
            } catch (Exception e)
            {
                t.Text = "0";
            }
            if (i > (uint) 65535)
            {
                t.Text = "65535";
            }
        }

        private void textBoxIt1_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt1);
        }

        private void textBoxIt2_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt2);
        }

        private void textBoxIt3_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt3);
        }

        private void textBoxIt4_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt4);
        }

        private void textBoxIt5_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt5);
        }

        private void textBoxIt6_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt6);
        }

        private void textBoxIt7_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt7);
        }

        private void textBoxIt8_Leave(object sender, EventArgs e)
        {
            checkInputThreshold(textBoxIt8);
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on programmatic changes, so the setupMask and
            // intertierThresholdEnabled setters can reach this refresh too.
            enableDisableThresholds();
        }

        #endregion
        /// <summary>
        /// Recomputes every row and flag from Enable, _setupMask, _useExtendedIntertier and
        /// _useAlarmContact, so repeated calls give the same result.
        /// </summary>
        private void enableDisableThresholds()
        {
            byte i, j;
            Boolean b;
            b = checkBoxEnable.Checked;
            if (b)
            {
                i = 1;
                j = 0;
                do
                {
                    // i walks 1, 2, 4 up to 128 while j walks 0-7; for mask 0x09, IT1 and IT4 are
                    // enabled and the rest disabled.
                    b = ((_setupMask & i) == i);
                    if (b)
                    {
                        enableThreshold(j);
                    }
                    else
                    {
                        disableThreshold(j);
                    }
                    // After the last pass 128 << 1 = 256 wraps to 0 in a byte, which is harmless
                    // because the loop ends on j.
                    i = (byte)(i << 1);
                    j++;
                } while (j <= 7);
                // Latch becomes usable only while Enable is checked; its check state is left
                // unchanged.
                checkBoxLatched.Enabled = true;
                b = _useAlarmContact;
                if (b)
                {
                    checkBoxContact.Enabled = true;
                    checkBoxContact.Visible = true;
                } else
                {
                    checkBoxContact.Enabled = false;
                    checkBoxContact.Visible = false;
                }
            } else
            {
                // disable all threshold entries
                for (j = 0; j < 8; ++j)
                {
                    disableThreshold(j);
                }
                // Clearing as well as disabling makes intertierThresholdLatched read false while
                // the thresholds are off.
                checkBoxLatched.Checked = false;
                checkBoxLatched.Enabled = false;
                // When the contact box is not in use it is already hidden, and it is left
                // untouched.
                b = _useAlarmContact;
                if (b)
                {
                    checkBoxContact.Enabled = false;
                    checkBoxContact.Checked = false;
                }
            }
        }
    }
}

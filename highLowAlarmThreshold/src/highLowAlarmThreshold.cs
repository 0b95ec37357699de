/*
 * A Windows Forms user control for editing a pair of alarm limits: a high row and a low row, each
 * with a title, a threshold text box and enable, latch and contact check boxes. Most state lives
 * in the child controls themselves; the properties read and write them directly, and only the
 * latch and threshold visibility flags, the min/max bounds and the decimal count are kept in
 * fields. Thresholds are parsed from the box text on every read and formatted with alarmDecimal on
 * every write, and leaving a box clamps its value into minValue..maxValue. Check box handlers
 * cascade enabled state and raise the public change events. Within this class,
 * checkHighLowReversed only runs when the host calls it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace highLowAlarmThreshold
{
    public partial class highLowAlarmThreshold : UserControl
    {
        /// <summary>
        /// Mirrored onto the Enabled and Visible state of both latch boxes by the useLatchFunction
        /// setter.
        /// </summary>
        private bool _useLatchFunction = true;
        private bool _useThreshold = true;
        /// <summary>
        /// Bounds used only by the Leave handlers to clamp typed thresholds.
        /// </summary>
        private float _maxValue;
        private float _minValue;
        /// <summary>
        /// Decimal places used when a threshold is written back to a box; 0 to 3 give distinct
        /// formats, and anything higher falls back to three.
        /// </summary>
        private byte _alarmDecimal=3;
        
        public highLowAlarmThreshold()
        {
            InitializeComponent();

            // Only the fields are set here; the useLatchFunction and useThreshold setters are not
            // run, so the child controls keep their designer state.
            _maxValue = (float)65535;
            _minValue = (float)0;
            _useLatchFunction = true;
            _useThreshold = true;
            
        }
                
        
        /// <summary>
        /// Raised only by btnHighIndivThreshold, which the designer creates hidden and disabled, so
        /// the host must show and enable it first.
        /// </summary>
        [Browsable(true)]
        public event IndividualThresholdHighEventHandler IndividualThresholdHigh;
        public delegate void IndividualThresholdHighEventHandler(object sender, EventArgs e);
        [Browsable(true)]
        public event IndividualThresholdLowEventHandler IndividualThresholdLow;
        public delegate void IndividualThresholdLowEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Setting Checked raises highEnable_CheckedChanged only when the value actually changes;
        /// the two lines after it also apply the enabled state when the value is unchanged.
        /// </summary>
        public bool highAlarmEnable
        {
            get 
            {
                return highEnable.Checked;
            }
            set
            {
                highEnable.Checked = value;
                highLatch.Enabled = highEnable.Checked;
                highContact.Enabled = highEnable.Checked;
            }
        }

        public bool highAlarmLatch
        {
            get
            {
                return highLatch.Checked;
            }
            set
            {
                highLatch.Checked = value;
            }
        }

        public bool highAlarmContact
        {
            get
            {
                return highContact.Checked;
            }
            set
            {
                highContact.Checked = value;
            }
        }

        public bool lowAlarmEnable
        {
            get
            {
                return lowEnable.Checked;
            }
            set
            {
                lowEnable.Checked = value;
                lowLatch.Enabled = lowEnable.Checked;
                lowContact.Enabled = lowEnable.Checked;
            }
        }

        public bool lowAlarmLatch
        {
            get
            {
                return lowLatch.Checked;
            }
            set
            {
                lowLatch.Checked = value;
            }
        }

        public bool lowAlarmContact
        {
            get
            {
                return lowContact.Checked;
            }
            set
            {
                lowContact.Checked = value;
            }
        }

        /// <summary>
        /// Setting this to true enables both latch boxes even if a row's enable box is unchecked.
        /// </summary>
        public bool useLatchFunction
        {
            get
            {
                return _useLatchFunction;
            }
            set
            {
                _useLatchFunction = value;
                highLatch.Enabled = value;
                highLatch.Visible = value;
                lowLatch.Enabled = value;
                lowLatch.Visible = value;
            }
        }

        public bool useThreshold
        {
            get
            {
                return _useThreshold;
            }
            set
            {
                _useThreshold = value;
                textBoxHighThreshold.Enabled = value;
                textBoxHighThreshold.Visible = value;
                textBoxLowThreshold.Enabled = value;
                textBoxLowThreshold.Visible = value;
            }
        }
        /// <summary>
        /// Text that fails to convert, such as an empty box or letters, silently yields 0.
        /// Convert.ToSingle uses the current culture's decimal separator.
        /// </summary>
        private float getThresholdFromBox(TextBox t)
        {
            float f = (float)0;
            try
            {
                f = Convert.ToSingle(t.Text);
            }
            catch (System.Exception)
            {
                
            }
            return f;
        }
        /// <summary>
        /// Example: 12.3456 gives "12.35" with 2 decimals; with 0 the plain ToString is used, so
        /// 12.5 stays "12.5" rather than being rounded.
        /// </summary>
        private void setThreshold2Box(TextBox t, float ft)
        {
            switch (_alarmDecimal)
            {
                case 0: t.Text = ft.ToString();break;
                case 1: t.Text = ft.ToString("0.0"); break;
                case 2: t.Text = ft.ToString("0.00"); break;
                case 3: t.Text = ft.ToString("0.000"); break;
                default:t.Text = ft.ToString("0.000"); break;
            }
        }

        /// <summary>
        /// Reads re-parse the box, so precision is limited by the last write: setting 1.23456 with
        /// 3 decimals reads back as 1.235.
        /// </summary>
        public float highThreshold
        {
            get
            {
                return getThresholdFromBox(textBoxHighThreshold);
            }
            set
            {
                setThreshold2Box(textBoxHighThreshold,value);
            }
        }

        public float lowThreshold
        {
            get
            {
                return getThresholdFromBox(textBoxLowThreshold);
            }
            set
            {
                setThreshold2Box(textBoxLowThreshold, value);
            }
        }

        public string highAlarmTitle
        {
            get
            {
                return highTitle.Text;
            }
            set
            {
                highTitle.Text = value;
            }
        }

        public string lowAlarmTitle
        {
            get
            {
                return lowTitle.Text;
            }
            set
            {
                lowTitle.Text = value;
            }
        }

        /// <summary>
        /// Changing this does not reformat text already in the boxes; it affects only the next
        /// write.
        /// </summary>
        public byte alarmDecimal
        {
            get
            {
                return _alarmDecimal;
            }
            set
            {
                _alarmDecimal = value;
            }
        }

        public event EventHandler highAlarmEnableChanged;
        /// <summary>
        /// Unchecking also clears the latch, which runs highLatch_CheckedChanged synchronously, so
        /// highAlarmLatchChanged fires before highAlarmEnableChanged. The events are raised with a
        /// fresh object as sender, not this control.
        /// </summary>
        private void highEnable_CheckedChanged(object sender, EventArgs e)
        {
            highTitle.Enabled = highEnable.Checked;
            textBoxHighThreshold.Enabled = highEnable.Checked;
            highLatch.Enabled = highEnable.Checked;
            highContact.Enabled = highEnable.Checked;
            if (highEnable.Checked == false)
            {
                highLatch.Checked = false;
            }            
            if (highAlarmEnableChanged != null)
            {
                highAlarmEnableChanged(new object(), new EventArgs());
            }
        }

        public event EventHandler highAlarmLatchChanged;
        /// <summary>
        /// Forwards every change of the high latch box, including the reset done when the high
        /// alarm is disabled.
        /// </summary>
        private void highLatch_CheckedChanged(object sender, EventArgs e)
        {
            if (highAlarmLatchChanged != null)
            {
                highAlarmLatchChanged(new object(), new EventArgs());
            }
        }

        public event EventHandler lowAlarmEnableChanged;
        /// <summary>
        /// Same cascade as the high row: unchecking clears lowLatch and fires lowAlarmLatchChanged
        /// before lowAlarmEnableChanged.
        /// </summary>
        private void lowEnable_CheckedChanged(object sender, EventArgs e)
        {
            lowTitle.Enabled = lowEnable.Checked;
            textBoxLowThreshold.Enabled = lowEnable.Checked;
            lowLatch.Enabled = lowEnable.Checked;
            lowContact.Enabled = lowEnable.Checked;
            if (lowEnable.Checked == false)
            {
                lowLatch.Checked = false;
            }            
            if (lowAlarmEnableChanged != null)
            {
                lowAlarmEnableChanged(new object(), new EventArgs());
            }
        }

        public event EventHandler lowAlarmLatchChanged;
        private void lowLatch_CheckedChanged(object sender, EventArgs e)
        {
            if (lowAlarmLatchChanged != null)
            {
                lowAlarmLatchChanged(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Values of 65536 or more are ignored without notice; nothing keeps maxValue above
        /// minValue.
        /// </summary>
        public float maxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                if (value < (float)65536)
                    _maxValue = value;
            }
        }

        public float minValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                if(value < (float)65536)
                    _minValue = value;
            }
        }

        /// <summary>
        /// Looks only at the high box's colour, set through highAlarmRed; clamping on Leave does
        /// not clear a red background, only an in-range value does.
        /// </summary>
        public Boolean isValueOverflow
        {
            get
            {
                if(textBoxHighThreshold.BackColor==Color.Red)
                    return true;
                else
                    return false;
            }
        }

        public Boolean highAlarmRed
        {
            set
            {
                if (value == true)
                {
                    textBoxHighThreshold.BackColor = Color.Red;
                }
                else
                {
                    textBoxHighThreshold.BackColor = Color.White;
                }
            }
        }
        public Boolean lowAlarmRed
        {
            set
            {
                if (value == true)
                {
                    textBoxLowThreshold.BackColor = Color.Red;
                }
                else
                {
                    textBoxLowThreshold.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Control.Visible reports false while a parent is hidden, so this can read false even
        /// after being set true.
        /// </summary>
        public Boolean useAlarmContact
        {
            get
            {
                if (highContact.Visible == false && lowContact.Visible == false)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    highContact.Visible = true;
                    lowContact.Visible = true;
                }
                else
                {
                    highContact.Visible = false;
                    lowContact.Visible = false;
                }
            }
        }

        /// <summary>
        /// while the high/low threshold box is modified, call this function to re-check the limits
        /// </summary>
        public void checkHighLowReversed()
        {
            // Equal thresholds pass. Example: high 2 and low 5 show the message, then become high
            // 5 and low 2, both rewritten in alarmDecimal format. Unparseable text counts as 0
            // here.
            if(highThreshold<lowThreshold)
            {
                MessageBox.Show("High alarm threshold should be higher than low alarm threshold.\r\n\r\nBoth thresholds will be alternated.", "Alarm Threshold Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                float highValue;
                highValue=highThreshold;

                highThreshold=lowThreshold;
                lowThreshold=highValue;
            }
        }
        /// <summary>
        /// On a conversion failure the box is reset to minValue but temp stays 0, so the checks
        /// below still run. Example with min 0 and max 100: "abc" becomes "0.000" and turns white;
        /// "150" becomes "100.000" and keeps its current colour.
        /// </summary>
        private void textBoxHighThreshold_Leave(object sender, EventArgs e)
        {
            float temp=(float)0;
            try
            {
                temp = Convert.ToSingle(textBoxHighThreshold.Text);
            }
            catch (System.Exception)
            {
                highThreshold=_minValue;
            }
            if (temp < _minValue)
            {
                highThreshold=_minValue;
            }
            else if (temp > _maxValue)
            {
                highThreshold = _maxValue;
            }
            else
            {
                textBoxHighThreshold.BackColor = Color.White;
            }
            
        }

        /// <summary>
        /// Uses the same bounds as the high box; the low threshold has no separate limits.
        /// </summary>
        private void textBoxLowThreshold_Leave(object sender, EventArgs e)
        {
            float temp = (float)0;
            try
            {
                temp = Convert.ToSingle(textBoxLowThreshold.Text);
            }
            catch (System.Exception)
            {
                lowThreshold=_minValue;
            }
            if (temp < _minValue)
            {
                lowThreshold = _minValue;
            }
            else if (temp > _maxValue)
            {
                lowThreshold = _maxValue;
            }
            else
            {
                textBoxLowThreshold.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Passes the button itself as sender, unlike the enable and latch events.
        /// </summary>
        private void btnHighIndivThreshold_Click(object sender, EventArgs e)
        {
            if (IndividualThresholdHigh != null)
                IndividualThresholdHigh(sender,e);
        }

        private void btnLowIndivThreshold_Click(object sender, EventArgs e)
        {
            if (IndividualThresholdLow != null)
                IndividualThresholdLow(sender,e);
        }

        /// <summary>
        /// While checked, the threshold box is locked; highEnable_CheckedChanged re-enables the box
        /// regardless of this state.
        /// </summary>
        private void highActive_CheckedChanged(object sender, EventArgs e)
        {
            textBoxHighThreshold.Enabled = !highActive.Checked;
        }

        /// <summary>
        /// Locks the low threshold box while checked; lowEnable_CheckedChanged can re-enable it.
        /// </summary>
        private void lowActive_CheckedChanged(object sender, EventArgs e)
        {
            textBoxLowThreshold.Enabled = !lowActive.Checked;
        }
        
    }
}

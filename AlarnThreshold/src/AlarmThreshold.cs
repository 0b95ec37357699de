/*
 * A WinForms row for one alarm, with a title, a threshold box, and enable, latch and contact
 * checkboxes, plus a hidden active checkbox and an individual-threshold button. Most properties
 * read and write the child controls directly, so the control keeps its own copy only of
 * alwaysEnable, the decimal count, the range limits and useAlarmContact. The checkbox handlers
 * push the enable state onto the other children and re-raise each change as an event of this
 * control. The threshold is formatted on write, parsed on read, and reset to minValue when it is
 * out of range, but only once the box has lost focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlarnThreshold
{
    public partial class AlarmThreshold : UserControl
    {
        public AlarmThreshold()
        {
            InitializeComponent();
            // The range starts at 0..65535; these are set after InitializeComponent, so any text
            // validation during layout uses zero for both limits.
            _maxValue = 65535;
            _minValue = 0;
        }

        public delegate void IndividualThresholdEventHandler(object sender, System.EventArgs e);

        [Browsable(true)]
        public event IndividualThresholdEventHandler IndividualThreshold;

        //↓アラーム項目の公開（アラーム有効無効の取得、アラームラッチの状態取得、アラームコンタクトの状態取得）

        //アラーム有効無効フラグの取得、セット
        public bool alarmEnable
        {
            get
            {
                return checkBoxEnable.Checked;
            }
            set
            {
                checkBoxEnable.Checked = value;
                // CheckedChanged is not raised when the value does not change, so these two lines
                // keep latch and contact in step even then.
                checkBoxLatch.Enabled = checkBoxEnable.Checked;
                checkBoxContact.Enabled = checkBoxEnable.Checked;
            }
        }

        //アラームラッチフラグの取得、セット
        public bool alarmLatch
        {
            get
            {
                return checkBoxLatch.Checked;
            }
            set
            {
                checkBoxLatch.Checked = value;

            }
        }

        //アラームコンタクトフラグの取得、セット
        public bool alarmContact
        {
            get
            {
                return checkBoxContact.Checked;
            }
            set
            {
                checkBoxContact.Checked = value;
            }
        }

        //アラームラッチを使うか＝enableになる

        public bool useLatchFunction
        {
            get
            {
                // Because checkBoxEnable_CheckedChanged also toggles the latch box's Enabled, this
                // reads false while the alarm is disabled, even if the latch function was switched
                // on.
                return checkBoxLatch.Enabled;
            }
            set
            {
                checkBoxLatch.Enabled = value;

                //added on 2019.03.10
                checkBoxLatch.Visible = value;
            }
        }
        public bool useThreshold
        {
            get
            {
                // Also reflects checkBoxEnable and checkBoxActive, which both change the box's
                // Enabled state.
                return textBoxThreshold.Enabled;
            }
            set
            {
                textBoxThreshold.Enabled = value;

                //added on 2019.03.10
                textBoxThreshold.Visible = value;
            }
        }

        public bool useIndividualThreshold
        {
            get
            {
                return btnIndivThreshold.Enabled;
            }
            set
            {
                btnIndivThreshold.Enabled = value;
                //added on 2019.03.10
                btnIndivThreshold.Visible=value;
            }
        }
        
        //アラーム設定、名前等を保存、セットする時はalarmの大文字を小文字にして使う
        bool _alwaysEnable = false;
        public bool alwaysEnable
        {
            get
            {
                return _alwaysEnable;
            }
            set
            {
                _alwaysEnable = value;
                if (_alwaysEnable)
                {
                    checkBoxEnable.Checked = true;
                    checkBoxEnable.Enabled = false;
                }
                else
                {
                    // Unlocks the checkbox but leaves its Checked state as it is.
                    checkBoxEnable.Enabled = true;
                }
            }
        }

        public Single alarmThreshold
        {
            get
            {
                // Text that cannot be parsed, including an empty box, comes back as 0.
                Single threshold=0;

                try {
                    threshold=Convert.ToSingle(textBoxThreshold.Text);
 
                }catch(Exception){

                }

                return threshold;
            }
            set
            {
                // Example: with _alarmDecimal at 2, 1.5 is written as "1.50"; with 0 it is written
                // as "1.5", since no digit count is fixed. Writing the text raises TextChanged, so
                // the new value is range-checked. Formatting and parsing both use the current
                // culture, so written values read back the same.
                switch (_alarmDecimal)
                {
                    case 0:
                        textBoxThreshold.Text = value.ToString();
                        break;
                    case 1:
                        textBoxThreshold.Text = value.ToString("0.0");
                        break;
                    case 2:
                        textBoxThreshold.Text = value.ToString("0.00");
                        break;
                    case 3:
                        textBoxThreshold.Text = value.ToString("0.000");
                        break;

                    default:
                        textBoxThreshold.Text = value.ToString("0.000");
                        break;

                }
                
            }
        }

        public string alarmTitle
        {
            get
            {
                return Title.Text;
            }
            set
            {
                Title.Text = value;
            }
        }

        //アラームの小数点を桁数を指定
        private byte _alarmDecimal=3;
        public byte alarmDecimal
        {
            get
            {
                return _alarmDecimal;
            }
            set
            {
                // Only later writes to alarmThreshold use the new count; text already in the box
                // is not reformatted.
                _alarmDecimal = value;
            }
        }

        // ↑アラーム項目の公開（アラーム有効無効の取得、アラームラッチの状態取得、アラームコンタクトの状態取得）

        // ↓アラーム項目の公開（変更時のイベント ： アラーム有効無効の取得、アラームラッチの状態取得、アラームコンタクトの状態取得）

        public event EventHandler alarmEnableChanged;

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            Title.Enabled = checkBoxEnable.Checked;
            textBoxThreshold.Enabled = checkBoxEnable.Checked;
            checkBoxLatch.Enabled = checkBoxEnable.Checked;
            checkBoxContact.Enabled = checkBoxEnable.Checked;

            //イベントが指定されてなければスルー
            if (alarmEnableChanged != null)alarmEnableChanged(new object(), new EventArgs());
        }

        public event EventHandler alarmLatchChanged;
        private void checkBoxLatch_CheckedChanged(object sender, EventArgs e)
        {
            if (alarmLatchChanged != null)alarmLatchChanged(new object(), new EventArgs());
        }

        public event EventHandler alarmContactChanged;
        private void checkBoxContact_CheckedChanged(object sender, EventArgs e)
        {
            if(alarmContactChanged!=null)alarmContactChanged(new object(), new EventArgs());
        }

        // ↑アラーム項目の公開（変更時のイベント ： アラーム有効無効の取得、アラームラッチの状態取得、アラームコンタクトの状態取得）



        // ↓Threshold欄の入力で、入力範囲が超えた時に処理

        //処理する数値の上限設定
        private float _maxValue;
        public float maxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                // A value of 65536 or more is ignored and the old limit kept, so maxValue = 70000
                // leaves 65535. Nothing here checks minValue against maxValue.
                if (value < 65536 )
                {
                    _maxValue = value;
                }
            }
        }

        //処理する数値の下限設定
        private float _minValue;
        public float minValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                if (value < 65536)
                {
                    _minValue = value;
                }
            }
        }


        public bool isValueOverflow
        {
            get
            {
                // True only after alarmRed has set the box red; an in-range text change turns it
                // white again.
                if( textBoxThreshold.BackColor == Color.Red)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Any text change is checked here. Text that fails to parse, including empty text, is
        /// replaced by minValue. So is a number outside minValue..maxValue. Writing the replacement
        /// raises TextChanged again, and that pass turns the box white. Parsing uses the current
        /// culture. While the box has focus, the replacement waits until focus leaves it.
        /// </summary>
        private void textBoxThreshold_TextChanged(object sender, EventArgs e)
        {
            // If parsing fails, this stays 0, so the range check below treats the text as 0.
            float threshold=0;

            try {
                threshold=Convert.ToSingle(textBoxThreshold.Text);
 
            }catch(Exception){

                // Writing minValue through alarmThreshold re-enters this handler with text that
                // can be parsed, so the second pass runs the range check on minValue.
                if (!textBoxThreshold.Focused || _thresholdLeaving) alarmThreshold=_minValue;

            }

            // 範囲外の数値なら
            if ( threshold < _minValue || threshold > _maxValue )
            {
                // Example: with the range 0..100 and three decimals, typing "150" leaves it in
                // place while the box has focus; on Leave it becomes "0.000".
                if (!textBoxThreshold.Focused || _thresholdLeaving) alarmThreshold = _minValue;
            }
            else
            {
                textBoxThreshold.BackColor=Color.White;
            }
        }


        private bool _thresholdLeaving = false;

        private void textBoxThreshold_Leave(object sender, EventArgs e)
        {
            // The flag lets the correction run whatever Focused reports during Leave; it is
            // cleared at once, so later edits wait for focus to leave again.
            _thresholdLeaving = true;
            textBoxThreshold_TextChanged(sender, e);
            _thresholdLeaving = false;
        }

        // ↑Threshold欄の入力で、入力範囲が超えた時に処理
        
        
        //追加：アラームコンタクトを使わない使うにより、表示間隔を調整する部分
        private bool _useAlarmContact=true;

        public bool useAlarmContact
        {
            get
            {
                return _useAlarmContact;
            }
            set
            {
                if (value)
                {
                    // Column 4 holds checkBoxContact; a width of 0 collapses it, so the active
                    // checkbox and button shift left.
                    tableLayoutPanel2.ColumnStyles[4] = new ColumnStyle(SizeType.Absolute, 35);
                    checkBoxContact.Visible = true;
                } else 
                {
                    tableLayoutPanel2.ColumnStyles[4] = new ColumnStyle(SizeType.Absolute, 0);
                    checkBoxContact.Visible = false;
                }
                // Only hides the contact box; alarmContact keeps its Checked value.
                _useAlarmContact = value;
            }
        }

        //added on 2018-09-26

        public bool alarmRed
        {
            set
            {
                if (value)
                {
                    textBoxThreshold.BackColor = Color.Red; 
                }else{
                    textBoxThreshold.BackColor = Color.White; 
                }
            }
        }
        
        // ↑ここまで

        //// added on 2018-10-23
        private void btnIndivThreshold_Click(object sender, EventArgs e)
        {
            // The button, not this control, is passed as sender.
            if (this.IndividualThreshold != null) this.IndividualThreshold(sender, e);
        }

        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the threshold cannot be edited; unchecking enables the box again even
            // if the alarm itself is disabled.
            textBoxThreshold.Enabled = !checkBoxActive.Checked;
        }

    }
}

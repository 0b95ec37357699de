using System;
using System.Windows.Forms;

namespace intertierAlarmThreshold
{
    /// <summary>
    /// Picks the (string, cell) of one intertier link. The string list ends with "None", whose
    /// index equals totalString; "None" reads back as string 0xff, the unused marker.
    /// </summary>
    public partial class intertierAlarmThreshold : UserControl
    {
        public intertierAlarmThreshold()
        {
            InitializeComponent();
        }

        public void initItThreshold(byte totalString, byte totalStringCell)
        {
            comboBoxString.Items.Clear();
            for (int i = 0; i < totalString; i++)
            {
                comboBoxString.Items.Add(i + 1);
            }
            comboBoxString.Items.Add("None");

            // One entry fewer than the cells per string, as the intertier combo pair does.
            comboBoxCell.Items.Clear();
            for (int i = 0; i < totalStringCell - 1; i++)
            {
                comboBoxCell.Items.Add(i + 1);
            }
        }

        /// <summary>
        /// Zero-based; any value past the numbered strings selects "None".
        /// </summary>
        public byte itString
        {
            get
            {
                // Nothing selected gives (byte)-1 = 0xff as well.
                if (Convert.ToString(comboBoxString.SelectedItem) == "None")
                    return 0xff;
                return (byte)comboBoxString.SelectedIndex;
            }
            set
            {
                if (value < comboBoxString.Items.Count)
                    comboBoxString.SelectedIndex = value;
                else
                    comboBoxString.SelectedIndex = comboBoxString.Items.Count - 1;    // "None"
            }
        }

        /// <summary>
        /// Zero-based; with an empty cell list the selection is cleared.
        /// </summary>
        public byte itCell
        {
            get { return (byte)comboBoxCell.SelectedIndex; }
            set
            {
                if (value < comboBoxCell.Items.Count)
                    comboBoxCell.SelectedIndex = value;
                else
                    comboBoxCell.SelectedIndex = comboBoxCell.Items.Count - 1;
            }
        }

        private void comboBoxString_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxCell.Enabled = Convert.ToString(comboBoxString.SelectedItem) != "None";
        }
    }
}

using System.Windows.Forms;

namespace DigitalInput
{
    /// <summary>
    /// Setup of one digital input: name, major/minor enable and latch, contact type and the
    /// maintenance switch.
    /// </summary>
    public partial class DigitalInput : UserControl
    {
        public DigitalInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The monitor sends 20 raw characters, zero-padded; the box shows them up to the first
        /// zero, as a Windows text box does. The sender pads the name again.
        /// </summary>
        public string digitalName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value.Split('\0')[0]; }
        }

        public bool majorEnable
        {
            get { return checkBoxMajorEnable.Checked; }
            set { checkBoxMajorEnable.Checked = value; }
        }

        public bool majorLatch
        {
            get { return checkBoxMajorLatch.Checked; }
            set { checkBoxMajorLatch.Checked = value; }
        }

        public bool minorEnable
        {
            get { return checkBoxMinorEnable.Checked; }
            set { checkBoxMinorEnable.Checked = value; }
        }

        public bool minorLatch
        {
            get { return checkBoxMinorLatch.Checked; }
            set { checkBoxMinorLatch.Checked = value; }
        }

        public bool normalOpen
        {
            get { return checkBoxNormalOpen.Checked; }
            set { checkBoxNormalOpen.Checked = value; }
        }

        public bool maintenanceEnable
        {
            get { return checkBoxMaintenance.Checked; }
            set { checkBoxMaintenance.Checked = value; }
        }

        public bool maintenanceVisible
        {
            set { checkBoxMaintenance.Visible = value; }
        }
    }
}

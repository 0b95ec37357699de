using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Shows the two alarm-disable timers. "Clear timers" returns Yes, which makes the caller
    /// clear them; any other close returns Cancel.
    /// </summary>
    public partial class AlarmDisableStatus : Form
    {
        public AlarmDisableStatus(CHardwareStatus hs)
        {
            InitializeComponent();

            labelDischargeTimerValue.Text = hs.DischargeAlarmDisableTimer.ToString();
            labelRTestTimerValue.Text = hs.RTestAalrmDisableTimer.ToString();
        }
    }
}

using System.Windows.Forms;

namespace INTEGRATED
{
    // use this to hide tab page header if SSMBRCH_WIZARD_MODE
    class WizardTabControl : TabControl
    {
        /// <summary>
        /// Returning 1 for TCM_ADJUSTRECT (0x1328) makes the page area fill the tab header, so the
        /// headers disappear. The check is skipped in the designer so the tabs stay visible there.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Hide tabs by trapping the TCM_ADJUSTRECT message
            if (m.Msg == 0x1328 && !DesignMode) m.Result = (System.IntPtr)1;
            else base.WndProc(ref m);
        }
    }
}

using System;
using System.Windows.Forms;

namespace UXCT60
{
    /// <summary>
    /// Tab control with its tab strip hidden at run time, so pages are switched from code; in the
    /// designer the tabs still show.
    /// </summary>
    class WizardTabControl : TabControl
    {
        protected override void WndProc( ref Message m )
        {
          // Hide tabs by trapping the TCM_ADJUSTRECT message
          if (m.Msg == 0x1328 /* TCM_ADJUSTRECT */ && !this.DesignMode) 
            m.Result = (System.IntPtr)1;
          else
            base.WndProc ( ref m );
        }
    }
}

/*
 * Tab control that, outside the designer, answers window message 0x1328 with result 1 and passes
 * every other message to the base handler.
 */
using System;
using System.Windows.Forms;

namespace TORRALIN
{
    class WizardTabControl : TabControl
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x1328 && !this.DesignMode) m.Result = (IntPtr)1;
            else base.WndProc(ref m);
        }
    }
}

using System;
using System.Windows.Forms;

namespace AppShell
{
    class SilentTabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// Outside the designer, this message gets result 1 and never reaches the base control,
        /// which hides the tabs. In design mode it passes through, so the tabs stay editable.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Hide tabs by trapping the TCM_ADJUSTRECT message
            // 4904 = tcm_adjustrect
            if (m.Msg == 4904 && !this.DesignMode)
            {
                // sets return result
                // a) https://msdn.microsoft.com/en-us/library/system.windows.forms.message.result(v=vs.110).aspx
                // b) https://msdn.microsoft.com/en-us/library/system.windows.forms.message.result(VS.80).aspx
                // c) https://msdn.microsoft.com/en-us/library/system.winforms.message.result(v=vs.100).aspx
                m.Result = (IntPtr)1;
            }
            else
            {
                // handles all windows messages except tcm_adjustrect
                // a) http://msdn.microsoft.com/en-us/library/system.windows.forms.mdiclient.defwndproc.aspx
                base.WndProc(ref m);
            }
        }
    }
}

/*
 * Turns on the native tree view's double-buffered extended style as soon as its window handle is
 * created, so redraws of the tree are buffered.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppShell
{
    internal class DoubleBufferedTreeView : TreeView
    {
        const int TVM_SETEXTENDEDSTYLE = 0x112C;
        const int TVM_GETEXTENDEDSTYLE = 0x112D;
        const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam);

        protected override void OnHandleCreated(EventArgs e)
        {
            // The flag is passed as both mask and value, so only the double-buffer bit is set and
            // the other extended styles stay as they were.
            SendMessage(Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);

        }

    }
}

using System;
using System.Windows.Forms;

namespace QuareNia.SdileneCtrls.MT
{
    public class TreeViewCheck : TreeView
    {
		protected override void WndProc(ref Message m)
		{
			// Swallowing the double-click keeps the check box from toggling twice; the control
			// never receives it, so double-clicking does not expand or collapse nodes.
			if (m.Msg == 0x0203) // WM_LBUTTONDBLCLK
			{
				// Don't pass this message to the control.
				m.Result = IntPtr.Zero;
			}
			else base.WndProc(ref m);
		} // WndProc
	}
}

/*
 * Paints one vertical separator line down the horizontal centre of the panel, from 8 pixels below
 * the top to 5 above the bottom.
 */
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.SdileneCtrls.MenuControl
{
	public class ButtonPanelSpliter : System.Windows.Forms.Panel
	{
		public ButtonPanelSpliter()
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			e.Graphics.DrawLine(new Pen(SystemColors.ControlDark),(int)(this.Width)/2,8,(int)(this.Width)/2,this.Height-5);
		}
	}
}

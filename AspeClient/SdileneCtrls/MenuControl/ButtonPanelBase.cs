/*
 * Paints a panel header: short vertical ticks every three pixels across the top, with TopText
 * centred over them on a patch of the back colour that hides the ticks behind the caption.
 */
using System.Windows.Forms;
using System.Drawing;

namespace AspeClient.SdileneCtrls.MenuControl
{
	public class ButtonPanelBase : System.Windows.Forms.Panel
	{
		private string toptext="";

		public ButtonPanelBase()
		{
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string TopText
		{
			get {return toptext;}
			set 
				{
					this.toptext=value;
					this.Invalidate();
				}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			int i;
			SizeF ctext;
			int BasePos;

			base.OnPaint (e);

			// For a 90-pixel width, i runs 0 to 29, placing ticks at x = 1, 4, ..., 88.
			for(i=0;i<(this.Width/3);i++)
				e.Graphics.DrawLine(new Pen(SystemColors.ControlLight),3*i+1,9,3*i+1,11);

			ctext=e.Graphics.MeasureString(toptext,this.Font);
			BasePos=(int)((this.Width-ctext.Width)/2);
			e.Graphics.FillRectangle(new SolidBrush(this.BackColor),
				BasePos-3,6,(int)(ctext.Width)+5,(int)ctext.Height);
			e.Graphics.DrawString(toptext, this.Font, 
				new SolidBrush(this.ForeColor),
				new Rectangle(BasePos-1, 4, (int)(ctext.Width)+1, (int)ctext.Height));
		}
	}
}

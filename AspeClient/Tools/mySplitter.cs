/*
 * Paints a Windows Forms splitter bar with a chosen edge style and three small grip marks near its
 * middle. OnPaint picks a horizontal layout for a bar docked Top or Bottom and a vertical layout
 * for any other Dock value. It then draws either a band of one-pixel lines in graded grays or a
 * single gray line along the leading edge. The grips sit at the centre and 15 pixels to each side
 * of it, and the Gradient property chooses between the two edge styles.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Tools
{
	public class mySplitter : Splitter
	{
		/// <summary>
		/// True by default, so a new splitter draws the shaded band.
		/// </summary>
		private bool gradient = true;
		private Rectangle rr;

		/// <summary>
		/// base.OnPaint is not called, so the Paint event of this control is not raised.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle cr = this.ClientRectangle;

			// Top and Bottom docking lay the bar out horizontally, with lines across the width;
			// Left, Right, Fill and None all take the vertical branch.
			if ( this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom )
			{
				// Ten lines at y 0 to 9: a dark first line, then light grays that darken toward
				// the last one; anything below y 9 keeps the background.
				if ( this.gradient == true )
				{
                    g.DrawLine( new Pen( Color.FromArgb( 255, 172, 172, 172 ) ), 0, 0				    , cr.Width, 0 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 253, 253, 253 ) ), 0, 1				    , cr.Width, 1 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 250, 250, 250 ) ), 0, 2				    , cr.Width, 2 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 246, 246, 246 ) ), 0, 3				    , cr.Width, 3 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 242, 242, 242 ) ), 0, 4				    , cr.Width, 4 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 240, 240, 240 ) ), 0, 5				    , cr.Width, 5 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 237, 237, 237 ) ), 0, 6				    , cr.Width, 6 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 234, 234, 234 ) ), 0, 7				    , cr.Width, 7 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 229, 229, 229 ) ), 0, 8				    , cr.Width, 8 );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 192, 192, 192 ) ), 0, 9				    , cr.Width, 9 );
				}
				else
				{
					// Without the gradient, a single gray line at y 0 is drawn.
					g.DrawLine( new Pen( Color.FromArgb( 255, 185, 185, 185 ) ), 0, 0, cr.Width, 0 );	 
				}

				// Grip centre; for a 200 pixel wide bar pos is 100, and after the -15 and +30
				// steps the three grips start at x 100, 85 and 115.
				int pos = cr.Width / 2;

                // Each grip fills a 4 by 4 square at (pos, 3) with the lighter gray. It then
                // outlines the square with two-pixel darker sides at x pos and pos+3 and top and
                // bottom at y 3 and 6. The four corner pixels keep only the fill colour, which
                // rounds the mark.
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), pos, 3, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos, 4, pos, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 3, 4, pos + 3, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 3, pos + 2, 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 6, pos + 2, 6 );

				pos = pos - 15;
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), pos, 3, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos, 4, pos, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 3, 4, pos + 3, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 3, pos + 2, 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 6, pos + 2, 6 );

				pos = pos + 30;
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), pos, 3, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos, 4, pos, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 3, 4, pos + 3, 5 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 3, pos + 2, 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), pos + 1, 6, pos + 2, 6 );
			}
			else
			{
				// The vertical band has nine lines, x 0 to 8, one fewer than the horizontal band;
				// x 0 is the darkest.
				if ( this.gradient == true )
				{
                    g.DrawLine( new Pen( Color.FromArgb( 255, 172, 172, 172 ) ), 0, 0				    , 0, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 253, 253, 253 ) ), 1, 0				    , 1, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 250, 250, 250 ) ), 2, 0				    , 2, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 246, 246, 246 ) ), 3, 0				    , 3, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 242, 242, 242 ) ), 4, 0				    , 4, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 240, 240, 240 ) ), 5, 0				    , 5, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 237, 237, 237 ) ), 6, 0				    , 6, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 234, 234, 234 ) ), 7, 0				    , 7, cr.Height );
                    g.DrawLine( new Pen( Color.FromArgb( 255, 229, 229, 229 ) ), 8, 0                   , 8, cr.Height );
				}
				else
				{
					g.DrawLine(new Pen( Color.FromArgb( 255, 185, 185, 185 ) ), 0, 0, 0, cr.Height );	 
				}

				// The same grips turned on their side; for a 300 pixel tall bar they start at y
				// 150, 135 and 165.
				int pos = cr.Height / 2;
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), 3, pos, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos, 5, pos );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos + 3, 5, pos + 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 3, pos + 1, 3, pos + 2 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 6, pos + 1, 6, pos + 2 );


				pos = pos - 15;
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), 3, pos, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos, 5, pos );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos + 3, 5, pos + 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 3, pos + 1, 3, pos + 2 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 6, pos + 1, 6, pos + 2 );

				pos = pos + 30;
                g.FillRectangle( (Brush)( new SolidBrush( Color.FromArgb( 255, 220, 220, 220 ) ) ), 3, pos, 4, 4);
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos, 5, pos );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 4, pos + 3, 5, pos + 3 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 3, pos + 1, 3, pos + 2 );
				g.DrawLine( new Pen( Color.FromArgb( 255, 186, 186, 186 ) ), 6, pos + 1, 6, pos + 2 );
			}
		}

		/// <summary>
		/// Setting this does not call Invalidate, so the new style appears only at the next
		/// repaint.
		/// </summary>
		public bool Gradient
		{
			get{ return this.gradient; }
			set{ this.gradient = value; }
		}
	}
}

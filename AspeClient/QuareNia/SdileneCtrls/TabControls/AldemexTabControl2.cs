/*
 * A tab control that paints its own tab strip and lets subscribers veto clicks on a tab. Outside
 * the designer check, the constructor turns on user painting and double buffering, so OnPaint
 * calls DrawControl. DrawControl fills the background, draws two separator lines, then clips to
 * the strip and draws each tab through DrawTab. The mouse handlers record the hovered page in
 * mmove, which DrawTab reads for hot-track shading. WndProc widens the page rectangle that the
 * native control reports through TCM_ADJUSTRECT.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace QuareNia.SdileneCtrls.TabControls
{
	[ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
	public class AldemexTabControl2 : System.Windows.Forms.TabControl
	{
		/// <summary>
		/// Returns true when the given page may be selected by a click.
		/// </summary>
		public delegate bool PovolSelectZalozky(TabPage tp);
		/// <summary>
		/// Invoking a multicast delegate that returns a value yields only the last subscriber's
		/// result, so with several handlers the earlier answers are ignored.
		/// </summary>
		public event PovolSelectZalozky OnPovolSelectZalozky;

		/// <summary>
		/// Base handling, which raises MouseDown to subscribers, runs only when the click lands on
		/// a tab and PovolSelectZalozkyFce approves that tab.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TabPage t = null;

			Rectangle r = new Rectangle(e.X, e.Y, 1, 1);
			// The loop does not break, so if tab rectangles overlap at the cursor, the highest
			// index wins.
			for (int i = 0; i < TabCount; i++)
			{
				if (GetTabRect(i).IntersectsWith(r))
				{
					t = TabPages[i];
				}
			}
			if( t!= null && PovolSelectZalozkyFce(t))
				base.OnMouseDown(e);
		}

		/// <summary>
		/// Allows the click when no handler is attached; it is virtual so a subclass can replace
		/// the veto rule.
		/// </summary>
		public virtual bool PovolSelectZalozkyFce(TabPage tp)
		{
			return (OnPovolSelectZalozky != null) ? OnPovolSelectZalozky(tp) : true;
		}

// *****************************************************************************
// 
// TabCtrl2
// 
// *****************************************************************************

		Color backgroudColor = Color.White;

		public AldemexTabControl2()
		{
			InitializeComponent();

			// All styling and handler wiring happen only when GetService finds no IDesignerHost.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				//НЕ jsem v WinDesigneru

				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.ResizeRedraw, true);
				SetStyle(ControlStyles.SupportsTransparentBackColor, true);

				// Tab rows are 33 pixels high; DrawControl separately fills the top 32 rows of the
				// strip.
				ItemSize = new Size(ItemSize.Width, 33);

				SelectedIndexChanged += new EventHandler(FlatTabControl_SelectedIndexChanged);

				this.Deselecting += new TabControlCancelEventHandler(AldemexTabControl2_Deselecting);
				this.MouseMove += new MouseEventHandler(AldemexTabControl2_MouseMove);
				this.MouseLeave += new EventHandler(AldemexTabControl2_MouseLeave);

				System.Resources.ResourceManager resources= new System.Resources.ResourceManager(typeof(AldemexTabControl2));
			}
		}

		private void AldemexTabControl2_MouseLeave(object sender, EventArgs e)
		{
			// Clearing the hovered page and repainting removes any hot-track shading when the
			// cursor leaves the control.
			mmove = null;
			this.Invalidate();
		}

		TabPage mmove;
		/// <summary>
		/// Keeps the first tab under the cursor, or null. It does not invalidate, so hover shading
		/// only changes on the next repaint.
		/// </summary>
		private void AldemexTabControl2_MouseMove(object sender, MouseEventArgs e)
		{
			Rectangle r = new Rectangle(e.X, e.Y, 1, 1);
			for (int i = 0; i < TabCount; i++)
			{
				Rectangle rr = GetTabRect(i);
				if (rr.IntersectsWith(r))		
				{		
					mmove = TabPages[i];
					return;
				}
			}
			mmove = null;
		}

		private void AldemexTabControl2_Deselecting(object sender, TabControlCancelEventArgs e)
		{
		}

		/// <summary>
		/// Shared by WndProc for the page margins and by DrawControl for the clip rectangle.
		/// </summary>
		const int nMargin = 5;

		/// <summary>
		/// Sequential layout matches the Win32 RECT so it can be read from and written back to the
		/// message's LParam.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			private struct RECT {
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		// Needed for TCM_ADJUSTRECT message
		const int TCM_FIRST		= 0x1300;
		const int TCM_ADJUSTRECT = (TCM_FIRST + 40);

		protected override void WndProc(ref Message m)
		{
			// Grows the rectangle before the base control processes it, whatever WParam says. With
			// nMargin 5, a rectangle (10,40,200,300) becomes (6,37,204,303).
			if(m.Msg == TCM_ADJUSTRECT && !this.DesignMode) 
			{
				// Provide margins for tab's pages.
				RECT rc = (RECT) m.GetLParam(typeof(RECT));
				rc.Left -= (nMargin - 1);
				rc.Top -= (nMargin - 2);
				rc.Right += (nMargin - 1);
				rc.Bottom += (nMargin - 2);
				// Writes the enlarged rectangle back into the buffer the native control will read.
				System.Runtime.InteropServices.Marshal.StructureToPtr(rc, m.LParam, true);
			}

			base.WndProc (ref m);
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		private System.ComponentModel.Container components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

		}
		#endregion


		protected override void OnPaint(PaintEventArgs e)
		{
			// The base paint runs first, and DrawControl then paints over it.
			base.OnPaint(e);
			DrawControl(e.Graphics);
		}

		// *****************************************************************************
		// 
		// DrawControl
		// 
		// *****************************************************************************

		internal void DrawControl(Graphics g)
		{
			if (!Visible)
				return;

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Rectangle r = ClientRectangle;
			Rectangle r2 = DisplayRectangle;
			// Shifts the fill area two pixels left so the left edge is covered too.
			r = new Rectangle(r.X - 2, r.Y, r.Width, r.Height);


			Brush background = new SolidBrush(backgroudColor);
			g.FillRectangle( background, r);
			// Refills only the top 32-pixel tab strip with the same colour.
			r = new Rectangle(r.X,r.Y,r.Width,32);
			g.FillRectangle( new SolidBrush(backgroudColor), r);
			background.Dispose();
			// kovy okraj
			int border = SystemInformation.Border3DSize.Width;
			Pen p = new Pen(Color.FromArgb(255, 220, 220, 220));
			// Inflating the display rectangle by the 3D border width puts the grey line just above
			// the page area; the white line covers row 0.
			r2.Inflate(border, border);
			g.DrawLine(p, r2.Left - 2 , r2.Top + 1, r2.Width + 2, r2.Top + 1);
			g.DrawLine(Pens.White, r2.Left - 2, 0, r2.Width + 2, 0);
			p.Dispose();

			// okraje tabu
			Region oldRegion = g.Clip;
			int xcl = r2.Width + nMargin;
			// The width works out to r2.Width, since xcl minus nMargin cancels the added margin.
			// The height is the 32-row strip plus 2. For example, r2.Left 0 and width 300 clip to
			// (-5, 0, 300, 34).
			Rectangle rClip  = new Rectangle(r2.Left - nMargin, r.Top, xcl - nMargin, r.Height + 2);
			g.SetClip(rClip);
			// kresleni tabu
			for (int i = 0; i < TabCount; i++)
				DrawTab(g, TabPages[i], i);

			// Restores the caller's clip so later drawing is not confined to the strip.
			g.Clip = oldRegion;

			if (SelectedTab != null) 
			{
				p = new Pen(Color.Fuchsia);
				r2.Offset(1, 1);
				p.Dispose();
			}
		}


		// *****************************************************************************
		// 
		// ActiveIndex
		// 
		// *****************************************************************************


		public int ActiveIndex
		{
			// Hit-tests the current screen mouse position, not a click point. It returns -1 when
			// no tab is there or when the tab under the cursor is disabled.
			get
			{

				NativeMethods.TCHITTESTINFO hti = 
					new NativeMethods.TCHITTESTINFO( this.PointToClient( Control.MousePosition ) );
				IntPtr iresult = NativeMethods.SendMessage(this.Handle, NativeMethods.TCM_HITTEST, 0, NativeMethods.ToIntPtr(hti));

				int result = iresult.ToInt32();
				if (result != -1)
					if (TabPages[result].Enabled)
						return result;
				return -1;
			}
		}

		[DefaultValue(typeof(Color), "0xFFFFFF")]
		[Browsable(true)]
		public Color BackgroudColor
		{
			set
			{ backgroudColor = value;
				// Repaints at once so the new colour shows without waiting for another
				// invalidation.
				Invalidate();
			}
			get
			{ return backgroudColor;
			}
		}


		// *****************************************************************************
		// 
		// DrawTab
		// 
		// *****************************************************************************

		internal void DrawTab(Graphics g, TabPage tabPage, int nIndex)
		{
			Rectangle r = GetTabRect(nIndex);

			// A rectangle at the origin with zero width marks a tab with no layout, which is
			// skipped.
			if (r.X == 0 && r.Y == 0 && r.Width == 0) return;

			// The unshrunk rectangle is kept for text placement.
			RectangleF recF = GetTabRect(nIndex);

			bool bSelected = (SelectedIndex == nIndex);

			// Insets the outline; for example, a tab rect (2,2,80,31) becomes (10,8,72,22).
			r = new Rectangle(r.X + 8, r.Y + 6, r.Width - 8, r.Height - 9);

			//        ....
			//     .../|\...

			Point[] pts = new Point[11];
			// Top tabs get an 11-point outline with rounded upper corners that closes back at its
			// start. Every other alignment uses a 6-point outline with cut lower corners, padded
			// by repeating the first point.
			if (Alignment == TabAlignment.Top)
			{
				pts[0] = new Point(r.Left,	   r.Bottom - 0);
				pts[1] = new Point(r.Left,	   r.Top + 5);
				pts[2] = new Point(r.Left + 1, r.Top + 2);
				pts[3] = new Point(r.Left + 2, r.Top + 1);
				pts[4] = new Point(r.Left + 5, r.Top + 0);
				pts[5] = new Point(r.Right- 5, r.Top + 0);
				pts[6] = new Point(r.Right- 2, r.Top + 1);
				pts[7] = new Point(r.Right- 1, r.Top + 2);
				pts[8] = new Point(r.Right,	   r.Top + 5);
				pts[9] = new Point(r.Right,	   r.Bottom - 0);
				pts[10] = new Point(r.Left,	   r.Bottom - 0);
			}
			else
			{
				pts[0] = new Point(r.Left,	   r.Top);
				pts[1] = new Point(r.Right,	   r.Top);
				pts[2] = new Point(r.Right,	   r.Bottom - 3);
				pts[3] = new Point(r.Right - 3,r.Bottom);
				pts[4] = new Point(r.Left + 3, r.Bottom);
				pts[5] = new Point(r.Left,	   r.Bottom - 3);
				pts[6] = new Point(r.Left,	   r.Top);
				pts[7] = new Point(r.Left,	   r.Top);
				pts[8] = new Point(r.Left,	   r.Top);
				pts[9] = new Point(r.Left,	   r.Top);
				pts[10] = new Point(r.Left,	   r.Top);
			}

//hotTrack
			Brush br = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
			// Selected tabs fill light grey (240). Unselected tabs fill 245 when HotTrack is on
			// and the cursor is over them, otherwise white.
			if (bSelected)
				g.FillPolygon(new SolidBrush(Color.FromArgb(255, 240, 240, 240)), pts);
			else
			{
				if (HotTrack && (mmove == tabPage))
					g.FillPolygon(new SolidBrush(Color.FromArgb(255, 245, 245, 245)), pts);
				else
					g.FillPolygon(br, pts);
			}
			br.Dispose();

			if (bSelected)
				g.DrawPolygon(new Pen(Color.FromArgb(255, 220, 220, 220)), pts);
			else
				g.DrawPolygon(new Pen(Color.FromArgb(255, 220, 220, 220)), pts);


			// Lines in the fill colour are drawn over the outline's edge toward the page so the
			// selected tab runs into it. Left and Right alignments get no such lines.
			if (bSelected)
			{
				Pen p = new Pen(Color.FromArgb(255, 240, 240, 240));
				switch(Alignment)
				{
					case TabAlignment.Top:
						g.DrawLine(p, r.Left + 1, r.Bottom - 0, r.Right - 1, r.Bottom - 0);
						g.DrawLine(p, r.Left + 1, r.Bottom + 1, r.Right - 1, r.Bottom + 1);
						break;
					case TabAlignment.Bottom:
						g.DrawLine(p, r.Left + 1, r.Top, r.Right - 1, r.Top);
						g.DrawLine(p, r.Left + 1, r.Top - 1, r.Right - 1, r.Top - 1);
						g.DrawLine(p, r.Left + 1, r.Top - 2, r.Right - 1, r.Top - 2);
						break;
				}
				p.Dispose();
			}
			else
			{
				Pen p = new Pen(Color.FromArgb(255, 255, 255, 255));
				switch(Alignment)
				{
					case TabAlignment.Top:
						// The hovered tab's edge line matches its 245 fill so the shading stays
						// continuous.
						if (HotTrack && (mmove == tabPage))
							p = new Pen(Color.FromArgb(255, 245, 245, 245));
						g.DrawLine(p, r.Left + 1, r.Bottom - 0, r.Right - 1, r.Bottom - 0);
						break;
					case TabAlignment.Bottom:
						g.DrawLine(p, r.Left + 1, r.Top, r.Right - 1, r.Top);
						g.DrawLine(p, r.Left + 1, r.Top - 1, r.Right - 1, r.Top - 1);
						g.DrawLine(p, r.Left + 1, r.Top - 2, r.Right - 1, r.Top - 2);
						break;
				}
				p.Dispose();
			}

			// kresleni ikony
			if (tabPage.ImageIndex >= 0 && ImageList != null && ImageList.Images[tabPage.ImageIndex] != null)
			{
				int nMarginIcon = 8;
				Image img = ImageList.Images[tabPage.ImageIndex];
				Rectangle imageBounds = new Rectangle(r.X + nMarginIcon, r.Y + 1, img.Width, img.Height) ;
				imageBounds.Y = imageBounds.Y + (r.Height - img.Height) / 2;
				g.DrawImage(img, imageBounds);
			}


			// kresleni textu
			StringFormat StrFormat;
			StrFormat = new StringFormat();
			StrFormat.Alignment = StringAlignment.Center;
			StrFormat.LineAlignment = StringAlignment.Center;
			br = new SolidBrush(tabPage.ForeColor);

			// The text is centred in the full tab rectangle moved 3 pixels right and down, not in
			// the shrunk outline.
			recF = new RectangleF( recF.X + 3, recF.Y + 3, recF.Width, recF.Height);
			g.DrawString( tabPage.Text, Font, br, recF, StrFormat);
		}

		// *****************************************************************************
		// 
		// OnCreateControl & FlatTabControl_SelectedIndexChanged & Pomocne funkce
		// 
		// *****************************************************************************

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		private void FlatTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Repainting on selection change moves the selected fill and connecting lines to the
			// new tab.
			Invalidate();
		}

	}
}

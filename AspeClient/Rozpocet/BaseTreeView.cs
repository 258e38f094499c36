using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AspeSdilene;

using UtilityLibrary;
using System.Resources;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Summary description for BaseTreeView.
	/// </summary>
	public class BaseTreeView : TreeView
	{
		bool _drawLine = false;
        protected EventHandler onVScroll;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BaseTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion


		[DefaultValue(false)]
		public bool DrawLine
		{
			get { return _drawLine; }
			set { _drawLine = value; }
		}


		[Modify("QX", "11.10.2004", TypUpravy.Oprava)]
		protected override void WndProc(ref Message m)
		{
			// The base handler runs first so the scroll position and painting are already updated
			// before the checks below.
			base.WndProc (ref m);

			switch(m.Msg)
			{
				case 522:	// WM_MOUSEWHEEL
					CheckScroll();
					break;
				case 277:	// WM_VSCROLL
					// Only the thumb-drag notification counts here; line and page clicks on the
					// scroll bar are not checked.
					if (m.WParam.ToInt32() == 8 )	// drag
						CheckScroll();
					break;
				case 15:	// WM_PAINT
					// Separator lines are drawn over the finished base paint, and only when
					// enabled and the tree has nodes.
					if (DrawLine && this.Nodes.Count > 0)
						KresliRadkyStromu();
					break;
			}
		}


		TreeNode _firstNode = null;

		/// <summary>
		/// kontroluje proběhnutí řádkování nebo drag po svislém scrollovacím 
		/// </summary>
		[Modify("QX", "11.10.2004", TypUpravy.Oprava)]
		private void CheckScroll()
		{
			// The node at the top-left corner identifies the scroll position; a change of that
			// node means the view scrolled vertically.
			TreeNode node = this.GetNodeAt(0, 0);
			if (node != _firstNode)
			{
				// The first check only records the top node, so no event is raised before a
				// previous position is known.
				if (_firstNode != null)
				{
					// je to v kombinaci s tooltip v treeview generováno druhé FireVScroll
					FireVScroll(new EventArgs());	
				}
				_firstNode = node;
			}
		}

		/// <summary>
		/// Narozdíl od klasické kresby má tato kresba rozdílný plný interlines
		/// </summary>
		[Modify("QX", "11.10.2004", TypUpravy.Oprava)]
		private void KresliRadkyStromu()
		{
			int x = 0;	// x souřadnice bodu ze které se snažíme získat node
			int y = 0;	// y souřadnice bodu ze které se snažíme získat node

            // A Graphics for the window handle is created on every paint and disposed below.
            Graphics g = Graphics.FromHwnd(this.Handle);
            using(Pen p = new Pen(SystemColors.Control))
            {
	        // Steps one ItemHeight at a time down the control, so each visible row is hit once,
	        // e.g. 160 pixels high at 16 per row gives 11 probes.
	        while (y <= this.Height)
	        {
		        TreeNode node1 = this.GetNodeAt(x, y);
		        if (node1 != null)
		        {
			        Rectangle bounds = node1.Bounds;
			        // The line sits on the last pixel row of the node and runs from the node's
			        // left edge to the control's right edge.
			        g.DrawLine(p, bounds.Left, bounds.Bottom - 1, this.Width, bounds.Bottom - 1);
		        }
		        y += this.ItemHeight;
	        }
	        }
            g.Dispose();
        }

		/// <summary>
		/// odchyt posuvu scroll barem
		/// </summary>
		[Modify("QX", "11.10.2004", TypUpravy.Oprava)]
		public event EventHandler VScroll
		{
			add
			{
				onVScroll += value;
			}
			remove
			{
				onVScroll -= value;
			}
		}

		/// <summary>
		/// vyvolání události VScroll
		/// </summary>
		[Modify("QX", "11.10.2004", TypUpravy.Oprava)]
		private void FireVScroll(EventArgs e)
		{
			if (onVScroll != null) 
			{
				onVScroll(this, e);
			}
		}
	}
}

/*
 * Extends the WinForms tree view with two additions: optional separator lines drawn under each
 * visible row after a paint, and a VScroll event raised when the top visible node changes. WndProc
 * drives both. It hands paint messages to KresliRadkyStromu and scroll-related messages to
 * CheckScroll, which keeps the last seen top node in _firstNode to detect a change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using AspeSdilene;

namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Třída BaseTreeView.
	/// </summary>
	public class BaseTreeView : TreeView
	{

        /// <summary>
        /// DECLARATIONS
        /// </summary>
		private	bool		_drawLine;		
		/// <summary>
		/// Backs the VScroll event and stays null while no handler is attached, which is why
		/// FireVScroll checks it before invoking.
		/// </summary>
		protected	EventHandler	onVScroll;
		private System.ComponentModel.Container components;

        /// <summary>
        /// Construct BaseTreeView
        /// </summary>
        public BaseTreeView() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method Dispose
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        
        
        /// <summary>
        /// PUBLIC INTERFACE
        /// </summary>
		[DefaultValue (false)]
		public bool	DrawLine
		{
			get
			{
			    return _drawLine;
			}
			set
			{
				_drawLine = value;
			}
		}
		
		/// <summary>
        /// Method WndProc
        /// </summary>
		[ModifyAttribute("AB","11.10.2004")]
		protected override void WndProc(ref Message m)
		{		
			// The base handler runs first so that, for a paint message, the extra lines are drawn
			// on top of what the tree has just painted.
			base.WndProc(ref m);
            switch (m.Msg)
            {
                // 0x000F is the Win32 paint message. 0x0113, 0x0115 and 0x020A are the timer,
                // vertical scroll and mouse wheel messages, and any of them can move the visible
                // rows.
                case 0x000F:
                    if (DrawLine && Nodes.Count >0 ) KresliRadkyStromu();
                    break;
                case 0x0113:
                case 0x0115:
                case 0x020A:
                    CheckScroll();
                    break;
            }
		}

        /// <summary>
        /// Top visible node at the last check, and null before the first one.
        /// </summary>
        private TreeNode _firstNode;

        /// <summary>
        /// Method CheckScroll
        /// </summary>
		[ModifyAttribute("AB","11.10.2004")]
		private void CheckScroll()
        {                                    
            TreeNode top = GetNodeAt(0,0);
			if (top != _firstNode)
            {
				// The first change, from null, only records the node, so no event fires before a
				// baseline exists.
				if (_firstNode != null)
                {					
					FireVScroll(new EventArgs());
				}
				_firstNode = top;
			}
        }

        /// <summary>
        /// Method KresliRadkyStromu
        /// </summary>
		[ModifyAttribute("AB","11.10.2004")]
		private void KresliRadkyStromu()
        {
            int x = 0;
            int y = 0;

            using (Graphics gr = Graphics.FromHwnd(Handle))
            {
            	using (Pen pen = new Pen(SystemColors.Control))
            	{
            	  	// Probes the client area every ItemHeight pixels from y = 0 and draws along
            	  	// the bottom edge of each node hit at x = 0. With Height 100 and ItemHeight
            	  	// 16, y takes 0, 16, … 96, giving seven probes.
            	  	while (y<=Height)
					{
						TreeNode tn = GetNodeAt(x, y);
						if (tn != null)
						{
							Rectangle r = tn.Bounds;
							gr.DrawLine(pen, r.Left, r.Bottom - 1 , this.Width, r.Bottom - 1) ;
						}							
						y += this.ItemHeight;
					}
            	}
            }
        }

        /// <summary>
        /// EVENT DEFINITION
        /// </summary>
		[ModifyAttribute("AB","11.10.2004")]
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
        /// Method FireVScroll
        /// </summary>
        /// <param name="e">System.EventArgs</param>
		[ModifyAttribute("AB","11.10.2004")]
		private void FireVScroll(EventArgs e)
		{
			if (onVScroll != null)
			{
				onVScroll(this, e);
            }			
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

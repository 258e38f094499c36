using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.ucUdaje
{
	/// <summary>
	/// Owner-drawn tab control. It keeps a per-page visibility map keyed by TabPage.Name, plus a
	/// change flag.
	/// </summary>
	public class TabControlEx : System.Windows.Forms.TabControl
	{
		/// <summary>
		/// Values are bools keyed by page Name. A page with no entry is ignored by AddTab and
		/// RemoveTab, because object.Equals(null, bool) is false.
		/// </summary>
		public Hashtable TabPage_visible;
		public TabPage LastSelected;
		
		/// <summary>
		/// Set only when a visibility entry actually flips. It starts as true.
		/// </summary>
		public bool _zmenaZal = true;

		public TabControlEx()
		{
			TabPage_visible = new Hashtable();
			// DrawItem fires only in an owner-draw mode.
			base.DrawMode = TabDrawMode.OwnerDrawFixed;
			base.DrawItem += new DrawItemEventHandler(this.TabControlEx_DrawItem);
			
		}

		/// <summary>
		/// Změna při uložení a načtení formuláře, ve kterém je Tabcontrol
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ZmenaTabPages
		{
			get {return this._zmenaZal;}
			set {this._zmenaZal = value;}
		}

		private void TabControlEx_DrawItem(object sender, DrawItemEventArgs e)
		{
			TabControl tc = (TabControl) sender;
			TabPage cp = tc.TabPages[e.Index];
			string tt = cp.Text;
			Graphics g = e.Graphics;
			System.Drawing.Brush fontBrush = new SolidBrush(this.ForeColor);
			StringFormat AligmentFormat = new StringFormat();
			AligmentFormat.Alignment = StringAlignment.Center;
			g.FillRectangle(new SolidBrush(cp.BackColor), e.Bounds);
			
			// Obrazek v Tabu
			Image img = null;
            // to porovnani je kvuli prepinani tabu pri nastaveni v Designeru, kdy v DesignMode SelectedIndex neni nastaven
			if (this.TabPages[e.Index].ImageIndex > -1 && this.ImageList != null)
			{
				img = this.ImageList.Images[this.TabPages[e.Index].ImageIndex];
			}
			else if (this.TabPages[e.Index].ImageIndex > 0 && this.ImageList != null)
			{
				img = this.ImageList.Images[e.Index];
			}
			if (img != null)
			{
				Rectangle rt1 = this.GetTabRect(e.Index);
				// The image is a square of side Height-2 at the tab's right edge. For example,
				// Right 100 and Height 20 draw an 18x18 image at x=79, y=3.
				g.DrawImage(img, rt1.Right - rt1.Height - 1, 3, rt1.Height - 2, rt1.Height - 2);
			}


			Rectangle tR = e.Bounds;
			// The text is drawn 2 px lower and centred horizontally.
			tR.Offset(0, 2);
			g.DrawString(tt, tc.Font, fontBrush, tR, AligmentFormat);
		}

        /// <summary>
        /// Zneviditelni tabpage a udela nambrany (neaktivni)
        /// </summary>
        /// <param name="t">TabPage k odstraneni</param>
		public void RemoveTab(TabPage t)
		{
			if (object.Equals(this.TabPage_visible[t.Name], true))
			{
				this._zmenaZal = true;
				this.TabPage_visible[t.Name] = false;
			}
		}
		
        /// <summary>
        /// Ukaze tabpage a udela (ne)barevney (aktivni)
        /// </summary>
        /// <param name="t">TabPage k pridani</param>
		public void AddTab(TabPage t)
		{
			if (object.Equals(TabPage_visible[t.Name], false))
			{
				this._zmenaZal = true;
				TabPage_visible[t.Name] = true;
			}
		}


        /// <summary>
        /// Vlozi TabPage na pozadovane misto
        /// </summary>
        /// <param name="tabNumber">Cislo tabpage, na ktery chci vlozit tp</param>
        /// <param name="tp">tabpage, ktery chci vlozit</param>
		public void VlozTab(int tabNumber,TabPage tp)
		{
			int CountTab =this.Controls.Count;
			// An out-of-range tabNumber appends tp at the end. An in-range one is the slot tp is
			// rebuilt into.
			if(tabNumber < 0 || tabNumber > CountTab)
			{
				this.Controls.Add(tp);
				return;
			}
			else
			{
				int selIndex = tabNumber;

				Control[] controls = new Control[CountTab];
				Controls.CopyTo(controls,0);
				// With 4 pages and tabNumber 2, the new order is p0, p1, tp, p2, p3. Index 2 is
				// then selected, which is tp.
				this.Controls.Clear();	
			
				for(int i=0;i < selIndex;i++)
				{
					this.Controls.Add(controls[i]);
				}
				
				this.Controls.Add(tp);
				
				for (int i=selIndex;i<CountTab;i++)
				{
					this.Controls.Add(controls[i]);
				}

				this.SelectedIndex = selIndex;
			}
		}
	}
}

/*
 * Fills a tree grid with plan rows from a DataTable. The rows are filtered by date range, type and
 * optional stage codes, then grouped by znacka and unit key. Each group gets a level-0 total row
 * and, under it, level-1 rows with one per distinct start date. Each row shows price, quantity and
 * unit price. A context menu on the grid expands or collapses every top-level row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace AspeClient.modulVyrobniPlan.Controlling
{
    public class ucPlan : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ContextMenuStrip menuGrid;
		private System.Windows.Forms.ToolStripMenuItem miExpandAll;
		private System.Windows.Forms.ToolStripMenuItem miCollapseAll;
		/// <summary>
		/// The grid has a header at row 0, and its tree is drawn in column 1. The code addresses
		/// columns by the keys POL, CENA, mj, mnozstvi and jc.
		/// </summary>
		public C1.Win.C1FlexGrid.C1FlexGrid fgPlan;

		public ucPlan()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the grid from the rows of dtPlan that match the filter. The grid is left with
		/// totals collapsed, the first column frozen, and price-only columns shown if jenCenu is
		/// true.
		/// </summary>
		public void ZobrazData(DateTime dtOd, DateTime dtDo, ArrayList kody, DataTable dtPlan, int k_typ_pkv, Image ikona, bool jenCenu)
		{
			// Paired with EndInit in the finally block, so the grid leaves init mode even if a
			// cast below throws.
			fgPlan.BeginInit();
			try
			{
				#region smazani stareho
				// Starts at 1 so the header row survives.
				fgPlan.Rows.RemoveRange(1, fgPlan.Rows.Count - 1);
				#endregion
				fgPlan.Cols["mnozstvi"].Visible = !jenCenu;
				fgPlan.Cols["jc"].Visible = !jenCenu;
				fgPlan.Cols["mj"].Visible = !jenCenu;

				// Adding one day and using a strict "<" makes the whole dtDo day count. For
				// example, dtDo of the 31st keeps rows with do before the 1st of the next month.
				string where = string.Format("od >= '{0}' and do < '{1}'", dtOd.ToString("d"), dtDo.AddDays(1).ToString("d"));
				where += string.Format(" and k_typ_pkv = {0}", k_typ_pkv);
				if (kody != null && kody.Count > 0)
				{
					where += " and (";
					for (int i = 0; i < kody.Count; i++)
					{
						where += string.Format("k_etapa = {0}", (int)kody[i]);
						if (i < kody.Count - 1)
						{
							where += " or ";
						}
					}
					where += ")";
				}
				// The sort keeps each znacka's rows, and within them each start date's rows, next
				// to each other, which the single-pass grouping below relies on.
				DataRow[] rows = dtPlan.Select(where, "znacka, mj, od, do");
				if (rows.Length > 0)
				{
					// These track the group and period being accumulated. The PoTydnech pair holds
					// the current start date's sums, and the other pair holds the whole group's
					// sums.
					string znacka = string.Empty;
					int k_mj = -1;
					DateTime od = DateTime.MinValue;
					decimal cenaSouctPoTydnech = decimal.Zero;
					decimal mnozstviSouctPoTydnech = decimal.Zero;
					decimal cenaSouct = decimal.Zero;
					decimal mnozstviSouct = decimal.Zero;

					Row rNewPol = null;
					Row rCelkem = null;
					for (int i = 0; i < rows.Length; i++)
					{
						DataRow row = rows[i];
						// A new znacka or k_mj starts a group. A k_mj that is not an int counts as
						// 0.
						if (znacka != row["znacka"].ToString().Trim() ||
							k_mj != (row["k_mj"] is int ? (int)row["k_mj"] : 0))
						{
							if (rNewPol != null)
							{
								fgPlan[rNewPol.Index, "CENA"] = cenaSouctPoTydnech;
								fgPlan[rNewPol.Index, "mnozstvi"] = mnozstviSouctPoTydnech;
								fgPlan[rNewPol.Index, "jc"] = mnozstviSouctPoTydnech == decimal.Zero ? decimal.Zero : cenaSouctPoTydnech / mnozstviSouctPoTydnech;
							}
							if (rCelkem != null)
							{
								fgPlan[rCelkem.Index, "CENA"] = cenaSouct;
								fgPlan[rCelkem.Index, "mnozstvi"] = mnozstviSouct;
								fgPlan[rCelkem.Index, "jc"] = mnozstviSouct == decimal.Zero ? decimal.Zero : cenaSouct / mnozstviSouct;
							}
							// The total row starts at zero. Both new rows get their real values
							// when their group or period is closed.
							rCelkem = pridejRadek(row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim(), row["mj"] is string ? row["mj"].ToString().Trim() : string.Empty, 
								decimal.Zero, decimal.Zero, ikona, 0);
							rNewPol = pridejRadek(((DateTime)row["od"]).ToString("d") + " - " + ((DateTime)row["do"]).ToString("d"), row["mj"] is string ? row["mj"].ToString().Trim() : string.Empty,
								cenaSouctPoTydnech, mnozstviSouctPoTydnech, null, 1);
							znacka = row["znacka"].ToString().Trim();
							k_mj = row["k_mj"] is int ? (int)row["k_mj"] : 0;
							od = (DateTime)row["od"];
							cenaSouctPoTydnech = (decimal)row["cena"];
							mnozstviSouctPoTydnech = (decimal)row["mnozstvi"];

							cenaSouct = cenaSouctPoTydnech;
							mnozstviSouct = mnozstviSouctPoTydnech;
						}
						else if (od != (DateTime)row["od"])
						{
							// Within the same group, a new start date closes the previous period
							// row, opens another and folds its first values into the group total.
							if (rNewPol != null)
							{
								fgPlan[rNewPol.Index, "CENA"] = cenaSouctPoTydnech;
								fgPlan[rNewPol.Index, "mnozstvi"] = mnozstviSouctPoTydnech;
								fgPlan[rNewPol.Index, "jc"] = mnozstviSouctPoTydnech == decimal.Zero ? decimal.Zero : cenaSouctPoTydnech / mnozstviSouctPoTydnech;
							}
							rNewPol = pridejRadek(((DateTime)row["od"]).ToString("d") + " - " + ((DateTime)row["do"]).ToString("d"), row["mj"] is string ? row["mj"].ToString().Trim() : string.Empty,
								cenaSouctPoTydnech, mnozstviSouctPoTydnech, null, 1);
							od = (DateTime)row["od"];
							cenaSouctPoTydnech = (decimal)row["cena"];
							mnozstviSouctPoTydnech = (decimal)row["mnozstvi"];

							cenaSouct += cenaSouctPoTydnech;
							mnozstviSouct += mnozstviSouctPoTydnech;
						}
						else
						{
							// Same group and start date: the row adds to both the period and group
							// sums. For example, periods of 100/10 and 50/5 give 150/15 with jc
							// 10, and an extra period of 30/0 gives jc 0 and a total of 180/15
							// with jc 12.
							cenaSouctPoTydnech += (decimal)row["cena"];
							mnozstviSouctPoTydnech += (decimal)row["mnozstvi"];

							cenaSouct += (decimal)row["cena"];
							mnozstviSouct += (decimal)row["mnozstvi"];
						}
					}
					// The last period and group have no following row to close them, so they are
					// written here.
					if (rNewPol != null)
					{
						fgPlan[rNewPol.Index, "CENA"] = cenaSouctPoTydnech;
						fgPlan[rNewPol.Index, "mnozstvi"] = mnozstviSouctPoTydnech;
						fgPlan[rNewPol.Index, "jc"] = mnozstviSouctPoTydnech == decimal.Zero ? decimal.Zero : cenaSouctPoTydnech / mnozstviSouctPoTydnech;
					}
					if (rCelkem != null)
					{
						fgPlan[rCelkem.Index, "CENA"] = cenaSouct;
						fgPlan[rCelkem.Index, "mnozstvi"] = mnozstviSouct;
						fgPlan[rCelkem.Index, "jc"] = mnozstviSouct == decimal.Zero ? decimal.Zero : cenaSouct / mnozstviSouct;
					}
					setCollapsedState(true);

					foreach (Row r in fgPlan.Rows)
					{
						// Row 0 is the header and keeps its own style.
						if (r.Index > 0)
						{
							if (r.IsNode && r.Node.Level == 0)
							{
								fgPlan.SetCellStyle(r.Index, fgPlan.Cols["POL"].Index, fgPlan.Styles["Frozen"]);
							}
							else
							{
								fgPlan.SetCellStyle(r.Index, fgPlan.Cols["POL"].Index, fgPlan.Styles["Frozen2"]);
							}
						}
					}
					// Keeps the description column visible while scrolling.
					fgPlan.Cols.Frozen = 1;
				}
			}
			finally
			{
				fgPlan.EndInit();
				// Runs even when no rows matched, so the cleared grid is redrawn.
				fgPlan.Refresh();
			}
		}

		public void ClearData()
		{
			// Removes all data rows but keeps the header row.
			fgPlan.Rows.RemoveRange(1, fgPlan.Rows.Count - 1);
		}

		#region METODY PRO PRACI S GRIDEM
		/// <summary>
		/// Appends a tree node at the given level. It is filled with the description, unit, price
		/// and quantity, and jc is computed from them.
		/// </summary>
		private Row pridejRadek(string popis, string mj, decimal cena, decimal mnozstvi, Image ikona, int level)
		{
			Row r = fgPlan.Rows.Add();
			r.IsNode = true;
			r.Node.Level = level;
			if (ikona != null)
			{
				r.Node.Image = ikona;
			}
			fgPlan[r.Index, "POL"] = popis;
			fgPlan[r.Index, "CENA"] = cena;
			fgPlan[r.Index, "mj"] = mj;
			fgPlan[r.Index, "mnozstvi"] = mnozstvi;
			// Zero quantity gives a unit price of 0 instead of a division error.
			fgPlan[r.Index, "jc"] = mnozstvi == decimal.Zero ? decimal.Zero : cena / mnozstvi;
			return r;
		}

		private void setCollapsedState(bool state)
		{
			// Only level-0 nodes are toggled. Level-1 rows follow their parent's state.
			foreach (Row r in fgPlan.Rows)
			{
				// nejvyssi uroven, zabalim nebo rozbalim, pokud je to jiz potreba
				if (r.IsNode && r.Node.Level == 0)
					r.Node.Collapsed = state;
			}
		}
		#endregion

		#region GRID
		private void fgPlan_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Converts the click point through the user control to screen coordinates and
				// opens the context menu there.
				Point mp = this.PointToScreen(new Point(e.X, e.Y));
				this.menuGrid.Show(mp.X, mp.Y);
			}
		}
		#endregion

		#region MENU - KONTEXTOVA NABIDKA ZE GRIDU
		private void miExpandAll_Click(object sender, System.EventArgs e)
		{
			setCollapsedState(false);
		}

		private void miCollapseAll_Click(object sender, System.EventArgs e)
		{
			setCollapsedState(true);
		}
		#endregion

		#region POMOCNE METODY
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPlan));
			this.fgPlan = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.fgPlan)).BeginInit();
			this.menuGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// fgPlan
			// 
			this.fgPlan.AccessibleDescription = null;
			this.fgPlan.AccessibleName = null;
			resources.ApplyResources(this.fgPlan, "fgPlan");
			this.fgPlan.BackColor = System.Drawing.SystemColors.Window;
			this.fgPlan.BackgroundImage = null;
			this.fgPlan.Font = null;
			this.fgPlan.Name = "fgPlan";
			this.fgPlan.Rows.Count = 1;
			this.fgPlan.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgPlan.Styles"));
			this.fgPlan.Tree.Column = 1;
			this.fgPlan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fgPlan_MouseUp);
			// 
			// menuGrid
			// 
			this.menuGrid.AccessibleDescription = null;
			this.menuGrid.AccessibleName = null;
			resources.ApplyResources(this.menuGrid, "menuGrid");
			this.menuGrid.BackgroundImage = null;
			this.menuGrid.Font = null;
			this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExpandAll,
            this.miCollapseAll});
			this.menuGrid.Name = "menuGrid";
			// 
			// miExpandAll
			// 
			this.miExpandAll.AccessibleDescription = null;
			this.miExpandAll.AccessibleName = null;
			resources.ApplyResources(this.miExpandAll, "miExpandAll");
			this.miExpandAll.BackgroundImage = null;
			this.miExpandAll.Name = "miExpandAll";
			this.miExpandAll.ShortcutKeyDisplayString = null;
			this.miExpandAll.Click += new System.EventHandler(this.miExpandAll_Click);
			// 
			// miCollapseAll
			// 
			this.miCollapseAll.AccessibleDescription = null;
			this.miCollapseAll.AccessibleName = null;
			resources.ApplyResources(this.miCollapseAll, "miCollapseAll");
			this.miCollapseAll.BackgroundImage = null;
			this.miCollapseAll.Name = "miCollapseAll";
			this.miCollapseAll.ShortcutKeyDisplayString = null;
			this.miCollapseAll.Click += new System.EventHandler(this.miCollapseAll_Click);
			// 
			// ucPlan
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.fgPlan);
			this.Font = null;
			this.Name = "ucPlan";
			((System.ComponentModel.ISupportInitialize)(this.fgPlan)).EndInit();
			this.menuGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Synchronizovaný seznam rozpočtu (záložka Seznam modulu rozpočtu): řádek na každý uzel, který strom rozpočtu
	/// právě ukazuje (RozpocetStrom.AktualizujGrid posílá viditelné uzly od horního). Ceny řádků dává
	/// IRstrom.VypocetCenProSynchroGrid varianty (k_vety a typ_uzlu řádků, klíč KodRStrom), součty za celý strom
	/// IRstrom.KompletSouctyRstrom (klíč kod uzlu r_strom), doplněné DoplnSouctyVse2. Výběr řádku hlásí
	/// OnSynchronizujPolozky (pořadí mezi viditelnými uzly, strom vybere uzel); pravé tlačítko otevře kontextové menu
	/// hromadných akcí modulu nad uzlem řádku (kontext 2: typUzlu a kodObecny).
	/// Napsáno podle volajících (modulRozpocetControl); žádný soubor ho nenese.
	/// </summary>
	public class RozpocetGrid : DataGridView
	{
		public delegate void SynchronizaceVybranychPolozekCallBack(object zdroj, int y);

		/// <summary>Uživatel vybral řádek; y je jeho pořadí mezi viditelnými uzly stromu.</summary>
		public event SynchronizaceVybranychPolozekCallBack OnSynchronizujPolozky;

		private const string SloupecNazev = "nazev";
		private const string PrefixSouctu = "soucet_";

		/// <summary>Uzly řádků (TreeNode), v pořadí řádků.</summary>
		private ArrayList uzly = new ArrayList();
		/// <summary>Součty za celý strom (KompletSouctyRstrom), dokud je SmazDopocitane nezahodí.</summary>
		private DataTable soucty;
		private bool plnim;
		private Font tucne;

		/// <summary>Sloupec, v němž se při synchronizaci se stromem vybírá buňka.</summary>
		public int col;
		/// <summary>Typ uzlu řádku, nad nímž bylo naposledy otevřeno kontextové menu (int TYP_UZLU).</summary>
		public int typUzlu = -1;
		/// <summary>Kód věty uzlu řádku, nad nímž bylo naposledy otevřeno kontextové menu.</summary>
		public int kodObecny = -1;
		/// <summary>Typ ceny varianty (InitSNovymiParametry ho bere z varianty).</summary>
		public TypCeny_Varianta typCenyV;

		private RozpocetStrom linkNatvRozpocet;
		private modulRozpocetControl modulControl;

		public RozpocetGrid()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			ReadOnly = true;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.CellSelect;
			MultiSelect = false;
		}

		/// <summary>Strom rozpočtu, jehož viditelné uzly seznam ukazuje.</summary>
		public RozpocetStrom LinkNatvRozpocet
		{
			get { return linkNatvRozpocet; }
			set { linkNatvRozpocet = value; }
		}

		/// <summary>Modul, jehož kontextové menu hromadných akcí seznam otevírá.</summary>
		public modulRozpocetControl linkNaModulControl
		{
			get { return modulControl; }
			set { modulControl = value; }
		}

		/// <summary>Nová varianta nebo nové zobrazení: zahodí řádky, sloupce i součty a převezme typ ceny varianty.</summary>
		public void InitSNovymiParametry(modulRozpocetControl modul)
		{
			modulControl = modul;
			ZrusGrid();
			if (AktualniV.Varianta != null && AktualniV.Varianta.IVar != null)
				typCenyV = AktualniV.Varianta.IVar.TypCeny;
		}

		/// <summary>Vyprázdní seznam (řádky, sloupce, součty).</summary>
		public void ZrusGrid()
		{
			plnim = true;
			try
			{
				Rows.Clear();
				Columns.Clear();
			}
			finally { plnim = false; }
			uzly.Clear();
			soucty = null;
			col = 0;
			typUzlu = -1;
			kodObecny = -1;
		}

		/// <summary>Zahodí dopočítané součty; v seznamu zůstanou prázdné, dokud je DoplnSouctyVse2 nespočítá znovu.</summary>
		public void SmazDopocitane()
		{
			soucty = null;
			foreach (DataGridViewColumn c in Columns)
			{
				if (!c.Name.StartsWith(PrefixSouctu)) continue;
				foreach (DataGridViewRow r in Rows)
					r.Cells[c.Index].Value = null;
			}
		}

		/// <summary>Naplní řádky k uzlům (TreeNode s Uzel v Tag), které strom právě ukazuje.</summary>
		public void AktualizujGrid(ArrayList nodes)
		{
			uzly = nodes != null ? new ArrayList(nodes) : new ArrayList();
			IVarianta var = AktualniV.Varianta != null ? AktualniV.Varianta.IVar : null;

			DataTable dotaz = new DataTable();
			dotaz.Columns.Add("k_vety", typeof(int));
			dotaz.Columns.Add("typ_uzlu", typeof(int));
			foreach (TreeNode tn in uzly)
			{
				Uzel u = tn.Tag as Uzel;
				if (u == null || u.KodRStrom == ConstDef.NOVAPOLOZKA) continue;
				dotaz.Rows.Add(u.Kod, (int)u.TypUzlu);
			}
			DataTable ceny = null;
			if (var != null && dotaz.Rows.Count > 0)
				ceny = ((IRstrom)var).VypocetCenProSynchroGrid(dotaz, false);

			plnim = true;
			try
			{
				if (!Columns.Contains(SloupecNazev))
					Columns.Add(SloupecNazev, StringResource.GetString("strNazev"));
				if (ceny != null)
				{
					foreach (DataColumn dc in ceny.Columns)
					{
						if (dc.ColumnName == "KodRStrom" || dc.ColumnName == "k_vety" || dc.ColumnName == "typ_uzlu") continue;
						if (!Columns.Contains(dc.ColumnName))
						{
							int i = Columns.Add(dc.ColumnName, dc.ColumnName);
							NastavFormat(Columns[i], dc.DataType);
						}
					}
				}

				Rows.Clear();
				foreach (TreeNode tn in uzly)
				{
					int r = Rows.Add();
					DataGridViewRow radek = Rows[r];
					radek.Tag = tn;
					radek.Cells[SloupecNazev].Value = new string(' ', 2 * tn.Level) + tn.Text;
					Uzel u = tn.Tag as Uzel;
					if (u == null || ceny == null) continue;
					DataRow dr = ceny.PrimaryKey.Length > 0 ? ceny.Rows.Find(u.KodRStrom) : null;
					if (dr == null) continue;
					foreach (DataColumn dc in ceny.Columns)
					{
						if (Columns.Contains(dc.ColumnName) && dc.ColumnName != SloupecNazev)
							radek.Cells[dc.ColumnName].Value = dr[dc] == DBNull.Value ? null : dr[dc];
					}
				}
			}
			finally { plnim = false; }

			if (soucty != null)
				DoplnSoucty();
			ObraviGrid(false);
		}

		/// <summary>
		/// Doplní součty za celý strom (KompletSouctyRstrom) ke všem řádkům. PrepocetVzdy je načte znovu,
		/// PrepoctiJeliPotreba jen když ještě načteny nejsou, NeprovadetPrepocet ukáže jen ty, které už jsou.
		/// </summary>
		public void DoplnSouctyVse2(ChovaniPrepoctu chovani)
		{
			IVarianta var = AktualniV.Varianta != null ? AktualniV.Varianta.IVar : null;
			if (var == null) return;
			if (chovani == ChovaniPrepoctu.PrepocetVzdy || (chovani == ChovaniPrepoctu.PrepoctiJeliPotreba && soucty == null))
			{
				Cursor kurzor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					soucty = ((IRstrom)var).KompletSouctyRstrom();
				}
				finally { Cursor.Current = kurzor; }
			}
			if (soucty != null)
				DoplnSoucty();
		}

		private void DoplnSoucty()
		{
			plnim = true;
			try
			{
				foreach (DataColumn dc in soucty.Columns)
				{
					if (dc.ColumnName == "kod") continue;
					string jmeno = PrefixSouctu + dc.ColumnName;
					if (!Columns.Contains(jmeno))
					{
						int i = Columns.Add(jmeno, dc.ColumnName);
						NastavFormat(Columns[i], dc.DataType);
					}
				}
				foreach (DataGridViewRow radek in Rows)
				{
					TreeNode tn = radek.Tag as TreeNode;
					Uzel u = tn != null ? tn.Tag as Uzel : null;
					DataRow dr = u != null && soucty.PrimaryKey.Length > 0 ? soucty.Rows.Find(u.KodRStrom) : null;
					foreach (DataColumn dc in soucty.Columns)
					{
						if (dc.ColumnName == "kod") continue;
						radek.Cells[PrefixSouctu + dc.ColumnName].Value = dr == null || dr[dc] == DBNull.Value ? null : dr[dc];
					}
				}
			}
			finally { plnim = false; }
		}

		private static void NastavFormat(DataGridViewColumn c, Type typ)
		{
			if (typ == typeof(decimal) || typ == typeof(double) || typ == typeof(float))
			{
				c.DefaultCellStyle.Format = "N2";
				c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}
		}

		/// <summary>
		/// Obarví řádky: řádek uzlu vybraného ve stromu tučně, uzly vyšší úrovně (bez rodiče) podbarvené.
		/// prekreslit: hned překreslit.
		/// </summary>
		public void ObraviGrid(bool prekreslit)
		{
			TreeNode vybrany = linkNatvRozpocet != null ? linkNatvRozpocet.SelectedNode : null;
			foreach (DataGridViewRow radek in Rows)
			{
				TreeNode tn = radek.Tag as TreeNode;
				bool jeVybrany = tn != null && tn == vybrany;
				if (jeVybrany && tucne == null) tucne = new Font(Font, FontStyle.Bold);
				radek.DefaultCellStyle.Font = jeVybrany ? tucne : null;
				radek.DefaultCellStyle.BackColor = tn != null && tn.Parent == null ? SystemColors.Control : Color.Empty;
			}
			if (prekreslit)
				Invalidate();
		}

		/// <summary>Vybraná buňka: zapamatuje sloupec a ohlásí pořadí řádku (strom vybere jeho uzel).</summary>
		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (plnim || e.RowIndex < 0) return;
			if (e.ColumnIndex >= 0) col = e.ColumnIndex;
			if (OnSynchronizujPolozky != null)
				OnSynchronizujPolozky(this, e.RowIndex);
		}

		/// <summary>Pravé tlačítko nad řádkem: vybere ho a otevře kontextové menu hromadných akcí nad jeho uzlem.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Right) return;
			HitTestInfo hti = HitTest(e.X, e.Y);
			if (hti.RowIndex < 0) return;
			TreeNode tn = Rows[hti.RowIndex].Tag as TreeNode;
			Uzel u = tn != null ? tn.Tag as Uzel : null;
			if (u == null) return;
			typUzlu = (int)u.TypUzlu;
			kodObecny = u.Kod;
			if (hti.ColumnIndex >= 0)
				CurrentCell = Rows[hti.RowIndex].Cells[hti.ColumnIndex];
			if (modulControl != null)
				modulControl.generujContextAkci(this, e.Location, 2);
		}
	}
}

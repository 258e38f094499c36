using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.SdileneCtrls.MR
{
	/// <summary>
	/// Seznam (grid) nad daty serverové komponenty xgrid (Ixgrid / ICisXGrid). Vzhled sloupců
	/// (VzhledGridu) dá server podle konfigurace ConfigNazev; data se čtou po stránkách
	/// PrereadLines řádků (VratData se začátkem od 1 a počtem, -1 = vše) a dočítají se, když se
	/// uživatel posune na konec. Filtrovací řádek posílá texty filtrů serveru v NastaveniGridu.
	/// Klíčem řádku je sloupec kod. Změnu vybraného řádku uživatelem hlásí událost RowChanged.
	/// </summary>
	public class XGrid : UserControl
	{
		public delegate void RowChangedHandler(object sender, SelectEventArgs e);

		public class SelectEventArgs : EventArgs
		{
			public SelectEventArgs() { }
			public SelectEventArgs(object klic) { this.klic = klic; }
			/// <summary>Klíč (sloupec kod) řádku, kterého se událost týká; null = žádný.</summary>
			public object klic;
		}

		public delegate void SelectionChangedHandler(object sender, SelectEventArgs e);
		/// <summary>Změnilo se zaškrtnutí řádků (ZobrazitCheckboxy).</summary>
		public event SelectionChangedHandler SelectionChanged;

		/// <summary>Buňka gridu: sloupec (index zobrazeného sloupce) a řádek.</summary>
		public class ColEditEventArgs : EventArgs
		{
			public ColEditEventArgs(int col, int row) { this.col = col; this.row = row; }
			public int col;
			public int row;
			/// <summary>BeforeColEdit: buňku neupravovat (029 HromadnaZmenaDodatku).</summary>
			public bool Cancel;
		}

		public delegate void ColEditHandler(object sender, ColEditEventArgs e);
		/// <summary>Uživatel začíná měnit buňku.</summary>
		public event ColEditHandler BeforeColEdit;
		/// <summary>Uživatel změnil buňku.</summary>
		public event ColEditHandler AfterColEdit;

		public event RowChangedHandler RowChanged;

		public delegate void RowColChangedHandler(object sender, SelectEventArgs e);
		/// <summary>Uživatel vybral jiný řádek (hlásí se spolu s RowChanged).</summary>
		public event RowColChangedHandler RowColChanged;

		public delegate void SelectHandler(object sender, SelectEventArgs e);
		/// <summary>Uživatel řádek vybral (dvojklik).</summary>
		public new event SelectHandler Select;

		public delegate void AfterFilterHandler(object sender, EventArgs e);
		/// <summary>Data se načetla znovu podle filtrů sloupců.</summary>
		public event AfterFilterHandler AfterFilter;

		/// <summary>
		/// Nadpis sloupce podle jména z definice sloupců (XML), přeložený jako nadpisy mřížky.
		/// </summary>
		public static string GetLocalizedColumnCaption(string nazev)
		{
			return StringResource.LoadXGridString(nazev);
		}

		/// <summary>Stisk tlačítka myši nad mřížkou (souřadnice v mřížce).</summary>
		public delegate void MouseDownHandler(object sender, MouseEventArgs e);

		public new event MouseDownHandler MouseDown;

		public delegate void AfterSortHandler(object sender, EventArgs e);
		/// <summary>Mřížka se seřadila podle sloupce (klepnutí na záhlaví, je-li grid.AllowSort).</summary>
		public event AfterSortHandler AfterSort;

		/// <summary>Sloupec zaškrtnutí řádku (ZobrazitCheckboxy).</summary>
		private const string SloupecOznaceno = "xgrid_oznaceno";

		public C1TrueDBGrid grid;

		private Ixgrid zdroj;
		private string configNazev;
		private VzhledGridu vzhled;
		private NastaveniGridu nastaveni;
		private DataSet data;
		private DataTable tabulka;
		private bool nactenoVse = true;
		private bool potlacUdalost;
		private int posledniRadek = -1;
		private bool zobrazitCheckboxy;
		private string mena;
		private bool filterLine;
		/// <summary>NastavFiltr mění text filtru; načte se až po PouzijFiltry.</summary>
		private bool nastavujiFiltr;
		/// <summary>SmazFiltry byl volán (čte a shazuje ButtonFilterRemoveBylStisknut).</summary>
		private bool filtrySmazany;

		public XGrid()
		{
			grid = new C1TrueDBGrid();
			grid.Dock = DockStyle.Fill;
			grid.AllowSort = false;
			grid.RowColChange += new RowColChangeEventHandler(grid_RowColChange);
			grid.DoubleClick += new EventHandler(grid_DoubleClick);
			grid.Filter += new FilterEventHandler(grid_Filter);
			grid.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(grid_Scroll);
			grid.HeadClick += new ColEventHandler(grid_HeadClick);
			grid.BeforeColEdit += new BeforeColEditEventHandler(grid_BeforeColEdit);
			grid.AfterColEdit += new ColEventHandler(grid_AfterColEdit);
			grid.MouseDown += delegate(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); };
			Controls.Add(grid);
		}

		/// <summary>
		/// Mřížka řadí až po ohlášení klepnutí na záhlaví; AfterSort se proto ohlásí po zpracování
		/// klepnutí.
		/// </summary>
		private void grid_HeadClick(object sender, ColEventArgs e)
		{
			if (grid.AllowSort && AfterSort != null && IsHandleCreated)
				BeginInvoke((MethodInvoker)delegate { if (AfterSort != null) AfterSort(this, EventArgs.Empty); });
		}

		#region Nastavení
		public bool AllowDragDrop
		{
			get { return grid.AllowDrag; }
			set { grid.AllowDrag = value; }
		}

		public bool AutoSearch { get; set; }

		/// <summary>Po dobu nastavení true se změna řádku (RowChanged, RowColChanged) neohlašuje.</summary>
		public bool SuppresRowColChanged { get; set; }

		public Color BackgroundColor
		{
			get { return grid.DeadAreaBackColor; }
			set { grid.DeadAreaBackColor = value; }
		}

		public bool EnabledButtonEnabled { get; set; }

		public bool FilterButtonEnabled { get; set; }

		/// <summary>Zobrazí filtrovací řádek nad daty.</summary>
		public bool FilterLine
		{
			get { return filterLine; }
			set { filterLine = value; grid.FilterBar = value; }
		}

		public int IndexPredchoziho { get; set; }

		/// <summary>Index vybraného řádku (-1 = žádný).</summary>
		public int IndexVybranehoRadku
		{
			get { return tabulka == null || tabulka.Rows.Count == 0 ? -1 : grid.Row; }
			set { VyberRadek(value); }
		}

		public bool PagingEnabled { get; set; }

		public bool PamatujOznacene { get; set; }

		/// <summary>Počet desetinných míst číselných sloupců.</summary>
		public int PocetMistZaTeckou { get; set; }

		public bool PovolHledani { get; set; }

		/// <summary>Počet řádků jedné načítané stránky.</summary>
		public int PrereadLines { get; set; }

		public bool RozlisovatFirmu { get; set; }

		public int SearchDelay { get; set; }

		public bool SettingEnabled { get; set; }

		public ArrayList ZakazaneSchovat { get; set; }

		/// <summary>Přidá před data sloupec se zaškrtnutím řádků (vyberVratOznacene).</summary>
		public bool ZobrazitCheckboxy
		{
			get { return zobrazitCheckboxy; }
			set { zobrazitCheckboxy = value; }
		}

		/// <summary>
		/// Měna varianty (IVarianta.VratMenuVarianty, značka c_meny), v níž seznam ukazuje ceny; nastavují ji
		/// stromy rozpočtu, realizace a ZBV před načtením seznamu (titulky sloupců s měnou dává konfigurace serveru).
		/// </summary>
		public string _NastavMenu
		{
			get { return mena; }
			set { mena = value; }
		}

		/// <summary>Jméno konfigurace gridu na serveru.</summary>
		public string ConfigNazev
		{
			get { return configNazev; }
		}

		/// <summary>Vzhled sloupců, jak ho vrátil server.</summary>
		public VzhledGridu NastaveniVzhledu
		{
			get { return vzhled; }
			set { vzhled = value; }
		}

		/// <summary>Nastavení (sloupce, třídění, filtry), které grid posílá serveru.</summary>
		public NastaveniGridu NastaveniGridu
		{
			get { return nastaveni; }
			set { nastaveni = value; }
		}

		/// <summary>Zobrazená data.</summary>
		public DataSet DataSet
		{
			get { return data; }
			set
			{
				data = value;
				tabulka = value != null && value.Tables.Count > 0 ? value.Tables[0] : null;
				BezUdalosti(delegate { grid.SetDataBinding(tabulka, ""); });
			}
		}
		#endregion

		/// <summary>
		/// Připojí grid ke zdroji dat: načte vzhled sloupců konfigurace a první stránku dat.
		/// </summary>
		public void NastavArgumenty(Ixgrid zdroj, string configNazev)
		{
			this.zdroj = zdroj;
			this.configNazev = configNazev;
			vzhled = zdroj.VratVzhled();
			nastaveni = new NastaveniGridu();
			DataRow[] sloupce = vzhled.NastaveniVzhledu.Select("", "poradi");
			for (int i = 0; i < sloupce.Length; i++)
			{
				VzhledGridu.NastaveniVzhleduRow v = (VzhledGridu.NastaveniVzhleduRow)sloupce[i];
				NastaveniGridu.NastaveniVzhleduRow n = nastaveni.NastaveniVzhledu.NewNastaveniVzhleduRow();
				n.kod = v.kod;
				n.poradi = i;
				n.sirka = v["sirka"] == DBNull.Value ? 0 : v.sirka;
				nastaveni.NastaveniVzhledu.Rows.Add(n);
			}
			data = null;
			Obnov();
		}

		/// <summary>
		/// Načte data znovu od začátku a ponechá vybraný řádek se stejným kódem (jinak první).
		/// </summary>
		public void Obnov()
		{
			if (zdroj == null) return;
			int kod = KodVybranehoRadku;
			DataSet ds = NactiStranku(1);
			if (data == null)
			{
				if (zobrazitCheckboxy)
					ds.Tables[0].Columns.Add(SloupecOznaceno, typeof(bool)).SetOrdinal(0);
				DataSet = ds;
				NastavSloupce();
			}
			else
			{
				tabulka.Clear();
				Pripoj(ds);
			}
			BezUdalosti(delegate { if (!NajdiAVyber(kod)) VyberRadek(0); });
		}

		/// <summary>Kód (sloupec kod) vybraného řádku, -1 = žádný.</summary>
		public int KodVybranehoRadku
		{
			get
			{
				int r = IndexVybranehoRadku;
				if (r < 0 || r >= grid.Splits[0].Rows.Count) return -1;
				DataRowView drv = grid.Splits[0].Rows[r].DataBoundItem as DataRowView;
				if (drv == null || drv["kod"] == DBNull.Value) return -1;
				return Convert.ToInt32(drv["kod"]);
			}
			set
			{
				BezUdalosti(delegate { NajdiAVyber(value); });
			}
		}

		/// <summary>Kód vybraného řádku pro správce (seznam uživatelů, WinUsersControl), -1 = žádný.</summary>
		public int KodProSpravce
		{
			get { return KodVybranehoRadku; }
		}

		/// <summary>Počet načtených řádků.</summary>
		public int PocetRadku
		{
			get { return tabulka == null ? 0 : tabulka.Rows.Count; }
		}

		/// <summary>Nastaví text filtru sloupce (uniJmeno); platí po PouzijFiltry.</summary>
		public void NastavFiltr(string sloupec, string text)
		{
			nastavujiFiltr = true;
			try
			{
				foreach (C1DataColumn c in grid.Columns)
					if (string.Equals(c.DataField, sloupec, StringComparison.OrdinalIgnoreCase))
						c.FilterText = text;
			}
			finally { nastavujiFiltr = false; }
		}

		/// <summary>Pošle filtry sloupců serveru a načte data znovu.</summary>
		public void PouzijFiltry()
		{
			grid_Filter(grid, null);
		}

		/// <summary>Kódy zaškrtnutých řádků.</summary>
		public ArrayList vyberVratOznacene()
		{
			ArrayList kody = new ArrayList();
			if (tabulka == null || !tabulka.Columns.Contains(SloupecOznaceno)) return kody;
			foreach (DataRow r in tabulka.Rows)
			{
				if (r[SloupecOznaceno] is bool && (bool)r[SloupecOznaceno])
					kody.Add(Convert.ToInt32(r["kod"]));
			}
			return kody;
		}

		/// <summary>Zaškrtne všechny řádky (029 HromadnaZmenaDodatku, frmZjistProt).</summary>
		public void vyberOznacVsechny()
		{
			vyberNastav(delegate(bool bylo) { return true; });
		}

		/// <summary>Odškrtne všechny řádky.</summary>
		public void vyberOdOznacVsechny()
		{
			vyberNastav(delegate(bool bylo) { return false; });
		}

		/// <summary>Obrátí zaškrtnutí všech řádků.</summary>
		public void vyberInvertuj()
		{
			vyberNastav(delegate(bool bylo) { return !bylo; });
		}

		private void vyberNastav(Func<bool, bool> nova)
		{
			if (tabulka == null || !tabulka.Columns.Contains(SloupecOznaceno)) return;
			foreach (DataRow r in tabulka.Rows)
				r[SloupecOznaceno] = nova(r[SloupecOznaceno] is bool && (bool)r[SloupecOznaceno]);
			tabulka.AcceptChanges();
			if (SelectionChanged != null) SelectionChanged(this, new SelectEventArgs(KodVybranehoRadku));
		}

		/// <summary>Hodnoty sloupce zaškrtnutých řádků (ve stejném pořadí jako vyberVratOznacene).</summary>
		public ArrayList vyberVratOznaceneZnacky(string sloupec)
		{
			ArrayList hodnoty = new ArrayList();
			if (tabulka == null || !tabulka.Columns.Contains(SloupecOznaceno) || !tabulka.Columns.Contains(sloupec)) return hodnoty;
			foreach (DataRow r in tabulka.Rows)
			{
				if (r[SloupecOznaceno] is bool && (bool)r[SloupecOznaceno])
					hodnoty.Add(r[sloupec]);
			}
			return hodnoty;
		}

		/// <summary>Zaškrtnuté řádky, každý jako hodnoty jeho sloupců.</summary>
		public object[][] VratOznacene
		{
			get
			{
				ArrayList radky = new ArrayList();
				if (tabulka != null && tabulka.Columns.Contains(SloupecOznaceno))
				{
					foreach (DataRow r in tabulka.Rows)
					{
						if (r[SloupecOznaceno] is bool && (bool)r[SloupecOznaceno])
							radky.Add(r.ItemArray);
					}
				}
				return (object[][])radky.ToArray(typeof(object[]));
			}
		}

		/// <summary>Šířky sloupců, jak je uživatel nechal, do nastavení gridu (NastaveniGridu), které jde serveru.</summary>
		public void UlozNastaveni()
		{
			if (nastaveni == null || vzhled == null) return;
			foreach (C1DataColumn c in grid.Columns)
			{
				DataRow[] v = vzhled.NastaveniVzhledu.Select(string.Format("uniJmeno = '{0}'", c.DataField.Replace("'", "''")));
				if (v.Length == 0) continue;
				NastaveniGridu.NastaveniVzhleduRow n = nastaveni.NastaveniVzhledu.FindBykod(((VzhledGridu.NastaveniVzhleduRow)v[0]).kod);
				if (n != null) n.sirka = grid.Splits[0].DisplayColumns[c].Width;
			}
		}

		/// <summary>Zdroj dat gridu (null, dokud není NastavArgumenty).</summary>
		public Ixgrid IGrid
		{
			get { return zdroj; }
		}

		/// <summary>Uloží kódy zaškrtnutých řádků do seznamu (před Obnov, vrátí je vyberNacti).</summary>
		public void vyberUloz(ArrayList list)
		{
			list.Clear();
			list.AddRange(vyberVratOznacene());
		}

		/// <summary>Zaškrtne řádky, jejichž kód je v seznamu (ostatní odškrtne).</summary>
		public void vyberNacti(ArrayList list)
		{
			if (tabulka == null || !tabulka.Columns.Contains(SloupecOznaceno)) return;
			foreach (DataRow r in tabulka.Rows)
				r[SloupecOznaceno] = r["kod"] != DBNull.Value && list.Contains(Convert.ToInt32(r["kod"]));
			tabulka.AcceptChanges();
		}

		/// <summary>Je zadán text filtru některého sloupce.</summary>
		public bool FiltryExistuji()
		{
			foreach (C1DataColumn c in grid.Columns)
				if (!string.IsNullOrEmpty(c.FilterText)) return true;
			return false;
		}

		/// <summary>Vymaže texty filtrů všech sloupců a načte data znovu bez filtru.</summary>
		public void SmazFiltry()
		{
			nastavujiFiltr = true;
			try
			{
				foreach (C1DataColumn c in grid.Columns)
					c.FilterText = "";
			}
			finally { nastavujiFiltr = false; }
			filtrySmazany = true;
			PouzijFiltry();
		}

		/// <summary>
		/// Odstraní filtry z nastavení gridu (NastaveniFiltrovani) i texty filtrovacího řádku; data se načtou
		/// až voláním Obnov.
		/// </summary>
		public void OdstranFiltryZKonfigurace()
		{
			if (nastaveni != null) nastaveni.NastaveniFiltrovani.Clear();
			nastavujiFiltr = true;
			try
			{
				foreach (C1DataColumn c in grid.Columns)
					c.FilterText = "";
			}
			finally { nastavujiFiltr = false; }
		}

		/// <summary>Kód sloupce konfigurace podle jeho výrazu (tabulka.sloupec), -1 = sloupec v konfiguraci není.</summary>
		public int KodSloupce(string sloupec)
		{
			if (vzhled == null) return -1;
			foreach (VzhledGridu.NastaveniVzhleduRow v in vzhled.NastaveniVzhledu.Rows)
			{
				if (v["sloupec"] != DBNull.Value && v.sloupec == sloupec) return v.kod;
			}
			return -1;
		}

		/// <summary>Načte data znovu podle změněného nastavení gridu (třídění, filtry).</summary>
		public void ObnovNastaveni()
		{
			Obnov();
		}

		/// <summary>Byly filtry od posledního dotazu smazány (SmazFiltry); dotaz příznak shodí.</summary>
		public bool ButtonFilterRemoveBylStisknut()
		{
			bool bylo = filtrySmazany;
			filtrySmazany = false;
			return bylo;
		}

		/// <summary>Vybere řádek s indexem a ohlásí změnu výběru (RowChanged, RowColChanged), jako by ho vybral uživatel.</summary>
		public void GenerateRowColChanged(int index)
		{
			BezUdalosti(delegate { VyberRadek(index); });
			if (RowChanged != null) RowChanged(this, new SelectEventArgs(KodVybranehoRadku));
			if (RowColChanged != null) RowColChanged(this, new SelectEventArgs(KodVybranehoRadku));
		}

		/// <summary>Texty filtrů sloupců, které jsou zadány: sloupec (uniJmeno) → text.</summary>
		public System.Collections.Generic.Dictionary<string, string> getFilters()
		{
			System.Collections.Generic.Dictionary<string, string> filtry = new System.Collections.Generic.Dictionary<string, string>();
			foreach (C1DataColumn c in grid.Columns)
				if (!string.IsNullOrEmpty(c.FilterText)) filtry[c.DataField] = c.FilterText;
			return filtry;
		}

		/// <summary>Nastaví text filtru sloupce podle jména datového sloupce; platí po PouzijFiltry.</summary>
		public void SetFilterByColumnDataName(string sloupec, string text)
		{
			NastavFiltr(sloupec, text);
		}

		/// <summary>
		/// Není-li nastaveno žádné třídění, seřadí data vzestupně podle sloupce (uniJmeno) a načte je znovu.
		/// </summary>
		public void SetridDataSetPodleSloupcePokudNeni(string sloupec)
		{
			if (nastaveni == null || vzhled == null || nastaveni.NastaveniTrideni.Rows.Count > 0) return;
			DataRow[] v = vzhled.NastaveniVzhledu.Select(string.Format("uniJmeno = '{0}'", sloupec.Replace("'", "''")));
			if (v.Length == 0) return;
			NastaveniGridu.NastaveniTrideniRow t = nastaveni.NastaveniTrideni.NewNastaveniTrideniRow();
			t.kod = ((VzhledGridu.NastaveniVzhleduRow)v[0]).kod;
			t.stav = 1;
			nastaveni.NastaveniTrideni.Rows.Add(t);
			Obnov();
		}

		/// <summary>Dočte všechny zbývající řádky (hledání v celém seznamu).</summary>
		public void doplnDataSetVsechny()
		{
			NactiDalsi(true);
		}

		public void RadekPrvni()
		{
			VyberRadek(0);
		}

		public void RadekPredchozi()
		{
			if (IndexVybranehoRadku > 0) VyberRadek(IndexVybranehoRadku - 1);
		}

		public void RadekDalsi()
		{
			if (tabulka == null) return;
			if (IndexVybranehoRadku >= tabulka.Rows.Count - 1) NactiDalsi(false);
			VyberRadek(IndexVybranehoRadku + 1);
		}

		public void RadekPosledni()
		{
			if (tabulka == null) return;
			NactiDalsi(true);
			VyberRadek(tabulka.Rows.Count - 1);
		}

		#region Načítání
		/// <summary>Načte od řádku start (od 1) jednu stránku, nebo vše, když se nestránkuje.</summary>
		private DataSet NactiStranku(int start)
		{
			int pocet = PagingEnabled && PrereadLines > 0 ? PrereadLines : -1;
			DataSet ds = zdroj.VratData(0, start, pocet, nastaveni);
			nactenoVse = pocet < 0 || ds.Tables[0].Rows.Count < pocet;
			return ds;
		}

		/// <summary>Dočte další stránku (vse: všechny zbývající řádky).</summary>
		private void NactiDalsi(bool vse)
		{
			if (nactenoVse || tabulka == null || zdroj == null) return;
			int radek = IndexVybranehoRadku;
			DataSet ds;
			if (vse)
			{
				ds = zdroj.VratData(0, tabulka.Rows.Count + 1, -1, nastaveni);
				nactenoVse = true;
			}
			else
				ds = NactiStranku(tabulka.Rows.Count + 1);
			Pripoj(ds);
			BezUdalosti(delegate { VyberRadek(radek); });
		}

		/// <summary>Změna výběru, kterou provádí grid sám (ne uživatel): RowChanged se nehlásí.</summary>
		private void BezUdalosti(MethodInvoker akce)
		{
			bool bylo = potlacUdalost;
			potlacUdalost = true;
			try { akce(); }
			finally { potlacUdalost = bylo; }
			posledniRadek = IndexVybranehoRadku;
		}

		private void Pripoj(DataSet ds)
		{
			foreach (DataRow r in ds.Tables[0].Rows)
			{
				DataRow novy = tabulka.NewRow();
				foreach (DataColumn c in ds.Tables[0].Columns)
				{
					if (tabulka.Columns.Contains(c.ColumnName)) novy[c.ColumnName] = r[c];
				}
				tabulka.Rows.Add(novy);
			}
			tabulka.AcceptChanges();
		}

		private bool NajdiAVyber(int kod)
		{
			if (tabulka == null || kod < 0) return false;
			while (true)
			{
				for (int i = 0; i < grid.Splits[0].Rows.Count; i++)
				{
					DataRowView drv = grid.Splits[0].Rows[i].DataBoundItem as DataRowView;
					if (drv != null && drv["kod"] != DBNull.Value && Convert.ToInt32(drv["kod"]) == kod)
					{
						VyberRadek(i);
						return true;
					}
				}
				if (nactenoVse) return false;
				NactiDalsi(true);
			}
		}

		private void VyberRadek(int index)
		{
			if (tabulka == null || index < 0 || index >= grid.Splits[0].Rows.Count) return;
			grid.Row = index;
		}

		/// <summary>Popisky, šířky, skrytí a formát sloupců podle vzhledu ze serveru.</summary>
		private void NastavSloupce()
		{
			foreach (C1DataColumn c in grid.Columns)
			{
				C1DisplayColumn d = grid.Splits[0].DisplayColumns[c];
				if (c.DataField == SloupecOznaceno)
				{
					c.Caption = "";
					d.Width = 20;
					continue;
				}
				d.Locked = true;
				DataRow[] v = vzhled.NastaveniVzhledu.Select(string.Format("uniJmeno = '{0}'", c.DataField.Replace("'", "''")));
				if (v.Length == 0)
				{
					d.Visible = false;
					continue;
				}
				VzhledGridu.NastaveniVzhleduRow s = (VzhledGridu.NastaveniVzhleduRow)v[0];
				c.Caption = StringResource.LoadXGridString(s.nazev ?? c.DataField);
				if (s["sirka"] != DBNull.Value && s.sirka > 0) d.Width = s.sirka;
				d.Visible = s["skryt"] == DBNull.Value || !s.skryt;
				Type typ = tabulka.Columns.Contains(c.DataField) ? tabulka.Columns[c.DataField].DataType : null;
				if (typ == typeof(decimal) || typ == typeof(double) || typ == typeof(float))
					c.NumberFormat = "N" + PocetMistZaTeckou;
			}
			grid.AllowUpdate = zobrazitCheckboxy;
		}
		#endregion

		#region Události gridu
		private void grid_RowColChange(object sender, RowColChangeEventArgs e)
		{
			int radek = IndexVybranehoRadku;
			if (SuppresRowColChanged)
			{
				posledniRadek = radek;
				return;
			}
			if (potlacUdalost || radek == posledniRadek) return;
			IndexPredchoziho = posledniRadek;
			posledniRadek = radek;
			if (RowChanged != null) RowChanged(this, new SelectEventArgs(KodVybranehoRadku));
			if (RowColChanged != null) RowColChanged(this, new SelectEventArgs(KodVybranehoRadku));
		}

		private void grid_DoubleClick(object sender, EventArgs e)
		{
			if (Select != null && IndexVybranehoRadku >= 0) Select(this, new SelectEventArgs(KodVybranehoRadku));
		}

		private void grid_BeforeColEdit(object sender, BeforeColEditEventArgs e)
		{
			if (BeforeColEdit == null) return;
			ColEditEventArgs a = new ColEditEventArgs(e.ColIndex, grid.Row);
			BeforeColEdit(this, a);
			if (a.Cancel) e.Cancel = true;
		}

		/// <summary>Po změně buňky: AfterColEdit, po zaškrtnutí řádku i SelectionChanged.</summary>
		private void grid_AfterColEdit(object sender, ColEventArgs e)
		{
			if (AfterColEdit != null) AfterColEdit(this, new ColEditEventArgs(e.ColIndex, grid.Row));
			if (SelectionChanged != null && e.ColIndex >= 0 && e.ColIndex < grid.Columns.Count && grid.Columns[e.ColIndex].DataField == SloupecOznaceno)
				SelectionChanged(this, new SelectEventArgs(KodVybranehoRadku));
		}

		/// <summary>Texty filtrovacího řádku jdou serveru (NastaveniFiltrovani) a data se načtou znovu.</summary>
		private void grid_Filter(object sender, FilterEventArgs e)
		{
			if (nastaveni == null || vzhled == null || nastavujiFiltr) return;
			nastaveni.NastaveniFiltrovani.Clear();
			foreach (C1DataColumn c in grid.Columns)
			{
				if (string.IsNullOrEmpty(c.FilterText)) continue;
				DataRow[] v = vzhled.NastaveniVzhledu.Select(string.Format("uniJmeno = '{0}'", c.DataField.Replace("'", "''")));
				if (v.Length == 0) continue;
				NastaveniGridu.NastaveniFiltrovaniRow f = nastaveni.NastaveniFiltrovani.NewNastaveniFiltrovaniRow();
				f.kod = ((VzhledGridu.NastaveniVzhleduRow)v[0]).kod;
				f.arg1 = c.FilterText;
				nastaveni.NastaveniFiltrovani.Rows.Add(f);
			}
			Obnov();
			if (AfterFilter != null) AfterFilter(this, EventArgs.Empty);
		}

		/// <summary>Po posunu na konec načtených řádků se dočte další stránka.</summary>
		private void grid_Scroll(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
		{
			if (!nactenoVse && tabulka != null && grid.FirstRow + grid.VisibleRows >= tabulka.Rows.Count)
				NactiDalsi(false);
		}
		#endregion
	}
}

/*
 * Shows per-day quantities for selected schedule items in a grid with one column per day of the
 * current calculation activity from HarmonogramSingleton, next to a details panel. InitGrid builds
 * the day columns and must run before ZobrazGrid, which puts item n on odd row 2n+1 and keeps the
 * selection in that row's UserData. Edits are allowed only inside an item's date span. AfterEdit
 * writes the value back, raises UdajeChanged and rebinds the panel. Changes reported by the panel
 * redraw the matching row through AktualizujGrid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using C1.Win.C1FlexGrid.Util;
using AspeClient.Harmonogram.BO;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Harmonogram.Helper;


namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Zobrazuje kalkulace daných úkolů
	/// </summary>
	public class Kalkulace : System.Windows.Forms.UserControl
	{
        
		/// <summary>
		/// Backing delegate for VyskaUdajuChanged, raised whenever the details panel changes size.
		/// </summary>
		private EventHandler onVyskaUdajuChanged;
        /// <summary>
        /// Backing delegate for UdajeChanged, raised after a grid edit has been written into a
        /// PolozkaKalkulace.
        /// </summary>
        private VybranyPrvekEventHandler onUdajeChanged;

		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private Harmonogram.Controls.UdajeKalkulace udajeKalkulace;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        
		public Kalkulace()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Subscribed after InitializeComponent because udajeKalkulace is created there; panel
			// changes redraw the matching grid row.
			udajeKalkulace.UdajeChanged += new VybranyPrvekEventHandler(udajeKalkulace_UdajeChanged);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Kalkulace));
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.udajeKalkulace = new AspeClient.Harmonogram.Controls.UdajeKalkulace();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.BeforeScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_BeforeScroll);
            this.c1FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_BeforeEdit);
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.c1FlexGrid1);
            this.panel1.Name = "panel1";
            // 
            // udajeKalkulace
            // 
            resources.ApplyResources(this.udajeKalkulace, "udajeKalkulace");
            this.udajeKalkulace.Name = "udajeKalkulace";
            this.udajeKalkulace.SizeChanged += new System.EventHandler(this.udajePotreba1_SizeChanged);
            // 
            // Kalkulace
            // 
            this.Controls.Add(this.udajeKalkulace);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "Kalkulace";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		[ModifyAttribute("AB","7.10.2004", TypUpravy.Nova)]
		private int DatumNaSloupec(DateTime datum)
		{
			// Maps a date to its day offset from the activity start, so a date three days after
			// Zahajeni gives column 3. Dates outside Zahajeni..Dokonceni give -1, which callers
			// treat as "no column".
			DateTime zacatek = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Zahajeni;
			DateTime konec = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Dokonceni;
			if(datum >= zacatek && datum <= konec)
			{
				return (datum - zacatek).Days;
			}
			return -1;
		}

		[ModifyAttribute("AB","7.10.2004", TypUpravy.Nova)]
		private DateTime SloupecNaDatum(int sloupec)
		{
			DateTime zacatek = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Zahajeni;
			// Inverse of DatumNaSloupec: column 3 gives Zahajeni plus three days, with no range
			// check.
			return zacatek.AddDays(sloupec);
		}

		private bool JeDenPracovni(DateTime den)
		{
			if(den.DayOfWeek == DayOfWeek.Saturday || den.DayOfWeek == DayOfWeek.Sunday)
			{
				return false;
			}
			return true;
		}
 
		private void NastavStylSloupce(int sloupec, string styl)
		{
			CellRange range = c1FlexGrid1.GetCellRange(1, sloupec, c1FlexGrid1.Rows.Count-1, sloupec);
			range.Style = c1FlexGrid1.Styles[styl];
		}

		[ModifyAttribute("AB","7.10.2004", TypUpravy.Nova)]
		public void InitGrid()
		{
			DateTime konec = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Dokonceni;
			DateTime zacatek = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Zahajeni;
			// Rebuilds all columns from scratch, one per calendar day including both ends, so a
			// five-day span gives 5 columns.
			c1FlexGrid1.Cols.RemoveRange(0, c1FlexGrid1.Cols.Count);//Zbavíme se starých ColRows
			c1FlexGrid1.Cols.InsertRange(0, (konec-zacatek).Days + 1);
			for(int i = 0; i < c1FlexGrid1.Cols.Count; i++)
			{
				Column col = c1FlexGrid1.Cols[i];
				// Caption is day and month with dots, then a literal apostrophe and a two-digit
				// year; the date advances by one day per column.
				col.Caption = zacatek.ToString("d.M.\"'\"yy");
				col.WidthDisplay = 60;
				col.AllowSorting = false;
				// Decimal type with the "n" numeric format; AfterEdit converts cell values back
				// with Convert.ToDecimal.
				col.DataType = typeof(decimal);
				col.Format = "n";
				zacatek = zacatek.AddDays(1);
			}
		}

		[ModifyAttribute("AB","7.10.2004", TypUpravy.Nova)]
		public void ZobrazGrid(VybranyPrvekHarmonogramu[] prvky)
		{
			DateTime zacatek = HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Zahajeni;
			c1FlexGrid1.SuspendLayout();
			//Pokud je to nutné zvětšíme počet řádků gridu
			if(c1FlexGrid1.Rows.Count < RadekGridu(prvky.Length))
			{
				c1FlexGrid1.Rows.InsertRange(c1FlexGrid1.Rows.Count, RadekGridu(prvky.Length)-c1FlexGrid1.Rows.Count);
			}
			//Vymažeme data a formátování
			c1FlexGrid1.GetCellRange(1,0,c1FlexGrid1.Rows.Count-1,c1FlexGrid1.Cols.Count-1).Clear(ClearFlags.All);
			//Vyčistíme pointery
			for(int i = 0; i < c1FlexGrid1.Rows.Count; i++) 
			{
				// Stale selections must go, or AktualizujGrid and the edit handlers would match
				// rows left over from an earlier display.
				c1FlexGrid1.Rows[i].UserData = null;
			}

			for(int i = 0; i < prvky.Length; i++)
			{
				ZobrazPrvekVGridu(i, prvky[i]);
			}
			c1FlexGrid1.PerformLayout();
		}

		private void AktualizujGrid(VybranyPrvekHarmonogramu prvek)
		{
			// Searches from row 1 for the first row whose stored selection has the same Typ and
			// Kod. That row is redrawn at its item number, so row 5 gives (5-1)/2 = 2. If no row
			// matches, nothing changes.
			for(int i = 1; i < c1FlexGrid1.Rows.Count; i ++)
			{
				Row row = c1FlexGrid1.Rows[i];
				if(row.UserData != null)
				{
					VybranyPrvekHarmonogramu aktualni = (VybranyPrvekHarmonogramu)row.UserData;
					if(aktualni.Typ == prvek.Typ && aktualni.Kod == prvek.Kod)
					{
						ZobrazPrvekVGridu(CisloPolozky(i), prvek);
						return;
					}
				}
			}
		}

		

		[ModifyAttribute("AB","7.10.2004", TypUpravy.Nova)]
		private void ZobrazPrvekVGridu(int cisloPolozky, VybranyPrvekHarmonogramu prvek)
		{
			
            
			int radekGridu = RadekGridu(cisloPolozky);
			CellStyle styl;
			CellStyle zamcenaPolozka;
			switch(prvek.Typ)
			{
				case TYP_UZLU.POTREBA:
					styl = c1FlexGrid1.Styles["Potreba"];
					zamcenaPolozka = c1FlexGrid1.Styles["PotrebaZamceno"];
					break;
				case TYP_UZLU.CINNOST:
					styl = c1FlexGrid1.Styles["Cinnost"];
					zamcenaPolozka = c1FlexGrid1.Styles["CinnostZamceno"];
					break;
				default:
					styl = c1FlexGrid1.Styles["Normal"];
					zamcenaPolozka = c1FlexGrid1.Styles["Normal"];
					break;
			}

			// Resolves the selection to the schedule element whose dates and quantities are drawn;
			// the result is used without a null check here.
			IPrvekHarmonogramu prvekHarmo = HarmonogramSingleton.Instance.VratPrvek(prvek);

			c1FlexGrid1.Rows[radekGridu].UserData = prvek; //Uložíme ukazatel na vybraný prvek
			// Styles the cells from the element's start column to its end column; IsValid keeps
			// the style off a range with an end that DatumNaSloupec could not map.
			CellRange rozsah = c1FlexGrid1.GetCellRange(radekGridu, DatumNaSloupec(prvekHarmo.Zahajeni), radekGridu, DatumNaSloupec(prvekHarmo.Dokonceni));
			if (rozsah.IsValid)
				rozsah.Style = styl;

			// Branches on the element's own type, not the selection's, and fills one cell per day;
			// days outside the activity map to -1 and are skipped.
			switch(prvekHarmo.Typ) 
			{
				case TYP_UZLU.POTREBA:
				{
					PolozkaKalkulace polozka = prvekHarmo as PolozkaKalkulace;
                    
					for(DateTime dt = polozka.Zahajeni; dt <= polozka.Dokonceni; dt = dt.AddDays(1))
					{
						int sloupec = DatumNaSloupec(dt);
						if(sloupec >= 0)
							c1FlexGrid1.SetData(radekGridu, sloupec, polozka.MnozstviNaDen(dt));
					}
				}
					break;

				case TYP_UZLU.CINNOST:
				{
					Cinnost cinnost = prvekHarmo as Cinnost;
					for(DateTime dt = cinnost.Zahajeni; dt <= cinnost.Dokonceni; dt = dt.AddDays(1))
					{
						int sloupec = DatumNaSloupec(dt);
						if(sloupec >= 0)
							c1FlexGrid1.SetData(radekGridu, sloupec, cinnost.MnozstviNaDen(dt));
					}
				}
					break;
			}
		}

		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		private int RadekGridu(int cisloPolozky)
		{
			// Items sit on odd rows: item 0 on row 1, item 2 on row 5, leaving the even rows
			// between them empty.
			return cisloPolozky*2+1;
		}

		private int CisloPolozky(int radekGridu)
		{
			// Integer division maps an item row back to its index; row 5 and row 6 both give 2.
			return (radekGridu-1)/2;
		}

		/// <summary>
		/// Obslouží předběžnou událost "Změna buňky"
		/// 
		/// Změna buňky je možná pouze u datových buněk, které značí množství prvku.
		/// </summary>
		/// <param name="sender">Krek událost vyvolal</param>
		/// <param name="e">Parametry události</param>
		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		private void c1FlexGrid1_BeforeEdit(object sender, RowColEventArgs e)
		{
			// Editing is cancelled unless the row holds a selection and the column lies within its
			// element's mapped start..end columns. An element that starts 2 days and ends 4 days
			// after the activity start allows columns 2 to 4. An element ending after the activity
			// maps its end to -1, so none of its cells pass.
			if( c1FlexGrid1.Rows[e.Row].UserData != null )
			{
				VybranyPrvekHarmonogramu prvek = (VybranyPrvekHarmonogramu)c1FlexGrid1.Rows[e.Row].UserData;
				IPrvekHarmonogramu prvekHarmo = HarmonogramSingleton.Instance.VratPrvek(prvek);
				if(prvekHarmo != null) 
				{
					int zacatek = DatumNaSloupec(prvekHarmo.Zahajeni);
					int konec = DatumNaSloupec(prvekHarmo.Dokonceni);
					if(e.Col >= zacatek && e.Col <= konec) 
					{
						e.Cancel = false;
						return;
					}
				}
			}		
			e.Cancel = true;
		}



		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		private void udajePotreba1_SizeChanged(object sender, System.EventArgs e)
		{
			// Passed on as VyskaUdajuChanged so the parent can realign the layout to the panel's
			// new height.
			OnVyskaUdajuChanged(new EventArgs());
		}

		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		private void OnVyskaUdajuChanged(EventArgs e)
		{
			if(onVyskaUdajuChanged != null)
			{
				onVyskaUdajuChanged(this, e);
			}
		}

		/// <summary>
		/// Nedovolí posunout se svisle
		/// </summary>
		/// <param name="sender">Grid se scrolluje</param>
		/// <param name="e">Parametry události</param>
		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		private void c1FlexGrid1_BeforeScroll(object sender, RangeEventArgs e)
		{
			// A change of bottom row means vertical scrolling, which is cancelled; the selection
			// goes back to the old bottom row at the current left column. Horizontal scrolling is
			// allowed.
			if(e.OldRange.BottomRow != e.NewRange.BottomRow)
			{
				e.Cancel = true;
				c1FlexGrid1.Select(e.OldRange.BottomRow, c1FlexGrid1.Selection.LeftCol);
			}
		}


		/// <summary>
		/// Událost následující po změně výšky prvků
		/// </summary>
		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		public event EventHandler VyskaUdajuChanged
		{
			// Custom accessors store handlers in onVyskaUdajuChanged, which OnVyskaUdajuChanged
			// invokes.
			add {onVyskaUdajuChanged += value;}
			remove {onVyskaUdajuChanged -= value;}
		}

	 
		/// <summary> Vrátí výšku komponenty s údaji</summary>
		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		public int VyskaUdaju
		{
			get
			{
				if(udajeKalkulace != null)
				{
					// Returns 0 when the panel does not exist.
					return udajeKalkulace.Height;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Vrátí vertikální souřadnici spodního řádku s daty
		/// 
		/// Metoda je funkční tehdy pouze pokud se rodičovský formulář
		/// nenachází v režimu minimalizování, maximalizování. (Tyto stavy je nutné opravit programově.)
		/// </summary>
		/// <param name="vcetneScrollBaru">Pokud v gridu zobrazen scroll bar je tohoto parametru potřeba vyvolat</param>
		/// <returns>Vertikání souřadnice spodní části gridu</returns>
		[ModifyAttribute("AB","8.10.2004", TypUpravy.Nova)]
		public int SpodniRadekGridu(bool vcetneScrollBaru)
		{
			if(c1FlexGrid1 != null)
			{
				if(vcetneScrollBaru)
				{
					// Adds row 0 height to the grid control height. The other branch subtracts the
					// system horizontal scroll bar height.
					return c1FlexGrid1.Rows[0].Height + c1FlexGrid1.Height;
				}
				else
				{
					return c1FlexGrid1.Rows[0].Height + c1FlexGrid1.Height - System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
				}
			}
			else
			{
				return 0;
			}
		}


		[ModifyAttribute("AB","14.10.2004", TypUpravy.Nova)]
		public void VyberPrvek(VybranyPrvekHarmonogramu prvek)
		{
			// Rebinds the details panel to the given selection; AfterEdit calls this to refresh
			// the panel after a value is stored.
			udajeKalkulace.SetDataBinding(prvek);
		}

		private void udajeKalkulace_UdajeChanged(object sender, VybranyPrvekEventArgs e)
		{
			// Redraws only the row that shows the changed selection.
			AktualizujGrid(e.Prvek);
		}

		/// <summary>
		/// Obslouží událost "Ukončena editace buňky"
		/// </summary>
		/// <param name="sender">Grid vyvolal událost</param>
		/// <param name="e">Parametry události</param>
		private void c1FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
		{
			if(c1FlexGrid1.Rows[e.Row].UserData != null)
			{
				VybranyPrvekHarmonogramu vybrany = (VybranyPrvekHarmonogramu)c1FlexGrid1.Rows[e.Row].UserData;
				IPrvekHarmonogramu prvek = HarmonogramSingleton.Instance.VratPrvek(vybrany);
				// The edited column is turned back into its day so the quantity is stored for that
				// date.
				DateTime datum = SloupecNaDatum(e.Col);
				// The conversion relies on the column DataType being decimal, which InitGrid sets. An empty cell gives 0.
				Decimal mnozstvi = Convert.ToDecimal(c1FlexGrid1.GetData(e.Row, e.Col));
				// Only PolozkaKalkulace elements take the new quantity. The store, notify, rebind
				// order lets listeners and the panel see the updated value.
				if(prvek is PolozkaKalkulace) 
				{
					((PolozkaKalkulace) prvek).NastavMnozstviNaDen(datum, mnozstvi);
					//Informujeme o zmene ostatni controly
					FireUdajeChanged(new VybranyPrvekEventArgs(vybrany));
					//Obnovíme se
					VyberPrvek(vybrany);
				}
			}
		}

		/// <summary>
		/// Událost vyvolávaná po změně Udaju kalkulace.
		/// </summary>
		public event VybranyPrvekEventHandler UdajeChanged
		{
			// Custom accessors store handlers in onUdajeChanged, invoked by FireUdajeChanged.
			add {onUdajeChanged += value;}
			remove {onUdajeChanged -= value;}
		}


		/// <summary>
		/// Vyvolá událost "Udaje kalkulace změněny"
		/// </summary>
		/// <param name="e">Parametry události</param>
		private void FireUdajeChanged(VybranyPrvekEventArgs e)
		{
			// Checks for null so raising the event with no subscribers does nothing.
			if(onUdajeChanged != null)
			{
				onUdajeChanged(this, e);
			}
		}
	}
}

/*
 * Turns text typed into a one-row filter grid above the main grid `flex` into a row filter on the
 * data view `dv` behind it, and keeps the two grids lined up. When `AutoSearch` is on, filtering
 * runs on each key release in the filter grid. When it is off, filtering runs once an edit is
 * committed. A right-click popup menu switches that mode and writes the choice to the
 * configuration. Scroll position, column widths and sorting are copied from the filter grid to
 * `flex`. Dragging a column saves the layout, reloads it and reapplies editing rights, colours,
 * number formats and row fonts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulRealizace;

using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;

using C1.Win.C1FlexGrid;
using System.Linq;
using System.Xml.Serialization;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Linq.Expressions;


namespace AspeClient.modulRealizace.Akce
{
    /// <summary>
    /// Predstavuje dialog pro generovani FA nebo ZL z hromadného čerpání
    /// </summary>
    public partial class frmHromadneCerpani : AspeBaseForm
    {
        /// <summary>
        /// Ties the remove-filter button's state to whether a filter is applied: true enables it
        /// and shows image index 2, false disables it and clears the image with -1. `FiltrujGrid`
        /// and `buttonFilterRemove_Click` set it, and the getter simply reports the button's
        /// `Enabled`.
        /// </summary>
        public bool EnabledButtonAutoFiltrEnabled
        {
            get { return buttonFilterRemove.Enabled; }
            set
            {
                if (value)
                {
                    buttonFilterRemove.ImageIndex = 2;
                    buttonFilterRemove.Enabled = true;
                }
                else
                {
                    buttonFilterRemove.ImageIndex = -1;
                    buttonFilterRemove.Enabled = false;
                }
            }
        }
		#region "Filtrovani"
		#region "Události"
        #region "Volání metod"
		private void flex_AfterScroll(object sender, RangeEventArgs e)
		{
			// Copies the scroll position so each filter cell stays above the `flex` column it
			// filters; this relies on both grids having the same column layout.
			this.c1FlexGridFiltrace.ScrollPosition=flex.ScrollPosition;
		}
		#endregion

        private void c1FlexGridFiltrace_AfterEdit(object sender, RowColEventArgs e)
        {
            // With `AutoSearch` on, `c1FlexGridFiltrace_KeyUpEdit` has already filtered on every
            // key release, so filtering again here would only repeat the same pass.
            if (!AutoSearch)
            {
                FiltrujGrid();
            }
        }
        
		/// <summary>
		/// Builds a `DataView.RowFilter` expression from row 1 of the filter grid, with one
		/// condition per column whose cell holds text, joined by " and ". Filter grid column names
		/// are used directly as field names, so they must match the columns of `dv` and of `flex`.
		/// </summary>
		private void FiltrujGrid()
		{
            string strFiltr = "";
			// nastavení Filtru
			foreach(C1.Win.C1FlexGrid.Column sloupec in c1FlexGridFiltrace.Cols)
			{
				// Skips a column unless the filter row exists and its cell is neither null nor
				// `DBNull` and stays non-empty after trimming; a cell holding only spaces adds no
				// condition.
				if((c1FlexGridFiltrace.Rows.Count>1)&&(c1FlexGridFiltrace[1,sloupec.Name]!=null)&&(c1FlexGridFiltrace[1,sloupec.Name]!=System.DBNull.Value)&&(c1FlexGridFiltrace[1,sloupec.Name].ToString()!=string.Empty)
                    && (c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim() != string.Empty))
				{
					if(strFiltr ==string.Empty)
					{
                        // Text starting with >, < or = is appended right after the column name as
                        // a ready comparison. For example, ">10" in `mn_rozpocet` gives
                        // "mn_rozpocet>10". The prefix is tested before trimming, so " >10" goes
                        // to the type-based branch instead.
                        if ((c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith(">")) || (c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith("<")) || (c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith("=")))
                        {
                            strFiltr = sloupec.Name + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim();
                        }
                        else
                        {
                            // The condition depends on the `flex` column type. Strings become a
                            // prefix match with quotes doubled, so ab'c in `nazev` gives "nazev
                            // like 'ab''c%'". Boolean columns add nothing. Any other type becomes
                            // an equality, so 5 in `por_cislo` gives "por_cislo =5".
                            switch (flex.Cols[sloupec.Name].DataType.ToString())
                            {
                                case "System.String":
                                    strFiltr = sloupec.Name + " like '" + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim().Replace("'", "''") + "%'";
                                    break;
                                case "System.Boolean":
                                    break;
                                default:
                                    strFiltr = sloupec.Name + " =" + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim();
                                    break;
                            }
                        }
                    }
					else
                    {
                        // Applies the same rules as for the first condition but prefixes " and ",
                        // so a row must meet every filled filter cell.
                        if ((c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith(">")) || (c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith("<")) || (c1FlexGridFiltrace[1, sloupec.Name].ToString().StartsWith("=")))
                        {
                            strFiltr = strFiltr + " and " + sloupec.Name + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim();
                        }
                        else
                        {
                            switch (flex.Cols[sloupec.Name].DataType.ToString())
                            {
                                case "System.String":
                                    strFiltr = strFiltr + " and " + sloupec.Name + " like '" + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim().Replace("'", "''") + "%'";
                                    break;
                                case "System.Boolean":
                                    break;
                                default:
                                    strFiltr = strFiltr + " and " + sloupec.Name + " =" + c1FlexGridFiltrace[1, sloupec.Name].ToString().Trim();
                                    break;
                            }
                        }
                    }
				}
			}
			// An exception thrown by `RowFilter` for an expression the `DataView` cannot evaluate,
			// such as letters in a numeric column, is caught and ignored. The previous filter then
			// stays in effect, but the button is still enabled.
			if(strFiltr != string.Empty)
			{
                try
                {
                    dv.RowFilter = strFiltr;
                }
                catch
                {
                }
                EnabledButtonAutoFiltrEnabled = true;
			}
			else
			{
                try
                {
                    dv.RowFilter = strFiltr;
                }
                catch
                {
                }
				EnabledButtonAutoFiltrEnabled = false;
			}
            // Column sizing and row colouring are redone after every pass because the set of
            // visible rows may have changed.
            ResizeCol();
            prebarviRadkyPodleTypu();
		}

		private void c1FlexGridFiltrace_AfterResizeColumn(object sender, RowColEventArgs e)
		{
			// Copies the width to the same column index in `flex`, so this assumes both grids keep
			// the same column order. Saving is skipped while `nacitaSeKonfigurace` is set, so
			// widths applied during loading are not written back.
			flex.Cols[e.Col].Width=c1FlexGridFiltrace.Cols[e.Col].Width;
            if (!nacitaSeKonfigurace)
                ulozKonfiguraci();
		}

		private void c1FlexGridFiltrace_BeforeEdit(object sender, RowColEventArgs e)
		{
			// Boolean columns cannot be edited in the filter row, which matches `FiltrujGrid`
			// adding no condition for them.
			if(flex.Cols[e.Col].DataType.ToString()=="System.Boolean")
			{
				e.Cancel=true;
			}
		}		

		/// <summary>
		/// Empties every filter cell and clears `RowFilter` directly rather than through
		/// `FiltrujGrid`, then disables the button and redoes sizing and colouring.
		/// </summary>
		private void buttonFilterRemove_Click(object sender, EventArgs e)
		{
			foreach(C1.Win.C1FlexGrid.Column sloupec in c1FlexGridFiltrace.Cols)
			{
				c1FlexGridFiltrace[1,sloupec.Name]=string.Empty;
			}
			dv.RowFilter=string.Empty;
			EnabledButtonAutoFiltrEnabled = false;
			ResizeCol();
            prebarviRadkyPodleTypu();
		}

		private void c1FlexGridFiltrace_AfterSort(object sender, SortColEventArgs e)
		{
			// A sort started in the filter grid header is applied to `flex` at the same column
			// index.
			flex.Sort(e.Order,e.Col);
		}

		/// <summary>
		/// Saves the new column order first, then reloads the configuration while both grids are in
		/// `BeginInit`. It then reapplies per-column settings to `flex` by column name.
		/// `flex.EndInit` runs before `ResizeCol`, and the filter grid's `EndInit` runs after it.
		/// </summary>
		private void c1FlexGridFiltrace_AfterDragColumn(object sender, DragRowColEventArgs e)
		{
			//uloží konfiguraci
			ulozKonfiguraci();
			//znova ji nastavuje
			this.c1FlexGridFiltrace.BeginInit();
		    this.flex.BeginInit();
			nactiKonfiguraci();

			//nastavení sloupců jestli se dá editovat
			this.flex.Cols["mn_rozpocet_puv"].AllowEditing = false;
            this.flex.Cols["vybrano"].AllowEditing = true;
			this.flex.Cols["sd"].AllowEditing = false;		
			this.flex.Cols["por_cislo"].AllowEditing = false;
			this.flex.Cols["znacka"].AllowEditing = false;		
			this.flex.Cols["varianta"].AllowEditing = false;		
			this.flex.Cols["nazev"].AllowEditing = false;		
			this.flex.Cols["mj"].AllowEditing = false;		
			this.flex.Cols["joc"].AllowEditing = false;		
			this.flex.Cols["mn_rozpocet"].AllowEditing = false;		
			this.flex.Cols["mn_prov_dosud"].AllowEditing = false;
			this.flex.Cols["mn_prov_obdobi"].AllowEditing = true;
			this.flex.Cols["mn_prov_zbyva"].AllowEditing = false;		
			this.flex.Cols["mn_fakt_dosud"].AllowEditing = false;
			this.flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
			this.flex.Cols["mn_fakt_zbyva"].AllowEditing = false;		
			this.flex.Cols["cena_fakt_zbyva"].AllowEditing = false;		
			this.flex.Cols["pr_celkem"].AllowEditing = false;		
			this.flex.Cols["pr_fakt_obdobi"].AllowEditing = true;		
			this.flex.Cols["cena_fakt_obdobi"].AllowEditing = false;		
			this.flex.Cols["objekt"].AllowEditing = false;

			//barvy a formát
			this.flex.Cols["mn_prov_dosud"].StyleNew.ForeColor= Color.Green;
			this.flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor=Color.Green;
			this.flex.Cols["mn_prov_zbyva"].StyleNew.ForeColor=Color.Green;
			this.flex.Cols["mn_fakt_dosud"].StyleNew.ForeColor=Color.Red;
			this.flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor=Color.Red;
			this.flex.Cols["mn_fakt_zbyva"].StyleNew.ForeColor=Color.Red;
			this.flex.Cols["cena_fakt_zbyva"].StyleNew.ForeColor=Color.Red;
			this.flex.Cols["mn_prov_obdobi"].StyleNew.BackColor=Color.FromArgb(255,255,153);
			this.flex.Cols["mn_prov_obdobi"].StyleNew.ForeColor=Color.Blue;
			// With `typ_dodatku` 1, `mn_fakt_obdobi` and `pr_fakt_obdobi` are greyed out and
			// read-only. With any other value they get the same yellow input look as
			// `mn_prov_obdobi` and can be edited.
			if (typ_dodatku==1)
			{
				this.flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor=Color.LightGray;
				this.flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor=Color.Blue;
				this.flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor=Color.LightGray;
				this.flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor=Color.Blue;
				this.flex.Cols["mn_fakt_obdobi"].AllowEditing=false;
				this.flex.Cols["pr_fakt_obdobi"].AllowEditing=false;

			}
			else
			{
				this.flex.Cols["mn_fakt_obdobi"].StyleNew.BackColor=Color.FromArgb(255,255,153);
				this.flex.Cols["mn_fakt_obdobi"].StyleNew.ForeColor=Color.Blue;
				this.flex.Cols["pr_fakt_obdobi"].StyleNew.BackColor=Color.FromArgb(255,255,153);
				this.flex.Cols["pr_fakt_obdobi"].StyleNew.ForeColor=Color.Blue;
				this.flex.Cols["mn_fakt_obdobi"].AllowEditing=true;
				this.flex.Cols["pr_fakt_obdobi"].AllowEditing=true;


			}

            // Each number format pads the base pattern with one zero per configured decimal place.
            // For example, `desCena` 2 turns "###########,0." into "###########,0.00", where the
            // comma is the grouping separator.
            string cena_format = "###########,0." ;
            cena_format = cena_format.PadRight(cena_format.Length + desCena, '0');
            string mn_format = "###########,0.";
            mn_format = mn_format.PadRight(mn_format.Length + desMnozstvi, '0');
            string cena_rozp_format = "###########,0.";
            cena_rozp_format = cena_rozp_format.PadRight(cena_rozp_format.Length + desCenaRozp, '0');
            string cena_jc_rozp_format = "###########,0.";
            cena_jc_rozp_format = cena_jc_rozp_format.PadRight(cena_jc_rozp_format.Length + desCenaJCRozp, '0');
            string cena_cerp_format = "###########,0.";
            cena_cerp_format = cena_cerp_format.PadRight(cena_cerp_format.Length + desCenaCerp, '0');
            // These two quantity formats get their zeros only in the branch below, either from the
            // configured decimals or a fixed 6.
            string mn_rozp_format = "###########,0.";
            string mn_cerp_format = "###########,0.";

            // When LANTABEX is set, quantities always show 6 decimal places and the configured
            // quantity decimals are ignored.
            if (!SdileneObjekty.ModulASPESpravce.LANTABEX)
            {
                mn_format = mn_format.PadRight(mn_format.Length + desMnozstvi, '0');
                mn_rozp_format = mn_rozp_format.PadRight(mn_rozp_format.Length + desMnozstviRozp, '0');
                mn_cerp_format = mn_cerp_format.PadRight(mn_cerp_format.Length + desMnozstviCerp, '0');
            }
            else
            {
                mn_format = mn_format.PadRight(mn_format.Length + 6, '0');
                mn_rozp_format = mn_rozp_format.PadRight(mn_rozp_format.Length + 6, '0');
                mn_cerp_format = mn_cerp_format.PadRight(mn_cerp_format.Length + 6, '0');
            }
			// Unit price uses the `desCenaJCRozp` format, budget quantities use `mn_rozp_format`,
			// and the `mn_prov` and `mn_fakt` quantity columns use `mn_cerp_format`.
			this.flex.Cols["joc"].Format=cena_jc_rozp_format;
			this.flex.Cols["mn_rozpocet"].Format=mn_rozp_format;
			this.flex.Cols["mn_rozpocet_puv"].Format=mn_rozp_format;
			this.flex.Cols["mn_rozpocet"].Format=mn_rozp_format;
			this.flex.Cols["mn_prov_dosud"].Format=mn_cerp_format;
			this.flex.Cols["mn_prov_obdobi"].Format=mn_cerp_format;
			this.flex.Cols["mn_prov_zbyva"].Format=mn_cerp_format;
			this.flex.Cols["mn_fakt_dosud"].Format=mn_cerp_format;
			this.flex.Cols["mn_fakt_obdobi"].Format=mn_cerp_format;
			this.flex.Cols["mn_fakt_zbyva"].Format=mn_cerp_format;

			// These two columns always show three decimals, whatever decimal settings are
			// configured.
			this.flex.Cols["pr_celkem"].Format="###########,0.000";
			this.flex.Cols["pr_fakt_obdobi"].Format="###########,0.000";
			// The columns ending in `_akt` get read-only status, formats and colours only when
			// `CerpatVsechny` is false. Otherwise this code leaves them untouched.
			if (!CerpatVsechny)
			{
				this.flex.Cols["mn_rozpocet_akt"].AllowEditing=false;
				this.flex.Cols["mn_fakt_dosud_akt"].AllowEditing=false;
				this.flex.Cols["mn_fakt_zbyva_akt"].AllowEditing=false;
				this.flex.Cols["mn_prov_dosud_akt"].AllowEditing=false;
				this.flex.Cols["mn_prov_zbyva_akt"].AllowEditing=false;
				this.flex.Cols["mn_rozpocet_akt"].Format=mn_rozp_format;
				this.flex.Cols["mn_fakt_dosud_akt"].Format=mn_cerp_format;
				this.flex.Cols["mn_fakt_zbyva_akt"].Format=mn_cerp_format;
				this.flex.Cols["mn_prov_dosud_akt"].Format=mn_cerp_format;
				this.flex.Cols["mn_prov_zbyva_akt"].Format=mn_cerp_format;
				this.flex.Cols["mn_fakt_dosud_akt"].Style.ForeColor=Color.Red;
				this.flex.Cols["mn_fakt_zbyva_akt"].Style.ForeColor=Color.Red;
				this.flex.Cols["mn_prov_zbyva_akt"].StyleNew.ForeColor= Color.Green;
				this.flex.Cols["mn_prov_dosud_akt"].Style.ForeColor=Color.Green;
			}
			// The price columns for invoiced and remaining amounts use the format built from
			// `desCenaCerp`.
			this.flex.Cols["cena_fakt_zbyva"].Format=cena_cerp_format;
			this.flex.Cols["cena_fakt_obdobi"].Format=cena_cerp_format;

			flex.EndInit();

			ResizeCol();

            c1FlexGridFiltrace.EndInit();

			// Turns column dragging back on for `flex` after the reload, then calls
			// `prepocitejZbyvajiciMnozstvi` with null before the per-row font pass.
			this.flex.AllowDragging=AllowDraggingEnum.Columns;
			prepocitejZbyvajiciMnozstvi(null);
            // Promítnout existenci agregovanych podřízených položek do formuláře
            // tj. Podpoložka bude mít kurzívu
            int i;
            // Row 0 is the header, so the loop starts at 1. Rows whose `kod` is in
            // `drArrayPodPolozek` get an 8 pt italic serif font, and all others get a regular
            // sans-serif font. `UserData` stores i - 1, so grid row 1 maps to DataTable index 0.
            for (i = 1; i < flex.Rows.Count; i++)
            {
                if (drArrayPodPolozek.Contains(Convert.ToInt32(flex[i, "kod"])))
                {
                    flex.Rows[i].Style.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif,8,FontStyle.Italic);
                }
                else
                {
                    flex.Rows[i].Style.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif,8,FontStyle.Regular);
                }
                flex.Rows[i].UserData = i - 1; // tj. Index v DataTable
            }
		}

        /// <summary>
        /// A single click puts an editable, non-Boolean cell straight into edit mode. Boolean
        /// columns are left to the grid's own click handling.
        /// </summary>
        private void flex_MouseClick(object sender, MouseEventArgs e)
        {
            HitTestInfo hi = flex.HitTest(e.X, e.Y);
            if (hi.Row >= 0 && hi.Column >= 0)
            {
                // Tady se převrací do editačního režimu jen sloupce, které lze editovat
                if (flex.Cols[hi.Column].AllowEditing && flex.Cols[hi.Column].DataType.ToString() != "System.Boolean")
                {
                    flex.StartEditing(hi.Row, hi.Column);
                }
            }
        }

		/// <summary>
		/// A right-click on row 0, column 2 opens the filter mode menu. The hit test runs on `flex`
		/// with the filter grid's mouse coordinates, which relies on both grids sharing column
		/// positions.
		/// </summary>
		private void c1FlexGridFiltrace_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Right)
			{
				HitTestInfo hittestInfo=flex.HitTest(e.X,e.Y);

				//Pokud kliknul na název sloupce tak vše hezky zobrazí
				if((hittestInfo.Row==0)&&(hittestInfo.Column==2))
				{
					vyberZobrazMenuFiltorvani(this.c1FlexGridFiltrace.PointToScreen(new Point(e.X,e.Y)));
				}
			}
		}

		/// <summary>
		/// Uses the same hit test and condition as `c1FlexGridFiltrace_MouseDown`, so the menu also
		/// opens from the click event.
		/// </summary>
		private void c1FlexGridFiltrace_MouseClick(object sender, MouseEventArgs e)
		{

			if(e.Button==System.Windows.Forms.MouseButtons.Right)
			{
				HitTestInfo hittestInfo=flex.HitTest(e.X,e.Y);

				//Pokud kliknul na název sloupce tak vše hezky zobrazí
				if((hittestInfo.Row==0)&&(hittestInfo.Column==2))
				{
					vyberZobrazMenuFiltorvani(this.c1FlexGridFiltrace.PointToScreen(new Point(e.X,e.Y)));
				}
			}
		}
		#endregion
		#region "Uživatelské rozhraní"

		#region "Menu Filtrů"

		/// <summary>
		/// Vygeneruje menu pro filtr
		/// </summary>
		/// <returns></returns>
		private Crownwood.Magic.Menus.PopupMenu generujPopupMenuProFiltr()
		{
			// Builds a fresh one-item menu on each call, so its caption and handler always match
			// the current `AutoSearch` state: on offers switching it off, and off offers switching
			// it on.
			Crownwood.Magic.Menus.PopupMenu pMenu = new Crownwood.Magic.Menus.PopupMenu();
			Crownwood.Magic.Menus.MenuCommand MenuCommand=null;

			//Setting the entire ExtraColor
			pMenu.MenuCommands.ExtraBackColor=Color.DarkGray;
			pMenu.MenuCommands.ExtraFont=new Font("Arial",10,FontStyle.Bold);
			pMenu.MenuCommands.ExtraTextColor=Color.White;
			
			if(this.AutoSearch)
			{
				pMenu.MenuCommands.Add(MenuCommand = new Crownwood.Magic.Menus.MenuCommand("Vypnout automatické filtrování"));
				MenuCommand.Click += new EventHandler(this.VypniFiltr);
			}
			else
			{
				pMenu.MenuCommands.Add(MenuCommand = new Crownwood.Magic.Menus.MenuCommand("Zapnout automatické filtrování"));
				MenuCommand.Click += new EventHandler(this.ZapniFiltr);
			}

			return pMenu;
		}

		/// <summary>
		/// Vypne automatické filtrování
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ev"></param>
		private void VypniFiltr(object sender, EventArgs ev)
		{
			this.AutoSearch=false;
			// Stores false under the key "FiltrHC.nastaveni", so filtering after a committed edit
			// is the saved mode.
			Konfigurace.ZapisKonfiguraci(string.Format("{0}.{1}","FiltrHC","nastaveni"),false,true);
		}

		/// <summary>
		/// Zapne automatické filtrování
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ev"></param>
		private void ZapniFiltr(object sender, EventArgs ev)
		{
			// Stores true under the same "FiltrHC.nastaveni" key used by `VypniFiltr`.
			this.AutoSearch=true;
			Konfigurace.ZapisKonfiguraci(string.Format("{0}.{1}","FiltrHC","nastaveni"),true,true);
		}
		/// <summary>
		/// Zjistí o co jde a zobrazí patřičné menu
		/// </summary>
		/// <param name="p"></param>
		private void vyberZobrazMenuFiltorvani(Point p)
		{
			// Opens the menu at screen point p, which the mouse handlers convert from filter grid
			// client coordinates.
			Crownwood.Magic.Menus.PopupMenu Menu=generujPopupMenuProFiltr();
			if(Menu!=null)
			{
				Menu.TrackPopup(p);
			}
		}
		#endregion

		private void c1FlexGridFiltrace_Click(object sender, EventArgs e)
		{
		}

		private void c1FlexGridFiltrace_KeyUpEdit(object sender, KeyEditEventArgs e)
		{
			if(AutoSearch)
			{
				// While typing, the cell value still holds the text from before the edit. The
				// editor text is therefore copied into the cell first, because `FiltrujGrid` reads
				// row 1 cells, not the editor.
				this.c1FlexGridFiltrace[e.Row,e.Col] = this.c1FlexGridFiltrace.Editor.Text;
				FiltrujGrid();
			}				
		}
		#endregion
		#endregion
        /// <summary>
        /// Recolours the rows first. Unchecking asks for confirmation: OK calls
        /// `narviCenuDoPolozek` with the `c1TextBox1` value, -1, the invoice overdraw percentage
        /// (or 0 when `chBPrecerpFakt` is unchecked), 0 and true. Cancel re-checks the box, which
        /// runs this handler again with Checked true.
        /// </summary>
        private void chBPrecerpProv_CheckedChanged(object sender, EventArgs e)
        {
            prebarviRadkyPodleTypu();
            if (!chBPrecerpProv.Checked)
            {
                if (MessageBox.Show(this, StringResource.GetString("strZruseniPrecerpani")
                    , StringResource.GetString("strZmenaMn")
                    , MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    narviCenuDoPolozek(Convert.ToDecimal(c1TextBox1.Value), -1, chBPrecerpFakt.Checked ? Convert.ToDecimal(c1TBProcPrecerpFakt.Text) : 0, 0, true);
                }
                else
                {
                    chBPrecerpProv.Checked = true;
                }
            }
            // The overdraw percentage box can be edited only while the box is checked.
            c1TBProcPrecerpProv.Enabled = chBPrecerpProv.Checked;
        }
        /// <summary>
        ///  Prvek pole neaktivnich sloupců v C1FlexGrid.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            /// <summary>
            /// Název sloupce z tabulky.
            /// </summary>
            public string nazev_sloupce;
            /// <summary>
            /// impexp. Id v konfiguraci
            /// </summary>
            public string id;
            /// <summary>
            /// Šířka sloupce
            /// </summary>
            public int iSirkaSloupce;
            /// <summary>
            /// Odsazení textu v buňce
            /// </summary>
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
            /// <summary>
            /// Datový typ obsahu sloupce.
            /// </summary>
            public System.Type DataType;
            /// <summary>
            /// Viditelnost sloupce
            /// </summary>
            public Boolean visible;
        };
    }
    
}

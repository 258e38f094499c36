/*
 * Lists and edits the non-linear breakdown rows (table r_polozky_rozpis) of one item, using
 * ucNelinearnyRozp2 as the detail editor on the data tab. The caller must set KodPolozky and Var
 * before StartModul, because StartModul queries r_polozky by that code and calls the variant for
 * exchange rate and decimal places. StartModul fills the control with the item's quantity, its
 * unit price converted by the rate, and its start/finish date range, then prepares the grid.
 * UpravXGrid localizes the start/finish code, fills in a missing quantity or price, rounds both
 * and reorders the start/finish rows. StopModul, KopieVety and Doplneni compare the item total
 * (price times quantity) with the sum of the breakdown rows, and the TELDAREL flag switches
 * between a quantity-and-price layout and a price-only layout.
 */
using System;
using System.Data;


using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using AspeSdilene;
using AspeShared;
using AspeClient.Tools;
using System.Collections.Generic;
using ToolBarButton = System.Windows.Forms.ToolBarButton;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Seznam polozek v CN
	/// </summary>
    public class pgsNelinearniRozp : AspeClient.modulCiselniky.pgs.pgsCisBs
	{
        private System.Windows.Forms.ToolBarButton tlbLinearni;
        private System.Windows.Forms.ToolBarButton tlbDoplneni;
        /// <summary>
        /// Detail editor; the constructor makes it _ucBase and gives it a back-reference to this
        /// form, and it carries the item code, quantity, unit price and TELDAREL flag used
        /// throughout.
        /// </summary>
        public AspeClient.modulCiselniky.ucCis.ucNelinearnyRozp ucNelinearnyRozp2;
        /// <summary>
        /// Uklada se kod polozky na ktere byl seznam otevren
        /// </summary>
        public int KodPolozky
        {
            // Setter only: for value 42 the grid filter becomes "k_polozka = 42", which SetXGridDS
            // hands to the grid structure, and the same code goes to the control for the r_polozky
            // query in StartModul.
            set
            {
                GridWhere = "k_polozka = " + value;
                this.ucNelinearnyRozp2._kodPolozky = value;
            }
        }
        /// <summary>
        /// Uklada se kod varianty na ktere byl seznam otevren
        /// </summary>
        public AspeServer.Interface.IVarianta Var
        {
            // Used without a null check in StartModul, so it must be assigned before that call.
            set { var = value; }
        }

        /// <summary>
        /// Grid's first table; UpravXGrid, UpravTrideni, StopModul and Doplneni reassign it from
        /// xGrid, while KopieVety reads whatever was stored last.
        /// </summary>
        public DataTable dt;

        /// <summary>
        /// Re-entry guard for UpravTrideni, which runs after both Select and Update.
        /// </summary>
        private bool probihaTrideni = false;
        public bool Zmena
        {
            get { return zmena; }
            set { zmena = value; }
        }
        /// <summary>
        /// Returned by JeTrebaUlozit and cleared at the start of UpdateVety; it is set to true only
        /// through the public Zmena property.
        /// </summary>
        private bool zmena = false;
        private AspeServer.Interface.IVarianta var;

        /// <summary>
        /// Price decimal places read from the variant in StartModul; ZaokruhliCenu and
        /// NaformatujSloupce depend on it, and pocetDesMistMn plays the same role for quantity.
        /// </summary>
        public byte pocetDesMist;
        public byte pocetDesMistMn;

		public pgsNelinearniRozp()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			//
            // Whene dialog is designing the BaseControll may not be sets
            //
            if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
            {
                // Wiring happens only when no designer host is present, i.e. at run time, so the
                // base class works with the detail control and the control can call back into this
                // form.
                _ucBase=ucNelinearnyRozp2;
                ucNelinearnyRozp2.pgsNelinearniRozp = this;
            }
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof (pgsNelinearniRozp));
			this.tlbLinearni = new ToolBarButton();
			this.tlbDoplneni = new ToolBarButton();
			this.ucNelinearnyRozp2 = new ucCis.ucNelinearnyRozp();
			this.tabControl1.SuspendLayout();
			this.tabPageUdaje.SuspendLayout();
			((ISupportInitialize)this.errorProvider).BeginInit();
			this.SuspendLayout();
			// 
			// panel11
			// 
			this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.Controls.Add(this.ucNelinearnyRozp2);
			this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
			resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
			this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
			// 
			// tabPageSeznam
			// 
			this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
			resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
			this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
			// 
			// tlbARES
			// 
			resources.ApplyResources(this.tlbARES, "tlbARES");
			// 
			// tlbTisk
			// 
			resources.ApplyResources(this.tlbTisk, "tlbTisk");
			// 
			// tlbOK
			// 
			resources.ApplyResources(this.tlbOK, "tlbOK");
			// 
			// statusBar1
			// 
			this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
			// 
			// toolBarCisBs
			// 
			this.toolBarCisBs.Buttons.AddRange(new ToolBarButton[] {
																	   this.tlbLinearni,
																	   this.tlbDoplneni});
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// tlbLinearni
			// 
			resources.ApplyResources(this.tlbLinearni, "tlbLinearni");
			this.tlbLinearni.Name = "tlbLinearni";
			this.tlbLinearni.Tag = "linearni";
			// 
			// tlbDoplneni
			// 
			resources.ApplyResources(this.tlbDoplneni, "tlbDoplneni");
			this.tlbDoplneni.Name = "tlbDoplneni";
			this.tlbDoplneni.Tag = "doplneni";
			// 
			// ucNelinearnyRozp2
			// 
			resources.ApplyResources(this.ucNelinearnyRozp2, "ucNelinearnyRozp2");
			this.ucNelinearnyRozp2.Name = "ucNelinearnyRozp2";
			this.ucNelinearnyRozp2.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.ucNelinearnyRozp2, resources.GetString("ucNelinearnyRozp2.ToolTipTitle"));
			// 
			// pgsNelinearniRozp
			// 
			this.Name = "pgsNelinearniRozp";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.tabControl1.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			((ISupportInitialize)this.errorProvider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion

        public override void StartModul()
        {
            //adding xGrid
            this.ucNelinearnyRozp2.inicializace = true;
            // Assigned before base.StartModul and before the r_polozky query, both of which go
            // through modulCiselnik; inicializace stays true until the end of this method.
            this.modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulNelinearnyRozp();
            base.StartModul();
            this.SetCheckableGrid = false;
            PridejXGrid();

            // Default rate of 1 leaves the price unchanged when the order has no rate.
            decimal x_kurz = 1.0m;
            identifikaceVety = new string[] { "datum", "NelinearnyRozp" };

            // Only row 0 is read: item quantity, unit price (joc) and the start and finish dates
            // that bound the date picker.
            DataSet mnoz = this.modulCiselnik.ProvedPrikazVracejiciData("select mnozstvi, joc, zahajeni, dokonceni from r_polozky where kod = " + this.ucNelinearnyRozp2._kodPolozky);
            DataTable kurz = var.VratUdajeZeZakazky();
            pocetDesMist = var.VratPoctyDesMistJOC();
            pocetDesMistMn = var.VratPoctyDesMistMnozstviZeZakazky();

            // A null table or a DBNull rate keeps the divisor at 1.
            if (kurz != null)
            {
                if (kurz.Rows[0]["kurz"] != DBNull.Value)
                {
                    x_kurz = (decimal)kurz.Rows[0]["kurz"];
                }
                else
                {
                    x_kurz = 1.0m;
                }
            }
            // Called only after both decimal-place counts are filled from the variant.
            this.ucNelinearnyRozp2.NastavDesMista();
            if (mnoz != null)
            {
                // Example: joc 250 with rate 25 gives a unit price of 10, then rounded to
                // pocetDesMist places.
                decimal cena = (Convert.ToDecimal(mnoz.Tables[0].Rows[0]["joc"]) / x_kurz);

                ucNelinearnyRozp2.mnozstvi = this.ZaokruhliMnozstvi(Convert.ToDecimal(mnoz.Tables[0].Rows[0]["mnozstvi"]));
                ucNelinearnyRozp2.cena = this.ZaokruhliCenu(cena);
                // The user can pick only dates between the item's start and finish.
                ucNelinearnyRozp2.dtpDatum.MinDate = (DateTime)mnoz.Tables[0].Rows[0]["zahajeni"];
                ucNelinearnyRozp2.dtpDatum.MaxDate = (DateTime)mnoz.Tables[0].Rows[0]["dokonceni"];
            }
            Object ons = SdileneObjekty.ModulASPESpravce.TELDAREL;
           
            // Anything other than a boxed true, including null, is treated as the non-TELDAREL variant.
            if (ons is bool && (bool)ons)
            {
                ucNelinearnyRozp2.TELDAREL = true;
            }
            else
            {
                ucNelinearnyRozp2.TELDAREL = false;
            }

            // The TELDAREL variant spreads only price, over start or finish, so the quantity field is
            // hidden. Otherwise the start/finish choice is hidden.
            if (ucNelinearnyRozp2.TELDAREL)
            {
                ucNelinearnyRozp2.lblMnozstvi.Visible = false;
                ucNelinearnyRozp2.tbMnozstvi.Visible = false;
            }
            else
            {
                ucNelinearnyRozp2.rdbZahajeni.Visible = false;
                ucNelinearnyRozp2.rdbDokonceni.Visible = false;
            }

            // Must follow the TELDAREL assignment, since UpravXGrid removes the quantity column
            // based on it.
            UpravXGrid();
            // Reset here only; an exception earlier in StartModul leaves the flag set.
            this.ucNelinearnyRozp2.inicializace = false;
        }

        /// <summary>
        /// Úprava xGridu - pøepsání cizích klíèù. Pøisun. Pokud je potøeba je možné pøepsat
        /// tuto metodu a zde definovat další nastavení xGridu po pøipojení dat.
        /// </summary>
        public override void UpravXGrid()
        {
            // Konverze pro poc_mjs na 'strZahajeni' a 'strDokonceni'
            dt = xGrid.DataSet.Tables[0];

            // Konverze kodu z db do nazvu sloupcu pro jejich lepsi zobrazeni v gridu
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 3 holds the start/finish code; it is replaced by localized text, and
                // UpravTrideni matches that localized text, so this conversion must run first.
                if (dt.Rows[i][3].ToString().Trim() == "zahajeni")
                {
                    dt.Rows[i][3] = StringResource.GetString("strZahajeni");
                }
                else if (dt.Rows[i][3].ToString().Trim() == "dokonceni")
                {
                    dt.Rows[i][3] = StringResource.GetString("strDokonceni");
                }

                // Dopocitani a zaokrouhleni pokud je to treba (z techto duvodu to musi byt v tehle metode a ne v CLi, muzu to pouze prepoctive)
                object mn = dt.Rows[i][4];
                object cena = dt.Rows[i][5];

                // Column 4 is quantity, column 5 price; when exactly one is missing the control
                // derives it from the other. When both are DBNull, each rounding helper shows its
                // format message and stores 0.
                if (mn != DBNull.Value && cena == DBNull.Value)
                {
                    cena = ucNelinearnyRozp2.PrepoctiCenu(mn.ToString());
                }
                else if (cena != DBNull.Value && mn == DBNull.Value)
                {
                    mn = ucNelinearnyRozp2.PrepoctiMnozstvi(cena.ToString());
                }

                dt.Rows[i][4] = ZaokruhliMnozstvi(mn);
                dt.Rows[i][5] = ZaokruhliCenu(cena);
            }

            // Odebrani sloupce s mnozstvim z gridu rozpisu, pokud se jedna o variantu TELDAREL.
            if (ucNelinearnyRozp2.TELDAREL && this.xGrid.grid.Columns.Count == 7)
            {
                this.xGrid.grid.Columns.RemoveAt(4);        
            }

            // Reordering runs before formatting; NaformatujSloupce uses column indices that depend
            // on the removal above.
            UpravTrideni();
            NaformatujSloupce();
        }

        private void NaformatujSloupce()
        {
            // The pattern uses a group separator, gets a decimal point only when places are
            // wanted, and gets one zero per place: 2 places give "###########,0.00", 0 places give
            // "###########,0".
            string rozpisCena = "###########,0";
            string rozpisMn = "###########,0";
            if (pocetDesMist > 0)
            {
                rozpisCena += ".";
            }
            if (pocetDesMistMn > 0)
            {
                rozpisMn += ".";
            }

            for (int i = 0; i < pocetDesMist; i++)
            {
                rozpisCena += "0";
            }
            for (int j = 0; j < pocetDesMistMn; j++)
            {
                rozpisMn += "0";
            }

            // In the TELDAREL variant only one numeric column remains at index 4, and it holds price.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                // Reads the shared TELDAREL flag directly rather than the control's copy.
                this.xGrid.grid.Splits[0].DisplayColumns[4].DataColumn.NumberFormat = rozpisCena;
                return;
            }
            this.xGrid.grid.Splits[0].DisplayColumns[4].DataColumn.NumberFormat = rozpisMn;
            this.xGrid.grid.Splits[0].DisplayColumns[5].DataColumn.NumberFormat = rozpisCena;
        }

        /// <summary>
        /// Tato pomocna metoda prehazuje data Pri tisku Linearniho nebo doplniciho rozpisu do 
        /// zacatku respektive konce gridu.
        /// Vzhledem k tomu ze tato metoda je volana jak po Selectu tak po Update je nutne ji spoustet opatrne
        /// aby se nestala nekonecna smycka.
        /// </summary>
        private void UpravTrideni()
        {
            // The flag is cleared only at the end, so a nested call during reordering returns
            // immediately.
            if (probihaTrideni == false)
            {
                probihaTrideni = true;

                dt = xGrid.DataSet.Tables[0];
                // Row values are taken from a snapshot so the rows being moved keep their original
                // contents.
                DataTable temp = dt.Copy();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (temp.Rows[i][3].ToString().Trim() == StringResource.GetString("strZahajeni") ||
                        dt.Rows[i][3].ToString().Trim() == StringResource.GetString("strDokonceni"))
                    {
                        bool typZaodk;
                        if (temp.Rows[i][3].ToString().Trim() == StringResource.GetString("strZahajeni"))
                        {
                            typZaodk = true;
                        }
                        else
                        {
                            typZaodk = false;
                        }
                        DataRow addRow = dt.NewRow();
                        int count = dt.Rows.Count;
                        addRow.ItemArray = temp.Rows[i].ItemArray;

                        // Only the sort-settings row whose first value is 2 matters; its second
                        // value is the direction, 1 or 2.
                        for (int j = 0; j < xGrid.NastaveniGridu.NastaveniTrideni.Rows.Count; j++)
                        {
                            int poradi = Convert.ToInt32(xGrid.NastaveniGridu.NastaveniTrideni.Rows[j][0]);
                            int smer = Convert.ToInt32(xGrid.NastaveniGridu.NastaveniTrideni.Rows[j][1]);
                            if (poradi == 2)
                            {
                                if (smer == 1)
                                {
                                    try
                                    {
                                        IgnoreRowColChanged = true;
                                        // Removes the live row by the key in column 1 (Find needs
                                        // a primary key); failures are swallowed and the copy is
                                        // still inserted.
                                        dt.Rows.Remove(dt.Rows.Find(addRow[1]));
                                        IgnoreRowColChanged = false;
                                    }
                                    catch {}
                                    if (typZaodk == true)
                                    {
                                        dt.Rows.InsertAt(addRow, 0);
                                    }
                                    else
                                    {
                                        // count is taken before removal, so count - 1 is the end:
                                        // with 5 rows, one is removed and InsertAt(4) appends.
                                        dt.Rows.InsertAt(addRow, count - 1);
                                    }
                                }
                                // Direction 2 mirrors direction 1: start rows go to the end and
                                // finish rows to the top.
                                if (smer == 2)
                                {
                                    try
                                    {
                                        IgnoreRowColChanged = true;
                                        dt.Rows.Remove(dt.Rows.Find(addRow[1]));
                                        IgnoreRowColChanged = false;
                                    }
                                    catch { }
                                    if (typZaodk == true)
                                    {
                                        dt.Rows.InsertAt(addRow, count - 1);
                                    }
                                    else
                                    {
                                        dt.Rows.InsertAt(addRow, 0);
                                    }
                                }
                            }
                        }
                    }
                }
                probihaTrideni = false;
            }
        }

        public override void StopModul()
        {
            if (Veta != null)
            {
                dt = xGrid.DataSet.Tables[0];
                // Example: price 10 times quantity 100 gives 1000; rows summing to 900 plus the
                // current row's price 50 leave 50, so the warning appears; a breakdown that
                // exceeds the total gives no warning.
                decimal cel_cena = ucNelinearnyRozp2.cena * ucNelinearnyRozp2.mnozstvi;
                decimal rozp_cena = ucNelinearnyRozp2.SpocitajCeny(dt);
                if ((cel_cena - (rozp_cena + Convert.ToDecimal(Veta[5]))) > 0)
                    MessageBox.Show(StringResource.GetString("strCelkovySoucetNesedi"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The module is released only after base.StopModul has finished with it.
            base.StopModul();
            SdileneObjekty.ModulASPESpravce.UvolniModulNelinearnyRozp();
        }

        /// <summary>
        /// Nastavi strukturu novy data setu pro datovy grid. Prebiti musi byt v kazdeme potomku tohoto cisel
        /// pobocneho seznamu.
        /// </summary>
        protected override void SetXGridDS()
        {
            //načíst strukturu rozpisu 
            this.CisXGrid = this.modulCiselnik.VratICisXGrid("NelinearniRozp4");

            // An empty or null GridWhere leaves the structure's own filter in place.
            if (GridWhere != null && GridWhere != "")
            {
                this.CisXGrid.GridWhere = GridWhere;
            }
            this.xGrid.NastavArgumenty(this.CisXGrid, "NelinearniRozp4");
            // Operations go to the breakdown table, not to r_polozky.
            this.modulCiselnik.NazevTabulky = "r_polozky_rozpis";
        }

        protected override void KopieVety()
        {
            // Rows with a start/finish value in column 3 are never copied; the user is moved to
            // the list tab instead.
            if (Veta.ItemArray[3] != DBNull.Value)
            {
                this.tabControl1.SelectedTab = tabPageSeznam;
                MessageBox.Show(StringResource.GetString("strNevytvarimKopii"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            decimal soucetRozpis = ucNelinearnyRozp2.SpocitajCeny(dt);
            // Example: total 1000, row sum 700, current row price 200 gives 700 + 400 = 1100,
            // above 1000, so the copy is refused.
            if (ucNelinearnyRozp2.cena * ucNelinearnyRozp2.mnozstvi < soucetRozpis + 2 * Convert.ToDecimal(Veta["cena"]))
            {
                this.tabControl1.SelectedTab = tabPageSeznam;
                MessageBox.Show(
                    StringResource.GetString("strNevytvarimKopii") + "  \r\n " +
                    StringResource.GetString("strPrekrocenaCena"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            base.KopieVety();
            // Cleared after the base copy.
            this.asNew = false;
        }

        protected override void Doplneni()
        {
            if (Veta == null)
            {
                MessageBox.Show(StringResource.GetString("strNoRecocdSelected"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            dt = xGrid.DataSet.Tables[0];

            // Example: price 10 times quantity 100 gives 1000; rows summing to 800 pass 200 to
            // UpravCenu as the remaining amount.
            decimal celkovaCena = this.ucNelinearnyRozp2.cena * this.ucNelinearnyRozp2.mnozstvi;
            decimal spocitanCena = this.ucNelinearnyRozp2.SpocitajCeny(dt);
            if ((celkovaCena - spocitanCena) > 0)
            {
                this.ucNelinearnyRozp2.UpravCenu(celkovaCena - spocitanCena);
                // The user is then asked to save; the grid is refreshed whatever the answer, but
                // the quantity check below runs only after Yes.
                DialogResult res = this.UlozitNeulozeneDLGRES(this.tabControl1.SelectedTab);
                if (xGrid != null)
                {
                    // Refresh events are suppressed so reloading does not count as an edit.
                    IgnoreRowColChanged = true;
                    xGrid.Obnov();
                    IgnoreRowColChanged = false;
                    if (xGrid.PocetRadku == 0)
                    {
                        // With an empty grid the selection is reset to -1 and the grid reloaded
                        // again; otherwise the previous row is reselected.
                        m_KodVety = -1;
                        xGrid.Obnov();
                    }
                    else
                    {
                        xGrid.KodVybranehoRadku = m_KodVety;
                    }
                    // Reloaded data comes back with raw codes and unrounded values, so the
                    // conversion is applied again.
                    UpravXGrid();
                }
                if (res != DialogResult.Yes)
                    return;
            }
            // Any nonzero difference, above or below, between the item quantity and the row
            // quantities is reported.
            decimal rozdilMnozstvi = ucNelinearnyRozp2.mnozstvi - ucNelinearnyRozp2.SpocitajMnozstvi(dt);
            if (rozdilMnozstvi != 0)
                MessageBox.Show(StringResource.GetString("strSucetMnozstvNesedi"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Zakazka pro sberove polozky jeste neexistuje
        /// V tehle metode se pouze UPDATUJE/VKLADA veta. Pokud chceme neco navic tak to je potreba udelat v metode SaveV.
        /// </summary>
        protected override void UpdateVety()
        {
            // Cleared first so the save does not count as a pending change; inicializace stays
            // true during the recalculation below.
            zmena = false;
            ucNelinearnyRozp2.inicializace = true;

            // V případě, že je uživatel aktivní v políčku s textem cena nebo množství, neproběhnou validované procedury, 
            //    které přepočítávají textBoxy
            if (ucNelinearnyRozp2.c1TextBoxCena.Focused)
            {
                // Validated handlers normally fire when focus leaves the box, so they are called
                // directly to recalculate the other box before saving.
                ucNelinearnyRozp2.c1TextBoxCena_Validated(null, null);
            }
            if (ucNelinearnyRozp2.tbMnozstvi.Focused)
            {
                ucNelinearnyRozp2.tbMnozstvi_Validated(null, null);
            }
            // V případě, že je cena prázdná je potřeba ji dopočítat na 0 
            //    (mohou nastat komplikace v případě že chce uživatel uložit řádek s prázdnou cenou 
            //     a nevyvolá připsání 0 do tohoto textBoxů)
            if (ucNelinearnyRozp2.c1TextBoxCena.Text.Trim().Equals(""))
            {
                // An empty price is derived from the quantity when one is present, otherwise set
                // to 0; the quantity block below mirrors this.
                if (!ucNelinearnyRozp2.tbMnozstvi.Text.Trim().Equals(""))
                {
                    ucNelinearnyRozp2.tbMnozstvi_Validated(null, null);
                }
                else
                {
                    ucNelinearnyRozp2.c1TextBoxCena.Value = decimal.Zero;
                }
            }
            if (ucNelinearnyRozp2.tbMnozstvi.Text.Trim().Equals(""))
            {
                if (!ucNelinearnyRozp2.c1TextBoxCena.Text.Trim().Equals(""))
                {
                    ucNelinearnyRozp2.c1TextBoxCena_Validated(null, null);
                }
                else
                {
                    ucNelinearnyRozp2.tbMnozstvi.Text = "0";
                }
            }

            // The row is saved only when TestCeny passes; otherwise, on the list tab, the New
            // button is re-enabled and the detail re-read from the row.
            if (ucNelinearnyRozp2.TestCeny())
            {
                base.UpdateVety();
            }
            else if (this.tabControl1.SelectedTab == this.tabPageSeznam)
            {
                tlbNovy.Enabled = true;
                ucNelinearnyRozp2.PrectiDetail();
            }
            ucNelinearnyRozp2.inicializace = false;
        }

        protected override bool JeTrebaUlozit()
        {
            return zmena;
        }

        /// <summary>
        /// Builds the label for the delete prompt: the row's date if set, otherwise start (keepend
        /// false) or finish (keepend true), otherwise the bare label.
        /// </summary>
        protected string VratPopisVety()
        {
            string popisVety = StringResource.GetString("strSDatem");

            if (Veta["datum"] != DBNull.Value)
            {
                popisVety = string.Format("{0} : {1}", popisVety, ((DateTime)Veta["datum"]).ToShortDateString());
                
            }
            else if (Veta["keepend"] != DBNull.Value)
            {
	            var keepend = ((bool)Veta["keepend"]);
                string poc_mjs = "";
                if (keepend == false)
                {
                    poc_mjs = StringResource.GetString("strZahajeni");
                }
                else
                {
                    poc_mjs = StringResource.GetString("strDokonceni");
                }

                popisVety = string.Format("{0} : {1}", popisVety, poc_mjs); 
            }
            return popisVety;
        }

        protected override void SmazVetu()
        {
            // An unsaved new row is not deleted from the database; only the buttons are re-enabled
            // and asNew stays true.
            if (asNew)
            {
                tlbNovy.Enabled = U_Práva.NovaVeta;
                tlbUndo.Enabled = true;
                NavigationBtnEnabled = true;
                asNew = true;
            }
            else
            {
                #region zacatek metody
                if (!U_Práva.Mazani)
                {
                    MessageBox.Show(StringResource.GetString("strYouAreNotAllowedToDelete"));
                    return;
                }
                if (Veta == null) return;

                #region Is it realy that user want to delete record
                if (MessageBox.Show(
                    StringResource.GetString("strReallyDeleteRecord_RN") + VratPopisVety(),
                    StringResource.GetString("strRemovingRecord_s"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // Deletion goes through the detail control; afterwards the grid is
                        // reloaded, the current code taken from the newly selected row, and the
                        // list tab shown.
                        _ucBase.SmazVetu();
                        if (xGrid != null)
                        {
                            xGrid.Obnov();
                            m_KodVety = xGrid.KodVybranehoRadku;
                        }
                        tabControl1.SelectedIndex = 0;
                        tabControl1.SelectedTab = tabPageSeznam;
                    }
                    catch (AspeException aspexc)
                    {
                        if (aspexc.ID == ErrorID.ErrorIDPermittedSQLERRM)
                        {
                            // A permitted SQL error whose message contains "REFERENCE" at a
                            // position above 0 is shown as a consistency message; other permitted
                            // errors and user errors show the raw message.
                            if (aspexc.Message.IndexOf("REFERENCE") > 0)
                            {
                                MessageBox.Show(StringResource.GetString("strReason_DataConsistenceWouldBeBroken"), StringResource.GetString("strErrorCannotDeleteRecord"));
                            }
                            else
                            {
                                MessageBox.Show(aspexc.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                            }
                        }
                        else if (aspexc.ID == ErrorID.UserError)
                        {
                            MessageBox.Show(aspexc.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                        }
                        else
                        {
                            // All other server errors go to the shared error handler.
                            AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,
                                                                              new System.Threading.ThreadExceptionEventArgs(aspexc));
                        }
                    }
                }
                #endregion
                #endregion konec metody
            }
        }

        /// <summary>
        /// Zaokrouhli amtu na prislusny pocet desetinnych mist
        /// </summary>
        /// <param name="cena">Hodnota k zaokrouhleni</param>
        /// <returns>Zaokrouhlena hodnota</returns>
        public decimal ZaokruhliCenu(object cena)
        {
            decimal value = 0;
            try
            {
                // An InvalidCastException, e.g. from DBNull, shows a message and leaves 0; other
                // conversion exceptions propagate after the finally block runs.
                value = Convert.ToDecimal(cena);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show(StringResource.GetString("strZlyFormatCeny"));
            }
            finally
            {
                // Decimal.Round uses banker's rounding: with 2 places 2.345 becomes 2.34 and 2.355
                // becomes 2.36.
                value = Decimal.Round(value + .000000m * Math.Sign(value), pocetDesMist);
            }
            
            return value;
        }

        /// <summary>
        /// Zaokrouhli amtu na prislusny pocet desetinnych mist
        /// </summary>
        /// <param name="mnozsvi">Hodnota k zaokrouhleni</param>
        /// <returns>Zaokrouhlena hodnota</returns>
        public decimal ZaokruhliMnozstvi(object mnozsvi)
        {
            decimal value = 0;
            try
            {
                // Same conversion and error handling as ZaokruhliCenu, but with the quantity
                // message and pocetDesMistMn places.
                value = Convert.ToDecimal(mnozsvi);
            }
            catch (InvalidCastException)
            {
                MessageBox.Show(StringResource.GetString("strZlyFormatMn"));
            }
            finally
            {
                value = Decimal.Round(value + .000000m * Math.Sign(value), pocetDesMistMn);
            }
            return value;
        }
    }
}

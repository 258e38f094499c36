/*
 * Drives the data-base code-list form: pick a data base, browse its items in the grid, and hand
 * one back to the caller. On Load it chooses the live or archive module and asks the server for
 * init data: price levels, the list of data bases and an optional filter hit. It then fills the
 * price-level table in dzPrebirani1, the data-base combo and the type combo, and shows the tabs
 * that fit DzTypCiselniku. Picking a data base rebuilds the tree's root and calls
 * nactiPolozkyDoXGridu, which loads the grid. For materials, that load can be narrowed by the
 * checked nodes of triStateTreeView1 and by attribute controls built at run time. Moving in the
 * grid calls ZobrazVybrane, which fills the preview label and the per-level prices. The flags
 * loading and inicializace stop change handlers from doing their work while code sets combos
 * itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.DatoveZakladny.komponenty;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using SOLTATRO.FieldWorks.Common.Controls;

namespace AspeClient.DatoveZakladny
{
	public partial class CiselnikDZ : AspeBaseForm
	{
        /// <summary>
        /// Result of the last search in button1_Click. It is reused, and only the cursor hledaniRow
        /// moves, while the root data base and the search text stay the same.
        /// </summary>
        private DataSet hledaniDataSet;
        /// <summary>
        /// ch, tb, cb and ftb run in parallel, one slot per attribute row of VytvorAtributy. ch is
        /// filled for every row. At most one of tb, cb or ftb holds a control at each index, chosen
        /// by typ_atributu. Input controls keep that index in Tag, so their handlers can find the
        /// matching checkbox.
        /// </summary>
        private AspeCheckBox[] ch;
        private AspeTextBox[] tb;
        private ComboBox[] cb;
        private FilterTextBox[] ftb;
        /// <summary>
        /// Language code put into the k_jazyk condition when ZobrazVybrane reads the item's name
        /// from the language table.
        /// </summary>
        private int jazyk = 1;
        /// <summary>
        /// kod of the chosen data base, used by the material-structure queries. naplnComboStrom and
        /// triStateTreeView1_ChangedChangeEnd refresh it from the combo's current row.
        /// </summary>
        private int kodDZ = -1;
        /// <summary>
        /// -2 means "nothing to restore". toolStripComboBoxCiselnik_SelectedIndexChanged stores the
        /// current combo index here around nactiDZ, so the same data base stays selected after the
        /// combo is bound again.
        /// </summary>
        private int indexVybraneDZ = -2;
        /// <summary>
        /// Together with hledaniPosledniText, this decides whether the next search needs a new
        /// query. It starts at -1 so the first search always runs one.
        /// </summary>
        private int hledaniPosledniDZ = -1;
        private string hledaniPosledniText = "";
        /// <summary>
        /// Position in hledaniDataSet. It is reset to -1 on each new query, so the first press
        /// lands on row 0.
        /// </summary>
        private int hledaniRow = -1;

        /// <summary>
        /// Inicializace údaju potřebných pro zobrazení číselníku datových základen
        /// </summary>
        /// <param name="znackaSD">Znacka datove zakladny se kterou se bude pracovat</param>
        public void InitSlovenskySD(string znackaSD)
        {
            // When this is not null, toolStripComboBoxDZ_SelectedIndexChanged builds the tree root
            // from the d_str_dz row with this znacka inside the chosen data base, and not from the
            // combo row.
            this.slovenskySD = znackaSD;
        }

        /// <summary>
        /// Event reagující na filtrování na gridu
        /// </summary>
        private void GridFilter(object sender, EventArgs e)
        {
            //Pokud nejsou žádné záznamy k zobrazení deaktivuji užívatelská tlačítka
            if (this.xGrid1.grid.VisibleRows == 0)
            {
                // After a filter leaves no visible row, there is nothing to move to or take over,
                // so both button groups are turned off. Any visible row turns them back on.
                this.toolStripNavigationButtonsEnabled(false);
                this.toolStripEditOkButtonsEnabled(false);
            }
            else
            {
                this.toolStripNavigationButtonsEnabled(true);
                this.toolStripEditOkButtonsEnabled(true);
            }
        }

        #region Eventy
		/// <summary>
		/// Fills the whole form. It also runs again, with null arguments, from
		/// checkBoxArchiv_CheckedChanged, so every step here must hold up when repeated.
		/// </summary>
		private void CiselnikDZ_Load(object sender, EventArgs e)
		{
			// No designer host means the form runs for real. In the designer this skips server
			// calls.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
                // While loading is true, chbZAgregace_CheckedChanged does not reload the grid, and
                // toolStripComboBoxCiselnik_SelectedIndexChanged returns at once. Both events fire
                // while the combos and the checkbox below are set.
                loading = true;
                // Runs before modulDZ is chosen. Because this handler runs again on every archive
                // toggle, the choice below is made again each time.
                SharedObjectsDZ.ResetModulyDatoveZakladny();
                //určení modulu se kterým se bude pracovat
                if (checkBoxArchiv.Checked == false)
                {
                    // Archive unchecked: every later query of this form goes through the live
                    // module.
                    modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
                }
                else
                {
                    modulDZ = SharedObjectsDZ.ModulDatoveZakladnyArchiv;
                }

                // With a znacka filter the real type is sent, so the server can also return the
                // matching item in d_filter. Without one the type is sent as Neurceno. DzParent
                // must hold an int here, because it is cast.
                DataSet ds;
                if (DZFiltrZnacky != "")
                    ds = modulDZ.VratData_InitCiselnikDZ(DzTypCiselniku, DZFiltrZnacky, (int)DzParent);
                else
                    ds = modulDZ.VratData_InitCiselnikDZ(AspeSdilene.Enums.TYP_UZLU.Neurceno, DZFiltrZnacky, (int)DzParent);
                // Without init data nothing below runs, and the form stays unfilled.
                if (ds == null)
                    return;
                #region próce s gui
                // Only a stored bool is accepted, otherwise the checkbox starts unchecked.
                // ulozNastaveni writes FilterPodleZnacky under this key. Setting Checked runs
                // chbZAgregace_CheckedChanged, which copies the value into FilterPodleZnacky.
                if (Konfigurace.VratKonfiguraci("DZ_HmotyZAgregace") is bool)
                    chbZAgregace.Checked = (bool)Konfigurace.VratKonfiguraci("DZ_HmotyZAgregace");
                else
                    chbZAgregace.Checked = false;
                dzPrebirani1.CenUrovenChange += new AspeClient.SdileneCtrls.GALVOTO.dzPrebirani.dCenUrovenChange(dzPrebirani1_CenUrovenChange);
                // Restores size, position, window state and the width of dzPrebirani1 from the app
                // settings.
                nactiNastaveni();
                // Tabs are settled first, because naplnComboStrom below and the data-base handler
                // both test whether tpStruktura is present.
                this.AktualizujZalozky();
                        
                // Price levels must exist before nactiDZ. nactiDZ ends by loading the grid, and
                // ZobrazVybrane writes prices into dzPrebirani1.DtCU.
                nactiCU(ds.Tables["d_cu"]);
                nactiDZ(ds);

                // The structure tab exists only for materials without the aggregation filter. Only
                // then are its roots loaded.
                if (tabControl1.Contains(tpStruktura))
                    this.naplnComboStrom();
                // Binding and setting SelectedValue raise the type combo's change event. Because
                // loading is true, that handler returns without reloading.
                this.naplnComboCiselnik();
                #endregion

                if(this.DZFiltrZnacky != "")
                {
                    // d_filter's first cell is the kod of the item matching the znacka filter.
                    // Only an int above -1 becomes the row to select.
                    object kodFiltru = ds.Tables["d_filter"].Rows.Count > 0 ? ds.Tables["d_filter"].Rows[0][0] : null;
                    if (kodFiltru != null && !(kodFiltru is DBNull) && ((int)kodFiltru) > -1)
                        this.DzKodX = kodFiltru;
                }
                // Switching to tabPage2 and back forces tabControl1_SelectionChanged to run its
                // tabPage1 branch, even when tabPage1 was already current. That branch loads the
                // grid and sets the tree-memory button.
                tabControl1.SelectedTab = tabPage2;
                tabControl1.SelectedTab = tabPage1;
                this.UpdateStyles();
                //vybrání řádku v poslední editaci
                if (dzKodX is int && ((int)dzKodX > 0))
                {
                    // Setting KodVybranehoRadku positions the grid on that item. ZobrazVybrane
                    // then fills the preview and prices for it.
                    xGrid1.KodVybranehoRadku = (int)dzKodX;
                    ZobrazVybrane();
                }
                else
                    toolStripEditOkButtonsEnabled(false);
                //Pokud nejsou žádné záznamy k zobrazení deaktivuji užívatelská tlačítka
                if (this.xGrid1.grid.VisibleRows == 0)
                {
                    // This check runs last. So when any row is visible, Edit and OK end up enabled
                    // even if the branch above turned them off.
                    this.toolStripNavigationButtonsEnabled(false);
                    this.toolStripEditOkButtonsEnabled(false);
                }
                else
                {
                    this.toolStripNavigationButtonsEnabled(true);
                    this.toolStripEditOkButtonsEnabled(true);
                }
                // From here on, user changes to the combos and the checkbox reload data again.
                loading = false;
			}
		}
        /// <summary>
		/// funkce zmeny identifikace - nastavi ceny v gridu v pravem
		/// panelu a vypocte rozdil nove a stare ceny
		/// </summary>
		private void dzPrebirani1_CenUrovenChange(object sender, System.Data.DataRow row, System.ComponentModel.CancelEventArgs e)
		{
            // kod of the chosen level. -1 is the "active level" row that nactiCU puts first.
            // ZobrazVybrane then shows the preview for that level.
            _cenovaUroven = (int)row["kod"];
            ZobrazVybrane();
		}
        
		#endregion
        /// <summary>
        /// Metoda slouží k aktualizaci záložek na tabcontrolu(vždy co je hotovo)
        /// </summary>
        private void AktualizujZalozky()
        {
            //pokud je typ hmota, tak by měli existovat 3 záložky(Hmoty,seznam hmot,struktura hmot)
            if (DzTypCiselniku == TYP_UZLU.Hmota)
            {
                //Zajišťuje skrytí již defaultně načtené položky
                if (this.tabControl1.TabPages.Contains(this.tabPage2))
                    this.tabControl1.TabPages.Remove(this.tabPage2);
                // Materials show the item grid and, unless the aggregation filter is on, the
                // structure tab. The aggregation filter and the structure/attribute filter exclude
                // each other in nactiPolozkyDoXGridu, so the structure tab is hidden while the
                // aggregation filter is on.
                if (this.FilterPodleZnacky)
                {
                    if (this.tabControl1.TabPages.Contains(this.tpStruktura))
                        this.tabControl1.TabPages.Remove(this.tpStruktura);
                }
                else
                {
                    if (!this.tabControl1.TabPages.Contains(this.tpStruktura))
                        this.tabControl1.TabPages.Add(this.tpStruktura);
                }
            }//jinak mají existovat jen 2 záložky(pro Agregace- Agregace,seznam agregací,Pro zbytek- zdroj(z agregací), výše,ceny,struktura)
            else
            {
                // Other types use the data-base tree tab. They never use the structure tab or the
                // aggregation checkbox.
                if (!this.tabControl1.TabPages.Contains(this.tabPage2))
                    this.tabControl1.TabPages.Add(this.tabPage2);
                if (this.tabControl1.TabPages.Contains(this.tpStruktura))
                    this.tabControl1.TabPages.Remove(this.tpStruktura);
                this.chbZAgregace.Visible = false;
            }
        }
        #region Metody
        /// <summary>
        /// The code-list type drives the tabs, the tables ZobrazVybrane reads, the source of the
        /// grid and the value in the type combo.
        /// </summary>
        public AspeSdilene.Enums.TYP_UZLU DzTypCiselniku
        {
            get { return dzTypCiselniku; }
            set { dzTypCiselniku = value; }
        }

        /// <summary>
        /// Applied as a filter on the grid's "PKV" column after each load, unless it is "" or "N".
        /// It is cleared for good once the grid's remove-filter button has been pressed.
        /// </summary>
        public string DZFiltrPKV
        {
            get { return dzFiltrPKV; }
            set { dzFiltrPKV = value; }
        }

        /// <summary>
        /// A non-empty value makes the init request carry the real type and lets the returned
        /// d_filter kod preselect a row.
        /// </summary>
        public string DZFiltrZnacky
        {
            get { return dzFiltrZnacky; }
            set { dzFiltrZnacky = value; }
        }
        #endregion
        /// <summary>
        /// Nahrání naposledy nastavených konfiguračních parametrů
        /// </summary>
        private void nactiNastaveni()
        {
            // Each stored value is applied only if it has the expected type. Missing keys leave
            // the designer's values.
            object index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_width");
            if (index is int)
                this.Width = (int)index;
            index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_height");
            if (index is int)
                this.Height = (int)index;
            index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_left");
            if (index is int)
                this.Left = (int)index;
            index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_top");
            if (index is int)
                this.Top = (int)index;
            index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_WindowState");
            // Only a null check here. The value is cast as stored by ulozNastaveni, which writes a
            // FormWindowState.
            if (index != null)
                this.WindowState = (FormWindowState)index;
            index = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_prebirani");
            if (index is int)
                dzPrebirani1.Width = (int)index;
        }
        /// <summary>
        /// Uložení aktuálního nastavení do souboru konfigurace
        /// </summary>
        private void ulozNastaveni()
        {
            // The window state is always saved. The bounds below are saved only in Normal state,
            // so a maximized or minimized window does not overwrite the restore size and position.
            SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_WindowState", this.WindowState);
            if (this.WindowState == FormWindowState.Normal)
            {
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_width", this.Width);
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_height", this.Height);
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_left", this.Left);
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_top", this.Top);
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_prebirani", dzPrebirani1.Width);
                // Stored under the key that Load reads for chbZAgregace. It sits inside the Normal
                // branch, so it is written only when the window is neither maximized nor
                // minimized.
                Konfigurace.ZapisKonfiguraci("DZ_HmotyZAgregace", this.FilterPodleZnacky, false);
            }
        }
        /// <summary>
        /// Order matters. Settings are saved, then the grid's selected kod becomes the result read
        /// through DzKodX, then the open tree path is stored. Setting DialogResult last closes the
        /// modal form, which also runs CiselnikDZ_Closing.
        /// </summary>
        private void uzavriFormular()
        {
            ulozNastaveni();
            this.dzKodX = this.xGrid1.KodVybranehoRadku;
            this.ulozNastaveniStruktury();
            this.DialogResult = DialogResult.OK;
        }
        #region Událost generovaná, když někdo na xGridu dvojklikne myší

        /// <summary>
        /// Selecting a grid row by double-click takes it over, the same as the OK button.
        /// </summary>
        private void xGrid1_Select(object sender, XGrid.SelectEventArgs e)
        {
            this.uzavriFormular();
        }

        #endregion Událost generovaná, když někdo na xGridu dvojklikne myší
        #region Otvření databazí pro předané typy(Hmoty,profese,stroje,...)
        #region Obsluha paměti posledního otevřeného stromu dz
        /// <summary>
        /// Slouží k zavolání funkce pro načtení očekávané struktury ostatních číselníků
        /// </summary>
        private void toolStripButtonTreeMemory_Click(object sender, EventArgs e)
        {
            // Reopens the tree along the path ulozNastaveniStruktury stored when the form was last
            // closed with a selection.
            nactiNastaveniStruktury();
        }
        #endregion
        #endregion
        /// <summary>
        /// Obsluha příkazů pro pohyb v gridu, editaci a převzetí položky
        /// </summary>
        private void c1CommandHolder1_CommandClick(object sender, CommandClickEventArgs e)
		{
            // Command names are compared in lower case. Each case matches the toolbar button of
            // the same role.
            switch(e.Command.Name.ToLower())
			{
				case "c1cprvni":
                    xGrid1.RadekPrvni();
					break;
				case "c1cpredchozi":
                    xGrid1.RadekPredchozi();
					break;
                case "c1cdalsi":
                    xGrid1.RadekDalsi();
					break;
                case "c1cposledni":
                    xGrid1.RadekPosledni();
					break;
                case "c1ceditovat":
                    // Opens the detail form for the selected item. Only when it closes with OK are
                    // its item, price level and type taken over, and this form closed too.
                    FormDZ formDZ = new FormDZ(DzTypCiselniku, xGrid1.KodVybranehoRadku, true);
					formDZ.NastavIkonuPrevzit();
                    formDZ.ZakazDragAndDrop();
					if (formDZ.ShowDialog() == DialogResult.OK)
					{
						// Settings are saved before the result is copied. DialogResult is set
						// last, because that closes the form.
						ulozNastaveni();//uložím nastavení
						this.DzKodX = formDZ.vybranaPolozka;
						this._cenovaUroven = formDZ._CenovaUroven;
                        DzTypCiselniku = formDZ.vybranyTypPolozky;

						this.DialogResult = DialogResult.OK;//tím se zavře formulář.
					}
					break;
				case "c1cok":
                    this.uzavriFormular();
					break;
                case "c1pametstromu":
                    nactiNastaveniStruktury();
                    break;
			}
		}
        /// <summary>
        /// Událost zajišťující provedení potřebných operací při uzavření formuláře
        /// </summary>
		private void CiselnikDZ_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The archive module is shared. Clearing it on close makes the next form create it
            // again in checkBoxArchiv_CheckedChanged, which builds one only when the reference is
            // null.
            if (SdileneObjekty.ModulASPESpravceArchiv != null && this.checkBoxArchiv.Visible)
                SdileneObjekty.ModulASPESpravceArchiv = null;
            ulozNastaveni();
            // Closing resets the shared modules, just as Load does before choosing one.
            SharedObjectsDZ.ResetModulyDatoveZakladny();
		}

        private void xGrid1_SelectionChanged(object sender, XGrid.SelectEventArgs e)
		{
		}
        /// <summary>
        /// Nahrání textu s informacemi k položce v gridu
        /// </summary>
        private void ZobrazVybrane()
        {
            // Clears the preview and then every level's OC and NC. This way, prices of the
            // previously shown item never stay visible when the new item lacks them.
            lblNahled.Text = "";

            DataTable dt = dzPrebirani1.DtCU;
            if (dt != null)
            {
                foreach (DataRow r in dt.Rows)
                {
                    r["NC"] = DBNull.Value;
                    r["OC"] = DBNull.Value;
                }
            }
            // No selected row (kod below zero): the preview and the prices stay empty.
            if (xGrid1.KodVybranehoRadku < 0)
            {
                return;
            }

            string cuTable = "";
            string sdTable = "";
            // Defaults serve materials, professions, machines and others. In both arrays, the
            // first price column feeds OC and the second feeds NC.
            string[] columnsCU = new string[] { "k_cen_uroven", "jc", "pc" };
            string[] columnsSD = new string[] { "jc", "pc", "znacka", "k_mj", "k_typ_pkv" };
            // Filter for the per-level price table. Aggregations replace it with their own key
            // column below.
            string kodPolozky = "k_polozka=" + xGrid1.KodVybranehoRadku;
            // Key column of the item in its language table, used for the name lookup further down.
            string staticColumnName = "";//definuje název sloupce primárního klíče kod
            // Any type not listed, Neurceno among them, leaves sdTable empty, so nothing is loaded
            // and the preview stays blank.
            switch (DzTypCiselniku)
            {
                case TYP_UZLU.Agregace:
                    // Aggregations keep their prices in joc and jnc instead of jc and pc.
                    columnsCU = new string[] { "k_cen_uroven", "joc", "jnc" };
                    columnsSD = new string[] { "joc", "jnc", "znacka", "k_mj", "k_typ_pkv" };
                    sdTable = "d_agregace";
                    cuTable = "d_agregace_cu";
                    staticColumnName = "k_agregace";
                    kodPolozky = "k_agregace=" + xGrid1.KodVybranehoRadku;
                    break;
                case TYP_UZLU.Hmota:
                    sdTable = "d_hmoty";
                    cuTable = "d_hmoty_cu";
                    staticColumnName = "k_hmota";
                    break;
                case TYP_UZLU.Profese:
                    sdTable = "d_profese";
                    cuTable = "d_profese_cu";
                    staticColumnName = "k_profese";
                    break;
                case TYP_UZLU.Stroj:
                    sdTable = "d_stroje";
                    cuTable = "d_stroje_cu";
                    staticColumnName = "k_stroj";
                    break;
                case TYP_UZLU.Ostatni:
                    sdTable = "d_ostatni";
                    cuTable = "d_ostatni_cu";
                    staticColumnName = "k_ostatni";
                    break;
            }
            if (sdTable != "")
            {
                // One row per price level that has prices for this item. Example: a row with
                // k_cen_uroven 3, jc 10 and pc 12 sets OC 10 and NC 12 on the DtCU row whose kod
                // is 3. Levels without a row keep the DBNull set above.
                DataSet myDataSet = modulDZ.VratVlastnostiZTabulky(cuTable, columnsCU, kodPolozky);
                if (myDataSet != null && myDataSet.Tables.Count > 0)
                {
                    foreach (DataRow r in myDataSet.Tables[0].Rows)
                    {
                        int key = (int)r["k_cen_uroven"];
                        DataRow[] row = dt.Select(String.Format("(kod={0})", key));
                        if (row.Length > 0)
                        {
                            row[0]["OC"] = r[columnsCU[1]];
                            row[0]["NC"] = r[columnsCU[2]];
                        }
                    }
                }

                // Base record of the item. Its own prices go to DtCU row 0, which is the "active
                // level" row that nactiCU always adds first.
                DataSet ds = modulDZ.VratVlastnostiZTabulky(sdTable, columnsSD, "kod=" + xGrid1.KodVybranehoRadku);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dt.Rows[0]["OC"] = ds.Tables[0].Rows[0][columnsSD[0]];
                    dt.Rows[0]["NC"] = ds.Tables[0].Rows[0][columnsSD[1]];

                    String nazevmj = "";
                    // The unit is looked up only when k_mj holds an int. It is shown as "znacka -
                    // nazev", and left empty otherwise.
                    if (ds.Tables[0].Rows[0]["k_mj"] is int)
                    {
                        DataSet dsMj = modulDZ.VratVlastnostiZTabulky("c_mj", new string[] { "znacka", "nazev" }, "kod = " + ds.Tables[0].Rows[0]["k_mj"]);
                        if (dsMj != null && dsMj.Tables.Count > 0 && dsMj.Tables[0].Rows.Count > 0)
                        {
                            nazevmj = dsMj.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dsMj.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        }
                    }
                    String typpkv = "";
                    // Price-kind type, resolved like the unit. A missing or non-int key leaves it
                    // empty.
                    if (ds.Tables[0].Rows[0]["k_typ_pkv"] is int)
                    {
                        DataSet dsPkv = modulDZ.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka", "nazev" }, "kod = " + ds.Tables[0].Rows[0]["k_typ_pkv"]);
                        if (dsPkv != null && dsPkv.Tables.Count > 0 && dsPkv.Tables[0].Rows.Count > 0)
                        {
                            typpkv = dsPkv.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dsPkv.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        }
                    }
                    String nazevpolozky = "";
                    // The name comes from the type's language table, sdTable plus "_jazyk", for
                    // this item and language jazyk.
                    DataSet dsnazevpolozky = modulDZ.VratVlastnostiZTabulky(sdTable + "_jazyk", new string[] { "nazev" }, staticColumnName + " = " + xGrid1.KodVybranehoRadku + " AND k_jazyk = "+jazyk);
                    if (dsnazevpolozky != null && dsnazevpolozky.Tables.Count > 0 && dsnazevpolozky.Tables[0].Rows.Count > 0)
                    {
                        nazevpolozky = dsnazevpolozky.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }

                    // A chosen level is selected in dzPrebirani1 only if this item has a price on
                    // it. Otherwise the previous SelectedRow stays.
                    if (_CenovaUroven != -1) // musi tam byt pokaze staticky kod typu cenova uroven jsou nastavene v seznamu vyberu za rozpadu
                    {
                        DataRow[] cu = dt.Select(String.Format("kod = {0}", _CenovaUroven));
                        if (cu.Length > 0 && cu[0]["OC"] != DBNull.Value)
                            dzPrebirani1.SelectedRow = cu[0];
                    }

                    String cuname = "";
                    // Shown when no level row is selected.
                    String ocstr = "0,00";
                    String ncstr = "0,00";
                    if (dzPrebirani1.SelectedRow != null)
                    {
                        cuname = dzPrebirani1.SelectedRow["nazev"].ToString().Trim();
                        ocstr = dzPrebirani1.SelectedRow["OC"].ToString().Trim();
                        ncstr = dzPrebirani1.SelectedRow["NC"].ToString().Trim();

                    }

                    // Builds the preview: znacka and name, both base prices, unit, price-kind
                    // type, a blank line, then the selected level's name with its two prices. The
                    // label texts come from StringResource.
                    String info = String.Format("{0} - {1}\n{2}: {3}   {4}: {5}\n{6}: {7}\n{8}: {9}\n\n{10} - {11}: {12}   {13}: {14}",
                        ds.Tables[0].Rows[0]["znacka"].ToString().Trim(), nazevpolozky, StringResource.GetString("strSP"),//nal- strana
                        ds.Tables[0].Rows[0][columnsSD[0]], StringResource.GetString("strCost2"), ds.Tables[0].Rows[0][columnsSD[1]],// nal- cena
                        StringResource.GetString("strMJ"), nazevmj, StringResource.GetString("strPKV"), typpkv, cuname, StringResource.GetString("strSP"), ocstr, StringResource.GetString("strCost2"), ncstr);//nal- strana, cena

                    lblNahled.Text = info;
                }
            }
            //Pokud nejsou žádné záznamy k zobrazení deaktivuji užívatelská tlačítka
            if (this.xGrid1.grid.VisibleRows == 0)
            {
                // Same rule as in GridFilter: without visible rows, navigation, Edit and OK are
                // all turned off.
                this.toolStripNavigationButtonsEnabled(false);
                this.toolStripEditOkButtonsEnabled(false);
            }
            else
            {
                this.toolStripNavigationButtonsEnabled(true);
                this.toolStripEditOkButtonsEnabled(true);
            }
        }

        /// <summary>
		/// funkce naplni cenovou uroven
		/// </summary>
		private void nactiCU(DataTable dt)
		{
            String[] columns = { "kod", "znacka", "nazev" };
            // The level table shown by dzPrebirani1 has the name, the two prices as decimals, and
            // kod.
            DataSet myDataSet = new DataSet();
            //nove pouziti
            myDataSet.Tables.Add("cu");
            myDataSet.Tables[0].Columns.Add("nazev", typeof(String));
            myDataSet.Tables[0].Columns.Add("OC", typeof(decimal));
            myDataSet.Tables[0].Columns.Add("NC", typeof(decimal));
            myDataSet.Tables[0].Columns.Add("kod", typeof(int));

            // The first row has kod -1 and stands for the active level. _cenovaUroven defaults to
            // -1, so this row is selected, and ZobrazVybrane writes the base prices into it by
            // position.
            myDataSet.Tables[0].Rows.Add(new Object[] { StringResource.GetString("strActiveLevel"), DBNull.Value, DBNull.Value, -1 });
            if (dt != null)
            {
                foreach(DataRow r in dt.Rows)
                {
                    String stringValue = "";
                    // Each level is shown as "znacka - nazev". Its prices stay empty until
                    // ZobrazVybrane fills them.
                    stringValue = r["znacka"].ToString().Trim() + " - " + r["nazev"].ToString().Trim();
                    myDataSet.Tables[0].Rows.Add(new Object[] { stringValue, DBNull.Value, DBNull.Value, r["kod"]});
                }
            }
            // Setting the table comes before VyberCU, which searches this table for the current
            // level.
            dzPrebirani1.DtCU = myDataSet.Tables[0];
            VyberCU();
		}

		/// <summary>
		/// funkce nasatvi aktualni cenovou uroven v comboBoxu
		/// </summary>
		private void VyberCU()               // nastaveni aktualni cenove urovne podle parametru v databazi
		{
			// Selects the row whose kod equals _CenovaUroven. If there is no match, the current
			// selection is kept.
			DataRow[] cu = dzPrebirani1.DtCU.Select(String.Format("kod = {0}", _CenovaUroven));
			if (cu.Length > 0)
				dzPrebirani1.SelectedRow = cu[0];
		}

		private void xGrid1_RowColChanged(object sender, XGrid.SelectEventArgs e)
		{
			// Each row or column move in the grid refreshes the preview and the per-level prices.
			ZobrazVybrane();
		}

        private void nactiDZ(DataSet ds)
        {
            // While inicializace is true, toolStripComboBoxDZ_SelectedIndexChanged returns early.
            // Setting DataSource and SelectedIndex below both raise that event.
            inicializace = true;

            // Copies of the init tables are kept. Row i of Tables[0] is combo item i, and
            // DzParent, naplnComboStrom and the loaders all read kod by the combo's SelectedIndex.
            dsDZ = new DataSet();
            dsDZ.Tables.Add(ds.Tables["d_str_dz"].Copy());
            dsDZ.Tables.Add(ds.Tables["d_str_dz_jazyk"].Copy());

            toolStripComboBoxDZ.ComboBox.BindingContext = this.BindingContext;
            // The combo shows the prepared znackanazev column of d_str_dz.
            toolStripComboBoxDZ.ComboBox.DisplayMember = "znackanazev";
            toolStripComboBoxDZ.ComboBox.DataSource = dsDZ.Tables[0];

            //výběr podle parametru DZ
            toolStripComboBoxDZ.ComboBox.SelectedIndex = -1;
            // Preselects the data base whose kod equals dzParent. If dzParent is not an int or has
            // no match, the index stays -1.
            for (int i = 0; i < dsDZ.Tables[0].Rows.Count; i++)
            {
                if (dzParent is int && (int)dzParent == (int)dsDZ.Tables[0].Rows[i]["kod"])
                {
                    toolStripComboBoxDZ.ComboBox.SelectedIndex = i;
                    break;
                }
            }
            // Cleared before the stored index is applied. If that changes the selection, the
            // change handler runs in full, with the combo as sender.
            inicializace = false;
            if (indexVybraneDZ != -2)
                toolStripComboBoxDZ.ComboBox.SelectedIndex = indexVybraneDZ;
            // The direct call with a null sender builds the tree and the grid for the current data
            // base without resetting the price level.
            toolStripComboBoxDZ_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Naplnění comba ciselník jednaotivými zdroji dat pro load formuláře
        /// </summary>
        private void naplnComboCiselnik()
        {
            // The server supplies the list of code lists: popis is shown and hodnota is the value.
            toolStripComboBoxCiselnik.ComboBox.DataSource = modulDZ.VratCiselniky();
            toolStripComboBoxCiselnik.ComboBox.DisplayMember = "popis";
            toolStripComboBoxCiselnik.ComboBox.ValueMember = "hodnota";
            // Type-to-value mapping: Agregace 1, Hmota 2, Profese 3, Stroj 4, Ostatni 5, anything
            // else 0. toolStripComboBoxCiselnik_SelectedIndexChanged maps back with the same
            // numbers, so both must change together.
            switch (this.DzTypCiselniku)
            {
                case TYP_UZLU.Agregace:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 1;
                    break;
                case TYP_UZLU.Hmota:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 2;
                    break;
                case TYP_UZLU.Stroj:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 4;
                    break;
                case TYP_UZLU.Profese:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 3;
                    break;
                case TYP_UZLU.Ostatni:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 5;
                    break;
                default:
                    toolStripComboBoxCiselnik.ComboBox.SelectedValue = 0;
                    break;
            }
        }
        /// <summary>
        /// Naplnění combo výběr stromu z dostupných dat
        /// </summary>
        private void naplnComboStrom()
        {
            // With no data base chosen, the first one is forced, because the query needs its kod.
            this.dsNazvy = null;
            //pokud neni vybrana 
            if (toolStripComboBoxDZ.ComboBox.SelectedIndex < 0)
                toolStripComboBoxDZ.ComboBox.SelectedIndex = 0;
            this.kodDZ = (int) this.dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"];
            // Top-level nodes (k_predch null) of the material tree of this data base, sorted by
            // znacka and nazev. The column order kod, k_predch, znacka, nazev, index_pozice is
            // relied on by position in cbStrom_SelectedIndexChanged and tbZnacka_KeyPress.
            this.dsNazvy = modulDZ.VratVlastnostiZTabulky("d_hmoty_strom", new string[] { "kod", "k_predch", "LTRIM(RTRIM(znacka)) as znacka", "nazev", "index_pozice" },
                "k_predch is null and k_dz = " + kodDZ.ToString() + " order by znacka,nazev");
            //nove pouziti
            this.cbStrom.DataSource = this.dsNazvy.Tables[0];
            // Binding the combo raises cbStrom_SelectedIndexChanged, which builds the tri-state
            // tree for the first root.
            this.cbStrom.DisplayMember = "znacka";
        }

        #region Struktury

        /// <summary>
		/// Změna vybrané datové základny - sestaví strom a znovu načte položky
		/// </summary>
		private void toolStripComboBoxDZ_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Becomes false when the grid was already loaded through the AfterSelect handler
            // below, so the load at the end does not run a second time.
            bool afterSelectBool = true;
            // Only a change the user makes resets the price level to the active level (-1). Init
            // and the direct call from nactiDZ keep the level.
            if (!inicializace && sender != null)
            {
                _CenovaUroven = -1;
                VyberCU();
            }

            //pokud je index -1 ukonci funkci
            if (toolStripComboBoxDZ.ComboBox.SelectedIndex < 0 || inicializace)
                return;

            // The tree is rebuilt for each data base. Children load lazily in
            // treeView1_BeforeExpand.
            treeView1.Nodes.Clear();
            //postavi strukturu databazi - parent-child
            if (this.slovenskySD != null)
            {
                // The root is the d_str_dz row with that znacka, either inside the chosen data
                // base's subtree or the data base itself. Example: index_pozice "2.5" matches
                // "2.5.1" but not "2.50", because the pattern is '2.5.%'. Quotes are doubled in
                // both literals.
                int kodDZ = (int)dsDZ.Tables[0].Rows[toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"];
                string sql = string.Format("select * from d_str_dz where znacka='{0}' and (index_pozice like '{1}.%' or kod = {2})",
                    slovenskySD.Replace("'", "''"), dsDZ.Tables[0].Rows[toolStripComboBoxDZ.ComboBox.SelectedIndex]["index_pozice"].ToString().Replace("'", "''"), kodDZ);
                DataSet ds = modulDZ.SpustPrikaz(sql);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The "*" child is a placeholder, so the node shows an expander.
                    // treeView1_BeforeExpand swaps it for the real children.
                    TreeNode nod = treeView1.Nodes.Add(ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
                    nod.ImageIndex = 0;
                    nod.Nodes.Add("*");
                    nod.Tag = ds.Tables[0].Rows[0];
                    treeView1.SelectedNode = nod;
                }
            }
            else
            {
                // Without that znacka, the root is simply the chosen combo row.
                TreeNode nod = treeView1.Nodes.Add(toolStripComboBoxDZ.ComboBox.Text);
                nod.ImageIndex = 0;
                nod.Nodes.Add("*");
                nod.Tag = dsDZ.Tables[0].Rows[toolStripComboBoxDZ.ComboBox.SelectedIndex];
                treeView1.SelectedNode = nod;
                // afterselect is cleared by treeView1_AfterSelect. While it is still true, the
                // handler is called directly here, and the load at the end of this method is
                // skipped.
                if (afterselect)
                {
                    treeView1_AfterSelect(null, new TreeViewEventArgs(nod));
                    afterSelectBool = false;
                }
            }

            // The structure tab follows the data base: the search label, the tri-state tree and
            // the root combo are cleared, then the roots are loaded again.
            if (tabControl1.Contains(tpStruktura))
            {
                this.label1.Text = "";
                this.triStateTreeView1.Nodes.Clear();
                this.cbStrom.Text = "";
                this.naplnComboStrom();
            }

            //naplneni xGridu novymi daty ze vsech DB podle zvolendo typu
            if (tabControl1.SelectedIndex == 0 && afterSelectBool)
                nactiPolozkyDoXGridu();
            else//jinak je combo jen neaktialní a neumožní nastavit filtr
            {
                this.chbZAgregace.Visible = false;
            }
        }

        void nactiPolozkyDoXGridu()
        {
            //pokud neni nastavena DZ tak vyberu tu prvni v seznamu
            if (this.toolStripComboBoxDZ.ComboBox.SelectedIndex == -1 && this.toolStripComboBoxDZ.ComboBox.Items.Count != 0)
                this.toolStripComboBoxDZ.ComboBox.SelectedIndex = 0;
            Ixgrid ixgrid;
            switch (dzTypCiselniku)
            {
                case TYP_UZLU.Hmota:
                    // index_pozice values of the checked structure nodes, from GetCheckedNodes.
                    ArrayList alstrom = this.GetCheckedNodes();
                    // The aggregation filter wins. Next comes the structure/attribute filter, used
                    // when any attribute is checked or any node is checked. Otherwise the whole
                    // data base is loaded.
                    if (this.FilterPodleZnacky)
                        ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Hmota, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "", znackaAgregace);
                    else if (this.FilterAtributy || alstrom.Count > 0)
                    {
                        ArrayList atributy = this.GetFilterAtributy();
                        ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Hmota, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "", alstrom, atributy);
                    }
                    else
                        ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Hmota, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "");
                    // When loading fails with ArgumentException, the grid is emptied and an error
                    // message is shown instead.
                    try
                    {
                        xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_hmoty");
                    }
                    catch (ArgumentException)
                    {
                        //chyba v poctu polozek v gridu, diky cacheingu dat xGridu dochazi k chybe pri zobrazeni nizsiho poctu sloupcu gridu
                        xGrid1.DataSet = null;
                        xGrid1.grid.DataSource = null;
                        xGrid1.grid.Refresh();
                        MessageBox.Show(StringResource.GetString("strChybaDat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // The aggregation checkbox is offered only when this data base's kod appears
                    // as g_param.k_dz_stavdata.
                    DataSet chbzagregacedt = modulDZ.ProvedPrikazVracejiciData(
                        String.Format("Select k_dz_stavdata from g_param where k_dz_stavdata = {0}", this.dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"]));
                    if (chbzagregacedt != null && chbzagregacedt.Tables.Count > 0 && chbzagregacedt.Tables[0].Rows.Count > 0)
                        this.chbZAgregace.Visible = true;
                    else
                        this.chbZAgregace.Visible = false;
                    this.Text = StringResource.GetString("strDataBasesListOfNumbers_Materials");
                    break;
                case TYP_UZLU.Stroj:
                    ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Stroj, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "");
                    xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_stroje");
                    this.Text = StringResource.GetString("strDataBasesListOfNumbers_Machines");
                    this.chbZAgregace.Visible = false;
                    break;
                case TYP_UZLU.Profese:
                    ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Profese, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "");
                    xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_mzdy");
                    this.Text = StringResource.GetString("strDataBasesListOfNumbers_Professions");
                    this.chbZAgregace.Visible = false;
                    break;
                case TYP_UZLU.Ostatni:
                    ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Ostatni, (int)dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"], "");
                    xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_ostatni");
                    this.Text = StringResource.GetString("strDataBasesListOfNumbers_Others");
                    this.chbZAgregace.Visible = false;
                    break;
                case TYP_UZLU.Agregace:
                    //procacuje se s $ $ uvozovkama v sql je to $$ null... tady pokud neni ozna4en uzel v strukture
                    if (this.treeView1.SelectedNode == null)
                    {
                        ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Agregace, -1, "neni");
                        xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_agregace");
                    }
                    else
                    {
                        DataRow dt = this.treeView1.SelectedNode.Tag as DataRow;
                        if (dt != null)
                        {
                            ixgrid = modulDZ.VratIXGrid(TYP_UZLU.Agregace, (int)dt["kod"], dt["index_pozice"].ToString());
                            xGrid1.NastavArgumenty(ixgrid, "Ciselnik_dz_agregace");
                        }
                    }
                    this.Text = StringResource.GetString("strDataBasesListOfNumbers_Agregation");
                    this.chbZAgregace.Visible = false;
                    break;
                default:
                    // Neurceno, or any other unlisted type, throws. A type must be set before the
                    // grid loads.
                    throw new Exception(StringResource.GetString("strNenastavenTypPolozekDatoveZakladny"));
            }
            //pokud bylo stisknuto tlačítko pro zrušení filtru, filtr PKV se vymaže
            if (xGrid1.ButtonFilterRemoveBylStisknut())
                DZFiltrPKV = "";
            //aplikuje filtr pro PKV
            if (!DZFiltrPKV.Equals("") && !DZFiltrPKV.Equals("N"))
            {
                xGrid1.NastavFiltr("PKV", DZFiltrPKV);
                xGrid1.PouzijFiltry();
            }
             
		}

        /// <summary>
        /// Získání aktuálně hodnot z nastavení filtrů po jednotlivých atributech
        /// </summary>
        /// <returns>ArrayList filtrovacích hodnot atributů</returns>
        private ArrayList GetFilterAtributy()
        {
            // Each entry is object[3]: attribute type, k_hmoty_VTA_str, and the condition text or
            // combo value. Only checked boxes whose Tag is an atributyValue count.
            ArrayList returnListVstup = new ArrayList();
            if (this.ch != null)
                for (int i = 0; i < this.ch.Length; ++i)
                    if (this.ch[i] != null && this.ch[i] != null && this.ch[i].Checked && this.ch[i].Tag is atributyValue)
                    {
                        object[] returnArray = new object[3];

                        byte typ = ((atributyValue)this.ch[i].Tag).typ_atributu;
                        switch (typ)
                        {
                            // Number: the attribute is used only when the text parses as a
                            // decimal. The filter state adds "= ", ">= " or "<= ", and any other
                            // state adds no operator. The decimal comma becomes a point. Example:
                            // GreaterThenOrEquals with "12,5", under a culture using a decimal
                            // comma, gives ">= 12.5".
                            case 0://cislo
                                decimal cislo = 0;
                                returnArray[0] = 0;
                                returnArray[1] = ((atributyValue)ch[i].Tag).k_hmoty_VTA_str;
                                if (this.ftb[i] != null && this.ftb[i] != null && decimal.TryParse(this.ftb[i].TextBox.Text, out cislo))
                                {
                                    string hodnotaVstup = "";
                                    switch (this.ftb[i].FilterState)
                                    {
                                        case FilterTextBox.FilterStates.Equals: hodnotaVstup += "= "; break;
                                        case FilterTextBox.FilterStates.GreaterThenOrEquals: hodnotaVstup += ">= "; break;
                                        case FilterTextBox.FilterStates.LessThenOrEquals: hodnotaVstup += "<= "; break;
                                        default: break;
                                    }
                                    returnArray[2] = hodnotaVstup + cislo.ToString().Replace(',', '.');

                                    if (this.ftb[i].TextBox.Text != "")
                                        returnListVstup.Add(returnArray);
                                }
                                break;
                            case 1://text
                                returnArray[0] = 1;
                                returnArray[1] = ((atributyValue)ch[i].Tag).k_hmoty_VTA_str;
                                if (this.tb[i] != null && this.tb[i] != null)
                                {
                                    // Text: prefix match with quotes doubled. Example: "O'Ne"
                                    // gives "like 'O''Ne%'".
                                    returnArray[2] = "like '" + this.tb[i].Text.Replace("'", "''") + "%'";
                                    returnListVstup.Add(returnArray);
                                }
                                break;
                            case 2://combo
                                returnArray[0] = 2;
                                returnArray[1] = ((atributyValue)ch[i].Tag).k_hmoty_VTA_str;
                                if (this.cb[i] != null && this.cb[i] != null)
                                {
                                    // Combo: the chosen option's kod is passed as it is. It is
                                    // null if nothing is selected.
                                    returnArray[2] = this.cb[i].SelectedValue;
                                    returnListVstup.Add(returnArray);
                                }
                                break;
                            default: break;
                        }
                    }
            return returnListVstup;
        }
        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Each return to the grid tab reloads the grid. The tree-memory button works only on
            // the tree tab.
            if (tabControl1.SelectedTab == tabPage1)
            {
                toolStripButtonTreeMemory.Enabled = false;
                nactiPolozkyDoXGridu();
            }
            if (tabControl1.SelectedTab == tabPage2)
            {
                toolStripButtonTreeMemory.Enabled = true;
                chbZAgregace.Visible = false;
            }
            if (tabControl1.SelectedTab == tpStruktura)
            {
                toolStripButtonTreeMemory.Enabled = false;
                chbZAgregace.Visible = false;
            }
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A single "*" child marks a node whose children were never loaded. It is replaced
            // once, and later expands reuse the loaded nodes.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "*")
            {
                IIterator iterator = null;
                e.Node.Nodes.Clear();
                // The node is opened through the module as a Uzel by its kod. Its children come
                // from the child iterator.
                IDatoveZakladny uzel = modulDZ.VratDatovouZakladnu(TYP_UZLU.Uzel, (int)((DataRow)e.Node.Tag)["kod"]);
                iterator = ((IPrvek)uzel).CreateChildIterator();
                if (iterator != null)
                {
                    // The server builds znackanazev as "znacka - nazev". A null znacka becomes an
                    // empty string.
                    string[] columns = { "kod", "rtrim(isnull(znacka,'')) + ' - ' + nazev as znackanazev", "index_pozice"};
                    int count = iterator.Count;
                    for (int i = 0; i != count; i++)
                    {
                        IDatoveZakladny d = (IDatoveZakladny)iterator[i];
                        if (uzel != null)
                        {
                            DataSet ds = ((IPrvek)d).VratVlastnosti(columns);

                            // Each child gets a placeholder too, so it can be expanded. On expand
                            // it loads its own children, if it has any.
                            TreeNode nod = e.Node.Nodes.Add(ds.Tables[0].Rows[0]["znackanazev"].ToString());
                            nod.Tag = ds.Tables[0].Rows[0];
                            nod.ImageIndex = 0;
                            nod.Nodes.Add("*");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The first-build flag is read by toolStripComboBoxDZ_SelectedIndexChanged.
        /// </summary>
        private bool afterselect = true;//pokud je tato promenna nastavena na true tak po nacteni se vyvola funkce po zmene combassu v levem horni rohu
        /// <summary>
        /// Each selection reloads the grid. For aggregations, nactiPolozkyDoXGridu filters by the
        /// selected node's row.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                nactiPolozkyDoXGridu();
                afterselect = false;
            }
        }
        #region Zapamatuj otevřenou strukturu
        private void ulozNastaveniStruktury()
        {
            // Collects kods from the selected node up to the root: [selected, parent, ..., root].
            ArrayList arrayList = new ArrayList(10);
            TreeNode node = this.treeView1.SelectedNode;
            while (node != null)
            {
                arrayList.Add((int)(node.Tag as DataRow)["kod"]);
                node = node.Parent;
            }
            // With only the root selected, or nothing selected, the saved path is left as it was.
            if (arrayList.Count < 2)
                return;
            SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "CiselnikDZ_OtevreniStromu", arrayList);
        }

        private void nactiNastaveniStruktury()
        {
            object obj = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "CiselnikDZ_OtevreniStromu");
            if (obj == null || !(obj is ArrayList) || this.treeView1.Nodes.Count == 0)
                return;
            TreeNode node = this.treeView1.Nodes[0];
            int i;
            // Starts at Count-2, skipping the root stored last, and descends one level per entry.
            // Example: [17, 9, 4] finds child 9 under the root, then 17 under 9. If a kod is not
            // found, the walk stays on the current node and tries the next kod there.
            for (i = (obj as ArrayList).Count - 2; i >= 0; i--)
			{
                // A non-int entry ends the walk. The node reached so far is selected.
                if (!((obj as ArrayList)[i] is int))//neplatný kód
                    break;
                // Expanding runs treeView1_BeforeExpand, which loads the children searched just
                // below.
                node.Expand();
                foreach (TreeNode item in node.Nodes)
                {
                    if ((int)(item.Tag as DataRow)["kod"] == (int)(obj as ArrayList)[i])
                    {
                        node = item;
                        node.Expand();
                        break;
                    }
                }
 			}
            this.treeView1.SelectedNode = node;
        }
        #endregion
        #endregion
        #region Hledani v tabControlu
        /// <summary>
        /// Vyhledání a výběr další datové základny odpovídající zadanému textu
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Switches to the tree tab first, so the match is shown where it gets selected.
            this.tabControl1.SelectedIndex = 1;
            //pouze pokud jsou přítomny vybrané datové základny a není u podmínky prázdno
            if (this.treeView1.Nodes.Count < 1 || this.textBox1.Text == "")
                return;
            //znovust nevyhledávám pokud je předmětný datatable kompletně shodný a nebylo přerušeno vyhledávání
            if ((int)(this.treeView1.Nodes[0].Tag as DataRow)["kod"] != this.hledaniPosledniDZ ||
                this.textBox1.Text != this.hledaniPosledniText)
            {
                // Finds nodes whose znacka or nazev contains the text, within the root's subtree
                // or the root itself, matched by the same index_pozice prefix as the tree's root
                // query.
                string sql = String.Format("select kod, znacka, nazev from d_str_dz where (znacka like '%{0}%' or nazev like '%{0}%') and (index_pozice like '{1}.%' or kod = {2})",
                    this.textBox1.Text.Replace("'", "''"), (this.treeView1.Nodes[0].Tag as DataRow)["index_pozice"].ToString().Replace("'", "''"), (this.treeView1.Nodes[0].Tag as DataRow)["kod"]);
                this.hledaniDataSet = this.modulDZ.SpustPrikaz(sql);
                //předchozí row zruším.
                this.hledaniRow = -1;
                //nastavím stávající položky aby bylo poznat, že se nově vyhledává podle
                this.hledaniPosledniText = this.textBox1.Text;
                this.hledaniPosledniDZ = (int)(this.treeView1.Nodes[0].Tag as DataRow)["kod"];
            }
            if (this.hledaniDataSet.Tables[0].Rows.Count > 0)
            {
                // Wraps around. With 3 hits, presses show 1/3, 2/3, 3/3, then 1/3 again.
                hledaniRow++;
                if (hledaniRow >= hledaniDataSet.Tables[0].Rows.Count)
                    hledaniRow = 0;
                this.label1.Text = (hledaniRow + 1).ToString() + " / " + hledaniDataSet.Tables[0].Rows.Count.ToString() + " - '" +
                    this.hledaniDataSet.Tables[0].Rows[hledaniRow]["znacka"].ToString().Trim() + " - " + this.hledaniDataSet.Tables[0].Rows[hledaniRow]["nazev"].ToString().Trim() + "'";
                //výběr u zkoumané polozky
                ArrayList cestakDZ = this.modulDZ.VratCestuKDZ(TYP_UZLU.Uzel, (int)this.hledaniDataSet.Tables[0].Rows[hledaniRow]["kod"]);
                TreeNode nod = this.treeView1.Nodes[0];
                for (int i = cestakDZ.Count - 2; i >= 0; i--)
                {
                    nod.Expand();
                    foreach (TreeNode item in nod.Nodes)
                    {
                        if ((int)(item.Tag as DataRow)["kod"] == (int)cestakDZ[i])
                        {
                            nod = item;
                            break;
                        }
                    }
                }
                this.treeView1.SelectedNode = nod;
            }
        }
        /// <summary>
        /// Listen for character conditions on the form.
        /// </summary>
        private void CiselnikDZ_KeyUp(object sender, KeyEventArgs e)
        {
            // F3 repeats the search. The designer sets KeyPreview, so the form sees the key even
            // when a child control has focus.
            if (e.KeyCode == Keys.F3)
                button1_Click(null, null);
        }
        #endregion
        #region DZ Hmoty zase agregace

        private void chbZAgregace_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is the aggregation filter that nactiPolozkyDoXGridu checks first for
            // materials.
            this.FilterPodleZnacky = this.chbZAgregace.Checked;
            if (tabControl1.SelectedIndex == 0)
            {
                // During Load the grid is not reloaded, because Load loads it later. The checkbox
                // is hidden, and nactiPolozkyDoXGridu shows it again only for data bases found in
                // g_param.
                if (!loading)
                    nactiPolozkyDoXGridu();
                else
                {
                    this.chbZAgregace.Visible = false;
                }
            }
            // Turning the filter on hides the structure tab, and turning it off shows it again.
            this.AktualizujZalozky();
        }
        #endregion
        #region DZ strom hmoty

        private void cbStrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            //pokud nedáme index tak nám to nepřenačte úplně celý strom
            int i = this.cbStrom.SelectedIndex;
            this.triStateTreeView1.Nodes.Clear();
            if (this.dsNazvy != null && this.dsNazvy.Tables.Count > 0 && this.dsNazvy.Tables[0].Rows.Count > 0)
            {
                // Items by position: 0 kod, 2 znacka, 3 nazev, 4 index_pozice, following the
                // select in naplnComboStrom.
                object[] o = this.dsNazvy.Tables[0].Rows[i].ItemArray;
                TreeNode nod = this.triStateTreeView1.Nodes.Add(o[2].ToString().TrimEnd());
                nod.ImageIndex = 2;
                nod.SelectedImageIndex = 2;
                // The root has no parent (-1) and keeps the data base kod, which its children
                // inherit for their own queries.
                nod.Tag = new stNodAgr((int)o[0], -1, o[3].ToString(), o[2].ToString(), o[4].ToString(), _typUzlu.UzelHmoty, this.kodDZ);
                nod.Nodes.Add("*");
                this.triStateTreeView1.SetChecked(nod, TriStateTreeView.CheckState.Unchecked);

                // Expanding loads the first level through triStateTreeView1_BeforeExpand.
                nod.Expand();
            }
            //nactu databazi
            this.triStateTreeView1_ChangedChangeEnd(null, EventArgs.Empty);
        }

        private void triStateTreeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                //nastavim kurzor
                this.Cursor = Cursors.WaitCursor;

                // Only material-tree nodes with a placeholder first child are loaded. Each node
                // loads once.
                if (e.Node.Tag != null && (int)(e.Node.Tag as stNodAgr).typ != 0)
                    if ((e.Node.Tag as stNodAgr).typ == _typUzlu.UzelHmoty && e.Node.FirstNode.Text == "*")
                    {
                        e.Node.Nodes.Clear();
                        //projdi databazi
                        DataSet ds = this.modulDZ.VratUzlyStromuHmot((e.Node.Tag as stNodAgr).kodDz, (e.Node.Tag as stNodAgr).kod, !this.chbPouzeUzlySHodnotami.Checked);
                        //pokud podmenu je zaskrtnute
                        bool changed = this.triStateTreeView1.GetChecked(e.Node) == TriStateTreeView.CheckState.Checked;
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            object[] o = row.ItemArray;
                            // Znacka - nazev
                            TreeNode nod = e.Node.Nodes.Add(o[2].ToString().TrimEnd() + @" - " + o[3].ToString());
                            nod.ImageIndex = 2;
                            nod.SelectedImageIndex = 2;
                            // Each child records its parent's kod and inherits the data base kod.
                            nod.Tag = new stNodAgr((int)o[0], (e.Node.Tag as stNodAgr).kod, o[3].ToString(), o[2].ToString(), o[4].ToString(), _typUzlu.UzelHmoty, (e.Node.Tag as stNodAgr).kodDz);

                            //jestli je nadrazenny strom zaskrtnutý přeenačtu data
                            if (changed)
                                this.triStateTreeView1.SetChecked(nod, TriStateTreeView.CheckState.Checked);
                            else this.triStateTreeView1.SetChecked(nod, TriStateTreeView.CheckState.Unchecked);

                            // One extra query per child decides whether it gets a placeholder.
                            // Only children with at least one sub-node can be expanded.
                            DataSet ds2 = this.modulDZ.VratPocetPodUzluStromuHmot((nod.Tag as stNodAgr).kodDz, (nod.Tag as stNodAgr).kod);
                            if (ds2.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows[0][0] is int && (int)ds2.Tables[0].Rows[0][0] > 0)
                                nod.Nodes.Add("*");
                        }
                    }
            }
            finally
            {
                //odnastavim kurzor
                this.Cursor = Cursors.Default;
            }
        }

        private void chbPouzeUzlySHodnotami_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the option rebuilds the tree from the chosen root, since loaded levels were
            // filtered by the old setting.
            this.cbStrom_SelectedIndexChanged(null, EventArgs.Empty);
            return;
        }

        /// <summary>
        /// Získání označených uzlů
        /// </summary>
        /// <returns>Arraylist kódů uzlů</returns>
        private ArrayList GetCheckedNodes()
        {
            // A fully checked root stands for the whole tree, so only its index_pozice is
            // returned. Otherwise the loaded nodes are walked.
            ArrayList al = new ArrayList();
            if (this.triStateTreeView1.Nodes.Count > 0)
            {
                //jestli je nadrazeny uzel taky zaskrtnuty, stačí předat jen jeden
                if (this.triStateTreeView1.GetChecked(this.triStateTreeView1.Nodes[0]) == TriStateTreeView.CheckState.Checked)
                    al.Add((this.triStateTreeView1.Nodes[0].Tag as stNodAgr).indexPozice);
                else
                    this.GetCheckedNode(ref al, this.triStateTreeView1.Nodes[0]);

            }
            return al;
        }

        /// <summary>
        /// A partly checked (grey) node is descended. A checked node is added without descending,
        /// since its index_pozice covers its subtree. Example: 1.2 checked and 1.3 grey with 1.3.4
        /// checked give ["1.2", "1.3.4"].
        /// </summary>
        private void GetCheckedNode(ref ArrayList al, TreeNode e)
        {
            foreach (TreeNode nex in e.Nodes)
            {
                if (nex.Tag != null)
                {
                    if (this.triStateTreeView1.GetChecked(nex) == TriStateTreeView.CheckState.GreyChecked)
                        this.GetCheckedNode(ref al, nex);
                    if (this.triStateTreeView1.GetChecked(nex) == TriStateTreeView.CheckState.Checked)
                        al.Add((nex.Tag as stNodAgr).indexPozice);
                } 
            }
        }

        private void triStateTreeView1_ChangedChangeEnd(object sender, EventArgs e)
        {
            try
            {
                //change cursoru
                this.Cursor = Cursors.WaitCursor;

                // On each check change, the checked nodes and the data base kod are sent to the
                // server, which returns the attributes available for that selection.
                ArrayList strom = this.GetCheckedNodes();
                this.kodDZ = (int)this.dsDZ.Tables[0].Rows[this.toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"];
                DataSet ds2 = this.modulDZ.VratAtributyVyberuStromuHmot(kodDZ, strom);
                string nazvyAtributu = "";
                if (ds2 != null)
                    foreach (DataRow row in ds2.Tables[0].Rows)
                        nazvyAtributu += row["nazev"].ToString() + ";";
                // The attribute controls are rebuilt from the returned rows: table 0 holds the
                // attributes and table 1 the combo options.
                this.VytvorAtributy(ds2);
            }
            finally
            {
                //odnastavim Cursor
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region DZ atributy hmot
        /// <summary>
        /// Slouží k vytvoření filtrovacích atributů dostupných v databázi pro filtrování ceníku hmot
        /// </summary>
        private void VytvorAtributy(DataSet ds)
        {
            // Layout is held back while controls are added. It resumes in finally, even when a
            // cast below fails.
            tableLayoutPanel1.SuspendLayout();
            try
            {
                // Values are read before the controls are disposed. An attribute with the same kod
                // in the new set keeps its input.
                Hashtable hash = this.PamatujHodnoty();
                this.ZrusControlsAtributy();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    int i = 0;
                    int max = 0;

                    // All four arrays get one slot per attribute row, so index i always means the
                    // same attribute.
                    ch = new AspeCheckBox[ds.Tables[0].Rows.Count];
                    tb = new AspeTextBox[ds.Tables[0].Rows.Count];
                    cb = new ComboBox[ds.Tables[0].Rows.Count];
                    ftb = new FilterTextBox[ds.Tables[0].Rows.Count];

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ch[i] = new AspeCheckBox();
                        ch[i].Name = "ch" + i.ToString();
                        // Controls go from row 1 down. RowCount grows as rows are needed after
                        // ZrusControlsAtributy reset it to 1.
                        if (this.tableLayoutPanel1.RowCount < i)
                            this.tableLayoutPanel1.RowCount++;
                        this.tableLayoutPanel1.Controls.Add(ch[i], 0, i + 1);
                        ch[i].Text = dr["nazev"].ToString();
                        // The Tag carries type, VTA key and kod for GetFilterAtributy and
                        // PamatujHodnoty. typ_atributu must be a byte column, because it is cast.
                        ch[i].Tag = new atributyValue((byte)dr["typ_atributu"], dr["k_hmoty_VTA_str"].ToString(), (int)dr["kod"]);
                        ch[i].AutoSize = true;
                        ch[i].Dock = DockStyle.Fill;
                        ch[i].Margin = new System.Windows.Forms.Padding(8, 0, 0, 6);
                        if (ch[i].Width > max) max = ch[i].Width;
                        i++;
                    }

                    int j = 0;
                    // The second pass walks the same rows in the same order. So j equals the first
                    // pass's i, and each input sits beside its checkbox.
                    foreach (DataRow drTypAtr in ds.Tables[0].Rows)
                    {
                        // A row whose type is not a byte gets no input control, but j still
                        // advances to keep the indexes aligned.
                        if (drTypAtr["typ_atributu"] is byte)
                        {
                            switch ((byte)drTypAtr["typ_atributu"])
                            {
                                case 0://cislo
                                    ftb[j] = new FilterTextBox();
                                    ftb[j].Name = "ftb" + j.ToString();
                                    ftb[j].Tag = j;
                                    ftb[j].Width = 180;
                                    ftb[j].TextBox.Tag = j;
                                    ftb[j].TextBox.MaxLength = 200;
                                    ftb[j].Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
                                    ftb[j].Height = 20;
                                    tableLayoutPanel1.Controls.Add(ftb[j], 1, j + 1);
                                    //textBox_TextChanged
                                    ftb[j].TextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
                                    // The stored value is set after the handler is attached. A
                                    // restored non-empty value checks its attribute again through
                                    // textBox_TextChanged.
                                    ftb[j].TextBox.Text = hash[(object)((int)drTypAtr["kod"])] == null ? string.Empty : hash[(object)((int)drTypAtr["kod"])].ToString();
                                    break;
                                case 1://textbox
                                    tb[j] = new AspeTextBox();
                                    tb[j].Name = "tb" + j.ToString();
                                    tb[j].Tag = j;
                                    tb[j].Width = 180;
                                    tb[j].MaxLength = 200;
                                    tb[j].Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
                                    tb[j].Height = 20;
                                    tableLayoutPanel1.Controls.Add(tb[j], 1, j + 1);
                                    //textBox_TextChanged
                                    tb[j].TextChanged += new EventHandler(this.textBox_TextChanged);
                                    tb[j].Text = hash[(object)((int)drTypAtr["kod"])] == null ? string.Empty : hash[(object)((int)drTypAtr["kod"])].ToString();
                                    break;
                                case 2://combo
                                    cb[j] = new ComboBox();
                                    cb[j].Name = "cb" + j.ToString();
                                    cb[j].Tag = j;
                                    cb[j].Width = 180;
                                    cb[j].Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
                                    tableLayoutPanel1.Controls.Add(cb[j], 1, j + 1);
                                    //cmbBind
                                    if (ds.Tables.Count > 1)
                                        //plním combo daty podle zadaného atributu
                                        NaplnComboAtributu(ds.Tables[1], (int)drTypAtr["kod"], cb[j]);
                                    cb[j].DropDownStyle = ComboBoxStyle.DropDownList;
                                    // The handler is attached after binding. Restoring the stored
                                    // value below then checks the attribute, while the binding
                                    // itself does not.
                                    cb[j].SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
                                    if (hash[(object)((int)drTypAtr["kod"])] != null)
                                        cb[j].SelectedValue = (int)hash[(object)((int)drTypAtr["kod"])];
                                    break;
                                default: break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                tableLayoutPanel1.ResumeLayout();
                // label5 lines up with the end of column 0. A width under 10 falls back to 100.
                this.label5.Left = this.tableLayoutPanel1.GetColumnWidths()[0];
                if (this.label5.Left < 10)
                    this.label5.Left = 100;
            }
        }

        private void NaplnComboAtributu(DataTable dt, int kod, ComboBox cb)
        {
            // Only the options of this attribute are shown, as nazev, with their kod as the value.
            DataView dv = new DataView(dt, string.Format("k_hmoty_atribut = {0}", kod), "", DataViewRowState.CurrentRows);
            cb.DataSource = dv;
            cb.DisplayMember = "nazev";
            cb.ValueMember = "kod";
        }

        /// <summary>
        /// Uložení hodnot filtrovaných do hashový tabulky kde k indexu se předpokládá primární klíc k atributu danému hmotě
        /// </summary>
        /// <returns>Hashovací tabulka hodnot</returns>
        private Hashtable PamatujHodnoty()
        {
            // Maps attribute kod to the current input. Empty texts are left out. Combos are always
            // stored, even with a null SelectedValue. Hashtable.Add throws on a repeated key, so
            // attribute kods must be unique. The boxed int keys match the lookups in
            // VytvorAtributy by value.
            Hashtable ht = new Hashtable();
            if (this.ch != null)
                for (int i = 0; i < this.ch.Length; ++i)
                    if (this.ch[i] != null && this.ch[i] != null)
                        switch (((atributyValue)this.ch[i].Tag).typ_atributu)
                        {
                            case 0:
                                //cislo
                                if (this.ftb[i].TextBox.Text != string.Empty)
                                    ht.Add(((atributyValue)((CheckBox)this.ch[i]).Tag).kod, this.ftb[i].TextBox.Text);
                                break;
                            case 1:
                                //textbox
                                if (this.tb[i].Text != string.Empty)
                                    ht.Add(((atributyValue)((CheckBox)this.ch[i]).Tag).kod, this.tb[i].Text);
                                break;
                            case 2:
                                //combo
                                ht.Add(((atributyValue)((CheckBox)this.ch[i]).Tag).kod, this.cb[i].SelectedValue);
                                break;
                            default: continue;
                        }
            return ht;
        }

        private void ZrusControlsAtributy()
        {
            // Disposing a control takes it out of tableLayoutPanel1. The TextChanged and
            // SelectedIndexChanged handlers are detached first.
            if (this.ch != null)
                foreach (CheckBox item in this.ch)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
            if (this.tb != null)
                foreach (AspeTextBox item in this.tb)
                {
                    if (item != null)
                    {
                        item.TextChanged -= new EventHandler(textBox_TextChanged);
                        item.Dispose();
                    }
                }
            if (this.cb != null)
                foreach (ComboBox item in this.cb)
                {
                    if (item != null)
                    {
                        item.SelectedIndexChanged -= new EventHandler(comboBox_SelectedIndexChanged);
                        item.Dispose();
                    }
                }
            if (this.ftb != null)
                foreach (FilterTextBox item in this.ftb)
                {
                    if (item != null)
                    {
                        item.TextBox.TextChanged -= new EventHandler(textBox_TextChanged);
                        item.Dispose();
                    }
                }
            // With the arrays null, FilterAtributy is false and GetFilterAtributy returns an empty
            // list until VytvorAtributy fills them again.
            ch = null;
            tb = null;
            cb = null;
            ftb = null;
            this.tableLayoutPanel1.RowCount = 1;
        }
        /// <summary>
        /// Událost zajišťující uložení textu bez povolení canole tagu do záchytného textboxu v poli textBoxu
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is AspeTextBox)
            {
                // Double quotes are stripped as they are typed. The caret steps back one place to
                // stay where the user was typing.
                if (((AspeTextBox)sender).Text.Contains("\""))
                {
                    int selStart = ((AspeTextBox)sender).SelectionStart;
                    ((AspeTextBox)sender).Text = ((AspeTextBox)sender).Text.Replace("\"", string.Empty);
                    ((AspeTextBox)sender).SelectionStart = (selStart > 0) ? selStart - 1 : selStart;
                }
                // Typing text checks the attribute, and clearing it unchecks it. The Tag index
                // finds the checkbox in ch.
                if (((AspeTextBox)sender).Text != "")
                    ((CheckBox)this.ch[(int)((AspeTextBox)sender).Tag]).Checked = true;
                else
                    ((CheckBox)this.ch[(int)((AspeTextBox)sender).Tag]).Checked = false;
            }
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                // Any chosen option checks the attribute. An index of -1 unchecks it.
                if (((ComboBox)sender).SelectedIndex >= 0)
                    ((CheckBox)this.ch[(int)((ComboBox)sender).Tag]).Checked = true;
                else
                    ((CheckBox)this.ch[(int)((ComboBox)sender).Tag]).Checked = false;
            }
        }
        #endregion

        #region DZ identifikace atributy a struktury

        private void tbZnacka_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter marks in the tree the nodes whose znacka matches the text.
            if (e.KeyChar == '\r')
            {
                int i = this.cbStrom.SelectedIndex;
                if (this.dsNazvy != null && this.dsNazvy.Tables.Count > 0 && this.dsNazvy.Tables[0].Rows.Count > 0)
                {
                    //projdi strom uzlů a oznac v nem co je třeba
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        object[] o = this.dsNazvy.Tables[0].Rows[i].ItemArray;
                        // The server returns the index_pozice of every matching node under the
                        // chosen root, whose index_pozice is o[4].
                        ArrayList al = this.modulDZ.VratIndexProOznaceniStromu(this.tbZnacka.Text.Replace("'", "''"), o[4].ToString(), this.kodDZ);
                        try
                        {
                            this.triStateTreeView1.SuspendLayout();

                            TreeNode nod = this.triStateTreeView1.Nodes[0];
                            // The root is unchecked before the matches are marked.
                            this.triStateTreeView1.SetChecked(nod, TriStateTreeView.CheckState.Unchecked);
                            foreach (string row in al)
                            {
                                nod = triStateTreeView1.Nodes[0];
                                // Each match is walked one segment at a time, expanding as it goes
                                // so children load. Example: "1.4.7" starts at the root "1", then
                                // finds "1.4" and then "1.4.7", and only the last node is checked.
                                string[] splitIndexPozice = row.Split('.');
                                string nahrazovac = String.Empty;
                                foreach (string value in splitIndexPozice)
                                {
                                    if (nahrazovac == string.Empty)
                                        nahrazovac += value;
                                    else
                                    {
                                        nahrazovac += "." + value;
                                        nod.Expand();
                                        bool finded = false;
                                        foreach (TreeNode nodSub in nod.Nodes)
                                        {
                                            if ((nodSub.Tag as stNodAgr).indexPozice == nahrazovac)
                                            {
                                                if ((nodSub.Tag as stNodAgr).indexPozice == row)
                                                {
                                                    this.triStateTreeView1.SetChecked(nodSub, TriStateTreeView.CheckState.Checked);
                                                    this.triStateTreeView1.Refresh();
                                                }
                                                nod = nodSub;
                                                finded = true;
                                                break;
                                            }
                                        }
                                        // If a level is not found, the rest of that match is
                                        // skipped.
                                        if (!finded)
                                            break;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            this.triStateTreeView1.ResumeLayout();
                        }
                    }
                    finally
                    {
                        //odnastavim kurzor
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void tbZnacka_TextChanged(object sender, EventArgs e)
        {
            // Double quotes are stripped here as in textBox_TextChanged. The caret moves back by
            // one.
            if (((AspeTextBox)sender).Text.Contains("\""))
            {
                int selStart = ((AspeTextBox)sender).SelectionStart;
                ((AspeTextBox)sender).Text = ((AspeTextBox)sender).Text.Replace("\"", string.Empty);
                ((AspeTextBox)sender).SelectionStart = (selStart > 0) ? selStart -1 : selStart ;
            }
        }

        
        #endregion
        #region Typ bázi

        /// <summary>
        /// Provede se při změně zadaného typu datové základny
        /// </summary>
        private void toolStripComboBoxCiselnik_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This guard blocks the events raised while Load or this handler sets the combos. It
            // also stops the handler from calling itself.
            if (loading) return;
            loading = true;
            //vždy nastavím typ DZ podle zadané podmínky
            switch ((int)this.toolStripComboBoxCiselnik.ComboBox.SelectedValue)
            {
                case 1:
                    DzTypCiselniku = TYP_UZLU.Agregace;
                    break;
                case 2:
                    DzTypCiselniku = TYP_UZLU.Hmota;
                    break;
                case 4:
                    DzTypCiselniku = TYP_UZLU.Stroj;
                    break;
                case 3:
                    DzTypCiselniku = TYP_UZLU.Profese;
                    break;
                case 5:
                    DzTypCiselniku = TYP_UZLU.Ostatni;
                    break;
                default:
                    DzTypCiselniku = TYP_UZLU.Neurceno;
                    break;
            }
            //vezmu odkaz na modul připojeni pokud neni navázán
            if(modulDZ == null)
                modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            DataSet ds; 
            if (DZFiltrZnacky != "")
                ds = modulDZ.VratData_InitCiselnikDZ(DzTypCiselniku, DZFiltrZnacky, (int)DzParent);
            else
                ds = modulDZ.VratData_InitCiselnikDZ(AspeSdilene.Enums.TYP_UZLU.Neurceno, DZFiltrZnacky, (int)DzParent);
            if (ds == null)
                return;
            
            this.AktualizujZalozky();
            nactiCU(ds.Tables["d_cu"]);
            // Keeps the chosen data base across the new binding. It is reset to -2 afterwards, so
            // Load does not reuse it.
            indexVybraneDZ = this.toolStripComboBoxDZ.ComboBox.SelectedIndex;
            nactiDZ(ds);
            indexVybraneDZ = -2;

            if (this.DZFiltrZnacky != "")
            {
                // Same d_filter rule as in Load: only an int kod above -1 becomes the row to
                // select.
                object kodFiltru = ds.Tables["d_filter"].Rows.Count > 0 ? ds.Tables["d_filter"].Rows[0][0] : null;
                if (kodFiltru != null && !(kodFiltru is DBNull) && ((int)kodFiltru) > -1)
                    this.DzKodX = kodFiltru;
            }

            //vybrání řádku v poslední editaci
            if (dzKodX is int && ((int)dzKodX > 0))
            {
                xGrid1.KodVybranehoRadku = (int)dzKodX;
                ZobrazVybrane();
            }
            else
                toolStripEditOkButtonsEnabled(false);


            //Pokud nejsou žádné záznamy k zobrazení deaktivuji užívatelská tlačítka
            if (this.xGrid1.grid.VisibleRows == 0)
            {
                this.toolStripNavigationButtonsEnabled(false);
                this.toolStripEditOkButtonsEnabled(false);
            }
            else
            {
                this.toolStripNavigationButtonsEnabled(true);
                this.toolStripEditOkButtonsEnabled(true);
            }
            loading = false;
        }

        /// <summary>
        /// Událost provedena při zadání změny zda má zobrazovat archiv nebo data DZ
        /// </summary>
        private void checkBoxArchiv_CheckedChanged(object sender, EventArgs e)
        {
            //pokud je check nastaven tak vezmu hodnoty z archivu
            if (checkBoxArchiv.Checked == true)
            {
                //jestli archiv není zastavený k lokální DZ, tak nejda pres GARROLIX
                try
                {
                    // The archive module is created only once and reused. With GARROLIX and an existing
                    // central archive, that archive is used. Otherwise the local archive is used.
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                        if (SdileneObjekty.ModulASPESpravce.GARROLIX && SdileneObjekty.AspeServer.ExistArchivCS())
                            SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchivCS();
                        else
                            SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv(); 
                }
                catch (AspeException ae)
                {
                    // Each failure shows its own message and unchecks the box without running this
                    // handler again, since the handler is detached around the change. The live
                    // view stays unchanged.
                    switch (ae.ID)
                    {
                        case ErrorID.PC_doesnt_exist:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            this.checkBoxArchiv.CheckedChanged -= new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            this.checkBoxArchiv.Checked = false;
                            this.checkBoxArchiv.CheckedChanged += new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            return;
                        case ErrorID.PouzeOnlineDatabaze:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            this.checkBoxArchiv.CheckedChanged -= new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            this.checkBoxArchiv.Checked = false;
                            this.checkBoxArchiv.CheckedChanged += new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            return;
                        default:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            this.checkBoxArchiv.CheckedChanged -= new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            this.checkBoxArchiv.Checked = false;
                            this.checkBoxArchiv.CheckedChanged += new EventHandler(this.checkBoxArchiv_CheckedChanged);
                            return;
                    }
                }
                catch (Exception)
                {
                    // Any other failure is treated like a failed login.
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    
                    this.checkBoxArchiv.CheckedChanged -= new EventHandler(this.checkBoxArchiv_CheckedChanged);
                    this.checkBoxArchiv.Checked = false;
                    this.checkBoxArchiv.CheckedChanged += new EventHandler(this.checkBoxArchiv_CheckedChanged);
                    return;
                }
            }
            //aktualizuji formulář po kliknutí na checkbox by archiv/data
            this.xGrid1.Visible = false;
            CiselnikDZ_Load(null, null);
            this.xGrid1.Visible = true;
        }
        /// <summary>
        /// The four navigation buttons only move the grid row. The row-change handler then
        /// refreshes the preview.
        /// </summary>
        private void toolStripButtonFirst_Click(object sender, EventArgs e)
        {
            xGrid1.RadekPrvni();
        }

        private void toolStripButtonPrevious_Click(object sender, EventArgs e)
        {
            xGrid1.RadekPredchozi();
        }

        private void toolStripButtonNext_Click(object sender, EventArgs e)
        {
            xGrid1.RadekDalsi();
        }

        private void toolStripButtonLast_Click(object sender, EventArgs e)
        {
            xGrid1.RadekPosledni();
        }

        /// <summary>
        /// Same flow as the edit command: the result, price level and type are copied from the
        /// detail form only when it returns OK.
        /// </summary>
        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            FormDZ formDZ = new FormDZ(DzTypCiselniku, xGrid1.KodVybranehoRadku, true);
            formDZ.NastavIkonuPrevzit();
            formDZ.ZakazDragAndDrop();
            if (formDZ.ShowDialog() == DialogResult.OK)
            {
                ulozNastaveni();
                this.DzKodX = formDZ.vybranaPolozka;
                this._cenovaUroven = formDZ._CenovaUroven;
                this.DzTypCiselniku = formDZ.vybranyTypPolozky;

                this.DialogResult = DialogResult.OK;
            }
        }

        private void toolStripButtonOk_Click(object sender, EventArgs e)
        {
            this.uzavriFormular();            
        }

        /// <summary>
        /// Shows or hides the four navigation buttons at once.
        /// </summary>
        private void toolStripNavigationButtonsEnabled(bool enabled)
        {
            this.toolStripButtonNext.Enabled = this.toolStripButtonLast.Enabled = this.toolStripButtonPrevious.Enabled =
                this.toolStripButtonFirst.Enabled = enabled;
        }

        /// <summary>
        /// Edit and OK are always switched together.
        /// </summary>
        private void toolStripEditOkButtonsEnabled(bool enabled)
        {
            this.toolStripButtonEdit.Enabled = this.toolStripButtonOk.Enabled = enabled;
        }
        #endregion
    }
}

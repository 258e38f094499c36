/*
 * Sets up the item editor's tab pages and price fields from two values: the variant's price type
 * (Soupis or Rozpocet) and the item's own price type (Pozice, LSAPR_Rozpisem or Rozpadem).
 * NastavUIPodleTypCeny is the entry point. For Soupis it drops the breakdown tabs; otherwise it
 * hands the stored typ_ceny to ZmenaTypuCenyPR, which swaps the breakdown-tree event handlers and
 * tab visibility. The waste and realization tabs are switched on or off by the ZobrazNeboZrus
 * methods, whose last state is kept in Oznaka_odpady and Oznaka_Realizace; SestavTabPages then
 * rebuilds the tab strip in a fixed order. The field obj_predchozi_TypCeny_PR is shared state: the
 * combo handler sets it before ZmenaTypuCenyPR, and the Soupis path clears it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene;
using C1.Win.C1Input;
using AspeSdilene.Enums;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.Rozpocet.ucUdaje.PR.Realizace;
using AspeClient.modulCiselniky;


namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        #region Komboboxes and UI

        /// <summary>
        /// Applies the variant price type to the tab control and the price fields on ucPRTabCen,
        /// then refreshes the provisional-price checkbox for either branch.
        /// </summary>
        private void NastavUIPodleTypCeny()
        {
            // In a Soupis variant the Rozpad, Rozpis2 and Rekapitulace pages are removed, and the
            // per-item price type combo is hidden. JOC becomes editable, while JNC stays read-only
            // and leaves the tab order.
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Soupis)
            {
                //SD
                tabControl1.RemoveTab(tabPageRozpad);
                tabControl1.RemoveTab(tabPageRozpis2);
                tabControl1.RemoveTab(tabPageRekapitulace);

                // With no previous type recorded, the next ZmenaTypuCenyPR call skips detaching
                // handlers and always attaches the ones for the new type.
                this.obj_predchozi_TypCeny_PR = null;

                ucPRTabCen.cmbTypCeny.Visible = false;

                // LS a LSA nemuzou byt na SD
                ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;
                ucPRTabCen.c1BoxJOC_mena.TabStop = true;
                ucPRTabCen.c1BoxJOC.ReadOnly = false;
                ucPRTabCen.c1BoxJOC.TabStop = true;
                ucPRTabCen.c1BoxJNC.ReadOnly = true;
                ucPRTabCen.c1BoxJNC.TabStop = false;

                ucPRTabCen.checkBoxPrebiratVykon.Hide();
            }
            else
            {
                ucPRTabCen.cmbTypCeny.Visible = true;
                ucPRTabCen.checkBoxPrebiratVykon.Show();
                // A vymera_produktivita text longer than 16 characters locks the productivity
                // lookup and the day count: they become read-only and leave the tab order. A
                // shorter or empty value leaves both editable.
                if (this.Row0["vymera_produktivita"].ToString().Length > 16)
                {
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = true;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = false;
                    ucPRTabCen.c1PocetDnu.ReadOnly = true;
                    ucPRTabCen.c1PocetDnu.TabStop = false;
                }
                else
                {
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = false;
                    ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.TabStop = true;
                    ucPRTabCen.c1PocetDnu.ReadOnly = false;
                    ucPRTabCen.c1PocetDnu.TabStop = true;
                }
                // typ_ceny is stored as a byte, so it is unboxed as byte before the enum cast.
                // vCombu=false means no rows are deleted, the global need is not reset and no
                // recalculation starts; only handlers, tabs and fields are refreshed.
                TypCeny_PR novy_typ_ceny = (TypCeny_PR)(byte)this.VetaDT.Rows[0]["typ_ceny"];
                this.ZmenaTypuCenyPR(novy_typ_ceny, false, false);
            }

            this.nastavVisibleAEnabledProCbProzatimniCena();
        }

        #region tabpage odpady

        /// <summary>
        /// neniNULL says whether a k_typ_sr is set. If it is, the "odpady" flag of that type is
        /// read from c_sr_typy, and DBNull counts as false.
        /// </summary>
        private void ZobrazNeboZrusOdpady(bool neniNULL, bool zUI)
        {
            bool toBylo_pred_nastavenim = false;

            if (neniNULL)
            {
                object obj_jestli_je_odpad = ((IRstrom)this.AktVarianta).VratHodnotuZJineTabulky((int)Row0["k_typ_sr"], "c_sr_typy", "odpady");
                if (obj_jestli_je_odpad != System.DBNull.Value)
                    toBylo_pred_nastavenim = (bool)obj_jestli_je_odpad;
            }

            // Because | binds tighter than &&, this reads as "a state was recorded, and the old or
            // the new state is true". The first call, when Oznaka_odpady is null, only records the
            // state. A change from false to false touches nothing.
            if (Oznaka_odpady != null && (bool)Oznaka_odpady | toBylo_pred_nastavenim)
            {
                if (toBylo_pred_nastavenim)
                {
                    // Turning waste on adds the page and loads r_polozky_odpady into ucOdpady1.
                    // The update button follows the quantity lock on the price tab.
                    tabControl1.AddTab(tabPageOdpady);

                    // pokud je blokovana zmena mnozstvi, blokuj i aktualizaci odpadu
                    ucOdpady1.btnAktualizace.Enabled = !ucPRTabCen.ZakazatZmenuMnozstvi;

                    ucOdpady1.Nastav_nova_data(VetaDS.Tables["r_polozky_odpady"]);
                    ucOdpady1.hlavni = ucPRTabCen;
                }
                else
                {
                    // Turning waste off removes the page and uses Rows.Clear. That drops the rows
                    // outright instead of marking them Deleted as the loops in ZmenaTypuCenyPR do.
                    tabControl1.RemoveTab(tabPageOdpady);
                    VetaDS.Tables["r_polozky_odpady"].Rows.Clear();
                }
                // Only UI-triggered calls rebuild the tab strip. The load path leaves that to a
                // later SestavTabPages call.
                if (zUI)
                    SestavTabPages();
            }

            // Stores the new state so the next call can compare against it.
            Oznaka_odpady = toBylo_pred_nastavenim;
        }

        /// <summary>
        /// Reacts to a new code in the SR lookup, and only while UI_On is set. An empty code
        /// (DBNull) is treated as "no waste".
        /// </summary>
        private void ucAutoLookSR_OnKodXChanged(object zdroj)
        {
            if (this.UI_On)
                this.ZobrazNeboZrusOdpady(!(ucAutoLookSR.likeTextBox.KodX == System.DBNull.Value), true);
        }

        /// <summary>
        /// Load-time variant: it takes the type from Row0 and does not rebuild the tab strip.
        /// </summary>
        private void ZobrazTabPageSOdpady()
        {
            this.ZobrazNeboZrusOdpady(!(Row0["k_typ_sr"] == System.DBNull.Value), false);
        }

        #endregion
        #region tabpage realizace
        /// <summary>
        /// The realization page depends only on typ_stavby being 1 or 2. neniNULLR only decides
        /// whether usage data are loaded for the grid and the page icon.
        /// </summary>
        private void ZobrazNeboZrusRealizaci(bool neniNULLR, bool zUI)
        {
            bool bylo_pred_nastavenim = false;
            // If no data are loaded, this empty DataSet without tables is what NactiUdajeGridu
            // receives.
            DataSet dsEntries = new DataSet();
            bylo_pred_nastavenim = 1 == typ_stavby || 2 == typ_stavby;
            if (bylo_pred_nastavenim == true)
            {
                if (neniNULLR)
                {
                    // Usage rows are fetched by the item's kod. The icon is 1 when entries exist
                    // and the page is selected, 0 when entries exist and it is not, and -1 when
                    // there are none.
                    dsEntries = AktVarianta.VratUdajeCerpaniPolozky((int)Row0["kod"]);
                    if (dsEntries.Tables[0].Rows.Count > 0)
                    {
                        if (this.tabControl1.SelectedTab == tabPageRealizace)
                            tabPageRealizace.ImageIndex = 1;
                        else
                            tabPageRealizace.ImageIndex = 0;
                    }
                    else
                        tabPageRealizace.ImageIndex = -1;
                }
            }

            if (bylo_pred_nastavenim)
            {
                ucRealizacePR.NactiUdajeGridu(dsEntries);
                this.tabControl1.AddTab(tabPageRealizace);
            }
            else
            {
                this.tabControl1.RemoveTab(tabPageRealizace);
            }
            if (zUI)
                SestavTabPages();

            // Kept alongside Oznaka_odpady as the last applied realization state.
            Oznaka_Realizace = bylo_pred_nastavenim;
        }

        #endregion


        /// <summary>
        /// Rebuilds the tab strip from tabControl1.TabPage_visible, but only while ZmenaTabPages is
        /// set; the flag is reset at the end, so repeated calls are cheap. The previous selection
        /// is remembered before the pages are cleared.
        /// </summary>
        public void SestavTabPages()
        {
            if (this.tabControl1.ZmenaTabPages == false)
                return;

            tabControl1.LastSelected = this.tabControl1.SelectedTab;

            // NoCheckSelIndex is raised only around Clear, the step that drops the current
            // selection.
            this.NoCheckSelIndex = true;

            this.tabControl1.SuspendLayout();
            tabControl1.TabPages.Clear();
            this.tabControl1.ResumeLayout();

            this.NoCheckSelIndex = false;
            // The array is sized by the number of true entries, then filled in a fixed order. For
            // example, with VV, Rozpad and Poznamka visible, the result is [VV, Rozpad, Poznamka],
            // whatever order they were flagged in.
            int i = 0;
            foreach (System.Collections.DictionaryEntry loDEnum in tabControl1.TabPage_visible)
            {
                if (object.Equals(loDEnum.Value, true))
                    i += 1;
            }
            TabPage[] a_pages = new TabPage[i];
            i = 0;

            if (object.Equals(tabControl1.TabPage_visible["tabPageVV"], true))
            {
                a_pages[i] = tabPageVV;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageDodRezim"], true))
            {
                a_pages[i] = tabPageDodRezim;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageRozpis2"], true))
            {
                a_pages[i] = tabPageRozpis2;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageRozpad"], true))
            {
                a_pages[i] = tabPageRozpad;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageRekapitulace"], true))
            {
                a_pages[i] = tabPageRekapitulace;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageOdpady"], true))
            {
                a_pages[i] = tabPageOdpady;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageAttr"], true))
            {
                a_pages[i] = tabPageAttr;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageZatrideni"], true))
            {
                a_pages[i] = tabPageZatrideni;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPageRealizace"], true))
            {
                a_pages[i] = tabPageRealizace;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPagePoznamka"], true))
            {
                a_pages[i] = tabPagePoznamka;
                i++;
            }
            if (object.Equals(tabControl1.TabPage_visible["tabPagePoznamkaKalk"], true))
            {
                a_pages[i] = tabPagePoznamkaKalk;
                i++;
            }

            // Adding pages could touch the measurement editor. Its TextZmenen flag is saved and
            // restored so that a rebuild does not count as a text edit.
            bool h = this.vykazVymer1.VykazVymerEdit.TextZmenen;
            this.tabControl1.TabPages.AddRange(a_pages);
            this.vykazVymer1.VykazVymerEdit.TextZmenen = h;

            // Rozpis2 and Rozpad are alternatives, so each falls back to the other when it is
            // hidden.
            if (this.tabControl1.LastSelected == tabPageRozpis2)
            {
                if (object.Equals(tabControl1.TabPage_visible["tabPageRozpis2"], false))
                {
                    this.tabControl1.SelectedTab = tabPageRozpad;
                }
                else
                {
                    this.tabControl1.SelectedTab = tabPageRozpis2;
                }
            }
            else if (this.tabControl1.LastSelected == tabPageRozpad)
            {
                if (object.Equals(tabControl1.TabPage_visible["tabPageRozpad"], false))
                {
                    this.tabControl1.SelectedTab = tabPageRozpis2;
                    // If neither breakdown page is in the strip, the selection stays null and
                    // falls back to the VV page.
                    if (this.tabControl1.SelectedTab == null)
                    {
                        this.tabControl1.SelectedTab = tabPageVV;
                    }
                }
                else
                {
                    this.tabControl1.SelectedTab = tabPageRozpad;
                }
            }
            else if (this.tabControl1.LastSelected != null)
            {
                if (object.Equals(tabControl1.TabPage_visible[this.tabControl1.LastSelected.Name], true))
                {
                    this.tabControl1.SelectedTab = this.tabControl1.LastSelected;
                }
                else
                {
                    this.tabControl1.SelectedTab = tabPageDodRezim;
                }
            }
            else if (this.tabPageVV != null)
                this.tabControl1.SelectedTab = tabPageVV;
            else
                this.tabControl1.SelectedTab = tabPageDodRezim;

            this.tabControl1.ZmenaTabPages = false;
        }

        #endregion

        #region JOC
        #region udaje rozpisu
        /// <summary>
        /// Fills the breakdown tree from r_kv_hodnoty, but only in a Rozpocet variant for the
        /// Pozice and LSAPR_Rozpisem types. The tree is taken out of the tab order.
        /// </summary>
        private void ZobrazUdajeRozpisu()
        {
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Rozpocet)
            {
                if (Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Pozice || Aktualni.PolRozp.TypCenyPR == TypCeny_PR.LSAPR_Rozpisem)
                {
                    // nastaveni zalozek
                    this.ucStromRozpisu21.TabStop = false;
                    this.ucStromRozpisu21.ZobrazAktualniData(this.VetaDS.Tables["r_kv_hodnoty"]);
                }
            }
        }

        #endregion
        #region udaje rozpadu
        /// <summary>
        /// Builds the decomposition tree from r_polozky_kalk, but only for Rozpocet with the
        /// Rozpadem type.
        /// </summary>
        public void ZobrazUdajeRozpadu()
        {
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Rozpocet
                && Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpadem)
            {

                this.ucStromRozpadu1.VytvorStrom(this.VetaDS.Tables["r_polozky_kalk"], false);
            }
        }
        #endregion

        #region typ ceny
        /// <summary>
        /// Switches the item to a new price type. ZmenaTypCenyVindaPR is true when the recorded
        /// previous type equals the new one and the item is not new; in that case nothing is
        /// detached or deleted. vCombu marks a user change in the combo; only then are rows of the
        /// old type deleted and the new type's data recomputed. For example, going from Rozpadem to
        /// Pozice in the combo detaches both decomposition handlers, deletes the r_polozky_kalk
        /// rows, sets the need to "undetermined", recomputes the breakdown from JOC and attaches
        /// the breakdown handler.
        /// </summary>
        private void ZmenaTypuCenyPR(TypCeny_PR novy_typ_ceny, bool vCombu, bool novaPolozka)
        {
            decimal jnc, joc;
            bool ZmenaTypCenyVindaPR = false;
            if (obj_predchozi_TypCeny_PR != null)
            {
                TypCeny_PR obj_to_cislo_act = (TypCeny_PR)this.obj_predchozi_TypCeny_PR;
                ZmenaTypCenyVindaPR = (obj_to_cislo_act == novy_typ_ceny);
                if (novaPolozka)
                    ZmenaTypCenyVindaPR = false;

                if (ZmenaTypCenyVindaPR == false)
                {
                    switch (obj_to_cislo_act)
                    {
                        case TypCeny_PR.Pozice:
                        case TypCeny_PR.LSAPR_Rozpisem:
                            ucStromRozpisu21.OnCenyVRozpisuZmeneny -= ucStromRozpisu1_OnCenyVRozpisuZmeneny;
                            // Rows are visited from the end because deleting a row that was only
                            // Added removes it from the collection. Going backwards keeps the
                            // remaining indices valid. Rows already Deleted are skipped.
                            if (vCombu)
                                for (int i = this.VetaDS.Tables["r_kv_hodnoty"].Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow row = this.VetaDS.Tables["r_kv_hodnoty"].Rows[i];
                                    if (row.RowState != DataRowState.Deleted)
                                    {
                                        row.Delete();
                                    }
                                }
                            break;
                        case TypCeny_PR.Rozpadem:
                            ucStromRozpadu1.OnCenyVRozpaduZmeneny -= ucStromRozpadu1_OnCenyVRozpaduZmeneny;
                            ucStromRozpadu1.OnHmotnostiVRozpaduZmeneny -= ucStromRozpadu1_OnHmotnostiVRozpaduZmeneny;
                            if (vCombu)
                                for (int i = this.VetaDS.Tables["r_polozky_kalk"].Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow row = this.VetaDS.Tables["r_polozky_kalk"].Rows[i];
                                    if (row.RowState != DataRowState.Deleted)
                                    {
                                        row.Delete();
                                    }
                                }
                            break;
                    }
                }
            }
            // The attach condition mirrors the detach above: handlers are attached whenever they
            // were just detached or none were recorded. A repeated call for the same type
            // therefore does not attach a handler twice.
            switch (novy_typ_ceny)
            {
                case TypCeny_PR.LSAPR_Rozpisem:
                    // pocatecni hodnoty
                    jnc = ucPRTabCen.c1BoxJNC.Value is System.DBNull ? 0 : (decimal)ucPRTabCen.c1BoxJNC.Value;
                    joc = ucPRTabCen.c1BoxJOC.Value is System.DBNull ? 0 : (decimal)ucPRTabCen.c1BoxJOC.Value;

                    if (vCombu)
                    {
                        // LSAPR_Rozpisem clears the global need to DBNull, switches the breakdown
                        // tree to the mode selected by true, and reloads the tree.
                        Aktualni.PolRozp.ZmenPotrebuGlob(this, System.DBNull.Value);
                        this.ucStromRozpisu21.ZmenaModuRozpisu(true);
                        ZobrazUdajeRozpisu();
                    }

                    if (!ZmenaTypCenyVindaPR || obj_predchozi_TypCeny_PR == null)
                        ucStromRozpisu21.OnCenyVRozpisuZmeneny += ucStromRozpisu1_OnCenyVRozpisuZmeneny;

                    break;
                case TypCeny_PR.Pozice:
                    if (vCombu)
                    {
                        // Pozice sets the need to the "undetermined" key from the calculation
                        // formula. It then rescales the breakdown to the item's nonDB_joc, using 0
                        // when that is not a decimal, and switches the tree to the other mode.
                        object k_potreby = this.AktVarianta.KalkVzorec.Vrat_k_typ_pkv_neurceno();
                        ucStromRozpisu21.ZobrazAktualniData(Aktualni.PolRozp.VetaDS.Tables["r_kv_hodnoty"]);
                        Aktualni.PolRozp.ZmenPotrebuGlob(this, k_potreby);

                        decimal dJOC = 0;
                        if (Aktualni.PolRozp.VetaDS.Tables["r_polozky_subd"].Rows[0]["nonDB_joc"] is decimal)
                            dJOC = (decimal)Aktualni.PolRozp.VetaDS.Tables["r_polozky_subd"].Rows[0]["nonDB_joc"];
                        decimal proporce;
                        this.ucStromRozpisu21.PrepocitejPotrebuPodleJOC(dJOC, false, out proporce);

                        ucStromRozpisu21.ZmenaModuRozpisu(false);
                    }

                    if (!ZmenaTypCenyVindaPR || obj_predchozi_TypCeny_PR == null)
                        ucStromRozpisu21.OnCenyVRozpisuZmeneny += ucStromRozpisu1_OnCenyVRozpisuZmeneny;

                    break;
                case TypCeny_PR.Rozpadem:
                    if (vCombu)
                    {
                        // Rozpadem clears the global need and rebuilds the decomposition tree from
                        // r_polozky_kalk.
                        Aktualni.PolRozp.ZmenPotrebuGlob(this, DBNull.Value);
                        this.ZobrazUdajeRozpadu();
                    }

                    if (!ZmenaTypCenyVindaPR || obj_predchozi_TypCeny_PR == null)
                    {
                        ucStromRozpadu1.OnCenyVRozpaduZmeneny += ucStromRozpadu1_OnCenyVRozpaduZmeneny;
                        ucStromRozpadu1.OnHmotnostiVRozpaduZmeneny += ucStromRozpadu1_OnHmotnostiVRozpaduZmeneny;

                    }
                    break;
            }
            // Tab visibility is always updated. The full recalculation only follows a combo
            // change, and the price and quantity fields are refreshed last.
            ZmenaViditelnostiZalozekPodleTypuCeny(novy_typ_ceny);

            if (vCombu)
                this.IniciujPrepocet();

            UI_c1Boxes();
            NastavEnabledMnozstvi();
        }

        #endregion

        #region JC tab
        /// <summary>
        /// Binds the supplier/mode tab to the given stage type and supplier. In a Soupis variant
        /// its grid is also initialised with the current JOC and quantity values.
        /// </summary>
        private void NastavBindingNaDodRezim(object k_typ_pkv_etapa, object k_dodavatel)
        {
            ucPRDodRezim1.BindujUdaje(k_typ_pkv_etapa, k_dodavatel);
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Soupis)
                ucPRDodRezim1.dataGrid.Init(ucPRTabCen.c1BoxJOC.Value, ucPRTabCen.c1BoxMnozstvi.Value);
        }
        #endregion

        #region profese
        private void NastavBindingProAttributy()
        {
            ucPRAttr1.BindujUdaje();
        }

        #endregion

        #region AfterFillData1 + nacitaci zalezitosti AfterAcceptChanges
        /// <summary>
        /// Runs after changes are accepted. The base class goes first, then the NJC calculation in
        /// the supplier/mode grid is enabled again.
        /// </summary>
        public override void After_AcceptChanges()
        {
            base.After_AcceptChanges();
            // zapnuti pocitani NJC v dodavatelich a rezimech
            ucPRDodRezim1.dataGrid.RowChangeFlag = true;

            // overeni ciselnika typu mnozstvi
            if ((VetaDS != null) && (VetaDS.Tables.Contains("r_polozky") && (VetaDS.Tables["r_polozky"].Columns.Contains("typ_mnozstvi")) && (VetaDS.Tables["r_polozky"].Rows.Count > 0)))
            {
                // typ_mnozstvi must be one of the hodnota values in the quantity-type combo's
                // source. A value of 3, for instance, builds the filter "hodnota=3"; if no row
                // matches, an error is shown and the field is reset to 0.
                int typ_mnozstvi = Convert.ToInt32(VetaDS.Tables["r_polozky"].Rows[0]["typ_mnozstvi"]);
                if (((DataTable)vykazVymer1.DodatkyTypMnozstvi.DataSource).Select("hodnota=" + typ_mnozstvi).Length == 0)
                {
                    MessageBox.Show(StringResource.VratString("resource_PS", "strSpatnyTypMnoztsvi"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    VetaDS.Tables["r_polozky"].Rows[0]["typ_mnozstvi"] = 0;
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds a three-row combo source whose keys 0, 1 and 2 map to sazba1, sazba2 and sazba3
        /// from the first row of _dt, so _dt needs at least one row. The G format shows 21.0 as
        /// "21".
        /// </summary>
        private void NaplnComboBoxSazeb(DataTable _dt)
        {
            DataTable lTable = new DataTable();
            lTable.Columns.Add("hodnota", typeof(Int32));
            lTable.Columns.Add("popis", typeof(string));

            DataRow newrow = lTable.NewRow();
            newrow["hodnota"] = 0;
            double hodnota = Convert.ToDouble(_dt.Rows[0]["sazba1"]);
            newrow["popis"] = string.Format("{0:G}", hodnota);
            lTable.Rows.Add(newrow);

            newrow = lTable.NewRow();
            newrow["hodnota"] = 1;
            hodnota = Convert.ToDouble(_dt.Rows[0]["sazba2"]);
            newrow["popis"] = string.Format("{0:G}", hodnota);
            lTable.Rows.Add(newrow);

            newrow = lTable.NewRow();
            newrow["hodnota"] = 2;
            hodnota = Convert.ToDouble(_dt.Rows[0]["sazba3"]);
            newrow["popis"] = string.Format("{0:G}", hodnota);
            lTable.Rows.Add(newrow);

            ucPRTabCen.comboBoxSazba.FillCombo(lTable);
        }

        private void NaplnComboTypCiselniku(DataTable dt)
        {
            comboBoxTypCiselniku.FillCombo(dt);
        }

        private void NaplnComboBoxSeznamDZ(DataTable dt)
        {
            aspeDbComboSeznamDZ.FillCombo(dt);
        }

        private void NaplnComboTypCeny(DataTable dt)
        {
            ucPRTabCen.cmbTypCeny.FillCombo(dt);
        }

        private void NaplnComboStavebnichDiluVObjektu(DataTable dt)
        {
            aspEdbComboSD.FillCombo(dt);
        }

        private void dataGrid_OnNCMAOCChange(object sender, object data)
        {
            ucPRTabCen.NastavNoveCenyNCMAOC(data);
        }

        /// <summary>
        /// Applies a new need type from the grid's first row. ZmenPotrebuGlob returns the need key,
        /// which is then looked up by primary key in r_kv_hodnoty. If it is not found, all rows are
        /// deleted and one row with jc 0 is added for the new type; if found, its k_typ_pkv is
        /// reassigned. An empty table is left unchanged. In both cases the need is fixed in the
        /// breakdown tree, so obj_k_typ_pkv must be a boxed int.
        /// </summary>
        private void dataGrid_OnTypPKVRow0Changed(object sender, object obj_k_typ_pkv)
        {
            object k_potreby = Aktualni.PolRozp.ZmenPotrebuGlob(this, obj_k_typ_pkv);
            DataTable tabKV = VetaDS.Tables["r_kv_hodnoty"];
            if (tabKV.Rows.Count > 0)
            {
                DataRow nalezeny = tabKV.Rows.Find(k_potreby);
                if (nalezeny == null)
                {
                    for (int i = tabKV.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow row = tabKV.Rows[i];
                        if (row.RowState != DataRowState.Deleted)
                        {
                            row.Delete();
                        }
                    }
                    DataRow novy = tabKV.NewRow();
                    novy["k_polozka"] = VetaDS.Tables["r_polozky"].Rows[0]["kod"];
                    novy["k_typ_pkv"] = obj_k_typ_pkv;
                    novy["jc"] = 0.0m;
                    tabKV.Rows.Add(novy);
                }
                else
                {
                    nalezeny["k_typ_pkv"] = obj_k_typ_pkv;
                }
            }
            ucStromRozpisu21.AllDataKV.PevneNastaveniPotreby((int)obj_k_typ_pkv);
        }

        private void cmbTypCeny_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored while UI_On is off or when nothing is selected (-1). The old typ_ceny is
            // captured before the row is overwritten, so ZmenaTypuCenyPR can compare the two.
            if (this.UI_On && ucPRTabCen.cmbTypCeny.VybranaHodnota != -1)
            {
                this.obj_predchozi_TypCeny_PR = (TypCeny_PR)(byte)this.VetaDT.Rows[0]["typ_ceny"];
                this.VetaDT.Rows[0]["typ_ceny"] = ucPRTabCen.cmbTypCeny.VybranaHodnota;
                // A negative KodVety marks a new item. It forces the old type's handlers and rows
                // to be dropped even when the type did not change.
                this.ZmenaTypuCenyPR((TypCeny_PR)ucPRTabCen.cmbTypCeny.VybranaHodnota, true, Aktualni.PolRozp.KodVety < 0);
            }
        }

        #region TELDAREL
        #region fce TELDAREL

        /// <summary>
        /// Enables panel9 only when the selected classification has charakteristika true. The table
        /// is queried again on each change, and a blank row is put first. The combo's SelectedIndex
        /// is then used directly as a row index, so index 0 reaches the blank row, whose DBNull
        /// charakteristika disables the panel.
        /// </summary>
        private void comboBoxKlasifikace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // neumoznovat editaci atributu pro klasifikace "NE"

            DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod, nazev, charakteristika from c_teldarel_klasifikace");
            DataTable dtNas = ds.Tables[0].Clone();
            DataRow newrow = dtNas.NewRow();
            dtNas.Rows.Add(newrow);
            dtNas.Rows[0]["kod"] = DBNull.Value;
            dtNas.Rows[0]["Nazev"] = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
                        dtNas.Rows.Add(dr.ItemArray);

            if (dtNas.Rows[ucPRNDS1.comboBoxKlasifikace.SelectedIndex]["charakteristika"] != DBNull.Value &&
                Convert.ToBoolean(dtNas.Rows[ucPRNDS1.comboBoxKlasifikace.SelectedIndex]["charakteristika"]) == true)
            {
                ucPRNDS1.panel9.Enabled = true;
            } else {
                ucPRNDS1.panel9.Enabled = false;
            }
        }
        #endregion
        #endregion

        #region OdpadyJOC

        /// <summary>
        /// Copies the waste totals into the item. First the waste tonnage becomes the item
        /// quantity, but only if the unit's marker is "t" or "T" and the quantity field is
        /// editable. Then, in a Soupis variant or for the Pozice type, JOC is derived from the
        /// waste price.
        /// </summary>
        private void Aktualizuj() 
        {
            decimal odp_mnozstvi = ucOdpady1.pol_mnozstvi_v_t;
            string newval = System.Convert.ToString(odp_mnozstvi);
            if (Aktualni.PolRozp.VetaDS.Tables["r_polozky"].Rows[0]["k_mj"] != DBNull.Value)
            {
                int mj = (int)Aktualni.PolRozp.VetaDS.Tables["r_polozky"].Rows[0]["k_mj"];
                string mj_znacka = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(mj, "c_mj", "znacka").ToString().Trim();

                if (String.Equals(mj_znacka, "t") || String.Equals(mj_znacka, "T"))
                {
                    if (ucPRTabCen.c1BoxMnozstvi.ReadOnly == false)
                    {
                        ucPRTabCen.c1BoxMnozstvi.Text = newval;
                        ucPRTabCen.c1BoxMnozstvi.Value = odp_mnozstvi;
                        Row0["mnozstvi"] = odp_mnozstvi;

                        // The quantity validation handler is called directly, so the new value
                        // takes effect as if the user had confirmed it.
                        c1tBoxMnozstvi_Validated(ucPRTabCen.c1BoxMnozstvi, null);
                    }
                    else
                    {
                        MessageBox.Show(StringResource.VratString("strZakazZmenyMnozstvi"));
                    }
                }
                else
                {
                    MessageBox.Show(StringResource.VratString("strJinaMJ"));
                }
            }
            else
            {
                MessageBox.Show(StringResource.VratString("strJinaMJ"));
            }

            if (AktVarianta.TypCeny == TypCeny_Varianta.Soupis)
            {
                if (ucOdpady1.pol_mnozstvi_v_t != 0)
                {
                    // JOC is the rounded waste price divided by the item quantity. The quantity is
                    // then recomputed as price divided by JOC, so that quantity times JOC matches
                    // the waste price after rounding. For example, with a price of 100 and a
                    // quantity of 3: if RoundNorm gives 33.33, the quantity becomes 100 / 33.33,
                    // about 3.0003.
                    if (ucPRTabCen.c1BoxMnozstvi.Value is decimal && (decimal)ucPRTabCen.c1BoxMnozstvi.Value != 0)
                    {
                        ucPRTabCen.c1BoxJOC.Value = StaticFce.RoundNorm(ucOdpady1.pol_cena / (decimal)ucPRTabCen.c1BoxMnozstvi.Value);
                        JOC_zmena(ucPRTabCen.c1BoxJOC.Value);

                        // pro LS_A_PR vpocitavat i nasobitelne mnozstvi
                        if (ucPRTabCen.c1BoxJOC.Value is decimal && (decimal)ucPRTabCen.c1BoxJOC.Value != 0)
                        {
                            // toto se tu provadi proto, ze volanim JOC_zmena byla zmenena i JC
                            decimal mnozstvi = ucOdpady1.pol_cena / (decimal)ucPRTabCen.c1BoxJOC.Value;
                            ucPRTabCen.c1BoxMnozstvi.Value = mnozstvi;
                            ucPRTabCen.c1BoxMnozstvi.Text = mnozstvi.ToString();
                            Row0["mnozstvi"] = mnozstvi;

                            c1tBoxMnozstvi_Validated(ucPRTabCen.c1BoxMnozstvi, null);
                        }
                    }
                    else
                    {
                        // If the quantity is zero or not a decimal, the waste tonnage is used as
                        // the divisor instead. A zero tonnage sets JOC to 0.
                        ucPRTabCen.c1BoxJOC.Value = StaticFce.RoundNorm(ucOdpady1.pol_cena / ucOdpady1.pol_mnozstvi_v_t);
                        JOC_zmena(ucPRTabCen.c1BoxJOC.Value);
                    }
                }
                else
                {
                    ucPRTabCen.c1BoxJOC.Value = 0m;
                    JOC_zmena(ucPRTabCen.c1BoxJOC.Value);
                }
            }
            else
            {
                // The combo's SelectedIndex is compared with the numeric value of
                // TypCeny_PR.Pozice, so this relies on the combo items being in enum order.
                if (ucPRTabCen.cmbTypCeny.SelectedIndex == (int)AspeSdilene.Enums.TypCeny_PR.Pozice)
                {
                    if (ucOdpady1.pol_mnozstvi_v_t != 0)
                    {
                        if (ucPRTabCen.c1BoxMnozstvi.Value is decimal && (decimal)ucPRTabCen.c1BoxMnozstvi.Value != 0)
                        {
                            ucPRTabCen.c1BoxJOC.Value = StaticFce.RoundNorm(ucOdpady1.pol_cena / (decimal)ucPRTabCen.c1BoxMnozstvi.Value);
                            JOC_zmena(ucPRTabCen.c1BoxJOC.Value);

                            if (ucPRTabCen.c1BoxJOC.Value is decimal && (decimal)ucPRTabCen.c1BoxJOC.Value != 0)
                            {
                                // toto se tu provadi proto, ze volanim JOC_zmena byla zmenena i JC
                                decimal mnozstvi = ucOdpady1.pol_cena / (decimal)ucPRTabCen.c1BoxJOC.Value;
                                ucPRTabCen.c1BoxMnozstvi.Value = mnozstvi;
                                ucPRTabCen.c1BoxMnozstvi.Text = mnozstvi.ToString();
                                Row0["mnozstvi"] = mnozstvi;

                                c1tBoxMnozstvi_Validated(ucPRTabCen.c1BoxMnozstvi, null);
                            }
                        }
                        else
                        {
                            ucPRTabCen.c1BoxJOC.Value = StaticFce.RoundNorm(ucOdpady1.pol_cena / ucOdpady1.pol_mnozstvi_v_t);
                            JOC_zmena(ucPRTabCen.c1BoxJOC.Value);
                        }
                    }
                    else
                    {
                        ucPRTabCen.c1BoxJOC.Value = 0m;
                        JOC_zmena(ucPRTabCen.c1BoxJOC.Value);
                    }
                }
                else
                {
                    MessageBox.Show(StringResource.VratString("srtJinyTypVypoctu"));
                }
            }
        }

        #endregion
    }
}

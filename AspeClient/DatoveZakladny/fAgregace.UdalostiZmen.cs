/*
 * Sets up the aggregation editor when it loads and reacts to user edits in it. On load it hooks
 * the price panel's controls to a shared change handler, fills value-to-text maps for the
 * structure grid, and reads in the saved settings. Most edits lead to tbChanged, which marks the
 * form changed, shows or hides tab pages to match the selected price type, and recalculates output
 * through nastavVykon. Buttons in cfgStrukt cells open pickers and dialogs whose results are
 * written back into the clicked row. Switching language saves the alternate name and description
 * into the previous language's row of d_agregace_jazyk before loading the new language's row.
 * While nacitaSe is set, the change handlers do nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.C1Ex;
using System.Collections.Generic; 
using AspeClient.modulCiselniky;
using System.Linq;
using AspeSdilene;

namespace AspeClient.DatoveZakladny
{
    public partial class fAgregace : AspeBaseControl
    {
        #region metody


        private void fDatovaZakladna_Load(object sender, EventArgs e)
        {
            // Returns before any setup when a designer host service is present, so nothing below
            // runs at design time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null) // inicializace se neprovadi kvuli chybam v designeru
                return;

            object v = null;

            // nastaveni zalozek v dialogu ceny
            dzCenaVyst1.cmbDPH.Items.Clear();
            // Adds exactly three VAT levels from the parent form's _urovneDPH, so that array must
            // hold at least three entries. The cast assumes the parent form is a FormDZ.
            dzCenaVyst1.cmbDPH.Items.Add((base.ParentForm as FormDZ)._urovneDPH[0]);
            dzCenaVyst1.cmbDPH.Items.Add((base.ParentForm as FormDZ)._urovneDPH[1]);
            dzCenaVyst1.cmbDPH.Items.Add((base.ParentForm as FormDZ)._urovneDPH[2]);
            // These price fields all feed tbChanged. Every edit to them therefore marks the form
            // changed and re-runs the tab and output logic.
            dzCenaVyst1.cmbDPH.SelectedIndexChanged += new System.EventHandler(this.tbChanged);
            dzCenaVyst1.chbFixni.CheckedChanged += new System.EventHandler(this.chbFixniChanged);
            dzCenaVyst1.tbCenaSDPH.TextChanged += new System.EventHandler(this.tbChanged);
            dzCenaVyst1.tbDPH.TextChanged += new System.EventHandler(this.tbChanged);
            dzCenaVyst1.tbMarze.TextChanged += new System.EventHandler(this.tbChanged);
            dzCenaVyst1.tbOC.TextChanged += new System.EventHandler(this.tbChanged);
            // Unlike the other price fields, tbOC also has a Validated handler, which runs when
            // focus leaves it after validation.
            dzCenaVyst1.tbOC.Validated += new EventHandler(cbOC_Validated);
            dzCenaVyst1.tbPC.TextChanged += new System.EventHandler(this.tbChanged);

            //
            // nastavení výšky grupboxu 3
            // 
            if ((v = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "Agregace_GB3Height")) != null)
                groupBox3.Height = (int)v;

            // nastaveni typu polozek
            System.Collections.Hashtable htTypPol = new Hashtable();
            // Keys are boxed bytes, so a DataMap lookup only matches cells that hold byte values.
            // An int 1 would not find the entry stored under byte 1.
            htTypPol.Add((byte)0, StringResource.GetString("strUndefined"));
            htTypPol.Add((byte)1, StringResource.GetString("strAgregation"));
            htTypPol.Add((byte)2, StringResource.GetString("strMaterials"));
            htTypPol.Add((byte)3, StringResource.GetString("strProfese"));
            htTypPol.Add((byte)4, StringResource.GetString("strMachines"));
            htTypPol.Add((byte)5, StringResource.GetString("strOthers"));

            // The type column only displays mapped text. Editing is turned off, so users cannot
            // pick a type here.
            cfgStrukt.Cols["typ_ciselniku"].DataMap = htTypPol;
            cfgStrukt.Cols["typ_ciselniku"].AllowEditing = false;
            // htCU is a field rather than a local, so the norm/output map stays reachable after
            // load.
            htCU = new Hashtable();
            htCU.Add((byte)0, StringResource.GetString("str_eN_Norm"));
            htCU.Add((byte)1, StringResource.GetString("str_V_Output"));
            cfgStrukt.Cols["typ_vykon"].DataMap = htCU;


            // nastaveni typu dodavatele dat
            this.htTypDod = new Hashtable();
            // This supplier-type map uses the same byte keys (0, 1, 2) that
            // cfgStrukt_CellButtonClick switches on to choose the supplier picker.
            this.htTypDod.Add((byte)0, StringResource.GetString("strOwnOutput"));
            this.htTypDod.Add((byte)1, StringResource.GetString("strInternal_division"));
            this.htTypDod.Add((byte)2, StringResource.GetString("strExternal_firm"));
            cfgStrukt.Cols["typ_dodavatel"].DataMap = this.htTypDod;

            // Language, rate type, data-base map and supplier map are only taken from the parent
            // when it is a FormDZ. Otherwise _hashDZ keeps whatever value it already had.
            if (base.ParentForm is FormDZ)
            {
                int kodJazykuAkt = AspeClient.Tools.SdileneObjekty.VratKodAktualnihoJazyku();
                _typSazby = (base.ParentForm as FormDZ)._typSazby;

                _kodJazyku = (base.ParentForm as FormDZ)._VybranyJazyk;
                comboJazyky1.Inicializuj(_kodJazyku);

                // The flag image comes from the first row of the parent's language table whose kod
                // equals the application's current language code.
                this.pictureBox2.Image = comboJazyky1.VytvorImage((base.ParentForm as FormDZ)._Jazyky.Tables[0].Select(String.Format("kod={0}", kodJazykuAkt))[0]["vlajka"] as byte[]);

                _hashDZ = (base.ParentForm as FormDZ)._hashDZ;

                // mapovani dodavatelu
                cfgStrukt.Cols["dodavatel"].DataMap = (base.ParentForm as FormDZ)._hashDodavatele;
            }

            // mapovani DZ
            cfgStrukt.Cols["dz"].DataMap = _hashDZ;

            // vymera
            cfgStrukt.Cols["vymera"].StyleNew.ForeColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);

            // nastaveni tabControlu
            tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1; // aby se nactly vsecky zalozky
            // Selecting the last page and then the first leaves page 0 showing once setup is done.
            tabControl1.SelectedIndex = 0;

            this.tabControl1.Invalidate();

            // Settings are loaded only after all handlers are attached. Any change event raised
            // while loading reaches handlers that check nacitaSe.
            this.nactiNastaveni();
            this.nactiNastaveniKV();

            // These three columns hold only a cell button, so each is made just one scrollbar
            // width plus a pixel wide.
            this.cfgStrukt.Cols["vymera"].Width = SystemInformation.VerticalScrollBarWidth + 1;
            this.cfgStrukt.Cols["vymera-faktor"].Width = SystemInformation.VerticalScrollBarWidth + 1;
            this.cfgStrukt.Cols["zn_tlacitko"].Width = SystemInformation.VerticalScrollBarWidth + 1;

            // nastaveni barvy sloupcu pro vypocet
            cfgStrukt.Cols["mnozstvi"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["jcena"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["celk_mnozstvi"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["cena"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["jhm1"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["jhm2"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["hm1"].StyleNew.BackColor = Color.LightGray;
            cfgStrukt.Cols["hm2"].StyleNew.BackColor = Color.LightGray;

            // The calculation labels and combo data sets are prepared last, after settings and
            // column styles are in place.
            this.setCalculationLabels();

            this.fillDataSetsForCombos();
        }

        [ModifyAttribute("AB", "18.10.2004", TypUpravy.Pridavani, Popis = "znemozneni zapisovani do cbHmotnost a cbHmotnostSuti pro typ ceny == 2")]
        private void tbChanged(object sender, EventArgs e)
        {
            // Ignores events while nacitaSe is set, so values written during loading neither mark
            // the form changed nor rebuild the tab pages.
            if (nacitaSe) return;

            // At price type index 2 (breakdown), the debris haulage and weight boxes become
            // read-only. Other indices make them editable again.
            this.cbOdvozSuti.ReadOnly = this.cmbTypCeny.SelectedIndex == 2;
            this.cbHmotnost.ReadOnly = this.cmbTypCeny.SelectedIndex == 2;

            if (!this.ZMENENO)
                this.ZMENENO = true;

            // zmenFormular runs before the tab pages are adjusted. The switch below then depends
            // only on the currently selected price type.
            this.zmenFormular();

            switch (this.cmbTypCeny.SelectedIndex)
            {
                // Type 0 uses manually entered prices, so sale price and margin stay editable and
                // both breakdown tab pages are removed.
                case 0: //CU
                    (dzCenaVyst1.chbFixni).Visible = true;
                    dzCenaVyst1.tbPC.ReadOnly = false;
                    dzCenaVyst1.tbMarze.ReadOnly = false;
                    if (this.tabControl1.TabPages.Contains(this.tabPage2))
                    {
                        try
                        {
                            // Failures while removing or inserting pages are swallowed. The page
                            // set simply stays as it was.
                            this.tabControl1.TabPages.Remove(this.tabPage2);
                        }
                        catch { }
                    } 
                    if (this.tabControl1.TabPages.Contains(this.tabPage3))
                    {
                        try
                        {
                            this.tabControl1.TabPages.Remove(this.tabPage3);
                        }
                        catch { }
                    } 
                    break;
                // Type 1 takes sale price and margin from elsewhere, so both become read-only.
                // Only tabPage2 is shown, at position 1.
                case 1: //cena z rozpadu
                    dzCenaVyst1.chbFixni.Visible = true;
                    dzCenaVyst1.tbPC.Visible = true;
                    dzCenaVyst1.tbPC.ReadOnly = true;
                    dzCenaVyst1.tbMarze.Visible = true;
                    dzCenaVyst1.tbMarze.ReadOnly = true;

                    if (!this.tabControl1.TabPages.Contains(this.tabPage2))
                    {
                        try
                        {
                            this.tabControl1.TabPages.Insert(1, this.tabPage2);
                        }
                        catch { }
                    } 
                    if (this.tabControl1.TabPages.Contains(this.tabPage3))
                    {
                        try
                        {
                            this.tabControl1.TabPages.Remove(this.tabPage3);
                        }
                        catch { }
                    } 
                    break;
                // Type 2 shows both pages. tabPage2 is inserted at 1 before tabPage3 at 2, which
                // keeps index 2 in range. For example, with only page 0 present, tabPage2 lands at
                // index 1 and tabPage3 at index 2.
                case 2: //rozpad
                    dzCenaVyst1.chbFixni.Visible = true;
                    dzCenaVyst1.tbPC.Visible = true;
                    dzCenaVyst1.tbPC.ReadOnly = true;
                    dzCenaVyst1.tbMarze.Visible = true;
                    dzCenaVyst1.tbMarze.ReadOnly = true;

                    if (!this.tabControl1.TabPages.Contains(this.tabPage2))
                    {
                        try
                        {
                            this.tabControl1.TabPages.Insert(1, this.tabPage2);
                        }
                        catch { }
                    } 
                    if (!this.tabControl1.TabPages.Contains(this.tabPage3))
                    {
                        try
                        {
                            this.tabControl1.TabPages.Insert(2, this.tabPage3);
                        }
                        catch { }
                    } 
                    break;
            }
            // The chbFixni checkbox alone controls whether tbOC can be typed into, whatever the
            // price type.
            if (dzCenaVyst1.chbFixni.Checked)
                dzCenaVyst1.tbOC.ReadOnly = false;
            else
                dzCenaVyst1.tbOC.ReadOnly = true;



            // Output figures are recalculated after every accepted change.
            this.nastavVykon();

            // Specifications are reloaded only when the edit came from the cbZnacka box. Handlers
            // that pass a null sender never trigger this.
            if (sender != null && sender is AspeClient.SdileneCtrls.C1Ex.C1ExTextBox && (AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)sender == this.cbZnacka)
                this.ZmenaAgregaceNactiSpecifikace();

        }

        private void chbFixniChanged(object sender, EventArgs e)
        {
            if (nacitaSe) return;

            // nascitejKV runs first so its result is in place when tbChanged refreshes the form. A
            // null sender skips the specification reload.
            nascitejKV();
            this.tbChanged(null, null);

        }

        private void uctbMJ_OnKodXChanged(object zdroj)
        {
            if (nacitaSe) return;

            // The unit change is treated as an ordinary edit, then specifications are reloaded
            // explicitly whatever the sender was.
            tbChanged(zdroj, null);
            ZmenaAgregaceNactiSpecifikace();
        }

        private void cisKategorie_OnKodChanged(object zdroj)
        {
            if (nacitaSe) return;

            // Same sequence as the unit handler: mark the change, then reload specifications for
            // the new category.
            tbChanged(zdroj, null);
            ZmenaAgregaceNactiSpecifikace();
        }


        /// <summary>
        /// Runs after dgCU rebinds. It restyles the price-level grid and rebuilds its level lookup
        /// from the parent form's dsCU.
        /// </summary>
        private void c1FlexGrid1_AfterDataRefresh(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            //aby nebyla videt mala prazdna kolonka na levym okraji
            this.dgCU.Cols[0].Width = 10;

            // upravy sloupcu
            if (this.dgCU.DataSource != null && this.dgCU.DataSource is System.Data.DataSet)
            {
                // The code below reads ds.Tables[1], so the bound data set needs at least two
                // tables.
                System.Data.DataSet ds = this.dgCU.DataSource as System.Data.DataSet;

                string strTableName = ds.Tables[1].TableName;

                // vytvoreni Hashtable
                System.Collections.Hashtable htTypPrac = new Hashtable();

                // sirky sloupcu
                this.dgCU.Cols["kod"].Width = 0;
                // A width of 0 hides key and timestamp columns while keeping them bound to the
                // data.
                this.dgCU.Cols["k_agregace"].Width = 0;
                this.dgCU.Cols["razitko"].Width = 0;
                // Úroveò èenik (kky_k_cen_uroven)
                this.dgCU.Cols["k_cen_uroven"].Width = 150;
                // JO nac Jednotková RCN (kky_joc)
                this.dgCU.Cols["joc"].Width = 75;
                // JO nak Jednotková RCN (kky_jnc)
                this.dgCU.Cols["jnc"].Width = 75;
                // Caption texts come from the string resources, so the headers follow the UI
                // language.
                this.dgCU.Cols["k_cen_uroven"].Caption = StringResource.GetString("strPriceLevel");
                this.dgCU.Cols["joc"].Caption = StringResource.GetString("strSP");
                this.dgCU.Cols["jnc"].Caption = StringResource.GetString("strCost2");
                // edit mody
                this.dgCU.Cols["joc"].AllowEditing = false;
                // Both unit price columns are display-only here.
                this.dgCU.Cols["jnc"].AllowEditing = false;

                // mapovani
                if (this.ParentForm != null)
                    this.dsCU = (this.ParentForm as FormDZ).dsCU;

                // Each dsCU level's kod maps to "znacka - nazev". For example, kod 3 with znacka
                // A1 and nazev Base shows as "A1 - Base". Hashtable.Add throws if two rows share
                // the same kod.
                if (this.dsCU != null && this.dsCU.Tables.Count > 0)
                {
                    foreach (DataRow dr in this.dsCU.Tables[0].Rows)
                    {
                        htTypPrac.Add(dr["kod"], String.Format("{0} - {1}", dr["znacka"], dr["nazev"]));
                    }
                }

                // The level column shows mapped text and cannot be edited. A code missing from the
                // map has no text to display.
                this.dgCU.Cols["k_cen_uroven"].DataMap = htTypPrac;
                this.dgCU.Cols["k_cen_uroven"].AllowEditing = false;
            }
        }

        /// <summary>
        /// Any cell change in the price-level grid counts as an edit. The null sender means no
        /// specification reload.
        /// </summary>
        private void dgCU_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.tbChanged(null, null);
        }

        [ModifyAttribute("AB", "13.10.2004", TypUpravy.Pridavani, Popis = "pridani vymery pro faktor")]
        [ModifyAttribute("AB", "1.11.2004", TypUpravy.Pridavani, Popis = "oprava chyby zobrazovani dialogu pro k_pkv")]
        private void cfgStrukt_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The parent form shows a wait cursor while a cell button's dialog or picker runs. It
            // is reset after the switch.
            base.ParentForm.Cursor = Cursors.WaitCursor;

            // The action depends on the column name of the clicked cell button. Columns with no
            // case below only trigger the recalculation at the end.
            string strNazevSloupce = this.cfgStrukt.Cols[e.Col].Name;

            switch (strNazevSloupce)
            {
                case "k_pkv":
                    {
                        // The popup's screen position is built from the grid's screen rectangle,
                        // the column's left edge, the row's top and the grid's ScrollPosition.
                        Rectangle rect = this.cfgStrukt.RectangleToScreen(this.cfgStrukt.ClientRectangle);
                        int x = rect.X + this.cfgStrukt.Cols["k_pkv"].Left + this.cfgStrukt.ScrollPosition.X;
                        int y = rect.Y + this.cfgStrukt.Rows[e.Row].Top + cfgStrukt.ScrollPosition.Y;

                        // The pkv picker gets the kv types, the pkv table, the current _k_kv and
                        // the cell's value. Show is non-modal, so control returns at once and
                        // timer1 is started.
                        this._fPkv._Nastav(this.dsNastaveniKV.Tables["c_kv_typy"], dsKalk.Tables["c_kv_pkv"], this._k_kv, cfgStrukt[e.Row, e.Col], 0, x, y, "", true, false);
                        (this._fPkv as Form).Show();
                        this.timer1.Enabled = true;
                    }
                    break;

                // Opens the unit catalogue with the row's unit preselected, but only when the cell
                // already holds an int.
                case "mj":

                    AspeClient.modulCiselniky.frmCisMJ frmCisMJ = new AspeClient.modulCiselniky.frmCisMJ();

                    if (this.cfgStrukt[e.Row, "mj"] is int)
                        frmCisMJ.pgsCisMJ1.KodVety = (int)this.cfgStrukt[e.Row, "mj"];

                    frmCisMJ.ShowDialog();

                    // The unit code is written back only when the dialog ends with OK. Cancelling
                    // leaves the cell unchanged.
                    if (frmCisMJ.DialogResult == DialogResult.OK)
                    {
                        this.cfgStrukt[e.Row, "mj"] = frmCisMJ.pgsCisMJ1.KodVety;
                    }
                    break;

                case "dodavatel":
                    // With no supplier type set, no picker opens.
                    if (this.cfgStrukt[e.Row, "typ_dodavatel"] == null || this.cfgStrukt[e.Row, "typ_dodavatel"] == DBNull.Value)
                        break;

                    // Supplier type 0 (own output) has no case and opens nothing. Type 1 uses the
                    // division catalogue and type 2 the partner catalogue.
                    switch ((byte)this.cfgStrukt[e.Row, "typ_dodavatel"])
                    {
                        case 1:

                            // Division suppliers are stored as negative codes. For example,
                            // division 7 is saved as -7 and, when reopened, 0 - (-7) = 7 is
                            // preselected.
                            frmCisUtvary frmcis_utvary = new frmCisUtvary();

                            try
                            {
                                // If the stored value cannot be cast to int, the exception is
                                // swallowed and the dialog opens with nothing preselected.
                                if (this.cfgStrukt[e.Row, "dodavatel"] != null)
                                    frmcis_utvary.pgsCisUtvary1.KodVety = 0 - (int)this.cfgStrukt[e.Row, "dodavatel"];
                            }
                            catch { }

                            frmcis_utvary.ShowDialog();

                            if (frmcis_utvary.DialogResult == System.Windows.Forms.DialogResult.OK)
                                this.cfgStrukt[e.Row, "dodavatel"] = 0 - frmcis_utvary.pgsCisUtvary1.KodVety;
                            break;

                        case 2:

                            // Partner suppliers keep their codes positive, which keeps them apart
                            // from the negated division codes in the same column.
                            frmCisPartneri frmcis_partneri = new frmCisPartneri();

                            try
                            {
                                if (this.cfgStrukt[e.Row, "dodavatel"] != null)
                                    frmcis_partneri.pgsCisPartneri1.KodVety = (int)this.cfgStrukt[e.Row, "dodavatel"];
                            }
                            catch { }

                            frmcis_partneri.ShowDialog();

                            if (frmcis_partneri.DialogResult == System.Windows.Forms.DialogResult.OK)
                                this.cfgStrukt[e.Row, "dodavatel"] = (int)frmcis_partneri.pgsCisPartneri1.KodVety;
                            break;
                    }
                    break;

                case "zn_tlacitko":

                        // The row's button hands that row to natahniPolozkuDoRozpadu.
                        this.natahniPolozkuDoRozpadu(e.Row);

                        break;
                case "vymera":
                    // The measurement dialog is loaded with the XML stored in the cell. If loading
                    // fails, the error is swallowed and the dialog starts empty.
                    fVykazVymer vykazVymera = new fVykazVymer();

                    if (this.cfgStrukt[e.Row, "vymera"] != null) 
                        try { vykazVymera.vykazVymer1.Xml = this.cfgStrukt[e.Row, "vymera"].ToString(); }
                        catch { }

                    vykazVymera.Width = 760;
                    vykazVymera.ShowInTaskbar = false;
                    vykazVymera.ShowDialog();

                    // On OK, the XML goes back into vymera and the dialog's last result into
                    // norma, so the row's norm follows the measurement.
                    if (vykazVymera.DialogResult == DialogResult.OK)
                    {
                        this.cfgStrukt[e.Row, "vymera"] = vykazVymera.vykazVymer1.Xml;
                        this.cfgStrukt[e.Row, "norma"] = vykazVymera.vykazVymer1.PosledniVysledek;
                    }
                    break;
                case "vymera-faktor":
                    // Same flow as vymera, but a loading error is shown in a message box and the
                    // result is stored in faktor.
                    fVykazVymer vykazFaktor = new fVykazVymer();
                    if (this.cfgStrukt[e.Row, "vymera-faktor"] != null) 
                        try { vykazFaktor.vykazVymer1.Xml = this.cfgStrukt[e.Row, "vymera-faktor"].ToString(); }
                        catch (Exception ex) { MessageBox.Show(ex.Message); } 

                    vykazFaktor.Width = 760;
                    vykazFaktor.ShowInTaskbar = false;
                    vykazFaktor.ShowDialog();

                    if (vykazFaktor.DialogResult == DialogResult.OK)
                    {
                        this.cfgStrukt[e.Row, "vymera-faktor"] = vykazFaktor.vykazVymer1.Xml;
                        this.cfgStrukt[e.Row, "faktor"] = vykazFaktor.vykazVymer1.PosledniVysledek;
                    }
                    break;

                // The category picker is filled from a database query each time, rather than from
                // data loaded at startup.
                case "k_kategorie":
                    // tvorba lupy za pomocí mc
                    
                    System.Data.DataTable dtColumns = new System.Data.DataTable();
                    // These two columns describe the drop-down's layout. The row passed on is left
                    // empty.
                    dtColumns.Columns.Add("k_kategorie", typeof(int));
                    dtColumns.Columns.Add("k_kategorie-c_kategorie-znacka", typeof(string));
                    System.Data.DataRow drColumns = dtColumns.NewRow();

                    // zmena dat pro gridova okna (doplnujici udaje)
                    System.Data.DataSet dsHesla = modulDZ.VratVlastnostiZTabulky("c_kategorie", new string[] { "znacka", "nazev", "kod" },
                                                                                 "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");

                    // With no matching categories, only an information message appears and the
                    // cell stays unchanged.
                    if (dsHesla == null || dsHesla.Tables.Count == 0 || dsHesla.Tables["c_kategorie"].Rows.Count == 0)
                        MessageBox.Show(StringResource.GetString("strNoDataKategorie"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Each category kod maps to its trimmed "znacka - nazev" text. This map
                        // replaces the column's DataMap every time the button is used.
                        System.Collections.Hashtable htKVUtvary = new System.Collections.Hashtable();
                        foreach (System.Data.DataRow r in dsHesla.Tables["c_kategorie"].Rows)
                            htKVUtvary.Add(r["kod"], String.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim()));

                        this.cfgStrukt.Cols["k_kategorie"].DataMap = htKVUtvary;

                        // The drop-down opens non-modally on the clicked cell. It gets the grid,
                        // the cell position, the category table, 10 and the empty column row.
                        AspeClient.SdileneCtrls.ucKategorieMultiColumnDropDown cisKategorie = new AspeClient.SdileneCtrls.ucKategorieMultiColumnDropDown(this.CfgStrukt, e.Row, e.Col, dsHesla.Tables[0], 10, drColumns, true);
                        cisKategorie.ShowInTaskbar = false;
                        cisKategorie.Show();
                    }
                    break;
            }

            // Output is recalculated after every cell button, including a cancelled dialog.
            this.nastavVykon();
            base.ParentForm.Cursor = Cursors.Default;
        }

        private void groupBox3_SizeChanged(object sender, System.EventArgs e)
        {
            // Saves the height under the same key that the load handler reads, so the group box
            // keeps its size in the next session.
            AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "Agregace_GB3Height", this.groupBox3.Height);
        }

        #endregion

        /// <summary>
        /// Swaps the alternate-language name and description shown in the editor when another
        /// language is chosen.
        /// </summary>
        private void comboJazyky1_CheckedChanged(object sender, AspeClient.SdileneCtrls.ComboJazyky.CheckedEventArgs e)
        {
            // The changed flag is saved here and put back at the end. Switching language alone
            // then leaves the flag as it was, even if filling the text boxes raises change events.
            bool eZmenena = this.ZMENENO;

            string strTableName = "d_agregace_jazyk";

            // The texts being edited are first stored in the row of the language that was active
            // until now.
            foreach (DataRow dr in ds.Tables[strTableName].Rows)
            {
                if ((int)dr["k_jazyk"] == _kodJazyku)
                {
                    dr["nazev"] = this.textBoxNazevAlt.Text;
                    dr["popis"] = this.aspeDescriptionExpanderAltPopis.Text;
                    break;
                }
            }

            // The new language is also passed to the parent FormDZ, which keeps it in its
            // _VybranyJazyk.
            _kodJazyku = e.kodJazyku;
            if (this.ParentForm is FormDZ)
                (this.ParentForm as FormDZ)._VybranyJazyk = _kodJazyku;

            // A language with no row yet gets one built from an empty template: k_jazyk set to the
            // new language and kod set to -1.
            if (ds.Tables[strTableName].Select(String.Format("k_jazyk = {0}", _kodJazyku)).Length == 0)
            {
                DataSet tmpDs = SharedObjectsDZ.ModulDatoveZakladny.VratPrazdnouVetu(strTableName);
                tmpDs.Tables[0].Rows[0]["k_jazyk"] = _kodJazyku;
                tmpDs.Tables[0].Rows[0]["kod"] = -1;
                ds.Tables[strTableName].Rows.Add(tmpDs.Tables[0].Rows[0].ItemArray);

                // AcceptChanges works on the whole data set. The added row, like every other row
                // in ds, ends up Unchanged.
                ds.AcceptChanges();
            }

            // The new language's name and description are then loaded into the editor. A new row
            // gives the text of its empty template values.
            foreach (DataRow dr in ds.Tables[strTableName].Rows)
            {
                if ((int)dr["k_jazyk"] == _kodJazyku)
                {
                    this.textBoxNazevAlt.Value = dr["nazev"].ToString();
                    this.aspeDescriptionExpanderAltPopis.Text = dr["popis"].ToString();
                    break;
                }
            }

            this.ZMENENO = eZmenena;
        } 
    }
}

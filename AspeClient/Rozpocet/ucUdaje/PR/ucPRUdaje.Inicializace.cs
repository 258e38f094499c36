/*
 * Sets up the item-detail editor for one budget variant from a DataSet that has the tables
 * "varianta", "DZ" and "zatrideni", and saves its layout again when the control stops. Init first
 * detaches every control handler, then configures the current-variant object, the tabs, the
 * combos, the exchange rate and the language panel, and only then reattaches the handlers. Value
 * changes made while controls are being filled therefore never reach the handlers, and calling
 * Init again does not subscribe anything twice. InicializujSplitter reads panel sizes from the
 * "MODULROZPOCET" app settings, and InnerControlStop writes them back under the same keys.
 */
using AspeClient.modulCiselniky;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace;
using AspeClient.modulCiselniky.pgs;
using AspeClient.Tools;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using C1.Win.C1TrueDBGrid;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using System;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        #region Events
        public void Init(System.Data.DataSet ds)
        {
            // Kept in a field so code outside Init can still read the tables after Init returns.
            dsInit = ds;

            // The VAT tab is removed when TELDAREL is off. Under OBEZ it is also removed below, guarded
            // by Contains because it may already be gone.
            if (!TELDAREL) ((TabControl)tcPR).TabPages.Remove(tpTELDAREL);

            // The shared variant object is created only on the first call. Later calls reuse it
            // and overwrite its fields below with the first row of "varianta".
            if (AktualniV.Varianta == null) AktualniV.Varianta = new AktualniV(AktVarianta);
            // The unboxing casts need non-null values of exactly int and byte, so a DBNull k_kv or
            // typ_ceny throws here.
            AktualniV.Varianta.K_KV = (int)dsInit.Tables["varianta"].Rows[0]["k_kv"];
            AktualniV.Varianta.TypCeny = (byte)dsInit.Tables["varianta"].Rows[0]["typ_ceny"];
            // Guarded because the VAT tab may have been removed above. If no pages are left, the
            // selection is not changed.
            if (((TabControl)tcPR).TabPages.Count > 0) ((TabControl)tcPR).SelectedTab = ((TabControl)tcPR).TabPages[0];
            // Detaching comes before any control is filled, so combo and grid changes made during
            // setup do not fire the item handlers. It also prevents duplicate subscriptions when
            // RegistraceHandleru runs again at the end.
            UnRegistraceHandleru();
            // Runs only when either the TELDAREL or NDSZAK setting is on, and not in Harmonogram
            // mode. The variant key is appended straight into the SQL text.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL || SdileneObjekty.ModulASPESpravce.NDSZAK)
            {
                if (!StringResource.Harmonogram) //DMS a PR
                    AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("SELECT rz.teldarel_EUfondy FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rz.kod = rzv.k_zakazka WHERE rzv.kod = " + AktualniV.Varianta.KodVety);
            }

            // The price tab gets the whole variant table, not just the first row.
            ucPRTabCen.Init(ds.Tables["varianta"]);

            // The raw cell is passed as an object, so a DBNull value reaches the grid unchanged.
            ucPRDodRezim1.dataGrid.Init(ds.Tables["varianta"].Rows[0]["pocet_des_mnoz_pr"]);

            NaplnComboBoxSeznamDZ(ds.Tables["DZ"]);
            NaplnComboBoxSazeb(ds.Tables["varianta"]);

            // The classification tab is offered only when "zatrideni" has at least one row. An
            // empty table hides it.
            _nabizet_zatrideni_pro_PR = ds.Tables["zatrideni"].Rows.Count > 0;
            // ZmenaTabPages is raised only on a real change in visibility, so a repeated Init with
            // the same data leaves the tab layout flagged as unchanged.
            if (_nabizet_zatrideni_pro_PR != (bool)tabControl1.TabPage_visible["tabPageZatrideni"])
            {
                tabControl1.TabPage_visible["tabPageZatrideni"] = _nabizet_zatrideni_pro_PR;
                tabControl1.ZmenaTabPages = true;
            }

            // object.Equals never throws on DBNull. Any value other than boxed true, including
            // DBNull and false, gives false.
            _skupina_polozek_slovensko = object.Equals(ds.Tables["varianta"].Rows[0]["skupina_polozek"], true);

            // Defaults to a rate of 1.0. For example, a DBNull kurz keeps 1.0, while a kurz of
            // 25.3 replaces it. A kurz stored as any type other than decimal would throw on the
            // cast.
            kurzNaV = (decimal)1.0;
            if (ds.Tables["varianta"].Rows[0]["kurz"] != DBNull.Value) kurzNaV = (decimal)ds.Tables["varianta"].Rows[0]["kurz"];
            ucPRTabCen.KurzNaV = kurzNaV;

            // Limits the item-type lookup to types that occur in c_sr_pol for this k_sr with
            // typ_vypoctu = 2. With a DBNull k_sr the filter is not touched, so a filter from an
            // earlier Init stays in place.
            if (ds.Tables["varianta"].Rows[0]["k_sr"] != DBNull.Value)
                ucAutoLookSR.ExpressionFilter = string.Format("(c_sr_typy.kod IN (SELECT DISTINCT k_typ_sr   FROM   c_sr_pol   WHERE (k_sr = {0}) AND (typ_vypoctu = 2)))", (int)ds.Tables["varianta"].Rows[0]["k_sr"]);
            // Marks the breakdown tree for rebuilding and clears its change flag, so the new
            // variant starts with no pending edits.
            ucStromRozpadu1.reInit = true;
            ucStromRozpadu1.Zmena = false;

            //OBEZ nastavení uživ. rozhraní pro OBEZ varianty
            if (SdileneObjekty.BeziciModul == TYP_MODULU.OBEZ)
            {
                // In the OBEZ module, four pages are removed. Each removal is guarded by Contains
                // because an earlier Init, or the TELDAREL check above, may already have removed
                // the page.
                if (((TabControl)tcPR).TabPages.Contains(tpRealizace)) ((TabControl)tcPR).TabPages.Remove(tpRealizace);
                if (((TabControl)tcPR).TabPages.Contains(tpKalkulace)) ((TabControl)tcPR).TabPages.Remove(tpKalkulace);
                if (((TabControl)tcPR).TabPages.Contains(tpRC)) ((TabControl)tcPR).TabPages.Remove(tpRC);
                if (((TabControl)tcPR).TabPages.Contains(tpTELDAREL)) ((TabControl)tcPR).TabPages.Remove(tpTELDAREL);
            }

            // The measurement-statement control gets the variant state and the server's addendum
            // categorisation and ZBV groups for this variant key before the handlers are attached.
            vykazVymer1._StavVarianty = AktualniV.Varianta.IVar.TypStav;
            vykazVymer1._KategoriePolDod = SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(AktualniV.Varianta.KodVety);
            //Skupiny ZBV
            vykazVymer1._SkupinyZBV = SdileneObjekty.ModulASPESpravce.skupinyZBV(AktualniV.Varianta.KodVety);
            

            // Reset to null on every Init, so nothing from the previous variant is compared
            // against the new price type.
            obj_predchozi_TypCeny_PR = null;

            // Attached only now, after every control has its values. Each subscription here must
            // match a removal in UnRegistraceHandleru.
            RegistraceHandleru();

            ucStromRekapitulace1.IniciujProNovyVzorec();
            ucStromRozpisu21.IniciujProNovyVzorec();
            
            // Dogenerovaní canges v KVSR, pokud se ucKalkulace inicializuji teprve ve chvili, kdy uzivatel vyuzije change a zaktivuje ji
            if (((TabControl)tcPR).SelectedTab == tpKalkulace) 
                ucKalkulace_Registrace(true);

            toolTip.SetToolTip(ucAutoLookUpTextBox1.buttonVyber, StringResource.GetString("strBringingOfBudgetItem"));

            if (StringResource.Harmonogram) labelPolozka.Text = StringResource.GetString("strBudgetItem");

            // Reads k_jazyk and alt_jazyk from the order that is the parent of the current
            // variant. Only the first row of the returned table is used.
            DataSet dsZakazka = ((IPrvek)(((IPrvek)AktualniV.Varianta.IVar).Parent as IZakazka)).VratVlastnosti(new string[2] { "k_jazyk", "alt_jazyk" });
            object alt_jazyk = dsZakazka.Tables[0].Rows[0]["alt_jazyk"];
            
            // A DBNull alt_jazyk counts as false, which hides the language panels in the else
            // branch.
            if ((alt_jazyk != DBNull.Value) ? (bool)alt_jazyk : false)
            {
                panelJazykText.Visible = true;
                panelJazyk.Visible = true;
                dropDownPopisJazyk.Visible = true;
                // The language lookup runs only when k_jazyk is a boxed int. Otherwise the label
                // falls back to "CZ" and the header text is left unchanged.
                if (dsZakazka.Tables[0].Rows[0]["k_jazyk"] is int)
                {
                    DataSet dsJazyk = SdileneObjekty.AspeServer.VratDetailyJazyku((int)dsZakazka.Tables[0].Rows[0]["k_jazyk"]);
                    if (dsJazyk.Tables[0].Rows[0]["kod"] is int)
                    {
                        // In every case, the last two characters of the header are replaced by the
                        // language code. For example, "Popis CZ" becomes "Popis EN" for English.
                        // This assumes the header is at least two characters long. Any unlisted
                        // language code is shown as CZ.
                        switch ((int)dsJazyk.Tables[0].Rows[0]["kod"])
                        {
                            case (int)AspeJazyk.Cestina:
                                labelJazyk.Text = "CZ";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "CZ";
                                break;
                            case (int)AspeJazyk.Slovencina:
                                labelJazyk.Text = "SK";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "SK";
                                break;
                            case (int)AspeJazyk.Anglictina:
                                labelJazyk.Text = "EN";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "EN";
                                break;
                            case (int)AspeJazyk.Nemcina:
                                labelJazyk.Text = "GE";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "GE";
                                break;
                            case (int)AspeJazyk.Francouzstina:
                                labelJazyk.Text = "FR";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "FR";
                                break;
                            default:
                                labelJazyk.Text = "CZ";
                                dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "CZ";
                                break;
                        }
                    }
                    else
                        labelJazyk.Text = "CZ";
                }
                else
                    labelJazyk.Text = "CZ";

            }
            else
            {
                // All three language controls are hidden together, so no language label or column
                // appears for orders without an alternative language.
                panelJazykText.Visible = false;
                panelJazyk.Visible = false;
                dropDownPopisJazyk.Visible = false;
            }
        }

        /// <summary>
        /// Nastavení velikosti spodní části panelu mezi horní a dolní částí editace v závislosti na uživatelském nastavení.
        /// </summary>
        void InicializujSplitter()
        {
            // The two modes keep their heights under separate keys. InnerControlStop writes to the
            // same keys.
            object obj;
            if (!StringResource.Harmonogram)
            {
                obj = SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", "panelUdajuHorni.Height");
                // The stored value must be a boxed int. The designer height stays when nothing has
                // been saved.
                if (obj != null)
                    this.panelUdajuHorni.Height = (int)obj;
                // Only this branch caps the height. For example, if the host control is 600 high,
                // a stored 580 is cut to 550, so the lower part stays visible.
                if (this.panelUdajuHorni.Height > GlobalObj.hlavniAspeControl.Height - 50)
                    this.panelUdajuHorni.Height = GlobalObj.hlavniAspeControl.Height - 50;
            }
            else
            {
                obj = SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", "panelUdajuHorni.Height_HGM");
                // In Harmonogram mode, a stored height is used without any cap. With nothing
                // stored, the designer height grows by 40.
                if (obj != null)
                    this.panelUdajuHorni.Height = (int)obj;
                else
                    this.panelUdajuHorni.Height += 40;
            }
            
            // The addendum panel width is restored in both modes, from the key that
            // InnerControlStop saves.
            obj = SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", "sirkaDodatku");
            if (obj != null)
                vykazVymer1.sirkaLevehoPanelu = (int)obj;
        }

        /// <summary>
        /// Registrace eventů na jednotlivých controlech.
        /// </summary>
        void RegistraceHandleru()
        {
            // btnVymennkt
            ucPRTabCen.ucAutoLookUpTextBox1.ButtonClick += new EventHandler(buttonVVProduktivita_Click);
            // Množství fyzické
            ucPRTabCen.c1BoxMnozstvi.Validated += new EventHandler(c1tBoxMnozstvi_Validated);
            // Every += in this method has a matching -= in UnRegistraceHandleru. Removal works
            // because delegates compare equal by target and method, even when a new instance is
            // created.
            ucPRTabCen.c1BoxMnozstvi.EnabledChanged += new EventHandler(c1BoxMnozstvi_EnabledChanged);
            // Produkitvita
            ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.txtBox.Validated += new EventHandler(c1BoxProduktivita_Validated);
            // Doba provádění
            ucPRTabCen.c1PocetDnu.txtBox.Validated += new EventHandler(c1PocetDnu_Validated);
            // JOC přeprac.
            ucPRTabCen.c1BoxJOC_mena.Validated += new System.EventHandler(c1BoxJOC_mena_Validated);
            ucPRTabCen.c1BoxJOC.Validated += new System.EventHandler(c1BoxJOC_Validated);
            ucPRTabCen.c1BoxJNC.Validated += new System.EventHandler(c1BoxJNC_Validated);
            ucPRTabCen.cmbDodatek.SelectionChangeCommitted += new EventHandler(cmbDodatek_SelectionChangeCommitted);

            ucPRTabCen.cmbTypCeny.SelectedValueChanged += new System.EventHandler(this.cmbTypCeny_SelectedValueChanged);
                      // Fixní JC
            ucPRTabCen.checkBoxFixni.CheckedChanged += new System.EventHandler(this.checkBoxFixni_CheckedChanged);
            // Převzít výkon
            ucPRTabCen.checkBoxPrebiratVykon.CheckedChanged += new System.EventHandler(this.checkBoxPrebiratVykon_CheckedChanged);
            // These three grid events use their own delegate types, so a handler with a different
            // signature cannot be attached here.
            ucPRDodRezim1.dataGrid.OnNCMAOCChange += new dgPRSubDod.NCMAOCChangeEventHandler(dataGrid_OnNCMAOCChange);
            ucPRDodRezim1.dataGrid.OnTypPKVRow0Changed += new dgPRSubDod.TypPKVRow0ChangedEventHandler(dataGrid_OnTypPKVRow0Changed);
            ucPRDodRezim1.dataGrid.OnCenyVTypuPCZmeneny += new dgPRSubDod.CenyVTypuPCZmenenyEventHandler(dataGrid_OnCenyVTypuPCZmeneny);

            // These handlers react to changes in the quantity, claim and area values inside the
            // measurement-statement control.
            vykazVymer1._MnozstviFakturovatelneChanged += new EventHandler(vykazVymer1__MnozstviFakturovatelneChanged);
            vykazVymer1._MnozstviPuvodniChanged += new EventHandler(vykazVymer1__MnozstviPuvodniChanged);
            vykazVymer1._MnozstviProveditelneChanged += new EventHandler(vykazVymer1__MnozstviProveditelneChanged);
            vykazVymer1._ZapocitatelnePuvPolChanged += new EventHandler(vykazVymer1__ZapocitatelnePuvPolChanged);
            vykazVymer1._ReklamacePuvPolChanged += new EventHandler(vykazVymer1__ReklamacePuvPolChanged);
            vykazVymer1._VymeraChanged += new EventHandler(vykazVymer1__VymeraChanged);
            vykazVymer1.ComboMnozstviChanged += new AspeClient.SdileneCtrls.MR.VykazVymer.dodatkyComboMnozstviChanged(DodatkyTypMnozstvi_SelectedIndexChanged);

            // The tab change, item-type lookup, item group and activity combos are watched only
            // while the handlers are attached, which happens between Init calls.
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            ucAutoLookSR.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(ucAutoLookSR_OnKodXChanged);
            cbSkupinaPolozek.SelectedValueChanged += new EventHandler(cbSkupinaPolozek_SelectedValueChanged);
            aspEdbComboAktivita.SelectedValueChanged += new EventHandler(aspEdbComboAktivita_SelectedValueChanged);

            // Eventy na kontrolu zmeny vybraneho polozky. i v ostatnich panelech...
            ucOdpady1.Aktualizace += new AspeClient.Rozpocet.ucUdaje.PR.odpady.ucodpady.AktualizaceMy(Aktualizuj);

            // Attribute-panel changes and the DZ list selection are handled the same way. The
            // Leave handler on the lookup text box triggers the mark-change logic below.
            ucPRAttr1.OnZmenaObsahu += new ucPRAttr.ZmenaObsahu(ucPRAttr1_OnZmenaObsahu);
            aspeDbComboSeznamDZ.SelectedValueChanged += new System.EventHandler(aspeDbComboSeznamDZ_SelectedValueChanged);
            ucAutoLookUpTextBox1.likeTextBox.Leave += new EventHandler(likeTextBox_Leave);
        }

        /// <summary>
        /// Reacts only to a real edit of the mark text, and it skips leaving the box during a
        /// drag-and-drop.
        /// </summary>
        private void likeTextBox_Leave(object sender, EventArgs e)
        {
            // In OBEZ the check always passes. Outside OBEZ, a null module control blocks it, as
            // does one that reports it is inside a drag-and-drop.
            if ((this.modulRozpocetControl != null && !modulRozpocetControl.ZDragDropu) || SdileneObjekty.BeziciModul == TYP_MODULU.OBEZ)
            {
                // The comparison is on trimmed text, so adding or removing only leading or
                // trailing spaces is not treated as a change.
                if (_posledniZnacka.Trim() !=  ucAutoLookUpTextBox1.likeTextBox.Text.Trim())
                {
                    // The trimmed text is stored first, so leaving the box again without editing
                    // does not trigger PretahovaniZDZ a second time.
                    _posledniZnacka =  ucAutoLookUpTextBox1.likeTextBox.Text.Trim();
                    ZmenaZnacky = true;
                    // V PR se zmena texbxoxu neustavala protoze refresh byl zavolan pred vyplnenim hodnot
                    if (KodVety > 0)
                    {
                        PretahovaniZDZ(true, true, true);
                    }
                    else
                    {
                        PretahovaniZDZ(true, true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the SPP code list as a dialog. The text box is filled only when the dialog returns
        /// OK, so cancelling keeps the previous code.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick1(object sender)
        {
            frmCisSPP f = new frmCisSPP();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Writes the numeric key of the row chosen in the dialog grid, as text.
                tbKodSPP.Text = f.pgsCisSPP1.KodVety.ToString();
            }
        }
        /// <summary>
        /// Odregistrace eventů na jednotlivých controlech.
        /// </summary>
        void UnRegistraceHandleru()
        {
            // btnVymennkt
            ucPRTabCen.ucAutoLookUpTextBox1.ButtonClick -= new EventHandler(buttonVVProduktivita_Click);
            // Produkitvita
            ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.txtBox.Validated -= new EventHandler(c1BoxProduktivita_Validated);
            // Množství fyzické
            ucPRTabCen.c1BoxMnozstvi.Validated -= new EventHandler(c1tBoxMnozstvi_Validated);
            ucPRTabCen.c1BoxMnozstvi.EnabledChanged -= new EventHandler(c1BoxMnozstvi_EnabledChanged);
            // Doba provádění
            ucPRTabCen.c1PocetDnu.txtBox.Validated -= new EventHandler(c1PocetDnu_Validated);
            // JOC přepracování
            ucPRTabCen.c1BoxJOC_mena.Validated -= new System.EventHandler(c1BoxJOC_mena_Validated);
            ucPRTabCen.c1BoxJOC.Validated -= new System.EventHandler(c1BoxJOC_Validated);
            ucPRTabCen.c1BoxJNC.Validated -= new System.EventHandler(c1BoxJNC_Validated);
            ucPRTabCen.cmbDodatek.SelectionChangeCommitted -= new EventHandler(cmbDodatek_SelectionChangeCommitted);

            ucPRTabCen.cmbTypCeny.SelectedValueChanged -= new System.EventHandler(this.cmbTypCeny_SelectedValueChanged);
            // Fixní JC
            ucPRTabCen.checkBoxFixni.CheckedChanged -= new System.EventHandler(this.checkBoxFixni_CheckedChanged);

            // Převzít výkon
            ucPRTabCen.checkBoxPrebiratVykon.CheckedChanged -= new System.EventHandler(this.checkBoxPrebiratVykon_CheckedChanged);

            // Each removal here must use the same handler method as its matching line in
            // RegistraceHandleru. Otherwise the old subscription stays and fires twice after the
            // next Init.
            ucPRDodRezim1.dataGrid.OnNCMAOCChange -= new dgPRSubDod.NCMAOCChangeEventHandler(dataGrid_OnNCMAOCChange);
            ucPRDodRezim1.dataGrid.OnTypPKVRow0Changed -= new dgPRSubDod.TypPKVRow0ChangedEventHandler(dataGrid_OnTypPKVRow0Changed);
            ucPRDodRezim1.dataGrid.OnCenyVTypuPCZmeneny -= new dgPRSubDod.CenyVTypuPCZmenenyEventHandler(dataGrid_OnCenyVTypuPCZmeneny);

            vykazVymer1._MnozstviFakturovatelneChanged -= new EventHandler(vykazVymer1__MnozstviFakturovatelneChanged);
            vykazVymer1._MnozstviProveditelneChanged -= new EventHandler(vykazVymer1__MnozstviProveditelneChanged);
            vykazVymer1._MnozstviPuvodniChanged -= new EventHandler(vykazVymer1__MnozstviPuvodniChanged);
            vykazVymer1._ZapocitatelnePuvPolChanged -= new EventHandler(vykazVymer1__ZapocitatelnePuvPolChanged);
            vykazVymer1._ReklamacePuvPolChanged -= new EventHandler(vykazVymer1__ReklamacePuvPolChanged);
            vykazVymer1._VymeraChanged -= new EventHandler(vykazVymer1__VymeraChanged);
            vykazVymer1.ComboMnozstviChanged -= new AspeClient.SdileneCtrls.MR.VykazVymer.dodatkyComboMnozstviChanged(DodatkyTypMnozstvi_SelectedIndexChanged);

            tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
            ucAutoLookSR.OnKodXChanged -= new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(ucAutoLookSR_OnKodXChanged);
            cbSkupinaPolozek.SelectedValueChanged -= new EventHandler(cbSkupinaPolozek_SelectedValueChanged);
            aspEdbComboAktivita.SelectedValueChanged -= new EventHandler(aspEdbComboAktivita_SelectedValueChanged);

            // Eventy na kontrolu zmeny vybraneho polozky. i v ostatnich panelech...
            ucOdpady1.Aktualizace -= new AspeClient.Rozpocet.ucUdaje.PR.odpady.ucodpady.AktualizaceMy(Aktualizuj);

            ucPRAttr1.OnZmenaObsahu -= new ucPRAttr.ZmenaObsahu(ucPRAttr1_OnZmenaObsahu);
            aspeDbComboSeznamDZ.SelectedValueChanged -= new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedValueChanged);
            ucAutoLookUpTextBox1.likeTextBox.Leave -= new EventHandler(likeTextBox_Leave);
        }
        /// <summary>
        /// Detaches the VAT panel handlers. This is separate from UnRegistraceHandleru and is not
        /// called by Init, so callers must invoke it on their own.
        /// </summary>
        public void UnregistraceHandleruTELDAREL()
        {
            ucPRNDS1.ucAutoLookSPP.OnThreeDotButtonClick -= new ucAutoLookUpTextBox.ThreeDotButtonClick(ucAutoLookUpTextBox1_OnThreeDotButtonClick1);
            ucPRNDS1.btnZmazSPP.Click -= new EventHandler(this.btnZmazSPP_Click);

            ucPRNDS1.tbCena.Validated -= new EventHandler(this.tbCena_Validated);
            ucPRNDS1.tbTrvani.Validated -= new EventHandler(this.tbTrvani_Validated);
            ucPRNDS1.dtpDokonceni.ValueChanged -= new EventHandler(this.dtpDokonceni_ValueChanged);
            ucPRNDS1.dtpZahajeni.ValueChanged -= new EventHandler(this.dtpZahajeni_ValueChanged);
            ucPRNDS1.tbCinnost.TextChanged -= new EventHandler(this.tbCinnost_TextChanged);

            // The classification combo is detached on its index change, not on a value change.
            ucPRNDS1.comboBoxKlasifikace.SelectedIndexChanged -= new EventHandler(this.comboBoxKlasifikace_SelectedIndexChanged);
        }

        /// <summary>
        /// Only stores the addendum code. Reading kodDodatkuProEditaci, and deciding what the value
        /// means, is left to other code.
        /// </summary>
        public void povolJenJedenDodatek(int kodDod)
        {
            kodDodatkuProEditaci = kodDod;
        }

        /// <summary>
        /// Saves the layout state that InicializujSplitter and the grids read back the next time
        /// they are set up.
        /// </summary>
        public override void InnerControlStop()
        {
            if (!StringResource.Harmonogram) //DMS a PR
            {
                // The height goes under the key for the current mode, matching the key
                // InicializujSplitter reads for that mode.
                SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", "panelUdajuHorni.Height", panelUdajuHorni.Height);
                // tpRealizace and tpRC are two of the pages Init may remove under OBEZ. They are
                // passed to AddTabPages here, and only outside Harmonogram mode.
                AddTabPages(tpRealizace, tpRC);
            }
            else
            {
                SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", "panelUdajuHorni.Height_HGM", panelUdajuHorni.Height);
            }
            
            // The width is saved in both modes under one key, as InicializujSplitter reads it.
            SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", "sirkaDodatku", vykazVymer1.sirkaLevehoPanelu);

            // uložit širky sloupcu
            ucStromRozpadu1.ZrusStrom();
            ucStromRekapitulace1.kV_ControlRek.UlozSirkySloupcu();
            ucStromRozpisu21.kV_ControlRozpisu.UlozSirkySloupcu();
            ucPRDodRezim1.dataGrid.UlozSirkySloupcu();
        }
        #endregion
    }
}

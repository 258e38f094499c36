/*
 * Binds the current budget item, held in the first table of VetaDS, to the controls of the item
 * data panel and sets which of them may be edited. On a full load it builds a new Aktualni.PolRozp
 * holder for the selected tree node and sets up the quantity sheet from the variant, stage and
 * module settings in dsInit. On a refresh it only points the existing holder and VetaDT at the new
 * dataset. Both paths then set up the addendum combo and quantity lock, bind the fields while
 * myMgr binding is suspended, narrow the date pickers, apply the locks for the variant state,
 * recalculate prices and resume binding. UI_On stays false from the start until binding has
 * resumed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Crownwood.Magic.Menus;

using AspeSdilene;
using Enums = AspeSdilene.Enums;
using TYP_UZLU = AspeSdilene.Enums.TYP_UZLU;
using AspeClient;
using AspeShared;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeClient.DatoveZakladny;

using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        /// <summary>
        /// JenRefresh false rebuilds the item holder, the decomposition tree and the quantity sheet
        /// setup; true keeps them and only rebinds the controls to the fresh dataset. The method
        /// returns true on every path that reaches the end.
        /// </summary>
        protected override bool DoDatabindings(bool JenRefresh)
        {
            // Marks that binding is in progress; it is cleared just before the method returns.
            _data_bindingovano = true;
            base.DoDatabindings(JenRefresh);
            this.UI_On = false;

            // The price tab reads the same dataset as this panel, so it is handed over before any
            // value is bound.
            ucPRTabCen.AktDS = this.VetaDS;

            if (!JenRefresh)
            {
                // The previous price type is kept only when the current item uses variant price
                // type C3 and the tab control has pages; otherwise it stays null.
                obj_predchozi_TypCeny_PR = null;
                if (Aktualni.PolRozp != null && Aktualni.PolRozp.TypCenyVar == Enums.TypCeny_Varianta.C3
                    && this.tabControl1.TabPages.Count > 0)
                {
                    obj_predchozi_TypCeny_PR = Aktualni.PolRozp.TypCenyPR;
                }

                // The item is looked up by the node's tree code together with its predecessor's
                // tree code.
                IPolozkaRozpoctu pol = AktVarianta.VratPolozkuRozpoctu(this.uzelVybrane.KodRStrom,
                    this.uzelVybrane.KodPredchudceRStrom);

                // With a tree code of -1 the check is skipped and _ProvedEnable keeps whatever
                // value it already had.
                if (this.uzelVybrane.KodRStrom != -1)
                {
                    if (pol.JeNadrazenaPolSeSouctemMnozstvi(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom, uzelVybrane.Kod)) vykazVymer1.VykazVymerDodatky._ProvedEnable = true;
                    else vykazVymer1.VykazVymerDodatky._ProvedEnable = false;
                }
                

                // The new holder replaces the static current item, and later steps read its price
                // type, so it must be created before them.
                Aktualni.PolRozp = new Aktualni(pol, this.VetaDS);

                // Gives the holder a back reference to this panel.
                Aktualni.PolRozp.ucPRUdaje = this;
                

                // The decomposition tree is initialised only after the new holder exists.
                this.ucStromRozpadu1.Init();
                
            }
            else
            {
                // On refresh the existing holder is kept, but it and VetaDT are pointed at the
                // current dataset so the bindings below read the new row.
                Aktualni.PolRozp.VetaDS = this.VetaDS;
                this.VetaDT = this.VetaDS.Tables[0];
            }

            // Both casts need decimal values in joc and jnc; a DBNull there would throw.
            decimal old_joc = (decimal)this.Row0["joc"];
            decimal old_jnc = (decimal)this.Row0["jnc"];

            bool dodatkovy;
            dodatkovy = false;
            // A new item created with an addendum is marked as an addendum item, gets the addendum
            // code, quantity type 0 and quantity 0, and its original quantity is set to the same
            // 0.
            if (isNew() && dataPRsDodatkem.s_dodatkem) //novaPolozka: s dodatkem
            {
                this.Row0["pol_dod"] = dataPRsDodatkem.s_dodatkem;
                this.Row0["k_dodatek"] = dataPRsDodatkem.KodDod;
                this.Row0["typ_mnozstvi"] = (byte)0;
                this.Row0["mnozstvi"] = 0.0m;
                this.Row0["mnozstvi_puv"] = this.Row0["mnozstvi"];
                dodatkovy = true;
            }

            // The addendum combo is shown only when the variant has addendum rows and the row's
            // pol_dod is true; the three inner branches then decide whether the quantity can be
            // typed in.
            if (this.dsInit.Tables["r_dodatky"].Rows.Count > 0 && Row0["pol_dod"].Equals(true))
            {
                ucPRTabCen.cmbDodatek.Enabled = true;
                ucPRTabCen.cmbDodatek.Show();
                ucPRTabCen.lblDodatek.Show();
                ucPRTabCen.NaplnComboDodatku(this.dsInit.Tables["r_dodatky"]);

                // For a following item and for an item created with an addendum the quantity is
                // locked both on the price tab and in the quantity sheet; otherwise it is
                // unlocked.
                if (dataPRsDodatkem.navazujici)
                {
                    ucPRTabCen.ZakazatZmenuMnozstvi = true;
                    vykazVymer1._ZakazatZmenuMnozstvi = true;
                    ucPRTabCen.c1BoxMnozstvi.Enabled = false;
                    // TabStop is true only when the box is enabled and not read-only, so it is
                    // recomputed after each change to either property.
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;
                    this.VetaDT.Rows[0]["typ_mnozstvi"] = (byte)0; //navazujici se pro "przdnou" polozku z PR chova jako novePolozky
                }
                else if (dataPRsDodatkem.s_dodatkem)
                {
                    ucPRTabCen.ZakazatZmenuMnozstvi = true;
                    vykazVymer1._ZakazatZmenuMnozstvi = true;
                    ucPRTabCen.c1BoxMnozstvi.Enabled = false;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;
                }
                else
                {
                    ucPRTabCen.ZakazatZmenuMnozstvi = false;
                    vykazVymer1._ZakazatZmenuMnozstvi = false;
                    ucPRTabCen.c1BoxMnozstvi.Enabled = true;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;
                }
                
                // Any item that shows the addendum combo counts as an addendum item for the state
                // locks further down.
                dodatkovy = true;
            }
            else
            {
                ucPRTabCen.cmbDodatek.Enabled = false;
                ucPRTabCen.cmbDodatek.Hide();
                ucPRTabCen.lblDodatek.Hide();
                // Clearing the data source empties the hidden combo so it holds no stale addendum
                // list.
                ucPRTabCen.cmbDodatek.DataSource = null;

                ucPRTabCen.ZakazatZmenuMnozstvi = false;
                ucPRTabCen.c1BoxMnozstvi.Enabled = true;
                ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;
                vykazVymer1._ZakazatZmenuMnozstvi = false;
                dodatkovy = false;
            }
            // Every binding below is made while myMgr is suspended; it is resumed near the end of
            // the method.
            myMgr.SuspendBinding();

            
            BindFixedCharAsTextBox(this.ucAutoLookUpTextBox1.likeTextBox, "Text", this.VetaDT, "znacka");
            // The sign, variant and name texts are read straight after binding, so these fields
            // hold the values of the loaded row.
            this._posledniZnacka = this.ucAutoLookUpTextBox1.likeTextBox.Text;
            BindFixedCharAsTextBox(textBoxVarianta, "Text", this.VetaDT, "varianta");
            _puvodniVarianta = this.textBoxVarianta.Text.Trim();
            BindControl(textBoxPorCislo, "Text", this.VetaDT, "por_cislo");
            BindControl(tbSkupinyMereni, "Text", this.VetaDT, "skupina_mereni");
            BindControl(cbProzatimniCena, "Checked", this.VetaDT, "prozatimni_cena");
            
            // When the row has a dz value the combo selects the entry whose znacka matches it;
            // without one it selects index 0 and disables button2 with a text from the resources.
            if (this.VetaDT.Rows[0]["dz"] != DBNull.Value)
            {
                aspeDbComboSeznamDZ.ZvolPodlePoleVTab("znacka", (string)VetaDT.Rows[0]["dz"]);
            }
            else
            {
                this.aspeDbComboSeznamDZ.SelectedIndex = 0;
                this.button2.Enabled = false;
                this.button2.Text = StringResource.GetString("strBezVazbyNaCS");
            }

            // If no entry matched, the combo just shows the stored dz value as text.
            if (aspeDbComboSeznamDZ.SelectedIndex < 0)
            {
                this.aspeDbComboSeznamDZ.Text = VetaDT.Rows[0]["dz"].ToString();
            }

            BindFixedCharAsTextBox(aspeRichtTextBox1.txtBox, "Text", this.VetaDT, "nazev");

            _puvodniNazev = this.aspeRichtTextBox1.txtBox.Text.Trim();
 
            BindFixedCharAsTextBox(this.textBoxNazev_Jazyk, "Text", this.VetaDT, "nazev_jazyk");
            BindControl(this.dropDownPopis.txtBox, "Text", this.VetaDT, "popis");
            BindControl(this.dropDownPopisJazyk.txtBox, "Text", this.VetaDT, "popis_jazyk");
            BindControl(this.ucPRTabCen.c1BoxJNC, "Value", this.VetaDT, "jnc");
            BindControl(this.ucPRTabCen.c1BoxJOC, "Value", this.VetaDT, "joc");
            BindControl(this.ucPRTabCen.c1BoxJOC_mena, "Value", this.VetaDT, "joc_mena");
            BindControl(this.ucPRTabCen.c1BoxMnozstvi, "Value", this.VetaDT, "mnozstvi");
            BindControl(this.ucPRTabCen.JHM1, "Value", this.VetaDT, "jhm1");
            BindControl(this.ucPRTabCen.JHM2, "Value", this.VetaDT, "jhm2");
            BindControl(this.ucPRTabCen.c1PocetDnu, "Value", this.VetaDT, "pocet_dnu");
            BindControl(this.ucPRTabCen.cmbTypCeny, "SelectedValue", this.VetaDT, "typ_ceny");
            BindControl(this.comboBoxTypCiselniku, "SelectedValue", this.VetaDT, "typ_ciselniku");
            BindControl(this.ucPRTabCen.comboBoxSazba, "SelectedValue", this.VetaDT, "typ_sazby");
            BindControl(this.cbSkupinaPolozek, "SelectedIndex", this.VetaDT, "typ_skupina");

            // The date pickers are bound only when both start and end dates hold DateTime values;
            // their calendars are first reset to the full range from 1900-01-01 upward with no
            // bolded days.
            if (this.VetaDT.Rows[0]["zahajeni"] is DateTime && this.VetaDT.Rows[0]["dokonceni"] is DateTime)
            {
                c1DateEditZahajeni.Calendar.MaxDate = DateTime.MaxValue;
                c1DateEditZahajeni.Calendar.MinDate = new DateTime(1900, 1, 1);
                c1DateEditZahajeni.Calendar.BoldedDates = null;
                c1DateEditZahajeni.Calendar.TodayDate = DateTime.Today;

                c1DateEditDokonceni.Calendar.MaxDate = DateTime.MaxValue;
                c1DateEditDokonceni.Calendar.MinDate = new DateTime(1900, 1, 1);
                c1DateEditDokonceni.Calendar.BoldedDates = null;
                c1DateEditDokonceni.Calendar.TodayDate = DateTime.Today;

                BindControl(c1DateEditZahajeni, "Value", this.VetaDT, "zahajeni");
                BindControl(c1DateEditDokonceni, "Value", this.VetaDT, "dokonceni");

                // The ranges are narrowed only with the schedule option on and the variant's
                // hgm_jako_obal_krivka false.
                if (StringResource.Harmonogram && dsInit.Tables["varianta"].Rows[0]["hgm_jako_obal_krivka"].Equals(false))
                {
                    DateTime zahajeni_polRozp = (DateTime)this.VetaDT.Rows[0]["zahajeni"];
                    DateTime dokonceni_polRozp = (DateTime)this.VetaDT.Rows[0]["dokonceni"];

                    // The stage dates overwrite the zahajeni and dokonceni fields only when they
                    // are DateTime; otherwise the fields keep their earlier values.
                    if (dsInit.Tables["r_etapy_var"].Rows[0]["zahajeni"] is DateTime)
                        zahajeni = (DateTime)dsInit.Tables["r_etapy_var"].Rows[0]["zahajeni"];
                    if (dsInit.Tables["r_etapy_var"].Rows[0]["dokonceni"] is DateTime)
                        dokonceni = (DateTime)dsInit.Tables["r_etapy_var"].Rows[0]["dokonceni"];
                    // Narrowing needs both stage dates and a start strictly before the end.
                    if (zahajeni is DateTime && dokonceni is DateTime && (DateTime)zahajeni < (DateTime)dokonceni)
                    {
                        // The end picker's maximum is the later of the stage end and item end, and
                        // the start picker's minimum is the earlier of the two starts, so the
                        // stored item dates always stay selectable; for a stage ending on day 30
                        // and an item ending on day 35 the maximum is day 35.
                        c1DateEditDokonceni.Calendar.MaxDate = (DateTime)dokonceni < dokonceni_polRozp ? dokonceni_polRozp : (DateTime)dokonceni;
                        c1DateEditZahajeni.Calendar.MinDate = (DateTime)zahajeni > zahajeni_polRozp ? zahajeni_polRozp : (DateTime)zahajeni;

                        // The start cannot go past the later of the two current dates and the end
                        // cannot go before the earlier one; taking the later and earlier values
                        // keeps each range valid even if the dates are reversed.
                        if (c1DateEditDokonceni.Value is DateTime) c1DateEditZahajeni.Calendar.MaxDate = (DateTime)c1DateEditDokonceni.Value > (DateTime)c1DateEditZahajeni.Value ? (DateTime)c1DateEditDokonceni.Value : (DateTime)c1DateEditZahajeni.Value;
                        if (c1DateEditZahajeni.Value is DateTime) c1DateEditDokonceni.Calendar.MinDate = (DateTime)c1DateEditZahajeni.Value < (DateTime)c1DateEditDokonceni.Value ? (DateTime)c1DateEditZahajeni.Value : (DateTime)c1DateEditDokonceni.Value;

                        // The day count includes both ends: a range from day 1 to day 10 gives 10
                        // bolded days, one entry for each day from MinDate on.
                        int rozsah_dnu_zahajeni = (c1DateEditZahajeni.Calendar.MaxDate - c1DateEditZahajeni.Calendar.MinDate).Days + 1;
                        DateTime[] BoldedDates_zahajeni = new DateTime[rozsah_dnu_zahajeni];
                        for (int i = 0; i < rozsah_dnu_zahajeni; i++)
                        {
                            BoldedDates_zahajeni[i] = c1DateEditZahajeni.Calendar.MinDate.AddDays(i);
                        }
                        c1DateEditZahajeni.Calendar.BoldedDates = BoldedDates_zahajeni;

                        int rozsah_dnu_dokonceni = (c1DateEditDokonceni.Calendar.MaxDate - c1DateEditDokonceni.Calendar.MinDate).Days + 1;
                        DateTime[] BoldedDates_dokonceni = new DateTime[rozsah_dnu_dokonceni];
                        for (int i = 0; i < rozsah_dnu_dokonceni; i++)
                        {
                            BoldedDates_dokonceni[i] = c1DateEditDokonceni.Calendar.MinDate.AddDays(i);
                        }
                        c1DateEditDokonceni.Calendar.BoldedDates = BoldedDates_dokonceni;
                    }

                    // The today circle is shown only when today lies strictly inside the range;
                    // when today is outside, TodayDate is moved to the nearer edge, so a range
                    // ending before today shows its MaxDate as today.
                    if (c1DateEditZahajeni.Calendar.MaxDate > DateTime.Today && c1DateEditZahajeni.Calendar.MinDate < DateTime.Today)
                    {
                        c1DateEditZahajeni.Calendar.TodayDate = DateTime.Today;
                        c1DateEditZahajeni.Calendar.ShowTodayCircle = true;
                    }
                    else
                        c1DateEditZahajeni.Calendar.ShowTodayCircle = false;

                    if (c1DateEditZahajeni.Calendar.MaxDate < DateTime.Today)
                        c1DateEditZahajeni.Calendar.TodayDate = c1DateEditZahajeni.Calendar.MaxDate;

                    if (c1DateEditZahajeni.Calendar.MinDate > DateTime.Today)
                        c1DateEditZahajeni.Calendar.TodayDate = c1DateEditZahajeni.Calendar.MinDate;


                    // The same rules apply to the end picker.
                    if (c1DateEditDokonceni.Calendar.MaxDate > DateTime.Today && c1DateEditDokonceni.Calendar.MinDate < DateTime.Today)
                    {
                        c1DateEditDokonceni.Calendar.TodayDate = DateTime.Today;
                        c1DateEditDokonceni.Calendar.ShowTodayCircle = true;
                    }
                    else
                        c1DateEditDokonceni.Calendar.ShowTodayCircle = false;

                    if (c1DateEditDokonceni.Calendar.MaxDate < DateTime.Today)
                        c1DateEditDokonceni.Calendar.TodayDate = c1DateEditDokonceni.Calendar.MaxDate;

                    if (c1DateEditDokonceni.Calendar.MinDate > DateTime.Today)
                        c1DateEditDokonceni.Calendar.TodayDate = c1DateEditDokonceni.Calendar.MinDate;
                }

            }

            // A new item has no building part to choose, so the combo is disabled, unbound and
            // emptied.
            if (isNew())
            {
                aspEdbComboSD.Enabled = false;
                aspEdbComboSD.DataBindings.Clear();
                aspEdbComboSD.CleanCombo();
            }
            else
            {
                // Under an SO parent the part code is the parent's own tree code and can be
                // changed; under a PS parent it is the parent's predecessor code and is locked.
                // For other parent types both the column and the combo's enabled state stay as
                // they were.
                NaplnComboStavebnichDiluVObjektu(this.dsInit.Tables["SD"]);
                if (this.uzelPredchVybrane.TypUzlu == TYP_UZLU.SO)
                {
                    this.VetaDT.Rows[0]["kod-SD"] = this.uzelPredchVybrane.KodRStrom;
                    aspEdbComboSD.Enabled = true;
                }
                else if (this.uzelPredchVybrane.TypUzlu == TYP_UZLU.PS)
                {
                    this.VetaDT.Rows[0]["kod-SD"] = this.uzelPredchVybrane.KodPredchudceRStrom;
                    aspEdbComboSD.Enabled = false;
                }

                BindControl(aspEdbComboSD, "SelectedValue", this.VetaDT, "kod-SD");
            }

            // The addendum code is bound only while the combo is enabled, which the addendum block
            // above decided.
            if (ucPRTabCen.cmbDodatek.Enabled)
            {
                BindControl(this.ucPRTabCen.cmbDodatek, "SelectedValue", this.VetaDT, "k_dodatek");
            }
            else
            {
                ucPRTabCen.cmbDodatek.DataBindings.Clear();
            }

            // The fixed price flag is copied once instead of bound; the cast needs a non-null
            // value, and the change handler called further down applies it.
            this.ucPRTabCen.checkBoxFixni.Checked = (bool)this.VetaDT.Rows[0]["fix_cena"];
            BindControl(this.ucPRTabCen.checkBoxPrebiratVykon, "Checked", this.VetaDT, "prebirat_vykon");

            BindControl(ucAutoLookSR.likeTextBox, "KodX", this.VetaDT, "k_typ_sr");
            BindControl(ucPRTabCen.ucAutoLookMJ.likeTextBox, "KodX", this.VetaDT, "k_mj");
            BindControl(ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox, "Value", this.VetaDT, "produktivita");
            BindControl(this.aspeDescriptionDDP1.txtBox, "Text", this.VetaDT, "specifikace");

            // The rest of the quantity sheet setup runs only on a full load.
            if (!JenRefresh)
            {
                vykazVymer1.VykazVymerDodatky._KodObjektu = (int)this.dsInit.Tables["r_etapy_var"].Rows[0]["kod"];
	            // Without a current budget module the sheet gets one from the module manager,
	            // which is then released straight away.
	            if(modulRozpocetControl.AktualniModulRozpocet == null){
            		vykazVymer1.VykazVymerDodatky._IModulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
                }else{
            		vykazVymer1.VykazVymerDodatky._IModulRozpocet = modulRozpocetControl.AktualniModulRozpocet;
                }
			    vykazVymer1.VykazVymerDodatky._IVar = AktualniV.Varianta.IVar;
                if (Row0["vymera"] != DBNull.Value)
                    vykazVymer1._Vymera = (string)this.Row0["vymera"];
                else vykazVymer1._Vymera = "";
                // The column is unboxed as byte first because a boxed byte cannot be unboxed
                // straight to int.
                vykazVymer1._PocetDesetinnychMist = (int)(byte)this.dsInit.Tables["varianta"].Rows[0]["pocet_des_mnoz_pr"];
                // A missing flag counts as creditable and as not a complaint.
                vykazVymer1.VykazVymerDodatky._Zapocitatelna_Polozka = VetaDT.Rows[0]["zapocitatelne"] is Boolean ? (bool)VetaDT.Rows[0]["zapocitatelne"] : true;
                vykazVymer1.VykazVymerDodatky._Reklamace_Polozka = VetaDT.Rows[0]["SZ_reklamace"] is Boolean ? (bool)VetaDT.Rows[0]["SZ_reklamace"] : false;
                vykazVymer1.VykazVymerDodatky._RozlisovatZapocitatelne = (bool)this.dsInit.Tables["varianta"].Rows[0]["cerp_zapocitatelne"];
                        vykazVymer1.VykazVymerDodatky._Reklamace = (bool)this.dsInit.Tables["varianta"].Rows[0]["SZ_pouzivat_skupiny_dod"];
                vykazVymer1.VykazVymerDodatky._KodPolozky = uzelVybrane.Kod;
                vykazVymer1.VykazVymerDodatky._KodPolozkyRStrom = uzelVybrane.KodRStrom;
                vykazVymer1.VykazVymerDodatky._KodPolozkyPredchRStrom = uzelVybrane.KodPredchudceRStrom;

                // For a node code of -1 the sheet sets up its new item state and then raises its
                // item change.
                if (uzelVybrane.Kod == -1)
                {
                    vykazVymer1.VykazVymerDodatky.NastavZBVNovePolozky();
                    vykazVymer1.Spust_vvDodatky__PolozkaChanged();
                }
                // The overdraw permissions are copied only for a variant in the realization state.
                if (AktualniV.Varianta.TypStav == Enums.Zakazky_VAR_typ_stav.STAV_REALIZACE)
                {
                    vykazVymer1.VykazVymerDodatky._PovolitPrecerpaniFakt = (bool)this.dsInit.Tables["varianta"].Rows[0]["povolit_precerpani_fakt"];
                    vykazVymer1.VykazVymerDodatky._PovolitPrecerpaniProv = (bool)this.dsInit.Tables["varianta"].Rows[0]["povolit_precerpani_prov"];

                    vykazVymer1.VykazVymerDodatky._PovolitPrecerpaniProv = (bool)this.dsInit.Tables["varianta"].Rows[0]["povolit_precerpani_prov"];

                }
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.NDSZAK)
                {
                    if (!StringResource.Harmonogram)
                    {
                        AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(
                            "SELECT rz.teldarel_EUfondy FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rz.kod = rzv.k_zakazka WHERE rzv.kod = " + AktualniV.Varianta.KodVety);
                    }
                }
                // Tab image 1 marks a quantity sheet with text; -1 shows no image.
                if (!AspeClient.SdileneCtrls.MR.Znacky.VymeraPrazdna(this.Row0["vymera"]))
                    tabPageVV.ImageIndex = 1;
                else
                    tabPageVV.ImageIndex = -1;

                // The original quantity comes from mnozstvi_puv, then from mnozstvi, and is 0 when
                // both are DBNull.
                if (this.Row0["mnozstvi_puv"] != DBNull.Value)
                    vykazVymer1._InitMnozstviPuvodni(Convert.ToDouble(this.Row0["mnozstvi_puv"]));
                else if (this.Row0["mnozstvi"] != DBNull.Value)
                    vykazVymer1._InitMnozstviPuvodni(Convert.ToDouble(this.Row0["mnozstvi"]));
                else
                    try
                    {
                        vykazVymer1._InitMnozstviPuvodni(Convert.ToDouble(0.0));
                    }
                    catch
                    {
                    }

                // A new item created with an addendum gets a read-only quantity box at this point.
                if (isNew() && dataPRsDodatkem.s_dodatkem)
                {
                    ucPRTabCen.c1BoxMnozstvi.ReadOnly = true;
                    ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;
                }

                // In this module, when the variant's vyssi_agregace property parses as true, the
                // quantity types with values 2, 3 and 4 are deleted from the list before it fills
                // the combo; a value that does not parse leaves the flag false.
                if (AspeClient.Tools.SdileneObjekty.BeziciModul == TYP_MODULU.REALIZACE_NAKLADY_POSTUP_VYSTAVBY)
                {
                    bool bVyssiAgregace;
                    object valVyssiAgregace = AktVarianta.VratVlastnost("vyssi_agregace");
                    if (valVyssiAgregace != DBNull.Value)
                        Boolean.TryParse(valVyssiAgregace.ToString(), out bVyssiAgregace);
                    else
                        bVyssiAgregace = false;

                    if (bVyssiAgregace)
                    {

                        if (this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 2").Length != 0)
                        {
                            this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 2")[0].Delete();
                        }

                        if (this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 3").Length != 0)
                        {
                            this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 3")[0].Delete();
                        }

                        if (this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 4").Length != 0)
                        {
                            this.dsInit.Tables["typ_mnozstvi"].Select("hodnota = 4")[0].Delete();
                        }
                    }
                }

                // For building types 1 and 2 the item group combo is enabled only for addendum
                // items; for other types it is always enabled.
                IZakazka z = this.m_AktVarianta.Parent as IZakazka;
                typ_stavby = Convert.ToInt32(z.VratVlastnost("typ_stav"));

                if (2 == typ_stavby || 1 == typ_stavby)
                {
                    if (this.VetaDT.Rows[0]["k_dodatek"] != null && (this.VetaDT.Rows[0]["pol_dod"] != DBNull.Value ? (bool)this.VetaDT.Rows[0]["pol_dod"] : false))
                    {
                        cbSkupinaPolozek.Enabled = true;
                    }
                    else
                    {
                        cbSkupinaPolozek.Enabled = false;
                    }
                }
                else
                {
                    cbSkupinaPolozek.Enabled = true;
                }

                // The combo is filled after any deletions above, so deleted types are not offered.
                NaplnComboTypMnozstvi(this.dsInit.Tables["typ_mnozstvi"]);
            }

            // The quantity type is bound on both paths, after the list has been set up on a full
            // load.
            BindControl(vykazVymer1.DodatkyTypMnozstvi, "SelectedValue", this.VetaDT, "typ_mnozstvi");

            // Whether the quantity can be typed in follows the quantity sheet's own write
            // permission.
            ucPRTabCen.c1BoxMnozstvi.ReadOnly = !this.vykazVymer1._MoznyZapisDoMnozstvyNaPR;
            ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && ucPRTabCen.c1BoxMnozstvi.ReadOnly == false;

            // The productivity lookup is marked full when its quantity expression is not empty.
            ucPRTabCen.ucAutoLookUpTextBox1.IsFull = !AspeClient.SdileneCtrls.MR.Znacky.VymeraPrazdna(this.Row0["vymera_produktivita"]);

            // Supplier mode bindings depend on the stage's k_typ_pkv and k_dodavatel.
            this.NastavBindingNaDodRezim(this.dsInit.Tables["r_etapy_var"].Rows[0]["k_typ_pkv"],
                this.dsInit.Tables["r_etapy_var"].Rows[0]["k_dodavatel"]);
            
            this.NastavBindingProAttributy();
            this.NastavUIPodleTypCeny();

            // Calling the handler with nulls applies the fixed price flag copied above to the
            // price controls.
            this.checkBoxFixni_CheckedChanged(null, null);

            ucStromRozpadu1.PrebiratNormuProVK = DBHelper.VratBool(Row0, "prebirat_vykon", false);

            // In the realization state an addendum item whose row has the jecerpZP-1 column is
            // locked when its addendum is closed or that column is 1; other items take the lock
            // call with true.
            if (AktualniV.Varianta.TypStav == Enums.Zakazky_VAR_typ_stav.STAV_REALIZACE)
            {
                if (_udajeVOceneniNabidky) 
                    this.ZakazPovoleniZmenyUdajuVOceneniNabidky(false);

                if (dodatkovy && Row0.Table.Columns.Contains("jecerpZP-1"))
                    this.ZakazPovoleniZmenyUdajuVRealizaci((Row0["k_dodatek"] != DBNull.Value 
                        && UzavrenDodatek(Row0["k_dodatek"])) 
                        || Convert.ToInt32(Row0["jecerpZP-1"]) == 1);
                else
                    this.ZakazPovoleniZmenyUdajuVRealizaci(true);
            }
            else if (AktualniV.Varianta.TypStav == Enums.Zakazky_VAR_typ_stav.STAV_KALKULACE_PRVERIFIKACE)
            {
                // In the calculation state any realization lock is lifted first, then the offer
                // pricing lock is called with true.
                if (_udajeVRealizaci) 
                    this.ZakazPovoleniZmenyUdajuVRealizaci(false);

                this.ZakazPovoleniZmenyUdajuVOceneniNabidky(true);
            }
            else if (_udajeVOceneniNabidky)
            {
                this.ZakazPovoleniZmenyUdajuVOceneniNabidky(false);
            }
            else
            {
                this.ZakazPovoleniZmenyUdajuVRealizaci(false); 
            }

            // The order number is read-only for manual numbering or the calculation state; the
            // checks below can only make it read-only, never writable again.
            object typ_udrpc = dsInit.Tables["varianta"].Rows[0]["typ_udrpc"];
            this.textBoxPorCislo.ReadOnly =
                (typ_udrpc != DBNull.Value && typ_udrpc is byte && (byte)typ_udrpc == (byte)Enums.PR_typ_udrpc.Manual || AktualniV.Varianta.TypStav == Enums.Zakazky_VAR_typ_stav.STAV_KALKULACE_PRVERIFIKACE);

            // Under a PS parent with order numbers inherited, the number cannot be edited.
            if (uzelPredchVybrane.TypUzlu == TYP_UZLU.PS && (bool)dsInit.Tables["varianta"].Rows[0]["dedit_por_cis"])
                textBoxPorCislo.ReadOnly = true;

            // An existing item without an addendum in the realization state also keeps its number.
            if (uzelVybrane.Kod != -1 && AktualniV.Varianta.TypStav == Enums.Zakazky_VAR_typ_stav.STAV_REALIZACE
                && Row0["k_dodatek"] == DBNull.Value)
                textBoxPorCislo.ReadOnly = true;                


            this.ZobrazUdajeRozpisu();
            this.ZobrazUdajeRozpadu();

            ZobrazTabPageSOdpady();

            ZobrazNeboZrusRealizaci(true, false);

            // Prices are recalculated only after all price fields and locks are set.
            ucPRTabCen.Prepocet();

            // The quantity change event of the addendum grid is handled only for addendum price
            // type C2.
            if (Aktualni.PolRozp.TypCenyPR == Enums.TypCeny_PR.C2_Dodatky)
            {
                ucPRDodRezim1.dataGrid.OnMnozstviChanged += new dgPRSubDod.MnozstviChangedEventHandler(dataGrid_OnMnozstviChanged);
            }

            this.spoctiMnozstvi();

            // The cast needs a non-null byte in typ_skupina.
            proNacteniSlovensko = (byte)Row0["typ_skupina"];

            // The classification control is built only when its tab is the one currently shown.
            if (this.tabControl1.SelectedTab == this.tabPageZatrideni)
                VytvorUCZatrideni();

            SestavTabPages();  

            if (isNew())
                this.ucAutoLookUpTextBox1.likeTextBox.Focus();                

            // When the quantity sheet reports changes and the quantity type is POMOCI_DODATKU, the
            // changes are accepted so they no longer show as pending.
            if (vykazVymer1.VykazVymerDodatky._DataZmenena() && Row0["typ_mnozstvi"].Equals((byte)KM_KOEF_TYP_MNOZ.POMOCI_DODATKU))
                vykazVymer1.VykazVymerDodatky._AcceptChanges();            

            vykazVymer1.VykazVymerEdit.TextZmenen = false;

            // The change flags start false for the item just bound.
            this.ZmenaZnacky = false;
            this.ZmenaNazvu = false;
            this.ZmenaVarianty = false;

            // Note tab image: 1 when the note is not empty and its tab is selected, 0 when not
            // empty on another tab, -1 when there is no note.
            string poznamkaText = this.VetaDS.Tables[0].Rows[0]["poznamka"].ToString();
            if (poznamkaText != System.DBNull.Value.ToString() && poznamkaText != "")
            {
                if (this.tabControl1.SelectedTab == this.tabPagePoznamka)
                    this.tabPagePoznamka.ImageIndex = 1;
                else
                    this.tabPagePoznamka.ImageIndex = 0;
            }
            else
            {
                this.tabPagePoznamka.ImageIndex = -1;
            }

            // The note editor is filled only when it exists.
            if (this.text != null)
                this.text.Text = poznamkaText;

            string poznamkaKalkText = this.VetaDS.Tables[0].Rows[0]["poznamka_kalkulant"].ToString();
            if (poznamkaKalkText != System.DBNull.Value.ToString() && poznamkaKalkText != "")
            {
                if (this.tabControl1.SelectedTab == this.tabPagePoznamkaKalk)
                    this.tabPagePoznamkaKalk.ImageIndex = 1;
                else
                    this.tabPagePoznamkaKalk.ImageIndex = 0;
            }
            else
            {
                this.tabPagePoznamkaKalk.ImageIndex = -1;
            }

            if (this.text_kalk != null)
                this.text_kalk.Text = poznamkaKalkText;

            // In the addendum module the quantity sheet allows only the addendum being edited, and
            // a new item is assigned that addendum; elsewhere all addenda are allowed.
            if (AspeClient.Tools.SdileneObjekty.BeziciModul == TYP_MODULU.REALIZACE_NAKL_DODATKY)
            {
                vykazVymer1.VykazVymerDodatky.nastavEnProKonkretniDodatek(kodDodatkuProEditaci);
                if (isNew()) VetaDT.Rows[0]["k_dodatek"] = kodDodatkuProEditaci;
            } else
                vykazVymer1.VykazVymerDodatky.nastavEnProVsechnyDodatky();   

            zaridSpecifikaci();
            zaridAltCheck();

            // Resuming lets the suspended bindings push the row values into the controls.
            myMgr.ResumeBinding();

            // From here the UI counts as active again.
            this.UI_On = true;

            ucPRTabCen.checkni();

            // A new item puts focus into the sign text box.
            if (isNew())
            {
                this.ucAutoLookUpTextBox1.likeTextBox.txtBox.Focus();
            }

            ZobrazitAktivitySELDARO();

            zapniVisibilitu();

            // Binding is finished and the flag set at the start is cleared.
            _data_bindingovano = false;
            return true;
        }
    }
}

/*
 * Drives the start of an import wizard that loads a budget either into an existing target variant
 * or into a new one. ShowDialog sets the target-node fields, fills the variant combo and sets the
 * radio buttons, and only after that wires the handlers. From then on, each combo change goes
 * through ZmenaVarianty, which reopens the target variant and reads its properties. Those
 * properties and the loaded import dataset (ucZamUtvaru1.A8ds) decide which import modes stay
 * enabled. The wizard page handler enables buttons per page and skips pages 4 and 5 on flags. The
 * Kontrola* methods return false to stop the import when a check fails.
 */
using AspeSdilene.Enums;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulAspe.ImportRozpoctu.iA8;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Stores the target node and flags in fields and prepares the form, then shows it modally.
        /// It returns early, without showing the form, if setup has already set DialogResult to
        /// Retry or Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(TYP_UZLU odkud, int KodUzlu, bool zeStavby, bool bezKalkulace)
        {
            this.odkud = odkud;
            // Only a unit target gives the unit code directly; for a building or object target it
            // is taken from the opened variant further down.
            if (odkud == TYP_UZLU.UTVAR) kodUtvaru = KodUzlu;
            this.KodUzlu = KodUzlu;
            this.zeStavby = zeStavby;
            this.bezKalk = bezKalkulace;
            // Next and Finish start disabled; Next is enabled later by the combo handler or by the
            // page handler.
            wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
            wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;

            DataTable dtZakazky = null;
            // The filter uses the pouzeStavbyBezKalkulace member, not the bezKalkulace parameter
            // stored above.
            if (pouzeStavbyBezKalkulace)
                dtZakazky = GlobalObj.modulAspeI.VratStavbyProVariantuNekalkulovane(KodUzlu, odkud);
            else
                dtZakazky = GlobalObj.modulAspeI.VratStavbyProVariantu(KodUzlu, odkud);
            cmbVyberZak.FillCombo(dtZakazky);
            if (dtZakazky.Rows.Count > 0)
            {
                cmbVyberZak.Enabled = true;
                // For a building or object target, the passed-in node is itself a variant, so "add
                // to existing" is preselected and every budget mode is offered.
                if (odkud == TYP_UZLU.STAVBA || odkud == TYP_UZLU.OBJEKT)
                {
                    rbZakZalozit.Enabled = true;
                    rbZakPridat.Checked = true;
                    radioButtonZaklRozp.Enabled = true;
                    radioButtonZRVcetneDod.Enabled = true;
                    radioButtonJenDodatky.Enabled = true;
                    // Selects the combo row whose "hodnota" column equals KodUzlu, so the target
                    // variant is shown as chosen.
                    cmbVyberZak.ZvolPodlePoleVTab("hodnota", KodUzlu);
                    var = GlobalObj.modulAspeI.OtevriVariantu(KodUzlu);
                    // Assumes the opened variant's grandparent implements IUtvar; its KodVety
                    // becomes the unit code used when a new variant is created instead.
                    kodUtvaru = ((AspeServer.Interface.IUtvar)var.Parent.Parent).KodVety;
                    // Runs the variant evaluation once by hand, because the combo handler is not
                    // attached yet.
                    ZmenaVarianty();
                    // Attached only after the preselection above, so that selection does not reach
                    // the handler and trigger ZmenaVarianty a second time.
                    cmbVyberZak.SelectedIndexChanged += new EventHandler(cmbVyberZak_SelectedIndexChanged);
                }
                else
                {
                    rbZakZalozit.Checked = true;
                    rbZakZalozit.Enabled = true;
                    radioButtonZaklRozp.Enabled = true;
                    radioButtonZRVcetneDod.Enabled = true;
                    // Amendments-only is about to be disabled, so a checked amendments-only button
                    // is moved to the base budget first; otherwise a disabled button would stay
                    // selected.
                    if (radioButtonJenDodatky.Checked) radioButtonZaklRozp.Checked = true;
                    radioButtonJenDodatky.Enabled = false;
                    cmbVyberZak.SelectedIndexChanged += new EventHandler(cmbVyberZak_SelectedIndexChanged);
                }
            }
            else
            {
                // No candidate variants exist, so only creating a new one is possible and the
                // "add" option is switched off.
                cmbVyberZak.Enabled = false;
                rbZakPridat.Enabled = false;
                radioButtonZaklRozp.Enabled = true;
                radioButtonZRVcetneDod.Enabled = true;
                if (radioButtonJenDodatky.Checked) radioButtonZaklRozp.Checked = true;
                radioButtonJenDodatky.Enabled = false;
            }

            // Hooked after all the programmatic Checked changes above, so those changes do not
            // fire this handler.
            rbZakZalozit.CheckedChanged += new System.EventHandler(this.rbZakZalozit_CheckedChanged);
            // Remembers the initial combo index, which is -1 when nothing is selected.
            vybranaVar = cmbVyberZak.SelectedIndex;

            ucAutoLookSR_Dodavatel_OnThreeDotButtonClick(null);
            if (boolUNI)
            {
                asPanelBezZatrideni.Visible = false;
                rbPouzeSkupinyPolozek.Enabled = false;
            }
            // Hides the classification panels for the uncalculated-buildings mode unless boolXDC
            // is set.
            if (this.pouzeStavbyBezKalkulace && !boolXDC)
            {
                //nastavovanim hodnot v panelu neiniciuje event schovani panelu
                //zde se se panel schova včetně obou zaškrtnutých radioButton
                rbBezZatrideni.Checked = true;
                rbBezkateg.Checked = true;
                panel2.Visible = false;
                asPanelBezZatrideni.Visible = false;
            }
            // Without the ZAK_new role for the configured "rezim", creating a variant is blocked.
            // The form falls back to "add" when that is enabled, and disables Next when neither
            // option is available.
            if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
            {
                rbZakZalozit.Checked = false;
                rbZakZalozit.Enabled = false;
                if (rbZakPridat.Enabled) rbZakPridat.Checked = true;
                if (!rbZakZalozit.Enabled && !rbZakPridat.Enabled)
                    wizardControl1.NextButton.Enabled = false;
            }
            // DialogResult may already be Retry or Cancel at this point, so that result is
            // returned without showing the form.
            if (this.DialogResult == DialogResult.Retry || this.DialogResult == DialogResult.Cancel)//nedostatek portl pri pripojeni modulA
            {
                this.Close();
                return this.DialogResult;
            }

            return base.ShowDialog();
        }

        /// <summary>
        /// Sets the Back, Next, Cancel and Finish states for wizard pages 0 to 6. It also jumps
        /// past pages 4 and 5 when they do not apply.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.wizardControl1.SelectedIndex == 0)
            {
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
            }
            if (this.wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
            }
            if (this.wizardControl1.SelectedIndex == 2)
            {
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
            }
            if (this.wizardControl1.SelectedIndex == 3)
            {
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                // Checks for the "vice" column first, because DataTable.Select throws on a filter
                // naming a missing column. The warning only informs the user; it does not block
                // moving on.
                if (ucZamUtvaru1.A8ds.Tables["c_partneri"].Columns.Contains("vice") && !rbPouzeSkupinyPolozek.Checked &&
                    ucZamUtvaru1.A8ds.Tables["c_partneri"].Select("vice = true").Length > 0)
                {
                    MessageBox.Show(StringResource.GetString("strDuplicitaPartneru"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                }
            }

            if (this.wizardControl1.SelectedIndex == 4)
            {
                // Page 4 only applies when nahrazeni is set. Otherwise the wizard jumps to page 5,
                // and the return keeps the later page checks in this call from acting on the new
                // index.
                if (!nahrazeni)
                {
                    wizardControl1.SelectedIndex = 5;
                    return;
                }
                else
                {
                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                }
            }

            if (this.wizardControl1.SelectedIndex == 5)
            {
                // When wizard_end_index is 5, page 5 is skipped straight to the final page 6 in
                // the same way.
                if (wizard_end_index == 5)
                {
                    wizardControl1.SelectedIndex = 6;
                    return;
                }
                else
                {
                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                }
            }

            if (this.wizardControl1.SelectedIndex == 6)
            {
                // Page 6 is terminal: Finish is the only enabled button.
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Disabled;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Enabled;
            }
        }

        /// <summary>
        /// Returns false only when the target variant has duplicate checking turned on, duplicates
        /// are found, and the user does not confirm the duplicate dialog with OK. A new variant
        /// (var null) always passes.
        /// </summary>
        private bool KontrolaExistujiciVariantyNaDuplicity()
        {
            if (var != null)
            {
                bool kontrola = false;
                object hodtnotaNastaveni = var.VratVlastnost("kontrola_duplicit_PR_vSD");
                // A missing or unparsable setting leaves kontrola false, because TryParse writes
                // false when it fails.
                if (hodtnotaNastaveni != null) bool.TryParse(hodtnotaNastaveni.ToString(), out kontrola);
                if (kontrola)
                {
                    // Called with false; the returned table lists the duplicates, and an empty or
                    // null table means nothing to resolve.
                    DataTable dt_DUP = var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
                    if (dt_DUP != null && dt_DUP.Rows.Count > 0)
                    {
                        frmKontrolaDuplicitPrvku fKDP = new frmKontrolaDuplicitPrvku();
                        fKDP.dt_DUP = dt_DUP;
                        fKDP.var = var;
                        if (fKDP.ShowDialog() == DialogResult.OK)
                        {
                            return true;
                        }
                        else return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares the target variant's price type with the first r_zakazky_var row of the
        /// imported data. When they differ, it either adapts the import, sets a conversion flag for
        /// amendments, or rejects the file.
        /// </summary>
        private bool KontrolaTypuCeny()
        {
            if (var != null)
            {
                // The typ_ceny cell must hold a boxed byte, because unboxing it directly as byte
                // throws on any other type. r_zakazky_var must also have at least one row.
                TypCeny_Varianta cenaZBV = (TypCeny_Varianta)(byte)ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_ceny"];
                if (var.TypCeny != cenaZBV)
                {//mám v ZBV jinou cenu než je target cena
                    if (this.bezKalk)// a cílem jsou stavby bez kalkulace
                    {
                        // Worked case: target cenaBVV_ZaklPozAD and import cenaBVP_ZaklPozAD. The
                        // imported row is rewritten to cenaBVV_ZaklPozAD and doplnKalk is set, so
                        // the later steps see matching types.
                        if (var.TypCeny == TypCeny_Varianta.cenaBVV_ZaklPozAD &&
                            cenaZBV == TypCeny_Varianta.cenaBVP_ZaklPozAD)
                        {//mám ZBV s cenou bvv_host a cílem jsou stavby bez kalkulace a s cenou základu bvp_host(defaultní varianta) 
                            doplnKalk = true;  //překluuji kalkulace varianty ZBV na bvp_host
                            ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["typ_ceny"] = (byte)TypCeny_Varianta.cenaBVV_ZaklPozAD;
                            return true;
                        }
                    }
                    // For amendments the mismatch is not fatal. The user is told, and a flag
                    // records which direction of conversion applies: primeZBVDoKalkStavby for an
                    // SR-priced import, kalkZBVDoPrimeStavby otherwise.
                    if (radioButtonJenDodatky.Checked)//cíle budou nastaveny dodatky
                    {
                        if (cenaZBV == TypCeny_Varianta.cenaSR_ZaklPozAD)
                        {//mám ZBV cenu kalkulovaných rozpočtů a cílem je variantan PŘÍME ceny
                            MessageBox.Show(string.Format(StringResource.GetString("strTypCenyJeOdlisnyZBVPrime"), getTypCenyString(var.TypCeny),
                                getTypCenyString(cenaZBV)));
                            primeZBVDoKalkStavby = true;
                        }
                        else
                        { //mám ZBV v jakékoli cenně a cílem je varianta S kalk nebo L cenami
                            MessageBox.Show(string.Format(StringResource.GetString("strTypCenyJeOdlisnyZBV"), getTypCenyString(var.TypCeny),
                                getTypCenyString(cenaZBV)));
                            kalkZBVDoPrimeStavby = true;
                        }
                    }
                    else
                    {
                        // A base-budget import with differing price types is rejected unless
                        // category or group-only import is chosen. The file box is cleared so the
                        // user must pick the file again.
                        if (!(this.rBkategPolozek.Checked) && !(this.rbPouzeSkupinyPolozek.Checked))
                        {
                            MessageBox.Show(string.Format(StringResource.GetString("strTypCenyJeOdlisny"), getTypCenyString(var.TypCeny),
                                                    getTypCenyString(cenaZBV)));
                            this.ucAutoLookSoubor.likeTextBox.Text = "";
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        private bool KontrolaObjektu()
        {
            // r_etapy_var holds the objects of the imported file; without at least one row there
            // is nothing to import.
            if (ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Rows.Count == 0)
            {//nenalezen žádný objekt pro import
                MessageBox.Show(StringResource.GetString("strVSouboruNejsouObjekty"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-evaluates the options after the target changes. When adding, it reopens the chosen
        /// variant and reads its properties into fields that enable or disable the category, group
        /// and budget-mode controls. When creating, it clears the variant and bases the options
        /// only on the imported data.
        /// </summary>
        private void ZmenaVarianty()
        {
            if (rbZakPridat.Checked)
            {//přidat do existující
                // A combo value of 0 or less keeps the current KodUzlu.
                if (cmbVyberZak.VybranaHodnota > 0) KodUzlu = cmbVyberZak.VybranaHodnota;
                var = GlobalObj.modulAspeI.OtevriVariantu(KodUzlu);
                if (var != null)
                {//načtení polí z vlastnostíi na variantě pomocí kterých je budeme dále ovlivňovat přidávací obrazovku
                    DataSet _vlastnostSKateg = var.VratVlastnosti(new string[] { "typ_stav", "pouzivat_kateg_dod", "cerp_zapocitatelne", "pouzivat_skupiny_dod", "financovani_cef", "pocet_aktivit" });//načtení prvků kde je ZBV kategDod
                    // Object.Equals compares the boxed values, so the cell matches only if it
                    // holds a byte equal to REALIZACE.
                    _realizace = Object.Equals(_vlastnostSKateg.Tables[0].Rows[0]["typ_stav"], (byte)Zakazky_VAR_typ_stav.REALIZACE);//je nebo není ve stavu realizace
                    // Each flag is true only when its cell holds a bool true; DBNull or any other
                    // type gives false.
                    _KamPouzivaKateg = (_vlastnostSKateg.Tables[0].Rows[0]["pouzivat_kateg_dod"] is bool) ? Convert.ToBoolean(_vlastnostSKateg.Tables[0].Rows[0]["pouzivat_kateg_dod"]) : false;
                    _KamPouzivaSkupiny = (_vlastnostSKateg.Tables[0].Rows[0]["pouzivat_skupiny_dod"] is bool) ? Convert.ToBoolean(_vlastnostSKateg.Tables[0].Rows[0]["pouzivat_skupiny_dod"]) : false;
                    _KamRozlisovatZapocitatelne = (_vlastnostSKateg.Tables[0].Rows[0]["cerp_zapocitatelne"] is bool) ? Convert.ToBoolean(_vlastnostSKateg.Tables[0].Rows[0]["cerp_zapocitatelne"]) : false;
                    _KamFinancovaniCEF = (_vlastnostSKateg.Tables[0].Rows[0]["financovani_cef"] is bool) ? Convert.ToBoolean(_vlastnostSKateg.Tables[0].Rows[0]["financovani_cef"]) : false;
                    _KamPocetAktivit = (_vlastnostSKateg.Tables[0].Rows[0]["pocet_aktivit"] is int) ? Convert.ToInt32(_vlastnostSKateg.Tables[0].Rows[0]["pocet_aktivit"]) : 0;
                }
                else
                {//nepovedlo se načti variantu
                    // _KamFinancovaniCEF and _KamPocetAktivit are not reset here and keep their
                    // previous values.
                    _realizace = _KamPouzivaKateg = _KamRozlisovatZapocitatelne = _KamPouzivaSkupiny = false;
                }
                rBkategPolozek.Enabled = true;
                if (!boolUNI) rbPouzeSkupinyPolozek.Enabled = true;
                PanelSkupiny.Enabled = true;

                #region začátek nastavování panelu ZBV
                // Category import is allowed only when both the target variant and the imported
                // variant row have pouzivat_kateg_dod set to true; a missing import dataset
                // disables it.
                if (ucZamUtvaru1.A8ds != null)
                {
                    if (_KamPouzivaKateg)
                    {
                        //načtena zbv z aplikace u b8d, zjištěna boolean hodnota z datasetu na které provádí kategorie dodatky
                        if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] is bool) ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]) : false)
                        {
                            //v případě že je hodnota TRUE enablujeme radiobutton
                            this.rBkategPolozek.Enabled = true;
                        }
                        else this.rBkategPolozek.Enabled = false;
                    }
                    else this.rBkategPolozek.Enabled = false;
                }
                else
                {//pokud není v datasetu table, jde o variantu kam kateg dod nepatří, enablují je
                    this.rBkategPolozek.Enabled = false;
                }
                #endregion konec nastavování panelu ZBV
                // A target variant in the realization state accepts only amendments, so the
                // base-budget options are disabled and amendments-only is forced.
                if (_realizace)
                {
                    //myslim si, ze dodatky do varianty sereal muzou delat pouzje dodatky
                    radioButtonZaklRozp.Enabled = false;
                    radioButtonZRVcetneDod.Enabled = false;
                    radioButtonJenDodatky.Enabled = true;
                    radioButtonJenDodatky.Checked = true;
                }
                else
                {
                    radioButtonZaklRozp.Enabled = true;
                    radioButtonZRVcetneDod.Enabled = true;
                    if (radioButtonJenDodatky.Checked) radioButtonZaklRozp.Checked = true;
                    radioButtonJenDodatky.Enabled = true;
                    // Outside realization the base budget becomes the selected mode on every
                    // variant change, whatever was chosen before.
                    radioButtonZaklRozp.Checked = true;

                }
                if (odkud == TYP_UZLU.UTVAR)
                {
                    kontrolaVyssiAgregaceImport();
                }

                if (odkud == TYP_UZLU.OBJEKT) // a při importu dat
                {
                    // For an object target, the first call only sets prvniPruchodKontrolaVyssiAgr.
                    // The check runs from the next call on, and kontrolaVyssiAgrProvedena records
                    // that it ran.
                    if (prvniPruchodKontrolaVyssiAgr == true)
                    {
                        kontrolaVyssiAgregaceImport();
                        kontrolaVyssiAgrProvedena = true;
                    }
                    else
                    {
                        prvniPruchodKontrolaVyssiAgr = true;
                    }
                }

                // The amendment duplicate check is skipped while Next is disabled.
                if (this.wizardControl1.NextButton.Enabled)
                {
                    kontrolaDuplicitDodatku();
                }
            }
            else
            {//vytváření nové varianty
                var = null;
                this.rBkategPolozek.Enabled = false;
                this.rbPouzeSkupinyPolozek.Enabled = false;
                _realizace = false;
                _KamPouzivaKateg = false;
                // A new variant is created under the unit, so KodUzlu switches to the unit code.
                KodUzlu = kodUtvaru; //zde se stavbou a zde s obejkey to nevadi
                #region začátek nastavování panelu ZBV
                if (ucZamUtvaru1.A8ds != null)
                {
                    // In this branch rbZakPridat is unchecked, so the condition always holds.
                    // Group import then depends only on the imported row's pouzivat_skupiny_dod.
                    if ((rbZakPridat.Checked && _KamPouzivaSkupiny) || (!rbZakPridat.Checked))
                    {
                        //načtena zbv z aplikace u b8d, zjištěna boolean hodnota z datasetu na které provádí kategorie dodatky
                        if ((ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] is bool) ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]) : false)
                        {
                            //v případě že je hodnota TRUE enablujeme radiobutton
                            if (!boolUNI) this.rbPouzeSkupinyPolozek.Enabled = true;
                            PanelSkupiny.Enabled = true;
                            // Returning here keeps the group controls enabled; every other path
                            // falls through and disables them.
                            return;
                        }
                    }
                }
                this.rbPouzeSkupinyPolozek.Enabled = false;
                PanelSkupiny.Enabled = false;
                #endregion konec nastavování panelu ZBV
            }
        }

        private void cmbVyberZak_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection in add mode (index -1) does nothing and leaves Next as it was.
            // Any real selection, or create mode, enables Next and re-evaluates the options.
            if (cmbVyberZak.SelectedIndex > -1 || rbZakZalozit.Checked)
            {
                this.wizardControl1.NextButton.Enabled = true;
                this.ZmenaVarianty();
            }
        }
    }
}

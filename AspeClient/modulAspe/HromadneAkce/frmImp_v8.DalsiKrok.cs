/*
 * Validates each page of a multi-page import wizard when its Next button is pressed, choosing the
 * work by the index of the current page. The first page reads settings from the first row of
 * r_zakazky_var in ucZamUtvaru1.A8ds and compares them with the construction chosen in
 * cmbVyberZak, which it looks up through var. It stores the results in form fields such as
 * StavbaJRBU, BezKAtegorieDodatku, BezSkupinDodatku, ImportovatAktivity and
 * ImportovatZapocitatelne. Later pages read those fields to decide how categories are handled,
 * whether the JRBU tree is built, and which checks run before importuj, NahrazeniKVaSR or
 * NahrazeniKV is called. A failed check or a declined prompt sets e.Cancel so the wizard stays on
 * its page, and some branches jump to another page by assigning wizardControl1.SelectedIndex
 * directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using System.Data;
using C1.Win.C1TrueDBGrid;
using System.Data.SqlClient;
using C1.Win.C1Input;
using System.Xml.Serialization;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeBaseForm
    {
        /// <summary>
        /// Handles Next for every wizard page. The fields set in case 0 are read again in cases 1
        /// to 5, so their values depend on page 0 having been passed first.
        /// </summary>
        void wizardControl1_NextClick(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SelectedIndex is the page being left. Cases 1 to 3 may assign SelectedIndex
            // themselves, for example jumping to page 5 after importuj, instead of leaving the
            // step to the wizard.
            switch (wizardControl1.SelectedIndex)
            {
                case 0:
                    // The && chain short-circuits, so the existence lookup runs only when
                    // rbZakZalozit is checked and duplicate checking is enabled. The trimmed text
                    // of txtZnackaNoveZak is what gets looked up.
                    if (((RadioButton)rbZakZalozit).Checked &&AspeClient.modulAspe.GlobalObj.modulAspeI.KontrolovatDuplicituStaveb() &&
                        AspeClient.modulAspe.GlobalObj.modulAspeI.ExistujeStavbaSeZnackou(((Control)txtZnackaNoveZak).Text.Trim(), -1))
                    {
                        MessageBox.Show(StringResource.GetString("strKontrDuplicitStaveb"),
                            StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        // Cancelling keeps the wizard on page 0, and break skips the rest of this
                        // case, so none of the flags below are changed.
                        e.Cancel = true;
                        break;
                    }
                    
                    // Every read of r_zakazky_var here uses Rows[0], so A8ds must hold that table
                    // with at least one row. A DBNull or any other non-Boolean value counts as
                    // false.
                    if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"] is Boolean)
                        StavbaJRBU = (Boolean)ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"];
                    else
                        StavbaJRBU = false;

                    if(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"] is Boolean)
                        StavbaSeZmenouStavby = (Boolean)ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"];
                    else
                        StavbaSeZmenouStavby = false;

                    // This runs only when adding into an existing construction that is selected.
                    // The combo's DataSource table is copied and indexed by SelectedIndex, so the
                    // combo must list rows in the table's own order.
                    if (((RadioButton)rbZakPridat).Checked && ((ListControl)cmbVyberZak).SelectedIndex > -1)
                    {
                        DataSet KopieTabStavby = new DataSet();
                        KopieTabStavby.Tables.Add(((DataTable)((ComboBox)cmbVyberZak).DataSource).Copy());

                        DataRow vybranaStavba = KopieTabStavby.Tables[0].Rows[((ListControl)cmbVyberZak).SelectedIndex];
                        // The selected row's kod is used to look up k_var_zakl. A result that
                        // isn't an int leaves kStavbaZakl at -1, and the next block is skipped.
                        object kVarZakl = var.VratHodnotuZJineTabulky((int)vybranaStavba["kod"], "r_zakazky", "k_var_zakl");

                        int kStavbaZakl = -1;
                        if (kVarZakl is int)
                            kStavbaZakl = (int)kVarZakl;

                        // stavba je založá
                        if(kStavbaZakl > 0)
                        {
                            object JRBUZakl = var.VratHodnotuZJineTabulky(kStavbaZakl, "r_zakazky_var", "pouzivat_jrbu");
                            object zmenyStavba = var.VratHodnotuZJineTabulky(kStavbaZakl, "r_zakazky_var", "pouzivat_zmeny_stavby");
                            // JRBU needs both sides, because the A8ds value and the selected
                            // construction's value are ANDed: true with false gives false. The
                            // change-of-construction flag instead takes the selected
                            // construction's value alone, so A8ds false with the construction true
                            // gives true.
                            if (JRBUZakl is Boolean)
                                StavbaJRBU = StavbaJRBU && (Boolean)JRBUZakl;
                            else
                                StavbaJRBU = false;

                            if (zmenyStavba is Boolean)
                                StavbaSeZmenouStavby = (Boolean)zmenyStavba;
                            else
                                StavbaSeZmenouStavby = false;
                        }
                    }
                    
                    // Both flags stay false unless the addendum block below reads them from the
                    // selected construction. Because the read values are negated, true means that
                    // construction does not use the feature.
                    Boolean KategDodatkyVeZdroji = false;
                    Boolean SkupinyNaDodatkyVeZdroji = false;
                    string HlaskaZBVS = string.Empty;
                    Hlaseni = string.Empty;
                    
                    // This first call passes radioButtonZaklRozp for both arguments. The branches
                    // below call bezZamenyKategorii again, so the final arguments depend on which
                    // branch runs.
                    ucZamUtvaru1.bezZamenyKategorii(((RadioButton)radioButtonZaklRozp).Checked, ((RadioButton)radioButtonZaklRozp).Checked);

                    // Branch order matters: pouzeStavbyBezKalkulace wins over the radio buttons.
                    // In the else-if, && binds before ||, so it reads rbBezkateg || (rbBezSkupin
                    // && !rbPouzeSkupinyPolozek).
                    if (pouzeStavbyBezKalkulace)
                        ucZamUtvaru1.bezZamenyKategorii(true, false);
                    else if (((RadioButton)rbBezkateg).Checked || ((RadioButton)rbBezSkupin).Checked && !((RadioButton)rbPouzeSkupinyPolozek).Checked)
                    {
                        ucZamUtvaru1.bezZamenyKategorii(((RadioButton)rbBezkateg).Checked, ((RadioButton)rbBezSkupin).Checked && !((RadioButton)rbPouzeSkupinyPolozek).Checked);
                    }
                    else
                    {
                        // This runs when no radio button forces the choice. Each non-Boolean
                        // column counts as false, and the second argument is true only when both
                        // group columns are false. For example, pouzivat_skupiny_dod false with
                        // SZ_pouzivat_skupiny_dod true gives false for the second argument. With
                        // all three columns DBNull, both arguments are true.
                        if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != DBNull.Value
                            || ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] != DBNull.Value
                            || ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value)
                        {
                            Boolean PouzivatKAteg = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]) : false;
                            Boolean PouzivatSkup = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"]) : false;
                            Boolean PouzivatTORLADOR = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]) : false;
                            ucZamUtvaru1.bezZamenyKategorii(!PouzivatKAteg, !PouzivatSkup && !PouzivatTORLADOR);
                        }
                        else
                            ucZamUtvaru1.bezZamenyKategorii(true, true);
                    }

                    //nastaveni globalnich propmennych 

                    if (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] != DBNull.Value)
                        BezKAtegorieDodatku2 = !Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"]);
                    else BezKAtegorieDodatku2 = false;

                    // BezSkupinDodatku mirrors rbBezSkupin here, but the group mismatch check
                    // below can still force it to true.
                    if (((RadioButton)rbBezSkupin).Checked)
                        BezSkupinDodatku = true;
                    else
                        BezSkupinDodatku = false;

                    // rbBezkateg forces both category flags to true. When it is unchecked,
                    // BezKAtegorieDodatku keeps whatever value it had before this call.
                    if (((RadioButton)rbBezkateg).Checked)
                    {
                        BezKAtegorieDodatku = BezKAtegorieDodatku2 = true;
                    }

                    // Categories and groups are reconciled with the selected construction only
                    // when addenda are imported, either alone or together with the base budget.
                    if (((RadioButton)radioButtonJenDodatky).Checked || ((RadioButton)radioButtonZRVcetneDod).Checked)
                    {
                        if (((RadioButton)rbZakPridat).Checked && ((ListControl)cmbVyberZak).SelectedIndex > -1)
                        {
                            // This repeats the lookup of the selected construction made above,
                            // because the earlier locals are scoped to their own block.
                            DataSet KopieTabStavby = new DataSet();
                            KopieTabStavby.Tables.Add(((DataTable)((ComboBox)cmbVyberZak).DataSource).Copy());

                            DataRow vybranaStavba = KopieTabStavby.Tables[0].Rows[((ListControl)cmbVyberZak).SelectedIndex];
                            object kVarZakl = var.VratHodnotuZJineTabulky((int)vybranaStavba["kod"], "r_zakazky", "k_var_zakl");

                            int kStavbaZakl = -1;
                            if (kVarZakl is int)
                                kStavbaZakl = (int)kVarZakl;

                            // stavba je založá
                            if (kStavbaZakl > 0)
                            {
                                object KategDodZakl = var.VratHodnotuZJineTabulky(kStavbaZakl, "r_zakazky_var", "pouzivat_kateg_dod");

                                object SKDodZakl = var.VratHodnotuZJineTabulky(kStavbaZakl, "r_zakazky_var", "pouzivat_skupiny_dod");
                                object RSDSKDodZakl = var.VratHodnotuZJineTabulky(kStavbaZakl, "r_zakazky_var", "SZ_pouzivat_skupiny_dod");
                                // A missing or non-Boolean value counts as not used, which is
                                // true. Groups count as not used only if neither
                                // SZ_pouzivat_skupiny_dod nor pouzivat_skupiny_dod is true. For
                                // example, SZ false and then skupiny true yields true first, then
                                // false.
                                KategDodatkyVeZdroji = (KategDodZakl is Boolean) ? !(Boolean)KategDodZakl : true;
                                SkupinyNaDodatkyVeZdroji = (RSDSKDodZakl is Boolean) ? !(Boolean)RSDSKDodZakl : true;
                                if(SkupinyNaDodatkyVeZdroji)
                                    SkupinyNaDodatkyVeZdroji = (SKDodZakl is Boolean) ? !(Boolean)SKDodZakl : true;
                                //Pokud má existovat pouze zamena pro dodatkove kapku je treba nastavit, ze se nepouzivaji PKD a PSD
                                ucZamUtvaru1.bezZamenyKategorii(KategDodatkyVeZdroji, SkupinyNaDodatkyVeZdroji);
                            }
                        }

                        // When the selected construction's category setting differs from
                        // BezKAtegorieDodatku2, a prompt text is chosen by TORLADOR and by which
                        // side uses categories, and category sorting is then switched off. With
                        // bezKalk set no text is chosen, but the flag is still forced to true.
                        if (KategDodatkyVeZdroji != BezKAtegorieDodatku2 && ((RadioButton)rbZakPridat).Checked && !((RadioButton)rbBezkateg).Checked)
                        {
                            if (!bezKalk)
                            {
                                if(SdileneObjekty.ModulASPESpravce.TORLADOR)
                                {
                                    if (KategDodatkyVeZdroji)
                                        HlaskaZBVS = StringResource.GetString("strHlaska1ZBV");//ZBV
                                    else
                                        HlaskaZBVS = StringResource.GetString("strHlaska2ZBV");
                                }
                                else
                                {
                                    if (KategDodatkyVeZdroji)
                                        HlaskaZBVS = StringResource.GetString("strHlaska1Dod");
                                    else
                                        HlaskaZBVS = StringResource.GetString("strHlaska2Dod");
                                }
                            }
                            // BUGID 1117 - z importu se vybírání kategorií odstranit, zakáži dál třídit kategorie dodatků„
                             BezKAtegorieDodatku2 = true;
                        }
                        // This does the same reconciliation for groups. It reuses HlaskaZBVS, so
                        // when both categories and groups differ, only the group text is shown
                        // later.
                        if (SkupinyNaDodatkyVeZdroji != BezSkupinDodatku && ((RadioButton)rbZakPridat).Checked && !((RadioButton)rbBezSkupin).Checked)
                        {
                            if (!bezKalk)
                            {
                                if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                                {
                                    if (SkupinyNaDodatkyVeZdroji)
                                        HlaskaZBVS = StringResource.GetString("strHlaska1ZBVS");
                                    else
                                        HlaskaZBVS = StringResource.GetString("strHlaska2ZBVS");
                                }
                                else
                                {
                                    if (SkupinyNaDodatkyVeZdroji)
                                        HlaskaZBVS = StringResource.GetString("strHlaska1DodS");
                                    else
                                        HlaskaZBVS = StringResource.GetString("strHlaska2DodS");
                                }
                            }
                            // BUGID 1117 - z importu se vybírání kategorií odstranit, zakáži dál třídit kategorie dodatků

                            BezSkupinDodatku = true;
                        }
                    }
                    // These defaults are reset on each Next from page 0, and the CEF and
                    // eligibility checks below may clear ImportovatAktivity.
                    ImportovatAktivity = true;
                    NastavitFinancovaniCEF = false;
                   
                    if (((RadioButton)rbZakPridat).Checked && ((ListControl)cmbVyberZak).SelectedIndex > -1)
                    {

                        // When _KamFinancovaniCEF is set and the A8ds row has financovani_cef, a
                        // lower _KamPocetAktivit than pocet_aktivit blocks the import, while a
                        // higher one only warns. A non-int pocet_aktivit counts as 0. For example,
                        // 3 against 5 cancels, and 5 against 3 warns and continues.
                        if (ucZamUtvaru1.A8ds != null && _KamFinancovaniCEF == true)
                        {
                            Boolean CEFim = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]) : false;
                            if (CEFim == true)
                            {
                                if (_KamPocetAktivit < (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pocet_aktivit"] is int ? Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pocet_aktivit"]) : 0))
                                {
                                    MessageBox.Show("Stavba, do které data importujete, má nižší počet aktivit. Import zakázán.", "Aspe");
                                    e.Cancel = true;
                                    break;
                                }
                                if (_KamPocetAktivit > (ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pocet_aktivit"] is int ? Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["pocet_aktivit"]) : 0))
                                {
                                    MessageBox.Show("Stavba, do které data importujete, má vyšší počet aktivit.", "Aspe");
                                }
                            }
                        }

                        // This is the opposite case, where the A8ds row uses CEF but
                        // _KamFinancovaniCEF is false. Confirming continues with activities left
                        // out, and cancelling stays on the page.
                        if (ucZamUtvaru1.A8ds != null)
                        {
                            Boolean CEFim = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["financovani_cef"]) : false;
                            if (_KamFinancovaniCEF == false)
                            {
                                if (CEFim == true)
                                {
                                    if (MessageBox.Show("Stavba, do které se data importují, nemá aktivní parametr „Financování CEF“. Pokuď budete pokračovat, data budou importovana bez aktivit", "Aspe", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        ImportovatAktivity = false;
                                    }
                                    else
                                    {
                                        e.Cancel = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // A DBNull or non-Boolean cerp_zapocitatelne counts as false.
                        // If the user confirms a mismatch here, both eligible-cost data and
                        // activities are left out of the import.
                        Boolean cerpZapocitatelne = ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"] is Boolean ? Convert.ToBoolean(ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows[0]["cerp_zapocitatelne"]) : false;
                        if (_KamRozlisovatZapocitatelne == false && cerpZapocitatelne != _KamRozlisovatZapocitatelne)
                        {
                            if (MessageBox.Show(StringResource.GetString("strUznatelnostHlaskaImportStavby"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                ImportovatZapocitatelne = false;
                                ImportovatAktivity = false;
                            }
                            else
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                        // This handles the reverse mismatch, where _KamRozlisovatZapocitatelne is
                        // true and the A8ds value is false. Confirming sets
                        // ImportovatZapocitatelne to true. When neither direction mismatches, this
                        // method leaves ImportovatZapocitatelne as it was.
                        if (_KamRozlisovatZapocitatelne == true && cerpZapocitatelne != _KamRozlisovatZapocitatelne)
                        {
                            if (MessageBox.Show(StringResource.GetString("strUznatelnostHlaskaImportStavby2"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                ImportovatZapocitatelne = true;
                            }
                            else
                            {
                                e.Cancel = true;
                                break;
                            }
                        }

                        // This is a third lookup of the selected row, written inline. The OK-only
                        // message box always returns OK, so a stav of 6 always shows the message
                        // and then cancels. The Byte cast expects stav to be stored as a byte.
                        DataRow vybranaStavba = new DataSet() { Tables = { ((DataTable)((ComboBox)cmbVyberZak).DataSource).Copy() } }.Tables[0].Rows[((ListControl)cmbVyberZak).SelectedIndex];
                        if ((Byte)vybranaStavba["stav"] == 6 && MessageBox.Show(StringResource.GetString("strStavOceneniNabidky"), StringResource.GetString("strASPE"), MessageBoxButtons.OK) == DialogResult.OK)
                        {
                            e.Cancel = true;
                            break;
                        }

                        // This reads the selected construction's rounding settings, using a filter
                        // built by concatenating the selected row's kod.
                        DataSet tabulkaStavby = var.VratVlastnostiZTabulky("r_zakazky",
                    new string[] { "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "pocet_des_jedn_oc_pr" }, "kod = " + vybranaStavba["kod"]);
                        //uděláme si fiktivní stavbu podle pole pro zaokrouhlování, porovnáme s aktuální stavbou

                        Hlaseni = string.Empty;
                        // The mismatch text chosen above is shown unless rbBezkateg is checked.
                        // Accepting it switches category sorting off, and Cancel stays on the
                        // page.
                        if (HlaskaZBVS != string.Empty && !((RadioButton)rbBezkateg).Checked)
                        {
                            if (MessageBox.Show(HlaskaZBVS, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                            {
                                e.Cancel = true;
                                break;
                            }
                            BezKAtegorieDodatku2 = true;
                        }
                        // Unless LANTABEX is set, each decimal-place setting where the selected
                        // construction has fewer places than the A8ds r_zakazky row adds one line.
                        // For example, 2 against 3 appends strPocet, 2, strMensi, 3 and a closing
                        // bracket. Any line produces one combined OK/Cancel prompt.
                        if (!SdileneObjekty.ModulASPESpravce.LANTABEX)
                        {
                            if (Convert.ToInt32(tabulkaStavby.Tables[0].Rows[0]["pocet_des_mnoz_pr"]) < Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]))
                                Hlaseni += StringResource.GetString("strPocet") + Convert.ToInt32(tabulkaStavby.Tables[0].Rows[0]["pocet_des_mnoz_pr"]) + StringResource.GetString("strMensi") + Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_mnoz_pr"]) + ") \n";
                            if (Convert.ToInt32(tabulkaStavby.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]) < Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]))
                                Hlaseni += StringResource.GetString("strPOcetMistCeny") + Convert.ToInt32(tabulkaStavby.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]) + StringResource.GetString("strMensi") + Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_zakazky"].Rows[0]["pocet_des_jedn_oc_pr"]) + ") \n";
                            if (Hlaseni != string.Empty)
                            {
                                Hlaseni += StringResource.GetString("strZaokrHodn");
                                if (MessageBox.Show(Hlaseni, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            }
                        }   
                    }

                    kalkZBVDoPrimeStavby = false;
                    primeZBVDoKalkStavby = false;
                   
                    // The checks short-circuit in order, so a failed KontrolaTypuCeny skips
                    // KontrolaObjektu and the duplicate check. Choosing to add with nothing
                    // selected always fails.
                    bool kontrolaUspesna = KontrolaTypuCeny() && KontrolaObjektu() && KontrolaExistujiciVariantyNaDuplicity();

                    if (((RadioButton)rbZakPridat).Checked && ((ListControl)cmbVyberZak).SelectedIndex == -1)
                        kontrolaUspesna = false;

                    // On failure only e.Cancel is set, so the lines below still run and update the
                    // import mode flags and tabs.
                    if (kontrolaUspesna)
                        NaplnStromObjektyDodatky();
                    else
                        e.Cancel = true;
                    // Category-only and group-only imports mark ucZamUtvaru1, remove its other
                    // tabs and break, which skips the KV/KL preset below. The category test comes
                    // first.
                    if (((RadioButton)rBkategPolozek).Checked)
                    {
                        ucZamUtvaru1._ImportKategorii = true;
                        ucZamUtvaru1.SmazOstavniZalozky();
                        break;
                    }
                    else ucZamUtvaru1._ImportKategorii = false;
                    if (((RadioButton)rbPouzeSkupinyPolozek).Checked)
                    {
                        ucZamUtvaru1._ImportSkupin = true;
                        ucZamUtvaru1.SmazOstavniZalozky();
                        break;
                    }
                    else ucZamUtvaru1._ImportSkupin = false;
                    // When adding into an existing construction, its own KV and KL are preselected
                    // and filled with the construction's k_kv and k_sr before ZakazKVSRVYber runs.
                    // The int casts expect both values to be stored as ints.
                    if (((RadioButton)rbZakPridat).Checked && ((ListControl)cmbVyberZak).SelectedIndex > -1)
                    {
                        ((RadioButton)ucZamUtvaru1.radioButtonKVvlast).Checked = true;
                        ((RadioButton)ucZamUtvaru1.radioButtonKLvlast).Checked = true;
                        ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX = (int)var.VratVlastnost("k_kv");
                        ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX = (int)var.VratVlastnost("k_sr");
                        ucZamUtvaru1.ZakazKVSRVYber();
                    }
                    break;

                case 1:
                    // For a category-only or group-only import, a present category or group tab
                    // sends the wizard to page 2. Otherwise the data is imported at once and the
                    // wizard jumps to page 5.
                    if (((RadioButton)rBkategPolozek).Checked || ((RadioButton)rbPouzeSkupinyPolozek).Checked)
                    {
                        if (ucZamUtvaru1.JeZalozkaKategorii || ucZamUtvaru1.JeZalozkaSkupin)
                        {
                            wizardControl1.SelectedIndex = 2;
                        }
                        else { importuj(); wizardControl1.SelectedIndex = 5; }
                    }
                    else
                    {
                        DialogResult odpRPrepisu;
                        // The user is asked before existing objects are overwritten. Cancel stays
                        // on this page and skips everything below it.
                        if (varovatPrepisObjektuDodatku())
                        {
                            odpRPrepisu = MessageBox.Show(StringResource.GetString("strPrepisExObjektu"), StringResource.GetString("strPrepisExObjektuCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                            if (odpRPrepisu == DialogResult.Cancel)
                            {
                                // This expression is always true, because only the Cancel answer
                                // reaches this line.
                                e.Cancel = odpRPrepisu == DialogResult.Cancel;
                                break;
                            }
                        }

                        // BezKAtegorieDodatku is decided here only without bezKalk; with bezKalk
                        // set, it is left unchanged.
                        if (!bezKalk)
                        {

                            // Categories stay on (false) only when BezKAtegorieDodatku2 is set,
                            // rbBezkateg is clear, ZBVskupiny is on, basic budget import is off,
                            // PouziteKAteg exists and no category is missing. A missing
                            // PouziteKAteg table leaves the flag unchanged, and every other path
                            // sets it to true.
                            if (BezKAtegorieDodatku2 && !((RadioButton)rbBezkateg).Checked)
                            {
                                if (SdileneObjekty.ModulASPESpravce.ZBVskupiny && !((RadioButton)radioButtonZaklRozp).Checked)
                                {
                                    if (ucZamUtvaru1.A8ds.Tables.Contains("PouziteKAteg"))
                                    {
                                        // This collects, without duplicates, the text znacka-nazev
                                        // of each category that PouziteKAteg marks as not existing
                                        // for a selected addendum. The name comes from
                                        // c_torlador_kateg_dod, so a category with no row there is
                                        // not listed.
                                        ArrayList neexistujiciKAteg = new ArrayList();
                                        DataRow[] upresneneDodatky = ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("vyber = 'true'");
                                        for (int i = 0; i < upresneneDodatky.Length; i++)
                                        {
                                            DataRow drDod = upresneneDodatky[i];
                                            DataRow[] kategZeSouboru = ucZamUtvaru1.A8ds.Tables["PouziteKAteg"].Select("kodDod=" + drDod["kod"] + " and existuje = 'false'");//neexistujici
                                            foreach (DataRow drKateg in kategZeSouboru)
                                            {
                                                // Single quotes are doubled so that a znacka
                                                // containing one keeps the Select filter string
                                                // valid.
                                                DataRow[] kategNaAspe = ucZamUtvaru1.A8ds.Tables["c_torlador_kateg_dod"].Select("znacka ='" + drKateg["znacka"].ToString().Trim().Replace("'", "''") + "'");
                                                if (kategNaAspe.Length > 0)
                                                {
                                                    if (!neexistujiciKAteg.Contains(kategNaAspe[0]["znacka"].ToString().Trim() + "-" + kategNaAspe[0]["nazev"].ToString().Trim()))
                                                        neexistujiciKAteg.Add(kategNaAspe[0]["znacka"].ToString().Trim() + "-" + kategNaAspe[0]["nazev"].ToString().Trim());
                                                }

                                            }

                                        }
                                        if (neexistujiciKAteg.Count > 0)
                                        {
                                            string zprava = "Soubor obsahuje kategorie na dodatcích, které nemáte ve své databázi:";

                                            if (SdileneObjekty.ModulASPESpravce.TORLADOR)
                                                zprava = "Soubor obsahuje kategorie na ZBV, které nemáte ve své databázi:";
                                            foreach (object kat in neexistujiciKAteg)
                                            {
                                                zprava += "\n" + kat.ToString().Trim();
                                            }
                                            zprava += "\nKategorie nebudou importovány";
                                            zprava += "\nPřejete si pokračovat v importu?";
                                            // Cancel returns at once and leaves
                                            // BezKAtegorieDodatku as it was. OK continues the
                                            // import without the listed categories.
                                            if (MessageBox.Show(zprava, StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                                            {
                                                e.Cancel = true;//nepokračujem ve wizardu
                                                return;
                                            }
                                            else
                                            {
                                                BezKAtegorieDodatku = true;//nechceme kategorie, protože neexistují (i kdyz bysme jakoby chtěli )
                                            }
                                        }
                                        else
                                        {
                                            BezKAtegorieDodatku = false;
                                        }
                                    }
                                }
                                else
                                {
                                    BezKAtegorieDodatku = true;
                                }
                            }//porovnani nastaveni nahrazeni kateg
                            else
                            {
                                BezKAtegorieDodatku = true;
                            }
                            
                        }

                        // The JRBU tree is filled only for JRBU constructions outside basic budget
                        // import. Otherwise the page index is advanced by one here.
                        if (StavbaJRBU && !((RadioButton)radioButtonZaklRozp).Checked)
                            NaplnStromJRBU();
                        else
                        {
                            wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
                        }
                        // For addenda-only imports, each selected, non-overwriting final ZBV
                        // addendum is matched through seq_predch to its stage in r_etapy_var. The
                        // [0] index throws when no stage row matches.
                        if (((RadioButton)radioButtonJenDodatky).Checked)
                        {
                            DataRow[] dodDoImp = ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("vyber = 'True' and prepis = 'False' and zaverecne_ZBV = 'True'");
                            for (int i = 0; i < dodDoImp.Length; i++)
                            {
                                DataRow drDod = dodDoImp[i];
                                int k_etapaExist = System.Convert.ToInt32(ucZamUtvaru1.A8ds.Tables["r_etapy_var"].Select("seq = '" + drDod["seq_predch"] + "'")[0]["kod_r_strom_old"]);
                               
                                // The query counts r_strom children of that stage with k_typ_uzlu
                                // 17 that join to r_dodatky rows whose zaverecne_zbv is 1,
                                // treating NULL as 0.
                                int pocDodDoImp = System.Convert.ToInt32(var.ProvedPrikazVracejiciData("select count(A.kod) as pocet from " +
                                    "(select * from r_strom where k_predch = " + k_etapaExist + " and k_typ_uzlu = 17) A" +
                                    " inner join (select * from r_dodatky where isnull(zaverecne_zbv,0)  = 1) B" +
                                    " on A.k_vety = B.kod").Tables[0].Rows[0][0]);

                                // The first conflict shows a warning and returns without
                                // cancelling, so the remaining addenda are not checked.
                                if (pocDodDoImp > 0)
                                {
                                    MessageBox.Show(this, "Stavba, do které se záverečné ZBV importuje, už závěrečné ZBV obsahuje.\n" +
                                        "Příznak závěrečné ZBV bude z importovaných dat odebrán.", "ASPE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        
                    }
                    break;

                case 2:
                    // Page 2 acts only for category import, importing and jumping to page 5. In
                    // other modes this case does nothing.
                    if (((RadioButton)rBkategPolozek).Checked)
                    {
                        importuj();
                        wizardControl1.SelectedIndex = 5;
                    }
                    break;

                case 3:
                    if (((RadioButton)rBkategPolozek).Checked)
                    {
                        importuj();
                        wizardControl1.SelectedIndex = 5;
                    }
                    else
                    {
                        // An own KV or KL needs a chosen formula: a null or DBNull KodX shows the
                        // matching message and cancels. KV is checked before KL.
                        if (((RadioButton)ucZamUtvaru1.radioButtonKVvlast).Checked || ((RadioButton)ucZamUtvaru1.radioButtonKLvlast).Checked)
                        {
                            if (((RadioButton)ucZamUtvaru1.radioButtonKVvlast).Checked)
                            {
                                if (ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX == null || ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX == DBNull.Value)
                                {
                                    MessageBox.Show(StringResource.GetString("strVyberKVvzorce"), StringResource.GetString("strASPE"));
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            if (((RadioButton)ucZamUtvaru1.radioButtonKLvlast).Checked)
                            {
                                if (ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX == null || ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX == DBNull.Value)
                                {
                                    MessageBox.Show(StringResource.GetString("strVyberKLvzorce"), StringResource.GetString("strASPE"));
                                    e.Cancel = true;
                                    break;
                                }
                            }
                            // wizard_end_index is set to 4 on both paths.
                            wizard_end_index = 4;
                        }
                        else
                        {
                            wizard_end_index = 4;
                        }

                        // Replacements for units, categories and groups are checked in that order,
                        // and the first gap cancels with its own message.
                        if (!ucZamUtvaru1.KontrolaDSUtvaru())
                        {
                            MessageBox.Show(StringResource.GetString("strDoplnteZameny"), StringResource.GetString("STR_ChybejiciUdaje"));
                            e.Cancel = true;
                            break;
                        }
                        if (!ucZamUtvaru1.KontrolaDSkategorie())
                        {
                            MessageBox.Show(StringResource.GetString("strDoplnteZamenyKateg"), StringResource.GetString("STR_ChybejiciUdaje"));
                            e.Cancel = true;
                            break;
                        }
                        if (!ucZamUtvaru1.KontrolaDSkupina())
                        {
                            MessageBox.Show(StringResource.GetString("strDoplnteZamenySkupin"), StringResource.GetString("STR_ChybejiciUdaje"));
                            e.Cancel = true;
                            break;
                        }

                        // nahrazeni decides between importing now and running NahrazeniKVaSR
                        // first. When NahrazeniKVaSR runs, case 4 then checks the assignments it
                        // left.
                        if (!nahrazeni)
                            importuj();
                        else
                            NahrazeniKVaSR();
                    }
                    break;

                case 4:

                    if (nahrazeni)
                    {
                        // Every KV row in NezaradeneKVaSR must be zaradene before the KL rows are
                        // checked. A gap in either cancels, so importuj is not reached.
                        if (ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Select("kv = true and zaradene = false").Length > 0)
                        {
                            MessageBox.Show(StringResource.GetString("strNeprirazenyKV"), StringResource.GetString("STR_ChybejiciUdaje"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            break;
                        }
                        
                        if (ucZamUtvaru1.A8ds.Tables["NezaradeneKVaSR"].Select("kv = false and zaradene = false" ).Length > 0)
                        {
                            MessageBox.Show(StringResource.GetString("strNeprirazenyKL"), StringResource.GetString("STR_ChybejiciUdaje"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                            break;
                        }
                    }
                    // This runs in both modes once any nahrazeni checks have passed.
                    importuj();
                    break;

                case 5:
                    // ucNahrazeniPKVaPSR1 must be fully filled in before NahrazeniKV runs;
                    // otherwise the step cancels with a message.
                    if (!ucNahrazeniPKVaPSR1.KontrolaVyplneni())
                    {
                        MessageBox.Show(StringResource.GetString("strZadejteVsechnyZameny"));
                        e.Cancel = true;
                        break;
                    }
                    NahrazeniKV();
                    break;
            }
        }
    }
}

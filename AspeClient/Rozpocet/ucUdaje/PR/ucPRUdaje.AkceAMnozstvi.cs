/*
 * Keeps the edited item's row (Row0, VetaDT) in step with the measurement editor vykazVymer1 and
 * the price tab ucPRTabCen. Change handlers copy flags, quantities and measurement text into the
 * row. NastavEnabledMnozstvi and VratEnable decide whether the quantity box may be edited, based
 * on the selected quantity type, the measurement content and the variant state. KalukulaceAkce
 * handles known calculation actions by re-running the matching validation handlers, answers
 * enablement queries, and forwards everything else to AkceHandler. The PretahovaniZDZ overloads
 * copy data and breakdown from a DZ source through KopieUdajuZDZ_2, and PrepoctiVVkvuliPromennym
 * re-evaluates breakdown expressions that use MN, VY or PD.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Security;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;
using AspeClient;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.TabControls;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        #region PARTIAL METODI
        /// <summary>
        /// The flag is written only when it changes something. A column that is still DBNull stays
        /// DBNull while the editor reports false, so an untouched row gets no explicit false value;
        /// a true value, or any value already stored, is overwritten.
        /// </summary>
        private void vykazVymer1__ZapocitatelnePuvPolChanged(object sender, System.EventArgs e)
        {
            if (Row0["zapocitatelne"] == DBNull.Value && vykazVymer1.VykazVymerDodatky._Zapocitatelna_Polozka == false)
                return;
            Row0["zapocitatelne"] = vykazVymer1.VykazVymerDodatky._Zapocitatelna_Polozka;

        }

        /// <summary>
        /// Same rule as for the chargeable flag: DBNull plus false is left alone, and every other
        /// combination writes the editor's complaint flag into SZ_reklamace.
        /// </summary>
        private void vykazVymer1__ReklamacePuvPolChanged(object sender, System.EventArgs e)
        {
            if (Row0["SZ_reklamace"] == DBNull.Value && vykazVymer1.VykazVymerDodatky._Reklamace_Polozka == false)
                return;
            Row0["SZ_reklamace"] = vykazVymer1.VykazVymerDodatky._Reklamace_Polozka;
        }

        /// <summary>
        /// NaN from the editor is stored as 0, so the column never holds NaN. For example, NaN
        /// gives mnozstvi_prov = 0 and 12.5 gives 12.5.
        /// </summary>
        private void vykazVymer1__MnozstviProveditelneChanged(object sender, System.EventArgs e)
        {
            if (!double.IsNaN(vykazVymer1._MnozstviProveditelne))
                Row0["mnozstvi_prov"] = vykazVymer1._MnozstviProveditelne;
            else Row0["mnozstvi_prov"] = 0;
        }

        /// <summary>
        /// Same NaN-to-zero rule for the original quantity column mnozstvi_puv.
        /// </summary>
        private void vykazVymer1__MnozstviPuvodniChanged(object sender, System.EventArgs e)
        {
            if (!double.IsNaN(vykazVymer1._MnozstviPuvodni))
                Row0["mnozstvi_puv"] = vykazVymer1._MnozstviPuvodni;
            else Row0["mnozstvi_puv"] = 0;
        }

        private void vykazVymer1__VymeraChanged(object sender, EventArgs e)
        {
            // The measurement text is stored before NastavEnabledMnozstvi runs, because VratEnable
            // inspects that text for result tags when it decides whether the quantity can be
            // edited.
            Row0["vymera"] = vykazVymer1._Vymera;
            NastavEnabledMnozstvi();

            // Sets the tab icon. A non-empty measurement shows image 1 while the measurement tab
            // is selected and image 0 otherwise; an empty measurement clears the icon with -1.
            if (!Znacky.VymeraPrazdna(Row0["vymera"]))
            {
                if (tabControl1.SelectedTab == tabPageVV)
                    tabPageVV.ImageIndex = 1;
                else
                    tabPageVV.ImageIndex = 0;
            }
            else tabPageVV.ImageIndex = -1;
        }

          #endregion

        #region Edit events

        void UpravaCenPriZmene(object sender, EventArgs e)
        {
            // For the TELDAREL item group the group settings are reapplied before the quantity is
            // pushed on to the measurement editor.
            if (cbSkupinaPolozek.SelectedIndex == (int)TYP_Skupiny_PR_SK.TELDAREL)
                ZmenaSkupinyPolozek((TYP_Skupiny_PR_SK)cbSkupinaPolozek.SelectedIndex, false);

            // The typed quantity is passed to the editor as its original quantity only while the
            // quantity box is enabled and the editor exists, so a locked box never overwrites the
            // editor's value.
            if (ucPRTabCen.c1BoxMnozstvi.Enabled && vykazVymer1 != null)
                vykazVymer1._InitMnozstviPuvodni(Convert.ToDouble(ucPRTabCen.c1BoxMnozstvi.Value));
        }

        /// <summary>
        /// Passes the given code straight to the editor's addendum part, which stores its addendum
        /// items under it.
        /// </summary>
        public void KodyProVykazVymer(int kod)
        {    
            vykazVymer1.VykazVymerDodatky._UlozPolozkyDod(kod);
        }
        #endregion
        #region AKCE

        /// <summary>
        /// Receives every argument that KalukulaceAkce does not fully handle itself: unknown
        /// calculation actions, enablement queries and any other EventArgs.
        /// </summary>
        public event EventHandler AkceHandler = null;
        /// <summary>
        /// In a variant whose state is Uzavrena or Prevedena, the quantity box is always read-only;
        /// otherwise it follows the quantity flag from VratEnable, and the weight/debris flag is
        /// ignored here. TabStop is then true only for an enabled, writable box, so keyboard
        /// navigation skips a locked box.
        /// </summary>
        private void NastavEnabledMnozstvi()
        {
            bool e_mnozstvi;
            bool e_hm_asute;
            VratEnable(out e_mnozstvi, out e_hm_asute);
            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.Uzavrena &&
               AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.Prevedena)
                ucPRTabCen.c1BoxMnozstvi.ReadOnly = !e_mnozstvi;
            else ucPRTabCen.c1BoxMnozstvi.ReadOnly = true;

            ucPRTabCen.c1BoxMnozstvi.TabStop = ucPRTabCen.c1BoxMnozstvi.Enabled && !ucPRTabCen.c1BoxMnozstvi.ReadOnly;
        }

        /// <summary>
        /// Each flag is true only when the control is both Enabled and not ReadOnly, so the answer
        /// reflects the current UI state rather than any rule.
        /// </summary>
        private void VratEnable2(out bool Eproduktivita, out bool Ehdoba)
        {
            Eproduktivita =ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Enabled &&
                  !ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly;
            Ehdoba = ucPRTabCen.c1PocetDnu.Enabled && !ucPRTabCen.c1PocetDnu.ReadOnly;
        }
        /// <summary>
        /// Both flags start false, so a quantity type outside 0–4 leaves everything disabled. Type
        /// 0 allows editing the quantity only when the measurement text is null or contains neither
        /// "&lt;vy&gt;" nor "&lt;vysledek&gt;", and there are no addenda or the invoiced quantity
        /// equals the original one. For example, "2*3" with no addenda gives true, while text
        /// containing "&lt;vy&gt;" gives false.
        /// </summary>
        private void VratEnable(out bool Emnozstvi, out bool EhmotnostAsute)
        {

            Emnozstvi = false;
            EhmotnostAsute = false;
            int index=vykazVymer1.DodatkyTypMnozstvi.VybranaHodnota;
            switch (index)
            {
                case 0:

                    if (vykazVymer1._Vymera == null || (vykazVymer1._Vymera.IndexOf("<vy>") < 0 && vykazVymer1._Vymera.IndexOf("<vysledek>") < 0))
                        if (vykazVymer1._PocetDodatku == 0 || vykazVymer1._MnozstviFakturovatelne == vykazVymer1._MnozstviPuvodni)
                            Emnozstvi = true;
                        else
                            Emnozstvi = false;
                    else
                        Emnozstvi = false;
                    EhmotnostAsute = true;
                    break;
                case 1:
                    Emnozstvi = false;
                    EhmotnostAsute = true;
                    break;
                case 2:
                case 3:
                case 4:
                    Emnozstvi = EhmotnostAsute = false;
                    break;
            }

            // Weight/debris editing is switched off again when the item is priced as Variantni at
            // variant level and Realizacni at PR level.
            if (EhmotnostAsute)
            {
                if (EhmotnostAsute
                    && Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Variantni
                    && Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Realizacni)
                    EhmotnostAsute = false;
    
                else
                    EhmotnostAsute = true;
            }
        } 

        /// <summary>
        /// Returns the stored start date when there is one; otherwise it falls back to the
        /// predecessor node's start, which is DateTime.Now when the predecessor is of an unhandled
        /// node type.
        /// </summary>
        public DateTime VratZahajeni()
        {
            if (Row0["zahajeni"] != DBNull.Value)
                return (DateTime)Row0["zahajeni"];
            else
            {
                DateTime zahajeni, dokonceni;
                VratDatumyPredchudce(out zahajeni, out dokonceni);
                return zahajeni;
            }
        }

        /// <summary>
        /// Reads the dates from the predecessor's schedule element: the item itself, the variant,
        /// the stage, or the parent of a building part. Both dates default to the current time, and
        /// false is returned for any other node type; VratZahajeni ignores that result.
        /// </summary>
        private bool VratDatumyPredchudce(out DateTime zahajeni, out DateTime dokonceni)
        {
            zahajeni = dokonceni = DateTime.Now;
            switch (uzelPredchVybrane.TypUzlu)
            {
                case TYP_UZLU.Polozka:
                    IPolozkaRozpoctu p = (IPolozkaRozpoctu)AktualniV.Varianta.IVar.VratPolozkuRozpoctu(uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
                    zahajeni = (p as IPrvekHarmonogram).Zahajeni;
                    dokonceni = (p as IPrvekHarmonogram).Dokonceni;
                    return true;
                case TYP_UZLU.Varianta: 
                    zahajeni = (AktualniV.Varianta.IVar as IPrvekHarmonogram).Zahajeni;
                    dokonceni = (AktualniV.Varianta.IVar as IPrvekHarmonogram).Dokonceni;
                    return true;
                case TYP_UZLU.Etapa:
                    IEtapa e = (IEtapa)AktualniV.Varianta.IVar.VratEtapu(uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
                    zahajeni = (e as IPrvekHarmonogram).Zahajeni;
                    dokonceni = (e as IPrvekHarmonogram).Dokonceni;
                    return true;
                case TYP_UZLU.StavebniDil:
                    IStavebniDil sd = AktualniV.Varianta.IVar.VratStavebniDil(uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
                    zahajeni = (sd.Parent as IPrvekHarmonogram).Zahajeni;
                    dokonceni = (sd.Parent as IPrvekHarmonogram).Dokonceni;
                    return true;
            }
            return false;


        }

         #endregion
        #region AKCE
        //pohyb v uzlech

        public void KalukulaceAkce(object sender, EventArgs e)
        {
            // Decides whether the argument is forwarded to AkceHandler at the end. It stays true
            // for everything except calculation actions handled by a case of the switch.
            bool akce_predana = true;
            //pokud to je mé interní nastavení akcí, vykonej se zde
            c1TextBoxMyExt t = new c1TextBoxMyExt(true);

            // For calculation actions, PovedloSe starts as true. Cases that only reload a control
            // from Row0 (PR_Prebrat_Vykon, PR_Zmena_MJ) reset it to false, and unknown actions are
            // marked unsuccessful and forwarded.
            if (e != null && e is AkceKalkulaciArg)
            {
                akce_predana = false;
                (e as AkceKalkulaciArg).PovedloSe = true;
                switch ((e as AkceKalkulaciArg).Akce)
                {
                    // přebírání z DB
                    case TypAkce.PR_Prebrat_Vykon: ucPRTabCen.checkBoxPrebiratVykon.Checked = DBHelper.VratBool(Row0, "prebirat_vykon", false); (e as AkceKalkulaciArg).PovedloSe = false; break;
                    case TypAkce.PR_Zmena_Doby: c1PocetDnu_Validated(t, EventArgs.Empty); break;
                    case TypAkce.PR_Zmena_Vykonu: c1BoxProduktivita_Validated(t, EventArgs.Empty); break;
                   // The price tab is told about the action first, and then the quantity is
                   // validated as if the user had left the quantity box.
                   case TypAkce.PR_Zmena_Mnozstvi: ucPRTabCen.AkceZKalkulaci((e as AkceKalkulaciArg).Akce);  c1tBoxMnozstvi_Validated(t, EventArgs.Empty);  break;
                    case TypAkce.PR_Zmena_MJ: ucPRTabCen.ucAutoLookMJ.likeTextBox.KodX = Row0["k_mj"]; (e as AkceKalkulaciArg).PovedloSe = false; break;
                    // The control is first reloaded from Row0, so the validation that follows
                    // works with the stored currency price, not with stale text.
                    case TypAkce.PR_Zmena_JOC_mena: ucPRTabCen.c1BoxJOC_mena.Value = Row0["joc_mena"]; ucPRTabCen.AkceZKalkulaci((e as AkceKalkulaciArg).Akce); c1BoxJOC_mena_Validated(t, EventArgs.Empty); break;
                    case TypAkce.PR_Zmena_JOC: ucPRTabCen.c1BoxJOC.Value = Row0["joc"]; ucPRTabCen.AkceZKalkulaci((e as AkceKalkulaciArg).Akce);  c1BoxJOC_Validated(t, EventArgs.Empty); break;
                    // The checkbox is set to the inverse of the stored fix_cena value, defaulting
                    // to false, so it shows checked when nothing is stored.
                    case TypAkce.PR_Fixni: ucPRTabCen.checkBoxFixni.Checked = !DBHelper.VratBool(Row0, "fix_cena", false); break;
                    case TypAkce.PR_Vykon_Vymera: buttonVVProduktivita_Click(null,null); break;
                    default: akce_predana = true; (e as AkceKalkulaciArg).PovedloSe = false;  break;
                } 
            }
            else if (e != null && e is AkceEnablovani)
            {
                // Enablement queries are answered by filling the argument's flags from both
                // helpers; the variables are reused for the second pair. akce_predana stays true,
                // so the filled argument is also forwarded.
                bool ef, eh;
                VratEnable(out ef, out eh);
                (e as AkceEnablovani).ENhmotnostiAsuti = eh;
                (e as AkceEnablovani).ENmnozstvi = ef;
                VratEnable2(out ef, out eh);
                (e as AkceEnablovani).ENproduktivity = ef;
                (e as AkceEnablovani).ENdoby = eh;
           }

            if (akce_predana && AkceHandler != null) AkceHandler(sender, e);
        }
        /// <summary>
        /// Converts a tree node carrying a NodeTag into a TREE_Selected action. The switch has no
        /// case for it, so it always reaches AkceHandler; nodes without a NodeTag are ignored.
        /// </summary>
        public void SelectedVRozpadu(TreeNode uzel)
        {
            if (uzel!=null && uzel.Tag!=null && uzel.Tag is NodeTag)
            {
                NodeTag nt = (NodeTag)uzel.Tag;
                AkceKalkulaciArg akce=new AkceKalkulaciArg(nt.kod, TypAkce.TREE_Selected, nt.typ);
                KalukulaceAkce(this, akce);
            }
           
        }


        #endregion

        #region UCTOVA KONSTRUKCE.NASTAVOVANI
        /// <summary>
        /// prebira z DZ
        /// </summary>
        /// <param name="e"></param>
        public void PretahovaniZDZ(PrebiraniArg e)
        {
            if (e != null)
            {
                // Only the three copy actions run KopieUdajuZDZ_2 with the first code in e.Kod.
                // Plan nodes pass true as the fifth argument and other nodes pass false. Any other
                // action goes to KalukulaceAkce and returns before the grid refresh.
                if  (e.Akce == PrebiraniAkce.UdajeRozpad || e.Akce == PrebiraniAkce.JenRozpad || e.Akce == PrebiraniAkce.JenUdaje ){
                    
                        if (e.Typ != TYP_UZLU.Plan)
                          KopieUdajuZDZ_2(e.KodDZ, e.Kod[0], e.Typ, e.CenovaUroven, false, true, VetaDT.Rows[0]);
                        else
                            KopieUdajuZDZ_2(e.KodDZ, e.Kod[0], e.Typ, e.CenovaUroven, true, true, VetaDT.Rows[0]);
                    

                }
                else
                {
                    KalukulaceAkce(this, e);
                    return;
                }
                // After copying, the subcontract grid is refreshed with the unit price, but only
                // when JOC holds a value.
                if (ucPRTabCen.c1BoxJOC .Value != DBNull.Value)
                    ucPRDodRezim1.dataGrid.RefreshOCTabulkySubd(ucPRTabCen.c1BoxJOC.Value);
   
            }
        }

        /// <summary>
        /// prebira z DZ
        /// </summary>
        private void PretahovaniZDZ(bool udaje, bool rozpad, bool dotaz)
        {
            //jesktliže je prázdný textbox, neprebere se...
            if (ucAutoLookUpTextBox1.likeTextBox.Text != "")
            {
                DataRow rVeta = VetaDT.Rows[0];
                int _kod_DZ =Vratk_DZ(rVeta);
                // Nothing is copied unless Vratk_DZ yields a positive DZ code for the current
                // record.
                if (_kod_DZ > 0)
                {
                     string _polozka = ucAutoLookUpTextBox1.likeTextBox .Text;
                     // The DZ item's node type is derived from the row's typ_ciselniku byte.
                     TYP_UZLU _typ_dz_pol = AspeShared.Uzle_TypoveKonverze.typ_uzluZtyp_ciselniku((TypCiselniku_C_KV_TYPY)(byte)rVeta["typ_ciselniku"]);
                    int kod_zdroj;
                    // For a building part or item predecessor, the source lookup is narrowed to a
                    // building part only when the variant property SK_SD_je_DZ is true. Otherwise
                    // kod_pod_dz stays DBNull and the lookup gets no narrowing value.
                    if (uzelPredchVybrane.TypUzlu ==  TYP_UZLU.StavebniDil ||uzelPredchVybrane.TypUzlu ==  TYP_UZLU.Polozka)
                    {
                        object kod_pod_dz = DBNull.Value;
                        if ((bool)AktualniV.Varianta.IVar.VratVlastnost("SK_SD_je_DZ"))
                        {
                            if (uzelPredchVybrane.TypUzlu ==  TYP_UZLU.Polozka)
                            {
                                IPrvek sd = AktualniV.Varianta.IVar.ParentSpecif(TYP_UZLU.StavebniDil, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
                                if (sd is IStavebniDil)
                                    kod_pod_dz = (sd as IStavebniDil).KodVety;
                            }
                            else
                                kod_pod_dz = uzelPredchVybrane.Kod;
                        }
                        kod_zdroj = AktualniV.Varianta.IVar.DohledejZdrojPRvDZ(_polozka, _kod_DZ, _typ_dz_pol, kod_pod_dz);

                    }
                    else
                        kod_zdroj = AktualniV.Varianta.IVar.DohledejZdrojPRvDZ(_polozka, _kod_DZ, _typ_dz_pol);
                    // A source code of 0 or less means nothing was found, so no question is asked
                    // and nothing is copied.
                    if (kod_zdroj > 0)
                    {
                        DialogResult result1 = DialogResult.Yes;
                        DialogResult result2 = DialogResult.Yes;
                        // With dotaz set, the user confirms the transfer first and then,
                        // separately, the breakdown; without it both answers count as Yes. For
                        // example, answering Yes then No clears rozpad, so only the data is copied
                        // when udaje is set. The price level -1 is passed.
                        if (dotaz)
                        {
                             result1 = MessageBox.Show(this, StringResource.GetString("strDoYouWantTransferDataFromDB" ), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk  );
                            if (result1 == DialogResult.Yes)
                                 result2 = MessageBox.Show(StringResource.GetString("strBringingOfBreakUp" ) + "?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        }
                        rozpad = rozpad && result2 == DialogResult.Yes;
                        if (result1 == DialogResult.Yes && (rozpad||udaje))
                            KopieUdajuZDZ_2 (_kod_DZ, kod_zdroj, _typ_dz_pol , -1, rozpad, udaje, rVeta);
                    }

                }
            }
        }

        #endregion
        #region SPECIA
        /// <summary>
        /// nastavi varinatu promenne
        /// Prepocita, vymeru a faktory, ktery nemusi mit danou promennou,
        /// </summary>
        public void PrepoctiVVkvuliPromennym()
        {
            // Recalculation happens only for Variantni pricing; otherwise the breakdown is left as
            // it is.
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Variantni)
            {
                // The item's current quantity, productivity and day count are loaded into the form
                // as floats, so expressions that use MN, VY or PD evaluate with these values.
                _frmVV.PrMnozstvi = Convert.ToSingle(VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi"]);
                _frmVV.PrVykon = Convert.ToSingle(VetaDS.Tables["r_polozky"].Rows[0]["produktivita"]);
                _frmVV.PrPocetDni = Convert.ToSingle(VetaDS.Tables["r_polozky"].Rows[0]["pocet_dnu"]);
                _frmVV.PouzivatPromenne = true;
                _frmVV.PocetDesetinnychMist = vykazVymer1._PocetDesetinnychMist;    
                bool jeVZavorce = false;
                bool zmenarozpadu = false;
                // Deleted rows are skipped, and the form is reloaded before each row so one row's
                // evaluation does not carry into the next.
                foreach (DataRow rPol in VetaDS.Tables["r_polozky_kalk"].Rows)
                {
                    if (rPol.RowState != DataRowState.Deleted)
                    {

                        jeVZavorce = false;
                        _frmVV.MyReload();
                        if (rPol["vymera_faktor"] != DBNull.Value)
                        {
                            string v = rPol["vymera_faktor"].ToString().Trim();
                            // Only factor expressions containing MN, VY or PD are re-evaluated.
                            // The Xml round trip stores the editor's form of the text, and a NaN
                            // result leaves the numeric factor unchanged.
                            if (v.IndexOf("MN") >= 0 || v.IndexOf("VY") >= 0 || v.IndexOf("PD") >= 0)
                            {
                                _frmVV._vykazVymer.Xml = v;
                                rPol["vymera_faktor"] = _frmVV._vykazVymer.Xml;
                                if (!double.IsNaN(_frmVV._vykazVymer.PosledniVysledek))
                                {
                                    rPol["faktor"] = Convert.ToDecimal(_frmVV._vykazVymer.PosledniVysledek);
                                }
                                jeVZavorce = true;
                                zmenarozpadu = true;

                            }

                        }
                        // Same treatment for the measurement expression, whose result goes into
                        // the norma column.
                        if (rPol["vymera"] != DBNull.Value)
                        {
                            string v = rPol["vymera"].ToString().Trim();
                            if (v.IndexOf("MN") >= 0 || v.IndexOf("VY") >= 0 || v.IndexOf("PD") >= 0)
                            {
                                _frmVV._vykazVymer.Xml = v;
                                rPol["vymera"] = _frmVV._vykazVymer.Xml;
                                if (!double.IsNaN(_frmVV._vykazVymer.PosledniVysledek))
                                {
                                    rPol["norma"] = Convert.ToDecimal(_frmVV._vykazVymer.PosledniVysledek);
                                }
                                jeVZavorce = true;
                                zmenarozpadu = true;
                            }

                        }
                        // Each changed row is recalculated at once; the prices from the whole
                        // breakdown are recomputed only once, after the loop, and only if some row
                        // changed.
                        if (jeVZavorce) ucStromRozpadu1.PrepocitejRadekKvuliZmeneSystemPromennych((Int32)(rPol["kod"]));
                    }

                }
                if (zmenarozpadu) ucStromRozpadu1.VypocetCenZPolozekRozpadu();


            }
        }
        #endregion

        #region Mnozstvi a dod
        public void spoctiMnozstvi()
        {
            // prcSpoctiMozstvi marks that a computation is running. Type 0 does nothing here,
            // because the original quantity then comes from the measurement result.
            prcSpoctiMozstvi = true;
            int index = vykazVymer1.DodatkyTypMnozstvi.VybranaHodnota;
            switch (index)
            {
                case 0:
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    // For types 1–4, the item computes the quantity for that type. The flag is
                    // cleared before the invoiced-quantity handler is called, so that handler sees
                    // no computation in progress.
                    double mn = (double)(Aktualni_IPrvek as IPolozkaRozpoctu).VratMnozstviDleTypu(index);
                    vykazVymer1.VykazVymerDodatky._MnozstviPuvodni = mn;
                    prcSpoctiMozstvi = false;
                    vykazVymer1__MnozstviFakturovatelneChanged(null, null);
                    break;
            }
            prcSpoctiMozstvi = false;
            NastavEnabledMnozstvi();
        }

        #endregion


        #region Naplneni comboboxu a control eventu

        /// <summary>
        /// A blank row with a null kod is put at the top unless the first row already has a null
        /// kod, so repeated calls do not stack blank rows.
        /// </summary>
        private void NaplnComboKlasifikace(DataTable dt)
        {
            //nova, pri zalozeni null nebo nic tam neni
            DataRow rNew = dt.NewRow(); 
            rNew["kod"] = DBNull.Value;
            rNew["nazev"] = "";
            if (dt.Rows.Count == 0)                   
                dt.Rows.InsertAt(rNew, 0);
            else
                if (dt.Rows[0]["kod"] != DBNull.Value)
                   dt.Rows.InsertAt(rNew, 0);
            
            ucPRNDS1.comboBoxKlasifikace.DataSource = dt;
            ucPRNDS1.comboBoxKlasifikace.DisplayMember = "nazev";
            ucPRNDS1.comboBoxKlasifikace.ValueMember = "kod";
        }

        /// <summary>
        /// Only items get the quantity-type list. Combo events are suppressed while it is filled.
        /// When the parent item sums its children's quantities, the second row is marked Deleted.
        /// </summary>
        private void NaplnComboTypMnozstvi(DataTable dt)
        {

            if (Aktualni_IPrvek .TypPrvku== TYP_UZLU.Polozka)
            {
                vykazVymer1._ZakazatUdalostiNaComboTypMnozstvi = true ;
                if (uzelPredchVybrane.TypUzlu == TYP_UZLU.Polozka  && (AktVarianta.JeNadrazenaPolSeSouctemMnozstvi(uzelPredchVybrane.Kod)))
                    dt.Rows[1].Delete();
                vykazVymer1.DodatkyTypMnozstvi.FillCombo( dt );
                vykazVymer1._ZakazatUdalostiNaComboTypMnozstvi = false ;
            }


        }

        /// <summary>
        /// Selects the combo row whose hodnota equals the given type. If no row matches, the
        /// selection is left as it was, but typ_mnozstvi is still written after enablement has been
        /// recomputed.
        /// </summary>
        public void NastavTypMnozstvi(int typ_mnozstvi)
        {
            DataTable dt = (DataTable)vykazVymer1.DodatkyTypMnozstvi.DataSource;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (typ_mnozstvi  == (int)dt.Rows[i]["hodnota"])
                {
                    vykazVymer1.DodatkyTypMnozstvi.SelectedIndex = i;
                    break;
                }
            }
            NastavEnabledMnozstvi();
            VetaDT.Rows[0]["typ_mnozstvi"] = typ_mnozstvi ;
        }

        #region Événements de cmb - akce s BindingSource

        /// <summary>
        /// A negative value resets the selection to the first entry. For type 0, the editor's last
        /// result becomes the original quantity unless it is NaN.
        /// </summary>
        private void DodatkyTypMnozstvi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vykazVymer1.DodatkyTypMnozstvi.VybranaHodnota  < 0)
                vykazVymer1.DodatkyTypMnozstvi.SelectedIndex = 0;
            VetaDT.Rows[0]["typ_mnozstvi"] = vykazVymer1.DodatkyTypMnozstvi.VybranaHodnota ;
            if (vykazVymer1.DodatkyTypMnozstvi.VybranaHodnota == 0  && !Double.IsNaN(vykazVymer1.VykazVymerEdit.PosledniVysledek ))
                vykazVymer1.VykazVymerDodatky._MnozstviPuvodni = vykazVymer1.VykazVymerEdit.PosledniVysledek ;
        }

        private void cmbDodatek_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void textBoxPolozka_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+M copies only the breakdown from DZ, without asking the user.
            if (e.Control && e.KeyCode == Keys.M) PretahovaniZDZ(false , true ,false);
        }

        /// <summary>
        /// Flags that other code reads to learn whether the mark, name or variant was changed
        /// during editing.
        /// </summary>
        public bool ZmenaZnacky 
        {
            get{return zmena_znacky ;}
            set { zmena_znacky = value; }
        }
        public bool ZmenaNazvu
        {
            get { return zmena_nazvu; }
            set { zmena_nazvu = value; }
        }

        public bool ZmenaVarianty
        {
            get { return zmena_varianty; }
            set { zmena_varianty = value; }
        }
        /// <summary>
        /// Reacts only when the trimmed mark text differs from the last one handled. Saved records
        /// (KodVety &gt; 0) ask before copying; new records copy data and breakdown without asking.
        /// </summary>
        private void textBoxPolozka_Validated(object sender, EventArgs e)
        {
            
            if (_posledniZnacka.Trim() != ucAutoLookUpTextBox1.likeTextBox.Text.Trim())
            {
                _posledniZnacka = ucAutoLookUpTextBox1.likeTextBox.Text.Trim();
                ZmenaZnacky = true;
                if (KodVety>0)
                    PretahovaniZDZ(true,true,true );
                else
                    PretahovaniZDZ(true, true, false);
            }
        }
        #endregion

    #endregion
    }
}

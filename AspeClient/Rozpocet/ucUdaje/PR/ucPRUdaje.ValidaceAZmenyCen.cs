/*
 * Keeps a budget item's fields consistent while the user edits them: productivity, day count,
 * quantity, start and completion dates, and the unit prices JOC and JNC. Editing productivity, day
 * count or quantity recomputes the other two. The day count can then go through
 * VyvolejZmenuDatumuDokonceniSPoctemDni, which moves the dates on the calendar, and
 * AktualizujMnVykonZpet, which writes the resulting whole day count and productivity back. The
 * flags MenimProduktivitu and MenimDenniVykon stop the productivity and day-count handlers from
 * recomputing each other. Unit price edits go through JOC_zmena and JNC_zmena into the rozpis tree
 * or into IniciujPrepocet. Results calculated in the trees come back through the event handlers
 * into ucPRTabCen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace;
using AspeClient.modulAspe;
using AspeSdilene;
using AspeServer.Interface;
using C1.Win.C1Input;
using AspeSdilene.Enums;
using AspeShared;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.SdileneCtrls;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Udaje polozky rozpoctu
    /// </summary>
    public partial class ucPRUdaje : ucUdajeBase
    {
        #region pretizeni
        /// <summary>
        /// Decides how a k_typ_pkv value is taken over. DBNull gives NastavNaNeurceno. A value
        /// found in the table from VratUdajeStromKV0(0) gives PrevzitPrimo. Any other value opens
        /// frmVyberPKV so the user can pick a replacement. If the dialog is confirmed with no
        /// selected node, or the chosen row has a DBNull k_typ_pkv, the result stays PrevzitPrimo
        /// and the original value is passed through unchanged.
        /// </summary>
        PrevzetiPKV ZkontrolujPripustnouPKV(object obj_k_typ_pkv, out object new_k_typ_pkv)
        {
            PrevzetiPKV vysl = PrevzetiPKV.PrevzitPrimo;
            new_k_typ_pkv = 0;
            if (obj_k_typ_pkv == DBNull.Value)
            {
                //Pokud je v textove hodnote hodnota prazdna dosadi se tato " - neurceno - "
                vysl = PrevzetiPKV.NastavNaNeurceno;
            }
            else
            {
                DataTable dt = AktVarianta.VratUdajeStromKV0(0);
                // Rows.Find needs a primary key, so the key is set on the k_typ_pkv column before
                // the lookup.
                dt.PrimaryKey = new[] { dt.Columns["k_typ_pkv"] };

                if (dt.Rows.Find(obj_k_typ_pkv) == null)
                {
                    //dt NEobsahuje hodnotu
                    using (frmVyberPKV frm = new frmVyberPKV())
                    {
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (frm.treeView1.SelectedNode != null)
                            {
                                // A node that CurrentSelectable rejects cannot be taken over, so
                                // the item falls back to the undetermined type.
                                if (frm.treeView1.CurrentSelectable())
                                {
                                    DataRow dr = (DataRow)frm.treeView1.SelectedNode.Tag;
                                    if (dr["k_typ_pkv"] != DBNull.Value)
                                    {
                                        new_k_typ_pkv = ((int)dr["k_typ_pkv"]);
                                        vysl = PrevzetiPKV.PrevzitZVyberu;
                                    }
                                }
                                else
                                {
                                    vysl = PrevzetiPKV.NastavNaNeurceno;
                                }
                            }
                        }
                        else
                            vysl = PrevzetiPKV.NastavNaNeurceno;
                    }
                }
                else
                {
                    //dt obsahuje hodnotu
                    vysl = PrevzetiPKV.PrevzitPrimo;
                }
            }

            // Maps the decision to the out value. NastavNaNeurceno gets the undetermined type from
            // KalkVzorec, PrevzitPrimo keeps the input, and PrevzitZVyberu keeps the value already
            // taken from the dialog.
            if (vysl == PrevzetiPKV.NastavNaNeurceno)
                new_k_typ_pkv = AktVarianta.KalkVzorec.Vrat_k_typ_pkv_neurceno();
            else if (vysl == PrevzetiPKV.PrevzitPrimo)
                new_k_typ_pkv = obj_k_typ_pkv;


            return vysl;
        }
        #endregion pretizeni

        #region pretizeni

        /// <summary>
        /// Runs when productivity was edited. If the value differs from the row, it is stored and
        /// the day count becomes mnozstvi / productivity. For example, 120 units at 8 per day give
        /// pocet_dnu 15. The divisor is parsed from the text box text, not from the row.
        /// </summary>
        private void c1BoxProduktivita_Validated(object sender, EventArgs e)
        {
            // MenimDenniVykon is set while c1PocetDnu_Validated is running. Returning here keeps
            // the two handlers from recomputing each other in a loop.
            if (MenimDenniVykon)
                return;
            if (GlobalObj.VratJakoDecimalIDBnull(ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Value) !=
                GlobalObj.VratJakoDecimalIDBnull(Row0["produktivita"]))
            {
                // While this flag is set, c1PocetDnu_Validated returns at once if it runs because
                // of the control update below.
                MenimProduktivitu = true;
                Row0["produktivita"] = GlobalObj.VratJakoDecimalIDBnull(ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Value);
                Row0["pocet_dnu"] = 0; // pokud je nulove MJ cena nebo vykon, nesmi to hazet vyjimky
                if (Row0["mnozstvi"] != DBNull.Value && (decimal)Row0["mnozstvi"] != 0)
                {
                    if (Row0["produktivita"] != DBNull.Value && (decimal)Row0["produktivita"] != 0)
                    {
                        Row0["pocet_dnu"] = (decimal)Row0["mnozstvi"] / GlobalObj.VratJakoDecimalIDBnull(
                            ((SdileneCtrls.TextBoxs.AspeTextBox)ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox).txtBox.Text);
                        ucPRTabCen.c1PocetDnu.Value = (decimal)Row0["pocet_dnu"];
                    }
                }
                // The date recomputation can overwrite pocet_dnu and productivity again with a
                // whole day count. For example, 15.2 days is rounded up to 16, and productivity
                // becomes 120 / 16 = 7.5.
                VyvolejZmenuDatumuDokonceniSPoctemDni(Row0["pocet_dnu"], sender);
                // Only a Smluvni variant with prebirat_vykon set pushes the new productivity into
                // the norms of the rozpad tree.
                if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Smluvni && object.Equals(Row0["prebirat_vykon"], true))
                {
                    ucStromRozpadu1.ZmenNormuNaTypechVykon((decimal)Row0["produktivita"]);
                }
                PrepoctiVVkvuliPromennym();

            }
            // Cleared on both paths, including when nothing changed, so the next day-count edit is
            // not blocked.
            MenimProduktivitu = false;

        }

        /// <summary>
        /// The mirror of c1BoxProduktivita_Validated: an edited day count gives productivity =
        /// mnozstvi / pocet_dnu. For example, 120 units over 16 days give 7.5.
        /// </summary>
        private void c1PocetDnu_Validated(object sender, EventArgs e)
        {
            if (MenimProduktivitu)
                return;
            if (GlobalObj.VratJakoDecimalIDBnull(Row0["pocet_dnu"]) != GlobalObj.VratJakoDecimalIDBnull(ucPRTabCen.c1PocetDnu.Value))
            {
                MenimDenniVykon = true;
                Row0["pocet_dnu"] = GlobalObj.VratJakoDecimalIDBnull(ucPRTabCen.c1PocetDnu.Value);
                // Reset to 0 first, so a zero or DBNull quantity or day count leaves productivity
                // at 0 instead of dividing.
                Row0["produktivita"] = 0;
                if (Row0["mnozstvi"] != DBNull.Value && (decimal)Row0["mnozstvi"] != 0)
                {
                    if (Row0["pocet_dnu"] != DBNull.Value && (decimal)Row0["pocet_dnu"] != 0)
                    {
                        Row0["produktivita"] = (decimal)Row0["mnozstvi"] / (decimal)Row0["pocet_dnu"];
                        ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Value = (decimal)Row0["produktivita"];
                    }
                }
                VyvolejZmenuDatumuDokonceniSPoctemDni(Row0["pocet_dnu"], sender);
                if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Smluvni && object.Equals(Row0["prebirat_vykon"], true))
                {
                    ucStromRozpadu1.ZmenNormuNaTypechVykon((decimal)Row0["produktivita"]);
                }
                PrepoctiVVkvuliPromennym();
            }
            MenimDenniVykon = false;
        }

        
        /// <summary>
        ///     Zaokrouhli predany decimal nahoru na cele cislo
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int ZaokrouhliNaCeleVyssi(decimal num)
        {
            int vysl = 0;
            var ost = num - decimal.Truncate(num);
            if (num > Int32.MaxValue)
                num = Int16.MaxValue;
            if (ost > 0.00001M)
                vysl = Convert.ToInt32(decimal.Truncate(num)) + 1;
            else
                vysl = Convert.ToInt32(decimal.Truncate(num));
            return vysl;
        }

        /// <summary>
        /// Recomputes start and completion dates from a day count. It only acts when the value is
        /// present and the variant's typ_hgm is non-zero. It returns true when it wrote a new day
        /// count and productivity back through AktualizujMnVykonZpet.
        /// </summary>
        private bool VyvolejZmenuDatumuDokonceniSPoctemDni(object objPlusDni, object sender)
        {
            int objPlusDniInt;
            bool vysl = false;


            if (objPlusDni != null && objPlusDni != DBNull.Value && (byte)((IRstrom)AktVarianta).VratVlastnost("typ_hgm") != 0)
            {
                // Rounds the day count up to whole working days. A negative result leaves the
                // dates untouched.
                objPlusDniInt = Convert.ToInt32(ZaokrouhliNaCeleVyssi((decimal)objPlusDni));
                if (objPlusDniInt >= 0)
                {
                    DateTime datZacatek;
                    DateTime datDokonceni;

                    
                    // A new item takes its start and end limits from its predecessor. If
                    // VratDatumyPredchudce fails, nothing is written and the method returns false.
                    if (isNew())
                    {
                        DateTime datumZrozp;
                        DateTime datumDoRozp;

                        var datUzaverky = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("dat_uzaverky");

                        if (VratDatumyPredchudce(out datumZrozp, out datumDoRozp) == false)
                            return vysl;

                        // If the variant's closing date is on or after the predecessor's start,
                        // work starts on the day after closing. For example, a start on day 1 and
                        // closing on day 10 give a start on day 11.
                        if (datUzaverky != null && datUzaverky is DateTime &&
                            ((DateTime)datUzaverky >= datumZrozp))
                        {
                            datumZrozp = (((DateTime)datUzaverky).AddDays(1));
                        }

                        DateTime datumDokonceni = AspeSdilene.Kalendar.Instance.VratDokonceni(datumZrozp, (objPlusDniInt));

                        Row0["zahajeni"] = (DateTime)datumZrozp;
                        Row0["dokonceni"] = datumDokonceni;

                        // Completion past the predecessor's end is clamped to that end. The
                        // working days in the shortened span then become the day count, and
                        // productivity is recomputed from them. For a new item, this clamp is the
                        // only case that returns true.
                        if (datumDokonceni > datumDoRozp)
                        {
                            Row0["dokonceni"] = (DateTime)datumDoRozp;
                            //zjistit pocet dni, spocitej zpet i pomery
                            int poctPracDniRozp = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datumZrozp, (DateTime)datumDoRozp);
                            vysl = true;
                            AktualizujMnVykonZpet(poctPracDniRozp, sender);
                        }
                        return vysl;
                    }

                    // An existing item keeps its stored start. Without one, it uses the start of
                    // the harmonogram element for the selected node.
                    if (Row0["zahajeni"] == DBNull.Value)
                    {
                        datZacatek = ((IPrvekHarmonogram)AktualniV.Varianta.IVar.VratPolozkuRozpoctu(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom)).Zahajeni;
                    }
                    else
                    {
                        datZacatek = (DateTime)Row0["zahajeni"];
                    }
                    // Working days inside the r_polozky_preruseni intervals are added to the span
                    // before completion is computed, then subtracted again when the day count is
                    // derived. Interruptions therefore push completion out without raising the day
                    // count.
                    int preruseni = 0;

                    if (VetaDS.Tables.Contains("r_polozky_preruseni"))
                    {
                        foreach (DataRow dr in VetaDS.Tables["r_polozky_preruseni"].Rows)
                        {
                            preruseni += AspeSdilene.Kalendar.Instance.PocetPracovnichDni((DateTime)dr["Od"], (DateTime)dr["Do"]);
                        }
                    }
                    datDokonceni = AspeSdilene.Kalendar.Instance.VratDokonceni(datZacatek, objPlusDniInt + preruseni);
                    IPrvekHarmonogram prvek = (IPrvekHarmonogram)Aktualni_IPrvek;
                    // ZkontrolujDatumy may change both dates by reference, so the day count is
                    // recomputed from the adjusted dates.
                    prvek.ZkontrolujDatumy(ref datZacatek, ref datDokonceni);
                    int poctPracDni = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(datZacatek, datDokonceni) - preruseni;
                    // A floor of one day keeps the productivity division from running on zero or a
                    // negative value. For example, adjusted dates spanning 5 working days with 5
                    // interrupted days give 0, which becomes 1.
                    if (poctPracDni <= 0)
                        poctPracDni = 1;
                    Row0["zahajeni"] = datZacatek;
                    Row0["dokonceni"] = datDokonceni;
                    Row0["pocet_dnu"] = poctPracDni;
                    vysl = true;
                    AktualizujMnVykonZpet(poctPracDni, sender);
                }
            }
            return vysl;
        }

        /// <summary>
        /// Writes the final day count to the row and the control, then sets productivity = mnozstvi
        /// / NovyPocet. For example, 120 over 16 gives 7.5. A zero day count, or a non-decimal
        /// quantity such as DBNull, instead stores the string form of 0 in both the row and the
        /// text box.
        /// </summary>
        private void AktualizujMnVykonZpet(int NovyPocet, object sender)
        {
            Row0["pocet_dnu"] = NovyPocet;
            ucPRTabCen.c1PocetDnu.DecimalValue = NovyPocet;
            decimal vysl;
            string zprava;
            try
            {
                vysl = (decimal)Row0["mnozstvi"] / (decimal)NovyPocet;
                Row0["produktivita"] = vysl;
                ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Text = vysl.ToString();
            }
            catch (DivideByZeroException)
            {
                Row0["produktivita"] = (ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Text =
                    zprava = 0.0M.ToString());
            }
            catch (InvalidCastException)
            {
                Row0["produktivita"] = (ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Text =
                    zprava = 0.0M.ToString());
            }
        }

        /// <summary>
        /// Does nothing while UI_On is false. prebirat_vykon is written to the row, and the norms
        /// updated, only when the box is checked on a Smluvni variant priced by Rozpad. Any other
        /// change only sets PrebiratNormuProVK.
        /// </summary>
        private void checkBoxPrebiratVykon_CheckedChanged(object sender, EventArgs e)
        {
            if (!UI_On)
                return;
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Smluvni &&
                Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpad && ucPRTabCen.checkBoxPrebiratVykon.Checked == true)
            {
                Row0["prebirat_vykon"] = ucPRTabCen.checkBoxPrebiratVykon.Checked;
                ucStromRozpadu1.ZmenNormuNaTypechVykon((decimal)Row0["produktivita"]);
            }
            ucStromRozpadu1.PrebiratNormuProVK = ucPRTabCen.checkBoxPrebiratVykon.Checked;

        }

        /// <summary>
        /// Acts only when the sender reports a change and the quantity is not DBNull. It refreshes
        /// the grid's subdivision quantities, then recomputes the day count as mnozstvi /
        /// productivity whenever both are non-zero.
        /// </summary>
        private void c1tBoxMnozstvi_Validated(object sender, EventArgs e)
        {
            if ((sender as c1TextBoxMyExt).JeZmenen && Row0["mnozstvi"] != DBNull.Value)
            {
                ucPRDodRezim1.dataGrid.RefreshMnozstviTabulkySubd2(Row0["mnozstvi"]);
                // Holds the day count from before the recomputation, or -1 when the cell holds no
                // decimal. The check below compares against it to decide whether the dates must
                // move.
                var stareMnozstvi = (Row0["pocet_dnu"] is decimal) ? (decimal)Row0["pocet_dnu"] : -1;
                if (Row0["mnozstvi"] != DBNull.Value && (decimal)Row0["mnozstvi"] != 0)
                {
                    //spocti pocet dni
                    if (Row0["produktivita"] != DBNull.Value && (decimal)Row0["produktivita"] != 0)
                    {

                        Row0["pocet_dnu"] = (decimal)Row0["mnozstvi"] / (decimal)Row0["produktivita"];
                        ucPRTabCen.c1PocetDnu.DecimalValue = (decimal)Row0["pocet_dnu"];
                    }
                }
                // Date recomputation is only attempted for Smluvni variants and only after the
                // comparison with the earlier day count finds a change. PrepoctiVVkvuliPromennym
                // runs either way.
                if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Smluvni &&
                    stareMnozstvi != GlobalObj.VratJakoDecimalIDBnull(Row0["pocet_dnu"]))
                {
                    VyvolejZmenuDatumuDokonceniSPoctemDni(Row0["pocet_dnu"], sender);
                }
                PrepoctiVVkvuliPromennym();
            }
        }
        /// <summary>
        /// Vydeli dve hodnoty a vysledek zaokrouhli na 6 desetinnych mist
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        private decimal VydelZaoHM(object o1, object o2)
        {
            try
            {
                return AspeClient.Tools.Matika.Round(StaticFce.O2D(o1) / StaticFce.O2D(o2), 6);
            }
            catch
            {
                return 0.0M;
            }
        }

        #endregion pretizeni

        #region jen nize uvedene nejsou pretizene

        /// <summary>
        /// For Zadavaci_Aktualizovana variants, only the grid's OC values are refreshed, and only
        /// when JOC holds a value. Otherwise a non-fixed price is pushed into the rozpis tree for
        /// Rozpis items, is left alone for Rozpad and Combo, and a fixed price starts a full
        /// recalculation.
        /// </summary>
        private void JOC_zmena(object newValue)
        {
            if (Aktualni.PolRozp != null && Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Zadavaci_Aktualizovana)
            {
                if (ucPRTabCen.c1BoxJOC.Value != DBNull.Value)
                {
                    ucPRDodRezim1.dataGrid.RefreshOCTabulkySubd(newValue);
                }
                return;
            }
            // VratFixJOC is DBNull exactly when checkBoxFixni is unchecked.
            if (VratFixJOC == DBNull.Value)
            {
                if (Aktualni.PolRozp != null)
                {
                    if (Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpis)
                    {
                        if (ucPRTabCen.c1BoxJOC.Value != DBNull.Value)
                        {
                            decimal soucet = 0.0M;
                            // When a later subdivision row carries 100 percent, the change goes
                            // through that row. Otherwise the need across the whole rozpis tree is
                            // recomputed from the new JOC.
                            DataRow drPruv = Radek100subd();
                            if (drPruv == null)
                                ucStromRozpisu21.PrepocitejPotrebuPodleJOC(
                                    (decimal)ucPRTabCen.c1BoxJOC.Value, true, out soucet);
                            else
                                ucStromRozpisu21.JNC_JOC_zmena_100procSubd(newValue, null, drPruv);
                        }
                    }
                    else if (Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpad)
                    {
                        return; //to ukazuji pouze
                    }
                }
                return;
            }
            IniciujPrepocet();
        }

        /// <summary>
        /// Finds the first row after row 0 of VetaDS.Tables[1] whose procento equals 100. This only
        /// happens when row 0 is not already 100 and there is more than one row. For example, 40,
        /// 100, 60 returns the second row, while 100, 100 returns null. Row 0 is read before the
        /// count is checked, so the table needs at least one row.
        /// </summary>
        private DataRow Radek100subd()
        {
            DataRow vysl = null;
            // Equals on a boxed decimal compares values regardless of scale, so both 100 and
            // 100.00 match. A value of any other type never matches.
            if (VetaDS.Tables[1].Rows[0]["procento"].Equals(100.0M) == false &&
                VetaDS.Tables[1].Rows.Count > 1)
            {
                int pocitadlo = 0;
                foreach (DataRow dr in VetaDS.Tables[1].Rows)
                {
                    if (pocitadlo != 0 && dr["procento"].Equals(100.0M))
                    {
                        vysl = dr;
                        break;
                    }
                    pocitadlo++;
                }
            }
            return vysl;
        }

        /// <summary>
        /// Works like JOC_zmena but has no fixed-price branch. Any non-DBNull JNC goes either to
        /// the 100 percent subdivision row or to a recomputation of the rozpis tree.
        /// </summary>
        private void JNC_zmena(object newValue)
        {
            if (Aktualni.PolRozp != null && Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Zadavaci_Aktualizovana)
            {
                return;
            }
            if (ucPRTabCen.c1BoxJNC.Value != DBNull.Value)
            {
                DataRow drPruv = Radek100subd();
                if (drPruv == null)
                    ucStromRozpisu21.PrepocitejPotrebuPodleJNC(
                        (decimal)ucPRTabCen.c1BoxJNC.Value);
                else
                    ucStromRozpisu21.JNC_JOC_zmena_100procSubd(null, newValue, drPruv);
            }


        }

        /// <summary>
        /// Passes c1BoxJOC's value multiplied by ucPRTabCen.KurzNaV on to JOC_zmena.
        /// c1BoxJOC_mena's read-only state gates both JOC handlers, and UI_c1Boxes always sets it
        /// together with c1BoxJOC's.
        /// </summary>
        private void c1BoxJOC_mena_Validated(object sender, EventArgs e)
        {
            if (ucPRTabCen.c1BoxJOC_mena.ReadOnly == true)
                return;
            if ((sender as c1TextBoxMyExt).JeZmenen)
                this.JOC_zmena(StaticFce.O2D(ucPRTabCen.c1BoxJOC.Value) * ucPRTabCen.KurzNaV);
        }

        private void c1BoxJOC_Validated(object sender, EventArgs e)
        {
            if (ucPRTabCen.c1BoxJOC_mena.ReadOnly == true)
                return;
            if ((sender as c1TextBoxMyExt).JeZmenen)
                JOC_zmena(ucPRTabCen.c1BoxJOC.Value);
        }

        private void c1BoxJNC_Validated(object sender, EventArgs e)
        {
            if (ucPRTabCen.c1BoxJNC.ReadOnly == true)
                return;
            if ((sender as c1TextBoxMyExt).JeZmenen)
                JNC_zmena(ucPRTabCen.c1BoxJNC.Value);
        }


        /// <summary>
        /// Hands the predecessor node to the drop-down, opens it and preselects the record's
        /// k_typ_sr. The tree is then positioned on the matching node, or on the first node when
        /// k_typ_sr is DBNull.
        /// </summary>
        private void ucAutoLookSR_OnThreeDotButtonClick(object sender)
        {
            ((DropDownT4)c1Drop1.DropDownForm).uzelPredchVybrane = uzelPredchVybrane;
            c1Drop1.OpenDropDown();
            c1Drop1.Value = ((DataRow)VetaDT.Rows[0])["k_typ_sr"];
            // poziciovanie treeView
            if (VetaDT.Rows[0]["k_typ_sr"] != DBNull.Value)
                ((TreeViewDL)((DropDownT4)c1Drop1.DropDownForm).treeView1).FindAndSelectByColumnValue("k_typ_sr", (int)VetaDT.Rows[0]["k_typ_sr"]);
            else
                ((TreeViewDL)((DropDownT4)c1Drop1.DropDownForm).treeView1).SelectFirstNode();
        }

        /// <summary>
        /// The chosen value is written both to the record's k_typ_sr and to the lookup's KodX. A
        /// value that Convert.ToInt32 rejects with InvalidCastException clears k_typ_sr to DBNull.
        /// </summary>
        private void c1Drop1_DropDownClosed(object sender, EventArgs e)
        {
            if (c1Drop1.Value != null)
            {
                try
                {
                    ((DataRow)VetaDT.Rows[0])["k_typ_sr"] = Convert.ToInt32(c1Drop1.Value);
                    ucAutoLookSR.likeTextBox.KodX = Convert.ToInt32(c1Drop1.Value);
                }
                catch (InvalidCastException) { ((DataRow)VetaDT.Rows[0])["k_typ_sr"] = DBNull.Value; }
            }
        }



        /// <summary>
        /// Writes the calculated results into the grid, then copies nc, marze and oc from the first
        /// result row into the price tab. The result table must have a first row whose three values
        /// are decimals. This handler passes false to NastavNoveJCenyNCMAOC, while the rozpis and
        /// rozpad handlers pass true.
        /// </summary>
        private void dataGrid_OnCenyVTypuPCZmeneny(object sender, DataTable dtVysl)
        {
            ucPRDodRezim1.dataGrid.VlozVysledneHodnotyZKalkulaceProPC(dtVysl, false);

            DataProTabCenStruct vyslNovaData = new DataProTabCenStruct();
            vyslNovaData.NC = (decimal)dtVysl.Rows[0]["nc"];
            vyslNovaData.MA = (decimal)dtVysl.Rows[0]["marze"];
            vyslNovaData.OC = (decimal)dtVysl.Rows[0]["oc"];
            ucPRTabCen.NastavNoveJCenyNCMAOC(vyslNovaData, false);
        }

        private void ucStromRozpisu1_OnCenyVRozpisuZmeneny(object sender, DataTable dtVysl)
        {
            ucPRDodRezim1.dataGrid.VlozVysledneHodnotyZKalkulace(dtVysl, false);

            DataProTabCenStruct vyslNovaData = new DataProTabCenStruct();
            vyslNovaData.NC = (decimal)dtVysl.Rows[0]["nc"];
            vyslNovaData.MA = (decimal)dtVysl.Rows[0]["marze"];
            vyslNovaData.OC = (decimal)dtVysl.Rows[0]["oc"];
            ucPRTabCen.NastavNoveJCenyNCMAOC(vyslNovaData, true);
        }

        private void ucStromRozpadu1_OnCenyVRozpaduZmeneny(object sender, DataTable dtVysl)
        {
            ucPRDodRezim1.dataGrid.VlozVysledneHodnotyZKalkulace(dtVysl, false);
            DataProTabCenStruct vyslNovaData = new DataProTabCenStruct();
            vyslNovaData.NC = (decimal)dtVysl.Rows[0]["nc"];
            vyslNovaData.MA = (decimal)dtVysl.Rows[0]["marze"];
            vyslNovaData.OC = (decimal)dtVysl.Rows[0]["oc"];
            ucPRTabCen.NastavNoveJCenyNCMAOC(vyslNovaData, true);
        }

        /// <summary>
        /// Total weights are unit weight times quantity, rounded to 6 places. For example, JHM1
        /// 0.25 with a quantity of 12 gives HM1 3. Both unit weights and the quantity must hold
        /// decimals.
        /// </summary>
        private void ucStromRozpadu1_OnHmotnostiVRozpaduZmeneny(object sender, object objjhm1, object objjhm2)
        {
            ucPRTabCen.JHM1.Value = objjhm1;
            ucPRTabCen.JHM2.Value = objjhm2;
            ucPRTabCen.HM1.Value = AspeClient.Tools.Matika.Round(
                (decimal)ucPRTabCen.JHM1.Value
                 * (decimal)ucPRTabCen.c1BoxMnozstvi.Value, 6);
            ucPRTabCen.HM2.Value = AspeClient.Tools.Matika.Round(
                (decimal)ucPRTabCen.JHM2.Value
                 * (decimal)ucPRTabCen.c1BoxMnozstvi.Value, 6);
        }

        #endregion jen nize uvedene nejsou pretizene
        /// <summary>
        /// Zmena viditelnosti zalozek podle typu ceny.
        /// </summary>
        /// <param name="typ_pr">The typ_pr.</param>
        private void ZmenaViditelnostiZalozekPodleTypuCeny(TypCeny_PR typ_pr)
        {
            // Combo items show the same tabs as Rozpis items. Rekapitulace is added for each of
            // the three types, and any other value leaves the tabs unchanged.
            switch (typ_pr)
            {
                case TypCeny_PR.Rozpis:
                   
                    tabControl1.RemoveTab(tabPageRozpad);
                    tabControl1.AddTab(tabPageRozpis2);
                    tabControl1.AddTab(tabPageRekapitulace);
                    break;
                case TypCeny_PR.Rozpad:
                    tabControl1.RemoveTab(tabPageRozpis2);
                    tabControl1.AddTab(tabPageRozpad);
                    tabControl1.AddTab(tabPageRekapitulace);
                    break;
                case TypCeny_PR.Combo:
                    tabControl1.RemoveTab(tabPageRozpad);
                    tabControl1.AddTab(tabPageRozpis2);
                    tabControl1.AddTab(tabPageRekapitulace);
                    break;
                default:
                    break;
            }
            // The pages are only rebuilt while UI_On is true, so changes made while the UI is off
            // show up later.
            if (UI_On)
                SestavTabPages();
        }

        /// <summary>
        /// Ućinim control aktivní
        /// </summary>
        /// <param name="active"></param>
        /// <returns></returns>
        public bool ActivateControl(Control active)
        {
            // ControlCollection.Contains checks direct children only, so a control nested deeper
            // is not activated and false is returned.
            if (Controls.Contains(active))//test jestli ho tento control ma
            {
                active.Select();
                ActiveControl = active;
                return true;
            }
            return false;
        }

        public override void EndEdit()
        {
            // Grid editing is finished first. Moving focus afterwards raises the previous
            // control's validation, so pending field edits reach the row before base.EndEdit runs.
            ucPRDodRezim1.dataGrid.UkonciEditaciVGridu();

            if (this.ActiveControl != null)
            {
                ActivateControl(ucPRTabCen);
                ucAutoLookUpTextBox1.likeTextBox.Focus();
            }
            base.EndEdit();
        }

        /// <summary>
        /// Vraci popis pro stromovej prehlad
        /// </summary>
        /// <returns></returns>
        public override string VratPopisPolozkyDoStromu()
        {
            string vysl = "";
            try
            {
                bool setrideni_rozpocty = false;
                object obj_hodnota = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("typ_setrideni_rozpocty");
                if (obj_hodnota != DBNull.Value && obj_hodnota != null)
                    setrideni_rozpocty = Convert.ToBoolean(obj_hodnota);
                else
                    setrideni_rozpocty = false;
                // With typ_setrideni_rozpocty set, por_cislo is put in front. For example, znacka
                // "A1 ", varianta "2", nazev "Wall" and por_cislo 7 give "(7)A1.2 - Wall", or
                // "A1.2 - Wall" without the prefix. Any exception returns an empty string.
                string format = "{0}.{1} - {2}";
                if (setrideni_rozpocty)
                {
                    format = "({3}){0}.{1} - {2}";
                }
                vysl = String.Format(format, Row0["znacka"].ToString().TrimEnd(' '), Row0["varianta"].ToString().TrimEnd(' '), Row0["nazev"].ToString().TrimEnd(' '), Row0["por_cislo"].ToString().TrimEnd(' '));
            }
            catch
            {
                return vysl;
            }
            return vysl;
        }
        private void dataGrid_OnMnozstviChanged(object sender)
        {
            ucStromRozpadu1.ZmenaMnozstvi_VV();
        }

        /// <summary>
        /// Nastavi editovatelnost poli jednotkovych cen
        /// </summary>
        public void UI_c1Boxes()
        {
            // A fixed price unlocks JOC and JOC_mena unless _udajeVRealizaci is set, in which case
            // their state is left as it was. JNC is editable only for Rozpis items whose grid
            // holds only VV. A non-fixed price unlocks all three under that same Rozpis condition
            // and locks them otherwise.
            if (ucPRTabCen.checkBoxFixni.Checked == true)
            {
                if (!_udajeVRealizaci)
                {
                    ucPRTabCen.c1BoxJOC.ReadOnly = false;
                    ucPRTabCen.c1BoxJOC.TabStop = true;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;
                    ucPRTabCen.c1BoxJOC_mena.TabStop = true;
                }
                if (Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpis && ucPRDodRezim1.dataGrid.JenVV())
                {
                    ucPRTabCen.c1BoxJNC.ReadOnly = false;
                    ucPRTabCen.c1BoxJNC.TabStop = true;
                }
                else
                {
                    ucPRTabCen.c1BoxJNC.ReadOnly = true;
                    ucPRTabCen.c1BoxJNC.TabStop = false;
                }
            }
            else
            {
                if (Aktualni.PolRozp.TypCenyPR == TypCeny_PR.Rozpis && ucPRDodRezim1.dataGrid.JenVV())
                {
                    ucPRTabCen.c1BoxJOC.ReadOnly = false;
                    ucPRTabCen.c1BoxJOC.TabStop = true;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = false;
                    ucPRTabCen.c1BoxJOC_mena.TabStop = true;
                    ucPRTabCen.c1BoxJNC.ReadOnly = false;
                    ucPRTabCen.c1BoxJNC.TabStop = true;
                }
                else
                {
                    ucPRTabCen.c1BoxJOC.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC.TabStop = false;
                    ucPRTabCen.c1BoxJOC_mena.ReadOnly = true;
                    ucPRTabCen.c1BoxJOC_mena.TabStop = false;
                    ucPRTabCen.c1BoxJNC.ReadOnly = true;
                    ucPRTabCen.c1BoxJNC.TabStop = false;
                }
            }
            int typ_skupina = 0;
            // A value that cannot be parsed leaves typ_skupina at 0. The lock below changes
            // ReadOnly only and leaves TabStop as set above.
            int.TryParse(VetaDT.Rows[0]["typ_skupina"].ToString(), out typ_skupina);
            if (typ_skupina == 4)//jde o cenu neurcenou, tady opravdu nic menit nechceme
            {
                ucPRTabCen.c1BoxJOC_mena.ReadOnly = true;
                ucPRTabCen.c1BoxJOC.ReadOnly = true;
                ucPRTabCen.c1BoxJNC.ReadOnly = true;
            }
        }

        private void checkBoxFixni_CheckedChanged(object sender, EventArgs e)
        {
            if (!UI_On)
                return;

            // Only Smluvni and Zadavaci_Aktualizovana variants store fix_cena and refresh
            // editability. A recalculation follows only for Smluvni, and only when a sender is
            // given, so a call with a null sender skips it.
            if (Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Smluvni ||
                Aktualni.PolRozp.TypCenyVar == TypCeny_Varianta.Zadavaci_Aktualizovana)
            {
                Row0["fix_cena"] = ucPRTabCen.checkBoxFixni.Checked;
                UI_c1Boxes();
                if (sender != null && Aktualni.PolRozp.TypCenyVar != TypCeny_Varianta.Zadavaci_Aktualizovana)
                {
                    IniciujPrepocet();
                }
            }
        }

        /// <summary>
        /// vraci DBNull pokud cena neni fixni, jinak hodnotu JOC
        /// </summary>
        public object VratFixJOC
        {
            get
            {
                if (ucPRTabCen.checkBoxFixni.Checked == true)
                    return ucPRTabCen.c1BoxJOC.Value;
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Iniciace prepoctu cen
        /// </summary>
        public void IniciujPrepocet()
        {
            // Combo items are calculated from the rozpis tree like Rozpis items. Any other price
            // type starts no calculation.
            switch (Aktualni.PolRozp.TypCenyPR)
            {
                case TypCeny_PR.Rozpis:
                    ucStromRozpisu21.VypocetCenZPolozekRozpisu();
                    break;
                case TypCeny_PR.Rozpad:
                    ucStromRozpadu1.VypocetCenZPolozekRozpadu();
                    break;
                case TypCeny_PR.Combo:
                    ucStromRozpisu21.VypocetCenZPolozekRozpisu();
                    break;
            }
        }

        /// <summary>
        /// naplni kalkulacni tabulku do rekapitulace
        /// </summary>
        /// <param name="vysledkyRekapitulace">tabulka pc</param>
        public void PredejVysledkyKalkulaceDoRekapitulace(DataTable vysledkyRekapitulace)
        {
            ucStromRekapitulace1.AllDataKV.PredejVysledkyKalkulaceDoRekapitulace(vysledkyRekapitulace);
            // The display is refreshed only while the Rekapitulace tab is selected. Otherwise the
            // data is only handed over.
            if (tabControl1.SelectedTab == tabPageRekapitulace)
            {
                ucStromRekapitulace1.ZobrazAktualniData();
            }
        }



        /// <summary>
        /// Kontrola jestli duplicita, vola se pri ukladani
        /// </summary>
        /// <param name="uzelEtapa"></param>
        /// <returns></returns>
        public object ProvedKontroluDuplicitNaPolozkachStavby(Uzel uzelEtapa)
        {
            // A result other than -1 selects the check that takes this id. With -1, the check runs
            // against the predecessor node and uzelEtapa's code.
            int stavId = ZjistiJeZmenuSDNaUdajiPR();
            if (stavId != -1)
                return Aktualni.PolRozp.IPR.ProvedKontroluDuplicitNaPolozkachStavby(
                     (int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"],
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["znacka"].ToString(),
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["varianta"].ToString(),
                     stavId);
            else
                return Aktualni.PolRozp.IPR.ProvedKontroluDuplicitNaPolozkachStavby(
                     (int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"],
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["znacka"].ToString(),
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["varianta"].ToString(),
                     uzelVybrane.KodPredchudceRStrom, uzelEtapa.KodRStrom);
        }

        /// <summary>
        /// Kontrola měrných jednotek v rámci shodných polozek stavby
        /// </summary>
        /// <returns></returns>
        public object ProvedKontroluMJnaShodnychPolozkachStavby()
        {
            // A DBNull k_mj is passed as -1.
            return Aktualni.PolRozp.IPR.ProvedKontroluMJnaShodnychPolozkachStavby(
                    (int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["kod"],
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["znacka"].ToString(),
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["varianta"].ToString(),
                     Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_mj"] == DBNull.Value
                     ? -1
                     : (int)Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["k_mj"]);
        }

        private void aspeDbComboSeznamDZ_SelectedValueChanged(object sender, EventArgs e)
        {
            object obj_vyber = aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll;
            // DBNull maps to 0, an int to its own value, and anything else to -1. With -1, neither
            // branch runs, so dz and the button keep their state.
            int i_vyber = (obj_vyber == DBNull.Value) ? 0 :
                          (obj_vyber is int) ? Convert.ToInt32(obj_vyber) : -1;
            if (i_vyber > 0)
            {
                button2.Enabled = true;
                button2.Text = StringResource.GetString("strCenaVCS");
                // A positive selection enables the button and copies the znacka of that d_str_dz
                // entry into dz.
                Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["dz"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(i_vyber, "d_str_dz", "znacka");
            }
            else if (i_vyber >= 0 && i_vyber == 0)
            {
                Aktualni.PolRozp.VetaDS.Tables[0].Rows[0]["dz"] = DBNull.Value;
                button2.Enabled = false;
                button2.Text = StringResource.GetString("Bez vazby na CS");
            }
        }
        /// <summary>
        /// Value of vv fakt
        /// </summary>
        public decimal vvFakt
        {
            get
            {
                return vykazVymer1.VykazVymerDodatky._MnozstviFakturovano;
            }
        }
        /// <summary>
        /// Value of vv prov
        /// </summary>
        public decimal vvProv
        {
            get
            {
                return vykazVymer1.VykazVymerDodatky._MnozstviProvedeno;
            }
        }

        private void vykazVymer1__MnozstviFakturovatelneChanged(object sender, EventArgs e)
        {
            // prcSpoctiMozstvi set means the quantity is already being computed elsewhere, so this
            // change is ignored.
            if (this.prcSpoctiMozstvi == true)
                return;
            double VVFakt = 0;
            try
            {
                // The NaN test reads vykazVymer1._MnozstviFakturovatelne, but the value written
                // below comes from VykazVymerDodatky.
                if (!double.IsNaN(vykazVymer1._MnozstviFakturovatelne))
                {
                    VVFakt = vykazVymer1.VykazVymerDodatky._MnozstviFakturovatelne;

                    ucPRTabCen.c1BoxMnozstvi.Value = VVFakt;
                    // UI_On is off while the row is written, so handlers that check it skip their
                    // work. mnozstvi_puv is also set only when typ_mnozstvi is above 0.
                    UI_On = false;
                    if (GlobalObj.VratJakoIntIDBnull(Row0["typ_mnozstvi"]) > 0)
                        Row0["mnozstvi_puv"] = VVFakt;
                    Row0["mnozstvi"] = VVFakt;
                    UI_On = true;
                    //vyvolani validace mnozstvi
                    c1TextBoxMyExt ctb = new c1TextBoxMyExt(true);
                    this.c1tBoxMnozstvi_Validated(ctb, EventArgs.Empty);
                }
            }
            catch
            {
            }
            // Any exception ends the update without a message, and the enabled state of the
            // quantity is still refreshed.
            NastavEnabledMnozstvi();
        }
    }
}

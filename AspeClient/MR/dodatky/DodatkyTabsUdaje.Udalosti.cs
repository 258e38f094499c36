/*
 * Handles the UI events of a control that edits one record held in the first row of `data` (table
 * "r_dodatky"). Most handlers write a choice or a typed value straight into that row. Many of them
 * first check `Nacitase` and return, so that filling the controls while the record loads does not
 * overwrite stored values. Lookup lists for the combo boxes are loaded by SQL filtered on the
 * current variant's `KodVety`; a combo's selected index is then used as a row index into the
 * matching DataSet. Group descriptions work in one of two modes, chosen by
 * `SZ_pouzivat_skupiny_dod`: either they are read-only notes from the "ciselnikZBV" table, or they
 * are editable rows in the "popisZBV" table that are flagged as changed. The status and approval
 * handlers open dialogs, reload the record and raise events for the owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

using AspeClient.Tools;
using AspeClient.Rozpocet;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.Akce;
using AspeClient.SdileneCtrls.C1Ex;

using AspeServer.Interface;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using AspeClient.MR;
using AspeClient.modulCiselniky.ucCis;
using System.Linq;
using AspeServer;

namespace AspeClient.MR.dodatky
{
	public partial class DodatkyTabsUdaje : AspeClient.Tools.AspeBaseControl
	{
        /// <summary>
        /// Holds one grid column's settings: its name, the full container variable id, width, text
        /// alignment, data type name, visibility, edit setting and column index. Being
        /// [Serializable] lets instances pass through .NET serialization.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            /// <summary>
            /// Odpovídá veličině reprezentace, jedná se o celý název proměnné z containeru.
            /// Např. "Realizace.UkELNED_dod_csv". Caption musí být nastaven ve formulláři, takže
            /// to nemusíme znát předem.
            /// </summary>
            public string id;

            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public string DataType;
            public bool visible;
            public string edit;
            public int index_sloupce;

        }

        public delegate void ComboBoxTypChanged(object sender, System.EventArgs e);

        /// <summary>
        /// Raised at the end of `bZmenaStavuD_Click`, after the status dialog closes and the record
        /// is reloaded; its argument is the current value of `maPravoSmazatDod`.
        /// </summary>
        public delegate void ZmenaStavuDodatkuDelegate(bool state);
        public event ZmenaStavuDodatkuDelegate OnClickNaZmenuStavuDodatku;

        /// <summary>
        /// Recomputes both sums on every call, whichever box changed: box3 = box1 + box2 and box6 =
        /// box4 + box5. For example, "10" and "5" give 15. If either box of a pair is DBNull, the
        /// sum is set to DBNull rather than treated as zero. TryParse uses the current culture.
        /// </summary>
        private void c1TextBox2_ValueChanged(object sender, System.EventArgs e)
        {
            if (c1TextBox1.Value != DBNull.Value && c1TextBox2.Value != DBNull.Value)
            {
                // pokud hodnota nema spravny format, je priazena 0
                decimal hodnota1;
                decimal.TryParse(c1TextBox1.Value.ToString(), out hodnota1);
                decimal hodnota2;
                decimal.TryParse(c1TextBox2.Value.ToString(), out hodnota2);

                c1TextBox3.Value = hodnota1 + hodnota2;
            }
            else
            {
                c1TextBox3.Value = DBNull.Value;
            }

            if (c1TextBox4.Value != DBNull.Value && c1TextBox5.Value != DBNull.Value)
            {
                // pokud hodnota nema spravny format, je priazena 0
                decimal hodnota4;
                decimal.TryParse(c1TextBox4.Value.ToString(), out hodnota4);
                decimal hodnota5;
                decimal.TryParse(c1TextBox5.Value.ToString(), out hodnota5);

                c1TextBox6.Value = hodnota4 + hodnota5;
            }
            else
            {
                c1TextBox6.Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Checking radioButton1 removes the link in `k_dodatek_jrbu`. Unchecking it writes nothing
        /// here.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitase)
                return;
            if (radioButton1.Checked)
                data.Tables[0].Rows[0]["k_dodatek_jrbu"] = DBNull.Value;
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Nacitase)
                return;
            // The combo items are added in the row order of `dsJRBU.Tables[0]` by
            // `radioButton2_CheckedChanged`, so the selected index is also the row index whose
            // "kod" is stored.
            data.Tables[0].Rows[0]["k_dodatek_jrbu"] = dsJRBU.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitase)
                return;
            // Each time this is checked, the lookup rows for the current variant are queried
            // again. The else branch clears the items on uncheck, so they do not pile up across
            // toggles.
            if (radioButton2.Checked)
            {
                comboBox1.Enabled = true;
                dsJRBU = aktualniVAr.ProvedPrikazVracejiciData("select * from r_dodatky_jrbu where k_varianta=" + aktualniVAr.KodVety);
                foreach (DataRow dr in dsJRBU.Tables[0].Rows)
                {
                    comboBox1.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                }
                if (comboBox1.Items.Count > 0)
                {
                    // Setting the index raises `comboBox1_SelectedIndexChanged`, which stores the
                    // first row's "kod" as the default link.
                    comboBox1.SelectedIndex = 0;
                }
                else
                {
                    // With no rows to choose from, the user is told so and radioButton1 is checked
                    // instead; its handler then clears `k_dodatek_jrbu`.
                    comboBox1.Enabled = false;
                    MessageBox.Show(StringResource.GetString("strNeniYaloyenzJRBU"), "Aspe",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    radioButton1.Checked = true;
                }
            }
            else
            {
                comboBox1.Items.Clear();
                comboBox1.Text = "";
                comboBox1.Enabled = false;
            }
        }

        /// <summary>
        /// Only indices 1 and 2 are guarded: each needs its own permission flag, and without it the
        /// combo is put back to `indexTypDod`, the index last stored by
        /// `comboBoxTyp_SelectedIndexChanged`. Other indices pass unchecked.
        /// </summary>
        private void comboBoxTyp_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            switch (comboBoxTyp.SelectedIndex)
            {
                case 1:
                    if (!pravoInterniDod)
                    {
                        comboBoxTyp.SelectedIndex = indexTypDod;
                    }
                    break;
                case 2:
                    if (!pravoInvestorDod)
                    {
                        comboBoxTyp.SelectedIndex = indexTypDod;
                    }
                    break;
            }
        }
        private void comboBoxTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs for every index change, including those made in code, such as the switch
            // to index 2 in `dtPDatumSChvaleni_ValueChanged`.
            indexTypDod = comboBoxTyp.SelectedIndex;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // musí se smazat i datum schválení!!!!
            this.dtPDatumSChvaleni.Value = null;
            // Setting Value to null raises `dtPDatumSChvaleni_ValueChanged`, which hides
            // `btSmazatSchvaleni` when `povolZobrDod` is false. The `smazanoDatumSchval` flag is
            // set only when `kodStavuDod` equals 2.
            if (kodStavuDod == 2)
                smazanoDatumSchval = true;
        }

        private void dtPDatumSChvaleni_ValueChanged(object sender, System.EventArgs e)
        {
            // The format switches to Short once a date is present; clearing the date does not
            // switch it back here.
            if (this.dtPDatumSChvaleni.Value != null)
            {
                dtPDatumSChvaleni.Format = DateTimePickerFormat.Short;
            }
            if (!povolZobrDod)
                btSmazatSchvaleni.Visible = this.dtPDatumSChvaleni.Value == null ? false : true;

            // `Sledovat_Stav_Sodatku` is refreshed only when the variant property is neither null
            // nor DBNull; otherwise it keeps its previous value.
            object pomZ = AktualniV.Varianta.IVar.VratVlastnost("sledovat_stav_dodatku");
            if (pomZ != DBNull.Value)
            {
                if (pomZ != null)
                {
                    Sledovat_Stav_Sodatku = Convert.ToBoolean(pomZ);
                }
            }

            pomZ = data.Tables["r_dodatky"].Rows[0]["schvaleno"];
            // The type is changed automatically only when status tracking is off, the saved
            // "schvaleno" is not yet a DateTime, the type index is 0 and the picker now holds a
            // date. Example: a record with a DBNull "schvaleno" and type 0 gets a date picked, so
            // the type becomes index 2.
            if (!Sledovat_Stav_Sodatku && !(data.Tables["r_dodatky"].Rows[0]["schvaleno"] is DateTime) && comboBoxTyp.SelectedIndex == 0 && this.dtPDatumSChvaleni.Value != null)
            {
                MessageBox.Show("Typ ZBV byl po zadání datumu schválení převeden z návrhového na investorský", "Aspe", MessageBoxButtons.OK);
                comboBoxTyp.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// After the dialog returns OK, the code walks up the Parent chain from `iDodatek` to the
        /// first node of type STAVBA and runs the recalculation with save on it; if no such node
        /// exists, the recalculation is skipped. `AfterSchvaleniPolozekSProzatimniCenou` is then
        /// raised with a null sender. The finally block restores the cursor even if the
        /// recalculation throws.
        /// </summary>
        private void btnSchvaleniPolozekSProzCenou_Click(object sender, EventArgs e)
        {
            var form = new frmSchvalPolSProzCenou(aktualniVAr, iDodatek);

            if (form.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    IPrvek stavba = iDodatek;
                    while (stavba != null && stavba.TypPrvku != TYP_UZLU.STAVBA)
                    {
                        stavba = stavba.Parent;
                    }

                    if (stavba != null)
                    {
                        modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(stavba);
                    }

                    if (AfterSchvaleniPolozekSProzatimniCenou != null)
                    {
                        AfterSchvaleniPolozekSProzatimniCenou(null, new EventArgs());
                    }
                }
                finally
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }

        }

        /// <summary>
        /// The button and panel20 are shown only when the variant uses provisional prices, and
        /// panel17 is shown when either building changes are used or panel20 is visible.
        /// </summary>
        private void enableBtnSchvaleniPolozekSProzCenou()
        {
            btnSchvaleniPolozekSProzCenou.Visible = panel20.Visible = aktualniVAr.ProzatimniCeny;

            panel17.Visible = pouzivatZmenyStavby || panel20.Visible;

            bool dodatekSchvalen = false;
            if (data != null
                && data.Tables.Contains("r_dodatky")
                && data.Tables["r_dodatky"].Rows.Count > 0)
            {
                // The record counts as approved only when its saved row has a DateTime in
                // "schvaleno" and an int "kod" greater than 0. The checks above keep this false
                // when `data`, the table or its first row is missing.
                dodatekSchvalen = (data.Tables["r_dodatky"].Rows[0]["schvaleno"] is DateTime &&
                                      data.Tables["r_dodatky"].Rows[0]["kod"] is int &&
                                      (int)data.Tables["r_dodatky"].Rows[0]["kod"] > 0);
            }

            // For a variant of type UCETNI, the button stays disabled whatever the approval state.
            if (aktualniVAr.TypStav == Zakazky_VAR_typ_stav.UCETNI)
            {
                btnSchvaleniPolozekSProzCenou.Enabled = false;
            }
            else
            {
                btnSchvaleniPolozekSProzCenou.Enabled = dodatekSchvalen;
            }
        }

        private void bZmenaStavuD_Click(object sender, System.EventArgs e)
        {
            // The state before the dialog is kept so that the approval flow at the end runs only
            // on a real transition into SCHVALENO.
            int stavPredZmenou = kodStavuDod;

            ZmenaStavuZP Dtas = new ZmenaStavuZP(kodDodatek, kodStavuDod, nazevDod, false);
            Dtas.ShowDialog();

            object pomZ = AktualniV.Varianta.IVar.VratVlastnost("sledovat_stav_dodatku");
            // The type index is read before `_UdajePrepni` reloads the controls, so the message
            // below tests the type the record had before the reload.
            int pomSledovaniTypu = comboBoxTyp.SelectedIndex;

            _UdajePrepni(kodDodatek);

            if (pomZ != DBNull.Value)
            {
                if (pomZ != null)
                {
                    Sledovat_Stav_Sodatku = Convert.ToBoolean(pomZ);
                }
            }
            // This only informs the user; no type is changed in this method.
            if (Sledovat_Stav_Sodatku && pomSledovaniTypu == (int)TYP_DODATKU.NAVRH && this.kodStavuDod == (int)ZAKAZKA_STAV_DOD.SCHVALENO)
            {
                MessageBox.Show("Typ ZBV byl po schválení převeden z návrhového na investorský", "Aspe", MessageBoxButtons.OK);
            }



            if (OnClickNaZmenuStavuDodatku != null)
                OnClickNaZmenuStavuDodatku(maPravoSmazatDod);

            if (AfterZmenaStavuDodatku != null)
            {
                AfterZmenaStavuDodatku(sender, e);
            }

            // The comparisons below read `kodStavuDod` after `_UdajePrepni` has run. When the
            // state has just become SCHVALENO and the provisional-price button is visible, the
            // approval dialog opens straight away.
            if (this.kodStavuDod == (int)ZAKAZKA_STAV_DOD.SCHVALENO
                && btnSchvaleniPolozekSProzCenou.Visible == true
                && stavPredZmenou != this.kodStavuDod
              )
            {
                btnSchvaleniPolozekSProzCenou_Click(sender, e);
            }
        }

        /// <summary>
        /// Zobrazí historii schválení dodatku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bHistorieStavD_Click(object sender, System.EventArgs e)
        {
            // The text shown is the "komentar" of the first row of the first returned table; it is
            // passed as a single-line array to MsgTextBox.
            this.modulRealizace = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
            DataSet dc = modulRealizace.VratDataStavDod(kodDodatek);
            string[] pom = new string[1];
            pom[0] = dc.Tables[0].Rows[0]["komentar"].ToString();
            MsgTextBox mb = new MsgTextBox();
            mb.ShowDialog(StringResource.GetString("strTextLogHistorieSchval") + " " + nazevDod,
                pom);
            
        }

        /// <summary>
        /// Nastavení nebo zrušení příznaku "ZBV změn uzavřen"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxUzavren_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing happens on uncheck, or when `kategorizacePolozekDodatku` returns false for
            // the variant.
            if (checkBoxUzavren.Checked == true && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.kategorizacePolozekDodatku(aktualniVAr.KodVety))//zkontroluje jestli je zatrízená alespon jedna položka z dodatku do kategorie
            {
                this.modulRealizace = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                DataTable dtZatridKat = modulRealizace.UzavritDodatekKategorieZatrideni(kodDodatek);
                // On a null result the method returns and the box stays checked.
                if(dtZatridKat==null)//pokud nejsou nalezeny zadne vícenáklady dodatku vráceno NULL
                    return;

                MsgTextBox mb = new MsgTextBox();
                List<string> texListZatridKat = new List<string>();
                // `TORLADOR` selects between two sets of resource strings for the header, the line
                // format and the title; the six trimmed fields passed to the format are the same
                // in both branches.
                if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
                {
                    texListZatridKat.Add(StringResource.GetString("strSeznamPolDodZatridKateg") + Environment.NewLine);
                    foreach (DataRow dr in dtZatridKat.Rows)
                    {
                        texListZatridKat.Add(
                            string.Format(StringResource.GetString("strSeznamPolDodZatridKatVypis"),
                            dr["porCislo"].ToString().TrimStart().TrimEnd(),
                            dr["znacka"].ToString().TrimStart().TrimEnd(),
                            dr["varianta"].ToString().TrimStart().TrimEnd(),
                            dr["nazev"].ToString().TrimStart().TrimEnd(),
                            dr["mj"].ToString().TrimStart().TrimEnd(),
                            dr["mnozstvi"].ToString().TrimStart().TrimEnd()) + Environment.NewLine
                            );
                    }
                    mb.ShowDialog(StringResource.GetString("strSeznamPolDodZatridTitle"),
                                texListZatridKat.ToArray());
                }
                else
                {
                    texListZatridKat.Add(StringResource.GetString("strSeznamPolDodZatridKategZBV") + Environment.NewLine);
                    foreach (DataRow dr in dtZatridKat.Rows)
                    {
                        texListZatridKat.Add(
                            string.Format(StringResource.GetString("strSeznamPolDodZatridKatVypisZBV"),
                            dr["porCislo"].ToString().TrimStart().TrimEnd(),
                            dr["znacka"].ToString().TrimStart().TrimEnd(),
                            dr["varianta"].ToString().TrimStart().TrimEnd(),
                            dr["nazev"].ToString().TrimStart().TrimEnd(),
                            dr["mj"].ToString().TrimStart().TrimEnd(),
                            dr["mnozstvi"].ToString().TrimStart().TrimEnd()) + Environment.NewLine
                            );
                    }
                    mb.ShowDialog(StringResource.GetString("strSeznamPolDodZatridTitleZBV"), texListZatridKat.ToArray());
                }
                // After the list is shown, the box is always unchecked. This re-enters the handler
                // with Checked false, which does nothing. If the table has no rows, the dialog
                // still shows just the header and the box is still unchecked.
                this.checkBoxUzavren.Checked = false;
                
            }
        }
        /// <summary>
        /// Nastavení nebo zrušení příznaku "Správná cena za dílo dle Dodatku" nebo "Správná cena za dílo dle ZBV z kontroly"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDodatek_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Nacitase)
                return;
            // Mirrors `radioButton1_CheckedChanged` for the `k_zmena_stavby` link.
            if (rbDodatek.Checked)
                data.Tables[0].Rows[0]["k_zmena_stavby"] = DBNull.Value;
        }

        private void cbCisZmen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Nacitase)
                return;
            cbCisZmen.Refresh();
            // The index maps to a row of `dsZmenyStavby.Tables[0]`, because
            // `radioButtonTypZmenyStavby_CheckedChanged` adds the items in that row order.
            data.Tables[0].Rows[0]["k_zmena_stavby"] = dsZmenyStavby.Tables[0].Rows[cbCisZmen.SelectedIndex]["kod"];
        }

        private void butHistorieSchval_Click(object sender, System.EventArgs e)
        {
            // Same behaviour as `bHistorieStavD_Click`: the first "komentar" of the status data is
            // shown under the record name.
            this.modulRealizace = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
            DataSet dc = modulRealizace.VratDataStavDod(kodDodatek);
            string[] pom = new string[1];
            pom[0] = dc.Tables[0].Rows[0]["komentar"].ToString();
            MsgTextBox mb = new MsgTextBox();
            mb.ShowDialog(StringResource.GetString("strTextLogHistorieSchval") + " " + nazevDod,
                pom);
        }
        #region Aspex

        /// <summary>
        /// The name built from the chosen worker is written both to `ucAutoLookUp_Vypracoval` and
        /// to the "vypracoval" column. The using block disposes the picker form whether or not OK
        /// was chosen.
        /// </summary>
        private void ucAutoLookUp_Investor_OnThreeDotButtonClick(object sender)
        {
            using (AspeClient.modulCiselniky.frmCisPracovnici frmCisZh = new AspeClient.modulCiselniky.frmCisPracovnici())
            {
                if (frmCisZh.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (data != null)
                    {
                        string jmeno = SestavJmeno(frmCisZh);
                        ucAutoLookUp_Vypracoval.likeTextBox.Text = jmeno;

                        data.Tables[0].Rows[0]["vypracoval"] = jmeno;
                    }
                }
            }
        }
        #endregion

        private void DodatkyTabsUdaje_Load(object sender, EventArgs e)
        {
            // aby se nenacita pri editaci v designeru
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null
                && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                DataRow dr = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0];
                // The `as string` cast yields null for DBNull, so a missing parameter leaves the
                // designer text of the radio button unchanged.
                if (!string.IsNullOrEmpty(dr["zmena_nazev2"] as string))
                    radioButtonZmenList.Text = dr["zmena_nazev2"] as string;
                if (!string.IsNullOrEmpty(dr["zmena_nazev3"] as string))
                    radioButtonDodatek.Text = dr["zmena_nazev3"] as string;

            }
        }

        /// <summary>
        /// Only `radioButtonZmenList.Checked` is read, so the outcome does not depend on which
        /// button raised the event.
        /// </summary>
        private void radioButtonTypZmenyStavby_CheckedChanged(object sender, EventArgs e)
        {
            if (Nacitase)
                return;

            if (radioButtonZmenList.Checked)
            {
                cbCisZmen.Enabled = true;
                dsZmenyStavby = aktualniVAr.ProvedPrikazVracejiciData("select * from r_zmeny_stavby where k_varianta=" + aktualniVAr.KodVety);

                // The items are cleared before refilling, so repeated checks do not duplicate
                // entries.
                cbCisZmen.Items.Clear();

                foreach (DataRow dr in dsZmenyStavby.Tables[0].Rows)
                {
                    cbCisZmen.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                }
                if (cbCisZmen.Items.Count > 0)
                {
                    cbCisZmen.SelectedIndex = 0;
                }
                else
                {
                    // With no building changes for the variant, the user is told so and the other
                    // option is checked, which re-enters this handler through the else branch.
                    cbCisZmen.Enabled = false;
                    MessageBox.Show(StringResource.GetString("strZmenaStvabyNeniMozna"), "Aspe",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    radioButtonDodatek.Checked = true;
                }
            }
            else
            {
                // The `data` null check lets this run before a record is bound.
                if (data != null)
                    data.Tables["r_dodatky"].Rows[0]["k_zmena_stavby"] = DBNull.Value;
                cbCisZmen.Items.Clear();
                cbCisZmen.Text = "";
                cbCisZmen.Enabled = false;
            }
        }

        private void aEPopisSkupZBV_TextChanged(object sender, EventArgs e)
        {
            // In the codebook mode the text is not kept: any edit is replaced by the note of the
            // selected group, or by empty text when nothing is selected. The handler is detached
            // while the text is assigned, so the assignment does not re-enter it.
            if (SZ_pouzivat_skupiny_dod)
            {
                aEPopisSkupZBV.TextChanged -= new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(aEPopisSkupZBV_TextChanged);

                if (cBPopisSkupZBV.SelectedIndex == -1)
                {
                    aEPopisSkupZBV.Text = "";
                }
                else
                {
                    aEPopisSkupZBV.Text = popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["poznamka"].ToString().Trim();
                }

                aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(aEPopisSkupZBV_TextChanged);
            }
            else
            {

                // In the editable mode, the text is stored in the "popisZBV" row of the selected
                // group, found with the filter "k_skupina = <kod>" (for example "k_skupina = 7"),
                // and that row is flagged with "zmena" = true.
                if (popisSkupinZBV.Tables["ciselnikZBV"].Rows.Count != 0)
                {
                    DataRow[] drPSZBV = popisSkupinZBV.Tables["popisZBV"].Select("k_skupina = " + popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["kod"].ToString().Trim());
                    if (drPSZBV.Length != 0)
                    {
                        DataRow dr = drPSZBV[0];
                        dr["popis"] = this.aEPopisSkupZBV.Text;
                        dr["zmena"] = true;
                    }
                    else
                    {
                        // When the group has no row yet, a new one is added with kod -1, the
                        // current `kodDodatek` and the group's code. For example, group kod 7 with
                        // no row gives a new row with k_skupina 7.
                        DataRow dr = popisSkupinZBV.Tables["popisZBV"].NewRow();
                        dr["kod"] = -1;
                        dr["k_dodatek"] = kodDodatek;
                        dr["k_skupina"] = (int)popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["kod"];
                        dr["popis"] = this.aEPopisSkupZBV.Text;
                        dr["zmena"] = true;
                        popisSkupinZBV.Tables["popisZBV"].Rows.Add(dr);
                    }
                }
                else
                {
                    // With an empty codebook there is no group to store into, so the text is
                    // cleared; the handler is detached so the clearing does not loop.
                    aEPopisSkupZBV.TextChanged -= new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(aEPopisSkupZBV_TextChanged);
                    aEPopisSkupZBV.Text = "";
                    aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(aEPopisSkupZBV_TextChanged);
                }
            }
        }

        private void cBPopisSkupZBV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Codebook mode: the note of the selected group is shown and its "hodnota" is written
            // to `typ_SZ_typologie` of the record row.
            if (SZ_pouzivat_skupiny_dod)
            {
                this.aEPopisSkupZBV.TextChanged -= new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
                this.aEPopisSkupZBV.Text = popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["poznamka"].ToString().Trim();
                this.aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);

                data.Tables[0].Rows[0]["typ_SZ_typologie"] = popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["hodnota"];

            }
            else
            {
                // Editable mode: the stored description of the selected group is loaded, or empty
                // text if none exists. Detaching `aEPopisSkupZBV_TextChanged` keeps this load from
                // being written back as an edit with "zmena" set.
                DataRow[] drPSZBV = popisSkupinZBV.Tables["popisZBV"].Select("k_skupina = " + popisSkupinZBV.Tables["ciselnikZBV"].Rows[cBPopisSkupZBV.SelectedIndex]["kod"].ToString().Trim());

                if (drPSZBV.Length != 0)
                {
                    DataRow dr = drPSZBV[0];
                    this.aEPopisSkupZBV.TextChanged -= new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
                    this.aEPopisSkupZBV.Text = dr["popis"].ToString().Trim();
                    this.aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
                }
                else
                {
                    this.aEPopisSkupZBV.TextChanged -= new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
                    this.aEPopisSkupZBV.Text = "";
                    this.aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
                }
            }
        }

        /// <summary>
        /// Draws an item in bold when its group has a non-blank description: the codebook note in
        /// one mode, or the first "popisZBV" row for the group in the other. The row used for this
        /// test is taken from "ciselnikZBV" at the item's index, so the items must follow that
        /// table's row order. An index of -1 draws nothing.
        /// </summary>
        private void cBPopisSkupZBV_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            ComboBox cbx = (ComboBox)sender;
            using (SolidBrush fBrush = new SolidBrush(e.ForeColor))
            {
                Font itemFont = e.Font;

                if (SZ_pouzivat_skupiny_dod)
                {
                    if (popisSkupinZBV.Tables["ciselnikZBV"].Rows[e.Index]["poznamka"].ToString().Trim() != "")
                        itemFont = new Font(itemFont, FontStyle.Bold);
                }
                else
                {
                    if ((popisSkupinZBV.Tables["popisZBV"].Select("k_skupina = " + popisSkupinZBV.Tables["ciselnikZBV"].Rows[e.Index]["kod"].ToString().Trim()).Length != 0) && (popisSkupinZBV.Tables["popisZBV"].Select("k_skupina = " + popisSkupinZBV.Tables["ciselnikZBV"].Rows[e.Index]["kod"].ToString().Trim())[0]["popis"].ToString().Trim() != ""))
                        itemFont = new Font(itemFont, FontStyle.Bold);
                }

                e.DrawBackground();

                e.Graphics.DrawString(cbx.Items[e.Index].ToString(), itemFont, fBrush, e.Bounds);

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Column drag and resize both save the grid layout under a configuration key chosen by the
        /// velnevio parameter.
        /// </summary>
        private void c1FGRMS_Realizace_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            #region - Nazvy sloupcu
            DataSet ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            if (ds.Tables[0].Rows[0]["velnevio"] != System.DBNull.Value && (bool)(ds.Tables[0].Rows[0]["velnevio"]) == true)
                upravConfig(c1FGRMS_Realizace, "Rozpocet-RealizaceDodatekVELNEVIO");
            else
                upravConfig(c1FGRMS_Realizace, "Rozpocet-RealizaceDodatek");
            #endregion
        }

        private void c1FGRMS_Realizace_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            #region - Nazvy sloupcu
            DataSet ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            // Uses the same key choice as after a drag, so resizing and reordering update the same
            // stored layout.
            if (ds.Tables[0].Rows[0]["velnevio"] != System.DBNull.Value && (bool)(ds.Tables[0].Rows[0]["velnevio"]) == true)
                upravConfig(c1FGRMS_Realizace, "Rozpocet-RealizaceDodatekVELNEVIO");
            else
                upravConfig(c1FGRMS_Realizace, "Rozpocet-RealizaceDodatek");
            #endregion
        }

        private void c1FGRMS_Realizace_DoubleClick(object sender, EventArgs e)
        {
            Point p = System.Windows.Forms.Control.MousePosition;
            // Clicks at a client Y of 17 or less are ignored. The dialog opens only when
            // `dsRealizace` has at least one row, and it uses the "kod" of the grid's current row.
            if (c1FGRMS_Realizace.PointToClient(p).Y > 17 &&
                dsRealizace != null &&
                dsRealizace.Tables.Count > 0 &&
                dsRealizace.Tables[0].Rows.Count > 0)
            {
                AspeClient.Rozpocet.mr.frmZjistProt frmZjistProt1 = new AspeClient.Rozpocet.mr.frmZjistProt((int)c1FGRMS_Realizace[c1FGRMS_Realizace.Row, "kod"]);
                frmZjistProt1.ShowDialog();
            }
        }

        private void aEPopisSkupZBV_ActionClick(object sender, SdileneCtrls.Expander.AspeExpanderEventArgs e)
        {
            // One form is kept in `frmPopisSkupZBV1` while it is open; `frmPoznamka1_FormClosed`
            // disposes it and sets the field to null, so the next click creates a new one.
            if (frmPopisSkupZBV1 == null)
            {
                frmPopisSkupZBV1 = new modulCiselniky.ucCis.frmPoznamka();
            }
            // The original text is stored so that `textBox1_TextChanged` and
            // `frmPoznamka1_FormClosed` push text back only when it differs. The form is non-modal
            // and topmost, so edits reach the expander while it stays open.
            puvodniPopisSkupZBV = aEPopisSkupZBV.Text;
            frmPopisSkupZBV1.textBox1.Text = puvodniPopisSkupZBV;
            frmPopisSkupZBV1.textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            frmPopisSkupZBV1.Text = aEPopisSkupZBV.HeaderText;
            frmPopisSkupZBV1.TopMost = true;
            frmPopisSkupZBV1.Show();
            #region kvuli zapamatování pozice formu
            // The configuration entry is set to true when the form opens, and
            // `frmPoznamka1_FormClosing` sets it back to false only when the user closes it; a
            // close for any other reason leaves it true.
            Konfigurace.ZapisKonfiguraci("popisskupzbv_" + AspeClient.Tools.ControlPath.GetComponentID(this), true, false);
            frmPopisSkupZBV1.FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmPoznamka1_FormClosed);
            frmPopisSkupZBV1.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmPoznamka1_FormClosing);
            #endregion
        }

        private void frmPoznamka1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                Konfigurace.ZapisKonfiguraci("popisskupzbv_" + AspeClient.Tools.ControlPath.GetComponentID(this), false, false);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The text is compared after trimming. Example: original "abc", typed "abc " stays
            // unchanged; "abd" is pushed and raises `aEPopisSkupZBV_TextChanged`.
            if (puvodniPopisSkupZBV != frmPopisSkupZBV1.textBox1.Text.Trim())
                aEPopisSkupZBV.Text = frmPopisSkupZBV1.textBox1.Text.Trim();
        }

        private void frmPoznamka1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (frmPopisSkupZBV1 != null)
            {
                // A final sync on close catches the last text before the form is disposed and its
                // field is cleared.
                if (puvodniPopisSkupZBV != frmPopisSkupZBV1.textBox1.Text.Trim())
                    aEPopisSkupZBV.Text = frmPopisSkupZBV1.textBox1.Text.Trim();
                frmPopisSkupZBV1.Dispose();
                frmPopisSkupZBV1 = null;
            }
        }

        private void chBZaverecneZBV_CheckedChanged(object sender, EventArgs e)
        {
            // `prepisuji` marks the uncheck made in code just below, so its re-entry resets the
            // flag and returns without running the check again.
            if (prepisuji == true)
            {
                prepisuji = false;
                return;
            }

            // A check is undone when `aktualniVAr.JsouZaverecneZBV` returns true for the
            // predecessor code and this record's code; unchecking is never blocked.
            if (chBZaverecneZBV.Checked == true && aktualniVAr.JsouZaverecneZBV(iDodatek.KodPredchudceRStrom, KodDodatku))
            {
                prepisuji = true;
                chBZaverecneZBV.Checked = false;
            }
        }

        private void DodatkyTabsUdaje_Click(object sender, EventArgs e)
        {
            Focus();
        }

        private void textBoxZnacka_Leave(object sender, EventArgs e)
        {
            // The mark is stored only when focus leaves the box, not on each keystroke.
            data.Tables[0].Rows[0]["znacka"] = textBoxZnacka.Text;
        }

    }
}

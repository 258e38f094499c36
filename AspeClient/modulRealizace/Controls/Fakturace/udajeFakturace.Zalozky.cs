/*
 * Handles the invoice control's tab and grid events. It imports invoice items from a survey
 * dialog, either the valorization one or the ordinary one, and reloads the breakdown tab
 * afterwards. It keeps the current rows of ds tables 1 and 2, located through najdiRow with the
 * grid row minus one, in step with the pickers and text boxes, and sets zmeneno when data changes.
 * Tab switches are gated: a lock keeps the first tab when not recalculating is checked; the
 * breakdown tab prompts to save first; the resource breakdown tab needs a paid invoice before it
 * loads its data, totals and XML-configured columns. NacitamData guards keep control filling from
 * counting as an edit.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GemBox.Spreadsheet;

using C1.Win.C1FlexGrid;

using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeServer.Interface;
using System.Xml;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class udajeFakturace : ProVypocetFA
    {
        /// <summary>
        /// Needs the write right; otherwise only a message is shown. After saving pending changes,
        /// a valorization invoice uses the valorization survey dialog and any other invoice uses
        /// the ordinary survey dialog. After OK, the chosen items are imported, and the breakdown
        /// and its installments are reloaded when the breakdown tab is present.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            if (GlobalObj.PravoZapisu)
            {
                // A1600 Před importem musím uložit, jinak nebude fungovat refreshPolozek()
                if (zmeneno) 
                    stromFakturace.UlozFakturu(stromFakturace.treeView1.SelectedNode, false);
              if(ValorizacniFA)
              {
                  // The investor falls back to -1 and prenes_DPH to 0 when the header cell holds
                  // another type, such as DBNull. vystaveni is cast directly, so it must hold a
                  // DateTime.
                  frmValorZjistovaky frmValorZjistovaky = new frmValorZjistovaky(
                      ds.Tables[0].Rows[0]["k_investor"] is int ? (int)ds.Tables[0].Rows[0]["k_investor"] : -1,
                      (DateTime)ds.Tables[0].Rows[0]["vystaveni"],
                      modFakturace,
                      varianta,
                      ds.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)ds.Tables[0].Rows[0]["prenes_DPH"] : (byte)0);
                  if (frmValorZjistovaky.ShowDialog() == DialogResult.OK)
                  {
                      // kod_ZP is the key of the valorization survey picked in the dialog, and it
                      // drives the item import.
                      int kod_ZP = frmValorZjistovaky.kod_ZP;
                      importPolozekZValZjistovaku(kod_ZP);

                      // aktualizuj rozpis
                      if (tabControl1.TabPages["tabPage4"] != null)
                      {
                         // The page is looked up by key and then checked for membership, so the
                         // rozpis reload happens only while that tab is present.
                         if(tabControl1.TabPages.Contains(tabControl1.TabPages["tabPage4"]))
                         {
                             modFakturace.NahrajRozpisFaktury(modFakturace.Kod);
                             ucRozpis.NactiSplatky();
                         }
                      }
                  }

              }
              else
              {
                  // SelectedIndex is zero-based, so the first month item gives 1 and the twelfth
                  // gives 12; with no selection (-1) the month is 0.
                  int mesic = this.cb_mesic.SelectedIndex + 1;
                  string rok = ds.Tables[0].Rows[0]["rok"].ToString();
                  // Stays null when the period type is not 0, 1 or 2, and the null check before
                  // ShowDialog then skips the import entirely.
                  frmZjistovaky frmZjistovaky = null;

                  if (stromFakturace.hlavni.NastavTypObdobiCerpani == 0)  // měsíc
                  {
                      // For the ODDELENI firm type the investor comes from the invoice header row;
                      // for other types it comes from the Tag of the investor lookup box.
                      if (RoleFirmy.TypFirmy() == TYP_FIRMY.ODDELENI)
                      {
                          frmZjistovaky = new frmZjistovaky(mesic, rok, ds.Tables[0].Rows[0]["k_investor"]);
                      }
                      else
                      {
                          frmZjistovaky = new frmZjistovaky(mesic, rok, tb_k_investor1.likeTextBox.Tag);
                      }
                  }
                  else if (stromFakturace.hlavni.NastavTypObdobiCerpani == 1)  // rok
                  {
                      // The od and do range is the closing date and drawing deadline of the
                      // variant record matched by KodVety. No row, or a DBNull date, throws, and
                      // the catch then passes today's date for both ends.
                      try
                      {
                          DataRow dtRow = stromFakturace.hlavni.varianta.ProvedPrikazVracejiciData(
                              "select dat_uzaverky as od, termin_cerpani as do from r_zakazky_var where kod=" + varianta.KodVety)
                              .Tables[0].Rows[0];

                          if (RoleFirmy.TypFirmy() == TYP_FIRMY.ODDELENI)
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, ds.Tables[0].Rows[0]["k_investor"], Convert.ToDateTime(dtRow["od"]), Convert.ToDateTime(dtRow["do"]), stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                          else
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, tb_k_investor1.likeTextBox.Tag, Convert.ToDateTime(dtRow["od"]), Convert.ToDateTime(dtRow["do"]), stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                      }
                      catch
                      {
                          if (RoleFirmy.TypFirmy() == TYP_FIRMY.ODDELENI)
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, ds.Tables[0].Rows[0]["k_investor"], DateTime.Now, DateTime.Now, stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                          else
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, tb_k_investor1.likeTextBox.Tag, DateTime.Now, DateTime.Now, stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                      }
                  }
                  else if (stromFakturace.hlavni.NastavTypObdobiCerpani == 2)  // celé období
                  {
                      // Same range lookup and fallback as the yearly case; only the period type
                      // value passed to the dialog differs.
                      try
                      {
                          DataRow dtRow = stromFakturace.hlavni.varianta.ProvedPrikazVracejiciData(
                              "select dat_uzaverky as od, termin_cerpani as do from r_zakazky_var where kod=" + varianta.KodVety)
                              .Tables[0].Rows[0];

                          if (RoleFirmy.TypFirmy() == TYP_FIRMY.ODDELENI)
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, ds.Tables[0].Rows[0]["k_investor"], Convert.ToDateTime(dtRow["od"]), Convert.ToDateTime(dtRow["do"]), stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                          else
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, tb_k_investor1.likeTextBox.Tag, Convert.ToDateTime(dtRow["od"]), Convert.ToDateTime(dtRow["do"]), stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                      }
                      catch
                      {
                          if (RoleFirmy.TypFirmy() == TYP_FIRMY.ODDELENI)
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, ds.Tables[0].Rows[0]["k_investor"], DateTime.Now, DateTime.Now, stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                          else
                          {
                              frmZjistovaky = new frmZjistovaky(mesic, rok, tb_k_investor1.likeTextBox.Tag, DateTime.Now, DateTime.Now, stromFakturace.hlavni.NastavTypObdobiCerpani);
                          }
                      }
                  }

                  // The && short-circuits, so ShowDialog is never called on a null form.
                  if (frmZjistovaky != null && frmZjistovaky.ShowDialog() == DialogResult.OK)
                  {
                      // The dialog's range is kept in DateDo and DateOd before the import runs.
                      // The unboxing casts require both calendar values to be DateTime.
                      DateDo = (DateTime)frmZjistovaky.doubleCalendarPanel1.dateTimeDo.Value;
                      DateOd = (DateTime)frmZjistovaky.doubleCalendarPanel1.dateTimeOd.Value;

                      // Passes the combo index plus one, the dialog's numeric value as int, the
                      // lookup's KodX converted to int, and the checkbox that switches off VAT
                      // rounding.
                      importPolozekZeZjistovaku(frmZjistovaky.comboBox1.SelectedIndex + 1,
                                                        (int)frmZjistovaky.c1TextBox1.Value,
                                                        Convert.ToInt32(frmZjistovaky.ucAutoLookUpTextBox1.likeTextBox.KodX),
                                                        chBNEzaokrouhlovatDPH.Checked);

                      // aktualizuj rozpis
                      if (tabControl1.TabPages["tabPage4"] != null)
                      {
                          if (tabControl1.TabPages.Contains(tabControl1.TabPages["tabPage4"]))
                          {
                              modFakturace.NahrajRozpisFaktury(modFakturace.Kod);
                              ucRozpis.NactiSplatky();
                          }
                      }
                  }
              }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strLawWrite"), StringResource.GetString("strASPE"));
            }
        }
        #region vyberObjektu1_zmenenObjekt

        [Modify("AB", "10.1.2005", TypUpravy.Pridat)]
        private void vyberObjektu1_zmenenObjekt(object sender, System.EventArgs e)
        {
            // Changes raised while controls are being filled are ignored, so loading does not mark
            // the invoice as changed.
            if (NacitamData) 
                return;

            ArrayList kodyObjektu = vyberObjektu1.vratKodyObjektu();
            // Only a single chosen object is applied. Zero or several return before zmeneno is
            // set.
            if (kodyObjektu.Count != 1)
                return;

            if (c1FlexGrid1.DataSource is DataView)
            {
                DataTable tb			= (c1FlexGrid1.DataSource as DataView).Table;
                // The grid row is turned into a zero-based data index by subtracting one, so grid
                // row 1 maps to index 0.
                DataRow dr = najdiRow(tb, c1FlexGrid1.Row - 1);                
                if (dr != null)
                {
                    // A DBNull item type is stored as 0, so the Convert.ToInt32 below cannot fail
                    // on it. Only rows of type 0 receive the chosen object as k_etapa.
                    if (dr["typ_polozky_fa"] == DBNull.Value)
                        dr["typ_polozky_fa"] = 0;
                    if (System.Convert.ToInt32(dr["typ_polozky_fa"]) == 0)
                    {
                        if (kodyObjektu.Count == 1)
                            dr["k_etapa"] = kodyObjektu[0];
                    }
                }
            }
          
            // A1600 "Smazal mi to data v tabulce," vyvoláno v datagridu TAB Položky faktury
            zmeneno = true;
            // The combo is refilled, and the old index is restored only when it still fits. For
            // example, index 3 is restored only if at least four items remain.
            int indexComboboxu = comboBox3.SelectedIndex;
            nactiJmenaPolozekDoComboBoxu();
            
            if (comboBox3.Items.Count > indexComboboxu)
            {
                comboBox3.SelectedIndex = indexComboboxu;
            }
        }

        #endregion

        /// <summary>
        /// Links the current item row of table 2 to the item picked in comboBox3: it writes the
        /// picked row's kod and sets it as parent row, so relation navigation follows. Nothing
        /// changes unless both rows are found.
        /// </summary>
        [Modify("AB", "10.1.2005", TypUpravy.Pridat)]
        private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // záznam tabulky položek faktury (k_faktura_polozka a odkaz 1:1)
            DataRow drFPol = najdiRow(ds.Tables[2], c1FlexGrid2.Row - 1);
            // záznam položky faktury (kod - pk)
            DataRow drVybranaPolozka = najdiPolozkuComboBoxu(comboBox3.SelectedIndex);

            if (drFPol != null && drVybranaPolozka != null)
            {
                drFPol["k_faktura_polozka"] = drVybranaPolozka["kod"];
                drFPol.SetParentRow(drVybranaPolozka);
            }
        }

        [Modify("AB", "10.1.2005", TypUpravy.Pridat)]
        private void c1TextBox12_TextChanged(object sender, System.EventArgs e)
        {
            // prepocitavaSe blocks re-entry while a recalculation is itself writing into the box.
            if (NacitamData) 
            return;

            if (prepocitavaSe) return;
            // i výkaz na záložce Faktura položky faktura má aktualizovat data v datasetu
            if (c1TextBox12.box.Text != "" && ds != null && ds.Tables.Count > 2)
            {
                // The text is stored in cena and converted by the DataColumn to its type. Empty
                // text is skipped, but the change flag and recalculation still run.
                DataRow dr = najdiRow(ds.Tables[2], c1FlexGrid2.Row - 1);
                if (dr != null) dr["cena"] = c1TextBox12.box.Text;
            }
            tbChanged(sender, null);
            PrepocitejFakturu(sender, false, false, false, 0);
        }

        #region ucAutoLookUpTextBox1_OnAfterSelectRow

        /// <summary>
        /// When table 2 has a current row, the selection clears textBox4's tag through nastavTag.
        /// The row itself is left unchanged.
        /// </summary>
        [Modify("AB", "10.1.2005", TypUpravy.Pridat)]
        private void ucAutoLookUpTextBox1_OnAfterSelectRow(object sender, AspeClient.modulCiselniky.AfterSelectRowArgs e)
        {
            if (ds != null && ds.Tables.Count > 2)
            {
                DataRow dr = najdiRow(ds.Tables[2], c1FlexGrid2.Row - 1);
                if (dr != null)
                    nastavTag(textBox4, DBNull.Value);
            }
        }

        #endregion

        [Modify("AB", "11.1.2005", TypUpravy.Pridat)]
        private void button4_Click(object sender, System.EventArgs e)
        {

            // The partner dialog is preset with the header investor as the default partner and
            // button4's Tag as the current record. If the first conversion throws, the second is
            // skipped and the empty catch leaves the dialog's own defaults.
            AspeClient.modulCiselniky.frmCisPartneriBU frmKontakt = new AspeClient.modulCiselniky.frmCisPartneriBU();

            // výchozí zákazník -ten, který je zvolen na headeru faktury
            try
            {
                frmKontakt.pgsCisPartneriBU1.KodPartneraDefault = Convert.ToInt32(tb_k_investor1.likeTextBox.Tag);
                frmKontakt.pgsCisPartneriBU1.KodVety = Convert.ToInt32(button4.Tag);
            }
            catch
            {
            }
            
            if (frmKontakt.ShowDialog() == DialogResult.OK) 
            {
                // Only an OK result stores the chosen partner key in button4's Tag.
                nastavTag(this.button4, frmKontakt.pgsCisPartneriBU1.KodVety);
    		}	
        }

        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {
			// Moving the selection back to tabPage1 raises this event again. That call takes the
			// last branch and clears rozpis_aktual.
			if (vypocetFakturace1.NastavVisibleNeprepocitavat && vypocetFakturace1.CheckedNeprepocitavat && tabControl1.SelectedTab != tabPage1) // jenom pro zamknutá data může zůstat na zložce Neprepocitavat
			{
				tabControl1.SelectedTab = tabPage1; 
			}
			else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPage4"])
            {
                rozpis_aktual = true;
                #region uloz faktura pred zobrazenim rozpisu

                // A save prompt appears when there are unsaved changes or modFakturace.Kod is
                // negative. No discards without saving, Yes saves and loads installments only on
                // success, and Cancel or a failed save returns to the first tab.
                if (zmeneno || this.modFakturace.Kod < 0)
                {
                   DialogResult qdr = MessageBox.Show(StringResource.GetString("strSaveInvoicingItem"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNoCancel);
                   if (qdr == DialogResult.No)
                   {
                       // Answering No calls this with true and clears zmeneno without saving the
                       // invoice.
                       stromFakturace.NadokujZvolenyControlDoPravehoTabuUdaje(stromFakturace.treeView1.SelectedNode, true);
                       zmeneno = false;
                   }
                   if (qdr == DialogResult.Yes)
                   {
                       if (DialogResult.Yes == stromFakturace.UlozFakturu(stromFakturace.treeView1.SelectedNode, true)) // funkce vrati zda bylo ulozeno - pokud to padne, tak se zustava na TAB
                           this.ucRozpis.NactiSplatky();
                       else
                       {
                           rozpis_aktual = false;
                           tabControl1.SelectedIndex = 0;
                       }
                       zmeneno = false;
                   }
                   if (qdr == DialogResult.Cancel) // nastavit kurzor zpet na prvni TAB
                   {
                       rozpis_aktual = false;
                       tabControl1.SelectedIndex = 0;
                   }
                }
                #endregion
  
            }
            else
                rozpis_aktual = false;
        }
        #region chbVRN_CheckedChanged

        /// <summary>
        /// The checkbox switches the current table 1 row between an object reference and a type
        /// lookup. Checked clears k_etapa and enables ucAutoLookUpTextBox2; unchecked clears
        /// k_typ_psr and the lookup's KodX.
        /// </summary>
        private void chbVRN_CheckedChanged(object sender, EventArgs e)
        {
            
            if (NacitamData) return;
            
            // je-li zaškrtnuta, pak nepovolit TextBox Etapa
            
            // * Výkaz na záložce Faktura Položky faktury: Uprava na: Povoleni/Zakazani pole Vybrat jednu etapu. Pokud je zaskrtnuto "kvili opravam", tak to nepovolujeme
            ucAutoLookUpTextBox2.Enabled = chbVRN.Checked;
            ucAutoLookUpTextBox2.ReadOnly = !chbVRN.Checked;
            DataRow row = najdiRow(ds.Tables[1], c1FlexGrid1.Row-1);
            if (row != null)
            {
                if (chbVRN.Checked)
                {
                    row["k_etapa"] = DBNull.Value;
                    vyberObjektu1.Enabled = !chbVRN.Checked;
                }
                else
                {
                    row["k_typ_psr"] = DBNull.Value;

                    // The object selector is enabled at this step only for a nonzero typ_zadani.
                    // The typ_polozky_fa check further down sets its final state in both cases.
                    if (System.Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"])==0)
                    {
                        vyberObjektu1.Enabled = false;
                    }
                    else
                    {
                        vyberObjektu1.Enabled = true;
                    }
                }
                if (System.Convert.ToInt32(ds.Tables[0].Rows[0]["typ_zadani"]) == 0)
                {
                    // uprava pro novou fakturaci
                }
                else
                {
                    // The item type follows the checkbox only when typ_zadani is nonzero. For
                    // typ_zadani 0 the stored type stays as it was.
                    row["typ_polozky_fa"] = chbVRN.Checked;
                }
                
                // Final state of the object selector: enabled for a DBNull or 0 item type,
                // disabled for any other value. This overrides the assignments above.
                if (row["typ_polozky_fa"] == DBNull.Value || System.Convert.ToInt32(row["typ_polozky_fa"]) == 0)
                {
                    vyberObjektu1.Enabled = true;
                }
                else
                {
                    vyberObjektu1.Enabled = false;
                }
            }
            // Clearing KodX can raise OnKodXChanged. That handler writes k_typ_psr only for rows
            // whose type is the byte 1.
            if (!chbVRN.Checked)
                ucAutoLookUpTextBox2.likeTextBox.KodX = DBNull.Value;
            zmeneno = true;
        }

        #endregion

        /// <summary>
        /// Copies the lookup's KodX into k_typ_psr only when typ_polozky_fa is stored as a byte
        /// equal to 1. DBNull or values of other types are ignored.
        /// </summary>
        private void ucAutoLookUpTextBox2_OnKodXChanged(object zdroj)
        {
            DataRow row = najdiRow(ds.Tables[1], c1FlexGrid1.Row - 1);
            if (row != null)
            {
                if (row["typ_polozky_fa"] is byte && Convert.ToInt32(row["typ_polozky_fa"]) == 1)
                {
                    row["k_typ_psr"] = ucAutoLookUpTextBox2.likeTextBox.KodX;
                }
            }
        }

        public void tabControl1_SelectionChanging(object sender, EventArgs e)
        {
            // Same lock as in SelectionChanged: while not recalculating is shown and checked, only
            // tabPage1 can stay selected.
            if (vypocetFakturace1.NastavVisibleNeprepocitavat && vypocetFakturace1.CheckedNeprepocitavat) // jenom pro zamknutá data může zůstat na zložce Neprepocitavat
            {
                if (tabControl1.SelectedTab != tabPage1)
                    tabControl1.SelectedTab = tabPage1;
            }
            else if (tabControl1.SelectedTab == tabRozpis)
                if (ds.Tables[0].Rows[0]["kod"] == DBNull.Value) tabControl1.SelectedTab = tabPage1;
                else if (!(
                    ds.Tables[0].Rows[0]["dat_platby"] != DBNull.Value && ds.Tables[0].Rows[0]["kod"] != null &&
                    dt_zaplaceno.Value != null) || dt_zaplaceno.Value == DBNull.Value)
                {
                    // Reached when dat_platby is DBNull, the header kod is null, or the paid date
                    // box holds null or DBNull.
                    MessageBox.Show("Záložku Rozpis nelze editovat. Faktura musí mít vyplněné datum Uhrazeno.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tabControl1.SelectedTab = tabPage1;
                }
                else
                {
                    // Loads the breakdown data and binds its first table to grid 3. It then hooks
                    // BeforeEdit so the pre-edit price is recorded.
                    nactiRozpisVELNEVIO();
                    c1FlexGrid3.DataSource = RozpisVELNEVIO.Tables[0];
                    c1FlexGrid3.BeforeEdit += new RowColEventHandler(c1FlexGrid3_BeforeEdit);
                    decimal rozpocet;
                    rozpocet = 0;
                    // The starting budget is the header's zbyva when it is decimal, otherwise 0.
                    // For example, 1200.50 is shown in both aspeTextBox16 and c1ExTextBox1.
                    if (ds.Tables[0].Rows[0]["zbyva"] is decimal)
                        rozpocet += (decimal)ds.Tables[0].Rows[0]["zbyva"];
                    aspeTextBox16.Value = c1ExTextBox1.Value = rozpocet;
                    // Uses the first cell of tables 0, 2 and 3 as total with VAT, amount drawn and
                    // overhead. Values that are not decimal count as 0.
                    DataSet dsTemp = varianta.VratDataRozpisNaFaktureKontrola();
                    object total_s_dph = dsTemp.Tables[0].Rows[0][0];
                    object cerp = dsTemp.Tables[2].Rows[0][0];
                    object rezie = dsTemp.Tables[3].Rows[0][0];

                    object typ_ceny = varianta.VratVlastnost("typ_ceny");
                    if (typ_ceny is int && Convert.ToInt32(typ_ceny) != 0)
                    {
                        if (varianta != null && total_s_dph is decimal)
                        {
                            // Nonzero int typ_ceny: total minus (drawn minus overhead). With total
                            // 1000, drawn 300 and overhead 50 this gives 1000 - 250 = 750; a
                            // non-decimal total gives 0.
                            c1ExTextBox2.Value = (decimal)total_s_dph - ((cerp is decimal ? (decimal)cerp : 0) - (rezie is decimal ? (decimal)rezie : 0));
                        }
                        else
                        {
                            c1ExTextBox2.Value = 0m;
                        }
                    }
                    else
                    {
                        if (varianta != null)
                        {
                            // Any other typ_ceny starts from the variant's expected cost instead
                            // of the total, then subtracts (drawn minus overhead) in the same way.
                            c1ExTextBox2.Value = stromFakturace.hlavni.varianta.VratHodnotuPredpokladaneVysiNakladu() - ((cerp is decimal ? (decimal)cerp : 0) - (rezie is decimal ? (decimal)rezie : 0));
                        }
                        else
                        {
                            c1ExTextBox2.Value = 0m;
                        }
                    }
                    // _negative marks a negative remaining budget taken from zbyva.
                    _negative = rozpocet < 0;
                    // With a current data row, grid row minus one, the helper refreshes contract
                    // totals and the released sum. With none, the label is zeroed and only the
                    // contract totals are filled here.
                    if (c1FlexGrid3.Row - 1 > -1)
                        zajistiTextBoxyRozpisVELNEVIO((int)(RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["kod"]),
                                                  (int)(RozpisVELNEVIO.Tables[0].Rows[c1FlexGrid3.Row - 1]["k_zdroj"]));
                    else
                    {
                            rozpis_zd_lbl.Value = "0,00";
                            dsVELNEVIO = varianta.SmlouvaFakturaVELNEVIO((int)ds.Tables[0].Rows[0]["kod"]);
                            // Contract totals are filled only when table 0 has rows and the first
                            // row of table 1 has a kod. Otherwise they are cleared to DBNull, or
                            // left as they were when table 0 is empty.
                            if (dsVELNEVIO.Tables[0].Rows.Count > 0)
                            {
                                if (dsVELNEVIO.Tables[1].Rows.Count > 0 &&
                                    !(dsVELNEVIO.Tables[1].Rows[0]["kod"] == DBNull.Value))
                                {
                                    DataSet dsCastky = varianta.VELNEVIORozpisCastky(
                                        (int)(dsVELNEVIO.Tables[1].Rows[0]["k_smlouva"]));
                                    if (dsCastky.Tables[0].Rows.Count > 0)
                                    {
                                        tbCelkemZaSmlouvu.Value = dsCastky.Tables[0].Rows[0]["cena_smlouva"];
                                        tbZbyvaSmlouva.Value = dsCastky.Tables[0].Rows[0]["zbyva"];
                                    }
                                    else
                                    {
                                        tbCelkemZaSmlouvu.Value = DBNull.Value;
                                        tbZbyvaSmlouva.Value = DBNull.Value;
                                    }
                                }
                                else
                                {
                                    tbCelkemZaSmlouvu.Value = DBNull.Value;
                                    tbZbyvaSmlouva.Value = DBNull.Value;
                                }
                            }
                    }
                    // The column layout from the configuration is applied after binding. It
                    // rebuilds grid 3's columns.
                    nactiKonfigRozpisVELNEVIO();
                }
        }

        /// <summary>
        /// Refreshes the contract totals and the released sum of grid 3. It then derives the
        /// remaining amount and c1ExTextBox2 the same way as on tab entry, and finally updates the
        /// resource sum for the invoice.
        /// </summary>
        private void zajistiTextBoxyRozpisVELNEVIO(int kodZdroje, int k_zdroj)
        {
            dsVELNEVIO = varianta.SmlouvaFakturaVELNEVIO((int)ds.Tables[0].Rows[0]["kod"]);
            if (dsVELNEVIO.Tables[0].Rows.Count > 0)
            {
                if (dsVELNEVIO.Tables[1].Rows.Count > 0 &&
                    !(dsVELNEVIO.Tables[1].Rows[0]["kod"] == DBNull.Value))
                {
                    DataSet dsCastky = varianta.VELNEVIORozpisCastky((int)(dsVELNEVIO.Tables[1].Rows[0]["k_smlouva"]));
                    if (dsCastky.Tables[0].Rows.Count > 0)
                    {
                        tbCelkemZaSmlouvu.Value = dsCastky.Tables[0].Rows[0]["cena_smlouva"];
                        tbZbyvaSmlouva.Value = dsCastky.Tables[0].Rows[0]["zbyva"];
                    }
                    else
                    {
                        tbCelkemZaSmlouvu.Value = DBNull.Value;
                        tbZbyvaSmlouva.Value = DBNull.Value;
                    }
                }
                else
                {
                    tbCelkemZaSmlouvu.Value = DBNull.Value;
                    tbZbyvaSmlouva.Value = DBNull.Value;
                }
            }
            decimal castka = 0;
            decimal uvolneno = 0;
            rozpis_zd_lbl.Value = uvolneno;
            // SUM(cena) over an empty table returns DBNull, whose text fails to parse, so the
            // label keeps 0.
            if (Decimal.TryParse((c1FlexGrid3.DataSource as DataTable).Compute("SUM(cena)", "").ToString(),
                                         out uvolneno))
                rozpis_zd_lbl.Value = uvolneno;

            // Remaining = budget box minus released sum; for example, 1000 - 400 = 600. If either
            // parse fails, castka is still 0 or was reset to 0 by TryParse, so 0 is shown.
            if (Decimal.TryParse(rozpis_zd_lbl.Value.ToString(), out uvolneno) &&
                Decimal.TryParse(c1ExTextBox1.Value.ToString(), out castka))
                aspeTextBox16.Value = castka - uvolneno;
            else
                aspeTextBox16.Value = castka;

            DataSet dsTemp = varianta.VratDataRozpisNaFaktureKontrola();
            object total_s_dph = dsTemp.Tables[0].Rows[0][0];
            object cerp = dsTemp.Tables[2].Rows[0][0];
            object rezie = dsTemp.Tables[3].Rows[0][0];

            object typ_ceny = varianta.VratVlastnost("typ_ceny");
            if (typ_ceny is int && Convert.ToInt32(typ_ceny) != 0)
            {
                if (varianta != null && total_s_dph is decimal)
                {
                    c1ExTextBox2.Value = (decimal)total_s_dph - ((cerp is decimal ? (decimal)cerp : 0) - (rezie is decimal ? (decimal)rezie : 0));
                }
                else
                {
                    c1ExTextBox2.Value = 0m;
                }
            }
            else
            {
                if (varianta != null)
                {
                    c1ExTextBox2.Value = stromFakturace.hlavni.varianta.VratHodnotuPredpokladaneVysiNakladu() - ((cerp is decimal ? (decimal)cerp : 0) - (rezie is decimal ? (decimal)rezie : 0));
                }
                else
                {
                    c1ExTextBox2.Value = 0m;
                }
            }
            // Passes the invoice Kod so the calculation control can refresh its resource sum.
            if (vypocetFakturace1 != null)
                vypocetFakturace1.SetSumaZdroju(modFakturace.Kod);
        }

        /// <summary>
        /// Keeps the row's cena from before editing in cenaRozpis. It falls back to 0 when the
        /// value is not decimal or the grid has two columns or fewer.
        /// </summary>
        private void c1FlexGrid3_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (c1FlexGrid3.Cols.Count > 2)
            {
                if (c1FlexGrid3[e.Row, "cena"] is decimal)
                {
                    cenaRozpis = (decimal)c1FlexGrid3[e.Row, "cena"];
                }
                else
                {
                    cenaRozpis = 0;
                }
            }
            else
            {
                cenaRozpis = 0;
            }
        }

        private void nactiKonfigRozpisVELNEVIO()
        {
            object xmlConfigValue = null;
            ArrayList kolony = new ArrayList();

            // Any failure reading the RozpisZdrVELNEVIO configuration leaves the value null, and
            // the grid keeps its current columns.
            try
            {
                xmlConfigValue = Konfigurace.VratKonfiguraci("RozpisZdrVELNEVIO", true);
            }
            catch (Exception ex)
            {
                xmlConfigValue = null;
            }

            if (xmlConfigValue != null)
            {
                // XmlResolver is set to null before LoadXml, so external references in the
                // document are not resolved.
                xmlDocConfig.XmlResolver = null;
                xmlDocConfig.LoadXml(xmlConfigValue.ToString());
                XmlElement myDocElm = xmlDocConfig.DocumentElement;
                // Only the first grid element is read. Each of its child elements becomes one
                // column description.
                XmlNodeList dat = myDocElm.GetElementsByTagName("grid");
                if (dat != null && dat.Count > 0)
                {
                    XmlNode node = dat.Item(0);
                    foreach (XmlElement ele in node.ChildNodes)
                    {
                        SloupecGridu sg = new SloupecGridu();

                        // name, typ, width, align and AllowEdit are read without checks, so a
                        // missing one raises an exception. visible is optional and keeps its
                        // default when absent.
                        sg.id = ele.Attributes["name"].Value;

                        //27.02.2013: pridal jsem moznost kontroly zobrazovani/skryti sloupce
                        if (ele.HasAttribute("visible"))
                        {
                            sg.visible = Convert.ToBoolean(ele.Attributes["visible"].Value);
                        }

                        sg.DataType = ele.Attributes["typ"].Value;
                        // width is taken as the column width in pixels, so width="120" gives a
                        // 120-pixel column. align must be a TextAlignEnum member name.
                        sg.iSirkaSloupce = Convert.ToInt32(ele.Attributes["width"].Value);
                        sg.TextAlign = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), ele.Attributes["align"].Value);

                        sg.nazev_sloupce = String.Format(SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(ele.InnerText));

                        sg.edit = ele.Attributes["AllowEdit"].Value;

                        kolony.Add(sg);
                    }
                }
            }

            // Columns are rebuilt only when at least one was parsed. RowColChange is detached
            // while columns are removed and added, then reattached.
            if (kolony.Count > 0)
            {
                c1FlexGrid3.RowColChange -= c1FlexGrid3_RowColChange;
                c1FlexGrid3.Cols.RemoveRange(0, c1FlexGrid3.Cols.Count);
                c1FlexGrid3.Clear();

                foreach (SloupecGridu sg in kolony)
                {
                    // nastaveni kolony
                    C1.Win.C1FlexGrid.Column kolona = c1FlexGrid3.Cols.Add();
                    kolona.Name = sg.id;
                    kolona.Caption = sg.nazev_sloupce;
                    // The money format FormatZ applies only when the localized caption equals one
                    // of these four texts exactly. Other captions keep the default format.
                    if (sg.nazev_sloupce == "K úhradě s DPH" || sg.nazev_sloupce == "Rozpočet" || sg.nazev_sloupce == "Čerpáno" || sg.nazev_sloupce == "Zbývá k čerpání")
                    {
                        kolona.Format = FormatZ;
                    }
                    kolona.TextAlign = sg.TextAlign;
                    kolona.Width = sg.iSirkaSloupce;
                    kolona.Visible = sg.visible;

                    // Type.GetType returns null for an unknown type name, and the column then has
                    // no data type.
                    kolona.DataType = Type.GetType(sg.DataType);
                    // Editing is allowed only for the exact value "yes".
                    if (sg.edit == "yes")
                        kolona.AllowEditing = true;
                    else
                        kolona.AllowEditing = false;

                    // The parsed description stays on the column as UserData.
                    kolona.UserData = sg;
                }
                c1FlexGrid3.RowColChange += c1FlexGrid3_RowColChange;
            }

            try
            {
                // Appends the year of the payment date to the rozpocet column caption. A DBNull
                // date or a missing column leaves the caption unchanged.
                this.c1FlexGrid3.Cols["rozpocet"].Caption = "Uvolněno " + Convert.ToDateTime(this.ds.Tables[0].Rows[0]["dat_platby"]).Year;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///  pridani zalozky TORLADOR_CDS
        /// </summary>
        private void PridejZalozku_torlador_cds()
        {
            //kontrola pridani/odebrani zalozky torlador_cds
            if (this.tabControl1.TabPages.Count != 4)
            {
                // A page is added whenever the tab count is not exactly 4. With three pages one
                // call adds the fourth; with five or more each call adds another.
                TabPage tp_torlador_cds = new TabPage("TORLADOR_CDS");
                tp_torlador_cds.Name = "tabTORLADOR_CDS";
                tp_torlador_cds.Text = "CDS";
                tp_torlador_cds.AutoScroll = true;
                // The page control is built with this control as its owner and fills the page.
                // Layout is suspended while it is added.
                ucUdajeTORLADOR_CDS = new UdajeTORLADOR_CDS(this);
                ucUdajeTORLADOR_CDS.AutoScroll = false;
                tp_torlador_cds.SuspendLayout();
                tp_torlador_cds.Controls.Add(ucUdajeTORLADOR_CDS);
                ucUdajeTORLADOR_CDS.Dock = DockStyle.Fill;
                ucUdajeTORLADOR_CDS.Parent = tp_torlador_cds;
                tp_torlador_cds.ResumeLayout();
                
                this.tabControl1.TabPages.Add(tp_torlador_cds);
                tp_torlador_cds.Parent = this.tabControl1;
            }
        }

        /// <summary>
        /// naplneni stromu
        /// </summary>
        /// <param name="kod"> </param>
        /// <param name="mezery"> </param>
        private void NaplStrom(object kod, string mezery)
        {
            // Recursively appends the stages below kod to dsEtapy table 0, depth first, so each
            // stage's descendants follow it in row order. Recursion stops when a query returns no
            // rows.
            string sqlMezery = "select kod,kodRS,znacka,nazev from dbo.uv_R_r_etapy_var where k_predch = " + kod;

            // The dsTemp field is overwritten by every nested call. The loop still enumerates the
            // rows it started with, because its collection was taken before the recursion.
            dsTemp = varianta.ProvedPrikazVracejiciData(sqlMezery);
            TreeNode aktualniNode = null;
            if (dsTemp != null && dsTemp.Tables.Count > 0)
            {
                foreach (DataRow radek in dsTemp.Tables[0].Rows)
                {
                    DataRow rd = dsEtapy.Tables[0].NewRow();
                    rd["kod"] = radek["kod"];
                    // The label joins trimmed znacka and nazev with a hyphen; for example, " 01 "
                    // and "Zaklad" give "01-Zaklad".
                    rd["znacka"] = radek["znacka"].ToString().Trim() + "-" + radek["nazev"].ToString().Trim();
                    dsEtapy.Tables[0].Rows.Add(rd);

                    // pokud je to rodic pro jiny objekt
                    this.NaplStrom(radek["kodRS"], "  " + mezery);
                }
            }
        }
    }
}

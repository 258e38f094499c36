/*
 * Event handlers and helpers for a multi-page wizard that imports invoices and their ZP rows.
 * NastaveniZP reads the rows ticked in c1FlexGrid1 and builds a row filter on dsFaktury's "ZP"
 * table, which c1FGZjistProt then displays. The other handlers open file, partner and unit
 * pickers, enable or disable wizard buttons by page index and flags such as typSdruzeni, zpjet and
 * bylZpet, and copy the chosen supplier into both result grids. Several steps assume that
 * comboBox1/comboBox2 items line up index for index with the rows of dsDodavatele.Tables[0].
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using System.Data;
using AspeSdilene.Enums;
using GemBox.Spreadsheet;
using C1.Win.C1FlexGrid;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export {
	public partial class ImportFaZP8 : AspeBaseForm	{

        /// <summary>
        /// Builds a DataView over dsFaktury.Tables["ZP"] from the ticked rows of c1FlexGrid1 and
        /// binds it to c1FGZjistProt. The IN list is built by hand, e.g. codes 3 and 7 give "( 3,7
        /// )".
        /// </summary>
        void NastaveniZP()
        {            
            string kody = string.Empty;
            // In the combined mode, a ticked row with fa_sdruzeni = 1 acts as the parent. The
            // codes of the rows after it whose k_fa_Sdruzeni equals the parent's kod are
            // collected. So parents must come before their member rows in grid order.
            if (ImportSeSdruzenymyZP)
            {
                string zpsdruz = string.Empty;
                int Jekom = -1;
                // Starts at 1 because row 0 is the grid's header row.
                for (int i = 1; i< c1FlexGrid1.Rows.Count; i++)
                {
                    if (kody == string.Empty)
                    {
                        // Jekom holds the kod of the last ticked parent. An unticked parent resets
                        // it to -1, so its members are skipped.
                        if (c1FlexGrid1[i, "vyber"] is Boolean && (bool)c1FlexGrid1[i, "vyber"] && Convert.ToInt32(c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            Jekom = Convert.ToInt32(c1FlexGrid1[i, "kod"]);
                        }
                        else if (c1FlexGrid1[i, "vyber"] is Boolean && !(bool)c1FlexGrid1[i, "vyber"] && Convert.ToInt32(c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            Jekom = -1;
                        }
                        else if (Convert.ToInt32(c1FlexGrid1[i, "k_fa_Sdruzeni"]) == Jekom) // v nadrazene je klicem ID sdruzene FA
                        {
                            // The first matching member opens the list. Members that follow are
                            // appended in the else branch below.
                            kody = "( " + c1FlexGrid1[i, "kod"].ToString();
                        }
                    }
                    else
                    {
                        if (c1FlexGrid1[i, "vyber"] is Boolean && (bool)c1FlexGrid1[i, "vyber"] && Convert.ToInt32(c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            Jekom = Convert.ToInt32(c1FlexGrid1[i, "kod"]);
                        }
                        else if (c1FlexGrid1[i, "vyber"] is Boolean && !(bool)c1FlexGrid1[i, "vyber"] && Convert.ToInt32(c1FlexGrid1[i, "fa_sdruzeni"]) == 1)
                        {
                            Jekom = -1;
                        }
                        else if (Convert.ToInt32(c1FlexGrid1[i, "k_fa_Sdruzeni"]) == Jekom)
                            kody = kody + ", " + c1FlexGrid1[i, "kod"].ToString();
                    }
                }
                if (kody != string.Empty)
                    kody = kody + " )";

                // When no code was collected, the filter matches only negative k_faktura instead
                // of building an empty IN list, which the expression syntax would reject.
                if (kody == string.Empty)
                    dvZP = new DataView(dsFaktury.Tables["ZP"], "k_faktura <0", "trid, znacka_ZP ASC", DataViewRowState.CurrentRows);
                else
                {
                    dvZP = new DataView(dsFaktury.Tables["ZP"], "k_faktura in " + kody, "trid, znacka_ZP ASC", DataViewRowState.CurrentRows);

                    if (ImportSeSdruzenymyZP)
                    {
                        // Collects k_zp_sdruzeni from every ZP row that was matched, so the view
                        // can also pull in the shared ZP rows they point to.
                        foreach (DataRowView drv in dvZP)
                        {
                            zpsdruz = zpsdruz == string.Empty ? "(" + Convert.ToInt32(drv["k_zp_sdruzeni"]) : zpsdruz + "," + Convert.ToInt32(drv["k_zp_sdruzeni"]);
                        }
                        if (zpsdruz != string.Empty)
                            zpsdruz = zpsdruz + ")";

                        // Example: members 11 and 12 whose ZP rows point to 50 give "(k_faktura in
                        // ( 11, 12 )) or ((zp_sdruzeni = 1)and( kod in (50)))".
                        string radek = "(k_faktura in " + kody + ")" + (zpsdruz != string.Empty ? " or ((zp_sdruzeni = 1)and( kod in " + zpsdruz + "))" : "");

                        dvZP = new DataView(dsFaktury.Tables["ZP"], radek, "trid, znacka_ZP ASC", DataViewRowState.CurrentRows);
                    }
                    
                }                
            }
            else
            {
                // Without the combined mode, every ticked row contributes its own kod, and the
                // view is sorted only by znacka_ZP without trid.
                for (int i = 1; i< c1FlexGrid1.Rows.Count; i++)
                {
                    if (kody == string.Empty)
                    {
                        if (c1FlexGrid1[i, "vyber"] is Boolean && (bool)c1FlexGrid1[i, "vyber"])
                            kody = "( " + c1FlexGrid1[i, "kod"].ToString();
                    }
                    else
                    {
                        if (c1FlexGrid1[i, "vyber"] is Boolean && (bool)c1FlexGrid1[i, "vyber"])
                            kody = kody + "," + c1FlexGrid1[i, "kod"].ToString();
                    }
                }
                if (kody != string.Empty)
                    kody = kody + " )";

                if (kody == string.Empty)
                    dvZP = new DataView(dsFaktury.Tables["ZP"], "k_faktura <0", "znacka_ZP ASC", DataViewRowState.CurrentRows);
                else
                    dvZP = new DataView(dsFaktury.Tables["ZP"], "k_faktura in " + kody, "znacka_ZP ASC", DataViewRowState.CurrentRows);
            }
             
            c1FGZjistProt.DataSource = dvZP;
        }
         
        void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            // For any transformace other than ZP, Hotovo runs before the new file name is stored.
            // Then the date-format flag is reset and the data is reloaded from the chosen file.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (transformace != AspeSdilene.Enums.Transformace.ZP) Hotovo();                       
               
                NazevSouboru = openFileDialog1.FileName;
                
                ucAutoLookSoubor.likeTextBox.Text = openFileDialog1.FileName;
                JinyFormatDatumu = false;
                nactiDataProZobrazeni();
            }
        }

        private void ImportFaZP8_Load(object sender, EventArgs e)
        {
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            // The supplier combo and the picker button are active only while this option is
            // checked. Unchecking it clears KodDodavatele to -1.
            if (radioButton7.Checked)
            {
                comboBox1.Enabled = true;
                ucAutoLookDodavatel.buttonVyber.Enabled = true;
            }
            else
            {
                comboBox1.Enabled = false;
                ucAutoLookDodavatel.buttonVyber.Enabled = false;
                KodDodavatele = -1;
                
            }
        }

        private void ucAutoLookDodavatel_OnThreeDotButtonClick(object sender)
        {
            // The partner list opens preselected with the current KodDodavatele.
            frmCisPartneri frm = new frmCisPartneri();
            frm.pgsCisPartneri1.KodVety = KodDodavatele;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                KodDodavatele = frm.pgsCisPartneri1.KodVety;
                // A partner that is not yet in dsDodavatele is added both to the table and to
                // comboBox1, then selected by the last row index. This keeps combo items and table
                // rows at the same positions. If the partner is already present, only
                // KodDodavatele changes.
                if (dsDodavatele.Tables[0].Select("kod = " + KodDodavatele).Length == 0)
                {
                    DataRow Row = dsDodavatele.Tables[0].NewRow();
                    Row["kod"] = KodDodavatele;
                    Row["znacka"] = frm.pgsCisPartneri1.Veta["znacka"];
                    Row["nazev"] = frm.pgsCisPartneri1.Veta["nazev"];
                    Row["ico"] = frm.pgsCisPartneri1.Veta["ico"];
                    // A pl_dph value that is not Boolean, such as DBNull, is stored as false.
                    Row["pl_dph"] = frm.pgsCisPartneri1.Veta["pl_dph"] is Boolean ? (Boolean)frm.pgsCisPartneri1.Veta["pl_dph"] : false;
                    dsDodavatele.Tables[0].Rows.Add(Row);
                    comboBox1.Items.Add(Row["znacka"].ToString().Trim() + " - " + Row["nazev"].ToString().Trim());
                    comboBox1.SelectedIndex = dsDodavatele.Tables[0].Rows.Count - 1;
                }
            }
        }

        private void fg_Click(object sender, EventArgs e)
        {
            // Clicking the vyber cell of an invoice that still has items without k_etapa2 shows a
            // message and sets the cell back to false.
            if (fg.Cols[fg.Col].Name == "vyber")
            {
                if (dsFaktury.Tables["f_faktury_polozky"].Select("k_faktura=" + fg[fg.Row, "kod"] + " and k_etapa2 is null").Length != 0)
                {
                    MessageBox.Show(StringResource.GetString("strHl2Vyber"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                    fg[fg.Row, fg.Col] = false;
                }
            }
        }

        private void c1FlGUtvaru_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the button in column 3 opens the unit picker, preselected when kod2 already
            // holds an int.
            if (e.Col == 3)
            {
                frmCisUtvary frm = new frmCisUtvary();
                if (c1FlGUtvaru[e.Row, "kod2"] is Int32)
                {
                    frm.pgsCisUtvary1.KodVety = (int)c1FlGUtvaru[e.Row, "kod2"];
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    c1FlGUtvaru[e.Row, "kod2"] = frm.pgsCisUtvary1.KodVety;
                    c1FlGUtvaru[e.Row, "znacka2"] = frm.pgsCisUtvary1.Veta["znacka"];
                    // The choice is written both to the grid and to the dsPrirazeniUtvary row
                    // whose kod1 equals the grid row's kod. That row must exist, because [0] is
                    // taken from the Select result.
                    dsPrirazeniUtvary.Tables[0].Select("kod1 = " + c1FlGUtvaru[e.Row, "kod"])[0]["kod2"] = frm.pgsCisUtvary1.KodVety;
                    dsPrirazeniUtvary.Tables[0].Select("kod1 = " + c1FlGUtvaru[e.Row, "kod"])[0]["znacka2"] = frm.pgsCisUtvary1.Veta["znacka"];
                }
            }
        }

        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // bylZpet stops the page-1 handler from running button1_Click again after a step back.
            bylZpet = true;
            // With an empty Arr on page 3, the handler itself moves the index one page back.
            if (Arr.Count == 0 && wizardControl1.SelectedIndex == 3)
            {
                wizardControl1.SelectedIndex--;
            }
            // On page 2, only Next is enabled; Finish is disabled and Cancel and Back are hidden.
            if (wizardControl1.SelectedIndex == 2)
            {
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                wizardControl1.ShowCancelButton = WizardControl.Status.No;
                wizardControl1.ShowBackButton = WizardControl.Status.No;
            }
        }

        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                // The branch below runs when zpjet is false; the else branch handles the case
                // where it is set.
                if (!zpjet)
                {
                    // For typSdruzeni 1 with a CL or CLPL firm, the user's radio choice decides
                    // the combined import. In every other case it is on exactly when typSdruzeni
                    // is 1.
                    if (typSdruzeni == 1 && (typ_F == TYP_FIRMY.CL || typ_F == TYP_FIRMY.CLPL))
                    {
                        ImportSeSdruzenymyZP = rbSeSpolecneFA.Checked;
                    }
                    else
                    {
                        ImportSeSdruzenymyZP = typSdruzeni == 1 ? true : false;
                    }


                    if (ImportSeSdruzenymyZP)
                    {
                        groupBox1.Enabled = false;
                    }

                    // The supplier combo is filled and shown only for typSdruzeni 1 or 2 without
                    // the combined import. Otherwise its label and the combo are hidden.
                    if ((typSdruzeni == 1 || typSdruzeni == 2) && !ImportSeSdruzenymyZP)
                    {
                        NactiCombo2();
                    }
                    else
                    {
                        label8.Visible = false;
                        comboBox2.Visible = false;
                    }

                    chBSubdodavky.Checked = ImportSubd;


                    
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;                    
                  
                    nastavEnablePrvniStranky(false);
                    // On a first entry (not after Back), PL firms outside typSdruzeni 1 and
                    // CL/CLPL firms with typSdruzeni 1 run button1_Click automatically.
                    if (!bylZpet && ((typ_F == TYP_FIRMY.PL && typSdruzeni != 1) || (typSdruzeni == 1 && (typ_F == TYP_FIRMY.CL || typ_F == TYP_FIRMY.CLPL))))
                    { this.button1_Click(null, null); }
                    else
                    {
                        wizardControl1.BackButton.Enabled = false;
                    }

                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;

                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    // Next becomes available only once ucAutoLookUpTextBox1 holds non-blank text.
                    wizardControl1.EnableNextButton = !string.IsNullOrWhiteSpace(this.ucAutoLookUpTextBox1.AspeTextBox.Text) ? WizardControl.Status.Yes : WizardControl.Status.No;
                }
                else
                {
                    nastavEnablePrvniStranky(true);
                    // Back stays disabled unless the firm is PL and typSdruzeni is not 1.
                    if (typ_F != TYP_FIRMY.PL || typSdruzeni == 1)
                    {
                        wizardControl1.BackButton.Enabled = false;
                    }
                    wizardControl1.EnableNextButton = !string.IsNullOrWhiteSpace(this.ucAutoLookUpTextBox1.AspeTextBox.Text) ? WizardControl.Status.Yes : WizardControl.Status.No;                    
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                }
            }
        }

        private void rbOdClenuSdruzeni_CheckedChanged(object sender, EventArgs e)
        {
            ImportSeSdruzenymyZP = rbSeSpolecneFA.Checked;
           
            
            // While nacitase is set, the value is not written back to the configuration. The key
            // is "FAAASdruzeniIZP" followed by the variant's KodVety.
            if (nacitase) { }
            else Konfigurace.ZapisKonfiguraci("FAAASdruzeniIZP" + varianta.KodVety, ImportSeSdruzenymyZP, true);

          
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while Nacitam is set are ignored, so filling the combo neither toggles
            // Next nor overwrites the grids.
            if (Nacitam) return;
            // Next needs non-blank text and either typSdruzeni 0, or typSdruzeni 1 or 2 with a
            // selected supplier. Any other typSdruzeni value leaves Next disabled.
            wizardControl1.NextButton.Enabled = !string.IsNullOrWhiteSpace(this.ucAutoLookUpTextBox1.AspeTextBox.Text) && ( typSdruzeni == 0 ||
                ( (typSdruzeni == 1 || typSdruzeni == 2) && comboBox2.SelectedIndex > -1));
            if (comboBox2.SelectedIndex < 0) return;
                
            // The combo index is used directly as the row index into dsDodavatele.Tables[0].
            KodDodavatele = Convert.ToInt32(dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["kod"]);

            // Every data row of c1FGZjistProt gets the selected supplier's znacka, kod and pl_dph.
            // In this grid the znacka column is named ID_dodavatel_nahrada.
            for (int i = 1; i < c1FGZjistProt.Rows.Count; i++)
            {
                c1FGZjistProt[i, "ID_dodavatel_nahrada"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["znacka"];
                c1FGZjistProt[i, "k_dodavatel"] = KodDodavatele;
                c1FGZjistProt[i, "dod_pl"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["pl_dph"];
            }
            
            // The same supplier values go into fg, where the znacka column is named
            // dodavatel_nahrada.
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                fg[i, "dodavatel_nahrada"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["znacka"];
                fg[i, "k_dodavatel"] = KodDodavatele;
                fg[i, "dod_pl"] = dsDodavatele.Tables[0].Rows[comboBox2.SelectedIndex]["pl_dph"];
            }
            
        }

    }
}

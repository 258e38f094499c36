/*
 * Loads the control's tab grids from the shared DataSet `ds`, keeps edit permissions and the
 * toolbar in step with the selected tab, and handles supplier picking and note checks inside the
 * grids. gridSmluvniVztahy binds the contract table and works out purchase and order totals,
 * gridFaktury hands the paid-invoice grid to xGrid1, and gridVyzisk rebinds the invoice grid with
 * its event handlers detached. tabControl1_SelectedIndexChanged reads the first row of
 * `r_zakazky_dopln_udaje` on several tabs, so that table must hold a row before tabs are switched.
 * The flags nelzeEditovat, inicializaceVyziskGrid and comboVerzeNeprenacitat are fields shared
 * with other parts of the class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared;
using QuareNia.Tools;
using System.Linq;
using QuareNia.SdileneCtrls.MR;
using Excel = Microsoft.Office.Interop.Excel;
using GemBox.Spreadsheet;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MR;
using AspeClient.modulCiselniky;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeClient.Tools.AspeBaseControl
    {
        #region Nacitani vstupnich hodnot



        /// <summary>
        /// Binds the contract grid, sets its columns, and sums prices into two groups. Rows whose
        /// typ_smlouvy equals ObjednavkaOdberatele go into the order sums (sumaF*). Every other row
        /// goes into the purchase sums (sumaP*), including rows with no type. Example: an order row
        /// priced 100 and two other rows priced 300 and 200 give a total of 500, an order total of
        /// 100 and a difference of 400.
        /// </summary>
        private void gridSmluvniVztahy()
        {
            decimal sumaFSmlCDPH = 0;
            decimal sumaFSmlBDPH = 0;
            decimal sumaPSmlSDPH = 0;
            decimal sumaPSmlBDPH = 0;
            c1FGRMS_SmluvniVztahy.DataSource = ds.Tables["r_zakazky_smluvni_vztahy"];
            zajistiVisualGridu(c1FGRMS_SmluvniVztahy);
            // The stored layout is applied after binding and before the column overrides below, so
            // these editing and visibility settings win over whatever the configuration holds.
            nactiKonfiguraci(c1FGRMS_SmluvniVztahy, "ConfigSmluvniVztahyVELNEVIOGridFinRMS5");               
            c1FGRMS_SmluvniVztahy.Cols["dodavatel"].AllowEditing = true;
            // In C1FlexGrid, a ComboList of "..." shows an ellipsis button in the cell, and
            // clicking it raises CellButtonClick (handled in
            // c1FGRMS_SmluvniVztahy_CellButtonClick).
            c1FGRMS_SmluvniVztahy.Cols["dodavatel"].ComboList = "...";
            c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"].AllowEditing = true;
            c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"].ComboList = "....";
            c1FGRMS_SmluvniVztahy.Cols["ID"].AllowEditing = false;
            c1FGRMS_SmluvniVztahy.Cols["platnost_od"].Visible = false;
            c1FGRMS_SmluvniVztahy.Cols["platnost_do"].Visible = false;
            c1FGRMS_SmluvniVztahy.CellButtonImage = AspeClient.modulAspe.Properties.Resources.VELNEVIO_ICO; //zobrazeni ico u combo boxu pro vyber dodavatele

            zajistiGridNeedit(c1FGRMS_SmluvniVztahy);
            testOdkazuVRegistrSmluv();

            foreach (DataRow ro in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
            {
                // DBNull is checked before the cast because casting DBNull to int would throw. A
                // row with no type fails this test and falls into the purchase sums.
                if (ro["typ_smlouvy"] != DBNull.Value && ro["typ_smlouvy"] != null && (int)ro["typ_smlouvy"] == (int)Zakazky_VAR_velnevio_typ_smlouva.ObjednavkaOdberatele)
                {
                    // A missing price counts as 0. A non-null value must really be a decimal, or
                    // the unboxing cast throws.
                    sumaFSmlCDPH += ro["cena_dph"] != DBNull.Value && ro["cena_dph"] != null ? (decimal)ro["cena_dph"] : 0;
                    sumaFSmlBDPH += ro["cena"] != DBNull.Value && ro["cena"] != null ? (decimal)ro["cena"] : 0;
                }
                else
                {
                    sumaPSmlSDPH += ro["cena_dph"] != DBNull.Value && ro["cena_dph"] != null ? (decimal)ro["cena_dph"] : 0;
                    sumaPSmlBDPH += ro["cena"] != DBNull.Value && ro["cena"] != null ? (decimal)ro["cena"] : 0;
                }
            }
            c1tbSmlouvyCelkemBezDPH.Value = sumaPSmlBDPH;
            c1tbSmlouvyCelkemSDPH.Value = sumaPSmlSDPH;

            c1tbVyziskyBezDPH.Value = sumaFSmlBDPH;
            c1tbVyziskySDPH.Value = sumaFSmlCDPH;

            // These two boxes show purchases minus orders, both without VAT and with VAT.
            c1tbSmlouvyCelkemBezDPH2.Value = sumaPSmlBDPH - sumaFSmlBDPH;
            c1tbSmlouvyCelkemSDPH2.Value = sumaPSmlSDPH - sumaFSmlCDPH;
        }
        /// <summary>
        /// Fetches the paid-invoice grid definition from the variant and passes it, with its
        /// configuration name, to xGrid1. The call on the next-but-one line then orders the data by
        /// Q3_kod_pro_poradi.
        /// </summary>
        private void gridFaktury()
        {
            igrid = varianta.VratIXGridUhrazeneFaktury();
            xGrid1.NastavArgumenty(igrid, "VELNEVIOUhrazeneFakturyXGrid10");
            xGrid1.SetridDataSetPodleSloupcePokudNeni("Q3_kod_pro_poradi");
        }
        /// <summary>
        /// Rebinds the invoice grid and then selects its first row, or clears the detail fields
        /// when there are no invoices. inicializaceVyziskGrid stays true for the whole rebinding
        /// and goes back to false once the handlers are attached again.
        /// </summary>
        private void gridVyzisk()
        {
            inicializaceVyziskGrid = true;
            c1CenaDPH.Value = c1tbZTohoVELNEVIO.Value = null;
            // The handlers are removed so that binding and configuring the grid do not fire them
            // on a half-built grid. Removing a newly built delegate works because delegates
            // compare equal by target and method. Removing before adding also keeps repeated calls
            // from subscribing the same handler twice.
            c1FGRMS_Vyzisk.RowColChange -= new EventHandler(c1FGRMS_Vyzisk_RowColChange);
            c1FGRMS_Vyzisk.CellChanged -= new RowColEventHandler(c1FGRMS_Vyzisk_CellChanged);
            c1FGRMS_Vyzisk.BeforeEdit -= new RowColEventHandler(c1FGRMS_Vyzisk_BeforeEdit);
            c1FGRMS_Vyzisk.DataSource = ds.Tables["f_faktury_inv_vydane"];
            zajistiVisualGridu(c1FGRMS_Vyzisk);
            nactiKonfiguraci(c1FGRMS_Vyzisk, "ConfigVyziskVELNEVIOFinalRMSGrid13");
            c1FGRMS_Vyzisk.Cols["dodavatel"].ComboList = "...";
            c1FGRMS_Vyzisk.CellButtonImage = AspeClient.modulAspe.Properties.Resources.VELNEVIO_ICO; //zobrazeni ico u combo boxu pro vyber dodavatele

            c1FGRMS_Vyzisk.Cols["smlouva"].ComboList = "....";
            c1FGRMS_Vyzisk.Cols["zdroj"].ComboList = "...";

            c1FGRMS_Vyzisk.Cols["vystaveni"].Visible = false;
            c1FGRMS_Vyzisk.Cols["por_cislo"].Visible = false;
            c1FGRMS_Vyzisk.Cols["smlouva_objednatel"].Visible = false;
            c1FGRMS_Vyzisk.Cols["datum_smlouvy_obj"].Visible = false;
            c1FGRMS_Vyzisk.Cols["dodatek"].Visible = false;
            c1FGRMS_Vyzisk.Cols["fa_obd"].Visible = false;
            c1FGRMS_Vyzisk.Cols["odeslani"].Visible = false;
            c1FGRMS_Vyzisk.Cols["splatnost"].Visible = false;
            c1FGRMS_Vyzisk.Cols["vystaveni_tisk"].Visible = false;
            c1FGRMS_Vyzisk.Cols["schvaleno"].Visible = false;

            c1FGRMS_Vyzisk.RowColChange += new EventHandler(c1FGRMS_Vyzisk_RowColChange);
            c1FGRMS_Vyzisk.CellChanged += new RowColEventHandler(c1FGRMS_Vyzisk_CellChanged);
            c1FGRMS_Vyzisk.BeforeEdit += new RowColEventHandler(c1FGRMS_Vyzisk_BeforeEdit);
            inicializaceVyziskGrid = false;

            zajistiGridNeedit(c1FGRMS_Vyzisk);
            // Row 0 is the header row. Moving the cursor to row 0 and then to row 1 makes sure the
            // row really changes, so the reattached RowColChange handler runs for the first
            // invoice even if row 1 was already selected.
            if (ds.Tables["f_faktury_inv_vydane"].Rows.Count > 0)
            {
                c1FGRMS_Vyzisk.Row = 0;
                c1FGRMS_Vyzisk.Row = 1;
            }
            else
            {
                // With no invoices, every detail field is emptied, and ZaplacenoVyzisk is set to
                // DateTime.MinValue to mean "no payment date".
                tbVyziskZnacka.Text =
                tbVyziskSmlouva.Text =
                tbZapocetFA.Text = ""; c1CenaDPH.Value = null; ucAutoLookOdberatel.likeTextBox.Text =
                 ""; dtpDatumSmlouvy.Value = dtpUhrazeno.Value = null; dtpZprava.Datum = null; c1tbZTohoVELNEVIO.Value = null;
                ZaplacenoVyzisk = DateTime.MinValue;
            }
            
            // Shows the column as a two-digit month, a dot and a four-digit year.
            c1FGRMS_Vyzisk.Cols["zprava_velnevio"].Format = "MM.yyyy";
        }
        
        #endregion
        #region Udalosti UserControlu

        #region Udalosti ovladacich prvku



        /// <summary>
        /// Runs each time the tab changes and applies the rules for the newly selected tab. Only
        /// one branch matches each call, except that the last else-if (the toolbar button) is also
        /// checked for every tab other than the evaluation tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage2)
            {
                // This branch runs if any of the three supplementary fields is DBNull or null.
                // When all three are filled, only nelzeEditovat decides whether editing is
                // allowed.
                if ((ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == DBNull.Value) ||
                (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == DBNull.Value) ||
                (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == DBNull.Value) ||
                (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == null) ||
                (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == null) ||
                (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == null)
                    )
                {
                    // Editing is blocked only when the type is not Verze_INVESTOR and typ_podakce
                    // is filled and is not Odstavka. Examples: an investor version, an Odstavka
                    // sub-action or an empty typ_podakce all fall through to the nelzeEditovat
                    // check. Testing `is int` first keeps the cast from running on DBNull.
                    if ((!(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int) || (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] != (int)Zakazky_typ_vr.Verze_INVESTOR)
                    && ((ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value) && (Convert.ToInt32(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"]) != (int)Zakazky_typ_pod_akce.Odstavka)))
                    {
                        MessageBox.Show("Smluvní vztahy nelze editovat. Doplňte chybějící údaje na záložce Zadání stavby.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // vypnu edit smluvnich vztahu
                        c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = false;
                        c1FGRMS_SmluvniVztahy.Refresh();
                    }
                    else
                    {
                        // budu editovat smluvni vztahy  !!!
                        if (nelzeEditovat)
                        {
                            c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = false;
                        }
                        else c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = true;
                    }
                }
                else
                {
                    // budu editovat smluvni vztahy  !!!
                    if (nelzeEditovat)
                    {
                        c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = false;
                    }
                    else c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = true;
                }
            }

            if (tabControl1.SelectedTab == tabPageInvoices)
            {
                // The invoice tab opens only for a variant whose state is ZadaniDodano and whose
                // price type is NabidkaCena. Otherwise a message is shown and the user is sent to
                // tabPage7.
                if ((varianta.TypStav != Zakazky_VAR_typ_stav.ZadaniDodano) || (varianta.TypCeny != TypCeny_Varianta.NabidkaCena))
                {
                    StartFakturyMessages();
                    this.tabControl1.SelectedTab = this.tabPage7;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Saving runs before the save results are read. drsVELNEVIO and dotazNaSave are
                    // copied right after Uloz, and then hlavni.SaveUdaje is called. When this
                    // control asked the question, its answer decides. Otherwise the parent's
                    // answer is used, but only if the parent asked.
                    Uloz(true);
                    DialogResult drs = this.drsVELNEVIO;
                    bool dot = this.dotazNaSave;
                    DialogResult drh = hlavni.SaveUdaje(true);
                    if (dot)
                    {
                        // In this branch, any answer other than Yes or No, such as Cancel, sends
                        // the user back to tabPage7. In the parent branch below, only Cancel
                        // redirects; any other answer leaves the tab as it is.
                        switch (drs)
                        {
                            case DialogResult.Yes:
                                ucVelnevioInvoices1.LoadData();
                                break;
                            case DialogResult.No:
                                // No means the changes were not saved, so the variant data and the
                                // construction data are reloaded before the invoices are loaded
                                // again.
                                this.prenactiDataVELNEVIO();
                                NactiDataStavby();
                                // pro jistotu znova refresh
                                ucVelnevioInvoices1.LoadData();
                                break;
                            default:
                                tabControl1.SelectedTab = tabPage7;
                                break;
                        }
                    }
                    else
                    {
                        // If neither this control nor the parent asked, nothing is reloaded and
                        // the invoice tab stays as it was.
                        if(hlavni._dotazNaSave)
                        switch (drh)
                        {
                            case DialogResult.Yes:
                                ucVelnevioInvoices1.LoadData();
                                break;
                            case DialogResult.No:
                                this.prenactiDataVELNEVIO();
                                NactiDataStavby();
                                // pro jistotu znova refresh
                                ucVelnevioInvoices1.LoadData();
                                break;
                            case DialogResult.Cancel:
                                tabControl1.SelectedTab = tabPage7;
                                break;
                        }
                    }

                    this.Cursor = Cursors.Default;
                }
            }

            if (tabControl1.SelectedTab == tabPage3)
            {
                // Calls the row-change handler directly with null arguments to refresh the detail
                // fields for the current row of xGrid1.
                xGrid1_RowColChanged(null, null);
            }


            if (tabControl1.SelectedTab == tabPage1)
            {
                // The note text box follows nelzeEditovat on every visit to this tab. The enabled
                // states set below are a separate setting.
                if (nelzeEditovat)
                {
                    DDPPoznamka.txtBox.ReadOnly = true;
                }
                else
                {
                    DDPPoznamka.txtBox.ReadOnly = false;
                }


                // For an Odstavka sub-action, every editing control on this tab is disabled,
                // whatever nelzeEditovat says.
                if ((ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value) && (Convert.ToInt32(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"]) == (int)Zakazky_typ_pod_akce.Odstavka))
                {
                    MessageBox.Show("Zadání stavby nelze editovat.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FGRMS_OsloveniDodavatele.AllowEditing =  btnDeleteOslovDod.Enabled = comboTypVR.Enabled
                        = dtpUkonceniVRPredpoklad.Enabled = dtpUkonceniVRSkutecne.Enabled = DDPPoznamka.Enabled = false;

                }
                else if (ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] is DateTime && ((DateTime)ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] >= (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"]) && !verzePodakceAktivni)
                {
                }
                else
                {
                    c1FGRMS_OsloveniDodavatele.AllowEditing = true;
                    btnDeleteOslovDod.Enabled = true;
                    comboTypVR.Enabled = true;
                    dtpUkonceniVRPredpoklad.Enabled = true;
                    dtpUkonceniVRSkutecne.Enabled = true;
                    DDPPoznamka.Enabled = true;
                    // Reads the combo table row at the same position as the selected combo item,
                    // so the two must stay in the same order. The date pickers are turned off for
                    // an investor version.
                    if (comboTypVR.SelectedIndex > -1 && Convert.ToInt32(ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]) == (int)Zakazky_typ_vr.Verze_INVESTOR)
                    {
                        dtpUkonceniVRPredpoklad.Enabled =
                        dtpUkonceniVRSkutecne.Enabled = false;
                    }
                }
            }

            if (tabControl1.SelectedTab == tabPage7)
            {
                // comboVerzeNeprenacitat is true only while InitRozpisPodAkci runs. It is false
                // again before InitDetailyPodAkci and InitMimoradneSdeleni run.
                comboVerzeNeprenacitat = true;
                InitRozpisPodAkci();
                comboVerzeNeprenacitat = false;
                InitDetailyPodAkci();
                InitMimoradneSdeleni();
            }

            if (tabControl1.SelectedTab == tabPage6)
            {
                if (nelzeEditovat)
                {
                    // The three note boxes are locked or unlocked together, based on
                    // nelzeEditovat.
                    DDPNeprovedeno.txtBox.ReadOnly = DDPDodatecnaPrace.txtBox.ReadOnly = DDPZpusobOstatni.txtBox.ReadOnly = true;
                }
                else
                {
                    DDPNeprovedeno.txtBox.ReadOnly = DDPDodatecnaPrace.txtBox.ReadOnly = DDPZpusobOstatni.txtBox.ReadOnly = false;
                }
                InitMimoradneSdeleni();

            }
            if (tabControl1.SelectedTab == tabPageVyhodnoceni)
            {
                // On the evaluation tab, the back-to-variant button is enabled and the start and
                // end date pickers are filled from the supplementary row. A value that is not a
                // DateTime clears the picker.
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.ZpetNaVARForm, true);
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] is DateTime)
                    dtpZahajeniVyhodnoceni.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
                else
                    dtpZahajeniVyhodnoceni.Value = null;

                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] is DateTime)
                    dtpDokonceniVyhodnoceni.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"];
                else
                    dtpDokonceniVyhodnoceni.Value = null;
            }
            else if ((((IPrvek)this.varianta).Parent as IZakazka).TypStav == Zakazky_typ_stav.Rozpracovana)
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.ZpetNaVARForm, false);
        }
        #endregion

        #region Udalosti gridu
        /// <summary>
        /// Opens the partner list and writes the chosen supplier into the clicked contract row.
        /// Grid row e.Row matches data row e.Row - 1 because grid row 0 is the header. The scroll
        /// position is saved first and restored after the dialog closes, so the view does not jump.
        /// </summary>
        void c1FGRMS_SmluvniVztahy_CellButtonClick(object sender, RowColEventArgs e)
        {
            Point TopLeft = c1FGRMS_SmluvniVztahy.ScrollPosition;
            vyberDodSmluv = true;
            this.c1FGRMS_SmluvniVztahy.PerformLayout();
            using (frmCisPartneri frm = new frmCisPartneri())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A partner whose ICO is null, DBNull or blank is rejected: nothing is written
                    // and zmenaDodavatelePrerusena is set.
                    if (frm.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] != null && frm.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] != DBNull.Value && frm.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"].ToString().Trim() != "") //overeni ico
                    {
                        kodPartn = frm.pgsCisPartneri1.KodVety;
                        // With a single row, that row gets the supplier, the variant code and a
                        // new ID. With several rows, only a click on the last row assigns an ID. A
                        // click on any other row changes only the supplier.
                        if (ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count == 1) //kdyz pouze jedna smlouva
                        {
                            ds.Tables["r_zakazky_smluvni_vztahy"].Rows[0]["k_dodavatel"] = kodPartn;
                            ds.Tables["r_zakazky_smluvni_vztahy"].Rows[0]["dodavatel"] = frm.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + frm.pgsCisPartneri1.Veta["nazev"].ToString().Trim();
                            ds.Tables["r_zakazky_smluvni_vztahy"].Rows[0]["k_varianta"] = ((IRstrom)varianta).KodVety;

                            // The new ID is the largest ID among the other rows whose typ_smlouva
                            // is "Smlouva", plus one. Example: IDs 1 and 3 give 4. With no such
                            // row, the ID is 1. A value that does not parse counts as 0, because
                            // TryParse sets maxNow to 0 when it fails.
                            int id = 0;
                            int maxNow = 0;
                            foreach (DataRow r in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
                            {
                                if (r != ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1] && r["typ_smlouva"].ToString().Trim() == "Smlouva" && r["ID"].ToString().Trim() != "")
                                {
                                    int.TryParse(r["ID"].ToString().Trim(), out maxNow);
                                    if (maxNow > id)
                                    {
                                        id = maxNow;
                                    }
                                }


                            }
                            ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"] = id = id + 1;
                        }
                        else
                        { // aktivni je posledni radek
                            // e.Row equal to the row count means the clicked grid row is the last
                            // data row.
                            if (e.Row == ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count)
                            {
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count - 1]["k_dodavatel"] = kodPartn;
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count - 1]["dodavatel"] = frm.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + frm.pgsCisPartneri1.Veta["nazev"].ToString().Trim();
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Count - 1]["k_varianta"] = ((IRstrom)varianta).KodVety;

                                int id = 0;
                                int maxNow = 0;
                                foreach (DataRow r in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
                                {
                                    if (r != ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1] && r["typ_smlouva"].ToString().Trim() == "Smlouva" && r["ID"].ToString().Trim() != "")
                                    {
                                        int.TryParse(r["ID"].ToString().Trim(), out maxNow);
                                        if (maxNow > id)
                                        {
                                            id = maxNow;
                                        }
                                    }

                                }
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["ID"] = id = id + 1;
                            }
                            else
                            {
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["k_dodavatel"] = kodPartn;
                                ds.Tables["r_zakazky_smluvni_vztahy"].Rows[e.Row - 1]["dodavatel"] = frm.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + " - " + frm.pgsCisPartneri1.Veta["nazev"].ToString().Trim();
                            } // kdyz uz byl vybran dodavatel, nemenit ulozene id
                        } //end else

                    }
                    else
                    {
                        MessageBox.Show("Vybraný dodavatel nemá vyplněné IČO. Upravte záznam v číselníku Partneři.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        zmenaDodavatelePrerusena = true;
                    }
                }
            }//end frm
            c1FGRMS_SmluvniVztahy.ScrollPosition = TopLeft;
            this.c1FGRMS_SmluvniVztahy.ResumeLayout();

        }
        #endregion

        #region pomoce XML


        /// <summary>
        /// Writes the grid's current column widths, visibility and order back into its stored XML
        /// configuration. Only the first "grid" element is updated. Its child elements are matched
        /// to columns by their "name" attribute. Columns without a matching element are skipped. A
        /// matched element must have name, width, visible and index attributes.
        /// </summary>
        private void upravConfig(C1FlexGrid grid, string konfig)
        {

            object objConfig;
            try
            {
                // A failed read, or no stored configuration, leaves objConfig null, and then the
                // layout is not written.
                objConfig = AspeClient.Tools.Konfigurace.VratKonfiguraci(konfig, true);
            }
            catch
            {
                objConfig = null;
            }

            if (objConfig == null)
                return;

            // xmlDocConfig is a shared field, and LoadXml replaces whatever it held from an
            // earlier call.
            xmlDocConfig.LoadXml(objConfig.ToString());

            XmlNodeList list = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
            if (list != null && list.Count > 0)
            {
                XmlNode node = list.Item(0);
                foreach (Column col in grid.Cols)
                {
                    foreach (XmlElement el in node.ChildNodes)
                    {
                        // The break stops at the first element that matches, so if two elements
                        // have the same name, only the first one is updated.
                        if ((string)el.Attributes["name"].Value == col.Name)
                        {
                            el.Attributes["width"].Value = col.Width.ToString();
                            el.Attributes["visible"].Value = col.Visible.ToString();
                            el.Attributes["index"].Value = col.Index.ToString();
                            break;
                        }

                    }
                }

                AspeClient.Tools.Konfigurace.ZapisKonfiguraci(konfig, xmlDocConfig.OuterXml, false);
            }
        }



        #endregion

        #region  nastavení vlastností gridů
        /// <summary>
        /// Rejects a note typed into a row that has no supplier code yet. The value is cleared both
        /// in the grid cell and in the data row at e.Row - 1, which matches the grid row below the
        /// header.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_AfterEdit(object sender, RowColEventArgs e)
        {
            #region nastavení kontroly zadaní poznámek (povolení editace jen u vyplněného kódu partnera)

            // A null argument means there is no edit to check, so the method returns without doing
            // anything.
            if (e == null)
            {
                return;
            }

            if (e.Col == c1FGRMS_OsloveniDodavatele.Cols["poznamka"].Index && ds.Tables["r_zakazky_oslov_dod"].Rows[e.Row - 1]["k_dodavatel"] == DBNull.Value)
            {
                MessageBox.Show("Nelze zadat poznámka, nejprve je nutné vybrat dodavatele.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                c1FGRMS_OsloveniDodavatele[e.Row, e.Col] = DBNull.Value;
                ds.Tables["r_zakazky_oslov_dod"].Rows[e.Row - 1]["poznamka"] = DBNull.Value;
                return;
            }
            #endregion
        }
        #endregion

        #endregion
    }
}

/*
 * Sets up the VELNEVIO tab group of the control: data is loaded into the shared dataset ds, grids
 * are bound and styled, and controls are enabled or locked according to the order's state and the
 * loaded dates. The constructor runs InitVELNEVIO, which computes the cost limit, loads the data,
 * runs each tab's init method, and then either removes the final evaluation tab for an open order
 * or disables the other tabs and adds that tab for a closed (UZAVRENA) one. It then applies edit
 * rules for whichever tab is selected. Grid event handlers are detached while data sources and
 * configurations change and reattached afterwards, and the flags inicializaceVyziskGrid and
 * nacitani mark these loading spans.
 */
using QuareNia.SdileneCtrls;
namespace AspeClient.modulAspe.Komponenty
{
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeShared;
using AspeClient.modulDMS;
using System.Xml.Linq;
using AspeClient.modulAspe.Properties;
using AspeClient.SdileneCtrls;

public partial class ucVELNEVIO : AspeBaseControl
{
        #region KOMPONENTA VELNEVIO

        /// <summary>
        /// Reloads the data and rebinds the three grids. The handlers are detached first so that
        /// setting DataSource and column settings does not fire them, and inicializaceVyziskGrid is
        /// true for the same span. Because each handler is removed before it is added back,
        /// repeated calls do not add extra subscriptions.
        /// </summary>
        private void prenactiDataVELNEVIO()
        {
            nactiDataVELNEVIO();
            inicializaceVyziskGrid = true;
            c1CenaDPH.Value = c1tbZTohoVELNEVIO.Value = null;
            c1FGRMS_Vyzisk.RowColChange -= c1FGRMS_Vyzisk_RowColChange;
            c1FGRMS_Vyzisk.CellChanged -= c1FGRMS_Vyzisk_CellChanged;
            c1FGRMS_Vyzisk.BeforeEdit -= c1FGRMS_Vyzisk_BeforeEdit;
            c1FGRMS_OsloveniDodavatele.BeforeEdit -= c1FGRMS_OsloveniDodavatele_BeforeEdit;
            // The data sources are assigned while the handlers are detached, so rebinding triggers
            // no row, cell or edit handling.
            c1FGRMS_Vyzisk.DataSource = ds.Tables["f_faktury_inv_vydane"];
            c1FGRMS_SmluvniVztahy.DataSource = ds.Tables["r_zakazky_smluvni_vztahy"];
            c1FGRMS_OsloveniDodavatele.DataSource = ds.Tables["r_zakazky_oslov_dod"];
            // Each call appends one blank row to the funding sources table.
            ds.Tables["r_zakazky_fin_zdroje"].Rows.Add();
            // The column settings below are made after the named configuration is loaded, so they
            // are the last values applied to these columns.
            nactiKonfiguraci(c1FGRMS_Vyzisk, "ConfigVyziskVELNEVIOFinalRMSGrid13");
            ((RowCol)c1FGRMS_Vyzisk.Cols["dodavatel"]).ComboList = "...";
            ((RowCol)c1FGRMS_Vyzisk.Cols["smlouva"]).ComboList = "....";
            ((RowCol)c1FGRMS_Vyzisk.Cols["zdroj"]).ComboList = "...";
            ((RowCol)c1FGRMS_Vyzisk.Cols["vystaveni"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["por_cislo"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["smlouva_objednatel"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["datum_smlouvy_obj"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["dodatek"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["fa_obd"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["odeslani"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["splatnost"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["vystaveni_tisk"]).Visible = false;
            ((RowCol)c1FGRMS_Vyzisk.Cols["schvaleno"]).Visible = false;
            // Image for the cell buttons that the ComboList settings above bring up.
            c1FGRMS_Vyzisk.CellButtonImage = Resources.VELNEVIO_ICO;
            nactiKonfiguraci(c1FGRMS_OsloveniDodavatele, "ConfigOsloveniDodavateleSFDIRMS2");
            ((RowCol)c1FGRMS_OsloveniDodavatele.Cols["ico"]).ComboList = "...";
            c1FGRMS_OsloveniDodavatele.CellButtonImage = Resources.VELNEVIO_ICO;
            nactiKonfiguraci(c1FGRMS_SmluvniVztahy, "ConfigSmluvniVztahyVELNEVIOGridFinRMS5");
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["dodavatel"]).AllowEditing = true;
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["dodavatel"]).ComboList = "...";
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"]).AllowEditing = true;
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["typ_smlouvy_popis"]).ComboList = "....";
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["ID"]).AllowEditing = false;
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["platnost_od"]).Visible = false;
            ((RowCol)c1FGRMS_SmluvniVztahy.Cols["platnost_do"]).Visible = false;
            c1FGRMS_SmluvniVztahy.CellButtonImage = Resources.VELNEVIO_ICO;
            // Reattached only after every grid is bound and configured, so later user edits go
            // through the handlers again.
            c1FGRMS_Vyzisk.RowColChange += c1FGRMS_Vyzisk_RowColChange;
            c1FGRMS_Vyzisk.CellChanged += c1FGRMS_Vyzisk_CellChanged;
            c1FGRMS_Vyzisk.BeforeEdit += c1FGRMS_Vyzisk_BeforeEdit;
            c1FGRMS_OsloveniDodavatele.BeforeEdit += c1FGRMS_OsloveniDodavatele_BeforeEdit;
            // Cleared last, so the handlers can tell user changes from the loading above.
            inicializaceVyziskGrid = false;
        }
        /// <summary>
        /// Inicializuj záložku VELNEVIO
        /// </summary>
        public void InitVELNEVIO(AspeServer.Interface.IVarianta var)
        {
            // Stored before anything else, because the rate lookup and the later order-state
            // checks read varianta.
            varianta = var;
            // zjisti limit od kdy se záložku VELNEVIO nevyplňuje
            double[] hodnoty = varianta.PrislusnaZakazka.VratSazby();
            // The third element returned by VratSazby is used as the VAT percentage.
            double dph = hodnoty[2];
            decimal dph_con = Convert.ToDecimal(hodnoty[2]);
            // Converts the net limit of 30,000,000 to a gross limit. For example, a rate of 21
            // gives 30,000,000 × 1.21 = 36,300,000. The result is compared with the expected cost
            // including VAT further down.
            LIMITPODAKCE = 30000000.00m * ((decimal)1.0 + dph_con / (decimal)100.00);
            
            // Data VELNEVIO
            dtpZprava.Datum = DBNull.Value;
            
            // The date pickers are cleared so that no value from a previous variant remains if the
            // loaded data has none.
            dtpDatumSmlouvy.Value = DBNull.Value;
            dtpUhrazeno.Value = DBNull.Value;
            // Must run before the per-tab init methods, which read their rows from ds.
            nactiDataVELNEVIO();
            // Data SoD
            InitZadaniStavby();
            // Detaily podAkci
            InitDetailyPodAkci();
            // MimoradneSdeleni
            InitMimoradneSdeleni();
            // Smluvni vztahy
            gridSmluvniVztahy();
            // Vystavene faktury
            gridFaktury();
            // Vyzisky z IP
            gridVyzisk();
            // Záložka Rozpis a detail priklcipu resen pouze v jednom provedeni bez verzí PS, takže jen jedna PS je schovana za hodnou verzi

            verzePodakceAktivni = false;
            // Runs after verzePodakceAktivni is set to false, so the breakdown tab is built as the
            // single non-versioned case.
            InitRozpisPodAkci();
            // chode ti zakazky nemuzou delat zmeny takze schovat 
            if ((((IPrvek)var).Parent as IZakazka).TypStav != Zakazky_typ_stav.UZAVRENA)
                OdeberZalozkuZaverecneVyhodnoceni();
            else
            {
                // For a closed order, every edit tab is switched to read-only, and the final
                // evaluation tab is added if it is not already present.
                EnableAllComponents(false, tabPage1); // Zadáni stavby
                EnableAllComponents(false, tabPage7);
                EnableAllComponents(false, tabPage2); // Smluvni vztahy
                EnableAllComponents(false, tabPage3);
                EnableAllComponents(false, tabPage6);
                EnableAllComponents(false, tabPage8);
                if (!tabControl1.Contains(tabPageVyhodnoceni))
                    tabControl1.Controls.Add(tabPageVyhodnoceni);
            }
            // The rules below act only on the tab that is selected at the time of the call.
            if (tabControl1.SelectedTab == tabPage1)
            {
                // The note field of this tab is read-only exactly when nelzeEditovat is true.
                if (nelzeEditovat == true)
                    DDPPoznamka.txtBox.ReadOnly = true;
                else
                    DDPPoznamka.txtBox.ReadOnly = false;
                // Row 0 of r_zakazky_dopln_udaje must exist here. A sub-action type of 2 locks the
                // supplier grid and the tender fields and shows an error.
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value && Convert.ToInt32(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"]) == 2)
                {
                
                    MessageBox.Show("Zadání stavby nelze editovat.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    c1FGRMS_OsloveniDodavatele.AllowEditing = false;
                    btnDeleteOslovDod.Enabled = false;
                    comboTypVR.Enabled = false;
                    dtpUkonceniVRPredpoklad.Enabled = false;
                    dtpUkonceniVRSkutecne.Enabled = false;
                    DDPPoznamka.Enabled = false;
                
                }
                else if (!(ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] is DateTime && (DateTime)ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] >= (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] && !verzePodakceAktivni))
                {
                    // Editing is re-enabled unless there is a check date, there is a version date,
                    // the check date is not earlier than the version date, and no version is
                    // active. When all of these hold, the controls keep their current state.
                    c1FGRMS_OsloveniDodavatele.AllowEditing = true;
                    btnDeleteOslovDod.Enabled = true;
                    comboTypVR.Enabled = true;
                    dtpUkonceniVRPredpoklad.Enabled = true;
                    dtpUkonceniVRSkutecne.Enabled = true;
                    DDPPoznamka.Enabled = true;
                    if (comboTypVR.SelectedIndex > -1)
                    {
                        // The selected index is used as a row index into combo_typ_vr, so this
                        // relies on the combo rows keeping the table's order. The value 6 disables
                        // both end-of-tender date pickers.
                        if (Convert.ToInt32(ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]) == 6)
                        {
                            dtpUkonceniVRPredpoklad.Enabled = dtpUkonceniVRSkutecne.Enabled = false;
                        }
                    }
                
                }
            }   
            // The contract relations tab needs the tender type and both tender end dates from the
            // Zadání stavby tab.
            if (tabControl1.SelectedTab == tabPage2)
            {
                bool chybiUdaje = false;
                // True if any of the three fields is missing, checked as both DBNull and null.
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == DBNull.Value || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == DBNull.Value || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == DBNull.Value || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == null || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"] == null || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"] == null)
                {
                    // The lock and the message are skipped when the tender type is 6, when the
                    // sub-action type is null, or when the sub-action type is 2.
                    if (!((ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int) && (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == 6) && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value && Convert.ToInt32(ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"]) != 2)
                    {
                    
                        MessageBox.Show("Smluvní vztahy nelze editovat. Doplňte chybějící údaje na záložce Zadání stavby.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = false;
                        chybiUdaje = true;
                    }		
                }
            
                // When data is complete, editing depends only on the dates: a check date on or
                // after the version date locks the grid and button1, and otherwise both are
                // enabled.
                if (!chybiUdaje)
                {
                    if (ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] is DateTime && (DateTime)ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] >= (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"])
                    {
                        c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = false;
                    }
                    else
                    {
                        c1FGRMS_SmluvniVztahy.AllowEditing = button1.Enabled = true;
                    }
                }
            
            }
            if (tabControl1.SelectedTab == tabPage3)
            {
                // Calls the row-change handler with null arguments so the tab's dependent controls
                // are refreshed for the current row.
                this.xGrid1_RowColChanged(null, null);
            
            }
            // prace s vizualnimi prvkami pro ceny nad 30 miliionu
            nacitani = true;
            // A non-decimal expected cost counts as 0. The over-30-million elements are shown only
            // when the cost exceeds LIMITPODAKCE and cbKodPodAkce has index 1. For example,
            // 40,000,000 against 36,300,000 with index 1 shows them.
            if (((c1PredpokladVyseNakladuDPH.Value is decimal) ? (decimal)c1PredpokladVyseNakladuDPH.Value : 0) > LIMITPODAKCE && cbKodPodAkce.SelectedIndex == 1)
            {
                VisibleNad30Mil(true);
            }
            else
            {
                VisibleNad30Mil(false);
            }
            nacitani = false;
            // sprava potrebnosti ukladani Schvalovaciho protkolu
            if (tabControl1.SelectedTab == tabPageVyhodnoceni)
            {
                // On the evaluation tab Save is enabled, and its two dates are filled from the
                // stored real start and end of the evaluation.
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.SAVE, true);
                // A stored value that is not a DateTime, including DBNull, leaves the picker
                // empty.
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] is DateTime)
                {
                    dtpZahajeniVyhodnoceni.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
                }
                else
                {
                    dtpZahajeniVyhodnoceni.Value = null;
                }
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] is DateTime)
                {
                    dtpDokonceniVyhodnoceni.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"];
                }
                else
                {
                    dtpDokonceniVyhodnoceni.Value = null;
                }	    
            }
            else if ((((IPrvek)varianta).Parent as IZakazka).TypStav == Zakazky_typ_stav.UZAVRENA)
            {
                // A closed order on any other tab cannot be saved.
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.SAVE, false);
            }
        }

        /// <summary>
        /// konstruktor VELNEVIO
        /// </summary>
        public ucVELNEVIO(AspeServer.Interface.IVarianta var)
        {
            // The designer controls must exist before varianta is used and before InitVELNEVIO
            // touches them.
            InitializeComponent();

            // InitVELNEVIO is called with this same stored value.
            this.varianta = var;
            // InitVELNEVIO runs before the text boxes are registered, so the values loaded during
            // initialisation are not caught by the registration handlers.
            this.InitVELNEVIO(varianta);
            // inicializace gridu faktur a vyzisku
            this.Startfaktury();
            // registrace 
            this.registrujTextBoxyRozpisPodakci();
            // Each tab's text boxes are registered after initialisation and after Startfaktury.
            this.registrujTextBoxyDetailyPodakci();
            this.registrujTextBoxyMimoradneSdeleni();
            this.registrujTextBoxyZadaniStavby();

            // Turns on the lookup's check for the IČO field (KontrolovatVypneneIco).
            ucAutoLookUp_Investor.KontrolovatVypneneIco = true;

            // The same maximum length is applied to every long description field below.
            DDPPoznamka.txtBox.MaxLength = 43679;
            DDPObjizdneTrasy.txtBox.MaxLength = 43679;
            DDPPopisPodakce.txtBox.MaxLength = 43679;
            ddpStaniceni.txtBox.MaxLength = 43679;
            DDPopisSoucStavu.txtBox.MaxLength = 43679;
            DDPPozadavky.txtBox.MaxLength = 43679;
            DDPZduvodneni.txtBox.MaxLength = 43679;

            DDPHodnoceni.txtBox.MaxLength = 43679;
            DDPDuvodZruseni.txtBox.MaxLength = 43679;
        }

        /// <summary>
        /// povolí/zakáže všechny prvky obsazahující store a combo component
        /// </summary>
        private void EnableAllComponents(bool enable, Control con)
        {
            // Walks the control tree recursively, setting read-only or enabled state by control
            // type. When enable is false, the matching controls become read-only or disabled.
            foreach (Control c in con.Controls)
            {
                // Description expanders are matched by type and still recursed into below.
                if (c is AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander)
                {
                    ((AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander)c).ReadOnly = !enable;
                }

                // Two named text boxes are excluded by name and keep their current state.
                if (c is AspeClient.SdileneCtrls.TextBoxs.AspeTextBox && ((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)c).Name != "aspeTextBox1" && ((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)c).Name != "textBoxZnackaZakazka")
                {
                    ((AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)c).ReadOnly = !enable;
                }
                // The expected-cost and actual-financing boxes are excluded and keep their current
                // state.
                if (c is C1ExTextBox && ((C1ExTextBox)c).Name != "c1PredpokladanaVyseNakladu" && ((C1ExTextBox)c).Name != "c1TbSkutecneFinancovani")
                {
                    ((C1ExTextBox)c).ReadOnly = !enable;
                }
                if (c is ucAutoLookUpTextBox && ((ucAutoLookUpTextBox)c).Name != "ucAutoLookUp_Investor")
                {
                    ((ucAutoLookUpTextBox)c).ReadOnly = !enable;
                }
                // The version combo cmbVerze stays usable in both directions.
                if (c is ComboBox && ((ComboBox)c).Name != "cmbVerze")
                {
                    ((ComboBox)c).Enabled = (bool)enable;
                }
                // Every button is switched, with no exclusions.
                if (c is Button)
                {
                    ((Button)c).Enabled = (bool)enable;
                }
                // The investor lookup is neither changed above nor descended into, so its child
                // controls also keep their state.
                if (c is ucAutoLookUpTextBox && ((ucAutoLookUpTextBox)c).Name == "ucAutoLookUp_Investor")
                {
                    continue;
                }
                EnableAllComponents(enable, c);

            }
        }

        /// <summary>
        /// For an open order, removes the final evaluation tab and enables the edit tabs.
        /// </summary>
        private void OdeberZalozkuZaverecneVyhodnoceni()
        {
            // odebrani zalozky 6.zavereceneho vyhodnoceni -odebrani se provadi kvuli nemoznosti pozdetni aktivace zalozky
            if (tabControl1.Contains(tabPageVyhodnoceni))
                tabControl1.Controls.Remove(tabPageVyhodnoceni);

            // The construction and tabPage7 tabs are enabled only when nelzeEditovat is not true.
            if (nelzeEditovat != true)
            {
                EnableAllComponents(true, tabPage1); // Zadáni stavby
                EnableAllComponents(true, tabPage7);
                // A check state of 1 or 2 disables the sub-action code combo. This runs after the
                // enabling pass, which would otherwise turn the combo back on.
                if (ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] is int)
                {
                    if ((int)ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 1 || (int)ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 2)
                    {
                        cbKodPodAkce.Enabled = false;
                    }
                }
            }                       
            // These two tabs are enabled whatever the value of nelzeEditovat.
            EnableAllComponents(true, tabPage2);
            EnableAllComponents(true, tabPage6);
            // The contract and profit totals are set last, so the enabling passes above cannot
            // leave them editable.
            c1tbSmlouvyCelkemSDPH.ReadOnly = c1tbSmlouvyCelkemBezDPH.ReadOnly = c1tbSmlouvyCelkemSDPH2.ReadOnly = c1tbSmlouvyCelkemBezDPH2.ReadOnly = c1tbVyziskyBezDPH.ReadOnly = c1tbVyziskySDPH.ReadOnly = true;
        }

        /// <summary>
        /// For a closed order every column becomes non-editable. For any other state, the grid's
        /// column settings are left as they are.
        /// </summary>
        private void zajistiGridNeedit(C1FlexGrid grid)
        {
            if ((((IPrvek)varianta).Parent as IZakazka).TypStav == Zakazky_typ_stav.UZAVRENA)
            {
                for (int i = 0; i < grid.Cols.Count; i++)
                {
                    grid.Cols[i].AllowEditing = false;
                }
            }
        }

        /// <summary>
        /// Gives a grid the shared look: no sorting, buttons only while editing, a 20-pixel row
        /// height and three named styles for owner drawing.
        /// </summary>
        private void zajistiVisualGridu(C1FlexGrid grid)
        {
            grid.AllowSorting = AllowSortingEnum.None;
            // OwnerDraw mode makes the grid raise OwnerDrawCell, which the handler attached below
            // uses to colour the rows.
            grid.DrawMode = DrawModeEnum.OwnerDraw;
            grid.ShowButtons = ShowButtonsEnum.WhenEditing;
            grid.Styles.Add("lichy").BackColor = Color.White;
            grid.Styles.Add("sudy").BackColor = Color.FromArgb(204, 204, 204);
            grid.Styles.Add("selected").BackColor = Color.FromArgb(209, 232, 255);
            grid.Styles["lichy"].ForeColor = Color.Black;
            grid.Styles["sudy"].ForeColor = Color.Black;
            grid.Styles["selected"].ForeColor = Color.Black;
            grid.OwnerDrawCell += new OwnerDrawCellEventHandler(this.c1FGRMS_OsloveniDodavatele_OwnerDrawCell);
            // Column 0 is hidden on every grid styled here.
            grid.Cols[0].Visible = false;
            grid.Rows.DefaultSize = 20;
            grid.CellButtonImage = Resources.VELNEVIO_ICO;
             
        }
        /// <summary>
        /// Inicializace dat pro záložku Zadání stavby
        /// </summary>
        private void InitZadaniStavby()
        {
            // Zadání stavby
            nacitani = true;
            // Skipped when the additional-data table has no row, and the supplier grid is still
            // built.
            if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0)
            {
                dtpUkonceniVRSkutecne.Value = System.DateTime.Now;
                dtpUkonceniVRPredpoklad.Value = System.DateTime.Now;
                dtpUkonceniVRSkutecne.Value = ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_skutecne"];
                dtpUkonceniVRPredpoklad.Value = ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_vr_predpoklad"];
                // The loaded dates are kept in fields as the values of this load.
                dtpUkonceniVRPredpokladValue = dtpUkonceniVRPredpoklad.Value;
                dtpUkonceniVRSkutecneValue = dtpUkonceniVRSkutecne.Value;
                // cm holds the binding position of the additional-data table for the bound note
                // field.
                if (this.BindingContext[ds, "r_zakazky_dopln_udaje"] != null)
                    cm = (CurrencyManager)this.BindingContext[ds, "r_zakazky_dopln_udaje"];
                BindControl(DDPPoznamka.txtBox, "Text", ds, "r_zakazky_dopln_udaje.poznamka_vr");
                comboTypVR.DataSource = ds.Tables["combo_typ_vr"];
                comboTypVR.DisplayMember = "popis";
                // The table is taken by position 14 in ds, so the order of tables in the dataset
                // must not change.
                comboBox1.DataSource = ds.Tables[14]; //načte combo budget_akce_FinOption bez načtení combo se na začátku nepřepíne tab
                comboBox1.DisplayMember = "popis";
                // Reset first, so the combo stays unselected when no row matches the stored type.
                comboTypVR.SelectedIndex = -1;
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int)
                {
                    // Linear search for the row whose hodnota equals typ_vr. For example, typ_vr 6
                    // with hodnota values 1 and 6 selects index 1.
                    for (int i = 0; i < ds.Tables["combo_typ_vr"].Rows.Count; i++)
                    {
                        if ((int)ds.Tables["combo_typ_vr"].Rows[i]["hodnota"] == (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"])
                        {
                            comboTypVR.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            // Grid "Osloveni dodavatele"           
            gridDodavatele();
            // Reset after the supplier grid is built, so nacitani covers all of this tab's
            // loading.
            nacitani = false;
        }
        /// <summary>
        /// inicializace gridu dodavatelu na zálozce zadání stavby
        /// </summary>
        private void gridDodavatele()
        {
            // BeforeEdit is detached while the grid is rebound and reconfigured, and it is added
            // back at the end.
            c1FGRMS_OsloveniDodavatele.BeforeEdit -= c1FGRMS_OsloveniDodavatele_BeforeEdit;
            c1FGRMS_OsloveniDodavatele.DataSource = ds.Tables["r_zakazky_oslov_dod"];

            zajistiVisualGridu(c1FGRMS_OsloveniDodavatele);

            c1FGRMS_OsloveniDodavatele.CellButtonImage = Resources.VELNEVIO_ICO;
            nactiKonfiguraci(c1FGRMS_OsloveniDodavatele, "ConfigOsloveniDodavateleSFDIRMS2");
            ((RowCol)c1FGRMS_OsloveniDodavatele.Cols["ico"]).ComboList = "...";
            c1FGRMS_OsloveniDodavatele.CellButtonImage = Resources.VELNEVIO_ICO;
            // Runs after the configuration is loaded, so a closed order's read-only columns
            // override it.
            zajistiGridNeedit(c1FGRMS_OsloveniDodavatele);
            c1FGRMS_OsloveniDodavatele.BeforeEdit += new RowColEventHandler(c1FGRMS_OsloveniDodavatele_BeforeEdit);
        }

        /// <summary>
        /// Colours rows for grids of type C1FlexGrid_RememberSupport and leaves other grids
        /// untouched. It needs the styles added by zajistiVisualGridu.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (sender is C1FlexGrid_RememberSupport)
            {
                C1FlexGrid_RememberSupport clickedFlex = (C1FlexGrid_RememberSupport)sender;

                if (clickedFlex != null)
                {
                    // The current row gets "selected", other even rows get "lichy" (white) and odd
                    // rows get "sudy" (grey). For example, row 3 that is not current is drawn
                    // grey.
                    e.Style = e.Row == clickedFlex.Row
                              ? clickedFlex.Styles["selected"]
                              : e.Row % 2 == 0
                                    ? clickedFlex.Styles["lichy"]
                                    : clickedFlex.Styles["sudy"];
                }
            }
        }

        #endregion
}
}

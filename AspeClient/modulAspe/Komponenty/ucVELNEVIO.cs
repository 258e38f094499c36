/*
 * Loads a job's contract, invoice and funding data into a Windows Forms user control and shows the
 * job's header fields. nactiDataVELNEVIO takes a fresh dataset from varianta and rounds prices. It
 * labels each issued invoice with its funding source, totals the flagged source prices into a
 * field, and rebuilds the contracts table so each contract is followed by its amendments, then
 * accepts those changes and calls Startfaktury. NactiDataStavby copies the code, name, price
 * block, decimal format and supplier from hlavni's datasets into the header controls, holding
 * nacitani true while it writes. Both methods dereference varianta or hlavni and read row 0 of
 * several tables, so those must be set and populated before either is called.
 */
using AspeClient.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using static AspeClient.Tools.SdileneObjekty;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.Expander;
using System.Linq;
using AspeClient.modulCiselniky;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        /// <summary>
        /// Dataset for the control's grids. nactiDataVELNEVIO reads its tables
        /// r_zakazky_smluvni_vztahy, f_faktury_inv_vydane and f_faktury_inv_vydane_zdroje by name,
        /// so all three must be present in what varianta returns.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Source of the dataset; nactiDataVELNEVIO calls dataVELNEVIO on it without a null check,
        /// so it must be assigned before loading.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// NactiDataStavby reads _dsUdaje, _dsUdajeVar and Souhrn from this object and takes row 0
        /// of each table it touches, so every one of them needs at least one row.
        /// </summary>
        public modulAspe.UdajeZakazka hlavni;
        /// <summary>
        /// Reset to -1 on every load, just before the contracts table is emptied and rebuilt.
        /// </summary>
        private int kodSmluvniVztahy = -1;

        private int cbKodPodAkcePamet = -1;
        private bool tabRozpisPodAkceChanged = false;
        private bool tabDetailyPodAkceChanged = false;
        private bool tabMimoradneSdeleniChanged = false;
        private bool tabZadaniStavbyChanged = false;
        /// <summary>
        /// Set back to -1 at the start of every nactiDataVELNEVIO call.
        /// </summary>
        private int kod_vyzisk_novy = -1;
        private int puvodniHodnodaCbTypPodAkce = -1;
        private int puvodniSelectedIndexComboVerze = -1;
        private int puvodniHodnotaIspofond = -1;
        /// <summary>
        /// True only while NactiDataStavby is writing into controls. It is cleared on the method's
        /// last line, so it is not reset if the method throws before then.
        /// </summary>
        public bool nacitani = false;
        private decimal LIMITPODAKCE;

        private ComboBox combo;
        private ComboBox comboVyzisk;
        private TextBox editingBox;
        private object pametCena = null;
        private object c1PredpokladVyseNakladuDPHValue = null;
        private string memoryID = "";
        private string memoryRegistrSmluv = "";
        private bool nelzeEditovat = false;
        private bool verzePodakceAktivni = false;
        public bool dotazNaSave = false;

        private decimal memoryCena_dph = 0;
        private string FormatZ = "### ### ### ##0.00"; //string format pro zaokrouhlování desetinných čísel v zakazce

        public DialogResult drsVELNEVIO = DialogResult.No;
        private int comboIndex = -1;
        private bool inicializaceVyziskGrid = false; //aby se při inicializaci ři vyvolávali události v comboboxech
        private int kodPartn = -1;


        private XmlDocument xmlDocConfig = new XmlDocument();
        private DateTime ZaplacenoVyzisk = DateTime.MinValue;

        private bool comboVerzeNeprenacitat;
        private bool vyvolatSaveZComboVerze;
        private bool nepridavatRadekGridDodavatele;
        private bool jsemVCombu;
        private object dtpUkonceniVRPredpokladValue;
        private object dtpUkonceniVRSkutecneValue;
        /// <summary>
        /// Recomputed from zero on each nactiDataVELNEVIO call. It is kept in a field so the total
        /// outlives the load method.
        /// </summary>
        private decimal pametSoucetCenZdrojuVELNEVIOVyzisk;
        private bool vyberDodSmluv;
        private bool zmenaDodavatelePrerusena;
        private bool chybovaHlaskaZobrazena;
        private bool Konfiguruju;
        private CurrencyManager cm;
        private Ixgrid igrid;
        private bool jsemVCombuVyzisk;
        private bool novaVerze;
        private bool isprofondChanged;
        private int radekEditovanVyzisk = -1;
        private bool needitujiSmluvniVztahyPrimo = true;

        private System.ComponentModel.IContainer components;
        public AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPZpusobOstatni;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPDodatecnaPrace;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPNeprovedeno;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpUkonceniVRSkutecne;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpUkonceniVRPredpoklad;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPPoznamka;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOsloveniDodavatele;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FGRMS_OsloveniDodavatele;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage2;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FGRMS_SmluvniVztahy;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FGRMS_Vyzisk;
        private System.Windows.Forms.Button btnDeleteOslovDod;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboTypVR;
        public System.Windows.Forms.TabPage tabPageVyhodnoceni;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label28;
        private AspeClient.SdileneCtrls.Expander.AspeExpander panel6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDokonceniVyhodnoceni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZahajeniVyhodnoceni;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbProjektoveParam;
        private System.Windows.Forms.Label label39;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbSkutecnost;
        private System.Windows.Forms.Label label40;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbCisloJednaci;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbSVysledkem;
        private System.Windows.Forms.Label label37;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZeDne;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpKonecZaruky;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbStrucnyPopis;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander ddpMimoradneSdeleni;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPObjizdneTrasy;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPPopisPodakce;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbExtID;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cbKodPodAkce;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander ddpStaniceni;
        private System.Windows.Forms.Label label1;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbOznaceniAkce;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label26;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZahajeniReal;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDokonceniReal;
        private System.Windows.Forms.ComboBox cbTypPodAkce;
        private System.Windows.Forms.Label label6;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1PredpokladanaVyseNakladu;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1PredpokladVyseNakladuDPH;
        private System.Windows.Forms.Label label7;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPopisSoucStavu;
        private System.Windows.Forms.Label lblIRR;
        private System.Windows.Forms.Label lblNPV;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbIRR;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbNPV;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPDuvodZruseni;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPZduvodneni;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPPozadavky;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1VlastniZdroje;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TbSkutecneFinancovani;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbZrusitAkci;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpTerminRealOd;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpTerminRealDo;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDPHodnoceni;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label34;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpUhrazeno;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumSmlouvy;
        private AspeClient.SdileneCtrls.MesicRokKalendar.MonthPicker2 dtpZprava;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1CenaDPH;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbVyziskSmlouva;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbVyziskZnacka;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookOdberatel;
        private System.Windows.Forms.Button btnNovaVerze;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbVerze;
        private System.Windows.Forms.Panel panelVerze;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZrusitAkci;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbSmlouvyCelkemSDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbSmlouvyCelkemBezDPH;
        private System.Windows.Forms.Label label9;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZapocetFA;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbSmlouvyCelkemBezDPH2;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbSmlouvyCelkemSDPH2;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyziskySDPH;
        private System.Windows.Forms.Label label25;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyziskyBezDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbZTohoVELNEVIO;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownCena;
        private System.Windows.Forms.Label label63;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cBoxCenaSDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cBoxAktCena;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox cBoxDPH;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label62;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazevZakazky;
        private System.Windows.Forms.Label labelNazev;
        private System.Windows.Forms.Label label2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxZnackaZakazka;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Investor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private AspeClient.SdileneCtrls.Expander.AspeExpander ddpPanelFinZdroje;
        private AspeClient.SdileneCtrls.Expander.AspeExpander ddpRekapRocnixhZdroju;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkemSDPHVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRokDPHVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMesicDPHVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkemBezDPHVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRokBezDPHVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMesicBezDPHVyzisk;
        private System.Windows.Forms.Label label59;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyziskCelkem;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyziskRok;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyziskMesic;
        private System.Windows.Forms.Label label58;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRozSodVyzisk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVyzisky;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbZustatekSod;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbUhrCelkem;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVELNEVIOCelkem;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkemSDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbCelkemBezDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVELNEVIORok;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRokDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRokBezDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbVELNEVIOMesic;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMesicDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbRozSod;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1tbMesicBezDPH;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public AspeClient.SdileneCtrls.MR.XGrid xGrid1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel7;
        private C1.Win.C1FlexGrid.C1FlexGrid fgRekapFA;
        private C1.Win.C1FlexGrid.C1FlexGrid fgRekapFARocne;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TabPage tabPageInvoices;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonNewSmluvniVztahy;
        private System.Windows.Forms.Button buttonNewDodavetele;
        public AspeClient.modulAspe.Komponenty.VELNEVIO.ucVelnevioInvoices ucVelnevioInvoices1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel14;

        /// <summary>
        /// The constructor only calls InitializeComponent; data reaches the controls through
        /// nactiDataVELNEVIO and NactiDataStavby.
        /// </summary>
        public ucVELNEVIO()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Nahrání dat do kontrolky....
        /// </summary>
        private void nactiDataVELNEVIO()
        {

            // Replaces ds wholesale, so any unsaved edits held in the previous dataset are dropped
            // here.
            ds = varianta.dataVELNEVIO();

            // Cleared on each load, so a value left from the previous dataset is not carried over.
            kod_vyzisk_novy = -1;

            // Holds the row currently being built while the contracts table is refilled below.
            DataRow RowTemp;

            // Guarantees the first table always has one row, so bindings that read Rows[0] do not
            // fail on a job with no data yet.
            if (ds.Tables[0].Rows.Count == 0)
            {
                // Rows.Add with no arguments gives every column its default, DBNull unless the
                // column defines one. Table 0 gets no AcceptChanges below, so this row stays in
                // the Added state.
                ds.Tables[0].Rows.Add();
            }


            // Prices are rounded to two decimals in place. Because AcceptChanges runs later, the
            // rounded values count as original and are not reported as user edits.
            foreach (DataRow rSmluvniVztahy in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
            {
                // The type test skips DBNull, so a missing price stays null. Math.Round rounds
                // halves to even by default: 2.125 becomes 2.12 and 2.135 becomes 2.14. Rounding
                // happens before the table is copied below, so the rebuilt rows carry the rounded
                // prices.
                if (rSmluvniVztahy["cena"] is decimal) 
                    rSmluvniVztahy["cena"] = Math.Round((decimal)rSmluvniVztahy["cena"], 2);
                if (rSmluvniVztahy["cena_dph"] is decimal)
                    rSmluvniVztahy["cena_dph"] = Math.Round((decimal)rSmluvniVztahy["cena_dph"], 2);

            }

            // For each invoice, the VAT-inclusive price is rounded to two decimals.
            foreach (DataRow rVyzisky in ds.Tables["f_faktury_inv_vydane"].Rows)
            {
                // Same half-to-even rounding as the contract prices. A DBNull price is left as it
                // is.
                if (rVyzisky["cena_dph"] is decimal)
                    rVyzisky["cena_dph"] = Math.Round((decimal)rVyzisky["cena_dph"], 2);

                // This inner loop walks every invoice again, so all "zdroj" labels are rewritten
                // once per outer row. The result is the same as a single pass but costs n squared
                // lookups.
                foreach (DataRow rVyzisky_src in ds.Tables["f_faktury_inv_vydane"].Rows)
                {
                    // An invoice whose "kod" is not an int is looked up as -999, which matches no
                    // source, so it gets an empty label.
                    if (ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + ((rVyzisky_src["kod"] is int) ? (int)rVyzisky_src["kod"] : -999)).Length == 0)
                    {
                        // No source row points at this invoice, so its label is cleared.
                        rVyzisky_src["zdroj"] = "";
                    }
                    else if (ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + ((rVyzisky_src["kod"] is int) ? (int)rVyzisky_src["kod"] : -999)).Length == 1)
                    {
                        // The same filter is evaluated again here to fetch the single matching
                        // source. Row [0] is safe because the count test just above returned
                        // exactly one.
                        DataRow rVyziskyRaD = ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + ((rVyzisky_src["kod"] is int) ? (int)rVyzisky_src["kod"] : -999))[0];

                        // The label is "znacka - nazev", each side trimmed. Example: znacka "Z01 "
                        // and nazev " Fond" give "Z01 - Fond". A source with both fields null
                        // gives " - ".
                        rVyzisky_src["zdroj"] = ((rVyziskyRaD["znacka"] != DBNull.Value && rVyziskyRaD["znacka"] != null) ? rVyziskyRaD["znacka"].ToString().Trim() : "")
                                                    + " - "
                                                    + ((rVyziskyRaD["nazev"] != DBNull.Value && rVyziskyRaD["nazev"] != null) ? rVyziskyRaD["nazev"].ToString().Trim() : "");
                    }
                    else
                    {
                        // Two or more source rows share this invoice, so a fixed text replaces a
                        // single source name.
                        rVyzisky_src["zdroj"] = "rozepsáno do více zdrojů";
                    }
                }
            }

            // This is the funder's share: the sum of source prices flagged "velnevio", across all
            // invoices. Non-decimal (null) prices are skipped. Example: sources of 100.00 and
            // 250.50 flagged, plus 80 unflagged, give 350.50.
            pametSoucetCenZdrojuVELNEVIOVyzisk = 0;
            // Every source row is counted whatever invoice it points at; there is no check that
            // the invoice exists in f_faktury_inv_vydane.
            foreach (DataRow rSrc in ds.Tables["f_faktury_inv_vydane_zdroje"].Rows)
            {
                // This cast throws if "velnevio" is DBNull, so the column must be non-null for
                // every source row.
                if ((bool)rSrc["velnevio"])
                {
                    if (rSrc["cena"] is decimal) pametSoucetCenZdrojuVELNEVIOVyzisk += (decimal)rSrc["cena"];
                }
            }


            // The display column "typ_smlouva" is added only once, because the dataset can be
            // reloaded into a table that already has it.
            if (!ds.Tables["r_zakazky_smluvni_vztahy"].Columns.Contains("typ_smlouva"))
            {
                // The column is typed string and is filled for every row in the loop below.
                ds.Tables["r_zakazky_smluvni_vztahy"].Columns.Add("typ_smlouva", typeof(string));
            }

            // A row with no predecessor is a contract. Any row with a predecessor is an amendment
            // to the contract it points at.
            foreach (DataRow rSC in ds.Tables["r_zakazky_smluvni_vztahy"].Rows)
            {
                // Both DBNull and a plain null are treated as "no predecessor". The rebuild below
                // tests DBNull only.
                if (rSC["k_predch"] == DBNull.Value || rSC["k_predch"] == null)
                {
                    rSC["typ_smlouva"] = "Smlouva";
                }
                else
                {
                    rSC["typ_smlouva"] = "Dodatek ke smlouvě";
                }
            }




            //hledani dodatku
            RowTemp = null;
            // The contracts are copied, then the live table is emptied and refilled in display
            // order. Each root contract is followed immediately by its direct amendments, in the
            // order Select returns them.
            DataTable tSC = ds.Tables["r_zakazky_smluvni_vztahy"].Copy();
            // The contract grid is about to be refilled, so the remembered contract code is
            // dropped here as well.
            kodSmluvniVztahy = -1;
            // Only roots and their direct children are re-added. An amendment whose predecessor is
            // itself an amendment, or is missing, disappears from the table.
            ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Clear();             //seradi dodatky v poradi

            // tSC keeps the loaded order, so roots appear in that order. Example: loaded rows
            // D(kod 4, k_predch 3), A(kod 1, root), B(kod 2, k_predch 1), C(kod 3, root) are
            // re-added as A, B, C, D.
            foreach (DataRow rSmluvniVztahy in tSC.Rows)
            {
                if (rSmluvniVztahy["k_predch"] == System.DBNull.Value)
                {
                    // Fields are copied one by one, so any column not listed here ends up empty in
                    // the rebuilt row. A column added to the query must be added here as well.
                    RowTemp = ds.Tables["r_zakazky_smluvni_vztahy"].NewRow();
                    RowTemp["kod"] = rSmluvniVztahy["kod"];
                    RowTemp["k_varianta"] = rSmluvniVztahy["k_varianta"];
                    RowTemp["smlouva"] = rSmluvniVztahy["smlouva"];
                    RowTemp["dodatek"] = rSmluvniVztahy["dodatek"];
                    RowTemp["typ_smlouvy"] = rSmluvniVztahy["typ_smlouvy"];
                    RowTemp["typ_smlouvy_popis"] = rSmluvniVztahy["typ_smlouvy_popis"];
                    RowTemp["k_dodavatel"] = rSmluvniVztahy["k_dodavatel"];
                    RowTemp["dodavatel"] = rSmluvniVztahy["dodavatel"];
                    RowTemp["platnost_od"] = rSmluvniVztahy["platnost_od"];
                    RowTemp["platnost_do"] = rSmluvniVztahy["platnost_do"];
                    RowTemp["datum_podpisu"] = rSmluvniVztahy["datum_podpisu"];
                    RowTemp["cena"] = rSmluvniVztahy["cena"];
                    RowTemp["cena_dph"] = rSmluvniVztahy["cena_dph"];
                    RowTemp["predmet_smlouvy"] = rSmluvniVztahy["predmet_smlouvy"];
                    RowTemp["registr_smluv"] = rSmluvniVztahy["registr_smluv"];
                    RowTemp["ID"] = rSmluvniVztahy["ID"];
                    RowTemp["k_predch"] = rSmluvniVztahy["k_predch"];
                    RowTemp["typ_smlouva"] = rSmluvniVztahy["typ_smlouva"];
                    RowTemp["razitko"] = rSmluvniVztahy["razitko"];
                    // Each rebuilt row enters the table in the Added state until the AcceptChanges
                    // call after the loop.
                    ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Add(RowTemp);

                    // This filter is built by string concatenation of "kod". It needs a non-null
                    // kod; a DBNull value would produce an invalid expression.
                    DataRow[] drD = tSC.Select("k_predch = " + rSmluvniVztahy["kod"]);

                    // drD comes from the copy, so amendments are found even though the live table
                    // was cleared. An amendment is visited once for each root whose kod equals its
                    // k_predch.
                    foreach (DataRow rSmluvniVztahyDodatek in drD)
                    {
                        // The same 19 columns are copied as in the root block above. The two lists
                        // must be kept identical, or amendments and contracts will show different
                        // fields.
                        RowTemp = ds.Tables["r_zakazky_smluvni_vztahy"].NewRow();
                        RowTemp["kod"] = rSmluvniVztahyDodatek["kod"];
                        RowTemp["k_varianta"] = rSmluvniVztahyDodatek["k_varianta"];
                        RowTemp["smlouva"] = rSmluvniVztahyDodatek["smlouva"];
                        RowTemp["dodatek"] = rSmluvniVztahyDodatek["dodatek"];
                        RowTemp["typ_smlouvy"] = rSmluvniVztahyDodatek["typ_smlouvy"];
                        RowTemp["typ_smlouvy_popis"] = rSmluvniVztahyDodatek["typ_smlouvy_popis"];
                        RowTemp["k_dodavatel"] = rSmluvniVztahyDodatek["k_dodavatel"];
                        RowTemp["dodavatel"] = rSmluvniVztahyDodatek["dodavatel"];
                        RowTemp["platnost_od"] = rSmluvniVztahyDodatek["platnost_od"];
                        RowTemp["platnost_do"] = rSmluvniVztahyDodatek["platnost_do"];
                        RowTemp["datum_podpisu"] = rSmluvniVztahyDodatek["datum_podpisu"];
                        RowTemp["cena"] = rSmluvniVztahyDodatek["cena"];
                        RowTemp["cena_dph"] = rSmluvniVztahyDodatek["cena_dph"];
                        RowTemp["predmet_smlouvy"] = rSmluvniVztahyDodatek["predmet_smlouvy"];
                        RowTemp["registr_smluv"] = rSmluvniVztahyDodatek["registr_smluv"];
                        RowTemp["ID"] = rSmluvniVztahyDodatek["ID"];
                        RowTemp["k_predch"] = rSmluvniVztahyDodatek["k_predch"];
                        RowTemp["typ_smlouva"] = rSmluvniVztahyDodatek["typ_smlouva"];
                        RowTemp["razitko"] = rSmluvniVztahyDodatek["razitko"];
                        ds.Tables["r_zakazky_smluvni_vztahy"].Rows.Add(RowTemp);

                    }
                }
            }
            // Marks the rebuilt and relabelled rows as unchanged. Without this, every reordered
            // row would be treated as newly added when saved.
            ds.Tables["r_zakazky_smluvni_vztahy"].AcceptChanges();
            // The invoice table's rounded prices and new zdroj labels become its original values.
            // The sources table gets no AcceptChanges, so it keeps the row states it arrived with.
            ds.Tables["f_faktury_inv_vydane"].AcceptChanges();

            // Startfaktury runs only after the tables have been normalised, so it sees the final
            // order and labels.
            Startfaktury();
        }
        /// <summary>
        /// ze struktury dataset naplní jeho obsah do prvků na formuláři
        /// </summary>
        public void NactiDataStavby()
        {
            // Raised before any control is written and lowered at the end, so code that watches
            // this public flag can tell a load from a user edit.
            nacitani = true;

            // Holds the raw supplier code so it can be tested for DBNull before the int cast.
            object dT = null;

            // This assumes r_zakazky already has a row. An empty table throws here.
            DataRow r = hlavni._dsUdaje.Tables["r_zakazky"].Rows[0];

            #region Horni cast fotmulare
            #region Znacka zakazky
            // A non-null znacka must be a string for this cast. TrimEnd removes trailing spaces
            // only; leading spaces are kept.
            if (r["znacka"] != DBNull.Value)
                textBoxZnackaZakazka.Text = ((String)r["znacka"]).ToString().TrimEnd();
            else
                textBoxZnackaZakazka.Text = "";
            #endregion


            #region Nazev zakazky
            // The panel behind the name is shaded red when the job has no name and grey otherwise,
            // to flag the missing required value.
            if (r["nazev"] != DBNull.Value)
            {
                panel11.BackColor = Color.FromArgb(204, 204, 204);
                // As with the code, only trailing spaces are removed from the name.
                textBoxNazevZakazky.Text = ((String)r["nazev"]).ToString().TrimEnd();
            }
            else
            {
                panel11.BackColor = Color.FromArgb(255, 100, 100);
                textBoxNazevZakazky.Text = "";
            }
            #endregion


            #region Cena zakazky
            // A price type of "0" hides the price block. Any other value shows it, read-only and
            // filled from the first summary row.
            if (hlavni._dsUdajeVar.Tables["r_zakazky_Var"].Rows[0]["typ_ceny"].ToString().Trim() == "0")
            {
                // The test uses the trimmed string, so a stored 0 or a padded "0 " hides the
                // block. DBNull converts to an empty string, which does not match and shows the
                // block.
                dropDownCena.Visible = false;
            }
            else
            {
                // Every value shown here is read from Souhrn row 0, so Souhrn must have a row
                // whenever the price type is not 0.
                dropDownCena.Visible = true;

                // A value that is not decimal, including DBNull, is shown as 0 rather than left
                // blank.
                if (hlavni.Souhrn.Rows[0]["oc"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc"] is decimal)
                    cBoxAktCena.Value = (decimal)hlavni.Souhrn.Rows[0]["oc"];
                else
                    cBoxAktCena.Value = 0;

                // VAT is read on its own, like the other two values, not worked out from the net
                // price.
                if (hlavni.Souhrn.Rows[0]["dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["dph"] is decimal)
                    cBoxDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["dph"];
                else
                    cBoxDPH.Value = 0;

                // The VAT-inclusive price is shown as stored; no sum of the net price and VAT is
                // computed here.
                if (hlavni.Souhrn.Rows[0]["oc_dph"] != DBNull.Value && hlavni.Souhrn.Rows[0]["oc_dph"] is decimal)
                    this.cBoxCenaSDPH.Value = (decimal)hlavni.Souhrn.Rows[0]["oc_dph"];
                else
                    this.cBoxCenaSDPH.Value = 0;

                // Read-only is set only in the visible branch; when the block is hidden, the boxes
                // keep whatever ReadOnly state they already had.
                cBoxDPH.ReadOnly = cBoxCenaSDPH.ReadOnly = cBoxAktCena.ReadOnly = true;
            }
            #endregion

            // The number of decimals comes from the global parameter and is overridden by the
            // job's own setting only when that setting is stored as a byte. numberDecDig's initial
            // 2 is always overwritten.
            int initNumberDecDig, numberDecDig = 2;
            // Base format with no decimal part. The point and the zeros are appended below.
            string cusFormat = "###########,0";
            // Convert.ToInt32 throws on DBNull, so the global parameter table must have a value
            // here even when the job carries its own setting.
            initNumberDecDig = System.Convert.ToInt32(ModulASPESpravce.VratGParam().Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);

            // A DBNull or int job value fails the byte test, so the global count stays in force.
            if (r["pocet_des_celk_oc_pr"] is System.Byte)
                initNumberDecDig = System.Convert.ToInt32(r["pocet_des_celk_oc_pr"]);

            // This builds the display format from the decimal count, e.g. 3 decimals gives
            // "###########,0.000" and 0 decimals gives "###########,0" with no point.
            if (initNumberDecDig > 0) cusFormat += ".";
            // With a count of 0 or less, no point is added and the loop does not run, so the
            // format stays "###########,0".
            for (int i = 1; i <= initNumberDecDig; i++)
                cusFormat += "0";

            numberDecDig = initNumberDecDig;
            // Only the decimal-digit count is set on each box's culture, in addition to the custom
            // format below.
            cBoxCenaSDPH.CultureInfo.NumberFormat.NumberDecimalDigits = numberDecDig;
            // NumberDecimalDigits accepts 0 to 99 and throws outside that range, so the decimal
            // count must stay within it.
            cBoxDPH.CultureInfo.NumberFormat.NumberDecimalDigits = numberDecDig;
            cBoxAktCena.CultureInfo.NumberFormat.NumberDecimalDigits = numberDecDig;
            cBoxAktCena.CultureInfo.NumberFormat.NumberDecimalDigits = numberDecDig;


            // One format string is shared by all three price boxes, so they always show the same
            // number of decimals.
            cBoxDPH.CustomFormat = this.cBoxCenaSDPH.CustomFormat = this.cBoxAktCena.CustomFormat = cusFormat;

            #region Dodavatel zakazky
            // A non-null supplier code must be an int for this cast. An empty value clears the
            // lookup by passing DBNull.
            dT = r["k_dodavatel"];
            // Only DBNull is tested here. Any other value is cast to int and set on the lookup,
            // including 0 or a negative code.
            if (dT != DBNull.Value)
                ucAutoLookUp_Investor.likeTextBox.KodX = (int)dT;
            else
                ucAutoLookUp_Investor.likeTextBox.KodX = DBNull.Value;
            #endregion
            #endregion

            // Reached only when every step above succeeds; an exception on the way leaves nacitani
            // true.
            nacitani = false;
        }
    }
}

/*
 * Shows and edits one budget item inside a variant, with its data held in the first row of VetaDT
 * (and related tables in VetaDS) and with its prices entered through ucPRTabCen. The constructor
 * creates the designer controls and loads the variant's init data with VratDataInitPR. It then
 * fills the type combos, sets which tabs of tabControl1 are visible and links the child trees and
 * grids back to this instance, moves some price controls into other panels, and last calls Init
 * with the same dataset. The read-only properties read row 0 of VetaDT or the price boxes, so they
 * need a loaded record. InitTELDAREL builds the ucPRNDS panel in the tpTELDAREL tab, binds it to
 * the record and wires its handlers. It can run again, because it first unregisters those
 * handlers.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.Rozpocet.ucUdaje.PR.Realizace;
using AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis_Cinnosti;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared.Vypocet_KVSR;
using C1.Win.C1Input;
using Crownwood.Magic.Menus;
using UtilityLibrary;
using ComboBox = System.Windows.Forms.ComboBox;

#endregion

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : ucUdajeBase
    {
        private Label labelDZ;
        private Label labelPorCislo;
        private AspeTextBox textBoxPorCislo;
        private AspeTextBox textBoxVarianta;
        private Label labelPolozka;
        private Label labelCiselnik;
        private ASPEdbCombo comboBoxTypCiselniku;
        public Panel panel10;
        public SdileneCtrls.TabControls.AspeTabControl2Ex tabControl1;
        private ucPRDodRezim ucPRDodRezim1;
        private Button button1;
        private TabPage tabPageDodRezim;
        private ucAutoLookUpTextBox ucAutoLookSR;
        private Label labelSR;
        private TabPage tabPageVV;
        private TabPage tabPageRozpad;
        public ucPRTabCenX ucPRTabCen;
        private C1DropDownControl c1Drop1;
        public ASPEdbCombo aspeDbComboSeznamDZ;

        public PR.Rozpad.ucStromRozpadu3 ucStromRozpadu1;

        private Label labelNazev;
        private TextBox textBoxAnglPopis;
        private TextBox textBoxCeskiPopis;
        private TabPage tabPageRozpis2;
        private TabPage tabPageOdpady;
        private odpady.ucodpady ucOdpady1;
        private ucPRRealizace ucRealizacePR;
        public ucKalkulace ucKalkulace1;
        public ucRozpisCinnosti ucRozpisCinnosti1;
        public ucPRUdajeRealizace ucPRRealizace;
        public modulRozpocetControl modulRozpocetControl;
        public ucStromRozpisu2 ucStromRozpisu21;
        private IContainer components;
        private TabPage tabPageRekapitulace;
        private ucStromRekapitulace ucStromRekapitulace1;
        private VykazVymer vykazVymer1;
        private Label labelSD;
        public ASPEdbCombo aspEdbComboSD;
        private ComboBox cbSkupinaPolozek;
        private Label labelSkupinaPolozek;
        private TabPage tabPageZatrideni;
        private TabPage tabPageAttr;
        private ucPRAttr ucPRAttr1;
        public Panel panelUdajuHorni;
        private ImageList imageListTabControlu;
        public SdileneCtrls.TabControls.AspeTabControl2 tcPR;
        public TabPage tpZakladni;
        public TabPage tpKalkulace;
        public TabPage tpRealizace;
        public TabPage tpRC;
        public TabPage tpTELDAREL;
        private ucPRNDS ucPRNDS1;
        private AspeTextBox tbKodSPP;
        private CheckBox cbProzatimniCena;
        /// <summary>
        /// Divisor InitTELDAREL uses to convert the computed total price for tbCena; a value of
        /// zero is caught there and shows "0".
        /// </summary>
        private decimal kurzNaV;
        public CVypocet_KVSR vypocetKVSR;
        /// <summary>
        /// Starts as tpZakladni in the constructor.
        /// </summary>
        public TabPage oldTabPage;
        private bool zakaz_update_PuvodniTabPage;
        private bool _skupina_polozek_slovensko;
        private bool _nabizet_zatrideni_pro_PR;
        /// <summary>
        /// Of these three caches, only teldarel is read here: null means the global TELDAREL flag
        /// has not been loaded yet.
        /// </summary>
        private object zahajeni;
        private object dokonceni;
        private object teldarel;
        public bool UI_On;
        private TabPage tabPageRealizace;
        private TableLayoutPanel tableLayoutPanel1;

        private Panel panel1;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;

        public ucTechSpec ucTechSpec2;

        private SdileneCtrls.Expander.AspeExpander dropDownPanelParametry;
        public mySplitter splitter2;
        private SdileneCtrls.Expander.AspeDescriptionExpander dropDownPopis;
        private LookTextBox ucAutoLookUpTextBox1;
        private Label label1;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander aspeDescriptionDDP1;
        public C1DateEdit c1DateEditZahajeni;
        public C1DateEdit c1DateEditDokonceni;
        private System.Data.DataSet dsInit;
        private Button button2;
        private TabPage tabPagePoznamka;
        private TabPage tabPagePoznamkaKalk;
        private AspeClient.SdileneCtrls.Expander.AspeExpander ddpHmoty;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private System.Windows.Forms.Panel panelJazykText;
        private SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazev_Jazyk;
        private System.Windows.Forms.Panel panelJazyk;
        private System.Windows.Forms.Label labelJazyk;
        private SdileneCtrls.Expander.AspeDescriptionExpander dropDownPopisJazyk;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panelCenaVDZ;
        private System.Windows.Forms.Panel panelUcPrTabCenX;
        private System.Windows.Forms.Label lAktivita;
        private SdileneCtrls.ASPEdbCombo aspEdbComboAktivita;
        private bool zArchivu;

        private AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox aspeRichtTextBox1;
        private System.Windows.Forms.Button bAktivityHistorie;
        private System.Windows.Forms.Button bZmenaAktivity;
        private bool probihaInicializaceAktivityPol;
        private System.Windows.Forms.Label label6;
        private SdileneCtrls.TextBoxs.AspeTextBox2 tbSkupinyMereni;
        /// <summary>
        /// Set only through the write-only IsModulZBV property.
        /// </summary>
        private bool isModulZBV;
        private Uzel _uzel;
        private IVarianta _varianta;
        private int typ_stavby;
        private byte? proNacteniSlovensko;
        private DataPRsDodatkem dataPRsDodatkem;
        private object _obj_predchozi_TypCeny_PR;
        private object Oznaka_odpady;
        private object Oznaka_Realizace;
        /// <summary>
        /// True only while the constructor clears tabControl1.TabPages.
        /// </summary>
        private bool NoCheckSelIndex;
        private RichTextBox text;
        private RichTextBox text_kalk;
        public Hashtable ParovaniPKV;
        private bool MenimProduktivitu;
        private bool MenimDenniVykon;
        private bool prcSpoctiMozstvi;
        private bool _data_bindingovano;
        private bool zmena_znacky;
        private bool zmena_nazvu;
        private bool zmena_varianty;
        private ucCisZatrideniCHK ucCisZatrideniCHK1;
        private frmPoznamka frmPoznamka1;

        /// <summary>
        /// Unboxes typ_ceny as a byte before the enum cast, so a DBNull or an int column value
        /// throws InvalidCastException; VetaDT must already hold a row.
        /// </summary>
        public TypCeny_PR TypCenyPR_Aktualni
        {
            get { return (TypCeny_PR) (byte) VetaDT.Rows[0]["typ_ceny"]; }
        }


        /// <summary>
        /// Returns 0 while the breakdown tree control does not exist, so callers can read it before
        /// the tab is built.
        /// </summary>
        public int VybranyKodRozpadu
        {
            get
            {
                if (ucStromRozpadu1 == null)
                {
                    return 0;
                }
                return ucStromRozpadu1.VybranyKod;
            }
        }


        /// <summary>
        /// A DBNull pocet_dnu yields 0, so a record without a duration reads as zero days rather
        /// than throwing.
        /// </summary>
        public decimal Doba
        {
            get
            {
                if (VetaDT.Rows[0]["pocet_dnu"] == DBNull.Value)
                {
                    return decimal.Zero;
                }
                return (decimal)VetaDT.Rows[0]["pocet_dnu"];
            }
        }

        /// <summary>
        /// Prefers the value typed into c1BoxJOC; only when the box is empty does it fall back to
        /// the stored joc column, and a DBNull joc would then fail the decimal cast.
        /// </summary>
        public decimal JOC
        {
            get
            {
                if (ucPRTabCen.c1BoxJOC.Value == null ||
                    ucPRTabCen.c1BoxJOC.Value == DBNull.Value)
                {
                    return (decimal)VetaDT.Rows[0]["joc"];
                }
                return (decimal)ucPRTabCen.c1BoxJOC.Value;
            }
        }
        /// <summary>
        /// Unlike JOC and JNC, an empty c1BoxOC does not fall back to a stored column; it returns
        /// 0.
        /// </summary>
        public decimal OC
        {
            get
            {
                if (ucPRTabCen.c1BoxOC.Value == null ||
                    ucPRTabCen.c1BoxOC.Value == DBNull.Value)
                {
                    return decimal.Zero;
                }
                return (decimal)ucPRTabCen.c1BoxOC.Value;
            }
        }

        /// <summary>
        /// Prefers the value typed into c1BoxJNC; only when that box is empty does it fall back to
        /// the stored jnc column.
        /// </summary>
        public decimal JNC
        {
            get
            {
                if (ucPRTabCen.c1BoxJNC.Value == null ||
                    ucPRTabCen.c1BoxJNC.Value == DBNull.Value)
                {
                    // A DBNull jnc would fail this cast, so the fallback needs a stored value.
                    return (decimal)VetaDT.Rows[0]["jnc"];
                }
                return (decimal)ucPRTabCen.c1BoxJNC.Value;
            }
        }

        /// <summary>
        /// The getter unboxes the date box's Value, so it throws unless the box holds a DateTime.
        /// </summary>
        public DateTime Zahajeni
        {
            get { return (DateTime) c1DateEditZahajeni.Value; }
            set
            {
                c1DateEditZahajeni.Value = value;
            }
        }

        public DateTime Dokonceni
        {
            get { return (DateTime) c1DateEditDokonceni.Value; }
            set
            {
                c1DateEditDokonceni.Value = value;
            }
        }

        /// <summary>
        /// A DBNull znacka reads as an empty string, never null.
        /// </summary>
        public string Znacka
        {
            get
            {
                if (VetaDT.Rows[0]["znacka"] == DBNull.Value)
                {
                    return "";
                }

                return VetaDT.Rows[0]["znacka"].ToString();
            }
        }

        /// <summary>
        /// Loaded lazily from the global parameters on first read and cached in teldarel; a DBNull flag
        /// counts as false.
        /// </summary>
        public bool TELDAREL
        {
            get
            {
                // The constructor resets teldarel to null, so each new panel reads the setting again.
                if (teldarel == null)
                {
                    // Reads only the first row of the first table of the global parameters.
                    var dataSet = ModulASPESpravce.VratGParam();
                    teldarel = dataSet.Tables[0].Rows[0]["teldarel_parametry"] != DBNull.Value &&
                          (bool) dataSet.Tables[0].Rows[0]["teldarel_parametry"];
                }
                return (bool) teldarel;
            }
        }

        /// <summary>
        /// Same read as the Zahajeni getter, without a setter.
        /// </summary>
        public DateTime FrmZahajeni
        {
            get { return (DateTime)c1DateEditZahajeni.Value; }
        }

        public DateTime FrmDokonceni
        {
            get { return (DateTime)c1DateEditDokonceni.Value; }
        }

        /// <summary>
        /// Write-only; the value is kept in isModulZBV.
        /// </summary>
        public bool IsModulZBV
        {
            set
            {
                this.isModulZBV = value;
            }
        }


        /// <summary>
        /// A repeat call reuses the existing ucPRNDS1 and adds it to tpTELDAREL again; the handler
        /// subscriptions below are preceded by an unregistration so they are not doubled.
        /// </summary>
        private void InitTELDAREL()
        {
            if (ucPRNDS1 == null)
            {
                ucPRNDS1 = new ucPRNDS();
            }

            this.modulRozpocetControl.priznak = false;

            ucPRNDS1.Dock = DockStyle.Fill;
            tpTELDAREL.Controls.Add(ucPRNDS1);

            // Adding tbKodSPP to another parent removes it from its previous container; the fixed
            // location places it inside the TELDAREL tab.
            ucPRNDS1.tabPage1.Controls.Add(tbKodSPP);
            tbKodSPP.Location = new Point(700, 112);
            tbKodSPP.Visible = true;


            ucPRNDS1.BackColor = SystemColors.Control;
            ucPRNDS1.Name = "ucPRNDS1";


            // Classification and the r_teldarel_charakteristiky bindings are set up only for an item
            // that already has a stored record key.
            if (Aktualni.PolRozp.KodVety > 0)
            {
                NaplnComboKlasifikace(dsInit.Tables["teldarel_klasicikace"]);
                ucPRNDS1.comboBoxKlasifikace.Enabled = false;
                // In Harmonogram mode the classification combo is editable only when the variant
                // marked in k_varianta_teldarel_hgm is the current variant. Otherwise the whole panel9
                // section is disabled.
                if (StringResource.Harmonogram)
                {
                    if (dsInit.Tables["varianta"].Rows[0]["k_varianta_teldarel_hgm"] != DBNull.Value &&
                        (int) dsInit.Tables["varianta"].Rows[0]["k_varianta_teldarel_hgm"] == AktualniV.Varianta.KodVety)
                    {
                        ucPRNDS1.comboBoxKlasifikace.Enabled = true;
                    }
                }
                else
                {
                    ucPRNDS1.panel9.Enabled = false;
                }

                if (dsInit.Tables["komentar"] != null)
                {
                    if (dsInit.Tables["komentar"].Rows.Count>0)
                    {
                        if (dsInit.Tables["komentar"].Rows[0]["komentar"] != DBNull.Value)
                        {
                            ucPRNDS1.tabPageChar.Text = dsInit.Tables["komentar"].Rows[0]["komentar"].ToString().Trim();
                        }
                    }
                }
                // Binds the classification combo's SelectedValue to k_teldarel_klasifikace in the
                // item record.
                this.BindControl(ucPRNDS1.comboBoxKlasifikace, "SelectedValue", VetaDT, "k_teldarel_klasifikace");

                // The whole block of bindings to r_teldarel_charakteristiky sits between
                // SuspendBinding and the ResumeBinding that follows; keep any new binding to that
                // table inside the pair.
                this.myMgr1.SuspendBinding();

                this.BindControl(ucPRNDS1.textBoxDlzkaUseku, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "delka_useku");
                this.BindControl(ucPRNDS1.textBoxKategoria, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "kategorie");
                this.BindControl(ucPRNDS1.DescLokalizacia.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "lokalizace");
                this.BindControl(ucPRNDS1.DescKu.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "katastr");
                this.BindControl(ucPRNDS1.textBoxPocetMostovNa, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "mosty_naDRC_pocet");
                this.BindControl(ucPRNDS1.textBoxDlzkaMostovNa, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "mosty_naDRC_delka");
                this.BindControl(ucPRNDS1.textBoxPocetMostovMimo, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "mosty_mimoDRC_pocet");
                this.BindControl(ucPRNDS1.textBoxDlzkaMostovMimo, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "mosty_mimoDRC_delka");
                this.BindControl(ucPRNDS1.textBoxPocetTunelov, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "tunely_pocet");
                this.BindControl(ucPRNDS1.textBoxDlzkaTunelov, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "tunely_delka");
                this.BindControl(ucPRNDS1.textBoxPocetKrizovatak, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "kriz_pocet");
                this.BindControl(ucPRNDS1.textBoxPocetOdpocivadel, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "odpoc_pocet");
                this.BindControl(ucPRNDS1.DescDruhOdpo.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "odpoc_druh");
                this.BindControl(ucPRNDS1.textBoxPocetSSUD, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "SSUD_pocet");
                this.BindControl(ucPRNDS1.DescDruhSSUD.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "SSUD_druh");
                this.BindControl(ucPRNDS1.DlzkaPHStien, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "PHsteny_delka");
                this.BindControl(ucPRNDS1.textBoxPocetOkien, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "okna_pocet");
                this.BindControl(ucPRNDS1.textBoxDlzkaKanalizacie, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "kanalizace_delka");
                this.BindControl(ucPRNDS1.textBoxDlzkaOplotenia, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "oploceni_delka");
                this.BindControl(ucPRNDS1.textBoxPocetEkoduktov, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "ekodukty_pocet");
                this.BindControl(ucPRNDS1.textBoxPocetPlasicovZveri, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "plas_zvere_pocet");
                this.BindControl(ucPRNDS1.textBoxPocetCHVU, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "CHVU_UEV_pocet");
                this.BindControl(ucPRNDS1.textBoxPocetVariant, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "pocet_variant");
                this.BindControl(ucPRNDS1.textBoxUPDPrispevok, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "UPD_pocet_obci");
                this.BindControl(ucPRNDS1.textBoxVerPrerokPocet, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "VP_pocet_obci");
                this.BindControl(ucPRNDS1.DescVerPrerok.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "VP_text");
                this.BindControl(ucPRNDS1.c1TextBoxPredpokladanyInvesticnyNaklad, "Value", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "inv_naklad");
                this.BindControl(ucPRNDS1.c1TextBoxPredpokladanyStavebnyNaklad, "Value", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "stav_naklad");
                this.BindControl(ucPRNDS1.DescCharTunel.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "tunely_char");
                this.BindControl(ucPRNDS1.DescCharKriz.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "kriz_char");
                this.BindControl(ucPRNDS1.DescCharOdpo.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"],
                    "odpoc_char");
                this.BindControl(ucPRNDS1.DescPodrSSUD.txtBox, "Text", VetaDS.Tables["r_teldarel_charakteristiky"], "SSUD_char");
                
                this.myMgr1.ResumeBinding();

                // Both cost boxes show as many decimal digits as the variant's zaokrou_jc. For
                // example, zaokrou_jc 2 shows 2 decimals. The column is unboxed as byte, so it
                // must hold a byte value.
                ucPRNDS1.c1TextBoxPredpokladanyInvesticnyNaklad.CultureInfo.NumberFormat.NumberDecimalDigits =
                    (int) (byte) dsInit.Tables["varianta"].Rows[0]["zaokrou_jc"];
                ucPRNDS1.c1TextBoxPredpokladanyStavebnyNaklad.CultureInfo.NumberFormat.NumberDecimalDigits =
                    (int) (byte) dsInit.Tables["varianta"].Rows[0]["zaokrou_jc"];
            }

            // Handlers are unregistered before the bindings and the += subscriptions below, so
            // calling InitTELDAREL again does not fire each handler twice.
            UnregistraceHandleruTELDAREL();
            BindControl(ucPRNDS1.tbCinnost, "Text", VetaDT, "znacka");
            BindControl(ucPRNDS1.tbNazev, "Text", VetaDT, "nazev");
            if (StringResource.Harmonogram)
            {
                BindControl(ucPRNDS1.ucAutoLookUpTextBoxDodavatelTELDAREL.likeTextBox, "KodX", VetaDT, "k_teldarel_dodavatel");
            }

            // The date pickers are bound only when both dates are set; if either column is DBNull,
            // both pickers stay unbound.
            if (VetaDT.Rows[0]["zahajeni"] is DateTime && VetaDT.Rows[0]["dokonceni"] is DateTime)
            {
                BindControl(ucPRNDS1.dtpZahajeni, "Value", VetaDT, "zahajeni");
                BindControl(ucPRNDS1.dtpDokonceni, "Value", VetaDT, "dokonceni");
            }

            // Total = mnozstvi × joc, rounded to PocetDesMistCOC decimals, then divided by kurzNaV
            // and rounded again. For example, mnozstvi 2 × joc 1500 = 3000, and with kurzNaV 25
            // the box shows 120 with two decimals. A kurzNaV of 0 makes the decimal division throw
            // DivideByZeroException, which leaves "0".
            if (VetaDS.Tables[1].Rows[0]["mnozstvi"] != DBNull.Value && VetaDT.Rows[0]["joc"] != DBNull.Value)
            {
                decimal cena = StaticFce.RoundNorm1(
                    (decimal)VetaDS.Tables[1].Rows[0]["mnozstvi"] * (decimal)VetaDT.Rows[0]["joc"],
                    ucPRTabCen.PocetDesMistCOC);
                try
                {
                    ucPRNDS1.tbCena.Text = StaticFce.RoundNorm(cena / kurzNaV).ToString("### ### ### ### ##0.00");
                }
                catch (DivideByZeroException)
                {
                    ucPRNDS1.tbCena.Text = "0";
                }
            }

            BindControl(ucPRNDS1.dropDownPopis, "Text", VetaDT, "komentar");
            // The SPP code is copied once as text, not bound, so later edits to tbKodSPP do not
            // reach the row through binding.
            tbKodSPP.Text = VetaDT.Rows[0]["k_teldarel_spp_v"].ToString();
            ucPRNDS1.tbCena.Enabled = false;

            // The total becomes editable only when the JOC box is writable and mnozstvi is exactly
            // 1, so the shown total equals 1 × joc; any other quantity, or a DBNull one, keeps it
            // disabled.
            if (!ucPRTabCen.c1BoxJOC.ReadOnly && VetaDS.Tables[1].Rows[0]["mnozstvi"] != DBNull.Value &&
            (decimal)VetaDS.Tables[1].Rows[0]["mnozstvi"] == 1)
            {
                ucPRNDS1.tbCena.Enabled = true;
            }

            // These subscriptions come after UnregistraceHandleruTELDAREL and the bindings, so
            // each handler is attached once per call.
            ucPRNDS1.ucAutoLookSPP.OnThreeDotButtonClick +=
                 ucAutoLookUpTextBox1_OnThreeDotButtonClick1;

            ucPRNDS1.btnZmazSPP.Click += btnZmazSPP_Click;
            ucPRNDS1.tbCena.Validated += tbCena_Validated;
            ucPRNDS1.tbTrvani.Validated += tbTrvani_Validated;
            ucPRNDS1.dtpDokonceni.ValueChanged += dtpDokonceni_ValueChanged;
            ucPRNDS1.dtpZahajeni.ValueChanged += dtpZahajeni_ValueChanged;

            ucPRNDS1.tbCinnost.TextChanged += tbCinnost_TextChanged;
            
            ucPRNDS1.comboBoxKlasifikace.SelectedIndexChanged += comboBoxKlasifikace_SelectedIndexChanged;
        }

        /// <summary>
        /// Both calculation modes start as PO.
        /// </summary>
        public AspeShared.Vypocet_KVSR.ZpusobVypoctu _zpusobVypoctuKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.PO;
        public AspeShared.Vypocet_KVSR.ZpusobVypoctu _zpusobVypoctuSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.PO;

        /// <summary>
        /// Starts at -1 for each new control.
        /// </summary>
        private int kodDodatkuProEditaci=-1;

        public bool proVsechny=true;

        /// <summary>
        /// Created at field initialization, one per control instance, before the constructor body
        /// runs.
        /// </summary>
        private PR.Rozpad.frmVykazVymer _frmVV = new PR.Rozpad.frmVykazVymer();

        private string _posledniZnacka = "";
        private string _puvodniNazev = "";
        private string _puvodniVarianta = "";
        private string puvodniTechSpec = "";


        /// <summary>
        /// Loads data only at run time; in a designer host it just builds the controls and sets the
        /// lookup length.
        /// </summary>
        public ucPRUdaje(IVarianta var, Uzel uzel)
            : base(var)
        {
            _uzel = uzel;
            _varianta = var;
            vypocetKVSR = new CVypocet_KVSR();
            // Subscribed before InitializeComponent, so visibility changes during control creation
            // also reach the handler.
            this.VisibleChanged += ucPRUdaje_VisibleChanged;

            InitializeComponent();

            // Needs vykazVymer1, which is set up by InitializeComponent, so this line must follow
            // it.
            vykazVymer1.ComboMnozstviChanged += vykazVymer1_ComboMnozstviChanged;

            this.button2.TabIndex = 3;
            this.button2.TabStop = true;
            // button2 is re-parented into the price panel of ucPRTabCen; its position below is
            // shifted slightly when the current culture is en-GB.
            this.ucPRTabCen.panel.Controls.Add(this.button2);

            ((Control) this.ucAutoLookUpTextBox1.likeTextBox).Font =
               new Font(System.Drawing.FontFamily.GenericSansSerif, 11);
            
            this.button2.Location = new Point(111, 51);
            if (CultureInfo.CurrentCulture.Name == "en-GB")
            {
                this.button2.Location = new Point(106, 52);
            }
            // A null IDesignerHost means the control is not hosted by a designer, so the data
            // loading and tab setup run only at run time.
            if (GetService(typeof (IDesignerHost)) == null)
            {
                // Passes 1 as the first argument, whereas Init(var, uzel) passes 0. The same
                // dataset feeds the two combos and the final Init call, so it is loaded once here.
                var initDataPR = var.VratDataInitPR(1, uzel.KodRStrom, uzel.KodPredchudceRStrom);
                this.NaplnComboTypCiselniku(initDataPR.Tables["typ_ciselniku"]);
                this.NaplnComboTypCeny(initDataPR.Tables["typ_ceny"]);
                // The flag is raised only for the Clear call and lowered right after.
                this.NoCheckSelIndex = true;
                this.tabControl1.TabPages.Clear();
                this.NoCheckSelIndex = false;
                this.tabControl1.ZmenaTabPages = true;

                // After the clear, only VV, DodRezim, Attr, Poznamka and PoznamkaKalk are marked
                // visible; the breakdown, recap, waste, classification and realization pages start
                // hidden.
                this.tabControl1.TabPage_visible["tabPageVV"] = true;
                this.tabControl1.TabPage_visible["tabPageDodRezim"] = true;
                this.tabControl1.TabPage_visible["tabPageRozpis2"] = false;
                this.tabControl1.TabPage_visible["tabPageRozpad"] = false;
                this.tabControl1.TabPage_visible["tabPageRekapitulace"] = false;
                this.tabControl1.TabPage_visible["tabPageOdpady"] = false;
                this.tabControl1.TabPage_visible["tabPageZatrideni"] = false;
                this.tabControl1.TabPage_visible["tabPageAttr"] = true;
                this.tabControl1.TabPage_visible["tabPageRealizace"] = false;
                this.tabControl1.TabPage_visible["tabPagePoznamka"] = true;
                this.tabControl1.TabPage_visible["tabPagePoznamkaKalk"] = true;

                tabControl1.LastSelected = null;

                // Each child tree and grid gets a reference back to this instance; this must
                // happen before Init so the children can reach the item data.
                this.ucPRDodRezim1.dataGrid.ucPRUdaje_hlavni = this;
                this.ucStromRozpadu1.NastavUdajeHlavni(this);
                this.ucStromRozpisu21.AllDataKV.ucPRUdaje_hlavni = this;
                this.ucStromRozpisu21.ucPRUdaje_hlavni = this;
                this.ucStromRekapitulace1.AllDataKV.hlavni = this;
                this.ucStromRekapitulace1.ucPRUdaje_hlavni = this;

                oldTabPage = this.tpZakladni;
                teldarel = null;

                // Splitter setup and the column widths are restored before Init loads the data.
                InicializujSplitter();

                ((KVSR_Control_Skelet)this.ucStromRekapitulace1.kV_ControlRek).ObnovSirkySloupcu();
                ((KVSR_Control_Skelet)this.ucStromRozpisu21.kV_ControlRozpisu).ObnovSirkySloupcu();

                // Moves the weight boxes into ddpHmoty before Init runs.
                zaridHmoty();

                // Runs last, after the tabs, back references and layout are in place.
                this.Init(initDataPR);
            }

            // Set outside the designer check, so the 15-character limit applies in both modes.
            ucAutoLookUpTextBox1.likeTextBox.MaxLength = 15;
        }

        /// <summary>
        /// Opens the specification view if the stored flag for this component ID is true. That flag
        /// is written by the VisibleChanged handler when the control is hidden while frmPoznamka1
        /// is open. A missing or non-bool value does nothing.
        /// </summary>
        private void zaridSpecifikaci()
        {
            object hodnota = Konfigurace.VratKonfiguraci("specifikace_" + ControlPath.GetComponentID(this), false);
            if (hodnota is bool && (bool)hodnota)
            {
                this.aspeDescriptionDDP1_ActionClick(null, null);
            }

        }

        private bool progShut = false;

        public bool ProgShut
        {
            get { return progShut; }
            set { progShut = value; }
        }

        /// <summary>
        /// Hiding the control while frmPoznamka1 is shown records the flag for zaridSpecifikaci and
        /// closes the form. ProgShut is true only for the duration of that Close call.
        /// </summary>
        private void ucPRUdaje_VisibleChanged(object sender, EventArgs e)
        {
            zapniVisibilitu();

            if (frmPoznamka1 != null)
            {
                if (!this.Visible && frmPoznamka1.Visible)
                {
                    Konfigurace.ZapisKonfiguraci("specifikace_" + ControlPath.GetComponentID(this), true, false);
                    progShut = true;
                    this.frmPoznamka1.Close();
                    progShut = false;
                }
            }
        }

        /// <summary>
        /// Moves four controls out of ucPRTabCen into ddpHmoty on a 2×2 grid: JHM1 and JHM2 in the
        /// left column, HM1 and HM2 in the right. The tab indexes run JHM1 0, HM1 1, JHM2 2, HM2 3,
        /// but only JHM1 and JHM2 are tab stops, so the Tab key moves down the left column.
        /// </summary>
        private void zaridHmoty()
        {
            Size velikostHmoty = new Size(128, 20);

            ucPRTabCen.JHM1.Location = new Point(104, 60);
            ucPRTabCen.JHM1.Size = velikostHmoty;
            ucPRTabCen.JHM1.TabIndex = 0;
            ucPRTabCen.JHM1.TabStop = true;
            ddpHmoty.Controls.Add(ucPRTabCen.JHM1);

            ucPRTabCen.JHM2.Location = new Point(104, 88);
            ucPRTabCen.JHM2.Size = velikostHmoty;
            ucPRTabCen.JHM2.TabIndex = 2;
            ucPRTabCen.JHM2.TabStop = true;
            ddpHmoty.Controls.Add(ucPRTabCen.JHM2);

            ucPRTabCen.HM1.Location = new Point(240, 60);
            ucPRTabCen.HM1.Size = velikostHmoty;
            ucPRTabCen.HM1.TabIndex = 1;
            ucPRTabCen.HM1.TabStop = false;
            ddpHmoty.Controls.Add(ucPRTabCen.HM1);

            ucPRTabCen.HM2.Location = new Point(240, 88);
            ucPRTabCen.HM2.Size = velikostHmoty;
            ucPRTabCen.HM2.TabIndex = 3;
            ucPRTabCen.HM2.TabStop = false;
            ddpHmoty.Controls.Add(ucPRTabCen.HM2);
        }

        /// <summary>
        /// Passes through the measurement text held by vykazVymer1.
        /// </summary>
        public string vratVymer()
        {
            return vykazVymer1._Vymera;
        }

        /// <summary>
        /// Aktualni.PolRozp is cleared before the disposing check, so every Dispose call, with
        /// either argument, resets it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Aktualni.PolRozp = null;
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Reinitializes through the base first, then reloads the item data, passing 0 as the first
        /// argument where the constructor passes 1.
        /// </summary>
        public void Init(IVarianta var, Uzel uzel)
        {
            base.Init(var);

            this.Init(var.VratDataInitPR(0, uzel.KodRStrom, uzel.KodPredchudceRStrom));
        }
    }
}

/*
 * A WinForms control that shows and edits the header data of one budget object (an IVarianta). The
 * public constructor builds the designer controls, then calls Init, which reads the parent order's
 * data and the global parameters. Init then decides which tabs, panels and lookups appear for the
 * current company role and wires every summary, calculation and subcontract sub-control back to
 * this instance through its hlavni field. InitDodatky builds the Dodatky tab lazily and copies
 * variant flags into it. The lookup dialog handlers write a chosen code into the first row of
 * VetaDT and flag the record for saving. InnerControlStop and Dispose shut the control down.
 */
using System.Data.OleDb;
namespace AspeClient.Rozpocet.ucUdaje
{
    using AspeClient.MR;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Collections.Generic;    
    using System.Drawing;
    using System.Windows.Forms;
    using AspeClient.modulAspe;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeShared;
    using AspeServer;
    using AspeServer.Interface;
    using AspeClient.modulCiselniky;
    using AspeClient.Tools;
    using AspeShared.Vypocet_KVSR;
    using Aldemex.Dms.Shared;
    using AspeSdilene.Enums;
    using AspeClient.SdileneCtrls.Expander;
    using AspeSdilene;
    using System.Text;
    using System.Drawing.Drawing2D;
    using AspeClient.MR.dodatky;

using StringResource = AspeSdilene.StringResource;
    public partial class ucObjektUdaje : ucUdajeBase, AspeClient.modulAspe.UzitecneTridy.Subdodavky.IUdajeHlavni
    {
        #region window designer declarations
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public tab control. The constructors and Init take tabs out of it at run time: the
        /// Dodatky tab under the MR module, and the TELDAREL tab when TELDAREL is neither licensed
        /// nor enabled in the global parameters.
        /// </summary>
        public AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tcUdajeObjektu;
        private System.Windows.Forms.TabPage tpZakladni;
        private System.Windows.Forms.TabPage tpKV;
        private System.Windows.Forms.Label labelRozpocet;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxAngPopis;
        private System.Windows.Forms.Label labelSKP;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxRozpocetNazev;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxRozpocetZnacka;
        private System.Windows.Forms.Label labelDokonceni;
        private System.Windows.Forms.Label labelZahajeni;
        private System.Windows.Forms.Label labelProvadi;
        private System.Windows.Forms.Label labelProjektant;
        private System.Windows.Forms.Label labelInvestor;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxInvestor;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxSKP;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxProjektant;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateEditZahajeni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateEditDokonceni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker c1DateEditPredani;
        private C1.Win.C1Input.C1DropDownControl c1Drop2;
        private System.Windows.Forms.TabPage tpParam;
        public AspeClient.Rozpocet.ucUdaje.Obj.ucObjektParam ucObjektParam;
        public AspeClient.Rozpocet.ucUdaje.Obj.ucObjCenySouhrn ucObjCenySouhrn1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpFirma;
        public AspeClient.Rozpocet.ucUdaje.Obj.ucSouhrnRozp ucSouhrnRozp1;
        public AspeClient.Rozpocet.ucUdaje.Obj.ucKalkVzorec ucKalkVzorec1;
        private System.Windows.Forms.TabPage tpSR;
        private AspeClient.Rozpocet.ucUdaje.PR.ucPRNDS ucPRNDS1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbKodSPP;

        public AspeSdilene.Enums.TypCeny_Varianta _typCenyVar;

        public object _KodObjektu;
        public bool _boolJeZmena;
        public bool _blokuj;

        public bool _boolProbihaInit;

        /// <summary>
        /// Reads and writes the value of c1TextBox_OC directly, with no cached copy. The getter
        /// unboxes with a decimal cast, so an empty (null) value or a value of another boxed type
        /// throws instead of returning zero.
        /// </summary>
        public decimal OdbytovaCena
        {
            get { return (decimal)c1TextBox_OC.Value; }

            set { c1TextBox_OC.Value = value; }
        }

        public decimal _decOC;

        public decimal decTempNC;
        public decimal decTempMarze;

        public decimal _decOC_mena;

        public decimal _decOC_KV;

        public decimal _decNC;

        public decimal _decNC_KV;


        /// <summary>
        /// Set by Init, true only when the variant's typ_hgm property is the byte 1. Together with
        /// the harmonogram check at the end of Init, it decides whether the completion date can be
        /// edited.
        /// </summary>
        bool _typ_hgm;

        decimal _decSazba1;
        decimal _decSazba2;
        decimal _decSazba3;
        decimal _decZaklad1;
        decimal _decZaklad2;
        decimal _decZaklad3;

        public decimal _decDph_Mena;
        public decimal _decCenaSDph_Mena;

        public decimal _decDph;
        public decimal _decCenaSDph;

        public CSaveMultiPriprava _MultiSejvik;

        /// <summary>
        /// Init replaces this with a new CVypocet_KVSR each time it runs, so anything held by an
        /// earlier instance does not carry over to the next variant.
        /// </summary>
        public CVypocet_KVSR vypocetKVSR;

        /// <summary>
        /// This property and the next two only pass the reference through to a private backing
        /// field. Assigning one replaces the DataSet object; it does not copy its tables.
        /// </summary>
        public System.Data.DataSet _dsAllKoef_Puvodni
        {
            get => this._dsAllKoef_Puvodni_private;
            set => this._dsAllKoef_Puvodni_private = value;
        }

        public System.Data.DataSet _dsAllKoef_Save
        {
            get => this._dsAllKoef_Save_private;
            set => this._dsAllKoef_Save_private = value;
        }

        public System.Data.DataSet _dsMeziSoucty
        {
            get => this._dsMeziSoucty_private;
            set => this._dsMeziSoucty_private = value;
        }

        /// <summary>
        /// The setter also enables or disables the Dodatky control when it already exists.
        /// InitDodatky reads this value when it creates the control, so a value set before the
        /// control exists still takes effect. Init sets it to true.
        /// </summary>
        public bool _PovolZakladaniDodatku
        {
            get => zakladaniDodatku;
            set
            {
                if (dodatky1 != null)
                    dodatky1.Enabled = value;

                zakladaniDodatku = value;
            }
        }

        public bool ZmenaDod
        {
            get => zmenaDod;
            set => zmenaDod = value;
        }

        /// <summary>
        /// Public event for outside listeners. InitDodatky connects the Dodatky control's event of
        /// the same name to a handler of this class.
        /// </summary>
        public event EventHandler AfterSchvaleniPolozekSProzatimniCenou;

        private System.Windows.Forms.TabPage tpSubdodavky;
        private System.Windows.Forms.TabPage tpZatrideni;
        public AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit ucDodavatele1;

        /// <summary>
        /// Both date properties unbox the picker's Value directly, so an empty picker (null value)
        /// makes the cast throw instead of returning a default date.
        /// </summary>
        public System.DateTime FrmZahajeni => (DateTime)c1DateEditZahajeni.Value;
        public System.DateTime FrmDokonceni => (DateTime)c1DateEditDokonceni.Value;

        #endregion

        #region Promenne

        private System.Windows.Forms.TabPage tabPageDodatky;
        /// <summary>
        /// Created on the first call of InitDodatky if it is still null, and stopped by
        /// InnerControlStop. The _PovolZakladaniDodatku setter toggles its Enabled state.
        /// </summary>
        public Dodatky dodatky1;

        private System.Data.DataSet _dsAllKoef_Puvodni_private;

        private System.Data.DataSet _dsAllKoef_Save_private;

        private System.Data.DataSet _dsMeziSoucty_private;

        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxJKSO;
        /// <summary>
        /// Both calculation modes start as MJ_CM for every new instance.
        /// </summary>
        public AspeShared.Vypocet_KVSR.ZpusobVypoctu _zpusobVypoctuKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.MJ_CM;
        public AspeShared.Vypocet_KVSR.ZpusobVypoctu _zpusobVypoctuSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.MJ_CM;
        private System.Windows.Forms.TabPage tpTELDAREL;
        private AspeClient.Rozpocet.ucUdaje.Obj.ucObjTELDAREL ucObjTELDAREL1;
        private System.Windows.Forms.ComboBox cmbTypObjektu;
        private System.Windows.Forms.Label labelEvidC;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtEvidCislo;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxCZCPA;
        private System.Windows.Forms.Label labelCZCPA;
        private System.Windows.Forms.Label lblZnakJaz;
        /// <summary>
        /// Holds the administrator code as it was before the partner dialog opened, with -1 until
        /// the first use. The handler compares it with the code after the dialog to decide whether
        /// the record changed.
        /// </summary>
        private int Puvodni_Spravce = -1;
        private System.Windows.Forms.Label labelCZCC;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpSparvceInvestor;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxCZCC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelNazev;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dDPKontakty;
        private System.Windows.Forms.Panel panelKontakty;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dDPZatrideni;
        private System.Windows.Forms.Panel panelZatrideni;
        private System.Windows.Forms.Panel panelZnacka;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label labelNazev;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panelEvidCislo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panelFlag;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_CenaSDPH;
        private System.Windows.Forms.Label labelMarze;
        private System.Windows.Forms.Label label29;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownFinRekZak;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_NC;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Subd;
        private System.Windows.Forms.Label labelCenaSDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_DPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_VlastVyk;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Marze;
        private System.Windows.Forms.Label labelDPH;
        private System.Windows.Forms.Label labelSubdodavky;
        private System.Windows.Forms.Label labelNC;
        private System.Windows.Forms.Label labelVlastniVykony;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_OC;
        private System.Windows.Forms.Label labelOC;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownCerpano;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label45;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxZbyva_Prov;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Prov;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label21;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxZbyva_Fakt;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Fakturovano;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Backing field of _PovolZakladaniDodatku. It is false until Init sets the property.
        /// </summary>
        private bool zakladaniDodatku = false;
        private System.Windows.Forms.Label label2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox lookPKV;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander dDPopis;
        private System.Windows.Forms.TextBox textBoxAnglPopis;
        private System.Windows.Forms.TextBox textBoxCeskiPopis;
        private System.Windows.Forms.Label label7;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTbCena_zbv;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownSoD;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1txtSOD;
        private System.Windows.Forms.Label label6;

        private bool zmenaDod;
        private DataTable tV;
        /// <summary>
        /// Keeps the variant most recently passed to Init.
        /// </summary>
        private AspeServer.Interface.IVarianta vari;
        private object old_typ_pkv;
        private object old_k_dodadvatel;
        private bool probihaInicializaceAktivityPol;
        private System.Data.DataSet dsCU;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBoxOdpadyBezDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBoxCenaSOdpadyBezDPH;
        private byte ulozTypPkv;
        private AspeClient.modulCiselniky.ucCisZatrideniCHK ucCisZatrideniCHK1;
        private bool _bylaPageSubdodavky;
        private bool _bylaPageKV;

        public bool _objektNejnizsiUrovne = false;

        private bool dateZahajeniEnableValidate;
        private bool dateDokoncenEnableValidate;

        /// <summary>
        /// Casts AktVarianta to IRstrom on every read, so a variant that does not implement IRstrom
        /// throws InvalidCastException here.
        /// </summary>
        public object _KodVarPrvko => ((AspeServer.Interface.IRstrom)AktVarianta).KodVety;

        #endregion

        #region inicializacni metody

        /// <summary>
        /// Builds the controls without a variant. It skips Init and does not attach the lookPKV or
        /// OdbytovaCena key handlers, so only the tab removal and the registration number
        /// visibility below run.
        /// </summary>
        private ucObjektUdaje()
        {
            InitializeComponent();

            // The Contains test makes the removal depend on the Dodatky tab still being in the
            // collection.
            if (SdileneObjekty.BeziciModul == TYP_MODULU.MR && this.tcUdajeObjektu.Controls.Contains(this.tabPageDodatky))
            {
                this.tcUdajeObjektu.Controls.Remove(this.tabPageDodatky);
            }

            // TELDAREL
            var pomTELDAREL = SdileneObjekty.ModulASPESpravce.TELDAREL;
            var pomNDSZAK = SdileneObjekty.ModulASPESpravce.NDSZAK;

            // The registration number is shown when either TELDAREL or NDSZAK is the boolean true; any
            // non-bool value counts as off.
            if ((pomTELDAREL is bool s1 && s1 || pomNDSZAK is bool s2 && s2))
            {
                labelEvidC.Visible = txtEvidCislo.Visible = true;
            }
            else
            {
                labelEvidC.Visible = txtEvidCislo.Visible = false;
            }
        }

        /// <summary>
        /// InitializeComponent must run before Init, because Init reads and changes the designer
        /// controls. The lookPKV and c1TextBox_OC handlers are attached only after Init, so changes
        /// Init makes to those controls happen before the handlers are connected.
        /// </summary>
        public ucObjektUdaje(IVarianta var) : base(var)
        {
            InitializeComponent();
            Init(var);

            if (SdileneObjekty.BeziciModul == TYP_MODULU.MR && this.tcUdajeObjektu.Controls.Contains(this.tabPageDodatky))
            {
                this.tcUdajeObjektu.Controls.Remove(this.tabPageDodatky);
            }
            // TELDAREL
            var pomTELDAREL = SdileneObjekty.ModulASPESpravce.TELDAREL;
            var pomNDSZAK = SdileneObjekty.ModulASPESpravce.NDSZAK;

            // Same visibility rule as in the parameterless constructor: TELDAREL or NDSZAK must be
            // the boolean true.
            if ((pomTELDAREL is bool s1 && s1 || pomNDSZAK is bool s2 && s2))
            {
                labelEvidC.Visible = txtEvidCislo.Visible = true;
            }
            else
            {
                labelEvidC.Visible = txtEvidCislo.Visible = false;
            }

            // Each construction subscribes these handlers once. lookPKV code changes then go to
            // ucAutoLookUpTypKV_OnKodXChanged, and key presses in the selling-price box go to
            // c1TextBoxOC_KeyDown.
            lookPKV.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(ucAutoLookUpTypKV_OnKodXChanged);
            c1TextBox_OC.box.KeyDown += c1TextBoxOC_KeyDown;
        }

        /// <summary>
        /// Opens the SPP code list dialog. Only on OK is the selected record code copied as text
        /// into tbKodSPP; on any other result the box keeps its text.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick1(object sender)
        {
            frmCisSPP CisSPP = new frmCisSPP();
            if (CisSPP.ShowDialog() == DialogResult.OK)
            {
                tbKodSPP.Text = CisSPP.pgsCisSPP1.KodVety.ToString();
            }
        }

        /// <summary>
        /// Opens the partner dialog preset to the administrator code stored in the lookup's Tag,
        /// converted by VratJakoIntIDBnull. On OK the Tag, the shown text and column
        /// k_teldarel_spravce of VetaDT row 0 are updated together.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnThreeDotButtonClick2(object sender)
        {
            frmCisPartneri CisPart = new frmCisPartneri();
            CisPart.pgsCisPartneri1.KodVety = GlobalObj.VratJakoIntIDBnull(ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Tag);
            // Remembered before the dialog runs, so the comparison at the end can tell whether the
            // user picked another partner.
            Puvodni_Spravce = CisPart.pgsCisPartneri1.KodVety;

            if (CisPart.ShowDialog() == DialogResult.OK)
            {
                ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Tag = CisPart.pgsCisPartneri1.KodVety;

                // A code of zero or less counts as "no partner". The text is cleared and the
                // column is set to DBNull instead of storing the number.
                if (CisPart.pgsCisPartneri1.KodVety > 0)
                {
                    // Shows the partner as trimmed znacka, a hyphen and trimmed nazev. For
                    // example, znacka "ABC " and nazev " Firma" give "ABC-Firma".
                    ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Text = CisPart.pgsCisPartneri1.Veta["znacka"].ToString().Trim() + "-" + CisPart.pgsCisPartneri1.Veta["nazev"].ToString().Trim();
                    VetaDT.Rows[0]["k_teldarel_spravce"] = CisPart.pgsCisPartneri1.KodVety;
                }
                else
                {
                    ucObjTELDAREL1.ucAutoLookSpravce.likeTextBox.Text = string.Empty;
                    VetaDT.Rows[0]["k_teldarel_spravce"] = DBNull.Value;
                }

            }
            // This check also runs after Cancel. Example: Tag held 12 and the user chose 15, so 12
            // != 15 and the record is flagged for saving. If the dialog still reports 12, nothing
            // is flagged.
            if (Puvodni_Spravce != CisPart.pgsCisPartneri1.KodVety)
                AktivujJeZmenaProSave(true);
        }

        /// <summary>
        /// Creates the Dodatky control only once, puts it on its tab, and passes on the variant,
        /// the JRBU and construction-change flags, and the enabled state. It ends by raising
        /// OnDodatkyInit with null arguments.
        /// </summary>
        private void InitDodatky()
        {
            if (dodatky1 == null)
                dodatky1 = new Dodatky();

            this.tabPageDodatky.Controls.Add(dodatky1);
            dodatky1.BackColor = System.Drawing.Color.White;
            dodatky1.Name = "dodatky1";
            // Each handler is removed before it is added, so calling InitDodatky again does not
            // leave the handler subscribed twice.
            dodatky1.AfterSchvaleniPolozekSProzatimniCenou -= this.dodatky1_AfterSchvaleniPolozekSProzatimniCenou;
            dodatky1.AfterSchvaleniPolozekSProzatimniCenou += dodatky1_AfterSchvaleniPolozekSProzatimniCenou;
            dodatky1.clickZmenaDodatky -= dodatky1_Click;
            dodatky1.clickZmenaDodatky += dodatky1_Click;

            dodatky1.nastavVisibleForAkceZatrideniZBV();

            // Jestli se pouziva JRBU
            var isUsesJRBU = ((IRstrom)AktVarianta).VratVlastnost("pouzivat_jrbu");

            // Any result that is not a bool, such as null or DBNull, turns the feature off.
            if (isUsesJRBU is bool)
                dodatky1.pouzivatJRBU = (bool)isUsesJRBU;
            else
                dodatky1.pouzivatJRBU = false;

            // Jestli se pouzivaji zmeny stavby
            var isUsesZmenyStavby = ((IRstrom)AktVarianta).VratVlastnost("pouzivat_zmeny_stavby");

            if (isUsesZmenyStavby is bool)
                dodatky1.pouzivatZmenyStavby = (bool)isUsesZmenyStavby;
            else
                dodatky1.pouzivatZmenyStavby = false;

            // The variant and the enabled state are assigned after the feature flags, from the
            // current AktVarianta and _PovolZakladaniDodatku.
            dodatky1.aktVarianta = this.AktVarianta;
            dodatky1.Enabled = _PovolZakladaniDodatku;

            OnDodatkyInit(null, null);
        }

        /// <summary>
        /// base.Init runs first; the rest of this method reads AktVarianta and VetaDS from the base
        /// class. The order data in tV controls most of the layout, and the company role controls
        /// the visibility of the lookups at the end.
        /// </summary>
        public void Init(IVarianta var)
        {
            base.Init(var);

            vari = var;

            // A designer company sees the Investor label as supplier; every other role sees
            // administrator/investor.
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Projektant)
            {
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(ucObjektUdaje));
                labelInvestor.Text = StringResource.GetString("strDodavatel");
            }
            else
            {
                labelInvestor.Text = StringResource.GetString("strSprávceInvestor");
            }

            // Expects the global parameter DataSet to have at least one table with at least one
            // row, because row 0 of table 0 is read without a check.
            System.Data.DataSet gParam = SdileneObjekty.ModulASPESpravce.VratGParam();
            // A DBNull value of teldarel_parametry counts as false, so the cast to bool is reached only
            // for a real value.
            bool parametryTELDAREL = (gParam.Tables[0].Rows[0]["teldarel_parametry"] != System.DBNull.Value) && ((bool)gParam.Tables[0].Rows[0]["teldarel_parametry"]);

            // The TELDAREL tab is removed unless TELDAREL is licensed or enabled in the global parameters;
            // the Contains check keeps a repeated Init from failing.
            if (!(SdileneObjekty.ModulASPESpravce.TELDAREL || parametryTELDAREL) && this.tcUdajeObjektu.TabPages.Contains(this.tpTELDAREL))
                this.tcUdajeObjektu.TabPages.Remove(this.tpTELDAREL);

            // Set before InitDodatky can run, so a Dodatky control created later starts enabled.
            _PovolZakladaniDodatku = true;

            vypocetKVSR = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();

            // Vlastnost typ HGM   0 stavby, 1 provozu
            if (object.Equals(((IRstrom)AktVarianta).VratVlastnost("typ_hgm"), (byte)1))
                _typ_hgm = true;
            else
                _typ_hgm = false;

            // When the order returns no data table, the whole block below is skipped. In that case
            // the price summary placement, currency, exchange rate, PKV filter, sub-control wiring
            // and language flag are not set up.
            tV = AktVarianta.VratUdajeZeZakazky();

            if (tV != null)
            {
                // The price summary control is created here only if it does not exist yet, and it
                // fills its host panel.
                if (ucObjCenySouhrn1 == null)
                {
                    ucObjCenySouhrn1 = new Obj.ucObjCenySouhrn();
                    ucObjCenySouhrn1.Name = "ucObjCenySouhrn1";
                    ucObjCenySouhrn1.Dock = DockStyle.Fill;
                    ucObjCenySouhrn1.TabIndex = 11;
                }
                // Designers get the summary in panel8 with its price and financial expanders
                // shown. Contractors and production companies get it in panel3 with those
                // expanders hidden. Any other role hides both panels.
                if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Projektant)
                {
                    this.panel3.Visible = false;
                    ucObjCenySouhrn1.dDPCena.Visible = true;
                    ucObjCenySouhrn1.dDPFinReak.Visible = true;
                    panel8.Controls.Add(ucObjCenySouhrn1);
                    this.dropDownFinRekZak.Visible = false;
                }
                else if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Zhotovitel || RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Proizvodni)
                {

                    this.panel8.Visible = false;
                    ucObjCenySouhrn1.dDPCena.Visible = false;
                    ucObjCenySouhrn1.dDPFinReak.Visible = false;
                    panel3.Controls.Add(ucObjCenySouhrn1);

                    // The waste columns are shown only when the SELDARO setting is on and the parent
                    // order has state zak; the expander positions and heights below are fixed
                    // pixel values that must match whichever set of rows is visible (45 pixels
                    // more when the waste rows show, e.g. 305 against 350).
                    if (SdileneObjekty.ModulASPESpravce.SELDARO && (((IPrvek)var).Parent as IZakazka).TypStav == Zakazky_typ_stav.zak)
                    {
                        label8.Visible = true;
                        label9.Visible = true;
                        c1ExTextBoxCenaSOdpadyBezDPH.Visible = true;
                        c1ExTextBoxOdpadyBezDPH.Visible = true;
                        dropDownCerpano.Location = new System.Drawing.Point(0, 208);
                        dropDownSoD.Location = new System.Drawing.Point(0, 298);

                        dropDownFinRekZak.Size = new System.Drawing.Size(807, 350);
                        dropDownFinRekZak.ExpandedHeight = 350;
                        dropDownCerpano.ExpandedHeight = 91;
                    }
                    else
                    {
                        label8.Visible = false;
                        label9.Visible = false;
                        c1ExTextBoxCenaSOdpadyBezDPH.Visible = false;
                        c1ExTextBoxOdpadyBezDPH.Visible = false;
                        dropDownCerpano.Location = new System.Drawing.Point(0, 163);
                        dropDownSoD.Location = new System.Drawing.Point(0, 254);

                        dropDownFinRekZak.Size = new System.Drawing.Size(807, 305);
                        dropDownFinRekZak.ExpandedHeight = 305;
                        dropDownCerpano.ExpandedHeight = 91;
                    }
                    // Runs after the positions and expanded heights are set, so it works with the
                    // final layout values.
                    ProvedStatusChangedProExpandery();
                }
                else
                {
                    panel8.Visible = false;
                    panel3.Visible = false;
                }
                // When menaznacka is set, both ucPRNDS1 and the summary's currency label get it.
                // When it is DBNull, only ucPRNDS1 gets the CZK text and LabelMena keeps its old
                // text. If ucPRNDS1 is null, LabelMena is not set either, because the chained
                // assignment sits inside the check.
                if (tV.Rows[0]["menaznacka"] != System.DBNull.Value)
                {
                    if (ucPRNDS1 != null)
                        ucPRNDS1.label9.Text = ucObjCenySouhrn1.LabelMena.Text = tV.Rows[0]["menaznacka"].ToString();
                }
                else
                {
                    if (ucPRNDS1 != null)
                        ucPRNDS1.label9.Text = StringResource.GetString("strCZK");
                }
                // A missing exchange rate falls back to 1.0, so amounts in the order currency stay
                // unchanged.
                if (tV.Rows[0]["kurz"] != System.DBNull.Value)
                    ucObjCenySouhrn1.KurzNaV = (Decimal)tV.Rows[0]["kurz"];
                else
                    ucObjCenySouhrn1.KurzNaV = 1.0m;
                // Limits the PKV lookup to types with typ_pkv 3 or 4 that appear in c_kv_pkv for
                // this k_kv with typ_vypoctu 0. For k_kv 7 the subquery ends with "(k_kv = 7  AND
                // (typ_vypoctu = 0))". The (int) cast requires the column to hold an int. With
                // DBNull the previous filter stays.
                if (tV.Rows[0]["k_kv"] != System.DBNull.Value)
                    lookPKV.ExpressionFilter = "(c_kv_typy.typ_pkv IN (3,4)) AND (c_kv_typy.kod IN (SELECT DISTINCT k_typ_pkv " +
                  "  FROM   c_kv_pkv   WHERE (k_kv = " + (int)tV.Rows[0]["k_kv"] + "  AND (typ_vypoctu = 0))))";


                // Souhrny
                ucSouhrnRozp1._hlavni = this;
                // Every summary, calculation and data object gets this control as hlavni, so they
                // can reach the object's data and totals through it.
                ucKalkVzorec1._hlavni = this;
                ucSouhrnRozp1.AllDataSR.hlavni = this;
                ucKalkVzorec1.AllDataKV.hlavni = this;
                ucObjCenySouhrn1._hlavni = this;

                // Subdodavky
                ((AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky)ucDodavatele1.udajeZakazka_Subdodavky1).hlavni = this;
                ucDodavatele1.hlavni = this;
                ucDodavatele1.ucKoefProDod_KV1.hlavni = this;
                // The loaded flags of the supplier coefficient and subcontract controls are reset
                // on every Init. AllDataKV gets a new dataKV_dodavatel, whose hlavni is set in the
                // next statement.
                ucDodavatele1.ucKoefProDod_KV1._boolJizNacteno = false;
                ucDodavatele1.ucKoefProDod_KV1.AllDataKV = new AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel();
                (
                    ucDodavatele1.ucKoefProDod_KV1.AllDataKV as AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel).hlavni = this;


                ((AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky)ucDodavatele1.udajeZakazka_Subdodavky1)._boolJizNacteno = false;

                System.Data.DataSet dsTempSub = VetaDS;

                if (tV.Rows[0]["k_kv"] != System.DBNull.Value)
                {
                    // The calculation formula and summary codes are assigned only when the order
                    // has them. With DBNull the controls keep whatever code they held before.
                    ucKalkVzorec1._iKod_do_C_KV_SEZNAM = (int)tV.Rows[0]["k_kv"];
                }

                if (tV.Rows[0]["k_sr"] != System.DBNull.Value)
                {
                    ucSouhrnRozp1._iKod_do_C_SR_SEZNAM = (int)tV.Rows[0]["k_sr"];
                }

                // object.Equals with true hides the object type combo and its label for false and
                // for DBNull.
                if (object.Equals(tV.Rows[0]["rozdelit_aut_PS_SO"], true))
                {
                    cmbTypObjektu.Visible = true;
                    label4.Visible = true;
                }
                else
                {
                    cmbTypObjektu.Visible = false;
                    label4.Visible = false;
                }


                // Passes the raw column values, which may be DBNull, to NastavVlajku.
                NastavVlajku(tV.Rows[0]["alt_jazyk"], tV.Rows[0]["k_jazyk"]);
            }

            // These role checks run whether or not tV was found, so lookup visibility is always
            // set for the three known roles. Other roles keep the designer settings.
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Proizvodni)
            {
                this.ucAutoLookUpFirma.Visible = true;
                this.panel6.Visible = false;

                this.ucAutoLookUpSparvceInvestor.Visible = true;
                labelProvadi.Visible = true;
                dropDownPanel1.Visible = true;
            }

            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Zhotovitel)
            {
                this.ucAutoLookUpFirma.Visible = true;
                this.panel6.Visible = true;

                this.ucAutoLookUpSparvceInvestor.Visible = false;
                dropDownPanel1.Visible = true;
                labelProvadi.Visible = false;
            }

            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.Projektant)
            {
                this.ucAutoLookUpSparvceInvestor.Visible = true;
                dropDownPanel1.Visible = false;
                labelProvadi.Visible = true;
                this.labelProvadi.Text = StringResource.GetString("strSprávceInvestor");

                this.ucAutoLookUpFirma.Visible = false;
                this.c1Drop2.Visible = false;
                this.panel6.Visible = false;
            }

            // The as-cast is evaluated only when _typ_hgm is true, because && stops early. If IVar
            // is not an IPrvekHarmonogram, the null result would throw at the call.
            if ((_typ_hgm) && (AktualniV.Varianta.IVar as IPrvekHarmonogram).VratHgmJakoObalKrovka())
                c1DateEditDokonceni.Enabled = false;
            else
                c1DateEditDokonceni.Enabled = true;
        }

        /// <summary>
        /// Detaches the three-dot handlers of the TELDAREL lookups; it must be paired with their
        /// registration or the handlers stay attached.
        /// </summary>
        private void UnregistraceHandleru()
        {
            ucObjTELDAREL1.ucAutoLookSPP.OnThreeDotButtonClick -= this.ucAutoLookUpTextBox1_OnThreeDotButtonClick1;
            ucObjTELDAREL1.ucAutoLookSpravce.OnThreeDotButtonClick -= this.ucAutoLookUpTextBox1_OnThreeDotButtonClick2;
        }

        /// <summary>
        /// Stops the base control first and then the Dodatky control, if one was created.
        /// </summary>
        public override void InnerControlStop()
        {
            base.InnerControlStop();

            if (dodatky1 != null)
                dodatky1.StopDod();
        }
        #endregion

        #region uklid po sobe

        /// <summary>
        /// components is disposed only on an explicit Dispose; the base class disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

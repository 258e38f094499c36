/*
 * Declares the state of a Windows Forms dialog derived from AspeBaseForm. It holds dozens of
 * layout and input controls (tab pages, drop-down expander panels, check boxes, text boxes, date
 * pickers, combo boxes and lookup text boxes). It also holds non-control fields for server
 * interfaces, data sets, code lists, a worker thread and numeric and flag values. None of the
 * members shown run any code, so every field starts at its type's default: references are null,
 * numbers zero and flags false until other code of the class assigns them.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.DatoveZakladny;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.TabControls;

namespace AspeClient.Rozpocet.Oceneni
{
    public partial class HromadnaZmenaObjektu : AspeBaseForm
    {
        /// <summary>
        /// Declared as a Panel, not a GroupBox, so only Panel members can be reached through this
        /// field.
        /// </summary>
        private Panel groupBox1;
        private VyberObjektu vyberObjektu1;
        /// <summary>
        /// Fully qualified here even though System.ComponentModel is imported; both forms name the
        /// same IContainer type.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// An int field, so it reads 0 until assigned, and an assigned 0 looks the same as an unset
        /// one.
        /// </summary>
        private int kodVarianty;
        private TYP_UZLU seznamTyp;
        /// <summary>
        /// A non-generic ArrayList holds items as object, so value types are boxed when added.
        /// Every read needs a cast back, and a wrong cast fails only at run time with
        /// InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList seznamKodu;
        private TYP_UZLU tu;
        private int kod_u;
        private GroupBox groupBox5;
        private Button button2;
        private Button button1;
        /// <summary>
        /// Typed by an interface from AspeServer.Interface, so any implementation can sit behind
        /// it. Calling a member before the field is assigned throws NullReferenceException.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// A DataSet reference that is null until assigned; its tables are reached through its
        /// Tables collection by name or index.
        /// </summary>
        private DataSet dsDZ;
        /// <summary>
        /// The array reference is null until an array is created. After that its length is fixed,
        /// and indexing past the end throws IndexOutOfRangeException.
        /// </summary>
        private double[] DPH;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPageRozp;
        private TabPage tabPageCerp;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel asPanelTvorbaPozastavek;
        private Label labelPozMezProc;
        /// <summary>
        /// Public, unlike most controls declared before it, so code outside the class can read or
        /// change this text box directly. Narrowing its access would break such callers.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox tbPozastMez;
        private AspeRadioButton rbPozastMez;
        private AspeRadioButton rbPozastProc;
        private AspeCheckBox chbPozastavky;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel asPanelCeny;
        private ASPEdbCombo cbSazbaDPH;
        private ComboBox comboBox1;
        private AspeCheckBox checkBox5;
        private AspeCheckBox checkBox6;
        private AspeCheckBox chbDZ;
        private ASPEdbCombo cbDZ;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel asPanelNabidkaZadani;
        private AspeDateTimePicker dateTimePicker2;
        private AspeDateTimePicker dateTimePicker1;
        private AspeTextBox textBox2;
        private AspeTextBox textBox1;
        private AspeCheckBox checkBox2;
        private AspeCheckBox checkBox3;
        private AspeCheckBox checkBox4;
        private AspeCheckBox chbPKV;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel asPanelPartner;
        private AspeCheckBox checkBox7;
        private AspeClient.DatoveZakladny.cisTypNaklad cisTypNaklad1;
        private Label label2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox4;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private AspeCheckBox checkBox1;
        private AspeCheckBox chbTypCeny;
        private SdileneCtrls.Expander.DropDownPanel asPanelTretiPodpisy;
        /// <summary>
        /// Public like tbPostMez, as are the three text boxes declared right after it.
        /// </summary>
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox_Partneri;
        public SdileneCtrls.TextBoxs.AspeTextBox tbFunkce;
        public SdileneCtrls.TextBoxs.AspeTextBox tbJmeno;
        public SdileneCtrls.TextBoxs.AspeTextBox tbPopisFunkce;
        private SdileneCtrls.Expander.DropDownPanel asPanelPolozkyCerp;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpFunkceZaZhotovitele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPolCerpZaZhotovitele;
        private SdileneCtrls.Expander.DropDownPanel asPanelZP;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxFunkceZaZhotovitele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxKde;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaObjednatele;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxZaZhotovitele;
        private AspeCheckBox checkBoxZ1;
        private AspeCheckBox checkBoxZ2;
        private AspeCheckBox checkBoxZ3;
        private AspeCheckBox checkBoxZ4;
        private AspeCheckBox checkBoxZ5;
        private AspeCheckBox checkBoxC3;
        private AspeCheckBox checkBoxC1;
        private AspeCheckBox checkBoxC2;
        private AspeCheckBox checkBoxC4;
        private AspeCheckBox checkBoxT1;
        private AspeCheckBox checkBoxT2;
        private AspeCheckBox checkBoxT3;
        private AspeCheckBox checkBoxT4;
        private AspeCheckBox chkFixCena;
        private AspeCheckBox chkProvadi;
        private TabPage tabPage1;
        private AspeClient.SdileneCtrls.Expander.DropDownPanel asPanelZBV;
        private Panel panel7;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZampar12;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbInzenyr;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbYamestnanecTorlador;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbSpravce;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDozor;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbProjektant;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDodavatel;
        private TabPage tpTELDAREL;
        private Panel panel1;
        private SdileneCtrls.Expander.DropDownPanel asPanelSpodni;
        public SdileneCtrls.TextBoxs.AspeCheckBox cbVyvolanaInvestive;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumKolaudace;
        private SdileneCtrls.Expander.DropDownPanel asPanelStavebniPovoleni;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpSPdatum;
        public SdileneCtrls.TextBoxs.AspeTextBox tbSPcislo;
        public SdileneCtrls.TextBoxs.AspeTextBox tbKomentar;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbDatumKolaudace;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbDatumSP;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbCisloSP;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbKomentar;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbSPP;
        private SdileneCtrls.TextBoxs.AspeCheckBox cbVyv_inv;
        /// <summary>
        /// Follows the same ArrayList rules as seznamKodu: object storage, boxing of value types
        /// and casts on every read.
        /// </summary>
        private System.Collections.ArrayList seznamObjektu;
        private SdileneCtrls.ASPEdbCombo cbCU;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbCU;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxCZCPA;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxJKSO;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxSKP;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox3;
        public SdileneCtrls.ASPEdbCombo aspEdbCTypObjektu;
        public SdileneCtrls.ASPEdbCombo aspeDbCKomponent;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBTypObjektu;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBKomponent;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBSpravca;
        public SdileneCtrls.TextBoxs.AspeTextBox tbPopis;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbPopis;
        private TabPage tPZatrideni;
        private AspeClient.modulCiselniky.ucCisZatrideniCHK ucCisZatrideniCHK1;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBBoxZatrideni;
        /// <summary>
        /// Another server-interface reference that is null until assigned, like varianta.
        /// </summary>
        private AspeServer.Interface.Iza3dovac Izatr;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSpravca;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookPrvky;
        private Label label1;
        private SdileneCtrls.Expander.DropDownPanel dropDownZatrideni;
        private AspeCheckBox chBCZCPA;
        private AspeCheckBox chBJKSO;
        private AspeCheckBox chBSKP;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox5;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox6;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox7;
        private AspeCheckBox cbFunkceZamest;
        private AspeCheckBox chBSuper;
        public SdileneCtrls.TextBoxs.AspeTextBox tbSupervize;
        public SdileneCtrls.TextBoxs.AspeTextBox tbFunkceZamest;
        private AspeCheckBox chBCZCC;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxCZCC;
        /// <summary>
        /// Public, and typed as AspeExpander rather than the DropDownPanel type used for the other
        /// expandable panels, so its members differ from theirs.
        /// </summary>
        public AspeClient.SdileneCtrls.Expander.AspeExpander ExPanelMereni;
        private Panel panel10;
        private AspeCheckBox chbMereniZhotovitel;
        public SdileneCtrls.TextBoxs.AspeTextBox tbMereniSpravce;
        public SdileneCtrls.TextBoxs.AspeTextBox tbMereniZhotovitel;
        private AspeCheckBox chbMericiSpravce;
        /// <summary>
        /// Typed by the IEtapa interface from AspeServer.Interface; only that interface's members
        /// are available through it.
        /// </summary>
        private AspeServer.Interface.IEtapa MyPrvek;
        private AspeCheckBox chbZhotovitel7;
        public SdileneCtrls.TextBoxs.AspeTextBox tbZhotovitelPriloha7;
        /// <summary>
        /// Starts false until assigned, as every bool field in this class does.
        /// </summary>
        private bool cerpaniDodatku;
        /// <summary>
        /// Another DataSet reference alongside dsDZ and dsZmenyZatrideni, null until assigned.
        /// </summary>
        private System.Data.DataSet dsCU;
        /// <summary>
        /// Starts at 0; being an int, it can only hold whole numbers.
        /// </summary>
        private int procento;
        private bool hotovo;
        /// <summary>
        /// Null until a Thread is created and stored here. Windows Forms controls may only be
        /// touched from the thread that created them, so any code on this thread that updates the
        /// controls above must go through Control.Invoke or BeginInvoke.
        /// </summary>
        private System.Threading.Thread threadZmena;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _neco_je_zvoleno_kezmene;
        private AspeCheckBox chBZam;
        private AspeCheckBox chBInzen;
        private AspeCheckBox chBZames;
        private AspeCheckBox chBSpravce;
        private AspeCheckBox chBStavDoz;
        private AspeCheckBox chBProj;
        private AspeCheckBox chBDod;
        /// <summary>
        /// Null until assigned, like the other DataSet fields.
        /// </summary>
        private DataSet dsZmenyZatrideni;
        /// <summary>
        /// Reads 0 until assigned, and an assigned 0 cannot be told apart from that default.
        /// </summary>
        private int Puvodni_Spravce;

    }
}

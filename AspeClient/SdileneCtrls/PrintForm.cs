using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls;
using System.Reflection;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Summary description for PrintForm.
    /// </summary>
    public class PrintForm : AspeBaseForm, IPArametryTiskXLS
    {
        #region deklarace
        /// <summary>
        /// Settings the caller reads after the dialog closes: the output kind, the copies count,
        /// the one-file flag used for HTML output, and a culture name such as "de-DE" for the
        /// report language. The language can also be null when the combo text matches no name known
        /// to prevedJazyk.
        /// </summary>
        public struct PARAMETRY
        {
            public PrintForm.SmerTisku smerTisku;
            public int pocetKopii;
            public bool doJednohoSouboru;
            public string jazyk;

            /// <summary>
            /// Sets all four fields at once. MyInit does not use it and instead assigns the fields
            /// one by one on a struct made with the default constructor.
            /// </summary>
            public PARAMETRY(PrintForm.SmerTisku smerTisku, int pocetKopii, bool doJednohoSouboru, string jazyk)
            {
                this.smerTisku = smerTisku;
                this.pocetKopii = pocetKopii;
                this.doJednohoSouboru = doJednohoSouboru;
                this.jazyk = jazyk;
            }
        }

        /// <summary>
        /// The first seven members take the values 0 to 6 in declaration order. That is the same
        /// order as the indexes of MozneVystupy.sesCR and as radioButton1 to radioButton7. The last
        /// three are equal to PREVIEW, so any comparison treats them exactly like PREVIEW.
        /// </summary>
        public enum SmerTisku
        {
            PREVIEW,
            TISKARNA,
            PDF,
            XLS,
            DOC,
            RTF,
            HTML,
            // jména, jimiž výrobní plán (033: souhrn, controlling) tiskne sestavu do náhledu ve svém okně
            Na_obrazovku = PREVIEW,
            Naborova = PREVIEW,
            NaPrevzatOVenkUtvaru = PREVIEW
        }

        /// <summary>
        /// Report parameter control passed to the parameterised constructor. It decides through
        /// PovolTisk whether output may go ahead and gives TextChyby as the key for the refusal
        /// message. The print, preview, save-as and Enter handlers call it directly, so they need
        /// the parameterised constructor to have set it to a Control.
        /// </summary>
        private IParametrySestavy ucNastaveniSestavy;
        /// <summary>
        /// The designer adds the pages in the order tabPage1, tbParamety, tabPage3. Once the
        /// constructor removes tabPage1, tbParamety sits at index 0 and tabPage3 at index 1.
        /// </summary>
        private TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private Panel panel1;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Holds the seven output radio buttons and btnDefault. saveSettings reaches the buttons by
        /// recursing into this panel, and btnDefault_Click stores their Checked states from it.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSmerTisku;
        private Label label1;
        /// <summary>
        /// Copies count. parametry.pocetKopii follows it only through numericUpDown1_Leave, so a
        /// Value restored by loadSettings reaches parametry only after the box has had focus and
        /// lost it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        /// <summary>
        /// Shared by btnSaveXML_Click, which sets its filter, its options and an empty file name
        /// before each showing.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components;
        private AspeClient.Tools.AspeErrorProvider errorProvider1;
        /// <summary>
        /// Tab that hosts the report parameter control. The closing, loading and favourite code
        /// treat each UserControl placed directly on it as the root of one group of saved settings,
        /// named after that control.
        /// </summary>
        private TabPage tbParamety;
        /// <summary>
        /// The output buttons radioButton1 to radioButton7 stand, in order, for SmerTisku PREVIEW,
        /// TISKARNA, PDF, XLS, DOC, RTF and HTML. Both their CheckedChanged handlers and the sesCR
        /// enabling done by the constructor follow this order.
        /// </summary>
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        private AspeRadioButton radioButton5;
        private AspeRadioButton radioButton6;
        private AspeRadioButton radioButton1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton7;
        /// <summary>
        /// Holds radioButton8 and radioButton9, which write parametry.doJednohoSouboru.
        /// radioButton7_CheckedChanged shows and hides it.
        /// </summary>
        private AspePanel groupBox2;
        /// <summary>
        /// Static, so every PrintForm shares one copy and each MyInit resets it. NastaveniTisku
        /// returns a copy of the struct, so callers must read it after the dialog closes to see the
        /// final choice.
        /// </summary>
        public static PARAMETRY parametry;
        private AspeRadioButton radioButton8;
        private AspeRadioButton radioButton9;
        /// <summary>
        /// Enabled by the preview handler and disabled by each of the other output handlers. A
        /// completed save closes the dialog with OK.
        /// </summary>
        private Button btnSaveXML;
        /// <summary>
        /// Path picked in the XML file dialog, or "" after a cancel. It stays null until
        /// btnSaveXML_Click runs, so SaveXMLPath returns null for a dialog closed any other way.
        /// </summary>
        private string saveXMLcesta;

        /// <summary>
        /// Favourite identifier. A negative value means no favourite: closing then saves the
        /// parameter controls, and loading reads them from configuration. Zero or more makes
        /// loading use the stored favourite and makes closing leave those controls unsaved.
        /// </summary>
        private int oblibeneKod;
        /// <summary>
        /// Text form of the report kind. It is passed together with the serialized favourite data
        /// to MenuTisk.ZobrayFrmOblibene.
        /// </summary>
        private string jmeno;
        /// <summary>
        /// Language panel on tabPage1. PrintForm_Load removes its AspeRadioButtons and adds one new
        /// button for each language row returned by the server.
        /// </summary>
        private AspePanel asPanelJazykSestavy;
        /// <summary>
        /// Panel shown and hidden by button3_Click_2. Its visibility also decides which hint text
        /// and position button3_MouseHover uses.
        /// </summary>
        private AspePanel groupBox3;
        /// <summary>
        /// Print-area control. It stays null unless one of the constructor's two cases builds it,
        /// and NastaveniDodatkyRozp and the print-area checks in the output handlers test it for
        /// null.
        /// </summary>
        private AspeClient.zalozkaParametry.ucOblastTisku oblastTisku;
        private Button btnDefault;
        /// <summary>
        /// Starts false. Until ZmenaObjektu stores a reply from VratVybrane, each rebuild of the
        /// addenda marks only the selected ones.
        /// </summary>
        private bool vse = false;
        private System.Windows.Forms.Button btAddOblibene;
        private Button button3;
        /// <summary>
        /// One timer for the hover hint. button3_MouseHover starts it, and tmrHover_Tick stops it
        /// after the first tick.
        /// </summary>
        private System.Windows.Forms.Timer tmrHover = new System.Windows.Forms.Timer();
        /// <summary>
        /// Content of the optional tab: the control returned by GetOptionalTab, or a new
        /// ZalozkaVolitelne.Volitelne when that returns null. Its combo supplies the language text
        /// read on output.
        /// </summary>
        private Control vol;
        private Button buttonPreview;
        /// <summary>
        /// Report kind from the constructor. NastavZahlavi passes it to MenuTisk.getName to build
        /// the window title.
        /// </summary>
        private TISK_TYP_SESTAVY _typSestavy;
        private Label label2;
        /// <summary>
        /// Drop-down of file outputs. MyInit fills it from possibleIOutputs, and its item clicks go
        /// to DDBSaveAs_ItemClickedEvent.
        /// </summary>
        private DropDownButton DDBSaveAs;
        /// <summary>
        /// Raised by the "N" tag rule while loading, and cleared at the end of the load pass that
        /// acts on it.
        /// </summary>
        private bool StalaseChyba = false;
        /// <summary>
        /// Raised by the "V" tag rule while loading, and cleared at the end of the load pass that
        /// acts on it.
        /// </summary>
        private bool f_ValidacePoNacteniIsolatedStorage = false;

        /// <summary>
        /// Null when no parameter control was given.
        /// </summary>
        public DataTable NastaveniSestavy
        {
            // DejParametry runs on every read. The table is not cached, so each access asks the
            // parameter control afresh.
            get
            {
                if (ucNastaveniSestavy != null)
                    return ucNastaveniSestavy.DejParametry();
                else
                    return null;
            }
        }

        public PARAMETRY NastaveniTisku
        {
            get
            {
                return parametry;
            }
        }

        /// <summary>
        /// Puts the control on the form itself, not on a tab, at the given client position. The
        /// settings saved on closing walk only tabPage1, tabPage3 and tbParamety, so a control
        /// added here is neither saved nor restored.
        /// </summary>
        public void pridejControl(Control co, Point kam)
        {
            co.Location = kam;
            this.Controls.Add(co);
        }
        #endregion

        public String SaveXMLPath
        {
            get
            {
                return saveXMLcesta;
            }
        }

        public PrintForm()
        {
            InitializeComponent();

            // GetService returns null outside the designer, so MyInit runs only at run time.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                MyInit(false);
        }


        /// <summary>
        /// Enables or disables the save-as drop-down and the print button together. The preview
        /// button, the XML button and the output radio buttons keep their state.
        /// </summary>
        public void NastavEnabledVystupu(bool Nastav)
        {
            DDBSaveAs.Enabled = Nastav;
            button1.Enabled = Nastav;
        }

        /// <summary>
        /// Chains to the default constructor, so InitializeComponent and a first MyInit(false) have
        /// already run, with tabPage1 still present, before the parameter control is mounted.
        /// </summary>
        public PrintForm(IParametrySestavy nastaveni, TISK_TYP_SESTAVY jmeno, int oblibeneKod) : this()
        {
            this._typSestavy = jmeno;
            this.oblibeneKod = oblibeneKod;
            this.jmeno = jmeno.ToString();
            // Null when the parameter object is not a Control. In that case nothing is mounted on
            // tbParamety, ucNastaveniSestavy stays null and vol is not set.
            Control nastaveniSestavy = nastaveni as Control;

            // An IParamXLS control gets this dialog as NastavHlavni.
            if (nastaveni is IParamXLS)
                (nastaveni as IParamXLS).NastavHlavni = this;
            bool necoTamJe = false;
            // Clears whatever the designer placed on the parameters tab, so the supplied control
            // becomes its only child and fills it.
            tbParamety.Controls.Clear();
            if (nastaveniSestavy != null)
            {
                // A parameter control with children makes MyInit select tab index 2 instead of 1.
                if (nastaveniSestavy.Controls.Count > 0)
                    necoTamJe = true; 
                tbParamety.Controls.Add(nastaveniSestavy);
                nastaveniSestavy.Dock = DockStyle.Fill;
                ucNastaveniSestavy = nastaveni;
                // Asked only after the parameter control has been mounted. The parameter control
                // may supply its own optional-tab content.
                vol = ucNastaveniSestavy.GetOptionalTab();
                // TabPages[2] is tabPage3 here only because tabPage1 is still in the collection.
                // It is removed below, and after that every index shifts down by one.
                if(vol!=null)
                    tabControl1.TabPages[2].Controls.Add(vol);
                else
                {
                    vol = new ZalozkaVolitelne.Volitelne();
                    tabControl1.TabPages[2].Controls.Add(vol);
                }
            }

            // tabPage1 leaves the tab strip but keeps its controls. Its output, copies and
            // language settings are still saved and loaded by the Closing and Load handlers under
            // the prefix "tabPage1".
            tabControl1.TabPages.Remove(tabPage1);
            if (jmeno != TISK_TYP_SESTAVY.TS_GrafickeZobrazeni)
            {
                // Outputs follow MozneVystupy.sesCR in SmerTisku order, from index 0 for preview
                // to 6 for HTML. The graphic display keeps the designer's enabled state.
                radioButton1.Enabled = MozneVystupy.sesCR[0];
                radioButton2.Enabled = MozneVystupy.sesCR[1];
                radioButton3.Enabled = MozneVystupy.sesCR[2];
                radioButton4.Enabled = MozneVystupy.sesCR[3];
                radioButton5.Enabled = MozneVystupy.sesCR[4];
                radioButton6.Enabled = MozneVystupy.sesCR[5];
                radioButton7.Enabled = MozneVystupy.sesCR[6];
            }

            if (jmeno == TISK_TYP_SESTAVY.TS_RozPPS || jmeno == TISK_TYP_SESTAVY.TS_RozpRekStav)
            {
                if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz)
                {
                    // Built only for these two report kinds, and only when the parameter control
                    // is ucParamSestavy_TiskRoz.
                    oblastTisku = new zalozkaParametry.ucOblastTisku(ucNastaveniSestavy.VratPrvek);
                    ((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).groupBox1.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
                    oblastTisku.Dock = DockStyle.Fill;
                    ((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).groupBox1.Controls.Add(oblastTisku);
                    // Runs before ONZmenaObjektu is subscribed and before MyInit. The addenda are
                    // therefore first built from the print area's starting selection, with vse
                    // still false.
                    NastaveniDodatkyRozp();
                    ((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).ONZmenaObjektu += ZmenaObjektu;
                }
                
            }
            // Resets parametry to the defaults and refills the save-as list from sesCR. This
            // happens after the output buttons above have been enabled.
            MyInit(necoTamJe);
            if (ucNastaveniSestavy is zalozkaParametry.ucRekapitulace_Stavby_po_objektech)
            {
                // This print-area control is built after MyInit and is not added to any container
                // here.
                oblastTisku = new zalozkaParametry.ucOblastTisku(ucNastaveniSestavy.VratPrvek);
            }

            // Makes sure the temporary folder returned by Path.GetTempPath exists.
            string cesta = Path.GetTempPath();
            if (!Directory.Exists(cesta))
                Directory.CreateDirectory(cesta);
        }

        private void MyInit(bool necoTamJe)
        {
            tabControl1.SelectedIndex = necoTamJe ? 2 : 1;
            
            // Defaults are preview, one copy, not into one file, and the current thread culture as
            // language, e.g. "cs-CZ".
            parametry = new PARAMETRY();
            parametry.smerTisku = SmerTisku.PREVIEW;
            parametry.pocetKopii = 1;
            parametry.doJednohoSouboru = false;
            parametry.jazyk = Thread.CurrentThread.CurrentCulture.Name;
            // Assigns the list built by possibleIOutputs to DDBSaveAs, in place of the list loaded
            // from the designer's resources.
            fillSaveAsButton();
            // Unsubscribing first keeps a single handler. MyInit runs twice when the parameterised
            // constructor chains to the default one.
            DDBSaveAs.ItemClickedEvent -= DDBSaveAs_ItemClickedEvent;
            DDBSaveAs.ItemClickedEvent += DDBSaveAs_ItemClickedEvent;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.DDBSaveAs = new AspeClient.SdileneCtrls.Buttons.DropDownButton();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.btAddOblibene = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.errorProvider1 = new AspeClient.Tools.AspeErrorProvider(this.components);
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.asPanelJazykSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.btnSaveXML = new System.Windows.Forms.Button();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelSmerTisku = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.btnDefault = new System.Windows.Forms.Button();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tbParamety = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.asPanelSmerTisku.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.DDBSaveAs);
            this.panel1.Controls.Add(this.buttonPreview);
            this.panel1.Controls.Add(this.btAddOblibene);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.errorProvider1.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error1"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding1"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // DDBSaveAs
            // 
            resources.ApplyResources(this.DDBSaveAs, "DDBSaveAs");
            this.DDBSaveAs.ButtonBackColor = System.Drawing.SystemColors.Control;
            this.DDBSaveAs.ButtonText = "Save as";
            this.DDBSaveAs.ButtontextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorProvider1.SetError(this.DDBSaveAs, resources.GetString("DDBSaveAs.Error"));
            this.errorProvider.SetError(this.DDBSaveAs, resources.GetString("DDBSaveAs.Error1"));
            this.helpProvider.SetHelpKeyword(this.DDBSaveAs, resources.GetString("DDBSaveAs.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.DDBSaveAs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DDBSaveAs.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.DDBSaveAs, resources.GetString("DDBSaveAs.HelpString"));
            this.errorProvider1.SetIconAlignment(this.DDBSaveAs, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DDBSaveAs.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.DDBSaveAs, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DDBSaveAs.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.DDBSaveAs, ((int)(resources.GetObject("DDBSaveAs.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.DDBSaveAs, ((int)(resources.GetObject("DDBSaveAs.IconPadding1"))));
            this.DDBSaveAs.Items = ((System.Collections.Generic.List<string>)(resources.GetObject("DDBSaveAs.Items")));
            this.DDBSaveAs.Name = "DDBSaveAs";
            this.helpProvider.SetShowHelp(this.DDBSaveAs, ((bool)(resources.GetObject("DDBSaveAs.ShowHelp"))));
            this.toolTip.SetToolTip(this.DDBSaveAs, resources.GetString("DDBSaveAs.ToolTip"));
            this.toolTip.SetToolTipTitle(this.DDBSaveAs, resources.GetString("DDBSaveAs.ToolTipTitle"));
            // 
            // buttonPreview
            // 
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.errorProvider.SetError(this.buttonPreview, resources.GetString("buttonPreview.Error"));
            this.errorProvider1.SetError(this.buttonPreview, resources.GetString("buttonPreview.Error1"));
            this.helpProvider.SetHelpKeyword(this.buttonPreview, resources.GetString("buttonPreview.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonPreview.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonPreview, resources.GetString("buttonPreview.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonPreview.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.buttonPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonPreview.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.buttonPreview, ((int)(resources.GetObject("buttonPreview.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.buttonPreview, ((int)(resources.GetObject("buttonPreview.IconPadding1"))));
            this.buttonPreview.Name = "buttonPreview";
            this.helpProvider.SetShowHelp(this.buttonPreview, ((bool)(resources.GetObject("buttonPreview.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonPreview, resources.GetString("buttonPreview.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonPreview, resources.GetString("buttonPreview.ToolTipTitle"));
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // btAddOblibene
            // 
            resources.ApplyResources(this.btAddOblibene, "btAddOblibene");
            this.errorProvider.SetError(this.btAddOblibene, resources.GetString("btAddOblibene.Error"));
            this.errorProvider1.SetError(this.btAddOblibene, resources.GetString("btAddOblibene.Error1"));
            this.helpProvider.SetHelpKeyword(this.btAddOblibene, resources.GetString("btAddOblibene.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btAddOblibene, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btAddOblibene.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btAddOblibene, resources.GetString("btAddOblibene.HelpString"));
            this.errorProvider.SetIconAlignment(this.btAddOblibene, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btAddOblibene.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btAddOblibene, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btAddOblibene.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.btAddOblibene, ((int)(resources.GetObject("btAddOblibene.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.btAddOblibene, ((int)(resources.GetObject("btAddOblibene.IconPadding1"))));
            this.btAddOblibene.Image = global::AspeClient.Properties.Resources.ikony_vrchni_zalozky_11;
            this.btAddOblibene.Name = "btAddOblibene";
            this.helpProvider.SetShowHelp(this.btAddOblibene, ((bool)(resources.GetObject("btAddOblibene.ShowHelp"))));
            this.toolTip.SetToolTip(this.btAddOblibene, resources.GetString("btAddOblibene.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btAddOblibene, resources.GetString("btAddOblibene.ToolTipTitle"));
            this.btAddOblibene.UseVisualStyleBackColor = true;
            this.btAddOblibene.Click += new System.EventHandler(this.btAddOblibene_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.errorProvider1.SetError(this.button2, resources.GetString("button2.Error1"));
            this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding1"))));
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.errorProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.errorProvider1.SetError(this.button1, resources.GetString("button1.Error1"));
            this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.errorProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding1"))));
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "output.xml";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tbParamety);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.errorProvider1.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error1"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.tabControl1.HotTrack = true;
            this.errorProvider1.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding1"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.asPanelJazykSestavy);
            this.tabPage1.Controls.Add(this.btnSaveXML);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.numericUpDown1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.asPanelSmerTisku);
            this.tabPage1.Controls.Add(this.label2);
            this.errorProvider.SetError(this.tabPage1, resources.GetString("tabPage1.Error"));
            this.errorProvider1.SetError(this.tabPage1, resources.GetString("tabPage1.Error1"));
            this.helpProvider.SetHelpKeyword(this.tabPage1, resources.GetString("tabPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage1, resources.GetString("tabPage1.HelpString"));
            this.errorProvider1.SetIconAlignment(this.tabPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage1.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.tabPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage1.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.tabPage1, ((int)(resources.GetObject("tabPage1.IconPadding"))));
            this.errorProvider.SetIconPadding(this.tabPage1, ((int)(resources.GetObject("tabPage1.IconPadding1"))));
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.errorProvider.SetError(this.button3, resources.GetString("button3.Error"));
            this.errorProvider1.SetError(this.button3, resources.GetString("button3.Error1"));
            this.helpProvider.SetHelpKeyword(this.button3, resources.GetString("button3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
            this.errorProvider.SetIconAlignment(this.button3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button3.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.button3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button3.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.button3, ((int)(resources.GetObject("button3.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.button3, ((int)(resources.GetObject("button3.IconPadding1"))));
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_2);
            this.button3.MouseHover += new System.EventHandler(this.button3_MouseHover);
            // 
            // asPanelJazykSestavy
            // 
            resources.ApplyResources(this.asPanelJazykSestavy, "asPanelJazykSestavy");
            this.asPanelJazykSestavy.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.Error"));
            this.errorProvider.SetError(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.Error1"));
            this.asPanelJazykSestavy.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelJazykSestavy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelJazykSestavy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.HelpString"));
            this.asPanelJazykSestavy.HomeLocation = new System.Drawing.Point(12, 246);
            this.asPanelJazykSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHalf;
            this.errorProvider.SetIconAlignment(this.asPanelJazykSestavy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelJazykSestavy.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.asPanelJazykSestavy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelJazykSestavy.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.asPanelJazykSestavy, ((int)(resources.GetObject("asPanelJazykSestavy.IconPadding"))));
            this.errorProvider.SetIconPadding(this.asPanelJazykSestavy, ((int)(resources.GetObject("asPanelJazykSestavy.IconPadding1"))));
            this.asPanelJazykSestavy.Name = "asPanelJazykSestavy";
            this.helpProvider.SetShowHelp(this.asPanelJazykSestavy, ((bool)(resources.GetObject("asPanelJazykSestavy.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelJazykSestavy, resources.GetString("asPanelJazykSestavy.ToolTipTitle"));
            // 
            // btnSaveXML
            // 
            resources.ApplyResources(this.btnSaveXML, "btnSaveXML");
            this.errorProvider.SetError(this.btnSaveXML, resources.GetString("btnSaveXML.Error"));
            this.errorProvider1.SetError(this.btnSaveXML, resources.GetString("btnSaveXML.Error1"));
            this.helpProvider.SetHelpKeyword(this.btnSaveXML, resources.GetString("btnSaveXML.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnSaveXML, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSaveXML.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnSaveXML, resources.GetString("btnSaveXML.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnSaveXML, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSaveXML.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btnSaveXML, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSaveXML.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.btnSaveXML, ((int)(resources.GetObject("btnSaveXML.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.btnSaveXML, ((int)(resources.GetObject("btnSaveXML.IconPadding1"))));
            this.btnSaveXML.Name = "btnSaveXML";
            this.helpProvider.SetShowHelp(this.btnSaveXML, ((bool)(resources.GetObject("btnSaveXML.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnSaveXML, resources.GetString("btnSaveXML.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnSaveXML, resources.GetString("btnSaveXML.ToolTipTitle"));
            this.btnSaveXML.Click += new System.EventHandler(this.btnSaveXML_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.errorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error1"));
            this.groupBox3.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox3, resources.GetString("groupBox3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox3, resources.GetString("groupBox3.HelpString"));
            this.groupBox3.HomeLocation = new System.Drawing.Point(335, 12);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHalf;
            this.errorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.errorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding1"))));
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.radioButton9);
            this.groupBox2.Controls.Add(this.radioButton8);
            this.errorProvider1.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error1"));
            this.groupBox2.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
            this.groupBox2.HomeLocation = new System.Drawing.Point(335, 343);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHalf;
            this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding1"))));
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.errorProvider1.SetError(this.radioButton9, resources.GetString("radioButton9.Error"));
            this.errorProvider.SetError(this.radioButton9, resources.GetString("radioButton9.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton9, resources.GetString("radioButton9.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton9.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton9, resources.GetString("radioButton9.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton9.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton9.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton9, ((int)(resources.GetObject("radioButton9.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton9, ((int)(resources.GetObject("radioButton9.IconPadding1"))));
            this.radioButton9.Name = "radioButton9";
            this.helpProvider.SetShowHelp(this.radioButton9, ((bool)(resources.GetObject("radioButton9.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton9, resources.GetString("radioButton9.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton9, resources.GetString("radioButton9.ToolTipTitle"));
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Checked = true;
            this.errorProvider1.SetError(this.radioButton8, resources.GetString("radioButton8.Error"));
            this.errorProvider.SetError(this.radioButton8, resources.GetString("radioButton8.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton8, resources.GetString("radioButton8.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton8.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton8, resources.GetString("radioButton8.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton8.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton8.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton8, ((int)(resources.GetObject("radioButton8.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton8, ((int)(resources.GetObject("radioButton8.IconPadding1"))));
            this.radioButton8.Name = "radioButton8";
            this.helpProvider.SetShowHelp(this.radioButton8, ((bool)(resources.GetObject("radioButton8.ShowHelp"))));
            this.radioButton8.TabStop = true;
            this.toolTip.SetToolTip(this.radioButton8, resources.GetString("radioButton8.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton8, resources.GetString("radioButton8.ToolTipTitle"));
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.errorProvider.SetError(this.numericUpDown1, resources.GetString("numericUpDown1.Error"));
            this.errorProvider1.SetError(this.numericUpDown1, resources.GetString("numericUpDown1.Error1"));
            this.helpProvider.SetHelpKeyword(this.numericUpDown1, resources.GetString("numericUpDown1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.numericUpDown1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numericUpDown1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.numericUpDown1, resources.GetString("numericUpDown1.HelpString"));
            this.errorProvider.SetIconAlignment(this.numericUpDown1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDown1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.numericUpDown1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numericUpDown1.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.numericUpDown1, ((int)(resources.GetObject("numericUpDown1.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.numericUpDown1, ((int)(resources.GetObject("numericUpDown1.IconPadding1"))));
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.helpProvider.SetShowHelp(this.numericUpDown1, ((bool)(resources.GetObject("numericUpDown1.ShowHelp"))));
            this.toolTip.SetToolTip(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.numericUpDown1, resources.GetString("numericUpDown1.ToolTipTitle"));
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error1"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding1"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // asPanelSmerTisku
            // 
            resources.ApplyResources(this.asPanelSmerTisku, "asPanelSmerTisku");
            this.asPanelSmerTisku.BackColor = System.Drawing.Color.White;
            this.asPanelSmerTisku.Controls.Add(this.btnDefault);
            this.asPanelSmerTisku.Controls.Add(this.radioButton2);
            this.asPanelSmerTisku.Controls.Add(this.radioButton3);
            this.asPanelSmerTisku.Controls.Add(this.radioButton4);
            this.asPanelSmerTisku.Controls.Add(this.radioButton5);
            this.asPanelSmerTisku.Controls.Add(this.radioButton6);
            this.asPanelSmerTisku.Controls.Add(this.radioButton1);
            this.asPanelSmerTisku.Controls.Add(this.radioButton7);
            this.errorProvider1.SetError(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.Error"));
            this.errorProvider.SetError(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.Error1"));
            this.asPanelSmerTisku.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelSmerTisku, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelSmerTisku.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.HelpString"));
            this.asPanelSmerTisku.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelSmerTisku.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TopHalf;
            this.errorProvider.SetIconAlignment(this.asPanelSmerTisku, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelSmerTisku.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.asPanelSmerTisku, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelSmerTisku.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.asPanelSmerTisku, ((int)(resources.GetObject("asPanelSmerTisku.IconPadding"))));
            this.errorProvider.SetIconPadding(this.asPanelSmerTisku, ((int)(resources.GetObject("asPanelSmerTisku.IconPadding1"))));
            this.asPanelSmerTisku.Name = "asPanelSmerTisku";
            this.helpProvider.SetShowHelp(this.asPanelSmerTisku, ((bool)(resources.GetObject("asPanelSmerTisku.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelSmerTisku, resources.GetString("asPanelSmerTisku.ToolTipTitle"));
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.errorProvider.SetError(this.btnDefault, resources.GetString("btnDefault.Error"));
            this.errorProvider1.SetError(this.btnDefault, resources.GetString("btnDefault.Error1"));
            this.helpProvider.SetHelpKeyword(this.btnDefault, resources.GetString("btnDefault.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnDefault, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnDefault.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnDefault, resources.GetString("btnDefault.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnDefault, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefault.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btnDefault, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefault.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.btnDefault, ((int)(resources.GetObject("btnDefault.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.btnDefault, ((int)(resources.GetObject("btnDefault.IconPadding1"))));
            this.btnDefault.Name = "btnDefault";
            this.helpProvider.SetShowHelp(this.btnDefault, ((bool)(resources.GetObject("btnDefault.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnDefault, resources.GetString("btnDefault.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnDefault, resources.GetString("btnDefault.ToolTipTitle"));
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.errorProvider1.SetError(this.radioButton2, resources.GetString("radioButton2.Error"));
            this.errorProvider.SetError(this.radioButton2, resources.GetString("radioButton2.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton2, resources.GetString("radioButton2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton2, resources.GetString("radioButton2.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton2.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton2.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton2, ((int)(resources.GetObject("radioButton2.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton2, ((int)(resources.GetObject("radioButton2.IconPadding1"))));
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.radioButton2.Tag = "";
            this.toolTip.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.errorProvider1.SetError(this.radioButton3, resources.GetString("radioButton3.Error"));
            this.errorProvider.SetError(this.radioButton3, resources.GetString("radioButton3.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton3, resources.GetString("radioButton3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton3, resources.GetString("radioButton3.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton3.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton3.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton3, ((int)(resources.GetObject("radioButton3.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton3, ((int)(resources.GetObject("radioButton3.IconPadding1"))));
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.radioButton3.Tag = "";
            this.toolTip.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.errorProvider1.SetError(this.radioButton4, resources.GetString("radioButton4.Error"));
            this.errorProvider.SetError(this.radioButton4, resources.GetString("radioButton4.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton4, resources.GetString("radioButton4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton4, resources.GetString("radioButton4.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton4.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton4.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton4, ((int)(resources.GetObject("radioButton4.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton4, ((int)(resources.GetObject("radioButton4.IconPadding1"))));
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.radioButton4.Tag = "";
            this.toolTip.SetToolTip(this.radioButton4, resources.GetString("radioButton4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.errorProvider1.SetError(this.radioButton5, resources.GetString("radioButton5.Error"));
            this.errorProvider.SetError(this.radioButton5, resources.GetString("radioButton5.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton5, resources.GetString("radioButton5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton5, resources.GetString("radioButton5.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton5.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton5.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton5, ((int)(resources.GetObject("radioButton5.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton5, ((int)(resources.GetObject("radioButton5.IconPadding1"))));
            this.radioButton5.Name = "radioButton5";
            this.helpProvider.SetShowHelp(this.radioButton5, ((bool)(resources.GetObject("radioButton5.ShowHelp"))));
            this.radioButton5.Tag = "";
            this.toolTip.SetToolTip(this.radioButton5, resources.GetString("radioButton5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton5, resources.GetString("radioButton5.ToolTipTitle"));
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.errorProvider1.SetError(this.radioButton6, resources.GetString("radioButton6.Error"));
            this.errorProvider.SetError(this.radioButton6, resources.GetString("radioButton6.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton6, resources.GetString("radioButton6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton6, resources.GetString("radioButton6.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton6.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton6.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton6, ((int)(resources.GetObject("radioButton6.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton6, ((int)(resources.GetObject("radioButton6.IconPadding1"))));
            this.radioButton6.Name = "radioButton6";
            this.helpProvider.SetShowHelp(this.radioButton6, ((bool)(resources.GetObject("radioButton6.ShowHelp"))));
            this.radioButton6.Tag = "";
            this.toolTip.SetToolTip(this.radioButton6, resources.GetString("radioButton6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton6, resources.GetString("radioButton6.ToolTipTitle"));
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.errorProvider1.SetError(this.radioButton1, resources.GetString("radioButton1.Error"));
            this.errorProvider.SetError(this.radioButton1, resources.GetString("radioButton1.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton1, resources.GetString("radioButton1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton1, resources.GetString("radioButton1.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton1.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton1.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton1, ((int)(resources.GetObject("radioButton1.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton1, ((int)(resources.GetObject("radioButton1.IconPadding1"))));
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "";
            this.toolTip.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.errorProvider1.SetError(this.radioButton7, resources.GetString("radioButton7.Error"));
            this.errorProvider.SetError(this.radioButton7, resources.GetString("radioButton7.Error1"));
            this.helpProvider.SetHelpKeyword(this.radioButton7, resources.GetString("radioButton7.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton7.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton7, resources.GetString("radioButton7.HelpString"));
            this.errorProvider1.SetIconAlignment(this.radioButton7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton7.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.radioButton7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton7.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.radioButton7, ((int)(resources.GetObject("radioButton7.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.radioButton7, ((int)(resources.GetObject("radioButton7.IconPadding1"))));
            this.radioButton7.Name = "radioButton7";
            this.helpProvider.SetShowHelp(this.radioButton7, ((bool)(resources.GetObject("radioButton7.ShowHelp"))));
            this.radioButton7.Tag = "";
            this.toolTip.SetToolTip(this.radioButton7, resources.GetString("radioButton7.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton7, resources.GetString("radioButton7.ToolTipTitle"));
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error1"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment1"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding1"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbParamety
            // 
            resources.ApplyResources(this.tbParamety, "tbParamety");
            this.tbParamety.BackColor = System.Drawing.SystemColors.Control;
            this.errorProvider.SetError(this.tbParamety, resources.GetString("tbParamety.Error"));
            this.errorProvider1.SetError(this.tbParamety, resources.GetString("tbParamety.Error1"));
            this.helpProvider.SetHelpKeyword(this.tbParamety, resources.GetString("tbParamety.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbParamety, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbParamety.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbParamety, resources.GetString("tbParamety.HelpString"));
            this.errorProvider1.SetIconAlignment(this.tbParamety, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbParamety.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.tbParamety, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbParamety.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.tbParamety, ((int)(resources.GetObject("tbParamety.IconPadding"))));
            this.errorProvider.SetIconPadding(this.tbParamety, ((int)(resources.GetObject("tbParamety.IconPadding1"))));
            this.tbParamety.Name = "tbParamety";
            this.helpProvider.SetShowHelp(this.tbParamety, ((bool)(resources.GetObject("tbParamety.ShowHelp"))));
            this.toolTip.SetToolTip(this.tbParamety, resources.GetString("tbParamety.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbParamety, resources.GetString("tbParamety.ToolTipTitle"));
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.errorProvider.SetError(this.tabPage3, resources.GetString("tabPage3.Error"));
            this.errorProvider1.SetError(this.tabPage3, resources.GetString("tabPage3.Error1"));
            this.helpProvider.SetHelpKeyword(this.tabPage3, resources.GetString("tabPage3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage3, resources.GetString("tabPage3.HelpString"));
            this.errorProvider1.SetIconAlignment(this.tabPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage3.IconAlignment"))));
            this.errorProvider.SetIconAlignment(this.tabPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage3.IconAlignment1"))));
            this.errorProvider1.SetIconPadding(this.tabPage3, ((int)(resources.GetObject("tabPage3.IconPadding"))));
            this.errorProvider.SetIconPadding(this.tabPage3, ((int)(resources.GetObject("tabPage3.IconPadding1"))));
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // PrintForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PrintForm_Closing);
            this.Load += new System.EventHandler(this.PrintForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.asPanelSmerTisku.ResumeLayout(false);
            this.asPanelSmerTisku.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Gives callers the preview button itself, so they can change any of its properties.
        /// ZakazNahled covers only disabling it.
        /// </summary>
        public Button Nahled
        {
            get { return buttonPreview; }
        }
        #region events
        
        //***doplnění ke správné definici parametrů pokud se jedná o rozpočty - přidání kontrol na dodatky
        private void NastaveniDodatkyRozp()
        {
            // The direct cast requires ucNastaveniSestavy to be ucParamSestavy_TiskRoz. Without a
            // print area nothing happens. Otherwise vse chooses between marking all addenda and
            // marking only the selected ones.
            AspeClient.zalozkaParametry.ucParamSestavy_TiskRoz pro = (zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy;
            if (oblastTisku != null)
            {
                // InitDodatky receives the objects currently marked in the print area before
                // either marking call runs.
                pro.InitDodatky(oblastTisku.VratOznaceneObj());
                if (vse)
                    pro.OznacVse();
                else
                    pro.OznacVybrane();
            }
        }

        /// <summary>
        /// With Dod set, the addenda are rebuilt at once. Otherwise only the all-or-selected choice
        /// is remembered for the next rebuild.
        /// </summary>
        private void ZmenaObjektu()
        {
            if (((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).Dod)
            {
                NastaveniDodatkyRozp();
            }
            else
                vse = ((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).VratVybrane();
        }

        /// <summary>
        /// Print button. It runs the same checks as preview and save-as, but on success it always
        /// sets TISKARNA, whichever output radio button is checked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // For ucParamSestavy_TiskRoz with Dod false, the addenda are rebuilt from the current
            // print-area selection before the checks below.
            if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz)
                if (((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).Dod == false)
                    NastaveniDodatkyRozp();

            // A print area that forbids printing keeps the dialog open with an error. Otherwise
            // PovolTisk decides.
            if(ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz && oblastTisku != null && oblastTisku.povolTisk == false)
            {
                // DialogResult is not set on this path, so the dialog stays open for another try.
                MessageBox.Show(StringResource.LoadString("ReportyStrings", "strNullObjReference"), StringResource.LoadString("ReportyStrings", "strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                if (ucNastaveniSestavy.PovolTisk())
                {
                    // Requires vol to be ZalozkaVolitelne.Volitelne. For any other optional tab
                    // the as-cast gives null, and reading comboBox1 throws NullReferenceException.
                    parametry.jazyk = prevedJazyk((vol as ZalozkaVolitelne.Volitelne).comboBox1.Text);
                    parametry.smerTisku = SmerTisku.TISKARNA;
                    // Setting DialogResult closes the modal dialog, which runs PrintForm_Closing
                    // and stores the settings.
                    DialogResult = DialogResult.OK;

                }
                else
                {
                    // A null TextChyby becomes "" and is still used as the resource key.
                    var pom = ((ucNastaveniSestavy.TextChyby != null)) ? ucNastaveniSestavy.TextChyby : "";
                    // DialogResult stays unset here as well, so the user can correct the
                    // parameters and press the button again.
                    MessageBox.Show(Tools.Resource.VratString("resource_PS", pom), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                }
        }

        /// <summary>
        /// Maps the display name in the optional tab's combo to a culture name, e.g. "Deutsch"
        /// gives "de-DE". Any other text returns null, and null then becomes parametry.jazyk.
        /// </summary>
        private string prevedJazyk(string jazyk)
        {
            string pom = null;
            // Matching is exact and case-sensitive, diacritics included. For example, "english" or
            // "Cestina" give null.
            switch (jazyk)
            {
                case "Čeština":
                    pom = "cs-CZ";
                    break;
                case "Slovenčina":
                    pom = "sk-SK";
                    break;
                case "English":
                    pom = "en-GB";
                    break;
                case "Deutsch":
                    pom = "de-DE"; 
                    break;
                case "Français":
                    pom = "fr-FR";
                    break;
                default:
                    break;
            }

            return pom;
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel. Close raises PrintForm_Closing,
        /// so the page settings are saved even when the user cancels.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();      
        }

        /// <summary>
        /// Drops any fraction from typed input, e.g. 2.7 - (2.7 % 1) = 2. The designer limits the
        /// value to 1 through 1000. pocetKopii changes only when the box loses focus.
        /// </summary>
        private void numericUpDown1_Leave(object sender, EventArgs e)
        {
            numericUpDown1.Value -= (numericUpDown1.Value % Decimal.One);
            parametry.pocetKopii = Convert.ToInt32(numericUpDown1.Value);
        }

        /// <summary>
        /// The output handlers set smerTisku without looking at Checked. Only preview enables
        /// btnSaveXML.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.PREVIEW;
            btnSaveXML.Enabled = true;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.TISKARNA;
            btnSaveXML.Enabled = false;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.PDF;
            btnSaveXML.Enabled = false;
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.XLS;
            btnSaveXML.Enabled = false;
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.DOC;
            btnSaveXML.Enabled = false;
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.RTF;
            btnSaveXML.Enabled = false;
        }

        /// <summary>
        /// CheckedChanged fires both when this button is checked and when it is unchecked. Toggling
        /// therefore shows groupBox2 while HTML is selected and hides it again when another output
        /// is picked, as long as it starts hidden.
        /// </summary>
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            parametry.smerTisku = PrintForm.SmerTisku.HTML;
            btnSaveXML.Enabled = false;
            if ((!groupBox2.Visible))
            {
                groupBox2.Visible = true;
            }
            else
            {
                groupBox2.Visible = false;
            }
        }

        /// <summary>
        /// Neither this handler nor the next reads Checked, and both also fire on unchecking.
        /// doJednohoSouboru therefore ends as set by whichever of the two ran last. radioButton8 is
        /// checked at design time, which matches the default of false.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            parametry.doJednohoSouboru = true;
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            parametry.doJednohoSouboru = false;
        }

        /// <summary>
        /// The title is the localized prefix, then the report kind's name from MenuTisk.getName,
        /// then the header in angle brackets. For the header "ABC" the title ends in "
        /// &lt;ABC&gt;".
        /// </summary>
        public void NastavZahlavi(string zahlavi)
        {
            this.Text = AspeClient.StringResource.GetString("strTiskSestav") + MenuTisk.getName(_typSestavy) + " <" + zahlavi + ">";
        }

        /// <summary>
        /// Disables only the preview button. The preview radio button and the other outputs stay as
        /// they are.
        /// </summary>
        public void ZakazNahled()
        {
            buttonPreview.Enabled = false;
        }

        /// <summary>
        /// Enter accepts with parametry as they stand. It neither reads the language nor sets
        /// smerTisku, and it skips the print-area check the buttons make. Escape closes like
        /// Cancel.
        /// </summary>
        private void tabControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The handler is attached to tabControl1, so these keys are seen only while the tab
            // control has keyboard focus.
            if (e.KeyCode == Keys.Return)
            {
                if (ucNastaveniSestavy.PovolTisk())
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    var pom = ((ucNastaveniSestavy.TextChyby != null)) ? ucNastaveniSestavy.TextChyby : "";
                    MessageBox.Show(Tools.Resource.VratString("resource_PS", pom), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion

        #region ukladani nastaveni
        [Serializable]
        private class SaveClass
        {
            public string Name;
            public object Value;
        }

        /// <summary>
        /// Reading a favourite binds only these types: Hashtable, primitive types, string, decimal,
        /// DateTime, object[], DBNull and System.UnitySerializationHolder. Any other type throws
        /// SerializationException. loadSettingsOblibene catches that, so the whole favourite is
        /// ignored. Values written by saveSettingsOblibene2 must stay within this list, including
        /// whatever C1ExTextBox.Value holds.
        /// </summary>
        private sealed class OblibeneBinder : SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for every type named in the stream, before it creates any
            /// object of that type. The bool and int values written for check boxes, radio buttons
            /// and combo indexes pass through IsPrimitive.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that cannot be resolved gives null. It then
                // falls through to the exception below instead of raising TypeLoadException.
                Type typ = Type.GetType(typeName + ", " + assemblyName, false);
                // DBNull is written as a UnitySerializationHolder, so DBNull values need that
                // holder type as well as DBNull itself.
                if (typ != null && (typ == typeof(Hashtable) || typ.IsPrimitive || typ == typeof(string)
                    || typ == typeof(decimal) || typ == typeof(DateTime) || typ == typeof(object[])
                    || typ == typeof(DBNull) || typ.FullName == "System.UnitySerializationHolder"))
                    return typ;
                // The message is the rejected type name, and loadSettingsOblibene swallows the
                // exception.
                throw new SerializationException(typeName);
            }
        }


        /// <summary>
        /// Page settings are saved on every close. The report's own parameter controls are saved
        /// only when oblibeneKod is negative. A dialog opened from a favourite therefore leaves the
        /// remembered settings of the plain report unchanged.
        /// </summary>
        private void PrintForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Keys start with "R_tabPage1_" or "R_tabPage3_". For example, the copies count is
            // written as "R_tabPage1_numericUpDown1".
            saveSettings(tabPage1.Name, tabPage1);
            saveSettings(tabPage3.Name, tabPage3);
            if (oblibeneKod < 0)
            {
                // Each UserControl's own Name becomes its prefix. A check box cbX inside a control
                // named ucA, for example, is written as "R_ucA_cbX".
                foreach (Control c in tbParamety.Controls)
                {
                    if (c is System.Windows.Forms.UserControl)
                    {
                        saveSettings(c.Name, c);
                    }
                }

                // saveSettings does not step into a UserControl, because UserControl is none of
                // the container types it recurses into. The tabPage3 call above therefore skips
                // these controls, and only this loop saves them.
                foreach (Control c in tabPage3.Controls)
                {
                    if (c is System.Windows.Forms.UserControl)
                    {
                        saveSettings(c.Name, c);
                    }
                }
               
            }
        }



        /// <summary>
        /// Loading order is tabPage1, then the report parameters, then tabPage3 page settings, then
        /// its user controls. With a favourite, loadSettingsOblibene runs twice, and each run
        /// restores the user controls on both tbParamety and tabPage3.
        /// </summary>
        private void PrintForm_Load(object sender, System.EventArgs e)
        {
            // Restores the output buttons, the copies count and the language buttons from the
            // "R_tabPage1_" keys. Setting Checked on an output button raises its handler, which
            // writes parametry.smerTisku.
            loadSettings(tabPage1.Name, tabPage1);

            if (oblibeneKod < 0)
            {
                foreach (Control c in tbParamety.Controls)
                {
                    if (c is System.Windows.Forms.UserControl)
                    {
                        loadSettings(c.Name, c);
                    }
                }
            }
            else
            {
                // With a favourite, the parameter controls on tbParamety and on tabPage3 come from
                // the stored favourite rather than from configuration.
                loadSettingsOblibene();
            }

            // The children of tabPage3, apart from the top-level UserControls, always come from
            // configuration, whether or not a favourite is used.
            loadSettings(tabPage3.Name, tabPage3);
            if (oblibeneKod < 0)
            {
                foreach (Control c in tabPage3.Controls)
                {
                    if (c is System.Windows.Forms.UserControl)
                    {
                        loadSettings(c.Name, c);
                    }
                }
            }
            else
            {
                loadSettingsOblibene();
            }

            // Needs Tables[0] with the columns nazev, id and pouzivat. A missing column makes the
            // DataRow indexer throw ArgumentException.
            DataSet ds = Tools.SdileneObjekty.AspeServer.SeznamJazyku();

            foreach (Control radiocontrol in this.asPanelJazykSestavy.Controls)
            {
                // Compares the exact runtime type, so only AspeRadioButton itself is removed, not
                // a subclass or any other control.
                if (radiocontrol.GetType() == typeof(AspeRadioButton))
                {
                    this.asPanelJazykSestavy.Controls.Remove(radiocontrol);
                }
            }

            // The first language button sits at y 36 and each next one 21 lower. For example, the
            // third sits at 36 + 2 × 21 = 78.
            int pozice = 36;
            // With no rows, the panel keeps only its non-radio children and is not brought to the
            // front.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    AspeRadioButton rbtn = new AspeRadioButton();
                    // Requires nazev to hold a string. A DBNull there makes the cast throw
                    // InvalidCastException.
                    rbtn.Text = (string)dr["nazev"];
                    rbtn.Location = new Point(12, pozice);
                    rbtn.Tag = dr["id"];

                    asPanelJazykSestavy.Controls.Add(rbtn);

                    // A missing or false "pouzivat" disables the language. A language whose id
                    // starts with the current culture name, e.g. "cs-CZ", is preselected.
                    if (dr["pouzivat"] == DBNull.Value || !((bool)dr["pouzivat"]))
                    {
                        rbtn.Enabled = false;
                    }
                    // When id is not DBNull it must be a string for the cast to work. For example,
                    // with culture "de-DE", an id of "de-DE" is checked and an id of "de-AT" is
                    // not.
                    if ((dr["id"] != DBNull.Value) && ((string)dr["id"]).StartsWith(Thread.CurrentThread.CurrentCulture.Name))
                        rbtn.Checked = true;
                    pozice += 21;
                }
                // Moves the panel to the top of tabPage1's z-order.
                this.asPanelJazykSestavy.BringToFront();
            }
        }

        /// <summary>
        /// Keys have the form "R_{prefix}_{Name}". For example, prefix "tabPage1" and radioButton3
        /// give "R_tabPage1_radioButton3". Nested containers reuse the caller's prefix, so control
        /// names must be unique across the whole tree of one top-level control, or one setting
        /// overwrites another. A Tag of "X" excludes a control and, for a container, everything
        /// inside it.
        /// </summary>
        private void saveSettings(string prefix, Control ctrl)
        {
            string klic = string.Format("R_{0}_", prefix);
            foreach (Control c in ctrl.Controls)
            {
                // pro nekteré controly se nemusejí vůbec nastavení ukládat
                if (c.Tag != null && c.Tag.ToString() == "X")
                    continue;

				//Testování na Panel, GroupBox, SplitContainer
                if (c is GroupBox
                    || c is Panel
                    || c is SplitContainer
                    || c is AspePanel
                    )
                {
                    // panel na směry tisku se nemusí ukládat
                    if (c is GroupBox && (c as GroupBox).Name == "gbSmerTisku")
                        continue;

                    // An AspeTextBox counts as one of the container types above, yet it is stored
                    // as the text of its inner txtBox instead of being walked into.
                    if (c is AspeTextBox)

                        Tools.Konfigurace.ZapisKonfiguraci(klic + (c as AspeTextBox).Name, (c as AspeTextBox).txtBox.Text, false);
                    else
                        saveSettings(prefix, c);
                } // CheckBox
                else if (c is CheckBox)
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as CheckBox).Name, (c as CheckBox).Checked, false);
                else if (c is RadioButton)
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as RadioButton).Name, (c as RadioButton).Checked, false);
                else if (c is NumericUpDown)
                {
                    // Stored as decimal, which is the type loadSettings requires before it applies
                    // the value.
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as NumericUpDown).Name, (c as NumericUpDown).Value, false);
                }
                else if (c is ComboBox)
                {
                    // Stores the index, not the text. If the item list changes between sessions,
                    // the restored selection is whatever item then sits at that index.
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as ComboBox).Name, (c as ComboBox).SelectedIndex, false);
                }
                else if (c is C1.Win.C1List.C1Combo)
                {
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as C1.Win.C1List.C1Combo).Name, (c as C1.Win.C1List.C1Combo).SelectedIndex, false);
                }
                else if (c is TextBox)
                {
                    // C1ExTextBox stores its typed Value. On load the value is applied only when
                    // its runtime type equals the box's DataType.
                    if (c is AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)
                        Tools.Konfigurace.ZapisKonfiguraci(klic + (c as TextBox).Name, (c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Value, false);
                    else
                        Tools.Konfigurace.ZapisKonfiguraci(klic + (c as TextBox).Name, (c as TextBox).Text, false);
                }
                else if (c is DateTimePicker)
                {
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as DateTimePicker).Name, (c as DateTimePicker).Value, false);
                }

                // This check and the next one stand outside the else-if chain and run whatever
                // branch matched above. If the control also matched there, the same key is written
                // again and this value is the one kept.
                if (c is AspeClient.modulCiselniky.ucAutoLookUpTextBox)
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).Name, (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).likeTextBox.Text, false);

                if (c is AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker)
                    Tools.Konfigurace.ZapisKonfiguraci(klic + (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).Name, (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).Value, false);

                
            }
        }

        /// <summary>
        /// Favourite data is one Hashtable keyed by the top-level UserControl name plus the control
        /// name, without the "R_" prefix used for remembered settings. The output, copies and
        /// language on tabPage1 are not included.
        /// </summary>
        private void saveSettingsOblibene()
        {
            Hashtable data = new Hashtable();

            foreach (Control c in tbParamety.Controls)
            {
                if (c is System.Windows.Forms.UserControl)
                {
                    // The UserControl's Name is both the key prefix and the root of the walk. Keys
                    // join the two names with nothing between them, so "ucA" and "cbX" give
                    // "ucAcbX". Unlike saveSettings, no extra entry is written after the type
                    // chain for ucAutoLookUpTextBox or AspeDateTimePicker.
                    saveSettingsOblibene2(ref data, c, c.Name);
                }
            }

            foreach (Control c in tabPage3.Controls)
            {
                if (c is System.Windows.Forms.UserControl)
                {
                    saveSettingsOblibene2(ref data, c, c.Name);
                }
            }


            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Serialize throws SerializationException if any stored value has a type that is not
            // serializable.
            bf.Serialize(ms, data);
            ms.Flush();
            ms.Position = 0;
            ms.Close();
            ms.Dispose();
            // MemoryStream.ToArray still returns the contents after Close and Dispose, and this
            // order depends on that. The base64 text goes to ZobrayFrmOblibene and is later read
            // back by loadSettingsOblibene.
            string dataSerializedOblibene = Convert.ToBase64String(ms.ToArray());
            MenuTisk.ZobrayFrmOblibene(jmeno, dataSerializedOblibene);
        }


        /// <summary>
        /// A null or empty string means no stored favourite. Any exception is swallowed, including
        /// a type refused by OblibeneBinder or invalid base64, and the controls keep their current
        /// values.
        /// </summary>
        private void loadSettingsOblibene()
        {
            try
            {

                // Fetches the stored text for oblibeneKod through ModulASPESpravce. This runs on
                // every call, so the two calls from PrintForm_Load fetch it twice.
                string dataOblibene = Tools.SdileneObjekty.ModulASPESpravce.VratTiskOblibeneSetting(oblibeneKod);
                if (dataOblibene == null || dataOblibene == "")
                    return;

                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(dataOblibene)))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder is set before Deserialize, so every type named in the stream
                    // passes through OblibeneBinder.
                    bf.Binder = new OblibeneBinder();
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    // The root object must be a Hashtable. Anything else throws
                    // InvalidCastException, which the catch below swallows.
                    Hashtable data = (Hashtable)bf.Deserialize(ms);

                    foreach (Control c in tbParamety.Controls)
                    {
                        if (c is System.Windows.Forms.UserControl)
                        {
                            // Looks values up under the UserControl name plus the control name,
                            // the same scheme saveSettingsOblibene2 writes.
                            loadSettingsOblibene2(ref data, c, c.Name);
                        }
                    }

                    foreach (Control c in tabPage3.Controls)
                    {
                        if (c is System.Windows.Forms.UserControl)
                        {
                            loadSettingsOblibene2(ref data, c, c.Name);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key. Two controls with the same
        /// Name under one top-level UserControl therefore make saving a favourite fail.
        /// </summary>
        private void saveSettingsOblibene2(ref Hashtable data, Control ctrl, string prefix)
        {
            foreach (Control c in ctrl.Controls)
            {
                // pro nekteré controly se nemusejí vůbec nastavení ukládat
                if (c.Tag != null && c.Tag.ToString() == "X")
                    continue;

				//Testování na Panel, GroupBox, SplitContainer
                if (c is GroupBox
                    || c is Panel
                    || c is SplitContainer
                    || c is AspePanel
                    )
                {
                    // panel na směry tisku se nemusí ukládat
                    if (c is GroupBox && (c as GroupBox).Name == "gbSmerTisku")
                        continue;

                    // Uses the same branch order as saveSettings, so a control is stored by the
                    // first branch its type matches.
                    if (c is AspeTextBox)
                    {
                        data.Add(prefix+(c as AspeTextBox).Name, (c as AspeTextBox).txtBox.Text);
                    }
                    else
                        saveSettingsOblibene2(ref data, c, prefix);
                } // CheckBox
                else if (c is CheckBox)
                    data.Add(prefix + (c as CheckBox).Name, (c as CheckBox).Checked);
                else if (c is RadioButton)
                    data.Add(prefix + (c as RadioButton).Name, (c as RadioButton).Checked);
                else if (c is NumericUpDown)
                {
                    data.Add(prefix + (c as NumericUpDown).Name, (c as NumericUpDown).Value);
                }
                else if (c is ComboBox)
                {
                    data.Add(prefix + (c as ComboBox).Name, (c as ComboBox).SelectedIndex);
                }
                else if (c is C1.Win.C1List.C1Combo)
                {
                    data.Add(prefix + (c as C1.Win.C1List.C1Combo).Name, (c as C1.Win.C1List.C1Combo).SelectedIndex);
                }
                else if (c is TextBox)
                {
                    if (c is AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)
                        data.Add(prefix + (c as TextBox).Name, (c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Value);
                    else
                        data.Add(prefix + (c as TextBox).Name, (c as TextBox).Text);
                }
                else if (c is DateTimePicker)
                {
                    data.Add(prefix + (c as DateTimePicker).Name, (c as DateTimePicker).Value);
                }
            }
        }

        private void loadSettingsOblibene2(ref Hashtable data, Control ctrl, string prefix)
        {
            // Same rules as loadSettings, but values come from the favourite Hashtable, whose keys
            // have no "R_" part. The StalaseChyba and f_ValidacePoNacteniIsolatedStorage flags are
            // shared with loadSettings.
            foreach (Control c in ctrl.Controls)
            {
                // pro nekteré controly se nemusejí vůbec nastavení nahrávat
                if (c.Tag != null && c.Tag.ToString() == "X")
                    continue;


                //Tagy pro schovávaní ovládacích prvků např v tisku rozpočtu (stavebni.cs)

                if (c.Tag != null && c.Tag.ToString() == "N" && (!c.Enabled || !c.Visible))
                {
                    // The "N" rule here tests any RadioButton, whereas loadSettings tests only
                    // AspeRadioButton.
                    if (c is RadioButton)
                    {
                        var mezi = data[(prefix + (c as RadioButton).Name)];
                        if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        {
                            if (Convert.ToBoolean(mezi))
                            {
                                StalaseChyba = true;
                                continue;
                            }
                        }
                    }
                }

                if (c.Tag != null && c.Tag.ToString() == "V" && c.Enabled && c.Visible)
                {
                    if (c is TextBox)
                    {
                        var mezi = data[(prefix + (c as TextBox).Name)];
                        if (mezi != null && mezi.GetType().Equals(typeof(string)))
                        {
                            f_ValidacePoNacteniIsolatedStorage = true;
                        }
                    }

                    if (c is AspeClient.modulCiselniky.ucAutoLookUpTextBox)
                    {
                        var mezi = data[prefix + (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).Name];
                        if (mezi != null && mezi.GetType().Equals(typeof(string)))
                        {
                            (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).likeTextBox.Text = mezi.ToString();
                            f_ValidacePoNacteniIsolatedStorage = true;
                        }
                    }
                }


                if (c is GroupBox
                    || c is Panel
                    || c is SplitContainer
                    || c is AspePanel
                    )
                {                   
                    if (c is AspeTextBox)
                    {
                        var mezi = Tools.Konfigurace.VratKonfiguraci(prefix + (c as AspeTextBox).Name);
                        if (mezi != null)
                            (c as AspeTextBox).txtBox.Text = (string)mezi;
                    }
                    else
                        loadSettingsOblibene2(ref data, c, prefix);
                }
                else if (c is CheckBox)
                {
                    var mezi = data[(prefix + (c as CheckBox).Name)];
                    if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        (c as CheckBox).Checked = Convert.ToBoolean(mezi);
                }
                else if (c is AspeRadioButton)
                {
                    // Only AspeRadioButton entries are applied. A plain RadioButton stored by
                    // saveSettingsOblibene2 is not read back.
                    var mezi = data[(prefix + (c as AspeRadioButton).Name)];
               
                    if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        (c as AspeRadioButton).Checked = Convert.ToBoolean(mezi);
                }
                else if (c is NumericUpDown)
                {
                    var mezi = data[(prefix + (c as NumericUpDown).Name)];
                    if (mezi != null && mezi.GetType().Equals(typeof(decimal)))
                        (c as NumericUpDown).Value = Convert.ToDecimal(mezi);
                }
                else if (c is ComboBox)
                {
                    var mezi = data[(prefix + (c as ComboBox).Name)];
                    // The stored index must be below the item count. For example, with 3 items, a
                    // stored 2 selects the third item and a stored 3 is skipped.
                    if (mezi != null && mezi.GetType().Equals(typeof(int))
                        && (c as ComboBox).Items.Count > Convert.ToInt32(mezi))
                        (c as ComboBox).SelectedIndex = Convert.ToInt32(mezi);
                }
                else if (c is C1.Win.C1List.C1Combo)
                {
                    var mezi = data[(prefix + (c as C1.Win.C1List.C1Combo).Name)];
                    if (mezi != null && mezi.GetType().Equals(typeof(int))
                        && (c as C1.Win.C1List.C1Combo).ListCount > Convert.ToInt32(mezi))
                        (c as C1.Win.C1List.C1Combo).SelectedIndex = Convert.ToInt32(mezi);
                }
                else if (c is TextBox)
                {
                    var mezi = data[(prefix + (c as TextBox).Name)];
                    if (mezi != null)
                    {
                        if (c is AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)
                        {
                            // Applied only when the stored type equals the box's DataType.
                            if (mezi.GetType().Equals((c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).DataType))
                                (c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Value = mezi;
                        }
                        else
                        {
                            if (mezi.GetType().Equals(typeof(string)))
                                (c as TextBox).Text = (string)mezi;
                        }
                    }
                }
                else if (c is DateTimePicker)
                {
                    var mezi = data[(prefix + (c as DateTimePicker).Name)];
                    if (mezi != null && mezi.GetType().Equals(typeof(DateTime)))
                    {
                        DateTime dateMezi = (DateTime)mezi;
                        if (dateMezi >= (c as DateTimePicker).MinDate &&
                            dateMezi <= (c as DateTimePicker).MaxDate)
                            (c as DateTimePicker).Value = dateMezi;
                    }
                }
            }
            if (StalaseChyba)
            {
                ((AspeClient.SdileneCtrls.IParametrySestavyNastaveni)ucNastaveniSestavy).NastavDefaultTisk();
                StalaseChyba = false;
            }
            if (f_ValidacePoNacteniIsolatedStorage)
            {
                ((AspeClient.SdileneCtrls.IParametrySestavyValidace)ucNastaveniSestavy).ValidaceTextBoxuPoNacteniIS();
                f_ValidacePoNacteniIsolatedStorage = false;
            }
        }

        /// <summary>
        /// Mirrors saveSettings key for key. A stored value is applied only when its runtime type
        /// matches what the control holds. Entries of another type are ignored, not converted.
        /// </summary>
        private void loadSettings(string prefix, Control ctrl)
        {
            string klic = string.Format("R_{0}_", prefix);

            foreach (Control c in ctrl.Controls)
            {
                // pro nekteré controly se nemusejí vůbec nastavení nahrávat
                if (c.Tag != null && c.Tag.ToString() == "X")
                    continue;


                //Tagy pro schovávaní ovládacích prvků např v tisku rozpočtu (stavebni.cs)

                if (c.Tag != null && c.Tag.ToString() == "N" && (!c.Enabled || !c.Visible))
                {
                    // A control tagged "N" that is now disabled or hidden, but was saved as
                    // checked, is not restored. Instead StalaseChyba asks the parameter control to
                    // reset its print defaults once the loop ends.
                    if (c is AspeRadioButton)
                    {
                        var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as AspeRadioButton).Name);
                        if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        {
                            if (Convert.ToBoolean(mezi))
                            {
                                StalaseChyba = true;
                                continue;
                            }
                        }
                    }

                }

                if (c.Tag != null && c.Tag.ToString() == "V" && c.Enabled && c.Visible)
                {
                    // A control tagged "V" that is enabled, visible and has a stored string sets
                    // the flag that runs ValidaceTextBoxuPoNacteniIS after loading. The lookup box
                    // also gets its text here.
                    if (c is TextBox)
                    {
                        var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as TextBox).Name);
                        if (mezi != null && mezi.GetType().Equals(typeof(string)))
                        {
                            f_ValidacePoNacteniIsolatedStorage = true;
                        }
                    }

                    if (c is AspeClient.modulCiselniky.ucAutoLookUpTextBox)
                    {
                        var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).Name);
                        if (mezi != null && mezi.GetType().Equals(typeof(string)))
                        {
                            (c as AspeClient.modulCiselniky.ucAutoLookUpTextBox).likeTextBox.Text = mezi.ToString();
                            f_ValidacePoNacteniIsolatedStorage = true;
                        }
                    }
                }


				//Testování na Panel, GroupBox, SplitContainer
                if (c is GroupBox
                    || c is Panel
                    || c is SplitContainer
                    || c is AspePanel
                    )
                {                   
                    if (c is AspeTextBox)
                    {
                        var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as AspeTextBox).Name);
                        if (mezi != null)
                            (c as AspeTextBox).txtBox.Text = (string)mezi;
                    }
                    else
                        loadSettings(prefix, c);
                } // CheckBox
                else if (c is CheckBox)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as CheckBox).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        (c as CheckBox).Checked = Convert.ToBoolean(mezi);
                } // RadioButton
                else if (c is AspeRadioButton)
                {
                    // Only AspeRadioButton is restored here. A plain RadioButton written by
                    // saveSettings is not read back.
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as AspeRadioButton).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(bool)))
                        (c as AspeRadioButton).Checked = Convert.ToBoolean(mezi);
                } // NumericUpDown
                else if (c is NumericUpDown)
                {
                    // The stored decimal must lie within the control's Minimum and Maximum, or the
                    // Value setter throws ArgumentOutOfRangeException. For numericUpDown1 that
                    // range is 1 to 1000.
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as NumericUpDown).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(decimal)))
                    (c as NumericUpDown).Value = Convert.ToDecimal(mezi);
                } // ComboBox
                else if (c is ComboBox)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as ComboBox).Name);
                    // A stored index must be below the item count. An index of -1, saved when
                    // nothing was selected, passes this check and clears the selection.
                    if (mezi != null && mezi.GetType().Equals(typeof(int)) 
                        && (c as ComboBox).Items.Count > Convert.ToInt32(mezi))
                        (c as ComboBox).SelectedIndex = Convert.ToInt32(mezi);
                }
                else if (c is C1.Win.C1List.C1Combo)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as C1.Win.C1List.C1Combo).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(int))
                        && (c as C1.Win.C1List.C1Combo).ListCount > Convert.ToInt32(mezi))
                        (c as C1.Win.C1List.C1Combo).SelectedIndex = Convert.ToInt32(mezi);
                }

                else if (c is TextBox)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as TextBox).Name);
                    if (mezi != null)
                    {
                        if (c is AspeClient.SdileneCtrls.C1Ex.C1ExTextBox)
                        {
                            if(mezi.GetType().Equals((c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).DataType))
                                (c as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Value = mezi;
                        }
                        else 
                        {
                            if (mezi.GetType().Equals(typeof(string)))
                            {
                                // Read-only, disabled or hidden text boxes keep their current
                                // text. The continue skips the remaining checks for this control.
                                if ((c as TextBox).ReadOnly || !(c as TextBox).Enabled || !(c as TextBox).Visible)
                                {
                                    continue;
                                }
                                else
                                (c as TextBox).Text = (string)mezi;
                            }
                        }
                    }
                } // DateTimePicker
                else if (c is DateTimePicker)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as DateTimePicker).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(DateTime)))
                    {
                        DateTime dateMezi = (DateTime)mezi;
                        // Dates outside the picker's MinDate to MaxDate range are skipped, since
                        // the Value setter would throw.
                        if (dateMezi >= (c as DateTimePicker).MinDate &&
                            dateMezi <= (c as DateTimePicker).MaxDate)
                            (c as DateTimePicker).Value = dateMezi;
                            
                    }
                }
                // Reads the same key again after the DateTimePicker branch, with the same MinDate
                // to MaxDate check.
                if (c is AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker)
                {
                    var mezi = Tools.Konfigurace.VratKonfiguraci(klic + (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).Name);
                    if (mezi != null && mezi.GetType().Equals(typeof(DateTime)))
                    {
                        DateTime dateMezi = (DateTime)mezi;
                        if (dateMezi >= (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).MinDate &&
                            dateMezi <= (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).MaxDate)
                            (c as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker).Value = dateMezi;

                    }
                }
            }
            // The flags are tested at the end of every recursive call. The reset or validation
            // therefore runs in whichever call finishes first after a flag is set, and the flag is
            // then cleared. The casts require ucNastaveniSestavy to implement the matching
            // interface, otherwise they throw InvalidCastException.
            if (StalaseChyba)
            {
                ((AspeClient.SdileneCtrls.IParametrySestavyNastaveni)ucNastaveniSestavy).NastavDefaultTisk();
                StalaseChyba = false;
            }
            if (f_ValidacePoNacteniIsolatedStorage)
            {
                ((AspeClient.SdileneCtrls.IParametrySestavyValidace)ucNastaveniSestavy).ValidaceTextBoxuPoNacteniIS();
                f_ValidacePoNacteniIsolatedStorage = false;
            }
        }
        #endregion

        private void btnSaveXML_Click(object sender, EventArgs e)
        {
            // DriveInfo.ToString gives the drive root, e.g. "C:\", so a path on a local fixed
            // drive starts with one of these entries.
            DriveInfo[] drive_list = DriveInfo.GetDrives();
            ArrayList AxisDrives=new ArrayList();

            foreach (DriveInfo dtemp in drive_list)
            {
                // Only fixed drives are collected. Removable and network drives are left out of
                // the path check below.
                if(dtemp.DriveType==DriveType.Fixed)
                    AxisDrives.Add(dtemp.ToString());
            }
                        
            
            // Outside PELDARIATS the file dialog opens in C:\ and any chosen path is accepted.
            if (!Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                saveFileDialog1.InitialDirectory = "C:\\";
            }
            saveFileDialog1.Filter = "Soubory XML (*.xml)|*.xml";
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.AddExtension = true;
            // Clearing FileName replaces the designer's "output.xml", so the dialog opens with an
            // empty name.
            saveFileDialog1.FileName = "";

            DialogResult result = saveFileDialog1.ShowDialog();

            // Under PELDARIATS no initial folder is set. The file dialog is shown again while the
            // answer is OK and check stays false, after a message for a path on a local fixed
            // drive.
            if (Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
            {
                bool check = false;

                while (check == false && result == DialogResult.OK)
                {
                    check = true;
                    foreach (Object o in AxisDrives)
                    {

                        // For example, with fixed drives C:\ and D:\, the path "D:\out.xml" shows
                        // the message and reopens the file dialog, while a path on a network share
                        // ends the loop.
                        if (saveFileDialog1.FileName.StartsWith(o.ToString()))
                        {
                            MessageBox.Show(AspeClient.StringResource.GetString("strTSServer"), AspeClient.StringResource.GetString("StrASPE9"), MessageBoxButtons.OK);
                            check = false;
                            break;
                        }
                    }

                    if (!check)
                        result = saveFileDialog1.ShowDialog();
                }
            }

            // On cancel the path is "" and the dialog stays open.
            if (result.Equals(DialogResult.OK))
            {
                saveXMLcesta = saveFileDialog1.FileName;
                // Closes the modal dialog with OK. The caller then reads the path through
                // SaveXMLPath.
                DialogResult = DialogResult.OK;
            }
            else
                saveXMLcesta = "";


        }

        /// <summary>
        /// The key must match what saveSettings builds for tabPage1, so loadSettings restores these
        /// states next time. Closing the dialog writes the same keys again.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            foreach (Control c in this.asPanelSmerTisku.Controls)
            {
                if (c is AspeRadioButton)
                {
                    Tools.Konfigurace.ZapisKonfiguraci("R_tabPage1_" + (c as AspeRadioButton).Name, (c as AspeRadioButton).Checked, false);
                }
            }
        }

        /// <summary>
        /// Saves the current parameter controls as a favourite and leaves the dialog open.
        /// </summary>
        private void btAddOblibene_Click(object sender, EventArgs e)
        {
            saveSettingsOblibene();
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The two layouts use fixed positions, and a click hides the hint label.
        /// </summary>
        private void button3_Click_2(object sender, EventArgs e)
        {
            groupBox3.Visible = !groupBox3.Visible;
            if (groupBox3.Visible)
            {
                button3.Location = new Point(276, 111);
                button3.Text = AspeClient.StringResource.GetString("strSchovej");
            }
            else
            {
                button3.Location = new Point(725, 120);
                button3.Text = AspeClient.StringResource.GetString("strUkaz");
            }
            label2.Visible = false;
        }


        /// <summary>
        /// The hint label is shown on hover and hidden by tmrHover_Tick after 1000 ms.
        /// </summary>
        private void button3_MouseHover(object sender, EventArgs e)
        {
            tmrHover.Interval = 1000;
            tmrHover.Tick += new System.EventHandler(this.tmrHover_Tick);
            tmrHover.Start();
            
            if(groupBox3.Visible)
            {
                label2.Text = AspeClient.StringResource.GetString("strSchovejOblastTisku");
                label2.Location = new Point(276, 55);
            }
            else
            {
                label2.Text = AspeClient.StringResource.GetString("strUkazOblastTisku");
                label2.Location = new Point(725, 55);
            }
            label2.Visible = true;

        }

        /// <summary>
        /// Stops after the first tick, so the hint shows once per hover until the next hover
        /// restarts the timer.
        /// </summary>
        void tmrHover_Tick(object sender, EventArgs e)
        {
            label2.Visible = false;
            tmrHover.Stop();
        }


        private void button3_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same flow as button1_Click, but it ends with PREVIEW, whichever output radio button is
        /// checked.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz)
                if (((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).Dod == false)
                    NastaveniDodatkyRozp();

            if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz && oblastTisku != null && oblastTisku.povolTisk == false)
            {
                MessageBox.Show(StringResource.LoadString("ReportyStrings", "strNullObjReference"), StringResource.LoadString("ReportyStrings", "strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                if (ucNastaveniSestavy.PovolTisk())
                {
                    parametry.jazyk = prevedJazyk((vol as ZalozkaVolitelne.Volitelne).comboBox1.Text);
                    parametry.smerTisku = SmerTisku.PREVIEW;
                    DialogResult = DialogResult.OK;

                }
                else
                {
                    var pom = ((ucNastaveniSestavy.TextChyby != null)) ? ucNastaveniSestavy.TextChyby : "";
                    MessageBox.Show(Tools.Resource.VratString("resource_PS", pom), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                }
        }

        #region Fill Save As Button
        /// <summary>
        /// Indexes 2 to 6 of MozneVystupy.sesCR are PDF, XLS, DOC, RTF and HTML. These are the same
        /// indexes that enable radioButton3 to radioButton7 in the constructor. HTML yields two
        /// entries, and XML is always offered. Each string must match a case label in
        /// DDBSaveAs_ItemClickedEvent character for character, or the click changes no output.
        /// </summary>
        private List<string> possibleIOutputs()
        {
            List<string> poss = new List<string>();

            // Each flag adds its entries in the order PDF, XLS, DOC, RTF, HTML. For example, with
            // only indexes 2 and 6 true, the list is the PDF entry, the two HTML entries and XML.
            if (MozneVystupy.sesCR[2])
            {
                poss.Add("Adobe Acrobat |*.pdf");
            }

            if (MozneVystupy.sesCR[3])
            {
                poss.Add("Microsoft Excel |*.xls");
            }

            if (MozneVystupy.sesCR[4])
            {
                poss.Add("Microsoft Word |*.doc");
            }

            if (MozneVystupy.sesCR[5])
            {
                poss.Add("Rich Text Format |*.rtf");
            }

            if (MozneVystupy.sesCR[6])
            {
                poss.Add("HTML 4.0 - Všechny stránky do jednoho souboru |*.html");
            }

            if (MozneVystupy.sesCR[6])
            {
                poss.Add("HTML 4.0 - Každá stránka do vlastního souboru |*.html");               
            }
            poss.Add("XML |*.xml");
            return poss;
        }

        /// <summary>
        /// Builds a new list from sesCR each time it is called.
        /// </summary>
        private void fillSaveAsButton()
        {
            DDBSaveAs.Items = possibleIOutputs();
        }

        /// <summary>
        /// Save-as path, where the text of the clicked entry picks the output. The two HTML entries
        /// set doJednohoSouboru themselves, replacing whatever radioButton8 and radioButton9 left
        /// there.
        /// </summary>
        private void DDBSaveAs_ItemClickedEvent(object sender, ToolStripItemClickedEventArgs e)
        {
            if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz)
                if (((zalozkaParametry.ucParamSestavy_TiskRoz)ucNastaveniSestavy).Dod == false)
                    NastaveniDodatkyRozp();

            if (ucNastaveniSestavy is zalozkaParametry.ucParamSestavy_TiskRoz && oblastTisku != null && oblastTisku.povolTisk == false)
            {
                MessageBox.Show(StringResource.LoadString("ReportyStrings", "strNullObjReference"), StringResource.LoadString("ReportyStrings", "strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
            else if (ucNastaveniSestavy.PovolTisk())
            {
                parametry.jazyk = prevedJazyk((vol as ZalozkaVolitelne.Volitelne).comboBox1.Text);
                // A text that matches no case leaves smerTisku as it was, and the dialog still
                // closes with OK.
                switch (e.ClickedItem.Text)
                {
                    case "Adobe Acrobat |*.pdf":
                        parametry.smerTisku = SmerTisku.PDF;
                        break;
                    case "Microsoft Excel |*.xls":
                        parametry.smerTisku = SmerTisku.XLS;                        
                        break;
                    case "Microsoft Word |*.doc":
                        parametry.smerTisku = SmerTisku.DOC;                        
                        break;
                    case "Rich Text Format |*.rtf":
                        parametry.smerTisku = SmerTisku.RTF;                        
                        break;
                    case "HTML 4.0 - Všechny stránky do jednoho souboru |*.html":
                        parametry.doJednohoSouboru = false;
                        parametry.smerTisku = SmerTisku.HTML;                        
                        break;
                    case "HTML 4.0 - Každá stránka do vlastního souboru |*.html":
                        parametry.doJednohoSouboru = true;
                        parametry.smerTisku = SmerTisku.HTML;                        
                        break;
                    case "XML |*.xml":
                        // XML keeps the current smerTisku. The chosen path is read through
                        // SaveXMLPath, which is "" if the file dialog was cancelled.
                        btnSaveXML_Click(null,null);
                        break;
                }
                DialogResult = DialogResult.OK;

            }
            else
            {
                var pom = ((ucNastaveniSestavy.TextChyby != null)) ? ucNastaveniSestavy.TextChyby : "";
                MessageBox.Show(Tools.Resource.VratString("resource_PS", pom), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
        }

        #endregion
    }
}

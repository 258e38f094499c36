/*
 * Collects the parameters for a report that checks items against selectable document sets, using
 * an object selector, a checked list of the current variant's available sets and several check
 * boxes. The constructor binds everything to the current variant and fills the checked list in the
 * row order of VratSeznamDostupnychDZ. DejParametry packs the whole state into a one-row
 * DataTable, and PovolTisk decides whether printing may start. The two CheckedChanged handlers
 * keep the visibility of cb_ChybejiciVeVsechDZ consistent with the radio buttons and
 * cbChybejiciPolozky. DejParametry also applies that same rule, so a value can't leak out while
 * the box is hidden.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene.Enums;
namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// User control pro parametry sestavy Kontrola zdroja pro tender
    /// </summary>
    public class ucKontroraPRprotiDZ : AspeBaseControl, AspeClient.SdileneCtrls.IParametrySestavy
    {

        /// <summary>
        /// The variant the panel works on, captured once in the constructor. It supplies the list
        /// of available sets and runs the structure-type query in DejParametry.
        /// </summary>
        IVarianta                               Akt_Varianta;
        /// <summary>
        /// Codes handed in by the caller. Only its reference and Count are used here. Null switches
        /// the selector to normal selection instead of list selection.
        /// </summary>
        ArrayList                               seznamKodu;
        IPrvek                                  Akt_prvek;

        #region VYTVORENI VARIANTY          
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Panel panelVyber;       
        AspeClient.SdileneCtrls.VyberObjektu vyberObjektu2;
        /// <summary>
        /// InitializeComponent must run first because every control used below is created there.
        /// Akt_Varianta must be set before NaplnComboBoxSeznamDZ, which reads it.
        /// </summary>
        public  ucKontroraPRprotiDZ(ArrayList kody)
        {
            InitializeComponent();     
            this.seznamKodu             = kody;              
            vyberObjektu2.VyberJenPoslednichObjektu = false;
            // The handlers run only when a value changes, so the starting visibility is set here
            // from the designer defaults, where rdbDZseznam starts checked.
            cb_ChybejiciVeVsechDZ.Visible = !rdbDZpolozek.Checked && cbChybejiciPolozky.Checked;  
            Akt_Varianta                = AspeClient.Rozpocet.AktualniV.Varianta.IVar;           
            // The selector is bound to the variant's record code, so its object choices belong to
            // the same variant as the set list.
            vyberObjektu2.InicializujVariantu(Akt_Varianta.KodVety);        
            vyberObjektu2.StavebniDilyEnabled = true;
            if (this.seznamKodu != null)
            {   //předáno ze správce
                vyberObjektu2.vyberZeSeznamu = true;
                // Selection from the list is enabled only when a code list was passed in. A null
                // list leaves the selector in its normal mode.
                vyberObjektu2.InfoPoctuPrvkuSeznamu(this.seznamKodu.Count, TYP_UZLU.EXCELOVY_SOUBOR);                                              
            }
            else 
            {
                vyberObjektu2.vyberZeSeznamu = false;
            }
            // Runs last because it needs Akt_Varianta.
            NaplnComboBoxSeznamDZ();
        }

        /// <summary>
        /// Vrací table parametrů jako jeden datový řádek pro výběr ve Správci zakázek, viz.  VyberSablonySestavJeDostupna()
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable DejParametry()
        {
            // The column names and types form the contract with whoever reads this table. Renaming
            // or retyping a column changes what the consumer finds.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("VybranyPrvek", typeof(IPrvek));
            dt.Columns.Add("SeznamPrvku", typeof(ArrayList));
            dt.Columns.Add("VybranaDZ", typeof(ArrayList));
            dt.Columns.Add("ChybejiciPol", typeof(bool));
            dt.Columns.Add("KontrolaMJ", typeof(bool));
            dt.Columns.Add("KontrolaNazvu", typeof(bool));
            dt.Columns.Add("Strankovani", typeof(bool));
            dt.Columns.Add("TypSestavy", typeof(int));
            dt.Columns.Add("StrukturaObj", typeof(int));
            dt.Columns.Add("KontrolaHmotnosti", typeof(bool));
            dt.Columns.Add("KontrolaCeny", typeof(bool));
            dt.Columns.Add("ChybejiciVeVsechDZ", typeof(bool));
            DataRow row = dt.NewRow();
            row["VybranyPrvek"] = vyberObjektu2.VybranyPrvek;
            // The code list is passed on only when the selector works from that list. Otherwise
            // VybranyPrvek alone defines the scope.
            row["SeznamPrvku"] = (this.vyberObjektu2.vyberZeSeznamu) ? this.seznamKodu : null;
            if (this.rdbDZpolozek.Checked)
            {
                // Null, not an empty list, marks the mode where no document sets are chosen in
                // this panel.
                row["VybranaDZ"] = null;
            }
            else
            {
                // Traced example: with items 0 and 2 checked and those rows holding hodnota 5 and
                // 9, DZ becomes [5, 9]. The unboxing cast needs hodnota to hold an int.
                ArrayList DZ = new ArrayList();

                DataTable tabDZ = Akt_Varianta.VratSeznamDostupnychDZ();
                foreach (var index in this.checkedComboBox1.CheckedIndices)
                {
                    // The checked index is used as a row index, so this relies on the combo items
                    // having been added in the same row order as this freshly fetched table in
                    // NaplnComboBoxSeznamDZ.
                    DZ.Add((int)tabDZ.Rows[(int)index]["hodnota"]);
                }
                row["VybranaDZ"] = DZ;
           }
            row["ChybejiciPol"] = cbChybejiciPolozky.Checked;
            row["KontrolaMJ"] = cbKontrolaMJ.Checked;
            row["KontrolaNazvu"] = cbKontrolaNazvu.Checked;
            row["Strankovani"] = cbStrankovat.Checked;
            row["KontrolaHmotnosti"] = cbkontrolaHmotnosti.Checked;
            row["KontrolaCeny"] = chB_Kontrola_Ceny.Checked;
            // The structure type comes from the project that owns the current variant, found by
            // joining through k_zakazka.
            string SQLstr = string.Format("select typ_struktury_obj from r_zakazky_var v join r_zakazky z on v.k_zakazka = z.kod where v.kod = {0}",this.Akt_Varianta.KodVety);
            // KodVety is formatted straight into the SQL text, and the command runs against
            // r_zakazky.
            object struktura = this.Akt_Varianta.ProvedObecnyPrikaz(SQLstr, "r_zakazky");
            // The value is stored as the command returned it and is converted to the int column
            // type when assigned.
            row["StrukturaObj"] = struktura;
            // This repeats the visibility rule, so a box left checked while hidden is never passed
            // on.
            row["ChybejiciVeVsechDZ"] = !rdbDZpolozek.Checked && cb_ChybejiciVeVsechDZ.Checked && cbChybejiciPolozky.Checked;
            // The returned table always holds exactly this one row.
            dt.Rows.Add(row);
            return dt;
        }

        /// <summary>
        /// Traced examples: with only cbStrankovat checked, the result is false. With cbKontrolaMJ
        /// checked, rdbDZseznam selected and nothing checked in the list, it is also false. With
        /// the same check and rdbDZpolozek selected, it is true.
        /// </summary>
        public bool PovolTisk()
        {
            // Paging alone does not count as a check. At least one real check is needed, plus
            // either at least one checked document set or the per-item option.
            if ((cbChybejiciPolozky.Checked || cbKontrolaMJ.Checked || cbKontrolaNazvu.Checked 
                || cbkontrolaHmotnosti.Checked || chB_Kontrola_Ceny.Checked)
                    && (checkedComboBox1.CheckedItems.Count > 0  || rdbDZpolozek.Checked))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns one constant text whichever condition in PovolTisk failed.
        /// </summary>
        public string TextChyby
        {
            get { return "strSouborPrazdny"; }
        }

        /// <summary>
        /// Always null. The chosen element reaches the consumer through the VybranyPrvek column of
        /// DejParametry instead.
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return null; }
        }

        private void NaplnComboBoxSeznamDZ()
        {
            // Items are appended without clearing, so this must run only once, from the
            // constructor. Otherwise item positions would no longer match table rows.
            foreach (System.Data.DataRow r in Akt_Varianta.VratSeznamDostupnychDZ().Rows)
            {
                // Item order must match the row order of VratSeznamDostupnychDZ, because
                // DejParametry maps checked indices back to rows by position. Column 1 supplies
                // only the display text; the "hodnota" column supplies the stored value.
                checkedComboBox1.Items.Add(r[1].ToString(), false);
            }
        }

        /// <summary>
        /// This is the only radio handler wired. Selecting rdbDZpolozek unchecks rdbDZseznam, which
        /// also raises this event, so both directions pass through here.
        /// </summary>
        private void rdbDZseznam_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the list keeps its checks. They are simply ignored by DejParametry while
            // rdbDZpolozek is selected, and PovolTisk passes in that mode regardless of them.
            this.checkedComboBox1.Enabled = rdbDZseznam.Checked;

            // The same visibility rule appears in the constructor, in
            // CheckedChanged_cbChybejiciPolozky and in DejParametry. Change all of them together.
            cb_ChybejiciVeVsechDZ.Visible = !rdbDZpolozek.Checked && cbChybejiciPolozky.Checked;
        }

        /// <summary>
        /// Wired to cbChybejiciPolozky.CheckedChanged in InitializeComponent. It applies the same
        /// visibility rule as the radio handler.
        /// </summary>
        private void CheckedChanged_cbChybejiciPolozky(object sender, EventArgs e)
        {
            cb_ChybejiciVeVsechDZ.Visible = !rdbDZpolozek.Checked && cbChybejiciPolozky.Checked;
        }
        #endregion

        #region Metody

        /// <summary>
        /// No extra tab is offered for this report.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        #endregion

        #region Komponenty formuláře
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbDZseznam;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbDZpolozek;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbStrankovat;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbKontrolaNazvu;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbKontrolaMJ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbChybejiciPolozky;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbkontrolaHmotnosti;
        /// <summary>
        /// Its item positions are the link to rows of VratSeznamDostupnychDZ that DejParametry
        /// depends on.
        /// </summary>
        private AspeClient.SdileneCtrls.Ja.CheckedComboBox checkedComboBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_Kontrola_Ceny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cb_ChybejiciVeVsechDZ;
        private System.Windows.Forms.Label cislo_sestavy;

        /// <summary>
        /// The designer container is disposed only on an explicit dispose and when it exists. The
        /// base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKontroraPRprotiDZ));
            this.panelVyber = new System.Windows.Forms.Panel();
            this.vyberObjektu2 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.cb_ChybejiciVeVsechDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_Kontrola_Ceny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbkontrolaHmotnosti = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbStrankovat = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbKontrolaNazvu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbKontrolaMJ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbChybejiciPolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkedComboBox1 = new AspeClient.SdileneCtrls.Ja.CheckedComboBox();
            this.rdbDZseznam = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbDZpolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelVyber.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            // panelVyber
            // 
            resources.ApplyResources(this.panelVyber, "panelVyber");
            this.panelVyber.Controls.Add(this.vyberObjektu2);
            this.errorProvider.SetError(this.panelVyber, resources.GetString("panelVyber.Error"));
            this.helpProvider.SetHelpKeyword(this.panelVyber, resources.GetString("panelVyber.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panelVyber, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelVyber.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panelVyber, resources.GetString("panelVyber.HelpString"));
            this.errorProvider.SetIconAlignment(this.panelVyber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelVyber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panelVyber, ((int)(resources.GetObject("panelVyber.IconPadding"))));
            this.panelVyber.Name = "panelVyber";
            this.helpProvider.SetShowHelp(this.panelVyber, ((bool)(resources.GetObject("panelVyber.ShowHelp"))));
            this.toolTip.SetToolTip(this.panelVyber, resources.GetString("panelVyber.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panelVyber, resources.GetString("panelVyber.ToolTipTitle"));
            // 
            // vyberObjektu2
            // 
            resources.ApplyResources(this.vyberObjektu2, "vyberObjektu2");
            this.errorProvider.SetError(this.vyberObjektu2, resources.GetString("vyberObjektu2.Error"));
            this.helpProvider.SetHelpKeyword(this.vyberObjektu2, resources.GetString("vyberObjektu2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.vyberObjektu2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("vyberObjektu2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.vyberObjektu2, resources.GetString("vyberObjektu2.HelpString"));
            this.errorProvider.SetIconAlignment(this.vyberObjektu2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vyberObjektu2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.vyberObjektu2, ((int)(resources.GetObject("vyberObjektu2.IconPadding"))));
            this.vyberObjektu2.KodObjektu = -1;
            this.vyberObjektu2.KodStavDilu = -1;
            this.vyberObjektu2.Name = "vyberObjektu2";
            this.helpProvider.SetShowHelp(this.vyberObjektu2, ((bool)(resources.GetObject("vyberObjektu2.ShowHelp"))));
            this.toolTip.SetToolTip(this.vyberObjektu2, resources.GetString("vyberObjektu2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.vyberObjektu2, resources.GetString("vyberObjektu2.ToolTipTitle"));
            this.vyberObjektu2.VyberJenPoslednichObjektu = false;
            this.vyberObjektu2.VyberObj = true;
            this.vyberObjektu2.VyberVar = true;
            this.vyberObjektu2.vyberZeSeznamu = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.cb_ChybejiciVeVsechDZ);
            this.groupBox3.Controls.Add(this.chB_Kontrola_Ceny);
            this.groupBox3.Controls.Add(this.cbkontrolaHmotnosti);
            this.groupBox3.Controls.Add(this.cbStrankovat);
            this.groupBox3.Controls.Add(this.cbKontrolaNazvu);
            this.groupBox3.Controls.Add(this.cbKontrolaMJ);
            this.groupBox3.Controls.Add(this.cbChybejiciPolozky);
            this.errorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.groupBox3.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox3, resources.GetString("groupBox3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox3, resources.GetString("groupBox3.HelpString"));
            this.groupBox3.HomeLocation = new System.Drawing.Point(12, 243);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.errorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // cb_ChybejiciVeVsechDZ
            // 
            resources.ApplyResources(this.cb_ChybejiciVeVsechDZ, "cb_ChybejiciVeVsechDZ");
            this.errorProvider.SetError(this.cb_ChybejiciVeVsechDZ, resources.GetString("cb_ChybejiciVeVsechDZ.Error"));
            this.helpProvider.SetHelpKeyword(this.cb_ChybejiciVeVsechDZ, resources.GetString("cb_ChybejiciVeVsechDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cb_ChybejiciVeVsechDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cb_ChybejiciVeVsechDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cb_ChybejiciVeVsechDZ, resources.GetString("cb_ChybejiciVeVsechDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.cb_ChybejiciVeVsechDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cb_ChybejiciVeVsechDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cb_ChybejiciVeVsechDZ, ((int)(resources.GetObject("cb_ChybejiciVeVsechDZ.IconPadding"))));
            this.cb_ChybejiciVeVsechDZ.Name = "cb_ChybejiciVeVsechDZ";
            this.helpProvider.SetShowHelp(this.cb_ChybejiciVeVsechDZ, ((bool)(resources.GetObject("cb_ChybejiciVeVsechDZ.ShowHelp"))));
            this.toolTip.SetToolTip(this.cb_ChybejiciVeVsechDZ, resources.GetString("cb_ChybejiciVeVsechDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cb_ChybejiciVeVsechDZ, resources.GetString("cb_ChybejiciVeVsechDZ.ToolTipTitle"));
            this.cb_ChybejiciVeVsechDZ.UseVisualStyleBackColor = true;
            // 
            // chB_Kontrola_Ceny
            // 
            resources.ApplyResources(this.chB_Kontrola_Ceny, "chB_Kontrola_Ceny");
            this.errorProvider.SetError(this.chB_Kontrola_Ceny, resources.GetString("chB_Kontrola_Ceny.Error"));
            this.helpProvider.SetHelpKeyword(this.chB_Kontrola_Ceny, resources.GetString("chB_Kontrola_Ceny.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chB_Kontrola_Ceny, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chB_Kontrola_Ceny.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chB_Kontrola_Ceny, resources.GetString("chB_Kontrola_Ceny.HelpString"));
            this.errorProvider.SetIconAlignment(this.chB_Kontrola_Ceny, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chB_Kontrola_Ceny.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chB_Kontrola_Ceny, ((int)(resources.GetObject("chB_Kontrola_Ceny.IconPadding"))));
            this.chB_Kontrola_Ceny.Name = "chB_Kontrola_Ceny";
            this.helpProvider.SetShowHelp(this.chB_Kontrola_Ceny, ((bool)(resources.GetObject("chB_Kontrola_Ceny.ShowHelp"))));
            this.toolTip.SetToolTip(this.chB_Kontrola_Ceny, resources.GetString("chB_Kontrola_Ceny.ToolTip"));
            this.toolTip.SetToolTipTitle(this.chB_Kontrola_Ceny, resources.GetString("chB_Kontrola_Ceny.ToolTipTitle"));
            this.chB_Kontrola_Ceny.UseVisualStyleBackColor = true;
            // 
            // cbkontrolaHmotnosti
            // 
            resources.ApplyResources(this.cbkontrolaHmotnosti, "cbkontrolaHmotnosti");
            this.errorProvider.SetError(this.cbkontrolaHmotnosti, resources.GetString("cbkontrolaHmotnosti.Error"));
            this.helpProvider.SetHelpKeyword(this.cbkontrolaHmotnosti, resources.GetString("cbkontrolaHmotnosti.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbkontrolaHmotnosti, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbkontrolaHmotnosti.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbkontrolaHmotnosti, resources.GetString("cbkontrolaHmotnosti.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbkontrolaHmotnosti, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbkontrolaHmotnosti.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbkontrolaHmotnosti, ((int)(resources.GetObject("cbkontrolaHmotnosti.IconPadding"))));
            this.cbkontrolaHmotnosti.Name = "cbkontrolaHmotnosti";
            this.helpProvider.SetShowHelp(this.cbkontrolaHmotnosti, ((bool)(resources.GetObject("cbkontrolaHmotnosti.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbkontrolaHmotnosti, resources.GetString("cbkontrolaHmotnosti.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbkontrolaHmotnosti, resources.GetString("cbkontrolaHmotnosti.ToolTipTitle"));
            this.cbkontrolaHmotnosti.UseVisualStyleBackColor = true;
            // 
            // cbStrankovat
            // 
            resources.ApplyResources(this.cbStrankovat, "cbStrankovat");
            this.errorProvider.SetError(this.cbStrankovat, resources.GetString("cbStrankovat.Error"));
            this.helpProvider.SetHelpKeyword(this.cbStrankovat, resources.GetString("cbStrankovat.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbStrankovat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbStrankovat.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbStrankovat, resources.GetString("cbStrankovat.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbStrankovat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbStrankovat.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbStrankovat, ((int)(resources.GetObject("cbStrankovat.IconPadding"))));
            this.cbStrankovat.Name = "cbStrankovat";
            this.helpProvider.SetShowHelp(this.cbStrankovat, ((bool)(resources.GetObject("cbStrankovat.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbStrankovat, resources.GetString("cbStrankovat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbStrankovat, resources.GetString("cbStrankovat.ToolTipTitle"));
            this.cbStrankovat.UseVisualStyleBackColor = true;
            // 
            // cbKontrolaNazvu
            // 
            resources.ApplyResources(this.cbKontrolaNazvu, "cbKontrolaNazvu");
            this.errorProvider.SetError(this.cbKontrolaNazvu, resources.GetString("cbKontrolaNazvu.Error"));
            this.helpProvider.SetHelpKeyword(this.cbKontrolaNazvu, resources.GetString("cbKontrolaNazvu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbKontrolaNazvu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbKontrolaNazvu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbKontrolaNazvu, resources.GetString("cbKontrolaNazvu.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbKontrolaNazvu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbKontrolaNazvu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbKontrolaNazvu, ((int)(resources.GetObject("cbKontrolaNazvu.IconPadding"))));
            this.cbKontrolaNazvu.Name = "cbKontrolaNazvu";
            this.helpProvider.SetShowHelp(this.cbKontrolaNazvu, ((bool)(resources.GetObject("cbKontrolaNazvu.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbKontrolaNazvu, resources.GetString("cbKontrolaNazvu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbKontrolaNazvu, resources.GetString("cbKontrolaNazvu.ToolTipTitle"));
            this.cbKontrolaNazvu.UseVisualStyleBackColor = true;
            // 
            // cbKontrolaMJ
            // 
            resources.ApplyResources(this.cbKontrolaMJ, "cbKontrolaMJ");
            this.errorProvider.SetError(this.cbKontrolaMJ, resources.GetString("cbKontrolaMJ.Error"));
            this.helpProvider.SetHelpKeyword(this.cbKontrolaMJ, resources.GetString("cbKontrolaMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbKontrolaMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbKontrolaMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbKontrolaMJ, resources.GetString("cbKontrolaMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbKontrolaMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbKontrolaMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbKontrolaMJ, ((int)(resources.GetObject("cbKontrolaMJ.IconPadding"))));
            this.cbKontrolaMJ.Name = "cbKontrolaMJ";
            this.helpProvider.SetShowHelp(this.cbKontrolaMJ, ((bool)(resources.GetObject("cbKontrolaMJ.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbKontrolaMJ, resources.GetString("cbKontrolaMJ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbKontrolaMJ, resources.GetString("cbKontrolaMJ.ToolTipTitle"));
            this.cbKontrolaMJ.UseVisualStyleBackColor = true;
            // 
            // cbChybejiciPolozky
            // 
            resources.ApplyResources(this.cbChybejiciPolozky, "cbChybejiciPolozky");
            this.errorProvider.SetError(this.cbChybejiciPolozky, resources.GetString("cbChybejiciPolozky.Error"));
            this.helpProvider.SetHelpKeyword(this.cbChybejiciPolozky, resources.GetString("cbChybejiciPolozky.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbChybejiciPolozky, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbChybejiciPolozky.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbChybejiciPolozky, resources.GetString("cbChybejiciPolozky.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbChybejiciPolozky, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbChybejiciPolozky.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbChybejiciPolozky, ((int)(resources.GetObject("cbChybejiciPolozky.IconPadding"))));
            this.cbChybejiciPolozky.Name = "cbChybejiciPolozky";
            this.helpProvider.SetShowHelp(this.cbChybejiciPolozky, ((bool)(resources.GetObject("cbChybejiciPolozky.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbChybejiciPolozky, resources.GetString("cbChybejiciPolozky.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbChybejiciPolozky, resources.GetString("cbChybejiciPolozky.ToolTipTitle"));
            this.cbChybejiciPolozky.UseVisualStyleBackColor = true;
            this.cbChybejiciPolozky.CheckedChanged += new System.EventHandler(this.CheckedChanged_cbChybejiciPolozky);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.checkedComboBox1);
            this.groupBox2.Controls.Add(this.rdbDZseznam);
            this.groupBox2.Controls.Add(this.rdbDZpolozek);
            this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.groupBox2.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.groupBox2, resources.GetString("groupBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox2, resources.GetString("groupBox2.HelpString"));
            this.groupBox2.HomeLocation = new System.Drawing.Point(12, 145);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // checkedComboBox1
            // 
            resources.ApplyResources(this.checkedComboBox1, "checkedComboBox1");
            this.checkedComboBox1.CheckOnClick = true;
            this.checkedComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkedComboBox1.DropDownHeight = 1;
            this.errorProvider.SetError(this.checkedComboBox1, resources.GetString("checkedComboBox1.Error"));
            this.checkedComboBox1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.checkedComboBox1, resources.GetString("checkedComboBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkedComboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkedComboBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkedComboBox1, resources.GetString("checkedComboBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkedComboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkedComboBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkedComboBox1, ((int)(resources.GetObject("checkedComboBox1.IconPadding"))));
            this.checkedComboBox1.Name = "checkedComboBox1";
            this.helpProvider.SetShowHelp(this.checkedComboBox1, ((bool)(resources.GetObject("checkedComboBox1.ShowHelp"))));
            this.toolTip.SetToolTip(this.checkedComboBox1, resources.GetString("checkedComboBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.checkedComboBox1, resources.GetString("checkedComboBox1.ToolTipTitle"));
            this.checkedComboBox1.ValueSeparator = ", ";
            // 
            // rdbDZseznam
            // 
            resources.ApplyResources(this.rdbDZseznam, "rdbDZseznam");
            this.rdbDZseznam.Checked = true;
            this.errorProvider.SetError(this.rdbDZseznam, resources.GetString("rdbDZseznam.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbDZseznam, resources.GetString("rdbDZseznam.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbDZseznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbDZseznam.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbDZseznam, resources.GetString("rdbDZseznam.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbDZseznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbDZseznam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbDZseznam, ((int)(resources.GetObject("rdbDZseznam.IconPadding"))));
            this.rdbDZseznam.Name = "rdbDZseznam";
            this.helpProvider.SetShowHelp(this.rdbDZseznam, ((bool)(resources.GetObject("rdbDZseznam.ShowHelp"))));
            this.rdbDZseznam.TabStop = true;
            this.toolTip.SetToolTip(this.rdbDZseznam, resources.GetString("rdbDZseznam.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rdbDZseznam, resources.GetString("rdbDZseznam.ToolTipTitle"));
            this.rdbDZseznam.UseVisualStyleBackColor = true;
            this.rdbDZseznam.CheckedChanged += new System.EventHandler(this.rdbDZseznam_CheckedChanged);
            // 
            // rdbDZpolozek
            // 
            resources.ApplyResources(this.rdbDZpolozek, "rdbDZpolozek");
            this.errorProvider.SetError(this.rdbDZpolozek, resources.GetString("rdbDZpolozek.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbDZpolozek, resources.GetString("rdbDZpolozek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbDZpolozek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbDZpolozek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbDZpolozek, resources.GetString("rdbDZpolozek.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbDZpolozek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbDZpolozek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbDZpolozek, ((int)(resources.GetObject("rdbDZpolozek.IconPadding"))));
            this.rdbDZpolozek.Name = "rdbDZpolozek";
            this.helpProvider.SetShowHelp(this.rdbDZpolozek, ((bool)(resources.GetObject("rdbDZpolozek.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdbDZpolozek, resources.GetString("rdbDZpolozek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rdbDZpolozek, resources.GetString("rdbDZpolozek.ToolTipTitle"));
            this.rdbDZpolozek.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.errorProvider.SetError(this.cislo_sestavy, resources.GetString("cislo_sestavy.Error"));
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.helpProvider.SetHelpKeyword(this.cislo_sestavy, resources.GetString("cislo_sestavy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cislo_sestavy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cislo_sestavy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cislo_sestavy, resources.GetString("cislo_sestavy.HelpString"));
            this.errorProvider.SetIconAlignment(this.cislo_sestavy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cislo_sestavy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cislo_sestavy, ((int)(resources.GetObject("cislo_sestavy.IconPadding"))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            this.helpProvider.SetShowHelp(this.cislo_sestavy, ((bool)(resources.GetObject("cislo_sestavy.ShowHelp"))));
            this.toolTip.SetToolTip(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cislo_sestavy, resources.GetString("cislo_sestavy.ToolTipTitle"));
            // 
            // ucKontroraPRprotiDZ
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panelVyber);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucKontroraPRprotiDZ";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelVyber.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Runs a three-page wizard that replaces one priced item inside a chosen scope of a variant with
 * an item taken from another variant or from a pricing database (DZ), scaled by a coefficient. The
 * constructor finds the enclosing variant, and MyInit fills the variant tree, the DZ list and the
 * two category combos. Page-0 handlers then store the chosen categories (kodPKVleft, kodPKVright),
 * the DZ (kodDZ), the source variant (kodZak) and the picked rows in the lookup boxes' Tag, and
 * PovolPokracovani re-gates Next after each change. Entering page 1 works out which source
 * component types need a counterpart and skips the page when none do; the grid is filled through a
 * modeless picker polled by timer1. Finish passes everything to ZamenPKV in Nahrad. With the
 * archive box checked, source lookups use varArchiv over a connection held in a static field,
 * which Closing clears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Crownwood.Magic.Controls;

using Crownwood.Magic.Menus;

using C1.Win.C1FlexGrid;

using AspeClient.Tools;

using AspeServer.Interface;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Wizard that replaces one price component with another across a scope of the current variant.
    /// Page 0 picks the component to replace, the source of the replacement and the coefficient.
    /// Page 1 pairs component types the source uses but the current calculation formula lacks. Page
    /// 2 shows a summary, and Finish runs the replacement.
    /// </summary>
    public class Zamena_pol_kal : AspeBaseForm
    {

        #region designer

        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// The scope whose items are replaced. It starts as the enclosing variant and is replaced
        /// by whatever vyberObjektu reports; prvek_kod holds its record code.
        /// </summary>
        private AspeServer.Interface.IPrvek prvek;
        private Int32 prvek_kod;
        /// <summary>
        /// The element the wizard was opened on. Nahrad uses its type when a code list is sent, and
        /// OtevriDZ_Click reads its mark.
        /// </summary>
        private AspeServer.Interface.IPrvek prv;
        /// <summary>
        /// The enclosing variant of prv. Nearly all server calls go through it, including the
        /// current calculation formula in KalkVzorec.
        /// </summary>
        private AspeServer.Interface.IVarianta var;
        /// <summary>
        /// Set only when the archive box is checked and the connection succeeds. While the box is
        /// checked, source-side lookups go through it instead of var.
        /// </summary>
        private AspeServer.Interface.IVarianta varArchiv;
        
        private Int32 var_kod;
        
        /// <summary>
        /// Codes handed to the constructor; may be null. When it is non-empty and the scope type is
        /// not prazdny, Nahrad sends it in place of prvek_kod.
        /// </summary>
        private ArrayList kodySeznam;
        
        /// <summary>
        /// Code of the DZ chosen in aspeDbComboSeznamDZ or in the DZ dialog. A value of 0 means
        /// none yet, and OtevriDZ_Click does nothing until it is above 0.
        /// </summary>
        private Int32 kodDZ;
        /// <summary>
        /// Record code of the variant chosen in cbVarianta, the source for a variant-based
        /// replacement; 0 after the archive toggle until a variant is chosen again.
        /// </summary>
        private Int32 kodZak;

        /// <summary>
        /// Category codes 1 to 5 as mapped by VratTypUzluPodleTypuCiselniku. They are set from
        /// comboBox1/comboBox2 or, for agregace, forced to 1 by radioButton2/radioButton4.
        /// </summary>
        private Int32 kodPKVleft;
        private Int32 kodPKVright;
        
        /// <summary>
        /// Item code returned by the DZ dialog. EnVisPravaStrana resets it to 0, and page 0 accepts
        /// a DZ source only when it is above 0.
        /// </summary>
        private Int32 kodPKVrightDZ;
        private System.Data.DataRow drZdz;        

        /// <summary>
        /// Becomes true when page 1 finds nothing to pair. Nahrad then sends empty pairing lists,
        /// and Back from the summary returns straight to page 0.
        /// </summary>
        bool preskocParovani = true;

        /// <summary>
        /// kontrola jestli došlo ke zòmnìnì PKV - pokud ano bude vrácen dialogresult pøi provedeni kalkulace
        /// </summary>
        bool doslo_ke_zmene;

        /// <summary>
        /// One table with columns popis, kod, typ_ciselniku, pkv_new and k_pkv_new, rebuilt on
        /// every entry to page 1. It stays null until then, so page 1 keeps Next disabled without
        /// it.
        /// </summary>
        System.Data.DataSet dsParovaniPKV;

        //nacten z databaze, tabulky "c_kv_pkv" a "c_kv_typy"
        System.Data.DataSet dsPKV;

        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
        public AspeClient.SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        private Panel panel4;
        private OpenFileDialog openFileDialog2;
        private AspeClient.SdileneCtrls.VyberObjektu vyberObjektu;
        private Panel groupBox1;
        private WizardPage wizardPage3;
        private WizardPage wizardPage4;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        /// <summary>
        /// Polls _fPkv after it is shown modeless and is switched off once the picker is hidden.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        /// <summary>
        /// A single picker instance reused for every pairing row; _Nastav reconfigures it before
        /// each use.
        /// </summary>
        private AspeClient.DatoveZakladny.fTreeListPKV _fPkv = new AspeClient.DatoveZakladny.fTreeListPKV();
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbVarianta;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucPKVl;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucPKVp;
        private CheckBox checkBoxArchiv;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxDZ;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Created on the first DZ pick and kept, so later openings reuse the same dialog.
        /// </summary>
        private AspeClient.DatoveZakladny.CiselnikDZ cisDZ;

        #region konstruktors

        /// <summary>
        /// ip is the element the wizard was opened on and al an optional list of codes. ip itself
        /// or one of its ancestors must be a variant.
        /// </summary>
        public Zamena_pol_kal(AspeServer.Interface.IPrvek ip, ArrayList al)
        {
            // The designer controls must exist before any of the steps below touch them.
            InitializeComponent();

            wizardControl1.TabControl.Dock = DockStyle.Fill;

            // Reads the first row of the first table, so the global parameters are expected to
            // return at least one row.
            System.Data.DataSet ds_aspespravce = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            // The archive option is offered only when the global parameters hold a non-null
            // archiv_db value.
            if (ds_aspespravce.Tables[0].Rows[0]["archiv_db"] != (object)System.DBNull.Value)
            {
                // databaze archivů je nastavena
                checkBoxArchiv.Visible = true;
            }
            else
            {
                checkBoxArchiv.Visible = false;
            }            

            this.prv = ip;
            
            // al is stored as given. MyInit and Nahrad test it for null and emptiness before use.
            this.kodySeznam = al;

            // Walks up the parents to the enclosing variant. The variant code also becomes the
            // default scope (prvek, prvek_kod), so without a narrower choice the whole variant is
            // processed.
            var ip1 = this.prv;
            while (ip1 != null && ip1.TypPrvku != AspeSdilene.Enums.TYP_UZLU.varianta) ip1 = ip1.Parent;

            // If no ancestor is a variant, the form is closed.
            if (ip1 == null) { wizardControl1_CancelClick(this, EventArgs.Empty); return; }
            else
            {
                // At this point ip1 is of type varianta, so the cast to IVarianta is expected to
                // succeed.
                this.var = (AspeServer.Interface.IVarianta)ip1;
            
                var_kod = this.var.KodVety;
            
                this.prvek = ip1;
            
                this.prvek_kod = this.var_kod;
            }

            // Reached only when a variant was found, because the other branch returns first.
            MyInit();
        }

        #endregion

        #region init

        /// <summary>
        /// The six images must be added in this order because tree nodes refer to them by index.
        /// The root uses 0, organisational units use 1 to 3 by depth, contracts use 4 and variants
        /// use 5.
        /// </summary>
        private void MyInit()
        {
            // The form starts unchanged; only a successful Nahrad sets this to true.
            doslo_ke_zmene = false;
            // Attached here rather than in the designer. It therefore fires for the FillCombo call
            // in NaplnComboBoxSeznamDZ just below.
            this.aspeDbComboSeznamDZ.SelectedValueChanged += new EventHandler(aspeDbComboSeznamDZ_SelectedValueChanged);
            // An image is skipped when VratImage returns null, and every later index then refers
            // to the wrong picture.
            Image img = AspeClient.Tools.SdileneObjekty.VratImage("fi");
            if (img != null) cbVarianta.ImageList.Images.Add(img);

            img = AspeClient.Tools.SdileneObjekty.VratImage("za");
            if (img != null) cbVarianta.ImageList.Images.Add(img);

            img = AspeClient.Tools.SdileneObjekty.VratImage("pj");
            if (img != null) cbVarianta.ImageList.Images.Add(img);

            img = AspeClient.Tools.SdileneObjekty.VratImage("ok");
            if (img != null) cbVarianta.ImageList.Images.Add(img);

            img = AspeClient.Tools.SdileneObjekty.VratImage((int)AspeSdilene.Enums.TYP_UZLU.cenovaLista);
            if (img != null) cbVarianta.ImageList.Images.Add(img);

            img = AspeClient.Tools.SdileneObjekty.VratImage((int)AspeSdilene.Enums.TYP_UZLU.pricelistLibrary);
            if (img != null) cbVarianta.ImageList.Images.Add(img);


            // The tree always starts from the root unit of the current database; the archive
            // toggle replaces it with the archive root.
            IUtvar iutvar1 = AspeClient.modulAspe.GlobalObj.modulAspeI.VratRootUtvar();
            TreeNode tn = new TreeNode(iutvar1.VratPopisDoStromu());
            tn.Tag = iutvar1;
            // The "*" child is a placeholder that gives the node an expand glyph.
            // cbVarianta_BeforeTreeExpand replaces it with the real children on first expand.
            tn.Nodes.Add("*");
            tn.ImageIndex = 0;
            cbVarianta.Nodes.Add(tn);

            // Needs the root node added just above, because it starts from
            // cbVarianta.TreeView.Nodes[0].
            najdiVariantu();

            
            // Fills the DZ list, or disables the DZ option when the variant offers none.
            NaplnComboBoxSeznamDZ();
            NaplnTypyPKV();

            // This must run after NaplnTypyPKV. Checking these buttons raises their CheckedChanged
            // handlers, which read kodPKVleft and kodPKVright from the combo boxes' SelectedValue.
            this.radioButton1.Checked = this.radioButton3.Checked = this.radioButton6.Checked = true;

            // Sets the initial Next and Finish state for page 0, with nothing picked yet.
            PovolPokracovani();

            // Applies the right-side visibility for the radio buttons checked above and clears any
            // right-side pick.
            EnVisPravaStrana();

            vyberObjektu.VyberJenPoslednichObjektu = false;
            // The object picker is bound to the enclosing variant, so its scopes stay inside it.
            vyberObjektu.InicializujVariantu(this.var.KodVety);
            vyberObjektu.StavebniDilyEnabled = true;

            //false = nabírá z vybraných položek, nenabírá z vyplnìného rozpoètu nebo kusovníku
            vyberObjektu.vyberZeSeznamu = (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.prazdny) && (kodySeznam != null) && (kodySeznam.Count > 0);
        }

        #region nacti data z databaze
        private void NaplnComboBoxSeznamDZ()
        {
            // The list is asked of the current variant; the archive toggle later refills it from
            // varArchiv.
            System.Data.DataTable seznam = this.var.VratSeznamDostupnychDZ();

            // With no DZ available, the DZ option is turned off and unchecked, which leaves the
            // variant source as the only choice.
            if (seznam == null || seznam.Rows.Count == 0)
            {
                radioButton5.Enabled = aspeDbComboSeznamDZ.Enabled = radioButton5.Checked = false;
                return;
            }
            aspeDbComboSeznamDZ.FillCombo(seznam);


            
        }
        #endregion

        #region pomocne metody

        /// <summary>
        /// Codes 2 to 5 follow the mapping in VratTypUzluPodleTypuCiselniku. Code 1 (agregace) is
        /// not listed here; it is set directly by radioButton2 and radioButton4.
        /// </summary>
        private void NaplnTypyPKV()
        {
            // Builds a two-column table in code (display nazev, value kod) with the four item
            // categories 2 to 5.
            System.Data.DataTable seznam = new System.Data.DataTable("pkv");

            seznam.Columns.Add("nazev", typeof(string));
            seznam.Columns.Add("kod", typeof(int));

            System.Data.DataRow r = seznam.NewRow();
            r["kod"] = 2;
            r["nazev"] = StringResource.GetString("strHmoty");
            seznam.Rows.Add(r);

            r = seznam.NewRow();
            r["kod"] = 3;
            r["nazev"] = StringResource.GetString("strProfese");
            seznam.Rows.Add(r);

            r = seznam.NewRow();
            r["kod"] = 4;
            r["nazev"] = StringResource.GetString("strStroje");
            seznam.Rows.Add(r);

            r = seznam.NewRow();
            r["kod"] = 5;
            r["nazev"] = StringResource.GetString("strOstatni");
            seznam.Rows.Add(r);

            // Each combo box gets its own copy of the table. With one shared DataSource they would
            // share a binding position, so choosing a type on one side would change the other.
            System.Data.DataTable seznam1 = seznam.Copy();

            // Four rows were just added, so this enables the combos and their radio buttons.
            comboBox1.Enabled = comboBox2.Enabled = radioButton1.Enabled = radioButton3.Enabled = seznam.Rows.Count > 0;

            comboBox1.DisplayMember = "nazev";
            comboBox1.ValueMember = "kod";
            comboBox1.DataSource = seznam;

            comboBox2.DisplayMember = "nazev";
            comboBox2.ValueMember = "kod";
            comboBox2.DataSource = seznam1;

            if (seznam.Rows.Count > 0)
            {
                // Both sides start on the first row, code 2 (strHmoty).
                comboBox1.SelectedIndex = comboBox2.SelectedIndex = 0;
            }
                
        }

        /// <summary>
        /// najde a selectne v comboboxu odpovidajici variantu StavbyCeny
        /// </summary>
        private void najdiVariantu()
        {
            // Collects the chain from the variant up to the root. It is then walked top-down, so
            // each level's children are loaded before the next level is searched.
            ArrayList al = new ArrayList();
            
            

            // Starts from the enclosing variant, not from the element the wizard was opened on.
            IPrvek jp = var;
            while (jp != null)
            {
                al.Add(jp);
                jp = jp.Parent;
            }

            // The last entry is the root unit, which is already the single top node of the tree.
            al.RemoveAt(al.Count - 1);//rootUtvar zahodim

            bool nalezeno = false;

            // The root node added in MyInit or by the archive toggle's unchecked branch.
            TreeNode node = cbVarianta.TreeView.Nodes[0];
            TreeViewCancelEventArgs ea = new TreeViewCancelEventArgs(node, false, TreeViewAction.Expand);
            // Calls the expand handler directly so that the lazy children are loaded. The node
            // itself is not expanded on screen.
            cbVarianta_BeforeTreeExpand(null, ea);

            try
            {
                // If a level finds no matching node, node stays unchanged and the next level
                // searches the same children again.
                for (int i = al.Count - 1; i >= 0; i--)
                {
                    jp = al[i] as IPrvek;

                    switch (jp.TypPrvku)
                    {
                        case (AspeSdilene.Enums.TYP_UZLU.utvar):

                            foreach (TreeNode tn in node.Nodes)
                            {
                                // A unit matches on its record code; the as-casts rely on the type
                                // check in the same condition.
                                if (tn.Tag != null && tn.Tag is IPrvek && (tn.Tag as IPrvek).TypPrvku == AspeSdilene.Enums.TYP_UZLU.utvar && (tn.Tag as IUtvar).KodVety == (jp as IUtvar).KodVety)
                                {
                                    ea = new TreeViewCancelEventArgs(tn, false, TreeViewAction.Expand);
                                    cbVarianta_BeforeTreeExpand(null, ea);
                                    // The search continues one level down from the matched node,
                                    // whose children were just loaded.
                                    node = tn;
                                    break;
                                }
                            }
                            break;

                        case AspeSdilene.Enums.TYP_UZLU.zakazka:


                            foreach (TreeNode tn in node.Nodes)
                            {
                                if (tn.Tag != null && tn.Tag is IPrvek && (tn.Tag as IPrvek).TypPrvku == AspeSdilene.Enums.TYP_UZLU.zakazka && (tn.Tag as IZakazka).KodVety == (jp as IZakazka).KodVety)
                                {
                                    ea = new TreeViewCancelEventArgs(tn, false, TreeViewAction.Expand);
                                    cbVarianta_BeforeTreeExpand(null, ea);
                                    node = tn;
                                    break;
                                }
                            }
                            break;

                        case AspeSdilene.Enums.TYP_UZLU.varianta:

                            foreach (TreeNode tn in node.Nodes)
                            {
                                if (tn.Tag != null && tn.Tag is IPrvek && (tn.Tag as IPrvek).TypPrvku == AspeSdilene.Enums.TYP_UZLU.varianta && (tn.Tag as IVarianta).KodVety == (jp as IVarianta).KodVety)
                                {
                                    // Only the variant level selects a node; higher levels only
                                    // expand and descend.
                                    cbVarianta.SelectedNode = tn;
                                    nalezeno = true;
                                    break;
                                }
                            }
                            break;

                        // Any other node type ends the search. The finally block still runs and
                        // collapses the tree, because nalezeno is false.
                        default: return;
                    }
                }
            }
            finally 
            {
                // When the variant was not found, the tree shows only the expanded root, not a
                // half-expanded path.
                if (!nalezeno)
                {
                    cbVarianta.TreeView.CollapseAll();
                    cbVarianta.TreeView.Nodes[0].Expand();
                }
            }

            
        }

        #endregion

        #endregion

        #region disposing

        /// <summary>
        /// Standard disposal of the designer container; the other fields are not disposed here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zamena_pol_kal));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucAutoLookUpTextBoxDZ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucPKVp = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucPKVl = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.vyberObjektu = new AspeClient.SdileneCtrls.VyberObjektu();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxArchiv = new System.Windows.Forms.CheckBox();
            this.cbVarianta = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.wizardPage4.SuspendLayout();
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
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.errorProvider.SetError(this.wizardControl1, resources.GetString("wizardControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.wizardControl1, resources.GetString("wizardControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardControl1, resources.GetString("wizardControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardControl1, ((int)(resources.GetObject("wizardControl1.IconPadding"))));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardControl1, resources.GetString("wizardControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3,
            this.wizardPage4});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel1);
            this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
            this.wizardPage1.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ucAutoLookUpTextBoxDZ);
            this.panel1.Controls.Add(this.ucPKVp);
            this.panel1.Controls.Add(this.ucPKVl);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.c1TextBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel4);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxDZ
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxDZ, "ucAutoLookUpTextBoxDZ");
            this.ucAutoLookUpTextBoxDZ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUpTextBoxDZ, resources.GetString("ucAutoLookUpTextBoxDZ.Error"));
            this.ucAutoLookUpTextBoxDZ.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxDZ.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUpTextBoxDZ, resources.GetString("ucAutoLookUpTextBoxDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUpTextBoxDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUpTextBoxDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUpTextBoxDZ, resources.GetString("ucAutoLookUpTextBoxDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUpTextBoxDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUpTextBoxDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUpTextBoxDZ, ((int)(resources.GetObject("ucAutoLookUpTextBoxDZ.IconPadding"))));
            this.ucAutoLookUpTextBoxDZ.Name = "ucAutoLookUpTextBoxDZ";
            this.ucAutoLookUpTextBoxDZ.ReadOnly = false;
            this.ucAutoLookUpTextBoxDZ.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxDZ.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxDZ, ((bool)(resources.GetObject("ucAutoLookUpTextBoxDZ.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucAutoLookUpTextBoxDZ, resources.GetString("ucAutoLookUpTextBoxDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxDZ, resources.GetString("ucAutoLookUpTextBoxDZ.ToolTipTitle"));
            this.ucAutoLookUpTextBoxDZ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.zdrojDat;
            this.ucAutoLookUpTextBoxDZ.OnThreeDotButtonClick  += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(OtevriDZ_Click);
            // 
            // ucPKVp
            // 
            resources.ApplyResources(this.ucPKVp, "ucPKVp");
            this.ucPKVp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucPKVp, resources.GetString("ucPKVp.Error"));
            this.ucPKVp.ExpressionFilter = null;
            this.ucPKVp.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucPKVp, resources.GetString("ucPKVp.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucPKVp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucPKVp.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucPKVp, resources.GetString("ucPKVp.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucPKVp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPKVp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucPKVp, ((int)(resources.GetObject("ucPKVp.IconPadding"))));
            this.ucPKVp.Name = "ucPKVp";
            this.ucPKVp.ReadOnly = false;
            this.ucPKVp.SecondTextBoxVisible = true;
            this.ucPKVp.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucPKVp, ((bool)(resources.GetObject("ucPKVp.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucPKVp, resources.GetString("ucPKVp.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucPKVp, resources.GetString("ucPKVp.ToolTipTitle"));
            this.ucPKVp.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.zdrojDat;
            this.ucPKVp.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(ucPKVp_OnThreeDotButtonClick);
            // 
            // ucPKVl
            // 
            resources.ApplyResources(this.ucPKVl, "ucPKVl");
            this.ucPKVl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucPKVl, resources.GetString("ucPKVl.Error"));
            this.ucPKVl.ExpressionFilter = null;
            this.ucPKVl.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucPKVl, resources.GetString("ucPKVl.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucPKVl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucPKVl.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucPKVl, resources.GetString("ucPKVl.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucPKVl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPKVl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucPKVl, ((int)(resources.GetObject("ucPKVl.IconPadding"))));
            this.ucPKVl.Name = "ucPKVl";
            this.ucPKVl.ReadOnly = false;
            this.ucPKVl.SecondTextBoxVisible = true;
            this.ucPKVl.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucPKVl, ((bool)(resources.GetObject("ucPKVl.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucPKVl, resources.GetString("ucPKVl.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucPKVl, resources.GetString("ucPKVl.ToolTipTitle"));
            this.ucPKVl.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.zdrojDat;
            this.ucPKVl.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(ucPKV_OnThreeDotButtonClick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.vyberObjektu);
            this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // vyberObjektu
            // 
            resources.ApplyResources(this.vyberObjektu, "vyberObjektu");
            this.errorProvider.SetError(this.vyberObjektu, resources.GetString("vyberObjektu.Error"));
            this.helpProvider.SetHelpKeyword(this.vyberObjektu, resources.GetString("vyberObjektu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.vyberObjektu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("vyberObjektu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.vyberObjektu, resources.GetString("vyberObjektu.HelpString"));
            this.errorProvider.SetIconAlignment(this.vyberObjektu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vyberObjektu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.vyberObjektu, ((int)(resources.GetObject("vyberObjektu.IconPadding"))));
            this.vyberObjektu.KodObjektu = -1;
            this.vyberObjektu.KodStavDilu = -1;
            this.vyberObjektu.Name = "vyberObjektu";
            this.helpProvider.SetShowHelp(this.vyberObjektu, ((bool)(resources.GetObject("vyberObjektu.ShowHelp"))));
            this.toolTip.SetToolTip(this.vyberObjektu, resources.GetString("vyberObjektu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.vyberObjektu, resources.GetString("vyberObjektu.ToolTipTitle"));
            this.vyberObjektu.VyberJenPoslednichObjektu = false;
            this.vyberObjektu.VyberObj = true;
            this.vyberObjektu.VyberVar = true;
            this.vyberObjektu.vyberZeSeznamu = false;
            this.vyberObjektu.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektu.ZmenaObjektu(this.vyberObjektu_zmenenObjekt);
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "#########0.000";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(decimal);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBox1, resources.GetString("c1TextBox1.Error"));
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox1, resources.GetString("c1TextBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox1, resources.GetString("c1TextBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox1, ((int)(resources.GetObject("c1TextBox1.IconPadding"))));
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            this.c1TextBox1.WordWrap = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.radioButton1);
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
            this.comboBox1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
            this.comboBox1.Name = "comboBox1";
            this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.errorProvider.SetError(this.radioButton2, resources.GetString("radioButton2.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton2, resources.GetString("radioButton2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton2, resources.GetString("radioButton2.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton2, ((int)(resources.GetObject("radioButton2.IconPadding"))));
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.errorProvider.SetError(this.radioButton1, resources.GetString("radioButton1.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton1, resources.GetString("radioButton1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton1, resources.GetString("radioButton1.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton1, ((int)(resources.GetObject("radioButton1.IconPadding"))));
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.comboBox2);
            this.panel3.Controls.Add(this.radioButton4);
            this.panel3.Controls.Add(this.radioButton3);
            this.errorProvider.SetError(this.panel3, resources.GetString("panel3.Error"));
            this.helpProvider.SetHelpKeyword(this.panel3, resources.GetString("panel3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel3, resources.GetString("panel3.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel3, ((int)(resources.GetObject("panel3.IconPadding"))));
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBox2, resources.GetString("comboBox2.Error"));
            this.comboBox2.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBox2, resources.GetString("comboBox2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox2, resources.GetString("comboBox2.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox2, ((int)(resources.GetObject("comboBox2.IconPadding"))));
            this.comboBox2.Name = "comboBox2";
            this.toolTip.SetToolTip(this.comboBox2, resources.GetString("comboBox2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox2, resources.GetString("comboBox2.ToolTipTitle"));
            this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedValueChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.errorProvider.SetError(this.radioButton4, resources.GetString("radioButton4.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton4, resources.GetString("radioButton4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton4, resources.GetString("radioButton4.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton4, ((int)(resources.GetObject("radioButton4.IconPadding"))));
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton4, resources.GetString("radioButton4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.errorProvider.SetError(this.radioButton3, resources.GetString("radioButton3.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton3, resources.GetString("radioButton3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton3, resources.GetString("radioButton3.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton3, ((int)(resources.GetObject("radioButton3.IconPadding"))));
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.checkBoxArchiv);
            this.panel4.Controls.Add(this.cbVarianta);
            this.panel4.Controls.Add(this.radioButton6);
            this.panel4.Controls.Add(this.radioButton5);
            this.panel4.Controls.Add(this.aspeDbComboSeznamDZ);
            this.errorProvider.SetError(this.panel4, resources.GetString("panel4.Error"));
            this.helpProvider.SetHelpKeyword(this.panel4, resources.GetString("panel4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel4, resources.GetString("panel4.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel4, ((int)(resources.GetObject("panel4.IconPadding"))));
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // checkBoxArchiv
            // 
            resources.ApplyResources(this.checkBoxArchiv, "checkBoxArchiv");
            this.errorProvider.SetError(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBoxArchiv, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxArchiv.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBoxArchiv, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxArchiv.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxArchiv, ((int)(resources.GetObject("checkBoxArchiv.IconPadding"))));
            this.checkBoxArchiv.Name = "checkBoxArchiv";
            this.toolTip.SetToolTip(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.ToolTip"));
            this.toolTip.SetToolTipTitle(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.ToolTipTitle"));
            this.checkBoxArchiv.UseVisualStyleBackColor = true;
            this.checkBoxArchiv.CheckedChanged += new System.EventHandler(this.checkBoxArchiv_CheckedChanged);
            // 
            // cbVarianta
            // 
            resources.ApplyResources(this.cbVarianta, "cbVarianta");
            this.cbVarianta.DropDownHeight = 300;
            this.cbVarianta.DropDownWidth = 350;
            this.errorProvider.SetError(this.cbVarianta, resources.GetString("cbVarianta.Error"));
            this.helpProvider.SetHelpKeyword(this.cbVarianta, resources.GetString("cbVarianta.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVarianta.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbVarianta, resources.GetString("cbVarianta.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVarianta.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbVarianta, ((int)(resources.GetObject("cbVarianta.IconPadding"))));
            this.cbVarianta.Name = "cbVarianta";
            this.cbVarianta.SelectedNode = null;
            this.toolTip.SetToolTip(this.cbVarianta, resources.GetString("cbVarianta.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbVarianta, resources.GetString("cbVarianta.ToolTipTitle"));
            this.cbVarianta.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cbVarianta_BeforeSelect);
            this.cbVarianta.BeforeTreeExpand += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeTreeExpand(this.cbVarianta_BeforeTreeExpand);
            this.cbVarianta.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cbVarianta_SelectedIndexChanged);
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.errorProvider.SetError(this.radioButton6, resources.GetString("radioButton6.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton6, resources.GetString("radioButton6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton6, resources.GetString("radioButton6.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton6, ((int)(resources.GetObject("radioButton6.IconPadding"))));
            this.radioButton6.Name = "radioButton6";
            this.helpProvider.SetShowHelp(this.radioButton6, ((bool)(resources.GetObject("radioButton6.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton6, resources.GetString("radioButton6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton6, resources.GetString("radioButton6.ToolTipTitle"));
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.errorProvider.SetError(this.radioButton5, resources.GetString("radioButton5.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton5, resources.GetString("radioButton5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton5, resources.GetString("radioButton5.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton5, ((int)(resources.GetObject("radioButton5.IconPadding"))));
            this.radioButton5.Name = "radioButton5";
            this.helpProvider.SetShowHelp(this.radioButton5, ((bool)(resources.GetObject("radioButton5.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton5, resources.GetString("radioButton5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton5, resources.GetString("radioButton5.ToolTipTitle"));
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // aspeDbComboSeznamDZ
            // 
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.Error"));
            this.helpProvider.SetHelpKeyword(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspeDbComboSeznamDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspeDbComboSeznamDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.aspeDbComboSeznamDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspeDbComboSeznamDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspeDbComboSeznamDZ, ((int)(resources.GetObject("aspeDbComboSeznamDZ.IconPadding"))));
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTip(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.c1FlexGrid1);
            this.errorProvider.SetError(this.wizardPage3, resources.GetString("wizardPage3.Error"));
            this.wizardPage3.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage3, resources.GetString("wizardPage3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage3, resources.GetString("wizardPage3.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage3, ((int)(resources.GetObject("wizardPage3.IconPadding"))));
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardPage3, resources.GetString("wizardPage3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
            this.c1FlexGrid1.ExtendLastCol = true;
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
            this.c1FlexGrid1.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGrid1_KeyDownEdit);
            this.c1FlexGrid1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellChanged);
            this.c1FlexGrid1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.c1FlexGrid1_OwnerDrawCell);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.richTextBox1);
            this.errorProvider.SetError(this.wizardPage4, resources.GetString("wizardPage4.Error"));
            this.wizardPage4.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage4, resources.GetString("wizardPage4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage4, resources.GetString("wizardPage4.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage4, ((int)(resources.GetObject("wizardPage4.IconPadding"))));
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardPage4, resources.GetString("wizardPage4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.errorProvider.SetError(this.richTextBox1, resources.GetString("richTextBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.richTextBox1, resources.GetString("richTextBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.richTextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("richTextBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.richTextBox1, resources.GetString("richTextBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.richTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.richTextBox1, ((int)(resources.GetObject("richTextBox1.IconPadding"))));
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTip(this.richTextBox1, resources.GetString("richTextBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // openFileDialog2
            // 
            resources.ApplyResources(this.openFileDialog2, "openFileDialog2");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Zamena_pol_kal
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "Zamena_pol_kal";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Zamena_pol_kal_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.wizardPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// enable/disable pravou cast, viditelnost combo/ucDZ;   enable/disable tlacitko pokracuj
        /// </summary>
        private void PovolPokracovani()
        {
            // Next and Finish state must be recomputed whenever a selection changes. Each handler
            // that changes a pick ends by calling this.
            switch (wizardControl1.SelectedIndex)
            {
                // Page 0, the selection page.
                case 0://modif. wizard page
                    // Page 0 needs a left item row and one of two right-side sources. For a
                    // variant source, ucPKVp must hold a row; for a pricing database, a DZ item
                    // code above 0 is needed.
                    wizardControl1.NextButton.Enabled = (ucPKVl.likeTextBox.Tag != null && ucPKVl.likeTextBox.Tag is System.Data.DataRow) && (
                        (radioButton6.Checked && ucPKVp.likeTextBox.Tag != null && ucPKVp.likeTextBox.Tag is System.Data.DataRow)
                        || (radioButton5.Checked && kodPKVrightDZ > 0));
                    // Both sides are required: an item to replace and a source for the
                    // replacement.
                    break;

                case 1:

                    // Page 1, the pairing page.
                    bool ok = true;

                    // A pairing row whose k_pkv_new is still DBNull is not an int, so one unpaired
                    // row keeps Next disabled. An empty table leaves ok true.
                    if (dsParovaniPKV != null)
                    {
                        foreach (System.Data.DataRow r in dsParovaniPKV.Tables[0].Rows)
                        {
                            if (!(r["k_pkv_new"] is int)) { ok = false; }
                        }
                    }
                    else
                    {
                        // The pairing table has not been built yet, so Next stays disabled.
                        ok = false;
                    }

                    wizardControl1.NextButton.Enabled = ok;
                    break;

                // On the summary page, Finish is the only way forward.
                default: wizardControl1.NextButton.Enabled = false;
                    break;
            }

            // Finish is enabled only on the summary page (index 2).
            wizardControl1.FinishButton.Enabled = wizardControl1.SelectedIndex > 1;
        }
        /// <summary>
        /// visible/hide comboboxu v pravé èásti
        /// </summary>
        private void EnVisPravaStrana()
        {            
            
            // Resets every right-side choice. A previously picked item belongs to the previous
            // source, type or variant and would otherwise be sent with the new one.
            kodPKVrightDZ = 0;
            // drZdz and kodPKVrightDZ belong together; clearing both keeps the summary and Nahrad
            // from using an old DZ item.
            drZdz = null;
            ucPKVp.likeTextBox.Tag = null;
            ucPKVp.likeTextBox.Text = String.Empty;
            ucAutoLookUpTextBoxDZ.likeTextBox.Text = "";

            // radioButton6 selects a variant as the source and shows the variant tree with its
            // item lookup; radioButton5 selects a DZ and shows the DZ list with its item lookup.
            cbVarianta.Visible = ucPKVp.Visible = radioButton6.Checked;
            aspeDbComboSeznamDZ.Visible = ucAutoLookUpTextBoxDZ.Visible = radioButton5.Checked;
            
            // The type list applies only to radioButton3; radioButton4 stands for agregace and
            // needs no list.
            comboBox2.Visible = radioButton3.Checked;

            // Clearing the picks can disable Next, so the state is recomputed here.
            PovolPokracovani();
        }
        
        /// <summary>
        /// Writes three styled blocks to the summary: the item to replace, the replacement item and
        /// the coefficient.
        /// </summary>
        private void VyplnPrehled()
        {
            string tmpS = "";

            // Cleared first because NastaveVzhledTextu styles from the current text length.
            richTextBox1.Text = "";
            NastaveVzhledTextu(StringResource.GetString("strZamenitPolozku"), Color.Red, FontStyle.Bold);
            NastaveVzhledTextu("->", Color.Blue, FontStyle.Bold);

            // The left Tag is known to be a DataRow here, because Next on page 0 is enabled only
            // when it is.
            tmpS = (ucPKVl.likeTextBox.Tag as System.Data.DataRow)["znacka"].ToString();
            NastaveVzhledTextu(tmpS.Trim() + " - ", Color.Black, FontStyle.Regular);

            tmpS = (ucPKVl.likeTextBox.Tag as System.Data.DataRow)["nazev"].ToString();
            NastaveVzhledTextu(tmpS.Trim() + "\n\n", Color.Black, FontStyle.Regular);



            NastaveVzhledTextu(StringResource.GetString("strPolozkou") + ":\n", Color.Red, FontStyle.Bold);
            NastaveVzhledTextu("->", Color.Blue, FontStyle.Bold);

            // With a pricing-database source, the right item comes from drZdz, filled by
            // OtevriDZ_Click; otherwise it comes from the row picked for ucPKVp.
            if (radioButton5.Checked)
            {
                // VratString returns the given default "" for a missing row or column, so a null
                // drZdz yields an empty mark.
                tmpS = AspeClient.Rozpocet.DBHelper.VratString(drZdz, "znacka", "");
                NastaveVzhledTextu(tmpS.Trim() + " - ", Color.Black, FontStyle.Regular);

                tmpS = AspeClient.Rozpocet.DBHelper.VratString(drZdz, "nazev", "");
                NastaveVzhledTextu(tmpS.Trim() + "\n\n", Color.Black, FontStyle.Regular);
            }
            else
            {
                // The variant branch expects ucPKVp.likeTextBox.Tag to hold the row picked in
                // ucPKVp_OnThreeDotButtonClick.
                tmpS = (ucPKVp.likeTextBox.Tag as System.Data.DataRow)["znacka"].ToString();
                NastaveVzhledTextu(tmpS.Trim() + " - ", Color.Black, FontStyle.Regular);

                tmpS = (ucPKVp.likeTextBox.Tag as System.Data.DataRow)["nazev"].ToString();
                NastaveVzhledTextu(tmpS.Trim() + "\n\n", Color.Black, FontStyle.Regular);
            }



            NastaveVzhledTextu(StringResource.GetString("strKoeficientPrepoctu"), Color.Red, FontStyle.Bold);
            NastaveVzhledTextu("->", Color.Blue, FontStyle.Bold);
            // The coefficient is shown as held by c1TextBox1. The designer starts it at 1.000
            // (1000 with scale 3).
            NastaveVzhledTextu(c1TextBox1.Value.ToString().Trim() + "\n\n", Color.Black, FontStyle.Regular);
            
            
        }
        
        /// <summary>
        /// Appends text and styles only the appended range. For example, with 12 characters
        /// present, appending "-&gt;" selects start 12, length 2.
        /// </summary>
        private void NastaveVzhledTextu(string text, Color barva, FontStyle font)
        {
            // The length before appending is the start of the new range.
            Int32 delka = richTextBox1.Text.Length;
            richTextBox1.SuspendLayout();
            richTextBox1.AppendText(text);
            richTextBox1.SelectionStart = delka;
            richTextBox1.SelectionLength = richTextBox1.Text.Length - delka;
            // A new Font with the control's default family and size, in the requested style.
            richTextBox1.SelectionFont = new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size, font);
            richTextBox1.SelectionColor = barva;
            richTextBox1.ResumeLayout();
        }
        
        /// <summary>
        /// nahradi polozku, verifikuje zda jsou zvoleny potrebne polozky
        /// </summary>
        private void Nahrad()
        {
            // Reads the left item's mark, unit code and unit price from the picked row. An empty
            // unit becomes -1 and an empty price becomes 0.
            string odpady_znacka = (this.ucPKVl.likeTextBox.Tag as System.Data.DataRow)["znacka"].ToString();
            // k_mj and jc are turned into text and parsed back, so an empty or DBNull value
            // becomes the empty string and takes the default below.
            string tmp1 = (this.ucPKVl.likeTextBox.Tag as System.Data.DataRow)["k_mj"].ToString();
            string tmp2 = (this.ucPKVl.likeTextBox.Tag as System.Data.DataRow)["jc"].ToString();

            // Int32.Parse throws on any non-empty text that is not a whole number.
            Int32 k_mj = tmp1 != "" ? Int32.Parse(tmp1) : -1;
            decimal jc = tmp2 != "" ? Convert.ToDecimal(tmp2) : 0.0M;

            // Stays true unless ZamenPKV returns false or an exception is caught.
            bool rEx = true;

            // The wait cursor is reset in finally, even when the call throws.
            WaitingCursor(this, true);

            ArrayList alKody = new ArrayList();
            ArrayList alKRight = new ArrayList();

            // When pairing was skipped, both lists stay empty. Otherwise alKody[i] is paired with
            // alKRight[i], in table order. Next was enabled only when every k_pkv_new held an int.
            if (!this.preskocParovani)
            {
                // Each row contributes its source type code and its chosen counterpart code at the
                // same index in the two lists.
                foreach (System.Data.DataRow dr in this.dsParovaniPKV.Tables[0].Rows)
                {
                    // Both casts expect int values; Next on page 1 was enabled only when k_pkv_new
                    // held one.
                    alKody.Add((int)dr["kod"]);
                    alKRight.Add((int)dr["k_pkv_new"]);
                }
            }

            try
            {
                // A non-empty list of codes given to the constructor is sent as the scope instead
                // of a single element code.
                if (vyberObjektu.vyberZeSeznamu)
                {
                    // For a pricing-database source, the node type is derived from kodPKVright and
                    // the item is kodPKVrightDZ. For a variant source, the type is varianta and
                    // the item is the "kod" of the row kept in ucPKVp.Tag.
                    if (radioButton5.Checked) { rEx = this.var.ZamenPKV(kodySeznam, prv.TypPrvku, odpady_znacka, k_mj, jc, kodPKVleft, VratTypUzluPodleTypuCiselniku(kodPKVright), kodPKVrightDZ, (decimal)c1TextBox1.Value, alKody, alKRight, checkBoxArchiv.Checked); }
                    else { rEx = this.var.ZamenPKV(kodySeznam, prv.TypPrvku, odpady_znacka, k_mj, jc, kodPKVleft, AspeSdilene.Enums.TYP_UZLU.varianta, (Int32)(((System.Data.DataRow)ucPKVp.Tag)["kod"]), (decimal)c1TextBox1.Value, alKody, alKRight, checkBoxArchiv.Checked); }
                }
                else
                {
                    // Without a code list, the scope is the single element from vyberObjektu, or
                    // the variant by default.
                    if (radioButton5.Checked) { rEx = this.var.ZamenPKV(prvek_kod, prvek.TypPrvku, odpady_znacka, k_mj, jc, kodPKVleft, VratTypUzluPodleTypuCiselniku(kodPKVright), kodPKVrightDZ, (decimal)c1TextBox1.Value, alKody, alKRight, checkBoxArchiv.Checked); }
                    else { rEx = this.var.ZamenPKV(prvek_kod, prvek.TypPrvku, odpady_znacka, k_mj, jc, kodPKVleft, AspeSdilene.Enums.TYP_UZLU.varianta, (Int32)(((System.Data.DataRow)ucPKVp.Tag)["kod"]), (decimal)c1TextBox1.Value, alKody, alKRight, checkBoxArchiv.Checked); }
                }           
            }
            catch (Exception ex)
            {
                // rEx is set to false so that the failure message in finally is shown before the
                // exception propagates.
                rEx = false;
                throw ex;
            }
            finally
            {
                WaitingCursor(this, false);

                // Both outcomes return to page 0.
                if (rEx == false)
                {
                    // The wizard returns to page 0 with every pick kept, so the user can adjust
                    // and try again.
                    MessageBox.Show(StringResource.GetString("strOperaceSelhala"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    wizardControl1.SelectedIndex = 0;
                }
                else
                {
                    // The success message is shown before the picks are cleared below.
                    MessageBox.Show(StringResource.GetString("strOperaceUspesneDokoncena"), StringResource.GetString("strInf"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    doslo_ke_zmene = true;
                    wizardControl1.SelectedIndex = 0;

                    // After a successful replacement, both items must be picked again before
                    // another run. doslo_ke_zmene makes the form close with DialogResult.OK.
                    ucPKVp.likeTextBox.Tag = null;
                    ucPKVp.likeTextBox.Text = String.Empty;

                    ucPKVl.likeTextBox.Tag = null;
                    ucPKVl.likeTextBox.Text = String.Empty;

                    PovolPokracovani();
                }
            }
        }
        /// <summary>
        /// priradi kod typu podle kodu v comboboxu
        /// </summary>
        /// <param name="kod"></param>
        /// <returns></returns>
        private AspeSdilene.Enums.TYP_UZLU VratTypUzluPodleTypuCiselniku(Int32 kod)
        {
            // Codes 1 to 5 map to node types. Any other code yields prazdny.
            AspeSdilene.Enums.TYP_UZLU ret = AspeSdilene.Enums.TYP_UZLU.prazdny;
            // Example: kod 3 returns profese; kod 0 or 6 returns prazdny.
            switch (kod)
            {
                case (1):
                    ret = AspeSdilene.Enums.TYP_UZLU.agregace;
                    break;
                case (2):
                    ret = AspeSdilene.Enums.TYP_UZLU.hmoty;
                    break;
                case (3):
                    ret = AspeSdilene.Enums.TYP_UZLU.profese;
                    break;
                case (4):
                    ret = AspeSdilene.Enums.TYP_UZLU.stroje;
                    break;
                case (5):
                    ret = AspeSdilene.Enums.TYP_UZLU.ostatni;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// zmeni kurzor na WaitingCursor na uzlu - Form celeForm, začne vse iterovat až na nejvyšší úroveò.
        /// </summary>
        private void WaitingCursor(Control c, bool Waiting)
        {
            while (c.Parent != null) { c = c.Parent; } ;
            // c is the top-level control here, so the cursor covers the whole window.
            if (c != null)
            {
                // Only the top-level control's cursor is switched; children that set their own
                // cursor keep it.
                if (Waiting == true) c.Cursor = Cursors.WaitCursor;
                else c.Cursor = Cursors.Default;
            }
        }
        #region events

        #region events modif. wizard page

        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            // Closing runs next and sets DialogResult when a replacement succeeded.
            this.Close();
        }

        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is already the new page when this handler runs.
            switch (wizardControl1.SelectedIndex)
            {

                case 1://parovani wizard page

                    // The list depends on the chosen source, DZ or variant, kodPKVright and the
                    // archive flag, so it is recomputed on each entry.
                    ArrayList alKody = this.vytvorSeznamPKVProParovani();

                    // Entering the pairing page with nothing to pair jumps straight to the
                    // summary. The flag is later used by Back and by Nahrad.
                    this.preskocParovani = (alKody.Count == 0);
                    
                    // With nothing to pair, the wizard moves on to the summary page at index 2.
                    if (this.preskocParovani) { wizardControl1.SelectedIndex = 2; }
                    else { pripravGridProParovaniPKV(alKody); }
                    
                    break;

                case 2://prehled wizard page
                    // Rebuilt on every entry, so the summary reflects the picks made on page 0.
                    VyplnPrehled();
                    break;
            }

            // Runs for every page, including page 0 after Back.
            PovolPokracovani();
        }
        #endregion events modif. wizard page

        ///<summary>
        ///vytvor seznam PKV pro nahrazovani
        ///</summary>
        ///<remarks>
        ///volano z wizardControl1_SelectionChanged
        ///</remarks>
        private ArrayList vytvorSeznamPKVProParovani() 
        { 
            
            // Assigned in each of the four branches below, from the current or the archive
            // connection.
            System.Data.DataSet ds; 
            
            // Returns the component type codes of the source formula that need a counterpart in
            // the current formula. Only types with typ_vypoctu = 0 and of the category in
            // kodPKVright are included.
            ArrayList alSet = new ArrayList();

            //1. vor: pokud vybirame z DZ, vyber distinct pkv z dz, pokud z zakazky, tak distinct z zakazky
            if (radioButton5.Checked)
            {
                // For a DZ, the formula comes from d_str_dz by kodDZ; for a variant, it comes from
                // r_zakazky_var by kodZak, which holds the selected variant's code. The archive
                // connection is queried when the archive is checked.
                if (!checkBoxArchiv.Checked)
                {
                    // The codes are ints joined into the SQL text. The subquery takes the DZ's
                    // formula, and the outer query lists its component types with typ_vypoctu = 0
                    // in category kodPKVright.
                    ds = var.ProvedPrikazVracejiciData("select distinct ckp.k_typ_pkv from c_kv_pkv ckp INNER JOIN c_kv_typy ckt ON ckp.k_typ_pkv = ckt.kod where ckp.k_kv = (select k_kv from d_str_dz where kod = " + kodDZ + ") and ckp.typ_vypoctu = 0 AND ckt.typ_ciselniku = " + kodPKVright + "");
                }
                else
                {
                    ds = varArchiv.ProvedPrikazVracejiciData("select distinct ckp.k_typ_pkv from c_kv_pkv ckp INNER JOIN c_kv_typy ckt ON ckp.k_typ_pkv = ckt.kod where ckp.k_kv = (select k_kv from d_str_dz where kod = " + kodDZ + ") and ckp.typ_vypoctu = 0 AND ckt.typ_ciselniku = " + kodPKVright + "");
                }
            }
            else
            {
                              
                if (!checkBoxArchiv.Checked)
                {
                    // Same query, with the formula taken from the selected source variant.
                    ds = var.ProvedPrikazVracejiciData("select distinct ckp.k_typ_pkv from c_kv_pkv ckp INNER JOIN c_kv_typy ckt ON ckp.k_typ_pkv = ckt.kod where ckp.k_kv = (select k_kv from r_zakazky_var where kod = " + kodZak + ") and ckp.typ_vypoctu = 0 AND ckt.typ_ciselniku = " + kodPKVright + "");
                }
                else
                {
                    ds = varArchiv.ProvedPrikazVracejiciData("select distinct ckp.k_typ_pkv from c_kv_pkv ckp INNER JOIN c_kv_typy ckt ON ckp.k_typ_pkv = ckt.kod where ckp.k_kv = (select k_kv from r_zakazky_var where kod = " + kodZak + ") and ckp.typ_vypoctu = 0 AND ckt.typ_ciselniku = " + kodPKVright + "");
                }
            }

            //2. vor: ze seznamu odeber pkv, ktere jsou i ve statistice B vybrané zakázky
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && !checkBoxArchiv.Checked)
            {
                // Types already present in the current variant's formula need no pairing. Only
                // those missing from it are kept.
                System.Data.DataSet ds2 = var.ProvedPrikazVracejiciData("select distinct k_typ_pkv from c_kv_pkv where k_kv = " + var.KalkVzorec.k_kv + " and typ_vypoctu = 0");

                // Example: the source formula has types 7 and 9 and the current formula has 7, so
                // only 9 is added.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    // DataTable.Select with an equality filter; no match means the current formula
                    // lacks that type.
                    if (ds2.Tables[0].Select("k_typ_pkv = " + (Int32)(dr["k_typ_pkv"])).Length == 0)
                    {
                        alSet.Add((Int32)dr["k_typ_pkv"]);
                    }
                }
            }

            // In archive mode, the comparison with the current formula is not made, and every
            // source type is offered for pairing.
            if (checkBoxArchiv.Checked)
            {
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    alSet.Add((Int32)dr["k_typ_pkv"]);
                }
            }

            // An empty list makes SelectionChanged skip the pairing page.
            return alSet;
        }

        /// <summary>
        /// Builds the pairing table shown on page 1. popis is the source type mark, and kod is the
        /// source type code sent to the server. typ_ciselniku is passed to the picker. pkv_new is
        /// the display text of the chosen counterpart, and k_pkv_new is its code.
        /// </summary>
        private void pripravGridProParovaniPKV(ArrayList alKody)
        {
            // A new DataSet on every entry, so pairings chosen before leaving page 1 are lost when
            // it is entered again.
            dsParovaniPKV = new System.Data.DataSet();
            
            System.Data.DataTable tb = new System.Data.DataTable();
            
            dsParovaniPKV.Tables.Add(tb);

            System.Data.DataColumn c1 = new System.Data.DataColumn("popis", typeof(System.String));
            System.Data.DataColumn c2 = new System.Data.DataColumn("kod", typeof(System.Int32));
            System.Data.DataColumn c3 = new System.Data.DataColumn("typ_ciselniku", typeof(System.Int32));
            System.Data.DataColumn c4 = new System.Data.DataColumn("pkv_new", typeof(System.String));
            System.Data.DataColumn c5 = new System.Data.DataColumn("k_pkv_new", typeof(System.Int32));

            tb.Columns.Add(c1);
            tb.Columns.Add(c2);
            tb.Columns.Add(c3);
            tb.Columns.Add(c4);
            tb.Columns.Add(c5);
            
            System.Data.DataSet ds;

            foreach (Int32 kod in alKody) 
            {

                if (!checkBoxArchiv.Checked)
                {
                    // The source type's mark and category are read from the same database the
                    // source list came from. The code expects one row per code.
                    ds = this.var.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka", "typ_ciselniku" }, "kod = " + kod);
                }
                else
                {
                    ds = this.varArchiv.VratVlastnostiZTabulky("c_kv_typy", new string[] { "znacka", "typ_ciselniku" }, "kod = " + kod);
                }


                System.Data.DataRow r = tb.NewRow();

                // Reads the first returned row of the type.
                r["popis"] = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                r["typ_ciselniku"] = ds.Tables[0].Rows[0]["typ_ciselniku"];

                // kod keeps the source type code that Nahrad sends with the pairing.
                r["kod"] = kod;
                
                tb.Rows.Add(r);                
            }

            

            // Two result sets are returned in one call. Table 0 holds the current formula's rows
            // from c_kv_pkv, and table 1 holds the types it uses. Counterparts always come from
            // the current formula, even in archive mode.
            string sqlPrikaz = string.Format(@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})",
                            this.var.KalkVzorec.k_kv
                ); 

            // Kept in dsPKV because the picker and the typed-name lookup use these two tables
            // later.
            dsPKV = var.ProvedPrikazVracejiciData(sqlPrikaz);
                        
            // The capacity equals the number of type rows; entries are keyed by type code.
            System.Collections.Hashtable hash = new System.Collections.Hashtable(dsPKV.Tables[1].Rows.Count);

            
            foreach (System.Data.DataRow dr in dsPKV.Tables[1].Rows)
            {
                // Hashtable.Add throws on a repeated key, so each type code is added once. It is
                // shown as "mark - name".
                if (!hash.ContainsKey(dr["kod"]))
                {
                    // Keys are the raw column values, which the k_pkv_new DataMap later looks up
                    // with the cell's int code.
                    hash.Add(dr["kod"], dr["znacka"].ToString().Trim() + " - " + dr["nazev"]);
                }
            }

            c1FlexGrid1.ExtendLastCol = false;
            // The grid binds to the pairing table, so edits to k_pkv_new go straight into
            // dsParovaniPKV, where PovolPokracovani checks them.
            c1FlexGrid1.DataSource = dsParovaniPKV.Tables[0];
            c1FlexGrid1.Cols["popis"].Caption = StringResource.GetString("strPKV");
            c1FlexGrid1.Cols["popis"].TextAlign = TextAlignEnum.LeftCenter;
            // The source type is read-only; only the counterpart can be chosen.
            c1FlexGrid1.Cols["popis"].AllowEditing = false;
            c1FlexGrid1.Cols["popis"].Width = 175;
                       
            // kod and typ_ciselniku stay in the table for Nahrad and the picker but are hidden.
            c1FlexGrid1.Cols["kod"].Visible = false;
            c1FlexGrid1.Cols["typ_ciselniku"].Visible = false;
                      
            c1FlexGrid1.Cols["pkv_new"].Caption = StringResource.GetString("strNahradit");
            c1FlexGrid1.Cols["pkv_new"].TextAlign = TextAlignEnum.LeftCenter;    
            // pkv_new can be edited so that a name can be typed and resolved with Return in
            // c1FlexGrid1_KeyDownEdit.
            c1FlexGrid1.Cols["pkv_new"].AllowEditing = true;
            c1FlexGrid1.Cols["pkv_new"].Width = 124;

            // The code column is as wide as a scrollbar plus one pixel, so only its "..." button
            // shows. The DataMap turns the code into text for pkv_new.
            c1FlexGrid1.Cols["k_pkv_new"].Width = SdileneObjekty.SirkaScrollBoxu() + 1;
            c1FlexGrid1.Cols["k_pkv_new"].AllowResizing = false;
            // "..." makes the cell show an ellipsis button, which raises CellButtonClick.
            c1FlexGrid1.Cols["k_pkv_new"].ComboList = "...";
            c1FlexGrid1.Cols["k_pkv_new"].Caption = "";
            c1FlexGrid1.Cols["k_pkv_new"].DataMap = hash;
            c1FlexGrid1.Cols["k_pkv_new"].TextAlign = TextAlignEnum.LeftCenter;
        }

        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            // Finish is enabled only on the summary page, so both sides have been picked by this
            // point.
            Nahrad();
        }
        #endregion events

        private void wizardControl1_BackClick(object sender, CancelEventArgs e)
        {
            // Back from the summary skips the pairing page when it was never used.
            if (wizardControl1.SelectedIndex == 2 && this.preskocParovani)
            { 
                // With pairing skipped, page 1 holds nothing useful, so Back goes straight to page
                // 0.
                wizardControl1.SelectedIndex = 0;
            }



        }

        /// <summary>
        /// Runs on uncheck as well as check. radioButton2's handler sets kodPKVleft to 1 in both
        /// cases, so the final value depends on which of the two handlers runs last.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {            
                // Runs on uncheck as well, so comboBox1 is shown whichever way the button changed.
                comboBox1.Visible = true;

                if ((comboBox1.SelectedValue) != null)
                {
                    // SelectedValue is the int kod from the table built in NaplnTypyPKV.
                    this.kodPKVleft = (Int32)this.comboBox1.SelectedValue;
                    // A left item picked under another type no longer matches, so it is cleared.
                    ucPKVl.likeTextBox.Tag = null;
                    ucPKVl.likeTextBox.Text = String.Empty;
                }
                else { this.comboBox1.SelectedIndex = 0; }
            
            

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {            
            // Also runs on uncheck, so comboBox1 is hidden here too.
            comboBox1.Visible = false;
            
            this.kodPKVleft = 1;

            if (radioButton2.Checked)
            {
                ucPKVl.likeTextBox.Tag = null;
                ucPKVl.likeTextBox.Text = String.Empty;
            }
        }
        
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // The right side is reset only when the type actually changes.
            if ((comboBox2.SelectedValue) != null)
            {
                // A repeated event with the same type leaves the right-side pick in place.
                if (kodPKVright != (Int32)comboBox2.SelectedValue)
                {
                    kodPKVright = (Int32)comboBox2.SelectedValue;
                    EnVisPravaStrana();
                }
            }

            else { comboBox2.SelectedIndex = 0; }
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to agregace always resets the right side first.
            EnVisPravaStrana();
            // Reset first, then agregace (1). EnVisPravaStrana does not read kodPKVright, so this
            // order is harmless.
            kodPKVright = 1;
            
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // A source change resets the right side and switches which controls are visible.
            EnVisPravaStrana();
        }
        
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            EnVisPravaStrana();
        }

        private void aspeDbComboSeznamDZ_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // VybranaHodnota is the DZ code of the selected entry.
            Int32 kod = aspeDbComboSeznamDZ.VybranaHodnota;
            // Codes of 0 or less, and the DZ already chosen, are ignored. A new DZ clears the
            // picked item, and only then is it stored.
            if (kod > 0 && kod != this.kodDZ)
            {
                EnVisPravaStrana();
                // Stored after EnVisPravaStrana, which does not read kodDZ.
                this.kodDZ = kod;
            }            
        }

        private void Zamena_pol_kal_Closing(object sender, CancelEventArgs e)
        {
            if (this.doslo_ke_zmene)
            {
                // Set here so that closing through Cancel or the window frame still reports OK
                // after a successful run.
                this.DialogResult = DialogResult.OK;
            }

            // The archive connection is shared through a static field and created only when null.
            // Clearing it here makes the next use connect again.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv != null)
            {
                AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv = null;
            }

        }

        private void vyberObjektu_zmenenObjekt(object sender, EventArgs e)
        {
            // The picker's chosen element becomes the scope for the left item list and for Nahrad.
            this.prvek = vyberObjektu.VybranyPrvek;

            System.Data.DataSet ds = prvek.VratVlastnosti( new string[] { "kod" });
            // The code comes from the element's kod property; one row is expected.
            prvek_kod = (Int32)ds.Tables[0].Rows[0]["kod"];

            // The left item list depends on the scope (prvek_kod and its type), so a pick from the
            // old scope is cleared.
            ucPKVl.likeTextBox.Tag = null;
            ucPKVl.likeTextBox.Text = String.Empty;


        }

        private void c1FlexGrid1_CellButtonClick(object sender, RowColEventArgs e)
        {           
            // Screen rectangle of the grid; the picker is placed in screen coordinates.
            System.Drawing.Rectangle rectScreen = c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);
            Int32 x = rectScreen.X + c1FlexGrid1.Cols["k_pkv_new"].Left + c1FlexGrid1.ScrollPosition.X;
            // The vertical position is row bottom plus scroll offset plus the picker's height,
            // measured from the grid's top on screen.
            Int32 y = rectScreen.Y + c1FlexGrid1.Rows[e.Row].Bottom + c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;
            
            // Opens the counterpart picker below the row. It is given the current formula's types
            // and rows, the cell's current value and the row's category. The picker is shown
            // modeless, so timer1 polls for its closing.
            _fPkv._Nastav(dsPKV.Tables[1], dsPKV.Tables[0], var.KalkVzorec.k_kv, c1FlexGrid1[e.Row, e.Col], c1FlexGrid1[e.Row, "typ_ciselniku"], x, y, "", true);
            // Show, not ShowDialog, so this handler returns at once and the result is read in
            // timer1_Tick.
            _fPkv.Show();
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Nothing happens until the picker is hidden.
            if (!_fPkv.Visible)
            {
                timer1.Enabled = false;
                if (_fPkv.OK)
                {
                    // -1 means nothing was chosen. Writing k_pkv_new lets CellChanged fill pkv_new
                    // from the DataMap.
                    if (_fPkv._vybranyKod != -1)
                    {
                        // If the current row cannot be read, -1 stays as the row index.
                        Int32 row = -1;
                        try{ row = c1FlexGrid1.Row;}
                        catch{}
                        // Writing the code raises CellChanged, which fills pkv_new from the
                        // DataMap.
                        c1FlexGrid1[row, "k_pkv_new"] = _fPkv._vybranyKod;
                    }
                }
                // Rechecks page 1, since this pairing may have been the last one missing.
                PovolPokracovani();
            }
        }


        private void c1FlexGrid1_CellChanged(object sender, RowColEventArgs e)
        {
            // Events for header or unselected positions carry -1 and are ignored.
            if(e.Col == -1 || e.Row == -1){return;}
            if (c1FlexGrid1.Cols[e.Col].Name == "k_pkv_new")
            {
                // The DataMap lookup is done only for an int code; DBNull leaves pkv_new
                // unchanged.
                if (c1FlexGrid1[e.Row, "k_pkv_new"] is int)
                { 
                    // Keeps the visible text in step with the chosen code. Header and indicator
                    // positions (-1) are skipped.
                    c1FlexGrid1[e.Row, "pkv_new"] = this.c1FlexGrid1.Cols["k_pkv_new"].DataMap[c1FlexGrid1[e.Row, "k_pkv_new"]];
                }
            } 
        }

        private void c1FlexGrid1_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            // Only Return in the pkv_new column resolves typed text; other keys edit normally.
            if (e.KeyCode == Keys.Return && c1FlexGrid1.Cols[e.Col].Name == "pkv_new")
            {
                // Empty text resolves nothing and does not open the picker.
                if (c1FlexGrid1.Editor.Text.Equals(string.Empty)) { return; }

                System.Drawing.Rectangle rectScreen = c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);

                Int32 x = rectScreen.X + c1FlexGrid1.Cols["pkv_new"].Left + c1FlexGrid1.ScrollPosition.X;
                Int32 y = rectScreen.Y + c1FlexGrid1.Rows[e.Row].Bottom + c1FlexGrid1.ScrollPosition.Y + _fPkv.Height;

                // _Nastav is called first so that GetPKVCodeFromName resolves the typed text
                // within this row's context.
                _fPkv._Nastav(dsPKV.Tables[1], dsPKV.Tables[0], var.KalkVzorec.k_kv, c1FlexGrid1[e.Row, e.Col], c1FlexGrid1[e.Row, "typ_ciselniku"], x, y, "", true);
                

                // Any value of 0 or less counts as not found.
                Int32 kod = _fPkv.GetPKVCodeFromName(c1FlexGrid1.Editor.Text);
                if (kod > 0)
                {
                    c1FlexGrid1[e.Row, "k_pkv_new"] = kod;
                    // Replaces the typed text with the DataMap's "mark - name" form of the matched
                    // code.
                    c1FlexGrid1.Editor.Text = this.c1FlexGrid1.Cols["k_pkv_new"].DataMap[kod].ToString();
                    PovolPokracovani();
                }
                else 
                {
                    // When the text resolves to no code, the editor goes back to the current
                    // pairing (or empty), and the picker opens for a manual choice.
                    c1FlexGrid1.Editor.Text = c1FlexGrid1[e.Row, "k_pkv_new"] is int ? this.c1FlexGrid1.Cols["k_pkv_new"].DataMap[c1FlexGrid1[e.Row, "k_pkv_new"]].ToString(): "";
                    // The picker opens at the position set in _Nastav above.
                    _fPkv.Show(); 
                    timer1.Enabled = true;
                }
            }
        }

        private void comboBox2_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null while the combo is being bound, so nothing is stored then.
            if ((comboBox2.SelectedValue) != null)
            {
                this.kodPKVright = (Int32)comboBox2.SelectedValue;
                // A new category invalidates the right-side item, because items are listed per
                // category.
                EnVisPravaStrana();
            }
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((comboBox1.SelectedValue) != null)
            {
                // The left item list is fetched per category, so an earlier pick is cleared.
                this.kodPKVleft = (Int32)comboBox1.SelectedValue;
                ucPKVl.likeTextBox.Tag = null;
                ucPKVl.likeTextBox.Text = String.Empty;
            }
        }

        
        #region prace s comboTreeView
        /// <summary>
        /// Only variant nodes can be selected. Units and contracts only open further levels.
        /// </summary>
        private void cbVarianta_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A null node or a non-variant tag cancels the selection.
            e.Cancel = (e.Node == null || !(e.Node.Tag is IVarianta));
        }

        private void cbVarianta_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Children are loaded only while the sole child is the "*" placeholder, so each node
            // is filled once.
            if (e.Node != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.Equals("*"))
            {
                // Only nodes tagged with an IPrvek are expanded; the placeholder is left in place
                // otherwise.
                if (e.Node.Tag != null && e.Node.Tag is IPrvek)
                {

                    AspeSdilene.Enums.TYP_UZLU type;
                    type = (e.Node.Tag as IPrvek).TypPrvku;



                    switch (type)
                    {
                        case (AspeSdilene.Enums.TYP_UZLU.utvar):

                            // Removes the "*" placeholder before the real children are added.
                            e.Node.Nodes.Clear();
                            IUtvar iutvar = e.Node.Tag as IUtvar;

                            IUtvar[] nalezeneUtvar = iutvar.VratVsechnyPodUtvary();

                            if (nalezeneUtvar != null)
                            {
                                foreach (IUtvar ziutvar in nalezeneUtvar)
                                {
                                    TreeNode nd = new TreeNode(ziutvar.VratPopisDoStromu());
                                    nd.Tag = ziutvar;
                                    // Units one level deeper use the next image, capped at index
                                    // 3.
                                    int imageIndex = e.Node.ImageIndex + 1;
                                    // Example: under the root (image 0) units get 1, their
                                    // sub-units 2, and every deeper level 3.
                                    if (imageIndex > 3) imageIndex = 3;
                                    nd.ImageIndex = imageIndex;
                                    nd.SelectedImageIndex = imageIndex;
                                    e.Node.Nodes.Add(nd);
                                    // Each new unit gets its own placeholder, so it can be
                                    // expanded lazily in turn.
                                    nd.Nodes.Add("*");
                                }
                            }
                            else
                            {
                                // A unit with no sub-units lists its contracts. Variants get no
                                // placeholder and so stay leaves.
                                IZakazka[] nalezeneZakazky = iutvar.VratVsechnyZakazky();

                                if (nalezeneZakazky != null)
                                {
                                    foreach (IZakazka izakazka in nalezeneZakazky)
                                    {
                                        TreeNode nd = new TreeNode(izakazka.VratPopisDoStromu());
                                        nd.Tag = izakazka;
                                        // Contracts use image 4 and get a placeholder, because
                                        // their variants are loaded on expand.
                                        nd.ImageIndex = 4;
                                        nd.SelectedImageIndex = 4;
                                        e.Node.Nodes.Add(nd);
                                        nd.Nodes.Add("*");
                                    }
                                }
                            }



                            break;

                        case AspeSdilene.Enums.TYP_UZLU.zakazka:

                            e.Node.Nodes.Clear();

                            IZakazka iz = e.Node.Tag as IZakazka;
                            IVarianta[] nalezeneVarianty = iz.VratVsechnyVarianty();
                            if (nalezeneVarianty != null)
                            {
                                foreach (IVarianta ivarianta in nalezeneVarianty)
                                {
                                    TreeNode nd = new TreeNode(ivarianta.VratPopisDoStromu());
                                    nd.Tag = ivarianta;
                                    // Variants use image 5 and get no placeholder, so they are the
                                    // tree's leaves.
                                    nd.ImageIndex = 5;
                                    nd.SelectedImageIndex = 5;
                                    e.Node.Nodes.Add(nd);
                                }
                            }

                        break;
                    }
                }
            }
        }

        private void cbVarianta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a variant node is handled; other selections change nothing.
            if (cbVarianta.SelectedNode != null && cbVarianta.SelectedNode.Tag is IPrvek && (cbVarianta.SelectedNode.Tag as IPrvek).TypPrvku == AspeSdilene.Enums.TYP_UZLU.varianta)
            {
                // The handler is detached while the displayed text is rewritten to "contract /
                // variant" marks, so that write does not re-enter it. It is reattached even if
                // reading the marks throws.
                cbVarianta.SelectedIndexChanged -= new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(cbVarianta_SelectedIndexChanged);
                try
                {
                    // The variant's parent node is expected to be a contract, because the tree
                    // adds variants only under contracts.
                    cbVarianta.ComboBox.Items[0] = (cbVarianta.SelectedNode.Parent.Tag as IZakazka).VratVlastnost("znacka").ToString().Trim()
                    + " / " + (cbVarianta.SelectedNode.Tag as IVarianta).VratVlastnost("znacka").ToString().Trim();
                }
                finally
                {
                    cbVarianta.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(cbVarianta_SelectedIndexChanged);
                }
             
                // A different variant invalidates the right-side pick before kodZak takes the new
                // variant code.
                if ((int)(cbVarianta.SelectedNode.Tag as IVarianta).KodVety != this.kodZak)
                {
                    EnVisPravaStrana();

                    // kodZak is set after EnVisPravaStrana, which does not read it.
                    this.kodZak = (int)(cbVarianta.SelectedNode.Tag as IVarianta).KodVety;
                }
            }
        }

        


        #endregion


        
        #region UC vyber prvLkeho//prav coTextBoxu
        /// <summary>
        /// Loads the left-side items for the current scope and category, sorted by znacka through a
        /// DataView, and shows them in a selection grid.
        /// </summary>
        private void btnPKVLeft_Click(object sender, EventArgs e)
        {   
            System.Data.DataSet ds = this.var.VratDataProZmenuPKV(prvek_kod, this.prvek.TypPrvku, kodPKVleft, true);

            if (ds != null && ds.Tables.Count > 0)
            {
                System.Data.DataView dv = ds.Tables[0].DefaultView;
                dv.Sort = "znacka asc";
                // ToTable returns a new table in the view's sort order.
                System.Data.DataTable tb = dv.ToTable();
                
                
                // One grid parameter per column, so getGridParams can describe every column.
                QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[] pars = new QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[tb.Columns.Count];
                
                this.getGridParams(ref pars);

                // using disposes the selection form after the modal dialog closes.
                using (QuareNia.SdileneCtrls.Ja.frmDBGrid frm = new QuareNia.SdileneCtrls.Ja.frmDBGrid(tb, pars, "znacka"))
                {
                    frm.Text = StringResource.GetString("strVyberPolozky");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ucPKVl.Text = frm.SelectedRow["znacka"].ToString();
                        ucPKVl.Tag = frm.SelectedRow;
                        PovolPokracovani();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the right-side items from the selected source variant kodZak, in the archive when
        /// it is checked, sorted by znacka.
        /// </summary>
        private void btnPKVRight_Click(object sender, EventArgs e)
        {
            System.Data.DataSet ds = null;
            if (!this.checkBoxArchiv.Checked)
            {
                ds = var.VratDataProZmenuPKV(kodZak, AspeSdilene.Enums.TYP_UZLU.varianta, kodPKVright, true);
            }
            else
            {
                ds = this.varArchiv.VratDataProZmenuPKV(kodZak, AspeSdilene.Enums.TYP_UZLU.varianta, kodPKVright, true);
            }

            if (ds != null && ds.Tables.Count > 0)
            {
                System.Data.DataView dv = ds.Tables[0].DefaultView;
                dv.Sort = "znacka asc";
                System.Data.DataTable tb = dv.ToTable();
                
                QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[] pars = new QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[tb.Columns.Count];
                
                this.getGridParams(ref pars);
                
                using (QuareNia.SdileneCtrls.Ja.frmDBGrid frm = new QuareNia.SdileneCtrls.Ja.frmDBGrid(tb, pars, "znacka"))
                {
                    frm.Text = StringResource.GetString("strVyberPolozky");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ucPKVp.Text = frm.SelectedRow["znacka"].ToString();
                        ucPKVp.Tag = frm.SelectedRow;
                        PovolPokracovani();
                    }
                }
            }
        }

        /// <summary>
        /// Captions the first four columns as mark, name, unit and unit price, and hides the rest.
        /// The returned tables are expected to start with those columns.
        /// </summary>
        private void getGridParams(ref QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[] pars)
        {
            // The array is passed by ref, and each element is set in place.
            for (Int32 i = 0; i < pars.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        pars[0].caption = StringResource.GetString("strOdpadyZnacka");
                        pars[0].visible = true;
                        pars[0].width = 100;
                        break;
                    case 1:
                        pars[1].caption = StringResource.GetString("strNazev");
                        pars[1].visible = true;
                        pars[1].width = 300;
                        break;
                    case 2:
                        pars[2].caption = StringResource.GetString("strMJ");
                        pars[2].visible = true;
                        pars[2].width = 50;
                        break;
                    case 3:
                        pars[3].caption = StringResource.GetString("strUnitPrice");
                        pars[3].visible = true;
                        pars[3].width = 100;
                        break;
                    default:
                        // Columns past the fourth are blanked and hidden with width 0.
                        pars[i].caption = string.Empty; pars[i].visible = false; pars[i].width = 0;
                        break;
                }
            }
        }
        #endregion

        private void ucPKV_OnThreeDotButtonClick(object sender)
        {
            // The left list comes from the current scope and kodPKVleft; unlike btnPKVLeft_Click,
            // it is shown unsorted.
            System.Data.DataSet ds = var.VratDataProZmenuPKV(prvek_kod, this.prvek.TypPrvku, kodPKVleft, true);

            if (ds != null && ds.Tables.Count > 0)
            {
                System.Data.DataTable tb = ds.Tables[0];
                QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[] pars = new QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[tb.Columns.Count];

                getGridParams(ref pars);

                using (QuareNia.SdileneCtrls.Ja.frmDBGrid frm = new QuareNia.SdileneCtrls.Ja.frmDBGrid(tb, pars, "znacka"))
                {
                    frm.Text = StringResource.GetString("strVyberPolozky");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The visible text is the item's mark.
                        ucPKVl.likeTextBox.Text = frm.SelectedRow["znacka"].ToString();
                        // The row is kept in both places. PovolPokracovani and Nahrad read
                        // likeTextBox.Tag, and Nahrad reads ucPKVp.Tag for the right-side "kod".
                        ucPKVl.likeTextBox.Tag = frm.SelectedRow;
                        ucPKVl.Tag = frm.SelectedRow;
                        PovolPokracovani();
                    }
                }
            }
        }

        private void ucPKVp_OnThreeDotButtonClick(object sender)
        {

            System.Data.DataSet ds = null;
            // The right-side list comes from the selected variant (kodZak), in the archive when it
            // is checked.
            if (!checkBoxArchiv.Checked)
            {
                // The list is fetched from the variant code kodZak. If no variant was chosen, 0 is
                // sent.
                ds = var.VratDataProZmenuPKV(kodZak, AspeSdilene.Enums.TYP_UZLU.varianta, kodPKVright, false);
            }
            else
            {
                ds = varArchiv.VratDataProZmenuPKV(kodZak, AspeSdilene.Enums.TYP_UZLU.varianta, kodPKVright, false);
            }

            if (ds != null && ds.Tables.Count > 0)
            {
                System.Data.DataTable tb = ds.Tables[0];
                
                QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[] pars = new QuareNia.SdileneCtrls.Ja.frmDBGrid.GridParam[tb.Columns.Count];
                
                this.getGridParams(ref pars);

                using (QuareNia.SdileneCtrls.Ja.frmDBGrid frm = new QuareNia.SdileneCtrls.Ja.frmDBGrid(tb, pars, "znacka"))
                {
                    frm.Text = StringResource.GetString("strVyberPolozky");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Kept both in likeTextBox.Tag, read by PovolPokracovani and VyplnPrehled,
                        // and in ucPKVp.Tag, read by Nahrad.
                        ucPKVp.likeTextBox.Text = frm.SelectedRow["znacka"].ToString();
                        ucPKVp.likeTextBox.Tag = frm.SelectedRow;
                        ucPKVp.Tag = frm.SelectedRow;
                        PovolPokracovani();
                    }
                }
            }
        }

        private void checkBoxArchiv_CheckedChanged(object sender, EventArgs e)
        {
            // Checking connects to the archive and rebuilds the source controls from it;
            // unchecking rebuilds them from the current database.
            if (checkBoxArchiv.Checked)
            {
                try
                {
                    // An existing archive connection is reused; Closing clears it.
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv == null)
                    {
                        AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv = AspeClient.Tools.SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
                catch (AspeSdilene.AspeException ex)
                {
                    // Each known error ID gets its own message; all paths uncheck the box silently
                    // and return.
                    switch (ex.ID)
                    {
                        case AspeSdilene.ErrorID.kodUzivateleNotFound:
                            {
                                MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                // The handler is detached while the box is unchecked, so a failed
                                // connection does not run the unchecked branch and rebuild the
                                // tree.
                                checkBoxArchiv.CheckedChanged -= new EventHandler(checkBoxArchiv_CheckedChanged);
                                // Unchecking inside the detached window leaves the
                                // current-database controls as they were.
                                checkBoxArchiv.Checked = false;
                                checkBoxArchiv.CheckedChanged += new EventHandler(checkBoxArchiv_CheckedChanged);
                                return;
                            }
                        case AspeSdilene.ErrorID.nullParametrArchivDB:
                            {
                                MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                checkBoxArchiv.CheckedChanged -= new EventHandler(checkBoxArchiv_CheckedChanged);
                                checkBoxArchiv.Checked = false;
                                checkBoxArchiv.CheckedChanged += new EventHandler(checkBoxArchiv_CheckedChanged);
                                return;
                            }
                        default:
                            // Any other archive error shows the generic login failure message.
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            checkBoxArchiv.CheckedChanged -= new EventHandler(checkBoxArchiv_CheckedChanged);
                            checkBoxArchiv.Checked = false;
                            checkBoxArchiv.CheckedChanged += new EventHandler(checkBoxArchiv_CheckedChanged);
                            return;
                    }
                }
                catch (Exception)
                {
                    // Errors that are not AspeException are handled the same way as the default
                    // case.
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    checkBoxArchiv.CheckedChanged -= new EventHandler(checkBoxArchiv_CheckedChanged);
                    checkBoxArchiv.Checked = false;
                    checkBoxArchiv.CheckedChanged += new EventHandler(checkBoxArchiv_CheckedChanged);
                    return;
                }

                // The DZ list and the variant tree are rebuilt from the archive, and the previous
                // tree selection is dropped.
                varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();

                // With kodZak at 0, the next variant chosen in the tree always counts as a change.
                this.kodZak = 0;
                EnVisPravaStrana();

                // The DZ list now comes from the archive; with none there, the DZ option is
                // disabled and unchecked.
                System.Data.DataTable seznam = varArchiv.VratSeznamDostupnychDZ();
                if (seznam == null || seznam.Rows.Count == 0)
                {
                    radioButton5.Enabled = aspeDbComboSeznamDZ.Enabled = radioButton5.Checked = false;
                }
                else
                {
                    aspeDbComboSeznamDZ.FillCombo(seznam);
                }

                // The archive's module supplies the root unit for the tree.
                AspeServer.Interface.ImodulAspe modaspe2 = AspeClient.Tools.SdileneObjekty.ModulASPESpravceArchiv.VratModulAspe();

                cbVarianta.Nodes.Clear();
                cbVarianta.SelectedNode = null;

                IUtvar iutvar2 = modaspe2.VratRootUtvar();
                TreeNode tn2 = new TreeNode(iutvar2.VratPopisDoStromu());
                tn2.Tag = iutvar2;
                tn2.Nodes.Add("*");
                tn2.ImageIndex = 0;
                // No variant is preselected here; the user picks a source variant in the archive
                // tree.
                cbVarianta.Nodes.Add(tn2);
            }
            else
            {
                // Back to the current database: refills the DZ list, rebuilds the tree and
                // reselects the form's own variant.
                this.kodZak = 0;
                // Clears the archive-side picks before the current-database lists are restored.
                EnVisPravaStrana();

                // Also re-enables nothing: if the current database has no DZ, the option stays
                // disabled.
                NaplnComboBoxSeznamDZ();

                cbVarianta.Nodes.Clear();
                cbVarianta.SelectedNode = null;
                IUtvar iutvar1 = AspeClient.modulAspe.GlobalObj.modulAspeI.VratRootUtvar();
                TreeNode tn = new TreeNode(iutvar1.VratPopisDoStromu());
                tn.Tag = iutvar1;
                tn.Nodes.Add("*");
                tn.ImageIndex = 0;
                cbVarianta.Nodes.Add(tn);

                // Reselects the form's own variant in the rebuilt tree, as at start-up.
                najdiVariantu();
            }
        }

        /// <summary>
        /// Does nothing until a DZ is chosen. The dialog is created once and reused with the
        /// current DZ, category and archive flag.
        /// </summary>
        private void OtevriDZ_Click(object sender)
        {
            // kodDZ is above 0 only after a DZ has been chosen in the list or in an earlier
            // dialog.
            if (kodDZ > 0)
            {
                if (cisDZ == null)
                {
                    cisDZ = new AspeClient.DatoveZakladny.CiselnikDZ();
                }

                // Tells the dialog which database to list from, matching the archive box.
                if (checkBoxArchiv.Checked)
                {
                    cisDZ.JeArchiv = true;
                }
                else
                {
                    cisDZ.JeArchiv = false;
                }


                // The dialog opens on the chosen DZ and the category from kodPKVright.
                cisDZ.DzParent = kodDZ;
                cisDZ.DzTypCiselniku = VratTypUzluPodleTypuCiselniku(kodPKVright);
                AspeServer.Interface.IPrvek prvek2;
                
                // The mark comes from the element passed to the constructor, not from the scope
                // chosen later.
                prvek2 = prv;

                // Reads the mark of prv; when no row comes back, ZnackaAgregace keeps its earlier
                // value.
                System.Data.DataSet vlastnosti = prvek2.VratVlastnosti(new string[] { "znacka" });

                if (vlastnosti != null && vlastnosti.Tables.Count > 0 && vlastnosti.Tables[0].Rows.Count > 0)
                {
                    cisDZ.ZnackaAgregace = vlastnosti.Tables[0].Rows[0]["znacka"].ToString();
                }

                // Shown modal; nothing changes unless the user confirms with OK.
                DialogResult rezultat = cisDZ.ShowDialog();

                if (DialogResult.OK == rezultat)
                {
                    // kodDZ is stored before SelectedValue is set. If that raises
                    // SelectedValueChanged, the handler then finds an equal code and skips the
                    // reset, which would clear kodPKVrightDZ.
                    kodDZ = (int)cisDZ.DzParent;
                    aspeDbComboSeznamDZ.SelectedValue = kodDZ;

                    // DzKodX is the picked item's code; it must be above 0 for Next to be enabled
                    // on page 0.
                    kodPKVrightDZ = (Int32)cisDZ.DzKodX;

                    //najdi DZ zpatky v db, pro popis skladby
                    
                    System.Data.DataSet ds = null;

                    // The table holding the picked item's mark and name follows the category in
                    // kodPKVright (1 to 5). Any other value leaves ds null and drZdz unchanged.
                    if (checkBoxArchiv.Checked)
                    {
                        // Example: kodPKVright 3 reads the item from d_profese by kodPKVrightDZ.
                        switch (kodPKVright)
                        {
                            case 1:
                                ds = varArchiv.VratVlastnostiZTabulky("d_agregace", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 2:
                                ds = varArchiv.VratVlastnostiZTabulky("d_hmoty", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 3:
                                ds = varArchiv.VratVlastnostiZTabulky("d_profese", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 4:
                                ds = varArchiv.VratVlastnostiZTabulky("d_stroje", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 5:
                                ds = varArchiv.VratVlastnostiZTabulky("d_ostatni", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                        }
                    }
                    else
                    {
                        switch (kodPKVright)
                        {
                            case 1:
                                ds = var.VratVlastnostiZTabulky("d_agregace", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 2:
                                ds = var.VratVlastnostiZTabulky("d_hmoty", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 3:
                                ds = var.VratVlastnostiZTabulky("d_profese", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 4:
                                ds = var.VratVlastnostiZTabulky("d_stroje", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                            case 5:
                                ds = var.VratVlastnostiZTabulky("d_ostatni", new string[] { "znacka", "nazev" }, "kod =" + kodPKVrightDZ);
                                break;
                        }
                    }

                    // With no matching row, the lookup text keeps its old value while
                    // kodPKVrightDZ already holds the new code.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        drZdz = ds.Tables[0].Rows[0];

                        // Shows the item's mark, or "" when the row lacks one.
                        ucAutoLookUpTextBoxDZ.likeTextBox.Text = AspeClient.Rozpocet.DBHelper.VratString(drZdz, "znacka", "");
                    }
                    // Runs even when the item row was not found, because kodPKVrightDZ alone
                    // enables Next.
                    PovolPokracovani();

                }
            }
        }

        /// <summary>
        /// Rows alternate between the "lichy" and "sudy" styles by row parity.
        /// </summary>
        private void c1FlexGrid1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Example: row 2 gets "lichy" and row 3 "sudy"; both styles are expected to exist in
            // the grid's Styles.
            if (e.Row % 2 == 0)
            {
                e.Style = c1FlexGrid1.Styles["lichy"];
            }
            else
            {
                e.Style = c1FlexGrid1.Styles["sudy"];
            }
           
        }
		

       
    }
}

/*
 * A two-page wizard. Page one picks whether a variant is split by supplier or by supplier
 * category. Leaving that page fetches the matching list from the variant, appends one more row for
 * the order's performing unit, and binds the list to an editable grid. On page two the user ticks
 * rows and edits each new variant's code and name. The data set built on Next is shared by the
 * select buttons, the Finish check and VratVybraneVarianty, which copies the ticked rows out after
 * the dialog closes.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;

#endregion

namespace AspeClient.modulAspe.Akce

{
    /// <summary>
    /// Wizard that splits a variant into new variants, one per supplier or per supplier category.
    /// The caller reads the result through VratVybraneVarianty, PodleDodavatelu, PrebiraniOC and
    /// BezCen after the dialog returns DialogResult.Yes.
    /// </summary>
    public class frmVytvoreniDodVariant : AspeBaseForm
    {
        #region variables
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private AspePanel asPanelJakRozdelVar;
        private AspeRadioButton rbKategorie;
        private AspeRadioButton rbDodavatele;
        /// <summary>
        /// The variant that supplies the supplier or category list and runs the lookup queries.
        /// Only the second constructor sets it, and NextClick reads it when it leaves page 0.
        /// </summary>
        private IVarianta var;
        private System.ComponentModel.Container components;
        private C1.Win.C1FlexGrid.C1FlexGrid flexVyber;
        private Label label1;
        private Button buttonVse;
        private Button buttonNic;
        private Button buttonInvert;
        private AspePanel aspePanel1;
        private AspeCheckBox chBPrebiraniOC;
        private AspeCheckBox chBBezCen;
        /// <summary>
        /// Stays null until the first Next from page 0. Each such Next replaces it with a freshly
        /// fetched set, so ticks and edits made on page two are lost after going Back and then Next
        /// again.
        /// </summary>
        private DataSet dsSeznam = null;
        #endregion variables

        /// <summary>
        /// Mirrors chBPrebiraniOC, because its CheckedChanged handler copies the box state here on
        /// every change, including changes made by the other box's handler.
        /// </summary>
        public bool PrebiraniOC = false;

        /// <summary>
        /// Mirrors chBBezCen in the same way. The two flags are never both true after a user tick,
        /// though both can be false.
        /// </summary>
        public bool BezCen = false;

        /// <summary>
        /// Leaves var unset. NextClick dereferences var, so loading the list needs the other
        /// constructor.
        /// </summary>
        public frmVytvoreniDodVariant()

        {
            InitializeComponent();
        }

        /// <summary>
        /// The variant is stored after InitializeComponent, and nothing reads it until the user
        /// presses Next.
        /// </summary>
        public frmVytvoreniDodVariant( IVarianta var)
        {
            InitializeComponent();
            this.var = var;
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose. The finalizer path goes
            // straight to the base class.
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVytvoreniDodVariant));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.asPanelJakRozdelVar = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbKategorie = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbDodavatele = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBBezCen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.flexVyber = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chBPrebiraniOC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonInvert = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.asPanelJakRozdelVar.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexVyber)).BeginInit();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = ((System.Drawing.Image)(AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1));
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.asPanelJakRozdelVar);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // asPanelJakRozdelVar
            // 
            this.asPanelJakRozdelVar.BackColor = System.Drawing.Color.White;
            this.asPanelJakRozdelVar.Controls.Add(this.rbKategorie);
            this.asPanelJakRozdelVar.Controls.Add(this.rbDodavatele);
            resources.ApplyResources(this.asPanelJakRozdelVar, "asPanelJakRozdelVar");
            this.asPanelJakRozdelVar.HeaderHeight = 24;
            this.asPanelJakRozdelVar.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelJakRozdelVar.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelJakRozdelVar.Name = "asPanelJakRozdelVar";
            this.helpProvider.SetShowHelp(this.asPanelJakRozdelVar, ((bool)(resources.GetObject("asPanelJakRozdelVar.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelJakRozdelVar, resources.GetString("asPanelJakRozdelVar.ToolTipTitle"));
            // 
            // rbKategorie
            // 
            resources.ApplyResources(this.rbKategorie, "rbKategorie");
            this.rbKategorie.Name = "rbKategorie";
            this.helpProvider.SetShowHelp(this.rbKategorie, ((bool)(resources.GetObject("rbKategorie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbKategorie, resources.GetString("rbKategorie.ToolTipTitle"));
            // 
            // rbDodavatele
            // 
            resources.ApplyResources(this.rbDodavatele, "rbDodavatele");
            this.rbDodavatele.Checked = true;
            this.rbDodavatele.Name = "rbDodavatele";
            this.helpProvider.SetShowHelp(this.rbDodavatele, ((bool)(resources.GetObject("rbDodavatele.ShowHelp"))));
            this.rbDodavatele.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbDodavatele, resources.GetString("rbDodavatele.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.aspePanel1);
            this.wizardPage2.Controls.Add(this.label1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            this.wizardPage2.PropertyChanged += new Crownwood.Magic.Controls.TabPage.PropChangeHandler(this.wizardPage2_PropertyChanged);
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.chBBezCen);
            this.aspePanel1.Controls.Add(this.flexVyber);
            this.aspePanel1.Controls.Add(this.chBPrebiraniOC);
            this.aspePanel1.Controls.Add(this.buttonVse);
            this.aspePanel1.Controls.Add(this.buttonInvert);
            this.aspePanel1.Controls.Add(this.buttonNic);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(10, 10);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // chBBezCen
            // 
            resources.ApplyResources(this.chBBezCen, "chBBezCen");
            this.chBBezCen.Name = "chBBezCen";
            this.helpProvider.SetShowHelp(this.chBBezCen, ((bool)(resources.GetObject("chBBezCen.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBBezCen, resources.GetString("chBBezCen.ToolTipTitle"));
            this.chBBezCen.UseVisualStyleBackColor = true;
            this.chBBezCen.CheckedChanged += new System.EventHandler(this.chBBezCen_CheckedChanged);
            // 
            // flexVyber
            // 
            this.flexVyber.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexVyber, "flexVyber");
            this.flexVyber.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.flexVyber.Name = "flexVyber";
            this.flexVyber.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.flexVyber, ((bool)(resources.GetObject("flexVyber.ShowHelp"))));
            this.flexVyber.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexVyber.Styles"));
            this.toolTip.SetToolTipTitle(this.flexVyber, resources.GetString("flexVyber.ToolTipTitle"));
            // 
            // chBPrebiraniOC
            // 
            resources.ApplyResources(this.chBPrebiraniOC, "chBPrebiraniOC");
            this.chBPrebiraniOC.Name = "chBPrebiraniOC";
            this.helpProvider.SetShowHelp(this.chBPrebiraniOC, ((bool)(resources.GetObject("chBPrebiraniOC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrebiraniOC, resources.GetString("chBPrebiraniOC.ToolTipTitle"));
            this.chBPrebiraniOC.UseVisualStyleBackColor = true;
            this.chBPrebiraniOC.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.Name = "buttonVse";
            this.helpProvider.SetShowHelp(this.buttonVse, ((bool)(resources.GetObject("buttonVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonVse, resources.GetString("buttonVse.ToolTipTitle"));
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonInvert
            // 
            resources.ApplyResources(this.buttonInvert, "buttonInvert");
            this.buttonInvert.Name = "buttonInvert";
            this.helpProvider.SetShowHelp(this.buttonInvert, ((bool)(resources.GetObject("buttonInvert.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonInvert, resources.GetString("buttonInvert.ToolTipTitle"));
            this.buttonInvert.Click += new System.EventHandler(this.buttonInvert_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.Name = "buttonNic";
            this.helpProvider.SetShowHelp(this.buttonNic, ((bool)(resources.GetObject("buttonNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNic, resources.GetString("buttonNic.ToolTipTitle"));
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // frmVytvoreniDodVariant
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVytvoreniDodVariant";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.asPanelJakRozdelVar.ResumeLayout(false);
            this.asPanelJakRozdelVar.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexVyber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Acts only when leaving page 0. Page 1 disables Next in SelectionChanged, so this handler
        /// only ever builds the list.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                // Runs each time Next leaves page 0, so going Back and switching the radio button
                // rebuilds the list from a fresh data set.
                flexVyber.Clear();
                // The radio choice picks which list the variant returns. PodleDodavatelu later
                // reports the same choice to the caller.
                if (rbDodavatele.Checked)
                    dsSeznam = var.VratSeznamDodavateluZPolozek();
                else
                    dsSeznam = var.VratSeznamKategoriiDodavateluZPolozek();
                if (dsSeznam != null && dsSeznam.Tables.Count > 0 && (dsSeznam.Tables[0].Rows.Count > 0))
                {
                    // Only when the list has rows, the performing unit of the variant's parent
                    // order is appended as one more row. It follows variant, then order
                    // (k_zakazka), then unit (k_provadi), and each step reads row 0. It needs
                    // columns kod, znacka and nazev in the returned table.
                    DataSet dsProvadi = var.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + var.KodVety);
                    // Each lookup converts the previous row-0 value to Int64 and concatenates it
                    // into the next query. An empty result or a DBNull value at any step throws
                    // here, before the row is added.
                    DataSet dsUtvarProv = var.ProvedPrikazVracejiciData("select k_provadi from r_zakazky where kod = " + Convert.ToInt64(dsProvadi.Tables[0].Rows[0]["k_zakazka"]));
                    DataSet dsUtvar = var.ProvedPrikazVracejiciData("select * from c_utvary where kod = " + Convert.ToInt64(dsUtvarProv.Tables[0].Rows[0]["k_provadi"]));
                    DataRow rUtvar = dsSeznam.Tables[0].NewRow();
                    rUtvar["kod"] = dsUtvar.Tables[0].Rows[0]["kod"];
                    rUtvar["znacka"] = dsUtvar.Tables[0].Rows[0]["znacka"];
                    rUtvar["nazev"] = dsUtvar.Tables[0].Rows[0]["nazev"];
                    dsSeznam.Tables[0].Rows.Add(rUtvar);
                    // Marks the appended row as unchanged, so it is treated like the fetched rows.
                    dsSeznam.AcceptChanges();
                }
                // With a null set, no tables or no rows, the else branch runs. No columns are
                // added then, and the grid stays hidden.
                if (dsSeznam != null && dsSeznam.Tables.Count>0)
                    if (dsSeznam.Tables[0].Rows.Count > 0)
                    {
                        // Every control is set visible again because an earlier pass over an empty
                        // list may have hidden them.
                        label1.Visible = false;
                        this.flexVyber.Visible = true;
                        buttonInvert.Visible = true;
                        buttonNic.Visible = true;
                        buttonVse.Visible = true;
                        chBBezCen.Visible = true;
                        chBPrebiraniOC.Visible = true;
                        chBBezCen.Visible = true;
                        chBPrebiraniOC.Visible = true;
                        // The added columns come after the fetched ones. The Cols indices below
                        // follow this column order (hidden 1, read-only 2 and 3, checkbox 4,
                        // editable 5 and 6). Any change to the fetched columns shifts them.
                        dsSeznam.Tables[0].Columns.Add("vybrano", typeof (bool));
                        // The three columns are added to the freshly fetched table, so a repeated
                        // Next never meets columns that already exist.
                        dsSeznam.Tables[0].Columns.Add("zn_var", typeof (string));
                        dsSeznam.Tables[0].Columns.Add("naz_var", typeof (string));
                        foreach (DataRow r in dsSeznam.Tables[0].Rows)
                        {
                            // The new variant's code and name default to the source code and name,
                            // and the user edits them in columns 5 and 6.
                            r["zn_var"] = r["znacka"];
                            r["naz_var"] = r["nazev"];
                            // Every row must start with a real bool, because the Finish and Invert
                            // handlers cast vybrano with (bool) and would fail on DBNull.
                            r["vybrano"] = false;
                        }
                        // The grid shows the rows sorted by znacka through this view, while the
                        // buttons and FinishClick walk the table in its own order. Edits made
                        // through the view still change the same rows.
                        DataView dv = new DataView(dsSeznam.Tables[0]);
                        dv.Sort = "znacka";
                        flexVyber.DataSource = dv;
                        this.flexVyber.AllowDragging = AllowDraggingEnum.None;
                        // Columns 0 and 1 are hidden and locked, so the user sees only code, name,
                        // the tick box and the two editable fields.
                        this.flexVyber.Cols[0].Visible = false;
                        this.flexVyber.Cols[0].AllowEditing = false;
                        this.flexVyber.Cols[1].Visible = false;
                        this.flexVyber.Cols[1].AllowEditing = false;
                        this.flexVyber.Cols[2].Width = 90;
                        this.flexVyber.Cols[2].Caption = StringResource.GetString("strZnacka");
                        this.flexVyber.Cols[2].AllowEditing = false;
                        this.flexVyber.Cols[3].Width = 250;
                        this.flexVyber.Cols[3].Caption = StringResource.GetString("strName");
                        this.flexVyber.Cols[3].AllowEditing = false;
                        this.flexVyber.Cols[4].Caption = "";
                        this.flexVyber.Cols[4].Width = 20;
                        this.flexVyber.Cols[4].AllowResizing = false;
                        // Column 4 is the bool vybrano column, and it is the only non-text column
                        // the user can edit.
                        this.flexVyber.Cols[4].AllowEditing = true;
                        this.flexVyber.Cols[5].Width = 90;
                        this.flexVyber.Cols[5].Caption = StringResource.GetString("strZnackaVar");
                        this.flexVyber.Cols[5].AllowEditing = true;
                        this.flexVyber.Cols[6].Width = 250;
                        this.flexVyber.Cols[6].Caption = StringResource.GetString("strNazevVar");
                        this.flexVyber.Cols[6].AllowEditing = true;
                        CellStyle normal = flexVyber.Styles.Normal;
                        // Registers the light yellow style that ostylujSloupce applies to the
                        // editable code and name cells.
                        flexVyber.Styles.Add("Editovatelne").BackColor = System.Drawing.Color.LightYellow;
                        // Must run after DataSource is set, because it counts grid rows to know
                        // which cells to colour.
                        ostylujSloupce();
                    }
                    else
                    {
                        label1.Visible = true;
                        this.flexVyber.Visible = false;
                        buttonInvert.Visible = false;
                        buttonNic.Visible = false;
                        buttonVse.Visible = false;
                        chBBezCen.Visible = false;
                        chBPrebiraniOC.Visible = false;
                        chBBezCen.Visible = false;
                        chBPrebiraniOC.Visible = false;
                        // The message shown depends on the chosen mode, so the user learns which
                        // kind of assignment is missing.
                        if (rbDodavatele.Checked)
                            label1.Text = StringResource.GetString("strVarPrirazDod");
                        else  label1.Text = StringResource.GetString("strVarPrirazKatDod");
                    }
            }
        }

        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Sets the button states for each page. Page 0 can only go forward or cancel, and page
            // 1 can only go back, cancel or finish.
            switch (wizardControl1.SelectedIndex)
            {
                case 0:
                    wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;                    
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    break;

                case 1:
                    wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;                    
                    // Finish is allowed only when the grid is shown, which NextClick sets only
                    // when there is at least one row. This relies on NextClick running before the
                    // page change.
                    wizardControl1.EnableFinishButton = this.flexVyber.Visible ? Crownwood.Magic.Controls.WizardControl.Status.Yes : Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableCloseButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    break;
            }

        }

        /// <summary>
        /// Reads vybrano from the table, so ticks made in the grid and by the Vse, Nic and Invert
        /// buttons count the same way.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            bool vybrano=false;
            // Any ticked row with a blank code or name (after trimming) stops the finish and keeps
            // the dialog open.
            foreach (DataRow r in dsSeznam.Tables[0].Rows)
            {
                if ((bool)r["vybrano"])
                {
                    vybrano = true;
                    // DBNull.ToString yields an empty string, so a cleared cell counts as blank
                    // here. A value of only spaces also counts as blank after Trim.
                    if (r["zn_var"].ToString().Trim().Equals(string.Empty) || r["naz_var"].ToString().Trim().Equals(string.Empty))
                    {
                        MessageBox.Show(StringResource.GetString("strVarBezMena"));
                        return;
                    }
                }
            }
            // Setting DialogResult closes the modal dialog. With nothing ticked, the same message
            // is shown and the dialog stays open.
            if (vybrano)
            {
                this.DialogResult = DialogResult.Yes;
                return;
            }
            MessageBox.Show(StringResource.GetString("strVarBezMena"));

        }

        /// <summary>
        /// Both Cancel and Close set DialogResult.Cancel. The caller therefore gets Yes only from a
        /// successful FinishClick.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void wizardControl1_CloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Ticks every row in the table. The grid shows the change through the bound view,
        /// including rows hidden by sorting order. The button is visible only when dsSeznam holds
        /// rows.
        /// </summary>
        private void buttonVse_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in dsSeznam.Tables[0].Rows)
            {
                r["vybrano"] = true;

            }
        }

        /// <summary>
        /// Clears every tick. Finish then shows the message and keeps the dialog open.
        /// </summary>
        private void buttonNic_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in dsSeznam.Tables[0].Rows)
            {
                r["vybrano"] = false;

            }
        }

        private void buttonInvert_Click(object sender, EventArgs e)
        {
            foreach (DataRow r in dsSeznam.Tables[0].Rows)
            {
                // The cast needs every row to hold a bool. NextClick sets false for each fetched
                // row, and the grid's checkbox column writes only true or false.
                r["vybrano"] = !(bool)r["vybrano"];
            }
        }

        /// <summary>
        /// Colours the cells of columns 5 and 6 in every data row. For example, three suppliers
        /// plus the appended unit give four data rows, Rows.Count is 5, and the loop runs from i =
        /// 1 to 4.
        /// </summary>
        private void ostylujSloupce()
        {
            if (flexVyber.Rows.Count > 1)
            {
                // Starts at 1 because row 0 is the grid's header row.
                for (int i = 1; i < flexVyber.Rows.Count; i++)
                {
                    flexVyber.SetCellStyle(i, 5, flexVyber.Styles["Editovatelne"]);
                    flexVyber.SetCellStyle(i, 6, flexVyber.Styles["Editovatelne"]);
                }
            }
            
        }

        /// <summary>
        /// True when splitting per supplier, false when splitting per supplier category. It also
        /// tells which list the returned rows came from.
        /// </summary>
        public bool PodleDodavatelu()
        {
            return rbDodavatele.Checked;
        }

        public DataSet VratVybraneVarianty()
        {
            // Same guard as in NextClick. Before any Next, or with an empty list, this returns
            // null.
            if (dsSeznam != null && dsSeznam.Tables.Count > 0 && (dsSeznam.Tables[0].Rows.Count > 0))
            {
                // Returns null both when nothing is ticked and when there is no list. Callers must
                // handle both cases.
                DataRow[] rows = dsSeznam.Tables[0].Select("vybrano = true");
                // Select matches only rows whose vybrano is true. DBNull or false rows are left
                // out.
                if (rows.Length == 0)
                    return null;
                else
                {
                    // Clone copies only the schema, so ItemArray values line up column by column.
                    // After the removals each row holds kod, zn_var and naz_var.
                    DataSet ds = dsSeznam.Clone();
                    // Rows are copied in table order, not in the sorted grid order. Clone gives
                    // the copy the same column positions, so ItemArray lines up with them.
                    foreach (DataRow r in rows)
                        ds.Tables[0].Rows.Add(r.ItemArray);
                    // Columns are removed only after all rows are added. Removing them first would
                    // make the copied ItemArray longer than the schema.
                    ds.Tables[0].Columns.Remove("vybrano");
                    ds.Tables[0].Columns.Remove("znacka");
                    ds.Tables[0].Columns.Remove("nazev");
                    return ds;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Guards the two checkboxes, which exclude each other. Unchecking one from the other's
        /// handler raises its own CheckedChanged, and without this flag that handler would uncheck
        /// the first box again.
        /// </summary>
        private bool menim = false;

        /// <summary>
        /// Handler for chBPrebiraniOC.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The public flag is updated before the guard, so it stays in step even when the
            // change comes from the other checkbox. Both boxes may end up unchecked.
            PrebiraniOC = this.chBPrebiraniOC.Checked;
            if (menim)
                return;
            menim = true;
            // Clearing chBBezCen raises chBBezCen_CheckedChanged. That handler sets BezCen to
            // false and then returns at its guard, because menim is still true.
            this.chBBezCen.Checked = false;
            menim = false;
        }

        /// <summary>
        /// The designer wires this handler to page two's PropertyChanged, and it does nothing.
        /// </summary>
        private void wizardPage2_PropertyChanged(Crownwood.Magic.Controls.TabPage page, Crownwood.Magic.Controls.TabPage.Property prop, object oldValue)
        {

        }

        /// <summary>
        /// Handler for chBBezCen, paired with checkBox1_CheckedChanged through the shared menim
        /// guard.
        /// </summary>
        private void chBBezCen_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same rule as for chBPrebiraniOC: ticking BezCen clears PrebiraniOC, and the flag
            // always mirrors its box.
            BezCen = this.chBBezCen.Checked;
            if (menim)
                return;
            menim = true;
            // Ticking BezCen with PrebiraniOC set leaves BezCen true and PrebiraniOC false,
            // because the nested handler copies false and then stops at the guard.
            this.chBPrebiraniOC.Checked = false;
            menim = false;
        }
    }
}

/*
 * Runs a two-page wizard that multiplies the prices of a set of budget items by a coefficient. On
 * page 0 the scope comes either from the VyberObjektu selector (single-node constructor) or from a
 * list of codes handed in by the caller (list constructor), optionally narrowed to one cost
 * category and one subcontractor. Every scope change goes through vyberObjektu1_zmenenObjekt into
 * NovyPrepocetodDranonor, which queries the fixed and non-fixed OC and NC sums into four fields;
 * the coefficient and total boxes then recompute one another from those sums under the shared
 * insideChanging guard. Pressing Next calls precen, which gathers and filters item codes, hands
 * them to the budget module and raises the tree's repricing event; page 1 then re-reads the totals
 * from the server. The load handler must run before any of these handlers react, because it clears
 * Nacitase and attaches the selector events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeSdilene.Enums;

using AspeServer.Interface;


namespace AspeClient.Rozpocet.HromadneAkce
{
	/// <summary>
	/// Form pro hromadny prepocet INFORMATIVNIch CEN podle koeficientu
	/// </summary>
    public class frmPrepocetPodleKoef : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Set while code writes into the value boxes or refills the combos, so that the
		/// NumericValueChanged and SelectedValueChanged handlers return at once instead of
		/// recalculating or querying again.
		/// </summary>
		private bool insideChanging = false;
		/// <summary>
		/// Becomes true only in precen, after the success message path is reached; PrepocetOK
		/// exposes it to the caller.
		/// </summary>
		private bool prepOK =false; 
		/// <summary>
		/// Tree passed in by the caller; precen raises its OnEventPrepocetCen after prices have
		/// been written.
		/// </summary>
		RozpocetStrom rStrom=null;
		 /// <summary>
		 /// Node type of the caller's grid list; set only by the list constructor and read when
		 /// vyberZeSeznamu is true.
		 /// </summary>
		 TYP_UZLU seznamTyp;
		 /// <summary>
		 /// Codes from the grid list; precen may use this same list object as its work list, so its
		 /// contents can change during repricing.
		 /// </summary>
		 System.Collections.ArrayList seznamKodu;
		/// <summary>
		/// Attached in wizardControl1_Load; the body is empty, so the selector's event has no
		/// effect here.
		/// </summary>
		private void vyberObjektu1_OnVybratNeboSeznam(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Node type and code given to the single-node constructor; wizardControl1_Load uses them
		/// to preselect an object or a building part.
		/// </summary>
		TYP_UZLU tu;
		int kod_u;
        /// <summary>
        /// Single-node entry point: it leaves seznamTyp and seznamKodu null, so vyberZeSeznamu must
        /// stay false for NahrajHodnotyZSouctu2 and precen to avoid the list paths.
        /// </summary>
        public frmPrepocetPodleKoef(TYP_UZLU _tu, int _kod_u, RozpocetStrom rozpStrom)
		{
			InitializeComponent();
            // In the preparation state only one total is editable: the NC box is opened for input
            // while the OC fields and the fixed-price option are hidden.
            if (AktualniV.Varianta.IVar.TypStav == Zakazky_VAR_typ_stav.priprava)
            {
                this.label5.Text = StringResource.GetString("strFrmPrepocetDleKoefPripravaOC");
                this.label2.Text = StringResource.GetString("strFrmPrepocetDleKoefPripravaOC");
                this.c1BoxNOC1.ReadOnly = true;
                this.c1TBNCPoPrec.ReadOnly = false;
                this.label1.Visible = false;
                this.c1BoxOC1.Visible = false;
                this.label9.Visible = false;
                this.cbFixCena.Visible = false;
                this.txtOC1.Visible = false;
                this.label3.Visible = false;
                this.txtOC2.Visible = false;
                this.label8.Visible = false;
            }
			rStrom = rozpStrom;

			tu = _tu;
			kod_u = _kod_u;
            if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.obe)
            {
                vyberObjektu1.VolbaTypuCeny = true;
                vyberObjektu1.FceHromZmena = false;
            }
            else
            {
                vyberObjektu1.VolbaTypuCeny = true;
                vyberObjektu1.FceHromZmena = false;
            }           

            // Applies the variant's decimal-place count to the ten total boxes before any value is
            // written into them.
            NastavDesMista(AktualniV.Varianta.IVar.VratPoctyDesMistCOC());
            
            // Starts at 1, which NextClick rejects, so the user must enter another coefficient
            // before continuing.
            this.c1BoxKoef1.Text = "1,0";
		}

        /// <summary>
        /// List entry point: it initialises the selector here, before vyberZeSeznamu is set, and
        /// wizardControl1_Load initialises it again.
        /// </summary>
        public frmPrepocetPodleKoef(TYP_UZLU _typSeznamu, System.Collections.ArrayList _seznamKodu, RozpocetStrom rozpStrom)
		{
			InitializeComponent();
            if (AktualniV.Varianta.IVar.TypStav == Zakazky_VAR_typ_stav.priprava)
            {
                this.label5.Text = StringResource.GetString("strFrmPrepocetDleKoefPripravaOC");
                this.label2.Text = StringResource.GetString("strFrmPrepocetDleKoefPripravaOC");
                this.c1BoxNOC1.ReadOnly = true;
                this.c1TBNCPoPrec.ReadOnly = false;
                this.label1.Visible = false;
                this.c1BoxOC1.Visible = false;
                this.label9.Visible = false;
                this.cbFixCena.Visible = false;
                this.txtOC1.Visible = false;
                this.label3.Visible = false;
                this.txtOC2.Visible = false;
                this.label8.Visible = false;
            }
            this.vyberObjektu1.InicializujVariantu(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodVety);
			rStrom = rozpStrom;
			
			seznamTyp = _typSeznamu;
			seznamKodu = _seznamKodu;
			
			vyberObjektu1.FceHromZmena = false;
			// A PROJEKT list means the whole project, so the grid-list mode is switched off for
			// it.
			vyberObjektu1.vyberZeSeznamu = (seznamTyp!=TYP_UZLU.PROJEKT);
            vyberObjektu1.VolbaTypuCeny = true;
            // Reads _seznamKodu.Count directly, so a null list throws here.
            vyberObjektu1.InfoPoctuPrvkuSeznamu(_seznamKodu.Count, _typSeznamu);

            NastavDesMista(AktualniV.Varianta.IVar.VratPoctyDesMistCOC());
            
			// Same starting value as the other constructor, with the same effect on NextClick.
			this.c1BoxKoef1.Text = "1,0";
		}
        /// <summary>
        /// The designer gives the total boxes scale 0 or 9; this replaces both the focused and
        /// unfocused scale with one count, while the two coefficient boxes keep their designer
        /// scale of 10.
        /// </summary>
        private void NastavDesMista(int pocetDesMist)
        {
            txtOCold.NumericScaleOnFocus = txtOCold.NumericScaleOnLostFocus = pocetDesMist;
            txtNCold.NumericScaleOnFocus = txtNCold.NumericScaleOnLostFocus = pocetDesMist;
            txtOC1.NumericScaleOnFocus = txtOC1.NumericScaleOnLostFocus = pocetDesMist;
            txtOC2.NumericScaleOnFocus = txtOC2.NumericScaleOnLostFocus = pocetDesMist;
            txtNC1.NumericScaleOnFocus = txtNC1.NumericScaleOnLostFocus = pocetDesMist;
            txtNC2.NumericScaleOnFocus = txtNC2.NumericScaleOnLostFocus = pocetDesMist;
            c1BoxOC1.NumericScaleOnFocus = c1BoxOC1.NumericScaleOnLostFocus = pocetDesMist;
            c1TBNCPuvodni.NumericScaleOnFocus = c1TBNCPuvodni.NumericScaleOnLostFocus = pocetDesMist;
            c1BoxNOC1.NumericScaleOnFocus = c1BoxNOC1.NumericScaleOnLostFocus = pocetDesMist;
            c1TBNCPoPrec.NumericScaleOnFocus = c1TBNCPoPrec.NumericScaleOnLostFocus = pocetDesMist;
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrepocetPodleKoef));
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			this.groupBox2 = new System.Windows.Forms.Panel();
			this.c1BoxKoef1 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.cbFixCena = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.c1BoxNOC1 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.c1BoxOC1 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.c1TBNCPoPrec = new AspeClient.SdileneCtrls.NumericTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.c1TBNCPuvodni = new AspeClient.SdileneCtrls.NumericTextBox();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.cbPKVvar = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
			this.cbDodvar = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
			this.txtNC2 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtNC1 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtOC2 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtOC1 = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtKoef = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtNCold = new AspeClient.SdileneCtrls.NumericTextBox();
			this.txtOCold = new AspeClient.SdileneCtrls.NumericTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.wizardPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.wizardPage3.SuspendLayout();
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
			this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Picture = ((System.Drawing.Image)(global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1));
			this.wizardControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
			this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage2,
            this.wizardPage3});
			this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
			this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
			this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
			this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
			// 
			// wizardPage2
			// 
			resources.ApplyResources(this.wizardPage2, "wizardPage2");
			this.wizardPage2.Controls.Add(this.groupBox2);
			this.wizardPage2.Controls.Add(this.groupBox1);
			this.wizardPage2.FullPage = false;
			this.wizardPage2.Name = "wizardPage2";
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.c1BoxKoef1);
			this.groupBox2.Controls.Add(this.cbFixCena);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.c1BoxNOC1);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.c1BoxOC1);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.c1TBNCPoPrec);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.c1TBNCPuvodni);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// c1BoxKoef1
			// 
			this.c1BoxKoef1.AllowNegative = false;
			resources.ApplyResources(this.c1BoxKoef1, "c1BoxKoef1");
			this.c1BoxKoef1.Name = "c1BoxKoef1";
			this.c1BoxKoef1.NumericPrecision = 20;
			this.c1BoxKoef1.NumericScaleOnFocus = 10;
			this.c1BoxKoef1.NumericScaleOnLostFocus = 10;
			this.c1BoxKoef1.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            655360});
			this.helpProvider.SetShowHelp(this.c1BoxKoef1, ((bool)(resources.GetObject("c1BoxKoef1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1BoxKoef1, resources.GetString("c1BoxKoef1.ToolTipTitle"));
			this.c1BoxKoef1.ZeroIsValid = true;
			this.c1BoxKoef1.NumericValueChanged += new System.EventHandler(this.c1BoxKoef_ValueChanged);
			this.c1BoxKoef1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1BoxKoef1_KeyPress);
			// 
			// cbFixCena
			// 
			resources.ApplyResources(this.cbFixCena, "cbFixCena");
			this.cbFixCena.Checked = true;
			this.cbFixCena.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbFixCena.Name = "cbFixCena";
			this.helpProvider.SetShowHelp(this.cbFixCena, ((bool)(resources.GetObject("cbFixCena.ShowHelp"))));
			this.toolTip.SetToolTip(this.cbFixCena, resources.GetString("cbFixCena.ToolTip"));
			this.toolTip1.SetToolTip(this.cbFixCena, resources.GetString("cbFixCena.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.cbFixCena, resources.GetString("cbFixCena.ToolTipTitle"));
			this.cbFixCena.CheckedChanged += new System.EventHandler(this.cbFixCena_CheckedChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// c1BoxNOC1
			// 
			this.c1BoxNOC1.AllowNegative = false;
			resources.ApplyResources(this.c1BoxNOC1, "c1BoxNOC1");
			this.c1BoxNOC1.Name = "c1BoxNOC1";
			this.c1BoxNOC1.NumericPrecision = 30;
			this.c1BoxNOC1.NumericScaleOnFocus = 9;
			this.c1BoxNOC1.NumericScaleOnLostFocus = 9;
			this.c1BoxNOC1.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.helpProvider.SetShowHelp(this.c1BoxNOC1, ((bool)(resources.GetObject("c1BoxNOC1.ShowHelp"))));
			this.c1BoxNOC1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.c1BoxNOC1, resources.GetString("c1BoxNOC1.ToolTipTitle"));
			this.c1BoxNOC1.ZeroIsValid = true;
			this.c1BoxNOC1.NumericValueChanged += new System.EventHandler(this.c1BoxJOC_menaNew_ValueChanged);
			this.c1BoxNOC1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1BoxKoef1_KeyPress);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// c1BoxOC1
			// 
			this.c1BoxOC1.AllowNegative = true;
			resources.ApplyResources(this.c1BoxOC1, "c1BoxOC1");
			this.c1BoxOC1.Name = "c1BoxOC1";
			this.c1BoxOC1.NumericPrecision = 30;
			this.c1BoxOC1.NumericScaleOnFocus = 9;
			this.c1BoxOC1.NumericScaleOnLostFocus = 9;
			this.c1BoxOC1.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.c1BoxOC1.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.c1BoxOC1, ((bool)(resources.GetObject("c1BoxOC1.ShowHelp"))));
			this.c1BoxOC1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.c1BoxOC1, resources.GetString("c1BoxOC1.ToolTipTitle"));
			this.c1BoxOC1.ZeroIsValid = true;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
			// 
			// c1TBNCPoPrec
			// 
			this.c1TBNCPoPrec.AllowNegative = true;
			resources.ApplyResources(this.c1TBNCPoPrec, "c1TBNCPoPrec");
			this.c1TBNCPoPrec.Name = "c1TBNCPoPrec";
			this.c1TBNCPoPrec.NumericPrecision = 30;
			this.c1TBNCPoPrec.NumericScaleOnFocus = 9;
			this.c1TBNCPoPrec.NumericScaleOnLostFocus = 9;
			this.c1TBNCPoPrec.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.c1TBNCPoPrec.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.c1TBNCPoPrec, ((bool)(resources.GetObject("c1TBNCPoPrec.ShowHelp"))));
			this.c1TBNCPoPrec.TabStop = false;
			this.toolTip.SetToolTipTitle(this.c1TBNCPoPrec, resources.GetString("c1TBNCPoPrec.ToolTipTitle"));
			this.c1TBNCPoPrec.ZeroIsValid = true;
			this.c1TBNCPoPrec.NumericValueChanged += new System.EventHandler(this.c1TBNCPoPrec_NumericValueChanged);
			this.c1TBNCPoPrec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1BoxKoef1_KeyPress);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
			// 
			// c1TBNCPuvodni
			// 
			this.c1TBNCPuvodni.AllowNegative = true;
			resources.ApplyResources(this.c1TBNCPuvodni, "c1TBNCPuvodni");
			this.c1TBNCPuvodni.Name = "c1TBNCPuvodni";
			this.c1TBNCPuvodni.NumericPrecision = 30;
			this.c1TBNCPuvodni.NumericScaleOnFocus = 9;
			this.c1TBNCPuvodni.NumericScaleOnLostFocus = 9;
			this.c1TBNCPuvodni.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.c1TBNCPuvodni.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.c1TBNCPuvodni, ((bool)(resources.GetObject("c1TBNCPuvodni.ShowHelp"))));
			this.c1TBNCPuvodni.TabStop = false;
			this.toolTip.SetToolTipTitle(this.c1TBNCPuvodni, resources.GetString("c1TBNCPuvodni.ToolTipTitle"));
			this.c1TBNCPuvodni.ZeroIsValid = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbPKVvar);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.vyberObjektu1);
			this.groupBox1.Controls.Add(this.cbDodvar);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// cbPKVvar
			// 
			this.cbPKVvar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbPKVvar, "cbPKVvar");
			this.cbPKVvar.Name = "cbPKVvar";
			this.helpProvider.SetShowHelp(this.cbPKVvar, ((bool)(resources.GetObject("cbPKVvar.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbPKVvar, resources.GetString("cbPKVvar.ToolTipTitle"));
			this.cbPKVvar.SelectedValueChanged += new System.EventHandler(this.cbPKVvar_SelectedValueChanged);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// vyberObjektu1
			// 
			this.vyberObjektu1.KodObjektu = -1;
			this.vyberObjektu1.KodStavDilu = -1;
			resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
			this.vyberObjektu1.Name = "vyberObjektu1";
			this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
			this.vyberObjektu1.VyberJenPoslednichObjektu = false;
			this.vyberObjektu1.VyberObj = true;
			this.vyberObjektu1.VyberVar = true;
			this.vyberObjektu1.vyberZeSeznamu = false;
			// 
			// cbDodvar
			// 
			this.cbDodvar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbDodvar, "cbDodvar");
			this.cbDodvar.Name = "cbDodvar";
			this.helpProvider.SetShowHelp(this.cbDodvar, ((bool)(resources.GetObject("cbDodvar.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbDodvar, resources.GetString("cbDodvar.ToolTipTitle"));
			this.cbDodvar.SelectedValueChanged += new System.EventHandler(this.cbDodvar_SelectedValueChanged);
			// 
			// wizardPage3
			// 
			resources.ApplyResources(this.wizardPage3, "wizardPage3");
			this.wizardPage3.Controls.Add(this.txtNC2);
			this.wizardPage3.Controls.Add(this.txtNC1);
			this.wizardPage3.Controls.Add(this.txtOC2);
			this.wizardPage3.Controls.Add(this.txtOC1);
			this.wizardPage3.Controls.Add(this.txtKoef);
			this.wizardPage3.Controls.Add(this.txtNCold);
			this.wizardPage3.Controls.Add(this.txtOCold);
			this.wizardPage3.Controls.Add(this.label2);
			this.wizardPage3.Controls.Add(this.label3);
			this.wizardPage3.Controls.Add(this.label4);
			this.wizardPage3.Controls.Add(this.label8);
			this.wizardPage3.Controls.Add(this.label13);
			this.wizardPage3.Controls.Add(this.label14);
			this.wizardPage3.Controls.Add(this.label15);
			this.wizardPage3.FullPage = false;
			this.wizardPage3.Name = "wizardPage3";
			this.wizardPage3.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
			// 
			// txtNC2
			// 
			this.txtNC2.AllowNegative = true;
			resources.ApplyResources(this.txtNC2, "txtNC2");
			this.txtNC2.Name = "txtNC2";
			this.txtNC2.NumericPrecision = 20;
			this.txtNC2.NumericScaleOnFocus = 0;
			this.txtNC2.NumericScaleOnLostFocus = 0;
			this.txtNC2.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtNC2.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtNC2, ((bool)(resources.GetObject("txtNC2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtNC2, resources.GetString("txtNC2.ToolTipTitle"));
			this.txtNC2.ZeroIsValid = true;
			// 
			// txtNC1
			// 
			this.txtNC1.AllowNegative = true;
			resources.ApplyResources(this.txtNC1, "txtNC1");
			this.txtNC1.Name = "txtNC1";
			this.txtNC1.NumericPrecision = 20;
			this.txtNC1.NumericScaleOnFocus = 0;
			this.txtNC1.NumericScaleOnLostFocus = 0;
			this.txtNC1.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtNC1.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtNC1, ((bool)(resources.GetObject("txtNC1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtNC1, resources.GetString("txtNC1.ToolTipTitle"));
			this.txtNC1.ZeroIsValid = true;
			// 
			// txtOC2
			// 
			this.txtOC2.AllowNegative = true;
			resources.ApplyResources(this.txtOC2, "txtOC2");
			this.txtOC2.Name = "txtOC2";
			this.txtOC2.NumericPrecision = 20;
			this.txtOC2.NumericScaleOnFocus = 0;
			this.txtOC2.NumericScaleOnLostFocus = 0;
			this.txtOC2.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtOC2.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtOC2, ((bool)(resources.GetObject("txtOC2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtOC2, resources.GetString("txtOC2.ToolTipTitle"));
			this.txtOC2.ZeroIsValid = true;
			// 
			// txtOC1
			// 
			this.txtOC1.AllowNegative = true;
			resources.ApplyResources(this.txtOC1, "txtOC1");
			this.txtOC1.Name = "txtOC1";
			this.txtOC1.NumericPrecision = 20;
			this.txtOC1.NumericScaleOnFocus = 0;
			this.txtOC1.NumericScaleOnLostFocus = 0;
			this.txtOC1.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtOC1.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtOC1, ((bool)(resources.GetObject("txtOC1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtOC1, resources.GetString("txtOC1.ToolTipTitle"));
			this.txtOC1.ZeroIsValid = true;
			// 
			// txtKoef
			// 
			this.txtKoef.AllowNegative = true;
			resources.ApplyResources(this.txtKoef, "txtKoef");
			this.txtKoef.Name = "txtKoef";
			this.txtKoef.NumericPrecision = 20;
			this.txtKoef.NumericScaleOnFocus = 10;
			this.txtKoef.NumericScaleOnLostFocus = 10;
			this.txtKoef.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtKoef.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtKoef, ((bool)(resources.GetObject("txtKoef.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtKoef, resources.GetString("txtKoef.ToolTipTitle"));
			this.txtKoef.ZeroIsValid = true;
			// 
			// txtNCold
			// 
			this.txtNCold.AllowNegative = true;
			resources.ApplyResources(this.txtNCold, "txtNCold");
			this.txtNCold.Name = "txtNCold";
			this.txtNCold.NumericPrecision = 20;
			this.txtNCold.NumericScaleOnFocus = 0;
			this.txtNCold.NumericScaleOnLostFocus = 0;
			this.txtNCold.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtNCold.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtNCold, ((bool)(resources.GetObject("txtNCold.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtNCold, resources.GetString("txtNCold.ToolTipTitle"));
			this.txtNCold.ZeroIsValid = true;
			// 
			// txtOCold
			// 
			this.txtOCold.AllowNegative = true;
			resources.ApplyResources(this.txtOCold, "txtOCold");
			this.txtOCold.Name = "txtOCold";
			this.txtOCold.NumericPrecision = 20;
			this.txtOCold.NumericScaleOnFocus = 0;
			this.txtOCold.NumericScaleOnLostFocus = 0;
			this.txtOCold.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.txtOCold.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.txtOCold, ((bool)(resources.GetObject("txtOCold.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtOCold, resources.GetString("txtOCold.ToolTipTitle"));
			this.txtOCold.ZeroIsValid = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
			// 
			// frmPrepocetPodleKoef
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.Name = "frmPrepocetPodleKoef";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.wizardPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.wizardPage3.ResumeLayout(false);
			this.wizardPage3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label1;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Public total boxes: c1BoxOC1 and c1TBNCPuvodni show the old OC and NC totals, c1BoxNOC1
        /// and c1TBNCPoPrec the new ones. Writing NumericValue from code fires their change
        /// handlers, which is why insideChanging wraps those writes.
        /// </summary>
        public NumericTextBox c1BoxOC1;
        public NumericTextBox c1BoxNOC1;
        private Label label8;
        /// <summary>
        /// Supplies the scope (variant, object, building part), the price type combo and the item
        /// or object codes that precen reprices.
        /// </summary>
        private VyberObjektu vyberObjektu1;
        private Panel groupBox1;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private Panel groupBox2;
        private Label label9;
        private Label label10;
        public NumericTextBox c1TBNCPoPrec;
        private Label label11;
        public NumericTextBox c1TBNCPuvodni;
        private Label label13;
        private Label label14;
        private Label label15;
        private CheckBox cbFixCena;
        /// <summary>
        /// Turns on the subcontract filter; cbPKVvar provides the cost category code and cbDodvar
        /// the subcontractor code, and both must hold int values for the filter to apply.
        /// </summary>
        private CheckBox checkBox1;
        private ASPEdbCombo cbPKVvar;
        private ASPEdbCombo cbDodvar;
        private NumericTextBox txtNC1;
        private NumericTextBox txtOC2;
        private NumericTextBox txtOC1;
        private NumericTextBox txtKoef;
        private NumericTextBox txtNCold;
        private NumericTextBox txtOCold;
        private NumericTextBox txtNC2;
        public NumericTextBox c1BoxKoef1;

		/// <summary>
		/// Vraci, zda se probehl prepocet OK.
		/// </summary>
		public bool PrepocetOK
		{
			// Stays false when the wizard is cancelled, when the confirmation is refused or when
			// no items were found.
			get 
			{
				return prepOK;
			}
		}

        /// <summary>
        /// On the summary page, Back and Cancel are disabled because precen has already written the
        /// changes by the time this page is reached.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Index 1 is wizardPage3, the summary page; index 0 is the input page.
            if (wizardControl1.SelectedIndex == 1)
            {
                // Runs after precen has already written the prices, so the "2" values reflect the
                // stored result.
                this.NahrajHodnotyZSouctu2();

                this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                this.wizardControl1.EnableCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
            else
            {                
                // Back on page 0, Finish is disabled, so the only way forward is Next, which
                // validates and reprices.
                this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
        }

        /// <summary>
        /// Page 0 validation before repricing. A coefficient of exactly 1 is rejected because it
        /// would change nothing. Zero is allowed only after a second confirmation. precen runs
        /// here, before the summary page is shown.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only page 0 is validated; Next on the summary page falls through without doing
            // anything here.
            if (wizardControl1.SelectedIndex == 0)
            {
                // kontrola koeficientu
                if ((decimal)c1BoxKoef1.NumericValue == 1.0M)
                {
                    e.Cancel = true;
                    MessageBox.Show(StringResource.GetString("strZadejKoefPrecteni"),"Aspe",MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Subcontract mode needs int values in both combos; while either is missing, the
                // filter used in precen would be skipped silently.
                if (checkBox1.Checked)
                {
                    if (!(cbPKVvar.SelectedValue is int) || !(cbDodvar.SelectedValue is int))
                    {
                        e.Cancel = true;
                        MessageBox.Show(StringResource.GetString("strZvolteSubDodavku"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }

                // Answering No cancels the page change and writes nothing.
                if (MessageBox.Show(StringResource.GetString("strRevaluateBudgetItems"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if ((decimal)c1BoxKoef1.NumericValue == 0M)
                    {
                        if (MessageBox.Show(StringResource.GetString("strZeroCoefficient"), 
                                "Aspe", 
                                MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // e.Cancel is left unset after precen, whatever precen found or wrote.
                    this.precen();
                }
                else e.Cancel = true;
            }
        }		

        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sends the wizard straight back to the input page.
            if (wizardControl1.SelectedIndex == 1)
                wizardControl1.SelectedIndex = 0;
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Closes only from the summary page, the only page on which Finish is enabled.
            if (wizardControl1.SelectedIndex == 1)
                this.Close();
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Closing here skips precen, so PrepocetOK stays false unless an earlier Next already
            // ran it.
            this.Close();
        }		

        #region ------------------
        /// <summary>
        /// True only during the setup in wizardControl1_Load; ZmenaJenKoefNeboChecBox, ZmenaJenKoef
        /// and NovyPrepocetodDranonor return at once while it is set.
        /// </summary>
        bool Nacitase;
        /// <summary>
        /// The insideChanging guard stops the mutual updates between the coefficient box and the
        /// total boxes from recursing through their NumericValueChanged events.
        /// </summary>
        private void c1BoxKoef_ValueChanged(object sender, EventArgs e)
        {
            if (insideChanging)
                return;
            insideChanging = true;
            // Also called directly from cbFixCena_CheckedChanged, where no guard is set
            // beforehand.
            this.ZmenaJenKoefNeboChecBox();
            insideChanging = false;
        }
        /// <summary>
        /// Recomputes the new totals from the coefficient. For an OC-only variant both totals are
        /// the old total times the coefficient. Otherwise the fixed part of OC never scales, and
        /// the fixed part of NC scales only when cbFixCena is checked.
        /// </summary>
        private void ZmenaJenKoefNeboChecBox()
        {
            if (Nacitase)
                return;
            insideChanging = true;
            // OC-only variant: the shown old totals are scaled as a whole, with no fixed split.
            // Example: old OC 500 and coefficient 0.9 give a new OC of 450.
            if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.ocena)
            {
                c1BoxNOC1.NumericValue = Convert.ToDecimal(c1BoxOC1.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);
                c1TBNCPoPrec.NumericValue = Convert.ToDecimal(c1TBNCPuvodni.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);
                // This return skips the reset of insideChanging at the end of the method. The
                // calling handler c1BoxKoef_ValueChanged resets it afterwards, but when this is
                // reached from cbFixCena_CheckedChanged the flag stays set.
                return;
            }
            else
            {
                // Checked: the new NC total is the whole old NC times the coefficient. Example:
                // old NC 1000 and coefficient 1.2 give 1200, whatever part of it is fixed.
                if (cbFixCena.Checked)
                {
                    c1BoxNOC1.NumericValue = OCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * OCneFix;
                    c1TBNCPoPrec.NumericValue = Convert.ToDecimal(c1TBNCPuvodni.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);
                }
                else
                {
                    // Unchecked: only the non-fixed NC part scales. Example: NCfix 400, NCneFix
                    // 600, coefficient 1.5 give 400 + 900 = 1300.
                    c1TBNCPoPrec.NumericValue = NCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * NCneFix;
                    c1BoxNOC1.NumericValue = OCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * OCneFix;
                }
            }
            insideChanging = false;
        }

        /// <summary>
        /// Back-calculates the coefficient from a typed new OC total. Example: old 200 with no fixed
        /// part, new 250 gives 1.25; a fixed OC part is kept out of the ratio. The NC total is then
        /// recomputed with that coefficient. A zero old total
        /// would divide by zero, so the coefficient is set to 0 instead.
        /// </summary>
        private void c1BoxJOC_menaNew_ValueChanged(object sender, EventArgs e)
        {
            if (insideChanging)
                return;
            insideChanging = true;
            try
            {
                // The zero test looks at the old OC box, not at OCneFix. The writes to c1BoxKoef1
                // below happen under the guard, so c1BoxKoef_ValueChanged returns and does not
                // rewrite the typed OC total.
                if ((decimal)c1BoxOC1.NumericValue != 0)
                {
                    // Example with OCfix 100, OCneFix 200 and a typed new total of 340: (340 -
                    // 100) / 200 = 1.2. When OCneFix is 0 the plain ratio of new to old total is
                    // used instead.
                    if (AktualniV.Varianta.IVar.TypCeny != TypCeny_Varianta.ocena && OCneFix != 0)
                        c1BoxKoef1.NumericValue = ((decimal)c1BoxNOC1.NumericValue - OCfix) / OCneFix;
                    else
                        c1BoxKoef1.NumericValue = (decimal)c1BoxNOC1.NumericValue / (decimal)c1BoxOC1.NumericValue;
                    // The NC total follows the same rules as in ZmenaJenKoefNeboChecBox, so both
                    // paths give the same NC for the same coefficient.
                    if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.ocena)
                    {
                        c1TBNCPoPrec.NumericValue = Convert.ToDecimal(c1TBNCPuvodni.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);

                    }
                    else
                    {
                        if (cbFixCena.Checked)
                        {
                            c1TBNCPoPrec.NumericValue = Convert.ToDecimal(c1TBNCPuvodni.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);
                        }
                        else
                        {
                            c1TBNCPoPrec.NumericValue = NCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * NCneFix;
                        }
                    }
                }
                else
                {
                    // The NC box is not touched in this case and keeps its previous value.
                    c1BoxKoef1.NumericValue = 0;
                }
            }
            finally
            {
                insideChanging = false;
            }
        }

        /// <summary>
        /// Split totals for the current scope: fixed and non-fixed OC and NC. They are written only
        /// by NovyPrepocetodDranonor and read by the recalculation handlers; until the first
        /// computation they are zero.
        /// </summary>
        decimal NCfix, NCneFix, OCfix, OCneFix;
        /// <summary>
        /// Fills the summary page. The "2" boxes hold the totals after repricing, read again from
        /// the server; the others copy the values shown on page 0.
        /// </summary>
        private void NahrajHodnotyZSouctu2()
        {
            decimal OC, NC;
            OC = 0;
            NC = 0;
            // List mode adds the fixed and non-fixed columns to get each total, while the other
            // branches read single sum columns.
            if (vyberObjektu1.vyberZeSeznamu)
            {
                // The grid-list variant of vratSoucetStromuSpec always passes price type 1. The
                // code-based overload may return null when no r_strom row matches, and the
                // indexers below would then throw.
                DataRow row = this.vratSoucetStromuSpec(this.seznamTyp, this.seznamKodu, 1);
                OC = (decimal)row["soucet_vyber_fix"] + (decimal)row["soucet_vyber_nefix"];
                NC = (decimal)row["soucet_vyberNC_fix"] + (decimal)row["soucet_vyberNC_nefix"];
            }
            else if (vyberObjektu1.KodStavDilu != -1)
            {
                // The building part is tested before the object, so when both codes are set the
                // building part wins.
                DataRow row = this.vratSoucetStromuSpec(TYP_UZLU.STAVDIL, vyberObjektu1.KodStavDilu, vyberObjektu1.TypCenyVybrPolozek);
                OC = (decimal)row["soucet_vyber"];
                NC = (decimal)row["soucet_vyberNC"];
            }
            else if (vyberObjektu1.KodObjektu != -1)
            {
                DataRow row = this.vratSoucetStromuSpec(TYP_UZLU.OBJEKT, vyberObjektu1.KodObjektu, vyberObjektu1.TypCenyVybrPolozek);
                OC = (decimal)row["soucet_vyber"];
                NC = (decimal)row["soucet_vyberNC"];
            }
            else
            {
                // Without a selected object or building part, the whole variant is summed. OC-only
                // variants use the object totals, so VratSoucetCenObjektova is called once for
                // each column.
                if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.ocena)
                {
                    OC = (decimal)AktualniV.Varianta.IVar.VratSoucetCenObjektova().Rows[0]["oc"];
                    NC = (decimal)AktualniV.Varianta.IVar.VratSoucetCenObjektova().Rows[0]["nc"];
                }
                else
                {
                    // Whole-variant totals for variants that carry both price kinds, keyed by the
                    // selector's variant code.
                    DataRow row = this.vratSoucetStromuSpec(TYP_UZLU.VARIANTA, vyberObjektu1.KodVarianty, vyberObjektu1.TypCenyVybrPolozek);
                    OC = (decimal)row["soucet_vyber"];
                    NC = (decimal)row["soucet_vyberNC"];
                }
            }
            txtOC2.NumericValue = OC;
            // The coefficient and the page-0 totals are copied as they stood when Next was
            // pressed.
            txtKoef.NumericValue = c1BoxKoef1.NumericValue;
            txtOC1.NumericValue = c1BoxNOC1.NumericValue;
            txtOCold.NumericValue = c1BoxOC1.NumericValue;
            txtNC2.NumericValue = NC;
            txtNCold.NumericValue = c1TBNCPuvodni.NumericValue;
            txtNC1.NumericValue = c1TBNCPoPrec.NumericValue;
        }
  

        /// <summary>
        /// Nacitase blocks the recalculations while the selector is being initialised. The change
        /// handlers are attached only after that, and then one explicit call computes the initial
        /// totals once.
        /// </summary>
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            Nacitase = true;

            // Must run before KodObjektu or KodStavDilu is set below, so the selector holds the
            // variant's objects first.
            this.vyberObjektu1.InicializujVariantu(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodVety);
            // In list mode tu and kod_u are ignored; the list constructor never sets them.
            if (vyberObjektu1.vyberZeSeznamu == false)
            {
                // Any other node type leaves both selector codes at the designer default of -1,
                // which NahrajHodnotyZSouctu2 treats as the whole variant.
                if (tu == TYP_UZLU.OBJEKT)
                    vyberObjektu1.KodObjektu = kod_u;
                if (tu == TYP_UZLU.STAVDIL)
                    vyberObjektu1.KodStavDilu  = kod_u;
            }

            // In the preparation state the constructor has already hidden cbFixCena, so it is not
            // shown again here.
            if (AktualniV.Varianta.IVar.TypStav != Zakazky_VAR_typ_stav.priprava)
            {
                // The option is shown only for variants with both OC and NC.
                this.cbFixCena.Visible = (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.obe);
            }

            Nacitase = false;

            // Attached only after Nacitase is cleared, so any selector events raised during
            // initialisation do not reach these handlers.
            this.vyberObjektu1.zmenenObjekt += new VyberObjektu.ZmenaObjektu(this.vyberObjektu1_zmenenObjekt);
            this.vyberObjektu1.OnVybratNeboSeznam += new VyberObjektu.VybratNeboSeznamChg(this.vyberObjektu1_OnVybratNeboSeznam);
            this.vyberObjektu1.comboBoxTCeny.SelectedIndexChanged += new EventHandler(comboBoxTCeny_SelectedIndexChanged);

            // Null arguments, as in every other caller of this handler, since it ignores them.
            vyberObjektu1_zmenenObjekt(null, null);
           
        }

        /// <summary>
        /// Shared entry point for the selector, the price type combo, checkBox1 and both
        /// subcontract combos; every scope change ends up in NovyPrepocetodDranonor.
        /// </summary>
        private void vyberObjektu1_zmenenObjekt(object sender, EventArgs e)
        {
            try
            {
                this.NovyPrepocetodDranonor();
            }
            catch (Exception ex)
            {
                // On any failure only the old OC box is set to zero; the split fields and the
                // other boxes keep whatever values they had.
                c1BoxOC1.NumericValue = 0;
            }
        }
        /// <summary>
        /// Maps a node type and record code to its r_strom key, then asks for the totals of the
        /// items below it. Returns null when no r_strom row with an int "kod" is found.
        /// </summary>
        private DataRow vratSoucetStromuSpec(TYP_UZLU typ_uzlu, int kod, int typ_cen)
        {
            // The node type enum is written as its integer value so that it can be compared with
            // the k_typ_uzlu column.
            string filter = string.Format("k_typ_uzlu={0} AND k_vety={1}", (int)typ_uzlu, kod);
            // Looks up only the kod column of the matching r_strom row; the first row is used if
            // several match.
            DataSet ds = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, filter);
            if (ds!=null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["kod"] is int)
            {
                int r_stromKod = (int)ds.Tables[0].Rows[0]["kod"];
    
                // Asks for the totals below the found r_strom node, with VARIANTA as node type and
                // no list or subcontract filter, and returns the first row of the first table.
                return modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(r_stromKod, typ_cen, TYP_UZLU.VARIANTA, null, null, null).Tables[0].Rows[0];                
            }
            else
                return null;
        }
        /// <summary>
        /// List overload: roots the query at the variant's own r_strom node and passes the list
        /// codes with their node type; unlike the other overload it has no null check.
        /// </summary>
        private DataRow vratSoucetStromuSpec(TYP_UZLU typ_uzlu, System.Collections.ArrayList seznamKodu, int typ_cen)
        {
            return modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodRStrom, typ_cen, typ_uzlu, seznamKodu, null, null).Tables[0].Rows[0];
        }

        /// <summary>
        /// Collects the item codes to reprice, filters them and applies the coefficient. Item codes
        /// come from the grid list or from the selector; for an OC-only variant object codes are
        /// used instead of item codes.
        /// </summary>
        private void precen()
        {
            // Stays null when the selector returns no list; the count check below then skips
            // straight to the "no items" message.
            ArrayList aKodu = null;

            // The finally block below resets the cursor even when a query or the update throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (vyberObjektu1.vyberZeSeznamu)
                {
                    if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.ocena)
                    {
                        // For an OC-only variant the list is used as given, whatever node type it
                        // holds.
                        aKodu = seznamKodu;
                    }
                    else if (seznamTyp == TYP_UZLU.POLOZKA)
                    {
                        aKodu = seznamKodu;
                    }
                    else
                    {
                        // Lists of other node types are turned into item codes by the variant.
                        aKodu = AktualniV.Varianta.IVar.VratKodyPRproVybrane(seznamTyp, seznamKodu);
                    }
                }
                else
                {
                    if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.ocena)
                    {
                        aKodu = vyberObjektu1.vratKodyObjektu();
                    }
                    else
                    {
                        aKodu = vyberObjektu1.VratKodyPolozek();
                    }
                }

                // Final list of codes to reprice; null or empty leads to the "no items loaded"
                // message.
                ArrayList kody2prec = null;
                // Makes sure the question about marking items fixed is asked at most once per run.
                bool hlaskaSdotazemNaFix = false;
                
                if (aKodu != null && aKodu.Count > 0)
                {
                    // Outside the preparation state, with "keep fixed" unchecked on a variant that
                    // is not OC-only, only items whose fix_cena is false are repriced. Items with
                    // a null or missing flag are skipped. In every other case the full list is
                    // used.
                    if (AktualniV.Varianta.IVar.TypStav != Zakazky_VAR_typ_stav.priprava)
                    {
                        if (cbFixCena.Checked == false
                                && AktualniV.Varianta.IVar.TypCeny != TypCeny_Varianta.ocena)
                        {
                            kody2prec = new ArrayList();

                            // Each element is unboxed to int, so the list must hold boxed ints;
                            // one database query is sent per code.
                            foreach (int kod in aKodu)
                            {
                                System.Data.DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(string.Format("select fix_cena from r_polozky where kod = {0}", kod));
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["fix_cena"] is bool
                                        && (bool)ds.Tables[0].Rows[0]["fix_cena"] == false)
                                {
                                    kody2prec.Add(kod);
                                }
                            }
                        }
                        else
                        {
                            // Same list object as aKodu, so the subcontractor filter below removes
                            // entries from it as well, and in list mode from seznamKodu when that
                            // list was assigned directly.
                            kody2prec = aKodu;
                        }
                    }
                    else
                    {
                        // In the preparation state every non-fixed item is first marked fixed
                        // after a single confirmation, and then all items are repriced. Answering
                        // No returns to page 0 before any item is updated.
                        kody2prec = new ArrayList();

                        foreach (int kod in aKodu)
                        {                            
                            System.Data.DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(string.Format("select fix_cena from r_polozky where kod = {0}", kod));
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["fix_cena"] is bool
                                    && (bool)ds.Tables[0].Rows[0]["fix_cena"] == false)
                            {
                                if (!hlaskaSdotazemNaFix)
                                {
                                    DialogResult res = MessageBox.Show(StringResource.GetString("strFrmPrepocetKoefDotazFix"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (res == DialogResult.No)
                                    {
                                        wizardControl1.SelectedIndex = 0;
                                        return;
                                    }
                                    else
                                    {
                                        hlaskaSdotazemNaFix = true;
                                    }
                                }
                                // Marks the item as fixed before the repricing below; the update
                                // is sent per item.
                                AktualniV.Varianta.IVar.ProvedObecnyPrikaz("UPDATE r_polozky SET fix_cena = 1 WHERE kod = " + kod, "r_polozky");
                            }
                        }
                        // This list holds the same codes as aKodu, so with the subcontractor
                        // filter the removals below can also alter the list passed in as
                        // seznamKodu.
                        kody2prec = aKodu;

                    }
                }

                //Podminka pro to, jestli budou prepocteny polozky i se subdodavky s OC
                if (this.checkBox1.Checked && kody2prec != null && cbPKVvar.SelectedValue is int && cbDodvar.SelectedValue is int)
                {
                    int kodPKV = (int)this.cbPKVvar.SelectedValue;
                    int kodDodavatele = (int)this.cbDodvar.SelectedValue;

                    // Items of the variant that belong to the chosen cost category and
                    // subcontractor; any code not in this list is dropped.
                    System.Collections.ArrayList seznamPrecenychPolozek = modulRozpocetControl.AktualniModulRozpocet.VratPolozkySDodavatelemProPrecenDleKoef(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodRStrom, kodPKV, kodDodavatele);

                    // Iterates backwards so that removing an entry does not shift the indexes
                    // still to be visited.
                    for (int i = kody2prec.Count - 1; i >= 0; i--)
                    {
                       // Contains compares boxed ints by value, so codes match even though they
                       // are separate boxes.
                       if (!seznamPrecenychPolozek.Contains(kody2prec[i]))
                       {
                            kody2prec.Remove(kody2prec[i]);
                       }
                    }
                }


                // The filter above may have emptied the list, and that also ends in the "no items"
                // message.
                if (kody2prec != null && kody2prec.Count > 0)
                {
                    decimal koef = (decimal)c1BoxKoef1.NumericValue;
                    // A coefficient of 1 writes nothing, but it still counts as success and is
                    // reported with the item count.
                    if (koef != 1)
                    {
                        // The variant's decimal-place count is passed to ProvedPrepocetPodleKoef2
                        // together with the list.
                        byte pocetDesMist = AktualniV.Varianta.IVar.VratPoctyDesMistCOC();
                        // checkBox1.Checked is passed on, so the module knows whether subcontract
                        // mode is on.
                        modulRozpocetControl.AktualniModulRozpocet.ProvedPrepocetPodleKoef2(koef, kody2prec, AktualniV.Varianta.IVar.TypCeny, checkBox1.Checked, pocetDesMist);
                        // Lets the tree react to the changed prices; it is raised only when
                        // something was written.
                        rStrom.OnEventPrepocetCen(null, null);
                    }


                    prepOK = true;
                    // The count of codes is appended to the localised message text.
                    MessageBox.Show(StringResource.GetString("strRevaluationOfBudgetItemsWasSuccessful") + kody2prec.Count.ToString());
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strNoItemsLoaded"));
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Drops the minus key in the coefficient box and in both new-total boxes, so none of them
        /// can be typed negative, even though the new NC box allows negative values.
        /// </summary>
        private void c1BoxKoef1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        private void cbFixCena_CheckedChanged(object sender, EventArgs e)
        {
            // Recomputes the new totals from the current split; the old totals stay as they are.
            this.ZmenaJenKoefNeboChecBox();
        }

        /// <summary>
        /// Only a boxed decimal passes the test; DBNull, and equally a boxed int or double, returns
        /// 0.
        /// </summary>
        private decimal Obj2Dec(object objDec)
        {
            if (objDec is decimal)
            {
                return (decimal)objDec;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the four split totals (fixed and non-fixed prices, for both price kinds) for
        /// the current selection, then refreshes the four total boxes from them. Returns without
        /// work while Nacitase is set, so the load handler can set selection properties without
        /// triggering queries.
        /// </summary>
        private void NovyPrepocetodDranonor()
        {
            // Defaults to the variant's root node; the switch below replaces it for an object or a
            // building part.
            int kod_rs = ((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodRStrom;

            if (Nacitase)
                return;            

            if (vyberObjektu1.vyberZeSeznamu == false)
            {
                // Set to true here and cleared only at the end, so the total boxes written below
                // do not fire the back-calculation handlers. An exception in between leaves it
                // true; vyberObjektu1_zmenenObjekt catches it, and the value-changed handlers then
                // stay blocked until another path resets the flag.
                insideChanging = true;
                // Any other element type keeps the variant root code read above.
                switch (vyberObjektu1.VybranyPrvek.TypPrvku)
		        {
		            case TYP_UZLU.VARIANTA:
                        kod_rs = ((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodRStrom;
                        break;
                    case TYP_UZLU.OBJEKT:
                        kod_rs = ((AspeServer.Interface.IEtapa)vyberObjektu1.VybranyPrvek).KodRStrom;
                        break;
                    case TYP_UZLU.STAVDIL:
                        kod_rs = ((AspeServer.Interface.IStavebniDil)vyberObjektu1.VybranyPrvek).KodRStrom;
			            break;
		        }

                string wfix, wnefix;
                wfix = string.Empty;
                wnefix = string.Empty;

                // The two WHERE clauses split the same item set into fixed and non-fixed parts.
                // For price type 2 the non-fixed clause "r.kod<0" matches no item, so every
                // selected item counts as fixed and the coefficient does not affect the total.
                switch (vyberObjektu1.TypCenyVybrPolozek)
                {
                    case 2:
                        wfix = "where r.typ_ceny=0 and r.fix_cena = 1";
                        wnefix = "where r.kod<0";
                        break;
                    // Price type 3 first leaves out items with typ_ceny 0 and fix_cena 1, then
                    // splits the rest by fix_cena.
                    case 3:
                        wfix = "where not(r.typ_ceny=0 and r.fix_cena = 1)  and fix_cena = 1";
                        wnefix = "where not(r.typ_ceny=0 and r.fix_cena = 1)  and fix_cena = 0";
                        break;
                    // Every other price type splits the items by fix_cena alone.
                    default:
                        wfix = "where fix_cena=1";
                        wnefix = "where fix_cena=0";
                        break;
                }

                if (this.checkBox1.Checked)
                {
                    // When either combo lacks an int value, all four split totals are set to zero.
                    if (cbDodvar.SelectedValue is int && cbPKVvar.SelectedValue is int)
                    {
                        // Starts with "and", so it relies on wfix and wnefix always beginning with
                        // a WHERE clause, which every branch of the switch above does.
                        string s2prid = string.Format("and rsubd.k_dodavatel = {0} and rsubd.k_typ_pkv = {1}", cbDodvar.SelectedValue, cbPKVvar.SelectedValue);
                        wfix += s2prid;
                        wnefix += s2prid;

                        // The subcontract query returns 0 as oc, so with the subcontractor filter
                        // OCfix and OCneFix are always zero and only the NC totals are meaningful;
                        // this matches checkBox1_CheckedChanged hiding the OC boxes.
                        string s = string.Format("declare @pocet_des_celk_oc_pr int;select @pocet_des_celk_oc_pr = pocet_des_celk_oc_pr from r_zakazky where kod = {2};select SUM( round( rsubd.jc * rsubd.mnozstvi, @pocet_des_celk_oc_pr)) as nc, 0 as oc from r_polozky r inner join dbo.uf_Nasledniky({0}, 15) N on r.kod = n.k_vety inner join r_polozky_subd rsubd on  r.kod = rsubd.k_polozka {1}", kod_rs, wnefix, ((AspeServer.Interface.IZakazka)AktualniV.Varianta.IVar.Parent).KodVety);
                        // visyFix is built from wnefix, so it holds the non-fixed sums; visyFix_p
                        // below is built from wfix and holds the fixed sums.
                        DataSet visyFix = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(s);

                        string s1 = string.Format("declare @pocet_des_celk_oc_pr int;select @pocet_des_celk_oc_pr = pocet_des_celk_oc_pr from r_zakazky where kod = {2};select SUM( round( rsubd.jc * rsubd.mnozstvi, @pocet_des_celk_oc_pr)) as nc, 0 as oc from r_polozky r inner join dbo.uf_Nasledniky({0}, 15) N on r.kod = n.k_vety inner join r_polozky_subd rsubd on  r.kod = rsubd.k_polozka {1}", kod_rs, wfix, ((AspeServer.Interface.IZakazka)AktualniV.Varianta.IVar.Parent).KodVety); 
                        DataSet visyFix_p = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(s1);

                            // The SQL SUM yields DBNull when no row matches, and Obj2Dec maps that
                            // to 0, so an empty selection shows zero totals.
                            OCfix = Obj2Dec(visyFix_p.Tables[0].Rows[0]["oc"]);
                            OCneFix = Obj2Dec(visyFix.Tables[0].Rows[0]["oc"]);
                            NCfix = Obj2Dec(visyFix_p.Tables[0].Rows[0]["nc"]);
                            NCneFix = Obj2Dec(visyFix.Tables[0].Rows[0]["nc"]);
                    }
                    else
                    {
                        OCfix = 0;
                        OCneFix = 0;
                        NCfix = 0;
                        NCneFix = 0;
                    }
                }
                else
                {
                    // Each item is rounded to the order's decimal count before summing. Example:
                    // quantity 2.5 times unit price 3.333 is 8.3325, rounded to 2 places 8.33,
                    // then added to the total.
                    string s = string.Format("declare @pocet_des_celk_oc_pr int; select @pocet_des_celk_oc_pr = pocet_des_celk_oc_pr from r_zakazky where kod = {2}; select SUM( round( r.mnozstvi * r.joc, @pocet_des_celk_oc_pr)) as oc, SUM( round( r.mnozstvi * r.jnc, @pocet_des_celk_oc_pr)) as nc from r_polozky r inner join dbo.uf_Nasledniky({0}, 15) N on r.kod = n.k_vety {1}", kod_rs, wnefix, ((AspeServer.Interface.IZakazka)AktualniV.Varianta.IVar.Parent).KodVety);
                    DataSet visyFix = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(s);

                    string s1 = string.Format("declare @pocet_des_celk_oc_pr int; select @pocet_des_celk_oc_pr = pocet_des_celk_oc_pr from r_zakazky where kod = {2}; select SUM( round( r.mnozstvi * r.joc, @pocet_des_celk_oc_pr)) as oc, SUM( round( r.mnozstvi * r.jnc, @pocet_des_celk_oc_pr)) as nc from r_polozky r inner join dbo.uf_Nasledniky({0}, 15) N on r.kod = n.k_vety {1}", kod_rs, wfix, ((AspeServer.Interface.IZakazka)AktualniV.Varianta.IVar.Parent).KodVety);
                    DataSet visyFix_p = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(s1);

                        OCfix = Obj2Dec(visyFix_p.Tables[0].Rows[0]["oc"]);
                        OCneFix = Obj2Dec(visyFix.Tables[0].Rows[0]["oc"]);
                        NCfix = Obj2Dec(visyFix_p.Tables[0].Rows[0]["nc"]);
                        NCneFix = Obj2Dec(visyFix.Tables[0].Rows[0]["nc"]);
                }
            }
            else //pro prepocet vyberem z gridu
            {
                // ds stays null when the subcontractor filter is on but a combo has no int value;
                // in that case all four totals are reset to zero.
                DataSet ds = null;
                // List mode lets the budget module compute all four split sums in one call, using
                // the grid list and the optional subcontract codes.
                if (this.checkBox1.Checked)
                {
                    if (cbDodvar.SelectedValue is int && cbPKVvar.SelectedValue is int)
                        ds = modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(kod_rs, vyberObjektu1.TypCenyVybrPolozek, seznamTyp, this.seznamKodu, cbPKVvar.SelectedValue, cbDodvar.SelectedValue);
                }
                else
                {
                    ds = modulRozpocetControl.AktualniModulRozpocet.VratKonOCProNaslednikyTypuPRSpecial(kod_rs, vyberObjektu1.TypCenyVybrPolozek, seznamTyp, this.seznamKodu, null, null);
                }

                if (ds != null)
                {
                    // The fix and nefix columns map onto the four split fields; a missing or
                    // non-decimal value becomes 0.
                    this.OCfix = Obj2Dec(ds.Tables[0].Rows[0]["soucet_vyber_fix"]);
                    this.OCneFix = Obj2Dec(ds.Tables[0].Rows[0]["soucet_vyber_nefix"]);
                    this.NCfix = Obj2Dec(ds.Tables[0].Rows[0]["soucet_vyberNC_fix"]);
                    this.NCneFix = Obj2Dec(ds.Tables[0].Rows[0]["soucet_vyberNC_nefix"]);
                }
                else
                {
                    this.OCfix = this.OCneFix = this.NCfix = this.NCneFix = 0.0M;
                }
            }

            // Example with OCfix 100, OCneFix 200 and coefficient 1.1: the new OC total is 100 +
            // 1.1 * 200 = 320. With the box checked, the whole NC total is multiplied by the
            // coefficient. With it unchecked, fixed NC stays as it is, in the same way as OC.
            if (this.cbFixCena.Checked)
            {
                // Both branches show the same old totals and the same new OC total; only the new
                // NC total differs.
                c1BoxOC1.NumericValue = OCfix + OCneFix;
                c1BoxNOC1.NumericValue = OCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * OCneFix;
                c1TBNCPuvodni.NumericValue = NCfix + NCneFix;
                c1TBNCPoPrec.NumericValue = Convert.ToDecimal(c1TBNCPuvodni.NumericValue) * Convert.ToDecimal(c1BoxKoef1.NumericValue);
            }
            else
            {
                c1BoxOC1.NumericValue = OCfix + OCneFix;
                c1BoxNOC1.NumericValue = OCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * OCneFix;
                c1TBNCPuvodni.NumericValue = NCfix + NCneFix;
                c1TBNCPoPrec.NumericValue = NCfix + Convert.ToDecimal(c1BoxKoef1.NumericValue) * NCneFix;
            }

            // The wait cursor is set here and never reset in this method; precen resets it in its
            // finally block.
            Cursor.Current = Cursors.WaitCursor;

            // Released only here, after every box has been written, so none of the writes above
            // triggered a back-calculation.
            insideChanging = false;
        }

        /// <summary>
        /// Price type index 1 forces "keep fixed" on and locks the checkbox; any other index
        /// unlocks it. Totals are then recomputed.
        /// </summary>
        private void comboBoxTCeny_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 of the selector's price type combo locks the option; the meaning of the
            // index comes from that combo.
            if (((ComboBox)sender).SelectedIndex == 1)
            {
                // If the state changes, setting Checked fires cbFixCena_CheckedChanged, which
                // recomputes the new totals before the full requery below.
                cbFixCena.Checked = true;
                cbFixCena.Enabled = false;
            }
            else
            {
                cbFixCena.Enabled = true;
            }

            // The price type changes the WHERE clauses in NovyPrepocetodDranonor, so the split
            // totals are queried again.
            vyberObjektu1_zmenenObjekt(null, null);
        }

        /// <summary>
        /// Turning on the subcontract filter fills both combos under insideChanging so that their
        /// change events do not requery. It also hides the OC fields, because the subcontract
        /// totals carry no OC. When FillPKVVar leaves no int SelectedValue, the subcontractor list
        /// is not reloaded.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                this.cbDodvar.Enabled = true;
                this.cbPKVvar.Enabled = true;


                insideChanging = true;
                FillPKVVar();
                if (cbPKVvar.SelectedValue is int)
                {
                    int kod1 = (int)cbPKVvar.SelectedValue;
                    // Uses the selected element's r_strom node to list the subcontractors below it
                    // for the chosen category.
                    FillDodVar((vyberObjektu1.VybranyPrvek as AspeServer.Interface.IRstrom).KodRStrom, kod1);
                }
                insideChanging = false;

                
                // Hides the OC boxes on both pages, and the NC summary box txtNC2 as well.
                this.c1BoxOC1.Visible = false;
                this.c1BoxNOC1.Visible = false;
                this.label9.Visible = false;
                this.label1.Visible = false;
                this.label5.Visible = false;
                this.label2.Visible = false;
                this.label3.Visible = false;
                this.label8.Visible = false;

                this.txtOCold.Visible = false;
                this.txtOC1.Visible = false;
                this.txtOC2.Visible = false;
                this.label15.Visible = false;
                this.txtNC2.Visible = false;
            }
            else
            {
                // The combos keep their values, but NovyPrepocetodDranonor and precen ignore them
                // while the checkbox is off.
                this.cbDodvar.Enabled = false;
                this.cbPKVvar.Enabled = false;

                // In the preparation state the OC controls stay hidden, as in the constructor.
                if (AktualniV.Varianta.IVar.TypStav != Zakazky_VAR_typ_stav.priprava)
                {
                    this.c1BoxOC1.Visible = true;
                    this.label9.Visible = true;
                    this.label1.Visible = true;

                    this.txtOC1.Visible = true;
                    this.txtOC2.Visible = true;
                    this.label3.Visible = true;
                    this.label8.Visible = true;
                }
                // These labels are shown in every state, with the preparation wording set by the
                // constructor when it applies.
                this.label5.Visible = true;
                this.label2.Visible = true;


                this.c1BoxNOC1.Visible = true;
                this.txtOCold.Visible = true;
                this.label15.Visible = true;
                this.txtNC2.Visible = true;
            }
            
            // Requeries the split totals with or without the subcontract filter.
            vyberObjektu1_zmenenObjekt(null, null);
        }

        /// <summary>
        /// Loads subcontractors for the given r_strom node and cost category into cbDodvar.
        /// </summary>
        private void FillDodVar(int k_rs, int k_pkv)
        {
            DataTable dt = modulRozpocetControl.AktualniModulRozpocet.VratSeznamDodavateluProPrecenDleKoef(k_rs, k_pkv);
            this.cbDodvar.FillCombo(dt);    
        }

        private void FillPKVVar()
        {
            // Loads the cost categories for the variant's calculation template into cbPKVvar.
            DataTable dt = modulRozpocetControl.AktualniModulRozpocet.VratSeznamPKV34ProPrecenDleKoef((int)AktualniV.Varianta.IVar.KalkVzorec.k_kv);
            this.cbPKVvar.FillCombo(dt);    

        }

        /// <summary>
        /// A new cost category reloads the subcontractor list for that category and then recomputes
        /// the totals.
        /// </summary>
        private void cbPKVvar_SelectedValueChanged(object sender, EventArgs e)
        {
            // Returns while checkBox1_CheckedChanged is filling the combos.
            if (insideChanging)
                return;

            if (cbPKVvar.SelectedValue is int)
            {
                // Held while cbDodvar is refilled so that cbDodvar_SelectedValueChanged does not
                // start its own requery; the explicit call below does it once.
                insideChanging = true;
                int kod1 = (int)cbPKVvar.SelectedValue;
                FillDodVar((vyberObjektu1.VybranyPrvek as AspeServer.Interface.IRstrom).KodRStrom, kod1);
                vyberObjektu1_zmenenObjekt(null, null);
                insideChanging = false;
            }
        }

        /// <summary>
        /// A new subcontractor changes only the SQL filter, so the totals are simply requeried.
        /// </summary>
        private void cbDodvar_SelectedValueChanged(object sender, EventArgs e)
        {
            if (insideChanging)
                return;

            vyberObjektu1_zmenenObjekt(null, null);
        }
        
        #endregion

        /// <summary>
        /// Typing a new NC total derives the coefficient as new divided by old. Example: 300 over
        /// 200 gives 1.5. When the old total is zero the coefficient is left as it is.
        /// </summary>
        private void c1TBNCPoPrec_NumericValueChanged(object sender, EventArgs e)
        {
            if (insideChanging)
                return;
            insideChanging = true;
            // Runs under the guard, so the coefficient it writes does not feed back into the NC
            // box.
            this.ZmenaJenKoef();
            insideChanging = false;
        }

        /// <summary>
        /// Writes only the coefficient; c1BoxKoef_ValueChanged returns under the guard, so the new
        /// OC total is not recomputed from this coefficient.
        /// </summary>
        private void ZmenaJenKoef()
        {
            if (Nacitase)
                return;
            insideChanging = true;

            // Both boxes are read through Convert.ToDecimal; a zero old NC total skips the
            // division and keeps the coefficient.
            if (Convert.ToDecimal(c1TBNCPuvodni.NumericValue)!=0)
                c1BoxKoef1.NumericValue = Convert.ToDecimal(c1TBNCPoPrec.NumericValue) / Convert.ToDecimal(c1TBNCPuvodni.NumericValue);

            insideChanging = false;
        }
	}
}

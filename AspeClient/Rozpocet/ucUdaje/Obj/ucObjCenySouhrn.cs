/*
 * A WinForms user control that shows an object's price summary: quantity and unit, unit and total
 * price, the amounts derived from oc and oc_dph, drawn and remaining amounts, and two waste rows.
 * All data comes through _hlavni, which has to be assigned before any method or handler here runs.
 * UIPodleTypuCeny decides from the current variant which price boxes are editable and which rows
 * are shown, then attaches the recalculation handlers. Zaokrouhlovani sets the currency captions
 * and the number formats from job properties. DoplnUdajeProCeny2a3 fills the amounts from a table
 * and writes cached prices back to _hlavni. The quantity and price handlers keep unit price ×
 * quantity = total and report changes through AktivujJeZmena and ZmenaOdbytoveCeny2.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.Obj
{
	/// <summary>
	/// Summary description for ucObjCenySouhrn.
	/// </summary>
	public partial class ucObjCenySouhrn : AspeBaseControl
	{
        /// <summary>
        /// Quantity box. Every unit-price and total calculation in the handlers casts its Value to
        /// decimal and uses it as the divisor or multiplier. The handlers are attached to its inner
        /// box, not to the wrapper.
        /// </summary>
        public c1TextBoxMyExt c1BoxMnozstvi;
        /// <summary>
        /// Unit lookup tied to the JednotkaMnozstviD code list, with its second text box hidden.
        /// Only InitializeComponent configures it; no handler here reads it.
        /// </summary>
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxMJ;
        private System.Windows.Forms.Label labelPocetMJ;
        private System.Windows.Forms.Label labelMJ;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Unit price box. It is editable only for NormovaCena on a lowest-level object, it is
        /// recomputed as total / quantity by the handlers, and its decimals come from
        /// pocet_des_jedn_oc_pr.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxOC_Mena;
        private Label label1;
        /// <summary>
        /// Remaining amount. It is read-only and set only by DoplnUdajeProCeny2a3, as oc minus
        /// cerpano.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxZbyva_Mena;
        /// <summary>
        /// Drawn amount. Its displayed text is parsed back in DoplnUdajeProCeny2a3 to build the
        /// percentage caption on label27.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCerpano_Mena;
        private Label label21;
        private Label label27;
        /// <summary>
        /// Shows the sum of oc and oc_dph. Its ValueChanged handler has an empty body.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaSDPH_Mena;
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxDPH_Mena;
        /// <summary>
        /// Total price box. Enter or leaving the unit price box overwrites it with unit price ×
        /// quantity.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxOC_Celk_Mena;
        private Label label20;
        private Label label19;
        private Label label13;        
        /// <summary>
        /// Hosts the three expanders: quantity in cell (1,1), price in (1,0) and the
        /// drawn/remaining section in (2,0).
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Price expander holding panelCena and the nested dropDownSoD. Its height is set by both
        /// StatusChanged handlers and by UIPodleTypuCeny.
        /// </summary>
        public SdileneCtrls.Expander.AspeExpander dDPCena;
        public SdileneCtrls.Expander.AspeExpander dDPFinReak;
        private Panel panelCena;
        private Panel panel13;
        private Label labelMena;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Expander holding panel3, which contains the quantity, unit lookup and unit price boxes.
        /// </summary>
        private SdileneCtrls.Expander.AspeExpander dropDownPanel3;
        private Panel panel3;
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTB_ZBV_proc;
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTB_Fakturovano_proc;
        private Label label2;
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTbCena_zbv;
        /// <summary>
        /// Nested expander inside dDPCena. Collapsing it makes the handlers shorten dDPCena by 35
        /// pixels.
        /// </summary>
        private SdileneCtrls.Expander.AspeExpander dropDownSoD;
        private SdileneCtrls.C1Ex.C1ExTextBox c1txtSOD;
        private Label label3;
        private Label label7;
        private Label label4;
        private Label label8;
        private Label label10;
        private Label label18;
        private Label label17;
        /// <summary>
        /// This and c1ExTextBoxOdpadyBezDPH are shown or hidden only by UIPodleTypuCeny. Nothing in
        /// this control assigns their values.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBoxCenaSOdpadyBezDPH;
        public SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBoxOdpadyBezDPH;

        /// <summary>
        /// These four properties expose boxes under other names. Assigning through a setter only
        /// rebinds the field; the control that InitializeComponent placed on its panel stays there.
        /// </summary>
        public SdileneCtrls.C1Ex.C1ExTextBox cena_sod { get { return c1txtSOD; } set { c1txtSOD = value; } }
        public SdileneCtrls.C1Ex.C1ExTextBox cena_zbv { get { return c1ExTbCena_zbv; } set { c1ExTbCena_zbv = value; } }
        public SdileneCtrls.C1Ex.C1ExTextBox proc_zbv { get { return c1ExTB_ZBV_proc; } set { c1ExTB_ZBV_proc = value; } }
        public SdileneCtrls.C1Ex.C1ExTextBox proc_fakt { get { return c1ExTB_Fakturovano_proc; } set { c1ExTB_Fakturovano_proc = value; } }

		/// <summary>
		/// Only the designer layout is built here. The quantity and price boxes get no
		/// recalculation handlers until UIPodleTypuCeny calls RegistraceHandleru.
		/// </summary>
		public ucObjCenySouhrn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucObjCenySouhrn));
            this.labelPocetMJ = new System.Windows.Forms.Label();
            this.labelMJ = new System.Windows.Forms.Label();
            this.c1TextBoxOC_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.c1TextBoxZbyva_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCerpano_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.c1TextBoxCenaSDPH_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxDPH_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxOC_Celk_Mena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBoxMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.dDPCena = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDownSoD = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.c1txtSOD = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelCena = new System.Windows.Forms.Panel();
            this.labelMena = new System.Windows.Forms.Label();
            this.dDPFinReak = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1ExTB_ZBV_proc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTB_Fakturovano_proc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.c1ExTbCena_zbv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.c1BoxMnozstvi = new c1TextBoxMyExt();
            this.c1ExTextBoxOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTextBoxCenaSOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Mena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Mena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_Mena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH_Mena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH_Mena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Celk_Mena)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.dropDownPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.dDPCena.SuspendLayout();
            this.dropDownSoD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).BeginInit();
            this.panelCena.SuspendLayout();
            this.dDPFinReak.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTB_ZBV_proc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTB_Fakturovano_proc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTbCena_zbv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSOdpadyBezDPH)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // labelPocetMJ
            // 
            resources.ApplyResources(this.labelPocetMJ, "labelPocetMJ");
            this.labelPocetMJ.Name = "labelPocetMJ";
            this.helpProvider.SetShowHelp(this.labelPocetMJ, ((bool)(resources.GetObject("labelPocetMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPocetMJ, resources.GetString("labelPocetMJ.ToolTipTitle"));
            // 
            // labelMJ
            // 
            resources.ApplyResources(this.labelMJ, "labelMJ");
            this.labelMJ.Name = "labelMJ";
            this.helpProvider.SetShowHelp(this.labelMJ, ((bool)(resources.GetObject("labelMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMJ, resources.GetString("labelMJ.ToolTipTitle"));
            // 
            // c1TextBoxOC_Mena
            // 
            this.c1TextBoxOC_Mena.AcceptsTab = false;
            this.c1TextBoxOC_Mena.AllowDbNull = true;
            this.c1TextBoxOC_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxOC_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxOC_Mena.CaseSensitive = false;
            this.c1TextBoxOC_Mena.CopyWithLiterals = true;
            this.c1TextBoxOC_Mena.Culture = 1029;
            this.c1TextBoxOC_Mena.CurrentTimeZone = true;
            this.c1TextBoxOC_Mena.CustomFormat = "";
            this.c1TextBoxOC_Mena.DataSource = null;
            this.c1TextBoxOC_Mena.DataType = typeof(decimal);
            this.c1TextBoxOC_Mena.DateTimeInput = false;
            this.c1TextBoxOC_Mena.EditMask = null;
            this.c1TextBoxOC_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxOC_Mena, "c1TextBoxOC_Mena");
            this.c1TextBoxOC_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxOC_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxOC_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxOC_Mena.MaxLength = 32767;
            this.c1TextBoxOC_Mena.Multiline = false;
            this.c1TextBoxOC_Mena.Name = "c1TextBoxOC_Mena";
            this.c1TextBoxOC_Mena.NullText = "";
            this.c1TextBoxOC_Mena.PasswordChar = '\0';
            this.c1TextBoxOC_Mena.PovinnePole = false;
            this.c1TextBoxOC_Mena.ReadOnly = false;
            this.c1TextBoxOC_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxOC_Mena, ((bool)(resources.GetObject("c1TextBoxOC_Mena.ShowHelp"))));
            this.c1TextBoxOC_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxOC_Mena, resources.GetString("c1TextBoxOC_Mena.ToolTipTitle"));
            this.c1TextBoxOC_Mena.TrimEnd = true;
            this.c1TextBoxOC_Mena.TrimStart = false;
            this.c1TextBoxOC_Mena.UserCultureOverride = true;
            this.c1TextBoxOC_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxOC_Mena.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // c1TextBoxZbyva_Mena
            // 
            this.c1TextBoxZbyva_Mena.AcceptsTab = false;
            this.c1TextBoxZbyva_Mena.AllowDbNull = true;
            this.c1TextBoxZbyva_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_Mena.CaseSensitive = false;
            this.c1TextBoxZbyva_Mena.CopyWithLiterals = true;
            this.c1TextBoxZbyva_Mena.Culture = 1029;
            this.c1TextBoxZbyva_Mena.CurrentTimeZone = true;
            this.c1TextBoxZbyva_Mena.CustomFormat = "";
            this.c1TextBoxZbyva_Mena.DataSource = null;
            this.c1TextBoxZbyva_Mena.DataType = typeof(decimal);
            this.c1TextBoxZbyva_Mena.DateTimeInput = false;
            this.c1TextBoxZbyva_Mena.EditMask = null;
            this.c1TextBoxZbyva_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxZbyva_Mena, "c1TextBoxZbyva_Mena");
            this.c1TextBoxZbyva_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyva_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxZbyva_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxZbyva_Mena.MaxLength = 32767;
            this.c1TextBoxZbyva_Mena.Multiline = false;
            this.c1TextBoxZbyva_Mena.Name = "c1TextBoxZbyva_Mena";
            this.c1TextBoxZbyva_Mena.NullText = "";
            this.c1TextBoxZbyva_Mena.PasswordChar = '\0';
            this.c1TextBoxZbyva_Mena.PovinnePole = false;
            this.c1TextBoxZbyva_Mena.ReadOnly = true;
            this.c1TextBoxZbyva_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyva_Mena, ((bool)(resources.GetObject("c1TextBoxZbyva_Mena.ShowHelp"))));
            this.c1TextBoxZbyva_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyva_Mena, resources.GetString("c1TextBoxZbyva_Mena.ToolTipTitle"));
            this.c1TextBoxZbyva_Mena.TrimEnd = true;
            this.c1TextBoxZbyva_Mena.TrimStart = false;
            this.c1TextBoxZbyva_Mena.UserCultureOverride = true;
            this.c1TextBoxZbyva_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxZbyva_Mena.WordWrap = true;
            // 
            // c1TextBoxCerpano_Mena
            // 
            this.c1TextBoxCerpano_Mena.AcceptsTab = false;
            this.c1TextBoxCerpano_Mena.AllowDbNull = true;
            this.c1TextBoxCerpano_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxCerpano_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxCerpano_Mena.BorderWidth = 2;
            this.c1TextBoxCerpano_Mena.CaseSensitive = false;
            this.c1TextBoxCerpano_Mena.CopyWithLiterals = true;
            this.c1TextBoxCerpano_Mena.Culture = 1029;
            this.c1TextBoxCerpano_Mena.CurrentTimeZone = true;
            this.c1TextBoxCerpano_Mena.CustomFormat = "";
            this.c1TextBoxCerpano_Mena.DataSource = null;
            this.c1TextBoxCerpano_Mena.DataType = typeof(decimal);
            this.c1TextBoxCerpano_Mena.DateTimeInput = false;
            this.c1TextBoxCerpano_Mena.EditMask = null;
            this.c1TextBoxCerpano_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxCerpano_Mena, "c1TextBoxCerpano_Mena");
            this.c1TextBoxCerpano_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCerpano_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxCerpano_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxCerpano_Mena.MaxLength = 32767;
            this.c1TextBoxCerpano_Mena.Multiline = false;
            this.c1TextBoxCerpano_Mena.Name = "c1TextBoxCerpano_Mena";
            this.c1TextBoxCerpano_Mena.NullText = "";
            this.c1TextBoxCerpano_Mena.PasswordChar = '\0';
            this.c1TextBoxCerpano_Mena.PovinnePole = false;
            this.c1TextBoxCerpano_Mena.ReadOnly = true;
            this.c1TextBoxCerpano_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCerpano_Mena, ((bool)(resources.GetObject("c1TextBoxCerpano_Mena.ShowHelp"))));
            this.c1TextBoxCerpano_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxCerpano_Mena, resources.GetString("c1TextBoxCerpano_Mena.ToolTipTitle"));
            this.c1TextBoxCerpano_Mena.TrimEnd = true;
            this.c1TextBoxCerpano_Mena.TrimStart = false;
            this.c1TextBoxCerpano_Mena.UserCultureOverride = true;
            this.c1TextBoxCerpano_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCerpano_Mena.WordWrap = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // c1TextBoxCenaSDPH_Mena
            // 
            this.c1TextBoxCenaSDPH_Mena.AcceptsTab = false;
            this.c1TextBoxCenaSDPH_Mena.AllowDbNull = true;
            this.c1TextBoxCenaSDPH_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH_Mena.CaseSensitive = false;
            this.c1TextBoxCenaSDPH_Mena.CopyWithLiterals = true;
            this.c1TextBoxCenaSDPH_Mena.Culture = 1029;
            this.c1TextBoxCenaSDPH_Mena.CurrentTimeZone = true;
            this.c1TextBoxCenaSDPH_Mena.CustomFormat = "";
            this.c1TextBoxCenaSDPH_Mena.DataSource = null;
            this.c1TextBoxCenaSDPH_Mena.DataType = typeof(decimal);
            this.c1TextBoxCenaSDPH_Mena.DateTimeInput = false;
            this.c1TextBoxCenaSDPH_Mena.EditMask = null;
            this.c1TextBoxCenaSDPH_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxCenaSDPH_Mena, "c1TextBoxCenaSDPH_Mena");
            this.c1TextBoxCenaSDPH_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaSDPH_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxCenaSDPH_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxCenaSDPH_Mena.MaxLength = 32767;
            this.c1TextBoxCenaSDPH_Mena.Multiline = false;
            this.c1TextBoxCenaSDPH_Mena.Name = "c1TextBoxCenaSDPH_Mena";
            this.c1TextBoxCenaSDPH_Mena.NullText = "";
            this.c1TextBoxCenaSDPH_Mena.PasswordChar = '\0';
            this.c1TextBoxCenaSDPH_Mena.PovinnePole = false;
            this.c1TextBoxCenaSDPH_Mena.ReadOnly = true;
            this.c1TextBoxCenaSDPH_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaSDPH_Mena, ((bool)(resources.GetObject("c1TextBoxCenaSDPH_Mena.ShowHelp"))));
            this.c1TextBoxCenaSDPH_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaSDPH_Mena, resources.GetString("c1TextBoxCenaSDPH_Mena.ToolTipTitle"));
            this.c1TextBoxCenaSDPH_Mena.TrimEnd = true;
            this.c1TextBoxCenaSDPH_Mena.TrimStart = false;
            this.c1TextBoxCenaSDPH_Mena.UserCultureOverride = true;
            this.c1TextBoxCenaSDPH_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaSDPH_Mena.WordWrap = true;
            this.c1TextBoxCenaSDPH_Mena.ValueChanged += new System.EventHandler(this.c1TextBoxCenaSDPH_Mena_ValueChanged);
            // 
            // c1TextBoxDPH_Mena
            // 
            this.c1TextBoxDPH_Mena.AcceptsTab = false;
            this.c1TextBoxDPH_Mena.AllowDbNull = true;
            this.c1TextBoxDPH_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH_Mena.CaseSensitive = false;
            this.c1TextBoxDPH_Mena.CopyWithLiterals = true;
            this.c1TextBoxDPH_Mena.Culture = 1029;
            this.c1TextBoxDPH_Mena.CurrentTimeZone = true;
            this.c1TextBoxDPH_Mena.CustomFormat = "";
            this.c1TextBoxDPH_Mena.DataSource = null;
            this.c1TextBoxDPH_Mena.DataType = typeof(decimal);
            this.c1TextBoxDPH_Mena.DateTimeInput = false;
            this.c1TextBoxDPH_Mena.EditMask = null;
            this.c1TextBoxDPH_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxDPH_Mena, "c1TextBoxDPH_Mena");
            this.c1TextBoxDPH_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxDPH_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxDPH_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxDPH_Mena.MaxLength = 32767;
            this.c1TextBoxDPH_Mena.Multiline = false;
            this.c1TextBoxDPH_Mena.Name = "c1TextBoxDPH_Mena";
            this.c1TextBoxDPH_Mena.NullText = "";
            this.c1TextBoxDPH_Mena.PasswordChar = '\0';
            this.c1TextBoxDPH_Mena.PovinnePole = false;
            this.c1TextBoxDPH_Mena.ReadOnly = true;
            this.c1TextBoxDPH_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxDPH_Mena, ((bool)(resources.GetObject("c1TextBoxDPH_Mena.ShowHelp"))));
            this.c1TextBoxDPH_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxDPH_Mena, resources.GetString("c1TextBoxDPH_Mena.ToolTipTitle"));
            this.c1TextBoxDPH_Mena.TrimEnd = true;
            this.c1TextBoxDPH_Mena.TrimStart = false;
            this.c1TextBoxDPH_Mena.UserCultureOverride = true;
            this.c1TextBoxDPH_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxDPH_Mena.WordWrap = true;
            // 
            // c1TextBoxOC_Celk_Mena
            // 
            this.c1TextBoxOC_Celk_Mena.AcceptsTab = false;
            this.c1TextBoxOC_Celk_Mena.AllowDbNull = true;
            this.c1TextBoxOC_Celk_Mena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxOC_Celk_Mena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxOC_Celk_Mena.BorderWidth = 2;
            this.c1TextBoxOC_Celk_Mena.CaseSensitive = false;
            this.c1TextBoxOC_Celk_Mena.CopyWithLiterals = true;
            this.c1TextBoxOC_Celk_Mena.Culture = 1029;
            this.c1TextBoxOC_Celk_Mena.CurrentTimeZone = true;
            this.c1TextBoxOC_Celk_Mena.CustomFormat = "";
            this.c1TextBoxOC_Celk_Mena.DataSource = null;
            this.c1TextBoxOC_Celk_Mena.DataType = typeof(decimal);
            this.c1TextBoxOC_Celk_Mena.DateTimeInput = false;
            this.c1TextBoxOC_Celk_Mena.EditMask = null;
            this.c1TextBoxOC_Celk_Mena.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxOC_Celk_Mena, "c1TextBoxOC_Celk_Mena");
            this.c1TextBoxOC_Celk_Mena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxOC_Celk_Mena.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1TextBoxOC_Celk_Mena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxOC_Celk_Mena.MaxLength = 32767;
            this.c1TextBoxOC_Celk_Mena.Multiline = false;
            this.c1TextBoxOC_Celk_Mena.Name = "c1TextBoxOC_Celk_Mena";
            this.c1TextBoxOC_Celk_Mena.NullText = "";
            this.c1TextBoxOC_Celk_Mena.PasswordChar = '\0';
            this.c1TextBoxOC_Celk_Mena.PovinnePole = false;
            this.c1TextBoxOC_Celk_Mena.ReadOnly = true;
            this.c1TextBoxOC_Celk_Mena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxOC_Celk_Mena, ((bool)(resources.GetObject("c1TextBoxOC_Celk_Mena.ShowHelp"))));
            this.c1TextBoxOC_Celk_Mena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxOC_Celk_Mena, resources.GetString("c1TextBoxOC_Celk_Mena.ToolTipTitle"));
            this.c1TextBoxOC_Celk_Mena.TrimEnd = true;
            this.c1TextBoxOC_Celk_Mena.TrimStart = false;
            this.c1TextBoxOC_Celk_Mena.UserCultureOverride = true;
            this.c1TextBoxOC_Celk_Mena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxOC_Celk_Mena.WordWrap = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxMJ
            // 
            this.ucAutoLookUpTextBoxMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxMJ.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxMJ.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookUpTextBoxMJ, "ucAutoLookUpTextBoxMJ");
            this.ucAutoLookUpTextBoxMJ.Name = "ucAutoLookUpTextBoxMJ";
            this.ucAutoLookUpTextBoxMJ.ReadOnly = false;
            this.ucAutoLookUpTextBoxMJ.SecondTextBoxVisible = false;
            this.ucAutoLookUpTextBoxMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxMJ, ((bool)(resources.GetObject("ucAutoLookUpTextBoxMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxMJ, resources.GetString("ucAutoLookUpTextBoxMJ.ToolTipTitle"));
            this.ucAutoLookUpTextBoxMJ.typCiselniku = modulCiselniky.TypCiselnika.JednotkaMnozstviD;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.dropDownPanel3, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.dDPCena, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.dDPFinReak, 2, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel, ((bool)(resources.GetObject("tableLayoutPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel, resources.GetString("tableLayoutPanel.ToolTipTitle"));
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.panel3);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 97;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.c1TextBoxOC_Mena);
            this.panel3.Controls.Add(this.labelPocetMJ);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.c1BoxMnozstvi);
            this.panel3.Controls.Add(this.ucAutoLookUpTextBoxMJ);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.labelMJ);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // dDPCena
            // 
            this.dDPCena.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPCena.ActionIcon")));
            this.dDPCena.Controls.Add(this.dropDownSoD);
            this.dDPCena.Controls.Add(this.panelCena);
            resources.ApplyResources(this.dDPCena, "dDPCena");
            this.dDPCena.ExpandedHeight = 188;
            this.dDPCena.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPCena.ExpandIcon")));
            this.dDPCena.Name = "dDPCena";
            this.helpProvider.SetShowHelp(this.dDPCena, ((bool)(resources.GetObject("dDPCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dDPCena, resources.GetString("dDPCena.ToolTipTitle"));
            this.dDPCena.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dDPCena_StatusChanged);
            // 
            // dropDownSoD
            // 
            this.dropDownSoD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ActionIcon")));
            this.dropDownSoD.BackColor = System.Drawing.Color.Transparent;
            this.dropDownSoD.Controls.Add(this.c1txtSOD);
            this.dropDownSoD.Controls.Add(this.label3);
            this.dropDownSoD.ExpandedHeight = 51;
            this.dropDownSoD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ExpandIcon")));
            this.dropDownSoD.HeaderColor = System.Drawing.Color.Transparent;
            this.dropDownSoD.HeaderHeight = 16;
            resources.ApplyResources(this.dropDownSoD, "dropDownSoD");
            this.dropDownSoD.InsideExpander = true;
            this.dropDownSoD.Name = "dropDownSoD";
            this.helpProvider.SetShowHelp(this.dropDownSoD, ((bool)(resources.GetObject("dropDownSoD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownSoD, resources.GetString("dropDownSoD.ToolTipTitle"));
            this.dropDownSoD.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownSoD_StatusChanged);
            // 
            // c1txtSOD
            // 
            this.c1txtSOD.AcceptsTab = false;
            this.c1txtSOD.AllowDbNull = true;
            this.c1txtSOD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtSOD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtSOD.CaseSensitive = false;
            this.c1txtSOD.CopyWithLiterals = true;
            this.c1txtSOD.Culture = 1029;
            this.c1txtSOD.CurrentTimeZone = true;
            this.c1txtSOD.CustomFormat = "";
            this.c1txtSOD.DataSource = null;
            this.c1txtSOD.DataType = typeof(decimal);
            this.c1txtSOD.DateTimeInput = false;
            this.c1txtSOD.EditMask = null;
            this.c1txtSOD.EmptyAsNull = false;
            resources.ApplyResources(this.c1txtSOD, "c1txtSOD");
            this.c1txtSOD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtSOD.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1txtSOD.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1txtSOD.MaxLength = 32767;
            this.c1txtSOD.Multiline = false;
            this.c1txtSOD.Name = "c1txtSOD";
            this.c1txtSOD.NullText = "";
            this.c1txtSOD.PasswordChar = '\0';
            this.c1txtSOD.PovinnePole = false;
            this.c1txtSOD.ReadOnly = true;
            this.c1txtSOD.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtSOD, ((bool)(resources.GetObject("c1txtSOD.ShowHelp"))));
            this.c1txtSOD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1txtSOD, resources.GetString("c1txtSOD.ToolTipTitle"));
            this.c1txtSOD.TrimEnd = true;
            this.c1txtSOD.TrimStart = false;
            this.c1txtSOD.UserCultureOverride = true;
            this.c1txtSOD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1txtSOD.WordWrap = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // panelCena
            // 
            this.panelCena.Controls.Add(this.label18);
            this.panelCena.Controls.Add(this.label17);
            this.panelCena.Controls.Add(this.c1ExTextBoxCenaSOdpadyBezDPH);
            this.panelCena.Controls.Add(this.c1ExTextBoxOdpadyBezDPH);
            this.panelCena.Controls.Add(this.c1TextBoxCenaSDPH_Mena);
            this.panelCena.Controls.Add(this.label20);
            this.panelCena.Controls.Add(this.c1TextBoxDPH_Mena);
            this.panelCena.Controls.Add(this.label19);
            this.panelCena.Controls.Add(this.c1TextBoxOC_Celk_Mena);
            this.panelCena.Controls.Add(this.label13);
            this.panelCena.Controls.Add(this.labelMena);
            resources.ApplyResources(this.panelCena, "panelCena");
            this.panelCena.Name = "panelCena";
            this.helpProvider.SetShowHelp(this.panelCena, ((bool)(resources.GetObject("panelCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelCena, resources.GetString("panelCena.ToolTipTitle"));
            // 
            // labelMena
            // 
            resources.ApplyResources(this.labelMena, "labelMena");
            this.labelMena.Name = "labelMena";
            this.helpProvider.SetShowHelp(this.labelMena, ((bool)(resources.GetObject("labelMena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMena, resources.GetString("labelMena.ToolTipTitle"));
            // 
            // dDPFinReak
            // 
            this.dDPFinReak.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPFinReak.ActionIcon")));
            this.dDPFinReak.Controls.Add(this.panel13);
            resources.ApplyResources(this.dDPFinReak, "dDPFinReak");
            this.dDPFinReak.ExpandedHeight = 188;
            this.dDPFinReak.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dDPFinReak.ExpandIcon")));
            this.dDPFinReak.Name = "dDPFinReak";
            this.helpProvider.SetShowHelp(this.dDPFinReak, ((bool)(resources.GetObject("dDPFinReak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dDPFinReak, resources.GetString("dDPFinReak.ToolTipTitle"));
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.label10);
            this.panel13.Controls.Add(this.label7);
            this.panel13.Controls.Add(this.label4);
            this.panel13.Controls.Add(this.c1ExTB_ZBV_proc);
            this.panel13.Controls.Add(this.c1ExTB_Fakturovano_proc);
            this.panel13.Controls.Add(this.label2);
            this.panel13.Controls.Add(this.c1ExTbCena_zbv);
            this.panel13.Controls.Add(this.label21);
            this.panel13.Controls.Add(this.c1TextBoxCerpano_Mena);
            this.panel13.Controls.Add(this.label27);
            this.panel13.Controls.Add(this.c1TextBoxZbyva_Mena);
            this.panel13.Controls.Add(this.label5);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.helpProvider.SetShowHelp(this.panel13, ((bool)(resources.GetObject("panel13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1ExTB_ZBV_proc
            // 
            this.c1ExTB_ZBV_proc.AcceptsTab = false;
            this.c1ExTB_ZBV_proc.AllowDbNull = true;
            this.c1ExTB_ZBV_proc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTB_ZBV_proc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTB_ZBV_proc.CaseSensitive = false;
            this.c1ExTB_ZBV_proc.CopyWithLiterals = true;
            this.c1ExTB_ZBV_proc.Culture = 1029;
            this.c1ExTB_ZBV_proc.CurrentTimeZone = true;
            this.c1ExTB_ZBV_proc.CustomFormat = "";
            this.c1ExTB_ZBV_proc.DataSource = null;
            this.c1ExTB_ZBV_proc.DataType = typeof(decimal);
            this.c1ExTB_ZBV_proc.DateTimeInput = false;
            this.c1ExTB_ZBV_proc.EditMask = null;
            this.c1ExTB_ZBV_proc.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTB_ZBV_proc, "c1ExTB_ZBV_proc");
            this.c1ExTB_ZBV_proc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTB_ZBV_proc.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1ExTB_ZBV_proc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTB_ZBV_proc.MaxLength = 32767;
            this.c1ExTB_ZBV_proc.Multiline = false;
            this.c1ExTB_ZBV_proc.Name = "c1ExTB_ZBV_proc";
            this.c1ExTB_ZBV_proc.NullText = "";
            this.c1ExTB_ZBV_proc.PasswordChar = '\0';
            this.c1ExTB_ZBV_proc.PovinnePole = false;
            this.c1ExTB_ZBV_proc.ReadOnly = true;
            this.c1ExTB_ZBV_proc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTB_ZBV_proc, ((bool)(resources.GetObject("c1ExTB_ZBV_proc.ShowHelp"))));
            this.c1ExTB_ZBV_proc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTB_ZBV_proc, resources.GetString("c1ExTB_ZBV_proc.ToolTipTitle"));
            this.c1ExTB_ZBV_proc.TrimEnd = true;
            this.c1ExTB_ZBV_proc.TrimStart = false;
            this.c1ExTB_ZBV_proc.UserCultureOverride = true;
            this.c1ExTB_ZBV_proc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTB_ZBV_proc.WordWrap = true;
            // 
            // c1ExTB_Fakturovano_proc
            // 
            this.c1ExTB_Fakturovano_proc.AcceptsTab = false;
            this.c1ExTB_Fakturovano_proc.AllowDbNull = true;
            this.c1ExTB_Fakturovano_proc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTB_Fakturovano_proc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTB_Fakturovano_proc.CaseSensitive = false;
            this.c1ExTB_Fakturovano_proc.CopyWithLiterals = true;
            this.c1ExTB_Fakturovano_proc.Culture = 1029;
            this.c1ExTB_Fakturovano_proc.CurrentTimeZone = true;
            this.c1ExTB_Fakturovano_proc.CustomFormat = "";
            this.c1ExTB_Fakturovano_proc.DataSource = null;
            this.c1ExTB_Fakturovano_proc.DataType = typeof(decimal);
            this.c1ExTB_Fakturovano_proc.DateTimeInput = false;
            this.c1ExTB_Fakturovano_proc.EditMask = null;
            this.c1ExTB_Fakturovano_proc.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTB_Fakturovano_proc, "c1ExTB_Fakturovano_proc");
            this.c1ExTB_Fakturovano_proc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTB_Fakturovano_proc.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1ExTB_Fakturovano_proc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTB_Fakturovano_proc.MaxLength = 32767;
            this.c1ExTB_Fakturovano_proc.Multiline = false;
            this.c1ExTB_Fakturovano_proc.Name = "c1ExTB_Fakturovano_proc";
            this.c1ExTB_Fakturovano_proc.NullText = "";
            this.c1ExTB_Fakturovano_proc.PasswordChar = '\0';
            this.c1ExTB_Fakturovano_proc.PovinnePole = false;
            this.c1ExTB_Fakturovano_proc.ReadOnly = true;
            this.c1ExTB_Fakturovano_proc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTB_Fakturovano_proc, ((bool)(resources.GetObject("c1ExTB_Fakturovano_proc.ShowHelp"))));
            this.c1ExTB_Fakturovano_proc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTB_Fakturovano_proc, resources.GetString("c1ExTB_Fakturovano_proc.ToolTipTitle"));
            this.c1ExTB_Fakturovano_proc.TrimEnd = true;
            this.c1ExTB_Fakturovano_proc.TrimStart = false;
            this.c1ExTB_Fakturovano_proc.UserCultureOverride = true;
            this.c1ExTB_Fakturovano_proc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTB_Fakturovano_proc.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1ExTbCena_zbv
            // 
            this.c1ExTbCena_zbv.AcceptsTab = false;
            this.c1ExTbCena_zbv.AllowDbNull = true;
            this.c1ExTbCena_zbv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTbCena_zbv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTbCena_zbv.CaseSensitive = false;
            this.c1ExTbCena_zbv.CopyWithLiterals = true;
            this.c1ExTbCena_zbv.Culture = 1029;
            this.c1ExTbCena_zbv.CurrentTimeZone = true;
            this.c1ExTbCena_zbv.CustomFormat = "";
            this.c1ExTbCena_zbv.DataSource = null;
            this.c1ExTbCena_zbv.DataType = typeof(decimal);
            this.c1ExTbCena_zbv.DateTimeInput = false;
            this.c1ExTbCena_zbv.EditMask = null;
            this.c1ExTbCena_zbv.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTbCena_zbv, "c1ExTbCena_zbv");
            this.c1ExTbCena_zbv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTbCena_zbv.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1ExTbCena_zbv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTbCena_zbv.MaxLength = 32767;
            this.c1ExTbCena_zbv.Multiline = false;
            this.c1ExTbCena_zbv.Name = "c1ExTbCena_zbv";
            this.c1ExTbCena_zbv.NullText = "";
            this.c1ExTbCena_zbv.PasswordChar = '\0';
            this.c1ExTbCena_zbv.PovinnePole = false;
            this.c1ExTbCena_zbv.ReadOnly = true;
            this.c1ExTbCena_zbv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTbCena_zbv, ((bool)(resources.GetObject("c1ExTbCena_zbv.ShowHelp"))));
            this.c1ExTbCena_zbv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTbCena_zbv, resources.GetString("c1ExTbCena_zbv.ToolTipTitle"));
            this.c1ExTbCena_zbv.TrimEnd = true;
            this.c1ExTbCena_zbv.TrimStart = false;
            this.c1ExTbCena_zbv.UserCultureOverride = true;
            this.c1ExTbCena_zbv.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTbCena_zbv.WordWrap = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1BoxMnozstvi
            // 
            this.c1BoxMnozstvi.AcceptsTab = false;
            this.c1BoxMnozstvi.AllowDbNull = true;
            this.c1BoxMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1BoxMnozstvi.CaseSensitive = false;
            this.c1BoxMnozstvi.CopyWithLiterals = true;
            this.c1BoxMnozstvi.Culture = 1029;
            this.c1BoxMnozstvi.CurrentTimeZone = true;
            this.c1BoxMnozstvi.CustomFormat = "";
            this.c1BoxMnozstvi.DataSource = null;
            this.c1BoxMnozstvi.DataType = typeof(decimal);
            this.c1BoxMnozstvi.DateTimeInput = true;
            this.c1BoxMnozstvi.EditMask = null;
            this.c1BoxMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.c1BoxMnozstvi, "c1BoxMnozstvi");
            this.c1BoxMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BoxMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1BoxMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1BoxMnozstvi.JeZmenen = true;
            this.c1BoxMnozstvi.MaxLength = 32767;
            this.c1BoxMnozstvi.Multiline = false;
            this.c1BoxMnozstvi.Name = "c1BoxMnozstvi";
            this.c1BoxMnozstvi.NullText = "";
            this.c1BoxMnozstvi.PasswordChar = '\0';
            this.c1BoxMnozstvi.PovinnePole = false;
            this.c1BoxMnozstvi.ReadOnly = false;
            this.c1BoxMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1BoxMnozstvi, ((bool)(resources.GetObject("c1BoxMnozstvi.ShowHelp"))));
            this.c1BoxMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1BoxMnozstvi, resources.GetString("c1BoxMnozstvi.ToolTipTitle"));
            this.c1BoxMnozstvi.TrimEnd = true;
            this.c1BoxMnozstvi.TrimStart = false;
            this.c1BoxMnozstvi.UserCultureOverride = true;
            this.c1BoxMnozstvi.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1BoxMnozstvi.WordWrap = true;
            // 
            // c1ExTextBoxOdpadyBezDPH
            // 
            this.c1ExTextBoxOdpadyBezDPH.AcceptsTab = false;
            this.c1ExTextBoxOdpadyBezDPH.AllowDbNull = true;
            this.c1ExTextBoxOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderWidth = 2;
            this.c1ExTextBoxOdpadyBezDPH.CaseSensitive = false;
            this.c1ExTextBoxOdpadyBezDPH.CopyWithLiterals = true;
            this.c1ExTextBoxOdpadyBezDPH.Culture = 1029;
            this.c1ExTextBoxOdpadyBezDPH.CurrentTimeZone = true;
            this.c1ExTextBoxOdpadyBezDPH.CustomFormat = "";
            this.c1ExTextBoxOdpadyBezDPH.DataSource = null;
            this.c1ExTextBoxOdpadyBezDPH.DataType = typeof(decimal);
            this.c1ExTextBoxOdpadyBezDPH.DateTimeInput = false;
            this.c1ExTextBoxOdpadyBezDPH.EditMask = null;
            this.c1ExTextBoxOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxOdpadyBezDPH, "c1ExTextBoxOdpadyBezDPH");
            this.c1ExTextBoxOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1ExTextBoxOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxOdpadyBezDPH.MaxLength = 32767;
            this.c1ExTextBoxOdpadyBezDPH.Multiline = false;
            this.c1ExTextBoxOdpadyBezDPH.Name = "c1ExTextBoxOdpadyBezDPH";
            this.c1ExTextBoxOdpadyBezDPH.NullText = "";
            this.c1ExTextBoxOdpadyBezDPH.PasswordChar = '\0';
            this.c1ExTextBoxOdpadyBezDPH.PovinnePole = false;
            this.c1ExTextBoxOdpadyBezDPH.ReadOnly = true;
            this.c1ExTextBoxOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxOdpadyBezDPH, ((bool)(resources.GetObject("c1ExTextBoxOdpadyBezDPH.ShowHelp"))));
            this.c1ExTextBoxOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxOdpadyBezDPH, resources.GetString("c1ExTextBoxOdpadyBezDPH.ToolTipTitle"));
            this.c1ExTextBoxOdpadyBezDPH.TrimEnd = true;
            this.c1ExTextBoxOdpadyBezDPH.TrimStart = false;
            this.c1ExTextBoxOdpadyBezDPH.UserCultureOverride = true;
            this.c1ExTextBoxOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxOdpadyBezDPH.WordWrap = true;
            // 
            // c1ExTextBoxCenaSOdpadyBezDPH
            // 
            this.c1ExTextBoxCenaSOdpadyBezDPH.AcceptsTab = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.AllowDbNull = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.BorderWidth = 2;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CaseSensitive = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CopyWithLiterals = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Culture = 1029;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CurrentTimeZone = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.CustomFormat = "";
            this.c1ExTextBoxCenaSOdpadyBezDPH.DataSource = null;
            this.c1ExTextBoxCenaSOdpadyBezDPH.DataType = typeof(decimal);
            this.c1ExTextBoxCenaSOdpadyBezDPH.DateTimeInput = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.EditMask = null;
            this.c1ExTextBoxCenaSOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxCenaSOdpadyBezDPH, "c1ExTextBoxCenaSOdpadyBezDPH");
            this.c1ExTextBoxCenaSOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxCenaSOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.NumericNegative;
            this.c1ExTextBoxCenaSOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxCenaSOdpadyBezDPH.MaxLength = 32767;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Multiline = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Name = "c1ExTextBoxCenaSOdpadyBezDPH";
            this.c1ExTextBoxCenaSOdpadyBezDPH.NullText = "";
            this.c1ExTextBoxCenaSOdpadyBezDPH.PasswordChar = '\0';
            this.c1ExTextBoxCenaSOdpadyBezDPH.PovinnePole = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.ReadOnly = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxCenaSOdpadyBezDPH, ((bool)(resources.GetObject("c1ExTextBoxCenaSOdpadyBezDPH.ShowHelp"))));
            this.c1ExTextBoxCenaSOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxCenaSOdpadyBezDPH, resources.GetString("c1ExTextBoxCenaSOdpadyBezDPH.ToolTipTitle"));
            this.c1ExTextBoxCenaSOdpadyBezDPH.TrimEnd = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.TrimStart = false;
            this.c1ExTextBoxCenaSOdpadyBezDPH.UserCultureOverride = true;
            this.c1ExTextBoxCenaSOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxCenaSOdpadyBezDPH.WordWrap = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // ucObjCenySouhrn
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "ucObjCenySouhrn";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.ucObjCenySouhrn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Mena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_Mena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_Mena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH_Mena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH_Mena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Celk_Mena)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.dropDownPanel3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.dDPCena.ResumeLayout(false);
            this.dropDownSoD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).EndInit();
            this.panelCena.ResumeLayout(false);
            this.dDPFinReak.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTB_ZBV_proc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTB_Fakturovano_proc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTbCena_zbv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1BoxMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSOdpadyBezDPH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region D O P L Ň O V A C Í    U D Á J E
        /// <summary>
        /// Main object control. It supplies AktVarianta, VetaDS, _blokuj, OdbytovaCena and the
        /// cached price fields. It is dereferenced without a null check throughout.
        /// </summary>
        public ucObjektUdaje _hlavni;
        private decimal m_KurzNaV;
        /// <summary>
        /// Exposes the currency label that Zaokrouhlovani fills.
        /// </summary>
        public Label LabelMena
        {
            get
            {
                return labelMena;
            }
        }

        /// <summary>
        /// Call whenever the variant, its price type or the job state changes. It is the only path
        /// here that attaches the recalculation handlers.
        /// </summary>
        public void UIPodleTypuCeny()
        {
            // Handlers are detached first so that switching read-only state and layout does not
            // fire recalculation, and so that RegistraceHandleru at the end does not attach a
            // second copy of each handler.
            UnRegistraceHandleru();
            // Total and unit sale price are editable only for NormovaCena on a lowest-level
            // object; every other price type or level shows them read-only and skips them in tab
            // order.
            if (_hlavni.AktVarianta.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.NormovaCena)
            {

                if (_hlavni.VratJeObjektNejnizsiUrovne())
                {
                    c1TextBoxOC_Celk_Mena.ReadOnly = false;
                    c1TextBoxOC_Celk_Mena.TabStop = true;
                    c1TextBoxOC_Mena.ReadOnly = false;
                    c1TextBoxOC_Mena.TabStop = true;
                }
                else
                {
                    c1TextBoxOC_Celk_Mena.ReadOnly = true;
                    c1TextBoxOC_Celk_Mena.TabStop = false;
                    c1TextBoxOC_Mena.ReadOnly = true;
                    c1TextBoxOC_Mena.TabStop = false;
                }
            }
            else
            {
                c1TextBoxOC_Celk_Mena.ReadOnly = true;
                c1TextBoxOC_Celk_Mena.TabStop = false;
                c1TextBoxOC_Mena.ReadOnly = true;
                c1TextBoxOC_Mena.TabStop = false;
            }
            // The two waste rows are shown only when the SELDARO flag is on and the job is
            // closed; the price expander, its panel and the SoD expander are then resized and
            // moved to make room. Both branches must keep ExpandedHeight in step with the dDPCena
            // size.
            if (ModulASPESpravce.SELDARO && ((IZakazka)_hlavni.AktVarianta.Parent).TypStav ==AspeSdilene.Enums.Zakazky_typ_stav.Uzavrena)
            {
                label17.Visible = true;
                label18.Visible = true;
                c1ExTextBoxOdpadyBezDPH.Visible = true;
                c1ExTextBoxCenaSOdpadyBezDPH.Visible = true;
                // Moving SoD from y 135 to 215 and growing panelCena from 111 to 192 together
                // account for the 81 pixels that take dDPCena from 185 to 266.
                dropDownSoD.Location = new Point(0, 215);
                dDPCena.Size = new Size(395, 266);
                panelCena.Size = new Size(394, 192);
                dDPCena.ExpandedHeight = 266;
                dDPFinReak.Size = new Size(397, 216);
                panel13.Size = new Size(394, 160);
            }
            else 
            {
                label17.Visible = false;
                label18.Visible = false;
                c1ExTextBoxOdpadyBezDPH.Visible = false;
                c1ExTextBoxCenaSOdpadyBezDPH.Visible = false;
                dropDownSoD.Location = new Point(0, 135);
                dDPCena.Size = new Size(395, 185);
                panelCena.Size = new Size(394, 111);
                dDPCena.ExpandedHeight = 185;
                // panel13 keeps height 160 in both branches; only dDPFinReak changes, from 185 to
                // 216.
                dDPFinReak.Size = new Size(397, 185);
                panel13.Size = new Size(394, 160);
            }
            // Reapplies the collapsed or expanded height for the new ExpandedHeight, since the
            // resize above does not raise StatusChanged.
            dDPCena_StatusChanged(null, null);
            RegistraceHandleru();
        }

        /// <summary>
        /// Sets the currency text of three labels and the display patterns of the quantity and
        /// price boxes from three job properties. It needs at least three tables in VetaDS and a
        /// first row wherever one is read.
        /// </summary>
        public void Zaokrouhlovani()
        {
            int _pocet_des;
            string vypln;

            if (_hlavni.VetaDS.Tables[2].Columns.Contains("txt_mena"))
            {
                // Currency text comes from table 2 of the record when that column exists,
                // otherwise from the global parameters; the first row is read without a row-count
                // check.
                labelMena.Text = label5.Text = label6.Text = (string)_hlavni.VetaDS.Tables[2].Rows[0]["txt_mena"];
            }
            else
            {
                // ToString turns a DBNull Mena into an empty caption. The cast in the other branch
                // has no such fallback.
                labelMena.Text = label5.Text = label6.Text = ModulASPESpravce.VratGParam().Tables[0].Rows[0]["Mena"].ToString();
            }


            //zaokrouhlovani množství
            _pocet_des = Convert.ToInt32(((IZakazka)_hlavni.AktVarianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
            // Format is built from the configured number of decimals, e.g. 2 gives
            // "###########,0.00" and 0 gives "###########,0" with no decimal point.
            vypln = "###########,0";
            if (_pocet_des > 0)
            {
                vypln += ".";
            }
            for (int i = 1; i <= _pocet_des; i++)
            {
                vypln += "0";
            }
            // The decimal count goes both to the box's culture and to its pattern, so the two stay
            // in step for the quantity.
            c1BoxMnozstvi.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1BoxMnozstvi.CustomFormat = vypln;

            //zaokrouhlovani cen
            _pocet_des = Convert.ToInt32(((IZakazka)_hlavni.AktVarianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));
            // Same pattern build as for the quantity, but driven by pocet_des_celk_oc_pr and
            // applied to every total-style box.
            vypln = "###########,0";
            if (_pocet_des > 0)
            {
                vypln += ".";
            }
            for (int i = 1; i <= _pocet_des; i++)
            {
                vypln += "0";
            }
            // The two percentage boxes and the waste boxes get no custom pattern or decimal count
            // in this method.
            c1TextBoxCenaSDPH_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxOC_Celk_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxDPH_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxCerpano_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxZbyva_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1ExTbCena_zbv.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1txtSOD.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxCenaSDPH_Mena.CustomFormat = vypln;
            c1TextBoxOC_Celk_Mena.CustomFormat = vypln;
            c1TextBoxDPH_Mena.CustomFormat = vypln;
            c1txtSOD.CustomFormat = vypln;
            c1TextBoxZbyva_Mena.CustomFormat = c1TextBoxCerpano_Mena.CustomFormat = c1ExTbCena_zbv.CustomFormat = vypln;

            //Odbytová cena
            _pocet_des = Convert.ToInt32(((IZakazka)_hlavni.AktVarianta.Parent).VratVlastnost("pocet_des_jedn_oc_pr"));
            // The unit price has its own precision, so it can show more decimals than the total.
            // For example, 3 gives "###########,0.000".
            vypln = "###########,0";
            if (_pocet_des > 0)
            {
                vypln += ".";
            }
            for (int i = 1; i <= _pocet_des; i++)
            {
                vypln += "0";
            }
            c1TextBoxOC_Mena.CultureInfo.NumberFormat.NumberDecimalDigits = _pocet_des;
            c1TextBoxOC_Mena.CustomFormat = vypln;
        }


        #region reg/rel udalosti
        /// <summary>
        /// In this class it runs only at the end of UIPodleTypuCeny, after UnRegistraceHandleru.
        /// Because += on an event adds a further copy, a second call without the removal would run
        /// each handler twice.
        /// </summary>
        private void RegistraceHandleru()
        {
            // PrirazeneCeny and OborovaCena only recompute the unit price once the quantity is
            // validated; the other price types react to keys, edits and focus loss on the quantity
            // and both price boxes.
            if (_hlavni.AktVarianta.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.PrirazeneCeny || _hlavni.AktVarianta.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.OborovaCena)
            {          
                // For these types the total and unit price boxes get no handlers. UIPodleTypuCeny
                // leaves them read-only for any type other than NormovaCena.
                c1BoxMnozstvi.box.Validated += new System.EventHandler(this.c1BoxMnozstvi_Validated);
            }
            else
            {
                // Every type other than PrirazeneCeny and OborovaCena reaches this branch,
                // including types whose price boxes UIPodleTypuCeny made read-only.
                c1BoxMnozstvi.box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1BoxMnozstvi_KeyDown);
                c1BoxMnozstvi.box.ValueChanged += new System.EventHandler(this.c1BoxMnozstvi_ValueChanged);
                c1BoxMnozstvi.box.Leave += new System.EventHandler(this.c1BoxMnozstvi_Leave);
                #region registrace eventu pro NormovaCena
                c1TextBoxOC_Celk_Mena.box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBoxOC_Celk_Mena_KeyDown);
                c1TextBoxOC_Celk_Mena.box.ValueChanged += new System.EventHandler(this.c1TextBoxOC_Celk_Mena_ValueChanged);
                c1TextBoxOC_Celk_Mena.box.Leave += new System.EventHandler(this.c1TextBoxOC_Celk_Mena_Leave);

                c1TextBoxOC_Mena.box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBox10_KeyDown);
                c1TextBoxOC_Mena.box.ValueChanged += new System.EventHandler(this.c1TextBox10_ValueChanged);
                c1TextBoxOC_Mena.box.Leave += new System.EventHandler(this.c1TextBox10_Leave);
                #endregion
            }
        }
        /// <summary>
        /// Removes every handler RegistraceHandleru can add, whatever the price type. Removing a
        /// delegate that was never attached does nothing, so this can run before the first
        /// registration.
        /// </summary>
        private void UnRegistraceHandleru()
        {
            c1BoxMnozstvi.box.Validated -= new System.EventHandler(this.c1BoxMnozstvi_Validated);
            c1BoxMnozstvi.box.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.c1BoxMnozstvi_KeyDown);
            c1BoxMnozstvi.box.ValueChanged -= new System.EventHandler(this.c1BoxMnozstvi_ValueChanged);
            c1BoxMnozstvi.box.Leave -= new System.EventHandler(this.c1BoxMnozstvi_Leave);

            c1BoxMnozstvi.box.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.c1BoxMnozstvi_KeyDown);
            c1BoxMnozstvi.box.ValueChanged -= new System.EventHandler(this.c1BoxMnozstvi_ValueChanged);

            #region odregistrace eventu pro NormovaCena
            c1TextBoxOC_Celk_Mena.box.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.c1TextBoxOC_Celk_Mena_KeyDown);
            c1TextBoxOC_Celk_Mena.box.ValueChanged -= new System.EventHandler(this.c1TextBoxOC_Celk_Mena_ValueChanged);
            c1TextBoxOC_Celk_Mena.box.Leave -= new System.EventHandler(this.c1TextBoxOC_Celk_Mena_Leave);

            c1TextBoxOC_Mena.box.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.c1TextBox10_KeyDown);
            c1TextBoxOC_Mena.box.ValueChanged -= new System.EventHandler(this.c1TextBox10_ValueChanged);
            c1TextBoxOC_Mena.box.Leave -= new System.EventHandler(this.c1TextBox10_Leave);
            #endregion
        }
        #endregion

        #region Vlastní události BEGIN
        /// <summary>
        /// The Validated handler ignores sender and e, so the null arguments passed here have no
        /// effect.
        /// </summary>
        public void vyvolejZmenuHodnotyMJ()
        {
            // Runs the same recalculation as leaving the quantity box for the assigned-price
            // types, with null sender and arguments.
            c1BoxMnozstvi_Validated(null, null);
        }
        /// <summary>
        /// The total comes from cena_oc in the record, not from the total box. After this the unit
        /// price follows the stored total, even if the total box shows another value.
        /// </summary>
        private void c1BoxMnozstvi_Validated(object sender, EventArgs e)
        {
            try
            {
                if (_hlavni.VetaDS.Tables[1].Rows.Count != 0)
                {
                    // Unit price is derived from the stored total: cena_oc of the first row of
                    // table 1 divided by the quantity, e.g. 1000 / 4 gives 250. If table 1 has no
                    // rows the unit price is left unchanged.
                    c1TextBoxOC_Mena.Value = (decimal)_hlavni.VetaDS.Tables[1].Rows[0]["cena_oc"] / (decimal)c1BoxMnozstvi.Value;
                }
            }
            catch (DivideByZeroException)
            {
                // A zero quantity makes the division throw; the unit price then takes the whole
                // total and the quantity is forced to 1, so the pair still multiplies back to the
                // total.
                c1TextBoxOC_Mena.Value = (decimal)_hlavni.VetaDS.Tables[1].Rows[0]["cena_oc"];
                c1BoxMnozstvi.Value = 1M;
            }
        }
        /// <summary>
        /// The table must carry oc, oc_dph, oc_mena, cerpano and nc, and only its first row is
        /// used. In the filled branch the unit price box is left as it was; only the empty branch
        /// zeroes it.
        /// </summary>
        public void DoplnUdajeProCeny2a3(System.Data.DataTable dt)
        {
            
            // Values are filled only when a first row exists with a non-null oc_mena; otherwise
            // every amount and the main control's cached prices are reset to zero.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["oc_mena"] != System.DBNull.Value)
            {
                System.Data.DataRow dr = dt.Rows[0];


                c1TextBoxOC_Celk_Mena.Value = dr["oc"];
                c1TextBoxDPH_Mena.Value = dr["oc_dph"];
                // The amount is oc plus oc_dph. For example, 1000 and 210 give 1210.
                c1TextBoxCenaSDPH_Mena.Value =(decimal)dr["oc"]+ (decimal)dr["oc_dph"];
                // Remaining is the total sale price minus the drawn amount, e.g. 1200 - 450 gives
                // 750.
                c1TextBoxZbyva_Mena.Value =(decimal)dr["oc"] - (decimal)dr["cerpano"];
                c1TextBoxCerpano_Mena.Value = (decimal)dr["cerpano"];
                // Stays true when the drawn or total text fails to parse, or the total is zero.
                // The plain caption is then used.
                bool bezProcenta = true;
                decimal cerpano;
                decimal ocCelk;
                // Percentage is read back from the box texts and is skipped when the total is
                // zero, e.g. 450 drawn of 1200 shows 37.50%. Without a percentage the plain
                // caption is set only outside design time.
                if (decimal.TryParse(c1TextBoxCerpano_Mena.Text, out cerpano) && decimal.TryParse(c1TextBoxOC_Celk_Mena.Text, out ocCelk) && ocCelk != 0)
                {
                    decimal temp = (cerpano / ocCelk) * 100;
                    label27.Text = string.Format(AspeSdilene.StringResource.GetString("strCerpano2") + " ({0:0.00}%)", temp);
                    bezProcenta = false;
                }
                if (bezProcenta && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
                {
                    label27.Text = AspeSdilene.StringResource.GetString("strCerpano2");
                }
                // _decOC and _decOC_mena come from different columns, oc and oc_mena. decTempNC
                // and _decNC both take nc.
                _hlavni._decOC = (decimal)dr["oc"];
                _hlavni._decOC_mena = (decimal)dr["oc_mena"];
                _hlavni.decTempNC = (decimal)dr["nc"];
                _hlavni._decNC = (decimal)dr["nc"];
                // Margin is sale price minus cost price, e.g. 1200 - 900 gives 300.
                _hlavni.decTempMarze = _hlavni._decOC - _hlavni.decTempNC;
                return;
             }
            else
            {
                // Six boxes are zeroed in one chained assignment; decTempMarze is not touched in
                // this branch.
                c1TextBoxDPH_Mena.Value = c1TextBoxCenaSDPH_Mena.Value = c1TextBoxOC_Celk_Mena.Value = c1TextBoxOC_Mena.Value = c1TextBoxCerpano_Mena.Value = c1TextBoxZbyva_Mena.Value = 0.0M;
              
                _hlavni._decOC = 0.0M;
                _hlavni._decOC_mena = 0.0M;
                _hlavni._decNC = 0.0M;
                _hlavni.decTempNC = 0.0M;
                return;
            }
        }
        /// <summary>
        /// Divides any source box by the quantity into a destination box. The return value reports
        /// whether the destination holds a number or DBNull.
        /// </summary>
        private bool _HodnotyDelMnozstvim(AspeClient.SdileneCtrls.C1Ex.C1ExTextBox source_c1, AspeClient.SdileneCtrls.C1Ex.C1ExTextBox dest_c1)
        {
            try
            {
                // Result is rounded to two decimals regardless of the job's configured precision,
                // e.g. 100 / 3 gives 33.33. A null (DBNull) source or quantity fails the cast, and
                // a zero quantity fails the division; both leave the destination as DBNull and
                // return false.
                dest_c1.Value = decimal.Round(((decimal)source_c1.Value / (decimal)c1BoxMnozstvi.Value), 2);
                return true;
            }
            catch (InvalidCastException)
            {
                dest_c1.Value = System.DBNull.Value;
                return false;
            }
            catch (DivideByZeroException)
            {
                dest_c1.Value = System.DBNull.Value;
                return false;
            }
        }
        #endregion

        #region události, které  se týkají MJ a Marze obojí rozsekano na c1BoxMnozstvi - kvuli lepší editaci pro metody 1
        /// <summary>
        /// Attached to c1TextBoxOC_Mena, the unit price box, by RegistraceHandleru.
        /// </summary>
        private void c1TextBox10_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the unit price recomputes the total as unit price times quantity and
                // passes it on to the main control.
                c1TextBoxOC_Celk_Mena.Value = (decimal)c1TextBoxOC_Mena.Value * (decimal)c1BoxMnozstvi.Value;
                _hlavni.ZmenaOdbytoveCeny2((decimal)c1TextBoxOC_Celk_Mena.Value);
            }
        }
        /// <summary>
        /// Same calculation as on Enter. For example, unit price 250 and quantity 4 give a total of
        /// 1000. A zero quantity gives a total of 0 without throwing. Pressing Enter and then
        /// leaving calls ZmenaOdbytoveCeny2 twice with the same total.
        /// </summary>
        private void c1TextBox10_Leave(object sender, System.EventArgs e)
        {
            c1TextBoxOC_Celk_Mena.Value = (decimal)c1TextBoxOC_Mena.Value * (decimal)c1BoxMnozstvi.Value;
            _hlavni.ZmenaOdbytoveCeny2((decimal)c1TextBoxOC_Celk_Mena.Value);
        }

        /// <summary>
        /// Unlike the quantity handler, this one does not check _hlavni._blokuj, so any value
        /// change marks the record as edited.
        /// </summary>
        private void c1TextBox10_ValueChanged(object sender, System.EventArgs e)
        {
            _hlavni.AktivujJeZmena(true);
        }

        private void c1TextBoxOC_Celk_Mena_ValueChanged(object sender, EventArgs e)
        {
            _hlavni.AktivujJeZmena(true);
        }
        private void c1TextBoxOC_Celk_Mena_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Total divided by quantity; a zero quantity sets the unit price to 0 instead of
                // forcing the quantity to 1 as the quantity handlers do.
                c1TextBoxOC_Mena.Value = (decimal)c1TextBoxOC_Celk_Mena.Value / (decimal)c1BoxMnozstvi.Value;
            }
            catch (DivideByZeroException)
            {
                c1TextBoxOC_Mena.Value = 0M;
            }
            // Runs after either branch, so the main control gets the total even when the unit
            // price fell back to 0.
            _hlavni.ZmenaOdbytoveCeny2((decimal)c1TextBoxOC_Celk_Mena.Value);
        }
        /// <summary>
        /// Enter repeats what leaving the total box does, including the fallback to 0 on a zero
        /// quantity.
        /// </summary>
        private void c1TextBoxOC_Celk_Mena_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    c1TextBoxOC_Mena.Value = (decimal)c1TextBoxOC_Celk_Mena.Value / (decimal)c1BoxMnozstvi.Value;
                }
                catch (DivideByZeroException)
                {
                    c1TextBoxOC_Mena.Value = 0M;
                }
                _hlavni.ZmenaOdbytoveCeny2((decimal)c1TextBoxOC_Celk_Mena.Value);
            }
        }
        private void c1BoxMnozstvi_ValueChanged(object sender, System.EventArgs e)
        {
            // Changes made while the main control blocks updates are not marked as edits.
            if (_hlavni._blokuj) { return; }
            _hlavni.AktivujJeZmena(true);            
        }

        private void c1BoxMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            // Company type decides the source of the unit price: the total box for all types
            // except PRODEJCE, OdbytovaCena for PRODEJCE.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.PRODEJCE)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Zero quantity is replaced by 1 before dividing, so Enter on an empty or zero
                    // quantity never throws and the unit price becomes the whole total.
                    if ((decimal)c1BoxMnozstvi.Value == 0)
                    {
                        // Only this check guards the division below, so a zero total with quantity
                        // 0 gives quantity 1 and unit price 0.
                        c1BoxMnozstvi.Value = 1;
                    }
                    c1TextBoxOC_Mena.Value = (decimal)c1TextBoxOC_Celk_Mena.Value / (decimal)c1BoxMnozstvi.Value;
                    _hlavni.ZmenaOdbytoveCeny2((decimal)c1TextBoxOC_Celk_Mena.Value);
                }
            }
            else
                if (e.KeyCode == Keys.Enter)
                {
                    if ((decimal)c1BoxMnozstvi.Value == 0)
                    {
                        c1BoxMnozstvi.Value = 1;
                    }
                    // For this company type the unit price is derived from the main control's
                    // OdbytovaCena instead of the total box, and the total is not pushed back
                    // through ZmenaOdbytoveCeny2.
                    c1TextBoxOC_Mena.Value = _hlavni.OdbytovaCena / (decimal)c1BoxMnozstvi.Value;
                }
        }


        /// <summary>
        /// Neither branch calls ZmenaOdbytoveCeny2 on leaving the quantity; only Enter in the
        /// non-PRODEJCE branch passes the total on.
        /// </summary>
        private void c1BoxMnozstvi_Leave(object sender, System.EventArgs e)
        {
            if (AspeClient.Tools.RoleFirmy.TypFirmy() != AspeSdilene.Enums.TYP_FIRMY.PRODEJCE)
            {
                if ((decimal)c1BoxMnozstvi.Value == 0)
                {
                    c1BoxMnozstvi.Value = 1;
                }
                // Same rule as on Enter: a zero quantity is turned into 1 first, so the unit price
                // equals the total, e.g. total 500 and quantity 0 give quantity 1 and unit price
                // 500.
                c1TextBoxOC_Mena.Value = (decimal)c1TextBoxOC_Celk_Mena.Value / (decimal)c1BoxMnozstvi.Value;
            }
            else
            {
                if ((decimal)c1BoxMnozstvi.Value == 0)
                {
                    c1BoxMnozstvi.Value = 1;
                }
                // For example, OdbytovaCena 900 and quantity 3 give a unit price of 300.
                c1TextBoxOC_Mena.Value = _hlavni.OdbytovaCena / (decimal)c1BoxMnozstvi.Value;
            }
        }      
        #endregion

        #region public property   
        /// <summary>
        /// Hidden from designer serialization and the property grid, so only code sets it. It is a
        /// plain stored value with no side effects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public decimal KurzNaV
        {
            get
            {               
                return this.m_KurzNaV;
            }
            set
            {            
                this.m_KurzNaV = value;
            }
        }

        #endregion Konec public property
        #endregion Události END

        private void ucObjCenySouhrn_Load(object sender, EventArgs e)
        {
        }

        private void c1TextBoxCenaSDPH_Mena_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// UIPodleTypuCeny also calls this directly with null arguments, which the body never
        /// reads. For example, ExpandedHeight 185 with SoD collapsed gives a height of 150, and 266
        /// gives 231.
        /// </summary>
        private void dDPCena_StatusChanged(object sender, SdileneCtrls.Expander.AspeExpanderEventArgs e)
        {
            if (dDPCena.Expanded && dropDownSoD.Expanded)
            {

                dDPCena.Height = dDPCena.ExpandedHeight;
            }
            else if (dDPCena.Expanded && !dropDownSoD.Expanded)
            {
                // With the SoD section collapsed the price expander is 35 pixels shorter than its
                // expanded height; nothing is set when the price expander itself is collapsed.
                dDPCena.Height = dDPCena.ExpandedHeight - 35;
            }
        }

        /// <summary>
        /// Mirrors dDPCena_StatusChanged, so toggling either expander gives dDPCena the same height
        /// for the same pair of states.
        /// </summary>
        private void dropDownSoD_StatusChanged(object sender, SdileneCtrls.Expander.AspeExpanderEventArgs e)
        {
            if (dropDownSoD.Expanded && dDPCena.Expanded)
            {

                dDPCena.Height = dDPCena.ExpandedHeight;
            }
            else if (!dropDownSoD.Expanded && dDPCena.Expanded)
            {
                dDPCena.Height = dDPCena.ExpandedHeight - 35;
            }
        }
    }
}

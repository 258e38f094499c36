/*
 * Shows a read-only price summary for one budget item in two expandable panels placed side by side
 * in a table. One panel holds the total, VAT, total with VAT and a nested contract-price section.
 * The other holds the drawn and remaining amounts, their percentages and a further amount. The
 * caller passes a DataSet to DoplnUdaje, which sets the currency labels and then either copies one
 * row of amounts into the boxes or zeroes them through CleanTextBoxes. Zaokrouhlovani sets the
 * number format of the currency boxes from the current variant. The two expander handlers keep the
 * outer panel's height matched to its nested section.
 */
namespace AspeClient.Rozpocet.ucUdaje.SD
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using C1.Win.C1Input;

    using AspeClient.SdileneCtrls.C1Ex;
    using AspeClient.SdileneCtrls.Expander;

    /// <summary>
    /// Inherits errorProvider, helpProvider, toolTip and m_AktVarianta from ucUdajeBase, since none
    /// of them is declared in this class.
    /// </summary>
    public class ucSDCenySouhrn : ucUdajeBase
    {
        private System.ComponentModel.Container components;

        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCerpano_KC;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxZbyva_KC;
        private Label label21;
        private Label label27;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaSDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxDPH;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxOC_Celk;
        private Label label20;
        private Label label19;
        private Label label13;
        private TableLayoutPanel tableLayoutPanel1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownCena;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownFinRek;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownSoD;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1txtSOD;
        private Label label1;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1txtZBVProc;
        private Label label8;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1txtCerpProc;
        private Label label6;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1txtZBV;
        private Label label5;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label15;
        /// <summary>
        /// Backing store for KurzNaV. It is 0 until a caller sets it, and nothing in this class
        /// reads it.
        /// </summary>
        private Decimal m_KurzNaV;

        /// <summary>
        /// Builds the whole control tree, so every box shows 0 before any data is loaded.
        /// </summary>
        public ucSDCenySouhrn()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and label texts come from the resource file through ApplyResources, so
        /// the layout lives in the .resx rather than in code. Every amount box is a read-only,
        /// right-aligned decimal box with culture ID 1029. dropDownSoD sits inside dropDownCena,
        /// while dropDownCena and dropDownFinRek fill columns 0 and 1 of the table. Both
        /// StatusChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.Rozpocet.ucUdaje.SD.ucSDCenySouhrn));
            this.c1TextBoxCerpano_KC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxZbyva_KC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.c1TextBoxCenaSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxOC_Celk = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownCena = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDownSoD = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.c1txtSOD = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.dropDownFinRek = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.c1txtZBVProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.c1txtCerpProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.c1txtZBV = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_KC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_KC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Celk)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownCena.SuspendLayout();
            this.dropDownSoD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).BeginInit();
            this.dropDownFinRek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtZBVProc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtCerpProc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtZBV)).BeginInit();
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
            // c1TextBoxCerpano_KC
            // 
            this.c1TextBoxCerpano_KC.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCerpano_KC, "c1TextBoxCerpano_KC");
            this.c1TextBoxCerpano_KC.AllowDbNull = true;
            this.c1TextBoxCerpano_KC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxCerpano_KC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxCerpano_KC.BorderWidth = 2;
            this.c1TextBoxCerpano_KC.CaseSensitive = false;
            this.c1TextBoxCerpano_KC.CopyWithLiterals = true;
            this.c1TextBoxCerpano_KC.Culture = 1029;
            this.c1TextBoxCerpano_KC.CurrentTimeZone = true;
            this.c1TextBoxCerpano_KC.CustomFormat = "";
            this.c1TextBoxCerpano_KC.DataSource = null;
            this.c1TextBoxCerpano_KC.DataType = typeof(decimal);
            this.c1TextBoxCerpano_KC.DateTimeInput = false;
            this.c1TextBoxCerpano_KC.EditMask = null;
            this.c1TextBoxCerpano_KC.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.Error"));
            this.c1TextBoxCerpano_KC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCerpano_KC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCerpano_KC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCerpano_KC, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCerpano_KC.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCerpano_KC, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCerpano_KC.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCerpano_KC, ((int)(resources.GetObject("c1TextBoxCerpano_KC.IconPadding"))));
            this.c1TextBoxCerpano_KC.MaxLength = 32767;
            this.c1TextBoxCerpano_KC.Multiline = false;
            this.c1TextBoxCerpano_KC.Name = "c1TextBoxCerpano_KC";
            this.c1TextBoxCerpano_KC.NullText = "";
            this.c1TextBoxCerpano_KC.PasswordChar = '\0';
            this.c1TextBoxCerpano_KC.ReadOnly = true;
            this.c1TextBoxCerpano_KC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCerpano_KC, ((bool)(resources.GetObject("c1TextBoxCerpano_KC.ShowHelp"))));
            this.c1TextBoxCerpano_KC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.ToolTipTitle"));
            this.c1TextBoxCerpano_KC.TrimEnd = true;
            this.c1TextBoxCerpano_KC.TrimStart = false;
            this.c1TextBoxCerpano_KC.UserCultureOverride = true;
            this.c1TextBoxCerpano_KC.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxCerpano_KC.WordWrap = true;
            // 
            // c1TextBoxZbyva_KC
            // 
            this.c1TextBoxZbyva_KC.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxZbyva_KC, "c1TextBoxZbyva_KC");
            this.c1TextBoxZbyva_KC.AllowDbNull = true;
            this.c1TextBoxZbyva_KC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_KC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_KC.CaseSensitive = false;
            this.c1TextBoxZbyva_KC.CopyWithLiterals = true;
            this.c1TextBoxZbyva_KC.Culture = 1029;
            this.c1TextBoxZbyva_KC.CurrentTimeZone = true;
            this.c1TextBoxZbyva_KC.CustomFormat = "";
            this.c1TextBoxZbyva_KC.DataSource = null;
            this.c1TextBoxZbyva_KC.DataType = typeof(decimal);
            this.c1TextBoxZbyva_KC.DateTimeInput = false;
            this.c1TextBoxZbyva_KC.EditMask = null;
            this.c1TextBoxZbyva_KC.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.Error"));
            this.c1TextBoxZbyva_KC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyva_KC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxZbyva_KC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxZbyva_KC, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxZbyva_KC.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxZbyva_KC, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxZbyva_KC.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxZbyva_KC, ((int)(resources.GetObject("c1TextBoxZbyva_KC.IconPadding"))));
            this.c1TextBoxZbyva_KC.MaxLength = 32767;
            this.c1TextBoxZbyva_KC.Multiline = false;
            this.c1TextBoxZbyva_KC.Name = "c1TextBoxZbyva_KC";
            this.c1TextBoxZbyva_KC.NullText = "";
            this.c1TextBoxZbyva_KC.PasswordChar = '\0';
            this.c1TextBoxZbyva_KC.ReadOnly = true;
            this.c1TextBoxZbyva_KC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyva_KC, ((bool)(resources.GetObject("c1TextBoxZbyva_KC.ShowHelp"))));
            this.c1TextBoxZbyva_KC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.ToolTipTitle"));
            this.c1TextBoxZbyva_KC.TrimEnd = true;
            this.c1TextBoxZbyva_KC.TrimStart = false;
            this.c1TextBoxZbyva_KC.UserCultureOverride = true;
            this.c1TextBoxZbyva_KC.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxZbyva_KC.WordWrap = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label21, resources.GetString("label21.Error"));
            this.helpProvider.SetHelpKeyword(this.label21, resources.GetString("label21.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label21.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label21, resources.GetString("label21.HelpString"));
            this.errorProvider.SetIconAlignment(this.label21, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label21.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label21, ((int)(resources.GetObject("label21.IconPadding"))));
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label27, resources.GetString("label27.Error"));
            this.helpProvider.SetHelpKeyword(this.label27, resources.GetString("label27.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label27, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label27.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label27, resources.GetString("label27.HelpString"));
            this.errorProvider.SetIconAlignment(this.label27, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label27.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label27, ((int)(resources.GetObject("label27.IconPadding"))));
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // c1TextBoxCenaSDPH
            // 
            this.c1TextBoxCenaSDPH.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaSDPH, "c1TextBoxCenaSDPH");
            this.c1TextBoxCenaSDPH.AllowDbNull = true;
            this.c1TextBoxCenaSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH.CaseSensitive = false;
            this.c1TextBoxCenaSDPH.CopyWithLiterals = true;
            this.c1TextBoxCenaSDPH.Culture = 1029;
            this.c1TextBoxCenaSDPH.CurrentTimeZone = true;
            this.c1TextBoxCenaSDPH.CustomFormat = "";
            this.c1TextBoxCenaSDPH.DataSource = null;
            this.c1TextBoxCenaSDPH.DataType = typeof(decimal);
            this.c1TextBoxCenaSDPH.DateTimeInput = false;
            this.c1TextBoxCenaSDPH.EditMask = null;
            this.c1TextBoxCenaSDPH.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.Error"));
            this.c1TextBoxCenaSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaSDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaSDPH.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaSDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaSDPH.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaSDPH, ((int)(resources.GetObject("c1TextBoxCenaSDPH.IconPadding"))));
            this.c1TextBoxCenaSDPH.MaxLength = 32767;
            this.c1TextBoxCenaSDPH.Multiline = false;
            this.c1TextBoxCenaSDPH.Name = "c1TextBoxCenaSDPH";
            this.c1TextBoxCenaSDPH.NullText = "";
            this.c1TextBoxCenaSDPH.PasswordChar = '\0';
            this.c1TextBoxCenaSDPH.ReadOnly = true;
            this.c1TextBoxCenaSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaSDPH, ((bool)(resources.GetObject("c1TextBoxCenaSDPH.ShowHelp"))));
            this.c1TextBoxCenaSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.ToolTipTitle"));
            this.c1TextBoxCenaSDPH.TrimEnd = true;
            this.c1TextBoxCenaSDPH.TrimStart = false;
            this.c1TextBoxCenaSDPH.UserCultureOverride = true;
            this.c1TextBoxCenaSDPH.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxCenaSDPH.WordWrap = true;
            // 
            // c1TextBoxDPH
            // 
            this.c1TextBoxDPH.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxDPH, "c1TextBoxDPH");
            this.c1TextBoxDPH.AllowDbNull = true;
            this.c1TextBoxDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH.CaseSensitive = false;
            this.c1TextBoxDPH.CopyWithLiterals = true;
            this.c1TextBoxDPH.Culture = 1029;
            this.c1TextBoxDPH.CurrentTimeZone = true;
            this.c1TextBoxDPH.CustomFormat = "";
            this.c1TextBoxDPH.DataSource = null;
            this.c1TextBoxDPH.DataType = typeof(decimal);
            this.c1TextBoxDPH.DateTimeInput = false;
            this.c1TextBoxDPH.EditMask = null;
            this.c1TextBoxDPH.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.Error"));
            this.c1TextBoxDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxDPH.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxDPH.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxDPH, ((int)(resources.GetObject("c1TextBoxDPH.IconPadding"))));
            this.c1TextBoxDPH.MaxLength = 32767;
            this.c1TextBoxDPH.Multiline = false;
            this.c1TextBoxDPH.Name = "c1TextBoxDPH";
            this.c1TextBoxDPH.NullText = "";
            this.c1TextBoxDPH.PasswordChar = '\0';
            this.c1TextBoxDPH.ReadOnly = true;
            this.c1TextBoxDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxDPH, ((bool)(resources.GetObject("c1TextBoxDPH.ShowHelp"))));
            this.c1TextBoxDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.ToolTipTitle"));
            this.c1TextBoxDPH.TrimEnd = true;
            this.c1TextBoxDPH.TrimStart = false;
            this.c1TextBoxDPH.UserCultureOverride = true;
            this.c1TextBoxDPH.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxDPH.WordWrap = true;
            // 
            // c1TextBoxOC_Celk
            // 
            this.c1TextBoxOC_Celk.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxOC_Celk, "c1TextBoxOC_Celk");
            this.c1TextBoxOC_Celk.AllowDbNull = true;
            this.c1TextBoxOC_Celk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxOC_Celk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxOC_Celk.BorderWidth = 2;
            this.c1TextBoxOC_Celk.CaseSensitive = false;
            this.c1TextBoxOC_Celk.CopyWithLiterals = true;
            this.c1TextBoxOC_Celk.Culture = 1029;
            this.c1TextBoxOC_Celk.CurrentTimeZone = true;
            this.c1TextBoxOC_Celk.CustomFormat = "";
            this.c1TextBoxOC_Celk.DataSource = null;
            this.c1TextBoxOC_Celk.DataType = typeof(decimal);
            this.c1TextBoxOC_Celk.DateTimeInput = false;
            this.c1TextBoxOC_Celk.EditMask = null;
            this.c1TextBoxOC_Celk.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxOC_Celk, resources.GetString("c1TextBoxOC_Celk.Error"));
            this.c1TextBoxOC_Celk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxOC_Celk.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxOC_Celk.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxOC_Celk, resources.GetString("c1TextBoxOC_Celk.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxOC_Celk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxOC_Celk.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxOC_Celk, resources.GetString("c1TextBoxOC_Celk.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxOC_Celk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxOC_Celk.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxOC_Celk, ((int)(resources.GetObject("c1TextBoxOC_Celk.IconPadding"))));
            this.c1TextBoxOC_Celk.MaxLength = 32767;
            this.c1TextBoxOC_Celk.Multiline = false;
            this.c1TextBoxOC_Celk.Name = "c1TextBoxOC_Celk";
            this.c1TextBoxOC_Celk.NullText = "";
            this.c1TextBoxOC_Celk.PasswordChar = '\0';
            this.c1TextBoxOC_Celk.ReadOnly = true;
            this.c1TextBoxOC_Celk.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxOC_Celk, ((bool)(resources.GetObject("c1TextBoxOC_Celk.ShowHelp"))));
            this.c1TextBoxOC_Celk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxOC_Celk, resources.GetString("c1TextBoxOC_Celk.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxOC_Celk, resources.GetString("c1TextBoxOC_Celk.ToolTipTitle"));
            this.c1TextBoxOC_Celk.TrimEnd = true;
            this.c1TextBoxOC_Celk.TrimStart = false;
            this.c1TextBoxOC_Celk.UserCultureOverride = true;
            this.c1TextBoxOC_Celk.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxOC_Celk.WordWrap = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label13, resources.GetString("label13.Error"));
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.helpProvider.SetHelpKeyword(this.label13, resources.GetString("label13.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label13.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label13, resources.GetString("label13.HelpString"));
            this.errorProvider.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding"))));
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label20, resources.GetString("label20.Error"));
            this.helpProvider.SetHelpKeyword(this.label20, resources.GetString("label20.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label20.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label20, resources.GetString("label20.HelpString"));
            this.errorProvider.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label20, ((int)(resources.GetObject("label20.IconPadding"))));
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label19, resources.GetString("label19.Error"));
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.helpProvider.SetHelpKeyword(this.label19, resources.GetString("label19.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label19, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label19.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label19, resources.GetString("label19.HelpString"));
            this.errorProvider.SetIconAlignment(this.label19, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label19.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label19, ((int)(resources.GetObject("label19.IconPadding"))));
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownCena, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownFinRek, 1, 0);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownCena
            // 
            resources.ApplyResources(this.dropDownCena, "dropDownCena");
            this.dropDownCena.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCena.ActionIcon")));
            this.dropDownCena.Controls.Add(this.label19);
            this.dropDownCena.Controls.Add(this.c1TextBoxCenaSDPH);
            this.dropDownCena.Controls.Add(this.dropDownSoD);
            this.dropDownCena.Controls.Add(this.c1TextBoxOC_Celk);
            this.dropDownCena.Controls.Add(this.label20);
            this.dropDownCena.Controls.Add(this.label13);
            this.dropDownCena.Controls.Add(this.c1TextBoxDPH);
            this.dropDownCena.Controls.Add(this.label15);
            this.errorProvider.SetError(this.dropDownCena, resources.GetString("dropDownCena.Error"));
            this.dropDownCena.ExpandedHeight = 187;
            this.dropDownCena.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCena.ExpandIcon")));
            this.helpProvider.SetHelpKeyword(this.dropDownCena, resources.GetString("dropDownCena.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownCena.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownCena, resources.GetString("dropDownCena.HelpString"));
            this.errorProvider.SetIconAlignment(this.dropDownCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownCena.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownCena, ((int)(resources.GetObject("dropDownCena.IconPadding"))));
            this.dropDownCena.Name = "dropDownCena";
            this.helpProvider.SetShowHelp(this.dropDownCena, ((bool)(resources.GetObject("dropDownCena.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownCena, resources.GetString("dropDownCena.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownCena, resources.GetString("dropDownCena.ToolTipTitle"));
            this.dropDownCena.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownCena_StatusChanged);
            // 
            // dropDownSoD
            // 
            resources.ApplyResources(this.dropDownSoD, "dropDownSoD");
            this.dropDownSoD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ActionIcon")));
            this.dropDownSoD.BackColor = System.Drawing.Color.Transparent;
            this.dropDownSoD.Controls.Add(this.c1txtSOD);
            this.dropDownSoD.Controls.Add(this.label1);
            this.errorProvider.SetError(this.dropDownSoD, resources.GetString("dropDownSoD.Error"));
            this.dropDownSoD.ExpandedHeight = 51;
            this.dropDownSoD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownSoD.ExpandIcon")));
            this.dropDownSoD.HeaderColor = System.Drawing.Color.Transparent;
            this.dropDownSoD.HeaderHeight = 16;
            this.helpProvider.SetHelpKeyword(this.dropDownSoD, resources.GetString("dropDownSoD.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownSoD, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownSoD.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownSoD, resources.GetString("dropDownSoD.HelpString"));
            this.errorProvider.SetIconAlignment(this.dropDownSoD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownSoD.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownSoD, ((int)(resources.GetObject("dropDownSoD.IconPadding"))));
            this.dropDownSoD.InsideExpander = true;
            this.dropDownSoD.Name = "dropDownSoD";
            this.helpProvider.SetShowHelp(this.dropDownSoD, ((bool)(resources.GetObject("dropDownSoD.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownSoD, resources.GetString("dropDownSoD.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownSoD, resources.GetString("dropDownSoD.ToolTipTitle"));
            this.dropDownSoD.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownSoD_StatusChanged);
            // 
            // c1txtSOD
            // 
            this.c1txtSOD.AcceptsTab = false;
            resources.ApplyResources(this.c1txtSOD, "c1txtSOD");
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
            this.errorProvider.SetError(this.c1txtSOD, resources.GetString("c1txtSOD.Error"));
            this.c1txtSOD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtSOD.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1txtSOD.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1txtSOD, resources.GetString("c1txtSOD.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1txtSOD, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1txtSOD.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1txtSOD, resources.GetString("c1txtSOD.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1txtSOD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1txtSOD.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1txtSOD, ((int)(resources.GetObject("c1txtSOD.IconPadding"))));
            this.c1txtSOD.MaxLength = 32767;
            this.c1txtSOD.Multiline = false;
            this.c1txtSOD.Name = "c1txtSOD";
            this.c1txtSOD.NullText = "";
            this.c1txtSOD.PasswordChar = '\0';
            this.c1txtSOD.ReadOnly = true;
            this.c1txtSOD.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtSOD, ((bool)(resources.GetObject("c1txtSOD.ShowHelp"))));
            this.c1txtSOD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1txtSOD, resources.GetString("c1txtSOD.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1txtSOD, resources.GetString("c1txtSOD.ToolTipTitle"));
            this.c1txtSOD.TrimEnd = true;
            this.c1txtSOD.TrimStart = false;
            this.c1txtSOD.UserCultureOverride = true;
            this.c1txtSOD.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1txtSOD.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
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
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label15, resources.GetString("label15.Error"));
            this.helpProvider.SetHelpKeyword(this.label15, resources.GetString("label15.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label15, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label15.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label15, resources.GetString("label15.HelpString"));
            this.errorProvider.SetIconAlignment(this.label15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label15.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label15, ((int)(resources.GetObject("label15.IconPadding"))));
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // dropDownFinRek
            // 
            resources.ApplyResources(this.dropDownFinRek, "dropDownFinRek");
            this.dropDownFinRek.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRek.ActionIcon")));
            this.dropDownFinRek.Controls.Add(this.c1txtZBVProc);
            this.dropDownFinRek.Controls.Add(this.label8);
            this.dropDownFinRek.Controls.Add(this.c1txtCerpProc);
            this.dropDownFinRek.Controls.Add(this.label6);
            this.dropDownFinRek.Controls.Add(this.c1txtZBV);
            this.dropDownFinRek.Controls.Add(this.label5);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxZbyva_KC);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxCerpano_KC);
            this.dropDownFinRek.Controls.Add(this.label27);
            this.dropDownFinRek.Controls.Add(this.label10);
            this.dropDownFinRek.Controls.Add(this.label9);
            this.dropDownFinRek.Controls.Add(this.label11);
            this.dropDownFinRek.Controls.Add(this.label21);
            this.errorProvider.SetError(this.dropDownFinRek, resources.GetString("dropDownFinRek.Error"));
            this.dropDownFinRek.ExpandedHeight = 187;
            this.dropDownFinRek.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRek.ExpandIcon")));
            this.helpProvider.SetHelpKeyword(this.dropDownFinRek, resources.GetString("dropDownFinRek.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownFinRek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownFinRek.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownFinRek, resources.GetString("dropDownFinRek.HelpString"));
            this.errorProvider.SetIconAlignment(this.dropDownFinRek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownFinRek.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownFinRek, ((int)(resources.GetObject("dropDownFinRek.IconPadding"))));
            this.dropDownFinRek.Name = "dropDownFinRek";
            this.helpProvider.SetShowHelp(this.dropDownFinRek, ((bool)(resources.GetObject("dropDownFinRek.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownFinRek, resources.GetString("dropDownFinRek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownFinRek, resources.GetString("dropDownFinRek.ToolTipTitle"));
            // 
            // c1txtZBVProc
            // 
            this.c1txtZBVProc.AcceptsTab = false;
            resources.ApplyResources(this.c1txtZBVProc, "c1txtZBVProc");
            this.c1txtZBVProc.AllowDbNull = true;
            this.c1txtZBVProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtZBVProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtZBVProc.CaseSensitive = false;
            this.c1txtZBVProc.CopyWithLiterals = true;
            this.c1txtZBVProc.Culture = 1029;
            this.c1txtZBVProc.CurrentTimeZone = true;
            this.c1txtZBVProc.CustomFormat = "";
            this.c1txtZBVProc.DataSource = null;
            this.c1txtZBVProc.DataType = typeof(decimal);
            this.c1txtZBVProc.DateTimeInput = false;
            this.c1txtZBVProc.EditMask = null;
            this.c1txtZBVProc.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1txtZBVProc, resources.GetString("c1txtZBVProc.Error"));
            this.c1txtZBVProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtZBVProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1txtZBVProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1txtZBVProc, resources.GetString("c1txtZBVProc.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1txtZBVProc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1txtZBVProc.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1txtZBVProc, resources.GetString("c1txtZBVProc.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1txtZBVProc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1txtZBVProc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1txtZBVProc, ((int)(resources.GetObject("c1txtZBVProc.IconPadding"))));
            this.c1txtZBVProc.MaxLength = 32767;
            this.c1txtZBVProc.Multiline = false;
            this.c1txtZBVProc.Name = "c1txtZBVProc";
            this.c1txtZBVProc.NullText = "";
            this.c1txtZBVProc.PasswordChar = '\0';
            this.c1txtZBVProc.ReadOnly = true;
            this.c1txtZBVProc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtZBVProc, ((bool)(resources.GetObject("c1txtZBVProc.ShowHelp"))));
            this.c1txtZBVProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1txtZBVProc, resources.GetString("c1txtZBVProc.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1txtZBVProc, resources.GetString("c1txtZBVProc.ToolTipTitle"));
            this.c1txtZBVProc.TrimEnd = true;
            this.c1txtZBVProc.TrimStart = false;
            this.c1txtZBVProc.UserCultureOverride = true;
            this.c1txtZBVProc.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1txtZBVProc.WordWrap = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.errorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.helpProvider.SetHelpKeyword(this.label8, resources.GetString("label8.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label8, resources.GetString("label8.HelpString"));
            this.errorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // c1txtCerpProc
            // 
            this.c1txtCerpProc.AcceptsTab = false;
            resources.ApplyResources(this.c1txtCerpProc, "c1txtCerpProc");
            this.c1txtCerpProc.AllowDbNull = true;
            this.c1txtCerpProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtCerpProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtCerpProc.CaseSensitive = false;
            this.c1txtCerpProc.CopyWithLiterals = true;
            this.c1txtCerpProc.Culture = 1029;
            this.c1txtCerpProc.CurrentTimeZone = true;
            this.c1txtCerpProc.CustomFormat = "";
            this.c1txtCerpProc.DataSource = null;
            this.c1txtCerpProc.DataType = typeof(decimal);
            this.c1txtCerpProc.DateTimeInput = false;
            this.c1txtCerpProc.EditMask = null;
            this.c1txtCerpProc.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1txtCerpProc, resources.GetString("c1txtCerpProc.Error"));
            this.c1txtCerpProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtCerpProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1txtCerpProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1txtCerpProc, resources.GetString("c1txtCerpProc.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1txtCerpProc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1txtCerpProc.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1txtCerpProc, resources.GetString("c1txtCerpProc.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1txtCerpProc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1txtCerpProc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1txtCerpProc, ((int)(resources.GetObject("c1txtCerpProc.IconPadding"))));
            this.c1txtCerpProc.MaxLength = 32767;
            this.c1txtCerpProc.Multiline = false;
            this.c1txtCerpProc.Name = "c1txtCerpProc";
            this.c1txtCerpProc.NullText = "";
            this.c1txtCerpProc.PasswordChar = '\0';
            this.c1txtCerpProc.ReadOnly = true;
            this.c1txtCerpProc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtCerpProc, ((bool)(resources.GetObject("c1txtCerpProc.ShowHelp"))));
            this.c1txtCerpProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1txtCerpProc, resources.GetString("c1txtCerpProc.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1txtCerpProc, resources.GetString("c1txtCerpProc.ToolTipTitle"));
            this.c1txtCerpProc.TrimEnd = true;
            this.c1txtCerpProc.TrimStart = false;
            this.c1txtCerpProc.UserCultureOverride = true;
            this.c1txtCerpProc.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1txtCerpProc.WordWrap = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.helpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // c1txtZBV
            // 
            this.c1txtZBV.AcceptsTab = false;
            resources.ApplyResources(this.c1txtZBV, "c1txtZBV");
            this.c1txtZBV.AllowDbNull = true;
            this.c1txtZBV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtZBV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1txtZBV.CaseSensitive = false;
            this.c1txtZBV.CopyWithLiterals = true;
            this.c1txtZBV.Culture = 1029;
            this.c1txtZBV.CurrentTimeZone = true;
            this.c1txtZBV.CustomFormat = "";
            this.c1txtZBV.DataSource = null;
            this.c1txtZBV.DataType = typeof(decimal);
            this.c1txtZBV.DateTimeInput = false;
            this.c1txtZBV.EditMask = null;
            this.c1txtZBV.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1txtZBV, resources.GetString("c1txtZBV.Error"));
            this.c1txtZBV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1txtZBV.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1txtZBV.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1txtZBV, resources.GetString("c1txtZBV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1txtZBV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1txtZBV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1txtZBV, resources.GetString("c1txtZBV.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1txtZBV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1txtZBV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1txtZBV, ((int)(resources.GetObject("c1txtZBV.IconPadding"))));
            this.c1txtZBV.MaxLength = 32767;
            this.c1txtZBV.Multiline = false;
            this.c1txtZBV.Name = "c1txtZBV";
            this.c1txtZBV.NullText = "";
            this.c1txtZBV.PasswordChar = '\0';
            this.c1txtZBV.ReadOnly = true;
            this.c1txtZBV.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1txtZBV, ((bool)(resources.GetObject("c1txtZBV.ShowHelp"))));
            this.c1txtZBV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1txtZBV, resources.GetString("c1txtZBV.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1txtZBV, resources.GetString("c1txtZBV.ToolTipTitle"));
            this.c1txtZBV.TrimEnd = true;
            this.c1txtZBV.TrimStart = false;
            this.c1txtZBV.UserCultureOverride = true;
            this.c1txtZBV.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1txtZBV.WordWrap = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label10, resources.GetString("label10.Error"));
            this.helpProvider.SetHelpKeyword(this.label10, resources.GetString("label10.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label10.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label10, resources.GetString("label10.HelpString"));
            this.errorProvider.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label9, resources.GetString("label9.Error"));
            this.helpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.errorProvider.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label11, resources.GetString("label11.Error"));
            this.helpProvider.SetHelpKeyword(this.label11, resources.GetString("label11.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label11, resources.GetString("label11.HelpString"));
            this.errorProvider.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucSDCenySouhrn";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_KC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_KC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC_Celk)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownCena.ResumeLayout(false);
            this.dropDownCena.PerformLayout();
            this.dropDownSoD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1txtSOD)).EndInit();
            this.dropDownFinRek.ResumeLayout(false);
            this.dropDownFinRek.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtZBVProc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtCerpProc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1txtZBV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fills the panel from a DataSet. Tables[2] supplies the currency label and the first row
        /// of Tables[1] supplies the amounts. Any column holding DBNull is shown as 0. When
        /// Tables[1] has no rows, the boxes are reset instead.
        /// </summary>
        public void DoplnUdaje(DataSet dt)
        {
            // The currency is read before the row check, so Tables[2] must have at least one row
            // even when there are no amounts.
            if (dt != null)
            {
                this.nastavMeny(dt.Tables[2]);
            }

            // A null DataSet or an empty Tables[1] falls through to CleanTextBoxes. Tables[1] must
            // still exist, or indexing it throws.
            if (dt != null && dt.Tables[1].Rows.Count > 0 && dt.Tables[1].Rows[0] != null)
            {
                // Only the first row is used, and any further rows are ignored.
                DataRow row = dt.Tables[1].Rows[0];

                // Each column is looked up by name, so a missing column throws ArgumentException
                // instead of being treated as null.
                if (row["cena_oc"] != DBNull.Value)
                {
                    // The explicit cast requires the column to hold a decimal. Other numeric types
                    // would throw InvalidCastException here, while the columns assigned without a
                    // cast pass the raw value to the box.
                    c1TextBoxOC_Celk.Value = (decimal)row["cena_oc"];
                }
                else
                {
                    c1TextBoxOC_Celk.Value = 0;
                }

                if (row["cena_DPH"] != DBNull.Value)
                {
                    c1TextBoxDPH.Value = row["cena_DPH"];
                }
                else
                {
                    c1TextBoxDPH.Value = 0;
                }

                if (row["cena_oc_dph"] != DBNull.Value)
                {
                    c1TextBoxCenaSDPH.Value = (decimal)row["cena_oc_dph"];
                }
                else
                {
                    c1TextBoxCenaSDPH.Value = 0;
                }

                if (row["cena_cerpano"] != DBNull.Value)
                {
                    c1TextBoxCerpano_KC.Value = row["cena_cerpano"];
                }
                else
                {
                    c1TextBoxCerpano_KC.Value = 0;
                }

                if (row["cena_zbyva_cerpat"] != DBNull.Value)
                {
                    c1TextBoxZbyva_KC.Value = row["cena_zbyva_cerpat"];
                }
                else
                {
                    c1TextBoxZbyva_KC.Value = 0;
                }

                if (row["cena_zbv"] != DBNull.Value)
                {
                    c1txtZBV.Value = row["cena_zbv"];
                }
                else
                {
                    c1txtZBV.Value = 0;
                }

                if (row["cena_zbv_procento"] != DBNull.Value)
                {
                    c1txtZBVProc.Value = row["cena_zbv_procento"];
                }
                else
                {
                    c1txtZBVProc.Value = 0;
                }

                if (row["cena_cerpano_procento"] != DBNull.Value)
                {
                    c1txtCerpProc.Value = row["cena_cerpano_procento"];
                }
                else
                {
                    c1txtCerpProc.Value = 0;
                }

                if (row["cena_dle_SoD"] != DBNull.Value)
                {
                    c1txtSOD.Value = row["cena_dle_SoD"];
                }
                else
                {
                    c1txtSOD.Value = 0;
                }
            }
            else
            {
                // Used for the no-data case so that figures from a previously shown item do not
                // linger.
                CleanTextBoxes();
            }
        }

        /// <summary>
        /// Applies the variant's configured number of decimal places to the amount boxes, both as a
        /// custom format and as the culture's NumberDecimalDigits.
        /// </summary>
        public void Zaokrouhlovani()
        {
            // The base pattern prints thousands groups with at least one integer digit. The
            // decimal part is appended below, one "0" per place.
            String cisloFormat = "###########,0";

            // A count of 0 or less skips both the point and the loop, so no decimals are shown.
            int pocetDesMist = (Convert.ToInt32(m_AktVarianta.VratPoctyDesMistMnozstviZeZakazky()));

            if (pocetDesMist > 0)
            {
                cisloFormat += ".";
            }

            for (int i = 1; i <= pocetDesMist; i++)
            {
                cisloFormat += "0";
            }

            pocetDesMist = (Convert.ToInt32(m_AktVarianta.VratPoctyDesMistCOC()));

            // The final format depends only on the change-order decimal count. For 2 places it
            // becomes "###########,0.00", and for 0 places it stays "###########,0" with no
            // decimal point.
            cisloFormat = "###########,0";

            // With a count of 3 the steps give "###########,0" plus "." plus "000", which is
            // "###########,0.000".
            if (pocetDesMist > 0)
            {
                cisloFormat += ".";
            }

            for (int i = 1; i <= pocetDesMist; i++)
            {
                cisloFormat += "0";
            }

            // Only the currency boxes get the format. The two percentage boxes are not in this
            // list, so they keep their designer format.
            foreach (C1ExTextBox textBox in new C1ExTextBox[] { this.c1TextBoxCenaSDPH, this.c1TextBoxDPH,
                                                    this.c1TextBoxOC_Celk, this.c1TextBoxCerpano_KC,
                                                    this.c1TextBoxZbyva_KC, this.c1txtZBV, this.c1txtSOD })
            {
                // Keeps the culture's decimal count in step with the custom format, so the box
                // displays figures with the same number of places the format prints.
                textBox.CultureInfo.NumberFormat.NumberDecimalDigits = pocetDesMist;
                // Overwrites any earlier format on each call, so calling this again after the
                // variant changes re-formats the boxes in place.
                textBox.CustomFormat = cisloFormat;
            }
        }

        /// <summary>
        /// Smaže obsah textových políček.
        /// </summary>
        public void CleanTextBoxes()
        {
            // The chained assignment gives all five boxes the same decimal zero, matching their
            // decimal DataType.
            c1TextBoxCerpano_KC.Value = c1TextBoxZbyva_KC.Value = c1TextBoxDPH.Value = c1TextBoxOC_Celk.Value = c1TextBoxCenaSDPH.Value = 0.0M;
            // Together with the line above, this resets the same nine boxes that DoplnUdaje fills,
            // so neither path leaves a box stale.
            c1txtZBV.Value = c1txtZBVProc.Value = c1txtCerpProc.Value = c1txtSOD.Value = 0.0M;
        }

        /// <summary>
        /// Hidden from the designer so the rate is never serialized into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Decimal KurzNaV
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

        /// <summary>
        /// Takes the currency text from the first column of the first row. Both currency labels
        /// show the same text. A DBNull or non-string value throws on the cast.
        /// </summary>
        private void nastavMeny(DataTable meny)
        {
            // Row 0, column 0 must exist in the currency table, or indexing throws before any
            // label changes.
            label15.Text = ((string)meny.Rows[0][0]);
            label9.Text = ((string)meny.Rows[0][0]);
        }

        #region Event Handling

        /// <summary>
        /// Keeps the outer price expander sized to its nested contract section. With both expanded
        /// it uses the full 187 pixels. With the nested one collapsed it uses 187 - 32 = 155. When
        /// the outer one is collapsed, nothing is changed here.
        /// </summary>
        private void dropDownCena_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            // Reads the current Expanded state of both expanders, not the event args, so the
            // result is the same whichever one fired.
            if (this.dropDownSoD.Expanded && this.dropDownCena.Expanded)
            {
                dropDownCena.Height = dropDownCena.ExpandedHeight;
            }
            else if (!this.dropDownSoD.Expanded && this.dropDownCena.Expanded)
            {
                // Subtracts the nested section's collapsed share from the outer height. With
                // ExpandedHeight 187, this sets 155.
                dropDownCena.Height = dropDownCena.ExpandedHeight - 32; // odečíst vleklete menu
            }
        }

        /// <summary>
        /// Same sizing rule as the outer handler, run when the nested contract section is toggled,
        /// so the outer height follows either change.
        /// </summary>
        private void dropDownSoD_StatusChanged(object sender, AspeExpanderEventArgs e)
        {
            // Both expanders' states are read here too, because collapsing only the inner section
            // must still shrink the outer one.
            if (this.dropDownSoD.Expanded && this.dropDownCena.Expanded)
            {
                this.dropDownCena.Height = this.dropDownCena.ExpandedHeight;
            }
            else if (!this.dropDownSoD.Expanded && this.dropDownCena.Expanded)
            {
                // Same 32-pixel reduction as the outer handler. If the nested section's layout
                // changes, both constants must be updated together.
                this.dropDownCena.Height = this.dropDownCena.ExpandedHeight - 32; // odečíst vleklete menu
            }
        }
        #endregion // Event Handling
    }
}

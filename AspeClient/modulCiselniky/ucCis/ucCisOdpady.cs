/*
 * A WinForms editor control for a single record, bound to the columns znacka, nazev, koeficient,
 * jc, typ_odpadu and k_mj of a DataTable. StartModul fills the type combo from the s__vyctove_typy
 * rows for tabulka 'c_odpady'. DoDatabindings then ties each control to its column before the base
 * class adds its own bindings. The two C1 numeric boxes take their decimal-place count from their
 * Tag when their culture is set up.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisOdpady : ucCisBase
    {
        private System.Windows.Forms.Label lblznacka;
        private System.Windows.Forms.Label lblnazev;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private System.Windows.Forms.Label Koeficient;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.ASPEdbCombo cbedittyp_odpadu;
        private ucAutoLookUpTextBox ucAutoLookMena;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox editkoef;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox editjc;
        private System.ComponentModel.IContainer components;

        public ucCisOdpady()
        {
            InitializeComponent();
        }

        override public void StartModul()
        {
            // Reads the hodnota and popis columns of the rows matching the filter and takes the
            // first returned table, so the combo's item list comes only from rows tagged for
            // c_odpady.
            DataTable typyOdpadu = modulCiselnik.VratVlastnosti("s__vyctove_typy", new string[]{"hodnota", "popis"}, "tabulka='c_odpady'").Tables[0];
            cbedittyp_odpadu.FillCombo(typyOdpadu);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the designer-created components, including
            // cbedittyp_odpadu, which was constructed with it. They are released only on an
            // explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisOdpady));
            this.lblznacka = new System.Windows.Forms.Label();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.Koeficient = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbedittyp_odpadu = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.ucAutoLookMena = new ucAutoLookUpTextBox();
            this.editkoef = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.editjc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editkoef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editjc)).BeginInit();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // lblznacka
            // 
            resources.ApplyResources(this.lblznacka, "lblznacka");
            this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
            // 
            // lblnazev
            // 
            resources.ApplyResources(this.lblnazev, "lblnazev");
            this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
            // 
            // editznacka
            // 
            resources.ApplyResources(this.editznacka, "editznacka");
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
            this.editznacka.MaxLength = 32767;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.PasswordChar = '\0';
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
            // 
            // editnazev
            // 
            resources.ApplyResources(this.editnazev, "editnazev");
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.PasswordChar = '\0';
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
            // 
            // Koeficient
            // 
            resources.ApplyResources(this.Koeficient, "Koeficient");
            this.errorProvider.SetError(this.Koeficient, resources.GetString("Koeficient.Error"));
            this.helpProvider.SetHelpKeyword(this.Koeficient, resources.GetString("Koeficient.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.Koeficient, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Koeficient.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.Koeficient, resources.GetString("Koeficient.HelpString"));
            this.errorProvider.SetIconAlignment(this.Koeficient, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Koeficient.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.Koeficient, ((int)(resources.GetObject("Koeficient.IconPadding"))));
            this.Koeficient.Name = "Koeficient";
            this.helpProvider.SetShowHelp(this.Koeficient, ((bool)(resources.GetObject("Koeficient.ShowHelp"))));
            this.toolTip.SetToolTip(this.Koeficient, resources.GetString("Koeficient.ToolTip"));
            this.toolTip1.SetToolTip(this.Koeficient, resources.GetString("Koeficient.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.Koeficient, resources.GetString("Koeficient.ToolTipTitle"));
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
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            this.label1.Click += new System.EventHandler(this.label1_Click);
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
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // cbedittyp_odpadu
            // 
            resources.ApplyResources(this.cbedittyp_odpadu, "cbedittyp_odpadu");
            this.errorProvider.SetError(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.Error"));
            this.helpProvider.SetHelpKeyword(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbedittyp_odpadu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbedittyp_odpadu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbedittyp_odpadu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbedittyp_odpadu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbedittyp_odpadu, ((int)(resources.GetObject("cbedittyp_odpadu.IconPadding"))));
            this.cbedittyp_odpadu.Name = "cbedittyp_odpadu";
            this.helpProvider.SetShowHelp(this.cbedittyp_odpadu, ((bool)(resources.GetObject("cbedittyp_odpadu.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.ToolTip"));
            this.toolTip1.SetToolTip(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cbedittyp_odpadu, resources.GetString("cbedittyp_odpadu.ToolTipTitle"));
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
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // ucAutoLookMena
            // 
            resources.ApplyResources(this.ucAutoLookMena, "ucAutoLookMena");
            this.ucAutoLookMena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.Error"));
            this.ucAutoLookMena.ExpressionFilter = null;
            this.ucAutoLookMena.FirstBoxWidth = 80;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookMena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookMena.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookMena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookMena.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookMena, ((int)(resources.GetObject("ucAutoLookMena.IconPadding"))));
            this.ucAutoLookMena.Name = "ucAutoLookMena";
            this.ucAutoLookMena.ReadOnly = false;
            this.ucAutoLookMena.SecondTextBoxVisible = false;
            this.ucAutoLookMena.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookMena, ((bool)(resources.GetObject("ucAutoLookMena.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTip"));
            this.toolTip.SetToolTip(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTipTitle"));
            this.ucAutoLookMena.typCiselniku = TypCiselnika.CisMJ;
            // 
            // editkoef
            // 
            this.editkoef.AcceptsTab = false;
            resources.ApplyResources(this.editkoef, "editkoef");
            this.editkoef.AllowDbNull = true;
            this.editkoef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editkoef.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editkoef.CaseSensitive = false;
            this.editkoef.CopyWithLiterals = true;
            this.editkoef.Culture = 1029;
            this.editkoef.CurrentTimeZone = true;
            this.editkoef.CustomFormat = "";
            this.editkoef.DataSource = null;
            this.editkoef.DataType = typeof(decimal);
            this.editkoef.DateTimeInput = true;
            this.editkoef.EditMask = null;
            this.editkoef.EmptyAsNull = false;
            this.errorProvider.SetError(this.editkoef, resources.GetString("editkoef.Error"));
            this.editkoef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editkoef.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.editkoef.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.editkoef, resources.GetString("editkoef.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editkoef, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editkoef.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editkoef, resources.GetString("editkoef.HelpString"));
            this.errorProvider.SetIconAlignment(this.editkoef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editkoef.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editkoef, ((int)(resources.GetObject("editkoef.IconPadding"))));
            this.editkoef.MaxLength = 32767;
            this.editkoef.Multiline = false;
            this.editkoef.Name = "editkoef";
            this.editkoef.NullText = "";
            this.editkoef.PasswordChar = '\0';
            this.editkoef.ReadOnly = false;
            this.editkoef.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.editkoef, ((bool)(resources.GetObject("editkoef.ShowHelp"))));
            this.editkoef.Tag = "4";
            this.editkoef.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.editkoef, resources.GetString("editkoef.ToolTip"));
            this.toolTip1.SetToolTip(this.editkoef, resources.GetString("editkoef.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editkoef, resources.GetString("editkoef.ToolTipTitle"));
            this.editkoef.TrimEnd = true;
            this.editkoef.TrimStart = false;
            this.editkoef.UserCultureOverride = true;
            this.editkoef.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.editkoef.WordWrap = true;
            this.editkoef.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.editkoef_CultureInfoSetup);
            // 
            // editjc
            // 
            this.editjc.AcceptsTab = false;
            resources.ApplyResources(this.editjc, "editjc");
            this.editjc.AllowDbNull = true;
            this.editjc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editjc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editjc.CaseSensitive = false;
            this.editjc.CopyWithLiterals = true;
            this.editjc.Culture = 1029;
            this.editjc.CurrentTimeZone = true;
            this.editjc.CustomFormat = "";
            this.editjc.DataSource = null;
            this.editjc.DataType = typeof(decimal);
            this.editjc.DateTimeInput = true;
            this.editjc.EditMask = null;
            this.editjc.EmptyAsNull = false;
            this.errorProvider.SetError(this.editjc, resources.GetString("editjc.Error"));
            this.editjc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editjc.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.editjc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.editjc, resources.GetString("editjc.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editjc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editjc.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editjc, resources.GetString("editjc.HelpString"));
            this.errorProvider.SetIconAlignment(this.editjc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editjc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editjc, ((int)(resources.GetObject("editjc.IconPadding"))));
            this.editjc.MaxLength = 32767;
            this.editjc.Multiline = false;
            this.editjc.Name = "editjc";
            this.editjc.NullText = "";
            this.editjc.PasswordChar = '\0';
            this.editjc.ReadOnly = false;
            this.editjc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.editjc, ((bool)(resources.GetObject("editjc.ShowHelp"))));
            this.editjc.Tag = "2";
            this.editjc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.editjc, resources.GetString("editjc.ToolTip"));
            this.toolTip1.SetToolTip(this.editjc, resources.GetString("editjc.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editjc, resources.GetString("editjc.ToolTipTitle"));
            this.editjc.TrimEnd = true;
            this.editjc.TrimStart = false;
            this.editjc.UserCultureOverride = true;
            this.editjc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.editjc.WordWrap = true;
            this.editjc.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.editjc_CultureInfoSetup);
            // 
            // ucCisOdpady
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.editjc);
            this.Controls.Add(this.editkoef);
            this.Controls.Add(this.ucAutoLookMena);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbedittyp_odpadu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.Koeficient);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisOdpady";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editkoef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editjc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        override public void DoDatabindings(DataTable dt)
        {
            // Binds the inner text box of the lookup, which InitializeComponent sets to
            // TypCiselnika.CisMJ, to the k_mj code column.
            BindThis(ucAutoLookMena.likeTextBox, "KodX", dt, "k_mj");
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
            // These are Value bindings on decimal-typed C1 boxes that the designer sets to
            // AllowDbNull.
            BindThis(editkoef, "Value", dt, "koeficient");
            BindThis(editjc, "Value", dt, "jc");
            BindThis(cbedittyp_odpadu, "SelectedValue", dt, "typ_odpadu");

            // The base call runs after the control-specific bindings.
            base.DoDatabindings(dt);
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
        }

        private void editjc_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo ci = e.CultureInfo;
            try
            {
                // A null Tag leaves the culture's default digit count unchanged.
                if (((C1.Win.C1Input.C1TextBoxBase)sender).Tag != null)
                {
                    // editjc's designer Tag "2" gives two decimal places.
                    ci.NumberFormat.NumberDecimalDigits = Convert.ToInt32(((C1.Win.C1Input.C1TextBoxBase)sender).Tag);
                }
            }
            catch (InvalidCastException)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
            }
        }

        private void editkoef_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo ci = e.CultureInfo;
            try
            {
                if (((C1.Win.C1Input.C1TextBoxBase)sender).Tag != null)
                {
                    // editkoef's Tag "4" gives four decimal places. An InvalidCastException during
                    // setup shows a resource message instead of propagating.
                    ci.NumberFormat.NumberDecimalDigits = Convert.ToInt32(((C1.Win.C1Input.C1TextBoxBase)sender).Tag);
                }
            }
            catch (InvalidCastException)
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
            }
        }
    }
}

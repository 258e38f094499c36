/*
 * Loads one row of a DataTable into WinForms controls and guards the save, add, copy and delete
 * actions before handing each to ucCisBase. DoDatabindings asks ModulASPESpravce for two priority
 * lists, fills both combo boxes, turns DBNull into 0 in five columns and binds every control to
 * row 0. UpdateVety and ZapisNovouVetu run the same check for a duplicate code, then clear flags
 * on other records, and only then call the base version. The inicializace flag is shared by
 * DoDatabindings and chbMeneprace_CheckedChanged, so that programmatic changes to the meneprace
 * box skip the server check.
 */
#region

using System;
using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;
using System.Data;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;

#endregion

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Editor for one supplier category. Saving, adding, copying and deleting are each guarded here
    /// before the ucCisBase version runs.
    /// </summary>
    public class ucCisKategDod : ucCisBase
    {
        private Label lZnacka;
        private Label lNazev;
        private AspeTextBox tbZnacka;
        private AspeTextBox tbNazev;
        private AspeCheckBox chbVychAkce1;
        private AspeCheckBox chbVychAkce2;
        private AspeCheckBox chbJRBU;
        private Label lVychAkce1;
        private Label lcbVychAkce2;
        private ComboBox cbVychAkce1;
        private AspeDescriptionDDP aspeDescriptionDDP1;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private AspeCheckBox chbMeneprace;
        private ComboBox cbVychAkce2;
        private AspeCheckBox chbVzajemnyZapocet;
        /// <summary>
        /// True while DoDatabindings binds and while chbMeneprace_CheckedChanged reverts the box;
        /// while it is true, the handler does nothing.
        /// </summary>
        private bool inicializace;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// InitializeComponent only builds the controls; no data is shown until DoDatabindings
        /// runs.
        /// </summary>
        public ucCisKategDod()
        {
            InitializeComponent();
        }

        #region Metody

        /// <summary>
        /// components is released only when disposing is true and it is not null; base.Dispose runs
        /// in both cases.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisKategDod));
            this.lZnacka = new System.Windows.Forms.Label();
            this.lNazev = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chbVychAkce1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbVychAkce2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.lVychAkce1 = new System.Windows.Forms.Label();
            this.lcbVychAkce2 = new System.Windows.Forms.Label();
            this.cbVychAkce1 = new System.Windows.Forms.ComboBox();
            this.cbVychAkce2 = new System.Windows.Forms.ComboBox();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbVzajemnyZapocet = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMeneprace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            // lZnacka
            // 
            resources.ApplyResources(this.lZnacka, "lZnacka");
            this.errorProvider.SetError(this.lZnacka, resources.GetString("lZnacka.Error"));
            this.helpProvider.SetHelpKeyword(this.lZnacka, resources.GetString("lZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lZnacka, resources.GetString("lZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.lZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lZnacka, ((int)(resources.GetObject("lZnacka.IconPadding"))));
            this.lZnacka.Name = "lZnacka";
            this.helpProvider.SetShowHelp(this.lZnacka, ((bool)(resources.GetObject("lZnacka.ShowHelp"))));
            this.toolTip.SetToolTip(this.lZnacka, resources.GetString("lZnacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lZnacka, resources.GetString("lZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lZnacka, resources.GetString("lZnacka.ToolTipTitle"));
            // 
            // lNazev
            // 
            resources.ApplyResources(this.lNazev, "lNazev");
            this.errorProvider.SetError(this.lNazev, resources.GetString("lNazev.Error"));
            this.helpProvider.SetHelpKeyword(this.lNazev, resources.GetString("lNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lNazev, resources.GetString("lNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.lNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lNazev, ((int)(resources.GetObject("lNazev.IconPadding"))));
            this.lNazev.Name = "lNazev";
            this.helpProvider.SetShowHelp(this.lNazev, ((bool)(resources.GetObject("lNazev.ShowHelp"))));
            this.toolTip.SetToolTip(this.lNazev, resources.GetString("lNazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lNazev, resources.GetString("lNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lNazev, resources.GetString("lNazev.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            this.errorProvider.SetError(this.tbZnacka, resources.GetString("tbZnacka.Error"));
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.tbZnacka, resources.GetString("tbZnacka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZnacka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbZnacka, resources.GetString("tbZnacka.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZnacka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbZnacka, ((int)(resources.GetObject("tbZnacka.IconPadding"))));
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip"));
            this.toolTip1.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            // 
            // tbNazev
            // 
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            this.errorProvider.SetError(this.tbNazev, resources.GetString("tbNazev.Error"));
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.tbNazev, resources.GetString("tbNazev.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbNazev.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbNazev, resources.GetString("tbNazev.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbNazev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbNazev, ((int)(resources.GetObject("tbNazev.IconPadding"))));
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip"));
            this.toolTip1.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            // 
            // chbVychAkce1
            // 
            resources.ApplyResources(this.chbVychAkce1, "chbVychAkce1");
            this.errorProvider.SetError(this.chbVychAkce1, resources.GetString("chbVychAkce1.Error"));
            this.helpProvider.SetHelpKeyword(this.chbVychAkce1, resources.GetString("chbVychAkce1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chbVychAkce1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbVychAkce1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chbVychAkce1, resources.GetString("chbVychAkce1.HelpString"));
            this.errorProvider.SetIconAlignment(this.chbVychAkce1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbVychAkce1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chbVychAkce1, ((int)(resources.GetObject("chbVychAkce1.IconPadding"))));
            this.chbVychAkce1.Name = "chbVychAkce1";
            this.helpProvider.SetShowHelp(this.chbVychAkce1, ((bool)(resources.GetObject("chbVychAkce1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chbVychAkce1, resources.GetString("chbVychAkce1.ToolTip"));
            this.toolTip.SetToolTip(this.chbVychAkce1, resources.GetString("chbVychAkce1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chbVychAkce1, resources.GetString("chbVychAkce1.ToolTipTitle"));
            this.chbVychAkce1.UseVisualStyleBackColor = true;
            // 
            // chbVychAkce2
            // 
            resources.ApplyResources(this.chbVychAkce2, "chbVychAkce2");
            this.errorProvider.SetError(this.chbVychAkce2, resources.GetString("chbVychAkce2.Error"));
            this.helpProvider.SetHelpKeyword(this.chbVychAkce2, resources.GetString("chbVychAkce2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chbVychAkce2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbVychAkce2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chbVychAkce2, resources.GetString("chbVychAkce2.HelpString"));
            this.errorProvider.SetIconAlignment(this.chbVychAkce2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbVychAkce2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chbVychAkce2, ((int)(resources.GetObject("chbVychAkce2.IconPadding"))));
            this.chbVychAkce2.Name = "chbVychAkce2";
            this.helpProvider.SetShowHelp(this.chbVychAkce2, ((bool)(resources.GetObject("chbVychAkce2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chbVychAkce2, resources.GetString("chbVychAkce2.ToolTip"));
            this.toolTip.SetToolTip(this.chbVychAkce2, resources.GetString("chbVychAkce2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chbVychAkce2, resources.GetString("chbVychAkce2.ToolTipTitle"));
            this.chbVychAkce2.UseVisualStyleBackColor = true;
            // 
            // lVychAkce1
            // 
            resources.ApplyResources(this.lVychAkce1, "lVychAkce1");
            this.errorProvider.SetError(this.lVychAkce1, resources.GetString("lVychAkce1.Error"));
            this.helpProvider.SetHelpKeyword(this.lVychAkce1, resources.GetString("lVychAkce1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lVychAkce1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lVychAkce1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lVychAkce1, resources.GetString("lVychAkce1.HelpString"));
            this.errorProvider.SetIconAlignment(this.lVychAkce1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lVychAkce1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lVychAkce1, ((int)(resources.GetObject("lVychAkce1.IconPadding"))));
            this.lVychAkce1.Name = "lVychAkce1";
            this.helpProvider.SetShowHelp(this.lVychAkce1, ((bool)(resources.GetObject("lVychAkce1.ShowHelp"))));
            this.toolTip.SetToolTip(this.lVychAkce1, resources.GetString("lVychAkce1.ToolTip"));
            this.toolTip1.SetToolTip(this.lVychAkce1, resources.GetString("lVychAkce1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lVychAkce1, resources.GetString("lVychAkce1.ToolTipTitle"));
            // 
            // lcbVychAkce2
            // 
            resources.ApplyResources(this.lcbVychAkce2, "lcbVychAkce2");
            this.errorProvider.SetError(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.Error"));
            this.helpProvider.SetHelpKeyword(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lcbVychAkce2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lcbVychAkce2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.HelpString"));
            this.errorProvider.SetIconAlignment(this.lcbVychAkce2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lcbVychAkce2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lcbVychAkce2, ((int)(resources.GetObject("lcbVychAkce2.IconPadding"))));
            this.lcbVychAkce2.Name = "lcbVychAkce2";
            this.helpProvider.SetShowHelp(this.lcbVychAkce2, ((bool)(resources.GetObject("lcbVychAkce2.ShowHelp"))));
            this.toolTip.SetToolTip(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.ToolTip"));
            this.toolTip1.SetToolTip(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lcbVychAkce2, resources.GetString("lcbVychAkce2.ToolTipTitle"));
            // 
            // cbVychAkce1
            // 
            resources.ApplyResources(this.cbVychAkce1, "cbVychAkce1");
            this.errorProvider.SetError(this.cbVychAkce1, resources.GetString("cbVychAkce1.Error"));
            this.cbVychAkce1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbVychAkce1, resources.GetString("cbVychAkce1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbVychAkce1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVychAkce1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbVychAkce1, resources.GetString("cbVychAkce1.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbVychAkce1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVychAkce1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbVychAkce1, ((int)(resources.GetObject("cbVychAkce1.IconPadding"))));
            this.cbVychAkce1.Name = "cbVychAkce1";
            this.helpProvider.SetShowHelp(this.cbVychAkce1, ((bool)(resources.GetObject("cbVychAkce1.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbVychAkce1, resources.GetString("cbVychAkce1.ToolTip"));
            this.toolTip1.SetToolTip(this.cbVychAkce1, resources.GetString("cbVychAkce1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cbVychAkce1, resources.GetString("cbVychAkce1.ToolTipTitle"));
            // 
            // cbVychAkce2
            // 
            resources.ApplyResources(this.cbVychAkce2, "cbVychAkce2");
            this.errorProvider.SetError(this.cbVychAkce2, resources.GetString("cbVychAkce2.Error"));
            this.cbVychAkce2.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cbVychAkce2, resources.GetString("cbVychAkce2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbVychAkce2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVychAkce2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbVychAkce2, resources.GetString("cbVychAkce2.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbVychAkce2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVychAkce2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbVychAkce2, ((int)(resources.GetObject("cbVychAkce2.IconPadding"))));
            this.cbVychAkce2.Name = "cbVychAkce2";
            this.helpProvider.SetShowHelp(this.cbVychAkce2, ((bool)(resources.GetObject("cbVychAkce2.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbVychAkce2, resources.GetString("cbVychAkce2.ToolTip"));
            this.toolTip1.SetToolTip(this.cbVychAkce2, resources.GetString("cbVychAkce2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cbVychAkce2, resources.GetString("cbVychAkce2.ToolTipTitle"));
            // 
            // aspeDescriptionDDP1
            // 
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.Akce = false;
            this.aspeDescriptionDDP1.AutoCollapseDelay = -1;
            this.aspeDescriptionDDP1.BackColor = System.Drawing.Color.White;
            this.aspeDescriptionDDP1.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.Error"));
            this.aspeDescriptionDDP1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
            this.aspeDescriptionDDP1.Expanded = true;
            this.aspeDescriptionDDP1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeDescriptionDDP1.HeaderHeight = 24;
            this.aspeDescriptionDDP1.HeaderIconNormal = null;
            this.aspeDescriptionDDP1.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspeDescriptionDDP1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspeDescriptionDDP1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.HelpString"));
            this.aspeDescriptionDDP1.HomeLocation = new System.Drawing.Point(0, 0);
            this.aspeDescriptionDDP1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.aspeDescriptionDDP1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspeDescriptionDDP1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspeDescriptionDDP1, ((int)(resources.GetObject("aspeDescriptionDDP1.IconPadding"))));
            this.aspeDescriptionDDP1.ManageControls = false;
            this.aspeDescriptionDDP1.Moveable = false;
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.ReadOnly = false;
            this.aspeDescriptionDDP1.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTip"));
            this.toolTip.SetToolTip(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chbVzajemnyZapocet);
            this.panel1.Controls.Add(this.chbMeneprace);
            this.panel1.Controls.Add(this.chbVychAkce1);
            this.panel1.Controls.Add(this.chbVychAkce2);
            this.panel1.Controls.Add(this.cbVychAkce2);
            this.panel1.Controls.Add(this.cbVychAkce1);
            this.panel1.Controls.Add(this.lVychAkce1);
            this.panel1.Controls.Add(this.lcbVychAkce2);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // chbVzajemnyZapocet
            // 
            resources.ApplyResources(this.chbVzajemnyZapocet, "chbVzajemnyZapocet");
            this.errorProvider.SetError(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.Error"));
            this.helpProvider.SetHelpKeyword(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chbVzajemnyZapocet, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbVzajemnyZapocet.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.HelpString"));
            this.errorProvider.SetIconAlignment(this.chbVzajemnyZapocet, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbVzajemnyZapocet.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chbVzajemnyZapocet, ((int)(resources.GetObject("chbVzajemnyZapocet.IconPadding"))));
            this.chbVzajemnyZapocet.Name = "chbVzajemnyZapocet";
            this.helpProvider.SetShowHelp(this.chbVzajemnyZapocet, ((bool)(resources.GetObject("chbVzajemnyZapocet.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.ToolTip"));
            this.toolTip.SetToolTip(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chbVzajemnyZapocet, resources.GetString("chbVzajemnyZapocet.ToolTipTitle"));
            this.chbVzajemnyZapocet.UseVisualStyleBackColor = true;
            // 
            // chbMeneprace
            // 
            resources.ApplyResources(this.chbMeneprace, "chbMeneprace");
            this.errorProvider.SetError(this.chbMeneprace, resources.GetString("chbMeneprace.Error"));
            this.helpProvider.SetHelpKeyword(this.chbMeneprace, resources.GetString("chbMeneprace.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chbMeneprace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbMeneprace.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chbMeneprace, resources.GetString("chbMeneprace.HelpString"));
            this.errorProvider.SetIconAlignment(this.chbMeneprace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbMeneprace.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chbMeneprace, ((int)(resources.GetObject("chbMeneprace.IconPadding"))));
            this.chbMeneprace.Name = "chbMeneprace";
            this.helpProvider.SetShowHelp(this.chbMeneprace, ((bool)(resources.GetObject("chbMeneprace.ShowHelp"))));
            this.toolTip1.SetToolTip(this.chbMeneprace, resources.GetString("chbMeneprace.ToolTip"));
            this.toolTip.SetToolTip(this.chbMeneprace, resources.GetString("chbMeneprace.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.chbMeneprace, resources.GetString("chbMeneprace.ToolTipTitle"));
            this.chbMeneprace.UseVisualStyleBackColor = true;
            this.chbMeneprace.CheckedChanged += new System.EventHandler(this.chbMeneprace_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // ucCisKategDod
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tbNazev);
            this.Controls.Add(this.tbZnacka);
            this.Controls.Add(this.lNazev);
            this.Controls.Add(this.lZnacka);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisKategDod";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Reads and writes only row 0 of dt, so dt must hold at least one row.
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            // While this flag is set, binding the meneprace column does not run the check in
            // chbMeneprace_CheckedChanged. It is cleared only after base.DoDatabindings has run.
            inicializace = true;

            DataSet ds = null;

            // A record with no kod yet is passed to the server as -1, and the same -1 is used by
            // the save checks below.
            if ((dt.Rows[0]["kod"] != DBNull.Value))
                ds = ModulASPESpravce.VratNabidkuPrioritKategDod((int)dt.Rows[0]["kod"]);
            else
                ds = ModulASPESpravce.VratNabidkuPrioritKategDod(-1);

            // Clearing both lists first makes a second call for another record rebuild the items
            // rather than append to them.
            cbVychAkce1.Items.Clear();
            cbVychAkce2.Items.Clear();
            // tmp is reused across both loops; TryParse always overwrites it, so a value from an
            // earlier row never carries into a failed parse.
            int tmp = 0;
            // Only the first column of each row in table 0 is read; for example, a cell holding
            // "3" becomes the int item 3 in cbVychAkce1.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // If a value fails to parse, tmp is 0 and the item is added as 0.
                int.TryParse(dr[0].ToString(), out tmp);
                cbVychAkce1.Items.Add(tmp);
            }
            // Table 1 fills cbVychAkce2 in the same way.
            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                int.TryParse(dr[0].ToString(), out tmp);
                cbVychAkce2.Items.Add(tmp);
            }
            // DBNull becomes 0 before binding, so the check boxes and the SelectedItem bindings
            // never receive DBNull.
            if (dt.Rows[0]["priorita_akce1"] == DBNull.Value)
                dt.Rows[0]["priorita_akce1"] = 0;

            if (dt.Rows[0]["priorita_akce2"] == DBNull.Value)
                dt.Rows[0]["priorita_akce2"] = 0;

            if (dt.Rows[0]["vychozi_akce1"] == DBNull.Value)
                dt.Rows[0]["vychozi_akce1"] = 0;

            if (dt.Rows[0]["vychozi_akce2"] == DBNull.Value)
                dt.Rows[0]["vychozi_akce2"] = 0;

            if (dt.Rows[0]["vzajemny_zapocet_meneprace"] == DBNull.Value)
                dt.Rows[0]["vzajemny_zapocet_meneprace"] = 0;

            // BindThis links each control property to a column of dt; the meneprace binding comes
            // last, while inicializace is still true.
            BindThis(tbZnacka, "Text", dt, "znacka");
            BindThis(tbNazev, "Text", dt, "nazev");
            BindThis(aspeDescriptionDDP1.txtBox, "Text", dt, "popis");
            BindThis(chbVychAkce1, "Checked", dt, "vychozi_akce1");
            BindThis(chbVychAkce2, "Checked", dt, "vychozi_akce2");
            BindThis(cbVychAkce1, "SelectedItem", dt, "priorita_akce1");
            BindThis(cbVychAkce2, "SelectedItem", dt, "priorita_akce2");
            BindThis(chbVzajemnyZapocet, "Checked", dt, "vzajemny_zapocet_meneprace");
            BindThis(chbMeneprace, "Checked", dt, "meneprace");

            base.DoDatabindings(dt);
            inicializace = false;
        }

        /// <summary>
        /// Saves the current record; when the code check fails it returns before base.UpdateVety,
        /// so nothing is written.
        /// </summary>
        public override void UpdateVety()
        {
            //kontrola zda nova znacka uz neexistuje
            if ((m_VetaDS.Tables[0].Rows[0]["kod"] != DBNull.Value))
            {
                // The typed text and this record's kod go to the server; a true result means the
                // code is taken and stops the save.
                if (ModulASPESpravce.existujeZnackaNoveKategDod(tbZnacka.Text, (int)m_VetaDS.Tables[0].Rows[0]["kod"]))
                {
                    MessageBox.Show(StringResource.GetString("strCisKategDodZnackaExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // For a stored record, the conflicting text is replaced with the stored code
                    // and nothing is saved. A new record keeps the typed text so the user can edit
                    // it.
                    tbZnacka.Text = m_VetaDS.Tables[0].Rows[0]["znacka"].ToString();
                    return;
                }
            }
            else
            {
                if (ModulASPESpravce.existujeZnackaNoveKategDod(tbZnacka.Text, -1))
                {
                    MessageBox.Show(StringResource.GetString("strCisKategDodZnackaExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // After the code check, the default and meneprace flags are cleared on other records
            // for each box checked here. Unsaved records pass -1.
            if (chbVychAkce1.Checked || chbVychAkce2.Checked || chbMeneprace.Checked)
            {
                // For example, with only chbVychAkce2 checked and kod 7, the call is
                // SmazVychoziAkceKategDod(false, true, false, 7).
                if ((m_VetaDS.Tables[0].Rows[0]["kod"] != DBNull.Value))
                    ModulASPESpravce.SmazVychoziAkceKategDod(chbVychAkce1.Checked, chbVychAkce2.Checked, chbMeneprace.Checked, (int)m_VetaDS.Tables[0].Rows[0]["kod"]);
                else
                    ModulASPESpravce.SmazVychoziAkceKategDod(chbVychAkce1.Checked, chbVychAkce2.Checked, chbMeneprace.Checked, -1);

            }

            // Reached only after the code check passes and any flag clearing is done.
            base.UpdateVety();
        }

        /// <summary>
        /// Returns -1 when the code already exists. Otherwise it returns whatever the base class
        /// returns.
        /// </summary>
        public override int ZapisNovouVetu()
        {
            //kontrola zda nova znacka uz neexistuje
            if ((m_VetaDS.Tables[0].Rows[0]["kod"] != DBNull.Value))
            {
                // Same check as in UpdateVety, but a failure here reports -1 to the caller.
                if (ModulASPESpravce.existujeZnackaNoveKategDod(tbZnacka.Text, (int)m_VetaDS.Tables[0].Rows[0]["kod"]))
                {
                    MessageBox.Show(StringResource.GetString("strCisKategDodZnackaExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbZnacka.Text = m_VetaDS.Tables[0].Rows[0]["znacka"].ToString();
                    return -1;
                }
            }
            else
            {
                if (ModulASPESpravce.existujeZnackaNoveKategDod(tbZnacka.Text, -1))
                {
                    MessageBox.Show(StringResource.GetString("strCisKategDodZnackaExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
            }

            // Flags on other records are cleared before base.ZapisNovouVetu writes this record.
            if (chbVychAkce1.Checked || chbVychAkce2.Checked || chbMeneprace.Checked)
            {
                if ((m_VetaDS.Tables[0].Rows[0]["kod"] != DBNull.Value))
                    ModulASPESpravce.SmazVychoziAkceKategDod(chbVychAkce1.Checked, chbVychAkce2.Checked, chbMeneprace.Checked, (int)m_VetaDS.Tables[0].Rows[0]["kod"]);
                else
                    ModulASPESpravce.SmazVychoziAkceKategDod(chbVychAkce1.Checked, chbVychAkce2.Checked, chbMeneprace.Checked, -1);

            }

            // Its result is passed through unchanged.
            return base.ZapisNovouVetu();
        }

        /// <summary>
        /// The server decides whether this kod may be deleted; when it refuses, a message is shown
        /// and base.SmazVetu is never called.
        /// </summary>
        public override void SmazVetu()
        {


            // kod is cast directly here, so this expects a record that already has a kod.
            if (!ModulASPESpravce.LzeMazatKategDod((int)m_VetaDS.Tables[0].Rows[0]["kod"]))
            {
                MessageBox.Show(StringResource.GetString("strCisKategDodNelzeSmazat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            base.SmazVetu();
        }

        /// <summary>
        /// When ExistujeZatridenaMeneprace reports true, any user change is undone: setting the
        /// flag is refused, and clearing it is refused too. When it reports false, either change
        /// stands.
        /// </summary>
        private void chbMeneprace_CheckedChanged(object sender, EventArgs e)
        {
            // Only a change made by the user gets past this test; binding and the handler's own
            // revert both hold the flag.
            if (!inicializace)
            {
                // The server is asked on every user toggle; when it answers false, the new state
                // stays and no message is shown.
                if (ModulASPESpravce.ExistujeZatridenaMeneprace())
                {
                    // The flag is raised before Checked is reverted, so the handler this
                    // assignment triggers skips the check and shows no second message.
                    inicializace = true;
                    if (chbMeneprace.Checked)
                    {
                        //jiny zaznam uz ma nastavenou meneprci
                        MessageBox.Show(StringResource.GetString("strKategDodMenepraceJizNastaveny"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // For example, the user checks the box and the server answers true: the
                        // message appears, and this assignment raises CheckedChanged again, which
                        // returns at the inicializace test.
                        chbMeneprace.Checked = false;
                    }
                    else
                    {
                        //uz nemuzu zrusit, protoze uz mam prirazeny nejake akce
                        MessageBox.Show(StringResource.GetString("strKategDodMenepraceJizMajiVazbu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Clearing is undone the same way, by setting the box back to checked.
                        chbMeneprace.Checked = true;

                    }
                    // Reset only inside this branch, because when the server answers false the
                    // flag was never raised.
                    inicializace = false;
                }
            }
        }

        public override int KopieVety()
        {
            // A record with the meneprace flag cannot be copied, and -1 tells the caller nothing
            // was created.
            if (chbMeneprace.Checked)
            {
                // This message has no error icon, unlike the other messages in this class.
                MessageBox.Show(StringResource.GetString("strZakazKopirovaniMenePrace"), "Aspe", MessageBoxButtons.OK);
                return -1;
            }
            // Only records without the meneprace flag reach the base copy, whose result is
            // returned as is.
            return base.KopieVety();
        }
    }
}

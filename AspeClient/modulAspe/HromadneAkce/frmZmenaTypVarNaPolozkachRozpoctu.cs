/*
 * Drives a three-page wizard that switches the price type of a variant passed in as IVarianta,
 * converting between TypCeny_Varianta.Kalkulace and TypCeny_Varianta.Prime. On load the first page
 * shows the variant's current SR matrix and KV code as read-only lookups and pre-fills the new
 * ones from the global parameters. Moving to the second page hands the chosen new codes to
 * ucNahrazeniPKVaPSR2, which collects replacements and must be fully filled before moving on.
 * Entering the third page runs the conversion on the variant, stores the returned code in
 * kodVytvorenaVarianta and enables Finish. Finish returns DialogResult.OK; Cancel and Close return
 * DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using Crownwood.Magic.Controls;
using AspeClient.modulAspe.Akce;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe.HromadneAkce
{
    public class frmZmenaTypVarNaPolozkachRozpoctu : AspeClient.Tools.AspeBaseForm
    {
        #region Deklarace
#pragma warning disable
        private System.Windows.Forms.Label label16;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucCiselnikKVNovy;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelSoucKalkVZ;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNovyKV;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucCiselnikSRNovy;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucCiselnikSRStary;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucCiselnikKVStary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPuvodni;
        private System.Windows.Forms.Label lblNova;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelAkciProvest;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private System.Windows.Forms.Label labelWarning;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxWarnConfirm;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private AspeClient.modulAspe.Akce.ucNahrazeniPKVaPSR ucNahrazeniPKVaPSR2;
        private System.Windows.Forms.Label labelInfoOperaci;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        /// <summary>
        /// Vyžadována proměnná návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Variant being converted; Load, the radio handler and the conversion step all read its
        /// TypCeny, so it must be set before the form is shown.
        /// </summary>
        IVarianta var;
        /// <summary>
        /// Receives the return value of ZmenaTypuVarNaPolozkachRozpoctu when the conversion
        /// succeeds; it is public so it can be read after the dialog returns OK.
        /// </summary>
        public int kodVytvorenaVarianta;
#pragma warning restore

        #endregion
        #region Konstruktor

        /// <summary>
        /// Leaves var unset, so only the other constructor yields a form whose Load and wizard
        /// handlers can run.
        /// </summary>
        public frmZmenaTypVarNaPolozkachRozpoctu()
        {
            InitializeComponent();
            // Bez designeru je nutno doresit vlastnost Dock, jinak se taby nezobrazuji ani s pouzitim Visible = true
            wizardControl1.TabControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Keeps the variant whose price type the wizard converts.
        /// </summary>
        public frmZmenaTypVarNaPolozkachRozpoctu(IVarianta var)
        {
#pragma warning disable
            InitializeComponent();
#pragma warning restore
            // Bez designeru je nutno doresit vlastnost Dock, jinak se taby nezobrazuji ani s pouzitim Visible = true
            wizardControl1.TabControl.Dock = DockStyle.Fill;
            this.var = var;
        }

        

        #endregion


        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes only the designer's component container; the base class handles the
            // controls.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Kod generovany pomoci navrhare Windows Forms
        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
#pragma warning disable
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZmenaTypVarNaPolozkachRozpoctu));
            this.checkBoxWarnConfirm = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucCiselnikSRNovy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ucCiselnikSRStary = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucCiselnikKVNovy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucCiselnikKVStary = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelSoucKalkVZ = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.asPanelNovyKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPuvodni = new System.Windows.Forms.Label();
            this.lblNova = new System.Windows.Forms.Label();
            this.asPanelAkciProvest = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.labelWarning = new System.Windows.Forms.Label();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.ucNahrazeniPKVaPSR2 = new AspeClient.modulAspe.Akce.ucNahrazeniPKVaPSR();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.labelInfoOperaci = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelSoucKalkVZ.SuspendLayout();
            this.asPanelNovyKV.SuspendLayout();
            this.asPanelAkciProvest.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // checkBoxWarnConfirm
            // 
            resources.ApplyResources(this.checkBoxWarnConfirm, "checkBoxWarnConfirm");
            this.checkBoxWarnConfirm.Name = "checkBoxWarnConfirm";
            this.helpProvider.SetShowHelp(this.checkBoxWarnConfirm, ((bool)(resources.GetObject("checkBoxWarnConfirm.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxWarnConfirm, resources.GetString("checkBoxWarnConfirm.ToolTipTitle"));
            this.checkBoxWarnConfirm.Click += new System.EventHandler(this.checkBoxWarnConfirm_Click);
            // 
            // ucCiselnikSRNovy
            // 
            this.ucCiselnikSRNovy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucCiselnikSRNovy.ExpressionFilter = null;
            this.ucCiselnikSRNovy.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucCiselnikSRNovy, "ucCiselnikSRNovy");
            this.ucCiselnikSRNovy.Name = "ucCiselnikSRNovy";
            this.ucCiselnikSRNovy.ReadOnly = false;
            this.ucCiselnikSRNovy.SecondTextBoxVisible = true;
            this.ucCiselnikSRNovy.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucCiselnikSRNovy, ((bool)(resources.GetObject("ucCiselnikSRNovy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCiselnikSRNovy, resources.GetString("ucCiselnikSRNovy.ToolTipTitle"));
            this.ucCiselnikSRNovy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.SystemoveRizeni;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // ucCiselnikSRStary
            // 
            this.ucCiselnikSRStary.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucCiselnikSRStary.ExpressionFilter = null;
            this.ucCiselnikSRStary.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucCiselnikSRStary, "ucCiselnikSRStary");
            this.ucCiselnikSRStary.Name = "ucCiselnikSRStary";
            this.ucCiselnikSRStary.ReadOnly = true;
            this.ucCiselnikSRStary.SecondTextBoxVisible = true;
            this.ucCiselnikSRStary.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucCiselnikSRStary, ((bool)(resources.GetObject("ucCiselnikSRStary.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCiselnikSRStary, resources.GetString("ucCiselnikSRStary.ToolTipTitle"));
            this.ucCiselnikSRStary.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.SystemoveRizeni;
            // 
            // ucCiselnikKVNovy
            // 
            this.ucCiselnikKVNovy.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucCiselnikKVNovy.ExpressionFilter = null;
            this.ucCiselnikKVNovy.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucCiselnikKVNovy, "ucCiselnikKVNovy");
            this.ucCiselnikKVNovy.Name = "ucCiselnikKVNovy";
            this.ucCiselnikKVNovy.ReadOnly = false;
            this.ucCiselnikKVNovy.SecondTextBoxVisible = true;
            this.ucCiselnikKVNovy.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucCiselnikKVNovy, ((bool)(resources.GetObject("ucCiselnikKVNovy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCiselnikKVNovy, resources.GetString("ucCiselnikKVNovy.ToolTipTitle"));
            this.ucCiselnikKVNovy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.KalkulacniVzorce;
            // 
            // ucCiselnikKVStary
            // 
            this.ucCiselnikKVStary.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucCiselnikKVStary.ExpressionFilter = null;
            this.ucCiselnikKVStary.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucCiselnikKVStary, "ucCiselnikKVStary");
            this.ucCiselnikKVStary.Name = "ucCiselnikKVStary";
            this.ucCiselnikKVStary.ReadOnly = true;
            this.ucCiselnikKVStary.SecondTextBoxVisible = true;
            this.ucCiselnikKVStary.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucCiselnikKVStary, ((bool)(resources.GetObject("ucCiselnikKVStary.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCiselnikKVStary, resources.GetString("ucCiselnikKVStary.ToolTipTitle"));
            this.ucCiselnikKVStary.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.KalkulacniVzorce;
            // 
            // asPanelSoucKalkVZ
            // 
            this.asPanelSoucKalkVZ.BackColor = System.Drawing.Color.White;
            this.asPanelSoucKalkVZ.Controls.Add(this.ucCiselnikKVStary);
            resources.ApplyResources(this.asPanelSoucKalkVZ, "asPanelSoucKalkVZ");
            this.asPanelSoucKalkVZ.HeaderHeight = 24;
            this.asPanelSoucKalkVZ.HomeLocation = new System.Drawing.Point(32, 56);
            this.asPanelSoucKalkVZ.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.VerticalBand;
            this.asPanelSoucKalkVZ.Name = "asPanelSoucKalkVZ";
            this.helpProvider.SetShowHelp(this.asPanelSoucKalkVZ, ((bool)(resources.GetObject("asPanelSoucKalkVZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelSoucKalkVZ, resources.GetString("asPanelSoucKalkVZ.ToolTipTitle"));
            // 
            // asPanelNovyKV
            // 
            this.asPanelNovyKV.BackColor = System.Drawing.Color.White;
            this.asPanelNovyKV.Controls.Add(this.ucCiselnikKVNovy);
            resources.ApplyResources(this.asPanelNovyKV, "asPanelNovyKV");
            this.asPanelNovyKV.HeaderHeight = 24;
            this.asPanelNovyKV.HomeLocation = new System.Drawing.Point(384, 56);
            this.asPanelNovyKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.VerticalBand;
            this.asPanelNovyKV.Name = "asPanelNovyKV";
            this.helpProvider.SetShowHelp(this.asPanelNovyKV, ((bool)(resources.GetObject("asPanelNovyKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelNovyKV, resources.GetString("asPanelNovyKV.ToolTipTitle"));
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
            // lblPuvodni
            // 
            resources.ApplyResources(this.lblPuvodni, "lblPuvodni");
            this.lblPuvodni.Name = "lblPuvodni";
            this.helpProvider.SetShowHelp(this.lblPuvodni, ((bool)(resources.GetObject("lblPuvodni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblPuvodni, resources.GetString("lblPuvodni.ToolTipTitle"));
            // 
            // lblNova
            // 
            resources.ApplyResources(this.lblNova, "lblNova");
            this.lblNova.Name = "lblNova";
            this.helpProvider.SetShowHelp(this.lblNova, ((bool)(resources.GetObject("lblNova.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblNova, resources.GetString("lblNova.ToolTipTitle"));
            // 
            // asPanelAkciProvest
            // 
            this.asPanelAkciProvest.BackColor = System.Drawing.Color.White;
            this.asPanelAkciProvest.Controls.Add(this.radioButton1);
            this.asPanelAkciProvest.Controls.Add(this.radioButton2);
            resources.ApplyResources(this.asPanelAkciProvest, "asPanelAkciProvest");
            this.asPanelAkciProvest.HeaderHeight = 24;
            this.asPanelAkciProvest.HomeLocation = new System.Drawing.Point(32, 136);
            this.asPanelAkciProvest.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.VerticalBand;
            this.asPanelAkciProvest.Name = "asPanelAkciProvest";
            this.helpProvider.SetShowHelp(this.asPanelAkciProvest, ((bool)(resources.GetObject("asPanelAkciProvest.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelAkciProvest, resources.GetString("asPanelAkciProvest.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Checked = true;
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.radioButton2.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // labelWarning
            // 
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            this.helpProvider.SetShowHelp(this.labelWarning, ((bool)(resources.GetObject("labelWarning.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelWarning, resources.GetString("labelWarning.ToolTipTitle"));
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.asPanelAkciProvest);
            this.wizardPage1.Controls.Add(this.labelWarning);
            this.wizardPage1.Controls.Add(this.checkBoxWarnConfirm);
            this.wizardPage1.Controls.Add(this.lblNova);
            this.wizardPage1.Controls.Add(this.lblPuvodni);
            this.wizardPage1.Controls.Add(this.label3);
            this.wizardPage1.Controls.Add(this.asPanelNovyKV);
            this.wizardPage1.Controls.Add(this.asPanelSoucKalkVZ);
            this.wizardPage1.Controls.Add(this.ucCiselnikSRNovy);
            this.wizardPage1.Controls.Add(this.label2);
            this.wizardPage1.Controls.Add(this.ucCiselnikSRStary);
            this.wizardPage1.Controls.Add(this.label16);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.aspePanel1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.ucNahrazeniPKVaPSR2);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.VerticalBand;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // ucNahrazeniPKVaPSR2
            // 
            resources.ApplyResources(this.ucNahrazeniPKVaPSR2, "ucNahrazeniPKVaPSR2");
            this.ucNahrazeniPKVaPSR2.Name = "ucNahrazeniPKVaPSR2";
            this.helpProvider.SetShowHelp(this.ucNahrazeniPKVaPSR2, ((bool)(resources.GetObject("ucNahrazeniPKVaPSR2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucNahrazeniPKVaPSR2, resources.GetString("ucNahrazeniPKVaPSR2.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.labelInfoOperaci);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // labelInfoOperaci
            // 
            resources.ApplyResources(this.labelInfoOperaci, "labelInfoOperaci");
            this.labelInfoOperaci.Name = "labelInfoOperaci";
            this.helpProvider.SetShowHelp(this.labelInfoOperaci, ((bool)(resources.GetObject("labelInfoOperaci.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelInfoOperaci, resources.GetString("labelInfoOperaci.ToolTipTitle"));
            // 
            // frmZmenaTypVarNaPolozkachRozpoctu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZmenaTypVarNaPolozkachRozpoctu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmZmenaTypuVarNaPolozkachRozpoctu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelSoucKalkVZ.ResumeLayout(false);
            this.asPanelNovyKV.ResumeLayout(false);
            this.asPanelAkciProvest.ResumeLayout(false);
            this.asPanelAkciProvest.PerformLayout();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);
#pragma warning restore
        }
        #endregion

        /// <summary>
        /// Makes Next follow the warning checkbox. Setting Checked from code, as the radio handler
        /// does, does not raise Click, so that handler sets the Next button state itself.
        /// </summary>
        private void checkBoxWarnConfirm_Click(object sender, EventArgs e)
        {
            if (checkBoxWarnConfirm.Checked)
            {
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
            }
            else
            {
                wizardControl1.EnableNextButton = WizardControl.Status.No;
            }
        }

        private void frmZmenaTypuVarNaPolozkachRozpoctu_Load(object sender, EventArgs e)
        {
            // The design-time check keeps the designer from reaching var and the server call
            // below.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // The "Stary" lookups are read-only in the designer and only display the variant's
                // current SR matrix and KV code.
                ucCiselnikSRStary.likeTextBox.KodX = var.KodMatriceSR;
                ucCiselnikKVStary.likeTextBox.KodX = var.KalkVzorec.k_kv;
                // Only the first row of the first table is read, for the default KV code of the
                // target price type.
                DataSet ds = SdileneObjekty.ModulASPESpravce.VratGParam();
                // For a Kalkulace variant the labels read "calculated" to "direct", the new KV
                // lookup is filtered to typ_kv = 1 and defaults to k_kv_nerozvinuty. The Prime
                // branch mirrors this with typ_kv = 0 and k_kv_rozvinuty. In both cases the new SR
                // is filtered to typ_sr = 0 and defaults to the variant's current matrix. Any
                // other price type leaves the new lookups untouched.
                if (var.TypCeny == TypCeny_Varianta.Kalkulace)
                {
                    lblPuvodni.Text = StringResource.GetString("strKalkulCeny");
                    lblNova.Text = StringResource.GetString("strPrimeCeny");
                    ucCiselnikKVNovy.ExpressionFilter = String.Format("typ_kv = {0}", 1);
                    ucCiselnikSRNovy.ExpressionFilter = String.Format("typ_sr = {0}", 0);
                    ucCiselnikKVNovy.likeTextBox.KodX = (int)ds.Tables[0].Rows[0]["k_kv_nerozvinuty"];
                    ucCiselnikSRNovy.likeTextBox.KodX = var.KodMatriceSR; 
                }
                else if (var.TypCeny == TypCeny_Varianta.Prime)
                {
                    lblPuvodni.Text = StringResource.GetString("strPrimeCeny");
                    lblNova.Text = StringResource.GetString("strKalkulCeny");
                    ucCiselnikKVNovy.ExpressionFilter = String.Format("typ_kv = {0}", 0);
                    ucCiselnikSRNovy.ExpressionFilter = String.Format("typ_sr = {0}", 0);
                    ucCiselnikKVNovy.likeTextBox.KodX = (int)ds.Tables[0].Rows[0]["k_kv_rozvinuty"];
                    ucCiselnikSRNovy.likeTextBox.KodX = var.KodMatriceSR; 
                }
            }
        }

        /// <summary>
        /// Wired to both radio buttons, so it runs for the button being unchecked and for the one
        /// being checked, and reads only radioButton1's state.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                checkBoxWarnConfirm.Checked = false;
                checkBoxWarnConfirm.Visible = true;
                // With radioButton1 chosen, a Prime variant needs no confirmation: the warning is
                // hidden, the checkbox is pre-confirmed and Next is enabled. Otherwise the warning
                // shows and Next stays disabled until checkBoxWarnConfirm is ticked.
                if (var.TypCeny == TypCeny_Varianta.Prime)
                {
                    labelWarning.Visible = false;
                    checkBoxWarnConfirm.Visible = false;
                    checkBoxWarnConfirm.Checked = true;
                    wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                }
                else
                {
                    labelWarning.Visible = true;
                    checkBoxWarnConfirm.Visible = true;
                    wizardControl1.EnableNextButton = WizardControl.Status.No;
                }
            }
            else
            {
                // With radioButton2 chosen the warning does not apply, so confirmation is forced
                // on and Next is enabled.
                labelWarning.Visible = false;
                checkBoxWarnConfirm.Checked = true;
                checkBoxWarnConfirm.Visible = false;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
            }
        }

        /// <summary>
        /// Validates the page being left, and sets e.Cancel to keep the wizard on that page.
        /// </summary>
        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                // KodX holds DBNull.Value when nothing is picked; the int casts below need both
                // lookups filled, and the conversion step repeats the same casts without checking.
                if (ucCiselnikKVNovy.likeTextBox.KodX == DBNull.Value || ucCiselnikSRNovy.likeTextBox.KodX == DBNull.Value)
                {
                    MessageBox.Show(StringResource.GetString("strZadejteObaNoveVzorce"));
                    e.Cancel = true;
                    return;
                }
                else
                {
                    int novyKV = (int)ucCiselnikKVNovy.likeTextBox.KodX;
                    int novyKMat = (int)ucCiselnikSRNovy.likeTextBox.KodX;
                    // Prepares the replacement page from the new KV and SR codes, the variant, the
                    // value 2 and the price-change mode. A false result keeps the user on the
                    // first page.
                    if (!ucNahrazeniPKVaPSR2.Init(novyKV, novyKMat, this.var, 2, RezimBehuZamen.RezimZmenaCeny))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (wizardControl1.SelectedIndex == 1)
            {
                // The replacement control must report every replacement filled before the
                // conversion page can be entered.
                if (!ucNahrazeniPKVaPSR2.KontrolaVyplneni())
                {
                    MessageBox.Show(StringResource.GetString("strZadejteVsechnyZameny"));
                    e.Cancel = true;
                }
            }

        }

        /// <summary>
        /// Sets the wizard buttons for each page: the first page has no Back, the second allows
        /// Back and Next, and the third runs the conversion itself.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                wizardControl1.EnableBackButton = WizardControl.Status.No;
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
                wizardControl1.EnableCloseButton = WizardControl.Status.No;
            }
            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = WizardControl.Status.Yes;
                wizardControl1.EnableBackButton = WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
                wizardControl1.EnableCloseButton = WizardControl.Status.No;
            }

            if (wizardControl1.SelectedIndex == 2)
            {
                // Na strance 2 dochazi k hromadnemu prevedeni
                wizardControl1.EnableNextButton = WizardControl.Status.No;
                // All buttons are disabled before the conversion so it cannot be cancelled or
                // repeated. Application.DoEvents lets the window process pending messages, so the
                // disabled state is shown before the blocking call.
                wizardControl1.EnableBackButton = WizardControl.Status.No;
                wizardControl1.EnableCancelButton = WizardControl.Status.No;
                wizardControl1.EnableFinishButton = WizardControl.Status.No;
                wizardControl1.EnableCloseButton = WizardControl.Status.No;
                Application.DoEvents();

                // Safe to unbox here only because leaving the first page required both codes to be
                // non-null.
                int novyKV = (int)ucCiselnikKVNovy.likeTextBox.KodX;
                int novyKMat = (int)ucCiselnikSRNovy.likeTextBox.KodX;

                // The two cases differ only in the source and target price types passed to the
                // conversion. The first argument tells it whether radioButton2 is checked, and the
                // replacement data comes from ucNahrazeniPKVaPSR2. For any other TypCeny no call
                // is made and kodVytvorenaVarianta keeps its value.
                switch (var.TypCeny)
                {
                    case TypCeny_Varianta.Kalkulace:
                        try
                        {
                            kodVytvorenaVarianta = var.ZmenaTypuVarNaPolozkachRozpoctu(radioButton2.Checked, TypCeny_Varianta.Kalkulace, TypCeny_Varianta.Prime, novyKV, novyKMat, ucNahrazeniPKVaPSR2.VratDSZamen());
                            labelInfoOperaci.Text = StringResource.GetString("strPrevedeniHotovo");
                        }
                        catch (Exception ex)
                        {
                            // A failure is shown in the info label and passed to the shared error
                            // handler instead of propagating, so the wizard still reaches the
                            // Finish state below.
                            labelInfoOperaci.Text = StringResource.GetString("strPrevedeniSeNeZdarilo");
                            AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                        }
                        break;
                    case TypCeny_Varianta.Prime:
                        try
                        {
                            kodVytvorenaVarianta = var.ZmenaTypuVarNaPolozkachRozpoctu(radioButton2.Checked, TypCeny_Varianta.Prime, TypCeny_Varianta.Kalkulace, novyKV, novyKMat, ucNahrazeniPKVaPSR2.VratDSZamen());
                            labelInfoOperaci.Text = StringResource.GetString("strPrevedeniHotovo");
                        }
                        catch (Exception ex)
                        {
                            labelInfoOperaci.Text = StringResource.GetString("strPrevedeniSeNeZdarilo");
                            AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                        }
                        break;
                }
                // Whatever the outcome, the user can then only press Finish.
                wizardControl1.EnableNextButton = WizardControl.Status.No;
                wizardControl1.EnableBackButton = WizardControl.Status.No;
                wizardControl1.EnableCancelButton = WizardControl.Status.No;
                wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
                wizardControl1.EnableCloseButton = WizardControl.Status.No;
            }
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // Finish is enabled only on the conversion page, and this check ties the OK result to
            // that page.
            if (wizardControl1.SelectedIndex == 2)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            // Cancel and Close both close the wizard with DialogResult.Cancel, so the caller sees
            // no result even if a conversion already ran.
            DialogResult = DialogResult.Cancel;
        }

        private void wizardControl1_CloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

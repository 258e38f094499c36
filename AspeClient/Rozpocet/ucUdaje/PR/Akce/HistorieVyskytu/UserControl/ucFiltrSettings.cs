/*
 * Shows the filter and take-over choices of the occurrence-history dialog and passes them to the
 * data side only through live read-only properties. OK and Cancel go straight to _hlavni._data,
 * and every filter change reloads the grid through the grandparent skeleton. Ticking or unticking
 * the archive box first opens the archive connection once, then reloads the project tree. The
 * reload runs on a worker thread, while a modal progress window is kept open by a pool-thread loop
 * that polls th_end. Once that window closes, the grid is refreshed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
    /// <summary>
    /// Settings panel for the item-history view. It exposes the filter and take-over choices as
    /// read-only flags. It expects _hlavni to be set and to be hosted two levels under
    /// ucSkeletHistorieVyskytu.
    /// </summary>
    public class ucFiltrSettings : AspeBaseControl
    {
        private Button button_OK;
        private Button button_Storno;
        private AspePanel asPanelPrevzit;
        private AspePanel asPanelFiltrovat;
        private AspeRadioButton radioButtonPrevzitVsechnyUdaje;
        private AspeCheckBox checkBoxPrevzitTypCeny;
        public AspeCheckBox checkBoxFiltrovatAktualniStavba;
        private AspeCheckBox checkBoxFiltrovatPodlePolozky;
        private AspeRadioButton radioButtonFiltrovatPresne;
        private AspeRadioButton radioButtonFiltrovatPriblizne;
        private AspeCheckBox checkBoxFiltrovatPodlePKV;
        private System.ComponentModel.Container components = null;
        private AspeRadioButton radioButtonPrevzitJenVybraneUdaje;
        private AspeCheckBox checkBoxPrevzitSubdodRezim;
        private AspeCheckBox checkBoxPrevzitRozpad;

        /// <summary>
        /// Message for the progress loop. It is set on the UI thread before the loop is queued, and
        /// the loop reads it on every pass.
        /// </summary>
        private string hlaska_progressu = "";
        private AspePanel asPanelZobrZeStavby;
        /// <summary>
        /// Skeleton that owns _data, which gets OK and Cancel, and also ds_grid2, Obarvit and
        /// PovolPanel3. Handlers that touch these expect it to be assigned before the user can
        /// interact.
        /// </summary>
        public ucSkeletHistorieVyskytu _hlavni;
        private Button buttonAktualizuj;
        private SdileneCtrls.GALVOTO.StromASPE stromAspe1;
        private enumRezimFormuHistorieVyskytu rezim;
        private AspeCheckBox checkBoxSloucitKalkRozpad;

        /// <summary>
        /// Shared between threads. OperaceHotova sets it when the tree load ends, and
        /// DoSomeWorkStavba polls it every 500 ms to know when to close the progress window.
        /// </summary>
        private bool th_end;
        public AspeCheckBox chbStavbyArchiv;
        /// <summary>
        /// Same signature as stromAspe1.Init, so Init can be handed to BeginInvoke with the variant
        /// as its only argument.
        /// </summary>
        public delegate void test(AspeServer.Interface.IVarianta ivar);
        /// <summary>
        /// Reassigned on every tree load in NactiStavby.
        /// </summary>
        private test mydelegate;

        public ucFiltrSettings()
        {
            this.InitializeComponent();

            // In Harmonogram mode the "by item" filter gets its label from a different resource
            // key.
            if (StringResource.Harmonogram) { this.checkBoxFiltrovatPodlePolozky.Text = StringResource.GetString("H_PodlePolozky"); }


            // This overrides the designer default of "all data", and it also runs the radio
            // handler, so the partial options start enabled.
            this.radioButtonPrevzitJenVybraneUdaje.Checked = true;

            // The tree filter is left off in the designer, because setting it there could need
            // runtime services.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) this.stromAspe1.ShowFilterZahajeni = true;
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true; the base class
        /// handles the rest.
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFiltrSettings));
            this.asPanelZobrZeStavby = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbStavbyArchiv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonAktualizuj = new System.Windows.Forms.Button();
            this.stromAspe1 = new AspeClient.SdileneCtrls.GALVOTO.StromASPE();
            this.asPanelPrevzit = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBoxSloucitKalkRozpad = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPrevzitRozpad = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPrevzitSubdodRezim = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPrevzitTypCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButtonPrevzitVsechnyUdaje = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonPrevzitJenVybraneUdaje = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelFiltrovat = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBoxFiltrovatPodlePKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButtonFiltrovatPriblizne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonFiltrovatPresne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxFiltrovatPodlePolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxFiltrovatAktualniStavba = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Storno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelZobrZeStavby.SuspendLayout();
            this.asPanelPrevzit.SuspendLayout();
            this.asPanelFiltrovat.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // asPanelZobrZeStavby
            // 
            this.asPanelZobrZeStavby.BackColor = System.Drawing.Color.White;
            this.asPanelZobrZeStavby.Controls.Add(this.chbStavbyArchiv);
            this.asPanelZobrZeStavby.Controls.Add(this.buttonAktualizuj);
            this.asPanelZobrZeStavby.Controls.Add(this.stromAspe1);
            this.asPanelZobrZeStavby.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZobrZeStavby.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelZobrZeStavby, "asPanelZobrZeStavby");
            this.asPanelZobrZeStavby.HomeLocation = new System.Drawing.Point(229, 16);
            this.asPanelZobrZeStavby.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZobrZeStavby.Name = "asPanelZobrZeStavby";
            this.helpProvider.SetShowHelp(this.asPanelZobrZeStavby, ((bool)(resources.GetObject("asPanelZobrZeStavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZobrZeStavby, resources.GetString("asPanelZobrZeStavby.ToolTipTitle"));
            // 
            // chbStavbyArchiv
            // 
            resources.ApplyResources(this.chbStavbyArchiv, "chbStavbyArchiv");
            this.chbStavbyArchiv.Name = "chbStavbyArchiv";
            this.helpProvider.SetShowHelp(this.chbStavbyArchiv, ((bool)(resources.GetObject("chbStavbyArchiv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbStavbyArchiv, resources.GetString("chbStavbyArchiv.ToolTipTitle"));
            this.chbStavbyArchiv.UseVisualStyleBackColor = true;
            this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
            // 
            // buttonAktualizuj
            // 
            resources.ApplyResources(this.buttonAktualizuj, "buttonAktualizuj");
            this.buttonAktualizuj.Name = "buttonAktualizuj";
            this.helpProvider.SetShowHelp(this.buttonAktualizuj, ((bool)(resources.GetObject("buttonAktualizuj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonAktualizuj, resources.GetString("buttonAktualizuj.ToolTipTitle"));
            this.buttonAktualizuj.UseVisualStyleBackColor = true;
            this.buttonAktualizuj.Click += new System.EventHandler(this.buttonAktualizuj_Click);
            // 
            // stromAspe1
            // 
            resources.ApplyResources(this.stromAspe1, "stromAspe1");
            this.stromAspe1.Name = "stromAspe1";
            this.helpProvider.SetShowHelp(this.stromAspe1, ((bool)(resources.GetObject("stromAspe1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.stromAspe1, resources.GetString("stromAspe1.ToolTipTitle"));
            this.stromAspe1.onSeznamVybranychChanged += new AspeClient.SdileneCtrls.GALVOTO.StromASPE.EHandler(this.stromAspe1_onSeznamVybranychChanged);
            // 
            // asPanelPrevzit
            // 
            this.asPanelPrevzit.BackColor = System.Drawing.Color.White;
            this.asPanelPrevzit.Controls.Add(this.checkBoxSloucitKalkRozpad);
            this.asPanelPrevzit.Controls.Add(this.checkBoxPrevzitRozpad);
            this.asPanelPrevzit.Controls.Add(this.checkBoxPrevzitSubdodRezim);
            this.asPanelPrevzit.Controls.Add(this.checkBoxPrevzitTypCeny);
            this.asPanelPrevzit.Controls.Add(this.radioButtonPrevzitVsechnyUdaje);
            this.asPanelPrevzit.Controls.Add(this.radioButtonPrevzitJenVybraneUdaje);
            this.asPanelPrevzit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelPrevzit.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelPrevzit, "asPanelPrevzit");
            this.asPanelPrevzit.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelPrevzit.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelPrevzit.Name = "asPanelPrevzit";
            this.helpProvider.SetShowHelp(this.asPanelPrevzit, ((bool)(resources.GetObject("asPanelPrevzit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPrevzit, resources.GetString("asPanelPrevzit.ToolTipTitle"));
            // 
            // checkBoxSloucitKalkRozpad
            // 
            resources.ApplyResources(this.checkBoxSloucitKalkRozpad, "checkBoxSloucitKalkRozpad");
            this.checkBoxSloucitKalkRozpad.Name = "checkBoxSloucitKalkRozpad";
            this.helpProvider.SetShowHelp(this.checkBoxSloucitKalkRozpad, ((bool)(resources.GetObject("checkBoxSloucitKalkRozpad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxSloucitKalkRozpad, resources.GetString("checkBoxSloucitKalkRozpad.ToolTipTitle"));
            this.checkBoxSloucitKalkRozpad.UseVisualStyleBackColor = true;
            this.checkBoxSloucitKalkRozpad.CheckedChanged += new System.EventHandler(this.checkBoxSloucitKalkRozpad_CheckedChanged);
            // 
            // checkBoxPrevzitRozpad
            // 
            resources.ApplyResources(this.checkBoxPrevzitRozpad, "checkBoxPrevzitRozpad");
            this.checkBoxPrevzitRozpad.Checked = true;
            this.checkBoxPrevzitRozpad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrevzitRozpad.Name = "checkBoxPrevzitRozpad";
            this.helpProvider.SetShowHelp(this.checkBoxPrevzitRozpad, ((bool)(resources.GetObject("checkBoxPrevzitRozpad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxPrevzitRozpad, resources.GetString("checkBoxPrevzitRozpad.ToolTipTitle"));
            this.checkBoxPrevzitRozpad.CheckedChanged += new System.EventHandler(this.checkBoxPrevzitRozpad_CheckedChanged);
            // 
            // checkBoxPrevzitSubdodRezim
            // 
            resources.ApplyResources(this.checkBoxPrevzitSubdodRezim, "checkBoxPrevzitSubdodRezim");
            this.checkBoxPrevzitSubdodRezim.Checked = true;
            this.checkBoxPrevzitSubdodRezim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrevzitSubdodRezim.Name = "checkBoxPrevzitSubdodRezim";
            this.helpProvider.SetShowHelp(this.checkBoxPrevzitSubdodRezim, ((bool)(resources.GetObject("checkBoxPrevzitSubdodRezim.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxPrevzitSubdodRezim, resources.GetString("checkBoxPrevzitSubdodRezim.ToolTipTitle"));
            this.checkBoxPrevzitSubdodRezim.CheckedChanged += new System.EventHandler(this.checkBoxPrevzitSubdodRezim_CheckedChanged);
            // 
            // checkBoxPrevzitTypCeny
            // 
            resources.ApplyResources(this.checkBoxPrevzitTypCeny, "checkBoxPrevzitTypCeny");
            this.checkBoxPrevzitTypCeny.Checked = true;
            this.checkBoxPrevzitTypCeny.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrevzitTypCeny.Name = "checkBoxPrevzitTypCeny";
            this.helpProvider.SetShowHelp(this.checkBoxPrevzitTypCeny, ((bool)(resources.GetObject("checkBoxPrevzitTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxPrevzitTypCeny, resources.GetString("checkBoxPrevzitTypCeny.ToolTipTitle"));
            this.checkBoxPrevzitTypCeny.CheckedChanged += new System.EventHandler(this.checkBoxPrevzitTypCeny_CheckedChanged);
            // 
            // radioButtonPrevzitVsechnyUdaje
            // 
            resources.ApplyResources(this.radioButtonPrevzitVsechnyUdaje, "radioButtonPrevzitVsechnyUdaje");
            this.radioButtonPrevzitVsechnyUdaje.Checked = true;
            this.radioButtonPrevzitVsechnyUdaje.Name = "radioButtonPrevzitVsechnyUdaje";
            this.helpProvider.SetShowHelp(this.radioButtonPrevzitVsechnyUdaje, ((bool)(resources.GetObject("radioButtonPrevzitVsechnyUdaje.ShowHelp"))));
            this.radioButtonPrevzitVsechnyUdaje.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonPrevzitVsechnyUdaje, resources.GetString("radioButtonPrevzitVsechnyUdaje.ToolTipTitle"));
            this.radioButtonPrevzitVsechnyUdaje.CheckedChanged += new System.EventHandler(this.radioButtonPrevzitVsechnyUdaje_CheckedChanged);
            // 
            // radioButtonPrevzitJenVybraneUdaje
            // 
            resources.ApplyResources(this.radioButtonPrevzitJenVybraneUdaje, "radioButtonPrevzitJenVybraneUdaje");
            this.radioButtonPrevzitJenVybraneUdaje.Name = "radioButtonPrevzitJenVybraneUdaje";
            this.helpProvider.SetShowHelp(this.radioButtonPrevzitJenVybraneUdaje, ((bool)(resources.GetObject("radioButtonPrevzitJenVybraneUdaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonPrevzitJenVybraneUdaje, resources.GetString("radioButtonPrevzitJenVybraneUdaje.ToolTipTitle"));
            this.radioButtonPrevzitJenVybraneUdaje.CheckedChanged += new System.EventHandler(this.radioButtonPrevzitJenVybraneUdaje_CheckedChanged);
            // 
            // asPanelFiltrovat
            // 
            this.asPanelFiltrovat.BackColor = System.Drawing.Color.White;
            this.asPanelFiltrovat.Controls.Add(this.checkBoxFiltrovatPodlePKV);
            this.asPanelFiltrovat.Controls.Add(this.radioButtonFiltrovatPriblizne);
            this.asPanelFiltrovat.Controls.Add(this.radioButtonFiltrovatPresne);
            this.asPanelFiltrovat.Controls.Add(this.checkBoxFiltrovatPodlePolozky);
            this.asPanelFiltrovat.Controls.Add(this.checkBoxFiltrovatAktualniStavba);
            this.asPanelFiltrovat.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelFiltrovat.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelFiltrovat, "asPanelFiltrovat");
            this.asPanelFiltrovat.HomeLocation = new System.Drawing.Point(1046, 16);
            this.asPanelFiltrovat.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelFiltrovat.Name = "asPanelFiltrovat";
            this.helpProvider.SetShowHelp(this.asPanelFiltrovat, ((bool)(resources.GetObject("asPanelFiltrovat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelFiltrovat, resources.GetString("asPanelFiltrovat.ToolTipTitle"));
            // 
            // checkBoxFiltrovatPodlePKV
            // 
            resources.ApplyResources(this.checkBoxFiltrovatPodlePKV, "checkBoxFiltrovatPodlePKV");
            this.checkBoxFiltrovatPodlePKV.Name = "checkBoxFiltrovatPodlePKV";
            this.helpProvider.SetShowHelp(this.checkBoxFiltrovatPodlePKV, ((bool)(resources.GetObject("checkBoxFiltrovatPodlePKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxFiltrovatPodlePKV, resources.GetString("checkBoxFiltrovatPodlePKV.ToolTipTitle"));
            this.checkBoxFiltrovatPodlePKV.CheckedChanged += new System.EventHandler(this.checkBoxFiltrovatPodlePKV_CheckedChanged);
            // 
            // radioButtonFiltrovatPriblizne
            // 
            resources.ApplyResources(this.radioButtonFiltrovatPriblizne, "radioButtonFiltrovatPriblizne");
            this.radioButtonFiltrovatPriblizne.Name = "radioButtonFiltrovatPriblizne";
            this.helpProvider.SetShowHelp(this.radioButtonFiltrovatPriblizne, ((bool)(resources.GetObject("radioButtonFiltrovatPriblizne.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonFiltrovatPriblizne, resources.GetString("radioButtonFiltrovatPriblizne.ToolTipTitle"));
            // 
            // radioButtonFiltrovatPresne
            // 
            resources.ApplyResources(this.radioButtonFiltrovatPresne, "radioButtonFiltrovatPresne");
            this.radioButtonFiltrovatPresne.Checked = true;
            this.radioButtonFiltrovatPresne.Name = "radioButtonFiltrovatPresne";
            this.helpProvider.SetShowHelp(this.radioButtonFiltrovatPresne, ((bool)(resources.GetObject("radioButtonFiltrovatPresne.ShowHelp"))));
            this.radioButtonFiltrovatPresne.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonFiltrovatPresne, resources.GetString("radioButtonFiltrovatPresne.ToolTipTitle"));
            this.radioButtonFiltrovatPresne.CheckedChanged += new System.EventHandler(this.radioButtonFiltrovatPresne_CheckedChanged);
            // 
            // checkBoxFiltrovatPodlePolozky
            // 
            resources.ApplyResources(this.checkBoxFiltrovatPodlePolozky, "checkBoxFiltrovatPodlePolozky");
            this.checkBoxFiltrovatPodlePolozky.Checked = true;
            this.checkBoxFiltrovatPodlePolozky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFiltrovatPodlePolozky.Name = "checkBoxFiltrovatPodlePolozky";
            this.helpProvider.SetShowHelp(this.checkBoxFiltrovatPodlePolozky, ((bool)(resources.GetObject("checkBoxFiltrovatPodlePolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxFiltrovatPodlePolozky, resources.GetString("checkBoxFiltrovatPodlePolozky.ToolTipTitle"));
            this.checkBoxFiltrovatPodlePolozky.CheckedChanged += new System.EventHandler(this.checkBoxFiltrovatPodlePolozky_CheckedChanged);
            // 
            // checkBoxFiltrovatAktualniStavba
            // 
            resources.ApplyResources(this.checkBoxFiltrovatAktualniStavba, "checkBoxFiltrovatAktualniStavba");
            this.checkBoxFiltrovatAktualniStavba.Checked = true;
            this.checkBoxFiltrovatAktualniStavba.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFiltrovatAktualniStavba.Name = "checkBoxFiltrovatAktualniStavba";
            this.helpProvider.SetShowHelp(this.checkBoxFiltrovatAktualniStavba, ((bool)(resources.GetObject("checkBoxFiltrovatAktualniStavba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxFiltrovatAktualniStavba, resources.GetString("checkBoxFiltrovatAktualniStavba.ToolTipTitle"));
            this.checkBoxFiltrovatAktualniStavba.CheckedChanged += new System.EventHandler(this.checkBoxFiltrovatAktualniStavba_CheckedChanged);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.helpProvider.SetShowHelp(this.button_OK, ((bool)(resources.GetObject("button_OK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button_OK, resources.GetString("button_OK.ToolTipTitle"));
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Storno
            // 
            resources.ApplyResources(this.button_Storno, "button_Storno");
            this.button_Storno.Name = "button_Storno";
            this.helpProvider.SetShowHelp(this.button_Storno, ((bool)(resources.GetObject("button_Storno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button_Storno, resources.GetString("button_Storno.ToolTipTitle"));
            this.button_Storno.Click += new System.EventHandler(this.button_Storno_Click);
            // 
            // ucFiltrSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanelZobrZeStavby);
            this.Controls.Add(this.asPanelPrevzit);
            this.Controls.Add(this.asPanelFiltrovat);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Storno);
            this.Name = "ucFiltrSettings";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelZobrZeStavby.ResumeLayout(false);
            this.asPanelZobrZeStavby.PerformLayout();
            this.asPanelPrevzit.ResumeLayout(false);
            this.asPanelPrevzit.PerformLayout();
            this.asPanelFiltrovat.ResumeLayout(false);
            this.asPanelFiltrovat.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region verejne promenne

        /// <summary>
        /// Each of these properties reads its control at the moment of the call, so
        /// dataHistorieVyskytu sees the choice as it stands when it loads data or copies an item.
        /// </summary>
        public bool _boolFiltrPodlePolozky
        {
            get { return this.checkBoxFiltrovatPodlePolozky.Checked; }
        }

        /// <summary>
        /// True means exact matching. The only alternative is the approximate radio button in the
        /// same panel.
        /// </summary>
        public bool _boolFiltrPresne_ProPodlePolozky
        {
            get { return this.radioButtonFiltrovatPresne.Checked; }
        }

        public bool _boolFiltrPodlePKV
        {
            get { return this.checkBoxFiltrovatPodlePKV.Checked; }
        }

        public bool _boolFiltrOnlyAktStavba
        {
            get { return this.checkBoxFiltrovatAktualniStavba.Checked; }
        }

        public bool _boolPrevzitVsechnyUdaje
        {
            get { return this.radioButtonPrevzitVsechnyUdaje.Checked; }
        }

        /// <summary>
        /// Always true in practice, because checkBoxPrevzitRozpad_CheckedChanged ticks the box
        /// again whenever it is cleared.
        /// </summary>
        public bool _boolPrevzitRozpady
        {
            get { return this.checkBoxPrevzitRozpad.Checked; }
        }

        public bool _boolPrevzitSubdodRezim
        {
            get { return this.checkBoxPrevzitSubdodRezim.Checked; }
        }

        public bool _boolPrevzitTypCeny
        {
            get { return this.checkBoxPrevzitTypCeny.Checked; }
        }
        /// <summary>
        /// Forced false and disabled whenever "all data" is chosen.
        /// </summary>
        public bool _boolSloucitKalkRozpad
        {
            get { return this.checkBoxSloucitKalkRozpad.Checked; }
        }
        #endregion
        /// <summary>
        /// Lets the host enable or disable OK without exposing the button itself.
        /// </summary>
        public bool ButtonOKEnabled
        {
            get { return button_OK.Enabled; }
            set { button_OK.Enabled = value; }
        }


        /// <summary>
        /// OnOk runs its own checks and closes the parent form only after a successful copy or a
        /// cancel.
        /// </summary>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            _hlavni._data.OnOk();
        }

        private void button_Storno_Click(object sender, System.EventArgs e)
        {
            _hlavni._data.OnCancel();
        }

        private void checkBoxFiltrovatAktualniStavba_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unticking widens the search to all projects, which can be slow, so the user must
            // confirm it. Answering No ticks the box again, which raises this handler once more
            // with Checked true; the refresh then runs twice.
            if (!checkBoxFiltrovatAktualniStavba.Checked)
            {
                DialogResult d = MessageBox.Show(StringResource.GetString("strZobrazeniPolozekMuzeTrvat"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (d == DialogResult.No)
                {
                    checkBoxFiltrovatAktualniStavba.Checked = true;
                }
            }
            // Runs for every change, ticked or unticked, once the confirmation has been handled.
            ZajistiRefresh();
        }

        private void checkBoxFiltrovatPodlePolozky_CheckedChanged(object sender, System.EventArgs e)
        {
            ZajistiRefresh();
        }

        private void checkBoxFiltrovatPodlePKV_CheckedChanged(object sender, System.EventArgs e)
        {
            ZajistiRefresh();
        }

        /// <summary>
        /// Only the exact radio button is wired. Switching to approximate still changes this
        /// button's Checked, so one handler covers both directions.
        /// </summary>
        private void radioButtonFiltrovatPresne_CheckedChanged(object sender, System.EventArgs e)
        {
            ZajistiRefresh();
        }

        private void checkBoxPrevzitTypCeny_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only recolours through the skeleton; no data is reloaded here.
            this._hlavni.Obarvit();
        }

        private void radioButtonPrevzitVsechnyUdaje_CheckedChanged(object sender, System.EventArgs e)
        {
            // With all data taken over the partial options have no meaning, so they are disabled
            // and the merge box is cleared. Clearing it raises
            // checkBoxSloucitKalkRozpad_CheckedChanged, which reads _hlavni.
            if (this.radioButtonPrevzitVsechnyUdaje.Checked)
            {
                this.checkBoxPrevzitTypCeny.Enabled = false;
                this.checkBoxPrevzitSubdodRezim.Enabled = false;
                this.checkBoxSloucitKalkRozpad.Enabled = false;
                this.checkBoxSloucitKalkRozpad.Checked = false;
            }
            else
            {
                this.checkBoxPrevzitTypCeny.Enabled = true;
                this.checkBoxPrevzitSubdodRezim.Enabled = true;
                this.checkBoxSloucitKalkRozpad.Enabled = true;
            }
            // This handler also runs from InitializeComponent and from the constructor, before
            // _hlavni has been assigned.
            if (_hlavni != null) _hlavni.Obarvit();
        }

        /// <summary>
        /// Shared reload entry used by the filter handlers and after the archive tree load.
        /// </summary>
        public void ZajistiRefresh()
        {
            // Assumes the control is placed two levels below ucSkeletHistorieVyskytu; any other
            // parent gives null here and the next line throws.
            ucSkeletHistorieVyskytu skelet = base.Parent.Parent as ucSkeletHistorieVyskytu;
            skelet.RefreshFlex1();
        }



        private void checkBoxPrevzitSubdodRezim_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The breakdown is always taken over, so any attempt to untick the box is reverted at
        /// once.
        /// </summary>
        private void checkBoxPrevzitRozpad_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxPrevzitRozpad.Checked)
            {
                checkBoxPrevzitRozpad.Checked = true;
            }
        }

        private void radioButtonPrevzitJenVybraneUdaje_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// kodVar is not read; the tree is always filled from the current variant.
        /// </summary>
        public void NaplnSeznamStaveb(int kodVar)
        {
            // Called directly, so the tree is filled synchronously on the caller's thread, unlike
            // the BeginInvoke path in NactiStavby.
            stromAspe1.Init(AktualniV.Varianta.IVar);
            // For a project in the "to be priced" state, only selected data may be taken over.
            if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav._040_DOS_10_DoOceneni)
            {
                radioButtonPrevzitVsechnyUdaje.Checked = false;
                radioButtonPrevzitVsechnyUdaje.Enabled = false;
                radioButtonPrevzitJenVybraneUdaje.Checked = true;
            }
        }

        /// <summary>
        /// NactiData calls the server once per variant in this list. An empty list means no server
        /// calls and an empty merged data set.
        /// </summary>
        public System.Collections.ArrayList vratSeznamVariant()
        {
            return stromAspe1.VratSeznamVybranychVariant();
        }
        private void buttonAktualizuj_Click(object sender, System.EventArgs e)
        {
            // Same two-level parent assumption as ZajistiRefresh; the cast fails with any other
            // layout.
            ucSkeletHistorieVyskytu skelet = base.Parent.Parent as ucSkeletHistorieVyskytu;
            skelet.RefreshFlex1();
        }

        /// <summary>
        /// The tree reports whether taking over all data is allowed for the current selection. This
        /// applies only in the reverse history mode. When it is not allowed, "selected data" is
        /// forced on.
        /// </summary>
        private void stromAspe1_onSeznamVybranychChanged(object sender, bool prenesVseEnable)
        {
            // In the plain history mode the flag is ignored, and the take-over choice stays as the
            // user left it. _hlavni._data must already be set when the tree raises this event.
            if (this._hlavni._data.vratRezim() == enumRezimFormuHistorieVyskytu.OpacnaHistorieVyskytu)
            {
                if (!prenesVseEnable)
                {
                    radioButtonPrevzitVsechnyUdaje.Checked = false;
                    radioButtonPrevzitVsechnyUdaje.Enabled = false;
                    radioButtonPrevzitJenVybraneUdaje.Checked = true;
                }
                else
                {
                    // Only re-enables the option; it does not check "all data" again, so the
                    // user's current choice stands.
                    radioButtonPrevzitVsechnyUdaje.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Every row in the second grid is marked as used whichever way the box changes, and panel
        /// 3 is then enabled to match the box.
        /// </summary>
        private void checkBoxSloucitKalkRozpad_CheckedChanged(object sender, EventArgs e)
        {
            // OnOk passes the codes of rows where pouzit is false to the copy. After this loop
            // Select("pouzit = False") returns no rows, so that array is empty until rows are
            // cleared again. For example, 4 rows with 1 cleared give an array of 1 code before the
            // toggle and 0 after.
            foreach (DataRow r in _hlavni.ds_grid2.Tables[0].Rows)
            {
                r["pouzit"] = true;
            }
            _hlavni.PovolPanel3(checkBoxSloucitKalkRozpad.Checked);
        }

        private void chbStavbyArchiv_CheckedChanged(object sender, EventArgs e)
        {
            // Only ticking needs the archive connection. Unticking skips straight to the tree
            // reload, which then uses live data.
            if (chbStavbyArchiv.Checked)
            {
                try
                {
                    // The archive connection is created once and then reused on later ticks.
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                }
                catch (AspeSdilene.AspeException aspex)
                {
                    // ošetření na chybu připojení do databáze archivu
                    switch (aspex.ID)
                    {
                        // Each recognised archive error shows its own message, unticks the box and
                        // ends the handler without reloading the tree.
                        case AspeSdilene.ErrorID.DatabaseArchivuNeznamyUzivatel:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"),
                                "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            // The handler is detached while unticking so that setting Checked does
                            // not re-enter this method and retry the archive connection.
                            chbStavbyArchiv.CheckedChanged -= chbStavbyArchiv_CheckedChanged;
                            chbStavbyArchiv.Checked = false;
                            chbStavbyArchiv.CheckedChanged += chbStavbyArchiv_CheckedChanged;
                            break;
                        case AspeSdilene.ErrorID.DatabaseArchivuPripojeniNelze:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"),
                                "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            chbStavbyArchiv.CheckedChanged -= chbStavbyArchiv_CheckedChanged;
                            chbStavbyArchiv.Checked = false;
                            chbStavbyArchiv.CheckedChanged += chbStavbyArchiv_CheckedChanged;
                            break;
                        case AspeSdilene.ErrorID.DatabaseArchivuWebServisArchivuNespecifikovan:
                            MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"),
                                "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            chbStavbyArchiv.CheckedChanged -= chbStavbyArchiv_CheckedChanged;
                            chbStavbyArchiv.Checked = false;
                            chbStavbyArchiv.CheckedChanged += chbStavbyArchiv_CheckedChanged;
                            break;
                    }
                    // Any other archive error ID leaves the box ticked without a message, but the
                    // load is still skipped.
                    return;
                }
                catch (Exception)
                {
                    // Any non-archive exception is treated as a failed login: the box is unticked
                    // silently and nothing is reloaded.
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"),
                        "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    chbStavbyArchiv.CheckedChanged -= chbStavbyArchiv_CheckedChanged;
                    chbStavbyArchiv.Checked = false;
                    chbStavbyArchiv.CheckedChanged += chbStavbyArchiv_CheckedChanged;
                    return;
                }
            }

            // The call context is read here on the UI thread and handed to the worker, because
            // CallContext data does not follow into a thread started by hand; ProvedNacteniStaveb
            // sets it again on the worker.
            object ctx = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");

            // Reset before the worker starts, so a value of true left from an earlier load does
            // not end the progress loop at once.
            th_end = false;

            // The worker object carries the captured context; its two callbacks are wired to the
            // tree load and to the flag that ends the progress loop.
            AspeClient.SdileneCtrls.PS.ObecnyThread thr = new AspeClient.SdileneCtrls.PS.ObecnyThread(ctx);

            thr.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedNacteniStaveb);
            thr.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(OperaceHotova);

            // A dedicated thread runs Starter, so the load and the UI thread run in parallel.
            System.Threading.Thread threadWorker = new System.Threading.Thread(new System.Threading.ThreadStart(thr.Starter));
            threadWorker.Start();

            AspeClient.SdileneCtrls.Progress.ProgressWindow progress = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strOceneniPodleStavbyProgress");
            // Infinite mode, because the load reports no step count that could drive a percentage
            // bar.
            progress.InfiniteMode = true;

            // The progress loop runs on a pool thread because ShowDialog below blocks the UI
            // thread until the loop calls End.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWorkStavba), progress);

            // Modal until DoSomeWorkStavba ends, either when OperaceHotova sets th_end or when the
            // user aborts; after an abort the load may still be running when the refresh below
            // starts.
            progress.ShowDialog(this);

            // Runs after the dialog closes, for both ticking and unticking, so the grid reflects
            // the newly chosen source.
            ZajistiRefresh();
        }

        /// <summary>
        /// Only raises the flag; the progress loop notices it within about 500 ms and closes the
        /// dialog.
        /// </summary>
        private void OperaceHotova(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Keeps the progress window open, polling every 500 ms until the load ends or the user
        /// aborts. Errors are swallowed so that End in finally always closes the dialog.
        /// </summary>
        private void DoSomeWorkStavba(object status)
        {
            // status is the ProgressWindow queued in chbStavbyArchiv_CheckedChanged, used through
            // its callback interface.
            AspeClient.SdileneCtrls.Progress.IProgressCallback p = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;

            try
            {
                p.Begin();

                while (true)
                {
                    p.SetText(hlaska_progressu);
                    // Abort is tested before the completion flag, but either one ends the loop; an
                    // abort does not stop the worker thread.
                    if (p.IsAborting) break;
                    if (th_end) break;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch
            {
            }
            finally
            {
                // End is skipped only if the cast gave null, and in that case the dialog would
                // stay open.
                if (p != null) p.End();
            }
        }

        /// <summary>
        /// Runs on the worker thread started in chbStavbyArchiv_CheckedChanged.
        /// </summary>
        private void ProvedNacteniStaveb(object context, object status)
        {
            // Set false again in case OperaceHotova from an earlier run fires late.
            th_end = false;

            // Restores the context captured on the UI thread before any server call runs on this
            // worker.
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            this.NactiStavby();
        }

        /// <summary>
        /// Runs on the worker thread. The tree is filled through BeginInvoke so that Init runs on
        /// the UI thread, and this method returns before Init has finished.
        /// </summary>
        private void NactiStavby()
        {
            // The archive flag is set before Init is queued so that Init reads the mode chosen
            // here.
            if (chbStavbyArchiv.Checked)
            {
                // The archive branch applies no rule for the "to be priced" state, so both
                // take-over options stay as they were.
                stromAspe1.PouzivatDataZArchivu = true;
                mydelegate = stromAspe1.Init;
                // stromAspe1 was created on the UI thread, so Init is marshalled there instead of
                // being called on this worker thread.
                stromAspe1.BeginInvoke(mydelegate, AktualniV.Varianta.IVar);
            }
            else
            {
                stromAspe1.PouzivatDataZArchivu = false;
                mydelegate = stromAspe1.Init;
                stromAspe1.BeginInvoke(mydelegate, AktualniV.Varianta.IVar);

                // Unlike the archive branch, a project in the "to be priced" state allows only
                // selected data to be taken over, which matches the rule in NaplnSeznamStaveb.
                if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav._040_DOS_10_DoOceneni)
                {
                    // Radio buttons are changed through BeginInvoke on this control for the same
                    // reason, and the change can land after Init has run.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        radioButtonPrevzitVsechnyUdaje.Checked = false;
                        radioButtonPrevzitVsechnyUdaje.Enabled = false;
                        radioButtonPrevzitJenVybraneUdaje.Checked = true;
                    });
                }
            }
        }

    }
}

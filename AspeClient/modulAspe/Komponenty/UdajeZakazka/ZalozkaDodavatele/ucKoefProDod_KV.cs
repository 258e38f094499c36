/*
 * Loads a supplier's coefficient grid, adds a new-price column to it, and sends edits to be saved
 * through hlavni. ZobrazAktualniData reads the list code and fictive flag from hlavni and passes
 * them to AktualizujProVybranyKodKVZeSeznamu, which fills AllDataKV, the tree, the prices and the
 * saved grid layout. AktualizujJenCenyAKoef later refreshes only prices and coefficients for the
 * code already loaded. Both update methods set Enabled from the partner and supplier codes and set
 * _boolJizNacteno. hlavni and AllDataKV are set from outside and are used without null checks, so
 * they must be assigned before any load.
 */
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
    using AspeClient.modulAspe.UzitecneTridy.KVSR;
    using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
    using AspeClient.Tools;
    using C1.Win.C1FlexGrid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Coefficient grid for one supplier with an added new-price column, plus the keep/delete
    /// setting and a save button.
    /// </summary>
    public class ucKoefProDod_KV : AspeBaseControl
    {
        public KV_Control kV_Control1;
        private mySplitter splitter1;
        private Panel panel1;
        public Button buttonUlozitZmeny;
        private Container components = null;
        /// <summary>
        /// It holds the list code last loaded, which AktualizujJenCenyAKoef reuses without asking
        /// hlavni again.
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM;
        /// <summary>
        /// InitData is called on it during a full load, so it must be assigned before
        /// AktualizujProVybranyKodKVZeSeznamu runs.
        /// </summary>
        public IKV_Control_Data_Subdodavky AllDataKV;
        public IUdajeHlavni hlavni;
        public KoefEditSettings koefEditSettings1;
        public bool _boolJizNacteno;

        public ucKoefProDod_KV()
        {
            this.InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // The extra column is added only at run time, so the designer shows the grid
                // without it.
                Column sloupecNovaCena = this.kV_Control1.FlexGrid1.Cols.Add();
                sloupecNovaCena.Caption = StringResource.GetString("strPriceNew");
                sloupecNovaCena.Name = "cena_nova";
                // After Add the new column is last, so Count - 2 is the previous last column,
                // whose width is copied.
                sloupecNovaCena.Width = this.kV_Control1.FlexGrid1.Cols[this.kV_Control1.FlexGrid1.Cols.Count - 2].Width;
                this.kV_Control1._iPocetPridanychSloupcu = 2;
                this.koefEditSettings1._PraceSKoeficienty = KoefEditSettings.enumPraceSKoeficienty.ZachovatKoeficientyVNizsichUrovnich;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKoefProDod_KV));
            this.splitter1 = new mySplitter();
            this.panel1 = new Panel();
            this.buttonUlozitZmeny = new Button();
            this.koefEditSettings1 = new KoefEditSettings();
            this.kV_Control1 = new KV_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.errorProvider, "errorProvider");
            this.splitter1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, (bool)resources.GetObject("splitter1.ShowHelp"));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            this.splitter1.SplitterMoved += new SplitterEventHandler(this.splitter1_SplitterMoved);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.koefEditSettings1);
            this.panel1.Controls.Add(this.buttonUlozitZmeny);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, (bool)resources.GetObject("panel1.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            this.panel1.Click += new EventHandler(this.panel1_Click);
            resources.ApplyResources(this.buttonUlozitZmeny, "buttonUlozitZmeny");
            this.buttonUlozitZmeny.Name = "buttonUlozitZmeny";
            this.helpProvider.SetShowHelp(this.buttonUlozitZmeny, (bool)resources.GetObject("buttonUlozitZmeny.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.buttonUlozitZmeny, resources.GetString("buttonUlozitZmeny.ToolTipTitle"));
            this.buttonUlozitZmeny.Click += new EventHandler(this.buttonUlozitZmeny_Click);
            this.koefEditSettings1._PraceSKoeficienty = KoefEditSettings.enumPraceSKoeficienty.ZachovatKoeficientyVNizsichUrovnich;
            resources.ApplyResources(this.koefEditSettings1, "koefEditSettings1");
            this.koefEditSettings1.Name = "koefEditSettings1";
            this.helpProvider.SetShowHelp(this.koefEditSettings1, (bool)resources.GetObject("koefEditSettings1.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.koefEditSettings1, resources.GetString("koefEditSettings1.ToolTipTitle"));
            this.kV_Control1.boolPovolitDropDownForm = true;
            resources.ApplyResources(this.kV_Control1, "kV_Control1");
            this.kV_Control1.Name = "kV_Control1";
            this.kV_Control1.PouzivatPrava = false;
            this.helpProvider.SetShowHelp(this.kV_Control1, (bool)resources.GetObject("kV_Control1.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.kV_Control1, resources.GetString("kV_Control1.ToolTipTitle"));
            this.kV_Control1.TypEditaceVzorce = TypEdituVzorce.VzorecSCisly;
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.splitter1);
            base.Controls.Add(this.kV_Control1);
            base.Name = "ucKoefProDod_KV";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new EventHandler(this.ucKoefProDod_KV_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public void ZobrazAktualniData()
        {
            // This stays false while data are reloaded. It is set back to true only at the end of
            // either update method.
            this._boolJizNacteno = false;
            Cursor puvodniKurzor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The code is read from hlavni again on each call and replaces the cached value.
            this._iKod_do_C_KV_SEZNAM = this.hlavni.VratKodDoC_KV_Seznam();
            if (this.hlavni.VratBoolJeFiktivni())
            {
                // The VratBoolJeFiktivni result is passed on as boolJeZakladan.
                this.AktualizujProVybranyKodKVZeSeznamu(this._iKod_do_C_KV_SEZNAM, true);
            }
            else
            {
                this.AktualizujProVybranyKodKVZeSeznamu(this._iKod_do_C_KV_SEZNAM, false);
            }
            Cursor.Current = puvodniKurzor;
        }

        /// <summary>
        /// Refreshes prices and coefficients only. It expects AllDataKV and _iKod_do_C_KV_SEZNAM to
        /// be loaded already by AktualizujProVybranyKodKVZeSeznamu.
        /// </summary>
        public void AktualizujJenCenyAKoef()
        {
            // Prices are refreshed first, then the coefficients are fetched and applied.
            this.kV_Control1.AktualizujCeny(this.AllDataKV.VratAktualniCeny(), true);
            DataSet subCEAllKoef = null;
            // subCEAllKoef starts as null and is filled by hlavni through the ref parameter, then
            // passed on to the query below.
            this.hlavni.VratAllKoef(ref subCEAllKoef);
            // The query is keyed by the cached list code, the variant, object and tree codes from
            // hlavni, and the partner and supplier codes from AllDataKV.
            DataSet allVzorceAKoef = GlobalObj.modulAspeI.xxxVratVzorceAKoefProVariantu3(this._iKod_do_C_KV_SEZNAM, this.hlavni.VratKodVarianty(), this.hlavni.VratKodObjektu(), this.AllDataKV.VratKodPartnera(), this.AllDataKV.VratKodDodavatele(), this.hlavni.VratKodStrom(), this.hlavni.VratKodPredchudceStrom(), false, null, subCEAllKoef);
            // Only the coefficients are replaced here, and the tree structure is not reloaded.
            this.kV_Control1.UpdateOnlyKoef(allVzorceAKoef);
            object kodPartnera = this.AllDataKV.VratKodPartnera();
            object kodDodavatele = this.AllDataKV.VratKodDodavatele();
            // Disabled only when the partner or supplier code is an int below 1; non-int codes
            // leave it enabled. Partner 5 with supplier 0 disables it. Keep this in step with
            // AktualizujProVybranyKodKVZeSeznamu.
            base.Enabled = ((!(kodPartnera is int) || (((int)kodPartnera) >= 1)) && (!(kodDodavatele is int) || (((int)kodDodavatele) >= 1)));
            this._boolJizNacteno = true;
        }

        /// <summary>
        /// This is the full load. It sets the cached list code, reinitialises AllDataKV, rebuilds
        /// the tree, and then refreshes the prices.
        /// </summary>
        public void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
        {
            this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;
            // AllDataKV must be initialised before the tree is loaded from it.
            this.AllDataKV.InitData(this._iKod_do_C_KV_SEZNAM, this.hlavni.VratKodVarianty(), boolJeZakladan);
            // The tree is built from the AllDataKV object just initialised, so it reflects the new
            // list code.
            this.kV_Control1.NactiStromFlexi(this.AllDataKV);
            this.kV_Control1.AktualizujCeny(this.AllDataKV.VratAktualniCeny(), true);
            // The saved grid layout is restored after the tree and prices are loaded.
            this.kV_Control1.FlexGrid1.NactiNastaveni("Aspe", "FlexVeUcKoefProDod_KV");
            object kodPartnera = this.AllDataKV.VratKodPartnera();
            object kodDodavatele = this.AllDataKV.VratKodDodavatele();
            // This uses the same rule as in AktualizujJenCenyAKoef, so a partner or supplier code
            // of 0 disables the whole control.
            base.Enabled = ((!(kodPartnera is int) || (((int)kodPartnera) >= 1)) && (!(kodDodavatele is int) || (((int)kodDodavatele) >= 1)));
            this._boolJizNacteno = true;
        }

        private void buttonUlozitZmeny_Click(object sender, EventArgs e)
        {
            // Without write rights only the message is shown, and the button stays enabled.
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // hlavni does the save. This control only starts it.
                this.hlavni.SaveProAllKoef(false);
                // The button is disabled after saving, and this class never enables it again.
                this.buttonUlozitZmeny.Enabled = false;
            }
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            // Clicking empty panel space moves focus off the grid and the settings.
            this.panel1.Focus();
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The key must match the one read in ucKoefProDod_KV_Load.
            Konfigurace.ZapisKonfiguraci("splitter_" + ControlPath.GetComponentID(this.splitter1), this.splitter1.Location, false);
        }

        private void ucKoefProDod_KV_Load(object sender, EventArgs e)
        {
            // The key is built the same way as in splitter1_SplitterMoved, so a position saved
            // there is found here.
            object ulozenaHodnota = Konfigurace.VratKonfiguraci("splitter_" + ControlPath.GetComponentID(this.splitter1), false);
            if (ulozenaHodnota != null)
            {
                // The stored value must be a Point or the cast throws.
                Point poziceSplitteru = (Point)ulozenaHodnota;
                // Only the saved X is used, as the grid width. A saved (420, 0) gives width 420.
                this.kV_Control1.Width = poziceSplitteru.X;
            }
        }
    }
}

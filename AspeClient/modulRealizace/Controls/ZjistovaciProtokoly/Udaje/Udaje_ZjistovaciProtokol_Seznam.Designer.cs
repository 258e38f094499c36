namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje
{
    public class Udaje_ZjistovaciProtokol_Seznam:AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Vyžaduje se proměnná konstruktoru návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private AspeClient.SdileneCtrls.MR.XGrid xGrid1;

        public Udaje_ZjistovaciProtokol_Seznam()
        {
            // Požadavek vzorového kódu pro Windows Form
            InitializeComponent();
        }

        /// <summary> 
        /// Používá veškeré prostředky, které jsou právě používány.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vygenerovaný kód pro Windows Form
        /// <summary>
        /// Metoda používaná návrhářem - neměňte pomocí editoru pro kód obsah této metody.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje_ZjistovaciProtokol_Seznam));
            this.xGrid1 = new AspeClient.SdileneCtrls.MR.XGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // xGrid1
            // 
            this.xGrid1.AllowDragDrop = false;
            this.xGrid1.AutoSearch = false;
            this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.xGrid1.BackgroundColor = System.Drawing.Color.White;
            this.xGrid1.DataSet = null;
            resources.ApplyResources(this.xGrid1, "xGrid1");
            this.xGrid1.EnabledButtonEnabled = false;
            this.xGrid1.FilterButtonEnabled = false;
            this.xGrid1.FilterLine = true;
            this.xGrid1.IndexPredchoziho = 0;
            this.xGrid1.IndexVybranehoRadku = -1;
            this.xGrid1.KodVybranehoRadku = -1;
            this.xGrid1.Name = "xGrid1";
            this.xGrid1.NastaveniGridu = null;
            this.xGrid1.NastaveniVzhledu = null;
            this.xGrid1.PagingEnabled = true;
            this.xGrid1.PamatujOznacene = false;
            this.xGrid1.PocetMistZaTeckou = 2;
            this.xGrid1.PovolHledani = false;
            this.xGrid1.PrereadLines = 50;
            this.xGrid1.RozlisovatFirmu = true;
            this.xGrid1.SearchDelay = 1000;
            this.xGrid1.SettingEnabled = false;
            toolTip.SetToolTipTitle(this.xGrid1, resources.GetString("xGrid1.ToolTipTitle"));
            this.xGrid1.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("xGrid1.ZakazaneSchovat")));
            this.xGrid1.ZobrazitCheckboxy = false;
            // 
            // Udaje_ZjistovaciProtokol_Seznam
            // 
            this.Controls.Add(this.xGrid1);
            this.Name = "Udaje_ZjistovaciProtokol_Seznam";
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

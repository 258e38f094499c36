/*
 * A user control that loads the data identified by _iKod_do_C_KV_SEZNAM for the parent's current
 * variant and object into an embedded KV_Control. It then recalculates when the parent object is
 * new and copies two prices back to the parent. ZobrazAktualniData is the entry point and needs
 * _hlavni set beforehand. _boolJizNacteno is false while loading and true once data and prices are
 * in place.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using AspeClient;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.modulRealizace;

namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    public class ucKalkVzorec : AspeBaseControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public int _iKod_do_C_KV_SEZNAM = -1;

        public int _iKodVarianty;

        private EditKoefInVzorec2 tempWorkEditKoefInVzorec = new EditKoefInVzorec2();

        public objDataKV AllDataKV;

        private bool pravoEdit = true;

        public KV_Control kV_Control1;

        public bool _boolJizNacteno = false;

        public ucObjektUdaje _hlavni;

        public string puvodniString;

        public ucKalkVzorec()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Outside the designer only, the data object is created and bound to the grid and the
            // edit right is checked; in the designer AllDataKV stays null.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                AllDataKV = new objDataKV();
                kV_Control1.FlexGrid1.InitRozsireneFceFlexu(AllDataKV);

                // The edit right comes from the current user's role check and stays true when this
                // check does not run.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                    pravoEdit = (AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_OBJ_KV", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
            }
        }

        /// <summary>
        /// Převede form do výchozího stavu pro nový vstup.
        /// </summary>
        public void VycistiForm()
        {
        }

        /// <summary>
        /// Nastaví form pro zobrazení aktuálního objektu.
        /// </summary>
        public void ZobrazAktualniData()
        {
            _boolJizNacteno = false;
            Cursor tempcursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // pravoEdit is passed to NastavReadOnly as it is.
            kV_Control1.NastavReadOnly(pravoEdit);

            VycistiForm();
            // The variant code must be read before loading, because InitData uses _iKodVarianty.
            _iKodVarianty = _hlavni.AktVarianta.KodVety;
                        
            AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, false);
            Cursor.Current = tempcursor;

        }

        /// <summary>
        /// Naloduje data zadaného KV do flexgridu (AllDataKV)
        /// aktualizuje objekty vlivící tvorbu tabulkz POL.
        /// </summary>
        public void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
        {            
            // The code is stored so a later ZobrazAktualniData reloads the same entry.
            _iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;
            AllDataKV.InitData(_iKod_do_C_KV_SEZNAM, _iKodVarianty, (int)_hlavni._KodObjektu, boolJeZakladan);
            kV_Control1.NactiStromFlexi(AllDataKV as IKVSR_Control_Data);

            // The recalculation runs only when the parent reports a new object.
            if (_hlavni.isNew())
                _hlavni.vypocetKVSR.Prepocet_KVSR(AllDataKV._vypocetDataSetKV, null,
                        _hlavni._zpusobVypoctuKV, _hlavni._zpusobVypoctuSR);

            kV_Control1.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
            // Both prices are reset first, so a missing row type leaves the price at zero.
            _hlavni._decOC_KV = 0;
            _hlavni._decNC_KV = 0;

            // A row with typ_pkv 2 sets _decOC_KV and a row with 1 sets _decNC_KV; if several rows
            // share a type, the last one wins. CENA is cast directly, so it must hold a non-null
            // decimal.
            foreach (DataRow r in AllDataKV._vypocetDataSetKV.POL.Rows)
            {
                if (Convert.ToInt32(r["typ_pkv"]) == 2)
                    _hlavni._decOC_KV = (decimal)r["CENA"];

                if (Convert.ToInt32(r["typ_pkv"]) == 1)
                    _hlavni._decNC_KV = (decimal)r["CENA"];
            }

            // The flag is set before the saved grid settings are loaded.
            _boolJizNacteno = true;
            kV_Control1.FlexGrid1.NactiNastaveni("Rozpocet", "FlexiGridKV_Objekt");
        }

        /// <summary>
        /// Uvolní použité prostředky.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the rest is left to the base class.
            if( disposing )
            {
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKalkVzorec));
            this.kV_Control1 = new AspeClient.modulAspe.UzitecneTridy.KVSR.KV_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // kV_Control1
            // 
            resources.ApplyResources(this.kV_Control1, "kV_Control1");
            this.kV_Control1.Name = "kV_Control1";
            this.kV_Control1.PouzivatPrava = false;
            this.helpProvider.SetShowHelp(this.kV_Control1, ((bool)(resources.GetObject("kV_Control1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.kV_Control1, resources.GetString("kV_Control1.ToolTipTitle"));
            this.kV_Control1.TypEditaceVzorce = AspeClient.modulAspe.UzitecneTridy.KVSR.TypEdituVzorce.EditKV;
            // 
            // ucKalkVzorec
            // 
            this.Controls.Add(this.kV_Control1);
            this.Name = "ucKalkVzorec";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}

/*
 * Hosts a KV_ControlRek grid in recapitulation mode and feeds it from a DataStromRekapitulace.
 * ZobrazAktualniData reads the variant code, its KV list and its calculation modes. It stores the
 * modes on ucPRUdaje_hlavni, then loads the data and tree once until IniciujProNovyVzorec clears
 * the loaded flag. Prices are refreshed on every call; for a new element they are recalculated
 * first.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace
{
    using AspeClient.modulAspe;
    using AspeClient.modulAspe.UzitecneTridy.KVSR;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeShared.Vypocet_KVSR;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ucStromRekapitulace : AspeBaseControl
    {
        private IContainer components = null;
        public int _iKodVarianty;
        public DataStromRekapitulace AllDataKV;
        /// <summary>
        /// Set after the first load so that later calls refresh only prices; IniciujProNovyVzorec
        /// clears it to force a reload.
        /// </summary>
        public bool _boolJizNacteno;
        public int _iKod_do_C_KV_SEZNAM = -1;
        public KV_ControlRek kV_ControlRek;
        public ucPRUdaje ucPRUdaje_hlavni;

        /// <summary>
        /// Object code used for the last full load.
        /// </summary>
        private int old_uzelPredchudce;
        

        public ucStromRekapitulace()
        {
            this.InitializeComponent();
            // Data setup and grid tweaks are skipped in the designer, where the runtime objects
            // are not available.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.AllDataKV = new DataStromRekapitulace();

                // Columns 1 and 2 are shrunk to width 1, which keeps them in the grid but shows
                // nothing.
                this.kV_ControlRek.FlexGrid1.Cols[1].Width = 1;
                this.kV_ControlRek.FlexGrid1.Cols[2].Width = 1;

                this.kV_ControlRek.JeRekapitulace = true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucStromRekapitulace));
            this.kV_ControlRek = new KV_ControlRek();
            ((ISupportInitialize)this.errorProvider).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.kV_ControlRek, "kV_ControlRek");
            this.kV_ControlRek.Name = "kV_ControlRek";
            this.kV_ControlRek.PouzivatPrava = false;
            this.kV_ControlRek.TypEditaceVzorce = TypEdituVzorce.DropDownForm;

            base.Controls.Add(this.kV_ControlRek);

            resources.ApplyResources(this, "$this");
            base.Name = "ucStromRekapitulace";
            ((ISupportInitialize)this.errorProvider).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The object code comes from the node selected in ucPRUdaje_hlavni, so that node must be
        /// set before the call.
        /// </summary>
        private void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
        {
            // tady se získá v Základním rozpočtu  předchùdce kód pøedpokládá se že se to udìlá již pøed vykreslením hodnot
            // v KV kte GRIDu v RSTROMU se nastaví kod objektu jako IrightForm.Tag a ISpObjekt.kod v aktualni sestavaRozpoctu

            int _KodObjektu = ucPRUdaje_hlavni.uzelPredchVybrane.Kod;

            this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

            if (!this._boolJizNacteno)
            {

               
                this.old_uzelPredchudce = _KodObjektu;

                AllDataKV.InitData(this._iKod_do_C_KV_SEZNAM, this._iKodVarianty, _KodObjektu, boolJeZakladan);

                kV_ControlRek.NactiStromFlexi(AllDataKV);


                this._boolJizNacteno = true;
            }

            //nutno KALKULOVAT tady se taky musi spocitat dataset pro tabulku

            if (ucPRUdaje_hlavni.isNew())
            {
                // A new element has zero prices in its calculation dataset, so it is recalculated
                // with the stored modes before its prices are shown.
                ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(AllDataKV._vypocetDataSetKV, null, ucPRUdaje_hlavni._zpusobVypoctuKV, ucPRUdaje_hlavni._zpusobVypoctuSR);
                kV_ControlRek.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
            }
            else
            {
                kV_ControlRek.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
            }

        }

      

        public void IniciujProNovyVzorec()
        {
            this._boolJizNacteno = false;
        }



        public void ZobrazAktualniData()
        {

            // The variant code and its KV list code are read from the top variant node each time.
            _iKodVarianty = (int)((IRstrom)AktualniV.Varianta.IVar).KodVety;
            _iKod_do_C_KV_SEZNAM = (int)((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("k_kv");

            ZpusobVypoctu zKV;
            ZpusobVypoctu zSR;
            //typ ceny vždy zná nejvyšší uzel varianta je vždy první

            GlobalObj.modulAspeI.VratZpusobyVypoctuKVSR(AktualniV.Varianta.IVar.TypCeny, out zKV, out zSR);

            // The modes are stored on the main control because the recalculation for new elements
            // reads them from there.
            ucPRUdaje_hlavni._zpusobVypoctuKV = zKV;
            ucPRUdaje_hlavni._zpusobVypoctuSR = zSR;
            AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, false);
        }
    }
}

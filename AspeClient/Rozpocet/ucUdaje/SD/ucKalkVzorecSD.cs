/*
 * Shows and recalculates the calculation formula (KV) of one SD record inside a parent ucSDudaje
 * control, whose current variant, SD code and calculation settings it reads. At runtime the
 * constructor creates one objDataKV and binds it to the grid of the embedded KV_Control, so this
 * object must exist before any load. ZobrazAktualniData takes the variant code from the parent and
 * then calls AktualizujProVybranyKodKVZeSeznamu. That method loads the data, fills the tree grid,
 * recalculates only for a new parent record, shows the prices and writes the OC and NC totals back
 * to the parent.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using AspeShared;
using AspeClient.modulAspe.UzitecneTridy;

using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;


namespace AspeClient.Rozpocet.ucUdaje.SD
{
    public class ucKalkVzorecSD : Tools.AspeBaseControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Kód vzorové položky v C_KV_SEZNAM, nad kterou je založena SOUP
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM = -1;

        /// <summary>
        /// Variant code taken from the parent's current variant on each ZobrazAktualniData call and
        /// passed to InitData.
        /// </summary>
        public int _iKodVarianty;

        public objDataKV AllDataKV;
        public KV_Control kV_Control1;

        EditKoefInVzorec2 tempWorkEditKoefInVzorec = new EditKoefInVzorec2();

        /// <summary>
        /// False while data is being reloaded and true once prices and the OC/NC totals are
        /// written.
        /// </summary>
        public bool _boolJizNacteno;

        public ucSDudaje _hlavni;
        public string puvodniString;


        public ucKalkVzorecSD()
        {
            this.InitializeComponent();

            //Tady se provadi kontrola zda designer nahodou neukazuje
            //formular. Jsou svazane s nim otevirany adonet dataset, flex
            // a dalsi veci a pokud se formular ukazuje v designeru,
            // tak potom nacte designer veci, ktere nejsou dobre ini
            //a zlobi to.
            if (!(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null))
            {
                // Created only outside the designer, and the load methods use it without a null
                // check.
                this.AllDataKV = new objDataKV();

                this.kV_Control1.FlexGrid1.InitRozsireneFceFlexu (this.AllDataKV);

                this.kV_Control1.JeRekapitulace = true;
            }
        }

        public void VycistiForm()
        {
        }

        public void ZobrazAktualniData()
        {
            this._boolJizNacteno = false;

            System.Windows.Forms.Cursor puvodni = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            this.VycistiForm();

            // The parent's current variant must be an IRstrom, or this cast throws.
            this._iKodVarianty = ((IRstrom)this._hlavni.AktVarianta).KodVety;

            this.AktualizujProVybranyKodKVZeSeznamu(this._iKod_do_C_KV_SEZNAM, false);

            System.Windows.Forms.Cursor.Current = puvodni;
        }// proc ZobrazAktualniData


        public void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
        {
            this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;


            // Loads the data for the chosen list code, the current variant and the parent's SD
            // code, passing boolJeZakladan through.
            this.AllDataKV.InitData (this._iKod_do_C_KV_SEZNAM, this._iKodVarianty, (int)this._hlavni._KodSD, boolJeZakladan);

            this.kV_Control1.NactiStromFlexi(this.AllDataKV);


            // Only a new parent record is recalculated with the parent's KV and SR calculation
            // modes; otherwise the loaded prices are shown as they are.
            if (this._hlavni.isNew())
            {
#region Kod pro prepocitani
                this._hlavni.vypocetKVSR.Prepocet_KVSR (this.AllDataKV._vypocetDataSetKV, null, this._hlavni._zpusobVypoctuKV, this._hlavni._zpusobVypoctuSR);
#endregion //Kod pro prepocitani
            }


            this.kV_Control1.AktualizujCeny(this.AllDataKV.VratAktualniCeny(), true);


            // Reset first so that a type with no matching row leaves 0. If several rows share a
            // type, the last row read wins: CENA 10 then 12 for typ_pkv 2 gives OC 12.
            this._hlavni._decOC_KV = 0;
            this._hlavni._decNC_KV = 0;

            //Aktualizace OC a NC
            foreach (System.Data.DataRow dR in this.AllDataKV._vypocetDataSetKV.POL.Rows)
            {
                if (Convert.ToInt32(dR["typ_pkv"]) == 2)
                {
                    this._hlavni._decOC_KV = (decimal)dR["CENA"];
                }

                if (Convert.ToInt32(dR["typ_pkv"]) == 1)
                {
                    this._hlavni._decNC_KV = (decimal)dR["CENA"];
                }
            }


            this._boolJizNacteno = true;


            // Grid display settings are applied after the data is filled.
            this.kV_Control1.FlexGrid1.NactiNastaveni("Rozpocet", "FlexiGridKV_Objekt");

        }// public void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM)


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKalkVzorecSD));
            this.kV_Control1 = new KV_Control();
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
            this.kV_Control1.TypEditaceVzorce = TypEdituVzorce.UpravaSOUP;
            this.Controls.Add(this.kV_Control1);
            this.Name = "ucKalkVzorecSD";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    } // public class ucKalkVzorecSD : Tools.AspeBaseControl
}

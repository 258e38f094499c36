/*
 * Shows and refreshes a budget summary grid for one object within the current variant, hosted by
 * the parent control stored in _hlavni. ZobrazAktualniData reads the variant code and currency and
 * sets the price column caption. It then calls AktualizujProVybranyKodSRZeSeznamu, which loads
 * AllDataSR, fills the grid, recalculates new objects, pushes prices and labels the rate columns.
 * _hlavni must be set before either method runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeClient.Tools;
using AspeShared;
using AspeShared.Vypocet_KVSR.SR;

namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    public partial class ucSouhrnRozp : AspeBaseControl
    {
        public int _iKodVarianty = 0;

        /// <summary>
        /// Stays -1 until a list entry is chosen; every refresh passes the stored value back in.
        /// </summary>
        public int _iKod_do_C_SR_SEZNAM = -1;

        public ucObjektUdaje _hlavni = null;

        public bool _boolJizNacteno = false;

        public objDataSR AllDataSR;

        public ucSouhrnRozp()
        {
            InitializeComponent();

            // GetService returns null outside a designer host, so the data object and the extra
            // column are created only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.AllDataSR = new objDataSR();

                // Inserts a hidden "Edit" column at index 3, which moves every later column one
                // place right.
                sR_Control1.FlexGrid1.Cols.InsertRange(3, 1);
                sR_Control1.FlexGrid1.Cols[3].Name = "Edit";
                sR_Control1.FlexGrid1.Cols["Edit"].Visible = false;

                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    // The grid is editable only if the current user's role holds this right for
                    // the configured mode; otherwise it is read-only.
                    bool editOK = (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_OBJ_SR_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
                    sR_Control1.ReadOnly = !editOK;

                    sR_Control1.FlexGrid1.AllowEditing =editOK;
                }
            }
        }

        public void VycistiForm()
        {
        }

        public void ZobrazAktualniData()
        {
            // Cleared at the start of a reload and set true only after prices are pushed, so it
            // marks a finished load.
            _boolJizNacteno = false;
            System.Windows.Forms.Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            VycistiForm();

            _iKodVarianty = ((IRstrom)_hlavni.AktVarianta).KodVety;

            System.Object oKodMeny = ((IRstrom)_hlavni.AktVarianta).VratVlastnost("k_mena");
            // An Int32 currency code adds that currency's symbol from c_meny in brackets; any
            // other value falls back to the default caption.
            if (oKodMeny is Int32)
            {
                sR_Control1.FlexGrid1.Cols[4].Caption = StringResource.GetString("strOC") + " [" + ((IRstrom)_hlavni.AktVarianta).VratHodnotuZJineTabulky((int)oKodMeny, "c_meny", "znacka") + "]";
            }
            else
            {
                sR_Control1.FlexGrid1.Cols[4].Caption = StringResource.GetString("strOCKC");
            }

            AktualizujProVybranyKodSRZeSeznamu(_iKod_do_C_SR_SEZNAM, false);
            Cursor.Current = cursor;
        }

        public void AktualizujProVybranyKodSRZeSeznamu(int iKod_do_C_SR_SEZNAM, bool boolJeZakladan)
        {
            _iKod_do_C_SR_SEZNAM = iKod_do_C_SR_SEZNAM;

            AllDataSR.InitData(this._iKod_do_C_SR_SEZNAM, _iKodVarianty, _hlavni._typCenyVar, (int)_hlavni._KodObjektu, boolJeZakladan);

            sR_Control1.NactiStromFlexi(AllDataSR);

            // Only new objects are recalculated here, using the exchange rate from the parent's
            // price summary.
            if (_hlavni.isNew())
            {
                _hlavni.vypocetKVSR._decKurz = this._hlavni.ucObjCenySouhrn1.KurzNaV;
                _hlavni.vypocetKVSR.Prepocet_KVSR(null, AllDataSR._vypocetDataSetSR, _hlavni._zpusobVypoctuKV, _hlavni._zpusobVypoctuSR);
            }

            // update cen v presentaci
            sR_Control1.AktualizujCeny(AllDataSR.VratAktualniCeny(), true);
            _boolJizNacteno = true;

            sR_Control1.FlexGrid1.NactiNastaveni("Rozpocet", "FlexiGridSR_Objekt");
            foreach (C1.Win.C1FlexGrid.Column tmpCol in sR_Control1.FlexGrid1.Cols) tmpCol.AllowSorting = false;
            double[] dSazby = AktualniV.Varianta.IVar.VratSazbyZeZakazky();

            // Columns 8 to 10 get the order's first three rates as "Name (21%)", and
            // strPredZavorkou strips the old suffix so repeated refreshes don't stack them.
            sR_Control1.FlexGrid1[0, 8] = String.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 8].ToString()), dSazby[0]);
            sR_Control1.FlexGrid1[0, 9] = String.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 9].ToString()), dSazby[1]);
            sR_Control1.FlexGrid1[0, 10] = String.Format("{0} ({1}%)", strPredZavorkou(sR_Control1.FlexGrid1[0, 10].ToString()), dSazby[2]);
        }

        private String strPredZavorkou(String s1)
        {
            // Drops the text from the character before the first "(", e.g. "Name (21%)" gives
            // "Name"; if there is no "(" or it is at index 0, the string is returned unchanged.
            int X1 = s1.IndexOf("(");
            if (X1 > 0)
            {
                return s1.Substring(0, X1 - 1);
            }
            return s1;
        }
    }
}

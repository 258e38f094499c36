/*
 * Shows a budget item, opened with OtevriPolozku, as a schedule item. The code constructor calls
 * InitPrvek and then stores the item's display data in dsData, while the DataSet constructor
 * defers to the base. VratVlastnost, PrvekHarmonogram and ServerInterface all reach the server
 * through InterfacePR, which reopens the item on each access. Colours and border width live in the
 * Barvy slots ending in _PR, which Milnik uses too.
 */
using System;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using QuareNia.SdileneCtrls.Harmonogramy;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    public sealed class PolozkaRozpoctu : BaseItem
    {
        #region konstruktory
        /// <summary>
        /// Order matters: PrvekHarmonogram is read only after InitPrvek. It is null for Kod -1, so
        /// the display-data call needs a real code.
        /// </summary>
        public PolozkaRozpoctu(int kod) : base(kod)
        {
            InitPrvek();
            dsData = PrvekHarmonogram.VratDataProZobrazeni();
        }
        public PolozkaRozpoctu(DataSet ds) : base(ds)
        {
        }
        #endregion
        #region protected
        protected override object VratVlastnost(string vlastnost)
        {
            object result = null;
            if (result == null)
            {
                if (InterfacePR != null)
                {
                    result = InterfacePR.VratVlastnost(vlastnost);
                    if (result == DBNull.Value) result = null;
                }
            }                       
            return result;
        }
        public override AspeServer.Interface.IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                // The as cast gives null, not an exception, when the opened item does not
                // implement IPrvekHarmonogram.
                return InterfacePR as IPrvekHarmonogram;
            }
        }
        protected override IPrvek ServerInterface
        {
            get { return InterfacePR; }
        }
        #endregion
        #region public properties
        #region InterfaceCinnosti
        /// <summary>
        /// Opens the item for Kod from the budget module and releases the module at once; no object
        /// is kept between reads.
        /// </summary>
        public IPolozkaRozpoctu InterfacePR
        {
            get
            {
                IPolozkaRozpoctu cin = null;
                if (Kod != -1)
                {                    
                    cin = Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().OtevriPolozku(Kod);
                    Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
                    return cin;
                }
                return cin;
            }
        }
        #endregion
        #region Barvy
        public override Color BarvaPozadi
        {
            get
            {
                return Barvy.BarvaPozadi_PR;
            }
            set
            {
                Barvy.BarvaPozadi_PR = value;
            }
        }        
        /// <summary>
        /// FromArgb keeps the RGB of BarvaPozadi and takes the alpha from Alpha, which must lie in
        /// 0–255 or FromArgb throws.
        /// </summary>
        public override Color BarvaPozadiZaloha
        {
            get
            {
                return System.Drawing.Color.FromArgb(Alpha, BarvaPozadi);
            }
        }
        public override Color BarvaRamu
        {
            get
            {
                return Barvy.BarvaRamu_PR;
            }
            set
            {
                Barvy.BarvaRamu_PR = value;
            }
        }
        public override Color BarvaRamuZaloha
        {
            get
            {
                return BarvaRamu;
            }
        }
        #endregion
        #region SilaRamu
        public override float SilaRamu
        {
            get
            {
                return Barvy.SilaRamu_PR;
            }
            set
            {
                Barvy.SilaRamu_PR = value;
            }
        }
        public override float SilaRamuZaloha
        {
            get
            {
                return SilaRamu + 1;
            }
        }
        #endregion
        #endregion
        #region public methods
        public DataSet SeznamCinnosti()
        {
            return null;
        }
        #endregion
    }
}

/*
 * Shows an etapa from the budget module, opened with OtevriEtapu, as a schedule item with its own
 * Barvy slots for background, border colour and border width. Built from a code, it fills dsData
 * once from the item's display data; built from a DataSet, it leaves setup to the base class.
 * Server properties are read through InterfaceObjektu, which opens the etapa afresh on each
 * access.
 */
using System;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using QuareNia.SdileneCtrls.Harmonogramy;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    public sealed class Objekt : BaseItem
    {
        #region konstruktory
        /// <summary>
        /// A Kod of -1 leaves PrvekHarmonogram null, so this constructor needs a valid code.
        /// InitPrvek runs before the display data is read.
        /// </summary>
        public Objekt(int kod) : base(kod)
        {
            InitPrvek();
            dsData = PrvekHarmonogram.VratDataProZobrazeni();
        }
        public Objekt(DataSet ds) : base(ds)
        {
        }
        #endregion
        #region protected
        /// <summary>
        /// InterfaceObjektu is read twice here, so the etapa is opened twice per call. DBNull from
        /// the server is returned as null.
        /// </summary>
        protected override object VratVlastnost(string vlastnost)
        {
            object result = null;
            if (result == null)
            {
                if (InterfaceObjektu != null)
                {
                    result = InterfaceObjektu.VratVlastnost(vlastnost);
                    if (result == DBNull.Value) result = null;
                }
            }                       
            return result;
        }
        public override AspeServer.Interface.IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                return InterfaceObjektu as IPrvekHarmonogram;
            }
        }
        protected override IPrvek ServerInterface
        {
            get { return InterfaceObjektu; }
        }
        #endregion
        #region public properties
        #region InterfaceCinnosti
        /// <summary>
        /// Opens the etapa for Kod and releases the budget module at once; a Kod of -1 yields null.
        /// </summary>
        public IEtapa InterfaceObjektu
        {
            get
            {
                IEtapa cin = null;
                if (Kod != -1)
                {
                    cin = Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().OtevriEtapu(Kod);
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
                return Barvy.BarvaPozadi_Objekt;
            }
            set
            {
                Barvy.BarvaPozadi_Objekt = value;
            }
        }        
        /// <summary>
        /// The background with its alpha replaced by Alpha; the colour channels stay as BarvaPozadi
        /// has them.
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
                return Barvy.BarvaRamu_Objekt;
            }
            set
            {
                Barvy.BarvaRamu_Objekt = value;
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
                return Barvy.SilaRamu_Objekt;
            }
            set
            {
                Barvy.SilaRamu_Objekt = value;
            }
        }
        /// <summary>
        /// Always one unit above SilaRamu; for example, 2 gives 3.
        /// </summary>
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

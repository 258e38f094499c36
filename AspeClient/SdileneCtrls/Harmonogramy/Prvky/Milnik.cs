/*
 * Shows a milestone from the budget module as a schedule item. Built from a code, it reads the
 * display data into dsData once. Znacka and Nazev then prefer the first row of that data's
 * "milniky" table over the base values. Other server reads go through InterfaceMilnik, which opens
 * the milestone anew on each access and releases the module straight after. Colours and border
 * width use the same Barvy slots as PolozkaRozpoctu, so changing one changes both.
 */
using System;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using QuareNia.SdileneCtrls.Harmonogramy;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    public sealed class Milnik : BaseItem
    {
        #region konstruktory
        /// <summary>
        /// InitPrvek runs before the display data is read. PrvekHarmonogram is null when Kod is -1
        /// or when the milestone does not implement IPrvekHarmonogram, so the call below needs a
        /// real code.
        /// </summary>
        public Milnik(int kod) : base(kod)
        {
            InitPrvek();
            dsData = PrvekHarmonogram.VratDataProZobrazeni();
        }
        public Milnik(DataSet ds) : base(ds)
        {
        }
        #endregion
        #region protected
        /// <summary>
        /// Reads one property from the server milestone and turns DBNull into null, so callers test
        /// only one empty value. A Kod of -1 also gives null.
        /// </summary>
        protected override object VratVlastnost(string vlastnost)
        {
            object result = null;
            if (result == null)
            {
                if (InterfaceMilnik != null)
                {
                    result = InterfaceMilnik.VratVlastnost(vlastnost);
                    if (result == DBNull.Value) result = null;
                }
            }                       
            return result;
        }
        public override AspeServer.Interface.IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                return InterfaceMilnik as IPrvekHarmonogram;
            }
        }
        protected override IPrvek ServerInterface
        {
            get { return InterfaceMilnik; }
        }
        #endregion
        #region public properties
        #region InterfaceCinnosti
        /// <summary>
        /// Each read opens the milestone for Kod from the budget module and releases the module at
        /// once, so two reads return two separately opened objects. A Kod of -1 gives null without
        /// touching the module.
        /// </summary>
        public AspeServer.Interface.IMilnik InterfaceMilnik
        {
            get
            {
                AspeServer.Interface.IMilnik cin = null;
                if (Kod != -1)
                {                    
                    cin = Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().OtevriMilnik(Kod);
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
        /// Keeps the RGB of BarvaPozadi and replaces its alpha with Alpha; for example, Alpha 128
        /// on opaque red gives half-transparent red.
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
        /// <summary>
        /// One unit wider than SilaRamu; for example, 1.5 gives 2.5.
        /// </summary>
        public override float SilaRamuZaloha
        {
            get
            {
                return SilaRamu + 1;
            }
        }
        #endregion
        #region Znacka
        public override string Znacka
        {
            get
            {
                #region vracet znacku z harmonogramu
                // Only the first row is used. A DBNull znacka becomes an empty string through
                // ToString rather than falling back to base.
                if (dsData != null && dsData.Tables.Contains("milniky") && dsData.Tables["milniky"].Rows.Count>0)
                {
                    return dsData.Tables["milniky"].Rows[0]["znacka"].ToString();
                }
                #endregion
                return base.Znacka;
            }
        }
        #endregion
        #region Nazev
        public override string Nazev
        {
            get
            {
                #region vracet nazev z harmonogramu
                if (dsData != null && dsData.Tables.Contains("milniky") && dsData.Tables["milniky"].Rows.Count > 0)
                {
                    return dsData.Tables["milniky"].Rows[0]["nazev"].ToString();
                }
                #endregion
                return base.Nazev;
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

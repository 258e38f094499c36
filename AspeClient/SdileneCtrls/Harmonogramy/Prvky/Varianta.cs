/*
 * Shows a budget variant, opened with OtevriVariantu, as a schedule item with its own Varianta
 * colour and border slots in Barvy. It also reads the three VAT rates from the variant's parent
 * contract and the exchange rate from the variant itself. Each use of InterfaceVarianty, including
 * the one inside InterfaceZakazky, opens the variant anew from the budget module and releases the
 * module afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using AspeSdilene.Enums;
using QuareNia.SdileneCtrls.Harmonogramy;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    public sealed class Varianta : BaseItem
    {
        private DataSet ds;
        #region konstruktory
        /// <summary>
        /// InitPrvek runs before the display data is fetched. With Kod -1, PrvekHarmonogram is null
        /// and this line cannot complete.
        /// </summary>
        public Varianta(int kod) : base(kod)
        {
            InitPrvek();
            dsData = PrvekHarmonogram.VratDataProZobrazeni();
        }
        public Varianta(DataSet ds) : base(ds)
        {
        }
        #endregion
        #region protected
        protected override object VratVlastnost(string vlastnost)
        {
            object result = null;
            if (result == null)
            {
                if (InterfaceVarianty != null)
                {
                    result = InterfaceVarianty.VratVlastnost(vlastnost);
                    if (result == DBNull.Value) result = null;
                }
            }                       
            return result;
        }
        public override AspeServer.Interface.IPrvekHarmonogram PrvekHarmonogram
        {
            get
            {
                return InterfaceVarianty as IPrvekHarmonogram;
            }
        }
        protected override IPrvek ServerInterface
        {
            get { return InterfaceVarianty; }
        }
        #endregion
        #region public properties
        /// <summary>
        /// The variant's parent cast to IZakazka; null when Kod is -1 or the parent is of another
        /// type.
        /// </summary>
        private IZakazka InterfaceZakazky
        {
            get
            {
                IZakazka zak = null;
                IVarianta var = InterfaceVarianty;
                if (var != null)
                {
                    zak = var.Parent as IZakazka;
                }
                return zak;
            }
        }
        #region InterfaceCinnosti
        /// <summary>
        /// Gives a fresh server object on each read: the budget module is borrowed for
        /// OtevriVariantu and released before returning.
        /// </summary>
        public IVarianta InterfaceVarianty
        {
            get
            {
                IVarianta cin = null;
                if (Kod != -1)
                {
                    cin = Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().OtevriVariantu(Kod);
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
                return Barvy.BarvaPozadi_Varianta;
            }
            set
            {
                Barvy.BarvaPozadi_Varianta = value;
            }
        }        
        /// <summary>
        /// Alpha replaces the transparency of BarvaPozadi; the colour channels are unchanged.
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
                return Barvy.BarvaRamu_Varianta;
            }
            set
            {
                Barvy.BarvaRamu_Varianta = value;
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
                return Barvy.SilaRamu_Varianta;
            }
            set
            {
                Barvy.SilaRamu_Varianta = value;
            }
        }
        /// <summary>
        /// SilaRamu plus one; for example, 1 gives 2.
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
        #region neresene

        public decimal[] SazbyDPH
        {
            get
            {
                object vlastnost = null;
                decimal[] result = new decimal[3];

                if (vlastnost == null)
                {
                    // Fetches all three rates in one call, and the DataSet is disposed when the
                    // block ends, after the values are copied out. A null InterfaceZakazky or an
                    // empty table throws here.
                    using (DataSet ds = InterfaceZakazky.VratVlastnosti(new string[] { "sazba1", "sazba2", "sazba3" }))
                    {
                        // Unboxing with (decimal) needs each cell to hold a decimal exactly; a
                        // DBNull or another numeric type throws InvalidCastException.
                        result[0] = (decimal)ds.Tables[0].Rows[0][0];
                        result[1] = (decimal)ds.Tables[0].Rows[0][1];
                        result[2] = (decimal)ds.Tables[0].Rows[0][2];

                    }
                }
                else
                {
                    result = (decimal[])vlastnost;
                }
                return result;
            }
        }
        public decimal Kurz
        {
            get
            {
                // VratVlastnost already maps DBNull to null, so a rate that is unset on the server
                // and a Kod of -1 both give 0.
                object result = VratVlastnost("kurz");
                if (result == null)
                {
                    return 0;
                }
                return (decimal)result;
            }
        }
        
        #endregion
    }
}

/*
 * Memoizes values read from the active variant and from ModulASPESpravce. It also declares a
 * serializable struct that pairs a date with a CasovaJednotka, plus two delegate types. Each
 * MenuCache property reads its source on first access and stores the result in a nullable field,
 * where null means "not yet read". Later reads return the stored value, so an instance reflects
 * each source as it was when that property was first asked for.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Command;
using AspeClient.Tools;

using ENUMS = AspeSdilene.Enums;
using SdileneObjekty = AspeClient.Tools.SdileneObjekty;
using Aldemex.Dms.Shared;

namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl 
    {
        private partial class MenuCache
        {
            public ENUMS.Zakazky_VAR_typ_stav Typ_Stav
            {
                get
                {
                    if (_Typ_Stav == null)
                    {
                        // Reads from AktualniV, so the first access must happen while AktualniV
                        // points at the intended variant; later changes to it are not picked up.
                        _Typ_Stav = AktualniV.Varianta.IVar.TypStav;
                    }
                    return (ENUMS.Zakazky_VAR_typ_stav)_Typ_Stav;
                }
            }

            public bool OHL
            {
                get
                {
                    if (_OHL == null)
                    {
                        _OHL = SdileneObjekty.ModulASPESpravce.OHL;
                    }
                    return (bool)_OHL;
                }
            }

            public bool SAP
            {
                get
                {
                    if (_SAP == null)
                    {
                        _SAP = SdileneObjekty.ModulASPESpravce.Sap;
                    }
                    return (bool)_SAP;
                }
            }

            /// <summary>
            /// Null until LORRATIX is first read; after that it holds the flag copied from
            /// ModulASPESpravce.
            /// </summary>
            private bool? _LORRATIX;

            public bool LORRATIX
            {
                get
                {
                    if (_LORRATIX == null)
                    {
                        _LORRATIX = SdileneObjekty.ModulASPESpravce.LORRATIX;
                    }
                    return (bool)_LORRATIX;
                }
            }

            public bool GARROLIX
            {
                get
                {
                    if (_GARROLIX == null)
                    {
                        _GARROLIX = SdileneObjekty.ModulASPESpravce.GARROLIX;
                    }
                    return (bool)_GARROLIX;
                }
            }

        }


        /// <summary>
        /// [Serializable] lets .NET serializers write both public fields of the struct.
        /// </summary>
        [Serializable()]
        private struct ConfigHarm
        {
            public DateTime PrvniViditelny;
            public AspeClient.Harmonogram.Definice.CasovaJednotka CasJednotka;
        }


        private delegate void NastavGridDelegate(Uzel uzel);

        /// <summary>
        /// Handler signature that takes the sender and a TYP_MODULU value.
        /// </summary>
        public delegate void PrepniModul(object sender, TYP_MODULU typ);
    }
}

/*
 * Maps each of the five budget code-list node types to its value in TypCiselniku_C_KV_TYPY and
 * back, so the two static switches are inverses for those five pairs. Any other input falls to the
 * default case: c_NENI in one direction and TYP_PRAZDNE in the other. No exception is thrown for
 * an unmapped value, but a round trip does not return that value.
 */
using AspeSdilene.Enums;


namespace AspeShared
{
    /// <summary>
    /// Převod typu uzlu číselníku na typ číselníku PKV a zpět. Přesunuto ze serveru (AspeServer.Jadro), aby ho četl
    /// i klient (029 ucPRUdaje při převzetí položky z datové základny); server ho volá jako AspeShared.Uzle_TypoveKonverze.
    /// </summary>
    public class Uzle_TypoveKonverze
    {
        #region Veřejné metody

        public static TypCiselniku_C_KV_TYPY typ_ciselnikuZtyp_uzlu(TYP_UZLU tu)
        {
            switch (tu)
            {
                case TYP_UZLU.TYP_CISELNIK_MATERIALU_ROZPOCTU:
                    return TypCiselniku_C_KV_TYPY.c_MAT;

                case TYP_UZLU.TYP_CISELNIK_MECHANISMU_ROZPOCTU:
                    return TypCiselniku_C_KV_TYPY.c_MECH;

                case TYP_UZLU.TYP_CISELNIK_NADROZPOCTU_ROZPOCTU:
                    return TypCiselniku_C_KV_TYPY.c_NAD;

                case TYP_UZLU.TYP_CISELNIK_PRACE_ROZPOCTU:
                    return TypCiselniku_C_KV_TYPY.c_PRACE;

                case TYP_UZLU.TYP_CISELNIK_URS_ROZPOCTU:
                    return TypCiselniku_C_KV_TYPY.c_URS;

                // Every node type outside the five listed ones, code-list or not, maps to c_NENI.
                default:
                    return TypCiselniku_C_KV_TYPY.c_NENI; 

            }

        }

        public static TYP_UZLU typ_uzluZtyp_ciselniku(TypCiselniku_C_KV_TYPY tc)
        {
            switch (tc)
            {
                case TypCiselniku_C_KV_TYPY.c_MAT:
                    return TYP_UZLU.TYP_CISELNIK_MATERIALU_ROZPOCTU;

                case TypCiselniku_C_KV_TYPY.c_MECH:
                    return TYP_UZLU.TYP_CISELNIK_MECHANISMU_ROZPOCTU;

                case TypCiselniku_C_KV_TYPY.c_NAD:
                    return TYP_UZLU.TYP_CISELNIK_NADROZPOCTU_ROZPOCTU;
 
                case TypCiselniku_C_KV_TYPY.c_PRACE:
                    return TYP_UZLU.TYP_CISELNIK_PRACE_ROZPOCTU;

                case TypCiselniku_C_KV_TYPY.c_URS:
                    return TYP_UZLU.TYP_CISELNIK_URS_ROZPOCTU;

                // c_NENI and any other unlisted value map to TYP_PRAZDNE, which callers can test
                // for to detect an unmapped type.
                default:
                    return TYP_UZLU.TYP_PRAZDNE;
            }
        }
        #endregion
    }
}

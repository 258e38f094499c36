using System;
using System.Data;
using AspeSdilene.Enums;

namespace AspeClient.modulRealizace.Dodatky
{
    /// <summary>
    /// Značka uzlu stromu dodatků (Tag uzlu): kód věty, kód v r_strom, kód předchůdce v r_strom a typ uzlu
    /// </summary>
    public class Znacka
    {
        private readonly int kod;
        private readonly int kodRStrom;
        private readonly int kodPredchRStrom;
        private readonly TYP_UZLU typ;

        public Znacka(int kod, int kodRStrom, int kodPredchRStrom, TYP_UZLU typ)
        {
            this.kod = kod;
            this.kodRStrom = kodRStrom;
            this.kodPredchRStrom = kodPredchRStrom;
            this.typ = typ;
        }

        /// <summary>
        /// Značka z řádku stromu (k_vety, kod, k_predch, k_typ_uzlu)
        /// </summary>
        public Znacka(DataRow dr)
            : this(Convert.ToInt32(dr["k_vety"]), Convert.ToInt32(dr["kod"]),
                dr["k_predch"] == DBNull.Value ? -1 : Convert.ToInt32(dr["k_predch"]), (TYP_UZLU)Convert.ToInt32(dr["k_typ_uzlu"]))
        {
        }

        public int _Kod { get { return kod; } }

        public int _KodRStrom { get { return kodRStrom; } }

        public int _KodPredchRStrom { get { return kodPredchRStrom; } }

        public TYP_UZLU _Typ { get { return typ; } }

        /// <summary>
        /// Uzly podstromu dodatku uchované pro tento uzel
        /// </summary>
        public CacheNode _CacheNode { get; set; }
    }
}

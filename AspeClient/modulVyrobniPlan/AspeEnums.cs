namespace AspeClient.modulVyrobniPlan
{
    /// <summary>
    /// Hodnoty, se kterými korekce controllingu (ucKorekce) srovnávají typ_pkv vybrané položky stromu PKV
    /// (ucStromPKV.typPKV, int). Napsáno podle volajícího (jinde ve stromu není).
    /// </summary>
    public static class AspeEnums
    {
        /// <summary>Výběr položek PKV.</summary>
        public static class enPKVyberPol
        {
            /// <summary>typ_pkv 6 (c_kv_typy: zisk): položka mimo hierarchii nákladů; korekce se u ní needitují
            /// (ucStromPKV.editKorekce) ani nezobrazují.</summary>
            public const int NEHIERARCHICKY = 6;
        }
    }
}

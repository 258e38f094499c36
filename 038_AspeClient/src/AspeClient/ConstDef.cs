namespace AspeClient
{
    /// <summary>
    /// Konstanty stromů rozpočtu (029) a dodatků ZBV (035). Napsáno podle volajících (jinde ve stromu není).
    /// </summary>
    public static class ConstDef
    {
        /// <summary>Kód (a kód r_strom) uzlu, který je ve stromu založen, ale ještě neuložen: nové uzly
        /// dostávají new Uzel(-1, -1, předchůdce, typ) / new Znacka(-1, -1, předchůdce, typ).</summary>
        public const int NOVAPOLOZKA = -1;
    }
}

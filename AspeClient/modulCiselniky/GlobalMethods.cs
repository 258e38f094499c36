using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Dotazy číselníků, které nepatří jednomu číselníku (tabulka je parametrem): hodnota
    /// podle kódu, kód podle hodnoty sloupce, hodnota podle podmínky. Běží přes modul
    /// číselníku měrných jednotek serveru (jeho dotazy berou tabulku z parametru), který se
    /// na dobu dotazu vyžádá a pak uvolní.
    /// </summary>
    public static class GlobalMethods
    {
        private delegate object Dotaz(ImodulCiselnik modul);

        private static object SModulem(Dotaz dotaz)
        {
            ImodulCiselnik modul = ModulASPESpravce.VratModulCiselnikMJ();
            try
            {
                return dotaz(modul);
            }
            finally
            {
                ModulASPESpravce.UvolniModulCiselnikMJ();
            }
        }

        /// <summary>Kód řádku tabulky, jehož sloupec má hodnotu likeArg (a splní where).</summary>
        public static object VratKodPodleSloupceSWhere(string nazevTabulky, string sloupec, string likeArg, string where)
        {
            return SModulem(delegate (ImodulCiselnik m) { return m.VratKodPodleSloupceSWhere(nazevTabulky, sloupec, likeArg, where); });
        }

        /// <summary>Hodnota sloupce pole řádku tabulky s kódem kod.</summary>
        public static object VratHodnotuPodleKodu(int kod, string nazevTabulky, string pole)
        {
            return SModulem(delegate (ImodulCiselnik m) { return m.VratHodnotuPodleKodu(kod, nazevTabulky, pole); });
        }

        /// <summary>Hodnota sloupce pole prvního řádku tabulky, který splní podmínku.</summary>
        public static object VratHodnotu(string pole, string nazevTabulky, string podminka)
        {
            return SModulem(delegate (ImodulCiselnik m) { return m.VratHodnotu(pole, nazevTabulky, podminka); });
        }
    }
}

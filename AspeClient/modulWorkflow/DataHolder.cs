using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Schema;
using AspeServer.Interface.SharedDTO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SQLib = AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulWorkflow
{
    /// <summary>
    /// Uchovává důležitá data pro další části programu.
    /// </summary>
    public static class DataHolder
    {
        public static int KodAktualnihoUzivatele
        {
            get { return SQLib.ModulASPESpravce.KodAktualnihoUzivatele; }
        }

        /// <summary>
        /// Seznam úloh, který je zobrazen na úvodní straně
        /// </summary>
        private static ObservableCollection<TaskBo> _seznamUloh;

        /// <summary>
        /// Aktualní seznam typových výstupů
        /// </summary>
        private static System.Lazy<Dictionary<string, WFOutputTypes_dto>> vystupyUloh =
            new System.Lazy<Dictionary<string, WFOutputTypes_dto>>(() =>
            {
                // The cache is filled once, on first Value access; later server changes to output
                // types are not seen until the process restarts.
                ObservableCollection<WFOutputTypes_dto> seznam = KomunikacniKontejner.VratSeznamVsechTypovychVystupu();

                Dictionary<string, WFOutputTypes_dto> vystup = new Dictionary<string, WFOutputTypes_dto>();
                foreach (WFOutputTypes_dto dto in seznam)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate Znacka, so two output
                    // types with the same mark make the Lazy factory fail and every later Value
                    // access rethrows that exception.
                    vystup.Add(dto.Znacka, dto);
                }

                return vystup;
            });

        /// <summary>
        /// Aktualní seznam tabulek
        /// </summary>
        private static System.Lazy<Dictionary<string, TabulkaBo>> seznamTabulek =
            new System.Lazy<Dictionary<string, TabulkaBo>>(() =>
            {
                ObservableCollection<Tabulka_dto> seznam = KomunikacniKontejner.VratSeznamTabulek();
                Dictionary<string, TabulkaBo> vystup = new Dictionary<string, TabulkaBo>();

                foreach (var tabulka in seznam)
                {
                    TabulkaBo tabulkaBo = TabulkaBo.VytvorZDto(tabulka);
                    // A duplicate Tabulka name from the server throws here, and the whole table
                    // cache then fails to build.
                    vystup.Add(tabulkaBo.Tabulka, tabulkaBo);
                }

                return vystup;
            });

        public static SelectionService Selection { get; set; }

        public static object RefDokItem { get; set; }

        /// <summary>
        /// Nalezni typový výstup podle zadané značky
        /// </summary>
        /// <param name="znacka"></param>
        /// <returns></returns>
        public static WFOutputTypes_dto VratVystupPodleZnacky(string znacka)
        {
            WFOutputTypes_dto output;

            // A null znacka makes TryGetValue throw ArgumentNullException rather than return null.
            if (vystupyUloh.Value.TryGetValue(znacka, out output))
            {
                return output;
            }

            return null;
        }

        /// <summary>
        /// Vrátí všechon tu typy výstupů, které máme nakeshované
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<WFOutputTypes_dto> VratVsechnyTypyVystupu()
        {
            // A new collection is returned on each call, so callers can change it without touching
            // the cache.
            return new ObservableCollection<WFOutputTypes_dto>(vystupyUloh.Value.Values);
        }

        /// <summary>
        /// Nastaví seznam úloh
        /// </summary>
        /// <param name="seznamUloh"></param>
        public static void NastavSeznamUloh(ObservableCollection<TaskBo> seznamUloh)
        {
            _seznamUloh = seznamUloh;
        }

        /// <summary>
        /// Vrátí úlohu podle kódu
        /// </summary>
        /// <param name="k_task"> Kód úlohi</param>
        /// <returns> Nalezený TaskBO objekt </returns>
        public static TaskBo VratUlohuPodleKodu(int k_task)
        {
            // Single throws when NastavSeznamUloh has not been called, when no task matches, or
            // when two tasks share the code; callers must pass a code from the current list.
            return _seznamUloh.Single(X => X.Kod == k_task);
        }

        /// <summary>
        /// Vrátí List all tabulek
        /// </summary>
        /// <returns>List všech tabulek</returns>
        public static ObservableCollection<TabulkaBo> VratSeznamTabulek()
        {
            return new ObservableCollection<TabulkaBo>(seznamTabulek.Value.Values);
        }

        /// <summary>
        /// Příznak jestli jde prenačítat seznam mást
        /// </summary>
        public static bool MuzuPrenacitat { get; set; } = false;
        /// <summary>
        /// List všech uživatelů systému.
        /// </summary>
        private static ObservableCollection<UzivatelBo> seznamUzivatelu;

        /// <summary>
        /// Vrátí seznam uživatelů systému včetně skupin
        /// </summary>
        /// <returns>seznam Uživatelů a skupin</returns>
        public static ObservableCollection<UzivatelBo> VratSeznamUzivatelu()
        {
            setSeznamUzivatelu();
            return seznamUzivatelu;
        }

        /// <summary>
        /// Vrátí uživatele podle kodu
        /// </summary>
        /// <param name="kod">Kód User</param>
        /// <returns></returns>
        public static UzivatelBo VratUzivatele(int kod)
        {
            setSeznamUzivatelu();
            // Unlike the task lookup, an unknown code returns null here, but a duplicate code
            // still throws.
            return seznamUzivatelu.SingleOrDefault(X => X.Kod == kod);
        }

        /// <summary>
        /// Založí seznam uživatelů
        /// </summary>
        private static void setSeznamUzivatelu()
        {
            // The list is loaded lazily and kept until Dispose clears it; this check is not
            // synchronized, so concurrent first calls can each load it.
            if (seznamUzivatelu == null)
            {
                ObservableCollection<Uzivatel_dto> seznam = KomunikacniKontejner.VratSeznamUzivateluAspe();
                seznamUzivatelu = new ObservableCollection<UzivatelBo>();
                foreach (Uzivatel_dto uzivatelDto in seznam)
                {
                    var uzivatelBo = UzivatelBo.VytvorZDto(uzivatelDto);
                    seznamUzivatelu.Add(uzivatelBo);
                }
            }
        }

        public static void Dispose()
        {
            // Only the user list is reset; the output type and table caches stay as first loaded.
            seznamUzivatelu = null;
        }
    }
}

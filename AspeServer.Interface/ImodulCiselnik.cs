using System;
using System.Data;
using AspeSdilene.Struct;

namespace AspeServer.Interface
{
    /// <summary>
    /// Generic contract for code-list modules; the target table is chosen through NazevTabulky.
    /// </summary>
    public interface ImodulCiselnik
    {
        /// <summary>
        /// Returns the last identity value generated for the table as an untyped object, which may
        /// be a database null.
        /// </summary>
        object IDENT_CURRENT();

        CiselnikyUserPrava VratCisPrava(string stringLocal);

        // vrací data do Win formů
        DataSet VratVetu(int kod_vety);

        DataSet VratVetu(string podminka);

        // vrací data do Win formů
        DataSet VratVetu(int kod_vety, params string[] pole);

        DataSet VratVlastnosti(string[] pole);

        DataSet VratVlastnosti(string[] pole, string podminka);

        DataSet VratVlastnosti(int param0, int param1);

        /// <summary>
        /// Runs the given command text as written.
        /// </summary>
        DataSet ProvedPrikazVracejiciData(String prikaz);

        // změna nového VELNEVIO limitu
        void SetVELNEVIONewLimints(System.DateTime datum, int rok, int k_isprofin);

        // vrácení maximálního limitu pro VELNEVIO
        DateTime GetSDFIMaxDateLimit(int rok, int k_isprofond);

        // vrácení všech VELNEVIO limitů
        DataSet GetVELNEVIOListLimits(int rok, int k_isprofond);

        // vrátí data z VELNEVIO plánu a skutečnosti i z útvarových plánů
        DataSet dataVELNEVIOPlanSkutecnost(int rok, int k_utvar, string isprofin, int k_isprofin);

        // uložení útvarových prostředků do ISPROFIN
        void zapisUpravVELNEVIOPlanUtvar(int mesic, int rok, decimal cena, int k_isprofond);

        // nastavení Financních zdrojů
        void SetFinancniZdrojeVELNEVIO(int k_isprofond, DataTable tab);

        void ZaradStavbyDoPlanu(int k_zakazka, int rok, int k_isprofond, bool smazat);

        /// <summary>
        /// kodyVariant is a single string that carries the variant codes.
        /// </summary>
        bool kontrolaJizIsprofin(string kodyVariant, int k_isprofond);
        bool kontrolaJizIsprofinPlan(string kodyVariant, int k_isprofond);
        void akutualizujIsprofin(string kodyVariant, int k_isprofond);

        // aktualizace aktivity u modulu Ciselník aktivit
        void aktualizujPolAktivita(int kod, int aktivita);

        // vrátí nejvyšší datum platnosti změny aktivity z Zaznamu zmen
        DateTime VratNejvyssiDatumPlatnostiZmenyAktivityPol(int k_polozka, int kodZaznam);

        // Přidá k dataset dalsi sloupce nutné pro zobrazení a editáci v nově napsaném XGrigu  pro stromy
        DataSet PridejDoplnujiciInformace(DataSet ds);

        /// <summary>
        /// likearg is used as a LIKE pattern on the marking column of the named table.
        /// </summary>
        object VratKodPodleZnacky(String nazev_tabulky2, String likearg);

        object VratKodPodleSloupce(String nazev_tabulky2, String sloupec, String likearg);

        /// <summary>
        /// where is an extra condition string that is added to the LIKE lookup.
        /// </summary>
        object VratKodPodleSloupceSWhere(String nazev_tabulky, String sloupec, String likearg, String where);

        // vrací data do WinForms
        object VratHodnotuPodleKodu(int kod, String nazev_tabulky2, String pole);

        object VratHodnotu(string pole, string nazev_tabulky, string podminka);

        // Zapíše poslední datum plánu (=předcáslí) do \\Isprofin\SpolZlomPlanu v ISPRofinru
        void zapisDatumPlanuProKDB(int rok, int k_isprofond);

        // vrátí názvy staveb, kde v VELNEVIO Plán A Skutečnost CBA polozce v VELNEVIO_PlanSkutString je 0 nebo null. Zatím používáno v KDB!
        DataSet VratStavbyCoNejsouVkontrolniDB(int rok, int k_isprofond);

        // Převede VELNEVIOPlan z Aspe databáze do kontrolní databáze KDB. Zatím používáno v KDB!
        void PrevedVELNEVIOPlanDoKontrolniDB(int rok, int k_isprofin);

        // vrátí typ firem ze stávající databáze (tj. Isprofin 0) a z kontrolní databáze. Zatím používáno v KDB!
        DataSet VratTypFiremStavajiciAKontrolniDB();

        // Vráti IDStaveb z kontrolní databáze. Zatím používáno v KDB!
        DataSet VratIDStavebKontrolniDB();

        /// <summary>
        /// Nullable because a year or fund may have no recorded send.
        /// </summary>
        DateTime? vratDatumPosledniOdeslaniVELNEVIO(int rok, int k_isprofond);

        // metoda, která vráti data z tabulek přiřazenou metodou setTabDoplnujiciInformace a uložených v nazev_tabulky2_arr_dopInf
        DataSet VratDoplnujiciInformace(String nazev_tabulky2, int kod, string[] pole);

        DataSet VratVlastnosti(string nazev_tabulky2, string[] pole, string podminka);

        // vrátí množinu všech hodnot sloupce, které ještě nejsou zaznamenány
        System.Collections.ArrayList VratPoleDistinctHodnot(string sloupec);

        // Nastav název tabulky v modulu
        string NazevTabulky { get; set; }

        int VratPocetVet(int _kod);

        string[] VratSeznamMoznychTabulekProZatrideni();

        Iza3dovac VratZa3dovac { get; }

        int ZalozNovouVetu(DataSet ds_hodnoty);

        DataSet VytvorDefaultniVetu();

        void SmazVety(DataSet ds_vety);

        void SmazVety(System.Collections.ArrayList al);

        void SmazVety(string strTableName, string strCondition);

        /// <summary>
        /// _razitko is the row stamp that the client read, used to detect concurrent changes.
        /// </summary>
        void SmazVetu(int _kod, Byte[] _razitko);

        /// <summary>
        /// Returns whether the row was deleted, instead of only completing like SmazVetu.
        /// </summary>
        bool SmazVetuKVTyp(int _kod, Byte[] _razitko);

        bool SmazVetyKVTyp(System.Collections.ArrayList al);

        void UpdateVety(DataSet ds_hodnoty);

        /// <summary>
        /// Returns the code of the copy that was created.
        /// </summary>
        int VytvorKopiiAktualniVety(DataSet ds_hodnoty);

        /// <summary>
        /// Metoda vrací modifikovaný X grid pro číselníky
        /// </summary>
        ICisXGrid VratICisXGrid(string config);

        /// <summary>
        /// Metoda vrací modifikovaný X grid pro zařazení stavby do plánu
        /// </summary>
        ICisXGrid VratICisXGridVELNEVIOZarazeni(string confing, int k_isprofond, int rok);
    }
}

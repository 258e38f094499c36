using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    // Výčty, které jádro serveru používá a které žádný soubor nedefinoval. Číselné hodnoty
    // v databázi nejsou ve stromu nikde uvedeny: členové jsou číslováni popořadě (od 0), kromě
    // míst, kde hodnotu nese jméno (TypSubd) nebo výčet TYP_UZLU (moduly.STROM).

    /// <summary>Typ položky rozpočtu podle vzniku ceny.</summary>
    public enum EnumTypPR { Skalkulovany, Smontovany, SeSvymPodrozpadem }

    /// <summary>Typ ceny položky.</summary>
    public enum TypCenyPol { PevnaCena, RucSeZadanouJC, RucSeZadanouNC }

    /// <summary>Výchozí typ ceny položek rozpočtu (typ_ceny_pr_def).</summary>
    public enum TypCenyRpoLpoDef { CENA_DODAVATEL, KALKULACNI_VZOREC, ROZPIS_OZNACOVACE }

    /// <summary>Typ ceny položky v ceníku.</summary>
    public enum TypCeny_Polozky { Rozpocet_zaklad, Rozpocet_kalk, HSV }

    /// <summary>Typy řádků součtů PKV.</summary>
    public enum TypPKV_POL_TYPY { PKV_POL_TYPY_MAT_R, PKV_POL_TYPY_NEMAT_R, PKV_POL_TYPY_KOREKCE, PKV_POL_TYPY_CELKEM_BEZ_DPH, PKV_POL_TYPY_DPH_MAT, PKV_POL_TYPY_DPH_NEMAT }

    /// <summary>Typ skupiny položek.</summary>
    public enum TypSkupinyPolozek { Souhrnna_Polozka, Hlavni_Polozka_Mnozstvi, Hlavni_Polozka_Cena }

    /// <summary>Kategorie subdodavatele.</summary>
    public enum KatSubdodavatele { Subdodavatel, EKS }

    /// <summary>Typ vazby milníku na činnost.</summary>
    public enum ENUM_TYPY_VAZEB { ZAHAJENI, DOKONCENI }

    /// <summary>Typ vazby mezi uzly harmonogramu (konec-začátek, začátek-začátek, ...).</summary>
    public enum TYP_VAZBY_UZLU { FZ, SS, ZZ, SF }

    /// <summary>Vrstvy stromu rozpočtu.</summary>
    public enum VrstvyStromu { Var, EtapaVar, StavebniDil, Polozka, Dodatek }

    /// <summary>Typ prvku ceníku.</summary>
    public enum TYP_PRVKU_C { POLOZKA, CENOVE_KALK }

    /// <summary>Krok uzávěrky.</summary>
    public enum Typ_Krok_Uzaverky { Mesicni, Tydenni, PocetDni }

    /// <summary>Krok uzávěrky (uzly stromu uzávěrek).</summary>
    public enum ENUM_TYPY_KROKU_UZAVERKY { DEN, TYDEN, MESIC }

    /// <summary>Typy uzlů stromu uzávěrek.</summary>
    public enum ENUM_TYPY_UZLU { UZEL_VARIANTY, UZEL_UZAVERKY }

    /// <summary>Typ PKV subdodávky; hodnotu nese jméno.</summary>
    public enum TypSubd { matostat1 = 1, matpres2 = 2, prpres5 = 5, prostat6 = 6 }

    /// <summary>Typ přerušení položky.</summary>
    public enum TYP_PRERUSENI_POL { PRUSTUP, UPRACE }

    /// <summary>Typy kalkulačních vzorců z importu.</summary>
    public enum CEBIA_KV : byte { TYP_PKP, TYP_PKP_KOLO }

    /// <summary>Jména sloupců varianty (r_zakazky_var) s typy cen.</summary>
    public static class AspeConst
    {
        public const string CZ_PR_TYP_CENY = "typ_ceny";
        public const string CZ_PR_TYP_PCIS = "typ_pcis";
        public const string CZ_PR_TYP_SETRPC = "typ_setrpc";
        public const string CZ_PR_TYP_REPEZ = "typ_udrpc";
        public const string CZ_PR_TYP_STAV = "typ_stav";
    }

    /// <summary>Výrobek: typy uzlů (k_typ_uzlu v r_strom) stromu variant výrobku.</summary>
    public static class Vyrobek
    {
        public static class TypUzlu
        {
            public const int VARIANTAVYROBKU = (int)TYP_UZLU.Varianta;
            public const int OBJEKT = (int)TYP_UZLU.Objekt;
            public const int STAVEBNI_DIO = (int)TYP_UZLU.Stavebni_dil;
            public const int POLOZKAOC = (int)TYP_UZLU.Polozka_rozpoctu;
        }
    }

    /// <summary>Moduly: typy uzlů stromu (k_typ_uzlu) podle TYP_UZLU.</summary>
    public static class moduly
    {
        public enum STROM { RADEK_ROZPOCTU = TYP_UZLU.Varianta, ETAPA = TYP_UZLU.ETAPA, POLOZKA = TYP_UZLU.Polozka_rozpoctu }
    }
}

namespace AspeServer.Jadro
{
    /// <summary>Typy uzlů stromu (k_typ_uzlu) pod jmény, jež používají dotazy na následníky.</summary>
    public enum AspeEnumTypUzlu { EtapyVar = TYP_UZLU.ETAPA, StavebniDily = TYP_UZLU.Stavebni_dil, PolozkaPoklad = TYP_UZLU.Polozka_rozpoctu }

    /// <summary>Číselné konstanty objektů (k_typ_uzlu).</summary>
    public enum aspect_Cislo { aspeconstObj_Polozka = TYP_UZLU.Polozka_rozpoctu }

    /// <summary>Výčty databáze.</summary>
    public static class DbEnums
    {
        public enum TYP_UZLU_BASIC { POLOZKA = TYP_UZLU.Polozka_rozpoctu }
    }

    /// <summary>Kódy serverových objektů (číselné řady).</summary>
    public enum SERVER_KOD { FAKTURA }

    /// <summary>Typy zatřídění z nastavení (t_*).</summary>
    public enum Nastaveni { T_ADATA, T_MATERIAL, T_MECHAN_DODAVKA, T_M_DOUVSE, T_M_GRAFIK, T_NAKLADY_NAVIC, T_POMOCNY_MATER, T_USER_HODINY, T_ZATORENI }

    /// <summary>Příznaky přepočtu KV/SR.</summary>
    [System.Flags]
    public enum KVSR_Flags { FLAG_ULOZ_POLOZKY = 1 }

    /// <summary>Kterou položku výrobního plánu kalkulovat.</summary>
    public enum Polozky_VP_kalk : byte { PrvniPolozku, StejnyZnackaStejnaVar }

    /// <summary>Položky kalkulačního vzorce.</summary>
    public enum PolozkaKalkVzorce { DodavkaMat }

    /// <summary>Typ výkonu kalkulační položky.</summary>
    public enum EnumTypKalkPol { Od }

    /// <summary>Platnost číselníku SR.</summary>
    public enum TYP_CISELNIKU_SR { PLATI_VZDY, PLATI_VZDY_kvit }

    /// <summary>Akce věty (akce).</summary>
    public enum CRUDENUM { CREATE, READ, UPDATE, DELETE }

    /// <summary>Typy kalkulačních vzorců.</summary>
    public enum KvTypy { SubIntern }

    /// <summary>Typy výpočtu SR.</summary>
    public enum TypySR : byte { MASKA }

    /// <summary>Typ rozpočtu.</summary>
    public enum enumRozpocetType { nabidkovy }

    /// <summary>Stav varianty.</summary>
    public enum ENUM_STAV_VARIANT { CENA_REKAPITULACE }

    /// <summary>Stav pohybu (typ_pozice).</summary>
    public enum ENUM_STATUSY_POHYBU : byte { HOTOVO }

    /// <summary>Typ harmonogramu zakázky.</summary>
    public enum ENUM_TYP_HGM_ZAKAZKY { HARMONOGRAM }

    /// <summary>Typ harmonogramu (typ_hgm).</summary>
    public enum TypHgm : byte { JedenZakaznik }

    /// <summary>Vazba zatřídění.</summary>
    public enum TypVazbyZatrideni : byte { _1_1, _1_n }

    /// <summary>Typ zapojené firmy.</summary>
    public enum TypZapojeneFirmy : byte { Zhotovitel_dodavatel, Zhotovitel_ostatni }

    /// <summary>Období čerpání.</summary>
    public enum TypObdobiCerpani : byte { Mesicni }

    /// <summary>Větev harmonogramu uzávěrek.</summary>
    public static class VufVetevHarmonogramu
    {
        public enum TYP_KROK_UZAVERKY : byte { MESIC, TYDEN, PERIODA_DNY }
    }
}


namespace AspeServer.Jadro
{
    /// <summary>Jména tabulek podle modulů (jméno členu je jméno tabulky).</summary>
    public static class enumer
    {
        public enum m_sap_ceniky { v_nakl_objekty }
    }
}

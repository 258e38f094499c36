namespace AspeServer
{
    /// <summary>
    /// Moduly serveru: typ modulu, ke kterému se uživatel přihlašuje (Modul.TypModulu).
    /// Hodnoty SR_POL a SR_SEZNAM jsou ty, které uvádějí jejich moduly (24, 25).
    /// </summary>
    public enum MODULY
    {
        modulAspeServer = 0,
        modulSpravce,
        ASPE,
        ASPE_SPRAVCE,
        JADRO,
        _Jadro,
        HLAVNI_MENU,
        DZ,
        REALIZACE,
        CONTROLING,
        INVESTICNI_ZAMER,
        MODUL_MONITORING,
        M_IVyrobniPlan,
        SFDIutvar,
        _SR,
        SPP,
        SPECIFIKACE,
        SKUPINY_DOD_SZ,
        NelinearnyRozpocet,
        Dokumenty,
        Ikony,
        Inflace,
        FinZdroje,
        FazeOPD,
        SR_POL = 24,
        SR_SEZNAM = 25,
        SR_TYPY_POL,
        BU,
        Banky,
        CZ_CPA_as,
        CR_RabatSkupiny,
        CisOdpady,
        CisSkupinyZBV,
        Cis_Berani_Uvery,
        Cis_CPV,
        Cis_Mernejednotky,
        Cis_Partneri,
        Cis_Pracovnici,
        Cis_monitoring,
        CISELNIK_ISPROFOND,
        CISELNIK_JKSO,
        CISELNIK_KATEGORIE,
        CISELNIK_KATEG_DOD,
        CISELNIK_KONTAKTNI_OSOBY,
        CISELNIK_KRITERIUM,
        CISELNIK_KURSY,
        CISELNIK_KVPKV,
        CISELNIK_KVSEZNAM,
        CISELNIK_KVTYPY,
        CISELNIK_KZP,
        CISELNIK_MENY,
        // moduly tříd převzatých z druhé verze serveru (ZalveLio)
        CiselnikStavDily,
        CiselnikSvatky,
        CiselnikTypyUtvaru,
        CiselnikTypyZatrideni,
        CiselnikUtvary,
        CiselnikUzly,
        CiselnikVyrobniPlan,
        CiselnikVzorce,
        CiselnikZeme,
        CiselnikZmenyAktivit,
        TypySubd,
        NABIDKA,
        Rozpocet,
        WORKFLOW,
        dokumenty,
        CiselnikPreruseni,
        CiselnikCZCC,
        CiselnikSKP,
        CiselnikSKPSeznam,
        HARMONOGRAM,
        DMS,
    }
}

namespace AspeServer
{
    /// <summary>
    /// Název modulu pro seznamy přihlášených uživatelů.
    /// </summary>
    public static class MODULY_NAZEV
    {
        public static string NazevModulu(MODULY modul)
        {
            return modul.ToString();
        }
    }
}

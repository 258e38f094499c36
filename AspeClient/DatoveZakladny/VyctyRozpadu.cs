namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Typ ceny agregace (d_agregace.typ_ceny = index cmbTypCeny v fAgregace): 0 cenové úrovně,
    /// 1 výchozí kalkulace podle vzorce, 2 podle struktury rozpadu s výkonem (norma/výkon položek,
    /// přebírání výkonu; jen tehdy mění zadaný výkon součty).
    /// </summary>
    public enum EKVTypCeny
    {
        CU = 0,
        Vychozi = 1,
        Vykon = 2
    }

    /// <summary>
    /// Dodavatel položky rozpadu agregace (typ_dodavatele): 0 vlastní interní sazby, bez dodavatele
    /// (pole dodavatele je šedé a needituje se, viz fAgregaceKalk.setEditColors), 1 útvar,
    /// 2 partner (server PrvekImpXLS: 1 - útvar, 2 - partner).
    /// </summary>
    public enum EZakladniRozpadTypyDodavatele
    {
        InterniSadby = 0,
        Utvar = 1,
        Partner = 2
    }

    /// <summary>
    /// Výpočet množství položky rozpadu (typ_vykon): 0 paušál (faktor × norma, norma se zadává),
    /// 1 výkon (faktor / norma, norma se může převzít z výkonu agregace); viz Prepocet a
    /// server (TYP_VYKON Norma = 0, Vykon = 1).
    /// </summary>
    public enum EZakladniRozpadTypyVykonu
    {
        Paus = 0,
        Vykon = 1
    }
}

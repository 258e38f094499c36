namespace AspeClient
{
    /// <summary>
    /// Typy PKV (c_kv_typy.typ_pkv), z nichž tisk kalkulačních vzorců (CalculationFormulasReport) počítá ukazatel IAS
    /// (cena MATERIAL_DODAVKA / cena IGNOROVANE_INVESTOROVA). Čísla těchto typů jsou řádky databázového číselníku
    /// s__vyctove_typy (c_kv_typy, typ_pkv), který strom neobsahuje; dokud nejsou známa, nesou hodnoty, které žádný
    /// typ_pkv nemá, a sestava vypíše, že IAS nelze vypočítat.
    /// </summary>
    public enum PKV_TYP_POLOZEK
    {
        IGNOROVANE_INVESTOROVA = -1,
        MATERIAL_DODAVKA = -2
    }
}

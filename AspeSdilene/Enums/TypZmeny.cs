namespace AspeSdilene.Enums
{
    /// <summary>
    /// Implicit numbers are Datum 0, Posun 1, Varianta 2 and Nic 3, so default(TypZmeny) is Datum.
    /// </summary>
    public enum TypZmeny
    {
        Datum,
        Posun,
        Varianta,
        Nic,
        // jména, jimiž hromadná změna datumů výrobního plánu (frmHromadneZmenyVar, ucKontrolaDat) čte tytéž volby:
        // posun o počet jednotek zadaný v comboboxu, datum nezměněno (odškrtnuto)
        Combo = Posun,
        Nezmeneno = Nic,
        odstranit = Nic
    }
}

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Fáze TELDAREL ZP a faktury (typ_teldarel_faze_ZP). Import bere platné fáze 1–8; výchozí fáze
    /// režimu EU fondů je 2, jak ji dává import ZP, export (faze_ZP, není-li vyplněna) i nový ZP (Udaje_ZjistovaciProtokol).
    /// </summary>
    public enum TypFaze
    {
        EU_fondy = 2,
    }
}

namespace AspeSdilene.Enums
{
    /// <summary>
    /// Day, Month and Year are implicitly 0, 1 and 2, and NIC is -1, so default(Posun) is Day.
    /// </summary>
    public enum Posun
    {
        Day,
        Month,
        Year,
        NIC = -1,
        // jména jednotek posunu, jak je vrací combobox hromadné změny datumů výrobního plánu (frmHromadneZmenyVar.VratVyberCombo)
        D_den = Day,
        M_mzda = Month,
        S_agenda = Year,
        Undefined = NIC
    }
}

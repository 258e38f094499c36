namespace AspeSdilene.Enums
{
    /// <summary>
    /// Přenesení daňové povinnosti (prenes_DPH faktury a ZP, pořadí položek kombo cBTypDph):
    /// 0 neuplatňuje se, 1 DPH zaplatí příjemce faktury (výpočet faktury pak DPH nuluje),
    /// 2 DPH přeneseno od poskytovatele (dodavatele): kopie faktury k odběrateli mění 1 na 2 (server, modulRealizace).
    /// </summary>
    public enum TYP_PARTNERA_DPH
    {
        REVERSE_CHARGE = 1,
        PRENESENI = 2,
    }
}

/*
 * Node kinds; DatoveZakladny is an alias of DatovaZakladna with value 0.
 */
namespace AspeClient.DatoveZakladny
{
    public enum _typUzlu { DatovaZakladna=0, Agregace=1, Hmoty=2, Mzdy=3, Stroje=4, Ostatni=5, UzelAgregace=6, UzelHmoty=7,
        DatoveZakladny = DatovaZakladna }; // DatoveZakladny: jméno z FormDZ.UdalostiFormulare
}

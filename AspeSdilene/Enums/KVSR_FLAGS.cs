/*
 * Bit values 1, 2, 4 and 8 that combine by OR; for example, 1 | 4 = 5.
 */
namespace AspeSdilene.Enums
{
    public enum KVSR_FLAGS
    {
        FLAG_Provadet_Save_Polozek_Po_Prepoctu = 0x1,
        FLAG_Tvorit_A_Posilat_Mezisoucty = 0x2,
        FLAG_Vracet_Detail_Polozek = 0x4,
        FLAG_Overovat_Koeficienty = 0x8
    }
}

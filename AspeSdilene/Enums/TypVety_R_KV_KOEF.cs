/*
 * Three values from 0 to 2; Zakazka_r_zakazky is the zero default.
 */
namespace AspeSdilene.Enums
{
    public enum TypVety_R_KV_KOEF
    {
        Zakazka_r_zakazky = 0,
        Etapa_r_etapy_var = 1,
        Firma_c_partneri = 2
    }
}

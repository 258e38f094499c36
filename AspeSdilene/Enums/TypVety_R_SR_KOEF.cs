/*
 * Two values, numbered like the first two of the KV coefficient type.
 */
namespace AspeSdilene.Enums
{
    public enum TypVety_R_SR_KOEF
    {
        Zakazka_r_zakazky = 0,
        Etapa_r_etapy_var = 1
    }
}

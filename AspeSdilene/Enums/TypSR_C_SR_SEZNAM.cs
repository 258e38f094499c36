/*
 * Same numbering as the KV list type: Rozvinuty 0, Nerozvinuty 1.
 */
namespace AspeSdilene.Enums
{
    public enum TypSR_C_SR_SEZNAM
    {
        Rozvinuty = 0,
        Nerozvinuty = 1
    }
}

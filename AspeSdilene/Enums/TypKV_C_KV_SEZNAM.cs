/*
 * Two values: Rozvinuty is 0 and the default, and Nerozvinuty is 1.
 */
namespace AspeSdilene.Enums
{
    public enum TypKV_C_KV_SEZNAM
    {
        Rozvinuty = 0,
        Nerozvinuty = 1
    }
}

/*
 * Single-method contract, AktualizujPoSkonceniSkrolu, for work an implementer runs once scrolling
 * has ended.
 */
namespace AspeClient.modulAspe.Komponenty
{
    public interface IntefaceProAktualizaciPoSkonceniSkrolu
    {
        void AktualizujPoSkonceniSkrolu();
    }
}

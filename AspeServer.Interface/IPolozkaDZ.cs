/*
 * Exposes two read-only int codes, KodDZ and KodPolozky.
 */
namespace AspeServer.Interface
{
    public interface IPolozkaDZ
    {
        int KodDZ { get; }
        int KodPolozky { get; }
    }
}

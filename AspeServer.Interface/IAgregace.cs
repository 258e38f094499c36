/*
 * Combines the IPolozkaDZ and IPrvek contracts and adds a read-only int KodUzlu.
 */
namespace AspeServer.Interface
{
    public interface IAgregace : IPolozkaDZ, IPrvek
    {
        int KodUzlu { get; }
    }
}

/*
 * Grid contract exposing one read-write integer code, KodRStrom.
 */
namespace AspeServer.Interface
{
    public interface IXGridDodatky
    {
        // property
        int KodRStrom { get; set; }
    }
}

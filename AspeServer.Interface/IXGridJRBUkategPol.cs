/*
 * Grid contract with two read-write integer codes, KStrom and KJRBU.
 */
namespace AspeServer.Interface
{
    public interface IXGridJRBUkategPol
    {
        // property       
        int KStrom { get; set; }
        int KJRBU { get; set; }
    }
}

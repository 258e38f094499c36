/*
 * Grid contract holding KStrom and KNO, with single and bulk boolean saves.
 */
namespace AspeServer.Interface
{
    public interface IXGridPolozkyNO
    {
        // property       
        int KStrom { get; set; }
        int KNO { get; set; }

        void UlozZmenu(int k_no, int k_polozka, bool akt);

        void HromZmena(int[] KodyPolozek, int k_no, bool akt);
    }
}

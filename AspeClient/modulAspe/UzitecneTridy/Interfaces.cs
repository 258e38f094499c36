/*
 * Small editing contracts: two interfaces with identical members for entering coefficients of a
 * formula, and ISkeletAfter, whose AfterEdit takes a cell's row, column and new text and returns a
 * bool plus a corrected text.
 */
namespace AspeClient.modulAspe.UzitecneTridy
{
    public interface IEditKoefInVzorec
    {
        string ReInit(object[] poleobjektu);
        string ZadejKoeficienty(System.Data.DataTable TabulkaKoefVeVzorci);
    }

    public interface IEditKoefInVzorec2
    {
        string ReInit(object[] poleobjektu);
        string ZadejKoeficienty(System.Data.DataTable TabulkaKoefVeVzorci);
    }

    public interface ISkeletAfter
    {
        bool AfterEdit(int row, int col, string novyText, out string opravenyText);
    }
}

// Stand-in for GemBox.Spreadsheet (see ExcelFile.cs). The client names the WinFormsUtilities namespace
// in a using directive only and calls nothing in it; this one type lets the namespace exist.
namespace GemBox.Spreadsheet.WinFormsUtilities
{
    /// <summary>Converts between sheets and DataGridView controls in the real library; the client calls none of it.</summary>
    public static class DataGridViewConverter
    {
    }
}

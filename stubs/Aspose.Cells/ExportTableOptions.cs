// Stand-in for Aspose.Cells (see Workbook.cs): options of Cells.ExportDataTable. The client (029 frmOceneniAUER)
// only creates them and exports with the ExportDataTable overloads that take their settings as arguments.
namespace Aspose.Cells
{
    public class ExportTableOptions
    {
    }
}

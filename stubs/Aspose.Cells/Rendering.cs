// Stand-in for Aspose.Cells (see Workbook.cs). The client names the Rendering and Charts namespaces in
// using directives only; each holds one small type so that the namespace exists.
namespace Aspose.Cells.Rendering
{
    /// <summary>Options for drawing a sheet to an image or printer; the stand-in renders nothing.</summary>
    public class ImageOrPrintOptions
    {
        public bool OnePagePerSheet { get; set; }
    }
}

namespace Aspose.Cells.Charts
{
    public enum ChartType { Column, Bar, Line, Pie }
}

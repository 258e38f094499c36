namespace Aspose.Cells.GridDesktop { internal class Zatim { } }

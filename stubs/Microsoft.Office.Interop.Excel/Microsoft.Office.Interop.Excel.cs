namespace Microsoft.Office.Interop.Excel { internal class Zatim { } }

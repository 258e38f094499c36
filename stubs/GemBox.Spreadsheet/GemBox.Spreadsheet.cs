namespace GemBox.Spreadsheet { internal class Zatim { } }

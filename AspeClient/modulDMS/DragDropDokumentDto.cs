using System.Linq;
using System.Windows.Controls;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Static class for controlling the DragDrop on the [LeftView DataGrid -> RightView DataGrid] relationship
    /// </summary>
    public static class DragDropDokumentDto
    {
        /// <summary>
        /// Gets or sets a value indicating whether in progress
        /// </summary>
        public static bool InProgress { get; set; }

        /// <summary>
        /// Prenesení dokumentu z LeftView dataGridu do RightView dataGridu
        /// </summary>
        public static event ClickAddDokToRefDokHandler ClickAddDokToRefDok;

        /// <summary>
        /// Prohlížeè, který pøesouvám
        /// </summary>
        private static object source; // WPF ListBox, held as object so the class loads without WPF

        /// <summary>
        /// Metoda nastavující zdroj pøesouvaného dokumentu
        /// </summary>
        /// <param name="_source">Prohlížeè, který pøesouvám</param>
        /// <param name="_lbiSource">Polozka prohlizece, ktera se presouva</param>
        public static  void setSource(ListBox _source, ListBoxItem _lbiSource)
        { 
            // The dragged item is stored in the Tag of the source list, so any earlier Tag value
            // of that ListBox is overwritten.
            source = _source;
            _source.Tag = _lbiSource;
        }

        /// <summary>
        /// Metoda, která vrací zdroj pøesouvaného dokumentu
        /// </summary>
        /// <returns>Vrací zdroj pøesouvaného dokumentu</returns>
        public static ListBox getSources() 
        {            
            return (ListBox)source;
        }

        /// <summary>
        /// Metoda na základì dané referenèní tabulky vrací její kód
        /// </summary>
        /// <param name="referenceTableName">Název referenèní tabulky pro kterou se hledá její kód</param>
        /// <returns>Vrací kód referenèní tabulky</returns>
        public static int getReferenceTableCode(string referenceTableName)
        {
            // Single throws if no table matches the name, or if more than one does; the name
            // comparison ignores case and culture.
            return Helper.AldemexTables.Single(t => t.Name.Equals(referenceTableName, System.StringComparison.InvariantCultureIgnoreCase)).Code;
        }

        /// <summary>
        /// Metoda pro pøidání dokumentu jako reference do jiného dokumentu (SendTo)
        /// </summary>
        public static void onClickAddDokToRefDok()
        {
            // The handler is checked for null because raising an event with no subscribers would
            // throw.
            if (ClickAddDokToRefDok != null)
                ClickAddDokToRefDok();
        }

        /// <summary>
        /// Delegát pro událost pøidání dokumentu jako reference do jiného dokumentu (SendTo)
        /// </summary>
        public delegate void ClickAddDokToRefDokHandler();
    }
}

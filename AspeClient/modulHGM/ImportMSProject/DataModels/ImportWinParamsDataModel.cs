using System;

namespace modulHGM.ImportMSProject.DataModels
{
    /// <summary>
    /// Options chosen in the import window; the file path is fixed at construction while the other
    /// options stay settable.
    /// </summary>
    class ImportWinParamsDataModel
    {
        public ImportWinParamsDataModel(String filePath)
        {
            FilePath = filePath;
        }

        /// <summary>
        /// Cesta k souboru
        /// </summary>
        public String FilePath { get; }

        /// <summary>
        /// Je zakliknuto, že se má ukládat verze plánu
        /// </summary>
        public bool? SaveVersionChecked { get; set; }

        /// <summary>
        /// Označení verze plánu
        /// </summary>
        public String Mark { get; set; }

        /// <summary>
        /// Název verze plánu
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Je zakliknuto, že se má nastavit datový zvýrazňovač
        /// </summary>
        public bool? DateChecked { get; set; }

        /// <summary>
        /// Datum pro datový zvýrazňovač
        /// </summary>
        public DateTime? Date { get; set; }
    }
}

using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Okno pro zadání souboru exportu sestavy do Excelu (Aspose): cesta a formát podle pořadí filtru
    /// (1 = xls, 2 = xlsx, 3 = ods; po NastavFiltrExcel10 1 = xlsx, 2 = xls, 3 = ods), jak je čtou
    /// exporty v ExportExcel. Napsáno podle volajících.
    /// </summary>
    public class frmTiskyExcel_ASPOSE
    {
        private const string FiltrExcel = "Excel 97-2003 (*.xls)|*.xls|Excel (*.xlsx)|*.xlsx|OpenDocument (*.ods)|*.ods";
        private const string FiltrExcel10 = "Excel (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls|OpenDocument (*.ods)|*.ods";

        private string filtr = FiltrExcel;

        /// <summary>Pořadí zvoleného filtru (od 1).</summary>
        public int FilterIndex { get; set; } = 1;

        /// <summary>Zvolená cesta k souboru.</summary>
        public string Path { get; set; } = "";

        /// <summary>Výsledek posledního ShowDialog (volající ho čtou po zavření okna).</summary>
        public DialogResult DialogResult { get; private set; } = DialogResult.None;

        /// <summary>Filtr s formátem xlsx na prvním místě.</summary>
        public void NastavFiltrExcel10()
        {
            filtr = FiltrExcel10;
        }

        public DialogResult ShowDialog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filtr;
                dialog.FilterIndex = FilterIndex;
                dialog.FileName = Path;
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                DialogResult vysledek = dialog.ShowDialog();
                if (vysledek == DialogResult.OK)
                {
                    Path = dialog.FileName;
                    FilterIndex = dialog.FilterIndex;
                }
                DialogResult = vysledek;
                return vysledek;
            }
        }
    }

    /// <summary>
    /// Okno pro volbu adresáře, do kterého export uloží více souborů (jeden na objekt); Path je adresář.
    /// </summary>
    public class frmTiskyExcel_ASPOSEDirectory
    {
        /// <summary>Pořadí formátu jako u frmTiskyExcel_ASPOSE.</summary>
        public int FilterIndex { get; set; } = 1;

        /// <summary>Zvolený adresář.</summary>
        public string Path { get; set; } = "";

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = Path;
                DialogResult vysledek = dialog.ShowDialog();
                if (vysledek == DialogResult.OK)
                    Path = dialog.SelectedPath;
                return vysledek;
            }
        }
    }

    /// <summary>Okno pro zadání souboru exportu do Excelu (GemBox, formát xls).</summary>
    public class frmTiskyExcel
    {
        /// <summary>Zvolená cesta k souboru.</summary>
        public string Path { get; set; } = "";

        public DialogResult ShowDialog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel 97-2003 (*.xls)|*.xls";
                dialog.FileName = Path;
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                DialogResult vysledek = dialog.ShowDialog();
                if (vysledek == DialogResult.OK)
                    Path = dialog.FileName;
                return vysledek;
            }
        }
    }
}

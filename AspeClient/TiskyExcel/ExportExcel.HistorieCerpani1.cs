/*
 * Holds shared state for the Excel export (logo file names, Aspose workbook and sheet references,
 * cell styles, Czech month names, counters) and exports a drawing history report. The export
 * method checks the data set, asks for a target file, then splits the "Objekty" rows into blocks
 * of 250. For each block it calls xx_generuj_XLS_6_12_1, which writes a separate file.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using Aspose.Cells;
using System.Resources;
using static AspeClient.Tools.SdileneObjekty;
using System.Text;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Export do XLS
    /// </summary>
    public partial class ExportExcel
    {
        protected System.IO.Stream logoASPE;

        private string nazevLogo = "ALDEMEX9-CR.bmp";
        private string nazevLogo_mini = "ALDEMEX9-mini.bmp";
        private string nazevLogoNapis = "logo_aldemex_tisk.bmp";
        private string nazevLogoBili = "ApseBili.bmp";
        private Workbook AsposeBook;
        private Worksheet wsRekapitulace;
        private Worksheet wsSoupis;
        private Style Hlavicka = new Style();
        private Style Stavba = new Style();
        private Style HlavickaTabulky = new Style();
        private Style TextTabulky = new Style();
        private Style TextTabulkyJOC = new Style();
        private Style TextTabulkyMnoz = new Style();
        private Style DoleTabulka = new Style();
        private StyleFlag styleFlag = new StyleFlag();
        private ArrayList Unikat = new ArrayList();
        private String[] Mesice = new String[] { "leden", "únor", "březen", "duben", "květen", "červen",
            "červenec", "srpen", "září", "říjen", "listopad", "prosinec" };
        private String[] MesiceVP = new String[] { "Leden", "Únor", "Březen", "Duben", "Květen", "Červen",
            "Červenec", "Srpen", "Září", "Říjen", "Listopad", "Prosinec" }; // velkým písmenem pro výkaz prací
        /// <summary>
        /// Genitive month forms, as Czech uses after a day number in a date.
        /// </summary>
        private String[] MesiceSDatumem = new String[] { "ledna", "února", "března", "dubna", "května", "června",
            "července", "srpna", "září", "října", "listopada", "prosince" };
        private int radek2 = 0;
        private Worksheet wsZatrideni1;
        private Worksheet wsZatrideni2;
        private ArrayList ObjectCodes = new ArrayList();
        private ArrayList jmenoObjektu = new ArrayList();
        private int ZaokrouhliMnozstvi = 3;
        private int ZaokrouhliOCCelkovu = 2;
        private int ZaokrouhliJOC = 2;
        private int kodKAteg = -1;
        private string font = "Calibri";
        private int radekZatrideni1 = 0;
        private int radekZatrideni2 = 0;
        private int PrvniPismenoMenePrace = 0;
        private int kodObjVV = -1;
        private int kodZmenyVV = -1;
        private Style StyleZatrideni2 = new Style();
        private Hashtable htSkupiny = new Hashtable();
        private Hashtable htSkupinyPoradi = new Hashtable();
        private ResourceManager resourceManager;

        /// <summary>
        /// Shows a hand-icon message box instead of exporting when the data checks fail;
        /// f_Zvyraz_zapor_cerp is only passed through to the generator.
        /// </summary>
        public void Historie_cerpani_XLS_1(DataSet ds, bool f_Zvyraz_zapor_cerp)
        {
            // Export needs report rows in table 1 and a report class of "AspeClient.HistoryCerpaniXlsReport". The
            // "Parametry" table and its first row are read without a check, so they must exist
            // once table 1 has rows.
            if (ds != null && ds.Tables.Count > 1 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.HistoryCerpaniXlsReport")
            {
                string s = "";
                frmTiskyExcel_ASPOSE saveFileDialog = new frmTiskyExcel_ASPOSE();
                // Preselects the second filter; whatever filter the user leaves selected is read
                // back below as the file type.
                saveFileDialog.FilterIndex = 2;

                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    s = saveFileDialog.Path;
                    int typSouboru = saveFileDialog.FilterIndex;

                    // In developer mode the dialog's path and filter are overridden with a fixed
                    // xlsx path in developer_dir and type 2.
                    if (ModulASPESpravce.developer == true)
                    {
                        s = ModulASPESpravce.developer_dir + "\\HistorieCerpani_1.xlsx";
                        typSouboru = 2;
                    }
                    // Row limit per output file; the loop below starts a new file every maxRadku
                    // rows of "Objekty".
                    int maxRadku = 250;


                    // The first file keeps the chosen name; later files get _1, _2 and so on
                    // before the extension, placed in the same folder.
                    int iSuffix = 0;
                    string Slozka = Path.GetDirectoryName(s);
                    string FileName = Path.GetFileNameWithoutExtension(s);
                    string Ext = Path.GetExtension(s);

                    string sPath;

                    // Example: 600 rows give start offsets 0, 250 and 500, so three files,
                    // name.xlsx, name_1.xlsx and name_2.xlsx. With no rows the loop body never
                    // runs and nothing is written.
                    for (int iOd = 0; iOd < ds.Tables["Objekty"].Rows.Count; iOd += maxRadku)
                    {
                        if (iSuffix != 0)
                            sPath = Slozka + "\\" + FileName + "_" + iSuffix.ToString() + Ext;
                        else
                            sPath = s;

                        // The generator receives the start offset and block size, so it must pick
                        // its own rows from ds; each call writes one file.
                        xx_generuj_XLS_6_12_1(typSouboru, sPath, iOd, maxRadku, ds, f_Zvyraz_zapor_cerp);
                        iSuffix++;
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
    }
}

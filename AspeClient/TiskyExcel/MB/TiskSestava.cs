/*
 * Shared base for reports that export a DataSet into an Aspose.Cells workbook. The constructor
 * applies the Aspose licences, creates the translator for the report language, prepares the save
 * dialog with a remembered start folder and opens the embedded logo stream. Derived code fills
 * workbook, using nastavJazyk for labels, nastavDesMista for number formats and maxRow as the row
 * limit. vybratCilovySoubor must run before ulozSouborXLS because it sets the path, the file type
 * and maxRow.
 */
using System;
using System.Data;
using Aspose.Cells;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using AspeClient.Tools;
using CrystalDecisions.Shared;
using AspeClient.SdileneCtrls.PS;
using AspeShared;
using System.Reflection;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.TiskyExcel.MB
{
    class TiskSestava
    {
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();            
        /// <summary>
        /// The order of the entries fixes FilterIndex: 1 is .xls and 2 is .xlsx. vybratCilovySoubor
        /// maps these to row limits, and ulozSouborXLS maps them to save formats.
        /// </summary>
        private string filter = "Microsoft Excel files (*.xls)|*.xls|Microsoft Excel 2010 Files (*.xlsx)|*.xlsx";
        private string initDir = @"C:\";
        private string nazevLogo = "ASPE9-CR.bmp";
        
        private int typCilovehoSouboru;
        private string cestaCilovehoSouboru;

        protected string _jazykSestavy;
        protected Preklad preklad;

        protected DataSet dataSet;
        protected ProgressBar progress;
        protected Stream logoASPE;

        protected Workbook workbook = new Workbook();                            
        protected Hashtable languageTable = new Hashtable();
        /// <summary>
        /// The row limit of the .xls format; vybratCilovySoubor raises it to 1000000 when the .xlsx
        /// filter is chosen.
        /// </summary>
        protected int maxRow = 65536;

        protected enum Language
        {
            Cesky,
            AnglickoCesky,
            CeskoAnglicky,
        };

        public TiskSestava(DataSet dataSet, string jazykSestavy)
        {
            //licence pro aspose
            System.Reflection.Assembly assemblyToExtractResource = Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            Stream licenceStreamToJPG = assemblyToExtractResource.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream licenceStreamToAspose = assemblyToExtractResource.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            new Aspose.Cells.GridDesktop.License().SetLicense(licenceStreamToJPG);
            new Aspose.Cells.License().SetLicense(licenceStreamToAspose);

            //Vytvoření překladače
            _jazykSestavy = jazykSestavy;
            // Texts come from the resource set "AspeClientResource.reporty" in the assembly loaded
            // under that name; if no set is found for the language, the invariant set is used.
            preklad = new Preklad("AspeClientResource", "reporty", _jazykSestavy);

            //Inicializace výběru cílového souboru
            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.AddExtension = true;

            this.dataSet = dataSet;

            // je-li v konfigurac nastavena jina inicialni cestacesta, jinak se pouzije nastavena
            Object cesta = null;
            try
            {
                cesta = Konfigurace.VratKonfiguraci("TS_saveFileDialog1");
            }
            catch (Exception) { }
            // A failed configuration read counts as a missing value and falls back to initDir,
            // while a stored value that is not a string leaves InitialDirectory unset.
            if (cesta != null)
            {
                if (cesta.GetType().Equals(typeof(String)))
                    saveFileDialog1.InitialDirectory = (String)cesta;
            }
            else
            {
                saveFileDialog1.InitialDirectory = this.initDir;
            }

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            string[] res = myAssembly.GetManifestResourceNames();
            string nazevResourceASPELogo = "";
            // Picks the resource whose name contains the logo file name; if several match, the
            // last one in the list wins.
            foreach (string nazevRes in res)
            {
                if (nazevRes.Contains(nazevLogo))
                {
                    nazevResourceASPELogo = nazevRes;
                }
            }

            logoASPE = myAssembly.GetManifestResourceStream(nazevResourceASPELogo);
        }

        /// <summary>
        /// Has the WaitCallback shape and ignores status. It only sets the progress end flag, so
        /// the polling loop stops within about 250 ms; progress must be assigned before this runs,
        /// as the constructor leaves it null.
        /// </summary>
        protected void konecExportu(Object status)
        {
            progress.ukoncitProgress();
        }

        /// <summary>
        /// Builds an Excel number format of digit placeholders grouped by spaces, with the given
        /// number of decimals. Counts 0 to 6 are supported and any other value gives two decimals,
        /// so 3 yields "### ### ### ##0.000" and 9 yields "### ### ### ##0.00".
        /// </summary>
        protected string nastavDesMista(byte pocet_Des_Mist)
        {
            string myFormat;

            switch (pocet_Des_Mist)
            {
                case 0:
                    myFormat = "### ### ### ##0";
                    break;
                case 1:
                    myFormat = "### ### ### ##0.0";
                    break;
                case 2:
                    myFormat = "### ### ### ##0.00";
                    break;
                case 3:
                    myFormat = "### ### ### ##0.000";
                    break;
                case 4:
                    myFormat = "### ### ### ##0.0000";
                    break;
                case 5:
                    myFormat = "### ### ### ##0.00000";
                    break;
                case 6:
                    myFormat = "### ### ### ##0.000000";
                    break;
                default:
                    myFormat = "### ### ### ##0.00";
                    break;
            }

            return myFormat;
        }

        /// <summary>
        /// Cesky returns only the resource translation. AnglickoCesky puts the tabulkaPrekladu
        /// entry first and CeskoAnglicky puts it last, joined to the translation by "/" and a line
        /// break. A key missing from the table makes the Hashtable return null, which concatenates
        /// as an empty string.
        /// </summary>
        protected string nastavJazyk(string klic, Language vybranyJazyk, string jazykTisku, System.Collections.Hashtable tabulkaPrekladu)
        {
            switch (vybranyJazyk)
            {
                case Language.Cesky:
                    return preklad.GetTranslatedText(klic);
                case Language.AnglickoCesky:
                    return tabulkaPrekladu[klic] + "/" + Environment.NewLine + preklad.GetTranslatedText(klic);
                case Language.CeskoAnglicky:
                    return preklad.GetTranslatedText(klic) + "/" + Environment.NewLine + tabulkaPrekladu[klic];
            }

            return preklad.GetTranslatedText(klic);
        }

        protected bool vybratCilovySoubor()
        {
            // The shared application form owns the dialog; cancelling returns false and keeps the
            // previous path, type and maxRow.
            if (saveFileDialog1.ShowDialog(SdileneObjekty.AppForm) == DialogResult.OK)
            {
                typCilovehoSouboru = this.saveFileDialog1.FilterIndex;
                cestaCilovehoSouboru = this.saveFileDialog1.FileName;

                // FilterIndex 2 (.xlsx) allows 1000000 rows; index 1 and any other value keep the
                // 65536-row .xls limit.
                switch (typCilovehoSouboru)
                {
                    case 1:
                        maxRow = 65536; //XLS
                        break;
                    case 2:
                        maxRow = 1000000;   //XLSX
                        break;
                    default:
                        maxRow = 65536; //XLS
                        break;
                }
                // Stores the chosen folder under the key the constructor reads, so the next report
                // starts there; a failed write is ignored and the method still returns true.
                try
                {
                    // zapise do konfigurace adresar vybraneho souboru
                    Konfigurace.ZapisKonfiguraci("TS_saveFileDialog1", System.IO.Path.GetDirectoryName(saveFileDialog1.FileName), false);
                }
                catch (Exception) { }

                return true;
            }
            else
            {
                return false;
            }   
        }

        protected void ulozSouborXLS()
        {
            if (cestaCilovehoSouboru != string.Empty)
            {
                try
                {
                    // The save format follows the filter index stored by vybratCilovySoubor, and
                    // unknown indexes are saved as Excel 97-2003.
                    switch (typCilovehoSouboru)
                    {
                        case 1:
                            this.workbook.Save(cestaCilovehoSouboru, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            break;
                        case 2:
                            this.workbook.Save(cestaCilovehoSouboru, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                            break;
                        case 3:
                            this.workbook.Save(cestaCilovehoSouboru, SaveFormat.Html);
                            break;
                        default:
                            this.workbook.Save(cestaCilovehoSouboru, new XlsSaveOptions(SaveFormat.Excel97To2003));
                            break;
                    }
                }
                catch
                {
                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // The file is opened with its associated application only when saving succeeded.
                    System.Diagnostics.Process.Start(this.saveFileDialog1.FileName);
                }
                catch
                {                    
                    MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}

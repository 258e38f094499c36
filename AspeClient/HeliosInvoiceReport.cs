/*
 * Merges three separate reports into one job: an invoice, a drawdown recap and a "ZP" protocol.
 * Boolean flags in the first row of TabulkaNastaveni choose which parts run. VytvorDataSet first
 * builds default parameters through VytvorNastaveniSestavy. It then gets each sub-report object
 * from TiskoveObjektyClient, gives it a one-row "Parametry" table and collects the results into a
 * fixed three-slot array (0 invoice, 1 recap, 2 ZP). Every output method calls VytvorDataSet
 * first, because that call also assigns sesFaktura, sesCerpani and sesZP. Each non-null slot is
 * then bound to its sub-report's Report and previewed, printed or exported as a separate file.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using AspeClient.CR_cz;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using AspeClient.Tools;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using AspeClient;
using static AspeClient.SdileneCtrls.PrintForm;
using System.IO;
using System.Text;

namespace AspeClient
{
    /// <summary>
    /// Has no Crystal document of its own; every part is rendered through the Report of the
    /// sub-report object that produced its data.
    /// </summary>
    class HeliosInvoiceReport : ReportBase
    {
        /// <summary>
        /// Sub-report objects are null until VytvorDataSet assigns them. Output methods touch a
        /// field only when that same call filled the matching array slot.
        /// </summary>
        private InvoiceTorladorReport sesFaktura;
        private CostRecapReport sesCerpani;
        private MonthlyDrawdownReport sesZP;

        /// <summary>
        /// The settings table TabulkaNastaveni is not set here. While it is null or has no rows,
        /// VytvorDataSet returns three null slots and every output method produces nothing.
        /// </summary>
        public HeliosInvoiceReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.tsHelios_Faktura;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>
        /// získává odkaz na záložku nastavení sestavy
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // The tab is created once, on first access, for the element given to the
                    // constructor, and then reused.
                    _zalozka = new ucFakturyHelios(prvekVlastnost);
                }
                return _zalozka;
            }
        }


        public override ReportClass Report
        {
            get
            {
                // Returns null because each part is printed through its own sub-report's Report.
                return null;
            }
        }




        #region Tiskove metody

        /// <summary>
        /// získává nastavení sestavy - nastaví default, volitelně lze dědit jen z datasetu s vlastnostmi - lze pomoci metody VratVlastnosti
        /// </summary>
        /// <param name="dsVlastnovsti">dataset s vlastnostmi</param>
        public DataSet VytvorNastaveniSestavy(DataSet dsVlastnovsti)
        {
            // Returned with one table per enabled flag ("Faktura", "Cerpani", "ZP"), each holding
            // one row of defaults. It stays empty when the settings table is missing or has no
            // rows.
            DataSet dsTable = new DataSet();

            int rok;
            int mesic;
            //default
            rok = DateTime.Today.Year;
            mesic = DateTime.Today.Month;
            // Year and month default to today and are replaced by "rok" and "mesic" from the first
            // row of dsVlastnovsti. A failed conversion is swallowed, and whatever was assigned
            // before it stays. Example: rok holds 2023 and mesic is DBNull, so rok becomes 2023
            // while mesic keeps the current month.
            if (dsVlastnovsti != null && dsVlastnovsti.Tables.Count > 0 && dsVlastnovsti.Tables[0].Rows.Count > 0)
            {
                try
                {
                    rok = Convert.ToInt32(dsVlastnovsti.Tables[0].Rows[0]["rok"]);
                    mesic = Convert.ToInt32(dsVlastnovsti.Tables[0].Rows[0]["mesic"]);
                }
                catch
                {

                }
            }


            DataTable dt = null;
            if (TabulkaNastaveni != null && TabulkaNastaveni.Rows.Count > 0)
            {


                // The flag columns are cast straight to bool, so a DBNull or non-bool value in
                // Faktura, Cerpani or ZP throws InvalidCastException.
                if ((bool)TabulkaNastaveni.Rows[0]["Faktura"] == true)
                { //generuj tabulku faktura

                    dt = new DataTable("Faktura");

                    // definice sloupcu tabulky
                    dt.Columns.Add("datum", typeof(string));
                    dt.Columns.Add("stranky", typeof(string));
                    dt.Columns.Add("Typ_sestavy", typeof(int));
                    dt.Columns.Add("typ_zahlavi_fa", typeof(int));
                    dt.Columns.Add("typ_hlavicky", typeof(int));
                    dt.Columns.Add("Jazyk", typeof(int));
                    dt.Columns.Add("tisk_dd", typeof(string));

                    // Create new DataRow objects and add to DataTable.
                    DataRow dr = dt.NewRow();
                    // Invoice on/off options are stored as the strings "true" and "false", not as
                    // Boolean values.
                    dr["datum"] = "true";
                    dr["stranky"] = "true";
                    dr["Typ_sestavy"] = 1;
                    dr["typ_zahlavi_fa"] = 1;
                    dr["typ_hlavicky"] = 1;
                    dr["Jazyk"] = 0;
                    dr["tisk_dd"] = "false";

                    // Add the row to the DataTable
                    dt.Rows.Add(dr);

                    //Add DataTable to DataSet.
                    dsTable.Tables.Add(dt);

                }

                if ((bool)TabulkaNastaveni.Rows[0]["Cerpani"] == true)
                { //generuj tabulku cerpani

                    dt = new DataTable("Cerpani");

                    // definice sloupcu tabulky
                    dt.Columns.Add("ZvolenoPKV", typeof(int[]));
                    dt.Columns.Add("Typ_sestavy", typeof(int));
                    dt.Columns.Add("Jazyk", typeof(int));
                    dt.Columns.Add("Pouze_cerpane", typeof(string));
                    dt.Columns.Add("Nenulove_PKV", typeof(string));
                    dt.Columns.Add("Zaokrouhlit", typeof(string));
                    dt.Columns.Add("Valorizacni_obj", typeof(string));
                    dt.Columns.Add("V_mene", typeof(string));
                    dt.Columns.Add("Str_po_obj", typeof(string));
                    dt.Columns.Add("Objednatel", typeof(int));
                    dt.Columns.Add("Rok", typeof(int));
                    dt.Columns.Add("Mesic", typeof(int));
                    dt.Columns.Add("Rok_do", typeof(int));
                    dt.Columns.Add("Mesic_do", typeof(int));
                    dt.Columns.Add("Fakturacni_misto", typeof(string));
                    dt.Columns.Add("Trideni", typeof(string));
                    dt.Columns.Add("Zahlavi", typeof(string));
                    dt.Columns.Add("vcDPH", typeof(string));
                    dt.Columns.Add("typ_struktury_obj", typeof(int));
                    dt.Columns.Add("tisk_za_akt_objekt", typeof(Boolean));
                    dt.Columns.Add("tisk_s_DPH", typeof(Boolean));
                    dt.Columns.Add("TiskZadrzne", typeof(Boolean));
                    dt.Columns.Add("velikost_fontu", typeof(int));
                    dt.Columns.Add("dle_Investora", typeof(Boolean));
                    dt.Columns.Add("tisk_dodatky_zvlast", typeof(Boolean));
                    dt.Columns.Add("Tisknout_podpisy", typeof(Boolean));
                    dt.Columns.Add("Nazev_Sestavy", typeof(string));
                    dt.Columns.Add("Barevne_zvyraznit", typeof(Boolean));
                    dt.Columns.Add("ASPE_setup_typ_tvor_zp", typeof(Boolean));
                    dt.Columns.Add("Tisk_nadrizene_obj", typeof(Boolean));
                    dt.Columns.Add("ZhotovitelVZahlavi", typeof(int));
                    dt.Columns.Add("ObjektSkladba", typeof(int));
                    dt.Columns.Add("dle_Dodavatele", typeof(Boolean));
                    dt.Columns.Add("Zvyraz_precerp_pol", typeof(Boolean));
                    dt.Columns.Add("Tisknout_OBJ_Abecedne", typeof(Boolean));
                    dt.Columns.Add("k_aktualnimu_dni", typeof(Boolean));

                    // Create new DataRow objects and add to DataTable.
                    DataRow dr = dt.NewRow();
                    dr["Typ_sestavy"] = 12;
                    dr["Jazyk"] = 0;
                    dr["Pouze_cerpane"] = "false";
                    dr["Nenulove_PKV"] = "false";
                    dr["Zaokrouhlit"] = "false";
                    dr["Valorizacni_obj"] = "false";
                    dr["V_mene"] = "false";
                    dr["Str_po_obj"] = "false";
                    dr["Objednatel"] = 0;
                    // Takes the year and month resolved above, so the recap covers the element's
                    // own period when it has one and otherwise the current month.
                    dr["Rok"] = rok;
                    dr["Mesic"] = mesic;
                    dr["Trideni"] = "znacka";
                    dr["Zahlavi"] = "true"; ;
                    dr["vcDPH"] = "true";
                    dr["typ_struktury_obj"] = 0;
                    dr["tisk_za_akt_objekt"] = false;
                    dr["tisk_s_DPH"] = false;
                    dr["TiskZadrzne"] = false;
                    dr["velikost_fontu"] = 8;
                    dr["dle_Investora"] = false;
                    dr["tisk_dodatky_zvlast"] = false;
                    dr["Tisknout_podpisy"] = false;
                    dr["Barevne_zvyraznit"] = false;
                    dr["ASPE_setup_typ_tvor_zp"] = false;
                    dr["Tisk_nadrizene_obj"] = false;
                    dr["ZhotovitelVZahlavi"] = 2;
                    dr["ObjektSkladba"] = 0;
                    dr["dle_Dodavatele"] = false;
                    dr["Zvyraz_precerp_pol"] = false;
                    dr["Tisknout_OBJ_Abecedne"] = false;
                    dr["k_aktualnimu_dni"] = false;

                    // Add the row to the DataTable
                    dt.Rows.Add(dr);

                    //Add DataTable to DataSet.
                    dsTable.Tables.Add(dt);

                }


                if ((bool)TabulkaNastaveni.Rows[0]["ZP"] == true)
                { //generuj tabulku ZP

                    dt = new DataTable("ZP");

                    // definice sloupcu tabulky
                    dt.Columns.Add("Typ_sestavy", typeof(int));
                    // Max_Pocet_Objektu is declared but not filled below, so it stays DBNull in
                    // the default row.
                    dt.Columns.Add("Nadpis_kryc", typeof(string));
                    dt.Columns.Add("Nadpis_soup", typeof(string));
                    dt.Columns.Add("Jazyk", typeof(int));
                    dt.Columns.Add("Zahlavi", typeof(string));
                    dt.Columns.Add("Zapati", typeof(string));
                    dt.Columns.Add("Podpis", typeof(string));
                    dt.Columns.Add("K_datu", typeof(string));
                    dt.Columns.Add("Subdodavatel", typeof(string));
                    dt.Columns.Add("V_mene", typeof(string));
                    dt.Columns.Add("Fakt_misto", typeof(string));
                    dt.Columns.Add("Cisl_partneru", typeof(string));
                    dt.Columns.Add("Vsechny_polozky", typeof(string));
                    dt.Columns.Add("Obch_rej", typeof(string));
                    dt.Columns.Add("Bez_podpisu", typeof(string));
                    dt.Columns.Add("Datum", typeof(string));
                    dt.Columns.Add("Rok", typeof(int));
                    dt.Columns.Add("Mesic", typeof(int));
                    dt.Columns.Add("Hromadny", typeof(string));
                    dt.Columns.Add("Trideni", typeof(string));
                    dt.Columns.Add("Trideni_new", typeof(int));
                    dt.Columns.Add("Mnozstvi_celkem", typeof(string));
                    dt.Columns.Add("Prohlaseni", typeof(string));
                    dt.Columns.Add("Max_Pocet_Objektu", typeof(int));
                    dt.Columns.Add("typ_dodavatele", typeof(int));
                    dt.Columns.Add("typ_firmy", typeof(int));
                    dt.Columns.Add("TiskZadrzne", typeof(string));
                    dt.Columns.Add("Tisk4mista", typeof(Boolean));
                    dt.Columns.Add("KrListSlovensko", typeof(Boolean));
                    dt.Columns.Add("ZamenaObjektu", typeof(Boolean));
                    dt.Columns.Add("Objednatel", typeof(int));
                    dt.Columns.Add("stredisko_MTS", typeof(Boolean));

                    DataRow dr = dt.NewRow();
                    dr["Typ_sestavy"] = 1;
                    dr["Nadpis_kryc"] = "Zjišťovací protokol o provedených pracích";
                    dr["Nadpis_soup"] = "Zjišťovací protokol o provedených pracích";
                    dr["Jazyk"] = 0;
                    dr["Zahlavi"] = "true";
                    dr["Zapati"] = "false";
                    dr["Podpis"] = "false";
                    dr["K_datu"] = "false";
                    dr["Subdodavatel"] = "false";
                    dr["V_mene"] = "true";
                    dr["Fakt_misto"] = "true";
                    dr["Cisl_partneru"] = "false";
                    dr["Vsechny_polozky"] = "false";
                    dr["Obch_rej"] = "false";
                    dr["Bez_podpisu"] = "false";
                    // Stores today's date as text in the current culture's format, including a
                    // midnight time part.
                    dr["Datum"] = DateTime.Today.Date.ToString();
                    dr["Rok"] = rok;
                    dr["Mesic"] = mesic;
                    dr["Hromadny"] = "true";
                    dr["Trideni"] = "znacka";
                    dr["Trideni_new"] = 0;
                    dr["Mnozstvi_celkem"] = "false";
                    dr["typ_dodavatele"] = 1;
                    dr["typ_firmy"] = 1;
                    dr["TiskZadrzne"] = "false";
                    dr["Tisk4mista"] = "false";
                    dr["KrListSlovensko"] = "false";
                    dr["ZamenaObjektu"] = "false";
                    dr["Objednatel"] = 0;
                    dr["stredisko_MTS"] = "false";

                    // Add the row to the DataTable
                    dt.Rows.Add(dr);

                    //Add DataTable to DataSet.
                    dsTable.Tables.Add(dt);

                }


            }


            return dsTable;

        }
        /// <summary>
        /// vytváří datasety pro fakturu, čerpání a zjišťovací protokol
        /// </summary>
        public DataSet[] VytvorDataSet()
        {

            // Slots have fixed meanings (0 invoice, 1 recap, 2 ZP). A slot stays null when its
            // flag is off, so callers test each slot before using the matching sub-report field.
            DataSet[] ret = new DataSet[3];

            DataSet ds;



            if (TabulkaNastaveni != null && TabulkaNastaveni.Rows.Count > 0)
            {

                DataSet dsVlastnovsti = null;
                // Year and month are fetched from the element only when the recap or the ZP part
                // is wanted. The element must implement IFakturace here, or the cast throws.
                if ((bool)TabulkaNastaveni.Rows[0]["Cerpani"] == true || (bool)TabulkaNastaveni.Rows[0]["ZP"] == true)
                {
                    dsVlastnovsti = (DataSet)((IFakturace)prvekVlastnost).VratVlastnosti(new string[] { "rok", "mesic" });
                }

                ds = VytvorNastaveniSestavy(dsVlastnovsti);

                if ((bool)TabulkaNastaveni.Rows[0]["Faktura"] == true && ds != null && ds.Tables.Contains("Faktura"))
                {
                    // The invoice sub-report is requested for the element itself. Recap and ZP are
                    // requested for its enclosing variant.
                    sesFaktura = (InvoiceTorladorReport)TiskoveObjektyClient.VratTiskObjekt(TISK_TYP_SESTAVY.tsFaktura, "7.7", prvekVlastnost);

                    // Clone copies only the schema. The default row is copied in through
                    // ItemArray, so the sub-report gets its own table and ds is left untouched.
                    DataTable dtFa = ds.Tables["Faktura"].Clone();
                    dtFa.Rows.Add(ds.Tables["Faktura"].Rows[0].ItemArray);

                    dtFa.TableName = "Parametry";

                    sesFaktura.TabulkaNastaveni = dtFa;
                    DataSet dtF = sesFaktura.VytvorDataSet();

                    // Passed by reference, so the slot receives whatever data set UpravCoMuzes
                    // leaves in dtF.
                    UpravCoMuzes(ref dtF);

                    ret[0] = dtF;
                }

                if ((bool)TabulkaNastaveni.Rows[0]["Cerpani"] == true && ds != null && ds.Tables.Contains("Cerpani"))
                {
                    IPrvek vp = prvekVlastnost;
                    // Climbs Parent links until an IVarianta is reached. If the chain ends in null
                    // first, vp.Parent throws NullReferenceException.
                    while (!(vp is IVarianta))
                    {
                        vp = vp.Parent;
                    }

                    // The recap is built for the variant, not for the selected element.
                    sesCerpani = (CostRecapReport)TiskoveObjektyClient.VratTiskObjekt(TISK_TYP_SESTAVY.tsCerpani, "6.2", vp);

                    DataTable dtC = ds.Tables["Cerpani"].Clone();
                    dtC.Rows.Add(ds.Tables["Cerpani"].Rows[0].ItemArray);

                    dtC.TableName = "Parametry";

                    sesCerpani.TabulkaNastaveni = dtC;
                    DataSet dtC2 = sesCerpani.VytvorDataSet();

                    UpravCoMuzes(ref dtC2);

                    ret[1] = dtC2;
                }


                if ((bool)TabulkaNastaveni.Rows[0]["ZP"] == true && ds != null && ds.Tables.Contains("ZP"))
                {
                    IPrvek vp = prvekVlastnost;
                    while (!(vp is IVarianta))
                    {
                        vp = vp.Parent;
                    }

                    sesZP = (MonthlyDrawdownReport)TiskoveObjektyClient.VratTiskObjekt(TISK_TYP_SESTAVY.tsZjistovaciProtokol, "6.1", vp);

                    DataTable dt1 = ds.Tables["ZP"].Clone();

                    dt1.Rows.Add(ds.Tables["ZP"].Rows[0].ItemArray);

                    dt1.TableName = "Parametry";

                    sesZP.TabulkaNastaveni = dt1;
                    DataSet dtZ = sesZP.VytvorDataSet();

                    UpravCoMuzes(ref dtZ);

                    // Drops protocol rows whose kod is listed in the settings column "Vyber". That
                    // column must hold an ArrayList of ints.
                    if (dtZ != null && dtZ.Tables.Contains("ZP"))
                    {
                        // Each listed code removes only the first matching row, and codes with no
                        // match are ignored. Example: Vyber {3, 3, 7} with two rows of kod 3 and
                        // none of 7 removes both kod-3 rows.
                        foreach (int i in (System.Collections.ArrayList)TabulkaNastaveni.Rows[0]["Vyber"])
                        {
                            // The filter is built from an int, so it needs no quoting.
                            DataRow[] drs = dtZ.Tables["ZP"].Select(string.Format("kod = {0}", i));
                            if (drs.Length > 0)
                            {
                                dtZ.Tables["ZP"].Rows.Remove(drs[0]);
                            }
                        }
                    }

                    ret[2] = dtZ;
                }

            }

            return ret;
        }
        #endregion

        #region implementovane metody abstraktni tridy TiskSestavyCrystal

        public override void ShowOnScreen()
        {
            //Náhled obrazovky
            DataSet[] ds = VytvorDataSet();

            // One modal preview window receives up to three sources, one per part. A part whose
            // slot is null leaves its source unset.
            frmTiskPreview fp = new frmTiskPreview(true);

            // SetDataSource must run before the report is handed to the viewer, or the viewer
            // shows the report without this data.
            if (ds[0] != null)
            {
                ((ReportDocument)sesFaktura.Report).SetDataSource(ds[0]);
                fp.ReportSourceFakturace = sesFaktura.Report;
            }

            if (ds[1] != null)
            {
                ((ReportDocument)sesCerpani.Report).SetDataSource(ds[1]);
                fp.ReportSourceRekapitulace = sesCerpani.Report;
            }

            if (ds[2] != null)
            {
                ((ReportDocument)sesZP.Report).SetDataSource(ds[2]);
                fp.ReportSourceZP = sesZP.Report;
            }

            fp.ShowDialog();
        }
        public override void NaTiskarnu()
        {

            // Any failure, including one while building the data, ends in a plain message box
            // showing the exception text.
            try
            {
                // Data is built before the printer dialog opens, so cancelling still costs the
                // full data query.
                DataSet[] ds = VytvorDataSet();

                PrintDialog pd = new PrintDialog();


                pd.Document = new PrintDocument();
                pd.ShowHelp = true;


                if (pd.ShowDialog() == DialogResult.OK)
                {
                    // Each part is sent as a separate job with the same copies and page range,
                    // uncollated. For example, pages 1–2 print pages 1–2 of every selected part.
                    if (ds[0] != null)
                    {
                        ((ReportDocument)sesFaktura.Report).SetDataSource(ds[0]);
                        ((ReportDocument)sesFaktura.Report).PrintToPrinter(pd.PrinterSettings.Copies, false, pd.PrinterSettings.FromPage, pd.PrinterSettings.ToPage);
                    }

                    if (ds[1] != null)
                    {
                        ((ReportDocument)sesCerpani.Report).SetDataSource(ds[1]);
                        ((ReportDocument)sesCerpani.Report).PrintToPrinter(pd.PrinterSettings.Copies, false, pd.PrinterSettings.FromPage, pd.PrinterSettings.ToPage);
                    }

                    if (ds[2] != null)
                    {
                        ((ReportDocument)sesZP.Report).SetDataSource(ds[2]);
                        ((ReportDocument)sesZP.Report).PrintToPrinter(pd.PrinterSettings.Copies, false, pd.PrinterSettings.FromPage, pd.PrinterSettings.ToPage);
                    }

                }


            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        public override void DoPdf()
        {
            // Each file format delegates to ExportCR with its own dialog filter and extension.
            // HTML export uses its own path instead.
            ExportCR(ExportFormatType.PortableDocFormat, "Adobe Acrobat files (*.pdf)|*.pdf", ".pdf");
        }
        public override void ExportXls()
        {
            ExportCR(ExportFormatType.Excel, "Microsoft Excel files (*.xls)|*.xls", ".xls");

        }
        public override void DoDoc()
        {
            ExportCR(ExportFormatType.WordForWindows, "Microsoft Word files (*.doc)|*.doc", ".doc");
        }
        public override void ExportRtf()
        {
            ExportCR(ExportFormatType.RichText, "Rich text files (*.rtf)|*.rtf", ".rtf");
        }
        public override void ExportHtml(PARAMETRY NastaveniTisku)
        {
            try
            {


                // Fixed-drive roots such as "C:\" are collected for the path check below.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                System.Collections.ArrayList pevneDisky = new System.Collections.ArrayList();

                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Fixed)
                    {
                        pevneDisky.Add(d.ToString());

                    }
                }

                DataSet[] ds = VytvorDataSet();

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                // When PELDARIATS is set, no starting folder is given. Any chosen path starting
                // with a fixed-drive root is rejected with a message and the dialog reopens. The
                // loop ends when the user picks another location or cancels.
                if (!Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                    saveFileDialog1.InitialDirectory = "C:\\";

                saveFileDialog1.Filter = "HTML files (*.htm)|*.htm";
                saveFileDialog1.ValidateNames = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.AddExtension = true;

                DialogResult dlgres = saveFileDialog1.ShowDialog();

                if (Tools.SdileneObjekty.ModulASPESpravce.PELDARIATS)
                {
                    bool ok = false;
                    while (!ok && dlgres == DialogResult.OK)
                    {
                        ok = true;
                        foreach (string s in pevneDisky)
                        {
                            if (saveFileDialog1.FileName.StartsWith(s))
                            {
                                MessageBox.Show(StringResource.GetDBString("strTSServer"), StringResource.GetString("StrASPE9"), MessageBoxButtons.OK);
                                ok = false;
                                break;
                            }

                        }
                        if (!ok)
                            dlgres = saveFileDialog1.ShowDialog();
                    }
                }

                if (dlgres.Equals(DialogResult.OK))
                {
                    string jmenoSouboru = saveFileDialog1.FileName.Trim();
                    // The chosen name is cut at the last ".htm", and each part gets its own file
                    // with a suffix; for example "C:\out\bill.htm" gives
                    // "C:\out\bill_Faktura.htm", "C:\out\bill_Rekapitulace.htm" and
                    // "C:\out\bill_ZP.htm". A name without ".htm" makes Substring throw, which the
                    // catch reports as a failed export.
                    string jmenoAdresare = jmenoSouboru.Substring(0, jmenoSouboru.LastIndexOf(".htm", StringComparison.OrdinalIgnoreCase));

                    if (ds[0] != null)
                    {
                        ((ReportDocument)sesFaktura.Report).SetDataSource(ds[0]);
                        tiskniDoHTML(NastaveniTisku, string.Format(@"{0}{1}{2}", jmenoAdresare, "_Faktura", ".htm"), sesFaktura.Report);
                    }

                    if (ds[1] != null)
                    {
                        ((ReportDocument)sesCerpani.Report).SetDataSource(ds[1]);
                        tiskniDoHTML(NastaveniTisku, string.Format(@"{0}{1}{2}", jmenoAdresare, "_Rekapitulace", ".htm"), sesCerpani.Report);
                    }

                    if (ds[2] != null)
                    {
                        ((ReportDocument)sesZP.Report).SetDataSource(ds[2]);
                        tiskniDoHTML(NastaveniTisku, string.Format(@"{0}{1}{2}", jmenoAdresare, "_ZP", ".htm"), sesZP.Report);
                    }
                }
            }
            catch
            {
                MessageBox.Show(Resource.VratString("resource_PS", "strExportSelhal"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(Resource.VratString("resource_PS", "strExportUspesny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        /// <summary>
        /// Exports one report to an HTML file, then pulls its output back out of any new
        /// subfolders. A folder listing taken before Export tells which subfolders the export
        /// itself created.
        /// </summary>
        private void tiskniDoHTML(PARAMETRY NastaveniTisku, string jmenoSouboru, ReportClass Report)
        {
            HTMLFormatOptions htmlfrmtOp = new HTMLFormatOptions();
            ExportOptions expOp = new ExportOptions();

            DiskFileDestinationOptions dddOp = new DiskFileDestinationOptions();

            htmlfrmtOp.HTMLFileName = jmenoSouboru;
            // The separate-pages option takes its value from the doJednohoSouboru setting.
            htmlfrmtOp.HTMLEnableSeparatedPages = NastaveniTisku.doJednohoSouboru;
            htmlfrmtOp.HTMLHasPageNavigator = false;

            Report.ExportOptions.FormatOptions = htmlfrmtOp;

            dddOp.DiskFileName = jmenoSouboru;

            Report.ExportOptions.DestinationOptions = dddOp;

            Report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            Report.ExportOptions.ExportFormatType = ExportFormatType.HTML40;

            // Removing the file name from the full path leaves its folder with a trailing
            // separator. Example: "C:\out\bill_ZP.htm" gives "C:\out\".
            string[] puvodniAdresare = Directory.GetDirectories(jmenoSouboru.Replace(Path.GetFileName(jmenoSouboru), ""));
            Report.Export();

            string jmenoSouboruBezAdresare = Path.GetFileName(jmenoSouboru);
            string jmenoAdresare = jmenoSouboru.Replace(jmenoSouboruBezAdresare, "");
            // Images from every part are gathered into one "images" folder beside the chosen file.
            // A same-named image from a later part overwrites an earlier one.
            string puvodniNazevAdresareObrazku = jmenoAdresare + "images";
            string[] adresare = Directory.GetDirectories(jmenoAdresare);
            for (int i = 0; i < adresare.Length; i++)
            {
                // search directory for target file
                string[] soubory = Directory.GetFiles(adresare[i], jmenoSouboruBezAdresare);

                // Any subdirectory the export created in the target folder holding exactly one file
                // with this name is treated as export output and deleted once processed.
                if (soubory.Length == 1 && Array.IndexOf(puvodniAdresare, adresare[i]) < 0) // only update if found exactly one file
                {
                    // The found file is rewritten line by line as UTF-16 into index_new.htm and
                    // then copied over the target path. Line endings end up as the platform
                    // default.
                    StreamReader sr = new StreamReader(soubory[0]);
                    StreamWriter sw = new StreamWriter(adresare[i] + "\\index_new.htm", false, Encoding.Unicode);
                    string radek;

                    while ((radek = sr.ReadLine()) != null)
                    {
                        sw.WriteLine(radek);
                    }

                    sr.Close();
                    sw.Close();

                    File.Copy(adresare[i] + "\\index_new.htm", jmenoSouboru, true);

                    string adresarObrazku = adresare[i] + "\\images";
                    if (Directory.Exists(adresarObrazku))
                    {
                        string[] obrazky = Directory.GetFiles(adresarObrazku,"*.*");
                        if (!Directory.Exists(puvodniNazevAdresareObrazku))
                            Directory.CreateDirectory(puvodniNazevAdresareObrazku);

                        foreach (string s in obrazky)
                            File.Copy(s, puvodniNazevAdresareObrazku + "\\" + Path.GetFileName(s), true);

                    }

                    // The whole subfolder, including its copied images and index_new.htm, is
                    // deleted recursively once its content has been moved.
                    Directory.Delete(adresare[i], true);
                }
            }
        }

        /// <summary>
        /// Writes each available part to its own file. The chosen name is cut at the last
        /// occurrence of koncovka (ignoring case) and a suffix is added. Example: "D:\x\report.PDF"
        /// with ".pdf" gives "D:\x\report_Faktura.pdf", "_Rekapitulace.pdf" and "_ZP.pdf". This
        /// method catches no exceptions, so failures reach the caller.
        /// </summary>
        private void ExportCR(ExportFormatType typ, string jakeTypy, string koncovka)
        {
            // Data is built before the dialog, so a cancel still runs the full data query.
            DataSet[] ds = VytvorDataSet();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = "C:\\";
            saveFileDialog1.Filter = jakeTypy;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.AddExtension = true;

            // The dialog is owned by the shared application form, so it stays on top of it.
            if (saveFileDialog1.ShowDialog(Tools.SdileneObjekty.AppForm).Equals(DialogResult.OK))
            {
                string jmenoSouboru = saveFileDialog1.FileName.Trim();
                string jmenoAdresare = jmenoSouboru.Substring(0, jmenoSouboru.LastIndexOf(koncovka, StringComparison.OrdinalIgnoreCase));

                if (ds[0] != null)
                {
                    ((ReportDocument)sesFaktura.Report).SetDataSource(ds[0]);
                    ((ReportDocument)sesFaktura.Report).ExportToDisk(typ, string.Format(@"{0}{1}{2}", jmenoAdresare, "_Faktura", koncovka));;
                }

                if (ds[1] != null)
                {
                    ((ReportDocument)sesCerpani.Report).SetDataSource(ds[1]);
                    ((ReportDocument)sesCerpani.Report).ExportToDisk(typ, string.Format(@"{0}{1}{2}", jmenoAdresare, "_Rekapitulace", koncovka));
                }

                if (ds[2] != null)
                {
                    ((ReportDocument)sesZP.Report).SetDataSource(ds[2]);
                    ((ReportDocument)sesZP.Report).ExportToDisk(typ, string.Format(@"{0}{1}{2}", jmenoAdresare, "_ZP", koncovka));
                }

            }

        }


        #endregion

    }
}

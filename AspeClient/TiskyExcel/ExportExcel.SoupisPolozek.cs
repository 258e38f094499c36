/*
 * Exports a data set to spreadsheet files through Aspose.Cells, after the user picks a target path
 * and file type in frmTiskyExcel_ASPOSE. The report type read from the Parametry table chooses one
 * of two modes: a single workbook filled by ExportToExcel3861, or a per-object mode where
 * ExportToExcel3862 adds one worksheet for each row of Objekty. Both modes work on the shared
 * AsposeBook field. That field must hold a fresh workbook before either builder is called, and it
 * is saved afterwards in the format that matches the dialog's filter index. In the per-object mode
 * the output is split over several numbered files, so that no workbook holds more than about 250
 * object sheets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Aspose.Cells;

#pragma warning disable 1591

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Export Soupis pr
    /// </summary>
    public partial class ExportExcel
    {

        /// <summary>
        /// Hlavní metoda exportu do Excelu pro sestavy
        /// </summary>
        /// <param name="_ds">Datová sada</param>
        public void ExportWorkbookWithDialog(System.Data.DataSet _ds)
        {
            DataSet ds = _ds;

            // Nothing happens, not even the dialog, unless the data set has a second table with at
            // least one row. The report type then comes from the first Parametry row: 1 writes one
            // combined workbook and 2 writes one sheet per object. Any other value shows the
            // dialog but writes no file and shows no message.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                int typSestavy = System.Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]);
                string cesta = "";

                frmTiskyExcel_ASPOSE od = new frmTiskyExcel_ASPOSE();

                // Cancelling the dialog ends the export with no file and no message.
                if (od.ShowDialog() == DialogResult.OK)
                {
                    cesta = od.Path;
                    int typSouboru = od.FilterIndex;

                    // The licence is set before any workbook is built or saved in this run.
                    Nastav_licenci_ASPOSE();
                    
                    AsposeBook = new Aspose.Cells.Workbook();
                    int j = 1;

                    switch (typSestavy)
                    {
                        case
                            1:
                            AsposeBook = new Aspose.Cells.Workbook();
                            string nazev = "Objekty";
                            // The fixed sheet name is passed through KontrolaNazvuListu, and its
                            // returned value is the name used from here on.
                            nazev = KontrolaNazvuListu(nazev);
                            KontrolaNazvu(nazev);

                            string cestaExcel = cesta;
                            // ExportToExcel3861 writes into the shared AsposeBook, so it has to
                            // run after the workbook above has been created.
                            ExportToExcel3861(ds);

                            // With an empty path nothing is saved, yet the completion message
                            // below is still shown.
                            if (cestaExcel != String.Empty)
                            {
                                try
                                {
                                    // The dialog's filter index picks the format: 1 is Excel
                                    // 97–2003, 2 is xlsx, 3 is ODS, and any other value falls back
                                    // to Excel 97–2003.
                                    switch (typSouboru)
                                    {
                                        case
                                            1:
                                            AsposeBook.Save(cestaExcel, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                        case
                                            2:
                                            AsposeBook.Save(cestaExcel, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                            break;
                                        case 3:
                                            AsposeBook.Save(cestaExcel, Aspose.Cells.SaveFormat.Ods);
                                            break;
                                        default:
                                            AsposeBook.Save(cestaExcel, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                    }
                                }
                                catch
                                {
                                    // A failed save reports the error and returns, so the
                                    // completion message is not shown.
                                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }

                            j++;

                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            break;

                        case
                            2:

                            string cestaExcel2 = cesta;
                            // This list holds the sheet names used so far across the whole export
                            // and is never cleared between files, so a name that appeared in an
                            // earlier file still forces a suffix in a later one.
                            System.Collections.ArrayList _uzJeNazev = new System.Collections.ArrayList();
                            // pocitadlo counts the sheets in the current workbook, and pocitadlo2
                            // numbers the follow-up files.
                            int pocitadlo = 0;
                            int pocitadlo2 = 0;

                            foreach (DataRow dr in ds.Tables["Objekty"].Rows)
                            {
                                System.Collections.ArrayList _listFunkci = new System.Collections.ArrayList();
                                _listFunkci.Add((int)dr["kod_vety"]);

                                // A file is closed once the counter has reached 250. Rows 1 to 250
                                // give the first file 250 sheets, and row 251 triggers the save
                                // before its own sheet is added. Because the counter restarts at 0
                                // on that row, each later file takes 251 sheets.
                                if (pocitadlo == 250)
                                {
                                    // A new Aspose workbook starts with one default sheet, and the
                                    // object sheets are added after it. Removing index 0 therefore
                                    // leaves only the sheets written by ExportToExcel3862.
                                    AsposeBook.Worksheets.RemoveAt(0);

                                    if (cestaExcel2 != String.Empty)
                                    {
                                        try
                                        {
                                            switch (typSouboru)
                                            {
                                                case
                                                    1:
                                                    AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                                    break;
                                                case
                                                    2:
                                                    AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                                    break;
                                                case 3:
                                                    AsposeBook.Save(cestaExcel2, Aspose.Cells.SaveFormat.Ods);
                                                    break;
                                                default:
                                                    AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                        // Unlike the final save, a failed intermediate save only
                                        // shows the error, and the export carries on with the next
                                        // file.
                                        MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    }

                                    // A fresh workbook and a new file name take over for the rows
                                    // that follow.
                                    AsposeBook = new Aspose.Cells.Workbook();
                                    string pocitadlo2str = pocitadlo2.ToString();
                                    // The next name puts _ and the file number before the last
                                    // dot-separated part, so dots earlier in the path are kept.
                                    // For example, soupis.xlsx with pocitadlo2 = 0 becomes
                                    // soupis_0.xlsx. Because the base is the current name, the
                                    // second split then gives soupis_0_1.xlsx.
                                    string[] strCesta = cestaExcel2.Split(new char[] { '.' });

                                    if (j > 0)
                                    {
                                        cestaExcel2 = strCesta[0];
                                        for (int i = 1; i < strCesta.Length - 1; i++)
				                        {
			                                cestaExcel2 = cestaExcel2 + "." + strCesta[i];
				                        }

					                    cestaExcel2 = cestaExcel2 + "_" + pocitadlo2str + "." + strCesta[strCesta.Length - 1];

                                    }
                                    
                                    // kontrola existence názvu souboru
                                    bool _flExist2 = true;

                                    // While a file of that name already exists, _ is added before
                                    // the extension until the name is free: soupis_0.xlsx becomes
                                    // soupis_0_.xlsx, then soupis_0__.xlsx.
                                    while (_flExist2)
                                    {
                                        FileInfo _fileExport = new FileInfo(cestaExcel2);

                                        if (_fileExport.Exists)
                                        {
                                            string _extenze = _fileExport.Extension;
                                            string _cesta = _fileExport.FullName;
                                            cestaExcel2 = _cesta.Remove(_cesta.Length - _extenze.Length, _extenze.Length) + "_" + _fileExport.Extension;
                                        }
                                        else
                                        {
                                            _flExist2 = false;
                                        }
                                    }

                                    
                                    // The counter restarts at 0 for the row that caused the split,
                                    // and that row's sheet goes into the new workbook.
                                    pocitadlo = 0;
                                    pocitadlo2++;
                                }
                                else
                                {
                                    // The counter goes up before the row's sheet is added, so it
                                    // equals the number of sheets in the current file once that
                                    // sheet is written.
                                    pocitadlo++;
                                }

                                string nazev2 = dr["znacka"].ToString();
                                
                                // An object with a blank znacka gets the name List 1. Further
                                // blank objects then differ only through the duplicate suffix
                                // added below.
                                if (nazev2.Trim() == "")
                                {
                                    nazev2 = "List 1";
                                }

                               nazev2 =  KontrolaNazvuListu(nazev2);

                                // kontrola existence názvu listu
                                bool _flExist = true;
                                // Appends _ until the name is not yet in _uzJeNazev, then records
                                // it. If two rows both come out as SO 01, the second becomes SO
                                // 01_ and a third would become SO 01__.
                                while (_flExist)
                                {
                                    if (_uzJeNazev.Contains(nazev2))
                                    {
                                        nazev2 = nazev2 + "_";
                                    }
                                    else
                                    {
                                        _uzJeNazev.Add(nazev2);
                                        _flExist = false;
                                    }
                                }

                        // Adds and fills this object's sheet in the current AsposeBook under the
                        // unique name chosen above.
                        ExportToExcel3862(ds, nazev2, pocitadlo, dr);
                        j++;
                            }

                            // Drops the default first sheet of the last workbook. If Objekty had
                            // no rows, the workbook is now empty, so the check below skips both
                            // the save and the message.
                            AsposeBook.Worksheets.RemoveAt(0);
                            
                            // The completion message appears only when this last file was actually
                            // saved.
                            if (cestaExcel2 != String.Empty && AsposeBook.Worksheets.Count > 0)
                            {
                                try
                                {
                                    switch (typSouboru)
                                    {
                                        case
                                            1:
                                            AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                        case
                                            2:
                                            AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                            break;
                                        case 3:
                                            AsposeBook.Save(cestaExcel2, Aspose.Cells.SaveFormat.Ods);
                                            break;
                                        default:
                                            AsposeBook.Save(cestaExcel2, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                            break;
                                    }
                                }
                                catch
                                {
                                    // A failed final save shows the error and returns before the
                                    // completion message.
                                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                try
                                {
                                    MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                                }
                                catch
                                {
                                    MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
                                }
                            }

                            break;
                    }
                }
            }
        }
    }
}

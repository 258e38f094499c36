/*
 * Exports a report dataset to a spreadsheet file. It first checks that the third table has rows
 * and, for report type 11, that a filtered view of that table is non-empty. It then asks the user
 * for a path and format through a dialog, sets the Aspose licence and fills the shared AsposeBook
 * with ExportChangeSummary or ExportToExcel321. Finally it saves the workbook in the chosen format
 * and tries to open the saved file, reporting missing data, save errors and open failures in
 * message boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeShared;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;
namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Expects a "Parametry" table whose first row holds Typ_sestavy and, for type 11,
        /// JenSchvalene; these are read without any checks, so a missing table or value throws
        /// instead of showing a message.
        /// </summary>
        public void ExportReport2(DataSet _ds)
        {
            // The table is taken by position, so the dataset needs at least three tables;
            // otherwise the "no data" message in the else branch is shown.
            if (((_ds != null && _ds.Tables.Count > 2)) && (_ds.Tables[2] != null && _ds.Tables[2].Rows.Count > 0))
            {
                if (System.Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                {
                   
                    // The view only serves as an emptiness check; it is not passed to the export
                    // methods below.
                    DataView oView = new DataView();
                    // When JenSchvalene is true, only rows whose poradi equals 'A' count;
                    // otherwise every row with kod above zero counts.
                    if(Convert.ToBoolean(_ds.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                    {
                        oView= new DataView(_ds.Tables[2], @"poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        oView = new DataView(_ds.Tables[2], @"kod>0", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
                    }
                    if (oView.Count < 1)
                    {
                        MessageBox.Show("Pro danou sestavu nejsou data", "Aspe", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                string sPath = "";

                frmTiskyExcel_ASPOSE oFrmExportExcel = new frmTiskyExcel_ASPOSE();


                // The filter is set before the dialog is shown, so the format choices it offers
                // line up with the FilterIndex values handled in the switch.
                oFrmExportExcel.NastavFiltrExcel10();
                if (oFrmExportExcel.ShowDialog() == DialogResult.OK)
                {
                    sPath = oFrmExportExcel.Path;

                    int FilterIndex = oFrmExportExcel.FilterIndex;

                    // The licence is set before either export method builds AsposeBook.
                    Nastav_licenci_ASPOSE();
                    string sPathNew = sPath;
                    // The same type-11 test as above picks which method fills AsposeBook.
                    if (System.Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                    {
                        ExportChangeSummary(_ds);
                    }
                    else
                    {
                        ExportToExcel321(_ds);
                    }

                    // An empty path or a workbook with no worksheets skips both saving and opening
                    // without any message.
                    if (sPathNew != string.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // FilterIndex 1 saves as xlsx, 2 as the Excel 97–2003 format and 3 as
                            // ODS; any other value falls back to xlsx.
                            switch (FilterIndex)
                            {
                                case 1:
                                    AsposeBook.Save(sPathNew,
                                        new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 2:
                                    AsposeBook.Save(sPathNew,
                                        new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 3:
                                    AsposeBook.Save(sPathNew, Aspose.Cells.SaveFormat.Ods);
                                    break;
                                default:
                                    AsposeBook.Save(sPathNew,
                                        new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                            }

                        }
                        catch (Exception ex)
                        {
                            // A failed save shows its message and returns, so the open step below
                            // is skipped.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                            return;
                        }

                        try
                        {
                            // The completion message blocks until it is dismissed, and only then
                            // is the file opened with its associated application.
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                        try
                        {
                            // A failure here is caught by the inner handler, while the outer catch
                            // covers the message box and resource lookup; both show the same text,
                            // but the inner one uses a literal "Info" caption.
                            System.Diagnostics.Process.Start(sPathNew);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                                "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),
                            StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
    }
}

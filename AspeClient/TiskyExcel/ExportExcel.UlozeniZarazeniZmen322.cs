/*
 * Exports a report held in a DataSet to a spreadsheet file the user picks, then opens it. The data
 * is read from the table at index 2, and the report type comes from the "Parametry" table. For
 * report type 11, the rows are checked before the dialog is shown, and the sheets are then built
 * into the shared AsposeBook by BuildSummaryWorkbook. The workbook is saved in the chosen format,
 * success is announced, and the file is opened with the shell.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using Aspose.Cells;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;




namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region Export322TORLADOR

        public void ExportReportToExcel2(DataSet _ds)
        {
            // The report's rows come from the table at index 2; when the DataSet is null or that
            // table is empty, the else branch shows a no-data message.
            if (_ds != null && _ds.Tables.Count > 0 && _ds.Tables[2] != null && _ds.Tables[2].Rows.Count > 0)
            {
                string pathTmp;
                if (Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                {
                    DataView dvTmp = new DataView();
                    // With JenSchvalene set, only rows whose poradi is 'A' count; otherwise any
                    // row with kod above zero counts. The view is used only to check that rows
                    // exist.
                    if (Convert.ToBoolean(_ds.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                        dvTmp = new DataView(_ds.Tables[2], "poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
                    else
                        dvTmp = new DataView(_ds.Tables[2], "kod>0", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);

                    if (dvTmp.Count < 1)
                    {
                        MessageBox.Show("Pro danou sestavu nejsou data", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                string nazevSouboru = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                // Configures the dialog's file-type filter; its FilterIndex later chooses the save
                // format.
                frm.NastavFiltrExcel10();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    nazevSouboru = frm.Path;
                    int verzeExcelu = frm.FilterIndex;
                    // The Aspose license is applied before the workbook is built and saved.
                    Nastav_licenci_ASPOSE();
                    pathTmp = nazevSouboru;
                    if (Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                        BuildSummaryWorkbook(_ds);

                    // When the path is empty or AsposeBook has no worksheets, nothing is saved and
                    // no message is shown.
                    if (pathTmp != string.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // FilterIndex 1 saves as xlsx, 2 as Excel 97-2003, and 3 as ODS. Any
                            // other value, for example 0, falls back to xlsx.
                            switch (verzeExcelu)
                            {
                                case 1:
                                    AsposeBook.Save(pathTmp, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 2:
                                    AsposeBook.Save(pathTmp, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 3:
                                    AsposeBook.Save(pathTmp, SaveFormat.Ods);
                                    break;

                                default:
                                    AsposeBook.Save(pathTmp, new XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed save is reported and the export ends, so success is not
                            // announced and the file is not opened.
                            MessageBox.Show(ex.Message);
                            return;
                        }

                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aldemex");
                            try
                            {
                                // Starting the file path opens it in whatever application the
                                // system associates with it. A failure here gets its own message
                                // and does not undo the save.
                                Process.Start(pathTmp);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            // Catches failures outside the inner open attempt, such as a failure
                            // while showing the success message.
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        #endregion
        
    }
}

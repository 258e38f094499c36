/*
 * Exports a report data set to an Excel file chosen by the user. It first checks that the third
 * table has rows, and for report type 11 also that a filtered view of that table is not empty,
 * before showing a save dialog. Report type selects which builder fills AsposeBook, the workbook
 * held by the class. That workbook is then saved in the format matching the dialog's filter index
 * and opened with the file's associated application. Failures are reported by message boxes rather
 * than thrown.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// uložit sestavu do excelu ze sestavy Změna 3.2.0 a 3.2.0nak
        /// </summary>
        /// <param name="_ds"></param>
        public void ExportDataSetToExcel(DataSet _ds)
        {
            // The data set needs at least three tables and rows in the one at index 2, otherwise
            // the else branch shows the no-data message; the "Parametry" table gets no such check,
            // so it must exist with at least one row.
            if (_ds != null && _ds.Tables.Count > 2 && _ds.Tables[2] != null && _ds.Tables[2].Rows.Count > 0)
            {


                //kontrola existence dat na obrazovce - teprve potom umožním vytisknout data
                if (Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                {
                    // The view serves only to count matching rows and is not passed on, so its
                    // sort order has no effect.
                    DataView dvw = new DataView();
                    // With JenSchvalene true only rows whose poradi is 'A' count; otherwise rows
                    // with kod greater than zero.
                    if (Convert.ToBoolean(_ds.Tables["Parametry"].Rows[0]["JenSchvalene"]))
                    {
                        dvw = new DataView(_ds.Tables[2], "poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid",
                        DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        dvw = new DataView(_ds.Tables[2], "kod>0", "poradi,schvaleno, znacka, cesta_trid",
                        DataViewRowState.CurrentRows);    
                    }                    

                    // For example, if every row has kod 0 and JenSchvalene is false, the view is
                    // empty and the export stops before the dialog opens.
                    if (dvw.Count < 1)
                    {
                        MessageBox.Show("Pro danou sestavu nejsou data", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }


                string sCesta;
                frmTiskyExcel_ASPOSE dlg = new frmTiskyExcel_ASPOSE();
                dlg.NastavFiltrExcel10();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    sCesta = dlg.Path;

                    // The filter index picks the save format below: 2 saves as Excel 2002, 3 as
                    // macro-enabled xlsm, and 1 or any other value as Excel 97-2003.
                    int _typsouboru = dlg.FilterIndex;


                    // The licence is set before the builders touch the workbook.
                    Nastav_licenci_ASPOSE();
                    string FileName = sCesta;

                    // Same Typ_sestavy test as above: 11 builds the summary layout, every other
                    // type the 3.2.0 layout.
                    if (Convert.ToInt32(_ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                    {
                        ExportSummaryToExcel2(_ds);
                    }
                    else
                    {
                        ExportToExcel320(_ds);
                    }

                    // An empty path or a workbook without worksheets skips saving and opening
                    // without any message.
                    if (FileName != string.Empty && this.AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            switch (_typsouboru)
                            {
                                case 1:
                                    AsposeBook.Save(FileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    AsposeBook.Save(FileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel2002));
                                    break;
                                case 3:
                                    AsposeBook.Save(FileName, Aspose.Cells.SaveFormat.Xlsm);
                                    break;
                                default:
                                    AsposeBook.Save(FileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A save error is shown and ends the export, so the opening step is
                            // skipped.
                            MessageBox.Show(ex.Message);
                            return;
                        }
                        try
                        {
                            // The success message comes first, and Process.Start then opens the
                            // saved file; the outer catch shows the open-failed message, titled
                            // with the "Info" resource, if anything in this block throws past the
                            // inner catch.
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            try
                            {
                                Process.Start(FileName);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
    }
}

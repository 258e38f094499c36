/*
 * Both methods export a report from a DataSet to a spreadsheet file. Each first checks that its
 * source table has rows, then shows a save dialog, and calls the licensing method only after the
 * user confirms. A report builder then fills the shared AsposeBook workbook, which is saved in the
 * format chosen by the dialog's filter index. Finally the user is told and the file is opened. The
 * builder must run before the save, because the save reads whatever worksheets the builder left in
 * AsposeBook.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;

using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Needs at least three tables and uses the one at index 2 as the data check. A "Parametry"
        /// table must also be present, since its first row chooses the builder.
        /// </summary>
        public void ExportSecondTableReport(DataSet _ds)
        {
            DataSet ds = _ds;

            // The count test runs before Tables[2] is indexed, so a DataSet with only two tables
            // gets the no-data message instead of an exception.
            if (ds != null && ds.Tables.Count > 2 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
            {
                string path = "";

                frmTiskyExcel_ASPOSE ex = new frmTiskyExcel_ASPOSE();
                //Excel 2010
                ex.NastavFiltrExcel10();


                DialogResult dr = ex.ShowDialog();
                // Cancelling the dialog returns quietly, with nothing built, saved or shown.
                if (dr == DialogResult.OK)
                {
                    path = ex.Path;
                    int filterIndex = ex.FilterIndex;

                    //nastav licenci k Aspose.Cells
                    Nastav_licenci_ASPOSE();

                    string fulname = path;

                    // A Typ_sestavy of 11 builds with ExportToExcel315N. Any other value, for
                    // example 12, builds with ExportToExcel315.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Typ_sestavy"]) == 11)
                    {
                        ExportToExcel315N(ds);
                    }
                    else
                    {
                        ExportToExcel315(ds);
                    }

                    // An empty path, or a builder that left no worksheets, skips saving with no
                    // message.
                    if (fulname != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // Filter index 1 gives xlsx, 2 gives Excel 97-2003 xls and 3 gives
                            // ODS. Any other value, such as 0 or 4, falls back to xlsx. The path
                            // is used exactly as returned, so its extension is not adjusted to
                            // match the format.
                            switch (filterIndex)
                            {

                                case 1:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;

                                case 2:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;

                                case 3:
                                    AsposeBook.Save(fulname, SaveFormat.Ods);
                                    break;

                                default:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;
                            }

                        }
                        catch
                        {
                            // Returning here keeps the code from trying to open a file that was
                            // never written.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        try
                        {
                            // The notice is shown before opening, so the file only opens after the
                            // user dismisses it.
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");

                            try
                            {
                                // Starting the saved path hands it to the program the system
                                // associates with its extension.
                                System.Diagnostics.Process.Start((fulname));
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        {
                            // This outer handler catches failures of the notice box itself.
                            // Failures to open the file are caught by the inner handler.
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // This shows when the DataSet is null, lacks the needed table, or that table has
                // no rows.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Follows the same dialog, save and open flow as ExportSecondTableReport. It checks the
        /// table at index 0 instead and always builds with ExportToExcel124.
        /// </summary>
        public void ExportFirstTableReport(DataSet _ds)
        {
            DataSet ds = _ds;

            // A DataSet with zero tables fails the count test before index 0 is read, so it
            // reaches the no-data message.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                string path = "";

                frmTiskyExcel_ASPOSE ex = new frmTiskyExcel_ASPOSE();
                //Excel 2010
                ex.NastavFiltrExcel10();


                DialogResult dr = ex.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    path = ex.Path;
                    int filterIndex = ex.FilterIndex;

                    //nastav licenci k Aspose.Cells
                    Nastav_licenci_ASPOSE();

                    string fulname = path;

                    // Unlike the other export, no parameter table is read, so only table 0 governs
                    // whether this method proceeds.
                    ExportToExcel124(ds);

                    if (fulname != String.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            // Same mapping as the other export: 1, 2 and 3 choose xlsx, xls and
                            // ODS, and any other index saves as xlsx.
                            switch (filterIndex)
                            {

                                case 1:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;

                                case 2:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;

                                case 3:
                                    AsposeBook.Save(fulname, SaveFormat.Ods);
                                    break;

                                default:
                                    AsposeBook.Save(fulname, new XlsSaveOptions(SaveFormat.Xlsx));
                                    break;
                            }

                        }
                        catch
                        {
                            // The early return means a failed save never shows the completion
                            // notice.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        try
                        {
                            MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");

                            try
                            {
                                // If no program is associated with the file's extension, the catch
                                // below reports the failure without affecting the saved file.
                                System.Diagnostics.Process.Start((fulname));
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
                // The user sees this message when the DataSet is null, has no tables, or its first
                // table has no rows.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
    }
}

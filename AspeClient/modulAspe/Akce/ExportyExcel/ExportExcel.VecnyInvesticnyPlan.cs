/*
 * Builds the yearly investment-plan workbook with Aspose.Cells. After the frmFinancniPlan dialog
 * and the DotazNaProvedeniAkce confirmation, it fetches one DataSet for the chosen year. It writes
 * a bold title into the first cell, column names into the third sheet row and the data rows below.
 * It then saves the file in the format chosen by the dialog's filter index and opens it through
 * the shell.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using Aspose.Cells;

namespace AspeClient.modulAspe.Akce.ExportyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Věcný investiční plán TELDAREL na rok (akce ExportExcelVecnyInvesticnyPlan): rok, soubor a formát
        /// z dialogu frmFinancniPlan, data ze serveru (VratVecnyInvesticnyPlanTELDAREL), na list jde titulek,
        /// záhlaví ze jmen sloupců a řádky dat; soubor se uloží ve zvoleném formátu a otevře.
        /// </summary>
        public void ExportExcelVecnyInvesticnyPlan()
        {
            frmFinancniPlan frm = new frmFinancniPlan();
            if (frm.ShowDialog() != DialogResult.OK && !SdileneObjekty.ModulASPESpravce.developer)
                return;
            if (!DotazNaProvedeniAkce())
                return;

            string path = frm.Path;
            int rok = frm.Rok;
            int filter = frm.FilterIndex;

            DataSet ds = GlobalObj.modulAspeI.VratVecnyInvesticnyPlanTELDAREL(rok, 33);
            // If nothing came back, or the first table is empty, the method ends quietly with no
            // file and no message.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return;

            // The licence is applied before the Workbook is created.
            Nastav_licenci_ASPOSE();
            Workbook workbook = new Workbook();
            Worksheet worksheet = workbook.Worksheets[0];

            Style styleTitulek = new Style();
            styleTitulek.Font.Size = 10;
            styleTitulek.Font.IsBold = true;
            styleTitulek.Font.Name = "Arial CE";

            Style styleZahlavi = new Style();
            styleZahlavi.Font.Size = 9;
            styleZahlavi.Font.IsBold = true;
            styleZahlavi.Font.Name = "Arial CE";
            styleZahlavi.HorizontalAlignment = TextAlignmentType.Center;
            styleZahlavi.IsTextWrapped = true;
            NastavOkraj(styleZahlavi, BorderType.TopBorder, CellBorderType.Medium);
            NastavOkraj(styleZahlavi, BorderType.BottomBorder, CellBorderType.Medium);

            Style styleHodnota = new Style();
            styleHodnota.Font.Size = 9;
            styleHodnota.Font.Name = "Arial CE";
            NastavOkraj(styleHodnota, BorderType.BottomBorder, CellBorderType.Hair);

            worksheet.Cells[0, 0].SetStyle(styleTitulek);
            worksheet.Cells[0, 0].PutValue("Vecný investičný plán na rok " + rok.ToString());

            DataTable dt = ds.Tables[0];
            // Index 2 leaves one empty row between the title and the header. Data row r goes to
            // index 3 + r, so the first data row lands at index 3.
            const int radekZahlavi = 2;
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                worksheet.Cells[radekZahlavi, c].SetStyle(styleZahlavi);
                worksheet.Cells[radekZahlavi, c].PutValue(dt.Columns[c].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object hodnota = dt.Rows[r][c];
                    worksheet.Cells[radekZahlavi + 1 + r, c].SetStyle(styleHodnota);
                    // A DBNull value is passed as null, so the cell receives null instead of the
                    // DBNull object.
                    worksheet.Cells[radekZahlavi + 1 + r, c].PutValue(hodnota == DBNull.Value ? null : hodnota);
                }
            }

            try
            {
                // Index 2 saves as xlsx, 3 as ODS, and any other value, including 1, as Excel
                // 97-2003.
                switch (filter)
                {
                    case 2:
                        workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                        break;
                    case 3:
                        workbook.Save(path, SaveFormat.ODS);
                        break;
                    default:
                        workbook.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                        break;
                }
            }
            catch
            {
                // If saving fails, the method shows a message and returns, so it never tries to
                // open a file that was not written.
                MessageBox.Show(StringResource.GetString("strUlozSouboruSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The file opens in whatever application is associated with its extension. If that
                // fails, only a message is shown and the saved file stays.
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strOtevreniSouboruvMSExcelSelhalo"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

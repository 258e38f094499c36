/*
 * Writes the first table of a DataSet out as an Excel file or as semicolon-separated text, and
 * keeps the save dialog filter and the target file extension matched to the chosen export type.
 * exportXls builds an XML workbook through CarlosAg, saves it to a temporary .bak file and copies
 * it back line by line, turning apostrophe-prefixed text cells into ticked cells. ExportToExcel
 * first rewrites the polozka, vyraz and vyraz2 columns of the DataSet in place, stops with chyba
 * set when a value is too long, then fills the shared excel workbook and saves it as .xlsx. Form
 * load applies default selections and then the saved configuration, with Nacitam raised for the
 * duration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared.Dodatky;
using UtilityLibrary;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Builds three number format strings from the decimal counts for quantity, unit price and
        /// total price: the base "#,##0" gets a dot and one zero per decimal place, so a count of 3
        /// gives "#,##0.000" and a count of 0 gives "#,##0" with no dot.
        /// </summary>
        private void nastavStyleZaokrouhleni()
        {
            string specKurzor1 = "";
            for (int i = 0; i < mnozstviZaokrouhleni; i++)
            {
                specKurzor1 = specKurzor1 + "0";
            }
            if (mnozstviZaokrouhleni == 0)
            {
                mnozstviZaokrouhleniStyle = "#,##0";
            }
            else
            {
                mnozstviZaokrouhleniStyle = "#,##0." + specKurzor1;
            }
            // The zero buffer is cleared before each count, otherwise the zeros from the previous
            // format would carry over and inflate the next one.
            specKurzor1 = "";
            for (int i = 0; i < jcZaokrouhleni; i++)
            {
                specKurzor1 = specKurzor1 + "0";
            }
            if (jcZaokrouhleni == 0)
            {
                jcZaokrouhleniStyle = "#,##0";
            }
            else
            {
                jcZaokrouhleniStyle = "#,##0." + specKurzor1;
            }
            specKurzor1 = "";
            for (int i = 0; i < celkCenaZaoukrouhleni; i++)
            {
                specKurzor1 = specKurzor1 + "0";
            }
            if (celkCenaZaoukrouhleni == 0)
            {
                celkCenaZaokrouhleniStyle = "#,##0";
            }
            else
            {
                celkCenaZaokrouhleniStyle = "#,##0." + specKurzor1;
            }

        }


        #region export do XLS

        /// <summary>
        /// Writes the table as a CarlosAg XML spreadsheet with a lower-cased header row and one row
        /// per DataRow, then shows a success message; every cell uses the single "data" style
        /// registered below.
        /// </summary>
        private void exportXls(string jmenoSouboru, DataSet ds)
        {
            this.Cursor = Cursors.WaitCursor;
            CarlosAg.ExcelXmlWriter.Workbook book = new CarlosAg.ExcelXmlWriter.Workbook();
            CarlosAg.ExcelXmlWriter.Worksheet sheet = book.Worksheets.Add(StringResource.GetString("strZakazka"));
            book.Styles.Add("data");
            CarlosAg.ExcelXmlWriter.WorksheetRow rowheading = sheet.Table.Rows.Add();
            sheet.Options.Print.FitWidth = 1;
            // If no column is named specifikace, specIndex stays 0, so the first column gets the
            // apostrophe prefix whenever it is not numeric.
            int specIndex = 0;
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                // Header text is lower-cased and trimmed before the specifikace comparison, so the
                // column is found regardless of its case or surrounding spaces.
                rowheading.Cells.Add(ds.Tables[0].Columns[i].ColumnName.ToString().ToLower().Trim(),
                    CarlosAg.ExcelXmlWriter.DataType.String, "data");
                if (ds.Tables[0].Columns[i].ColumnName.ToString().ToLower().Trim() == "specifikace")
                {
                    specIndex = i;
                }
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {

                rowheading = sheet.Table.Rows.Add();
                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                {
                    // Only Decimal and Int32 columns become Number cells; every other type,
                    // including Double, falls through to the string branches.
                    if (ds.Tables[0].Columns[j].DataType == Type.GetType("System.Decimal") || ds.Tables[0].Columns[j].DataType == Type.GetType("System.Int32"))
                    {
                        if (dr[j] == DBNull.Value)
                        {
                            // A DBNull in a numeric column becomes an empty Number cell, so the
                            // column keeps one type all the way down.
                            rowheading.Cells.Add("", CarlosAg.ExcelXmlWriter.DataType.Number, "data");
                        }
                        else
                        {
                            // The value is formatted with the current culture, so a decimal comma
                            // is turned into a dot for the XML number, for example "12,5" becomes
                            // "12.5".
                            rowheading.Cells.Add(dr[j].ToString().Replace(",", "."),
                                CarlosAg.ExcelXmlWriter.DataType.Number, "data");
                        }

                    }
                    else if (j == specIndex)
                    {
                        // The leading apostrophe marks the cell for the post-processing pass
                        // below, which replaces it with the x:Ticked attribute so Excel keeps the
                        // text exactly as written.
                        rowheading.Cells
                            .Add("'" + dr[j].ToString().Trim(),
                                CarlosAg.ExcelXmlWriter.DataType.String, "data");
                    }
                    else
                    {
                        rowheading.Cells.Add(dr[j].ToString().Trim(),
                            CarlosAg.ExcelXmlWriter.DataType.String, "data");
                    }
                }
            }
            // The workbook is saved to a side file first because the ticked marker can only be
            // added by editing the written XML text.
            book.Save(jmenoSouboru + ".bak");
            using (StreamWriter sw = new StreamWriter(jmenoSouboru, false))
            {
                using (StreamReader sr = new StreamReader(jmenoSouboru + ".bak"))
                {
                    string strLine;
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // Any string cell whose text starts with an apostrophe matches here, not
                        // only the specifikace column; the apostrophe is dropped and the data tag
                        // gains x:Ticked="1".
                        strLine = strLine.Replace("<s:Data s:Type=\"String\">'", "<s:Data s:Type=\"String\" x:Ticked=\"1\">");
                        sw.WriteLine(strLine);
                    }
                }
            }
            // The side file is deleted only after both streams have been closed by their using
            // blocks.
            File.Delete(jmenoSouboru + ".bak");
            this.Cursor = Cursors.Default;
            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExportSucceedDone"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion




        /// <summary>
        /// Prepares the first table in place and writes it through the excel workbook to
        /// outputPath; on an over-long value it shows an error, sets chyba and returns without
        /// saving, leaving rows already processed modified.
        /// </summary>
        public void ExportToExcel(DataSet dataSet, string outputPath, object fFormat)
        {

            // The decimal places used to render calculation expressions come from the
            // pocet_des_mnoz_pr property of the variant's parent order.
            ZaokrouhliMnozstvi2 = System.Convert.ToInt32(((AspeServer.Interface.IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));


            // Strips a single leading apostrophe from polozka, so "'123" becomes "123"; the table
            // must have a polozka column.
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                string polozka = dr["polozka"].ToString();
                if (polozka.StartsWith("'"))
                {
                    polozka = polozka.Remove(0, 1);
                }
                dr["polozka"] = polozka;
            }

            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                if (dataSet.Tables[0].Columns.Contains("specifikace"))
                {
                    // 32767 is the largest number of characters an Excel cell can hold, so longer
                    // text stops the export instead of being written.
                    if (dr["specifikace"].ToString().Length > 32767)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strFrmExpExcelDataLengthError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        chyba = true;
                        return;
                    }
                }
                if (dataSet.Tables[0].Columns.Contains("vyraz"))
                {
                    // Only non-blank expressions are converted; Znacky turns the stored expression
                    // markup into text using the quantity decimal places.
                    if (dr["vyraz"].ToString().Trim().Length != 0)
                    {
                        AspeShared.Dodatky.Znacky vypoctyZnacka = new AspeShared.Dodatky.Znacky();
                        vypoctyZnacka.PocetDesetinnychMist = ZaokrouhliMnozstvi2;
                        string Vypocty = vypoctyZnacka.XMLVratText(dr["vyraz"].ToString().Trim());
                        dr["vyraz"] = Vypocty;
                    }
                    // The length is checked after conversion, because the converted text is what
                    // ends up in the cell.
                    if (dr["vyraz"].ToString().Length > 32767)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strFrmExpExcelDataLengthError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        chyba = true;
                        return;
                    }
                }
                if (dataSet.Tables[0].Columns.Contains("vyraz2"))
                {
                    if (dr["vyraz2"].ToString().Trim().Length != 0)
                    {
                        AspeShared.Dodatky.Znacky vypoctyZnacka = new AspeShared.Dodatky.Znacky();
                        vypoctyZnacka.PocetDesetinnychMist = ZaokrouhliMnozstvi2;
                        string Vypocty = vypoctyZnacka.XMLVratText(dr["vyraz2"].ToString().Trim());
                        dr["vyraz2"] = Vypocty;
                    }
                    if (dr["vyraz2"].ToString().Length > 32767)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strFrmExpExcelDataLengthError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        chyba = true;
                        return;
                    }
                }
            }

            // The sheet takes the table's name, the table is inserted from A1 with its column
            // names, and the first row holding those names is made bold.
            excel.Worksheets.Add(dataSet.Tables[0].TableName);
            excel.Worksheets[0].InsertDataTable(dataSet.Tables[0], "A1", true);
            excel.Worksheets[0].Rows[0].Style.Font.Weight = GemBox.Spreadsheet.ExcelFont.BoldWeight;
            int pocetRadku = dataSet.Tables[0].Rows.Count;
            // Wrapping and a fixed height are set on rows 0 to Rows.Count - 1, counting the header
            // row as row 0.
            for (int i = 0; i < pocetRadku; i++)
            {
                excel.Worksheets[0].Rows[i].Style.WrapText = true;
                excel.Worksheets[0].Rows[i].Height = 240;
            }

            // The sheet is scaled to print one page wide.
            excel.Worksheets[0].PrintOptions.FitWorksheetWidthToPages = 1;
            excel.SaveXlsx(outputPath);
        }

        #region export do csv
        /// <summary>
        /// Writes the table as text with a semicolon after every field, header included, and a bare
        /// "\n" after each record, using the 1250 code page.
        /// </summary>
        private void exportCsv(string jmenoSouboru, DataSet ds)
        {
            this.Cursor = Cursors.WaitCursor;
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                sb.Append(dc.ColumnName + ";");
            }
            sb.Append("\n");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    // Each value is trimmed and cleaned so one record stays on one line with a
                    // fixed field count: "a;b\r\nc" becomes "a b c".
                    sb.Append(dr[i].ToString().Trim().Replace(";", " ").Replace("\r", "").Replace("\n", " ") + ";");
                }
                sb.Append("\n");
            }
            using (TextWriter tw = new StreamWriter(jmenoSouboru, false, Encoding.GetEncoding(1250)))
            {
                try
                {
                    tw.Write(sb.ToString());
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strExportSucceedDone"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    // The cursor is reset here too, so it returns to default even when the write
                    // throws.
                    this.Cursor = Cursors.Default;
                    tw.Close();
                }
            }
        }

        #endregion


        /// <summary>
        /// Sets the save dialog filter and swaps the extension of the path already typed to match
        /// the chosen output, for example "C:\a\rozpocet.xlsx" becomes "C:\a\rozpocet.csv" when CSV
        /// is picked.
        /// </summary>
        private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedIndex == 0)
            {
                // With comboBox1 at 0, four types are handled: xlsx, csv and the two order budget
                // variants, all three non-CSV types writing .xlsx.
                switch (cbTyp.SelectedIndex)
                {
                    case 0://xlsx
                        checkBox2.Enabled = true;
                        this.saveFileDialog1.Filter = "xlsx " + StringResource.GetString("strFiles") + " (*.xlsx)|*.xlsx";
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".xlsx";
                        }
                        break;
                    case 1://csv
                        // CSV has no use for checkBox2, so it is unchecked and disabled; picking
                        // an xlsx type enables it again.
                        checkBox2.Checked = false;
                        checkBox2.Enabled = false;
                        this.saveFileDialog1.Filter = StringResource.GetString("strFilterFileTypeCSV");
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".csv";
                        }
                        break;
                    case 2://Zakázkový rozpočet
                        checkBox2.Enabled = true;
                        this.saveFileDialog1.Filter = "xlsx " + StringResource.GetString("strFiles") + " (*.xlsx)|*.xlsx";
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".xlsx";
                        }
                        break;
                    case 3://Zakázkový rozpočet se zrcadlem
                        checkBox2.Enabled = true;
                        this.saveFileDialog1.Filter = "xlsx " + StringResource.GetString("strFiles") + " (*.xlsx)|*.xlsx";
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".xlsx";
                        }
                        break;
                }

            }
            else if (this.comboBox1.SelectedIndex == 6)
            {
                // With comboBox1 at 6 the output is always .xlsm, whatever cbTyp shows.
                this.saveFileDialog1.Filter = "xlsm " + StringResource.GetString("strFiles") + " (*.xlsm)|*.xlsm";
                if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                {
                    ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".xlsm";
                }
            }
            else
            {
                // For any other comboBox1 value only xlsx and csv are handled; other cbTyp indexes
                // leave the filter and path unchanged.
                switch (cbTyp.SelectedIndex)
                {
                    case 0:
                        checkBox2.Enabled = true;
                        this.saveFileDialog1.Filter = "xlsx " + StringResource.GetString("strFiles") + " (*.xlsx)|*.xlsx";
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".xlsx";
                        }
                        break;
                    case 1://csv
                        checkBox2.Checked = false;
                        checkBox2.Enabled = false;
                        this.saveFileDialog1.Filter = StringResource.GetString("strFilterFileTypeCSV");
                        if (ucAutoLookUpTextBox2.likeTextBox.Text != "")
                        {
                            ucAutoLookUpTextBox2.likeTextBox.Text = Path.GetDirectoryName(ucAutoLookUpTextBox2.likeTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(ucAutoLookUpTextBox2.likeTextBox.Text) + ".csv";
                        }
                        break;
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nacitam is raised while the default selections are set and the saved configuration is
        /// read, then cleared; the configuration is read last, so stored values win over the
        /// defaults.
        /// </summary>
        private void frmExpExcel_Load(object sender, EventArgs e)
        {
            Nacitam = true;
            comboBox1.SelectedIndex = 3;
            cbTyp.SelectedIndex = 0;
            NactiKonfiguraci();
            Nacitam = false;
        }




        #region Konfigurace
        //Ukládání konfigurace
        public void UlozKonfiguraci()
        {
            // Stores only the state of chBezGrafEf under CheckBarva; the rBSvisle key read back
            // below is not written by this method.
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("CheckBarva", chBezGrafEf.Checked, false);
        }

        //Načítaní konfigurace
        public void NactiKonfiguraci()
        {
            object mestoKtere;
            // A stored value that is missing or not a bool leaves chBezGrafEf as it is.
            mestoKtere = AspeClient.Tools.Konfigurace.VratKonfiguraci("CheckBarva");
            if (mestoKtere is bool)
            {
                chBezGrafEf.Checked = (bool)mestoKtere;
            }

            // A stored true selects rBSvisle and false selects rBVodorovne; when the key is
            // missing or not a bool, rBSvisle is selected.
            mestoKtere = AspeClient.Tools.Konfigurace.VratKonfiguraci("rBSvisle");
            if (mestoKtere is bool)
            {
                if ((bool)mestoKtere)
                {
                    rBSvisle.Checked = true;
                }
                else
                {
                    rBVodorovne.Checked = true;
                }
            }
            else
            {
                rBSvisle.Checked = true;
            }

        }
        #endregion Konfigurace
    }


}

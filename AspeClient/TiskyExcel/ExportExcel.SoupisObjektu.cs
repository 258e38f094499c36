/*
 * Builds Excel exports of a construction job's report data with the GemBox.Spreadsheet library.
 * VytvorExcel is the entry point: it checks that the DataSet has data, then reads the report class
 * and type from the Parametry table and passes the DataSet to one exporter. ExportObjectList
 * writes the object list sheet with prices, VAT and addenda, and saves it to the path chosen in a
 * dialog. existujePolozkaPodObjektem walks the object tree recursively to find out whether any
 * leaf below an object has items.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GemBox.Spreadsheet;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region existujePolozkaPodObjektem
        /// <summary>
        /// Returns true as soon as a leaf descendant of object k_obj has at least one row in
        /// Polozky, and false if there are none or the object has no children. It finds the
        /// object's row by k_vety_OBJ and takes that row's kod. Children are the rows whose
        /// k_predch equals that kod. Leaf rows are checked directly and other rows are searched by
        /// recursion. Example: object 5 has kod 20, and its child row with k_predch 20 is a leaf
        /// with k_vety_OBJ 7. The result is then true if any Polozky row has k_vety_OBJ_pol 7.
        /// </summary>
        private bool existujePolozkaPodObjektem(int k_obj, DataSet ds)
        {
            // Indexing [0] requires that exactly one matching object row exists; if k_obj is not
            // found, this throws instead of returning false.
            var podobjekty = ds.Tables["Objekty"].Select("k_predch = " + (int)ds.Tables["Objekty"].Select("k_vety_OBJ = " + k_obj)[0]["kod"]);
            foreach (DataRow dataRow in podobjekty)
            {
                if ((bool)dataRow["f_posledni_uroven_OBJ"])
                {
                    if (ds.Tables["Polozky"].Select("k_vety_OBJ_pol = " + (int)dataRow["k_vety_OBJ"]).Length > 0)
                        return true;
                }
                else if (existujePolozkaPodObjektem((int)dataRow["k_vety_OBJ"], ds))
                    return true;
            }
            return false;
        }
        #endregion

        #region VytvorExcel
        /// <summary>
        /// Sends the DataSet to an exporter chosen by Trida_sestavy and Typ_sestavy in the first
        /// row of Parametry. If the first table is missing or empty, it shows a message and writes
        /// nothing.
        /// </summary>
        public void VytvorExcel(DataSet ds)
        {
            string path = "";
            frmTiskyExcel fExcel;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                // This combination goes to the valorization export without the save dialog being
                // shown here, and returns at once, so none of the checks below run for it.
                if ((((ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.BuildingSummaryByObjectsReportSetup") && (ds.Tables["Parametry"].Rows[0]["Typ_sestavy"].ToString() == "2"))))
                {
                    ExportValorizationWorkbook(ds);
                    return;
                }
                fExcel = new frmTiskyExcel();
                // If the dialog is cancelled, or no report class below matches, the method ends
                // without writing a file.
                if (fExcel.ShowDialog() == DialogResult.OK)
                {
                    path = fExcel.Path;

                    // The branches below are separate ifs, not else-ifs, but each tests a
                    // different report class or type, so one DataSet takes at most one of them.
                    if (ds.Tables["Parametry"].Columns.Contains("Typ_sestavy") && (int)ds.Tables["Parametry"].Rows[0]["Typ_sestavy"] == 11 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
                    {
                        ExportSpendingRecap(ds, path);
                    }
                    if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ObjectListReportSetup")
                    {
                        ExportObjectList(ds, path);
                    }
                    if (ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.BuildingSummaryByObjectsReportSetup" && ds.Tables["Parametry"].Rows[0]["Typ_sestavy"].ToString() == "1")
                    {
                        this.ExportValuationSheet(ds, path);
                    }
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strProExportNejsouData"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region ExportObjectList
        /// <summary>
        /// Fills rows 1 to 7 with the header, row 9 with column titles, and rows from 10 down with
        /// one row per Objekty record, followed by its addenda. It then saves the workbook as xlsx
        /// at path.
        /// </summary>
        private void ExportObjectList(DataSet ds, String path)
        {
            SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");
            ExcelFile _excel = new ExcelFile();

            _excel.Worksheets.Add("Soupis objektů");

            // Zakazka's decimal-place count picks the number format. Values 0 to 6 map to that
            // many decimals, and any other value keeps the default of two.
            int desMistDoce = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);

            string format = @"### ### ##0.00";

            if (desMistDoce == 0)
            {
                format = @"### ### ##0";
            }
            if (desMistDoce == 1)
            {
                format = @"### ### ##0.0";
            }
            if (desMistDoce == 2)
            {
                format = @"### ### ##0.00";
            }
            if (desMistDoce == 3)
            {
                format = @"### ### ##0.000";
            }
            if (desMistDoce == 4)
            {
                format = @"### ### ##0.0000";
            }
            if (desMistDoce == 5)
            {
                format = @"### ### ##0.00000";
            }
            if (desMistDoce == 6)
            {
                format = @"### ### ##0.000000";
            }

            bool tiskMena = (bool)ds.Tables["Parametry"].Rows[0]["TiskMena"];
            bool tiskBezCen = (bool)ds.Tables["Parametry"].Rows[0]["TiskBezCen"];
            bool zaokrouhlitNaCelouMenou = (bool)ds.Tables["Parametry"].Rows[0]["ZaokrouhlitNaCelouMenou"];
            bool tiskDph = (bool)ds.Tables["Parametry"].Rows[0]["TiskDPH"];


            // Rounding to whole currency overrides the decimal count, so all prices are shown with
            // no decimals.
            if (zaokrouhlitNaCelouMenou)
            {
                format = @"### ### ##0";
            }

            // Widths are in 1/256 of a character, so 4352, 17920 and 5120 are about 17, 70 and 20
            // characters. A width of 0 hides the VAT columns D and F when VAT is not printed.
            _excel.Worksheets[0].Columns[0].Width = 4352;
            _excel.Worksheets[0].Columns[1].Width = 17920;
            _excel.Worksheets[0].Columns[2].Width = 5120;

            if (tiskDph)
            {
                _excel.Worksheets[0].Columns[3].Width = 5120;
            }
            else
            {
                _excel.Worksheets[0].Columns[3].Width = 0;
            }

            _excel.Worksheets[0].Columns[4].Width = 5120;

            if (tiskDph)
            {
                _excel.Worksheets[0].Columns[5].Width = 5120;
            }
            else
            {
                _excel.Worksheets[0].Columns[5].Width = 0;
            }

            _excel.Worksheets[0].Cells["A1"].Value = "Aspe";
            _excel.Worksheets[0].Cells["A1"].Style.Font.Weight = ExcelFont.BoldWeight;

            _excel.Worksheets[0].Cells["B1"].Value = "Firma: " + ds.Tables["Firma"].Rows[0]["nazev"].ToString();

            _excel.Worksheets[0].Cells["A2"].Value = "3.1.2";

            if (tiskDph)
            {
                _excel.Worksheets[0].Cells["A3"].Value = "Soupis objektů s DPH";
            }
            else
            {
                _excel.Worksheets[0].Cells["A3"].Value = "Soupis objektů";
            }

            _excel.Worksheets[0].Cells["A3"].Style.Font.Weight = ExcelFont.BoldWeight;
            _excel.Worksheets[0].Cells["A3"].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;
            // The title is set to 320 of the library's font-size units and merged across A3:F3 so
            // it is centred over all six columns.
            _excel.Worksheets[0].Cells["A3"].Style.Font.Size = 32 * 10;
            _excel.Worksheets[0].Cells.GetSubrange("A3", "F3").Merged = true;

            _excel.Worksheets[0].Cells["B4"].Value = "Stavba: " + ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString();

            _excel.Worksheets[0].Cells["B5"].Value = "Varianta: " + ds.Tables["Varianta"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Varianta"].Rows[0]["nazev"].ToString();

            // When printing without prices, the total-price lines and all price cells are left
            // out, and only labels and object names are written.
            if (!tiskBezCen)
            {
                _excel.Worksheets[0].Cells["B6"].Value = "Odbytová cena: ";
                _excel.Worksheets[0].Cells["B6"].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;

                // The tiskMena flag picks the currency-amount columns (_mena) instead of the base
                // ones. The same choice is made in every price cell below.
                if (tiskMena)
                {
                    _excel.Worksheets[0].Cells["C6"].Value = ds.Tables["SUM_Ceny"].Rows[0]["oc_mena"];
                }
                else
                {
                    _excel.Worksheets[0].Cells["C6"].Value = ds.Tables["SUM_Ceny"].Rows[0]["oc"];
                }

                _excel.Worksheets[0].Cells["C6"].Style.NumberFormat = format;

                if (tiskDph)
                {
                    _excel.Worksheets[0].Cells["B7"].Value = "OC+DPH: ";
                    _excel.Worksheets[0].Cells["B7"].Style.HorizontalAlignment = HorizontalAlignmentStyle.Right;

                    if (tiskMena)
                    {
                        // The total including VAT is worked out here as OC plus DPH from SUM_Ceny,
                        // because there is no summed column for it.
                        _excel.Worksheets[0].Cells["C7"].Value = (decimal)ds.Tables["SUM_Ceny"].Rows[0]["oc_mena"] + (decimal)ds.Tables["SUM_Ceny"].Rows[0]["oc_dph_mena"];
                    }
                    else
                    {
                        _excel.Worksheets[0].Cells["C7"].Value = (decimal)ds.Tables["SUM_Ceny"].Rows[0]["oc"] + (decimal)ds.Tables["SUM_Ceny"].Rows[0]["oc_dph"];
                    }

                    _excel.Worksheets[0].Cells["C7"].Style.NumberFormat = format;
                }
            }

            _excel.Worksheets[0].Cells["A9"].Value = "Objekt";
            _excel.Worksheets[0].Cells["B9"].Value = "Popis";
            _excel.Worksheets[0].Cells["C9"].Value = "OC";
            _excel.Worksheets[0].Cells["D9"].Value = "DPH";
            _excel.Worksheets[0].Cells["E9"].Value = "Dodatky";
            _excel.Worksheets[0].Cells["F9"].Value = "OC + DPH";

            _excel.Worksheets[0].Cells.GetSubrange("A1", "F1").SetBorders(MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Medium);
            _excel.Worksheets[0].Cells.GetSubrange("A9", "F9").SetBorders(MultipleBorders.Bottom, System.Drawing.Color.Black, LineStyle.Medium);

            // row is the Excel row number that each Objekty record is written to. It moves forward
            // once per object and once for each addendum line.
            int row = 10;

            foreach (DataRow dr in ds.Tables["Objekty"].Rows)
            {
                _excel.Worksheets[0].Cells["A" + row.ToString()].Value = dr["ZNACKA_obj"];
                _excel.Worksheets[0].Cells["B" + row.ToString()].Value = dr["NAZEV_obj"];

                if (!tiskBezCen)
                {
                    if (tiskMena)
                    {
                        _excel.Worksheets[0].Cells["C" + row.ToString()].Value = dr["oc_mena"];
                    }
                    else
                    {
                        _excel.Worksheets[0].Cells["C" + row.ToString()].Value = dr["oc"];
                    }

                    _excel.Worksheets[0].Cells["C" + row.ToString()].Style.NumberFormat = format;

                    if (tiskDph)
                    {
                        if (tiskMena)
                        {
                            _excel.Worksheets[0].Cells["D" + row.ToString()].Value = dr["oc_dph_mena"];
                        }
                        else
                        {
                            _excel.Worksheets[0].Cells["D" + row.ToString()].Value = dr["oc_dph"];
                        }

                        _excel.Worksheets[0].Cells["D" + row.ToString()].Style.NumberFormat = format;
                    }

                    if (tiskDph)
                    {
                        // Column F holds a live formula and not a stored value, so for row 10 it
                        // reads =C10+D10.
                        _excel.Worksheets[0].Cells["F" + row.ToString()].Formula = "=C" + row.ToString() + "+D" + row.ToString();
                        _excel.Worksheets[0].Cells["F" + row.ToString()].Style.NumberFormat = format;
                    }

                    // Pokud existují dodatky k objektu, zobrazí se v nových řádcích hned pod ním.
                    string selectDodatky = string.Format("OBJ_k_vety = {0} and OBJ_kod = {1}", dr["K_VETY_obj"], dr["KOD_obj"]);
                    // Addenda are matched on both the object's record key and its kod, taken from
                    // K_VETY_obj and KOD_obj.
                    DataRow[] dodatky = ds.Tables["Dodatky"].Select(selectDodatky);

                    // Addenda take one italic label row and then one row each. Example: an object
                    // on row 10 with two addenda writes the label on row 11 and the addenda on
                    // rows 12 and 13, and the row++ below moves the next object to row 14.
                    if (dodatky.Length > 0)
                    {
                        row++;
                        _excel.Worksheets[0].Cells["A" + row.ToString()].Value = "Z toho dodatek";
                        _excel.Worksheets[0].Cells["A" + row.ToString()].Style.Font.Italic = true;
                        _excel.Worksheets[0].Cells["A" + row.ToString()].Style.Font.Size = 16 * 10;

                        for (int i = 0; i < dodatky.Length; i++)
                        {
                            row++;
                            _excel.Worksheets[0].Cells["A" + row.ToString()].Value = dodatky[i]["znacka"].ToString();
                            _excel.Worksheets[0].Cells["B" + row.ToString()].Value = dodatky[i]["nazev"].ToString();

                            if (tiskMena)
                            {
                                // Addendum amounts go only into column E, so the formula in column
                                // F does not include them.
                                _excel.Worksheets[0].Cells["E" + row.ToString()].Value = dodatky[i]["cena_fakt_mena"];
                            }
                            else
                            {
                                _excel.Worksheets[0].Cells["E" + row.ToString()].Value = dodatky[i]["cena_fakt"];
                            }

                            _excel.Worksheets[0].Cells["E" + row.ToString()].Style.NumberFormat = format;
                        }
                    }
                }

                // This always advances past the object's own row, or past its last addendum row,
                // so the next object never overwrites it.
                row++;
            }

            // Any exception during saving, such as a file locked by another program, is caught and
            // shown as a failure message, so nothing is thrown to the caller.
            try
            {
                _excel.SaveXlsx(path);
                MessageBox.Show(StringResource.GetString("strExportUlozenNewLine") + path, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strDataSeNepodariloUlozit"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion
    }
}

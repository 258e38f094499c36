/*
 * Builds an Aspose.Cells workbook with one landscape sheet that recaps contract amendments
 * ("Zmeny" rows), the "Dodatky" items linked to each through k_zmena_stavby, and the "ZP" rows
 * under each item, followed by "Dodatky" items that have no amendment. Each level gets a collapsed
 * row group and a SUM formula in column J, so totals roll up from ZP rows to their item and from
 * items to their amendment. Both methods share the AsposeBook field, and the sheet is kept in
 * wsRekapitulace. ExportToExcel94 checks the data, asks for a path and format, and calls
 * ExportToExcelTMZatrideniData to fill AsposeBook. It then saves the workbook and tries to open
 * the saved file.
 */
using Aspose.Cells;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills AsposeBook with the recap sheet from the tables "Zakazka", "Parametry",
        /// "Firma"/"Zavod", "Zmeny", "Dodatky" and "ZP". It replaces any workbook held before and
        /// saves nothing. Cells are addressed by letter plus a 1-based row number held in
        /// indexList, which only moves down.
        /// </summary>
        public void ExportToExcel3162Data(DataSet dataSet)
        {
                // Convert.ToInt32 throws on DBNull, so these "Zakazka" fields must be present and
                // filled in the first row.
                int pocet_des_jedn = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]);    
                int pocet_des_mnoz = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);                    
                // The number of decimals in the format for amounts comes from
                // pocet_des_celk_oc_pr. For 0, or any value outside 1 to 6, the format keeps no
                // decimals; for example pocet_des = 3 gives "### ### ### ##0.000".
                string cislo_format ="### ### ### ##0";                    
                int pocet_des = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);                    
                if (pocet_des == 1)                        
                {cislo_format= "### ### ### ##0.0";}                    
                if (pocet_des == 2)                        
                {cislo_format= "### ### ### ##0.00";}                    
                if (pocet_des == 3)                        
                {cislo_format = "### ### ### ##0.000";}
                if (pocet_des == 4)
                { cislo_format = "### ### ### ##0.0000"; }
                if (pocet_des == 5)
                { cislo_format = "### ### ### ##0.00000"; }
                if (pocet_des == 6)
                { cislo_format = "### ### ### ##0.000000"; }
                int pocet_des_cerp = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);     

                #region list1
                // The styles below are built once and then applied to many cells. Several are
                // changed later, between uses: alignment on normalStyle_ASPE and
                // normalStyle_ASPE_value_popis, and the number format on
                // normalStyle_ASPE_value_cislo.
                Style normalStyle_ASPE = new Style();
                normalStyle_ASPE.Font.Size = 9;
                normalStyle_ASPE.Font.IsBold = true;
                normalStyle_ASPE.HorizontalAlignment = TextAlignmentType.Center;
                normalStyle_ASPE.Font.Name = "Arial";
                normalStyle_ASPE.Pattern = BackgroundType.Solid;
                normalStyle_ASPE.VerticalAlignment = TextAlignmentType.Center;

                Style normalStyle_ASPE_poznamka = new Style();
                normalStyle_ASPE_poznamka.Font.Size = 11;
                normalStyle_ASPE_poznamka.Font.IsBold = false;
                normalStyle_ASPE_poznamka.HorizontalAlignment = TextAlignmentType.Center;
                normalStyle_ASPE_poznamka.Font.Name = "Arial";
                normalStyle_ASPE_poznamka.Pattern = BackgroundType.Solid;
                normalStyle_ASPE_poznamka.VerticalAlignment = TextAlignmentType.Center;

                Style titleStyle = new Style();
                titleStyle.Font.Size = 12;
                titleStyle.Font.IsBold = true;
                titleStyle.HorizontalAlignment = TextAlignmentType.Left;
                titleStyle.Font.Name = "Arial";
                titleStyle.IsTextWrapped = true;
                titleStyle.VerticalAlignment = TextAlignmentType.Top;

                Style titleStyle1 = new Style();
                titleStyle1.Font.Size = 12;
                titleStyle1.Font.IsBold = true;
                titleStyle1.HorizontalAlignment = TextAlignmentType.Center;
                titleStyle1.Font.Name = "Arial";
                titleStyle1.IsTextWrapped = true;
                titleStyle1.VerticalAlignment = TextAlignmentType.Top;

                Style normalStyle_ASPE_nadpisy = new Style();
                normalStyle_ASPE_nadpisy.Font.Size = 11;
                normalStyle_ASPE_nadpisy.Font.IsBold = true;
                normalStyle_ASPE_nadpisy.HorizontalAlignment = TextAlignmentType.Right;
                normalStyle_ASPE_nadpisy.Font.Name = "Arial";
                normalStyle_ASPE_nadpisy.Pattern = BackgroundType.Solid;
                normalStyle_ASPE_nadpisy.VerticalAlignment = TextAlignmentType.Center;

                Style normalStyle_ASPE_value = new Style();
                normalStyle_ASPE_value.Font.Size = 9;
                normalStyle_ASPE_value.HorizontalAlignment = TextAlignmentType.Left;
                normalStyle_ASPE_value.Font.Name = "Arial";
                normalStyle_ASPE_value.IsTextWrapped = true;
                normalStyle_ASPE_value.Font.IsBold = true;

                Style normalStyle_ASPE_value_var = new Style();
                normalStyle_ASPE_value_var.Font.Size = 9;
                normalStyle_ASPE_value_var.HorizontalAlignment = TextAlignmentType.Left;
                normalStyle_ASPE_value_var.Font.Name = "Arial";

                Style normalStyle_ASPE_datum = new Style();
                normalStyle_ASPE_datum.Font.Size = 9;
                normalStyle_ASPE_datum.HorizontalAlignment = TextAlignmentType.Center;
                normalStyle_ASPE_datum.Font.Name = "Arial";
                normalStyle_ASPE_datum.VerticalAlignment = TextAlignmentType.Top;
                // Date cells hold only the date part (see the .Date calls below), so the format
                // shows day, month and year with no time.
                normalStyle_ASPE_datum.Custom = "dd/mm/yyyy";

                Style normalStyle_ASPE_datum1 = new Style();
                normalStyle_ASPE_datum1.Font.Size = 9;
                normalStyle_ASPE_datum1.HorizontalAlignment = TextAlignmentType.Center;
                normalStyle_ASPE_datum1.Font.Name = "Arial";
                normalStyle_ASPE_datum1.VerticalAlignment = TextAlignmentType.Top;
                normalStyle_ASPE_datum1.Custom = "dd/mm/yyyy";
                normalStyle_ASPE_datum1.Pattern = BackgroundType.Solid;
                // The gray fill marks top-level rows (amendments) and sets them apart from the
                // white rows of items and ZP below them.
                normalStyle_ASPE_datum1.ForegroundColor = System.Drawing.Color.LightGray;

                Style normalStyle_ASPE_value_popis = new Style();
                normalStyle_ASPE_value_popis.Font.Size = 9;
                normalStyle_ASPE_value_popis.HorizontalAlignment = TextAlignmentType.Left;
                normalStyle_ASPE_value_popis.Font.Name = "Arial";
                normalStyle_ASPE_value_popis.IsTextWrapped = true;
                normalStyle_ASPE_value_popis.VerticalAlignment = TextAlignmentType.Top;

                Style normalStyle_ASPE_value_popis1 = new Style();
                normalStyle_ASPE_value_popis1.Font.Size = 9;
                normalStyle_ASPE_value_popis1.HorizontalAlignment = TextAlignmentType.Left;
                normalStyle_ASPE_value_popis1.Font.Name = "Arial";
                normalStyle_ASPE_value_popis1.IsTextWrapped = true;
                normalStyle_ASPE_value_popis1.Pattern = BackgroundType.Solid;
                normalStyle_ASPE_value_popis1.ForegroundColor = System.Drawing.Color.LightGray;
                normalStyle_ASPE_value_popis1.VerticalAlignment = TextAlignmentType.Top;

                Style normalStyle_ASPE_value_Bold = new Style();
                normalStyle_ASPE_value_Bold.Font.Size = 9;
                normalStyle_ASPE_value_Bold.Font.IsBold = true;
                normalStyle_ASPE_value_Bold.HorizontalAlignment = TextAlignmentType.Right;
                normalStyle_ASPE_value_Bold.Font.Name = "Arial";
                normalStyle_ASPE_value_Bold.IsTextWrapped = true;
                normalStyle_ASPE_value_Bold.Pattern = BackgroundType.Solid;
                normalStyle_ASPE_value_Bold.ForegroundColor = System.Drawing.Color.LightGray;
                normalStyle_ASPE_value_Bold.VerticalAlignment = TextAlignmentType.Top;
                // The bold gray total style uses the same decimal count as the other amounts, so
                // the amendment total in column J matches the sums below it.
                normalStyle_ASPE_value_Bold.Custom = cislo_format;

                Style normalStyle_ASPE_value_cislo = new Style();
                normalStyle_ASPE_value_cislo.Font.Size = 9;
                normalStyle_ASPE_value_cislo.HorizontalAlignment = TextAlignmentType.Right;
                normalStyle_ASPE_value_cislo.Font.Name = "Arial";
                normalStyle_ASPE_value_cislo.IsTextWrapped = true;
                normalStyle_ASPE_value_cislo.VerticalAlignment = TextAlignmentType.Top;

                Style normalStyle_ASPE_value_cislo1 = new Style();
                normalStyle_ASPE_value_cislo1.Font.Size = 9;
                normalStyle_ASPE_value_cislo1.HorizontalAlignment = TextAlignmentType.Center;
                normalStyle_ASPE_value_cislo1.Font.Name = "Arial";
                normalStyle_ASPE_value_cislo1.IsTextWrapped = true;
                normalStyle_ASPE_value_cislo1.VerticalAlignment = TextAlignmentType.Center;


                #endregion


                // Clearing the new workbook's default sheets makes the Add call below create sheet
                // index 0, which the code then reads back.
                AsposeBook = new Workbook();
                AsposeBook.Worksheets.Clear();
                StyleFlag styleFlag1 = new StyleFlag();
                // With All set, every ApplyStyle call in this method applies every property of the
                // given style, not only the ones that were set explicitly.
                styleFlag1.All = true;


                int indexList = 1;

                #region 3.15.201K
                AsposeBook.Worksheets.Add();
                wsRekapitulace = AsposeBook.Worksheets[0];
                wsRekapitulace.Name = "Rekapitulace dodatků, ZBV";
                indexList = 1;

                // Runs before Pictures.Add, which places logoASPE at the top-left cell.
                Nastav_logo_ASPE(nazevLogo_mini);

                wsRekapitulace.IsGridlinesVisible = false;

                wsRekapitulace.Pictures.Add(0, 0, logoASPE);
                wsRekapitulace.Pictures[0].Height = 16;
                wsRekapitulace.Pictures[0].Width = 60;
                // A 2-wide column A leaves room for the logo and a margin; the data tables start
                // in column B.
                wsRekapitulace.Cells.Columns[0].Width = 2;
                wsRekapitulace.Cells.Rows[0].Height = 15;

                wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;

                // Cells[0, 1] is zero-based row 0, column 1, which is the same cell as "B1" used
                // on the next line.
                wsRekapitulace.Cells[0, indexList].PutValue(" Aspe");
                wsRekapitulace.Cells["B" + indexList].SetStyle(normalStyle_ASPE);
                // ZhotovitelVZahlavi chooses the firm name shown in D1: 1 takes it from "Firma"
                // and 2 from "Zavod". Any other value leaves D1 empty, although it is still
                // styled.
                if (Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1)
                {
                    wsRekapitulace.Cells["D" + indexList].PutValue("Firma: " + dataSet.Tables["Firma"].Rows[0]["nazev"]);
                }
                else if (Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 2)
                {
                    wsRekapitulace.Cells["D" + indexList].PutValue("Firma: " + dataSet.Tables["Zavod"].Rows[0]["nazev"]);
                }

                // Later SetStyle calls that use this style, for D1 and B2, get left alignment.
                normalStyle_ASPE.HorizontalAlignment = TextAlignmentType.Left;


                wsRekapitulace.Cells["D" + indexList].SetStyle(normalStyle_ASPE);

                // A medium bottom border across A to J sets the header line apart from the title
                // block.
                wsRekapitulace.Cells.CreateRange("A" + indexList, "J" + indexList).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);

                indexList += 1;
                wsRekapitulace.Cells["B" + indexList].PutValue("3.16.2");
                wsRekapitulace.Cells["B" + indexList].SetStyle(normalStyle_ASPE);
                indexList += 1;
                wsRekapitulace.Cells["B" + indexList].PutValue("Rekapitulace dodatků, ZBV včetně ZP a FA");
                Range r = wsRekapitulace.Cells.CreateRange("B" + indexList, "J" + indexList);
                r.Merge();
                // Rows[] is zero-based, so Rows[indexList - 1] is the row with 1-based number
                // indexList, the one holding the merged title.
                wsRekapitulace.Cells.Rows[indexList - 1].Height = 20.25;
                r.ApplyStyle(titleStyle1, styleFlag1);

                indexList += 1;
                wsRekapitulace.Cells["B" + indexList].PutValue("Stavba: " + dataSet.Tables["Zakazka"].Rows[0]["znacka"] + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
                Range r1 = wsRekapitulace.Cells.CreateRange("B" + indexList, "J" + indexList);
                r1.Merge();
                r1.ApplyStyle(titleStyle, styleFlag1);
                wsRekapitulace.Cells.Rows[indexList - 1].Height = 21;


                // Skipping two rows leaves one blank row between the building name and the column
                // headings.
                indexList += 2;
                wsRekapitulace.Cells["D" + indexList].PutValue("Číslo");
                wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                wsRekapitulace.Cells["E" + indexList].PutValue("Název");
                wsRekapitulace.Cells.CreateRange("E" + indexList, "E" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                wsRekapitulace.Cells["F" + indexList].PutValue("Číslo FA");
                wsRekapitulace.Cells.CreateRange("F" + indexList, "F" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                wsRekapitulace.Cells["G" + indexList].PutValue("Objektová cesta");
                wsRekapitulace.Cells.CreateRange("G" + indexList, "G" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                wsRekapitulace.Cells["H" + indexList].PutValue("Vystavení ZP");
                wsRekapitulace.Cells.CreateRange("H" + indexList, "H" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                wsRekapitulace.Cells["I" + indexList].PutValue("Schválení ZBV");
                wsRekapitulace.Cells.CreateRange("I" + indexList, "I" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                // The heading of the amount column shows the currency code from
                // Parametry.ASPEmena, trimmed, in square brackets.
                wsRekapitulace.Cells["J" + indexList].PutValue("Fakturováno" + "[" + dataSet.Tables["Parametry"].Rows[0]["ASPEmena"].ToString().Trim() + "]");
                wsRekapitulace.Cells.CreateRange("J" + indexList, "J" + indexList).ApplyStyle(normalStyle_ASPE_value_cislo1, styleFlag1);
                indexList += 1;
                // The border goes under the heading row, which is indexList - 1 after the
                // increment. od then records the first data row for the autofit at the end.
                wsRekapitulace.Cells.CreateRange("B" + (indexList - 1), "J" + (indexList - 1)).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                var od = indexList;
                // Puts each group's expand button on its header row, above the grouped child rows,
                // because every total is written above its children.
                wsRekapitulace.Outline.SummaryRowBelow = false;
                // Each amendment writes one gray row and then one row per linked item, followed by
                // that item's ZP rows. indexList points at the amendment row when the loop body
                // starts and moves past the last child row when it ends.
                foreach (DataRow row in dataSet.Tables["Zmeny"].Rows)
                {
                    wsRekapitulace.Cells["B" + indexList].PutValue("Dodatek");
                    Range r7 = wsRekapitulace.Cells.CreateRange("B" + indexList, "C" + indexList);
                    r7.Merge();
                    r7.ApplyStyle(normalStyle_ASPE_value_popis1, styleFlag1);
                    wsRekapitulace.Cells["D" + indexList].PutValue(row["znacka"].ToString());
                    wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_popis1, styleFlag1);
                    wsRekapitulace.Cells["E" + indexList].PutValue(row["nazev"].ToString());
                    wsRekapitulace.Cells.CreateRange("E" + indexList, "H" + indexList).ApplyStyle(normalStyle_ASPE_value_popis1, styleFlag1);
                    // A DBNull approval date fails the "is DateTime" test, so the cell stays empty
                    // but still gets the date style.
                    if (row["schvaleno"] is DateTime)
                    {
                        wsRekapitulace.Cells["I" + indexList].PutValue(Convert.ToDateTime(row["schvaleno"]).Date);
                    }
                    wsRekapitulace.Cells.CreateRange("I" + indexList, "I" + indexList).ApplyStyle(normalStyle_ASPE_datum1, styleFlag1);

                    // The amendment's kod is put into the filter as a literal; for kod 15 the
                    // filter reads "k_zmena_stavby = 15".
                    DataRow[] zbv = dataSet.Tables["Dodatky"].Select("k_zmena_stavby = " + row["kod"]);


                    // foo builds the formula for the amendment total, one "+J<row>" term for each
                    // item that has ZP rows. xx keeps the amendment row where that formula goes.
                    string foo = "=";       //foo je formule
                    var xx = indexList;   // xx je rádek
                    foreach (var radek in zbv)
                    {
                        indexList += 1;
                        wsRekapitulace.Cells["C" + indexList].PutValue("ZBV");
                        wsRekapitulace.Cells.CreateRange("C" + indexList, "C" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                        wsRekapitulace.Cells["D" + indexList].PutValue(radek["znacka"].ToString());
                        wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                        wsRekapitulace.Cells["E" + indexList].PutValue(radek["nazev"].ToString());
                        // E to G are styled first; G is then filled and styled again below.
                        wsRekapitulace.Cells.CreateRange("E" + indexList, "G" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                        // TiskObjCesty chooses whether column G shows the full object path
                        // ("cesta") or only the first object ("prvni_objekt").
                        if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskObjCesty"]))
                        {
                            wsRekapitulace.Cells["G" + indexList].PutValue(radek["cesta"].ToString());
                        }
                        else
                        {
                            wsRekapitulace.Cells["G" + indexList].PutValue(radek["prvni_objekt"].ToString());
                        }
                        wsRekapitulace.Cells.CreateRange("G" + indexList, "G" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                        if (radek["schvaleno"] is DateTime)
                        {

                            wsRekapitulace.Cells["I" + indexList].PutValue(Convert.ToDateTime(radek["schvaleno"]).Date);
                        }
                        wsRekapitulace.Cells.CreateRange("I" + indexList, "I" + indexList).ApplyStyle(normalStyle_ASPE_datum, styleFlag1);


                        //************************      BOD    ZP             *******************************************
                        DataRow[] rows1;
                        // Selects the ZP rows of this item by its kod, in the same way as the
                        // filter for items above.
                        rows1 = dataSet.Tables["ZP"].Select("k_dodatek =" + radek["kod"]);
                        if (rows1.Length > 0)
                        {
                            // zakladzp is the item's own row. Its J cell receives the sum of the
                            // ZP rows that follow it.
                            int zakladzp = indexList;

                            foreach (var row1 in rows1)
                            {


                                indexList += 1;
                                wsRekapitulace.Cells["C" + indexList].PutValue("ZP");
                                Range r5 = wsRekapitulace.Cells.CreateRange("C" + indexList, "C" + indexList);
                                // Right alignment is set only for the "ZP" label and reset at
                                // once, because later cells styled with this style must stay
                                // left-aligned.
                                normalStyle_ASPE_value_popis.HorizontalAlignment = TextAlignmentType.Right;
                                r5.ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                                normalStyle_ASPE_value_popis.HorizontalAlignment = TextAlignmentType.Left;
                                wsRekapitulace.Cells["D" + indexList].PutValue(row1["ZP_znacka"].ToString());
                                wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                                wsRekapitulace.Cells["F" + indexList].PutValue(row1["FA_znacka"].ToString());
                                wsRekapitulace.Cells.CreateRange("F" + indexList, "F" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                                // vystaveni is written as the raw field value and displayed in the
                                // day/month/year format.
                                wsRekapitulace.Cells["H" + indexList].PutValue(row1["vystaveni"]);
                                wsRekapitulace.Cells.CreateRange("H" + indexList, "H" + indexList).ApplyStyle(normalStyle_ASPE_datum, styleFlag1);
                                wsRekapitulace.Cells["J" + indexList].PutValue(row1["zaklad"]);
                                Range r6 = wsRekapitulace.Cells.CreateRange("J" + indexList, "J" + indexList);

                                normalStyle_ASPE_value_cislo.Custom = cislo_format;
                                r6.ApplyStyle(normalStyle_ASPE_value_cislo, styleFlag1);

                            }


                            // Example: an item on row 9 with ZP rows 10 and 11 gets
                            // "=SUM(J10:J11)" in J9, and foo becomes "=+J9".
                            wsRekapitulace.Cells["J" + zakladzp].Formula = "=SUM(J" + (zakladzp + 1) + ":J" + indexList + ")";
                            Range rzp = wsRekapitulace.Cells.CreateRange("J" + zakladzp, "J" + zakladzp);
                            normalStyle_ASPE_value_cislo.Custom = cislo_format;
                            rzp.ApplyStyle(normalStyle_ASPE_value_cislo, styleFlag1);
                            // Only items that have ZP rows add a term, so the amendment total adds
                            // the item sums and never counts the ZP rows twice.
                            foo = foo + "+J" + zakladzp;
                            // konec podmínky ZP =====================================================
                            wsRekapitulace.Cells.GroupRows(zakladzp, indexList - 1, true);
                        }
                    }

                    // If no item has ZP rows, foo is still "=" and J on the amendment row gets
                    // only the bold style, with no formula.
                    if (foo != "=")
                        wsRekapitulace.Cells["J" + xx].Formula = foo;
                    wsRekapitulace.Cells.CreateRange("J" + xx, "J" + xx).ApplyStyle(normalStyle_ASPE_value_Bold, styleFlag1);
                    // In the same zero-based way, this groups every row below the amendment row
                    // through the last child row and collapses them.
                    wsRekapitulace.Cells.GroupRows(xx, indexList - 1, true);
                    // Moves to the row after the last child, which the next amendment or unlinked
                    // item uses.
                    indexList += 1;
                }

                // Items that no amendment links to are written at the top level: the "ZBV" label
                // is merged over B and C, and no amendment total is written for them.
                foreach (var row in dataSet.Tables["Dodatky"].Select("k_zmena_stavby is null"))
                {
                    wsRekapitulace.Cells["B" + indexList].PutValue("ZBV");
                    Range r8 = wsRekapitulace.Cells.CreateRange("B" + indexList, "C" + indexList);
                    r8.Merge();
                    r8.ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                    wsRekapitulace.Cells["D" + indexList].PutValue(row["znacka"].ToString());

                    wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                    wsRekapitulace.Cells["E" + indexList].PutValue(row["nazev"].ToString());
                    wsRekapitulace.Cells.CreateRange("E" + indexList, "H" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskObjCesty"]))
                    {
                        wsRekapitulace.Cells["G" + indexList].PutValue(row["cesta"].ToString());
                    }
                    else
                    {
                        wsRekapitulace.Cells["G" + indexList].PutValue(row["prvni_objekt"].ToString());
                    }

                    wsRekapitulace.Cells.CreateRange("G" + indexList, "G" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);


                    if (row["schvaleno"] is DateTime)
                    {
                        wsRekapitulace.Cells["I" + indexList].PutValue(Convert.ToDateTime(row["schvaleno"]).Date);
                    }

                    wsRekapitulace.Cells.CreateRange("I" + indexList, "I" + indexList).ApplyStyle(normalStyle_ASPE_datum, styleFlag1);
                    DataRow[] rows1;
                    // The ZP rows of this unlinked item are found by kod, in the same way as in
                    // the nested loop.
                    rows1 = dataSet.Tables["ZP"].Select("k_dodatek =" + row["kod"]);
                    if (rows1.Length > 0)
                    {
                        // Here the sum row is one row below the item. Example: an item on row 20
                        // with two ZP rows puts "=SUM(J22:J23)" in J21, and rows 22 and 23 are
                        // grouped.
                        indexList += 1;
                        int zakladzp = indexList;

                        foreach (var row1 in rows1)
                        {


                            indexList += 1;
                            wsRekapitulace.Cells["C" + indexList].PutValue("ZP");
                            Range r5 = wsRekapitulace.Cells.CreateRange("C" + indexList, "C" + indexList);
                            normalStyle_ASPE_value_popis.HorizontalAlignment = TextAlignmentType.Right;
                            r5.ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                            normalStyle_ASPE_value_popis.HorizontalAlignment = TextAlignmentType.Left;
                            wsRekapitulace.Cells["D" + indexList].PutValue(row1["ZP_znacka"].ToString());
                            wsRekapitulace.Cells.CreateRange("D" + indexList, "D" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);

                            wsRekapitulace.Cells["F" + indexList].PutValue(row1["FA_znacka"].ToString());
                            wsRekapitulace.Cells.CreateRange("F" + indexList, "F" + indexList).ApplyStyle(normalStyle_ASPE_value_popis, styleFlag1);
                            wsRekapitulace.Cells["H" + indexList].PutValue(row1["vystaveni"]);
                            wsRekapitulace.Cells.CreateRange("H" + indexList, "H" + indexList).ApplyStyle(normalStyle_ASPE_datum, styleFlag1);
                            wsRekapitulace.Cells["J" + indexList].PutValue(row1["zaklad"]);
                            Range r6 = wsRekapitulace.Cells.CreateRange("J" + indexList, "J" + indexList);

                            normalStyle_ASPE_value_cislo.Custom = cislo_format;
                            r6.ApplyStyle(normalStyle_ASPE_value_cislo, styleFlag1);

                        }


                        wsRekapitulace.Cells["J" + zakladzp].Formula = "=SUM(J" + (zakladzp + 1) + ":J" + indexList + ")";
                        Range rzp = wsRekapitulace.Cells.CreateRange("J" + zakladzp, "J" + zakladzp);
                        normalStyle_ASPE_value_cislo.Custom = cislo_format;
                        rzp.ApplyStyle(normalStyle_ASPE_value_cislo, styleFlag1);

                        // konec podmínky ZP =====================================================
                        wsRekapitulace.Cells.GroupRows(zakladzp, indexList - 1, true);
                    }

                    // Moves past this item's last written row, so the next item starts on a new
                    // row.
                    indexList += 1;
                }

                // Columns[] is zero-based: index 1 is B, and index 9 is J, the amount column.
                wsRekapitulace.Cells.Columns[1].Width = 2.86;


                wsRekapitulace.Cells.Columns[2].Width = 4.57;
                wsRekapitulace.Cells.Columns[3].Width = 15;
                wsRekapitulace.Cells.Columns[4].Width = 37.57;
                wsRekapitulace.Cells.Columns[5].Width = 14.43;
                wsRekapitulace.Cells.Columns[6].Width = 13.57;
                wsRekapitulace.Cells.Columns[7].Width = 10.29;
                wsRekapitulace.Cells.Columns[8].Width = 11.87;
                wsRekapitulace.Cells.Columns[9].Width = 13.14;


                // Fits row heights in the data area using column index 4 only, which is E
                // ("Název"), where wrapped names need taller rows.
                wsRekapitulace.AutoFitRow(od, indexList, 4, 4);



                #endregion
        }

        /// <summary>
        /// Starts a save-to-file export. It runs only when the data set has a non-empty "Cinnosti"
        /// table, and otherwise shows a message. The user first picks a path and format in a
        /// dialog. The workbook is then built, saved and opened, in that order.
        /// </summary>
        public void ExportToExcel94(DataSet dataSet)
        {
            DataSet dataSet1 = dataSet;
            // The checks run left to right, so the table lookups happen only after the null and
            // table-count checks pass.
            if (dataSet1 != null && dataSet1.Tables.Count > 0 && dataSet1.Tables["Cinnosti"] != null && dataSet1.Tables["Cinnosti"].Rows.Count > 0)
            {


                string fileName = "";

                frmTiskyExcel_ASPOSE _frmTiskyExcel_ASPOSE = new frmTiskyExcel_ASPOSE();
                // NastavFiltrExcel10 is called before ShowDialog, and Path and FilterIndex are
                // read only after the user confirms with OK. Cancel ends the method with no
                // message.
                _frmTiskyExcel_ASPOSE.NastavFiltrExcel10();
                if (_frmTiskyExcel_ASPOSE.ShowDialog() == DialogResult.OK)
                {
                    fileName = _frmTiskyExcel_ASPOSE.Path;
                    int filterIndex = _frmTiskyExcel_ASPOSE.FilterIndex;

                    // The license call comes before the workbook is built and saved.
                    Nastav_licenci_ASPOSE();
                    string lol = fileName;
                    // Fills AsposeBook, which the save below reads. The checks after it need at
                    // least one worksheet before saving.
                    ExportToExcelTMZatrideniData(dataSet);


                    // An empty path skips the save and the open without any message.
                    if (lol != string.Empty)
                    {
                        if (AsposeBook.Worksheets.Count > 0)
                        {

                            try
                            {
                                // The filter index chosen in the dialog selects the format: 1 is
                                // xlsx, 2 is Excel 97-2003, 3 is ODS, and any other value falls
                                // back to xlsx.
                                switch (filterIndex)
                                {
                                    case 1:
                                        this.AsposeBook.Save(lol, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 2:
                                        this.AsposeBook.Save(lol, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 3:
                                        this.AsposeBook.Save(lol, SaveFormat.ODS);
                                        break;
                                    default:
                                        this.AsposeBook.Save(lol, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                }
                            }
                            catch
                            {
                                // If the save fails, the user sees a message and the method
                                // returns at once, so it never tries to open a file that was not
                                // written.
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }



                            try
                            {
                                // Asks the operating system to start the saved file. A failure
                                // here only shows a message, because the file has already been
                                // saved.
                                System.Diagnostics.Process.Start(lol);
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"),StringResource.GetString("Info"),MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }

                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Nejsou data pro tisk", "Aspe", MessageBoxButtons.OK);
            }
        }
    }
}

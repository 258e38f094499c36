/*
 * Builds an Aspose.Cells workbook with one classification-protocol form sheet for each row of the
 * dataset's Zatrideni table. ExportToExcel124 first defines local Style objects. It then replaces
 * the shared AsposeBook field with a new empty Workbook. For each row it adds a sheet, points the
 * shared wsRekapitulace field at it, and lays out the form from top to bottom over three printed
 * pages. The running counter i is a 1-based A1 row number used to build addresses such as "B" + i,
 * so every block's position depends on all the increments before it. The finished workbook is left
 * in AsposeBook, and nothing here saves it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Aspose.Cells;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region ExportToExcel124
        /// <summary>
        /// The dataset must contain tables named Zatrideni, Stavba, Kraj and Okres.
        /// DataTableCollection's string indexer returns null for a name it lacks, so a missing
        /// table ends in a NullReferenceException when its Rows are read. Stavba also needs at
        /// least one row, because Rows[0] is read for every sheet. An empty Zatrideni table leaves
        /// AsposeBook as a workbook with no worksheets.
        /// </summary>
        private void ExportToExcel124(DataSet dataSet)
        {

            // Bold 9pt left-aligned heading. It is used for the " Aspe" and "1.12" lines at the
            // top and for the annex title that opens each printed page.
            Aspose.Cells.Style titulek2_style = new Aspose.Cells.Style(); //Zarovnavaci protokol
            titulek2_style.Font.Size = 9;
            titulek2_style.Font.IsBold = true;
            titulek2_style.HorizontalAlignment = TextAlignmentType.Left;
            titulek2_style.Font.Name = "Arial";
            titulek2_style.Pattern = BackgroundType.Solid;
            titulek2_style.VerticalAlignment = TextAlignmentType.Center;

            // Bold 12pt, wrapped and top-aligned. It is used for the two-line subtitle merged
            // across B4:G4.
            Aspose.Cells.Style titulek4_style = new Aspose.Cells.Style();//Zarovnavaci protokol
            titulek4_style.Font.Size = 12;
            titulek4_style.Font.IsBold = true;
            titulek4_style.HorizontalAlignment = TextAlignmentType.Left;
            titulek4_style.Font.Name = "Arial";
            titulek4_style.IsTextWrapped = true;
            titulek4_style.VerticalAlignment = TextAlignmentType.Top;

            // Bold 11pt, right-aligned. It is used for the Stavba code shown in the merged B5:G5
            // band.
            Aspose.Cells.Style certtam_style = new Aspose.Cells.Style(); //Zarovnavaci protokol
            certtam_style.Font.Size = 11;
            certtam_style.Font.IsBold = true;
            certtam_style.HorizontalAlignment = TextAlignmentType.Right;
            certtam_style.Font.Name = "Arial";
            certtam_style.Pattern = BackgroundType.Solid;
            certtam_style.VerticalAlignment = TextAlignmentType.Center;

            // Bold 9pt with wrapping. It is used for values taken from the dataset: building name,
            // provadi_znacka, region and district codes, and the CC/CPA pair. This sets them apart
            // from the 8pt labels.
            Aspose.Cells.Style hlavicka_style = new Aspose.Cells.Style();//Zarovnavaci protokol
            hlavicka_style.Font.Size = 9;
            hlavicka_style.HorizontalAlignment = TextAlignmentType.Left;
            hlavicka_style.Font.Name = "Arial";
            hlavicka_style.IsTextWrapped = true;
            hlavicka_style.Font.IsBold = true;

            // Plain 9pt left-aligned. It is used for section headings such as "Rozměrová
            // charakteristika" and for the signature row labels on the last page.
            Aspose.Cells.Style data_style = new Aspose.Cells.Style();//Zarovnavaci protokol
            data_style.Font.Size = 9;
            data_style.HorizontalAlignment = TextAlignmentType.Left;
            data_style.Font.Name = "Arial";

            // 8pt, centered and wrapped. It is used for the header row and the Celkem row of the
            // floor table on page two.
            Aspose.Cells.Style velkydata_style = new Aspose.Cells.Style();//Zarovnavaci protokol
            velkydata_style.Font.Size = 8;
            velkydata_style.HorizontalAlignment = TextAlignmentType.Center;
            velkydata_style.Font.Name = "Arial";
            velkydata_style.IsTextWrapped = true;
            velkydata_style.VerticalAlignment = TextAlignmentType.Center;

            // 9pt centered. It is used only for the full-width "Technické údaje" band at row 28.
            Aspose.Cells.Style nadpismenší_style = new Aspose.Cells.Style();//Zarovnavaci protokol
            nadpismenší_style.Font.Size = 9;
            nadpismenší_style.HorizontalAlignment = TextAlignmentType.Center;
            nadpismenší_style.Font.Name = "Arial";

            // 8pt, wrapped and top-aligned. This is the style of most field labels, so their text
            // sits at the top of a box whose lower row is left blank for entry.
            Aspose.Cells.Style data2 = new Aspose.Cells.Style();//Zarovnavaci protokol
            data2.Font.Size = 8;
            data2.HorizontalAlignment = TextAlignmentType.Left;
            data2.Font.Name = "Arial";
            data2.IsTextWrapped = true;
            data2.VerticalAlignment = TextAlignmentType.Top;

            Aspose.Cells.Style bottom = new Aspose.Cells.Style();//Zarovnavaci protokol
            bottom.Font.Size = 8;
            bottom.HorizontalAlignment = TextAlignmentType.Center;
            bottom.Font.Name = "Arial";
            bottom.IsTextWrapped = true;
            bottom.VerticalAlignment = TextAlignmentType.Center;

            // Replaces any workbook a previous export left in the shared AsposeBook field. Clear
            // removes the default sheet a new Workbook starts with, so sheet indexes begin at 0
            // and stay in step with i2.
            AsposeBook = new Workbook();
            AsposeBook.Worksheets.Clear();

            // i2 counts the sheets added so far and serves as the index of the sheet being laid
            // out.
            int i2 = 0;
            // With All set, each ApplyStyle or SetStyle call that passes all2 applies every
            // attribute of the given style.
            StyleFlag all2 = new StyleFlag();
            all2.All = true;
            //smycka pro přidání stránek
            int i = 1;   //od jakého řádku se začne psát
            foreach (DataRow radek in dataSet.Tables["Zatrideni"].Rows)
            {
                // Adds one sheet per classification row, named from its cc_znacka and cpa_znacka
                // joined by a comma and a space. The same pair is written again into F11 further
                // down.
                AsposeBook.Worksheets.Add(radek["cc_znacka"].ToString() + ", "+ radek["cpa_znacka"].ToString());
                // Clear emptied the collection and each iteration adds exactly one sheet, so
                // Worksheets[i2] is the sheet just added: the first Zatrideni row gives index 0,
                // the second gives index 1. Every write below goes through the shared
                // wsRekapitulace field, so this assignment must come before them.
                wsRekapitulace = AsposeBook.Worksheets[i2];
                // Restarts the row counter so each sheet's form begins at row 1 rather than
                // continuing from the previous sheet's last row.
                i = 1;
                // Runs before the picture is placed. The picture added next is logoASPE, anchored
                // at row 0, column 0.
                Nastav_logo_ASPE(nazevLogo_mini);
                wsRekapitulace.IsGridlinesVisible = false;
                wsRekapitulace.Pictures.Add(0, 0, logoASPE);
                // Pictures[0] is the logo just added, the only picture on the new sheet. It is
                // shrunk to 16 by 60 to fit the 15-high first row set below.
                wsRekapitulace.Pictures[0].Height = 16;
                wsRekapitulace.Pictures[0].Width = 60;
                // Column A stays narrow as a left margin. Columns B to H get their widths at the
                // end of the sheet.
                wsRekapitulace.Cells.Columns[0].Width = 2.00;
                wsRekapitulace.Cells.Rows[0].Height = 15.00;
                // Cells[row, column] is zero-based, so [0, i] with i still 1 is cell B1. That is
                // the same cell the next line addresses as "B" + i.
                wsRekapitulace.Cells[0, i].PutValue(" Aspe");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(titulek2_style);
                // Draws a medium black line under A1:H1 to separate the logo header from the form.
                wsRekapitulace.Cells.CreateRange(("A" + i.ToString()), ("H" + i.ToString())).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("1.12");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(titulek2_style);
                
                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Příloha 1a Zařazovací protokol");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(titulek2_style, all2);

                i += 1;
                
                // The "\n" splits the subtitle into two lines. They show because titulek4_style
                // wraps text and the merged B4:G4 row is set to 30 high.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Přehled technickoekonomických údajů o budově nebo stavbě\n(nebo její dokončené části)");

                Range rng = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("G" + i.ToString()));
                rng.ApplyStyle(titulek4_style, all2);
                rng.Merge();
                rng.RowHeight = 30.00;

                i += 1;

                // Row 5 holds the code from the first Stavba row. That row is the same for every
                // sheet, so every sheet shows the same value here.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"]);
                Range rng3 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("G" + i.ToString()));
                rng3.ApplyStyle(certtam_style, all2);
                rng3.Merge();
                // Boxes rows 4 and 5 as one block across B:G, and separately in column H, which
                // stays empty.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Název budovy nebo stavby (nebo její dokončené části)"); 
                Range rng4 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("G" + i.ToString()));
                rng4.Merge();
                rng4.ApplyStyle(data_style, all2);
                

                // H6 is a label whose entry cell is the empty H7 below it, and the box H6:H7
                // encloses both. Most label/value pairs further down follow this two-row box
                // pattern.
                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Číslo účetního dokladu");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2, all2);
                wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + (i+1).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                // The building name goes into one merged block, B7:G9, three rows tall. RowHeight
                // on the range sets each of those rows to 12.75.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue(dataSet.Tables["Stavba"].Rows[0]["nazev"]);
                Range rng5 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("G" + (i+2).ToString()));
                rng5.Merge();

                rng5.RowHeight = 12.75;
                rng5.ApplyStyle(hlavicka_style, all2);

                // Column H beside the name block holds a second label in H8, with H9 left empty;
                // the two are boxed together.
                wsRekapitulace.Cells[("H" + (i + 1).ToString())].PutValue("Trvalá-dočasná");
                wsRekapitulace.Cells[("H" + (i + 1).ToString())].SetStyle(data2,all2);
                wsRekapitulace.Cells.CreateRange(("H" + (i + 1).ToString()), ("H" + (i + 2).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                // Encloses the name label in row 6 and the three-row name block, B6:G9, in one
                // outline.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("G" + (i + 2).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                // Skips rows 7 to 9, which the merged name block occupies, so i becomes 10.
                i += 3;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Přiděleno útvaru");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                // The two "\n" breaks make this label three lines. That is why the merged D10:E10
                // row is raised to 40.
                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Převažující obor\nvýroby nebo\nnevýrobní činnosti");
                Range rng3zatr = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng3zatr.Merge();
                rng3zatr.RowHeight = 40.00;
                rng3zatr.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("CZ-CC, CZ-CPA");
                Range rng4zatr = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng4zatr.Merge();
                rng4zatr.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Inventární číslo");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);

                i += 1;

                // Row 11 is the value row under the row-10 labels. B11 gets provadi_znacka from
                // the first Stavba row, and F11:G11 gets the current row's CC and CPA codes.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue(dataSet.Tables["Stavba"].Rows[0]["provadi_znacka"]);
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(hlavicka_style);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue(radek["cc_znacka"].ToString()+", "+ radek["cpa_znacka"].ToString());
                Range rng4Zatr = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng4Zatr.Merge();
                rng4Zatr.ApplyStyle(hlavicka_style, all2);

                // D11:E11 is merged but left empty, as the entry area under the "Převažující obor"
                // label.
                Range rng2Zatr = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng2Zatr.ApplyStyle(data2, all2);
                rng2Zatr.Merge();

                // Each box spans label row i-1 and value row i, here rows 10 and 11, column group
                // by column group: B, C, D:E, F:G and H.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("D" + (i - 1).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Kraj");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Okres");
                wsRekapitulace.Cells[("C" + i.ToString())].SetStyle(data2);

                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Obec, popř. i misto (u liniových staveb údaj\npříslušné evidence)");
                Range rngObec = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("G" + i.ToString()));
                rngObec.Merge();
                rngObec.RowHeight = 27.00;
                rngObec.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Popisná čísla");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);

                i += 1;
                // Every Kraj row writes into the same cell, B13, so the cell keeps the last row's
                // value. With no rows it stays blank. The Okres loop below behaves the same way in
                // C13.
                foreach (DataRow aa in dataSet.Tables["Kraj"].Rows)
                {
                    wsRekapitulace.Cells[("B" + i.ToString())].PutValue(aa["kraj_znacka"]);
                    wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(hlavicka_style);
                }
                foreach (DataRow aa in dataSet.Tables["Okres"].Rows)
                {
                    wsRekapitulace.Cells[("C" + i.ToString())].PutValue(aa["okres_znacka"]);
                    wsRekapitulace.Cells[("C" + i.ToString())].SetStyle(hlavicka_style);
                }
                // Boxes label row 12 and value row 13. D:G forms one block to match the merged
                // label above it.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("D" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Ulice");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Orientační číslo");
                wsRekapitulace.Cells[("C" + i.ToString())].SetStyle(data2);

                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Katastrální území");
                Range rng7 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng7.Merge();
                rng7.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Číslo parcely");
                Range rng8 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng8.Merge();
                rng8.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Technologický znak");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);
                // Rows is indexed from zero, so index i is A1 row i+1. With i at 14, this sets row
                // 15 (the blank value row under these labels) to 24.
                wsRekapitulace.Cells.Rows[i].Height = 24.00;

                i += 1;

                // i is now 15. These lines box rows 14 and 15 using the same column groups as the
                // labels.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("D" + (i - 1).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Odpisová sazba");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Způsob pořízení");
                // Způsob pořízení spans C:E and Způsob využití spans F:H, so this pair of rows has
                // three boxes instead of five.
                Range rng9= wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("E" + i.ToString()));
                rng9.Merge();
                rng9.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Způsob využití");
                Range rng10 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("H" + i.ToString()));
                rng10.Merge();
                rng10.ApplyStyle(data2, all2);

                // By the same zero-based rule, index 16 is row 17, the value row under these
                // labels.
                wsRekapitulace.Cells.Rows[i].Height = 24.00;

                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                // Row 18 labels. The two-line label in F18:G18 is why that row is set to 27.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Rok původního pořízení");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Datum zařazení do základních prostředků");
                Range rng11 = wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("E" + i.ToString()));
                rng11.Merge();
                rng11.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Důvod pro osvobození\nod odvodu z jmění");
                Range rng12 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng12.Merge();
                rng12.RowHeight = 27.00;
                rng12.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Číslo v evidenci u\n investora");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);

                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                // Starts the price section at row 20. It holds the B20:E20 label, a two-row merged
                // F20:G21 label, and the H20 label with H21 below it left empty.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Pořizovací cena");
                Range rng13 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("E" + i.ToString()));
                rng13.Merge();
                rng13.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Cena při úplatném\npřevodu Kč");
                Range rng14 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + (i+1).ToString()));
                rng14.Merge();
                rng14.ApplyStyle(data2, all2);

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Oprávky ke dni");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);

                i += 1;
                // i is 21, so this boxes H20 with its empty entry cell H21.
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                // Row 22 holds the next cost label in B22:E22, the empty merged block F22:G24
                // under the F20:G21 label, and the "Oprávky Kč" label in H22.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Z toho projektové a průzkumné práce");
                Range rng15 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("E" + i.ToString()));
                rng15.Merge();
                rng15.ApplyStyle(data2, all2);
                Range tty = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + (i+2).ToString()));
                tty.Merge();

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Oprávky Kč");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2);

                i += 1;

                // With i at 23, i-3 is 20 and i+1 is 24. The outline F20:G24 joins the price label
                // with the empty block under it. H23:H24 is merged as the entry cell under
                // "Oprávky Kč" and boxed with its label as H22:H24.
                wsRekapitulace.Cells.CreateRange(("F" + (i-3).ToString()), ("G" + (i+1).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + (i + 1).ToString())).Merge();
                wsRekapitulace.Cells.CreateRange(("H" + (i-1).ToString()), ("H" + (i + 1).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                // Row 24 carries a three-line label in B24:E24, so its height is 35.25. The
                // following line draws F20:G24 again, this time reached as i-4.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("odvody za odnětí zemědělské půdy\nzemědělské výrobě\nstavební práce");
                Range rng18 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("E" + i.ToString()));
                rng18.Merge();
                rng18.RowHeight = 35.25;
                rng18.ApplyStyle(data2, all2);
                wsRekapitulace.Cells.CreateRange(("F" + (i-4).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                // Row 25: B25:E25 is merged and left empty. Rows[i-1] is index 24, which is A1 row
                // 25, set to 17.25.
                wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("E" + i.ToString())).Merge();
                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Z pořizovací, popř.\nreprodukční pořizovací\nceny, hrazeno ze zdrojů\nfondu a kulturních a\nsociálních potřeb");
                wsRekapitulace.Cells.Rows[i-1].Height = 17.25  ;

                // The five-line label fills the merged F25:G26, and "Vlastní údaje organizace"
                // fills the merged H25:H26. Both run down into row 26.
                Range rng20 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + (i + 1).ToString()));
                rng20.Merge();
                rng20.ApplyStyle(data2, all2);
                

                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Vlastní údaje organizace");
                Range rng21 = wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + (i + 1).ToString()));
                rng21.Merge();
                rng21.ApplyStyle(data2, all2);

                i += 1;

                // Row 26 gets the last two-line cost label. Its merged B26:E26 row is set to 44 so
                // the wrapped text has room beside the five-line label in F.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("ostatní čínnost(inž.činnost, vícetisky\nuvěrejnění veř.soutěže)");
                Range rng22 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("E" + i.ToString()));
                rng22.Merge();
                rng22.RowHeight = 44.00;
                rng22.ApplyStyle(data2, all2);

                i += 1;

                // i is 27, so i-7 reaches back to row 20. One box encloses every cost label,
                // B20:E27. F24:G27 and H24:H27 close the lower blocks on the right.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 7).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 3).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                wsRekapitulace.Cells.CreateRange(("H" + (i - 3).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);


                i += 1;

                // Row 28 is a full-width B:H section heading, boxed on its own.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Technické údaje");
                Range rng23 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng23.Merge();
                rng23.ApplyStyle(nadpismenší_style, all2);
                rng23.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Technický stav při převzetí");
                Range rng24 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("C" + i.ToString()));
                rng24.Merge();
                rng24.ApplyStyle(data2, all2);
                // Row 29 pairs the "Technický stav" label in B:C with the "Rozměrová
                // charakteristika" heading over D:H.
                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Rozměrová charakteristika");
                Range rng25 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("H" + i.ToString()));
                rng25.Merge();
                rng25.ApplyStyle(data_style, all2);
                rng25.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;

                // Row 30 holds the dimension sub-labels. The two-line label in D30:E30 is why the
                // row is set to 21.
                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Zastavěná plocha v\nm2");
                Range rng26 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng26.Merge();
                rng26.RowHeight = 21.00;
                rng26.ApplyStyle(data2, all2);
                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Počet podlaží\npodzemních/nadzemních");
                Range rng27 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng27.Merge();
                rng27.ApplyStyle(data2, all2);
                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Počet lodí");
                wsRekapitulace.Cells[("H" + i.ToString())].SetStyle(data2, all2);
                i += 1;
                // With i at 31, B29:C31 boxes the condition label together with two blank rows.
                // Each sub-label in D:E, F:G and H is boxed only with its value row 31.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 2).ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("D" + (i - 1).ToString()), ("E" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("F" + (i - 1).ToString()), ("G" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;

                // Row 32 starts the second pair: the "Skladebné parametry" heading over B:C and
                // "Užitková charakteristika" over D:H.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Skladebné parametry");
                Range rng28 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("C" + i.ToString()));
                rng28.Merge();
                rng28.ApplyStyle(data_style, all2);
                rng28.SetOutlineBorders(CellBorderType.Medium, Color.Black);

                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Užitková charakteristika");
                Range rng29 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("H" + i.ToString()));
                rng29.Merge();
                rng29.ApplyStyle(data_style, all2);
                rng29.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Půdorysné v cm");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(data2);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Výškové v cm");
                wsRekapitulace.Cells[("C" + i.ToString())].SetStyle(data2);
                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Vybavení třída 1");
                Range rng30 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("F" + i.ToString()));
                rng30.Merge();
                rng30.ApplyStyle(data2, all2);
                wsRekapitulace.Cells[("G" + i.ToString())].PutValue("Vybavení třída 2");
                Range rng31 = wsRekapitulace.Cells.CreateRange(("G" + i.ToString()), ("H" + i.ToString()));
                rng31.Merge();
                rng31.ApplyStyle(data2, all2);
                i += 1;
                // i is 34. B32:B34 includes the B:C heading row, while the C, D:F and G:H boxes
                // cover only rows 33 and 34.
                wsRekapitulace.Cells.CreateRange(("B" + (i - 2).ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("D" + (i - 1).ToString()), ("F" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("G" + (i - 1).ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;

                // With i at 35, the first printed page holds rows 1 to 34. The break is anchored
                // at cell I35, one column right of H, the last column of the form.
                wsRekapitulace.AddPageBreaks("I" + (i).ToString()); //rucni vyvolani konce stranky


                // Page two starts at row 36 with the annex title repeated.
                i += 1;   //od jakého řádku se začne psát
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Příloha 1a Zařazovací protokol");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(titulek2_style, all2);

                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Vlastní údaje organizace");
                Range rng80 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng80.Merge();
                rng80.ApplyStyle(data2, all2);
                // SetRowHeight also takes a zero-based index, so 37 sets row 38 (the blank area
                // under this label) to 69. The box below covers B37:H38.
                wsRekapitulace.Cells.SetRowHeight(i, 69.00);
                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i-1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                // Row 39 holds a full-width label, boxed with the blank row 40 beneath it.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Konstrukční systém svislých nosných konstrukcí");
                Range rng81 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng81.Merge();
                rng81.ApplyStyle(data_style, all2);
                
                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                
                // Row 41 is a heading over B:H. It is followed by label pairs at rows 42, 44 and
                // 46, each boxed with the blank row under it: B:D on the left, E:H on the right.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Materiálně technologická charakteristika");
                Range rng82 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng82.Merge();
                rng82.ApplyStyle(data_style, all2);
                rng82.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                
                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Základy");
                Range rng83 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("D" + i.ToString()));
                rng83.Merge();
                rng83.ApplyStyle(data2, all2);
                wsRekapitulace.Cells[("E" + i.ToString())].PutValue("Svislé nosné konstrukce");
                Range rng84 = wsRekapitulace.Cells.CreateRange(("E" + i.ToString()), ("H" + i.ToString()));
                rng84.Merge();
                rng84.ApplyStyle(data2, all2);

                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i-1).ToString()), ("D" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("E" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Svislá nenosná(výplňová) konstrukce");
                Range rng85 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("D" + i.ToString()));
                rng85.Merge();
                rng85.ApplyStyle(data2, all2);
                wsRekapitulace.Cells[("E" + i.ToString())].PutValue("Stropy");
                Range rng86 = wsRekapitulace.Cells.CreateRange(("E" + i.ToString()), ("H" + i.ToString()));
                rng86.Merge();
                rng86.ApplyStyle(data2, all2);
                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("D" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("E" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Zastřešení");
                Range rng87 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("D" + i.ToString()));
                rng87.Merge();
                rng87.ApplyStyle(data2, all2);
                // E46:H46 is merged and styled but given no label text.
                Range rng88 = wsRekapitulace.Cells.CreateRange(("E" + i.ToString()), ("H" + i.ToString()));
                rng88.Merge();
                rng88.ApplyStyle(data2, all2);
                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("D" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("E" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                // i is 47, so index 47 sets row 48, the floor table's header row, to 22.5.
                wsRekapitulace.Cells.SetRowHeight(i, 22.50);
                i += 1;

                // Row 48 is the floor table header. Single-cell ranges let B, C and H be styled
                // and boxed the same way as the merged D:E and F:G headers.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Podlaží (název)");
                Range rng89 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("B" + i.ToString()));
                rng89.ApplyStyle(velkydata_style, all2);
                rng89.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Podlahová plocha\nv m2");
                Range rng90 = wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("C" + i.ToString()));
                rng90.ApplyStyle(velkydata_style, all2);
                rng90.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells[("D" + i.ToString())].PutValue("Oběstavěný prostor\nv m2");
                Range rng91 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng91.Merge();
                rng91.ApplyStyle(velkydata_style, all2);
                rng91.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells[("F" + i.ToString())].PutValue("Světlá výška podlaží\nv cm");
                Range rng92 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng92.Merge();
                rng92.ApplyStyle(velkydata_style, all2);
                rng92.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Jmenovité zatížení\nstropu v kg/m2");
                Range rng93 = wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + i.ToString()));
                rng93.ApplyStyle(velkydata_style, all2);
                rng93.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;
                // Draws 12 empty floor rows, 49 to 60. In each pass, SetRowHeight(i-1) is the
                // current A1 row i, and the D:E and F:G merges and five boxes match the header
                // above. After the loop, i is 61.
                for (int ii = 0; ii < 12; ii++)
                {
                    wsRekapitulace.Cells.SetRowHeight(i-1, 22.50);
                    wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("B" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                    wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("C" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                    Range rng96 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                    rng96.Merge();
                    rng96.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                    Range rng97 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                    rng97.Merge();
                    rng97.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                    wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + i.ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                    i += 1;
                }
                // Row 61 is the totals row. Only B gets text, but the other cells get the header's
                // style, merges and boxes so the table closes evenly. SetRowHeight(i-1) gives this
                // row 22.5 as well.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Celkem");
                Range rng94 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("B" + i.ToString()));
                rng94.ApplyStyle(velkydata_style, all2);
                rng94.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.SetRowHeight(i - 1, 22.50);
                
                Range rng95 = wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("C" + i.ToString()));
                rng95.ApplyStyle(velkydata_style, all2);
                rng95.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                Range rng98 = wsRekapitulace.Cells.CreateRange(("D" + i.ToString()), ("E" + i.ToString()));
                rng98.Merge();
                rng98.ApplyStyle(velkydata_style, all2);
                rng98.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                Range rng99 = wsRekapitulace.Cells.CreateRange(("F" + i.ToString()), ("G" + i.ToString()));
                rng99.Merge();
                rng99.ApplyStyle(velkydata_style, all2);
                rng99.SetOutlineBorders(CellBorderType.Medium, Color.Black); 
                Range rng100 = wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + i.ToString()));
                rng100.ApplyStyle(velkydata_style, all2);
                rng100.SetOutlineBorders(CellBorderType.Medium, Color.Black);
                i += 1;

                // i is 62, so the second page ends at row 61 and the third starts at row 63.
                wsRekapitulace.AddPageBreaks("I" + (i).ToString()); //rucni vyvolani konce stranky
                i += 1;

                // Page three repeats the annex title at row 63.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Příloha 1a Zařazovací protokol");
                wsRekapitulace.Cells[("B" + i.ToString())].SetStyle(titulek2_style, all2);
                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Vlastní údaje organizace");
                Range rng101 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng101.Merge();
                rng101.ApplyStyle(data2, all2);
                // Index 64 is row 65, the blank area under this label, set to 74.25 and boxed with
                // the label as B64:H65.
                wsRekapitulace.Cells.SetRowHeight(i, 74.25);
                i += 1;
                wsRekapitulace.Cells.CreateRange(("B" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                // Row 66 is a full-width heading. Row 67 then labels the four signature fields
                // over B, C:D, E:G and H.
                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Potvrzení o převzetí objektu útvarem");
                Range rng111 = wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("H" + i.ToString()));
                rng111.Merge();
                rng111.ApplyStyle(data_style, all2);
                rng111.SetOutlineBorders(CellBorderType.Medium, Color.Black);

                i += 1;

                wsRekapitulace.Cells[("B" + i.ToString())].PutValue("Datum");
                wsRekapitulace.Cells.CreateRange(("B" + i.ToString()), ("B" + i.ToString())).ApplyStyle(data_style, all2);
                wsRekapitulace.Cells[("C" + i.ToString())].PutValue("Jmeno a příjmení");
                Range rng112 = wsRekapitulace.Cells.CreateRange(("C" + i.ToString()), ("D" + i.ToString()));
                rng112.Merge();
                rng112.ApplyStyle(data_style, all2);
                wsRekapitulace.Cells[("E" + i.ToString())].PutValue("Funkce");
                Range rng113 = wsRekapitulace.Cells.CreateRange(("E" + i.ToString()), ("G" + i.ToString()));
                rng113.Merge();
                rng113.ApplyStyle(data_style, all2);
                wsRekapitulace.Cells[("H" + i.ToString())].PutValue("Podpis");
                wsRekapitulace.Cells.CreateRange(("H" + i.ToString()), ("H" + i.ToString())).ApplyStyle(data_style, all2);
                i += 1;
                // i is 68, and zero-based index 67 is row 68, the blank signature row, set to 27.
                // Each column group is boxed with its label in row 67.
                wsRekapitulace.Cells.SetRowHeight(i - 1, 27);
                wsRekapitulace.Cells.CreateRange(("B" + (i-1).ToString()), ("B" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("C" + (i - 1).ToString()), ("D" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("E" + (i - 1).ToString()), ("G" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);
                wsRekapitulace.Cells.CreateRange(("H" + (i - 1).ToString()), ("H" + (i).ToString())).SetOutlineBorders(CellBorderType.Medium, Color.Black);

                // Sets widths for columns B to H (indexes 1 to 7) once per sheet, after its
                // layout. They do not depend on i, so every sheet gets the same widths.
                wsRekapitulace.Cells.Columns[1].Width = 18.00;
                wsRekapitulace.Cells.Columns[2].Width = 15.86;
                wsRekapitulace.Cells.Columns[3].Width = 8.14;
                wsRekapitulace.Cells.Columns[4].Width = 7.57;
                wsRekapitulace.Cells.Columns[5].Width = 6.86;
                wsRekapitulace.Cells.Columns[6].Width = 9.86;
                wsRekapitulace.Cells.Columns[7].Width = 17.00;

                // Advances the index to match the sheet the next iteration will add.
                i2 += 1;
            }
        }
    }
}
#endregion

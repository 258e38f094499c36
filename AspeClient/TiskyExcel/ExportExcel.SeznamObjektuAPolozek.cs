/*
 * Exports project reports to spreadsheets through the Aspose.Cells workbook held in the shared
 * AsposeBook field. ExportReport3 asks the user for a target file, sets the Aspose licence and
 * creates a fresh workbook. It then builds a recap sheet, runs the per-object export once for each
 * entry of ObjectCodes, saves in the chosen format and opens the result. ExportToExcel3861 fills
 * the same field with a two-sheet layout: a hierarchical list of objects and a two-row-per-item
 * list of items with their specifications. Nastav_logo_ASPE must run before logoASPE is placed on
 * either sheet.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using GemBox.Spreadsheet;

using System.IO;
using Aspose.Cells;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        public void ExportReport3(DataSet ds)
        {
            // Everything happens only when the dataset has a populated second table and the first
            // Parametry row names the object-list report setup class; any other dataset returns
            // without showing a dialog.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ObjectListReportSetup")
            {
                string vPath = "";
                frmTiskyExcel_ASPOSE frmDialog = new frmTiskyExcel_ASPOSE();
                // Cancelling the dialog leaves AsposeBook untouched and writes nothing.
                if (frmDialog.ShowDialog() == DialogResult.OK)
                {
                    vPath = frmDialog.Path;
                    // The filter index picks the save format in the switch below: 0 saves Excel
                    // 97–2003, 1 saves CSV, and any other value saves nothing.
                    int vSouborTyp = frmDialog.FilterIndex;
                    // The licence is applied before the Workbook is constructed, so the new book
                    // is created after licensing.
                    Nastav_licenci_ASPOSE();
                    // AsposeBook is a shared field replaced on every run, and the per-object
                    // export and the save below both work on this instance.
                    AsposeBook = new Workbook();

                    int aktivniList = 1;
                    Worksheet list;

                    // The default first sheet of the new workbook becomes the recap sheet instead
                    // of adding another.
                    list = AsposeBook.Worksheets[0];
                    list.Name = "Rekapitulace";
                    list.Protection.AllowSelectingLockedCell = true;
                    list.Protection.AllowSelectingUnlockedCell = true;
                    list.Protection.AllowSelectingUnlockedCell = true;
                    list.Protection.AllowFormattingColumn = true;
                    list.Cells["B1"].Value = "Číslo";
                    list.Cells["C1"].Value = "Název";
                    list.Cells["D1"].Value = "Období od";
                    list.Cells["E1"].Value = "Období do";

                    // The sum range runs from row 11 to one data row per object code, since the
                    // header sits on row 10. With three codes it becomes SUM( C11:C13).
                    list.Cells["C7"].Formula = "= SUM( C11:C" + (10 + ObjectCodes.Count).ToString() + ")";
                    list.Cells["B8"].Value = "OC+DPH:";
                    // Same row range as the OC total above, summed over column E, the OC+DPH
                    // column.
                    list.Cells["C8"].Formula = "= SUM( E11:E" + (10 + ObjectCodes.Count).ToString() + ")";

                    list.Cells["G6"].Value = "Sazba 1";
                    list.Cells["G7"].Value = "Sazba 2";
                    list.Cells["G8"].Value = "Sazba 3";

                    list.Cells["A10"].Value = "Objekt";
                    list.Cells["B10"].Value = "Popis";
                    list.Cells["C10"].Value = "OC";
                    list.Cells["D10"].Value = "DPH";
                    list.Cells["E10"].Value = "OC+DPH";

                    // Keeps the header block down to row 10 fixed while the object rows scroll.
                    list.FreezePanes("F11", 10, 0);


                    // Widths cover columns A–E, the five recap columns labelled on row 10.
                    list.Cells.Columns[0].Width = 20;
                    list.Cells.Columns[1].Width = 60;
                    list.Cells.Columns[2].Width = 24;
                    list.Cells.Columns[3].Width = 24;
                    list.Cells.Columns[4].Width = 24;

                    // Collects names already handed out so that each object gets a distinct name.
                    ArrayList jmena = new ArrayList();
                    // IndexOf returns the first match, so repeated codes look up the same entry in
                    // jmenoObjektu. The uniqueness loop below then separates their names.
                    foreach (int vstup in ObjectCodes)
                    {
                        // Lets the UI process pending messages between objects so the window keeps
                        // repainting during a long export.
                        Application.DoEvents();
                        ArrayList kody = new ArrayList();
                        kody.Add(vstup);
                        // jmenoObjektu is read in step with ObjectCodes by position, so the two
                        // lists must have matching order and length.
                        string jmeno = jmenoObjektu[ObjectCodes.IndexOf(vstup)].ToString();
                        // A blank or whitespace-only name falls back to a fixed default before
                        // being checked.
                        if (jmeno.Trim() == "")
                        {
                            jmeno = "List 1";
                        }
                        // The name is passed through KontrolaNazvu before the duplicate check, so
                        // uniqueness is judged on the adjusted name.
                        jmeno = KontrolaNazvu(jmeno);
                        bool nastaveno = true;
                        // Appends underscores until the name is free. Three objects named "A" end
                        // up as "A", "A_" and "A__".
                        while (nastaveno)
                        {
                            if (jmena.Contains(jmeno))
                            {
                                jmeno = jmeno + "_";
                            }
                            else
                            {
                                jmena.Add(jmeno);
                                nastaveno = false;
                            }
                        }
                        ExportToExcelSes613(ds);
                        aktivniList++;
                    }

                    // An empty path skips both saving and opening.
                    if (vPath != String.Empty)
                    {
                        try
                        {

                            switch (vSouborTyp)
                            {
                                case 0:
                                    AsposeBook.Save(vPath, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 1:
                                    AsposeBook.Save(vPath, new XlsSaveOptions(SaveFormat.CSV));
                                    break;
                            }

                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Opening is skipped when the save throws, and each failure shows its own
                        // message.
                        try
                        {

                            // Hands the saved file path to the shell, which opens it with the
                            // program associated with its extension.
                            System.Diagnostics.Process.Start(vPath);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        private void ExportToExcelSes613(DataSet ds)
        {
        }

        /// <summary>
        /// Builds a fresh two-sheet book in AsposeBook from the Objekty, Polozky, Stavba and
        /// Zatrideni tables, replacing any sheets already there.
        /// </summary>
        private void ExportToExcel3861(DataSet dataSet)
        {


            // Each style is built once here and applied cell by cell below. Title, labels,
            // headers, object data, column headings and descriptions each get their own style.
            Style stPocObjPol_Pozice_Nadpis = new Style();
            stPocObjPol_Pozice_Nadpis.Font.Size = 12;
            stPocObjPol_Pozice_Nadpis.Font.IsBold = true;
            stPocObjPol_Pozice_Nadpis.HorizontalAlignment = TextAlignmentType.Center;
            stPocObjPol_Pozice_Nadpis.Font.Name = "Arial";
            stPocObjPol_Pozice_Nadpis.VerticalAlignment = TextAlignmentType.Top;

            Style stOsobniUdaje = new Style();
            stOsobniUdaje.Font.Size = 9;
            stOsobniUdaje.Font.IsItalic = true;
            stOsobniUdaje.HorizontalAlignment = TextAlignmentType.Left;
            stOsobniUdaje.Font.Name = "Arial";
            stOsobniUdaje.VerticalAlignment = TextAlignmentType.Top;

            Style stZahlavi = new Style();
            stZahlavi.Font.Size = 9;
            stZahlavi.Font.IsItalic = true;
            stZahlavi.HorizontalAlignment = TextAlignmentType.Center;
            stZahlavi.Font.Name = "Arial";
            stZahlavi.Pattern = BackgroundType.Solid;
            stZahlavi.VerticalAlignment = TextAlignmentType.Top;


            Style stDataObjekty = new Style();
            stDataObjekty.Font.Size = 9;
            stDataObjekty.Font.IsBold = true;
            stDataObjekty.HorizontalAlignment = TextAlignmentType.Left;
            stDataObjekty.Font.Name = "Arial";
            stDataObjekty.Pattern = BackgroundType.Solid;
            stDataObjekty.VerticalAlignment = TextAlignmentType.Top;

            Style stNadpisy = new Style();
            stNadpisy.Font.Size = 9;
            stNadpisy.HorizontalAlignment = TextAlignmentType.Center;
            stNadpisy.Font.Name = "Arial";
            stNadpisy.Pattern = BackgroundType.Solid;
            stNadpisy.IsTextWrapped = true;
            stNadpisy.VerticalAlignment = TextAlignmentType.Top;

            Style stPopis = new Style();
            stPopis.Font.Size = 8;
            stPopis.HorizontalAlignment = TextAlignmentType.Left;
            stPopis.Font.Name = "Arial";
            stPopis.IsTextWrapped = true;

            // After Clear the count is zero, so both sheets are added. Everything below addresses
            // them as index 0 for objects and index 1 for items.
            AsposeBook.Worksheets.Clear();
            if (AsposeBook.Worksheets.Count == 0)
            {
                AsposeBook.Worksheets.Add("Seznam objektů");
                AsposeBook.Worksheets.Add("Seznam položek");

            }
            // Sorting by uroven descending puts the deepest level in row 0, so pocetUrovni is the
            // maximum level. This needs at least one object row.
            DataView pohledObject = new DataView(dataSet.Tables["Objekty"], "", "uroven desc", DataViewRowState.CurrentRows);
            int pocetUrovni = System.Convert.ToInt32(pohledObject[0]["uroven"]);

            // Loads logoASPE, which both sheets then place at cell A1 and shrink to 65 by 16.
            Nastav_logo_ASPE(nazevLogo_mini);
            AsposeBook.Worksheets[0].Pictures.Add(0, 0, logoASPE);
            AsposeBook.Worksheets[0].Pictures[0].Height = 16;
            AsposeBook.Worksheets[0].Pictures[0].Width = 65;
            AsposeBook.Worksheets[0].Cells[0, 1].PutValue(" Aspe");
            AsposeBook.Worksheets[0].Cells[1, 1].PutValue("3.8.6.1");
            AsposeBook.Worksheets[0].Cells["B5"].PutValue("Číslo stavby:");
            AsposeBook.Worksheets[0].Cells["B5"].SetStyle(stOsobniUdaje);
            // Stavba and Zatrideni are read from their first row only, so each needs at least one
            // row.
            AsposeBook.Worksheets[0].Cells["B6"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"]);
            AsposeBook.Worksheets[0].Cells["B6"].SetStyle(stDataObjekty);
            AsposeBook.Worksheets[0].Cells["D5"].PutValue("Název stavby:");
            AsposeBook.Worksheets[0].Cells["D5"].SetStyle(stOsobniUdaje);
            AsposeBook.Worksheets[0].Cells["D6"].PutValue(dataSet.Tables["Stavba"].Rows[0]["nazev"]);
            AsposeBook.Worksheets[0].Cells["D6"].SetStyle(stDataObjekty);




            AsposeBook.Worksheets[0].Cells["B8"].PutValue("Kód profese:");
            AsposeBook.Worksheets[0].Cells["B8"].SetStyle(stOsobniUdaje);
            AsposeBook.Worksheets[0].Cells["B9"].PutValue(dataSet.Tables["Zatrideni"].Rows[0]["znacka"]);
            AsposeBook.Worksheets[0].Cells["B9"].SetStyle(stDataObjekty);
            AsposeBook.Worksheets[0].Cells["D8"].PutValue("Název profese:");
            AsposeBook.Worksheets[0].Cells["D8"].SetStyle(stOsobniUdaje);
            AsposeBook.Worksheets[0].Cells["D9"].PutValue(dataSet.Tables["Zatrideni"].Rows[0]["nazev"]);
            AsposeBook.Worksheets[0].Cells["D9"].SetStyle(stDataObjekty);


            AsposeBook.Worksheets[0].Cells["B11"].PutValue("Seznam zahrnutých PS nebo SO:");
            AsposeBook.Worksheets[0].Cells["B11"].SetStyle(stOsobniUdaje);
            // Objects are listed from row 12 in the table's own order, not the sorted view's, one
            // sheet row per object.
            int radek = 12;

            foreach (DataRow row in dataSet.Tables["Objekty"].Rows)
            {
                int uroven = System.Convert.ToInt32(row["uroven"]);

                // Each level shifts the code and name one column to the right: level 1 goes to
                // B/C, 2 to C/D, 3 to D/E and 4 to E/F. Rows with any other level stay blank but
                // still take up a row.
                switch (uroven)
                {

                    case 1:
                        AsposeBook.Worksheets[0].Cells["B" + radek.ToString()].PutValue(row["znacka"].ToString());
                        AsposeBook.Worksheets[0].Cells["C" + radek.ToString()].PutValue(row["nazev"].ToString());
                        // Only top-level objects get the bold data style, which sets them apart
                        // from the nested ones.
                        AsposeBook.Worksheets[0].Cells["B" + radek.ToString()].SetStyle(stDataObjekty);
                        AsposeBook.Worksheets[0].Cells["C" + radek.ToString()].SetStyle(stDataObjekty);
                        break;

                    case 2:
                        AsposeBook.Worksheets[0].Cells["C" + radek.ToString()].PutValue(row["znacka"].ToString());
                        AsposeBook.Worksheets[0].Cells["D" + radek.ToString()].PutValue(row["nazev"].ToString());
                        break;

                    case 3:
                        AsposeBook.Worksheets[0].Cells["D" + radek.ToString()].PutValue(row["znacka"].ToString());
                        AsposeBook.Worksheets[0].Cells["E" + radek.ToString()].PutValue(row["nazev"].ToString());
                        break;

                    case 4:
                        AsposeBook.Worksheets[0].Cells["E" + radek.ToString()].PutValue(row["znacka"].ToString());
                        AsposeBook.Worksheets[0].Cells["F" + radek.ToString()].PutValue(row["nazev"].ToString());
                        break;
                }

                radek++;
            }

            // Autofit runs first, so the fixed widths set below override it for the columns they
            // touch.
            AsposeBook.Worksheets[0].AutoFitRows();
            AsposeBook.Worksheets[0].AutoFitColumns();


            // Narrows columns B onward to act as indent steps. With pocetUrovni 3, columns B–E
            // become width 6 before the title switch widens one of them.
            for (int i = 1; i <= pocetUrovni + 1; i++)
            {
                AsposeBook.Worksheets[0].Cells.Columns[i].Width = 6;
            }
            AsposeBook.Worksheets[0].Cells.Columns[0].Width = 2;
            AsposeBook.Worksheets[0].Cells.Rows[2].Height = 22;
            // Draws the heading rule under row 1 from A to the column that vratPismeno returns for
            // pocetUrovni + 2.
            AsposeBook.Worksheets[0].Cells.CreateRange("A1", vratPismeno(pocetUrovni + 2) + "1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);

            // For 2–4 levels the title goes to column index pocetUrovni + 1, which holds the names
            // of the deepest level, and that column is widened to 80. With 3 levels, for example,
            // the title goes to E3 and column 4 widens.
            switch (pocetUrovni)
            {
                case 2:

                    AsposeBook.Worksheets[0].Cells["D3"].PutValue("Položkové technické specifikace");
                    AsposeBook.Worksheets[0].Cells["D3"].SetStyle(stPocObjPol_Pozice_Nadpis);
                    AsposeBook.Worksheets[0].Cells.Columns[3].Width = 80;
                    break;
                case 3:

                    AsposeBook.Worksheets[0].Cells["E3"].PutValue("Položkové technické specifikace");
                    AsposeBook.Worksheets[0].Cells["E3"].SetStyle(stPocObjPol_Pozice_Nadpis);
                    AsposeBook.Worksheets[0].Cells.Columns[4].Width = 80;
                    break;

                case 4:

                    AsposeBook.Worksheets[0].Cells["F3"].PutValue("Položkové technické specifikace");
                    AsposeBook.Worksheets[0].Cells["F3"].SetStyle(stPocObjPol_Pozice_Nadpis);
                    AsposeBook.Worksheets[0].Cells.Columns[5].Width = 80;
                    break;

                default:
                    AsposeBook.Worksheets[0].Cells["C3"].PutValue("Položkové technické specifikace");
                    AsposeBook.Worksheets[0].Cells["C3"].SetStyle(stPocObjPol_Pozice_Nadpis);
                    AsposeBook.Worksheets[0].Cells.Columns[6].Width = 80;
                    break;
            }

            AsposeBook.Worksheets[0].IsGridlinesVisible = false;

            // The item sheet repeats the logo, label and heading rule of the object sheet, but its
            // rule spans A–D.
            AsposeBook.Worksheets[1].IsGridlinesVisible = false;

            AsposeBook.Worksheets[1].Pictures.Add(0, 0, logoASPE);
            AsposeBook.Worksheets[1].Pictures[0].Height = 16;
            AsposeBook.Worksheets[1].Pictures[0].Width = 65;
            AsposeBook.Worksheets[1].Cells["B1"].PutValue(" Aspe");
            AsposeBook.Worksheets[1].Cells["B2"].PutValue("3.8.6.1");
            AsposeBook.Worksheets[1].Cells.CreateRange("A1", "D1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Range oblastBunek;
            oblastBunek = AsposeBook.Worksheets[1].Cells.CreateRange("B4", "D4");
            AsposeBook.Worksheets[1].Cells["C3"].PutValue("Položkové technické specifikace");
            AsposeBook.Worksheets[1].Cells["C3"].SetStyle(stPocObjPol_Pozice_Nadpis);
            // The embedded line breaks together with the wrapping stNadpisy style show each
            // heading on two lines.
            AsposeBook.Worksheets[1].Cells["B4"].PutValue("kód položky\nkód datové zákl.", true);
            AsposeBook.Worksheets[1].Cells["B4"].SetStyle(stNadpisy);
            AsposeBook.Worksheets[1].Cells["C4"].PutValue("název položky\ntechnická specifikace", true);
            AsposeBook.Worksheets[1].Cells["C4"].SetStyle(stNadpisy);
            AsposeBook.Worksheets[1].Cells["D4"].PutValue("měrná\njednotka", true);
            AsposeBook.Worksheets[1].Cells["D4"].SetStyle(stNadpisy);
            // Boxes the B4:D4 header with a medium border on all four sides. The thin borders
            // below then separate the middle heading from its neighbours.
            oblastBunek.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            oblastBunek.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            oblastBunek.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            oblastBunek.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            Range oblastBunekl;
            oblastBunekl = AsposeBook.Worksheets[1].Cells.CreateRange("C4", "C4");

            oblastBunekl.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            oblastBunekl.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // Each item uses two rows from row 5 on. The first row holds code, name and unit; the
            // second holds dz under the code and the specification under the name.
            radek = 5;

            foreach (DataRow row in dataSet.Tables["Polozky"].Rows)
            {

                // A non-blank varianta is appended to the code with a dot, so znacka "123" with
                // varianta "A" shows as "123.A".
                if (row["varianta"].ToString().Trim() != string.Empty)
                {
                    AsposeBook.Worksheets[1].Cells["B" + radek.ToString()].PutValue(row["znacka"].ToString() + "." + row["varianta"].ToString());
                }
                else
                {
                    AsposeBook.Worksheets[1].Cells["B" + radek.ToString()].PutValue(row["znacka"].ToString());
                }
                AsposeBook.Worksheets[1].Cells["C" + radek.ToString()].PutValue(row["nazev"].ToString());
                AsposeBook.Worksheets[1].Cells["D" + radek.ToString()].PutValue(row["MJ"].ToString());

                AsposeBook.Worksheets[1].Cells["D" + radek.ToString()].SetStyle(stNadpisy);

                radek++;
                AsposeBook.Worksheets[1].Cells["B" + radek.ToString()].PutValue(row["dz"].ToString());
                AsposeBook.Worksheets[1].Cells["B" + radek.ToString()].SetStyle(stNadpisy);

                // The specification gets the small wrapped stPopis style, so long text grows the
                // row height instead of spilling sideways.
                AsposeBook.Worksheets[1].Cells["C" + radek.ToString()].PutValue(row["specifikace"].ToString(), true);
                AsposeBook.Worksheets[1].Cells["C" + radek.ToString()].SetStyle(stPopis);
                AsposeBook.Worksheets[1].AutoFitRow(radek + 1);
                radek++;
            }

            // The fixed widths that follow override autofit for columns A–D. Column C at 120
            // leaves room for wrapped specifications.
            AsposeBook.Worksheets[1].AutoFitRows();
            AsposeBook.Worksheets[1].AutoFitColumns();

            AsposeBook.Worksheets[1].Cells.Rows[2].Height = 22;
            AsposeBook.Worksheets[1].Cells.Columns[2].Width = 120;

            AsposeBook.Worksheets[1].Cells.Columns[1].Width = 15;
            AsposeBook.Worksheets[1].Cells.Columns[3].Width = 20;

            AsposeBook.Worksheets[1].Cells.Columns[0].Width = 2;

            Range oblbunekl;
            // radek already points one past the last written row, so the frame ends at the final
            // specification row.
            oblbunekl = AsposeBook.Worksheets[1].Cells.CreateRange("B5", "D" + (radek - 1).ToString());

            oblbunekl.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            oblbunekl.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, System.Drawing.Color.Black);
            oblbunekl.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Medium, System.Drawing.Color.Black);


            // These widths replace the width of 2 set earlier on both sheets, because the later
            // call wins.
            AsposeBook.Worksheets[0].Cells.SetColumnWidth(0, 2.5);
            AsposeBook.Worksheets[1].Cells.SetColumnWidth(0, 2.5);

            AsposeBook.Worksheets[0].Cells.SetRowHeight(0, 20);
            AsposeBook.Worksheets[1].Cells.SetRowHeight(0, 20);
            // Freezes the heading rows and the code, name and unit columns so they stay in view
            // while the item list scrolls.
            AsposeBook.Worksheets[1].FreezePanes("E5", 5, 4);
        }
    }
}

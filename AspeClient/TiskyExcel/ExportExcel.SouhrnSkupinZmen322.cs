/*
 * Builds a one-sheet Aspose.Cells workbook from a DataSet. The sheet sorts change records into six
 * numbered groups and checks group sums against percentage limits and fixed crown limits. One
 * method does everything in a fixed order: it creates styles, then the title block, the limit
 * panel and two header rows, then one row per change from a filtered and sorted DataView, then a
 * total row and hidden helper cells. Last come the panel formulas and fills. Totals and limit
 * formulas must follow the row loop because their ranges end at the last written change row.
 */
using System.Drawing;
using System;
using System.Data;
using Aspose.Cells;
namespace AspeClient.TiskyExcel {
  public partial class ExportExcel {

    /// <summary>
    /// Reads the "Stavba", "Skupiny" and "Parametry" tables by name and the change table by
    /// position 2, and takes row 0 of "Stavba" and "Parametry", so each of those needs at least one
    /// row. The result is stored in fields, not returned. Cell text and formulas are written first
    /// and restyled later. Many cells therefore get a base style, then several read-modify-write
    /// passes that add fill, bold or borders. A later pass overrides an earlier one on the same
    /// property.
    /// </summary>
    private void BuildSummaryWorkbook(DataSet dataSet) {
			// Fill palette shared by the whole sheet. Each group keeps one colour in its header
			// rows 9 to 12, its per-row result cells and its total in row 13: group 1 barevna2,
			// group 2 barevna, group 3 barevna7, group 4 barevna8, group 5 barevna4 and group 6
			// barevna9. barevna11, barevna12 and barevna13 mark change rows by approval date.
			// barevna9 and barevna13 have the same RGB value.
			var barevna = Color.FromArgb(255, 199, 0);
			var barevna2 = Color.FromArgb(230, 184, 183);
			var barevna3 = Color.FromArgb(255, 255, 204);
			var barevna4 = Color.FromArgb(255, 255, 0);
			var barevna7 = Color.FromArgb(197, 217, 241);
			var barevna8 = Color.FromArgb(252, 213, 180);
			var barevna9 = Color.FromArgb(218, 238, 243);
			var barevna10 = Color.FromArgb(250, 141, 60);
			var barevna11 = Color.FromArgb(217, 217, 217);
			var barevna12 = Color.FromArgb(245, 220, 219);
			var barevna13 = Color.FromArgb(218, 238, 243);

			// The digit layout is shared by every style that sets Custom to sPocDes. The number of
			// decimals comes from the project row. For example, a stored value of 2 gives "### ###
			// ### ##0.00". A value of 0, or any value outside 1 to 6, keeps the whole-number
			// layout.
			var sPocDes = "### ### ### ##0";
			// Convert.ToInt32 throws if the column holds DBNull or text that is not a number, so
			// this column must be filled for the export to run.
			int iPocDes = Convert.ToInt32(dataSet.Tables["Stavba"].Rows[0]["pocet_des_celk_oc_pr"]);
			if (iPocDes == 1) sPocDes = "### ### ### ##0.0";
			if (iPocDes == 2) sPocDes = "### ### ### ##0.00";
			if (iPocDes == 3) sPocDes = "### ### ### ##0.000";
			if (iPocDes == 4) sPocDes = "### ### ### ##0.0000";
			if (iPocDes == 5) sPocDes = "### ### ### ##0.00000";
			if (iPocDes == 6) sPocDes = "### ### ### ##0.000000";

			// Title style for the merged heading in row 2: 16 pt bold, centred, solid barevna fill
			// and a medium bottom border only.
			Style styleNz = new Style();
			styleNz.Font.Size = 16;
			styleNz.Font.IsBold = true;
			styleNz.HorizontalAlignment = TextAlignmentType.Center;
			styleNz.Font.Name = "Arial";
			styleNz.Pattern = BackgroundType.Solid;
			styleNz.ForegroundColor = barevna;
			styleNz.VerticalAlignment = TextAlignmentType.Center;
			styleNz.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			// Assigns the class-level fields AsposeBook and wsRekapitulace, so the finished
			// workbook stays on the instance after the method returns. The default sheet is
			// cleared first, so the named sheet added next is the only one and index 0 refers to
			// it.
			AsposeBook = new Workbook();
			AsposeBook.Worksheets.Clear();
			AsposeBook.Worksheets.Add("Skupina 1,2,3,4,5,6");
			wsRekapitulace = AsposeBook.Worksheets[0];
			wsRekapitulace.PageSetup.Orientation = PageOrientationType.Landscape;
			wsRekapitulace.PageSetup.PaperSize = PaperSizeType.PaperA3;
			// One page wide with FitToPagesTall set to 0, so width is scaled to the A3 landscape
			// page and the height is not limited to a page count.
			wsRekapitulace.PageSetup.FitToPagesWide = 1;
			wsRekapitulace.PageSetup.FitToPagesTall = 0;

			Style styleSN = new Style();
			styleSN.Font.Size = 16;
			styleSN.Font.IsBold = true;
			styleSN.HorizontalAlignment = TextAlignmentType.Left;
			styleSN.Font.Name = "Arial";
			styleSN.Pattern = BackgroundType.Solid;
			styleSN.VerticalAlignment = TextAlignmentType.Center;

			// Small 9 pt text styles without borders, used for the code labels in the panel.
			// styleKK aligns right and styleK aligns left and wraps.
			Style styleKK = new Style();
			styleKK.Font.Size = 9;
			styleKK.HorizontalAlignment = TextAlignmentType.Right;
			styleKK.Font.Name = "Arial";
			styleKK.Pattern = BackgroundType.Solid;
			styleKK.VerticalAlignment = TextAlignmentType.Center;

			Style styleK = new Style();
			styleK.Font.Size = 9;
			styleK.HorizontalAlignment = TextAlignmentType.Left;
			styleK.Font.Name = "Arial";
			styleK.Pattern = BackgroundType.Solid;
			styleKK.VerticalAlignment = TextAlignmentType.Center;
			styleK.IsTextWrapped = true;

			// Three 11 pt bold styles with medium borders on all four sides that differ only in
			// horizontal alignment (left, centre, right). All of them carry the sPocDes digit
			// layout. They are used for panel labels and panel values.
			Style style11BCtm = new Style();
			style11BCtm.Font.Size = 11;
			style11BCtm.Font.IsBold = true;
			style11BCtm.HorizontalAlignment = TextAlignmentType.Left;
			style11BCtm.Font.Name = "Arial";
			style11BCtm.Custom = sPocDes;
			style11BCtm.Pattern = BackgroundType.Solid;
			style11BCtm.IsTextWrapped = true;
			style11BCtm.VerticalAlignment = TextAlignmentType.Center;
			style11BCtm.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			style11BCtm.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			style11BCtm.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			style11BCtm.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			Style style11BC = new Style();
			style11BC.Font.Size = 11;
			style11BC.Font.IsBold = true;
			style11BC.HorizontalAlignment = TextAlignmentType.Center;
			style11BC.Font.Name = "Arial";
			style11BC.Custom = sPocDes;
			style11BC.Pattern = BackgroundType.Solid;
			style11BC.IsTextWrapped = true;
			style11BC.VerticalAlignment = TextAlignmentType.Center;
			style11BC.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			style11BC.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			style11BC.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			style11BC.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			Style style11B = new Style();
			style11B.Font.Size = 11;
			style11B.Font.IsBold = true;
			style11B.HorizontalAlignment = TextAlignmentType.Right;
			style11B.Font.Name = "Arial";
			style11B.Custom = sPocDes;
			style11B.Pattern = BackgroundType.Solid;
			style11B.VerticalAlignment = TextAlignmentType.Center;
			style11B.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			style11B.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			style11B.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			style11B.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			// Main band heading style for "Skupiny změn": 20 pt on barevna3 with a full medium
			// frame.
			Style styleNadpis = new Style();
			styleNadpis.Font.Size = 20;
			styleNadpis.Font.IsBold = true;
			styleNadpis.HorizontalAlignment = TextAlignmentType.Center;
			styleNadpis.Font.Name = "Arial";
			styleNadpis.Pattern = BackgroundType.Solid;
			styleNadpis.ForegroundColor = barevna3;
			styleNadpis.VerticalAlignment = TextAlignmentType.Center;

			styleNadpis.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleNadpis.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleNadpis.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleNadpis.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			// Bordered heading styles in three sizes (16, 10 and 9 pt). The 10 and 9 pt variants
			// wrap text so that multi-line headers with embedded newlines show in full. The code
			// adds the group fills later without replacing these borders.
			Style styleNadpisRamBezFarby = new Style();
			styleNadpisRamBezFarby.Font.Size = 16;
			styleNadpisRamBezFarby.Font.IsBold = true;
			styleNadpisRamBezFarby.HorizontalAlignment = TextAlignmentType.Center;
			styleNadpisRamBezFarby.Font.Name = "Arial";
			styleNadpisRamBezFarby.Pattern = BackgroundType.Solid;
			styleNadpisRamBezFarby.VerticalAlignment = TextAlignmentType.Center;
			styleNadpisRamBezFarby.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleNadpisRamBezFarby.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleNadpisRamBezFarby.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleNadpisRamBezFarby.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			Style styleNadpis2RamBezFarby = new Style();
			styleNadpis2RamBezFarby.Font.Size = 10;
			styleNadpis2RamBezFarby.Font.IsBold = true;
			styleNadpis2RamBezFarby.HorizontalAlignment = TextAlignmentType.Center;
			styleNadpis2RamBezFarby.Font.Name = "Arial";
			styleNadpis2RamBezFarby.Pattern = BackgroundType.Solid;
			styleNadpis2RamBezFarby.IsTextWrapped = true;
			styleNadpis2RamBezFarby.VerticalAlignment = TextAlignmentType.Center;
			styleNadpis2RamBezFarby.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleNadpis2RamBezFarby.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleNadpis2RamBezFarby.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleNadpis2RamBezFarby.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			Style styleNadpis3RamBezFarby = new Style();
			styleNadpis3RamBezFarby.Font.Size = 9;
			styleNadpis3RamBezFarby.Font.IsBold = true;
			styleNadpis3RamBezFarby.HorizontalAlignment = TextAlignmentType.Center;
			styleNadpis3RamBezFarby.Font.Name = "Arial";
			styleNadpis3RamBezFarby.Pattern = BackgroundType.Solid;
			styleNadpis3RamBezFarby.IsTextWrapped = true;
			styleNadpis3RamBezFarby.VerticalAlignment = TextAlignmentType.Center;
			styleNadpis3RamBezFarby.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleNadpis3RamBezFarby.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleNadpis3RamBezFarby.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleNadpis3RamBezFarby.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			// 9 pt framed styles for data cells. styleKKCtm aligns left and is used for text
			// columns A to C. styleKKC centres and is used for amounts. Both format numbers with
			// sPocDes.
			Style styleKKCtm = new Style();
			styleKKCtm.Font.Size = 9;
			styleKKCtm.HorizontalAlignment = TextAlignmentType.Left;
			styleKKCtm.Font.Name = "Arial";
			styleKKCtm.Pattern = BackgroundType.Solid;
			styleKKCtm.Custom = sPocDes;
			styleKKCtm.VerticalAlignment = TextAlignmentType.Center;

			styleKKCtm.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleKKCtm.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleKKCtm.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleKKCtm.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			Style styleKKC = new Style();
			styleKKC.Font.Size = 9;
			styleKKC.HorizontalAlignment = TextAlignmentType.Center;
			styleKKC.Font.Name = "Arial";
			styleKKC.Pattern = BackgroundType.Solid;
			styleKKC.Custom = sPocDes;
			styleKKC.VerticalAlignment = TextAlignmentType.Center;

			styleKKC.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleKKC.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleKKC.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleKKC.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			// Used for the ratio cells in column X. It sets both the sPocDes custom layout and
			// built-in number format 10 (a two-decimal percentage).
			Style styleKKEB = new Style();
			styleKKEB.Font.Size = 9;
			styleKKEB.HorizontalAlignment = TextAlignmentType.Center;
			styleKKEB.Font.Name = "Arial";
			styleKKEB.Pattern = BackgroundType.Solid;
			styleKKEB.Custom = sPocDes;
			styleKKEB.Number = 10;
			styleKKEB.VerticalAlignment = TextAlignmentType.Center;

			styleKKEB.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			styleKKEB.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			styleKKEB.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
			styleKKEB.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);

			// Passed with ApplyStyle and SetStyle so that every property of the given style is
			// applied, not only the ones a partial flag would select.
			StyleFlag styleFlagAll = new StyleFlag();
			styleFlagAll.All = true;

			// Title block. A3 holds the label and D3 holds the project mark and name joined by a
			// hyphen, with trailing spaces trimmed from both.
			wsRekapitulace.Cells["A3"].PutValue("Název a evidenční číslo Stavby:");
			wsRekapitulace.Cells["A3"].SetStyle(styleSN);
			// The mark comes from the "Stavba" table by name but the name comes from Tables[0] by
			// position. Both reads use row 0.
			wsRekapitulace.Cells["D3"].PutValue(dataSet.Tables["Stavba"].Rows[0]["znacka"].ToString().TrimEnd() + "-" + dataSet.Tables[0].Rows[0]["nazev"].ToString().TrimEnd());
			wsRekapitulace.Cells["D3"].SetStyle(styleSN);

			wsRekapitulace.Cells["A2"].PutValue("PŘEHLED ZAŘAZENÍ ZMĚN DO SKUPIN (údaje v Kč bez DPH)");
			// The style covers A2 to Z2, and Merge(1, 0, 1, 24) uses zero-based row 1 and column 0
			// to merge one row of 24 columns, which is A2 through X2.
			wsRekapitulace.Cells.CreateRange("A2", "Z2").ApplyStyle(styleNz, styleFlagAll);
			wsRekapitulace.Cells.Merge(1, 0, 1, 24);

			// These are plain text labels, not formulas, because the string does not start with
			// "=". Each gives a panel value a code number and states how it derives from other
			// codes. For example, "2=1+19+20" says code 2 (D5) is code 1 (D4) plus codes 19 and
			// 20, the column D and E totals.
			wsRekapitulace.Cells["B4"].PutValue("1");
			wsRekapitulace.Cells["B4"].SetStyle(styleKK);
			wsRekapitulace.Cells["B5"].PutValue("2=1+19+20");
			wsRekapitulace.Cells["B5"].SetStyle(styleKK);
			wsRekapitulace.Cells["B6"].PutValue("3=(2/1)*100");
			wsRekapitulace.Cells["B6"].SetStyle(styleKK);
			wsRekapitulace.Cells["B7"].PutValue("4=(24/1)*100");
			wsRekapitulace.Cells["B7"].SetStyle(styleKK);
			wsRekapitulace.Cells["B8"].PutValue("5=(27/1)*100");
			wsRekapitulace.Cells["B8"].SetStyle(styleKK);

			wsRekapitulace.Cells["F4"].PutValue("6=30+34");
			wsRekapitulace.Cells["F4"].SetStyle(styleKK);
			wsRekapitulace.Cells["F5"].PutValue("7=(6/1)*100");
			wsRekapitulace.Cells["F5"].SetStyle(styleKK);
			wsRekapitulace.Cells["F6"].PutValue("8=1*0,3");
			wsRekapitulace.Cells["F6"].SetStyle(styleKK);

			wsRekapitulace.Cells["L4"].PutValue("9=(31/1)*100");
			wsRekapitulace.Cells["L4"].SetStyle(styleKK);
			wsRekapitulace.Cells["L5"].PutValue("10=(35/1)*100");
			wsRekapitulace.Cells["L5"].SetStyle(styleKK);
			wsRekapitulace.Cells["L6"].PutValue("11=1*0,5");
			wsRekapitulace.Cells["L6"].SetStyle(styleKK);

			// Heading for the group 5 limit block. The text is written first, then its own style
			// is read back, made bold, 10 pt and barevna4, and written again, before R3 to T3 are
			// merged.
			wsRekapitulace.Cells["R3"].PutValue("Sledování limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky");
			wsRekapitulace.Cells["R3"].SetStyle(styleK);
			Style s1 = wsRekapitulace.Cells["R3"].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["R3"].SetStyle(s1);
			wsRekapitulace.Cells.CreateRange("R3", "T3").Merge();

			// Code labels for the group 5 block. "\n" breaks the label inside the wrapping styleK
			// cell.
			wsRekapitulace.Cells["R4"].PutValue("12=39");
			wsRekapitulace.Cells["R4"].SetStyle(styleK);
			wsRekapitulace.Cells["R5"].PutValue("13=částka fin.\nlimitu-39");
			wsRekapitulace.Cells["R5"].SetStyle(styleK);
			wsRekapitulace.Cells["R6"].PutValue("14=(39/1)*100");
			wsRekapitulace.Cells["R6"].SetStyle(styleK);

			wsRekapitulace.Cells["C4"].PutValue("Přijatá smluvní částka bez rezervy a DPH");
			wsRekapitulace.Cells["C4"].SetStyle(style11BCtm);
			// D4 is the base amount taken directly from the project row. Almost every ratio on the
			// sheet divides by it: D6 to D8, I5, P4, P5, column X and the limit texts in X6 to Z7.
			wsRekapitulace.Cells["D4"].PutValue(dataSet.Tables["Stavba"].Rows[0]["cena_puv"]);
			wsRekapitulace.Cells["D4"].SetStyle(style11B);

			wsRekapitulace.Cells["C5"].PutValue("Aktuální smluvní částka (cena stavby)");
			wsRekapitulace.Cells["C5"].SetStyle(style11BCtm);

			wsRekapitulace.Cells["C6"].PutValue("Procento změny přijaté smluvní částky");
			wsRekapitulace.Cells["C6"].SetStyle(style11BCtm);

			wsRekapitulace.Cells["C7"].PutValue("Sledování vyhrazených změn (Skupina 1)");
			wsRekapitulace.Cells["C7"].SetStyle(style11BCtm);

			wsRekapitulace.Cells["C8"].PutValue("Sledování záměny položek (Skupina 2)");
			wsRekapitulace.Cells["C8"].SetStyle(style11BCtm);

			// This label is the only one in column C with no style at this point. Bold and
			// vertical centring are added near the end of the method.
			wsRekapitulace.Cells["C9"].PutValue("15 % z Přijaté smluvní částky ");

			wsRekapitulace.Cells["G4"].PutValue("Suma Změn záporných a Změn kladných Skupiny 3 a 4 ");
			// Each panel label spans two or more columns. The style is applied to the whole range
			// before Merge so that the outer borders of every cell in the range are drawn.
			wsRekapitulace.Cells.CreateRange("G4", "H4").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(3, 6, 1, 2);
			
			wsRekapitulace.Cells["G5"].PutValue("Sledování limitu 30 % - součet Skupiny 3 a Skupiny 4");
			wsRekapitulace.Cells.CreateRange("G5", "H5").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(4, 6, 1, 2);

			wsRekapitulace.Cells["G6"].PutValue("Zákonný limit 30 % pro Skupinu 3 a Skupinu 4");
			wsRekapitulace.Cells.CreateRange("G6", "H6").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(5, 6, 1, 2);

			// Italic is applied over L3 to P3 but only L3 holds text. Because the cells are not
			// merged, the sentence spills across the empty neighbours.
			wsRekapitulace.Cells["L3"].PutValue("Sledování limitu 50 % od účinnosti novely ZZVZ je ponecháno jen pro nezávaznou informaci");
			Range rangeNadpis = wsRekapitulace.Cells.CreateRange("L3", "P3");
			Style styleNadpisNez = new Style();
			styleNadpisNez.Font.IsItalic = true;
			rangeNadpis.ApplyStyle(styleNadpisNez, styleFlagAll);

			// Labels of the 50 % checks for groups 3 and 4. Their values are calculated by the
			// formulas in P4, P5 and P6 to the right.
			wsRekapitulace.Cells["M4"].PutValue("Sledování limitu 50 %\nSkupina 3");
			wsRekapitulace.Cells.CreateRange("M4", "O4").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(3, 12, 1, 3);
			
			wsRekapitulace.Cells["M5"].PutValue("Sledování limitu 50 %\nSkupina 4");
			wsRekapitulace.Cells.CreateRange("M5", "O5").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(4, 12, 1, 3);

			wsRekapitulace.Cells["M6"].PutValue("Zákonný limit 50 % pro\nSkupinu 3 a Skupinu 4");
			wsRekapitulace.Cells.CreateRange("M6", "O6").ApplyStyle(style11BC, styleFlagAll);
			wsRekapitulace.Cells.Merge(5, 12, 1, 3);
			
			// Label for the 15 % ratios in X6 to Z6. The merge covers S6 through W6 (five columns
			// starting at zero-based column 18).
			wsRekapitulace.Cells["S6"].PutValue("Sledování čerpání limitu 15 % z Přijaté smluvní částky");
			wsRekapitulace.Cells.CreateRange("S6", "W6").ApplyStyle(style11BCtm, styleFlagAll);
			wsRekapitulace.Cells.Merge(5, 18, 1, 5);
			
			wsRekapitulace.Cells["S4"].PutValue("Sledování čerpání limitu");
			wsRekapitulace.Cells.CreateRange("S4", "T4").ApplyStyle(style11BCtm, styleFlagAll);
			wsRekapitulace.Cells.Merge(3, 18, 1, 2);

			wsRekapitulace.Cells["S5"].PutValue("Zbývá do vyčerpání limitu");
			wsRekapitulace.Cells.CreateRange("S5", "T5").ApplyStyle(style11BCtm, styleFlagAll);
			wsRekapitulace.Cells.Merge(4, 18, 1, 2);


			// Band heading over the group columns. Merge(7, 6, 1, 19) spans G8 through Y8, while
			// the style range reaches Z8.
			wsRekapitulace.Cells["G8"].PutValue("Skupiny změn");
			wsRekapitulace.Cells.CreateRange("G8", "Z8").ApplyStyle(styleNadpis, styleFlagAll);
			wsRekapitulace.Cells.Merge(7, 6, 1, 19);

			wsRekapitulace.Cells["G9"].PutValue("-1-");
			wsRekapitulace.Cells.CreateRange("G9", "I9").ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(8, 6, 1, 3);
			// Writes the group name for code '1' into G10. If several "Skupiny" rows match, each
			// overwrites the last, so the final one wins. If none matches, G10 stays empty but is
			// still styled and merged.
			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '1'")) {
				wsRekapitulace.Cells["G10"].PutValue(r["nazev"].ToString().TrimEnd());
			}
			wsRekapitulace.Cells.CreateRange("G10", "I10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(9, 6, 1, 3);

			wsRekapitulace.Cells["J9"].PutValue("-2-");
			wsRekapitulace.Cells.CreateRange("J9", "L9").ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(8, 9, 1, 3);
			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '2'")) {
				wsRekapitulace.Cells["J10"].PutValue(r["nazev"].ToString().TrimEnd());
			}
			wsRekapitulace.Cells.CreateRange("J10", "L10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(9, 9, 1, 3);

			wsRekapitulace.Cells["M9"].PutValue("-3-");
			wsRekapitulace.Cells.CreateRange("M9", "Q9").ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(8, 12, 1, 5);
			// The group 3 header appends a fixed note under the name. The note says that only
			// negative changes directly tied to positive ones count towards the 30 % limit, which
			// matches the separate columns M and N below.
			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '3'")) {
				wsRekapitulace.Cells["M10"].PutValue(r["nazev"].ToString().TrimEnd() +
					"\nv rámci limitu 30% lze odečíst pouze změny záporné, které se změnami kladnými přímo\nsouvisí");
			}
			wsRekapitulace.Cells.CreateRange("M10", "Q10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(9, 12, 1, 5);

			wsRekapitulace.Cells["R9"].PutValue("-4-");
			wsRekapitulace.Cells.CreateRange("R9", "U9").ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(8, 17, 1, 4);
			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '4'")) {
				wsRekapitulace.Cells["R10"].PutValue(r["nazev"].ToString().TrimEnd());
			}
			wsRekapitulace.Cells.CreateRange("R10", "U10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(9, 17, 1, 4);

			// The "-5-" range is styled, merged V9 through X9 (three columns) and styled again.
			// The merged block therefore ends before Y9, which keeps its own framed style.
			wsRekapitulace.Cells["V9"].PutValue("-5-");
			Range r95 = wsRekapitulace.Cells.CreateRange("V9", "Y9");
			r95.ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(8, 21, 1, 3);
			r95.ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);

			// Group 6 has a single column, Z, so its header is one unmerged cell.
			wsRekapitulace.Cells["Z9"].PutValue("-6-");
			wsRekapitulace.Cells.CreateRange("Z9", "Z9").ApplyStyle(styleNadpisRamBezFarby, styleFlagAll);

			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '5'")) {
				wsRekapitulace.Cells["V10"].PutValue(r["nazev"].ToString().TrimEnd());
			}
			wsRekapitulace.Cells.CreateRange("V10", "Y10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);
			wsRekapitulace.Cells.Merge(9, 21, 1, 3);

			// Adds a left border to Y9 and Y10 so that a line separates them from the merged group
			// 5 block to their left. The style is read back first so the borders already set on
			// these cells are kept.
			s1 = wsRekapitulace.Cells["Y9"].GetStyle();
			s1.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			wsRekapitulace.Cells["Y9"].SetStyle(s1);

			s1 = wsRekapitulace.Cells["Y10"].GetStyle();
			s1.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			wsRekapitulace.Cells["Y10"].SetStyle(s1);
			foreach (DataRow r in dataSet.Tables["Skupiny"].Select("znacka = '6'")) {
				wsRekapitulace.Cells["Z10"].PutValue(r["nazev"].ToString().TrimEnd());
			}
			wsRekapitulace.Cells.CreateRange("Z10", "Z10").ApplyStyle(styleNadpis2RamBezFarby, styleFlagAll);

			// Row 11 holds the column captions. Each group repeats the pattern of negative
			// changes, positive changes and their sum, and groups 3, 4 and 5 add a sum of absolute
			// values. Embedded "\n" line breaks rely on the wrapping heading style.
			wsRekapitulace.Cells["A11"].PutValue("SO");
			wsRekapitulace.Cells["A11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["B11"].PutValue("ZBV č.");
			wsRekapitulace.Cells["B11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["C11"].PutValue("Název SO/PS / předmět Změny");
			wsRekapitulace.Cells["C11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["D11"].PutValue("Změny záporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["D11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["E11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["E11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["F11"].PutValue("Hodnota ZBV");
			wsRekapitulace.Cells["F11"].SetStyle(styleNadpis3RamBezFarby);

			// Captions for negative changes say they are entered with a minus sign. The formulas
			// further down assume this: they add these columns to the positive ones and wrap them
			// in ABS where magnitudes are needed.
			wsRekapitulace.Cells["G11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["G11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["H11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["H11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["I11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["I11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["J11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["J11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["K11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["K11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["L11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["L11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["M11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["M11"].SetStyle(styleNadpis3RamBezFarby);
			// Group 3 splits negative changes into related ones (M) and unrelated ones (N). Only M
			// goes into the P sum used for the 30 % check, while N is counted in Q.
			wsRekapitulace.Cells["N11"].PutValue("Suma Změn\nzáporných\nnesouvisející se\nZměnami\nkladnými\nnezapočítává se\ndo limitu 30 % ");
			wsRekapitulace.Cells["N11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["O11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["O11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["P11"].PutValue("Suma Změn kladných a\nZměn záporných, které\nsouvisí se Změnami\nkladnými (hodnota jde do\nvýpočtu limitu 30 %)");
			wsRekapitulace.Cells["P11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["Q11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["Q11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["R11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["R11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["S11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["S11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["T11"].PutValue("Suma Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["T11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["U11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["U11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["V11"].PutValue("Změny\nzáporné\n(zadávat se\nznaménkem\nmínus)");
			wsRekapitulace.Cells["V11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["W11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["W11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["X11"].PutValue("limit 15 %");
			wsRekapitulace.Cells["X11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["Y11"].PutValue("Suma abs\nhodnot Změn\nzáporných a\nZměn kladných");
			wsRekapitulace.Cells["Y11"].SetStyle(styleNadpis3RamBezFarby);

			wsRekapitulace.Cells["Z11"].PutValue("Změny kladné");
			wsRekapitulace.Cells["Z11"].SetStyle(styleNadpis3RamBezFarby);
			wsRekapitulace.Cells["AA11"].PutValue("Datum schválení");
			wsRekapitulace.Cells["AA11"].SetStyle(styleNadpis3RamBezFarby);

			// Row 12 numbers every column from 16 to 41 and shows some derivations in that
			// numbering. For example, "21=19+20" says F is D plus E, and "39=|36|+37" says Y is
			// the absolute value of V plus W. These are text only, and the real formulas are
			// written per data row in the loop below.
			wsRekapitulace.Cells["A12"].PutValue("16");
			wsRekapitulace.Cells["A12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["B12"].PutValue("17");
			wsRekapitulace.Cells["B12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["C12"].PutValue("18");
			wsRekapitulace.Cells["C12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["D12"].PutValue("19=22+25+28.a+28.b+32+36");
			wsRekapitulace.Cells["D12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["E12"].PutValue("20=23+26+29+33+37+40");
			wsRekapitulace.Cells["E12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["F12"].PutValue("21=19+20");
			wsRekapitulace.Cells["F12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["G12"].PutValue("22");
			wsRekapitulace.Cells["G12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["H12"].PutValue("23");
			wsRekapitulace.Cells["H12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["I12"].PutValue("24=22+23");
			wsRekapitulace.Cells["I12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["J12"].PutValue("25");
			wsRekapitulace.Cells["J12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["K12"].PutValue("26");
			wsRekapitulace.Cells["K12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["L12"].PutValue("27=25+26");
			wsRekapitulace.Cells["L12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["M12"].PutValue("28.a");
			wsRekapitulace.Cells["M12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["N12"].PutValue("28.b");
			wsRekapitulace.Cells["N12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["O12"].PutValue("29");
			wsRekapitulace.Cells["O12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["P12"].PutValue("30=28.a+29");
			wsRekapitulace.Cells["P12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["Q12"].PutValue("31=|28|+29");
			wsRekapitulace.Cells["Q12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["R12"].PutValue("32");
			wsRekapitulace.Cells["R12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["S12"].PutValue("33");
			wsRekapitulace.Cells["S12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["T12"].PutValue("34=32+33");
			wsRekapitulace.Cells["T12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["U12"].PutValue("35=|32|+33");
			wsRekapitulace.Cells["U12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["V12"].PutValue("36");
			wsRekapitulace.Cells["V12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["W12"].PutValue("37");
			wsRekapitulace.Cells["W12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["X12"].PutValue("38=(39/1)*100");
			wsRekapitulace.Cells["X12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["Y12"].PutValue("39=|36|+37");
			wsRekapitulace.Cells["Y12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["Z12"].PutValue("40");
			wsRekapitulace.Cells["Z12"].SetStyle(styleNadpis2RamBezFarby);
			wsRekapitulace.Cells["AA12"].PutValue("41");
			wsRekapitulace.Cells["AA12"].SetStyle(styleNadpis2RamBezFarby);
			// Gives Z13 a framed style early. The total formula written later sets its own style
			// again, so this call only matters for the border before then.
			wsRekapitulace.Cells["Z13"].SetStyle(styleNadpis2RamBezFarby);
			// Marks row 4 as the "without ABS" reading. The cell's existing style is read back, so
			// the centring and bold are added on top of whatever J4 already had.
			wsRekapitulace.Cells["J4"].PutValue("bez ABS");
			s1 = wsRekapitulace.Cells["J4"].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 9;
			s1.VerticalAlignment = TextAlignmentType.Center;
			s1.HorizontalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["J4"].SetStyle(s1);

			// Text markers only. They flag rows 4 and 5 in column Q and rows 4 to 6 in column AB
			// as readings based on absolute values.
			wsRekapitulace.Cells["Q4"].PutValue("ABS");
			wsRekapitulace.Cells["Q5"].PutValue("ABS");

			wsRekapitulace.Cells["AB4"].PutValue("ABS");
			wsRekapitulace.Cells["AB5"].PutValue("ABS");
			wsRekapitulace.Cells["AB6"].PutValue("ABS");

			// Z4 to Z6 get bold 10 pt text before their final styles. SetStyle(style11B) replaces
			// this later, and the later passes restore the sizes they need.
			s1 = wsRekapitulace.Cells["Z4"].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 10;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["Z4"].SetStyle(s1);

			s1 = wsRekapitulace.Cells["Z5"].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 10;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["Z5"].SetStyle(s1);

			s1 = wsRekapitulace.Cells["Z6"].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 10;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["Z6"].SetStyle(s1);

			// Conditional formats follow. Each block adds one FormatConditionCollection, attaches
			// a single-cell CellArea with zero-based row and column indices, and adds conditions.
			// For example, StartRow 6 and StartColumn 23 address X7. The condition objects are
			// fetched by the index AddCondition returns and then styled.
			int indexSY;
			FormatConditionCollection fcs;
			CellArea ca;
			int Condition;
			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// X7 holds the verdict text for approvals before 2020. The formula near the end of the
			// method produces either "OK v limitu" or a sentence about an exceeded limit.
			ca.StartRow = 6; ca.EndRow = 6; ca.StartColumn = 23; ca.EndColumn = 23;
			fcs.AddArea(ca);
			// Two complementary text tests on the same cell: any value other than "OK v limitu" is
			// shown red and exactly "OK v limitu" is shown green. Both use 14 pt bold centred
			// text, so the verdict stands out whichever branch applies.
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.NotEqual, "OK v limitu", "");
			var Condition2 = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.Equal, "OK v limitu", "");
			FormatCondition FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.Red;
			FormatCondition.Style.Font.Size = 14;
			FormatCondition.Style.Font.IsBold = true;
			FormatCondition.Style.VerticalAlignment = TextAlignmentType.Center;
			FormatCondition.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition FormatCondition2 = fcs[Condition2];
			FormatCondition2.Style.Font.Color = Color.Green;
			FormatCondition2.Style.Font.Size = 14;
			FormatCondition2.Style.Font.IsBold = true;
			FormatCondition2.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition2.Style.VerticalAlignment = TextAlignmentType.Center;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// The same red or green verdict formatting for Y7, the cumulative check for approvals
			// up to the end of 2021.
			ca.StartRow = 6; ca.EndRow = 6; ca.StartColumn = 24; ca.EndColumn = 24;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.NotEqual, "OK v limitu", "");
			Condition2 = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.Equal, "OK v limitu", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.Red;
			FormatCondition.Style.Font.Size = 14;
			FormatCondition.Style.Font.IsBold = true;
			FormatCondition.Style.VerticalAlignment = TextAlignmentType.Center;
			FormatCondition.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition2 = fcs[Condition2];
			FormatCondition2.Style.Font.Color = Color.Green;
			FormatCondition2.Style.Font.Size = 14;
			FormatCondition2.Style.Font.IsBold = true;
			FormatCondition2.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition2.Style.VerticalAlignment = TextAlignmentType.Center;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			ca.StartRow = 6; ca.EndRow = 6; ca.StartColumn = 25; ca.EndColumn = 25;
			fcs.AddArea(ca);
			// Z7 uses expression conditions that look at both Y7 and Z7. It turns red only when
			// neither shows "OK v limitu". It turns green when Y7 is OK, or when Z7 is OK and
			// differs from Y7. So a breach in the earlier period alone does not colour Z7 red.
			Condition = fcs.AddCondition(FormatConditionType.Expression, OperatorType.None, "=IF(AND(Y7<>\"OK v limitu\",Z7<>\"OK v limitu\"),1,0)", "");
			Condition2 = fcs.AddCondition(FormatConditionType.Expression, OperatorType.None, "=IF(OR(Y7=\"OK v limitu\", " +
				"AND(Y7<>Z7,Z7=\"OK v limitu\")),1,0) ", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.Red;
			FormatCondition.Style.Font.Size = 14;
			FormatCondition.Style.Font.IsBold = true;
			FormatCondition.Style.VerticalAlignment = TextAlignmentType.Center;
			FormatCondition.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition2 = fcs[Condition2];
			FormatCondition2.Style.Font.Color = Color.Green;
			FormatCondition2.Style.Font.Size = 14;
			FormatCondition2.Style.Font.IsBold = true;
			FormatCondition2.Style.HorizontalAlignment = TextAlignmentType.Center;
			FormatCondition2.Style.VerticalAlignment = TextAlignmentType.Center;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// Highlights the group 5 absolute total in Y13 with dark red text on light pink when
			// it reaches the fixed amount given here.
			ca.StartRow = 12; ca.EndRow = 12; ca.StartColumn = 24; ca.EndColumn = 24;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "137336000", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.LightPink;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// X13 is the group 5 total divided by D4. It turns dark red on pink at 0,15 or more.
			// The threshold is passed as text with a decimal comma.
			ca.StartRow = 12; ca.EndRow = 12; ca.StartColumn = 23; ca.EndColumn = 23;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,15", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.LightPink;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// I5 shows either the group 3 and 4 ratio or the text "limit překročen". This
			// condition turns the numeric ratio dark red at 0,3 or more.
			ca.StartRow = 4; ca.EndRow = 4; ca.StartColumn = 8; ca.EndColumn = 8;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,3", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// A 0,5 check for zero-based row 3, column 14, which is O4. That cell belongs to the
			// merged label M4:O4.
			ca.StartRow = 3; ca.EndRow = 3; ca.StartColumn = 14; ca.EndColumn = 14;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,5", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// The same 0,5 check for O5, inside the merged label M5:O5.
			ca.StartRow = 4; ca.EndRow = 4; ca.StartColumn = 14; ca.EndColumn = 14;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,5", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// Z4 shows the running group 5 sum or a breach text. Here the text turns dark red with
			// wrapping when the value reaches the fixed amount in this condition.
			ca.StartRow = 3; ca.EndRow = 3; ca.StartColumn = 25; ca.EndColumn = 25;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "149224000", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			FormatCondition.Style.IsTextWrapped = true;
			ca = new CellArea();
			// Starts a new collection for Y4 with its own fixed amount. The IsTextWrapped line
			// just before it still points at the previous collection's condition object.
			ca.StartRow = 3; ca.EndRow = 3; ca.StartColumn = 24; ca.EndColumn = 24;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "137366000", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			// A second CellArea and condition are added to the same collection without calling
			// ConditionalFormattings.Add again. That collection therefore covers both Y4 and Z4,
			// and each condition applies to both areas.
			ca = new CellArea();
			ca.StartRow = 3; ca.EndRow = 3; ca.StartColumn = 25; ca.EndColumn = 25;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "140448000", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// X6, Y6 and Z6 each show a ratio to D4 or a breach text. These three blocks turn a
			// numeric value of 0,15 or more dark red.
			ca.StartRow = 5; ca.EndRow = 5; ca.StartColumn = 23; ca.EndColumn = 23;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,15", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			ca.StartRow = 5; ca.EndRow = 5; ca.StartColumn = 24; ca.EndColumn = 24;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,15", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			ca.StartRow = 5; ca.EndRow = 5; ca.StartColumn = 25; ca.EndColumn = 25;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "0,15", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.DarkRed;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;
			FormatCondition.Style.IsTextWrapped = true;

			indexSY = wsRekapitulace.ConditionalFormattings.Add();
			fcs = wsRekapitulace.ConditionalFormattings[indexSY];
			ca = new CellArea();
			// D9 holds 15 % of D4. It gets red text when it reaches the amount in this condition.
			ca.StartRow = 8; ca.EndRow = 8; ca.StartColumn = 3; ca.EndColumn = 3;
			fcs.AddArea(ca);
			Condition = fcs.AddCondition(FormatConditionType.CellValue, OperatorType.GreaterOrEqual, "137366000", "");
			FormatCondition = fcs[Condition];
			FormatCondition.Style.Font.Color = Color.Red;
			FormatCondition.Style.Pattern = BackgroundType.Solid;
			FormatCondition.Style.BackgroundColor = Color.White;

			//Width
			wsRekapitulace.Cells.Columns[0].Width = 13.00;
			// Column widths in Excel character units, indexed from zero, so Columns[0] is A and
			// Columns[26] is AA.
			wsRekapitulace.Cells.Columns[1].Width = 7.71;
			wsRekapitulace.Cells.Columns[2].Width = 42.71;
			wsRekapitulace.Cells.Columns[3].Width = 19;
			wsRekapitulace.Cells.Columns[4].Width = 16.4;
			wsRekapitulace.Cells.Columns[5].Width = 14.00;
			wsRekapitulace.Cells.Columns[6].Width = 14.29;
			wsRekapitulace.Cells.Columns[7].Width = 14.86;
			wsRekapitulace.Cells.Columns[8].Width = 22.00;
			wsRekapitulace.Cells.Columns[9].Width = 19.14;
			wsRekapitulace.Cells.Columns[10].Width = 19.14;
			wsRekapitulace.Cells.Columns[11].Width = 19.14;
			wsRekapitulace.Cells.Columns[12].Width = 14.71;
			wsRekapitulace.Cells.Columns[13].Width = 14.71;
			wsRekapitulace.Cells.Columns[14].Width = 14.86;
			wsRekapitulace.Cells.Columns[15].Width = 22.00;
			wsRekapitulace.Cells.Columns[16].Width = 13.71;
			wsRekapitulace.Cells.Columns[17].Width = 13.71;
			wsRekapitulace.Cells.Columns[18].Width = 14.57;
			wsRekapitulace.Cells.Columns[19].Width = 13.14;
			wsRekapitulace.Cells.Columns[20].Width = 22.00;
			wsRekapitulace.Cells.Columns[21].Width = 22.00;
			wsRekapitulace.Cells.Columns[22].Width = 22.00;
			wsRekapitulace.Cells.Columns[23].Width = 22.00;
			wsRekapitulace.Cells.Columns[24].Width = 23.00;
			wsRekapitulace.Cells.Columns[25].Width = 23.00;
			// AA holds approval dates. The parameter TiskDatumSchvaleni controls whether it is
			// shown at width 23 or hidden at width 0. The dates stay in the cells either way, so
			// the SUMIF and COUNTIF helpers that read AA still work when it is hidden.
			if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDatumSchvaleni"])) {
				wsRekapitulace.Cells.Columns[26].Width = 23.00;
			} else {
				wsRekapitulace.Cells.Columns[26].Width = 0.00;
			}
			// AB is a narrow column for the "ABS" markers. AC, AD and AE hold the helper sums for
			// the group 5 periods and are hidden at width 0.
			wsRekapitulace.Cells.Columns[27].Width = 6.00;
			wsRekapitulace.Cells.Columns[28].Width = 0.00;
			wsRekapitulace.Cells.Columns[29].Width = 0.00;
			wsRekapitulace.Cells.Columns[30].Width = 0.00;

			// Row heights, indexed from zero, so Rows[1] is row 2 and Rows[10] is the tall caption
			// row 11.
			wsRekapitulace.Cells.Rows[1].Height = 40.00;
			wsRekapitulace.Cells.Rows[2].Height = 31.5;
			wsRekapitulace.Cells.Rows[3].Height = 29.25;
			wsRekapitulace.Cells.Rows[4].Height = 29.25;
			wsRekapitulace.Cells.Rows[5].Height = 29.25;
			wsRekapitulace.Cells.Rows[6].Height = 60.00;
			wsRekapitulace.Cells.Rows[7].Height = 29.25;
			wsRekapitulace.Cells.Rows[8].Height = 29.25;
			wsRekapitulace.Cells.Rows[9].Height = 64.25;
			wsRekapitulace.Cells.Rows[10].Height = 91.00;
			wsRekapitulace.Cells.Rows[11].Height = 25.00;
			wsRekapitulace.Cells.Rows[12].Height = 20.00;

			// Change rows start at row 14, below the header rows 11 and 12 and the total row 13.
			// The counter advances by one per record and later positions the footer and the end of
			// every SUM range.
			int RadekTabulky = 14;

			//Výpis seznamu změn
			DataView dataView = null;
			// Chooses the filter and sort order from three flags. JenSchvalene selects the filter
			// "poradi = 'A'" instead of "kod>0". TridDatumSchvaleni puts poradi and schvaleno
			// first in the sort. TridDleZBV replaces the view built just before it so that znacka
			// sorts ahead of cesta_trid. Every branch assigns dataView, so it is never null when
			// the loop starts.
			if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDatumSchvaleni"])) {
				if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"])) {
					// DataViewRowState.CurrentRows includes added and modified rows but not
					// deleted ones. The filter and sort strings use DataView expression syntax.
					dataView = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows);
				} else {
					dataView = new DataView(dataSet.Tables[2], "kod>0", "poradi, schvaleno, cesta_trid, znacka", DataViewRowState.CurrentRows);
				}
				// This reassignment discards the view created a few lines above when the flag is
				// set. Only the filter chosen by JenSchvalene carries over, with the sort changed
				// to poradi, schvaleno, znacka, cesta_trid.
				if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"])) {
					if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"])) {
						dataView = new DataView(dataSet.Tables[2], "poradi = 'A'", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
					} else {
						dataView = new DataView(dataSet.Tables[2], "kod>0", "poradi,schvaleno, znacka, cesta_trid", DataViewRowState.CurrentRows);
					}
				}
			} else {
				// Without sorting by approval, the order is cesta_trid then znacka, or the reverse
				// when TridDleZBV is set further below.
				if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"])) {
					dataView = new DataView(dataSet.Tables[2], "poradi = 'A'", "cesta_trid, znacka", DataViewRowState.CurrentRows);
				} else {
					dataView = new DataView(dataSet.Tables[2], "kod>0", "cesta_trid, znacka", DataViewRowState.CurrentRows);
				}
				if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TridDleZBV"])) {
					if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["JenSchvalene"])) {
						dataView = new DataView(dataSet.Tables[2], "poradi = 'A'", "znacka, cesta_trid", DataViewRowState.CurrentRows);
					} else {
						dataView = new DataView(dataSet.Tables[2], "kod>0", "znacka, cesta_trid", DataViewRowState.CurrentRows);
					}
				}
			}
			// Writes one sheet row per record in view order. Each row gets text columns A to C,
			// raw amounts for each group, and live Excel formulas for the derived sums. It then
			// fills most of the row with a colour chosen by the approval date.
			foreach (DataRowView dataRowView in dataView) {
				// A holds the path, B the mark, and C the two names joined by " / " with trailing
				// spaces trimmed from each.
				wsRekapitulace.Cells["A" + RadekTabulky.ToString()].PutValue(dataRowView["cesta"].ToString());
				wsRekapitulace.Cells["A" + RadekTabulky.ToString()].SetStyle(styleKKCtm);
				wsRekapitulace.Cells["B" + RadekTabulky.ToString()].PutValue(dataRowView["znacka"].ToString());
				wsRekapitulace.Cells["B" + RadekTabulky.ToString()].SetStyle(styleKKCtm);
				wsRekapitulace.Cells["C" + RadekTabulky.ToString()].PutValue(dataRowView["nazev_et"].ToString().TrimEnd() + " / " + dataRowView["nazev"].ToString().TrimEnd());
				wsRekapitulace.Cells["C" + RadekTabulky.ToString()].SetStyle(styleKKCtm);

				// D adds every negative column of the row, including both group 3 columns M and N.
				// E adds every positive column. For example, G=-100, J=0, M=-50, N=-20, R=0 and
				// V=-30 give D=-200.
				wsRekapitulace.Cells["D" + RadekTabulky].Formula = "=G" + RadekTabulky + "+J" + RadekTabulky + "+M" + RadekTabulky + "+N" + RadekTabulky + "+R" + RadekTabulky + "+V" + RadekTabulky;
				wsRekapitulace.Cells["D" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["E" + RadekTabulky].Formula = "=H" + RadekTabulky + "+K" + RadekTabulky + "+O" + RadekTabulky + "+S" + RadekTabulky + "+W" + RadekTabulky + "+Z" + RadekTabulky;
				wsRekapitulace.Cells["E" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				// F is the row's net value. With D=-200 and E=350, F shows 150.
				wsRekapitulace.Cells["F" + RadekTabulky].Formula = "=D" + RadekTabulky + "+E" + RadekTabulky;
				wsRekapitulace.Cells["F" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);

				// After the base style, F is read back and given barevna3 and bold, keeping the
				// borders and number layout styleKKC set.
				s1 = wsRekapitulace.Cells["F" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna3;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["F" + RadekTabulky].SetStyle(s1, false);

				wsRekapitulace.Cells["G" + RadekTabulky].PutValue(dataRowView["jedna_zap"]);
				wsRekapitulace.Cells["G" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["H" + RadekTabulky].PutValue(dataRowView["jedna_kl"]);
				wsRekapitulace.Cells["H" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["I" + RadekTabulky].Formula = "=G" + RadekTabulky + "+H" + RadekTabulky;
				wsRekapitulace.Cells["I" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);

				wsRekapitulace.Cells["J" + RadekTabulky].PutValue(dataRowView["dva_zap"]);
				wsRekapitulace.Cells["J" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["K" + RadekTabulky].PutValue(dataRowView["dva_kl"]);
				wsRekapitulace.Cells["K" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["L" + RadekTabulky].Formula = "=J" + RadekTabulky + "+K" + RadekTabulky;
				wsRekapitulace.Cells["L" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);

				// Group 3 takes three raw values. P adds only the related negatives in M to the
				// positives in O, and the unrelated negatives in N stay out of P.
				wsRekapitulace.Cells["M" + RadekTabulky].PutValue(dataRowView["tri_zap_souvisejici"]);
				wsRekapitulace.Cells["M" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["N" + RadekTabulky].PutValue(dataRowView["tri_zap_nesouvisejici"]);
				wsRekapitulace.Cells["N" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["O" + RadekTabulky].PutValue(dataRowView["tri_kl"]);
				wsRekapitulace.Cells["O" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["P" + RadekTabulky].Formula = "=M" + RadekTabulky + "+O" + RadekTabulky;
				wsRekapitulace.Cells["P" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				s1 = wsRekapitulace.Cells["P" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna7;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["P" + RadekTabulky].SetStyle(s1, false);

				// Q is ABS(M+N)+O. For example, M=-100, N=-40 and O=300 give 140+300=440, while P
				// for the same row is 200.
				wsRekapitulace.Cells["Q" + RadekTabulky].Formula = "=ABS(M" + RadekTabulky + "+N" + RadekTabulky + ")+O" + RadekTabulky;
				wsRekapitulace.Cells["Q" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				s1 = wsRekapitulace.Cells["Q" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna7;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["Q" + RadekTabulky].SetStyle(s1, false);

				// Group 4 follows the group 1 pattern in R, S and T. T and U get barevna8 fill and
				// bold.
				wsRekapitulace.Cells["R" + RadekTabulky].PutValue(dataRowView["ctyri_zap"]);
				wsRekapitulace.Cells["R" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["S" + RadekTabulky].PutValue(dataRowView["ctyri_kl"]);
				wsRekapitulace.Cells["S" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["T" + RadekTabulky].Formula = "=R" + RadekTabulky + "+S" + RadekTabulky;
				wsRekapitulace.Cells["T" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				s1 = wsRekapitulace.Cells["T" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna8;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["T" + RadekTabulky].SetStyle(s1, false);

				// U is the absolute value of R plus S. For example, R=-80 and S=120 give 200.
				wsRekapitulace.Cells["U" + RadekTabulky].Formula = "=ABS(R" + RadekTabulky + ")+S" + RadekTabulky;
				wsRekapitulace.Cells["U" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				s1 = wsRekapitulace.Cells["U" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna8;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["U" + RadekTabulky].SetStyle(s1, false);

				wsRekapitulace.Cells["V" + RadekTabulky].PutValue(dataRowView["pet_zap"]);
				wsRekapitulace.Cells["V" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				wsRekapitulace.Cells["W" + RadekTabulky].PutValue(dataRowView["pet_kl"]);
				wsRekapitulace.Cells["W" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				// X divides the row's group 5 absolute sum in Y by the base D4 and returns 0 when
				// D4 is 0. For example, Y=700 and D4=10000 give 0,07, shown as a percentage by
				// styleKKEB.
				wsRekapitulace.Cells["X" + RadekTabulky].Formula = "=IF(D4=0,0,  (Y" + RadekTabulky + "/D4))";
				wsRekapitulace.Cells["X" + RadekTabulky].SetStyle(styleKKEB, styleFlagAll);
				// Y is ABS(V)+W. For example, V=-200 and W=500 give 700. Y and X then both get
				// barevna4 fill and bold.
				wsRekapitulace.Cells["Y" + RadekTabulky].Formula = "=ABS(V" + RadekTabulky + ")+W" + RadekTabulky;
				wsRekapitulace.Cells["Y" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				s1 = wsRekapitulace.Cells["Y" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna4;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["Y" + RadekTabulky].SetStyle(s1, false);

				s1 = wsRekapitulace.Cells["X" + RadekTabulky].GetStyle();
				s1.ForegroundColor = barevna4;
				s1.Font.IsBold = true;
				wsRekapitulace.Cells["X" + RadekTabulky].SetStyle(s1, false);


				// Group 6 has only positive changes, placed straight into Z.
				wsRekapitulace.Cells["Z" + RadekTabulky].PutValue(dataRowView["sest"]);
				wsRekapitulace.Cells["Z" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				// The date is written only when schvaleno holds a DateTime. DBNull or other values
				// leave AA empty, but the styling below still runs, so the cell keeps the frame
				// and the dd.mm.yyyy format.
				if (dataRowView["schvaleno"] is DateTime) {
					wsRekapitulace.Cells["AA" + RadekTabulky].PutValue(Convert.ToDateTime(dataRowView["schvaleno"]).Date);
					wsRekapitulace.Cells["AA" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				}
				wsRekapitulace.Cells["AA" + RadekTabulky].SetStyle(styleKKC, styleFlagAll);
				var styleDatum = wsRekapitulace.Cells["AA" + RadekTabulky].GetStyle();
				styleDatum.Custom = "dd.mm.yyyy";
				wsRekapitulace.Cells["AA" + RadekTabulky].SetStyle(styleDatum, styleFlagAll);

				// Colours the row by approval date. A loop index from 1 to 27 is turned into a
				// cell address with vratPismeno, and the indices 6, 16, 17, 20, 21, 24 and 25 are
				// skipped so that their cells keep the fill set above. The non-short-circuit &
				// works here because every operand is a plain comparison.
				int poc = 27;
				if (dataRowView["schvaleno"] is DateTime) {
					// Rows approved before 1 January 2020 get barevna11 grey, which matches the
					// first swatch of the legend below the table.
					if (Convert.ToDateTime(dataRowView["schvaleno"]).Date < new DateTime(2020, 1, 1)) {
						for (int i = 1; i <= poc; i++) {
							if (i != 25 & i != 24 & i != 21 & i != 20 & i != 17 & i != 16 & i != 6) {
								s1 = wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].GetStyle();
								s1.ForegroundColor = barevna11;
								s1.Pattern = BackgroundType.Solid;
								wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].SetStyle(s1, styleFlagAll);
							}
						}

					} else {
						// Rows approved after 31 December 2021 get barevna13. Dates from
						// 2020-01-01 through 2021-12-31 match neither branch and keep the plain
						// data style, which matches the legend entry with no swatch.
						if (Convert.ToDateTime(dataRowView["schvaleno"]).Date > new DateTime(2021, 12, 31)) {
							for (int i = 1; i <= poc; i++) {
								if (i != 25 & i != 24 & i != 21 & i != 20 & i != 17 & i != 16 & i != 6) {
									s1 = wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].GetStyle();
									s1.ForegroundColor = barevna13;
									s1.Pattern = BackgroundType.Solid;
									wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].SetStyle(s1, styleFlagAll);
								}
							}
						}
					}
				} else {
					// Records without a DateTime approval date get barevna12 on the same columns.
					for (int i = 1; i <= poc; i++) {
						if (i != 25 & i != 24 & i != 21 & i != 20 & i != 17 & i != 16 & i != 6) {
							s1 = wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].GetStyle();
							s1.ForegroundColor = barevna12;
							s1.Pattern = BackgroundType.Solid;
							wsRekapitulace.Cells[vratPismeno(i) + RadekTabulky.ToString()].SetStyle(s1, styleFlagAll);
						}
					}
				}
				// Moves to the next sheet row. After n records the counter equals 14+n.
				RadekTabulky = RadekTabulky + 1;
			}

			//Legunda
			RadekTabulky = RadekTabulky + 2;
			wsRekapitulace.Cells["A" + RadekTabulky].PutValue("Poznámka:");
			s1 = wsRekapitulace.Cells["A" + RadekTabulky].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 12;
			wsRekapitulace.Cells["A" + RadekTabulky].SetStyle(s1, false);

			// Note texts go into column C at 10 pt. The cell style is read back first, so only the
			// font size changes.
			wsRekapitulace.Cells["C" + RadekTabulky].PutValue("Formulář má informativní charakter a zobrazuje stav k datu předložení Evidenčního listu vyhrazené změny, Evidenčního listu smluvních kompenzačních nároků či Změnového listu ke schválení.");
			s1 = wsRekapitulace.Cells["C" + RadekTabulky].GetStyle();
			s1.Font.Size = 10;
			wsRekapitulace.Cells["C" + RadekTabulky].SetStyle(s1, false);

			wsRekapitulace.Cells["C" + (RadekTabulky + 1)].PutValue("Vyhodnocení limitů pro Skupinu 5 - limit 15 % z Přijaté smluvní částky v řádku 7 sloupce W, X, Y jsou orientační. Pro sledování limitů je vždy rozhodující datum schválení daného ZBV a limity platné v roce, kdy bylo ZBV schváleno oprávněnou osobou Objednatele.");
			s1 = wsRekapitulace.Cells["C" + (RadekTabulky + 1)].GetStyle();
			s1.Font.Size = 10;
			wsRekapitulace.Cells["C" + (RadekTabulky + 1)].SetStyle(s1, false);

			wsRekapitulace.Cells["C" + (RadekTabulky + 2)].PutValue("Sledování limitu 50 % od účinnosti novely ZZVZ je ponecháno jen pro nezávaznou informaci Objednatele.");
			s1 = wsRekapitulace.Cells["C" + (RadekTabulky + 2)].GetStyle();
			s1.Font.Size = 10;
			wsRekapitulace.Cells["C" + (RadekTabulky + 2)].SetStyle(s1, false);

			// The legend heading is at the start row plus 3. Its swatches and labels follow at
			// plus 5 to plus 8, leaving plus 4 empty.
			wsRekapitulace.Cells["A" + (RadekTabulky + 3)].PutValue("Legenda:");
			s1 = wsRekapitulace.Cells["A" + (RadekTabulky + 3)].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 12;
			wsRekapitulace.Cells["A" + (RadekTabulky + 3)].SetStyle(s1, false);

			// Legend swatches in column A use the same fills as the row loop. Plus 5 is grey
			// barevna11 for approvals before 2020. Plus 6 has no swatch. Plus 7 is barevna13 for
			// approvals from 2022. Plus 8 is barevna12 for rows without a date.
			s1 = wsRekapitulace.Cells["A" + (RadekTabulky + 5)].GetStyle();
			s1.ForegroundColor = barevna11;
			s1.Pattern = BackgroundType.Solid;
			wsRekapitulace.Cells["A" + (RadekTabulky + 5)].SetStyle(s1, styleFlagAll);

			wsRekapitulace.Cells["C" + (RadekTabulky + 5)].PutValue("ZBV s datumem schválení do 31.12.2019");

			wsRekapitulace.Cells["C" + (RadekTabulky + 6)].PutValue("ZBV s datumem schválení do 31.12.2021");

			wsRekapitulace.Cells["C" + (RadekTabulky + 7)].PutValue("ZBV s datumem schválení od 1.1.2022");

			wsRekapitulace.Cells["C" + (RadekTabulky + 8)].PutValue("ZBV bez datumu schválení:");
			s1 = wsRekapitulace.Cells["A" + (RadekTabulky + 8)].GetStyle();
			s1.ForegroundColor = barevna12;
			s1.Pattern = BackgroundType.Solid;
			wsRekapitulace.Cells["A" + (RadekTabulky + 8)].SetStyle(s1, styleFlagAll);

			s1 = wsRekapitulace.Cells["A" + (RadekTabulky + 7)].GetStyle();
			s1.ForegroundColor = barevna13;
			s1.Pattern = BackgroundType.Solid;
			wsRekapitulace.Cells["A" + (RadekTabulky + 7)].SetStyle(s1, styleFlagAll);

			// Sets bold 12 pt on the "Poznámka:" cell again. The values are the same as those
			// written when the note was added.
			s1 = wsRekapitulace.Cells["A" + RadekTabulky].GetStyle();
			s1.Font.IsBold = true;
			s1.Font.Size = 12;
			wsRekapitulace.Cells["A" + RadekTabulky].SetStyle(s1, false);

			// Row 13 is the total row. A to C carry a dotted filler and the data-cell frame, and
			// the fill is added further below.
			wsRekapitulace.Cells["A13"].SetStyle(styleKKCtm);
			wsRekapitulace.Cells["B13"].SetStyle(styleKKCtm);
			wsRekapitulace.Cells["C13"].PutValue("....................................................................................." +
				"");
			wsRekapitulace.Cells["C13"].SetStyle(styleKKCtm);

			// The SUM ranges end at counter-3, which is the last data row. For example, 5 records
			// fill rows 14 to 18, the counter leaves the loop at 19, becomes 21 with the footer
			// offset, and 21-3 gives 18.
			wsRekapitulace.Cells["D13"].Formula = "=SUM(D14:D" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["D13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["E13"].Formula = "=SUM(E14:E" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["E13"].SetStyle(styleKKC, styleFlagAll);
			// Net total as the sum of the two column totals, mirroring the per-row F formula.
			wsRekapitulace.Cells["F13"].Formula = "=D13+E13";
			wsRekapitulace.Cells["F13"].SetStyle(styleKKC, styleFlagAll);

			wsRekapitulace.Cells["G13"].Formula = "=SUM(G14:G" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["G13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["H13"].Formula = "=SUM(H14:H" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["H13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["I13"].Formula = "=H13+G13";
			wsRekapitulace.Cells["I13"].SetStyle(styleKKC, styleFlagAll);

			wsRekapitulace.Cells["J13"].Formula = "=SUM(J14:J" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["J13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["K13"].Formula = "=SUM(K14:K" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["K13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["L13"].Formula = "=J13+K13";
			wsRekapitulace.Cells["L13"].SetStyle(styleKKC, styleFlagAll);

			wsRekapitulace.Cells["M13"].Formula = "=SUM(M14:M" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["M13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["N13"].Formula = "=SUM(N14:N" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["N13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["O13"].Formula = "=SUM(O14:O" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["O13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["P13"].Formula = "=M13+O13";
			wsRekapitulace.Cells["P13"].SetStyle(styleKKC, styleFlagAll);
			// The group 3 total takes the absolute value of each negative total separately and
			// adds the positive total.
			wsRekapitulace.Cells["Q13"].Formula = "=ABS(M13)+ABS(N13)+O13";
			wsRekapitulace.Cells["Q13"].SetStyle(styleKKC, styleFlagAll);

			wsRekapitulace.Cells["R13"].Formula = "=SUM(R14:R" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["R13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["S13"].Formula = "=SUM(S14:S" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["S13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["T13"].Formula = "=S13+R13";
			wsRekapitulace.Cells["T13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["U13"].Formula = "=ABS(R13)+S13";
			wsRekapitulace.Cells["U13"].SetStyle(styleKKC, styleFlagAll);

			wsRekapitulace.Cells["V13"].Formula = "=SUM(V14:V" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["W13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["W13"].Formula = "=SUM(W14:W" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["V13"].SetStyle(styleKKC, styleFlagAll);
			// Ratio of the group 5 absolute total to the base amount, with the same zero guard
			// used in the rows.
			wsRekapitulace.Cells["X13"].Formula = "= IF(D4=0,0, (Y13/D4))";
			wsRekapitulace.Cells["X13"].SetStyle(styleKKEB, styleFlagAll);
			wsRekapitulace.Cells["Y13"].Formula = "=ABS(V13)+W13";
			wsRekapitulace.Cells["Y13"].SetStyle(styleKKC, styleFlagAll);
			wsRekapitulace.Cells["Z13"].Formula = "=SUM(Z14:Z" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["Z13"].SetStyle(styleKKC, styleFlagAll);

			// Hidden helpers in AC13 and AD13 sum the group 5 negatives from V and positives from
			// W for rows whose AA date is before 1 January 2020. The criterion is built as "<" &
			// DATE(2020,1,1). Rows with an empty AA are not counted. AE13 adds the absolute
			// negative sum to the positive sum.
			wsRekapitulace.Cells["AC13"].Formula = "=SUMIF(AA14:AA" + (RadekTabulky - 3) + ",\"<\"" + " & DATE(2020,1,1)" +
				"  , V14:V" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["AD13"].Formula = "=SUMIF(AA14:AA" + (RadekTabulky - 3) + ",\"<\"" + " & DATE(2020,1,1)" +
				"  ,W14:W" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["AE13"].Formula = "=ABS(AC13) + AD13";

			// The same helpers in AC14 to AE14 with a cut-off of 1 January 2022. They therefore
			// include the pre-2020 rows, giving a running total up to the end of 2021.
			wsRekapitulace.Cells["AC14"].Formula = "=SUMIF(AA14:AA" + (RadekTabulky - 3) + ",\"<\"" + " & DATE(2022,1,1)" +
				"  , V14:V" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["AD14"].Formula = "=SUMIF(AA14:AA" + (RadekTabulky - 3) + ",\"<\"" + " & DATE(2022,1,1)" +
				"  ,W14:W" + (RadekTabulky - 3) + ")";
			wsRekapitulace.Cells["AE14"].Formula = "=ABS(AC14) + AD14";

			// AC15 counts rows dated 1 January 2022 or later plus rows with an empty AA. The Z7
			// verdict reads this count.
			wsRekapitulace.Cells["AC15"].Formula = "=COUNTIF(AA14:AA" + (RadekTabulky - 3) + ",\">=\"" + " & DATE(2022,1,1) " + ") + " +
				"COUNTIF(AA14:AA" + (RadekTabulky - 3) + ",\"\")";

			// The row 13 fills follow the group palette: barevna3 for A to F, then each group's
			// colour over its own columns. Each cell is read back so that the frame and number
			// layout from the formula pass are kept.
			s1 = wsRekapitulace.Cells["A13"].GetStyle();
			s1.ForegroundColor = barevna3;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["A13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["B13"].GetStyle();
			s1.ForegroundColor = barevna3;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["B13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["C13"].GetStyle();
			s1.ForegroundColor = barevna3;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["C13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["D13"].GetStyle();
			s1.Font.IsBold = true;
			s1.ForegroundColor = barevna3;
			wsRekapitulace.Cells["D13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["E13"].GetStyle();
			s1.ForegroundColor = barevna3;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["E13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["F13"].GetStyle();
			s1.ForegroundColor = barevna3;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["F13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["G13"].GetStyle();
			s1.ForegroundColor = barevna2;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["G13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["H13"].GetStyle();
			s1.ForegroundColor = barevna2;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["H13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["I13"].GetStyle();
			s1.ForegroundColor = barevna2;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["I13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["J13"].GetStyle();
			s1.ForegroundColor = barevna;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["J13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["K13"].GetStyle();
			s1.ForegroundColor = barevna;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["K13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["L13"].GetStyle();
			s1.ForegroundColor = barevna;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["L13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["M13"].GetStyle();
			s1.ForegroundColor = barevna7;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["M13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["N13"].GetStyle();
			s1.ForegroundColor = barevna7;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["N13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["O13"].GetStyle();
			s1.ForegroundColor = barevna7;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["O13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["P13"].GetStyle();
			s1.ForegroundColor = barevna7;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["P13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["Q13"].GetStyle();
			s1.ForegroundColor = barevna7;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["Q13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["R13"].GetStyle();
			s1.ForegroundColor = barevna8;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["R13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["S13"].GetStyle();
			s1.ForegroundColor = barevna8;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["S13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["T13"].GetStyle();
			s1.ForegroundColor = barevna8;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["T13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["U13"].GetStyle();
			s1.ForegroundColor = barevna8;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["U13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["V13"].GetStyle();
			s1.ForegroundColor = barevna4;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["V13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["W13"].GetStyle();
			s1.ForegroundColor = barevna4;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["W13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["X13"].GetStyle();
			s1.ForegroundColor = barevna4;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["X13"].SetStyle(s1, false);
			s1 = wsRekapitulace.Cells["Y13"].GetStyle();
			s1.ForegroundColor = barevna4;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["Y13"].SetStyle(s1, false);

			s1 = wsRekapitulace.Cells["Z13"].GetStyle();
			s1.ForegroundColor = barevna9;
			s1.Font.IsBold = true;
			wsRekapitulace.Cells["Z13"].SetStyle(s1, false);

			// Period captions above the three group 5 limit columns. U, V and W hold the capped
			// limits for each period, and X, Y and Z hold the running checks.
			wsRekapitulace.Cells["U3"].Value = "do 31.12.2019";
			wsRekapitulace.Cells["V3"].Value = "do 31.12.2021";
			wsRekapitulace.Cells["W3"].Value = "od 1.1.2022";

			// The captions in X3 to Z3 give the fixed amount for each period, and the same amounts
			// appear as caps in U4:W4 and U5:W5. A newline splits each caption into two lines.
			wsRekapitulace.Cells["X3"].Value = "a max. 149 224 000 Kč" +
				"\ndo 31.12.2019";

			wsRekapitulace.Cells["Y3"].Value = "a max. 137 366 000 Kč" +
				"\ndo 31.12.2021";

			wsRekapitulace.Cells["Z3"].Value = "a max. 140 448 000 Kč" +
				"\nod 1.1.2022";

			//Logické hodoty pro vyhodnocení
			wsRekapitulace.Cells["D5"].Formula = "= D4+D13+E13";
			// D5 adds all negative and positive totals from D13 and E13 to the base amount in D4.
			// D6 gives D5 as a ratio of D4, and D7 and D8 give the group 1 and group 2 sums as
			// ratios of D4. Each ratio is 0 when D4 is 0. D9 is 15 % of D4.
			wsRekapitulace.Cells["D6"].Formula = "= IF(D4=0,0,  D5/D4)";
			wsRekapitulace.Cells["D7"].Formula = "= IF(D4=0,0,  I13/D4)";
			wsRekapitulace.Cells["D8"].Formula = "= IF(D4=0,0,  L13/D4)";
			wsRekapitulace.Cells["D9"].Formula = "= D4*0.15";
			// I4 adds the group 3 related sum P13 and the group 4 sum T13. I5 shows "limit
			// překročen" above 30 % of D4 and otherwise shows the ratio. I6 is the 30 % amount.
			// For example, D4=1000000 and I4=250000 give 0,25 in I5 and 300000 in I6.
			wsRekapitulace.Cells["I4"].Formula = "= P13+T13";
			wsRekapitulace.Cells["I5"].Formula = "=IF((I4 /D4) > 30 %, \"limit překročen\", I4 /D4)";
			wsRekapitulace.Cells["I6"].Formula = "= D4*0.3 ";
			// The 50 % checks use the absolute totals Q13 for group 3 and U13 for group 4. P6
			// gives the 50 % amount for reference.
			wsRekapitulace.Cells["P4"].Formula = "=IF((Q13/D4)>50%,\"limit překročen\",Q13/D4)";
			wsRekapitulace.Cells["P5"].Formula = "=IF((U13/D4)>50%,\"limit překročen\",U13/D4)";
			wsRekapitulace.Cells["P6"].Formula = "= D4*0.5";
			// X6 to Z6 first test the period total against 15 % of D4, then against the capped
			// limit, and otherwise show the ratio. For example, D4=1000000000 and AE13=120000000
			// give 12 %, which is below U4, so X6 shows 0,12.
			wsRekapitulace.Cells["X6"].Formula = "=IF((AE13/D4)>15%,\"limit 15 % překročen\",IF(AE13>U4,CONCATENATE(\"limit \",TEXT(U4,\"0 000 Kč\"),\"\npřekročen\"),AE13/D4))";
			wsRekapitulace.Cells["Y6"].Formula = "=IF((AE14/D4)>15%,\"limit 15 % překročen\",IF(AE14>U4,CONCATENATE(\"limit \",TEXT(V4,\"0 000 Kč\"),\"\npřekročen\"),AE14/D4))";
			wsRekapitulace.Cells["Z6"].Formula = "=IF((Y13/D4)>15%,\"limit 15 % překročen\",IF(Y13>W4,CONCATENATE(\"limit \",TEXT(W4,\"0 000 Kč\"),\"\npřekročen\"),Y13/D4))";
			// U4 to W4 and U5 to W5 take the smaller of D9 and each period's fixed amount. For
			// example, D4=1000000000 gives D9=150000000, so U4 is capped at 149224000. With
			// D4=100000000, D9 is 15000000 and all three cells show 15000000.
			wsRekapitulace.Cells["U4"].Formula = "=IF(D9>=149224000,149224000,D9)";
			wsRekapitulace.Cells["V4"].Formula = "=IF(D9>=137366000,137366000,D9)";
			wsRekapitulace.Cells["W4"].Formula = "=IF(D9>=140448000,140448000,D9)";
			// X4 to Z4 show the running period sum, or a text naming the cap when the sum exceeds
			// it. TEXT with "0 000 Kč" formats the cap, and the $ signs fix the reference.
			wsRekapitulace.Cells["X4"].Formula = "=IF(AE13>U4,CONCATENATE(\"limit \",TEXT($U$4,\"0 000 Kč\"),\" překročen\"),AE13)";
			wsRekapitulace.Cells["Y4"].Formula = "=IF(AE14>V4,CONCATENATE(\"limit \",TEXT($V$4,\"0 000 Kč\"),\" překročen\"),AE14)";
			wsRekapitulace.Cells["Z4"].Formula = "=IF(Y13>W4,CONCATENATE(\"limit \",TEXT($W$4,\"0 000 Kč\"),\" překročen\"),Y13)";
			wsRekapitulace.Cells["U5"].Formula = "=IF(D9>=149224000,149224000,D9)";
			wsRekapitulace.Cells["V5"].Formula = "=IF(D9>=137366000,137366000,D9)";
			wsRekapitulace.Cells["W5"].Formula = "=IF(D9>=140448000,140448000,D9)";
			// Remaining room per period: the cap minus the period's absolute sum. A negative
			// result means the cap was passed.
			wsRekapitulace.Cells["X5"].Formula = "= U5 - AE13";
			wsRekapitulace.Cells["Y5"].Formula = "= V5 - AE14";
			wsRekapitulace.Cells["Z5"].Formula = "= W5 - Y13";
			// X7 and Y7 give the final verdict for their period. Both limits exceeded gives
			// "Překročeny všechny limity !!!". Only 15 % exceeded gives the excess over the cap.
			// Reaching the cap gives "Překročen limit … o …". Otherwise the result is "OK v
			// limitu", which the conditional formats above colour green.
			wsRekapitulace.Cells["X7"].Formula = "=IF(AND((AE13/D4)>15%,AE13>U4),\"Překročeny všechny limity !!!\",IF((AE13/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(U5-AE13),\"0 000 Kč\")),IF(OR(X4=\"limit překročen\",AE13>=U4),CONCATENATE(\"Překročen limit \",TEXT(U4,\"0 000 Kč\"),\" o \",TEXT(ABS(U5-AE13),\"0 000 Kč\")),\"OK v limitu\")))";
			wsRekapitulace.Cells["Y7"].Formula = "=IF(AND((AE14/D4)>15%,AE14>V4),\"Překročeny všechny limity !!!\",IF((AE14/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(V5-AE14),\"0 000 Kč\")),IF(OR(Y4=\"limit překročen\",AE14>=V4),CONCATENATE(\"Překročen limit \",TEXT(V4,\"0 000 Kč\"),\" o \",TEXT(ABS(V5-AE14),\"0 000 Kč\")),\"OK v limitu\")))";
			// The latest period also reports the fixed cap when the total is already at or over
			// it. When AC15 shows there are changes dated in that period or undated, it also
			// reports the cap when Z4 reports a breach.
			wsRekapitulace.Cells["Z7"].Formula = "=IF(AND((Y13/D4)>15%,Y13>W4),\"Překročeny všechny limity !!!\",IF((Y13/D4)>15%,CONCATENATE(\"Překročen limit 15 % o \",TEXT(ABS(W5-X13),\"0 000 Kč\")),IF(OR(X13>=W4, AND (AC15>0, OR(Z4=\"limit překročen\",Y13>=W4))),CONCATENATE(\"Překročen limit \",TEXT(W4,\"0 000 Kč\"),\" o \",TEXT(ABS(W5-Y13),\"0 000 Kč\")),\"OK v limitu\")))";
			// The verdict sentences can be long, so X7 to Z7 are wrapped and vertically centred.
			// Row 7 was set to height 60 for this.
			s1 = wsRekapitulace.Cells["X7"].GetStyle();
			s1.VerticalAlignment = TextAlignmentType.Center;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["X7"].SetStyle(s1, styleFlagAll);
			s1 = wsRekapitulace.Cells["Y7"].GetStyle();
			s1.VerticalAlignment = TextAlignmentType.Center;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["Y7"].SetStyle(s1, styleFlagAll);
			s1 = wsRekapitulace.Cells["Z7"].GetStyle();
			s1.VerticalAlignment = TextAlignmentType.Center;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["Z7"].SetStyle(s1, styleFlagAll);
			StyleFlag styleFlagNumber = new StyleFlag();
			styleFlagNumber.WrapText = false;
			styleFlagNumber.Font = false;

			// X6 to Z6 first receive the full framed style11B, which discards earlier tweaks.
			// Wrapping and built-in format 10 (a two-decimal percentage) are then added so that
			// the ratio shows as a percentage and breach texts wrap.
			wsRekapitulace.Cells["X6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["X6"].GetStyle();
			s1.IsTextWrapped = true;
			s1.Number = 10;
			wsRekapitulace.Cells["X6"].SetStyle(s1, true);

			wsRekapitulace.Cells["Y6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Y6"].GetStyle();
			s1.IsTextWrapped = true;
			s1.Number = 10;
			wsRekapitulace.Cells["Y6"].SetStyle(s1, true);

			wsRekapitulace.Cells["Z6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Z6"].GetStyle();
			s1.IsTextWrapped = true;
			s1.Number = 10;
			wsRekapitulace.Cells["Z6"].SetStyle(s1, true);

			// D6 to D8 hold ratios, so they get format 10. D5 keeps the custom digit layout from
			// style11B.
			wsRekapitulace.Cells["D5"].SetStyle(style11B);
			wsRekapitulace.Cells["D6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["D6"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["D6"].SetStyle(s1, true);

			wsRekapitulace.Cells["D7"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["D7"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["D7"].SetStyle(s1, true);
			wsRekapitulace.Cells["D8"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["D8"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["D8"].SetStyle(s1, true);
			// D9 is not given style11B here. Its current style is read back and only built-in
			// format 7 is set.
			s1 = wsRekapitulace.Cells["D9"].GetStyle();
			s1.Number = 7;
			wsRekapitulace.Cells["D9"].SetStyle(s1, true);

			// I5 is a ratio and gets format 10, and I6 and P6 are amounts and get format 7. P4 and
			// P5 are 50 % ratios and also use format 10.
			wsRekapitulace.Cells["I4"].SetStyle(style11B);
			wsRekapitulace.Cells["I5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["I5"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["I5"].SetStyle(s1, true);
			wsRekapitulace.Cells["I6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["I6"].GetStyle();
			s1.Number = 7;
			wsRekapitulace.Cells["I6"].SetStyle(s1, true);
			wsRekapitulace.Cells["P4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["P4"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["P4"].SetStyle(s1, true);
			wsRekapitulace.Cells["P5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["P5"].GetStyle();
			s1.Number = 10;
			wsRekapitulace.Cells["P5"].SetStyle(s1, true);
			wsRekapitulace.Cells["P6"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["P6"].GetStyle();
			s1.Number = 7;
			wsRekapitulace.Cells["P6"].SetStyle(s1, true);
			// Period captions and group 5 panel cells get framed styles. V6, W6 and X3 to Z3 are
			// then reduced to 10 pt on barevna4.
			wsRekapitulace.Cells["V6"].SetStyle(style11B);
			wsRekapitulace.Cells["V3"].SetStyle(style11BC);
			wsRekapitulace.Cells["U3"].SetStyle(style11BC);
			wsRekapitulace.Cells["W6"].SetStyle(style11B);
			wsRekapitulace.Cells["W3"].SetStyle(style11BC);
			s1 = wsRekapitulace.Cells["V6"].GetStyle();
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["V6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["W6"].GetStyle();
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["W6"].SetStyle(s1, true);
			wsRekapitulace.Cells["X3"].SetStyle(style11BC);
			s1 = wsRekapitulace.Cells["X3"].GetStyle();
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["X3"].SetStyle(s1, true);
			wsRekapitulace.Cells["Y3"].SetStyle(style11BC);
			s1 = wsRekapitulace.Cells["Y3"].GetStyle();
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Y3"].SetStyle(s1, true);
			wsRekapitulace.Cells["Z3"].SetStyle(style11BC);
			s1 = wsRekapitulace.Cells["Z3"].GetStyle();
			s1.Font.Size = 10;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Z3"].SetStyle(s1, true);
			// The cap, running sum and remaining room cells get built-in format 5. Some of these
			// cells are styled twice with the same result, and wrapping lets breach texts fit in
			// the narrow cells.
			wsRekapitulace.Cells["V4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["V4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["V4"].SetStyle(s1, true);
			wsRekapitulace.Cells["W4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["W4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["W4"].SetStyle(s1, true);
			wsRekapitulace.Cells["U4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["U4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["U4"].SetStyle(s1, true);
			wsRekapitulace.Cells["U5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["U5"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["U5"].SetStyle(s1, true);
			wsRekapitulace.Cells["X4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["X4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["X4"].SetStyle(s1, true);
			wsRekapitulace.Cells["Y4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Y4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["Y4"].SetStyle(s1, true);
			wsRekapitulace.Cells["Z4"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Z4"].GetStyle();
			s1.Number = 5;
			s1.IsTextWrapped = true;
			wsRekapitulace.Cells["Z4"].SetStyle(s1, true);
			wsRekapitulace.Cells["V5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["V5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["V5"].SetStyle(s1, true);
			wsRekapitulace.Cells["W5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["W5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["W5"].SetStyle(s1, true);
			wsRekapitulace.Cells["U5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["U5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["U5"].SetStyle(s1, true);
			wsRekapitulace.Cells["Y5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Y5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["Y5"].SetStyle(s1, true);
			wsRekapitulace.Cells["Z5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["Z5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["Z5"].SetStyle(s1, true);
			wsRekapitulace.Cells["X5"].SetStyle(style11B);
			s1 = wsRekapitulace.Cells["X5"].GetStyle();
			s1.Number = 5;
			wsRekapitulace.Cells["X5"].SetStyle(s1, true);
			// Adds a top border to A4 and B4 so that the panel frame is closed above the code
			// labels, which otherwise have no borders.
			s1 = wsRekapitulace.Cells["A4"].GetStyle();
			s1.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
			wsRekapitulace.Cells["A4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["B4"].GetStyle();
			s1.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
			wsRekapitulace.Cells["B4"].SetStyle(s1, true);
			// Panel lines use the group colours: C7 and D7 use the group 1 colour barevna2, and C8
			// and D8 use the group 2 colour barevna. C9 and D9 are made bold and centred.
			s1 = wsRekapitulace.Cells["C7"].GetStyle();
			s1.ForegroundColor = barevna2;
			wsRekapitulace.Cells["C7"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["D7"].GetStyle();
			s1.ForegroundColor = barevna2;
			wsRekapitulace.Cells["D7"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["C8"].GetStyle();
			s1.ForegroundColor = barevna;
			wsRekapitulace.Cells["C8"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["C9"].GetStyle();
			s1.Font.IsBold = true;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["C9"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["D8"].GetStyle();
			s1.ForegroundColor = barevna;
			wsRekapitulace.Cells["D8"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["D9"].GetStyle();
			s1.Font.IsBold = true;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["D9"].SetStyle(s1, true);

			// The 30 % line in row 5, from F5 to J5, is filled with barevna10. I5 is set twice
			// with the same colour.
			s1 = wsRekapitulace.Cells["F5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["F5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["G5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["G5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["H5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["H5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["I5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["I5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["J5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["J5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["I5"].GetStyle();
			s1.ForegroundColor = barevna10;
			wsRekapitulace.Cells["I5"].SetStyle(s1, true);

			// Draws a medium outline around M4:M6. It then adds a bottom border to the range M4:M5
			// to separate the two 50 % lines from the reference amount in row 6.
			Range range1 = wsRekapitulace.Cells.CreateRange("M4", "M6");
			range1.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
			range1.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
			range1.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			Range range2 = wsRekapitulace.Cells.CreateRange("M4", "M5");
			range2.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);
			// The 50 % check for group 3 in row 4 uses the group 3 colour barevna7, and the group
			// 4 check in row 5 uses the group 4 colour barevna8.
			s1 = wsRekapitulace.Cells["L4"].GetStyle();
			s1.ForegroundColor = barevna7;
			wsRekapitulace.Cells["L4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["M4"].GetStyle();
			s1.ForegroundColor = barevna7;
			wsRekapitulace.Cells["M4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["N4"].GetStyle();
			s1.ForegroundColor = barevna7;
			wsRekapitulace.Cells["N4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["O4"].GetStyle();
			s1.ForegroundColor = barevna7;
			wsRekapitulace.Cells["O4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["P4"].GetStyle();
			s1.ForegroundColor = barevna7;
			wsRekapitulace.Cells["P4"].SetStyle(s1, true);

			s1 = wsRekapitulace.Cells["L5"].GetStyle();
			s1.ForegroundColor = barevna8;
			wsRekapitulace.Cells["L5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["M5"].GetStyle();
			s1.ForegroundColor = barevna8;
			wsRekapitulace.Cells["M5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["N5"].GetStyle();
			s1.ForegroundColor = barevna8;
			wsRekapitulace.Cells["N5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["O5"].GetStyle();
			s1.ForegroundColor = barevna8;
			wsRekapitulace.Cells["O5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["P5"].GetStyle();
			s1.ForegroundColor = barevna8;
			wsRekapitulace.Cells["P5"].SetStyle(s1, true);
			// The whole group 5 panel in R3:Z6 is filled with barevna4 cell by cell. This matches
			// the group 5 header and total colour.
			s1 = wsRekapitulace.Cells["R4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["R4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["S4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["S4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["T4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["T4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["U4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["U4"].SetStyle(s1, true);

			s1 = wsRekapitulace.Cells["U5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["U5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["S3"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["S3"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["U3"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["U3"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["V3"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["V3"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["W3"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["W3"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["X4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Y4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Y4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Z4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Z4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["X5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Y5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Y5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Z5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Z5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["X6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Y6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Y6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["Z6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["Z6"].SetStyle(s1, true);

			s1 = wsRekapitulace.Cells["V4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["V4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["W4"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["W4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X4"].GetStyle();
			s1.Font.IsBold = true;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["X4"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["R4"].GetStyle();
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["R4"].SetStyle(s1, true);

			s1 = wsRekapitulace.Cells["R5"].GetStyle();
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["R5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["R5"].GetStyle();
			s1.Pattern = BackgroundType.Solid;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["R5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["S5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["S5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["T5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["T5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["V5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["V5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["W5"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["W5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X5"].GetStyle();
			s1.Font.IsBold = true;
			s1.VerticalAlignment = TextAlignmentType.Center;
			wsRekapitulace.Cells["X5"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["R6"].GetStyle();
			s1.Pattern = BackgroundType.Solid;
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["R6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["S6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["S6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["T6"].GetStyle();
			s1.ForegroundColor = barevna4;
			// T6 and U6 lose their shared vertical border, so the fill of the S6:W6 label area
			// reads as one block. Both cells are read back first so that their other borders stay.
			s1.Borders[BorderType.RightBorder].LineStyle = CellBorderType.None;
			wsRekapitulace.Cells["T6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["U6"].GetStyle();
			s1.ForegroundColor = barevna4;
			s1.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.None;
			wsRekapitulace.Cells["U6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["V6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["V6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["W6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["W6"].SetStyle(s1, true);
			s1 = wsRekapitulace.Cells["X6"].GetStyle();
			s1.ForegroundColor = barevna4;
			wsRekapitulace.Cells["X6"].SetStyle(s1, true);

			// Colours header rows 9 to 12 of each group with that group's palette entry. Each cell
			// is read back first, so the borders, wrapping and fonts from the header styles are
			// kept. Column Z uses barevna9 inside the group 5 loop.
			for (int i = 9; i <= 12; i++) {
				s1 = wsRekapitulace.Cells["G" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna2;
				wsRekapitulace.Cells["G" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["H" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna2;
				wsRekapitulace.Cells["H" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["I" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna2;
				wsRekapitulace.Cells["I" + i.ToString()].SetStyle(s1, true);
			}
			for (int i = 9; i <= 12; i++) {
				s1 = wsRekapitulace.Cells["J" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna;
				wsRekapitulace.Cells["J" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["K" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna;
				wsRekapitulace.Cells["K" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["L" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna;
				wsRekapitulace.Cells["L" + i.ToString()].SetStyle(s1, true);
			}
			for (int i = 9; i <= 12; i++) {
				s1 = wsRekapitulace.Cells["M" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna7;
				wsRekapitulace.Cells["M" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["N" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna7;
				wsRekapitulace.Cells["N" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["O" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna7;
				wsRekapitulace.Cells["O" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["P" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna7;
				wsRekapitulace.Cells["P" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["Q" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna7;
				wsRekapitulace.Cells["Q" + i.ToString()].SetStyle(s1, true);
			}
			for (int i = 9; i <= 12; i++) {
				s1 = wsRekapitulace.Cells["R" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna8;
				wsRekapitulace.Cells["R" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["S" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna8;
				wsRekapitulace.Cells["S" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["T" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna8;
				wsRekapitulace.Cells["T" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["U" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna8;
				wsRekapitulace.Cells["U" + i.ToString()].SetStyle(s1, true);
			}
			// V to Y use barevna4 like the group 5 panel, and Z uses barevna9, the same colour as
			// the group 6 total in Z13.
			for (int i = 9; i <= 12; i++) {
				s1 = wsRekapitulace.Cells["V" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna4;
				wsRekapitulace.Cells["V" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["W" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna4;
				wsRekapitulace.Cells["W" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["X" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna4;
				wsRekapitulace.Cells["X" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["Y" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna4;
				wsRekapitulace.Cells["Y" + i.ToString()].SetStyle(s1, true);
				s1 = wsRekapitulace.Cells["Z" + i.ToString()].GetStyle();
				s1.ForegroundColor = barevna9;
				wsRekapitulace.Cells["Z" + i.ToString()].SetStyle(s1, true);
			}
		}
	}
}

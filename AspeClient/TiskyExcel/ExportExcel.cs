/*
 * Builds the 6.12.1 drawing-history report as a spreadsheet workbook with Aspose.Cells, one
 * worksheet per "Objekty" row whose cislo_zaznamu falls in the requested window, then saves the
 * workbook and tries to open it. Each sheet gets a logo and title block, a construction line, up
 * to three nomenclature rows and a column header row. The "Polozky_ROZP" items of the object's
 * stage follow, grouped into construction parts by SDil_kod, and each item's "Polozky_ZP" protocol
 * rows sit beside and below it. Totals are written as spreadsheet formulas: item totals sum their
 * protocol rows, part subtotals sum the item-total rows gathered in sumarizace_zaklad, and the
 * object total sums the subtotal rows gathered in sumarizace_cel_objekt. radek_XLS is the single
 * zero-based row cursor that every block writes at and advances, so the order of the blocks fixes
 * the layout.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using System.Linq;

namespace AspeClient.TiskyExcel
{
	public partial class ExportExcel
	{
/// <summary>
/// filtr_list_OBJ and max_LISTU_v_XLS give the half-open range of cislo_zaznamu values to export.
/// filtrXLS picks the file format. An empty path builds the workbook without saving or opening it,
/// and f_Zvyraz_zapor_cerp turns on the red fill for negative drawn quantities. The first
/// "Informace" row is read before any object is processed, and the first "Parametry" row is read
/// for every sheet.
/// </summary>
void xx_generuj_XLS_6_12_1(int filtrXLS, string path, int filtr_list_OBJ, int max_LISTU_v_XLS, System.Data.DataSet ds, bool f_Zvyraz_zapor_cerp) {
 // Index of the worksheet being filled. It stays 0 for the first object so the workbook's default
 // sheet is reused, and it is incremented at the end of every object pass.
 int xx_listu = 0;
 // Zero-based row cursor on the current sheet. A1-style references built from it add 1 because
 // spreadsheet row numbers start at 1.
 int radek_XLS = 0;
 Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();
 Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];
 // Both helpers run before any cell is written; this.logoASPE is placed on each sheet only later,
 // after this call.
 Nastav_licenci_ASPOSE();
 Nastav_logo_ASPE(this.nazevLogo);
 // cW and cBile hold the same white and are used interchangeably as fills. cCervena is the fill
 // for highlighted negative drawn quantities.
 Color cW = Color.FromArgb(255, 255, 255); // Bílá
 Color cBile = Color.FromArgb(255, 255, 255);
 Color cSedoModra = Color.FromArgb(197, 217, 241); // Světle šedomodrá
 Color cCervena = Color.FromArgb(255, 204, 204); // kód: #FFCCCC

 // Title style for the report name row: 14 pt bold Arial on a solid white fill.
 Aspose.Cells.Style nazev_reportu_1_br14W = new Aspose.Cells.Style();
 nazev_reportu_1_br14W.Font.Size = 14;
 nazev_reportu_1_br14W.Pattern = Aspose.Cells.BackgroundType.Solid;
 nazev_reportu_1_br14W.ForegroundColor = cBile;
 nazev_reportu_1_br14W.Font.IsBold = true;
 nazev_reportu_1_br14W.Font.Name = "Arial";
 nazev_reportu_1_br14W.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
 nazev_reportu_1_br14W.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

 // Shared by the construction line and the nomenclature rows. Its bold flag is switched on for the
 // value cells and cleared right after, so between uses the flag is always false.
 Aspose.Cells.Style hlavni_npn_11W = new Aspose.Cells.Style();
 hlavni_npn_11W.Font.Size = 11;
 hlavni_npn_11W.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_npn_11W.ForegroundColor = cW;
 hlavni_npn_11W.Font.IsBold = false;
 hlavni_npn_11W.Font.Name = "Arial";
 hlavni_npn_11W.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_npn_11W.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_npn_11W.IsTextWrapped = false;

 // Column header style: 9 pt Arial, centred, on a light blue-grey fill, with medium top and bottom
 // borders and thin side borders.
 Aspose.Cells.Style hlavni_11 = new Aspose.Cells.Style();
 hlavni_11.Font.Size = 9;
 hlavni_11.Font.IsBold = false;
 hlavni_11.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
 hlavni_11.Font.Name = "Arial";
 hlavni_11.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_11.ForegroundColor = cSedoModra;
 hlavni_11.IsTextWrapped = false;
 hlavni_11.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
 hlavni_11.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
 hlavni_11.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
 hlavni_11.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
 hlavni_11.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
 hlavni_11.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
 hlavni_11.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
 hlavni_11.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
 hlavni_11.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
 hlavni_11.Custom = nastavDesMista(0);

 // Left-aligned white style for the "Stavební díl:" part heading row; the bold flag is set just
 // before that row and cleared just after it.
 Aspose.Cells.Style hlavni_npn_11 = new Aspose.Cells.Style();
 hlavni_npn_11.Font.Size = 9;
 hlavni_npn_11.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_npn_11.ForegroundColor = cW;
 hlavni_npn_11.Font.IsBold = true;
 hlavni_npn_11.Font.Name = "Arial";
 hlavni_npn_11.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_npn_11.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_npn_11.IsTextWrapped = false;

 // Shared style for item and protocol cells. Its HorizontalAlignment and ForegroundColor are
 // reassigned just before individual SetStyle calls, so each cell takes whatever values the object
 // holds at that moment. The order of those assignments and the SetStyle calls is what aligns the
 // columns.
 Aspose.Cells.Style hlavni_npn_11r = new Aspose.Cells.Style();
 hlavni_npn_11r.Font.Size = 9;
 hlavni_npn_11r.Font.IsBold = false;
 hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
 hlavni_npn_11r.Font.Name = "Arial";
 hlavni_npn_11r.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_npn_11r.ForegroundColor = cW;
 hlavni_npn_11r.IsTextWrapped = false;
 hlavni_npn_11r.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
 hlavni_npn_11r.BackgroundColor = cW;
 hlavni_npn_11r.Custom = nastavDesMista(2);

 // Item total style: bold and right-aligned, with a medium black top border that separates the
 // total from the protocol rows above it.
 Aspose.Cells.Style hlavni_11_SB = new Aspose.Cells.Style();
 hlavni_11_SB.Font.Size = 9;
 hlavni_11_SB.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_11_SB.ForegroundColor = cW;
 hlavni_11_SB.Font.IsBold = true;
 hlavni_11_SB.Font.Name = "Arial";
 hlavni_11_SB.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_11_SB.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
 hlavni_11_SB.IsTextWrapped = false;
 hlavni_11_SB.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Medium;
 hlavni_11_SB.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
 hlavni_11_SB.Custom = nastavDesMista(2);

 // Style for the part and object totals: bold and right-aligned like hlavni_11_SB, but without a
 // border.
 Aspose.Cells.Style hlavni_sum_11 = new Aspose.Cells.Style();
 hlavni_sum_11.Font.Size = 9;
 hlavni_sum_11.Pattern = Aspose.Cells.BackgroundType.Solid;
 hlavni_sum_11.ForegroundColor = cW;
 hlavni_sum_11.Font.IsBold = true;
 hlavni_sum_11.Font.Name = "Arial";
 hlavni_sum_11.VerticalAlignment = Aspose.Cells.TextAlignmentType.Left;
 hlavni_sum_11.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
 hlavni_sum_11.IsTextWrapped = false;
 hlavni_sum_11.Custom = nastavDesMista(2);

// Number formats built by nastavDesMista from decimal-place counts in the first "Informace" row.
// forMatJC goes to columns 8 and 15, forMatJC_cerp_PK to 13, forMatHOD to the unit price in 7,
// forMatMNOZ to the drawn quantity in 12, and forMatMnozstvi to 6 and 14. Convert.ToByte throws
// for DBNull and for values outside 0 to 255, so a bad count stops the export before any cell is
// filled.
string forMatJC = nastavDesMista(System.Convert.ToByte(ds.Tables["Informace"].Rows[0]["pocet_des_celk_oc_pr"]));
string forMatJC_cerp_PK = nastavDesMista(System.Convert.ToByte(ds.Tables["Informace"].Rows[0]["pocet_des_celk_oc_pr_cerp"]));
string forMatHOD = nastavDesMista(System.Convert.ToByte(ds.Tables["Informace"].Rows[0]["pocet_des_jedn_oc_pr"]));
string forMatMNOZ = nastavDesMista(System.Convert.ToByte(ds.Tables["Informace"].Rows[0]["pocet_des_mnoz_pr_cerp"]));
string forMatMnozstvi = nastavDesMista(System.Convert.ToByte(ds.Tables["Informace"].Rows[0]["pocet_des_mnoz_pr"]));

 // Scratch style. Each number format is applied by reading a cell's style back into this variable,
 // setting Custom on it and writing it back to the same cell. The shared style objects are never
 // given a different Custom value than the one they were created with.
 Aspose.Cells.Style styl;

 // LISTY EXCEL
 string nazozoslo_max_objektu = "";
 // The three nomenclature labels and the marker and name pairs for the three levels of the current
 // object row. znacka_objektu and znacka_prostredi are later reused for the construction part
 // marker and name.
 string nazozoslo1_max_objektu = "";
 string nazozoslo2_max_objektu = "";
 string znacka_objektu = "";
 string nazozoslo_objektu = "";
 string znacka_prostredi = "";
 string nazev_prostredi = "";
 string znacka_podobjektu = "";
 string nazev_podobjektu = "";
 int k_etapy_max_objektu = 0;
 string npl = ""; // nový název listu excelu

 // Zero-based rows of the item totals in the current construction part. The part subtotal formula
 // adds these rows, and the list is then cleared for the next part.
 ArrayList sumarizace_zaklad = new ArrayList();
 // Zero-based rows of the part subtotals on the current sheet. The object total formula sums them,
 // and the list is cleared at the end of each object.
 ArrayList sumarizace_cel_objekt = new ArrayList();
 // Names are never removed from this list, so a name used on one sheet stays reserved for every
 // later sheet in the workbook.
 ArrayList nazvy_objektu = new ArrayList(); // ArrayList který hlídá jednoznačnost názvů listu Excelu
 // Non-zero once an item has received its first protocol row. It only acts as a flag that moves
 // each later protocol row of the same item down one row.
 int n_radek;

 // Suffix counter for duplicate sheet names. It is shared by all sheets and never reset, so suffix
 // numbers keep rising across the workbook.
 int k_pomocna = 0;

 // Zero-based row of the current item; 0 means no item has been written on this sheet yet.
 // Item-level formulas refer back to this row.
 int por_sd_ctrl = 0;
 System.Data.DataTable dtOBJ = ds.Tables["Objekty"];
	// Picks objects whose cislo_zaznamu lies in [filtr_list_OBJ, filtr_list_OBJ +
	// max_LISTU_v_XLS). For example, 21 and 20 export records 21 to 40, one sheet each. With no
	// matching rows, the workbook keeps only its empty default sheet.
	foreach (System.Data.DataRow dr in dtOBJ.Select("cislo_zaznamu >= " + filtr_list_OBJ.ToString() + " AND cislo_zaznamu < " + (filtr_list_OBJ + max_LISTU_v_XLS).ToString())) {
	 // Reset per sheet so that the first item on the sheet is not preceded by a blank row.
	 por_sd_ctrl = 0;
 	// Worksheets.Add returns the index of the new sheet. For the second object xx_listu is 1 here
 	// and Add returns 1, so the index keeps naming the sheet being filled.
 	if (xx_listu != 0) {
  xx_listu = workbook.Worksheets.Add();
  worksheet = workbook.Worksheets[xx_listu];
 }
 worksheet.IsGridlinesVisible = false;

 // Stage key used to pick this object's items from "Polozky_ROZP". The unboxing cast needs the
 // column to hold an int.
 k_etapy_max_objektu = (int)dr["K_ETAPY_max_objektu"];




 // Cleared for every object so that a field missing on this row never shows a value left from the
 // previous object.
 nazozoslo_max_objektu = "";
 nazozoslo1_max_objektu = "";
 nazozoslo2_max_objektu = "";
 znacka_objektu = "";
 nazozoslo_objektu = "";
 znacka_prostredi = "";
 nazev_prostredi = "";
 znacka_podobjektu = "";
 nazev_podobjektu = "";
 // Each field is taken only when it is present and non-empty; otherwise the empty string from the
 // reset stays.
 if ((dr["OS_NAZVOSLOVI_1_objektu"] != null) && (dr["OS_NAZVOSLOVI_1_objektu"] != System.DBNull.Value) && (dr["OS_NAZVOSLOVI_1_objektu"].ToString().Length != 0)) {
  nazozoslo_max_objektu = dr["OS_NAZVOSLOVI_1_objektu"].ToString();
 }
 if ((dr["OS_NAZVOSLOVI_2_objektu"] != null) && (dr["OS_NAZVOSLOVI_2_objektu"] != System.DBNull.Value) && (dr["OS_NAZVOSLOVI_2_objektu"].ToString().Length != 0)) {
  nazozoslo1_max_objektu = dr["OS_NAZVOSLOVI_2_objektu"].ToString();
 }
 if ((dr["OS_NAZVOSLOVI_3_objektu"] != null) && (dr["OS_NAZVOSLOVI_3_objektu"] != System.DBNull.Value) && (dr["OS_NAZVOSLOVI_3_objektu"].ToString().Length != 0)) {
  nazozoslo2_max_objektu = dr["OS_NAZVOSLOVI_3_objektu"].ToString();
 }
 if ((dr["OS_ZNACKA_1_objektu"] != null) && (dr["OS_ZNACKA_1_objektu"] != System.DBNull.Value) && (dr["OS_ZNACKA_1_objektu"].ToString().Length != 0)) {
  znacka_objektu = dr["OS_ZNACKA_1_objektu"].ToString();
 }
 if ((dr["OS_NAZEV_1_objektu"] != null) && (dr["OS_NAZEV_1_objektu"] != System.DBNull.Value) && (dr["OS_NAZEV_1_objektu"].ToString().Length != 0)) {
  nazozoslo_objektu = dr["OS_NAZEV_1_objektu"].ToString();
 }
 if ((dr["OS_ZNACKA_2_objektu"] != null) && (dr["OS_ZNACKA_2_objektu"] != System.DBNull.Value) && (dr["OS_ZNACKA_2_objektu"].ToString().Length != 0)) {
  znacka_prostredi = dr["OS_ZNACKA_2_objektu"].ToString();
 }
 if ((dr["OS_NAZEV_2_objektu"] != null) && (dr["OS_NAZEV_2_objektu"] != System.DBNull.Value) && (dr["OS_NAZEV_2_objektu"].ToString().Length != 0)) {
  nazev_prostredi = dr["OS_NAZEV_2_objektu"].ToString();
 }
 if ((dr["OS_ZNACKA_3_objektu"] != null) && (dr["OS_ZNACKA_3_objektu"] != System.DBNull.Value) && (dr["OS_ZNACKA_3_objektu"].ToString().Length != 0)) {
  znacka_podobjektu = dr["OS_ZNACKA_3_objektu"].ToString();
 }
 if ((dr["OS_NAZEV_3_objektu"] != null) && (dr["OS_NAZEV_3_objektu"] != System.DBNull.Value) && (dr["OS_NAZEV_3_objektu"].ToString().Length != 0)) {
  nazev_podobjektu = dr["OS_NAZEV_3_objektu"].ToString();
 }




 // The sheet is named after the most specific marker available: the sub-object marker, else the
 // environment marker, else the object marker. KontrolaNazvuListu runs once on that marker, and
 // while the result is already taken, "_" plus the shared counter is appended. For example, a
 // second sheet named SO01 becomes SO01_0, and if that is taken too, SO01_0_1. The suffixed name
 // is not passed through KontrolaNazvuListu again.
 if (znacka_podobjektu.Length == 0) {
  if (znacka_prostredi.Length == 0) {
   npl = znacka_objektu;
   npl = KontrolaNazvuListu(npl);
   while (nazvy_objektu.Contains(npl)) {
    npl = npl + "_" + k_pomocna.ToString();
    k_pomocna++;
   }
   nazvy_objektu.Add(npl);
   worksheet.Name = npl;
  } else {
   npl = znacka_prostredi;
   npl = KontrolaNazvuListu(npl);
   while (nazvy_objektu.Contains(npl)) {
    npl = npl + "_" + k_pomocna.ToString();
    k_pomocna++;
   }
   nazvy_objektu.Add(npl);
   worksheet.Name = npl;
  }
 } else {
  npl = znacka_podobjektu;
  npl = KontrolaNazvuListu(npl);
  while (nazvy_objektu.Contains(npl)) {
   npl = npl + "_" + k_pomocna.ToString();
   k_pomocna++;
  }
  nazvy_objektu.Add(npl);
  worksheet.Name = npl;
 }

 // Fixed widths for columns 0 to 15. Column 0 is a narrow margin and column 4 (Popis) is the
 // widest.
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(0, 0.5);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(1, 11);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(2, 17);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(3, 9);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(4, 75);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(5, 7);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(6, 11);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(7, 13);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(8, 14);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(9, 15);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(10, 6);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(11, 6);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(12, 17);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(13, 14);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(14, 17);
 workbook.Worksheets[xx_listu].Cells.SetColumnWidth(15, 14);

 // Heights for the logo row, the title row and the thin spacer row 2 that the cursor jumps over.
 workbook.Worksheets[xx_listu].Cells.SetRowHeight(0, 13);
 workbook.Worksheets[xx_listu].Cells.SetRowHeight(1, 20);
 workbook.Worksheets[xx_listu].Cells.SetRowHeight(2, 6);

 radek_XLS = 0;
 // The logo is anchored at the top-left cell and resized to 20 by 20. The caption goes into column
 // 1 of the same row.
 workbook.Worksheets[xx_listu].Pictures.Add(0, 0, this.logoASPE);
 workbook.Worksheets[xx_listu].Pictures[0].Height = 20;
 workbook.Worksheets[xx_listu].Pictures[0].Width = 20;
 workbook.Worksheets[xx_listu].Cells[0, 1].PutValue("   Aspe");



 // Row 1 holds the title, merged across 15 columns from column 1 through column 15. The cursor
 // then skips spacer row 2 and lands on row 3.
 radek_XLS = radek_XLS + 1;
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(nazev_reportu_1_br14W);
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue("6.12.1 Historie čerpání");
 workbook.Worksheets[xx_listu].Cells.Merge(radek_XLS, 1, 1, 15, false);
 radek_XLS = radek_XLS + 2;



 // Construction line: the marker and name from the first "Informace" row, joined by a space. The
 // value starts as a single space, so with both fields empty the cell holds " ", and with only the
 // name it holds two spaces before the name.
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11W);
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue("Stavba:");
 string xx_stavba = " ";
 if ((ds.Tables["Informace"].Rows[0]["STAVBA_znacka"] != null) && (ds.Tables["Informace"].Rows[0]["STAVBA_znacka"] != System.DBNull.Value) && (ds.Tables["Informace"].Rows[0]["STAVBA_znacka"].ToString().Length != 0)) {
  xx_stavba = ds.Tables["Informace"].Rows[0]["STAVBA_znacka"].ToString();
 }
 if ((ds.Tables["Informace"].Rows[0]["STAVBA_nazev"] != null) && (ds.Tables["Informace"].Rows[0]["STAVBA_nazev"] != System.DBNull.Value) && (ds.Tables["Informace"].Rows[0]["STAVBA_nazev"].ToString().Length != 0)) {
  xx_stavba = xx_stavba + " " + ds.Tables["Informace"].Rows[0]["STAVBA_nazev"].ToString();
 }
 // Bold is switched on only for the value cell and cleared right after, so the next label written
 // with this style is not bold.
 hlavni_npn_11W.Font.IsBold = true;
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_npn_11W);
 workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(xx_stavba);
 hlavni_npn_11W.Font.IsBold = false;
 radek_XLS = radek_XLS + 1;

 // Each of the three nomenclature rows is written only when its label, name or marker is
 // non-empty, so a sheet has zero to three of them. The value cell shows "marker - name" when a
 // marker exists and the name alone otherwise.
 if (nazozoslo_max_objektu.Length > 0 || nazozoslo_objektu.Length > 0 || znacka_objektu.Length > 0) {
  workbook.Worksheets[xx_listu].Cells.SetRowHeight(radek_XLS, 16);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11W);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue(nazozoslo_max_objektu);
		hlavni_npn_11W.Font.IsBold = true;
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_npn_11W);
  if (znacka_objektu.Length > 0) {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(znacka_objektu + " - " + nazozoslo_objektu);
  } else {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(nazozoslo_objektu);
  }
  hlavni_npn_11W.Font.IsBold = false;
  radek_XLS = radek_XLS + 1;
 }

 // Second level, same rule as the row above, using the environment marker and name.
 if (nazozoslo1_max_objektu.Length > 0 || nazev_prostredi.Length > 0 || znacka_prostredi.Length > 0) {
		workbook.Worksheets[xx_listu].Cells.SetRowHeight(radek_XLS, 16);
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11W);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue(nazozoslo1_max_objektu);
		hlavni_npn_11W.Font.IsBold = true;
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_npn_11W);
  if (znacka_prostredi.Length > 0) {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(znacka_prostredi + " - " + nazev_prostredi);
  } else {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(nazev_prostredi);
  }
  hlavni_npn_11W.Font.IsBold = false;
  radek_XLS = radek_XLS + 1;
 }

		// Third level, same rule again, using the sub-object marker and name.
		if (nazozoslo2_max_objektu.Length > 0 || nazev_podobjektu.Length > 0 || znacka_podobjektu.Length > 0) {
		workbook.Worksheets[xx_listu].Cells.SetRowHeight(radek_XLS, 16);
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11W);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue(nazozoslo2_max_objektu);
		hlavni_npn_11W.Font.IsBold = true;
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_npn_11W);
  if (znacka_podobjektu.Length > 0) {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(znacka_podobjektu + " - " + nazev_podobjektu);
  } else {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(nazev_podobjektu);
  }
  hlavni_npn_11W.Font.IsBold = false;
  radek_XLS = radek_XLS + 1;
 }

		// Thin spacer row before the column header.
		workbook.Worksheets[xx_listu].Cells.SetRowHeight(radek_XLS, 6);
		radek_XLS = radek_XLS + 1;

		// Column header row; columns 1 to 13 are always labelled.
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue("Poř.č.");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].PutValue("Položka");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue("Typ");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 4].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 4].PutValue("Popis");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 5].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 5].PutValue("MJ");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].PutValue("Množství");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].PutValue("Jedn.cena");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].PutValue("Celkem");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue("Zjišťovací protokol");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].PutValue("Měsíc");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].PutValue("Rok");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].PutValue("Čerpané množství");
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_11);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].PutValue("Čerpáno celkem");
  // Columns 14 and 15 are added only when VzhledTDI in the first "Parametry" row is true. Every
  // later block tests the same flag, so the headers and the formula columns stay in step.
  if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
		 workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_11);
		 workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].PutValue("Zbývá množství");
		 workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_11);
		 workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].PutValue("Zbývá celkem");
  }

		// The cursor moves to the first data row before the panes are frozen.
		radek_XLS = radek_XLS + 1;
		// The freeze cell is the first data row in A1 notation. With all three nomenclature rows
		// present, the header sits on row 8, the cursor becomes 9 and the cell name is "A10".
		workbook.Worksheets[xx_listu].FreezePanes("A" + (radek_XLS + 1), 15, 1);


 n_radek = 0;


 // SDil_kod of the construction part currently open; 0 means none yet. The first item therefore
 // always opens a part, unless its own SDil_kod is 0.
 int ix_ctrl_new_sd_dil = 0;
	// Items of this object's stage. A new part begins whenever SDil_kod differs from the previous
	// item's, so grouping follows the order in which Select returns the rows. Items of one part
	// that are not adjacent produce that part more than once.
	foreach (System.Data.DataRow dr_RP in ds.Tables["Polozky_ROZP"].Select("rpol_k_etapy=" + k_etapy_max_objektu.ToString())) {
			if (ix_ctrl_new_sd_dil!=(int)dr_RP["SDil_kod"]) {

     // Before the new part opens, the finished one gets its subtotal row. The previous part holds
     // at least the item that opened it, and each item adds its total row to sumarizace_zaklad, so
     // index 0 exists here.
     if (ix_ctrl_new_sd_dil != 0) {
      sumarizace_cel_objekt.Add(radek_XLS);
      // Merge(row, 9, 1, 3) joins columns 9 to 11 of one row for the label.
      workbook.Worksheets[xx_listu].Cells.Merge(radek_XLS, 9, 1, 3);
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_sum_11);
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue("Celkem za stavební díl:");
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_sum_11);
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_sum_11);
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_sum_11);
      styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].GetStyle();
      styl.Custom = forMatMNOZ;
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(styl);
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_sum_11);
      styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].GetStyle();
      styl.Custom = forMatJC_cerp_PK;
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(styl);
						if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_sum_11);
							styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].GetStyle();
							styl.Custom = forMatMnozstvi;
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(styl);
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_sum_11);
							styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
							styl.Custom = forMatJC;
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
					}
						// Subtotal formulas add up the item-total rows of the part, column by
						// column. Each vratPismeno argument is one more than the zero-based column
						// index it reads, and each row number adds 1 for A1 notation. With item
						// totals on zero-based rows 12 and 20, the column 12 formula becomes
						// "=X13+X21", where X is the letter vratPismeno(13) returns.
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula = "=" + vratPismeno(13).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula = "=" + vratPismeno(14).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
						if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(15).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
							workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(16).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
					}


      for (int k = 1; k < sumarizace_zaklad.Count; k++) {
       workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula += "+" + vratPismeno(13).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
       workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula += "+" + vratPismeno(14).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
							if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
								workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula += "+" + vratPismeno(15).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
								workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula += "+" + vratPismeno(16).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
						}
					}

      // Cleared so the next part starts its own list.
      sumarizace_zaklad.Clear();

      // The subtotal occupies the current row; the part heading goes on the next one.
      radek_XLS = radek_XLS + 1;
     }
     // The part marker and name are parsed into znacka_objektu and znacka_prostredi. These can be
     // reused here because the sheet name and object header are already written, and both are
     // reset for the next object.
     ix_ctrl_new_sd_dil = (int)dr_RP["SDil_kod"];
     znacka_objektu = "";
     znacka_prostredi = "";
     // Bold only for the heading row; it is cleared right after.
     hlavni_npn_11.Font.IsBold = true;
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11);
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue("Stavební díl:");
     if ((dr_RP["stav_dil_znacka"] != null) && (dr_RP["stav_dil_znacka"] != System.DBNull.Value) && (dr_RP["stav_dil_znacka"].ToString().Length != 0)) {
      znacka_objektu = dr_RP["stav_dil_znacka"].ToString();
     }
     if ((dr_RP["stav_dil_nazev"] != null) && (dr_RP["stav_dil_nazev"] != System.DBNull.Value) && (dr_RP["stav_dil_nazev"].ToString().Length != 0)) {
						znacka_prostredi = dr_RP["stav_dil_nazev"].ToString();
     }
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].SetStyle(hlavni_npn_11);
     // Shows "marker - name" when the part has a marker, and the name alone otherwise.
     if (znacka_objektu.Length > 0) {
      workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].PutValue(znacka_objektu + " - " + znacka_prostredi);
     } else {
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].PutValue(znacka_prostredi);
     }
     hlavni_npn_11.Font.IsBold = false;
     radek_XLS = radek_XLS + 1;

    }

    // por_sd_ctrl still holds the previous item's row. So every item after the first on the sheet,
    // including the first item of a new part, is preceded by one empty row. The first item on the
    // sheet follows the part heading directly.
    if (por_sd_ctrl != 0) {
     radek_XLS = radek_XLS + 1;
    }

    // The shared style's alignment is changed before each SetStyle call. It is right for the order
    // number and item code, centre for type and unit, left for the description, and right again
    // for the numeric columns and the protocol rows that follow.
    hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
    // Text fields are written only when present and non-empty; otherwise the cell is left
    // untouched.
    if ((dr_RP["por_cislo"] != null) && (dr_RP["por_cislo"] != System.DBNull.Value) && (dr_RP["por_cislo"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].SetStyle(hlavni_npn_11r);
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 1].PutValue(" " + dr_RP["por_cislo"].ToString());
    }
    if ((dr_RP["znacka"] != null) && (dr_RP["znacka"] != System.DBNull.Value) && (dr_RP["znacka"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].SetStyle(hlavni_npn_11r);
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 2].PutValue(dr_RP["znacka"].ToString());
    }
    hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
    if ((dr_RP["varianta"] != null) && (dr_RP["varianta"] != System.DBNull.Value) && (dr_RP["varianta"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].SetStyle(hlavni_npn_11r);
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 3].PutValue(dr_RP["varianta"].ToString());
    }
    hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
    if ((dr_RP["nazev"] != null) && (dr_RP["nazev"] != System.DBNull.Value) && (dr_RP["nazev"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 4].SetStyle(hlavni_npn_11r);
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 4].PutValue(dr_RP["nazev"].ToString());
    }
    hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
    if ((dr_RP["mj_znacka"] != null) && (dr_RP["mj_znacka"] != System.DBNull.Value) && (dr_RP["mj_znacka"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 5].SetStyle(hlavni_npn_11r);
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 5].PutValue(dr_RP["mj_znacka"].ToString());
    }

    hlavni_npn_11r.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
    // Quantity and unit price are written as decimals so the formulas can use them. Column 6 takes
    // the quantity format and column 7 the unit price format.
    if ((dr_RP["mnozstvi"] != null) && (dr_RP["mnozstvi"] != System.DBNull.Value) && (dr_RP["mnozstvi"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].SetStyle(hlavni_npn_11r);
     styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].GetStyle();
     styl.Custom = forMatMnozstvi;
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].SetStyle(styl);
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 6].PutValue(Convert.ToDecimal(dr_RP["mnozstvi"]));
    }

    if ((dr_RP["joc"] != null) && (dr_RP["joc"] != System.DBNull.Value) && (dr_RP["joc"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].SetStyle(hlavni_npn_11r);
     styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].GetStyle();
     styl.Custom = forMatHOD;
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].SetStyle(styl);
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 7].PutValue(Convert.ToDecimal(dr_RP["joc"]));
    }

    // The item amount is always written as a formula, quantity times unit price on the same row,
    // even when either value is missing. For quantity 12 and unit price 250 the cell shows 3000.
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].SetStyle(hlavni_npn_11r);
    styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].GetStyle();
    styl.Custom = forMatJC;
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].SetStyle(styl);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 8].Formula = "=" + vratPismeno(7).ToString() + (radek_XLS + 1).ToString() + "*" + vratPismeno(8).ToString() + (radek_XLS + 1).ToString();

    // Remembers the item row. Protocol formulas, the remaining-quantity chain and the item total
    // all refer back to it.
    por_sd_ctrl = radek_XLS;
			// Reset so that the first protocol row shares the item's row.
			n_radek = 0;
			#region Zařazení zjišťovacího protokolu a čerpaného množství pod položku





			styl = new Aspose.Cells.Style();
			// Protocol rows of this item: the same stage key as the item's ZP_k_etapy, the same
			// part, and ZP_k_polozka equal to the item's rpol_kod. The first lands on the item row
			// itself and each further one on the next row down.
			foreach (System.Data.DataRow dr_ZP in ds.Tables["Polozky_ZP"].Select("ZP_k_etapy=" + dr_RP["ZP_k_etapy"].ToString() + " AND SDil_kod=" + ix_ctrl_new_sd_dil.ToString() + " AND ZP_k_polozka=" + dr_RP["rpol_kod"].ToString())) {
				// After the first protocol row n_radek holds its ZP_k_polozka, so each later row
				// moves down, provided that value is non-zero.
				if (n_radek != 0) {
     radek_XLS = radek_XLS + 1;
    }
    n_radek = (int)dr_ZP["ZP_k_polozka"];
				if ((dr_ZP["ZP_znacka"] != null) && (dr_ZP["ZP_znacka"] != System.DBNull.Value) && (dr_ZP["ZP_znacka"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_npn_11r);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue(dr_ZP["ZP_znacka"].ToString());
    }
				if ((dr_ZP["ZP_mesic"] != null) && (dr_ZP["ZP_mesic"] != System.DBNull.Value) && (dr_ZP["ZP_mesic"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_npn_11r);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].PutValue(dr_ZP["ZP_mesic"].ToString());
    }
				if ((dr_ZP["ZP_rok"] != null) && (dr_ZP["ZP_rok"] != System.DBNull.Value) && (dr_ZP["ZP_rok"].ToString().Length != 0)) {
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_npn_11r);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].PutValue(dr_ZP["ZP_rok"].ToString());
    }

				if ((dr_ZP["zpol_mnozstvi"] != null) && (dr_ZP["zpol_mnozstvi"] != System.DBNull.Value) && (dr_ZP["zpol_mnozstvi"].ToString().Length != 0)) {
     // With f_Zvyraz_zapor_cerp set, a negative drawn quantity gets the red fill. The fill goes
     // back to white right after, so no other cell inherits it.
     if (Convert.ToDecimal(dr_ZP["zpol_mnozstvi"])<0 && f_Zvyraz_zapor_cerp==true) {
      hlavni_npn_11r.ForegroundColor = cCervena;
     }
     workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_npn_11r);
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].GetStyle();
					styl.Custom = forMatMNOZ;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(styl);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].PutValue(Convert.ToDecimal(dr_ZP["zpol_mnozstvi"]));
				 hlavni_npn_11r.ForegroundColor = cW;
    }

    // Drawn amount is the item's unit price times this row's drawn quantity. With unit price 150
    // on sheet row 10 and 4 drawn on sheet row 12, the cell evaluates to 600.
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_npn_11r);
				styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].GetStyle();
				styl.Custom = forMatJC_cerp_PK;
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(styl);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula = "=" + vratPismeno(8).ToString() + (por_sd_ctrl + 1).ToString() + "*" + vratPismeno(13).ToString() + (radek_XLS + 1).ToString();

				// Remaining quantity is the item's quantity minus every drawn quantity from the
				// item row down to this row. For an item of 20 on sheet row 10 with drawings of 5,
				// 3 and 4 on rows 10 to 12, the third protocol row evaluates to 8.
				if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_npn_11r);
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
					styl.Custom = forMatJC;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(7).ToString() + (por_sd_ctrl + 1).ToString();
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].GetStyle();
					styl.Custom = forMatMnozstvi;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(styl);
					// Appends one subtraction per row, from the item row through the current
					// protocol row, so each protocol row shows the running balance after its own
					// drawing.
					for (int k = por_sd_ctrl; k <= radek_XLS; k++) {
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula + "-" + vratPismeno(13).ToString() + (k + 1).ToString();
					}

					// Remaining amount is the item's unit price times this row's remaining
					// quantity. This styling replaces the one set on column 15 a few lines above.
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_npn_11r);
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
					styl.Custom = forMatJC;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(8).ToString() + (por_sd_ctrl + 1).ToString() + "*" + vratPismeno(15).ToString() + (radek_XLS + 1).ToString();
				}
			}
			#endregion



			// The item total row comes after the protocol rows, or straight after the item row
			// when there are none. Its row is recorded for the part subtotal.
			radek_XLS = radek_XLS + 1;
    sumarizace_zaklad.Add(radek_XLS);
    workbook.Worksheets[xx_listu].Cells.Merge(radek_XLS, 9, 1, 3);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_11_SB);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue("Celkem za položku:");
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_11_SB);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_11_SB);
    workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_11_SB);
				styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].GetStyle();
				styl.Custom = forMatMNOZ;
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(styl);
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_11_SB);
				styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].GetStyle();
				styl.Custom = forMatJC_cerp_PK;
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(styl);
				if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_11_SB);
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].GetStyle();
					styl.Custom = forMatMnozstvi;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(styl);
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_11_SB);
					styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
					styl.Custom = forMatJC;
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
				}
				// The drawn quantity and drawn amount totals start from the item row, and the loop
				// adds each further protocol row. Example: item on zero-based row 9, protocols on
				// rows 9 to 11, total on row 12. The loop adds rows 10 and 11, giving three terms
				// for sheet rows 10 to 12.
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula = "=" + vratPismeno(13).ToString() + (por_sd_ctrl + 1).ToString();
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula = "=" + vratPismeno(14).ToString() + (por_sd_ctrl + 1).ToString();
				if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(15).ToString() + (por_sd_ctrl + 1).ToString();
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(16).ToString() + (por_sd_ctrl + 1).ToString();
				}
				// Columns 14 and 15 are assigned, not appended, on each pass, so they end up
				// pointing at the last protocol row, which holds the final remaining balance. With
				// a single protocol row the loop does not run and they keep the item row.
				for (int k = por_sd_ctrl+1 ; k < radek_XLS; k++) {
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula += "+" + vratPismeno(13).ToString() + (k + 1).ToString();
					workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula += "+" + vratPismeno(14).ToString() + (k + 1).ToString();
					if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(15).ToString() + (k + 1).ToString();
						workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(16).ToString() + (k + 1).ToString();
					}
				}

    // Moves to the row after the total; the next item adds its own blank row through por_sd_ctrl.
    radek_XLS = radek_XLS + 1;
   }

  // Closes the last part after the loop. The subtotal formula is written only when
  // sumarizace_zaklad holds at least one item-total row.
  sumarizace_cel_objekt.Add(radek_XLS);
  // If the object has no items, this row still gets the label and styles, and no part heading
  // appears above it.
  workbook.Worksheets[xx_listu].Cells.Merge(radek_XLS, 9, 1, 3);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue("Celkem za stavební díl:");
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_sum_11);
		styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].GetStyle();
		styl.Custom = forMatMNOZ;
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(styl);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_sum_11);
		styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].GetStyle();
		styl.Custom = forMatJC_cerp_PK;
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(styl);
		if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_sum_11);
			styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].GetStyle();
			styl.Custom = forMatMnozstvi;
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(styl);
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_sum_11);
			styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
			styl.Custom = forMatJC;
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
		}
		if (sumarizace_zaklad.Count > 0) {
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula = "=" + vratPismeno(13).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula = "=" + vratPismeno(14).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
		if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(15).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(16).ToString() + ((int)sumarizace_zaklad[0] + 1).ToString();
		}
		}
  // Same summation as the subtotal written inside the loop; on an empty list this loop does not
  // run.
  for (int k = 1; k < sumarizace_zaklad.Count; k++) {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula += "+" + vratPismeno(13).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula += "+" + vratPismeno(14).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
			if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula += "+" + vratPismeno(15).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula += "+" + vratPismeno(16).ToString() + ((int)sumarizace_zaklad[k] + 1).ToString();
		}
	}
			// Cleared here so the next object starts with an empty list.
			sumarizace_zaklad.Clear();
  radek_XLS = radek_XLS + 1;

  // The object total on the next row sums the part subtotal rows. sumarizace_cel_objekt always
  // holds the entry added just above, so index 0 exists. With subtotals on sheet rows 20 and 35,
  // the column 12 formula adds those two cells.
  workbook.Worksheets[xx_listu].Cells.Merge(radek_XLS, 9, 1, 3);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 9].PutValue("Celkem za objekt:");
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 10].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 11].SetStyle(hlavni_sum_11);
  workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(hlavni_sum_11);
		styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].GetStyle();
		styl.Custom = forMatMNOZ;
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].SetStyle(styl);
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(hlavni_sum_11);
		styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].GetStyle();
		styl.Custom = forMatJC_cerp_PK;
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].SetStyle(styl);
		if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(hlavni_sum_11);
			styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].GetStyle();
			styl.Custom = forMatMnozstvi;
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].SetStyle(styl);
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(hlavni_sum_11);
			styl = workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].GetStyle();
			styl.Custom = forMatJC;
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].SetStyle(styl);
		}
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula = "=" + vratPismeno(13).ToString() + ((int)sumarizace_cel_objekt[0] + 1).ToString();
		workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula = "=" + vratPismeno(14).ToString() + ((int)sumarizace_cel_objekt[0] + 1).ToString();
		if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula = "=" + vratPismeno(15).ToString() + ((int)sumarizace_cel_objekt[0] + 1).ToString();
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula = "=" + vratPismeno(16).ToString() + ((int)sumarizace_cel_objekt[0] + 1).ToString();
		}
  for (int k = 1; k < sumarizace_cel_objekt.Count; k++) {
   workbook.Worksheets[xx_listu].Cells[radek_XLS, 12].Formula += "+" + vratPismeno(13).ToString() + ((int)sumarizace_cel_objekt[k] + 1).ToString();
			workbook.Worksheets[xx_listu].Cells[radek_XLS, 13].Formula += "+" + vratPismeno(14).ToString() + ((int)sumarizace_cel_objekt[k] + 1).ToString();
			if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["VzhledTDI"])) {
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 14].Formula += "+" + vratPismeno(15).ToString() + ((int)sumarizace_cel_objekt[k] + 1).ToString();
				workbook.Worksheets[xx_listu].Cells[radek_XLS, 15].Formula += "+" + vratPismeno(16).ToString() + ((int)sumarizace_cel_objekt[k] + 1).ToString();
		}
	}
  // Cleared so the next sheet's object total starts from an empty list.
  sumarizace_cel_objekt.Clear();
 // Moves to the next index, so the next pass sees a non-zero value and adds a new sheet.
 xx_listu = xx_listu + 1;
 }

 // With an empty path nothing is saved or opened, and the built workbook is discarded.
 if (path != string.Empty) {
  try {
   // 1 saves as Excel 97-2003, 2 as xlsx and 3 as ODS; every other value falls back to Excel
   // 97-2003.
   switch (filtrXLS) {
    case 1:
     workbook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
     break;
    case 2:
     workbook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
     break;
    case 3:
     workbook.Save(path, Aspose.Cells.SaveFormat.ODS);
     break;
    default:
     workbook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
     break;
   }
  } catch {
   // Any save exception shows the localized failure message and ends the method, so a file that
   // failed to save is never opened.
   System.Windows.Forms.MessageBox.Show(AspeClient.StringResource.GetString("strUlozeniSelhalo"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
   return;
  }
  try {
   // Opens the file with the application associated with its extension. This is attempted only if
   // the save above succeeded.
   System.Diagnostics.Process.Start(path);
  } catch {
   // A failure to open only shows a message; the saved file is left in place.
   System.Windows.Forms.MessageBox.Show(AspeClient.StringResource.GetString("strOtevreniExcelSelhalo"), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
  }
 }
}
	}
}

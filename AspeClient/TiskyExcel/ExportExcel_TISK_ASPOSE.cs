/*
 * Builds a multi-sheet spreadsheet from a DataSet: sheet 0 is a recap with one row per group, and
 * each run of consecutive Objekty rows that share nadrizeny_objekt_sd (and k_dodavatel when
 * dle_Dodavatele is set) gets its own detail sheet. After a path and format are chosen in
 * frmTiskyExcel_ASPOSE, BuildRecapWorkbook walks Objekty once. It writes a part heading, its
 * Polozky items, their pod_polozky sub-items and a SUM subtotal for each row, and it closes a
 * sheet only when the next group starts or after the loop. Closing a sheet writes its total and
 * links it into a recap row through cross-sheet formulas. It may also add an object total spanning
 * several sheets, and it appends the Dodatky addenda. Every total is a formula built from the
 * hand-kept counters concat_row and rekap_row, so inserting or removing a row means updating them
 * in step. The workbook is then saved as XLS, XLSX or ODS and opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Assemblies;
using System.Data;
using System.Windows.Forms;
using AspeClient;
using System.IO;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using System.Drawing;
using System.Resources;

namespace AspeClient.TiskyExcel
{
	public partial class ExportExcel
	{
		/// <summary>
		/// Row 0 of Parametry, Firma and Zakazka is read without a count check, so each needs at
		/// least one row. Objekty, Stav_dily, Polozky, pod_polozky and Dodatky are looked up by
		/// name, and a missing table gives a null from the indexer, so its first use throws.
		/// Nothing is returned; the result is a file on disk plus any message boxes shown along the
		/// way.
		/// </summary>
		public void BuildRecapWorkbook(DataSet ds)
		{
			// A null DataSet shows the strSouborPrazdny message and returns before the dialog, so
			// no file is created.
			if (ds == null) {
				MessageBox.Show(Resource.VratString("resource_PS", "strSouborPrazdny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The 'is bool' test comes first, so a DBNull or non-boolean AltJazyk yields false
			// instead of reaching Convert.ToBoolean. When true, name lookups below switch to the
			// _ALT, _alt or nazev_jazyk columns.
			bool bAlt = ds.Tables["Parametry"].Rows[0]["AltJazyk"] is bool && Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["AltJazyk"]); //tisk v 2.jazyce
			bool bTiskNemcina = false; // Nastavení true se nastaví při tisku Němčina
			// Only the exact text de-DE after trimming turns German on. That means hard-coded
			// German labels, translation through temp, wrapped column headers and 37-high header
			// rows; the false assigned just above is always overwritten here.
			bTiskNemcina = (ds.Tables["Parametry"].Rows[0]["TiskJazyk"].ToString().Trim()=="de-DE");
			// Zajišťuje překlad
			ResourceSet temp = Preklad("cs-CZ");
			// temp is consulted only on the German path, where a Czech resource text or a Czech
			// literal such as 'Celková cena' serves as the key for GetObject or GetString; the
			// cs-CZ set loaded first is replaced when German is chosen.
			if (bTiskNemcina) {
				temp = Preklad("de-DE");
			}
			string filename = "";

			// The dialog is modal, so its Path and FilterIndex are read only after the user closes
			// it.
			frmTiskyExcel_ASPOSE inst = new frmTiskyExcel_ASPOSE();
			// Preselects filter 2, which the save switch at the end turns into XLSX.
			inst.FilterIndex = 2; // Podle celistvého čísla bude nastaven formát Excelu.
			inst.ShowDialog();


			// Any result other than OK leaves the method without building a workbook.
			if ((inst.DialogResult == DialogResult.OK)) {
				// An empty Path still builds the whole workbook, but the filename check at the end
				// then skips both saving and opening.
				filename = inst.Path;
				// The save switch maps 1 to the Excel 97-2003 format, 2 to XLSX and 3 to ODS; any
				// other value falls back to 97-2003.
				int intExcel = inst.FilterIndex;  // Podle celistvého čísla bude nastaven formát Excelu.
				// Both setup calls run before the workbook is created; logoASPE, set from
				// nazevLogo here, is inserted into the recap sheet and into every detail sheet
				// below.
				Nastav_licenci_ASPOSE();
				Nastav_logo_ASPE(nazevLogo);
				// bg_list and list_zahlavi hold the same RGB triple, so title and body cells share
				// one fill. zbv_objekt_barva fills column headers through style_pata, and
				// zbv_tot_objekt_barva fills addendum bands through style8.
				Color bg_list = Color.FromArgb(255, 255, 255);
				Color list_zahlavi = Color.FromArgb(255, 255, 255);
				Color zbv_objekt_barva = Color.FromArgb(197, 217, 241);
				Color zbv_tot_objekt_barva = Color.FromArgb(220, 220, 220);


				//Nadpis
				Style style_nazev = new Style();
				// Title style for the merged heading row of the recap and of every detail sheet;
				// none of its settings change after this setup.
				style_nazev.Font.Size = 14;
				style_nazev.Pattern = BackgroundType.Solid;
				style_nazev.ForegroundColor = list_zahlavi;
				style_nazev.Font.IsBold = true;
				style_nazev.Font.Name = "Arial";
				style_nazev.VerticalAlignment = TextAlignmentType.Left;
				style_nazev.HorizontalAlignment = TextAlignmentType.Center;


				//Hlavička stavby
				Style style2 = new Style();
				// Label style for header lines such as the building, object and supplier. Its
				// HorizontalAlignment is set to Left for each value cell and back to Right right
				// after, so label cells keep Right alignment.
				style2.Font.Size = 11;
				style2.Pattern = BackgroundType.Solid;
				style2.ForegroundColor = bg_list;
				style2.Font.IsBold = true;
				style2.Font.Name = "Arial";
				style2.VerticalAlignment = TextAlignmentType.Left;
				style2.HorizontalAlignment = TextAlignmentType.Right;
				style2.IsTextWrapped = false;

				//Záhlaví sloupců
				Style style_pata = new Style();
				// Column-header style with thin side borders and medium top and bottom borders;
				// text wraps only in German, where the header rows are also made 37 high.
				style_pata.Font.Size = 9;
				style_pata.Font.IsBold = false;
				style_pata.HorizontalAlignment = TextAlignmentType.Center;
				style_pata.Font.Name = "Arial";
				style_pata.Pattern = BackgroundType.Solid;
				style_pata.ForegroundColor = zbv_objekt_barva;
				style_pata.IsTextWrapped = bTiskNemcina;
				style_pata.VerticalAlignment = TextAlignmentType.Center;
				style_pata.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
				style_pata.Borders[BorderType.TopBorder].Color = Color.Black;
				style_pata.Borders[BorderType.LeftBorder].Color = Color.Black;
				style_pata.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
				style_pata.Borders[BorderType.RightBorder].Color = Color.Black;
				style_pata.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
				style_pata.Borders[BorderType.BottomBorder].Color = Color.Black;
				style_pata.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
				// nastavDesMista is called with 0 here, with 2 for style6 and with 3 for style13;
				// header cells get the 0 variant, price cells style6 and quantity cells style13.
				style_pata.Custom = nastavDesMista(0);

				//Tot objekt
				Style style5 = new Style();
				// Used for part headings, total labels and the grand-total label. Bold is switched
				// on just before each SetStyle and off right after, and its alignment is set Right
				// only for the grand total, then restored to Left.
				style5.Font.Size = 9;
				style5.Pattern = BackgroundType.Solid;
				style5.ForegroundColor = bg_list;
				style5.Font.IsBold = true;
				style5.Font.Name = "Arial";
				style5.VerticalAlignment = TextAlignmentType.Left;
				style5.HorizontalAlignment = TextAlignmentType.Left;
				style5.IsTextWrapped = false;

				//Dodatek
				Style style8 = new Style();
				// Applied to every column from 1 to 14 of each addendum heading row, giving one
				// filled band.
				style8.Font.Size = 9;
				style8.Pattern = BackgroundType.Solid;
				style8.ForegroundColor = zbv_tot_objekt_barva;
				style8.Font.IsBold = true;
				style8.Font.Name = "Arial";
				style8.VerticalAlignment = TextAlignmentType.Left;
				style8.HorizontalAlignment = TextAlignmentType.Left;
				style8.IsTextWrapped = false;



				//Text
				Style style6 = new Style();
				// Shared by unit prices, prices and every formula cell. Unit cells and recap code
				// cells use it with Center alignment, totals with bold and sub-items with italic,
				// and each change is undone right after use, so the next cell starts
				// Right-aligned, regular and upright.
				style6.Font.Size = 9;
				style6.Font.IsBold = false;
				style6.HorizontalAlignment = TextAlignmentType.Right;
				style6.Font.Name = "Arial";
				style6.Pattern = BackgroundType.Solid;
				style6.ForegroundColor = bg_list;
				style6.IsTextWrapped = false;
				style6.VerticalAlignment = TextAlignmentType.Center;
				style6.BackgroundColor = bg_list;
				style6.Custom = nastavDesMista(2);

				//Druhý sloupec
				Style style7 = new Style();
				// Description style; text wraps, and every row that receives a description is then
				// passed to AutoFitRow so the wrapped text gets its height.
				style7.Font.Size = 9;
				style7.Font.IsBold = false;
				style7.HorizontalAlignment = TextAlignmentType.Left;
				style7.Font.Name = "Arial";
				style7.Pattern = BackgroundType.Solid;
				style7.ForegroundColor = bg_list;
				style7.IsTextWrapped = true;
				style7.VerticalAlignment = TextAlignmentType.Center;
				style7.BackgroundColor = bg_list;

				//Čísla
				Style style13 = new Style();
				// Quantity style; like style6 and style7 it turns italic only while a pod_polozky
				// row is being written.
				style13.Font.Size = 9;
				style13.Font.IsBold = false;
				style13.HorizontalAlignment = TextAlignmentType.Right;
				style13.Font.Name = "Arial";
				style13.Pattern = BackgroundType.Solid;
				style13.ForegroundColor = bg_list;
				style13.IsTextWrapped = false;
				style13.VerticalAlignment = TextAlignmentType.Center;
				style13.BackgroundColor = bg_list;
				style13.Custom = nastavDesMista(3);



				//Pomocné proměné a pole

				int nadrazeny_objekt_sd = -1;
				// nadrazeny_objekt_sd and nadrazeny_objekt_so hold the object key and supplier of
				// the group whose sheet is open. The value -1 means no sheet has been opened yet.
				// It picks the first-sheet branch, and after the loop it skips the final closing
				// block when Objekty was empty.
				int nadrazeny_objekt_so = -1;
				// Keys of the Objekty row being processed, compared against the open group's keys
				// to detect a group change.
				int iobjekt_kod = -1;
				int k_dodavatel = -1;
				// prvni_objekt of the open group; when a sheet closes and the incoming row has
				// another value, an object total over several sheets is written.
				int prvni_objekt_kod = -1;
				// Stav_dily code of the last part written on the current sheet; reset to -1 on
				// each new sheet so the first part gets no blank row above it.
				int iseznam_kod = -1;
				// Zero-based row of the first item under a part heading; if it still equals
				// concat_row once the items are done, the part had no items.
				int concat_pol = -1;
				string strStav_dil = "";
				string strStavba = "";
				// Holds the DataRow column name about to be copied, so every field goes through
				// the same null, DBNull and empty test before being written.
				string c_sablona = "";
				// Sheet names already handed out; each new detail sheet name is checked against it
				// and given a numeric suffix on a clash.
				ArrayList listy_rozpoctu = new ArrayList();
				// Zero-based rows of the part and addendum-part subtotals on the current sheet.
				// Sheet and addendum totals sum exactly these rows, and the list is cleared after
				// each such total.
				List<int> rady_rad_celkem = new List<int>();
				// poradi_rad and rady_rad_tucne are parallel: entry i gives the row and the
				// worksheet index of one subobject total. Together they feed the cross-sheet
				// object total and are cleared together after it.
				List<int> poradi_rad = new List<int>();
				List<int> rady_rad_tucne = new List<int>();
				// r_dod__kod values already written for the current object, so each addendum
				// heading appears once although Dodatky holds one row per item.
				List<int> rady_polozek = new List<int>();
				// stav_dil__kod values already written inside the current addendum; reset for
				// every addendum so each part appears once under it.
				List<int> zoevidovane_celkem_cena = new List<int>();
				string list_name = "";
				// Suffix counter for duplicate sheet names, restarted at 1 for every sheet.
				int indik = 1;
				string nazev = "";
				string sm_text_begin = " ";
				string strNazvoslovi = " ";
				string strPrvniObjekt = " ";
				string strObjekt = " ";
				string strZhobZP = " ";
				string strZhobC = " ";
				string strZhobN = " ";
				// True when the open group's OBJEKTOVA_anomalie is 'A'. Such a sheet has no
				// subobject line in its header and labels its total as an object total. No
				// cross-sheet object total follows it, and inside the loop it is not collected for
				// one.
				bool obj_kalkul_anomalie = false;

				// A new Workbook starts with one sheet; index 0 becomes the recap, and every
				// detail sheet is appended after it.
				Workbook wb = new Workbook();

				//Pomocné proměné pro přepočet buněk
				int row = 0;
				// concat_row is the next zero-based row to write on the current detail sheet,
				// while row, despite its name, is the index of the worksheet being written,
				// starting at the recap sheet 0.
				int concat_row = 0;
				// First of the two column-header rows on the current detail sheet, kept for the
				// German row heights set at the end of the header.
				int hlavicka_row = 0;
				// Next zero-based row to write on the recap sheet.
				int rekap_row = 0;

				//Rekapitulace stavby

				wb.Worksheets[row].Name = StringResource.GetString("strRekapitulace");
				// The recap layout uses columns 1 to 7; column 0 is a narrow margin and column 2
				// the wide name column.
				wb.Worksheets[row].IsGridlinesVisible = false;
				wb.Worksheets[row].Cells.SetColumnWidth(0, .5);
				wb.Worksheets[row].Cells.SetColumnWidth(1, 17);
				wb.Worksheets[row].Cells.SetColumnWidth(2, 75);
				wb.Worksheets[row].Cells.SetColumnWidth(3, 20);
				wb.Worksheets[row].Cells.SetColumnWidth(4, 20);
				wb.Worksheets[row].Cells.SetColumnWidth(5, 20);
				wb.Worksheets[row].Cells.SetColumnWidth(6, 20);
				wb.Worksheets[row].Cells.SetColumnWidth(7, 20);
				// Rows 2 and 4 are thin spacers. The title goes to row 1, the building line to row
				// 3 and the column headers to row 5, matching the rekap_row steps below.
				wb.Worksheets[row].Cells.SetRowHeight(0, 13.0);
				wb.Worksheets[row].Cells.SetRowHeight(1, 20.0);
				wb.Worksheets[row].Cells.SetRowHeight(2, 6.0);
				wb.Worksheets[row].Cells.SetRowHeight(3, 14.0);
				wb.Worksheets[row].Cells.SetRowHeight(4, 6.0);
				// Row 5 holds the column headers, made taller in German because style_pata wraps
				// text there.
				if (bTiskNemcina) {
					wb.Worksheets[row].Cells.SetRowHeight(5, 37.0);
				}
				// The logo goes to cell 0,0 and is shrunk to 20 by 20; Pictures[0] is that
				// picture, as the sheet had none before.
				wb.Worksheets[row].Pictures.Add(0, 0, logoASPE);
				wb.Worksheets[row].Pictures[0].Height = 20;
				wb.Worksheets[row].Pictures[0].Width = 20;
				wb.Worksheets[row].Cells[0, 1].PutValue("   Aspe");
				// The company name from Firma row 0 follows the strFirma prefix in column 2 of row
				// 0.
				wb.Worksheets[row].Cells[0, 2].PutValue(StringResource.GetString("strFirma") + ((ds.Tables["Firma"].Rows[0]["nazev"] != null || ds.Tables["Firma"].Rows[0]["nazev"] != Convert.DBNull) ? ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim() : ""));
				rekap_row++;
				// The period text joins Parametry Mesic and Rok with Mesic_do and Rok_do as
				// 'month/year - month/year'; the same text is rebuilt for every detail sheet
				// title.
				nazev = ds.Tables["Parametry"].Rows[0]["Mesic"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok"].ToString().Trim() + " - " + ds.Tables["Parametry"].Rows[0]["Mesic_do"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok_do"].ToString().Trim();
				wb.Worksheets[row].Cells[rekap_row, 1].SetStyle(style_nazev);
				// German uses a fixed heading text instead of strRekapCerpRozp; the period is
				// appended either way, and the cell is merged over columns 1 to 7.
				wb.Worksheets[row].Cells[rekap_row, 1].PutValue((bTiskNemcina ? "6.2.13 Rekapitulation der Budgetschöpfung " : StringResource.GetString("strRekapCerpRozp")) + nazev);
				wb.Worksheets[row].Cells.Merge(rekap_row, 1, 1, 7, false);
				// Skips spacer row 2, so the building line lands on row 3.
				rekap_row += 2;
				//Stavba
				wb.Worksheets[row].Cells[rekap_row, 1].SetStyle(style2);
				// The German path looks up the Czech strStavba text in temp and writes whatever
				// object GetObject returns.
				wb.Worksheets[row].Cells[rekap_row, 1].PutValue(bTiskNemcina ? temp.GetObject(StringResource.GetString("strStavba").Trim()) : StringResource.GetString("strStavba"));
				sm_text_begin = " ";
				// sm_text_begin becomes the contract znacka, then ' - ' and the name. For znacka
				// 'A1' and name 'N' it reads 'A1 - N'; with no znacka it keeps its initial space,
				// giving '  - N'.
				if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null && ds.Tables["Zakazka"].Rows[0]["znacka"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0) {
					sm_text_begin = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
				}
				// bAlt chooses nazev_jazyk over nazev, and only a non-null, non-empty value in the
				// chosen column adds the name part.
				if ((!bAlt && ds.Tables["Zakazka"].Rows[0]["nazev"] != null && ds.Tables["Zakazka"].Rows[0]["nazev"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0) || (bAlt && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"] != null && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"].ToString().Length != 0)) {
					sm_text_begin = sm_text_begin + " - " + (bAlt ? ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"].ToString().Trim() : ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
				}
				// Left alignment only for the value cell; the next step restores Right for later
				// label cells.
				style2.HorizontalAlignment = TextAlignmentType.Left;
				wb.Worksheets[row].Cells[rekap_row, 2].SetStyle(style2);
				wb.Worksheets[row].Cells[rekap_row, 2].PutValue(sm_text_begin);
				//Druhá řádka
				style2.HorizontalAlignment = TextAlignmentType.Right;
				// Skips spacer row 4; the column headers go on row 5.
				rekap_row += 2;
				wb.Worksheets[row].Cells[rekap_row, 1].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 1].PutValue(bTiskNemcina ? temp.GetObject(StringResource.GetString("strRekapCerpRozpPolozka").Trim()) : StringResource.GetString("strRekapCerpRozpPolozka"));
				wb.Worksheets[row].Cells[rekap_row, 2].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 2].PutValue(bTiskNemcina ? temp.GetObject(StringResource.GetString("strRekapCerpRozpPopis").Trim()) : StringResource.GetString("strRekapCerpRozpPopis"));
				wb.Worksheets[row].Cells[rekap_row, 3].SetStyle(style_pata);
				// Every header text carries a {0} placeholder filled with Parametry ASPEmena; the
				// German path builds it by appending '[{0}]' to a translated literal.
				wb.Worksheets[row].Cells[rekap_row, 3].PutValue(string.Format(bTiskNemcina ? temp.GetObject("Celková cena") + "[{0}]" : StringResource.GetString("strRekapCerpRozpCelkovaCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"]));
				wb.Worksheets[row].Cells[rekap_row, 4].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 4].PutValue(string.Format(bTiskNemcina ? temp.GetObject("Do kon. před. obd.") + "[{0}]" : StringResource.GetString("strRekapCerpRozpDoKoncePredObd2"), ds.Tables["Parametry"].Rows[0]["ASPEmena"]));
				wb.Worksheets[row].Cells[rekap_row, 5].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 5].PutValue(string.Format(bTiskNemcina ? temp.GetObject("V sledov. obd.") + " [{0}]" : StringResource.GetString("strRekapCerpRozpVSledObd2"), ds.Tables["Parametry"].Rows[0]["ASPEmena"]));
				wb.Worksheets[row].Cells[rekap_row, 6].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 6].PutValue(string.Format(bTiskNemcina ? temp.GetObject("Do kon. sled. obd.") + "[{0}]" : StringResource.GetString("strRekapCerpRozpDoKonceSledObd2"), ds.Tables["Parametry"].Rows[0]["ASPEmena"]));
				wb.Worksheets[row].Cells[rekap_row, 7].SetStyle(style_pata);
				wb.Worksheets[row].Cells[rekap_row, 7].PutValue(string.Format(bTiskNemcina ? temp.GetObject("Zbývá") + "[{0}]" : StringResource.GetString("strRekapCerpRozpZbyva2"), ds.Tables["Parametry"].Rows[0]["ASPEmena"]));

				//Zmražení záhlaví
				wb.Worksheets[row].FreezePanes("A7", 7, 1);
				// Data rows start at zero-based row 6, which is A1 row 7; the grand-total SUM
				// ranges start from that row.
				rekap_row++;



				//Smyčka

				foreach (DataRow dr in ds.Tables["Objekty"].Rows) {
					// These unboxing casts need both columns to hold int values; DBNull in either
					// throws.
					iobjekt_kod = (int)dr["nadrizeny_objekt_sd"];
					k_dodavatel = (int)dr["k_dodavatel"];
					// A group ends when the object key changes, or, with dle_Dodavatele, when the
					// supplier changes. Rows must arrive sorted by these keys: for object keys
					// 5,5,7 the third row opens a new sheet, while 5,7,5 gives object 5 two
					// separate sheets.
					if ((iobjekt_kod != nadrazeny_objekt_sd) || ((bool)ds.Tables["Parametry"].Rows[0]["dle_Dodavatele"] && k_dodavatel != nadrazeny_objekt_so)) {
						// Not the first group, so the sheet at index row is finished before the
						// new one is set up.
						if (nadrazeny_objekt_sd != -1) {
							//vytvoření nového listu
							wb.Worksheets.Add();
							// The Add call just above appends the next sheet, but every write
							// below still goes to index row; row advances only at the end of this
							// branch.
							style5.Font.IsBold = true;
							// The sheet total goes on concat_row, the row after the last part or
							// addendum; anomaly sheets label it as an object total, the rest as a
							// subobject total.
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
							if (obj_kalkul_anomalie) {
								wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Objekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaObjekt"));
							} else {
								wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Teilobjekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaPodobjekt"));
							}
							style5.Font.IsBold = false;
							wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
							// Each total column starts as '=0', so the loop can append '+cell'
							// terms and an empty list still gives a valid formula.
							wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
							// Adds one term per part subtotal on this sheet. With subtotals on
							// zero-based rows 12 and 20, the formula becomes '=0' plus two terms
							// for rows 13 and 21; the +1 turns Aspose's zero-based row index into
							// an A1 row number.
							foreach (int rad_polozky in rady_rad_celkem) {
								style6.Font.IsBold = true;

								wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + vratPismeno(7).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + vratPismeno(9).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + vratPismeno(11).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + vratPismeno(13).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + vratPismeno(15).ToString() + (rad_polozky + 1));
								style6.Font.IsBold = false;
							}
							// Only subobject sheets record their sheet index and total row for the
							// cross-sheet object total.
							if (!obj_kalkul_anomalie) {
								rady_rad_tucne.Add(row);
								poradi_rad.Add(concat_row);
							}
							// One recap row per closed sheet: strZhobZP in the centred code
							// column, strZhobC as the wrapped name, then five formulas pointing at
							// this sheet's total row.
							style6.HorizontalAlignment = TextAlignmentType.Center;
							wb.Worksheets[0].Cells [rekap_row, 1].SetStyle(style6);
							wb.Worksheets[0].Cells [rekap_row, 1].PutValue(strZhobZP);

							style6.HorizontalAlignment = TextAlignmentType.Right;
							wb.Worksheets[0].Cells [rekap_row, 2].SetStyle(style7);
							wb.Worksheets[0].Cells [rekap_row, 2].PutValue(strZhobC);
							wb.Worksheets[0].Cells [rekap_row, 3].SetStyle(style6);
							// For a sheet named SO_1 with its total on zero-based row 40, this
							// cell becomes '=SO_1!' plus the column letter and 41, so recap values
							// follow any edit on the detail sheet.
							wb.Worksheets[0].Cells [rekap_row, 3].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(7).ToString() + (concat_row + 1);
							wb.Worksheets[0].Cells [rekap_row, 4].SetStyle(style6);
							wb.Worksheets[0].Cells [rekap_row, 4].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(9).ToString() + (concat_row + 1);
							wb.Worksheets[0].Cells [rekap_row, 5].SetStyle(style6);
							wb.Worksheets[0].Cells [rekap_row, 5].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(11).ToString() + (concat_row + 1);
							wb.Worksheets[0].Cells [rekap_row, 6].SetStyle(style6);
							wb.Worksheets[0].Cells [rekap_row, 6].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(13).ToString() + (concat_row + 1);
							wb.Worksheets[0].Cells [rekap_row, 7].SetStyle(style6);
							wb.Worksheets[0].Cells [rekap_row, 7].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(15).ToString() + (concat_row + 1);
							// After this step the row just written is rekap_row - 1, which is
							// where the addendum subtotals below append their terms.
							rekap_row++;
							// The object total is written only when the incoming row has another
							// prvni_objekt, an earlier one was recorded and the closing sheet is
							// not an anomaly. It goes on the row below the sheet total and stays
							// there.
							if (prvni_objekt_kod != -1 && prvni_objekt_kod != (int)dr["prvni_objekt"] && !obj_kalkul_anomalie) {
								concat_row++;
								//Celkem za objekt
								style5.Font.IsBold = true;
								wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
								wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Objekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaObjekt"));
								style5.Font.IsBold = false;
								wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
								wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
								wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
								wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
								wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
								wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
								//Přičtení jednotlivých řad
								for (int i = 0; i < rady_rad_tucne.Count; i++) {
									style6.Font.IsBold = true;
									wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
									// Terms name other sheets, as in '+SO_1!' plus column letter
									// and row, so an object total placed on the last of its sheets
									// adds up subobject totals spread over earlier sheets and this
									// one.
									wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(7).ToString() + (poradi_rad[i] + 1));
									wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(9).ToString() + (poradi_rad[i] + 1));
									wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(11).ToString() + (poradi_rad[i] + 1));
									wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(13).ToString() + (poradi_rad[i] + 1));
									wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(15).ToString() + (poradi_rad[i] + 1));
									style6.Font.IsBold = false;
								}
								// Cleared so the next object collects its subobject totals from
								// scratch.
								rady_rad_tucne.Clear();
								poradi_rad.Clear();
							}
							// Updated to the incoming row's object only after the comparison above
							// has used the old value.
							prvni_objekt_kod = (int)dr["prvni_objekt"];
							// Cleared before the addenda: from here rady_polozek tracks addendum
							// codes and rady_rad_celkem addendum-part subtotals.
							rady_polozek.Clear();
							rady_rad_celkem.Clear();
							//Smyčka dodatků
							DataRow[] dodatky_objektu = iobjekt_kod != nadrazeny_objekt_sd ? ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd, "r_dod__znacka") : new DataRow[0];
							// The 'ZBV' label and its extra blank row appear only when
							// tisk_dodatky_zvlast is set; the addenda themselves are written
							// either way.
							if (dodatky_objektu.Length != 0 && (bool)ds.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"]) {
								concat_row += 2;
								style5.Font.IsBold = true;
								wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
								wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetObject("ZBV") : "ZBV");
							} else {
								concat_row += 1;
							}
							// Rows come sorted by r_dod__znacka, one per addendum item;
							// rady_polozek lets each r_dod__kod open its heading once.
							foreach (DataRow dm in dodatky_objektu) {
								if (!rady_polozek.Contains((int)dm["r_dod__kod"])) {
									rady_polozek.Add((int)dm["r_dod__kod"]);
									// One blank row before each addendum heading.
									concat_row += 1;
									strZhobN = " ";
									// Heading text is the addendum znacka, then a space and its
									// name; bAlt picks the _ALT name column.
									if ((dm["r_dod__znacka"] != null && dm["r_dod__znacka"] != Convert.DBNull && dm["r_dod__znacka"].ToString().Length != 0)) {
										strZhobN = dm["r_dod__znacka"].ToString().Trim();
									}
									if ((!bAlt && dm["r_dod__nazev"] != null && dm["r_dod__nazev"] != Convert.DBNull && dm["r_dod__nazev"].ToString().Length != 0) || (bAlt && dm["r_dod__nazev_alt"] != null && dm["r_dod__nazev_alt"] != Convert.DBNull && dm["r_dod__nazev_ALT"].ToString().Length != 0)) {
										strZhobN = strZhobN + " " + (bAlt ? dm["r_dod__nazev_ALT"].ToString().Trim() : dm["r_dod__nazev"].ToString().Trim());
									}
									// style8 goes on every column from 1 to 14, so the heading
									// reads as one shaded band.
									wb.Worksheets[row].Cells[concat_row , 1].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 1].PutValue(strZhobN);
									wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style8);
									wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style8);
									concat_row++;

									// Reset for each addendum, so every stav_dil__kod gets one
									// heading, one block of items and one subtotal inside it.
									zoevidovane_celkem_cena.Clear();
									// All Dodatky rows of this object and addendum. The first row
									// of each part triggers the whole part block; later rows of
									// the same part are skipped here, since the inner select
									// writes them.
									foreach (DataRow dg in ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd + " and r_dod__kod = " + (int)dm["r_dod__kod"])) {
										if (!zoevidovane_celkem_cena.Contains((int)dg["stav_dil__kod"])) {
											zoevidovane_celkem_cena.Add((int)dg["stav_dil__kod"]);
											// Points at the row after the part heading, the first
											// item row.
											concat_pol = concat_row + 1;
											// Indexing [0] needs a Stav_dily row with this kod;
											// without one the access throws out of the method.
											DataRow rows_dodatky = ds.Tables["Stav_dily"].Select("kod = " + (int)dg["stav_dil__kod"])[0];
											strStav_dil = "";
											strStavba = "";
											//Celkem za díl
											style5.Font.IsBold = true;
											wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
											// Label in column 1, and in column 2 'znacka - name',
											// or only the name when znacka is empty.
											wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDil"));
											if (rows_dodatky["znacka"] != null && rows_dodatky["znacka"] != Convert.DBNull && rows_dodatky["znacka"].ToString().Length != 0) {
												strStav_dil = rows_dodatky["znacka"].ToString().Trim();
											}
											if ((!bAlt && rows_dodatky["nazev"] != null && rows_dodatky["nazev"] != Convert.DBNull && rows_dodatky["nazev"].ToString().Length != 0) || (bAlt && rows_dodatky["nazev_ALT"] != null && rows_dodatky["nazev_ALT"] != Convert.DBNull && rows_dodatky["nazev_ALT"].ToString().Length != 0)) {
												strStavba = ((bAlt ? rows_dodatky["nazev_ALT"].ToString().Trim() : rows_dodatky["nazev"].ToString().Trim()));
											}
											wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style5);
											if (strStav_dil.Length > 0) {
												wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStav_dil + " - " + strStavba);
											} else {
												wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStavba);
											}
											style5.Font.IsBold = false;
											concat_row++;
											// Item rows of this object, addendum and part, one per
											// row, laid out in the same columns as budget items.
											foreach (DataRow sg in ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd + " and r_dod__kod = " + (int)dm["r_dod__kod"] + " and stav_dil__kod = " + (int)dg["stav_dil__kod"])) {
												style6.HorizontalAlignment = TextAlignmentType.Right;
												// Each field is written only when it is not null,
												// DBNull or empty, so a missing value leaves the
												// cell blank rather than 0.
												c_sablona = "znacka";
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style6);
													wb.Worksheets[row].Cells[concat_row, 1].PutValue((sg[c_sablona]).ToString());
												}
												c_sablona = (bAlt ? "nazev_ALT" : "nazev");
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style7);
													wb.Worksheets[row].Cells[concat_row, 2].PutValue((sg[c_sablona]).ToString());
													wb.Worksheets[row].AutoFitRow(concat_row);
												}
												style6.HorizontalAlignment = TextAlignmentType.Center;
												c_sablona = "mj_znacka";
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style6);
													wb.Worksheets[row].Cells[concat_row, 3].PutValue((sg[c_sablona]).ToString());
												}
												style6.HorizontalAlignment = TextAlignmentType.Right; 
												c_sablona = "joc";
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style6);
													// Convert.ToDecimal writes a number rather than
													// text, so the formulas on this row can multiply and
													// subtract it.
													wb.Worksheets[row].Cells[concat_row, 4].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												c_sablona = "r_pol_dod__mnozstvi";
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													// Addendum quantities come from r_pol_dod__mnozstvi,
													// not from mnozstvi or mnozstvi_puv.
													wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style13);
													wb.Worksheets[row].Cells[concat_row, 5].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
												// Price is unit price times quantity, rounded to 2
												// places, using this row's A1 number: on zero-based
												// row 14 both references point at row 15.
												wb.Worksheets[row].Cells[concat_row, 6].Formula = "=ROUND(" + vratPismeno(6).ToString() + (concat_row + 1) + "*" + vratPismeno(5).ToString() + (concat_row + 1) + ",2)";
												// TiskProvedeno chooses the _provedeno variant for
												// all six period columns of this row.
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "mnozstvi_pol_pred_OBDOBIM_s_DOD_provedeno";
												} else {
													c_sablona = "mnozstvi_pol_pred_OBDOBIM_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style13);
													wb.Worksheets[row].Cells[concat_row, 7].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "cena_pol_pred_OBDOBIM_s_DOD_provedeno";
												} else {
													c_sablona = "cena_pol_pred_OBDOBIM_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
													wb.Worksheets[row].Cells[concat_row, 8].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "mnozstvi_pol_OBDOBI_s_DOD_provedeno";
												} else {
													c_sablona = "mnozstvi_pol_OBDOBI_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style13);
													wb.Worksheets[row].Cells[concat_row, 9].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "cena_pol_OBDOBI_s_DOD_provedeno";
												} else {
													c_sablona = "cena_pol_OBDOBI_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
													wb.Worksheets[row].Cells[concat_row, 10].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "mnozstvi_pol_vcetne_OBDOBI_s_DOD_provedeno";
												} else {
													c_sablona = "mnozstvi_pol_vcetne_OBDOBI_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style13);
													wb.Worksheets[row].Cells[concat_row, 11].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
													c_sablona = "cena_pol_vcetne_OBDOBI_s_DOD_provedeno";
												} else {
													c_sablona = "cena_pol_vcetne_OBDOBI_s_DOD";
												}
												if (sg[c_sablona] != null && sg[c_sablona] != Convert.DBNull && sg[c_sablona].ToString().Length != 0) {
													wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
													wb.Worksheets[row].Cells[concat_row, 12].PutValue(Convert.ToDecimal(sg[c_sablona]));
												}
												wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style13);
												// Remaining quantity is the quantity cell minus the
												// column-11 quantity on the same row, left
												// unrounded, while the price difference next to it
												// is rounded.
												wb.Worksheets[row].Cells[concat_row, 13].Formula = "=" + vratPismeno(6).ToString() + (concat_row + 1) + "-" + vratPismeno(12).ToString() + (concat_row + 1);
												wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
												// Remaining price is the price cell minus the
												// column-12 price, rounded to 2 places.
												wb.Worksheets[row].Cells[concat_row, 14].Formula = "=ROUND(" + vratPismeno(7).ToString() + (concat_row + 1) + "-" + vratPismeno(13).ToString() + (concat_row + 1) + ",2)";
												concat_row++;
											}
											// Equal values mean no item row was written under the
											// heading.
											if (concat_pol != concat_row) {
												rady_rad_celkem.Add(concat_row);
												style5.Font.IsBold = true;
												wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
												wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDil"));
												style5.Font.IsBold = false;
												wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
												style6.Font.IsBold = true;
												wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
												// SUM spans the items just written: with concat_pol
												// 20 and concat_row 23 it covers A1 rows 21 to 23,
												// zero-based 20 to 22, and the subtotal itself lands
												// on zero-based 23.
												wb.Worksheets[row].Cells[concat_row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + (concat_pol + 1) + ":" + vratPismeno(7).ToString() + concat_row + ")";
												wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 8].Formula = "=SUM(" + vratPismeno(9).ToString() + (concat_pol + 1) + ":" + vratPismeno(9).ToString() + concat_row + ")";
												wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 10].Formula = "=SUM(" + vratPismeno(11).ToString() + (concat_pol + 1) + ":" + vratPismeno(11).ToString() + concat_row + ")";
												wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 12].Formula = "=SUM(" + vratPismeno(13).ToString() + (concat_pol + 1) + ":" + vratPismeno(13).ToString() + concat_row + ")";
												wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 14].Formula = "=SUM(" + vratPismeno(15).ToString() + (concat_pol + 1) + ":" + vratPismeno(15).ToString() + concat_row + ")";

												// Each addendum-part subtotal is also appended to
												// this object's recap row, so the recap figures
												// include addenda.
												wb.Worksheets[0].Cells[rekap_row - 1, 3].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(7).ToString() + (concat_row + 1);
												wb.Worksheets[0].Cells[rekap_row - 1, 4].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(9).ToString() + (concat_row + 1);
												wb.Worksheets[0].Cells[rekap_row - 1, 5].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(11).ToString() + (concat_row + 1);
												wb.Worksheets[0].Cells[rekap_row - 1, 6].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(13).ToString() + (concat_row + 1);
												wb.Worksheets[0].Cells[rekap_row - 1, 7].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(15).ToString() + (concat_row + 1);

												style6.Font.IsBold = false;
												// The items become an outline group that collapses
												// into the subtotal row.
												wb.Worksheets[row].Cells.GroupRows(concat_pol, concat_row - 1);
												concat_row++;
											} else {
												// Empty part: constant zeros instead of formulas, no
												// outline group and no term on the recap row. The
												// row still joins rady_rad_celkem, so the addendum
												// total counts it.
												rady_rad_celkem.Add(concat_row);
												style5.Font.IsBold = true;
												wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
												wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDil"));
												style5.Font.IsBold = false;
												wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
												style6.Font.IsBold = true;
												wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 6].PutValue(0);
												wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 8].PutValue(0);
												wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 10].PutValue(0);
												wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 12].PutValue(0);
												wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 14].PutValue(0);
												style6.Font.IsBold = false;
												concat_row++;

											}
										}
									}
									// Addendum total on the row after its last part: '=0' plus
									// every subtotal in rady_rad_celkem, which is then cleared for
									// the next addendum.
									style5.Font.IsBold = true;
									wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
									wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilyCelkem"));
									style5.Font.IsBold = false;
									wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
									wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
									wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
									wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
									wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
									wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
									foreach (int rad_polozky in rady_rad_celkem) {
										style6.Font.IsBold = true;

										wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + vratPismeno(7).ToString() + (rad_polozky + 1));
										wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + vratPismeno(9).ToString() + (rad_polozky + 1));
										wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + vratPismeno(11).ToString() + (rad_polozky + 1));
										wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + vratPismeno(13).ToString() + (rad_polozky + 1));
										wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + vratPismeno(15).ToString() + (rad_polozky + 1));
										style6.Font.IsBold = false;
									}
									// Cleared so the next addendum sums only its own parts.
									rady_rad_celkem.Clear();
									concat_row++;
								}
							}
							// Cleared once more, then row advances, making the sheet added at the
							// start of this branch the current one.
							rady_rad_celkem.Clear();
							row++;
						} else {
							// novy list
							wb.Worksheets.Add();
							// First group: there is no sheet to close, so only the new sheet is
							// added and its object remembered; no object total can come before a
							// second prvni_objekt appears.
							row++;
							prvni_objekt_kod = (int)dr["prvni_objekt"];
						}
						// Fresh sheet, so its first part follows the header without a blank row.
						iseznam_kod = -1;

						// From here on the incoming row's keys describe the open sheet.
						nadrazeny_objekt_sd = iobjekt_kod;
						nadrazeny_objekt_so = k_dodavatel;
						// Only the exact trimmed value 'A' counts as an anomaly.
						obj_kalkul_anomalie = (dr["OBJEKTOVA_anomalie"].ToString().Trim() == "A");

						// The header is built from row 0 of the new sheet, and concat_row now
						// counts rows on this sheet.
						concat_row = 0;
						wb.Worksheets[row].IsGridlinesVisible = false;
						wb.Worksheets[row].PageSetup.Orientation = PageOrientationType.Landscape;
						// Landscape, scaled to one page width when printed.
						wb.Worksheets[row].PageSetup.FitToPagesWide = 1;

						//Rekapitulace stavby
						wb.Worksheets[row].Cells.SetColumnWidth(0, 1);
						// Same top row as the recap: logo in cell 0,0 reduced to 17 by 17, then
						// the 'Aspe' text and the company name.
						wb.Worksheets[row].Cells.SetRowHeight(0, 13.0);
						wb.Worksheets[row].Pictures.Add(0, 0, logoASPE);
						wb.Worksheets[row].Pictures[0].Height = 17;
						wb.Worksheets[row].Pictures[0].Width = 17;
						wb.Worksheets[row].Cells[0, 1].PutValue("   Aspe");
						wb.Worksheets[row].Cells[0, 2].PutValue(StringResource.GetString("strFirma") + ((ds.Tables["Firma"].Rows[0]["nazev"] != null || ds.Tables["Firma"].Rows[0]["nazev"] != Convert.DBNull) ? ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim() : ""));
						concat_row++;
						nazev = ds.Tables["Parametry"].Rows[0]["Mesic"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok"].ToString().Trim() + " - " + ds.Tables["Parametry"].Rows[0]["Mesic_do"].ToString().Trim() + "/" + ds.Tables["Parametry"].Rows[0]["Rok_do"].ToString().Trim();
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style_nazev);
						wb.Worksheets[row].Cells[concat_row, 1].PutValue((bTiskNemcina ? "6.2.13 Rekapitulation der Budgetschöpfung " : StringResource.GetString("strRekapCerpRozp")) + nazev);
						// The title is merged over columns 1 to 14, the full width of the detail
						// columns.
						wb.Worksheets[row].Cells.Merge(concat_row, 1, 1, 14, false);
						concat_row += 2;
						//Stavba
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style2);
						// Translated through temp.GetString here, while the recap sheet uses
						// GetObject for the same key.
						wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strStavba").Trim()) : StringResource.GetString("strStavba"));
						sm_text_begin = " ";
						if (ds.Tables["Zakazka"].Rows[0]["znacka"] != null && ds.Tables["Zakazka"].Rows[0]["znacka"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Length != 0) {
							sm_text_begin = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim();
						}
						if ((!bAlt && ds.Tables["Zakazka"].Rows[0]["nazev"] != null && ds.Tables["Zakazka"].Rows[0]["nazev"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Length != 0) || (bAlt && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"] != null && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"] != Convert.DBNull && ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"].ToString().Length != 0)) {
							sm_text_begin = sm_text_begin + " - " + (bAlt ? ds.Tables["Zakazka"].Rows[0]["nazev_jazyk"].ToString().Trim() : ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
						}
						style2.HorizontalAlignment = TextAlignmentType.Left;
						wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style2);
						wb.Worksheets[row].Cells[concat_row, 2].PutValue(sm_text_begin);
						//Druhou řádku
						style2.HorizontalAlignment = TextAlignmentType.Right;
						concat_row++;
						// With dle_Dodavatele the supplier shares the building row: concat_row
						// steps back one, the label goes to column 4 and the name to column 5,
						// merged through column 13.
						if ((bool)ds.Tables["Parametry"].Rows[0]["dle_Dodavatele"]) {
							concat_row -= 1;
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style2);
							wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpDodavatel").Trim()) : StringResource.GetString("strRekapCerpRozpDodavatel"));
							style2.HorizontalAlignment = TextAlignmentType.Left;
							wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style2);
							wb.Worksheets[row].Cells.Merge(concat_row, 5, 1,9);
							style2.HorizontalAlignment = TextAlignmentType.Right;
							// k_dodavatel 888888 prints the strRekapCerpRozpVlastniVykon text
							// instead of the dodavatel column.
							if ((int)dr["k_dodavatel"] == 888888) {
								wb.Worksheets[row].Cells[concat_row, 5].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpVlastniVykon").Trim()) : StringResource.GetString("strRekapCerpRozpVlastniVykon"));
							} else {
								wb.Worksheets[row].Cells[concat_row, 5].PutValue(dr["dodavatel"].ToString().Trim());
							}
							concat_row++;
						}
						// An extra header line appears only for typ_struktury_obj 1, and is left
						// out when SC_ZNACKA is exactly 'nezobrazovat' after trimming.
						if ((int)dr["typ_struktury_obj"] == 1 && ((dr["SC_ZNACKA"]).ToString().Trim() != "nezobrazovat")) {
							wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style2);
							// The Czech label gets two trailing spaces; the German one is
							// translated through temp without them. The value cell joins SC_ZNACKA
							// and the name, as the building line does.
							wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString(dr["SC_nazvoslovi"].ToString().Trim()) : dr["SC_nazvoslovi"].ToString().Trim() + "  ");
							strNazvoslovi = " ";
							if (dr["SC_ZNACKA"] != null && dr["SC_ZNACKA"] != Convert.DBNull && dr["SC_ZNACKA"].ToString().Length != 0) {
								strNazvoslovi = dr["SC_ZNACKA"].ToString().Trim();
							}
							if ((!bAlt && dr["SC_NAZEV"] != null && dr["SC_NAZEV"] != Convert.DBNull && dr["SC_NAZEV"].ToString().Length != 0) || (bAlt && (dr["SC_NAZEV_ALT"] != null && dr["SC_NAZEV_ALT"] != Convert.DBNull && dr["SC_NAZEV_ALT"].ToString().Length != 0))) {
								strNazvoslovi = strNazvoslovi + " - " + ((bAlt ? dr["SC_NAZEV_ALT"].ToString().Trim() : dr["SC_NAZEV"].ToString().Trim()));
							}
							style2.HorizontalAlignment = TextAlignmentType.Left;
							wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style2);
							wb.Worksheets[row].Cells[concat_row, 2].PutValue(strNazvoslovi);
							style2.HorizontalAlignment = TextAlignmentType.Right;
							concat_row++;
						}
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style2);
						// First-object line; its znacka and name also become strZhobZP and
						// strZhobC, which name the sheet and fill the recap row when no subobject
						// line follows.
						wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString(dr["prvni_objekt_nazvoslovi"].ToString().Trim()) : dr["prvni_objekt_nazvoslovi"].ToString().Trim() + "  ");
						strPrvniObjekt = " ";
						strZhobZP = " ";
						strZhobC = " ";
						if (dr["prvni_objekt_ZNACKA"] != null && dr["prvni_objekt_ZNACKA"] != Convert.DBNull && dr["prvni_objekt_ZNACKA"].ToString().Length != 0) {
							// The chained assignment sets the display text and the recap code at
							// once.
							strPrvniObjekt = strZhobZP = dr["prvni_objekt_ZNACKA"].ToString().Trim();
						}
						if ((!bAlt && dr["prvni_objekt_NAZEV"] != null && dr["prvni_objekt_NAZEV"] != Convert.DBNull && dr["prvni_objekt_NAZEV"].ToString().Length != 0) || (bAlt && dr["prvni_objekt_NAZEV_ALT"] != null && dr["prvni_objekt_NAZEV_ALT"] != Convert.DBNull && dr["prvni_objekt_NAZEV_ALT"].ToString().Length != 0)) {
							strPrvniObjekt = strPrvniObjekt + " - " + (bAlt ? dr["prvni_objekt_NAZEV_ALT"].ToString().Trim() : dr["prvni_objekt_NAZEV"].ToString().Trim());
							strZhobC = (bAlt ? dr["prvni_objekt_NAZEV_ALT"].ToString().Trim() : dr["prvni_objekt_NAZEV"].ToString().Trim());
						}
						style2.HorizontalAlignment = TextAlignmentType.Left;
						wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style2);
						wb.Worksheets[row].Cells[concat_row, 2].PutValue(strPrvniObjekt);
						style2.HorizontalAlignment = TextAlignmentType.Right;
						concat_row++;
						// Non-anomaly groups add the subobject line, whose code and name replace
						// strZhobZP and strZhobC, so sheet names and recap rows follow the
						// subobject.
						if (dr["OBJEKTOVA_anomalie"].ToString().Trim() != "A") {
							wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style2);
							wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString(dr["nadrizeny_objekt_nazvoslovi"].ToString().Trim()) : dr["nadrizeny_objekt_nazvoslovi"].ToString().Trim() + "  ");
							strObjekt = " ";
							strZhobZP = " ";
							strZhobC = " ";
							if (dr["nadrizeny_objekt_ZNACKA"] != null && dr["nadrizeny_objekt_ZNACKA"] != Convert.DBNull && dr["nadrizeny_objekt_ZNACKA"].ToString().Length != 0) {
								strObjekt = strZhobZP = dr["nadrizeny_objekt_ZNACKA"].ToString().Trim();
							}
							if ((!bAlt && dr["nadrizeny_objekt_NAZEV"] != null && dr["nadrizeny_objekt_NAZEV"] != Convert.DBNull && dr["nadrizeny_objekt_NAZEV"].ToString().Length != 0) || (bAlt && dr["nadrizeny_objekt_NAZEV_ALT"] != null && dr["nadrizeny_objekt_NAZEV_ALT"] != Convert.DBNull && dr["nadrizeny_objekt_NAZEV_ALT"].ToString().Length != 0)) {
								strObjekt = strObjekt + " - " + (bAlt ? dr["nadrizeny_objekt_NAZEV_ALT"].ToString().Trim() : dr["nadrizeny_objekt_NAZEV"].ToString().Trim());
								strZhobC = (bAlt ? dr["nadrizeny_objekt_NAZEV_ALT"].ToString().Trim() : dr["nadrizeny_objekt_NAZEV"].ToString().Trim());
							}
							style2.HorizontalAlignment = TextAlignmentType.Left;
							wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style2);
							wb.Worksheets[row].Cells[concat_row, 2].PutValue(strObjekt);
							style2.HorizontalAlignment = TextAlignmentType.Right;
							concat_row++;
						}
						// Keeps the last 31 characters, the sheet-name limit of Excel; a
						// 35-character code loses its first 4.
						if (strZhobZP.Length > 31) {
							strZhobZP = strZhobZP.Substring(strZhobZP.Length - 31, 31);
						}
						// The KontrolaNazvuListu result has spaces and hyphens turned into
						// underscores; the name is later placed unquoted before '!' in formulas. A
						// clash adds _1, _2 and so on, so a third 'SO 1' sheet becomes 'SO_1_2'.
						list_name = KontrolaNazvuListu(strZhobZP).Replace(" ", "_").Replace("-", "_");
						indik = 1;
						if (listy_rozpoctu.Contains(list_name)) {
							do {
								list_name = KontrolaNazvuListu(strZhobZP).Replace(" ", "_").Replace("-", "_") + "_" + indik;
								indik ++;
							} while (listy_rozpoctu.Contains(list_name));
						}
						// Registered before the name is applied, so any later sheet sees it as
						// taken.
						listy_rozpoctu.Add(list_name);
						wb.Worksheets[row].Name = list_name;
						// hlavicka_row marks the first of the two column-header rows.
						hlavicka_row = concat_row;
						// Columns 7-8, 9-10, 11-12 and 13-14 each get one merged caption above
						// their quantity and price pair.
						wb.Worksheets[row].Cells.Merge(concat_row, 7, 1,2);
						wb.Worksheets[row].Cells.Merge(concat_row, 9, 1,2);
						wb.Worksheets[row].Cells.Merge(concat_row, 11, 1,2);
						wb.Worksheets[row].Cells.Merge(concat_row, 13, 1,2);
						wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 7].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpDoKoncePredObd").Trim()) : StringResource.GetString("strRekapCerpRozpDoKoncePredObd"));
						wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 9].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpVSledObd").Trim()) : StringResource.GetString("strRekapCerpRozpVSledObd"));
						wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 11].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpDoKonceSledObd").Trim()) : StringResource.GetString("strRekapCerpRozpDoKonceSledObd"));
						wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 13].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpZbyva").Trim()) : StringResource.GetString("strRekapCerpRozpZbyva"));
						concat_row++;
						// Second header row: one caption per column, with ASPEmena filled into
						// each price caption.
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpPolozka").Trim()) : StringResource.GetString("strRekapCerpRozpPolozka"));
						wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 2].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpPopis").Trim()) : StringResource.GetString("strRekapCerpRozpPopis"));
						wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 3].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMJ").Trim()) : StringResource.GetString("strRekapCerpRozpMJ"));
						wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 4].PutValue(string.Format(bTiskNemcina ? "Einheitspreis [{0}]" : StringResource.GetString("strRekapCerpRozpJednCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 5].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMnozstvi").Trim()) : StringResource.GetString("strRekapCerpRozpMnozstvi"));
						wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 6].PutValue(string.Format(bTiskNemcina ? "Preis[{0}]" : StringResource.GetString("strRekapCerpRozpCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 7].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMnozstvi").Trim()) : StringResource.GetString("strRekapCerpRozpMnozstvi"));
						wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 8].PutValue(string.Format(bTiskNemcina ? "Preis[{0}]" : StringResource.GetString("strRekapCerpRozpCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 9].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMnozstvi").Trim()) : StringResource.GetString("strRekapCerpRozpMnozstvi"));
						wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 10].PutValue(string.Format(bTiskNemcina ? "Preis[{0}]" : StringResource.GetString("strRekapCerpRozpCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 11].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMnozstvi").Trim()) : StringResource.GetString("strRekapCerpRozpMnozstvi"));
						wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 12].PutValue(string.Format(bTiskNemcina ? "Preis[{0}]" : StringResource.GetString("strRekapCerpRozpCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 13].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpRozpMnozstvi").Trim()) : StringResource.GetString("strRekapCerpRozpMnozstvi"));
						wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style_pata);
						wb.Worksheets[row].Cells[concat_row, 14].PutValue(string.Format(bTiskNemcina ? "Preis[{0}]" : StringResource.GetString("strRekapCerpRozpCena"), ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString()));
						concat_row++;
						//Zmražení záhlaví
						wb.Worksheets[row].FreezePanes("A" + (concat_row + 1), 14, 1);
						// With tisk_dodatky_zvlast, one more heading row comes before the items,
						// below the frozen rows.
						if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"]) {
							style5.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
							wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString("Původní rozpočet") : "Původní rozpočet");
							concat_row++;
						}
						// Detail widths: column 3 is a little wider in German; each quantity
						// column is 11 wide and each price column 14.
						wb.Worksheets[row].Cells.SetColumnWidth(1, 17);
						wb.Worksheets[row].Cells.SetColumnWidth(2, 75);
						if (bTiskNemcina) {
							wb.Worksheets[row].Cells.SetColumnWidth(3, 8.5);
						} else {
							wb.Worksheets[row].Cells.SetColumnWidth(3, 7);
						}
						wb.Worksheets[row].Cells.SetColumnWidth(4, 13);
						wb.Worksheets[row].Cells.SetColumnWidth(5, 11);
						wb.Worksheets[row].Cells.SetColumnWidth(6, 14);
						wb.Worksheets[row].Cells.SetColumnWidth(7, 11);
						wb.Worksheets[row].Cells.SetColumnWidth(8, 14);
						wb.Worksheets[row].Cells.SetColumnWidth(9, 11);
						wb.Worksheets[row].Cells.SetColumnWidth(10, 14);
						wb.Worksheets[row].Cells.SetColumnWidth(11, 11);
						wb.Worksheets[row].Cells.SetColumnWidth(12, 14);
						wb.Worksheets[row].Cells.SetColumnWidth(13, 11);
						wb.Worksheets[row].Cells.SetColumnWidth(14, 14);
						// Rows 1 to 5 get fixed heights by index, whatever header lines ended up
						// on them.
						wb.Worksheets[row].Cells.SetRowHeight(1, 20.0);
						wb.Worksheets[row].Cells.SetRowHeight(2, 6.0);
						wb.Worksheets[row].Cells.SetRowHeight(3, 14.0);
						wb.Worksheets[row].Cells.SetRowHeight(4, 14.0);
						wb.Worksheets[row].Cells.SetRowHeight(5, 14.0);
						if (bTiskNemcina) {
							// German captions wrap, so both header rows are made 37 high.
							wb.Worksheets[row].Cells.SetRowHeight(hlavicka_row, 37.0);
							wb.Worksheets[row].Cells.SetRowHeight(hlavicka_row + 1, 37.0);
						}
					}

					// Each Objekty row adds one part block, found by SD_kod in Stav_dily; when
					// nothing matches, the row writes nothing.
					if (ds.Tables["Stav_dily"].Select("kod = " + (int)dr["SD_kod"]).Length != 0) {
						DataRow rows_stavdil = ds.Tables["Stav_dily"].Select("kod = " + (int)dr["SD_kod"])[0];
						// A blank row separates consecutive parts on the same sheet.
						if (iseznam_kod != -1) {
							concat_row++;
						}
						iseznam_kod = (int)rows_stavdil["kod"];
						strStav_dil = "";
						strStavba = "";
						// First item row of this part, compared with concat_row after the items to
						// spot an empty part.
						concat_pol = concat_row + 1;
						//Celkem za díl
						style5.Font.IsBold = true;
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
						wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDil"));
						if (rows_stavdil["znacka"] != null && rows_stavdil["znacka"] != Convert.DBNull && rows_stavdil["znacka"].ToString().Length != 0) {
							strStav_dil = rows_stavdil["znacka"].ToString().Trim();
						}
						if ((!bAlt && rows_stavdil["nazev"] != null && rows_stavdil["nazev"] != Convert.DBNull && rows_stavdil["nazev"].ToString().Length != 0) || (bAlt && rows_stavdil["nazev_ALT"] != null && rows_stavdil["nazev_ALT"] != Convert.DBNull && rows_stavdil["nazev_ALT"].ToString().Length != 0)) {
							strStavba = ((bAlt ? rows_stavdil["nazev_ALT"] : rows_stavdil["nazev"]).ToString()).Trim();
						}
						wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style5);
						if (strStav_dil.Length > 0) {
							wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStav_dil + " - " + strStavba);
						} else {
							wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStavba);
						}
						style5.Font.IsBold = false;
						concat_row++;
						// Every Polozky row of this part is scanned; with dle_Dodavatele the test
						// inside keeps only items of this group's supplier.
						if (ds.Tables["Polozky"].Select("stav_dil__kod = " + iseznam_kod).Length != 0) {
							foreach (DataRow wd in ds.Tables["Polozky"].Select("stav_dil__kod = " + iseznam_kod)) {
								// The casts require an int k_dodavatel on both the Objekty and the
								// Polozky row.
								if (!(bool)ds.Tables["Parametry"].Rows[0]["dle_Dodavatele"] || (int)dr["k_dodavatel"] == (int)wd["k_dodavatel"]) {
									style6.HorizontalAlignment = TextAlignmentType.Right;
									c_sablona = "znacka";
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 1].PutValue((wd[c_sablona]).ToString());
									}
									c_sablona = (bAlt ? "nazev_ALT" : "nazev");
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style7);
										wb.Worksheets[row].Cells[concat_row, 2].PutValue((wd[c_sablona]).ToString());
										wb.Worksheets[row].AutoFitRow(concat_row);
									}
									style6.HorizontalAlignment = TextAlignmentType.Center;
									c_sablona = "mj_znacka";
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 3].PutValue((wd[c_sablona]).ToString());
									}
									style6.HorizontalAlignment = TextAlignmentType.Right;
									c_sablona = "joc";
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 4].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									// tisk_dodatky_zvlast switches the quantity to mnozstvi_puv,
									// matching the 'Původní rozpočet' heading that the same flag
									// writes under the header.
									if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"]) {
										c_sablona = "mnozstvi_puv";
									} else {
										c_sablona = "mnozstvi";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style13);
										wb.Worksheets[row].Cells[concat_row, 5].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 6].Formula = "=ROUND(" + vratPismeno(6).ToString() + (concat_row + 1) + "*" + vratPismeno(5).ToString() + (concat_row + 1) + ",2)";
									// Budget items read the columns without _s_DOD, while addendum
									// rows read the _s_DOD ones.
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "mnozstvi_pol_pred_OBDOBIM_provedeno";
									} else {
										c_sablona = "mnozstvi_pol_pred_OBDOBIM";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style13);
										wb.Worksheets[row].Cells[concat_row, 7].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "cena_pol_pred_OBDOBIM_provedeno";
									} else {
										c_sablona = "cena_pol_pred_OBDOBIM";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 8].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "mnozstvi_pol_OBDOBI_provedeno";
									} else {
										c_sablona = "mnozstvi_pol_OBDOBI";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style13);
										wb.Worksheets[row].Cells[concat_row, 9].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "cena_pol_OBDOBI_provedeno";
									} else {
										c_sablona = "cena_pol_OBDOBI";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 10].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "mnozstvi_pol_vcetne_OBDOBI_provedeno";
									} else {
										c_sablona = "mnozstvi_pol_vcetne_OBDOBI";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style13);
										wb.Worksheets[row].Cells[concat_row, 11].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
										c_sablona = "cena_pol_vcetne_OBDOBI_provedeno";
									} else {
										c_sablona = "cena_pol_vcetne_OBDOBI";
									}
									if (wd[c_sablona] != null && wd[c_sablona] != Convert.DBNull && wd[c_sablona].ToString().Length != 0) {
										wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 12].PutValue(Convert.ToDecimal(wd[c_sablona]));
									}
									wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style13);
									wb.Worksheets[row].Cells[concat_row, 13].Formula = "=" + vratPismeno(6).ToString() + (concat_row + 1) + "-" + vratPismeno(12).ToString() + (concat_row + 1);
									wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
									wb.Worksheets[row].Cells[concat_row, 14].Formula = "=ROUND(" + vratPismeno(7).ToString() + (concat_row + 1) + "-" + vratPismeno(13).ToString() + (concat_row + 1) + ",2)";
									concat_row++;
									// Sub-items of this item, the pod_polozky rows whose
									// kod_nadraz_pol equals its kod, follow directly below it and
									// are filtered by supplier the same way.
									foreach (DataRow xm in ds.Tables["pod_polozky"].Select("kod_nadraz_pol = " + (int)wd["kod"])) {
										if (!(bool)ds.Tables["Parametry"].Rows[0]["dle_Dodavatele"] || (int)dr["k_dodavatel"] == (int)xm["k_dodavatel"]) {
											// Italic goes on for the three data styles and off
											// again after the row, so sub-items stand apart from
											// their parent item.
											style6.Font.IsItalic = true;
											style7.Font.IsItalic = true;
											style13.Font.IsItalic = true;
											style6.HorizontalAlignment = TextAlignmentType.Right;
											c_sablona = "znacka";
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 1].PutValue((xm[c_sablona]).ToString());
											}
											c_sablona = (bAlt ? "nazev_ALT" : "nazev");
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style7);
												wb.Worksheets[row].Cells[concat_row, 2].PutValue((xm[c_sablona]).ToString());
												wb.Worksheets[row].AutoFitRow(concat_row);
											}
											style6.HorizontalAlignment = TextAlignmentType.Center;
											c_sablona = "mj_znacka";
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 3].PutValue((xm[c_sablona]).ToString());
											}
											style6.HorizontalAlignment = TextAlignmentType.Right;
											c_sablona = "joc";
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 4].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"]) {
												c_sablona = "mnozstvi_puv";
											} else {
												c_sablona = "mnozstvi";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style13);
												wb.Worksheets[row].Cells[concat_row, 5].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 6].Formula = "=ROUND(" + vratPismeno(6).ToString() + (concat_row + 1) + "*" + vratPismeno(5).ToString() + (concat_row + 1) + ",2)";
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "mnozstvi_pol_pred_OBDOBIM_provedeno";
											} else {
												c_sablona = "mnozstvi_pol_pred_OBDOBIM";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style13);
												wb.Worksheets[row].Cells[concat_row, 7].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "cena_pol_pred_OBDOBIM_provedeno";
											} else {
												c_sablona = "cena_pol_pred_OBDOBIM";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 8].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "mnozstvi_pol_OBDOBI_provedeno";
											} else {
												c_sablona = "mnozstvi_pol_OBDOBI";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style13);
												wb.Worksheets[row].Cells[concat_row, 9].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "cena_pol_OBDOBI_provedeno";
											} else {
												c_sablona = "cena_pol_OBDOBI";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 10].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "mnozstvi_pol_vcetne_OBDOBI_provedeno";
											} else {
												c_sablona = "mnozstvi_pol_vcetne_OBDOBI";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style13);
												wb.Worksheets[row].Cells[concat_row, 11].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
												c_sablona = "cena_pol_vcetne_OBDOBI_provedeno";
											} else {
												c_sablona = "cena_pol_vcetne_OBDOBI";
											}
											if (xm[c_sablona] != null && xm[c_sablona] != Convert.DBNull && xm[c_sablona].ToString().Length != 0) {
												wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
												wb.Worksheets[row].Cells[concat_row, 12].PutValue(Convert.ToDecimal(xm[c_sablona]));
											}
											wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style13);
											wb.Worksheets[row].Cells[concat_row, 13].Formula = "=" + vratPismeno(6).ToString() + (concat_row + 1) + "-" + vratPismeno(12).ToString() + (concat_row + 1);
											wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 14].Formula = "=ROUND(" + vratPismeno(7).ToString() + (concat_row + 1) + "-" + vratPismeno(13).ToString() + (concat_row + 1) + ",2)";
											style6.Font.IsItalic = false;
											style7.Font.IsItalic = false;
											style13.Font.IsItalic = false;
											concat_row++;
										}
									}
								}
							}
						}
						// Part subtotal over the items and sub-items just written, which are then
						// grouped so the block can collapse to this row.
						if (concat_pol != concat_row) {
							rady_rad_celkem.Add(concat_row);
							style5.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
							wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilCelkem"));
							style5.Font.IsBold = false;
							wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
							style6.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + (concat_pol + 1) + ":" + vratPismeno(7).ToString() + concat_row + ")";
							wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 8].Formula = "=SUM(" + vratPismeno(9).ToString() + (concat_pol + 1) + ":" + vratPismeno(9).ToString() + concat_row + ")";
							wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 10].Formula = "=SUM(" + vratPismeno(11).ToString() + (concat_pol + 1) + ":" + vratPismeno(11).ToString() + concat_row + ")";
							wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 12].Formula = "=SUM(" + vratPismeno(13).ToString() + (concat_pol + 1) + ":" + vratPismeno(13).ToString() + concat_row + ")";
							wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 14].Formula = "=SUM(" + vratPismeno(15).ToString() + (concat_pol + 1) + ":" + vratPismeno(15).ToString() + concat_row + ")";
							style6.Font.IsBold = false;
							// GroupRows takes zero-based first and last item rows: concat_pol
							// through concat_row - 1.
							wb.Worksheets[row].Cells.GroupRows(concat_pol, concat_row - 1);
							concat_row++;
						} else {
							// A part with no rows here gets zeros and no group, yet its row is
							// still added to the sheet total.
							rady_rad_celkem.Add(concat_row);
							style5.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
							wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilCelkem"));
							style5.Font.IsBold = false;
							wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
							style6.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 6].PutValue(0);
							wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 8].PutValue(0);
							wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 10].PutValue(0);
							wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 12].PutValue(0);
							wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 14].PutValue(0);
							style6.Font.IsBold = false;
							concat_row++;
						}
					}
				}
				// After the loop the last sheet is closed the same way. When Objekty was empty,
				// nothing follows the recap header and sheet 0 keeps its default page setup.
				if (nadrazeny_objekt_sd != -1) {
					style5.Font.IsBold = true;
					wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);

					if (obj_kalkul_anomalie) {
						wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Objekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaObjekt"));
					} else {
						wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Teilobjekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaPodobjekt"));
					}
					style5.Font.IsBold = false;
					wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
					// Sheet total of the last sheet, built like the in-loop one.
					wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
					wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
					wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
					wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
					wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
					foreach (int rad_polozky in rady_rad_celkem) {
						style6.Font.IsBold = true;

						wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
						wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + vratPismeno(7).ToString() + (rad_polozky + 1));
						wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
						wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + vratPismeno(9).ToString() + (rad_polozky + 1));
						wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
						wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + vratPismeno(11).ToString() + (rad_polozky + 1));
						wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
						wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + vratPismeno(13).ToString() + (rad_polozky + 1));
						wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
						wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + vratPismeno(15).ToString() + (rad_polozky + 1));
						style6.Font.IsBold = false;
					}
					// Recorded here without the anomaly test; the object total just below still
					// needs a non-anomaly sheet.
					rady_rad_tucne.Add(row);
					poradi_rad.Add(concat_row);

					// The last group always ends its object, so the object total needs only a
					// recorded object and a non-anomaly sheet.
					if (prvni_objekt_kod != -1 && !obj_kalkul_anomalie) {
						//Celkem za objekt
						concat_row++;
						style5.Font.IsBold = true;
						wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
						wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Objekt:" : StringResource.GetString("strRekapCerpRozpCelkemZaObjekt"));
						style5.Font.IsBold = false;
						wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
						wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
						wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
						wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
						wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
						wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
						//Přičtení jednotlivých řad
						for (int i = 0; i < rady_rad_tucne.Count; i++) {
							style6.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(7).ToString() + (poradi_rad[i] + 1));
							wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(9).ToString() + (poradi_rad[i] + 1));
							wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(11).ToString() + (poradi_rad[i] + 1));
							wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(13).ToString() + (poradi_rad[i] + 1));
							wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
							wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + wb.Worksheets[rady_rad_tucne[i]].Name + "!" + vratPismeno(15).ToString() + (poradi_rad[i] + 1));
							style6.Font.IsBold = false;
						}
						// Steps back, so the recap formulas below point at the sheet total rather
						// than the object total, and the addenda count from that row.
						concat_row--;
					}
					// Recap row of the last sheet, laid out as in the loop.
					style6.HorizontalAlignment = TextAlignmentType.Center;
					wb.Worksheets[0].Cells[rekap_row, 1].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 1].PutValue(strZhobZP);
					style6.HorizontalAlignment = TextAlignmentType.Right;

					wb.Worksheets[0].Cells[rekap_row, 2].SetStyle(style7);
					wb.Worksheets[0].Cells[rekap_row, 2].PutValue(strZhobC);
					wb.Worksheets[0].Cells[rekap_row, 3].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 3].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(7).ToString() + (concat_row + 1);
					wb.Worksheets[0].Cells[rekap_row, 4].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 4].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(9).ToString() + (concat_row + 1);
					wb.Worksheets[0].Cells[rekap_row, 5].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 5].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(11).ToString() + (concat_row + 1);
					wb.Worksheets[0].Cells[rekap_row, 6].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 6].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(13).ToString() + (concat_row + 1);
					wb.Worksheets[0].Cells[rekap_row, 7].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 7].Formula = "=" + wb.Worksheets[row].Name + "!" + vratPismeno(15).ToString() + (concat_row + 1);
					// Leaves one blank row between the last recap row and the grand total.
					rekap_row += 2;

					//Celkem za stavbu
					style5.Font.IsBold = true;
					// The grand-total label is right-aligned in the name column; style5 returns to
					// Left afterwards.
					style5.HorizontalAlignment = TextAlignmentType.Right;
					wb.Worksheets[0].Cells[rekap_row, 2].SetStyle(style5);
					wb.Worksheets[0].Cells[rekap_row, 2].PutValue(bTiskNemcina ? "Insgesamt für Aufstellung:" : StringResource.GetString("strRekapCerpStavbaCelkem"));
					style5.Font.IsBold = false;
					style5.HorizontalAlignment = TextAlignmentType.Left;
					//Přičtení jednotlivých řad
					style6.Font.IsBold = true;
					wb.Worksheets[0].Cells[rekap_row, 3].SetStyle(style6);
					// Each column sums its own recap column from A1 row 7 to rekap_row - 1: with
					// the last recap row on zero-based 10, the total sits on 12 and sums rows 7 to
					// 11, zero-based 6 to 10.
					wb.Worksheets[0].Cells[rekap_row, 3].Formula = "=SUM(" + vratPismeno(4).ToString() + 7 + ":" + vratPismeno(4).ToString() + (rekap_row - 1) + ")";
					wb.Worksheets[0].Cells[rekap_row, 4].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 4].Formula = "=SUM(" + vratPismeno(5).ToString() + 7 + ":" + vratPismeno(5).ToString() + (rekap_row - 1) + ")";
					wb.Worksheets[0].Cells[rekap_row, 5].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 5].Formula = "=SUM(" + vratPismeno(6).ToString() + 7 + ":" + vratPismeno(6).ToString() + (rekap_row - 1) + ")";
					wb.Worksheets[0].Cells[rekap_row, 6].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + 7 + ":" + vratPismeno(7).ToString() + (rekap_row - 1) + ")";
					wb.Worksheets[0].Cells[rekap_row, 7].SetStyle(style6);
					wb.Worksheets[0].Cells[rekap_row, 7].Formula = "=SUM(" + vratPismeno(8).ToString() + 7 + ":" + vratPismeno(8).ToString() + (rekap_row - 1) + ")";
					style6.Font.IsBold = false;
					// Another blank row before the optional signature line.
					rekap_row += 2;

					// Tisknout_podpisy adds two signature captions, in columns 1 and 3 of the
					// recap sheet.
					if ((bool)ds.Tables["Parametry"].Rows[0]["Tisknout_podpisy"]) {
						//Vystavil
						wb.Worksheets[0].Cells[rekap_row, 1].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpStavbaZaZhotovitele").Trim()) : StringResource.GetString("strRekapCerpStavbaZaZhotovitele"));
						wb.Worksheets[0].Cells[rekap_row, 3].PutValue(bTiskNemcina ? temp.GetString(StringResource.GetString("strRekapCerpStavbaZaStavDozor").Trim()) : StringResource.GetString("strRekapCerpStavbaZaStavDozor"));
					}
					// Addenda of the last object follow on its sheet, below the sheet total.
					rady_polozek.Clear();
					rady_rad_celkem.Clear();
					// Same selection as in the loop, here without the object-change test.
					if (ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd, "r_dod__znacka").Length != 0 && (bool)ds.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"]) {
						concat_row += 2;
						style5.Font.IsBold = true;
						wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
						wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? temp.GetString("ZBV") : "ZBV");
					} else {
						concat_row += 1;
					}
					foreach (DataRow dm in ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd, "r_dod__znacka")) {
						// Each addendum code opens its heading once, as in the loop.
						if (!rady_polozek.Contains((int)dm["r_dod__kod"])) {
							rady_polozek.Add((int)dm["r_dod__kod"]);
							concat_row += 1;
							strZhobN = " ";
							if ((dm["r_dod__znacka"] != null && dm["r_dod__znacka"] != Convert.DBNull && dm["r_dod__znacka"].ToString().Length != 0)) {
								strZhobN = dm["r_dod__znacka"].ToString().Trim();
							}
							if ((dm["r_dod__nazev"] != null && dm["r_dod__nazev"] != Convert.DBNull && dm["r_dod__nazev"].ToString().Length != 0)) {
								strZhobN = strZhobN + " " + dm["r_dod__nazev"].ToString().Trim();
							}
							wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 1].PutValue(strZhobN);
							wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style8);
							wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style8);
							concat_row++;

							zoevidovane_celkem_cena.Clear();
							foreach (DataRow wd in ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd + " and r_dod__kod = " + (int)dm["r_dod__kod"])) {
								if (!zoevidovane_celkem_cena.Contains((int)wd["stav_dil__kod"])) {
									zoevidovane_celkem_cena.Add((int)wd["stav_dil__kod"]);
									concat_pol = concat_row + 1;
									// Needs a Stav_dily row with this kod, as in the loop; without
									// one the access throws.
									DataRow rows_dodatky = ds.Tables["Stav_dily"].Select("kod = " + (int)wd["stav_dil__kod"])[0];
									strStav_dil = "";
									strStavba = "";
									//Celkem za díl
									style5.Font.IsBold = true;
									wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style5);
									wb.Worksheets[row].Cells[concat_row, 1].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDil"));
									if (rows_dodatky["znacka"] != null && rows_dodatky["znacka"] != Convert.DBNull && rows_dodatky["znacka"].ToString().Length != 0) {
										strStav_dil = rows_dodatky["znacka"].ToString().Trim();
									}
									if ((!bAlt && rows_dodatky["nazev"] != null && rows_dodatky["nazev"] != Convert.DBNull && rows_dodatky["nazev"].ToString().Length != 0) || (bAlt && rows_dodatky["nazev_ALT"] != null && rows_dodatky["nazev_ALT"] != Convert.DBNull && rows_dodatky["nazev_ALT"].ToString().Length != 0)) {
										strStavba = (bAlt ? rows_dodatky["nazev_ALT"] : rows_dodatky["nazev"]).ToString().Trim();
									}
									wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style5);
									if (strStav_dil.Length > 0) {
										wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStav_dil + " - " + strStavba);
									} else {
										wb.Worksheets[row].Cells[concat_row, 2].PutValue(strStavba);
									}
									style5.Font.IsBold = false;
									concat_row++;
									foreach (DataRow xd in ds.Tables["Dodatky"].Select("nadrizeny_objekt_pl = " + nadrazeny_objekt_sd + " and r_dod__kod = " + (int)dm["r_dod__kod"] + " and stav_dil__kod = " + (int)wd["stav_dil__kod"])) {
										style6.HorizontalAlignment = TextAlignmentType.Right;
										c_sablona = "znacka";
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 1].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 1].PutValue((xd[c_sablona]).ToString());
										}
										c_sablona = (bAlt ? "nazev_ALT" : "nazev");
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 2].SetStyle(style7);
											wb.Worksheets[row].Cells[concat_row, 2].PutValue((xd[c_sablona]).ToString());
											wb.Worksheets[row].AutoFitRow(concat_row);
										}
										style6.HorizontalAlignment = TextAlignmentType.Center;
										c_sablona = "mj_znacka";
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 3].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 3].PutValue((xd[c_sablona]).ToString());
										}
										style6.HorizontalAlignment = TextAlignmentType.Right;
										c_sablona = "joc";
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 4].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										c_sablona = "r_pol_dod__mnozstvi";
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 5].SetStyle(style13);
											wb.Worksheets[row].Cells[concat_row, 5].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 6].Formula = "=ROUND(" + vratPismeno(6).ToString() + (concat_row + 1) + "*" + vratPismeno(5).ToString() + (concat_row + 1) + ",2)";
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "mnozstvi_pol_pred_OBDOBIM_s_DOD_provedeno";
										} else {
											c_sablona = "mnozstvi_pol_pred_OBDOBIM_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 7].SetStyle(style13);
											wb.Worksheets[row].Cells[concat_row, 7].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "cena_pol_pred_OBDOBIM_s_DOD_provedeno";
										} else {
											c_sablona = "cena_pol_pred_OBDOBIM_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 8].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "mnozstvi_pol_OBDOBI_s_DOD_provedeno";
										} else {
											c_sablona = "mnozstvi_pol_OBDOBI_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 9].SetStyle(style13);
											wb.Worksheets[row].Cells[concat_row, 9].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "cena_pol_OBDOBI_s_DOD_provedeno";
										} else {
											c_sablona = "cena_pol_OBDOBI_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 10].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "mnozstvi_pol_vcetne_OBDOBI_s_DOD_provedeno";
										} else {
											c_sablona = "mnozstvi_pol_vcetne_OBDOBI_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 11].SetStyle(style13);
											wb.Worksheets[row].Cells[concat_row, 11].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										if ((bool)ds.Tables["Parametry"].Rows[0]["TiskProvedeno"]) {
											c_sablona = "cena_pol_vcetne_OBDOBI_s_DOD_provedeno";
										} else {
											c_sablona = "cena_pol_vcetne_OBDOBI_s_DOD";
										}
										if (xd[c_sablona] != null && xd[c_sablona] != Convert.DBNull && xd[c_sablona].ToString().Length != 0) {
											wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
											wb.Worksheets[row].Cells[concat_row, 12].PutValue(Convert.ToDecimal(xd[c_sablona]));
										}
										wb.Worksheets[row].Cells[concat_row, 13].SetStyle(style13);
										wb.Worksheets[row].Cells[concat_row, 13].Formula = "=" + vratPismeno(6).ToString() + (concat_row + 1) + "-" + vratPismeno(12).ToString() + (concat_row + 1);
										wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 14].Formula = "=ROUND(" + vratPismeno(7).ToString() + (concat_row + 1) + "-" + vratPismeno(13).ToString() + (concat_row + 1) + ",2)";
										concat_row++;
									}
									if (concat_pol != concat_row) {
										rady_rad_celkem.Add(concat_row);
										style5.Font.IsBold = true;
										wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
										wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilCelkem"));
										style5.Font.IsBold = false;
										wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
										style6.Font.IsBold = true;
										wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 6].Formula = "=SUM(" + vratPismeno(7).ToString() + (concat_pol + 1) + ":" + vratPismeno(7).ToString() + concat_row + ")";
										wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 8].Formula = "=SUM(" + vratPismeno(9).ToString() + (concat_pol + 1) + ":" + vratPismeno(9).ToString() + concat_row + ")";
										wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 10].Formula = "=SUM(" + vratPismeno(11).ToString() + (concat_pol + 1) + ":" + vratPismeno(11).ToString() + concat_row + ")";
										wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 12].Formula = "=SUM(" + vratPismeno(13).ToString() + (concat_pol + 1) + ":" + vratPismeno(13).ToString() + concat_row + ")";
										wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 14].Formula = "=SUM(" + vratPismeno(15).ToString() + (concat_pol + 1) + ":" + vratPismeno(15).ToString() + concat_row + ")";

										// rekap_row is now 4 past the last object's recap row (2
										// for the grand total, 2 after it), so rekap_row - 4 is
										// that object's row, e.g. 10 while rekap_row is 14.
										wb.Worksheets[0].Cells[rekap_row - 4, 3].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(7).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 4].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(9).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 5].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(11).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 6].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(13).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 7].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(15).ToString() + (concat_row + 1);
										// Groups the addendum items under their subtotal.
										wb.Worksheets[row].Cells.GroupRows(concat_pol, concat_row - 1);
										style6.Font.IsBold = false;
										concat_row++;
									} else {
										rady_rad_celkem.Add(concat_row);
										style5.Font.IsBold = true;
										wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
										wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilCelkem"));
										style5.Font.IsBold = false;
										wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
										style6.Font.IsBold = true;
										wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 6].PutValue(0);
										wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 8].PutValue(0);
										wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 10].PutValue(0);
										wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 12].PutValue(0);
										wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
										wb.Worksheets[row].Cells[concat_row, 14].PutValue(0);

										// An empty addendum part still appends references to its
										// zero cells, which add nothing to the recap row.
										wb.Worksheets[0].Cells[rekap_row - 4, 3].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(7).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 4].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(9).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 5].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(11).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 6].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(13).ToString() + (concat_row + 1);
										wb.Worksheets[0].Cells[rekap_row - 4, 7].Formula += "+" + wb.Worksheets[row].Name + "!" + vratPismeno(15).ToString() + (concat_row + 1);
										style6.Font.IsBold = false;
										concat_row++;

									}
								}
							}
							// Addendum total: '=0' plus each part subtotal collected for this
							// addendum.
							style5.Font.IsBold = true;
							wb.Worksheets[row].Cells[concat_row, 4].SetStyle(style5);
							wb.Worksheets[row].Cells[concat_row, 4].PutValue(bTiskNemcina ? "Ingesamt für Bauteil:" : StringResource.GetString("strRekapCerpRozpStavebniDilyCelkem"));
							style5.Font.IsBold = false;
							wb.Worksheets[row].Cells.Merge(concat_row, 4, 1,2);
							wb.Worksheets[row].Cells[concat_row, 6].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 8].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 10].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 12].Formula = "=0";
							wb.Worksheets[row].Cells[concat_row, 14].Formula = "=0";
							foreach (int rad_polozky in rady_rad_celkem) {
								style6.Font.IsBold = true;

								wb.Worksheets[row].Cells[concat_row, 6].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 6].Formula += ("+" + vratPismeno(7).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 8].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 8].Formula += ("+" + vratPismeno(9).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 10].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 10].Formula += ("+" + vratPismeno(11).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 12].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 12].Formula += ("+" + vratPismeno(13).ToString() + (rad_polozky + 1));
								wb.Worksheets[row].Cells[concat_row, 14].SetStyle(style6);
								wb.Worksheets[row].Cells[concat_row, 14].Formula += ("+" + vratPismeno(15).ToString() + (rad_polozky + 1));
								style6.Font.IsBold = false;
							}
							// Cleared so the next addendum sums only its own parts.
							rady_rad_celkem.Clear();
							concat_row++;
						}
					}
					//Formát tisku 
					wb.Worksheets[0].PageSetup.Orientation = PageOrientationType.Landscape;
					// The recap sheet gets its landscape, one-page-wide setup only inside this
					// block, that is, when Objekty had rows.
					wb.Worksheets[0].PageSetup.FitToPagesWide = 1;
				}
				// Save output
				if ((filename != "")) {
					// A failed save shows strUlozeniSelhalo and returns, so the open step below is
					// skipped.
					try {
						switch (intExcel) {
							case 1:
								wb.Save(filename, new XlsSaveOptions(SaveFormat.Excel97To2003)); //XLS
								break;
							case 2:
								wb.Save(filename, new XlsSaveOptions(SaveFormat.Xlsx)); //XLSX
								break;
							case 3:
								// ODS is saved with a plain SaveFormat value instead of an
								// XlsSaveOptions object.
								wb.Save(filename, SaveFormat.ODS); //ODS
								break;
							default:
								wb.Save(filename, new XlsSaveOptions(SaveFormat.Excel97To2003)); //XLS
								break;
						}
					} catch { MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
					// A failure here only shows strOtevreniExcelSelhalo; the saved file is left on
					// disk.
					try {
						// Opening the file goes through the shell, so the saved file opens in
						// whatever program is registered for its extension. This runs only when
						// the save above succeeded.
						System.Diagnostics.Process.Start(filename);
					} catch { MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error); }
				}
			}

		}
	}
}

/*
 * Builds Excel reports with Aspose.Cells from a prepared DataSet.
 * Rekap_RozdelenychClenskychMnozstvi asks for a target file, sets up the shared style fields, and
 * calls StrankaObjektu6164 once per row of "Objekty". Each call adds one worksheet listing items
 * grouped under their "SD" rows, with amendment items after them, and a percentage, quantity and
 * drawn-quantity column triple per member. The workbook is then saved in the chosen format and
 * opened. ExportToExcelCerpaniVV writes a separate .Xlsx into a chosen folder for each object that
 * has matching items, reusing the AsposeBook field for every file.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using AspeClient.TiskyExcel;

namespace AspeClient.TiskyExcel
{
	public partial class ExportExcel
	{
		/// <summary>
		/// Does nothing unless the data set holds rows and its "Parametry" row names the cost
		/// allocation summary report; otherwise it shows a no-data message. A cancelled file dialog
		/// just returns.
		/// </summary>
		public void Rekap_RozdelenychClenskychMnozstvi(DataSet ds)
		{
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0 && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostAllocationSummaryReport")
			{
				var strFilename = "";

				var frmTiskyExcelAspose = new frmTiskyExcel_ASPOSE();

				if (frmTiskyExcelAspose.ShowDialog() == DialogResult.OK)
				{
					strFilename = frmTiskyExcelAspose.Path;

					var FilterIndex = frmTiskyExcelAspose.FilterIndex;

					// The new workbook starts with a default sheet, so it is cleared first; every
					// sheet in the result is added by StrankaObjektu6164.
					var bk = new Aspose.Cells.Workbook();
					bk.Worksheets.Clear();
					Nastav_licenci_ASPOSE();



					// The style fields assigned below are read by StrankaObjektu6164, so they must
					// be set before the per-object loop runs.
					Color BarvaPozadiHlavicky = Color.FromArgb(255, 242, 204);
					Hlavicka = new Aspose.Cells.Style();
					Hlavicka.Font.Size = 22;
					Hlavicka.Font.IsBold = true;
					Hlavicka.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
					Hlavicka.Font.Name = "Arial";
					Hlavicka.IsTextWrapped = false;

					Stavba = new Aspose.Cells.Style();
					Stavba.Font.Size = 11;
					Stavba.Font.IsBold = true;
					Stavba.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
					Stavba.Font.Name = "Arial";
					Stavba.IsTextWrapped = false;

					// Header cells get a solid fill and thin black borders on all four sides, and
					// they wrap text so the "\n" captions split into two lines.
					HlavickaTabulky = new Aspose.Cells.Style();
					HlavickaTabulky.Font.Size = 11;
					HlavickaTabulky.Font.IsBold = true;
					HlavickaTabulky.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
					HlavickaTabulky.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
					HlavickaTabulky.Font.Name = "Arial";
					HlavickaTabulky.Pattern = Aspose.Cells.BackgroundType.Solid;
					HlavickaTabulky.IsTextWrapped = true;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
					HlavickaTabulky.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

					DoleTabulka = new Aspose.Cells.Style();
					DoleTabulka.Font.Size = 11;
					DoleTabulka.Font.IsBold = true;
					DoleTabulka.Font.IsItalic = true;
					DoleTabulka.Font.Name = "Arial";
					DoleTabulka.Pattern = Aspose.Cells.BackgroundType.Solid;
					DoleTabulka.IsTextWrapped = true;
					// The number format comes from nastavDesMista, which is given the job's
					// decimal-place count for this kind of value from the first "Zakazka" row; a
					// missing or non-numeric value makes Convert.ToByte throw.
					DoleTabulka.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]));
					DoleTabulka.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					DoleTabulka.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
					DoleTabulka.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
					DoleTabulka.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					DoleTabulka.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
					DoleTabulka.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					DoleTabulka.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
					DoleTabulka.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

					TextTabulky = new Aspose.Cells.Style();
					TextTabulky.Font.Size = 11;
					TextTabulky.Font.IsBold = false;
					TextTabulky.Font.Name = "Arial";
					TextTabulky.IsTextWrapped = false;
					TextTabulky.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]));
					TextTabulky.Borders[Aspose.Cells.BorderType.TopBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					TextTabulky.Borders[Aspose.Cells.BorderType.TopBorder].Color = Color.Black;
					TextTabulky.Borders[Aspose.Cells.BorderType.LeftBorder].Color = Color.Black;
					TextTabulky.Borders[Aspose.Cells.BorderType.LeftBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					TextTabulky.Borders[Aspose.Cells.BorderType.RightBorder].Color = Color.Black;
					TextTabulky.Borders[Aspose.Cells.BorderType.RightBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;
					TextTabulky.Borders[Aspose.Cells.BorderType.BottomBorder].Color = Color.Black;
					TextTabulky.Borders[Aspose.Cells.BorderType.BottomBorder].LineStyle = Aspose.Cells.CellBorderType.Thin;

					// The copy keeps the fonts and borders of TextTabulky, and only the number
					// format is replaced, here with the unit-price decimal count.
					TextTabulkyJOC = (Aspose.Cells.Style)TextTabulky.Copy();
					TextTabulkyJOC.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]));

					TextTabulkyMnoz = (Aspose.Cells.Style)TextTabulky.Copy();
					// This copy uses the same quantity decimal count as TextTabulky and formats
					// the total, percentage and member quantity cells.
					TextTabulkyMnoz.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]));

					Nastav_logo_ASPE(nazevLogo_mini);

					var fl = new Aspose.Cells.StyleFlag();
					fl.All = true;

					// Adds one worksheet per object row, in the table's row order.
					foreach (DataRow drObj in ds.Tables["Objekty"].Rows)
					{
						StrankaObjektu6164(ds, drObj, bk);
					}

					if (strFilename != string.Empty)
					{
						try
						{
							// FilterIndex maps 1 to .xls, 2 to .xlsx and 3 to ODS; any other value
							// falls back to .xls.
							switch (FilterIndex)
							{
								case 1:
									bk.Save(strFilename, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xls));
									break;
								case 2:
									bk.Save(strFilename, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
									break;
								case 3:
									bk.Save(strFilename, Aspose.Cells.SaveFormat.ODS);
									break;
								default:
									bk.Save(strFilename, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xls));
									break;
							}
						}
						catch
						{
							// A failed save ends the method, so the file is not opened.
							MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}

						try
						{
							// Opens the saved file with whatever application the system associates
							// with its extension.
							System.Diagnostics.Process.Start(strFilename);
						}
						catch
						{
							MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}

				}
				else
				{

					return;
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

		}

		/// <summary>
		/// Writes one object's sheet into wb. Layout: the logo and title block fill rows 0–5, the
		/// two-row table header sits in rows 7–8 and data starts at row 9. Columns 1–6 hold item
		/// data and each member of "Clenove" adds three columns from column 7 on, so with two
		/// members the table reaches column 12.
		/// </summary>
		private void StrankaObjektu6164(DataSet ds, DataRow drObjektu, Aspose.Cells.Workbook wb)
		{
			Color BarvaSatry = Color.FromArgb(255, 219, 205);

			var fl = new Aspose.Cells.StyleFlag();
			fl.All = true;

			// Worksheet names must be unique, so the trimmed budget code is checked against the
			// Unikat collection and made unique if needed. That collection is not reset here, so
			// codes from earlier objects in the same run count as taken.
			var znRozpocet = drObjektu["znRozpocet"].ToString().TrimEnd();

			if (Unikat.Contains(znRozpocet))
			{
				var der = 1;
				// Finds the first free numeric suffix: if "A" and "A1" are taken, der stops at 2
				// and the sheet is named "A2".
				for (; Unikat.Contains(znRozpocet + der.ToString()); der++) //pro stejne znacky rozpoctu pripocitavat +1,2,3
				{
				}
				znRozpocet = znRozpocet + der.ToString();
				Unikat.Add(znRozpocet);
			}
			else
			{
				Unikat.Add(znRozpocet);
			}

			var ExcelSheet = wb.Worksheets.Add(znRozpocet);

			var r = 0; // počítadlo řádků


			ExcelSheet.Cells.Rows[0].Height = 17.0;
			ExcelSheet.Cells.Columns[0].Width = 4.00;
			ExcelSheet.IsGridlinesVisible = false;

			ExcelSheet.Pictures.Add(0, 0, logoASPE);
			ExcelSheet.Pictures[0].Height = 20;
			ExcelSheet.Pictures[0].Width = 20;
			ExcelSheet.Cells[0, 1].PutValue("Aspe");
			ExcelSheet.Cells[0, 1].SetStyle(Stavba, fl);
			ExcelSheet.Cells[1, 0].Value = "6.16.4";

			// Draws a medium top line across row 1 from column 0 through the last member column: 7
			// + 3·members cells wide.
			ExcelSheet.Cells.CreateRange(1, 0, 1, 7 + (ds.Tables["Clenove"].Rows.Count * 3)).SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

			// Skips to row 2, where the title is merged over columns 0–6.
			r++;
			r++;

			ExcelSheet.Cells[r, 0].Value = "Rekapitulace rozdělených členských množství";
			ExcelSheet.Cells.Merge(r, 0, 1, 7);
			ExcelSheet.Cells[r, 0].SetStyle(Hlavicka, fl);
			r++;
			ExcelSheet.Cells[r, 1].Value = "Stavba:";
			ExcelSheet.Cells[r, 1].SetStyle(Stavba, fl);
			ExcelSheet.Cells[r, 3].Value = ds.Tables["Zakazka"].Rows[0]["znacka"] + "-" + ds.Tables["Zakazka"].Rows[0]["nazev"];
			ExcelSheet.Cells[r, 3].SetStyle(Stavba, fl);
			r++;
			ExcelSheet.Cells[r, 1].Value = "Objekt:";
			ExcelSheet.Cells[r, 1].SetStyle(Stavba, fl);
			ExcelSheet.Cells[r, 3].Value = drObjektu["znObject"] + " - " + drObjektu["nzObject"];
			ExcelSheet.Cells[r, 3].SetStyle(Stavba, fl);
			r++;
			ExcelSheet.Cells[r, 1].Value = "Rozpočet:";
			ExcelSheet.Cells[r, 1].SetStyle(Stavba, fl);
			ExcelSheet.Cells[r, 3].Value = drObjektu["znRozpocet"] + " - " + drObjektu["nzRozpocet"];
			ExcelSheet.Cells[r, 3].SetStyle(Stavba, fl);

			// Leaves row 6 empty, so the table header starts at row 7, the row that the closing
			// border code and row heights expect.
			r++;
			r++;
			//Hlavička tabulky
			ExcelSheet.Cells[r, 1].Value = "Poř.\nčíslo";
			ExcelSheet.Cells[r, 1].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 1].SetStyle(HlavickaTabulky, fl);
			// Each fixed column's caption is merged down over both header rows, while member
			// columns use both rows separately.
			ExcelSheet.Cells.Merge(r, 1, 2, 1);
			ExcelSheet.Cells[r, 2].Value = "Značka\npoložky";
			ExcelSheet.Cells[r, 2].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 2].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells.Merge(r, 2, 2, 1);
			ExcelSheet.Cells[r, 3].Value = "Var.";
			ExcelSheet.Cells[r, 3].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 3].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells.Merge(r, 3, 2, 1);
			ExcelSheet.Cells[r, 4].Value = "Název položky";
			ExcelSheet.Cells[r, 4].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 4].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells.Merge(r, 4, 2, 1);
			ExcelSheet.Cells[r, 5].Value = "MJ";
			ExcelSheet.Cells[r, 5].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 5].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells.Merge(r, 5, 2, 1);
			ExcelSheet.Cells[r, 6].Value = "Množství\ncelkem";
			ExcelSheet.Cells[r, 6].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells[r + 1, 6].SetStyle(HlavickaTabulky, fl);
			ExcelSheet.Cells.Merge(r, 6, 2, 1);


			// Each member gets its code merged over three columns in the first header row, with
			// "%", "množství" and "čerpáno" beneath in the second.
			var c = 7;
			foreach (DataRow drClen in ds.Tables["Clenove"].Rows)
			{
				ExcelSheet.Cells[r, c].Value = drClen["znacka"];
				ExcelSheet.Cells[r, c].SetStyle(HlavickaTabulky, fl);
				ExcelSheet.Cells[r, c + 1].SetStyle(HlavickaTabulky, fl);
				ExcelSheet.Cells[r, c + 2].SetStyle(HlavickaTabulky, fl);
				ExcelSheet.Cells.Merge(r, c, 1, 3);

				ExcelSheet.Cells[r + 1, c].Value = "%";
				ExcelSheet.Cells[r + 1, c].SetStyle(HlavickaTabulky, fl);
				ExcelSheet.Cells[r + 1, c + 1].Value = "množství";
				ExcelSheet.Cells[r + 1, c + 1].SetStyle(HlavickaTabulky, fl);
				ExcelSheet.Cells[r + 1, c + 2].Value = "čerpáno";
				ExcelSheet.Cells[r + 1, c + 2].SetStyle(HlavickaTabulky, fl);
				c += 3;
			}
			//Položky
			DataRow[] drsSD = default;


			// The SD rows of this object are picked by matching minObjekt to the object's k_vety
			// and sorted by cesta_trid. The filter is built by concatenation, so k_vety must
			// format as a valid DataTable expression literal.
			drsSD = ds.Tables["SD"].Select("minObjekt =" + drObjektu["k_vety"], "cesta_trid ASC");


			// Jumps past both header rows to row 9, the first data row.
			r += 2;
			var iCount = 0;
			foreach (DataRow drSD in drsSD)
			{
				iCount += 1;
				// An SD row shows only its code and name, as a group heading above its items.
				ExcelSheet.Cells[r, 2].Value = drSD["znacka"].ToString().TrimEnd();
				ExcelSheet.Cells[r, 2].SetStyle(TextTabulky, fl);
				ExcelSheet.Cells[r, 4].Value = drSD["nazev"];
				ExcelSheet.Cells[r, 4].SetStyle(TextTabulky, fl);
				r++;

				var drsPol = ds.Tables["Polozky"].Select("SD =" + drSD["k_vety"], "cesta_trid ASC");

				foreach (DataRow drPol in drsPol)
				{
					ExcelSheet.Cells[r, 1].Value = drPol["por_cislo"].ToString();
					ExcelSheet.Cells[r, 1].SetStyle(TextTabulky, fl);
					ExcelSheet.Cells[r, 2].Value = drPol["znacka"].ToString().TrimEnd();
					ExcelSheet.Cells[r, 2].SetStyle(TextTabulky, fl);
					ExcelSheet.Cells[r, 3].Value = drPol["varianta"].ToString().TrimEnd();
					ExcelSheet.Cells[r, 3].SetStyle(TextTabulky, fl);
					ExcelSheet.Cells[r, 4].Value = drPol["popis"];
					ExcelSheet.Cells[r, 4].SetStyle(TextTabulky, fl);
					ExcelSheet.Cells[r, 5].Value = drPol["MJ"].ToString().TrimEnd();
					ExcelSheet.Cells[r, 5].SetStyle(TextTabulky, fl);
					// GetStyle returns a style object that is then changed and reapplied, so the
					// unit column is centred without changing TextTabulky itself.
					var ZarovnaniCennik = ExcelSheet.Cells[r, 5].GetStyle();
					ZarovnaniCennik.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
					ExcelSheet.Cells[r, 5].SetStyle(ZarovnaniCennik, fl);
					ExcelSheet.Cells[r, 6].Value = drPol["mnozstvi"];
					ExcelSheet.Cells[r, 6].SetStyle(TextTabulkyMnoz, fl);

					c = 7;
					foreach (DataRow drCl in ds.Tables["Clenove"].Rows)
					{
						// Only base items are matched here (k_r_polozky_dod is null); amendment
						// items are matched further down by k_r_polozky_dod. If several rows
						// match, the last one's values stay in the cells.
						var drRozpis = ds.Tables["Rozpis"].Select("k_clen =" + drCl["kod"] + " and k_r_polozky_dod is null and k_polozka =" + drPol["k_vety"]);
						foreach (DataRow drR in drRozpis)
						{
							ExcelSheet.Cells[r, c].Value = drR["procento"];
							ExcelSheet.Cells[r, c + 1].Value = drR["mnozstvi"];
						}
						ExcelSheet.Cells[r, c].SetStyle(TextTabulkyMnoz, fl);
						ExcelSheet.Cells[r, c + 1].SetStyle(TextTabulkyMnoz, fl);

						var barva = false;
						// The drawn quantity comes from "CerpaniPuv", matched by member code and
						// item key.
						foreach (DataRow drCerpani in ds.Tables["CerpaniPuv"].Select("partner_sdruzeni =" + drCl["kod"] + " and k_polozka =" + drPol["k_vety"]))
						{
							ExcelSheet.Cells[r, c + 2].Value = drCerpani["mnozstvi"];
							if (drRozpis.Length > 0)
							{

								// Marks the cell when the drawn amount exceeds the distributed
								// one: 10 distributed and 12 drawn gives −2, so the cell turns
								// red. The check uses only the first distribution row and is
								// skipped when that value is not a boxed decimal, for example
								// DBNull.
								if (drRozpis[0]["mnozstvi"] is decimal && (Convert.ToDecimal(drRozpis[0]["mnozstvi"]) - Convert.ToDecimal(drCerpani["mnozstvi"])) < 0)
								{
									barva = true;
								}
							}
						}
						// Reapplying the base style before the red fill resets any fill from
						// earlier formatting of this cell.
						ExcelSheet.Cells[r, c + 2].SetStyle(TextTabulkyMnoz, fl);


						if (barva)
						{
							Aspose.Cells.Style st = ExcelSheet.Cells[r, c + 2].GetStyle();
							st.ForegroundColor = Color.Red;
							st.Pattern = Aspose.Cells.BackgroundType.Solid;
							ExcelSheet.Cells[r, c + 2].SetStyle(st, fl);
						}

						// The style is read back after the red fill, so setting the
						// drawing-specific decimal format keeps the red background.
						var stylCerpano = ExcelSheet.Cells[r, c + 2].GetStyle();
						stylCerpano.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr_cerp"]));
						ExcelSheet.Cells[r, c + 2].SetStyle(stylCerpano, fl);


						c += 3;
					}

					r++;
				}
				//************************Dodatky

				var drsDod = ds.Tables["Dodatky"].Select("SD =" + drSD["k_vety"], "znacka ASC");
				foreach (DataRow drDod in drsDod)
				{
					ExcelSheet.Cells[r, 1].Value = "ZBV:";
					ExcelSheet.Cells[r, 1].SetStyle(DoleTabulka, fl);
					ExcelSheet.Cells[r, 2].Value = drDod["znacka"].ToString().TrimEnd();
					ExcelSheet.Cells[r, 2].SetStyle(DoleTabulka, fl);
					ExcelSheet.Cells[r, 4].Value = drDod["nazev"];
					ExcelSheet.Cells[r, 4].SetStyle(DoleTabulka, fl);
					r++;

					// Amendment items are matched by SD and by amendment key, and sorted by code
					// and then variant.
					var drsPolDod = ds.Tables["PolDod"].Select("SD =" + drSD["k_vety"] + $" and k_dodatek ={drDod["k_dodatek"]}", "znacka,varianta ASC");

					foreach (DataRow drPolDod in drsPolDod)
					{
						ExcelSheet.Cells[r, 1].Value = drPolDod["por_cislo"].ToString();
						ExcelSheet.Cells[r, 1].SetStyle(TextTabulky, fl);
						ExcelSheet.Cells[r, 2].Value = drPolDod["znacka"].ToString().TrimEnd();
						ExcelSheet.Cells[r, 2].SetStyle(TextTabulky, fl);
						ExcelSheet.Cells[r, 3].Value = drPolDod["varianta"].ToString().TrimEnd();
						ExcelSheet.Cells[r, 3].SetStyle(TextTabulky, fl);
						ExcelSheet.Cells[r, 4].Value = drPolDod["popis"];
						ExcelSheet.Cells[r, 4].SetStyle(TextTabulky, fl);
						ExcelSheet.Cells[r, 5].Value = drPolDod["MJ"].ToString().TrimEnd();
						ExcelSheet.Cells[r, 5].SetStyle(TextTabulky, fl);
						var ZarovnaniDod = ExcelSheet.Cells[r, 5].GetStyle();
						ZarovnaniDod.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
						ExcelSheet.Cells[r, 5].SetStyle(ZarovnaniDod, fl);
						ExcelSheet.Cells[r, 6].Value = drPolDod["mnozstvi"];
						ExcelSheet.Cells[r, 6].SetStyle(TextTabulkyMnoz, fl);

						c = 7;
						foreach (DataRow drCl in ds.Tables["Clenove"].Rows)
						{
							var barva = false;
							var drRozDod = ds.Tables["Rozpis"].Select("k_clen =" + drCl["kod"] + " and k_r_polozky_dod =" + drPolDod["kod"]);
							foreach (DataRow drR in drRozDod)
							{
								ExcelSheet.Cells[r, c].Value = drR["procento"];
								ExcelSheet.Cells[r, c + 1].Value = drR["mnozstvi"];
							}
							ExcelSheet.Cells[r, c].SetStyle(TextTabulkyMnoz, fl);
							ExcelSheet.Cells[r, c + 1].SetStyle(TextTabulkyMnoz, fl);


							// Drawings of amendment items come from "CerpaniDod" and also match on
							// the amendment key. The red marking follows the same rule as for base
							// items.
							foreach (DataRow drDodCerpani in ds.Tables["CerpaniDod"].Select("partner_sdruzeni =" + drCl["kod"] + $" and k_dodatek ={drDod["k_dodatek"]}" + " and k_polozka =" + drPolDod["k_vety"]))
							{
								ExcelSheet.Cells[r, c + 2].Value = drDodCerpani["mnozstvi"];
								if (drRozDod.Length > 0)
								{
									if (drRozDod[0]["mnozstvi"] is decimal && (Convert.ToDecimal(drRozDod[0]["mnozstvi"]) - Convert.ToDecimal(drDodCerpani["mnozstvi"])) < 0)
									{
										barva = true;
									}
								}
							}
							ExcelSheet.Cells[r, c + 2].SetStyle(TextTabulkyMnoz, fl);

							if (barva)
							{
								Aspose.Cells.Style st = ExcelSheet.Cells[r, c + 2].GetStyle();
								st.ForegroundColor = Color.Red;
								st.Pattern = Aspose.Cells.BackgroundType.Solid;
								ExcelSheet.Cells[r, c + 2].SetStyle(st, fl);
							}


							var stylDodCerp = ExcelSheet.Cells[r, c + 2].GetStyle();
							stylDodCerp.Custom = nastavDesMista(Convert.ToByte(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr_cerp"]));
							ExcelSheet.Cells[r, c + 2].SetStyle(stylDodCerp, fl);

							c += 3;
						}
						r++;
					}
				}


				// Leaves one empty row after each SD group. For every group but the last, a medium
				// outline is drawn around that empty row to separate the groups.
				r++;
				if (iCount < drsSD.Length)
				{
					ExcelSheet.Cells.CreateRange(r - 1, 1, 1, 6 + (ds.Tables["Clenove"].Rows.Count * 3)).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, Color.Black);
				}
			}
			// Outlines the whole table from row 7 through row r − 2, the last written row.
			// Example: one SD with two items writes rows 9–11, r ends at 13, and the range is 13 −
			// 8 = 5 rows tall (rows 7–11).
			ExcelSheet.Cells.CreateRange(7, 1, r - 8, 6 + (ds.Tables["Clenove"].Rows.Count * 3)).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, Color.Black);
			// A second outline around rows 7–8 sets the header block apart from the data.
			ExcelSheet.Cells.CreateRange(7, 1, 2, 6 + (ds.Tables["Clenove"].Rows.Count * 3)).SetOutlineBorders(Aspose.Cells.CellBorderType.Medium, Color.Black);
			ExcelSheet.Cells.SetColumnWidth(1, 5);
			ExcelSheet.Cells.SetColumnWidth(2, 15);
			ExcelSheet.Cells.SetColumnWidth(3, 5);
			ExcelSheet.Cells.SetColumnWidth(4, 40);
			ExcelSheet.Cells.SetColumnWidth(5, 14);
			ExcelSheet.Cells.SetColumnWidth(6, 16);
			// Each member triple gets widths 10, 16 and 16, matching the "%", quantity and drawn
			// columns.
			c = 7;
			foreach (DataRow _ in ds.Tables["Clenove"].Rows)
			{
				ExcelSheet.Cells.SetColumnWidth(c, 10);
				ExcelSheet.Cells.SetColumnWidth(c + 1, 16);
				ExcelSheet.Cells.SetColumnWidth(c + 2, 16);
				c += 3;
			}
			// Row 2 is the title row, rows 7–8 are the header, and row 9 is the first data row.
			ExcelSheet.Cells.SetRowHeight(2, 30);
			ExcelSheet.Cells.SetRowHeight(7, 20);
			ExcelSheet.Cells.SetRowHeight(8, 20);
			ExcelSheet.Cells.SetRowHeight(9, 15);
		}

		/// <summary>
		/// Unlike the report above, this has no else branch for empty input, so missing data
		/// returns without any message.
		/// </summary>
		public void ExportToExcelCerpaniVV(DataSet ds)
		{
			if (ds != null && ds.Tables.Count > 0 && ds.Tables["Objekty"].Rows.Count > 0)
			{
				var strFilename = "";

				var frmTiskyExcelAsposeDirectory = new frmTiskyExcel_ASPOSEDirectory();
				// Preselects filter 2 in the folder dialog. Files below are always saved as .Xlsx,
				// whatever is chosen.
				frmTiskyExcelAsposeDirectory.FilterIndex = 2;

				Nastav_logo_ASPE(nazevLogo_mini);
				if (frmTiskyExcelAsposeDirectory.ShowDialog() == DialogResult.OK)
				{
					strFilename = frmTiskyExcelAsposeDirectory.Path;

					Nastav_licenci_ASPOSE();

					// Collects file names already used in this run so that objects with the same
					// code do not overwrite each other's files.
					var Objects = new ArrayList();

					try
					{
						foreach (DataRow rs in ds.Tables["Objekty"].Rows)
						{

							var i = 0;

							// The file name is derived from the object's code by KontrolaNazvu. On
							// a clash, "_0" is appended until the name is unused.
							var nazov = KontrolaNazvu(rs["ZNACKA_max_objektu"].ToString().TrimEnd());

							while (Objects.Contains(nazov))
							{
								nazov = nazov + "_" + i.ToString();
							}

							Objects.Add(nazov);

							// AsposeBook is a shared field that ExportujObjektToExcelCerpaniVV
							// fills, so a fresh, emptied workbook must be assigned before that
							// call.
							AsposeBook = new Aspose.Cells.Workbook();
							AsposeBook.Worksheets.Clear();

							var dv = new DataView();
							// The DataView only tests whether the object has any items: drawn
							// items only when the pouze_cerpane parameter is true, otherwise all
							// items under the object's max_uroven. Objects with none get no file.
							if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["pouze_cerpane"]))
							{
								dv = new DataView(ds.Tables["Polozky"], "byla_cerpana = 1 and nadrizeny_objekt_pl = " + rs["max_uroven"], "znacka ASC", DataViewRowState.CurrentRows);
							}
							else
							{
								dv = new DataView(ds.Tables["Polozky"], "nadrizeny_objekt_pl = " + rs["max_uroven"], "znacka ASC", DataViewRowState.CurrentRows);
							}

							if (dv.Count > 0)
							{
								ExportujObjektToExcelCerpaniVV(ds, Convert.ToInt32(rs["max_uroven"]));

								if (strFilename != string.Empty)
								{
									try
									{
										// A failed save shows a message and the loop goes on with
										// the next object.
										AsposeBook.Save(strFilename + "\\" + nazov + ".Xlsx", new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
									}
									catch
									{
										MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									}
								}
							}
						}

						// Shown once after the loop, even when some saves failed or no object had
						// items.
						MessageBox.Show("Export dokončen", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception)
					{ }
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
		}
	}
}

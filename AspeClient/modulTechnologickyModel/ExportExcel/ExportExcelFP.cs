/*
 * Builds a one-sheet Excel workbook of a construction financial plan and returns it as xlsx bytes.
 * Export loads the Aspose license and creates AsposeBook with a single sheet. VytvorExcel then
 * loads the logo stream from embedded resources and calls VytiskniSrealnouCenou, which reads both
 * fields. That method gives each record of ns.data two sheet rows, starting at row 3. The record
 * at row 3 is treated as the column header, and the record at row 5 supplies the stavba name. One
 * pass writes values, styles and red warning colors and groups header columns; a second pass
 * groups rows by node level before the top rows are frozen.
 */
using System;
using System.IO;
using System.Reflection;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.FinPlan.FinancniPlan;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace modulTechnologickyModel.ExportExcel
{
	internal class ExportExcelFP
	{
		#region Inicializace
		/// <summary>
		/// Export creates this workbook for each call. VytiskniSrealnouCenou writes into its first
		/// worksheet, so the workbook must exist before that method runs.
		/// </summary>
		private Workbook AsposeBook;
		string nazevLogo = "logoASPE10.bmp";
		/// <summary>
		/// Nastav_logo_ASPE sets this embedded logo stream, and VytiskniSrealnouCenou inserts it as
		/// the sheet's first picture.
		/// </summary>
		private Stream logoASPE10;

		/// <summary>
		/// Picks the resource by a substring match on its manifest name. When several names contain
		/// the text, the last one in the list wins.
		/// </summary>
		protected void Nastav_logo_ASPE(string nazev_bmp_souboru)
		{
			Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream file;
			Int16 i;
			string[] listRes;
			string nazevObr = "";
			listRes = thisExe.GetManifestResourceNames();

			for (i = 0; i <= listRes.Length - 1; i++)
			{
				if (listRes[i].Contains(nazev_bmp_souboru))
				{
					nazevObr = listRes[i];
				}
			}
			file = thisExe.GetManifestResourceStream(nazevObr); //opět název projektu.výchozí složka.název souboru obrázku
			logoASPE10 = file;
		}
		#endregion

		/// <summary>
		/// The logo must be loaded first, because VytiskniSrealnouCenou adds logoASPE10 as a
		/// picture.
		/// </summary>
		private void VytvorExcel(NastaveniTiskuFP ns)
		{
			Nastav_logo_ASPE(nazevLogo);
			VytiskniSrealnouCenou(ns);
		}

		/// <summary>
		/// Expects AsposeBook to have a sheet at index 0 and the logo to be loaded. Each record of
		/// ns.data must hold at least one cell, since ouz[0] is read for the record's level, its
		/// warnings and its node.
		/// </summary>
		public void VytiskniSrealnouCenou(NastaveniTiskuFP ns)
		{

			// Spaces between the digit placeholders split the number into groups. The default
			// format shows no decimals; the unrounded variant shows two.
			string formatCislo = "### ### ### ##0";

			if (ns.IsZaokrouhleno == false) formatCislo = "### ### ### ##0.00";


			// Each inner collection is one record, and each of its cells becomes one sheet column,
			// indexed by sloupec.
			ObservableCollection<ObservableCollection<FinPlanCellDto>> uz = ns.data;
			// pocUrovne ends as the deepest nodeLevel plus one and sizes the row-grouping array.
			// nodeLevelIndex, zacatekGroupy and kGrupe carry state between iterations of the
			// grouping steps.
			int pocUrovne = 0;
			int nodeLevelIndex = -1;
			int zacatekGroupy = -1;
			string kGrupe = "";
			Style aktDefaultCellStyle = null;

			Style sDefaultBunkaHlavicky = new Style();
			sDefaultBunkaHlavicky.Font.Size = 10;
			sDefaultBunkaHlavicky.Font.Color = Color.White;
			sDefaultBunkaHlavicky.ForegroundColor = Color.FromArgb(203, 68, 26);
			sDefaultBunkaHlavicky.Pattern = BackgroundType.Solid;
			sDefaultBunkaHlavicky.HorizontalAlignment = TextAlignmentType.Center;
			sDefaultBunkaHlavicky.VerticalAlignment = TextAlignmentType.Center;
			sDefaultBunkaHlavicky.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
			sDefaultBunkaHlavicky.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
			sDefaultBunkaHlavicky.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
			sDefaultBunkaHlavicky.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

			Style sDefaultDole = new Style();
			sDefaultDole.Font.Size = 9;
			sDefaultDole.HorizontalAlignment = TextAlignmentType.Right;
			sDefaultDole.Custom = formatCislo;

			Style sDefaultDoleSoucty = new Style();
			sDefaultDoleSoucty.Font.Size = 9;
			sDefaultDoleSoucty.Font.IsBold = true;
			sDefaultDoleSoucty.HorizontalAlignment = TextAlignmentType.Right;
			sDefaultDoleSoucty.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
			sDefaultDoleSoucty.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
			sDefaultDoleSoucty.Custom = formatCislo;

			Style sDefaultNazevStavby = new Style();
			sDefaultNazevStavby.Font.Size = 9;
			sDefaultNazevStavby.HorizontalAlignment = TextAlignmentType.Left;
			sDefaultNazevStavby.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);


			Worksheet sheet = this.AsposeBook.Worksheets[0];


			Outline ol = sheet.Outline;
			// With summary rows placed above, the outline button of each row group sits on the
			// parent record above its children.
			ol.SummaryRowBelow = false;
			this.AsposeBook.Worksheets[0].Pictures.Add(0, 1, logoASPE10);
			sheet.Pictures[0].Height = 35;
			sheet.Pictures[0].Width = 120;
			sheet.Pictures[0].Y = 3;
			sheet.Pictures[0].X = 2;



			// The header cells of columns 1–4 and 6–8 span both header rows. Column 5 stays split
			// so it can hold its two-line caption.
			sheet.Cells.Merge(3, 1, 2, 1);
			sheet.Cells.Merge(3, 2, 2, 1);
			sheet.Cells.Merge(3, 3, 2, 1);
			sheet.Cells.Merge(3, 4, 2, 1);
			sheet.Cells.Merge(3, 6, 2, 1);
			sheet.Cells.Merge(3, 7, 2, 1);
			sheet.Cells.Merge(3, 8, 2, 1);

			// radek is the upper sheet row of the current record; the record also uses radek + 1.
			int sloupec = 0;
			int radek = 3;
			string nazevStavby = "";


			// data1Radek marks that the next period column in the header still needs a black left
			// border. jeCervenySoucet colors the record's upper row red, and jeCerveny colors its
			// lower row.
			bool data1Radek = true;
			bool jeCerveny = false;
			bool jeCervenySoucet = false;

			foreach (ObservableCollection<FinPlanCellDto> ouz in uz)
			{
				if ((ouz[0].nodeLevel + 1) > pocUrovne) pocUrovne = ouz[0].nodeLevel + 1;
				jeCervenySoucet = false;
				jeCerveny = false;




				// Only a nonzero remainder left to distribute can turn the record red, and the
				// value is tested again below after rounding.
				if (((ouz[0].ZbyvaRozepsat != null) && ouz[0].ZbyvaRozepsat.Value != 0) || ((ouz[0].ZbyvaRozepsatReal != null) && ouz[0].ZbyvaRozepsatReal.Value != 0))
				{

					// Both branches raise to the power zero, so the factor is 1. assd therefore
					// rounds half away from zero to a whole number: 0.4 gives Truncate(0.9) = 0,
					// and −2.5 gives Truncate(−3.0) = −3.
					decimal dvaMistam = ouz[0].Node.FZaokrouhleniCeny == 1 ? Convert.ToDecimal(Math.Pow(10, 0)) : Convert.ToDecimal(Math.Pow(1000 * 10, 0));



					if (ouz[0].ZbyvaRozepsat != null)
					{
						int sign = Math.Sign(ouz[0].ZbyvaRozepsat.Value);
						decimal assd = (Math.Truncate(ouz[0].ZbyvaRozepsat.Value * dvaMistam + (decimal)0.5 * sign) / dvaMistam);

						// With FZaokrouhleniCeny 1 or 1000 the rounded remainder is tested,
						// otherwise the raw one. So with rounding 1, a remainder of 0.3 leaves the
						// row black, while unrounded it would turn the row red.
						decimal porCislo = ouz[0].Node.FZaokrouhleniCeny == 0 ? ouz[0].ZbyvaRozepsat.Value : ouz[0].Node.FZaokrouhleniCeny == 1 ? assd : ouz[0].Node.FZaokrouhleniCeny == 1000 ? assd : ouz[0].ZbyvaRozepsat.Value;

						if (porCislo != 0) jeCervenySoucet = true;
					}


					if (ouz[0].ZbyvaRozepsatReal != null)
					{
						int sign = Math.Sign(ouz[0].ZbyvaRozepsatReal.Value);
						decimal assd = (Math.Truncate(ouz[0].ZbyvaRozepsatReal.Value * dvaMistam + (decimal)0.5 * sign) / dvaMistam);

						decimal porCislo = ouz[0].Node.FZaokrouhleniCeny == 0 ? ouz[0].ZbyvaRozepsatReal.Value : ouz[0].Node.FZaokrouhleniCeny == 1 ? assd : ouz[0].Node.FZaokrouhleniCeny == 1000 ? assd : ouz[0].ZbyvaRozepsatReal.Value;

						if (porCislo != 0) jeCerveny = true;

					}
				}
				if (ouz[0].Node != null)
				{
					// Any amount keyed to a month outside the node's span marks the row red. The
					// span runs from the first day of the Zahajeni month to the last day of the
					// Dokonceni month. SpodniRadek drives the lower row and VrchniRadek the upper
					// row.
					foreach (var m in ouz[0].Node.SpodniRadek)
					{
						if ((m.Key >= new DateTime(ouz[0].Node.Zahajeni.Year, ouz[0].Node.Zahajeni.Month, 1)) && (m.Key <= new DateTime(ouz[0].Node.Dokonceni.Year, ouz[0].Node.Dokonceni.Month, DateTime.DaysInMonth(ouz[0].Node.Dokonceni.Year, ouz[0].Node.Dokonceni.Month)))) continue;
						else
						{
							jeCerveny = true;
							break;
						}
					}

					foreach (var m in ouz[0].Node.VrchniRadek)
					{
						if ((m.Key >= new DateTime(ouz[0].Node.Zahajeni.Year, ouz[0].Node.Zahajeni.Month, 1)) && (m.Key <= new DateTime(ouz[0].Node.Dokonceni.Year, ouz[0].Node.Dokonceni.Month, DateTime.DaysInMonth(ouz[0].Node.Dokonceni.Year, ouz[0].Node.Dokonceni.Month)))) continue;
						else
						{
							jeCervenySoucet = true;
							break;
						}
					}

				}

				sloupec = 0;



				foreach (FinPlanCellDto sl in ouz)
				{
					// For numeric cells, Cislo goes in the upper row and RealCislo, when present,
					// in the lower row.
					if (sl.Cislo != null)
					{
						sheet.Cells[radek, sloupec].PutValue(sl.Cislo);
						if (sl.RealCislo != null) sheet.Cells[radek + 1, sloupec].PutValue(sl.RealCislo);
					}
					else if (sl.Text != null)
					{
						// In the frozen columns the texts keep their order, with two exceptions:
						// column 5 gets a fixed two-line caption, and the texts of columns 7 and 8
						// trade places. Outside the frozen columns, Text2 goes on top and Text
						// below.
						if (sloupec < ns.PocetZmrzlychSoupcu)
						{
							if (sloupec == 5)
							{
								sheet.Cells[radek, sloupec].PutValue("Odbytová/");
								sheet.Cells[radek + 1, sloupec].PutValue("Nákladová cena");
							}
							else if (sloupec == 7)
							{
								sheet.Cells[radek, 8].PutValue(sl.Text);
								sheet.Cells[radek + 1, 8].PutValue(sl.Text2);
							}
							else if (sloupec == 8)
							{
								sheet.Cells[radek, 7].PutValue(sl.Text);
								sheet.Cells[radek + 1, 7].PutValue(sl.Text2);
							}
							else
							{
								sheet.Cells[radek, sloupec].PutValue(sl.Text);
								sheet.Cells[radek + 1, sloupec].PutValue(sl.Text2);
							}

						}
						else
						{
							sheet.Cells[radek, sloupec].PutValue(sl.Text2);
							sheet.Cells[radek + 1, sloupec].PutValue(sl.Text);
						}

					}

					// The record at row 5 supplies the stavba name from columns 1 and 2, so texts
					// "A" and "B" give "A - B". This name is written into C3 after the loop.
					if (radek == 5 && sloupec == 1) nazevStavby = sl.Text;
					if (radek == 5 && sloupec == 2) nazevStavby = nazevStavby + " - " + sl.Text;


					// From the record at row 5 on, columns 0–4 and 6 merge their two rows into one
					// cell. The other columns keep separate upper and lower values.
					if (radek >= 5 && sloupec < 5) sheet.Cells.Merge(radek, sloupec, 2, 1);
					if (radek >= 5 && sloupec == 6) sheet.Cells.Merge(radek, sloupec, 2, 1);

					// In data records, sum columns get bold bordered cells with red text where the
					// flags are set. They are shaded lighter gray (231) when the cell has children
					// and darker gray (217) otherwise. In the header only the width and header
					// colors are set.
					if (sl.JeSouctovySloupec == true)
					{
						if ((radek >= 5))
						{
							sheet.Cells[radek, sloupec].SetStyle(sDefaultDoleSoucty);
							sheet.Cells[radek + 1, sloupec].SetStyle(sDefaultDoleSoucty);
							aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
							sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
							if (sl.HasChildren == true)
							{
								aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(231, 230, 230);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								if (jeCervenySoucet == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);

								aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(231, 230, 230);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
								if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);



							}
							else
							{
								aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								if (jeCervenySoucet == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);

								aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
								if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
							}

							sheet.Cells[radek, sloupec].PutValue(sl.Cislo);
							if (sl.RealCislo != null) sheet.Cells[radek + 1, sloupec].PutValue(sl.RealCislo);

						}
						else
						{
							if (radek == 3)
							{
								// Re-arms the black left border for the first period column that
								// follows this sum column.
								data1Radek = true;


								sheet.Cells.Columns[sloupec].Width = 15;
								sheet.Cells[radek, sloupec].SetStyle(sDefaultBunkaHlavicky);
								sheet.Cells[radek + 1, sloupec].SetStyle(sDefaultBunkaHlavicky);
								aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
								// The upper header cell of a sum column gets left and bottom
								// borders in the header color and is left-aligned. The lower cell
								// is bold and right-aligned.
								aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
								aktDefaultCellStyle.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
								aktDefaultCellStyle.HorizontalAlignment = TextAlignmentType.Left;
								sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);
								aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
								aktDefaultCellStyle.HorizontalAlignment = TextAlignmentType.Right;
								aktDefaultCellStyle.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
								aktDefaultCellStyle.Font.IsBold = true;
								sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);

							}
						}

						// This runs after the shading above, so the stavba record's sum cells
						// always end in the darker gray, whatever HasChildren says.
						if (radek == 5)
						{
							aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
							aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
							aktDefaultCellStyle.Pattern = BackgroundType.Solid;
							if (jeCervenySoucet == true) aktDefaultCellStyle.Font.Color = Color.Red;
							sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);

							aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
							aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
							aktDefaultCellStyle.Pattern = BackgroundType.Solid;
							aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
							if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
							sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
						}


					}
					else if (radek == 3)
					{
						// For ordinary columns of the header record, this sets width 15 and the
						// header style on both rows.
						sheet.Cells.Columns[sloupec].Width = 15;
						sheet.Cells[radek, sloupec].SetStyle(sDefaultBunkaHlavicky);
						sheet.Cells[radek + 1, sloupec].SetStyle(sDefaultBunkaHlavicky);
						// At column 1 of the header record, rows 0–2 are painted gray across as
						// many columns as the header has cells, using row 0's style as the base
						// (radek - radek is row 0). The title cells written after the loop keep
						// this background, because their styles are read back with GetStyle.
						if (sloupec == 1)
						{
							aktDefaultCellStyle = sheet.Cells[radek - radek, 1].GetStyle();
							aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
							aktDefaultCellStyle.Pattern = BackgroundType.Solid;

							for (int i = 0; i < 3; i++)
								for (int j = 0; j < ouz.Count; j++)
								{
									sheet.Cells[i, j].SetStyle(aktDefaultCellStyle);
								}
						}

						// From column 9 on, the lower header cell gets borders in the header color
						// and is bold and right-aligned. The first such column after a sum column
						// gets a black left border instead.
						if (sloupec >= 9)
						{
							aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
							aktDefaultCellStyle.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
							aktDefaultCellStyle.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.FromArgb(203, 68, 26));
							if (data1Radek == true) {
								aktDefaultCellStyle.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
								data1Radek = false;
							}
							aktDefaultCellStyle.HorizontalAlignment = TextAlignmentType.Right;
							aktDefaultCellStyle.Font.IsBold = true;
							sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
						}

					}
					else
					{
						// For ordinary columns of data records, columns 1 and 2 use the name style
						// and the rest use the number format. The lower row always gets a black
						// bottom border, which separates records, and it turns red when jeCerveny
						// is set.
						if (sloupec == 1 || sloupec == 2)
						{
							sheet.Cells[radek, sloupec].SetStyle(sDefaultNazevStavby);
							aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
							aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
							if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
							sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);

						}
						else
						{
							sheet.Cells[radek, sloupec].SetStyle(sDefaultDole);
							sheet.Cells[radek + 1, sloupec].SetStyle(sDefaultDole);
							aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
							aktDefaultCellStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
							if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
							sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
						}

						// The stavba record's upper row is made bold at size 11.
						if (radek == 5)
						{
							aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
							aktDefaultCellStyle.Font.Size = 11;
							aktDefaultCellStyle.Font.IsBold = true;
							if (jeCervenySoucet == true) aktDefaultCellStyle.Font.Color = Color.Red;
							sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);

						}

						if (radek > 5)
						{
							// Parent records are shaded and bold. For leaves, a merged cell
							// (columns 0–4 and 6) shows both rows as one, so either flag reddens
							// it. In the split columns the upper row follows jeCervenySoucet only,
							// since the lower row was handled above.
							if (sl.HasChildren == true)
							{
								aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								aktDefaultCellStyle.Font.IsBold = true;
								if (jeCervenySoucet == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);


								aktDefaultCellStyle = sheet.Cells[radek + 1, sloupec].GetStyle();
								aktDefaultCellStyle.ForegroundColor = Color.FromArgb(217, 217, 217);
								aktDefaultCellStyle.Pattern = BackgroundType.Solid;
								if (jeCerveny == true) aktDefaultCellStyle.Font.Color = Color.Red;
								sheet.Cells[radek + 1, sloupec].SetStyle(aktDefaultCellStyle);
							}
							else
							{
								if (sloupec < 5 || sloupec == 6)
								{
									if (jeCervenySoucet == true || jeCerveny == true)
									{
										aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
										aktDefaultCellStyle.Font.Color = Color.Red;
										sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);
									}
								}
								else
								{
									if (jeCervenySoucet == true)
									{
										aktDefaultCellStyle = sheet.Cells[radek, sloupec].GetStyle();
										aktDefaultCellStyle.Font.Color = Color.Red;
										sheet.Cells[radek, sloupec].SetStyle(aktDefaultCellStyle);
									}
								}
							}
						}

					}

					// In the header, from column 9 on, a change of Text2 closes the previous run
					// of columns. All but the run's last column are grouped and hidden, and its
					// upper header cells are merged. For example, a run starting at column 9 that
					// ends when column 14 brings a new key groups columns 9–12, merges row 3 over
					// columns 9–12, and leaves column 13 visible.
					if (radek == 3 && sloupec >= 9 && kGrupe != sl.Text2)
					{

						if (zacatekGroupy != -1)
						{
							sheet.Cells.GroupColumns(zacatekGroupy, sloupec - 2, true);
							sheet.Cells.Merge(3, zacatekGroupy, 1, (sloupec - 1) - zacatekGroupy);
						}

						zacatekGroupy = sloupec;
						kGrupe = sl.Text2;
					}

					sloupec++;
				}
				// After the cell loop sloupec equals the cell count, so the last run is closed the
				// same way.
				if (radek == 3 && sloupec >= 9 && zacatekGroupy != -1)
				{
					sheet.Cells.GroupColumns(zacatekGroupy, sloupec - 2, true);
					sheet.Cells.Merge(3, zacatekGroupy, 1, (sloupec - 1) - zacatekGroupy);
				}

				radek = radek + 2;
			}

			// The title block puts the firm on row 0, the heading on row 1, and the stavba label
			// and name on row 2.
			sheet.Cells["C1"].PutValue("Firma: " + ns.Firma.Trim());
			sheet.Cells["C2"].PutValue("Finanční plán stavby");
			sheet.Cells["B3"].PutValue("Stavba:");
			sheet.Cells["C3"].PutValue(nazevStavby);

			aktDefaultCellStyle = sheet.Cells["C2"].GetStyle();
			aktDefaultCellStyle.Font.IsBold = true;
			aktDefaultCellStyle.Font.Size = 16;
			aktDefaultCellStyle.Font.Color = Color.Black;
			aktDefaultCellStyle.HorizontalAlignment = TextAlignmentType.Left;
			aktDefaultCellStyle.VerticalAlignment = TextAlignmentType.Center;

			sheet.Cells["C2"].SetStyle(aktDefaultCellStyle);

			aktDefaultCellStyle = sheet.Cells["B3"].GetStyle();
			aktDefaultCellStyle.Font.IsBold = true;

			sheet.Cells["B3"].SetStyle(aktDefaultCellStyle);
			sheet.Cells["C3"].SetStyle(aktDefaultCellStyle);

			// Column 0 gets width 0, which hides it. These fixed widths override the width 15 set
			// for these columns in the header pass.
			sheet.Cells.Columns[0].Width = 0;
			sheet.Cells.Columns[1].Width = 16;
			sheet.Cells.Columns[2].Width = 42;
			sheet.Cells.Columns[3].Width = 11;
			sheet.Cells.Columns[4].Width = 11;
			sheet.Cells.Rows[5].Height = 15;

			sheet.Cells.Rows[1].Height = 20;


			// For each level with an open group, hajzlKGrupovani holds its first record's row plus
			// 2; otherwise it holds −1. The second pass walks the same records with the same
			// two-row step. A record deeper than the previous one opens a group at its level, and
			// a record at level L closes every open group deeper than L over rows start − 2 to
			// radek − 1. For example, take a level-0 parent in rows 5–6, level-1 children in rows
			// 7–10, and the next level-0 record at row 11: the first child stores 9, and row 11
			// groups rows 7–10, left expanded.
			int[] hajzlKGrupovani = new int[pocUrovne];
			for (int i = 0; i < pocUrovne; i++) hajzlKGrupovani[i] = -1;
			radek = 3;
			foreach (var ouz in ns.data)
			{
				for (int i = pocUrovne - 1; i >= ouz[0].nodeLevel + 1; i--)
				{

					if (hajzlKGrupovani[i] != -1)
					{
						sheet.Cells.GroupRows(hajzlKGrupovani[i] - 2, radek - 1, false);
						hajzlKGrupovani[i] = -1;
					}
				}
				if (nodeLevelIndex < ouz[0].nodeLevel)
				{
					hajzlKGrupovani[(ouz[0].nodeLevel)] = radek + 2;
				}

				nodeLevelIndex = ouz[0].nodeLevel;
				radek = radek + 2;
			}
			// Groups still open at the end are closed up to the last row, but only for levels 2
			// and deeper.
			for (int i = 2; i < pocUrovne; i++)
			{
				if (hajzlKGrupovani[i] != -1) sheet.Cells.GroupRows(hajzlKGrupovani[i] - 2, radek - 1, false);
			}


			// Keeps rows 0–6 in view while scrolling: the title rows, the header record and the
			// stavba record.
			sheet.FreezePanes(7, 3, 7, 9);

		}


		/// <summary>
		/// Exportuj NastaveniTiskuFP do Excelu
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public ResultBinData Export(NastaveniTiskuFP data)
		{
			// Returns the xlsx bytes in Data. For a null argument or a plan with no records, this
			// method sets Error to NemazatLog instead and assigns no Data.
			ResultBinData rez = new ResultBinData();
			NastaveniTiskuFP n = data;
			if (n != null)
			{ //pro jistotu
				if (n.data.Count > 0)
				{ //pokud je co exportovat
					//Vytvor instanci objektu AsposeCellu + vynulování sešitu
					Nastav_licenci_ASPOSE();
					AsposeBook = new Workbook();
					// The new workbook's default sheet is removed, so the added sheet is the only
					// one, at index 0, where VytiskniSrealnouCenou writes.
					AsposeBook.Worksheets.Clear();

					//Vytvoř worksheet pro tisk
					AsposeBook.Worksheets.Add("Financni plan");


					//vytvor samotný Excel
					VytvorExcel(n);

					if (AsposeBook.Worksheets.Count > 0)
					{
						MemoryStream xlStream = new MemoryStream();
						AsposeBook.Save(xlStream, SaveFormat.Xlsx);

						//Převezmi data z excelu do pole
						byte[] file = new byte[xlStream.Length];
						// Save leaves the stream position at the end, so the stream is rewound
						// before the bytes are copied out.
						xlStream.Seek(0, System.IO.SeekOrigin.Begin);
						xlStream.Read(file, 0, file.Length);
						xlStream.Close();

						rez.Data = file;
					}
					else rez.Error = ResultBinDataErr.NemazatLog;
				}
				else rez.Error = ResultBinDataErr.NemazatLog;
			}
			else rez.Error = ResultBinDataErr.NemazatLog;
			return rez;
		}

		#region Metody
		#region Zakladni Metody
		/// <summary>
		/// Nastaví licenci Aspose
		/// </summary>
		protected void Nastav_licenci_ASPOSE()
		{
			// Loads the license from a resource of the assembly that holds Resource. Export calls
			// this before the workbook is created, since Aspose.Cells otherwise runs in evaluation
			// mode.
			Stream licence = Assembly.GetAssembly(typeof(Resource)).GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
			License lic = new License();
			lic.SetLicense(licence);
		}
		#endregion
		#endregion
	}
}

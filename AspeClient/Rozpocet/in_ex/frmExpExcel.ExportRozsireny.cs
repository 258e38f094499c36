/*
 * Builds one extended budget worksheet in AsposeBook for a single object node and, when
 * chBVcSoupisuObj is checked, links it into the Soupis summary sheet. ExportToExcelRozsireny reads
 * the CelaStruktura, Polozky and ZDodatku tables of the passed DataSet, plus a few server queries
 * run through varianta. It writes a header block in rows 1–7, column headings in rows 8–10 and
 * data from row 11 down. One running offset counts the rows written. Every section total is a
 * spreadsheet formula over the rows just written, so totals recalculate when unit prices are typed
 * in later. Form check boxes switch optional columns and rows, and HTPismenka supplies the column
 * letters used to build most cell addresses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Aspose.Cells;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeShared.Dodatky;

namespace AspeClient.Rozpocet.in_ex
{
	/// <summary>
	/// Popis shrnut pro frmExpExcel.
	/// </summary>
	public partial class frmExpExcel : AspeBaseForm
	{
		/// <summary>
		/// Adds a worksheet named wsName and fills it for the object whose kod is
		/// kod_zpracocavaneho_OBJEKTU. cisloListu does two jobs: it is the index used to address
		/// the new sheet, clamped to 0 when negative, and it places this object's row in Soupis at
		/// 10 + cisloListu. The caller must pass the index the new sheet actually gets in
		/// Worksheets. When chBVcSoupisuObj is on, Soupis must already exist, because rate cells
		/// link to its H6, H7 and H8. Nothing is returned; all output goes into the workbook.
		/// </summary>
		public void ExportToExcelRozsireny(DataSet dataSet, string wsName, int cisloListu, int kod_zpracocavaneho_OBJEKTU)
		{
			// Only the worksheet index is clamped. The Soupis row below still uses the raw
			// cisloListu, so for cisloListu -1 the data goes to Worksheets[0] but the Soupis row
			// is 9.
			int xx = cisloListu;
			if (xx < 0)
			{
				xx = 0;
			}
			// Sets the order of item, subitem and appendix rows: by znacka, or by por_cislo when
			// checkBox2 is checked. The type-14 section rows themselves are sorted by znacka
			// regardless of this setting.
			string strOrderby = "znacka ASC";
			if (checkBox2.Checked)
			{
				strOrderby = "por_cislo ASC";
			}
			// Worksheets.Add appends the sheet, but every later write goes through Worksheets[xx].
			// The two refer to the same sheet only when xx is the position the new sheet receives.
			this.AsposeBook.Worksheets.Add(wsName);
			object typStruktury = ((AspeServer.Interface.IZakazka)this.varianta.Parent).VratVlastnost("typ_struktury_obj");
			if (typStruktury is int)
			{
				Convert.ToInt32(typStruktury);
			}
			// Header block: A1 gets a fixed label, C1 the optional firm name and C2 the attachment
			// title. Column A of rows 4 to 6 gets captions whose values are filled in C and
			// HTPismenka[5] of the same rows.
			this.AsposeBook.Worksheets[xx].Cells["A1"].Value = "Aspe";
			this.AsposeBook.Worksheets[xx].Cells["A1"].SetStyle(this.styleHlavickaTucne1);
			// The firm line in C1 is left out when rbNetiknout is checked. Otherwise it comes from
			// the first row of the Provadi table (rBZestavby) or of the Utvar table (rbZKorene).
			// The chosen table must have at least one row, or Rows[0] throws.
			if (!this.rbNetiknout.Checked)
			{
				if (this.rBZestavby.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells["C1"].Value = "Firma: " + dataSet.Tables["Provadi"].Rows[0]["nazev"].ToString().Trim();
				}
				else if (this.rbZKorene.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells["C1"].Value = "Firma: " + dataSet.Tables["Utvar"].Rows[0]["nazev"].ToString().Trim();
				}
			}
			this.AsposeBook.Worksheets[xx].Cells["C2"].Value = StringResource.GetString("strPrilohaKF");
			this.AsposeBook.Worksheets[xx].Cells["C2"].SetStyle(this.styleHlavickaTucneCentr1);
			this.AsposeBook.Worksheets[xx].Cells["A4"].PutValue(StringResource.GetString("strStavbaDV"));
			this.AsposeBook.Worksheets[xx].Cells["A5"].Value = StringResource.GetString("strCisloANaz");
			this.AsposeBook.Worksheets[xx].Cells["A6"].Value = StringResource.GetString("strCisloNZRozp");
			// These protection permissions only take effect once Protect is called at the end of
			// the method, which happens when checkBox5 is checked.
			this.AsposeBook.Worksheets[xx].Protection.AllowSelectingLockedCell = true;
			this.AsposeBook.Worksheets[xx].Protection.AllowSelectingUnlockedCell = true;
			this.AsposeBook.Worksheets[xx].Protection.AllowSelectingUnlockedCell = true;
			this.AsposeBook.Worksheets[xx].Protection.AllowFormattingColumn = true;
			// Row 4 holds the building code in C and its name in column HTPismenka[5]. Rows 5 and
			// 6 use the same code/name column pair.
			this.AsposeBook.Worksheets[xx].Cells["C4"].Value = this.znacka_stavby;
			this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[5] + "4")].Value = this.nazev_stavby;
			// Finds the processed object as the CelaStruktura row with k_typ_uzlu 12 and the given
			// kod. If no such row exists, indexing [0] on the empty Select result throws
			// IndexOutOfRangeException.
			DataRow objektRow = dataSet.Tables["CelaStruktura"].Select("k_typ_uzlu=12 and kod=" + kod_zpracocavaneho_OBJEKTU.ToString())[0];
			int etapKod = 0;
			// k_predch of the object row is the kod of its parent node. When it is DBNull or not
			// numeric, TryParse fails and leaves etapKod at 0.
			int.TryParse(objektRow["k_predch"].ToString(), out etapKod);
			// Fetches znacka and nazev of the r_etapy_var record named by k_vety of the r_strom
			// row with k_typ_uzlu 12 and kod etapKod. If no such r_strom row exists, the query
			// returns no rows and the else branch is taken.
			DataSet etapaSet = this.varianta.ProvedPrikazVracejiciData("select top 1 znacka, nazev from r_etapy_var where kod = (select k_vety from r_strom where k_typ_uzlu=12 AND kod=" + etapKod + ")");
			// With a stage found, row 5 shows the stage and row 6 the object. Otherwise both rows
			// 5 and 6 show the object. Either way the layout from row 7 down is identical.
			if ((((etapaSet != null) && (etapaSet.Tables.Count > 0)) && ((etapaSet.Tables[0].Rows.Count > 0) && (etapaSet.Tables[0].Rows[0]["znacka"] != DBNull.Value))))
			{
				this.AsposeBook.Worksheets[xx].Cells["C5"].Value = etapaSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[5] + "5")].Value = etapaSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells["C6"].Value = objektRow["znacka"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[5] + "6")].Value = objektRow["nazev"].ToString().Trim();
				// Optional classification in row 7. cBZatridObj index 0, 1 or 2 picks the c_czcpa,
				// c_cpv or c_jkso table, joined to r_etapy_var on the object's kod. A7 gets a
				// caption only for these three indexes. C7 and D7 are filled only when the join
				// returns a row.
				if (this.chBZatrObj.Checked)
				{
					if (this.cBZatridObj.SelectedIndex == 0)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění CZ-CPA:";
						DataSet czcpaSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_czcpa cz inner join r_etapy_var et on cz.kod = et.k_czcpa where et.kod=" + objektRow["kod"]);
						if ((((czcpaSet != null) && (czcpaSet.Tables.Count > 0)) && (czcpaSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = czcpaSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = czcpaSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
					else if (this.cBZatridObj.SelectedIndex == 1)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění CPV:";
						DataSet cpvSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_cpv cz inner join r_etapy_var et on cz.kod = et.k_cpv where et.kod=" + objektRow["kod"]);
						if ((((cpvSet != null) && (cpvSet.Tables.Count > 0)) && (cpvSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = cpvSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = cpvSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
					else if (this.cBZatridObj.SelectedIndex == 2)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění JKSO:";
						DataSet jksoSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_jkso cz inner join r_etapy_var et on cz.kod = et.k_jkso where et.kod=" + objektRow["kod"]);
						if ((((jksoSet != null) && (jksoSet.Tables.Count > 0)) && (jksoSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = jksoSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = jksoSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
				}
				// Registers this object in Soupis at row 10 + cisloListu, so cisloListu 3 writes
				// row 13. Code goes in A and name in B, and A becomes a hyperlink to A1 of this
				// sheet. The sheet name is wrapped in single quotes so names with spaces still
				// resolve.
				if (this.chBVcSoupisuObj.Checked)
				{
					this.Soupis.Cells["A" + (10 + cisloListu).ToString()].Value = objektRow["znacka"].ToString().Trim();
					this.Soupis.Cells["B" + (10 + cisloListu).ToString()].Value = objektRow["nazev"].ToString().Trim();
					HyperlinkCollection hyperlinks = this.Soupis.Hyperlinks;
					// The address starts with # so the link targets a place inside this workbook.
					// The null display text keeps the cell's own text, and the last argument is
					// the screen tip naming the sheet.
					hyperlinks.Add("A" + (10 + cisloListu).ToString(), "A" + (10 + cisloListu).ToString(), "#'" + wsName.Trim() + "'!A1", null, "Odkaz na stranku objektu [" + wsName + "]");
					this.Soupis.Cells["B" + (10 + cisloListu).ToString()].SetStyle(this.styleText1);
					this.Soupis.Cells["A" + (10 + cisloListu).ToString()].SetStyle(this.styleText1);
				}
			}
			else
			{
				// No stage found: the object's code and name fill both row 5 and row 6. The
				// classification and Soupis steps that follow match the stage branch.
				this.AsposeBook.Worksheets[xx].Cells["C5"].Value = objektRow["znacka"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[5] + "5")].Value = objektRow["nazev"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells["C6"].Value = objektRow["znacka"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[5] + "6")].Value = objektRow["nazev"].ToString().Trim();
				if (this.chBZatrObj.Checked)
				{
					if (this.cBZatridObj.SelectedIndex == 0)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění CZ-CPA:";
						DataSet czcpaSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_czcpa cz inner join r_etapy_var et on cz.kod = et.k_czcpa where et.kod=" + objektRow["kod"]);
						if ((((czcpaSet != null) && (czcpaSet.Tables.Count > 0)) && (czcpaSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = czcpaSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = czcpaSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
					else if (this.cBZatridObj.SelectedIndex == 1)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění CPV:";
						DataSet cpvSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_cpv cz inner join r_etapy_var et on cz.kod = et.k_cpv where et.kod=" + objektRow["kod"]);
						if ((((cpvSet != null) && (cpvSet.Tables.Count > 0)) && (cpvSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = cpvSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = cpvSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
					else if (this.cBZatridObj.SelectedIndex == 2)
					{
						this.AsposeBook.Worksheets[xx].Cells["A7"].Value = "Zatřídění JKSO:";
						DataSet jksoSet = this.varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_jkso cz inner join r_etapy_var et on cz.kod = et.k_jkso where et.kod=" + objektRow["kod"]);
						if ((((jksoSet != null) && (jksoSet.Tables.Count > 0)) && (jksoSet.Tables[0].Rows.Count > 0)))
						{
							this.AsposeBook.Worksheets[xx].Cells["C7"].Value = jksoSet.Tables[0].Rows[0]["znacka"].ToString().Trim();
							this.AsposeBook.Worksheets[xx].Cells["D7"].Value = jksoSet.Tables[0].Rows[0]["nazev"].ToString().Trim();
						}
					}
				}
				// Same Soupis registration as in the stage branch: code, name and an internal
				// hyperlink in row 10 + cisloListu.
				if (this.chBVcSoupisuObj.Checked)
				{
					this.Soupis.Cells["A" + (10 + cisloListu).ToString()].Value = objektRow["znacka"].ToString().Trim();
					this.Soupis.Cells["B" + (10 + cisloListu).ToString()].Value = objektRow["nazev"].ToString().Trim();
					HyperlinkCollection hyperlinks2 = this.Soupis.Hyperlinks;
					hyperlinks2.Add("A" + (10 + cisloListu).ToString(), "A" + (10 + cisloListu).ToString(), "#'" + wsName.Trim() + "'!A1", null, "Odkaz na stranku objektu [" + wsName + "]");
					this.Soupis.Cells["A" + (10 + cisloListu).ToString()].SetStyle(this.styleText1);
					this.Soupis.Cells["B" + (10 + cisloListu).ToString()].SetStyle(this.styleText1);
				}
			}
			// Styles the whole C4:E7 value block once all header values are written. FgVsechno is
			// the StyleFlag that selects which style attributes ApplyStyle copies onto the range.
			this.AsposeBook.Worksheets[xx].Cells.CreateRange("C4", "E7").ApplyStyle(this.styleHlavickaTucne1, this.FgVsechno);
			// Column headings span rows 8 and 9. Single headings merge their two cells vertically,
			// and row 10 numbers the columns. A10 gets "1" here and the rest follow further down.
			this.AsposeBook.Worksheets[xx].Cells["A8"].Value = StringResource.GetString("strPOrad") + "\n" + StringResource.GetString("strCPol");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange("A8", "A9").Merge();
			this.AsposeBook.Worksheets[xx].Cells["A10"].Value = "1";
			// Column B carries the price system only when chBCenSoustava is checked. The code,
			// variant, name, unit and quantity columns are addressed through HTPismenka[3] to [7].
			if (this.chBCenSoustava.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells["B8"].Value = "cenová\nsoustava";
				this.AsposeBook.Worksheets[xx].Cells.CreateRange("B8", "B9").Merge();
			}
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[3].ToString() + "8"].Value = StringResource.GetString("strKod") + "\n" + StringResource.GetString("strPolozky");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[3].ToString() + "8", this.HTPismenka[3].ToString() + "9").Merge();
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[4].ToString() + "8"].Value = "Varianta\n" + StringResource.GetString("strPolozky");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[4].ToString() + "8", this.HTPismenka[4].ToString() + "9").Merge();
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + "8"].Value = StringResource.GetString("strItemName");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[5].ToString() + "8", this.HTPismenka[5].ToString() + "9").Merge();
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[6].ToString() + "8"].Value = StringResource.GetString("strJednotka");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[6].ToString() + "8", this.HTPismenka[6].ToString() + "9").Merge();
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + "8"].Value = StringResource.GetString("strPocet") + "\n" + StringResource.GetString("strjednotekjednotek");
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[7].ToString() + "8", this.HTPismenka[7].ToString() + "9").Merge();
			// The price heading merges HTPismenka[8] and [9] across row 8 only. Row 9 then splits
			// it into the unit price caption and the total caption.
			this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[8].ToString() + "8", this.HTPismenka[9].ToString() + "8").Merge();
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + "8"].Value = StringResource.GetString("strCenaVelka");
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + "9"].Value = StringResource.GetString("strJednotkova");
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + "9"].Value = StringResource.GetString("strCelkemMale");
			// Rate (HTPismenka[12]) and tax (HTPismenka[13]) headings are written only with
			// chBVcSoupisuObj. Both columns are hidden at the end of the method, but their
			// formulas still calculate and feed Soupis and the section tax sums.
			if (this.chBVcSoupisuObj.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + "8"].Value = "Sazba";
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + "9"].Value = "DPH";
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + "8"].Value = "DPH";
			}
			// Weight and debris block: the pairs HTPismenka[14]–[15] and [16]–[17] each get a
			// heading merged across row 8, with unit and total captions in row 9. Rows 8 to 10 of
			// these columns are then centered, because that range lies outside the A8 range styled
			// later.
			if (this.chBHmotnostSute.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + "8"].Value = "HMOTNOST";
				this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[14].ToString() + "8", this.HTPismenka[15].ToString() + "8").Merge();
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + "9"].Value = "jednotková";
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + "9"].Value = "celkem";
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + "8"].Value = "SUTĚ";
				this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[16].ToString() + "8", this.HTPismenka[17].ToString() + "8").Merge();
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + "9"].Value = "jednotková";
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + "9"].Value = "celkem";
				this.AsposeBook.Worksheets[xx].Cells.CreateRange(this.HTPismenka[14].ToString() + "8", this.HTPismenka[17].ToString() + "10").ApplyStyle(this.styleTextCentr1, this.FgVsechno);
			}
			// B10 to H10 are fixed addresses numbered 2 to 8, so this numbering does not follow
			// HTPismenka.
			this.AsposeBook.Worksheets[xx].Cells["B10"].Value = "2";
			this.AsposeBook.Worksheets[xx].Cells["C10"].Value = "3";
			this.AsposeBook.Worksheets[xx].Cells["D10"].Value = "4";
			this.AsposeBook.Worksheets[xx].Cells["E10"].Value = "5";
			this.AsposeBook.Worksheets[xx].Cells["F10"].Value = "6";
			this.AsposeBook.Worksheets[xx].Cells["G10"].Value = "7";
			this.AsposeBook.Worksheets[xx].Cells["H10"].Value = "8";
			// cisloSloupce continues the numbering for optional columns. It starts at 9 without
			// chBCenSoustava, or at 10 with it, after I10 gets 9. With both options on, the four
			// weight/debris columns are numbered 10, 11, 12 and 13.
			int cisloSloupce = 9;
			if (this.chBCenSoustava.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells["I10"].Value = "9";
				cisloSloupce++;
			}
			if (this.chBHmotnostSute.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14] + "10"].Value = cisloSloupce++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15] + "10"].Value = cisloSloupce++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16] + "10"].Value = cisloSloupce++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17] + "10"].Value = cisloSloupce++;
			}
			// Centers and borders the heading block from A8 to HTPismenka[9] in row 10, then fits
			// the heading row heights to the wrapped two-line captions.
			this.AsposeBook.Worksheets[xx].Cells.CreateRange("A8", this.HTPismenka[9].ToString() + "10").ApplyStyle(this.styleTextCentr1, this.FgVsechno);
			this.AsposeBook.Worksheets[xx].AutoFitRow(8);
			this.AsposeBook.Worksheets[xx].AutoFitRow(9);
			// Freezes the first 10 rows, the whole heading area, with no frozen columns. The cell
			// argument moves to HTPismenka[17] when the weight columns are shown.
			if (this.chBHmotnostSute.Checked)
			{
				this.AsposeBook.Worksheets[xx].FreezePanes(this.HTPismenka[17].ToString() + "11", 10, 0);
			}
			else
			{
				this.AsposeBook.Worksheets[xx].FreezePanes(this.HTPismenka[10].ToString() + "11", 10, 0);
			}
			Convert.ToInt32(objektRow["k_kod"]);
			// Each CelaStruktura row with k_typ_uzlu 14 becomes a section, sorted by znacka. The
			// filter is on node type alone, so the DataSet passed in decides which sections
			// appear. OriginalRows lists original row versions, so rows added since the last
			// AcceptChanges are not included.
			DataView uzlyView = new DataView(dataSet.Tables["CelaStruktura"], "k_typ_uzlu = 14", "znacka ASC", DataViewRowState.OriginalRows);
			// Row layout state: firstRow is the first data row, 11, and offset counts the rows
			// written after it. The current sheet row is always firstRow + offset.
			int firstRow = 11;
			int offset = 0;
			// Formula strings built up while writing. celkem and dph collect the section totals,
			// vice and mene the appendix subtotals, dodatky the sum of those two, and total the
			// final sum. Each pair keeps the result column HTPismenka[9] and the tax column
			// HTPismenka[13] in step.
			string celkemFormula = string.Empty;
			string dphFormula = string.Empty;
			string viceFormula = string.Empty;
			string totalFormula = string.Empty;
			string viceDphFormula = string.Empty;
			string totalDphFormula = string.Empty;
			string meneFormula = string.Empty;
			string meneDphFormula = string.Empty;
			string dodatkyFormula = string.Empty;
			string dodatkyDphFormula = string.Empty;
			// The grand-total formulas start as "=" only when there is at least one section. With
			// no sections they stay empty.
			if (uzlyView.Count > 0)
			{
				celkemFormula = "=";
				dphFormula = "=";
			}
			// Each section writes, in order: a bold header row with the node's code in C and its
			// name, its items and subitems, a gray total row, and one blank row before the next
			// section.
			foreach (DataRowView uzel in uzlyView)
			{
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = uzel["nazev"];
				this.AsposeBook.Worksheets[xx].Cells["C" + (firstRow + offset).ToString()].Value = uzel["znacka"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells["C" + (firstRow + offset).ToString()].SetStyle(this.styleTextTucne1);
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleTextTucne1);
				// Items of this section are the Polozky rows whose k_predch equals the node's
				// k_kod, ordered by strOrderby.
				DataView polozkyView = new DataView(dataSet.Tables["Polozky"], "k_predch = " + uzel["k_kod"], strOrderby, DataViewRowState.OriginalRows);
				polozkyView.Sort = strOrderby;
				this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), (this.HTPismenka[9].ToString() + (firstRow + offset).ToString())).ApplyStyle(this.styleTextTucne1, this.FgVsechno);
				// Moves past the header row. firstItemRow records where the section's SUM range
				// starts; for the first section the header is at row 11, so firstItemRow is 12.
				offset++;
				int firstItemRow = firstRow + offset;
				foreach (DataRowView polozka in polozkyView)
				{
					string dphRowFormula;
					// The name goes through RozdelNazev. The description is appended on a second
					// line of the same cell only when it is not blank after trimming.
					string nazev = this.RozdelNazev(polozka["nazev"]).ToString();
					string popis = polozka["popis"].ToString();
					this.AsposeBook.Worksheets[xx].Cells["A" + (firstRow + offset).ToString()].Value = polozka["por_cislo"];
					if (this.chBCenSoustava.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells["B" + (firstRow + offset).ToString()].Value = polozka["cenova_soustava"].ToString().Trim();
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[3].ToString() + (firstRow + offset).ToString()].Value = polozka["znacka"].ToString().Trim();
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[4].ToString() + (firstRow + offset).ToString()].Value = polozka["varianta"].ToString().Trim();
					if (popis.Trim() != "")
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = nazev + "\n" + popis;
					}
					else
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = nazev;
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].GetStyle().IsTextWrapped = true;
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[6].ToString() + (firstRow + offset).ToString()].Value = polozka["MJ"];
					// The quantity goes to HTPismenka[7] through PutValue, which keeps the DataRow
					// value's numeric type, and gets styleMN.
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].PutValue(polozka["mnozstvi_puv"]);
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					// Unit price column: left empty when checkBox1 is checked, otherwise filled
					// with cena_mena (checkBoxVMene) or cena. The price cell gets its style either
					// way. A blank price makes the row total compute to 0 until a price is entered
					// in the sheet.
					if (!this.checkBox1.Checked)
					{
						if (this.checkBoxVMene.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].PutValue(polozka["cena_mena"]);
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = polozka["cena"];
						}
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleJOCOdemknute1, this.Fg);
					// Row total = ROUND(unit price × quantity, ZaokrouhliOCCelkovu). For example,
					// 3 units at 100.456 with 2 decimal places give ROUND(301.368, 2) = 301.37.
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = "=ROUND((" + this.HTPismenka[8].ToString() + (firstRow + offset).ToString() + "*" + this.HTPismenka[7].ToString() + (firstRow + offset).ToString() + ")," + this.ZaokrouhliOCCelkovu + ")";
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleCelkem);
					// Weight and debris: the unit values JHM1 and JHM2 go to HTPismenka[14] and
					// [16]. The totals in [15] and [17] are unrounded formulas, quantity × unit
					// value, so 4 units at 0.25 give 1.
					if (this.chBHmotnostSute.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].PutValue(polozka["JHM1"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].PutValue(polozka["JHM2"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[14].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[16].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					}
					// AutoFitRow takes a zero-based row index, so sheet row firstRow + offset is
					// index firstRow + offset - 1.
					this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
					// The rate cell links to Soupis: typ_sazby 0 reads H6, 1 reads H7 and any
					// other value reads H8. Tax is then rate / 100 × row total, so a rate of 21 on
					// a total of 1000 gives 210.
					if (this.chBVcSoupisuObj.Checked)
					{
						if (GlobalObj.VratJakoIntIDBnull(polozka["typ_sazby"]) == 0)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H6";
						}
						else if (GlobalObj.VratJakoIntIDBnull(polozka["typ_sazby"]) == 1)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H7";
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H8";
						}
						dphRowFormula = "=" + this.HTPismenka[12].ToString() + (firstRow + offset).ToString() + "/100*" + this.HTPismenka[9].ToString() + (firstRow + offset).ToString();
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dphRowFormula;
					}
					// Columns A to HTPismenka[6] of an item row get the plain text style. Subitem
					// rows use the italic style for the same range.
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleText1, this.FgVsechno);
					// Optional measurement row. vymera holds XML that Znacky.XMLVratText turns
					// into text with ZaokrouhliMnozstvi2 decimal places. Any exception while
					// converting blanks the text, and blank text adds no row.
					if (this.chBVykazVymer.Checked)
					{
						Znacky znacky = new Znacky();
						znacky.PocetDesetinnychMist = this.ZaokrouhliMnozstvi2;
						string vymera = polozka["vymera"].ToString();
						if (vymera.Length > 0)
						{
							try
							{
								vymera = znacky.XMLVratText(vymera);
							}
							catch (Exception)
							{
								vymera = "";
							}
						}
						if (vymera.Trim() != string.Empty)
						{
							// The measurement text takes its own row below the item, in the name
							// column only. PutValue with false stores it as plain text, without
							// number or date conversion.
							offset++;
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].GetStyle().IsTextWrapped = true;
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(vymera, false);
							this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
						}
					}
					// The specification row is added whenever chBTechnSpecif is checked, even when
					// specifikace is empty. PutValue with true lets Aspose.Cells convert text that
					// looks numeric.
					if (this.chBTechnSpecif.Checked)
					{
						offset++;
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(polozka["specifikace"].ToString().Trim(), true);
						this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
					}
					// Moves past the item and any extra rows to where its first subitem goes.
					offset++;
					// Subitems are Polozky rows whose k_predch is this item's k_kod. No recursion
					// follows, so only this second level is written.
					DataView podpolozkyView = new DataView(dataSet.Tables["Polozky"], "k_predch = " + polozka["k_kod"], strOrderby, DataViewRowState.OriginalRows);
					podpolozkyView.Sort = strOrderby;
					foreach (DataRowView podpolozka in podpolozkyView)
					{
						this.AsposeBook.Worksheets[xx].Cells["A" + (firstRow + offset).ToString()].Value = podpolozka["por_cislo"];
						if (this.chBCenSoustava.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells["B" + (firstRow + offset).ToString()].Value = podpolozka["cenova_soustava"].ToString().Trim();
						}
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[3].ToString() + (firstRow + offset).ToString()].Value = podpolozka["znacka"].ToString().Trim();
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[4].ToString() + (firstRow + offset).ToString()].Value = podpolozka["varianta"].ToString().Trim();
						// Unlike items, a subitem always gets the newline and the description,
						// even when the description is empty.
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = this.RozdelNazev(podpolozka["nazev"]).ToString() + "\n" + podpolozka["popis"].ToString();
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[6].ToString() + (firstRow + offset).ToString()].Value = podpolozka["MJ"];
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].Value = podpolozka["mnozstvi_puv"];
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						if (!this.checkBox1.Checked)
						{
							if (this.checkBoxVMene.Checked)
							{
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = podpolozka["cena_mena"];
							}
							else
							{
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = podpolozka["cena"];
							}
						}
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleJOCOdemknute1, this.Fg);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = "=ROUND(" + this.HTPismenka[8].ToString() + (firstRow + offset).ToString() + "*" + this.HTPismenka[7].ToString() + (firstRow + offset).ToString() + "," + this.ZaokrouhliOCCelkovu + ")";
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleCelkem);
						if (this.chBHmotnostSute.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].PutValue(podpolozka["JHM1"]);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].PutValue(podpolozka["JHM2"]);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[14].ToString(), System.Convert.ToString(firstRow + offset) });
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[16].ToString(), System.Convert.ToString(firstRow + offset) });
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						}
						this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
						if (this.chBVcSoupisuObj.Checked)
						{
							if (GlobalObj.VratJakoIntIDBnull(podpolozka["typ_sazby"]) == 0)
							{
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H6";
							}
							else if (GlobalObj.VratJakoIntIDBnull(podpolozka["typ_sazby"]) == 1)
							{
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H7";
							}
							else
							{
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H8";
							}
							dphRowFormula = "=" + this.HTPismenka[12].ToString() + (firstRow + offset).ToString() + "/100*" + this.HTPismenka[9].ToString() + (firstRow + offset).ToString();
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dphRowFormula;
						}
						// The italic style marks subitem rows in columns A to HTPismenka[6].
						this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextItalic1, this.FgVsechno);
						// Subitems get the same measurement and specification rows as items, each
						// moving offset down by one row.
						if (this.chBVykazVymer.Checked)
						{
							Znacky znacky2 = new Znacky();
							znacky2.PocetDesetinnychMist = this.ZaokrouhliMnozstvi2;
							string vymeraPodpolozky = podpolozka["vymera"].ToString();
							if (vymeraPodpolozky.Length > 0)
							{
								try
								{
									vymeraPodpolozky = znacky2.XMLVratText(vymeraPodpolozky);
								}
								catch (Exception)
								{
									vymeraPodpolozky = "";
								}
							}
							if (vymeraPodpolozky.Trim() != string.Empty)
							{
								offset++;
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
								this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(vymeraPodpolozky, false);
								this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
							}
						}
						if (this.chBTechnSpecif.Checked)
						{
							offset++;
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(podpolozka["specifikace"].ToString().Trim(), true);
							this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
						}
						// Next row, used by the following subitem or, after the last one, by the
						// next item or the section total.
						offset++;
					}
				}
				// The section total row repeats the node's code and name. The gray bold style
				// reaches HTPismenka[17] when weight columns are shown, otherwise HTPismenka[9].
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = uzel["nazev"].ToString().Trim();
				this.AsposeBook.Worksheets[xx].Cells["C" + (firstRow + offset).ToString()].Value = uzel["znacka"].ToString().Trim();
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				// The SUM covers firstItemRow to the row above, including measurement and
				// specification rows whose total cell is empty. For example, header 11, one item
				// at 12 and a measurement row at 13 give a total at row 14 summing rows 12–13.
				// Without items both total cells stay empty and count as 0 in the grand total.
				if (polozkyView.Count > 0)
				{
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = "=SUM(" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstItemRow) + ":" + this.HTPismenka[9].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")";
					// The tax sum is rounded to ZaokrouhliOCCelkovu places. The price SUM adds row
					// totals that were each rounded already.
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = "=Round(SUM(" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstItemRow) + ":" + this.HTPismenka[13].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")," + this.ZaokrouhliOCCelkovu.ToString() + ")";
				}
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				// Adds this section's total cells to the grand-total formulas. Sections ending at
				// rows 14 and 20 give "=+…14+…20"; a unary + after = is accepted in spreadsheet
				// formulas.
				celkemFormula = celkemFormula + "+" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstRow + offset);
				dphFormula = dphFormula + "+" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstRow + offset);
				// Two steps: past the total row and over one blank separator row.
				offset++;
				offset++;
			}
			// Grand total row of the budget sections, placed right after the last separator.
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strCelkemDlouhe");
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = celkemFormula;
			this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dphFormula;
			// Without the appendix block (checkBox4 unchecked), Soupis row 10 + cisloListu links
			// to this grand total: C the price, D the tax and E = C + D. With checkBox4 the same
			// three cells are written later from the final total instead.
			if ((!this.checkBox4.Checked && this.chBVcSoupisuObj.Checked))
			{
				this.Soupis.Cells["C" + (10 + cisloListu).ToString()].Formula = string.Concat(new object[] { "='", wsName.ToString(), "'!", this.HTPismenka[9].ToString(), firstRow + offset });
				this.Soupis.Cells["D" + (10 + cisloListu).ToString()].Formula = string.Concat(new object[] { "='", wsName.ToString(), "'!", this.HTPismenka[13].ToString(), firstRow + offset });
				this.Soupis.Cells["D" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
				this.Soupis.Cells["C" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
				this.Soupis.Cells["E" + (10 + cisloListu).ToString()].Formula = "=C" + (10 + cisloListu).ToString() + "+D" + (10 + cisloListu).ToString();
				this.Soupis.Cells["E" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
			}
			// totalFormula starts from the grand total row. The appendix branch appends the
			// appendix total to it before writing the final total.
			totalFormula = "=" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstRow + offset);
			totalDphFormula = "=" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstRow + offset);
			if (this.chBHmotnostSute.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
			}
			else
			{
				this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
			}
			// Leaves one blank row between the grand total and the appendix block.
			offset++;
			offset++;
			// Appendix block from ZDodatku: a strOstatniVeVyk caption row and a strVicePrace
			// subsection of rows with positive mnozstvi. Then a strmenePrace subsection of rows
			// with negative mnozstvi, each subsection with its own subtotal. Their sum and a final
			// total with the grand total follow. Rows whose mnozstvi is exactly 0 appear in
			// neither subsection.
			if (this.checkBox4.Checked)
			{
				this.AsposeBook.Worksheets[xx].Cells["A" + (firstRow + offset).ToString()].Value = StringResource.GetString("strOstatniVeVyk");
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucne1, this.FgVsechno);
				}
				offset++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strVicePrace");
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucne1, this.FgVsechno);
				}
				offset++;

				// firstDodatekRow marks the first row of this subsection's SUM range.
				DataView zDView = new DataView(dataSet.Tables["ZDodatku"], "mnozstvi>0", strOrderby, DataViewRowState.OriginalRows);
				zDView.Sort = strOrderby;
				int firstDodatekRow = firstRow + offset;
				// Each appendix row fills the same columns as an item. The name goes through
				// RozdelNazev without a description, and the quantity comes from mnozstvi rather
				// than mnozstvi_puv.
				foreach (DataRowView dodatek in zDView)
				{
					this.AsposeBook.Worksheets[xx].Cells["A" + (firstRow + offset).ToString()].Value = dodatek["por_cislo"];
					if (this.chBCenSoustava.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells["B" + (firstRow + offset).ToString()].Value = dodatek["cenova_soustava"].ToString().Trim();
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[3].ToString() + (firstRow + offset).ToString()].Value = dodatek["znacka"].ToString().Trim();
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[4].ToString() + (firstRow + offset).ToString()].Value = dodatek["varianta"].ToString().Trim();
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = this.RozdelNazev(dodatek["nazev"]);
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[6].ToString() + (firstRow + offset).ToString()].Value = dodatek["MJ"];
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].Value = dodatek["mnozstvi"];
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					if (!this.checkBox1.Checked)
					{
						if (this.checkBoxVMene.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = dodatek["cena_mena"];
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = dodatek["cena"];
						}
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleJOCOdemknute1, this.Fg);
					// Same rounding as for items, with the factors in the other order:
					// ROUND(quantity × unit price, ZaokrouhliOCCelkovu).
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = "=ROUND(" + this.HTPismenka[7].ToString() + (firstRow + offset).ToString() + "*" + this.HTPismenka[8].ToString() + (firstRow + offset).ToString() + "," + this.ZaokrouhliOCCelkovu + ")";
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleCelkem);
					// Here the specification goes into column HTPismenka[10] of the same row
					// instead of a row of its own, so it does not move offset.
					if (this.chBTechnSpecif.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[10].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["specifikace"].ToString().Trim(), true);
					}
					if (this.chBHmotnostSute.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["JHM1"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["JHM2"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[14].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[16].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					}
					// Same rate link to Soupis H6, H7 or H8 by typ_sazby, and the same tax formula
					// rate / 100 × row total as for items.
					if (this.chBVcSoupisuObj.Checked)
					{
						if (GlobalObj.VratJakoIntIDBnull(dodatek["typ_sazby"]) == 0)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H6";
						}
						else if (GlobalObj.VratJakoIntIDBnull(dodatek["typ_sazby"]) == 1)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H7";
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H8";
						}
						string dphRowFormula = "=" + this.HTPismenka[12].ToString() + (firstRow + offset).ToString() + "/100*" + this.HTPismenka[9].ToString() + (firstRow + offset).ToString();
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dphRowFormula;
					}
					// uroven 1 gives the plain style and any other level the italic style, also on
					// the specification cell. Convert.ToInt32 throws InvalidCastException when
					// uroven is DBNull.
					if (System.Convert.ToInt32(dodatek["uroven"]) == 1)
					{
						if (this.chBTechnSpecif.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[10].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleText1);
						}
						this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleText1, this.FgVsechno);
					}
					else
					{
						if (this.chBTechnSpecif.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[10].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleTextItalic1);
						}
						this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextItalic1, this.FgVsechno);
					}
					this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
					// Measurement rows work as for items: the XML is converted, failures blank it,
					// and only non-blank text adds a row.
					if (this.chBVykazVymer.Checked)
					{
						Znacky znacky3 = new Znacky();
						znacky3.PocetDesetinnychMist = this.ZaokrouhliMnozstvi2;
						string vymera = dodatek["vymera"].ToString();
						if (vymera.Length > 0)
						{
							try
							{
								vymera = znacky3.XMLVratText(vymera);
							}
							catch (Exception)
							{
								vymera = "";
							}
						}
						if (vymera.Trim() != string.Empty)
						{
							offset++;
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(vymera, false);
							this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
						}
					}
					offset++;
				}
				// Subtotal: a SUM over this subsection's rows, or a literal 0 in both columns when
				// the subsection has no rows. The later additions therefore always reference a
				// numeric cell.
				if (zDView.Count > 0)
				{
					viceFormula = "=SUM(" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstDodatekRow) + ":" + this.HTPismenka[9].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")";
					viceDphFormula = "=SUM(" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstDodatekRow) + ":" + this.HTPismenka[13].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")";
				}
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strVicePraceCelk");
				if (zDView.Count > 0)
				{
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = viceFormula;
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = viceDphFormula;
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Value = 0;
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Value = 0;
				}
				// dodatkyFormula starts with the positive subtotal's cell. The negative subtotal's
				// cell is appended once that row is known.
				dodatkyFormula = "=" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstRow + offset);
				dodatkyDphFormula = "=" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstRow + offset);
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				// Caption row for the negative-quantity subsection.
				offset++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strmenePrace");
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				offset++;
				// Reuses zDView for rows with negative mnozstvi. Their row totals come out
				// negative, so adding the two subtotals nets them: +5000 and −1200 give 3800.
				zDView = new DataView(dataSet.Tables["ZDodatku"], "mnozstvi<0", strOrderby, DataViewRowState.OriginalRows);
				zDView.Sort = strOrderby;
				firstDodatekRow = firstRow + offset;
				// Same per-row writing as the positive subsection, including specification in
				// HTPismenka[10], weight formulas, rate link and level-based style.
				foreach (DataRowView dodatek in zDView)
				{
					this.AsposeBook.Worksheets[xx].Cells["A" + (firstRow + offset).ToString()].Value = dodatek["por_cislo"];
					if (this.chBCenSoustava.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells["B" + (firstRow + offset).ToString()].Value = dodatek["cenova_soustava"].ToString().Trim();
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[3].ToString() + (firstRow + offset).ToString()].Value = dodatek["znacka"].ToString().Trim();
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[4].ToString() + (firstRow + offset).ToString()].Value = dodatek["varianta"].ToString().Trim();
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = this.RozdelNazev(dodatek["nazev"]);
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[6].ToString() + (firstRow + offset).ToString()].Value = dodatek["MJ"];
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].Value = dodatek["mnozstvi"];
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[7].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					if (!this.checkBox1.Checked)
					{
						if (this.checkBoxVMene.Checked)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = dodatek["cena_mena"];
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].Value = dodatek["cena"];
						}
					}
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[8].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleJOCOdemknute1, this.Fg);
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = "=ROUND(" + this.HTPismenka[7].ToString() + (firstRow + offset).ToString() + "*" + this.HTPismenka[8].ToString() + (firstRow + offset).ToString() + "," + this.ZaokrouhliOCCelkovu + ")";
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleCelkem);
					if (this.chBTechnSpecif.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[10].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["specifikace"].ToString().Trim(), true);
					}
					if (this.chBHmotnostSute.Checked)
					{
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["JHM1"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[14].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].PutValue(dodatek["JHM2"]);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[16].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[14].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[15].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].Formula = string.Concat(new object[] { "=", this.HTPismenka[7].ToString(), System.Convert.ToString(firstRow + offset), "*", this.HTPismenka[16].ToString(), System.Convert.ToString(firstRow + offset) });
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[17].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleMN);
					}
					if (this.chBVcSoupisuObj.Checked)
					{
						if (GlobalObj.VratJakoIntIDBnull(dodatek["typ_sazby"]) == 0)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H6";
						}
						else if (GlobalObj.VratJakoIntIDBnull(dodatek["typ_sazby"]) == 1)
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H7";
						}
						else
						{
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[12].ToString() + (firstRow + offset).ToString()].Formula = "='" + this.Soupis.Name.ToString().Trim() + "'!H8";
						}
						string dphRowFormula = "=" + this.HTPismenka[12].ToString() + (firstRow + offset).ToString() + "/100*" + this.HTPismenka[9].ToString() + (firstRow + offset).ToString();
						this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dphRowFormula;
					}
					if (System.Convert.ToInt32(dodatek["uroven"]) == 1)
					{
						this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleText1, this.FgVsechno);
					}
					else
					{
						this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[6].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextItalic1, this.FgVsechno);
					}
					this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
					if (this.chBVykazVymer.Checked)
					{
						Znacky znacky4 = new Znacky();
						znacky4.PocetDesetinnychMist = this.ZaokrouhliMnozstvi2;
						string vymera = dodatek["vymera"].ToString();
						if (vymera.Length > 0)
						{
							try
							{
								vymera = znacky4.XMLVratText(vymera);
							}
							catch (Exception)
							{
								vymera = "";
							}
						}
						if (vymera.Trim() != string.Empty)
						{
							offset++;
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].SetStyle(this.styleVymer);
							this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].PutValue(vymera, false);
							this.AsposeBook.Worksheets[xx].AutoFitRow((firstRow + offset) - 1);
						}
					}
					offset++;
				}
				if (zDView.Count > 0)
				{
					meneFormula = "=SUM(" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstDodatekRow) + ":" + this.HTPismenka[9].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")";
					meneDphFormula = "=SUM(" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstDodatekRow) + ":" + this.HTPismenka[13].ToString() + System.Convert.ToString((firstRow + offset) - 1) + ")";
				}
				// Subtotal of the negative rows, or 0 in both columns when there are none.
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strMenePraceCelke");
				if (zDView.Count > 0)
				{
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = meneFormula;
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = meneDphFormula;
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Value = 0;
					this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Value = 0;
				}
				// Appends the negative subtotal, giving for example "=…40+…52" for subtotals at
				// rows 40 and 52.
				dodatkyFormula = dodatkyFormula + "+" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstRow + offset);
				dodatkyDphFormula = dodatkyDphFormula + "+" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstRow + offset);
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				offset++;
				// Appendix total row. Its cell is then added to totalFormula, giving grand total +
				// appendix total.
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strTotal");
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = dodatkyFormula;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = dodatkyDphFormula;
				totalFormula = totalFormula + "+" + this.HTPismenka[9].ToString() + System.Convert.ToString(firstRow + offset);
				totalDphFormula = totalDphFormula + "+" + this.HTPismenka[13].ToString() + System.Convert.ToString(firstRow + offset);
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				// One blank row, then the final total line, which uses the same strTotal caption.
				offset++;
				offset++;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[5].ToString() + (firstRow + offset).ToString()].Value = StringResource.GetString("strTotal");
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[9].ToString() + (firstRow + offset).ToString()].Formula = totalFormula;
				this.AsposeBook.Worksheets[xx].Cells[this.HTPismenka[13].ToString() + (firstRow + offset).ToString()].Formula = totalDphFormula;
				// With the appendix block, Soupis links to this final total instead of the grand
				// total: C the price, D the tax and E = C + D.
				if (this.chBVcSoupisuObj.Checked)
				{
					this.Soupis.Cells["C" + (10 + cisloListu).ToString()].Formula = string.Concat(new object[] { "='", wsName.ToString(), "'!", this.HTPismenka[9].ToString(), firstRow + offset });
					this.Soupis.Cells["D" + (10 + cisloListu).ToString()].Formula = string.Concat(new object[] { "='", wsName.ToString(), "'!", this.HTPismenka[13].ToString(), firstRow + offset });
					this.Soupis.Cells["D" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
					this.Soupis.Cells["C" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
					this.Soupis.Cells["E" + (10 + cisloListu).ToString()].Formula = "=C" + (10 + cisloListu).ToString() + "+D" + (10 + cisloListu).ToString();
					this.Soupis.Cells["E" + (10 + cisloListu).ToString()].SetStyle(this.styleCelkem);
				}
				if (this.chBHmotnostSute.Checked)
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[17].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
				else
				{
					this.AsposeBook.Worksheets[xx].Cells.CreateRange("A" + (firstRow + offset).ToString(), this.HTPismenka[9].ToString() + (firstRow + offset).ToString()).ApplyStyle(this.styleTextTucneGrayBack1, this.FgVsechno);
				}
			}
			// Column widths are set in order from column 0, with sloupec counting columns. Without
			// chBCenSoustava the widths are 6, 15, 18, 75, 9, 12, 14, 14. With it, a 20-wide
			// column is inserted at index 1 and the 18 becomes 12, so the 75-wide column moves
			// from index 3 to 4. The weight option adds four more 14-wide columns.
			int sloupec = 0;
           
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 6.0;
            if (this.chBCenSoustava.Checked)
            {
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 20.0;
            }
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 15.0;
            if (!this.chBCenSoustava.Checked)
            {
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 18.0;
            }
            else
            {
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 12.0;
            }
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 75.0;
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 9.0;
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 12.0;
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
            this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
            if (this.chBHmotnostSute.Checked)
            {
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
                this.AsposeBook.Worksheets[xx].Cells.Columns[sloupec++].Width = 14.0;
            }
			// The rate and tax columns are hidden on every call, whatever the options. Their
			// formulas still calculate, so Soupis links and section tax totals keep their values.
			this.AsposeBook.Worksheets[xx].Cells.Columns[this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[12] + "1")].Column].IsHidden = true;
			this.AsposeBook.Worksheets[xx].Cells.Columns[this.AsposeBook.Worksheets[xx].Cells[(string)(this.HTPismenka[13] + "1")].Column].IsHidden = true;
			// With checkBox5 the sheet is protected with ProtectionType.All and the trimmed
			// password from textBox2. The selection and column-formatting permissions set in the
			// header section then apply.
			if (this.checkBox5.Checked)
			{
				this.AsposeBook.Worksheets[xx].Protect(ProtectionType.All, this.textBox2.Text.Trim(), "");
			}
			// Printing scales the sheet to one page wide. FitToPagesTall is not set here.
			this.AsposeBook.Worksheets[xx].PageSetup.FitToPagesWide = 1;
		}
	}
}

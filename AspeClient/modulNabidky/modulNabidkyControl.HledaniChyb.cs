/*
 * Builds the offer-comparison worksheet from the bidder tables in nabidkyKontrola. Table 0
 * supplies the object and construction-part sequence, and each further table is one bidder. The
 * output table vystup gets fixed item columns, optional reference, average and minimum price
 * pairs, then one column group per bidder. Objects and parts are walked in order; each part's rows
 * come from pridejPolozky, and its first row of sums is added into the object row and into the
 * construction row rowStavba. Formula ranges go to dtVzorceSDaOBJ and row marks to oznaceni. The
 * result is loaded into an Aspose GridDesktop sheet, captioned, merged, formatted and coloured,
 * and OznacChyby and nactiKonfiguraciSloupce run last.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aldemex.Dms.Shared;
using AspeClient.Properties;
using AspeClient.Tools;
using AspeSdilene;
using AspeShared;
using AspeShared.Dodatky;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulNabidky
{
    /// <summary>
    ///   Represents the modulNabidkyControl class.
    /// </summary>
    public partial class modulNabidkyControl : AspeControl, IAspeModul
    {
	#region Methods

	/// <summary>
	///   Hledá chyby v nabídkách a sestavuje kontrolní tabulku.
	/// </summary>
	private void HledejChybyVlakno()
	{
	    // The property is read from the shared _var object. Any value that is not a bool, null
	    // included, gives false. VyssiAgregace decides below whether each part's first row is
	    // imported as a visible sums row, or only added into the object and construction totals.
	    object vlo = ((IRstrom)_var).VratVlastnost("vyssi_agregace");
	    VyssiAgregace = vlo is bool ? Convert.ToBoolean(vlo) : false;

            /*dt pro vzorce*/
	    dtVzorce = new DataTable();
	    // Recreated on every run, so whatever an earlier run left in it is dropped. Its rows pair
	    // a row number and a DataColumn with a decimal.
	    dtVzorce.Columns.Add("row", typeof (int));//cislo radku
	    dtVzorce.Columns.Add("col", typeof (DataColumn));//sloupec 
	    dtVzorce.Columns.Add("vzorec", typeof (decimal));//vzorec

	    // Filled per construction part further down. Each row is a range from row0 to row1 in the
	    // running row count colVal, and optionally the name of the column the range belongs to.
	    dtVzorceSDaOBJ = new DataTable();
	    dtVzorceSDaOBJ.Columns.Add("row0", typeof (int));
	    dtVzorceSDaOBJ.Columns.Add("row1", typeof (int));
	    dtVzorceSDaOBJ.Columns.Add("col", typeof (string));

            /*dt pro ukladani chyb*/
            oznaceni = new DataTable();
            // Row and column positions with a style name. They are queried near the end by style
            // and row1 to lock rows and to place the "+" markers in the inserted first column.
            DataColumn cislo_radku = new DataColumn("row1",typeof(int));
            oznaceni.Columns.Add(cislo_radku);
            DataColumn cislo_sloupce = new DataColumn("col1", typeof(int));
            oznaceni.Columns.Add(cislo_sloupce);
            DataColumn cislo_sloupce2 = new DataColumn("col2", typeof(int));
            oznaceni.Columns.Add(cislo_sloupce2);
            DataColumn style = new DataColumn("style", typeof(string));
            oznaceni.Columns.Add(style);
            
            // The first eight columns sit at fixed indexes: 0 position number, 1 code, 2 item
            // name, 3 variant name, 4 unit, 5 quantity, 6 investor unit price, 7 investor total.
            // Later code relies on these positions: captions are cleared for 0 to 5, prices start
            // at 6, and 6 and 7 are hidden when the investor checkbox is off.
            vystup = new DataTable();
	    DataColumn col = new DataColumn(colPorCislo, typeof (string));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colKodPol, typeof (string));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colNazevPol, typeof (string));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colNazevVar, typeof (string));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colMJ, typeof (string));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colPocetMJ, typeof (decimal));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colInvestorJedn, typeof (decimal));
	    vystup.Columns.Add(col);
	    col = new DataColumn(colInvestorCelkem, typeof (decimal));
	    vystup.Columns.Add(col);

            // Reference-price columns, added as a unit/total pair. With SELDARO an extra
            // colCelkemRPol column goes in front of the pair.
            if (checkBoxZobrazCenSoustavu.Checked)
	    {
		// Because colCelkemRPol goes in right after the investor total, the investor block becomes
		// columns 6, 7 and 8 under SELDARO. The caption, merge and hiding code below counts on
		// exactly this three-column block.
		if (SdileneObjekty.ModulASPESpravce.SELDARO)
		{
		    col = new DataColumn(colCelkemRPol, typeof(decimal));
		    vystup.Columns.Add(col);
		} 
		col = new DataColumn(colDZJedn, typeof(decimal));
		vystup.Columns.Add(col);
		col = new DataColumn(colDZCelkem, typeof(decimal));
		vystup.Columns.Add(col);

		// DBNull maps to 0, an int maps to its value, and anything else maps to -1. Only a
		// positive code loads rows from d_agregace.
		int kod_dz = aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll is DBNull ? 0 : aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll is int ? Convert.ToInt32(aspeDbComboSeznamDZ.VybranaHodnotaIDBNUll) : -1;
		if (kod_dz > 0)
		{
		    // Only the znacka and jnc columns are fetched, and only the first table of the
		    // returned DataSet is kept.
		    dtDZPolozky = _var.ProvedPrikazVracejiciData("select znacka, jnc from d_agregace where k_dz = " + kod_dz).Tables[0];
		}
		else
		{
		    // With no valid code the table still gets its znacka column, so code that reads
		    // dtDZPolozky always finds that column even though there are no rows.
		    dtDZPolozky = new DataTable();
		    dtDZPolozky.Columns.Add("znacka", typeof(string));
		}
	    }

	    if (checkBoxZobrazPrumCenuNab.Checked)
	    {
		col = new DataColumn(colPrumCenaJedn, typeof (decimal));
		vystup.Columns.Add(col);
		col = new DataColumn(colPrumCenaCelkem, typeof (decimal));
		vystup.Columns.Add(col);
	    }

	    if (checkBoxZobrazMinCenuNab.Checked)
	    {
		col = new DataColumn(colMinCenaJedn, typeof (decimal));
		vystup.Columns.Add(col);
		col = new DataColumn(colMinCenaCelkem, typeof (decimal));
		vystup.Columns.Add(col);
	    }

	    // This count marks where the bidder groups begin; every sum and caption offset below is
	    // relative to it. Without SELDARO it is 8 plus 2 per shown price pair (8, 10, 12 or 14).
	    // With SELDARO and reference prices it is 11, 13 or 15.
	    colsCountZaklad = vystup.Columns.Count;

	    // Both collections are cleared so a repeated run starts from nothing. NabidkyFirmy is then
	    // refilled with one name per bidder table, in table order.
	    NabidkyFirmy.Clear();
	    oznaceni.Clear();

	    // Rounding settings for the current variant. Only the first row of the first table is
	    // read.
	    DataSet date = AktualniModulNabidky.VratDataNaZaokrouhleni(_kodVarianty);

	    /*Jaky je celkovy pocet sloupcu*/
	    int columnsCount = vystup.Columns.Count + nabidkyKontrola.Tables.Count*2 - 1;
	    // columnsCount, computed just above, is the current column count plus two per table minus
	    // one; with 8 columns and 3 tables that is 8 + 6 - 1 = 13. It is passed to pridejPolozky
	    // for every part.
	    int pocetDesMnoz = 0;
	    int pocetDesJedno = 0;
	    int pocetDesCelk = 0;

	    // A value that does not parse leaves the count at 0. Zero decimals later selects the plain
	    // "#,##0" format.
	    int.TryParse(date.Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString(), out pocetDesMnoz);
	    int.TryParse(date.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"].ToString(), out pocetDesJedno);
	    int.TryParse(date.Tables[0].Rows[0]["pocet_des_celk_oc_pr"].ToString(), out pocetDesCelk);

	    string nazev1;

	    /*Vypocet nazvu variant*/
	    for (int i = 1; i < nabidkyKontrola.Tables.Count; i++)
	    {
		// Table 0 is skipped because it holds the sequence, not a bidder. The table name is read
		// as a variant code, and the appended ".i" keeps the names distinct when two tables share
		// a variant. A failed conversion leaves an empty name.
		try
		{
		    int codeVariant = Convert.ToInt32(nabidkyKontrola.Tables[i].TableName);
		    nazev1 = VratNazevVarianty(codeVariant) + "." + i;
		} catch
		{
		    nazev1 = string.Empty;
		}
		// The bidder's unit price column. Its name is the bidder name itself, and NabidkyFirmy
		// holds the same string.
		col = new DataColumn(nazev1, typeof (decimal));
		col.ColumnName = nazev1;
		col.Caption = nazev1;
		vystup.Columns.Add(col);


		// With percentage columns the unit difference follows directly after the unit price. That
		// gives the fixed group order used by every offset computation below: unit, unit
		// difference, total, total difference, percentage.
		if (checkBoxZobrazitProcRozdilu.Checked)
		{
		    col = new DataColumn(nazev1, typeof (decimal));
		    col.ColumnName = nazev1 + "rozdilJedn";
		    col.Caption = StringResource.GetString("strModulNabRozdilJedn");
		    vystup.Columns.Add(col);
		}

		// Added between the unit and total columns. This only affects the order of column
		// creation, not the list, which receives one entry per bidder.
		NabidkyFirmy.Add(nazev1);

		// Without percentage columns each bidder has a stride of 2 (unit, total). With them the
		// stride is 5: unit, unit difference, total, total difference, percentage. Under SELDARO
		// with reference prices, one colCelkemRPol column follows each group.
		col = new DataColumn(nazev1, typeof(decimal));
		// The localized suffix keeps the total column's name apart from the unit column, which
		// uses the bare bidder name. The caption still shows the bidder name.
		col.ColumnName = nazev1 + " " + StringResource.GetString("strCelkova");
		col.Caption = nazev1;
		vystup.Columns.Add(col);

		if (checkBoxZobrazitProcRozdilu.Checked)
		{
		    col = new DataColumn(nazev1, typeof(decimal));
		    // The difference and percentage columns are filled by the agrOzn switch below. Their
		    // values are computed against the reference column it selects.
		    col.ColumnName = nazev1 + "rozdilCelk";
		    col.Caption = StringResource.GetString("strModulNabRozdilCelk");
		    vystup.Columns.Add(col);

		    col = new DataColumn(nazev1, typeof(decimal));
		    col.ColumnName = nazev1 + "rozdil";
		    col.Caption = StringResource.GetString("strModulNabRozdil");
		    vystup.Columns.Add(col);
		}
		if (checkBoxZobrazCenSoustavu.Checked && SdileneObjekty.ModulASPESpravce.SELDARO)
		{
		    col = new DataColumn(nazev1, typeof(decimal));
		    // The name is bidder name plus colCelkemRPol, so it stays unique per bidder. The
		    // caption is the shared column name.
		    col.ColumnName = nazev1 + colCelkemRPol;
		    col.Caption = colCelkemRPol;
		    vystup.Columns.Add(col);
		}
	    }

	    /*DataTable pro nabrani objektu*/
	    var dtA = new DataTable();
	    // Distinct objects, keyed by the pair oZnacka and oKod. Rows keep the order in which they
	    // first appear in the sequence table.
	    dtA.Columns.Add("oKod", typeof (string));
	    dtA.Columns.Add("oZnacka", typeof (string));
	    dtA.Columns.Add("oNazev", typeof (string));
	    dtA.Columns.Add("oNazevPar", typeof (string));

	    /*DataTable pro nabrani stavebnich dilu*/
	    var dtB = new DataTable();
	    // Distinct construction parts, keyed by oKod and sdZnacka. The rows are later matched to
	    // objects through the filter on oKod and sdKod, not by nesting.
	    dtB.Columns.Add("oKod", typeof (string));
	    dtB.Columns.Add("sdKod", typeof (string));
	    dtB.Columns.Add("sdZnacka", typeof (string));
	    dtB.Columns.Add("sdNazev", typeof (string));

	    // A linear Select per sequence row builds both distinct lists. A row whose key is already
	    // present is skipped, so duplicates add nothing.
	    foreach (DataRow sequenceRow in nabidkyKontrola.Tables[0].Rows)
	    {
		if (dtA.Select("oZnacka = '" + sequenceRow["oZnacka"] + "'" + " and oKod = '" +
		               sequenceRow["oKod"] + "'").Length == 0)
		{
		    var newRow = dtA.NewRow();
		    newRow["oZnacka"] = sequenceRow["oZnacka"];
		    newRow["oKod"] = sequenceRow["oKod"];
		    newRow["oNazev"] = sequenceRow["oNazev"];
		    newRow["oNazevPar"] = sequenceRow["oNazevPar"];
		    dtA.Rows.Add(newRow);
		}
		if (
		    dtB.Select("oKod = '" + sequenceRow["oKod"] + "'" + " and sdZnacka = '" +
		               sequenceRow["sdZnacka"] + "'").Length == 0)
		{
		    var newRow = dtB.NewRow();
		    newRow["sdZnacka"] = sequenceRow["sdZnacka"];
		    newRow["oKod"] = sequenceRow["oKod"];
		    newRow["sdNazev"] = sequenceRow["sdNazev"];
		    newRow["sdKod"] = sequenceRow["sdKod"];
		    dtB.Rows.Add(newRow);
		}
	    }

	    // Commits the row state of the sequence table before the per-part Select calls below read
	    // from it.
	    nabidkyKontrola.Tables[0].AcceptChanges();

	    // vlozeni holds the position of the current part's sums row, the start of its formula
	    // range. cislo_vlozeni holds the position of the current object row. colVal is the running
	    // row position; it starts at 2, and the construction row is marked at colVal - 1.
	    int vlozeni = 0; //hlavni index
	    int cislo_vlozeni = 0; //index objektu
	    int colVal = 2;

	    _var.VratZnackaNazevAktStavby();

	    // countImportradek is the highest left offset from colsCountZaklad whose cell is summed
	    // into object and construction rows. Only odd offsets are used, so each shown price pair
	    // adds its total column. The investor total is always at offset 1 when no pair is shown.
	    int countImportradek = 1;

	    //Pokud je zobrazena pouze jedna z cen soustavy, prumerne a minimalni
	    if((!checkBoxZobrazCenSoustavu.Checked && !checkBoxZobrazPrumCenuNab.Checked && checkBoxZobrazMinCenuNab.Checked)
		|| (!checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazPrumCenuNab.Checked && !checkBoxZobrazMinCenuNab.Checked)
		|| (checkBoxZobrazCenSoustavu.Checked && !checkBoxZobrazPrumCenuNab.Checked && !checkBoxZobrazMinCenuNab.Checked))
	    {
		// One pair shown: offsets 1 and 3. Example with only average prices: average unit 8,
		// average total 9, colsCountZaklad 10. Offset 1 is column 9, the average total, and offset
		// 3 is column 7, the investor total.
		countImportradek = 3;
	    }
	    //Pokud jsou zobrazeny dve z cen soustavy, prumerne a minimalni
	    if((!checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazPrumCenuNab.Checked && checkBoxZobrazMinCenuNab.Checked)
		||(checkBoxZobrazCenSoustavu.Checked && !checkBoxZobrazPrumCenuNab.Checked && checkBoxZobrazMinCenuNab.Checked)
		||(checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazPrumCenuNab.Checked && !checkBoxZobrazMinCenuNab.Checked))
	    {
		// Two pairs shown: offsets 1, 3 and 5 reach both pair totals and the investor total.
		countImportradek = 5;
	    }

	    //Pokud jsou zobrazeny vsechny ceny
	    if(checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazPrumCenuNab.Checked && checkBoxZobrazMinCenuNab.Checked)
	    {
		// All three pairs shown: offsets 1, 3, 5 and 7. Without SELDARO, colsCountZaklad is 14, so
		// these are columns 13, 11, 9 and 7.
		countImportradek = 7;
	    }


	    //radek stavby s nazvem a kodem
	    DataRow rowStavba = vystup.NewRow();
	    // The construction row is vystup row 0. Every part's sums are added into its price cells,
	    // so it ends with the grand totals and with the difference and percentage computed from
	    // them.
	    rowStavba[colNazevPol] = _var.VratZnackaNazevAktStavby();
	    rowStavba[colKodPol] = StringResource.GetString("strModulNabStavba");
	    vystup.Rows.Add(rowStavba);
	    // The construction row is marked at colVal - 1, which is 1. Object and part rows are
	    // marked at their colVal positions.
	    OznacPolozky(colVal - 1, 0, 0, "tucneStavba");

	    int pocetRadku = 0; //pocet Radku

	    // The largest row count among all tables, sequence included, sets the scale of the
	    // progress text.
	    foreach (DataTable item in nabidkyKontrola.Tables)
	    {
		if (item.Rows.Count > pocetRadku)
		{
		    pocetRadku = item.Rows.Count;
		}
	    }
	    // z is one percent of that count, so colVal / z reads as a percentage. Example: 200 rows
	    // give z = 2, and colVal 50 shows 25%. With no rows, z is 0 and the progress text is left
	    // unchanged.
	    decimal z = (decimal)pocetRadku/100;
	    string str = "";

            // Chooses the reference column for the bidder differences: 0 the investor total, 1
            // colDZCelkem, 2 colPrumCenaCelkem, as the case comments say. Any other value leaves
            // the difference and percentage cells unset.
            int agrOzn = SCimPorovNabidek();
	    
            // Each object gets a header row. It is added to vystup only when one of its parts
            // yields items, and element tracks whether that has happened yet.
            foreach (DataRow rowA in dtA.Rows)
	    {
		int element = 0;

		DataRow row = vystup.NewRow();

		// The object row takes the current position, and colVal moves on. If the object turns out
		// empty, the step is undone after the part loop.
		cislo_vlozeni = colVal;
		colVal++;
		foreach (DataRow rowB in dtB.Rows)
		{
		    if (z != 0)
		    {
			// At or above 100% the text is held at 99%. Otherwise the integer part is cut at the
			// first separator once '.' is turned into ','. Example: 25.5 becomes "25,5", and the
			// text uses "25".
			if ((decimal) colVal/z < 100)
			{
			    if (((decimal)colVal / z).ToString().Replace(".", ",").IndexOf(',') != -1)
			    {
				str = ((decimal)colVal / z).ToString().Replace(".", ",").Substring(0, ((decimal)colVal / z).ToString().Replace(".", ",").IndexOf(',')); 
			    } else
			    {
				str = ((decimal)colVal / z).ToString();
			    }
			    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu2") + str + "%";
			} else
			{
			    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu2") + "99%";
			}	
		    }

		    // Sequence rows belonging to this object and this part. Parts are checked against
		    // every object, so pairs with no match are skipped here.
		    DataRow[] rowsKontrola =
			nabidkyKontrola.Tables[0].Select("oKod = '" + rowA["oKod"] + "' and sdKod ='" +
			                                 rowB["sdKod"] + "'");
		    if (rowsKontrola.Length > 0)
		    {
			// The code treats the first row of the returned table as the part's sums; the other
			// rows are items. The rounding counts, the current position and the column total are
			// passed through.
			DataTable dtPolozek = pridejPolozky(rowsKontrola, pocetDesMnoz, pocetDesJedno,
			                                    pocetDesCelk, colVal, columnsCount);

			/*Pokud se v porovnani nachazi nabidkove polozky, budou se opakovat nazev stavebniho objektu
                        a dilu a k tomu samotne polozky */
			if (dtPolozek.Rows.Count > 0)
			{
			    // element is still 0 only before the first part of this object that has items. The
			    // object header is therefore added once, and only just before that part's rows.
			    if (element == 0)
			    {
				row[colNazevPol] = rowA["oNazevPar"].ToString() + " : " +
				                             rowA["oZnacka"] + " - " +
				                             rowA["oNazev"];
				row[colKodPol] = StringResource.GetString("strObject");
				vystup.Rows.Add(row);

				OznacPolozky(cislo_vlozeni, 0, 0, "tucneObjekt");
			    }

			    int rowCount = 0;

			    foreach (DataRow newRow in dtPolozek.Rows)
			    {
				/* Pokud se nezobrazuji agregace podrizene agregaci*/
				if (!VyssiAgregace)
				{
				    // Only the first row, the sums row, is added into the object and construction
				    // rows. With VyssiAgregace off, every row of the part, this one included, is
				    // then imported.
				    if (rowCount == 0)
				    {
					// The position of the part's sums row is kept as the start of its formula
					// range and marked for the part style.
					vlozeni = colVal;
					OznacPolozky(colVal, 0, 0, "tucneSD");

					/*Soucty*/
					DataRow rowSoucty = dtPolozek.Rows[0];

					element = 1;
					// Odd offsets from 1 to countImportradek pick the total of each shown price
					// pair left of the bidder groups. An empty object cell takes the part value,
					// and a filled one is added to.
					for (; element <= countImportradek; element++)
					{
					    if (element % 2 != 0)
					    {
                                                    if (row[colsCountZaklad - element] is decimal)
                                                    {
                                                        if (rowSoucty[colsCountZaklad - element] is decimal)
                                                        {
                                                            row[colsCountZaklad - element] = (decimal)row[colsCountZaklad - element] + (decimal)rowSoucty[colsCountZaklad - element];
                                                            rowStavba[colsCountZaklad - element] = (decimal)rowStavba[colsCountZaklad - element] + (decimal)rowSoucty[colsCountZaklad - element];
                                                        }
                                                    } else
                                                    {
                                                        if(rowSoucty[colsCountZaklad - element] is decimal)
                                                        {
                                                            row[colsCountZaklad - element] = (decimal)rowSoucty[colsCountZaklad - element];
                                                            if (rowStavba[colsCountZaklad - element] is decimal)
                                                            {
                                                                rowStavba[colsCountZaklad - element] = (decimal)rowStavba[colsCountZaklad - element] + (decimal)rowSoucty[colsCountZaklad - element];
                                                            } else
                                                            {
                                                                rowStavba[colsCountZaklad - element] = (decimal)rowSoucty[colsCountZaklad - element];
                                                            }
                                                        }
                                                    }

						    // Under SELDARO the column at offset countImportradek is
						    // colCelkemRPol. The investor total sits one column further left, so
						    // it is summed here only when the investor columns are shown.
						    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazInvCenu.Checked && element == countImportradek)
						    {
                                                        if (row[colsCountZaklad - element - 1] is decimal)
                                                        {
                                                            if (rowSoucty[colsCountZaklad - element - 1] is decimal)
                                                            {
                                                                row[colsCountZaklad - element - 1] = (decimal)row[colsCountZaklad - element - 1] + (decimal)rowSoucty[colsCountZaklad - element - 1];
                                                                rowStavba[colsCountZaklad - element - 1] = (decimal)rowStavba[colsCountZaklad - element - 1] + (decimal)rowSoucty[colsCountZaklad - element - 1];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (rowSoucty[colsCountZaklad - element - 1] is decimal)
                                                            {
                                                                row[colsCountZaklad - element - 1] = (decimal)rowSoucty[colsCountZaklad - element - 1];
                                                                if (rowStavba[colsCountZaklad - element - 1] is decimal)
                                                                {
                                                                    rowStavba[colsCountZaklad - element - 1] = (decimal)rowStavba[colsCountZaklad - element - 1] + (decimal)rowSoucty[colsCountZaklad - element - 1];
                                                                } else
                                                                {
                                                                    rowStavba[colsCountZaklad - element - 1] = (decimal)rowSoucty[colsCountZaklad - element - 1];
                                                                }
                                                            }
							}
						    }
						}						
					    }

					    // Under SELDARO with reference prices, each earlier bidder adds one
					    // colCelkemRPol column. countNow = i - 1 shifts bidder i past them.
					    int countNow = 0;

					    // Bidders are numbered from 1 as in the table list. Each iteration reaches
					    // only that bidder's total, and under SELDARO with reference prices also
					    // its colCelkemRPol cell.
					    for (int i = 1; i < nabidkyKontrola.Tables.Count; i++)
					    {
						if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
						{
						    countNow = i - 1;
						}

						if (!checkBoxZobrazitProcRozdilu.Checked)
						{
						    // Stride 2: the total is at colsCountZaklad + (i - 1) * 2 + 1 +
						    // countNow. Example without SELDARO, with colsCountZaklad 8 and i = 2:
						    // 8 + 2 + 1 = 11, so unit 10 and total 11.
						    if (row[colsCountZaklad + (i - 1)*2 + 1 + countNow] is decimal)
						    {
							if (rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow] is decimal)
							{
							    row[colsCountZaklad + (i - 1)*2 + 1 + countNow] =
								(decimal)
								row[colsCountZaklad + (i - 1)*2 + 1 + countNow] +
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow];

							    rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] =
								(decimal)
								rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] +
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1) * 2 + 1 + countNow];
							}
						    } else
						    {
							if (rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow] is decimal)
							{
							    row[colsCountZaklad + (i - 1)*2 + 1 + countNow] =
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow];

							    if (rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] =
								    (decimal)
								    rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 2 + 1 + countNow];
							    }
							    else
							    {
								rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 2 + 1 + countNow];
							    }
							}
						    }


						    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
						    {
							// The colCelkemRPol cell follows the total directly: offset (i - 1) *
							// 2 + 2 + countNow, which is (i - 1) * 3 + 2 because countNow = i - 1.
							// It is only added when the part has a value there.
							if (rowSoucty[colsCountZaklad + (i - 1)*2 + 2 + countNow] is decimal)
							{
							    if (row[colsCountZaklad + (i - 1)*2 + 2 + countNow] is decimal)
							    {
								row[colsCountZaklad + (i - 1)*2 + 2 + countNow] =
								    (decimal)
								    row[colsCountZaklad + (i - 1)*2 + 2 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1)*2 + 2 + countNow];
							    }
							    else
							    {
								row[colsCountZaklad + (i - 1)*2 + 2 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1)*2 + 2 + countNow];
							    }

							    if (rowStavba[colsCountZaklad + (i - 1) * 2 + 2 + countNow] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 2 + 2 + countNow] =
								    (decimal)
								    rowStavba[colsCountZaklad + (i - 1) * 2 + 2 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 2 + 2 + countNow];
							    }
							    else
							    {
								rowStavba[colsCountZaklad + (i - 1) * 2 + 2 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 2 + 2 + countNow];
							    }

							}
						    }
						} else
						{
						    // Stride 5: the total sits at offset 2 of the group. Under SELDARO,
						    // countNow turns the stride into 6, so for i = 2 the offset is 5 + 2 +
						    // 1 = 8, which is 6 + 2.
						    if (row[colsCountZaklad + (i - 1)*5 + 2 + countNow] is decimal)
						    {
							if (rowSoucty[colsCountZaklad + (i - 1)*5 + 2 + countNow] is decimal)
							{
							    row[colsCountZaklad + (i - 1)*5 + 2 + countNow] =
								(decimal)
								row[colsCountZaklad + (i - 1)*5 + 2 + countNow] +
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1)*5 + 2 + countNow];

							    rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] =
								(decimal)
								rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] +
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];
							}
						    } else
						    {
							if (rowSoucty[colsCountZaklad + (i - 1)*5 + 2 + countNow] is decimal)
							{
							    row[colsCountZaklad + (i - 1)*5 + 2 + countNow] =
								(decimal)
								rowSoucty[colsCountZaklad + (i - 1)*5 + 2 + countNow];

							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] =
								    (decimal)
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];
							    }
							    else
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];
							    }
							}
						    }

						    // The difference and percentage are written into the part's sums row
						    // and recomputed for the object and construction rows from their
						    // running totals. The last part to run therefore leaves ratios of the
						    // full sums, not averages of part ratios.
						    switch (agrOzn)
						    {
							//Investorska cena
							case 0:
							{
							    // The difference is total minus reference. The percentage is
							    // Znacky.Round5((total / (reference / 100) - 100) / 100, 2), a
							    // fraction. Example: total 110 and reference 100 give (110 / 1 -
							    // 100) / 100 = 0.1. Both are written before the sums row is
							    // imported.
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colInvestorCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colInvestorCelkem];
								// A zero reference would divide by zero, so the percentage is set
								// to 0 instead. The difference is still written.
								if ((decimal)rowSoucty[colInvestorCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    // The object row uses the totals summed so far for this object,
							    // and the construction row uses the grand totals, so both always
							    // show the current ratio.
							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colInvestorCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colInvestorCelkem];
								if ((decimal)row[colInvestorCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colInvestorCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colInvestorCelkem];
								if ((decimal)rowStavba[colInvestorCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							    break;

							//Definitivni zaver
							case 1:
							{
							    // Same computation as the investor case, against colDZCelkem. It
							    // only takes effect when reference prices are shown and that
							    // column holds decimals.
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colDZCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colDZCelkem];

                                                                if ((decimal)rowSoucty[colDZCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colDZCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colDZCelkem];

								if ((decimal)row[colDZCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }


							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colDZCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colDZCelkem];

								if ((decimal)rowStavba[colDZCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							    break;

							//Prumerna cena varianty
							case 2:
							{
							    // Same computation, against colPrumCenaCelkem. Without the average
							    // price columns this case finds no decimal and writes nothing.
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colPrumCenaCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colPrumCenaCelkem];
                                                                
								if ((decimal)rowSoucty[colPrumCenaCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colPrumCenaCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colPrumCenaCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colPrumCenaCelkem];

								if ((decimal)row[colPrumCenaCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colPrumCenaCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }


							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colPrumCenaCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colPrumCenaCelkem];

								if ((decimal)rowStavba[colPrumCenaCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colPrumCenaCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							    break;
						    }

						    // The colCelkemRPol cell comes after the percentage, at group offset 5
						    // of the 6-column layout.
						    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
						    {
							if (rowSoucty[colsCountZaklad + (i - 1)*5 + 5 + countNow] is decimal)
							{
							    if (row[colsCountZaklad + (i - 1)*5 + 5 + countNow] is decimal)
							    {
								row[colsCountZaklad + (i - 1)*5 + 5 + countNow] =
								    (decimal)
								    row[colsCountZaklad + (i - 1)*5 + 5 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1)*5 + 5 + countNow];
							    }
							    else
							    {
								row[colsCountZaklad + (i - 1)*5 + 5 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1)*5 + 5 + countNow];
							    }

							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] =
								    (decimal)
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] +
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 5 + countNow];
							    }
							    else
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] =
								    (decimal)
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 5 + countNow];
							    }
							    
							}
						    }
						}
					    }
					}

					// ImportRow copies the row into vystup, so the values written into the sums
					// row above must already be in place. colVal advances once per imported row.
					vystup.ImportRow(newRow);
					colVal++;
					rowCount++;
				} else
				{
				    // With VyssiAgregace on, the sums row is only added into the totals and is not
				    // imported. The part style mark and the formula start are skipped as well.
				    if(rowCount == 0)
				    {
					// This branch assumes the same first-row layout as the branch above. Here an
					// empty sums cell turns empty object and construction cells into 0, so cells
					// show 0 rather than blank.
					DataRow rowSoucty = dtPolozek.Rows[0];
					element = 1;
					for(; element <= countImportradek;element++)
					{
					    if(element % 2 != 0)
					    {
						if(rowSoucty[colsCountZaklad - element] is decimal)
						{
						    // An empty object cell counts as 0m before the part sum is added, so
						    // the first part and later parts share one expression.
						    row[colsCountZaklad - element] = (row[colsCountZaklad - element] is decimal ? (decimal)row[colsCountZaklad - element] : 0m) + (decimal)rowSoucty[colsCountZaklad - element];

						    if(rowStavba[colsCountZaklad - element] is decimal)
						    {
							rowStavba[colsCountZaklad - element] = (decimal)rowStavba[colsCountZaklad - element] + (decimal)rowSoucty[colsCountZaklad - element];
						    } else
						    {
							rowStavba[colsCountZaklad - element] = (decimal)rowSoucty[colsCountZaklad - element];
						    }
						} else
						{
						    // A missing sum adds nothing; the object and construction rows are set
						    // to 0 only if still empty, so an earlier sum is kept.
						    if(!(row[colsCountZaklad - element] is decimal))
						    {
							row[colsCountZaklad - element] = 0m;
						    }
						    if(!(rowStavba[colsCountZaklad - element] is decimal))
						    {
							rowStavba[colsCountZaklad - element] = 0;
						    }
						}

						if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && checkBoxZobrazInvCenu.Checked && element == countImportradek && rowSoucty[colsCountZaklad - element - 1] is decimal)
						{
						    if (row[colsCountZaklad - element - 1] is decimal)
						    {
							row[colsCountZaklad - element - 1] = (decimal)row[colsCountZaklad - element - 1] + (decimal)rowSoucty[colsCountZaklad - element - 1];
						    }
						    else
						    {
							row[colsCountZaklad - element - 1] = (decimal)rowSoucty[colsCountZaklad - element - 1];
						    }
						    if (rowStavba[colsCountZaklad - element - 1] is decimal)
						    {
							rowStavba[colsCountZaklad - element - 1] =
							    (decimal)
							    rowStavba[colsCountZaklad - element - 1] + (decimal)rowSoucty[colsCountZaklad - element - 1];
						    }
						    else
						    {
							rowStavba[colsCountZaklad - element - 1] =
							    (decimal)
							    rowSoucty[colsCountZaklad - element - 1];
						    }
						}
					    }
					}

					// The same column offsets as in the branch above. The object and the
					// construction cells are both added to.
					int countNow = 0;
					// The bidder loop is repeated with the same strides, 2 or 5 plus countNow, so
					// the two branches fill the same cells.
					for(int i = 1; i < nabidkyKontrola.Tables.Count;i++)
					{
					    if(SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
					    {
						countNow = i - 1;
					    }

					    if (!checkBoxZobrazitProcRozdilu.Checked)
					    {
						// An empty object cell counts as 0m here too. The construction cell is
						// added to, or set from the part value.
						if(rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow] is decimal)
						{
						    row[colsCountZaklad + (i - 1)*2 + 1 + countNow] = (row[colsCountZaklad + (i - 1)*2 + 1 + countNow] is decimal ? (decimal)row[colsCountZaklad + (i - 1)*2 + 1 + countNow] : 0m) + (decimal)rowSoucty[colsCountZaklad + (i - 1)*2 + 1 + countNow];
						    
						    if (rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] is decimal)
						    {
							rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] =
							    (decimal)
							    rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] +
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 2 + 1 + countNow];
						    }
						    else
						    {
							rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] =
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 2 + 1 + countNow];
						    }
						} else
						{
						    // A missing part value leaves any existing sum alone; only empty cells
						    // become zero.
						    if (!(row[colsCountZaklad + (i - 1) * 2 + 1 + countNow] is decimal))
						    {
							row[colsCountZaklad + (i - 1) * 2 + 1 + countNow] = decimal.Zero;
						    }
						    if (!(rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] is decimal))
						    {
							rowStavba[colsCountZaklad + (i - 1) * 2 + 1 + countNow] = decimal.Zero;
						    }
						}
					    } else
					    {
						if(rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal)
						{
						    row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] = (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal ? (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] : 0m) + (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];


						    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal)
						    {
							rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] =
							    (decimal)
							    rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] +
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];
						    }
						    else
						    {
							rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] =
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow];
						    }
						} else
						{
						    if (!(row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal))
						    {
							row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] = decimal.Zero;
						    }
						    if (!(rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal))
						    {
							rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] = decimal.Zero;
						    }
						}

						// Differences and percentages are computed as in the other branch, from
						// the sums row and from the running object and construction totals.
						switch (agrOzn)
						{
						    //Investorska cena
						    case 0:
							{
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colInvestorCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colInvestorCelkem];
								if ((decimal)rowSoucty[colInvestorCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colInvestorCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colInvestorCelkem];

								if ((decimal)row[colInvestorCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colInvestorCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colInvestorCelkem];

								if ((decimal)rowStavba[colInvestorCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colInvestorCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							break;

						    //Definitivni zaver
						    case 1:
							{
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colDZCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colDZCelkem];
								if ((decimal)rowSoucty[colDZCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }
							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colDZCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colDZCelkem];
								if ((decimal)row[colDZCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }
							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colDZCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colDZCelkem];
								if ((decimal)rowStavba[colDZCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colDZCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							break;

						    //Prumerna cena varianty
						    case 2:
							{
							    if (rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowSoucty[colPrumCenaCelkem] is decimal)
							    {
								rowSoucty[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowSoucty[colPrumCenaCelkem];
								if ((decimal)rowSoucty[colPrumCenaCelkem] != 0)
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowSoucty[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowSoucty[colPrumCenaCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    rowSoucty[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && row[colPrumCenaCelkem] is decimal)
							    {
								row[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)row[colPrumCenaCelkem];
								if ((decimal)row[colPrumCenaCelkem] != 0)
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)row[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)row[colPrumCenaCelkem] / 100)) - 100) / 100, 2);
								} else
								{
								    row[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] is decimal && rowStavba[colPrumCenaCelkem] is decimal)
							    {
								rowStavba[colsCountZaklad + (i - 1) * 5 + 3 + countNow] = (decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] - (decimal)rowStavba[colPrumCenaCelkem];
								if ((decimal)rowStavba[colPrumCenaCelkem] != 0)
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = Znacky.Round5((((decimal)rowStavba[colsCountZaklad + (i - 1) * 5 + 2 + countNow] / ((decimal)rowStavba[colPrumCenaCelkem] / 100)) - 100) / (decimal)100, 2);
								} else
								{
								    rowStavba[colsCountZaklad + (i - 1) * 5 + 4 + countNow] = 0;
								}
							    }

							}
							break;
						}

						// Under SELDARO with reference prices, the bidder's colCelkemRPol cell is
						// added into the object and construction rows only when the part has a
						// decimal value there.
						if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && rowSoucty[colsCountZaklad + (i - 1) * 5 + 5 + countNow] is decimal)
						{
						    if (row[colsCountZaklad + (i - 1)*5 + 5 + countNow] is decimal)
						    {
							row[colsCountZaklad + (i - 1)*5 + 5 + countNow] =
							    (decimal)
							    row[colsCountZaklad + (i - 1)*5 + 5 + countNow] +
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1)*5 + 5 + countNow];
						    }
						    else
						    {
							row[colsCountZaklad + (i - 1)*5 + 5 + countNow] =
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1)*5 + 5 + countNow];
						    }
						    if (rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] is decimal)
						    {
							rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] =
							    (decimal)
							    rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] +
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 5 + 5 + countNow];
						    }
						    else
						    {
							rowStavba[colsCountZaklad + (i - 1) * 5 + 5 + countNow] =
							    (decimal)
							    rowSoucty[colsCountZaklad + (i - 1) * 5 + 5 + countNow];
						    }
						}
					    }
					}
				    }
				    else
				    {
					// Rows after the first are item rows and are imported as they are; colVal
					// advances for each.
					vystup.ImportRow(newRow);
					colVal++;
				    }
				    // Counts every row of the part in both branches, so only the first row is
				    // treated as sums.
				    rowCount++;
				}
			    }

			    // Makes sure element is non-zero after any part with items, even when no summing
			    // loop ran. The empty-object check after the part loop relies on this.
			    element++;

			    // Records the row range of this part's items for the investor total and for each
			    // bidder's total column. The column name is looked up with the bidder group's stride.
			    if (!VyssiAgregace)
			    {
				/* nejdrive vlozim vzorec do dataTable s hodnotou, kterou budu importovat do excelu  
				 * slouzici ke spravnemu vlozeni vzorce*/
				DataRow r = dtVzorceSDaOBJ.NewRow();
				// The part's range runs from its sums row to the position after its last item,
				// first for the investor total and then for each bidder's total column.
				r["row0"] = vlozeni;
				r["row1"] = colVal;
				r["col"] = colInvestorCelkem;
				dtVzorceSDaOBJ.Rows.Add(r);
				for (int order = 1; order < nabidkyKontrola.Tables.Count; order++)
				{
				    r = dtVzorceSDaOBJ.NewRow();
				    r["row0"] = vlozeni;
				    r["row1"] = colVal;
				    // The bidder's total column name comes from the same offsets. Example with
				    // percentage columns and SELDARO reference prices, order 2: colsCountZaklad +
				    // 5 + 2 + 1, which is the total of the second 6-column group.
				    r["col"] = vystup.Columns[colsCountZaklad + (order - 1)*(checkBoxZobrazitProcRozdilu.Checked ? 5 : 2) + (checkBoxZobrazitProcRozdilu.Checked ? 2 : 1) + (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked ? order - 1 : 0)].ColumnName;
				    dtVzorceSDaOBJ.Rows.Add(r);
				}
			    }
			    // This entry has no column name and covers the whole object so far, from the
			    // object row to the current position.
			    var r2 = dtVzorceSDaOBJ.NewRow();
			    r2["row0"] = cislo_vlozeni;
			    r2["row1"] = colVal;
			    dtVzorceSDaOBJ.Rows.Add(r2);

			    // A blank separator row after each part, counted in colVal like any other row.
			    DataRow rowPrazdny = vystup.NewRow();
			    vystup.Rows.Add(rowPrazdny);
			    colVal++;
			}
		    }
		}
                // kdyz raw nema hodnotu, vyhodi se
		if (element == 0)
		{
		    colVal--;
		}
	    }

	    // Second progress phase, for formatting the worksheet rows.
	    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu3") + "0%";

	    // The last row added is the separator after the last part, so it is removed. A table
	    // holding only the construction row is left alone.
	    if (vystup.Rows.Count > 1)
	    {
		vystup.Rows.Remove(vystup.Rows[vystup.Rows.Count - 1]);
	    }

	    // An empty table with the same column names and types. Imported with its header at
	    // worksheet row 0, it gives the sheet its column-name row.
	    DataTable dt = new DataTable();
	    foreach (DataColumn col2 in vystup.Columns)
	    {
		dt.Columns.Add(col2.ColumnName, col2.DataType);
	    }


	    // Worksheet 0 is removed and a new one is added, so nothing from an earlier run stays on
	    // the grid.
	    ucKontrolaVystup1.gridDesktop1.Worksheets.Remove(0);
            ucKontrolaVystup1.gridDesktop1.Worksheets.Add();
            Aspose.Cells.GridDesktop.Worksheet working = ucKontrolaVystup1.gridDesktop1.Worksheets[0];


	    // Row 0 takes the column names. vystup is imported later at row 1 after its captions are
	    // set, so data starts at worksheet row 2.
	    working.ImportDataTable(dt, true, 0, 0);
	    // The six descriptive columns get empty captions. Only the price columns from 6 on get
	    // unit or total labels.
	    for (int i = 0; i <= 5; i++)
	    {
		vystup.Columns[i].Caption = "";
	    }

	    // Without percentage columns, and always left of colsCountZaklad, the labels alternate
	    // between unit and total. Bidder groups in the percentage layout use the 5 or 6 step cycle
	    // instead.
	    for (int i = 6; i < vystup.Columns.Count; i++)
	    {
		if (!checkBoxZobrazitProcRozdilu.Checked || i < colsCountZaklad)
		{
		    // Under SELDARO the investor block is three columns (6, 7, 8): unit, total,
		    // colCelkemRPol. The same three-way cycle is then applied to the bidder groups.
		    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && i < 9)
		    {
			// Columns 6, 7 and 8 are the SELDARO investor block: position 0 is unit, 1 is total, 2
			// is colCelkemRPol.
			switch ((i - 6)%3)
			{
			    case 0:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
				    break;
				}
			    case 1:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
				    break;
				}
			    case 2:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strCelkemRPol");
				    break;
				}
			}
			continue;
		    } else if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && i >= colsCountZaklad)
		    {
                        // Each bidder group here is three columns, unit, total and colCelkemRPol,
                        // counted from colsCountZaklad.
                        switch ((i - colsCountZaklad) % 3)
			{
			    case 0:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
				    break;
				}
			    case 1:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
				    break;
				}
			    case 2:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strCelkemRPol");
				    break;
				}
			}
			continue;
		    } else if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && i >= 9)
		    {
			// After column 8 the parity alternates unit/total, one column later than without
			// SELDARO.
			if (i%2 == 1)
			{
			    // Odd columns are unit prices here. Example: the DZ pair sits at 9 and 10 when the
			    // investor block ends at 8.
			    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
			}
			else
			{
			    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
			}
		    } else
		    {
			// Without SELDARO the investor pair is 6 and 7, and every later pair starts on an even
			// column, because colsCountZaklad is then always even. So odd means total.
			if (i%2 == 1)
			{
			    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
			}
			else
			{
			    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
			}
		    }
		}
		else
                {
		    // With percentage columns the captions follow the 6-column group (SELDARO) or the
		    // 5-column group, counted from colsCountZaklad.
		    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
		    {
			// Group position 0 unit, 1 unit difference, 2 total, 3 total difference, 4 percentage,
			// 5 colCelkemRPol, matching the order the columns were created in.
			switch ((i - colsCountZaklad) % 6)
			{
			    case 0: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
				    break;
				}
			    case 1: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdilJedn");
				    break;
				}
			    case 2: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
				    break;
				}
			    case 3:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdilCelk");
				    break;
				}
			    case 4:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdil");
				    break;
				}
			    case 5:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strCelkemRPol");
				    break;
				}
			}
		    }
                    else
                    {
                        // The same cycle without the colCelkemRPol column, five columns per
                        // bidder.
                        switch ((i - colsCountZaklad) % 5)
			{                        
			    case 0: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strJednotkova");
				    break;
				}
			    case 1: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdilJedn");
				    break;
				}
			    case 2: 
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strInvestorskaCenaCelkem");
				    break;
				}
			    case 3:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdilCelk");
				    break;
				}
			    case 4:
				{
				    vystup.Columns[i].Caption = StringResource.GetString("strModulNabRozdil");
				    break;
				}
			}
                    }
		}
	    }

	    // The sheet ends up with two header rows, column names and captions, followed by the data
	    // from worksheet row 2.
	    working.ImportDataTable(vystup, true, 1, 0);
            ucKontrolaVystup1.gridDesktop1.RowHeaderVisible = false; 
            ucKontrolaVystup1.gridDesktop1.ColumnHeaderVisible = true;
            ucKontrolaVystup1.gridDesktop1.ActiveSheetIndex = 0;
            // The sheet is protected and both header rows are frozen, so they stay visible while
            // scrolling.
            working.Protected = true;
	    working.FrozenRows = 2;
	    working.AutoFitColumns(0, vystup.Columns.Count);
	    // One style is taken from row 0 and applied to both header rows: centred, locked, light
	    // grey, thin black borders on all sides.
	    Aspose.Cells.GridDesktop.Style tempStyle = working.Rows[0].GetStyle();
            tempStyle.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Center;
            tempStyle.CellLocked = true;
	    tempStyle.Color = Color.LightGray;
	    tempStyle.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder,
		                    Aspose.Cells.GridDesktop.BorderLineType.Thin);
	    tempStyle.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Color.Black);
	    tempStyle.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder,
		                    Aspose.Cells.GridDesktop.BorderLineType.Thin);
            tempStyle.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, Color.Black);
            tempStyle.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder,
		                    Aspose.Cells.GridDesktop.BorderLineType.Thin);
            tempStyle.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Color.Black);
            tempStyle.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder,
		                    Aspose.Cells.GridDesktop.BorderLineType.Thin);
            tempStyle.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, Color.Black);
	    working.Rows[0].SetStyle(tempStyle);
	    working.Rows[1].SetStyle(tempStyle);

	    // The same bold font is used for the header rows and, further down, for the "+" markers.
	    var bold = new Font("Arial", 10, FontStyle.Bold);
            ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[0].SetFont(bold);
            ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[1].SetFont(bold);
            working.ColumnsCount = vystup.Columns.Count;

	    // Two extra rows are added for the two header rows above the data.
	    working.RowsCount = vystup.Rows.Count + 2;

	    working.AutoFitColumns(2, 3);

	    // Fixed widths for the position and code columns after the auto-fit.
	    working.Columns[0].Width = 65;
	    working.Columns[1].Width = 100;



	    // Merges the cell in header row 0 across each price block, so the column name spans its
	    // columns. The loop index jumps past the merged columns.
	    for (int i = 6; i < vystup.Columns.Count; i++)
		{
		    if (!checkBoxZobrazitProcRozdilu.Checked || i < colsCountZaklad) //pokud nejsou role nahore napsany, pak se budou spojovat role 
                    {
			if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && i < 9)
			{
                            // The three-column SELDARO investor block 6 to 8, with a wider last
                            // column for colCelkemRPol.
                            var cellRange = new Aspose.Cells.GridDesktop.CellRange(0, i, 0, i + 2);
                            working.Merge(cellRange);

			    working.Columns[i].Width = 100;
			    working.Columns[i + 1].Width = 100;
			    working.Columns[i + 2].Width = 150;

			    i = i + 2;
			} else if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked && i >= colsCountZaklad)
			{
			    var cellRange = new Aspose.Cells.GridDesktop.CellRange(0, i, 0, i + 2);
                            working.Merge(cellRange);
			    
			    working.Columns[i].Width = 100;
			    working.Columns[i + 1].Width = 100;
			    working.Columns[i + 2].Width = 150;

			    i = i + 2;
			} else
			{
			    // Plain pairs: 6-7, 8-9 and so on. The merge takes the pair's first column and the
			    // one after it.
			    var cellRange = new Aspose.Cells.GridDesktop.CellRange(0, i, 0, i + 1);
                            working.Merge(cellRange);
			    working.Columns[i].Width = 100;
			    working.Columns[i + 1].Width = 100;

			    i++;
			}
		    }
		    else //jinak role budou navazovat na rozdil jednotkovych cen
		    {
			if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
			{
			    // In the percentage layout only a group's first column starts a merge, across all
			    // six columns; the other positions fall through.
			    if ((i - colsCountZaklad) % 6 == 0)
			    {
				var cellRange = new Aspose.Cells.GridDesktop.CellRange(0, i, 0, i + 5);
                                working.Merge(cellRange);

                                working.Columns[i].Width = 100;
				working.Columns[i + 1].Width = 100;
				working.Columns[i + 2].Width = 100;
				working.Columns[i + 3].Width = 100;
				working.Columns[i + 4].Width = 100;
				working.Columns[i + 5].Width = 150;

				i = i + 5;

			    }
			} else
			{
			    // The same merge for 5-column groups without colCelkemRPol.
			    if ((i - colsCountZaklad)%5 == 0)
			    {
				var cellRange = new Aspose.Cells.GridDesktop.CellRange(0, i, 0, i + 4);
                                working.Merge(cellRange);

				working.Columns[i].Width = 100;
                                working.Columns[i + 1].Width = 100;
                                working.Columns[i + 2].Width = 100;
                                working.Columns[i + 3].Width = 100;
                                working.Columns[i + 4].Width = 100;

				i = i + 4;
			    }
			}
		    }
		}

		// Investor columns are hidden by zero width rather than removed, so every column index
		// above stays valid. Column 8 is hidden too when it holds the SELDARO investor
		// colCelkemRPol.
		if (!checkBoxZobrazInvCenu.Checked)
		{
		    working.Columns[6].Width = 0;
		    working.Columns[7].Width = 0;
		    if (SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked)
		    {
			working.Columns[8].Width = 0;
		    }
		}
		
	    Aspose.Cells.GridDesktop.Style tempStyle2 = null;

	    // Progress is now counted per worksheet row; z is one percent of the vystup row count.
	    z = (decimal)vystup.Rows.Count / 100;
	    for (int i = 2; i <= vystup.Rows.Count + 1; i++)
	    {

		if ((decimal)i / z < 100)
		{
		    if (((decimal)i / z).ToString().Replace(".", ",").IndexOf(',') != -1)
		    {
			str = ((decimal)i / z).ToString().Replace(".", ",").Substring(0, ((decimal)i / z).ToString().Replace(".", ",").IndexOf(',')); 
		    } else
		    {
			str = ((decimal)i / z).ToString();
		    }
		    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu3") + str + "%";
		} else
		{
		    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu3") + "99%";
		}

		// i - 2 turns the worksheet row back into a vystup row index, because of the two header
		// rows. Rows marked chybaPol are only locked, with no number format.
		if (oznaceni.Select("style = 'chybaPol' AND row1 = " + (i - 2)).Length != 0)
		{
		    for (int j = 0; j < vystup.Columns.Count; j++)
		    {
			tempStyle2 = working.Cells[i, j].GetStyle();
			tempStyle2.CellLocked = true;
			working.Cells[i, j].SetStyle(tempStyle2);
		    }
		} else
		{
			// Columns 0, 1 and 4 are centred; columns 2 and 3 are only locked.
			tempStyle2 = working.Cells[i, 0].GetStyle();
			tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Center;
			tempStyle2.CellLocked = true;
			working.Cells[i, 0].SetStyle(tempStyle2);

			tempStyle2 = working.Cells[i, 1].GetStyle();
			tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Center;
			tempStyle2.CellLocked = true;
			working.Cells[i, 1].SetStyle(tempStyle2);

			tempStyle2 = working.Cells[i, 2].GetStyle();
			tempStyle2.CellLocked = true;
			working.Cells[i, 2].SetStyle(tempStyle2);

			tempStyle2 = working.Cells[i, 3].GetStyle();
			tempStyle2.CellLocked = true;
			working.Cells[i, 3].SetStyle(tempStyle2);

			tempStyle2 = working.Cells[i, 4].GetStyle();
			tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Center;
			tempStyle2.CellLocked = true;
			working.Cells[i, 4].SetStyle(tempStyle2);

			// One zero per decimal place. Example: 3 quantity decimals give "#,##0.000", and 0
			// gives "#,##0".
			string format = "";
			for (int j = 0; j < pocetDesMnoz; j++)
			{
			    format = format + "0";
			}

			//pro mnozstvi
			tempStyle2 = working.Cells[i, 5].GetStyle();
                        tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Right;

			if (pocetDesMnoz == 0)
			{
			    tempStyle2.Custom = "#,##0";
			} else
			{
			    tempStyle2.Custom = "#,##0." + format;
			}

			tempStyle2.CellLocked = true;
			working.Cells[i, 5].SetStyle(tempStyle2);

			for (int j = 6; j < vystup.Columns.Count; j++)
			{
			    if (!checkBoxZobrazitProcRozdilu.Checked || j < colsCountZaklad)
			    {
                                tempStyle2 = working.Cells[i, j].GetStyle();
                                tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Right;
				format = "";
				// Even columns get unit-price decimals and odd ones total decimals, following the
				// pair parity of the caption loop.
				if (j % 2 == 0)
				{
				    for (int k = 0; k < pocetDesJedno; k++)
				    {
					format = format + "0";
				    }
				    if (pocetDesJedno == 0)
				    {
					tempStyle2.Custom = "#,##0";
				    } else
				    {
					tempStyle2.Custom = "#,##0." + format;
				    }
				} else
				{
				    for (int k = 0; k < pocetDesCelk; k++)
				    {
					format = format + "0";
				    }
				    if (pocetDesCelk == 0)
				    {
					tempStyle2.Custom = "#,##0";
				    } else
				    {
					tempStyle2.Custom = "#,##0." + format;
				    }
				}

				tempStyle2.CellLocked = true;

				working.Cells[i, j].SetStyle(tempStyle2);
			    }
			    else
			    {
				// Position within the 5-column (6 with colCelkemRPol) bidder group: 0 unit, 1 unit
				// difference, 2 total, 3 total difference, 4 percentage.
				switch ((j - colsCountZaklad)%(SdileneObjekty.ModulASPESpravce.SELDARO && checkBoxZobrazCenSoustavu.Checked ? 6 : 5))
				{
				    //jednotkova cena a rozdil jednotkovych cen
				    case 0:
				    case 1:
					{
					    // Positions 0 and 1, unit price and unit difference, use the unit-price
					    // decimals.
					    format = "";
					    for (int k = 0; k < pocetDesJedno; k++)
					    {
						format = format + "0";
					    }
					    tempStyle2 = working.Cells[i, j].GetStyle();
					    tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Right;
					    if (pocetDesJedno == 0)
					    {
						tempStyle2.Custom = "#,##0";
					    } else
					    {
						tempStyle2.Custom = "#,##0." + format;
					    }

					    tempStyle2.CellLocked = true;
					    working.Cells[i, j].SetStyle(tempStyle2);
					    break;
					}
				    // Position 4 is the percentage; the cell is shaded from its value.
				    case 4:
					{
					    tempStyle2 = working.Cells[i, j].GetStyle();
					    tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Right;

                                            tempStyle2.NumberFormat = 9;
                                            tempStyle2.CellLocked = true;

					    // The value is the fraction computed earlier, so 0.25 means 25%. An empty
					    // cell or a value that does not parse stays unshaded.
					    if (working.Cells[i, j].Value != null)
					    {
						decimal decValue;
						decValue = 0; 
						decimal.TryParse(working.Cells[i, j].Value.ToString(), out decValue);
						if(decValue != decimal.Zero && decValue < decimal.One && decValue > decimal.MinusOne)
						{
						    // The integer percentage is the text of value * 100 cut at the decimal
						    // separator. Example: 0.25 * 100 gives "25,00" and so "25". Values
						    // below one whole percent give "0" and stay unshaded.
						    string cisloSer = (decValue*100).ToString().Replace(".", ",").Substring(0, (decValue*100).ToString().Replace(".", ",").IndexOf(',')); 
						    int cisloA = 0;

						    if(cisloSer.Trim() != "0")
						    {
							tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Color.Gray);
						    
							tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, Color.Gray);

							tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Color.Gray);

							tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, Color.Gray);
						
							tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

							tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

							tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

							tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

							int.TryParse(cisloSer.Trim(), out cisloA);
							if (cisloA < 0)
							{
							    // Below zero the cell is green: 255 green, with red and blue at
							    // 200 - 2 * |p|. Example: -40 gives (120, 255, 120). Above zero it
							    // is red: (255, 200 - 2p, 200 - 2p), so 25 gives (255, 150, 150).
							    tempStyle2.Color = Color.FromArgb(200 - Math.Abs(cisloA) * 2, 255, 200 - Math.Abs(cisloA) * 2);
							}
							else
							{
							    tempStyle2.Color = Color.FromArgb(255, 200 - Math.Abs(cisloA) * 2, 200 - Math.Abs(cisloA) * 2);
							}
                                                        
						    }
						    
						}
						else if(decValue != decimal.Zero && decValue >= decimal.One)
						{

						    // Any ratio of 1 or more gets grey borders and full red.
						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Color.Gray);
						
						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, Color.Gray);

						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Color.Gray);

						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, Color.Gray);
						
						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.Color = Color.FromArgb(255, 0, 0);
						}

						else if(decValue != decimal.Zero && decValue <= decimal.MinusOne)
						{
						    // Any ratio of -1 or below gets grey borders and full green.
						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Color.Gray);
						
						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.TopBorder, Color.Gray);

						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Color.Gray);

						    tempStyle2.SetBorderColor(Aspose.Cells.GridDesktop.BorderType.RightBorder, Color.Gray);
						
						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.BottomBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.TopBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.LeftBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.SetBorderLine(Aspose.Cells.GridDesktop.BorderType.RightBorder, Aspose.Cells.GridDesktop.BorderLineType.Thin);

						    tempStyle2.Color = Color.FromArgb(0, 255, 0);
						}
					    }

					    working.Cells[i, j].SetStyle(tempStyle2);
					    break;
					}
					// Positions 2, 3 and 5 (total, total difference and colCelkemRPol) use the
					// total-price decimals.
					default:
                                            format = "";
                                            for (int k = 0; k < pocetDesCelk; k++)
                                            {
                                                format = format + "0";
                                            }
                                            tempStyle2 = working.Cells[i, j].GetStyle();
                                            tempStyle2.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Right;
                                            if (pocetDesCelk == 0)
                                            {
                                                tempStyle2.Custom = "#,##0";
                                            } else
                                            {
                                                tempStyle2.Custom = "#,##0." + format;
                                            }

                                            tempStyle2.CellLocked = true;
                                            working.Cells[i, j].SetStyle(tempStyle2);
					    break;
				}

			    }

			}
		    
		}

	    }

	    // OznacChyby runs only after every data cell has its style, and before oznaceni is handed
	    // over and the marker column is inserted.
	    OznacChyby();

	    ucKontrolaVystup1._Oznaceni = oznaceni;

	    // Inserting a column at 0 moves every data column one place right. The "+" markers go into
	    // this new narrow column.
	    ucKontrolaVystup1.gridDesktop1.Worksheets[0].InsertColumn(0);
	    ucKontrolaVystup1.gridDesktop1.Worksheets[0].Columns[0].Width = 20;
	    // Progress for this phase runs from 50% to 100%: o / z / 2 + 50. Example: with 100 marks z
	    // is 1, so mark 40 shows 70%. The 99% cap is tested on o / z.
	    z = (decimal)oznaceni.Rows.Count / 100;
	    str = "";
	    int o = 0;
	    foreach (DataRow rad in oznaceni.Rows)
	    {
		if ((decimal)o / z < 100)
		{
		    if (((decimal)o / z).ToString().Replace(".", ",").IndexOf(',') != -1)
		    {
			str = ((decimal)o / z / 2 + 50).ToString().Replace(".", ",").Substring(0, ((decimal)o / z / 2 + 50).ToString().Replace(".", ",").IndexOf(',')); 
		    } else
		    {
			str = ((decimal)o / z / 2 + 50).ToString();
		    }
		    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu4") + str + "%";
		} else
		{
		    hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu4") + "99%";
		}
		o++;
		string styleNow = rad["style"].ToString();

		if (styleNow == "chybaPol")
		{
		    // A chybaPol mark at row1 gets a centred bold "+" in worksheet row row1 + 1 of the new
		    // first column.
		    ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[(int)rad["row1"] + 1, 0].Value = "+";
		    tempStyle = working.Cells[(int)rad["row1"] + 1, 0].GetStyle();
                    tempStyle.HAlignment = Aspose.Cells.GridDesktop.HorizontalAlignmentType.Center;
                    working.Cells[(int)rad["row1"] + 1, 0].SetStyle(tempStyle);
		    working.Cells[(int)rad["row1"] + 1, 0].SetFont(bold);
		}
	    }
	    // Every data row of the marker column is locked, so the protected sheet keeps it read-only
	    // as well.
	    for (int i = 2; i <= vystup.Rows.Count + 1; i++)
            {
		tempStyle = working.Cells[i, 0].GetStyle();
		tempStyle.CellLocked = true;
		working.Cells[i, 0].SetStyle(tempStyle);
	    }

	    // Called last, once the grid, the formats and the markers are all in place.
	    nactiKonfiguraciSloupce();
	}

	#endregion
    }
}

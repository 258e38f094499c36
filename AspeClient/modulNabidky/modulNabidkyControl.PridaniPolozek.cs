/*
 * Builds the comparison rows for one construction part. The first row is a header that carries the
 * part label and running totals. Each item in ArrPol then gets a row with its investor, DZ,
 * average and minimum prices, followed by a block of cells for every bid table in nabidkyKontrola.
 * An item that fails a check also gets an extra row that lists its messages. The code reads the
 * control's shared state: the vystup schema, dtDZPolozky, the three bid DataSets, the column
 * constants and the check boxes. It writes cell marks through OznacPolozky and formula data into
 * dtVzorce. Those marks are placed by rowsCount, so that counter has to track the grid row of the
 * item being built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Aldemex.Dms.Shared;
using AspeClient.Tools;
using AspeShared;
using AspeSdilene;
using AspeShared.Dodatky;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.modulNabidky
{
    /// <summary>
    /// Obsahuje všechny zkompilované funkce nalezející k modulu nabídek v aplikaci ASPE. 
    /// </summary>
    public partial class modulNabidkyControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// ArrPol must hold at least one row, because ArrPol[0] supplies the header label.
        /// mnozstviZaokrouhleni, jcZaokrouhleni and celkCenaZaoukrouhleni are the digit counts
        /// passed to Znacky.Round5 for quantities, unit prices and totals. rowsCount is the
        /// starting row position used for OznacPolozky. colsCount bounds the span marked for an
        /// item the investor does not have. The result is a new table with vystup's columns. The
        /// method also sets mena, appends rows to dtVzorce and records marks as side effects.
        /// </summary>
        private DataTable pridejPolozky(DataRow[] ArrPol, int mnozstviZaokrouhleni, int jcZaokrouhleni, int celkCenaZaoukrouhleni, int rowsCount, int colsCount)
        {
            // mena is appended to every amount message built later in the loop, so it has to be
            // set before any item is processed.
            mena = _var.VratMenuVarianty();

            // Clone copies the columns of vystup but none of its rows. Column ordinals therefore
            // match, which lets vystup.Columns[...].Ordinal describe cells of this table when
            // marking. The returned table holds only the rows added by this call.
            DataTable tvystup = vystup.Clone();
            // The header row is added before any item so it sits on top. Its total cells start as
            // DBNull and are filled by the add-or-set pattern used throughout the item loop.
            DataRow rowStaveb = tvystup.NewRow();
            tvystup.Rows.Add(rowStaveb);
            // rowsCount is an int passed by value, so these increments are local and the caller
            // never sees them. From here until an item row is added, rowsCount is the row number
            // that the OznacPolozky calls use for that item.
            rowsCount++;
            // The label is taken only from the first row, so all rows of ArrPol are expected to
            // share sdZnacka and sdNazev.
            rowStaveb[colNazevPol] = ArrPol[0]["sdZnacka"].ToString() + " - " + ArrPol[0]["sdNazev"].ToString();
            rowStaveb[colKodPol] = StringResource.GetString("strStavebniDil");

            // The mode is read once for the whole part. Values 0, 1 and 2 pick the investor, DZ or
            // average price as the reference for the five-column layout and for the
            // price-deviation check. Any other value reaches only the default branch of the check.
            int porovnaniNabidek = SCimPorovNabidek();

            // Items are processed in array order, and each one produces its row, its dtVzorce
            // entries and possibly an error row before the next item starts.
            foreach (DataRow CenaRow in ArrPol)
            {
                // The row is filled and all its marks are placed before it is added to tvystup
                // near the end of the loop. Keep that order, because the marks use the current
                // rowsCount value.
                DataRow row = tvystup.NewRow();
                // Messages from every check and every bid table collect here. When the list is not
                // empty, an extra row is added after the item.
                List<string> chyby = new List<string>();

                string vyraz = string.Empty;
                // vyraz is the DataTable.Select filter used against every bid table for this item.
                // With kontrolujVariantu checked it also requires the same pVarianta, so a bid row
                // of another variant does not match.
                if (kontrolujVariantu.Checked)
                {
                    // Example: oKod "A1", sdZnacka "01", pZnacka "12" and pVarianta "B" give
                    // "oKod= 'A1' AND sdZnacka= '01' and pZnacka='12' and pVarianta ='B'". oKod
                    // and sdZnacka are trimmed, while pZnacka and pVarianta are inserted exactly
                    // as stored.
                    vyraz = "oKod= '" + CenaRow["oKod"].ToString().Trim() + "' AND sdZnacka= '" + CenaRow["sdZnacka"].ToString().Trim() +
                         "' and pZnacka='" + CenaRow["pZnacka"] + "' and pVarianta ='" + CenaRow["pVarianta"] + "'";
                }
                else
                {
                    // Without the variant term, a bid row with the same codes matches whatever its
                    // variant.
                    vyraz = "oKod= '" + CenaRow["oKod"].ToString().Trim() + "' AND sdZnacka= '" + CenaRow["sdZnacka"].ToString().Trim() +
                                 "' and pZnacka='" + CenaRow["pZnacka"] + "'";
                }

                // The name, code and order number are converted with ToString, so DBNull becomes
                // an empty string. Variant and unit are copied as objects and keep DBNull.
                row[colNazevPol] = CenaRow["pNazev"].ToString();
                row[colKodPol] = CenaRow["pZnacka"].ToString();
                row[colPorCislo] = CenaRow["pPorCislo"].ToString();
                row[colNazevVar] = CenaRow["pVarianta"];
                row[colMJ] = CenaRow["pMerna_jednotka"];

                // The unboxing cast requires pMnozstvi to be a non-null decimal, otherwise it
                // throws InvalidCastException. The same cast of the investor quantity recurs in
                // every total below.
                row[colPocetMJ] = Znacky.Round5((Decimal) CenaRow["pMnozstvi"], mnozstviZaokrouhleni);

//jestli je zaskrtnuty zobrazeni ceny soustavy
                if (checkBoxZobrazCenSoustavu.Checked)
                {
                    // When the DZ table is missing or empty, colDZJedn and colDZCelkem stay DBNull
                    // for this item. Comparison mode 1 later depends on that DBNull.
                    if (dtDZPolozky != null && dtDZPolozky.Rows.Count > 0)
                    {
//nacte se delsi text pozice ktery se precte z dt dz polozky - tag je ve vyrazu uzavren v uvozovkach ze je retezec
                        if (dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'").Length > 0)
                        {
                            // Only the first row with a matching znacka is used. Its column at
                            // index 1 is read as the DZ unit price, and the cast requires it to be
                            // a decimal.
                            DataRow dzPolozka =
                                dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'")[0];
                            row[colDZJedn] = Znacky.Round5((Decimal) dzPolozka[1], jcZaokrouhleni);

                            // The total is computed from the unrounded unit price before rounding.
                            // For example, 12.345 times quantity 2 gives 24.69, which is then
                            // rounded with celkCenaZaoukrouhleni. It can therefore differ from the
                            // rounded unit price times the quantity.
                            row[colDZCelkem] = Znacky.Round5((Decimal) dzPolozka[1]*(Decimal) CenaRow["pMnozstvi"],
                                celkCenaZaoukrouhleni);

                            // A fresh header cell is DBNull, so the first item sets it and later
                            // items add to it. For example, totals 24.69 and 10 leave 34.69 in the
                            // header.
                            if (rowStaveb[colDZCelkem] is Decimal) rowStaveb[colDZCelkem] = (Decimal) rowStaveb[colDZCelkem] + (Decimal) row[colDZCelkem];
                            else rowStaveb[colDZCelkem] = row[colDZCelkem];
                        }
                    }
                }

                // Without an investor price, the investor columns stay DBNull. Mode 0 then skips
                // its difference columns and its deviation check for this item.
                if (CenaRow["pCena"] != System.DBNull.Value)
                {
                    // Like the DZ total, this uses the unrounded price. For example, pCena 12.5
                    // and pMnozstvi 4 give 50 before rounding.
                    Decimal investJCCelkem = Znacky.Round5((Decimal) CenaRow["pCena"]*(Decimal) CenaRow["pMnozstvi"],
                        celkCenaZaoukrouhleni);
                    row[colInvestorJedn] = Znacky.Round5((Decimal) CenaRow["pCena"], jcZaokrouhleni);
                    row[colInvestorCelkem] = investJCCelkem;

                    // This adds to the part total in the header with the same set-then-add
                    // pattern.
                    if (rowStaveb[colInvestorCelkem] is Decimal)
                        rowStaveb[colInvestorCelkem] = (Decimal) rowStaveb[colInvestorCelkem] + investJCCelkem;
                    else rowStaveb[colInvestorCelkem] = investJCCelkem;

//---         Pokud je zapnutá cena soustavy, udelam pomocna cisla, abych mohla dal udelat ony procenta soustavy


                    if (SdileneObjekty.ModulASPESpravce.SELDARO)
                        if (checkBoxZobrazCenSoustavu.Checked)
                        {
                            // colCelkemRPol takes the investor total only when the DZ list does
                            // not price the item, meaning it is absent or its DZ unit price is 0.
                            // Otherwise it gets 0. For example, an item at 50 with DZ unit price 0
                            // contributes 50, while one with DZ unit price 7 contributes 0.
                            if (dtDZPolozky != null && dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'").Length > 0)
                            {
                                if ((decimal) (dtDZPolozky.Select("znacka = '" +
                                                                  CenaRow["pZnacka"].ToString().Trim() + "'")[0][1]) ==
                                    0)
                                    row[colCelkemRPol] = investJCCelkem;
                                else row[colCelkemRPol] = Znacky.Round5(0, jcZaokrouhleni);
                            }
                            else row[colCelkemRPol] = investJCCelkem;

                            // The header sum of colCelkemRPol is built the same way. The double
                            // cast still stores a plain decimal value in the cell.
                            if (rowStaveb[colCelkemRPol] is Decimal) rowStaveb[colCelkemRPol] = (Decimal) rowStaveb[colCelkemRPol] + (Decimal) row[colCelkemRPol];
                            else
                                rowStaveb[colCelkemRPol] =
                                    (Decimal?) (decimal) row[colCelkemRPol];
                        }
                }

                // The average is taken over the bids whose indices are checked in
                // checkedComboPrumCena. Each bid is looked up by the same vyraz filter as the main
                // bid tables.
                if (checkBoxZobrazPrumCenuNab.Checked)
                {
                    // The running sum and the count of bids that actually priced the item.
                    Decimal cenaNabidek = 0;
                    int pocNarusujici = 0;
                    foreach (int prumVyber in checkedComboPrumCena.CheckedIndices)
                    {
                        // poradiNabidekCombo maps the combo index to a table name in
                        // nabidkyKontrolaPrumCena. A bid row with a null pCena is skipped.
                        DataRow[] dr = nabidkyKontrolaPrumCena.Tables[poradiNabidekCombo[prumVyber].ToString()]
                            .Select(vyraz);
                        // Only the first matching row of each bid counts. A bid without a match or
                        // without a price does not raise pocNarusujici, so the average covers only
                        // bids that priced the item. For example, prices 100 and 120 with one bid
                        // missing give 220 / 2.
                        if (dr.Length > 0 && dr[0]["pCena"] != System.DBNull.Value)
                        {
                            cenaNabidek += (Decimal) dr[0]["pCena"];
                            pocNarusujici++;
                        }
                    }
                    //ukončení for each
                    if (pocNarusujici != 0)
                    {
                        // The average is divided before rounding and multiplied by the investor
                        // quantity. For example, 220 / 2 = 110, and with quantity 3 the total is
                        // 330.
                        row[colPrumCenaJedn] = Znacky.Round5(cenaNabidek/pocNarusujici, jcZaokrouhleni);
                        row[colPrumCenaCelkem] = Znacky.Round5(cenaNabidek/pocNarusujici*(Decimal) CenaRow["pMnozstvi"],
                            celkCenaZaoukrouhleni);
                        if (rowStaveb[colPrumCenaCelkem] is Decimal) rowStaveb[colPrumCenaCelkem] = (Decimal) rowStaveb[colPrumCenaCelkem] + (Decimal) row[colPrumCenaCelkem];
                        else
                            rowStaveb[colPrumCenaCelkem] = row[colPrumCenaCelkem];
                    }
                    else
                    {
                        // When no selected bid priced the item, both cells get zero, and the total
                        // zero is rounded with jcZaokrouhleni. The header is set only if it is
                        // still empty, so it shows 0 rather than nothing but its sum is not
                        // changed.
                        row[colPrumCenaJedn] = Znacky.Round5(0, jcZaokrouhleni);
                        row[colPrumCenaCelkem] = Znacky.Round5(0, jcZaokrouhleni);
                        if (!(rowStaveb[colPrumCenaCelkem] is Decimal))
                            rowStaveb[colPrumCenaCelkem] = row[colPrumCenaCelkem];
                    }

//ukončení if checkbox prumerne ceny jc
                }

                // The minimum is taken over the bids checked in checkedComboNejnizsiCena, using
                // the first matching row of each bid.
                if (checkBoxZobrazMinCenuNab.Checked)
                {
                    // Decimal.MaxValue serves as "nothing found yet", so any real price replaces
                    // it.
                    Decimal cenaMinNab = Decimal.MaxValue;
                    foreach (int minVyber in checkedComboNejnizsiCena.CheckedIndices)
                    {
                        DataRow[] dr = nabidkyKontrolaMinCena.Tables[poradiNabidekCombo[minVyber].ToString()]
                            .Select(vyraz);
                        if (dr.Length > 0 && dr[0]["pCena"] != System.DBNull.Value)
                            if ((decimal) dr[0]["pCena"] < cenaMinNab)
                                cenaMinNab = (decimal) dr[0]["pCena"];
                    }
                    // If no selected bid priced the item, the minimum columns stay DBNull and the
                    // header gets no contribution. This differs from the average, which writes
                    // zeros.
                    if (cenaMinNab != Decimal.MaxValue)
                    {
                        row[colMinCenaJedn] = Znacky.Round5(cenaMinNab, jcZaokrouhleni);
                        row[colMinCenaCelkem] = Znacky.Round5(cenaMinNab*(Decimal) CenaRow["pMnozstvi"],
                            celkCenaZaoukrouhleni);
                        // The part total of the minimum prices is built with the same set-then-add
                        // pattern.
                        if (rowStaveb[colMinCenaCelkem] is Decimal) rowStaveb[colMinCenaCelkem] = (Decimal) rowStaveb[colMinCenaCelkem] + (Decimal) row[colMinCenaCelkem];
                        else
                            rowStaveb[colMinCenaCelkem] = row[colMinCenaCelkem];
                    }

//ukončení if checkbox nejnizsi ceny jc
                }


                // An item whose inv_pol is false is reported once. Cells from column 1 to
                // colsCount - 2 and the single column colsCountZaklad - 2 get the "chybi" mark.
                // Most per-bid checks below report only when inv_pol is true, so such an item gets
                // few other messages.
                if (Convert.ToBoolean(CenaRow["inv_pol"]) == false)
                {
                    chyby.Add(StringResource.GetString("strModulNabPolozkaNeniVInvVar"));
                    OznacPolozky(rowsCount, 1, colsCount - 2, "chybi");
                    OznacPolozky(rowsCount, colsCountZaklad - 2, colsCountZaklad - 2, "chybi");
                }

                // i shifts each bid's column block when SELDARO and the system price display are
                // both on, which gives every block one extra column. With colsCountZaklad 20, the
                // two-column layout uses 20–22 for the first bid and 23–25 for the second. The
                // five-column layout uses 20–25 and 26–31. Otherwise i stays 0.
                int i = 0;
                // Table 0 of nabidkyKontrola is never compared. Each later table is one bid or
                // variant, and its position it2 fixes its column block.
                for (int it2 = 1; it2 < nabidkyKontrola.Tables.Count; it2++)
                {
                    string nazevVarianty = string.Empty;
                    if (SdileneObjekty.ModulASPESpravce.SELDARO)
                        if (checkBoxZobrazCenSoustavu.Checked)
                        {
                            // Setting i to it2 - 1 adds one column per preceding bid, which places
                            // the extra total column of each block after the regular ones.
                            i = it2 - 1;
                        }
                    //musim dat try, protoze nemusi byt v nabidkyKontrola nastaveno jmeno tabulky, pokud
                    //je zdroj ocenene soupisy - a ocenene soupisy nemaji varianty
                    try
                    {
                        // Convert.ToInt32 throws on a non-numeric table name. The catch turns that
                        // into an empty variant name, and that name is appended to every message
                        // about this bid.
                        int pRada = Convert.ToInt32(nabidkyKontrola.Tables[it2].TableName);
                        nazevVarianty = VratNazevVarianty(pRada);
                    }
                    catch
                    {
                        nazevVarianty = string.Empty;
                    }

                    // The matching rows are usually zero or one. When several match, each one goes
                    // through all of the code below.
                    DataRow[] drKontroly = nabidkyKontrola.Tables[it2].Select(vyraz);
                    // A missing item is reported only when chybi is checked. The mark covers the
                    // unit and total cells of the two-column layout, or offsets 0 to 3 of the
                    // five-column block, plus the code-to-name span of the item.
                    if (drKontroly.Length == 0 && chybi.Checked)
                    {
                        chyby.Add(StringResource.GetString("strPOlozkaChybiVeVariante") + " " + nazevVarianty);
                        if (!checkBoxZobrazitProcRozdilu.Checked)
                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "chybiDod");
                        else
                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "chybiDod");
                        OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal, vystup.Columns[colNazevPol].Ordinal,
                            "chybiDod");
                    }

                    // Price cells come first and then the checks. The checks run even when the bid
                    // row has no price.
                    foreach (DataRow rowNabidek in drKontroly)
                    {
                        // A bid row with a null price leaves its price cells empty. The price
                        // switch below still reports it as unpriced.
                        if (rowNabidek["pCena"] != System.DBNull.Value)
                        {
                            // The unchecked box selects the two-column layout: unit price at
                            // offset 0 and total at offset 1 of the bid's block.
                            if (!checkBoxZobrazitProcRozdilu.Checked)
                            {
                                //Zobrazit varianty vedle sebe
                                row[colsCountZaklad + (it2 - 1)*2 + i] = Znacky.Round5((Decimal) rowNabidek["pCena"],
                                    jcZaokrouhleni);
                                // The bid total uses the bid's own pMnozstvi, not the investor
                                // quantity, so a quantity difference shows up in the total.
                                Decimal variatntaCelkem = Znacky.Round5(
                                    (Decimal) rowNabidek["pCena"]*(Decimal) rowNabidek["pMnozstvi"],
                                    celkCenaZaoukrouhleni);

                                row[colsCountZaklad + (it2 - 1)*2 + 1 + i] = variatntaCelkem;
                                // A fresh header cell is DBNull, so this null-or-DBNull test plays
                                // the same role as the "is Decimal" test elsewhere.
                                if (rowStaveb[colsCountZaklad + (it2 - 1)*2 + 1 + i] == null ||
                                    rowStaveb[colsCountZaklad + (it2 - 1)*2 + 1 + i] == DBNull.Value)
                                    rowStaveb[colsCountZaklad + (it2 - 1)*2 + 1 + i] = variatntaCelkem;
                                else
                                    rowStaveb[colsCountZaklad + (it2 - 1)*2 + 1 + i] =
                                        (Decimal) rowStaveb[colsCountZaklad + (it2 - 1)*2 + 1 + i] + variatntaCelkem;


                                // The extra column at offset 2 exists only when i shifts the
                                // blocks. It follows the same rule as colCelkemRPol: the bid total
                                // when the DZ list has no price for the item, otherwise 0.
                                if (SdileneObjekty.ModulASPESpravce.SELDARO)
                                    if (checkBoxZobrazCenSoustavu.Checked)
                                    {
                                        if (dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'")
                                            .Length > 0)
                                        {
                                            if ((decimal)
                                                (dtDZPolozky.Select("znacka = '" +
                                                                    CenaRow["pZnacka"].ToString().Trim() + "'")[0][1]) ==
                                                0)
                                                row[colsCountZaklad + (it2 - 1)*2 + 2 + i] = variatntaCelkem;
                                            else
                                                row[colsCountZaklad + (it2 - 1)*2 + 2 + i] = Znacky.Round5(0,
                                                    jcZaokrouhleni);
                                        }
                                        else row[colsCountZaklad + (it2 - 1)*2 + 2 + i] = variatntaCelkem;

                                        // This builds the part total of the bid's extra column in
                                        // the header.
                                        if (rowStaveb[colsCountZaklad + (it2 - 1)*2 + 2 + i] is Decimal)
                                            rowStaveb[colsCountZaklad + (it2 - 1)*2 + 2 + i] =
                                                (decimal) rowStaveb[colsCountZaklad + (it2 - 1)*2 + 2 + i] +
                                                (decimal) row[colsCountZaklad + (it2 - 1)*2 + 2 + i];
                                        else
                                            rowStaveb[colsCountZaklad + (it2 - 1)*2 + 2 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*2 + 2 + i];
                                    }
                            }
                            else
                            {
                                // The five-column block holds, in order: unit price, unit price
                                // minus reference, total, total minus reference, and the relative
                                // difference. porovnaniNabidek chooses the reference column pair.
                                // For any other value, only the optional extra column after the
                                // switch is written.
                                switch (porovnaniNabidek)
                                {
                                    // The reference is the investor price in colInvestorJedn and
                                    // colInvestorCelkem.
                                    case 0:
                                        //Zobrazit varianty jako jc, Celkem, jc - Investor jc, Celkem - Investor celkem,  % rozdíl
                                        row[colsCountZaklad + (it2 - 1)*5 + i] = Znacky.Round5(
                                            (Decimal) rowNabidek["pCena"], jcZaokrouhleni);
                                        // variatntaCelkem is declared in this case section but
                                        // belongs to the whole switch block, so cases 1 and 2
                                        // assign to it without a declaration. Renaming or moving
                                        // this declaration affects them too.
                                        Decimal variatntaCelkem = Znacky.Round5(
                                            (Decimal) rowNabidek["pCena"]*(Decimal) rowNabidek["pMnozstvi"],
                                            celkCenaZaoukrouhleni);

                                        row[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        if (rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == null ||
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == DBNull.Value)
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        else
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] =
                                                (Decimal) rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] +
                                                variatntaCelkem;

                                        // Without an investor unit price, offsets 1, 3 and 4 stay
                                        // DBNull. Only the bid's own unit price and total are
                                        // shown.
                                        if (row[colInvestorJedn] != DBNull.Value)
                                        {
                                            // The differences subtract already rounded cell
                                            // values, so they match what the grid shows.
                                            row[colsCountZaklad + (it2 - 1)*5 + 1 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + i] -
                                                (decimal) row[colInvestorJedn];
                                            row[colsCountZaklad + (it2 - 1)*5 + 3 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i] -
                                                (decimal) row[colInvestorCelkem];
                                            if ((decimal) row[colInvestorCelkem] != 0)
                                            {
                                                // The result is a fraction rather than a percent.
                                                // For example, total 110 against reference 100 gives
                                                // 110 / 1 − 100 = 10, then 10 / 100 = 0.1, rounded
                                                // to 2 places. A value of 90 gives −0.1.
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] =
                                                    Znacky.Round5(((decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i]/
                                                                   ((decimal) row[colInvestorCelkem]/100) - 100)/100, 2);
                                            }
                                            else
                                            {
                                                // A zero reference total would divide by zero, so
                                                // the relative difference is set to 0.
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] = 0;
                                            }
                                        }
                                        break;

                                    // The reference is the DZ price. colDZJedn is filled only when
                                    // the system price box is checked and the item is found in
                                    // dtDZPolozky.
                                    case 1:
                                        //Zobrazit varianty jako jc, Celkem, jc - Dozor jc, Celkem - Dozor celkem,  % rozdíl
                                        row[colsCountZaklad + (it2 - 1)*5 + i] = Znacky.Round5(
                                            (Decimal) rowNabidek["pCena"], jcZaokrouhleni);
                                        // This assigns the variable declared in case 0, which is
                                        // legal because the whole switch shares one scope.
                                        variatntaCelkem =
                                            Znacky.Round5((decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"],
                                                celkCenaZaoukrouhleni);
                                        row[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        if (rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == null ||
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == DBNull.Value)
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        else
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] =
                                                (Decimal) rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] +
                                                variatntaCelkem;

                                        // If the item has no DZ price, the difference cells stay
                                        // empty and only the bid's unit price and total appear.
                                        if (row[colDZJedn] != DBNull.Value)
                                        {
                                            row[colsCountZaklad + (it2 - 1)*5 + 1 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + i] - (decimal) row[colDZJedn];
                                            row[colsCountZaklad + (it2 - 1)*5 + 3 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i] -
                                                (decimal) row[colDZCelkem];
                                            if ((decimal) row[colDZCelkem] != 0)
                                            {
                                                // This uses the same fraction formula as case 0 with
                                                // colDZCelkem as the base. For example, 120 against
                                                // 100 gives 0.2.
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] =
                                                    Znacky.Round5(((decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i]/
                                                                   ((decimal) row[colDZCelkem]/100) - 100)/100, 2);
                                            }
                                            else
                                            {
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] = 0;
                                            }
                                        }
                                        break;

                                    // The reference is the average of the selected bids, which is
                                    // present only when checkBoxZobrazPrumCenuNab is checked.
                                    case 2:
                                        //Zobrazit varianty jako jc, Celkem, jc - Průměr jc, Celkem - Průměr celkem,  % rozdíl
                                        row[colsCountZaklad + (it2 - 1)*5 + i] = Znacky.Round5(
                                            (Decimal) rowNabidek["pCena"], jcZaokrouhleni);
                                        variatntaCelkem =
                                            Znacky.Round5((decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"],
                                                celkCenaZaoukrouhleni);
                                        row[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        if (rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == null ||
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] == DBNull.Value)
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] = variatntaCelkem;
                                        else
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] =
                                                (Decimal) rowStaveb[colsCountZaklad + (it2 - 1)*5 + 2 + i] +
                                                variatntaCelkem;

                                        // When the average box is checked but no bid priced the
                                        // item, the average cells hold zero. The differences then
                                        // equal the bid's own values, and the next test sets the
                                        // relative difference to 0.
                                        if (row[colPrumCenaJedn] != DBNull.Value)
                                        {
                                            row[colsCountZaklad + (it2 - 1)*5 + 1 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + i] -
                                                (decimal) row[colPrumCenaJedn];
                                            row[colsCountZaklad + (it2 - 1)*5 + 3 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i] -
                                                (decimal) row[colPrumCenaCelkem];
                                            if ((decimal) row[colPrumCenaCelkem] != 0)
                                            {
                                                // This uses the same fraction formula with
                                                // colPrumCenaCelkem as the base. For example, 99
                                                // against an average total of 110 gives −0.1.
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] =
                                                    Znacky.Round5(((decimal) row[colsCountZaklad + (it2 - 1)*5 + 2 + i]/
                                                                   ((decimal) row[colPrumCenaCelkem]/100) - 100)/100, 2);
                                            }
                                            else
                                            {
                                                row[colsCountZaklad + (it2 - 1)*5 + 4 + i] = 0;
                                            }
                                        }
                                        break;
                                }

                                // The extra column is at offset 5 of the shifted block. It is
                                // recomputed from the unrounded price and the bid quantity because
                                // variatntaCelkem is out of scope once the switch block ends.
                                if (SdileneObjekty.ModulASPESpravce.SELDARO)
                                    if (checkBoxZobrazCenSoustavu.Checked)
                                    {
                                        if (
                                            dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'")
                                                .Length > 0)
                                        {
                                            if ((decimal)
                                                (dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() +
                                                                    "'")[0][1]) == 0)
                                                row[colsCountZaklad + (it2 - 1)*5 + 5 + i] =
                                                    Znacky.Round5((Decimal) rowNabidek["pCena"]*(Decimal) rowNabidek["pMnozstvi"],
                                                        celkCenaZaoukrouhleni);
                                            else
                                                row[colsCountZaklad + (it2 - 1)*5 + 5 + i] = Znacky.Round5(0, jcZaokrouhleni);
                                        }
                                        else
                                            row[colsCountZaklad + (it2 - 1)*5 + 5 + i] = Znacky.Round5(
                                                (Decimal) rowNabidek["pCena"]*(Decimal) rowNabidek["pMnozstvi"],
                                                celkCenaZaoukrouhleni);

                                        // This adds the extra column into the header total,
                                        // setting it on the first contribution.
                                        if (rowStaveb[colsCountZaklad + (it2 - 1)*5 + 5 + i] is Decimal)
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 5 + i] =
                                                (decimal) rowStaveb[colsCountZaklad + (it2 - 1)*5 + 5 + i] +
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + 5 + i];
                                        else
                                            rowStaveb[colsCountZaklad + (it2 - 1)*5 + 5 + i] =
                                                (decimal) row[colsCountZaklad + (it2 - 1)*5 + 5 + i];
                                    }
                            }
                        }

//if porovnani celkov i jc a nove kolony
//Kontrola pCislo
                        if (porCislo.Checked)
                        {
                            // The checks from here on compare the bid row with the investor item.
                            // Each adds a message naming the bid's variant and marks the item's
                            // code cell plus the cell that differs. Order numbers are trimmed and
                            // compared ignoring case.
                            if (
                                string.Compare(rowNabidek["pPorCislo"].ToString().Trim(),
                                    CenaRow["pPorCislo"].ToString().Trim(), ignoreCase: true) != 0)
                            {
                                // Like the other field checks, a mismatch is reported only for
                                // items the investor has, meaning inv_pol is true.
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    // The bid's value goes into the message, so the same item can
                                    // collect one message per differing bid.
                                    chyby.Add(StringResource.GetString("strSpatnePorCislo") +
                                              rowNabidek["pPorCislo"].ToString().Trim() +
                                              "' " + StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    // Marking both the code cell and the order-number cell makes
                                    // the mismatch visible in two places on the row.
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnePorCislo");
                                    OznacPolozky(rowsCount, vystup.Columns[colPorCislo].Ordinal,
                                        vystup.Columns[colPorCislo].Ordinal, "spatnePorCislo");
                                }
                            }
                        }

//Kontrola MJ
                        if (jednotka.Checked)
                        {
                            // Units are compared trimmed and ignoring case, so "m2" and "M2" count
                            // as equal.
                            if (
                                string.Compare(rowNabidek["pMerna_jednotka"].ToString().Trim(),
                                    CenaRow["pMerna_jednotka"].ToString().Trim(), ignoreCase: true) != 0)
                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    // The message carries the bid's unit and variant name. The
                                    // marks go on the code cell and the unit cell.
                                    chyby.Add(StringResource.GetString("strSpatnaMernaJednotka") +
                                              rowNabidek["pMerna_jednotka"].ToString().Trim() +
                                              "' " + StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnaMJ");
                                    OznacPolozky(rowsCount, vystup.Columns[colMJ].Ordinal,
                                        vystup.Columns[colMJ].Ordinal, "spatnaMJ");
                                }
                            }
                        }


                        if (popis.Checked)
                        {
                            // Names use string.Equals after trimming, which is ordinal and
                            // case-sensitive, so "Beton" and "beton" differ.
                            if (!CenaRow["pNazev"].ToString().Trim().Equals(rowNabidek["pNazev"].ToString().Trim()))
                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strSpatnyPopisPolozky") + " '" +
                                              rowNabidek["pNazev"].ToString().Trim() + "' " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnaNazev");
                                    OznacPolozky(rowsCount, vystup.Columns[colNazevPol].Ordinal,
                                        vystup.Columns[colNazevPol].Ordinal, "spatnaNazev");
                                }
                            }
                        }

                        if (mnozstvi.Checked)
                        {
                            // Raw quantities are compared, not the rounded cell. Decimal equality
                            // ignores scale, so 2.0 equals 2.00, while 2.001 against 2 is
                            // reported. A DBNull quantity throws on the cast.
                            if ((decimal) rowNabidek["pMnozstvi"] != (decimal) CenaRow["pMnozstvi"])
                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strJineMnozstvy") + " '" +
                                              rowNabidek["pMnozstvi"] + "' " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnaMnozstvi");
                                    OznacPolozky(rowsCount, vystup.Columns[colPocetMJ].Ordinal,
                                        vystup.Columns[colPocetMJ].Ordinal, "spatnaMnozstvi");
                                }
                            }
                        }

                        if (acbDopnujiciPopis.Checked)
                        {
                            // Windows line breaks are changed to "\n" before trimming, so "a\r\nb"
                            // and "a\nb" match. The comparison is then ordinal and case-sensitive.
                            if (
                                !CenaRow["pDoplnujiciPopis"].ToString()
                                    .Replace("\r\n", "\n")
                                    .Trim()
                                    .Equals(
                                        rowNabidek["pDoplnujiciPopis"].ToString().Replace("\r\n",
                                            "\n").Trim()))
                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strSpatnyDoplnujiciPopisPolozky") + " " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnyDoplnujiciPopis");
                                    OznacPolozky(rowsCount, vystup.Columns[colNazevPol].Ordinal,
                                        vystup.Columns[colNazevPol].Ordinal, "spatnyDoplnujiciPopis");
                                }
                            }
                        }

                        if (acbVykazVymer.Checked)
                        {
                            // The bill-of-quantities text is normalized and compared the same way
                            // as the supplementary description.
                            if (
                                !CenaRow["pVykazVymer"].ToString().Replace("\r\n", "\n").Trim().Equals(
                                    rowNabidek["pVykazVymer"].ToString().Replace("\r\n", "\n").Trim()))

                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strSpatnyVykazVymerPolozky") + " " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);

                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnyVykazVymer");
                                    OznacPolozky(rowsCount, vystup.Columns[colNazevPol].Ordinal,
                                        vystup.Columns[colNazevPol].Ordinal, "spatnyVykazVymer");
                                }
                            }
                        }

                        if (acbTechSpecifikace.Checked)
                        {
                            // The technical specification text is normalized and compared the same
                            // way.
                            if (
                                !CenaRow["pTechSpecifikace"].ToString()
                                    .Replace("\r\n", "\n")
                                    .Trim()
                                    .Equals(
                                        rowNabidek["pTechSpecifikace"].ToString().Replace("\r\n",
                                            "\n").Trim()))

                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strSpatnaTechSpecifikacePolozky") + " " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);

                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnaTechSpecifikace");
                                    OznacPolozky(rowsCount, vystup.Columns[colNazevPol].Ordinal,
                                        vystup.Columns[colNazevPol].Ordinal, "spatnaTechSpecifikace");
                                }
                            }
                        }

                        if (acbSNulovymMnozstvim.Checked)
                        {
                            // This checks the bid's quantity, not the investor's, and only an
                            // exact zero is reported.
                            if ((decimal) rowNabidek["pMnozstvi"] == 0)
                            {
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strPolozkaNemaMnozstvi") + " " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatneNuloveMnozstvi");
                                    OznacPolozky(rowsCount, vystup.Columns[colNazevPol].Ordinal,
                                        vystup.Columns[colNazevPol].Ordinal, "spatneNuloveMnozstvi");
                                }
                            }
                        }

                        // An item the DZ list does not contain is reported once for every matching
                        // bid row, because this check sits inside the bid loop. The mark goes on
                        // the code cell and colDZJedn.
                        if (acbMimoCS.Checked)
                            if (dtDZPolozky == null || dtDZPolozky.Rows.Count == 0 ||
                                dtDZPolozky.Select("znacka = '" + CenaRow["pZnacka"].ToString().Trim() + "'").Length == 0)
                                if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    chyby.Add(StringResource.GetString("strPolozkaNeniVCS") + " " +
                                              StringResource.GetString("strDodVarianta") + nazevVarianty);
                                    OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                        vystup.Columns[colKodPol].Ordinal, "spatnaCS");
                                    OznacPolozky(rowsCount, vystup.Columns[colDZJedn].Ordinal,
                                        vystup.Columns[colDZJedn].Ordinal, "spatnaCS");
                                }


                        // This price check uses porovnaniNabidek in both layouts. It only appends
                        // messages and marks, and it never changes cell values.
                        switch (porovnaniNabidek)
                        {
                            case 0:
                                // A null or zero bid price counts as unpriced. The || stops before
                                // the cast when the value is DBNull.
                                if (rowNabidek["pCena"] == System.DBNull.Value || (decimal) rowNabidek["pCena"] == 0)
                                {
                                    // In mode 0, an unpriced bid is reported only for items the
                                    // investor has. The break then skips the deviation test for
                                    // that bid.
                                    if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                    {
                                        if (neocenene.Checked)
                                        {
                                            chyby.Add(StringResource.GetString("strNeocenenaPolozka") + nazevVarianty);
                                            OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                                vystup.Columns[colKodPol].Ordinal, "spatnaJC");
                                            if (!checkBoxZobrazitProcRozdilu.Checked)
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i, colsCountZaklad + (it2 - 1)*2 + 1 + i, "spatnaJC");
                                            else
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i, colsCountZaklad + (it2 - 1)*5 + 3 + i, "spatnaJC");
                                        }
                                        // break leaves the whole switch. When inv_pol is false,
                                        // control continues to the deviation conditions, which are
                                        // then false for an unpriced bid.
                                        break;
                                    }
                                }

                                // The relative or absolute deviation is computed only when both
                                // prices exist, the investor price and quantity are non-zero, the
                                // bid quantity is not null, and the investor has the item.
                                if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                    CenaRow["pCena"] != System.DBNull.Value && (decimal) CenaRow["pCena"] != 0 &&
                                    rowNabidek["pMnozstvi"] != System.DBNull.Value && (decimal) CenaRow["pMnozstvi"] != 0 &&
                                    Convert.ToBoolean(CenaRow["inv_pol"]))
                                {
                                    decimal rozdil = 0;
                                    if (rBProcento.Checked)
                                    {
                                        // The bid total divided by the investor total, times 100,
                                        // minus 100. For example, bid 3 × 40 = 120 against
                                        // investor 3 × 50 = 150 gives 80 − 100 = −20, rounded to 3
                                        // places.
                                        rozdil = -(100 - (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"]/
                                                   ((decimal) CenaRow["pCena"]*(decimal) CenaRow["pMnozstvi"])*100);
                                        rozdil = Math.Round(rozdil, 3);
                                    }
                                    else
                                    {
                                        // The absolute difference of the totals, rounded with
                                        // celkCenaZaoukrouhleni. The same example gives 120 − 150
                                        // = −30.
                                        rozdil = (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] -
                                                 (decimal) CenaRow["pCena"]*(decimal) CenaRow["pMnozstvi"];
                                        rozdil = Math.Round(rozdil, celkCenaZaoukrouhleni);
                                    }

                                    if (rBProcento.Checked)
                                    {
                                        // The limit is inclusive and applied to the magnitude.
                                        // With procenta 15, −20 is reported and −10 is not.
                                        if (Math.Abs(rozdil) >= (decimal) procenta)
                                        {
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + " " +
                                                      StringResource.GetString("strProcent"));
                                            // The marking direction comes from the unit prices,
                                            // not the totals. A positive unit difference gets
                                            // "vyssi", and zero or below gets "nizsi".
                                            if ((decimal) rowNabidek["pCena"] - (decimal) CenaRow["pCena"] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // castkaProm is the limit in amount mode, also compared by
                                        // magnitude and inclusive.
                                        if (Math.Abs(rozdil) >= castkaProm)
                                        {
                                            // mena follows the number directly, with no separating
                                            // space.
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + mena);
                                            if ((decimal) rowNabidek["pCena"] - (decimal) CenaRow["pCena"] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                }
                                else
                                    if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                        CenaRow["pCena"] != System.DBNull.Value && (decimal) rowNabidek["pCena"] != 0 &&
                                        (decimal) CenaRow["pCena"] == 0)
                                {
                                    // With a zero investor price there is no ratio, so the whole
                                    // bid total is reported as an amount. For example, 5 × 8 gives
                                    // 40 followed by mena. A bid price of zero or above gets
                                    // "vyssi".
                                    if (Convert.ToBoolean(CenaRow["inv_pol"]))
                                    {
                                        chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                  StringResource.GetString("strLisi") + " " +
                                                  (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] + mena);
                                        if ((decimal) rowNabidek["pCena"] >= 0)
                                        {
                                            if (!checkBoxZobrazitProcRozdilu.Checked)
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                    colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                            else
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                    colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                        }
                                        else
                                        {
                                            if (!checkBoxZobrazitProcRozdilu.Checked)
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                    colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                            else
                                                OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                    colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                        }
                                    }
                                }

                                break;

                            // The reference is the DZ unit price of this item, read from the row
                            // being built.
                            case 1:
                                // Unlike mode 0, an unpriced bid here is reported without checking
                                // inv_pol.
                                if (rowNabidek["pCena"] == System.DBNull.Value || (decimal) rowNabidek["pCena"] == 0)
                                {
                                    if (neocenene.Checked)
                                    {
                                        chyby.Add(StringResource.GetString("strNeocenenaPolozka") + nazevVarianty);
                                        OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                            vystup.Columns[colKodPol].Ordinal, "spatnaJC");
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "spatnaJC");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "spatnaJC");
                                    }
                                    // This break is unconditional, so an unpriced bid is never
                                    // tested for deviation in this mode.
                                    break;
                                }

                                // The test needs a non-zero DZ unit price and a non-zero investor
                                // quantity. inv_pol is not part of it.
                                if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                    row[colDZJedn] != System.DBNull.Value && (decimal) row[colDZJedn] != 0 &&
                                    rowNabidek["pMnozstvi"] != System.DBNull.Value && (decimal) CenaRow["pMnozstvi"] != 0)
                                {
                                    decimal rozdil = 0;
                                    if (rBProcento.Checked)
                                    {
                                        // The reference total is the DZ unit price times the
                                        // investor quantity. For example, bid 2 × 60 = 120 against
                                        // DZ 2 × 50 = 100 gives +20.
                                        rozdil = -(100 - (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"]/
                                                   ((decimal) row[colDZJedn]*(decimal) CenaRow["pMnozstvi"])*100);
                                        rozdil = Math.Round(rozdil, 3);
                                    }
                                    else
                                    {
                                        rozdil = (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] -
                                                 (decimal) row[colDZJedn]*(decimal) CenaRow["pMnozstvi"];
                                        rozdil = Math.Round(rozdil, celkCenaZaoukrouhleni);
                                    }

                                    if (rBProcento.Checked)
                                    {
                                        if (Math.Abs(rozdil) >= (decimal) procenta)
                                        {
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + " " +
                                                      StringResource.GetString("strProcent"));
                                            // The direction again comes from unit prices: the bid
                                            // price against colDZJedn.
                                            if ((decimal) rowNabidek["pCena"] - (decimal) row[colDZJedn] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Math.Abs(rozdil) >= castkaProm)
                                        {
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + mena);
                                            if ((decimal) rowNabidek["pCena"] - (decimal) row[colDZJedn] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                }
                                else
                                    if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                        row[colDZJedn] != System.DBNull.Value && (decimal) row[colDZJedn] == 0)
                                {
                                    // With a zero DZ unit price, the bid total is reported as an
                                    // amount in mena, in the same way as the zero-investor branch.
                                    chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                              StringResource.GetString("strLisi") + " " +
                                              (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] + mena);
                                    if ((decimal) row[colDZJedn] >= 0)
                                    {
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                    }
                                    else
                                    {
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                    }
                                }

                                break;
                            // This mode compares against the rounded average of the selected bids
                            // stored in colPrumCenaJedn.
                            case 2:

                                if (rowNabidek["pCena"] == System.DBNull.Value || (decimal) rowNabidek["pCena"] == 0)
                                {
                                    if (neocenene.Checked)
                                    {
                                        // Unpriced items in this mode get the "spatnaNeocenena"
                                        // mark instead of "spatnaJC".
                                        chyby.Add(StringResource.GetString("strNeocenenaPolozka") + nazevVarianty);
                                        OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                            vystup.Columns[colKodPol].Ordinal, "spatnaNeocenena");
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "spatnaNeocenena");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "spatnaNeocenena");
                                    }
                                    break;
                                }

                                // The test needs a non-zero average and a non-zero investor
                                // quantity. Without the average box checked, colPrumCenaJedn is
                                // DBNull and the test is skipped.
                                if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                    row[colPrumCenaJedn] != System.DBNull.Value &&
                                    (decimal) row[colPrumCenaJedn] != 0 &&
                                    rowNabidek["pMnozstvi"] != System.DBNull.Value && (decimal) CenaRow["pMnozstvi"] != 0)
                                {
                                    decimal rozdil = 0;
                                    if (rBProcento.Checked)
                                    {
                                        // The reference total is the average unit price times the
                                        // investor quantity. For example, bid 4 × 30 = 120 against
                                        // average 4 × 25 = 100 gives +20.
                                        rozdil = -(100 - (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"]/
                                                   ((decimal) row[colPrumCenaJedn]*(decimal) CenaRow["pMnozstvi"])*100);
                                        rozdil = Math.Round(rozdil, 3);
                                    }
                                    else
                                    {
                                        rozdil = (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] -
                                                 (decimal) row[colPrumCenaJedn]*(decimal) CenaRow["pMnozstvi"];
                                        rozdil = Math.Round(rozdil, celkCenaZaoukrouhleni);
                                    }

                                    if (rBProcento.Checked)
                                    {
                                        if (Math.Abs(rozdil) >= (decimal) procenta)
                                        {
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + " " +
                                                      StringResource.GetString("strProcent")
                                                );
                                            if ((decimal) rowNabidek["pCena"] - (decimal) row[colPrumCenaJedn] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Math.Abs(rozdil) >= castkaProm)
                                        {
                                            chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                                      StringResource.GetString("strLisi") + " " + rozdil + mena
                                                );
                                            if ((decimal) rowNabidek["pCena"] - (decimal) row[colPrumCenaJedn] > 0)
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                            }
                                            else
                                            {
                                                if (!checkBoxZobrazitProcRozdilu.Checked)
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                        colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                                else
                                                    OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                        colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                            }
                                        }
                                    }
                                }
                                else
                                    if (odlisnaCena.Checked && rowNabidek["pCena"] != System.DBNull.Value &&
                                        row[colPrumCenaJedn] != System.DBNull.Value &&
                                        (decimal) row[colPrumCenaJedn] == 0)
                                {
                                    // A zero average happens when no selected bid priced the item.
                                    // The bid total is then reported as an amount.
                                    chyby.Add(StringResource.GetString("strOdlisnaCena") + nazevVarianty + " " +
                                              StringResource.GetString("strLisi") + " " +
                                              (decimal) rowNabidek["pCena"]*(decimal) rowNabidek["pMnozstvi"] + mena
                                        );
                                    if ((decimal) row[colPrumCenaJedn] >= 0)
                                    {
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "vyssi");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "vyssi");
                                    }
                                    else
                                    {
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "nizsi");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "nizsi");
                                    }
                                }

                                break;

                            // For any other mode, only unpriced bids are reported and no deviation
                            // is computed.
                            default:
                                if (rowNabidek["pCena"] == System.DBNull.Value || (decimal) rowNabidek["pCena"] == 0)
                                {
                                    if (neocenene.Checked)
                                    {
                                        chyby.Add(StringResource.GetString("strNeocenenaPolozka") + nazevVarianty);
                                        OznacPolozky(rowsCount, vystup.Columns[colKodPol].Ordinal,
                                            vystup.Columns[colKodPol].Ordinal, "spatnaJC");
                                        if (!checkBoxZobrazitProcRozdilu.Checked)
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*2 + i,
                                                colsCountZaklad + (it2 - 1)*2 + 1 + i, "spatnaJC");
                                        else
                                            OznacPolozky(rowsCount, colsCountZaklad + (it2 - 1)*5 + i,
                                                colsCountZaklad + (it2 - 1)*5 + 3 + i, "spatnaJC");
                                    }
                                }

                                break;
                        }
                    }
                }

                // The row is added only after every mark for it has been placed. rowsCount then
                // moves past it, so it equals the item's row number plus one.
                tvystup.Rows.Add(row);
                rowsCount++;

                // This second pass over the bid tables records one dtVzorce row per bid for this
                // item. It uses the same i shift as the first pass.
                for (int it2 = 1; it2 < nabidkyKontrola.Tables.Count; it2++)
                {
                    if (SdileneObjekty.ModulASPESpravce.SELDARO)
                        if (checkBoxZobrazCenSoustavu.Checked)
                        {
                            i = it2 - 1;
                        }
//nastaveni dat pro pripadne pouziti na formu uzivatele k dosazeni do vzorce
                    DataRow nw = dtVzorce.NewRow();
                    // row receives the already incremented rowsCount, which is one more than the
                    // number used for this item's marks.
                    nw["row"] = rowsCount;

                    // col holds the DataColumn object itself, chosen with the two-column stride
                    // plus i. That is the bid's unit-price column in the two-column layout.
                    nw["col"] = tvystup.Columns[colsCountZaklad + (it2 - 1)*2 + i];

                    // The filter runs again. Only the first match supplies the quantity.
                    DataRow[] drKontroly = nabidkyKontrola.Tables[it2].Select(vyraz);

                    if (drKontroly.Length > 0)
                    {
                        // vzorec is set only when the bid row exists and its quantity is a
                        // decimal. Otherwise the cell keeps the column's default.
                        if (drKontroly[0]["pMnozstvi"] is decimal)
                        {
                            nw["vzorec"] = drKontroly[0]["pMnozstvi"];
                        }
                    }
                    // The row is added even when the bid lacks the item, so dtVzorce gets one
                    // entry per bid table for every item.
                    dtVzorce.Rows.Add(nw);
                }


                if (chyby.Count > 0)
                {
                    // rowsCount - 1 points back at the item row just added. The call passes the
                    // message count and the column count of vystup along with the "chybaPol" tag.
                    OznacPolozky(rowsCount - 1, (chyby.Count), vystup.Columns.Count, "chybaPol");
                    // The error row is a fresh row in which only colPorCislo is filled.
                    DataRow rtn = tvystup.NewRow();
                    int myIdx = 0;
                    // Each message is prefixed with eight spaces and followed by a line break,
                    // except the last. For messages A and B the cell becomes "        A" + NewLine
                    // + "        B". The initial DBNull adds nothing because it converts to an
                    // empty string.
                    foreach (string c in chyby)
                        rtn[colPorCislo] = rtn[colPorCislo] + "        " +
                                           (++myIdx == chyby.Count ? c : c + Environment.NewLine);
                    // The error row directly follows its item. rowsCount moves past it so the next
                    // item's marks land on the right row.
                    tvystup.Rows.Add(rtn);
                    rowsCount++;
                }
            }
            // The table holds the header row, then for each item its row and, when it has
            // messages, its error row.
            return tvystup;
        }
    }
}

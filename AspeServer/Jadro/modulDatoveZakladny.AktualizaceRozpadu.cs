/*
 * Remaps imported rows held in dsDZ onto newly assigned codes and writes them out through
 * VytvorNoveVetyAVratKody. The maps in ht translate old codes to new ones by category: index 0 for
 * d_hmoty, 1 for d_profese, 2 for d_stroje, 3 for d_ostatni and 4 for d_agregace. Each method
 * reports progress through importExportInfo and importExportProcento, sets ImportBezi, and polls
 * threadBezi. When threadBezi is false, a method calls ZrusTransakci and then
 * ImportSmazDZ(kodySt). Any exception is logged and rethrown as a new Exception whose text is a
 * resource message carrying only the original message.
 */
namespace AspeServer.Jadro
{
    using AspeServer;
    using AspeServer.Interface;
    using System;
    using System.Collections;
    using System.Data;
    using System.Globalization;

    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>
        /// Walks d_agregace_kalk and skips rows whose k_agregace has no entry in ht[4]. For every
        /// other row it rewrites k_agregace and resolves k_pol_dz from typ_ciselniku and znacka. If
        /// dz is missing or maps to -1 in htImportDZ[8], the lookup goes through the in-memory
        /// tables of ds, then dsRozpadZalozeno, and otherwise creates a new item. Any other dz
        /// value is looked up with SQL queries. Afterwards the rows that have a k_pol_dz are saved.
        /// </summary>
        private void AktualizujRozpad(DataSet ds, Hashtable[] ht, Hashtable kodySt)
        {
            try
            {
                // Write does not end the line; the closing "OK" or the error text written later
                // completes it in the log.
                logWriter.Write(StringResource.LoadString("strAktualizaceRozpad"));
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktRozpad");
                // Counting starts at 1, so the last counted row of a fully mapped table gives 100.
                // With 4 rows it reports 25, 50, 75, 100. Rows skipped by the ht[4] check don't
                // advance the counter, so the figure can stop below 100.
                int counter = 1;
                // Set to null so that a table left from an earlier run is not used; the branch
                // further down reads it only when it is non-null and holds the table.
                dsRozpadZalozeno = null;
                foreach (DataRow row in dsDZ.Tables["d_agregace_kalk"].Rows)
                {
                    if (ht[4][row["k_agregace"]] == null)
                        continue;
                    int current = counter;
                    counter = current + 1;
                    // Integer division on int values, so the percentage is truncated. For example,
                    // 1 of 3 rows gives 33.
                    this.importExportProcento = current * 100 / dsDZ.Tables["d_agregace_kalk"].Rows.Count;
                    this.ImportBezi = true;
                    // Cancellation check: it rolls back the transaction, removes what the import
                    // created through ImportSmazDZ and leaves the method before anything is saved.
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        this.ImportSmazDZ(kodySt);
                        this.ImportBezi = false;
                        return;
                    }
                    // k_agregace is remapped before the checks below, so rows that are skipped
                    // later still carry the new aggregation code.
                    row["k_agregace"] = ht[4][row["k_agregace"]];
                    // Without typ_ciselniku there is no source table, so only the k_agregace remap
                    // applies to this row.
                    if (row["typ_ciselniku"] == DBNull.Value)
                        continue;
                    // typ_ciselniku picks the table to search and its price column. Type 1 means
                    // d_agregace with price column joc, and types 2 to 5 use jc. Any other value
                    // leaves table empty, and the check below skips the row.
                    string table = "";
                    string priceColumn = "jc";
                    switch ((byte)row["typ_ciselniku"])
                    {
                        case 1:
                            table = "d_agregace";
                            priceColumn = "joc";
                            break;
                        case 2:
                            table = "d_hmoty";
                            break;
                        case 3:
                            table = "d_profese";
                            break;
                        case 4:
                            table = "d_stroje";
                            break;
                        case 5:
                            table = "d_ostatni";
                            break;
                    }
                    // A missing or empty znacka, or an unknown type, leaves k_pol_dz unchanged.
                    if (row["znacka"] == DBNull.Value || row["znacka"].ToString() == "" || table == "")
                        continue;
                    // dz is missing or maps to -1: the row is matched against tables held in ds
                    // and dsRozpadZalozeno. Otherwise the else branch queries the database
                    // restricted to the mapped k_dz.
                    if (row["dz"] == DBNull.Value || (int)htImportDZ[8][(int)row["dz"]] == -1)
                    {
                        // znacka is trimmed and single quotes are doubled so the value stays
                        // inside the quoted literal of the DataTable expression. For example, O'B
                        // becomes znacka='O''B'.
                        string filterExpression = string.Format("znacka='{0}'", row["znacka"].ToString().Trim().Replace("'", "''"));
                        // When jc holds a decimal, the filter also demands an equal price in
                        // priceColumn. A decimal comma is turned into a dot because the expression
                        // parser expects a dot: 12,50 becomes 12.50.
                        if (row["jc"] is decimal)
                            filterExpression = string.Format("znacka='{0}' AND " + priceColumn + " = {1}", row["znacka"].ToString().Trim().Replace("'", "''"), row["jc"].ToString().Replace(",", "."));
                        // The ds tables must carry znacka, kod_novy and kod_puv; only the first
                        // match is used.
                        DataRow[] found = ds.Tables[table].Select(filterExpression);
                        object newCode = null;
                        if (found.Length > 0)
                        {
                            // kod_novy of the match is translated through the map of its category,
                            // following the same type-to-index order as the overview. A match on
                            // both znacka and price makes the row's own price and unit redundant,
                            // so jc and k_mj are cleared.
                            switch ((byte)row["typ_ciselniku"])
                            {
                                case 1:
                                    newCode = ht[4][(int)found[0]["kod_novy"]];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    break;
                                case 2:
                                    newCode = ht[0][(int)found[0]["kod_novy"]];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    break;
                                case 3:
                                    newCode = ht[1][(int)found[0]["kod_novy"]];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    break;
                                case 4:
                                    newCode = ht[2][(int)found[0]["kod_novy"]];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    break;
                                case 5:
                                    newCode = ht[3][(int)found[0]["kod_novy"]];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    break;
                            }
                            // If the map gives null or DBNull and kod_puv is present, kod_puv is
                            // used. If the map gives DBNull and kod_puv is also DBNull, the
                            // else-if stores DBNull, and the "k_pol_dz is not null" filter later
                            // leaves the row out of the save. If the map gives null and kod_puv is
                            // DBNull, k_pol_dz is left as it was.
                            if ((newCode == DBNull.Value || newCode == null) && found[0]["kod_puv"] != DBNull.Value)
                                row["k_pol_dz"] = found[0]["kod_puv"];
                            else if (newCode != null)
                                row["k_pol_dz"] = newCode;
                        }
                        else
                        {
                            // Second attempt on znacka alone. The price did not match, so jc is
                            // kept on the row and only k_mj is cleared.
                            string filterZnacka = string.Format("znacka='{0}'", row["znacka"].ToString().Trim().Replace("'", "''"));
                            DataRow[] foundByZnacka = ds.Tables[table].Select(filterZnacka);
                            if (foundByZnacka.Length > 0)
                            {
                                // Same category-to-map translation as the first attempt, but
                                // without clearing jc.
                                switch ((byte)row["typ_ciselniku"])
                                {
                                    case 1:
                                        newCode = ht[4][(int)foundByZnacka[0]["kod_novy"]];
                                        row["k_mj"] = DBNull.Value;
                                        break;
                                    case 2:
                                        newCode = ht[0][(int)foundByZnacka[0]["kod_novy"]];
                                        row["k_mj"] = DBNull.Value;
                                        break;
                                    case 3:
                                        newCode = ht[1][(int)foundByZnacka[0]["kod_novy"]];
                                        row["k_mj"] = DBNull.Value;
                                        break;
                                    case 4:
                                        newCode = ht[2][(int)foundByZnacka[0]["kod_novy"]];
                                        row["k_mj"] = DBNull.Value;
                                        break;
                                    case 5:
                                        newCode = ht[3][(int)foundByZnacka[0]["kod_novy"]];
                                        row["k_mj"] = DBNull.Value;
                                        break;
                                }
                                // When the new-code map yields nothing, the original code kod_puv
                                // is used instead, as in the first attempt.
                                if ((newCode == DBNull.Value || newCode == null) && foundByZnacka[0]["kod_puv"] != DBNull.Value)
                                    row["k_pol_dz"] = foundByZnacka[0]["kod_puv"];
                                else if (newCode != null)
                                    row["k_pol_dz"] = newCode;
                            }
                            else if (dsRozpadZalozeno != null && dsRozpadZalozeno.Tables.Contains(table))
                            {
                                // Fallback to dsRozpadZalozeno with the same filter, including
                                // price when jc is a decimal. Its kod is taken as it is, without
                                // going through ht.
                                foundByZnacka = dsRozpadZalozeno.Tables[table].Select(filterExpression);
                                if (foundByZnacka.Length > 0)
                                {
                                    // Every case does the same thing; any typ_ciselniku outside 1
                                    // to 5 has already been skipped by the check on table.
                                    switch ((byte)row["typ_ciselniku"])
                                    {
                                        case 1:
                                            row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                            row["jc"] = DBNull.Value;
                                            row["k_mj"] = DBNull.Value;
                                            break;
                                        case 2:
                                            row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                            row["jc"] = DBNull.Value;
                                            row["k_mj"] = DBNull.Value;
                                            break;
                                        case 3:
                                            row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                            row["jc"] = DBNull.Value;
                                            row["k_mj"] = DBNull.Value;
                                            break;
                                        case 4:
                                            row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                            row["jc"] = DBNull.Value;
                                            row["k_mj"] = DBNull.Value;
                                            break;
                                        case 5:
                                            row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                            row["jc"] = DBNull.Value;
                                            row["k_mj"] = DBNull.Value;
                                            break;
                                    }
                                }
                                else
                                {
                                    // Retry in dsRozpadZalozeno on znacka alone; as in the other
                                    // znacka-only matches, jc stays on the row.
                                    foundByZnacka = dsRozpadZalozeno.Tables[table].Select(filterZnacka);
                                    if (foundByZnacka.Length > 0)
                                    {
                                        switch ((byte)row["typ_ciselniku"])
                                        {
                                            case 1:
                                                row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                                row["k_mj"] = DBNull.Value;
                                                break;
                                            case 2:
                                                row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                                row["k_mj"] = DBNull.Value;
                                                break;
                                            case 3:
                                                row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                                row["k_mj"] = DBNull.Value;
                                                break;
                                            case 4:
                                                row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                                row["k_mj"] = DBNull.Value;
                                                break;
                                            case 5:
                                                row["k_pol_dz"] = foundByZnacka[0]["kod"];
                                                row["k_mj"] = DBNull.Value;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // No match anywhere: a new item is created from this row
                                        // with volby_importu.Kod_dz and the htImportDZ[6] entry
                                        // under key 1, and its returned code becomes k_pol_dz.
                                        row["k_pol_dz"] = this.importVytvorPolozkuzRozpadu(row, volby_importu.Kod_dz, (int)htImportDZ[6][1]);
                                        row["k_mj"] = DBNull.Value;
                                    }
                                }
                            }
                            else
                            {
                                // Same creation path, used when dsRozpadZalozeno is null or lacks
                                // the table, so the second lookup tier cannot run.
                                row["k_pol_dz"] = this.importVytvorPolozkuzRozpadu(row, volby_importu.Kod_dz, (int)htImportDZ[6][1]);
                                row["k_mj"] = DBNull.Value;
                            }
                        }
                    }
                    else
                    {
                        // Both branches produce the same text: a k_dz condition on the code that
                        // htImportDZ[8] gives for this row's dz.
                        string filterExpression = "";
                        string filterAgregace = string.Format("k_dz = {0}", htImportDZ[8][(int)row["dz"]]);
                        if (table.CompareTo("d_agregace") != 0)
                        {
                            filterExpression += string.Format("k_dz = {0}", htImportDZ[8][(int)row["dz"]]);
                        }
                        else
                        {
                            filterExpression = filterAgregace;
                        }
                        // The format string refers to {0} (table), {1} (escaped znacka) and {3}
                        // (k_dz filter); arguments {2} and {4} are passed but not referenced. For
                        // d_hmoty, znacka ABC and mapped dz 7 the text is "select kod, jc from
                        // d_hmoty where znacka = 'ABC' and k_dz = 7".
                        string cmdTxt = string.Format("select kod, " + priceColumn + " from {0} where znacka = '{1}' and {3}", table, row["znacka"].ToString().Trim().Replace("'", "''"), row["jc"].ToString().Replace(",", "."), filterExpression, filterAgregace);
                        // The query runs through threadSpravce.AspeTabulky, and its first result
                        // table holds the candidates.
                        DataSet result = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdTxt);
                        // Several candidates and a known price: the price picks among them. A
                        // price match clears jc and k_mj, while a miss falls back to the first
                        // candidate and keeps jc.
                        if (result.Tables[0].Rows.Count > 1 && row["jc"] != DBNull.Value)
                        {
                            DataRow[] byPrice = result.Tables[0].Select(priceColumn + "=" + row["jc"].ToString().Replace(",", "."));
                            if (byPrice.Length > 0)
                            {
                                row["k_pol_dz"] = byPrice[0]["kod"];
                                row["jc"] = DBNull.Value;
                                row["k_mj"] = DBNull.Value;
                            }
                            else
                            {
                                row["k_pol_dz"] = result.Tables[0].Rows[0]["kod"];
                                row["k_mj"] = DBNull.Value;
                            }
                        }
                        else if (result.Tables[0].Rows.Count > 0)
                        {
                            // A single candidate, or several when jc is null, resolves to the
                            // first returned row; jc stays on the row.
                            row["k_pol_dz"] = result.Tables[0].Rows[0]["kod"];
                            row["k_mj"] = DBNull.Value;
                        }
                        else
                        {
                            // Nothing was found in the type's own table, so d_agregace is searched
                            // with its joc price. This format uses {1} (znacka) and {4}
                            // (filterAgregace); the other arguments are not referenced.
                            string cmdTxtAgregace = string.Format("select kod, joc from d_agregace where znacka = '{1}' and {4}", table, row["znacka"].ToString().Trim().Replace("'", "''"), row["jc"].ToString().Replace(",", "."), filterExpression, filterAgregace);
                            result = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdTxtAgregace);
                            if (result.Tables[0].Rows.Count > 0)
                            {
                                // Without a price the empty array sends the code to the first-row
                                // branch.
                                DataRow[] byPrice = row["jc"] != DBNull.Value ? result.Tables[0].Select("joc = " + row["jc"].ToString().Replace(",", ".")) : new DataRow[0];
                                if (byPrice.Length > 0)
                                {
                                    row["k_pol_dz"] = byPrice[0]["kod"];
                                    row["jc"] = DBNull.Value;
                                    row["k_mj"] = DBNull.Value;
                                    // The code now comes from d_agregace, so typ_ciselniku is
                                    // changed to 1, the value that the table switch above pairs
                                    // with d_agregace.
                                    row["typ_ciselniku"] = (byte)1;
                                }
                                else
                                {
                                    row["k_pol_dz"] = result.Tables[0].Rows[0]["kod"];
                                    row["k_mj"] = DBNull.Value;
                                    row["typ_ciselniku"] = (byte)1;
                                }
                            }
                            else
                            {
                                // Nothing found in either table: a new item is created, here with
                                // the code kodySt holds under key 1 rather than
                                // volby_importu.Kod_dz. The unboxing cast needs that entry to be
                                // an int.
                                row["k_pol_dz"] = this.importVytvorPolozkuzRozpadu(row, (int)kodySt[1], (int)htImportDZ[6][1]);
                                row["k_mj"] = DBNull.Value;
                            }
                        }
                    }
                }
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");
                // The progress thread runs while the collected rows are written. Setting
                // Ukonci_ProgressThread after the save stops it.
                this.Spusti_ProgressThread();
                this.ImportBezi = true;
                // Last cancellation check before saving; rows already rewritten in memory are
                // discarded by the rollback.
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    this.ImportSmazDZ(kodySt);
                    this.ImportBezi = false;
                }
                else
                {
                    // DataView.ToTable keeps the source table name d_agregace_kalk, which the
                    // following lines rely on. The filter drops rows left without k_pol_dz,
                    // including those set to DBNull above.
                    DataSet dataToSave = new DataSet();
                    DataView dataView = new DataView(dsDZ.Tables["d_agregace_kalk"]);
                    dataView.RowFilter = "k_pol_dz is not null";
                    dataToSave.Tables.Add(dataView.ToTable());
                    // znacka and dz only served the matching and are dropped from the copy; the
                    // dsDZ table keeps them.
                    dataToSave.Tables["d_agregace_kalk"].Columns.Remove("znacka");
                    dataToSave.Tables["d_agregace_kalk"].Columns.Remove("dz");
                    // The returned codes are not needed here.
                    this.VytvorNoveVetyAVratKody(dataToSave);
                    Ukonci_ProgressThread = true;
                    logWriter.WriteLine("OK");
                }
            }
            catch (Exception ex)
            {
                // The original exception is not attached; only its message goes into the resource
                // text.
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(string.Format(StringResource.LoadString("strAktualizaceRozpaduError"), ex.Message));
            }
        }

        /// <summary>
        /// Returns "" when no row has kod_puv, so concatenating it adds nothing to the batch.
        /// Otherwise it returns a delete statement ending in a semicolon, so several can be joined
        /// into one command. Each kod_puv is parsed as Int64 with the invariant culture and printed
        /// back, so only digits reach the IN list, and a non-numeric value throws FormatException.
        /// For example, kod_puv 12 and 40 with d_hmoty_jazyk and k_hmota give "delete from
        /// d_hmoty_jazyk where k_hmota in (12,40);".
        /// </summary>
        private string OdstranPuvodniJazyky(DataTable dt, string tabulka, string stloupec)
        {
            DataRow[] rows = dt.Select("kod_puv is not null");
            if (rows.Length == 0)
                return "";
            string[] values = new string[rows.Length];
            for (int index = 0; index < rows.Length; ++index)
                values[index] = Convert.ToInt64(rows[index]["kod_puv"].ToString().Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            return string.Format("delete from {0} where {1} in ({2});", tabulka, stloupec, string.Join(",", values));
        }

        /// <summary>
        /// Copies language rows from dsDZ for each category whose owning item has a new code in ht,
        /// rewriting the owner key and k_jazyk, into empty clones of the six language tables. When
        /// volby_importu.Aktualizovat is set it first deletes stored language rows of items that
        /// have kod_puv. When volby_importu.Nove is set it also copies d_str_dz_jazyk rows through
        /// kodySt. Everything is saved in one VytvorNoveVetyAVratKody call.
        /// </summary>
        private void AktualizujJazyky(DataSet ds, Hashtable[] ht, Hashtable kodySt)
        {
            try
            {
                logWriter.Write(StringResource.LoadString("strAktualizaciaJazyku"));
                int counter = 1;
                // Clone copies only structure and table names, so the Tables["..."] lookups below
                // find the empty targets.
                DataSet jazyky = new DataSet();
                jazyky.Tables.Add(dsDZ.Tables["d_str_dz_jazyk"].Clone());
                jazyky.Tables.Add(dsDZ.Tables["d_hmoty_jazyk"].Clone());
                jazyky.Tables.Add(dsDZ.Tables["d_profese_jazyk"].Clone());
                jazyky.Tables.Add(dsDZ.Tables["d_stroje_jazyk"].Clone());
                jazyky.Tables.Add(dsDZ.Tables["d_ostatni_jazyk"].Clone());
                jazyky.Tables.Add(dsDZ.Tables["d_agregace_jazyk"].Clone());
                // One total over all six tables drives a single shared counter, so progress rises
                // across every loop. A loop body only runs when its table has rows, so total is
                // then above zero. d_str_dz_jazyk rows are counted even when Nove is off, so the
                // figure can then stop below 100.
                int total = dsDZ.Tables["d_hmoty_jazyk"].Rows.Count + dsDZ.Tables["d_profese_jazyk"].Rows.Count + dsDZ.Tables["d_stroje_jazyk"].Rows.Count + dsDZ.Tables["d_ostatni_jazyk"].Rows.Count + dsDZ.Tables["d_agregace_jazyk"].Rows.Count + dsDZ.Tables["d_str_dz_jazyk"].Rows.Count;
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktJazyky");
                // The deletes cover the hmoty, profese, stroje and ostatni language tables, built
                // from the kod_puv values of the matching ds tables. They run before the new rows
                // are written.
                if (volby_importu.Aktualizovat)
                {
                    string cmdTxt = this.OdstranPuvodniJazyky(ds.Tables["d_hmoty"], "d_hmoty_jazyk", "k_hmota") + this.OdstranPuvodniJazyky(ds.Tables["d_profese"], "d_profese_jazyk", "k_profese") + this.OdstranPuvodniJazyky(ds.Tables["d_stroje"], "d_stroje_jazyk", "k_stroj") + this.OdstranPuvodniJazyky(ds.Tables["d_ostatni"], "d_ostatni_jazyk", "k_ostatni");
                    // Skips the database call when none of the four tables had a kod_puv.
                    if (cmdTxt.Trim().Length > 0)
                        threadSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmdTxt);
                }
                foreach (DataRow drOriginal in dsDZ.Tables["d_hmoty_jazyk"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / total;
                    if (ht[0][(int)drOriginal["k_hmota"]] != null)
                    {
                        this.ImportBezi = true;
                        // Only this loop checks threadBezi per row. The later loops just set
                        // ImportBezi, and cancellation is checked again after all rows are
                        // gathered.
                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            this.ImportSmazDZ(kodySt);
                            this.ImportBezi = false;
                            return;
                        }
                        // A missing language defaults to 1, which maps through htImportDZ[6] under
                        // key 0.
                        if (drOriginal["k_jazyk"] == DBNull.Value)
                            drOriginal["k_jazyk"] = 1;
                        drOriginal["k_hmota"] = ht[0][(int)drOriginal["k_hmota"]];
                        // The language code minus one is the key into htImportDZ[6]: k_jazyk 2
                        // looks up key 1. checked makes an underflow of int.MinValue throw instead
                        // of wrapping.
                        drOriginal["k_jazyk"] = htImportDZ[6][checked((int)drOriginal["k_jazyk"] - 1)];
                        // ItemArray copies the values into a new row of the clone. The rewritten
                        // source row stays changed in dsDZ.
                        jazyky.Tables["d_hmoty_jazyk"].Rows.Add(drOriginal.ItemArray);
                    }
                }
                foreach (DataRow row in dsDZ.Tables["d_profese_jazyk"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / total;
                    if (ht[1][(int)row["k_profese"]] != null)
                    {
                        this.ImportBezi = true;
                        if (row["k_jazyk"] == DBNull.Value)
                            row["k_jazyk"] = 1;
                        // Profese rows use ht[1]; the default and mapping of k_jazyk match the
                        // hmoty loop.
                        row["k_profese"] = ht[1][(int)row["k_profese"]];
                        row["k_jazyk"] = htImportDZ[6][checked((int)row["k_jazyk"] - 1)];
                        jazyky.Tables["d_profese_jazyk"].Rows.Add(row.ItemArray);
                    }
                }
                foreach (DataRow row in dsDZ.Tables["d_stroje_jazyk"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / total;
                    if (ht[2][(int)row["k_stroj"]] != null)
                    {
                        this.ImportBezi = true;
                        if (row["k_jazyk"] == DBNull.Value)
                            row["k_jazyk"] = 1;
                        // Stroje rows use ht[2].
                        row["k_stroj"] = ht[2][(int)row["k_stroj"]];
                        row["k_jazyk"] = htImportDZ[6][checked((int)row["k_jazyk"] - 1)];
                        jazyky.Tables["d_stroje_jazyk"].Rows.Add(row.ItemArray);
                    }
                }
                foreach (DataRow row in dsDZ.Tables["d_ostatni_jazyk"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / total;
                    if (ht[3][(int)row["k_ostatni"]] != null)
                    {
                        this.ImportBezi = true;
                        if (row["k_jazyk"] == DBNull.Value)
                            row["k_jazyk"] = 1;
                        // Ostatni rows use ht[3].
                        row["k_ostatni"] = ht[3][(int)row["k_ostatni"]];
                        row["k_jazyk"] = htImportDZ[6][checked((int)row["k_jazyk"] - 1)];
                        jazyky.Tables["d_ostatni_jazyk"].Rows.Add(row.ItemArray);
                    }
                }
                foreach (DataRow row in dsDZ.Tables["d_agregace_jazyk"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / total;
                    if (ht[4][(int)row["k_agregace"]] != null)
                    {
                        this.ImportBezi = true;
                        if (row["k_jazyk"] == DBNull.Value)
                            row["k_jazyk"] = 1;
                        // Agregace rows use ht[4], the same map AktualizujRozpad uses for
                        // k_agregace.
                        row["k_agregace"] = ht[4][(int)row["k_agregace"]];
                        row["k_jazyk"] = htImportDZ[6][checked((int)row["k_jazyk"] - 1)];
                        jazyky.Tables["d_agregace_jazyk"].Rows.Add(row.ItemArray);
                    }
                }
                if (volby_importu.Nove)
                {
                    // kodySt loses the kod_novy entries of d_str_dz rows whose vytvoren is null or
                    // false. This changes the caller's table, and it makes the language rows of
                    // those entries fail the kodySt check below.
                    foreach (DataRow row in ds.Tables["d_str_dz"].Select("vytvoren is null or vytvoren = false"))
                        kodySt.Remove(row["kod_novy"]);
                    foreach (DataRow row in dsDZ.Tables["d_str_dz_jazyk"].Rows)
                    {
                        int current = counter;
                        counter = current + 1;
                        this.importExportProcento = current * 100 / total;
                        this.ImportBezi = true;
                        // Only language rows whose k_str_dz still has an entry in kodySt are
                        // copied, with k_str_dz replaced by that entry.
                        if (kodySt[(int)row["k_str_dz"]] != null)
                        {
                            if (row["k_jazyk"] == DBNull.Value)
                                row["k_jazyk"] = 1;
                            row["k_str_dz"] = kodySt[(int)row["k_str_dz"]];
                            row["k_jazyk"] = htImportDZ[6][checked((int)row["k_jazyk"] - 1)];
                            jazyky.Tables["d_str_dz_jazyk"].Rows.Add(row.ItemArray);
                        }
                    }
                }
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");
                this.Spusti_ProgressThread();
                // Checked once after all rows are collected; on cancellation nothing from jazyky
                // is written.
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    this.ImportSmazDZ(kodySt);
                    this.ImportBezi = false;
                }
                else
                {
                    this.ImportBezi = true;
                    // One call writes all six language tables, including those left empty.
                    this.VytvorNoveVetyAVratKody(jazyky);
                    this.Ukonci_ProgressThread = true;
                    logWriter.WriteLine("OK");
                }
            }
            catch (Exception ex)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(string.Format(StringResource.LoadString("strAktualizaceJazykuError"), ex.Message));
            }
        }

        /// <summary>
        /// Works in three dependent passes, each needing codes from the one before. First it keeps
        /// d_agregace_atributy links whose k_agregace is in ht[4], remaps them, and gathers their
        /// attribute values. Next it inserts the referenced d_atributy_seznam rows under
        /// volby_importu.Kod_dz. Then it inserts the values with k_atribut remapped through the
        /// returned codes. Last it inserts the links with k_atribut_hodnota remapped through the
        /// codes returned for the values.
        /// </summary>
        private void AktualizujAtributy(Hashtable[] ht, Hashtable kodySt)
        {
            try
            {
                logWriter.Write(StringResource.LoadString("strAktualizaceAtributu"));
                DataSet toInsert = new DataSet();
                DataSet selected = new DataSet();
                selected.Tables.Add(dsDZ.Tables["d_agregace_atributy"].Clone());
                selected.Tables.Add(dsDZ.Tables["d_atributy_hodnoty"].Clone());
                // Setting kod as primary key on the dsDZ table enables Rows.Find below; the key
                // stays on that table afterwards.
                dsDZ.Tables["d_atributy_hodnoty"].PrimaryKey = new DataColumn[1]
                {
                    dsDZ.Tables["d_atributy_hodnoty"].Columns["kod"]
                };
                // used[1] maps a value code to its position in selected values, and used[2]
                // collects the attribute codes those values need.
                Hashtable[] used = new Hashtable[3]
                {
                    new Hashtable(),
                    new Hashtable(),
                    new Hashtable()
                };
                int valueIndex = 0;
                int counter = 1;
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktAtribute");
                this.ImportBezi = true;
                foreach (DataRow row in dsDZ.Tables["d_agregace_atributy"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    // Divides by the full link count; unmapped links don't advance the counter.
                    this.importExportProcento = current * 100 / dsDZ.Tables["d_agregace_atributy"].Rows.Count;
                    if (ht[4][row["k_agregace"]] != null)
                    {
                        row["k_agregace"] = ht[4][row["k_agregace"]];
                        used[0][row["kod"]] = 0;
                        // Each value code is added once, however many links share it. For links to
                        // values 50, 50 and 61, used[1] becomes {50: 0, 61: 1}, and two value rows
                        // are selected.
                        if (used[1][row["k_atribut_hodnota"]] == null)
                        {
                            // The position is taken before Find. When Find succeeds, the positions
                            // follow the order in which value rows are added to selected, and that
                            // order is what the lookup into hodnotyKody relies on.
                            used[1][row["k_atribut_hodnota"]] = valueIndex;
                            valueIndex++;
                            DataRow valueRow = dsDZ.Tables["d_atributy_hodnoty"].Rows.Find(row["k_atribut_hodnota"]);
                            if (valueRow != null)
                            {
                                // Records the attribute this value belongs to, so the next pass
                                // inserts only attributes that are actually referenced.
                                used[2][valueRow["k_atribut"]] = 0;
                                selected.Tables["d_atributy_hodnoty"].Rows.Add(valueRow.ItemArray);
                            }
                        }
                        // Every mapped link is kept, even when its value code was already seen.
                        selected.Tables["d_agregace_atributy"].Rows.Add(row.ItemArray);
                    }
                }
                counter = 1;
                // The DataSet is reused for each pass, so it is emptied and given a fresh clone as
                // the only table before rows are added.
                toInsert.Tables.Clear();
                toInsert.Tables.Add(dsDZ.Tables["d_atributy_seznam"].Clone());
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktSeznAtribute");
                this.ImportBezi = true;
                foreach (DataRow row in dsDZ.Tables["d_atributy_seznam"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / dsDZ.Tables["d_atributy_seznam"].Rows.Count;
                    // Attributes not referenced by any selected value are left out.
                    if (used[2][row["kod"]] != null)
                    {
                        this.ImportBezi = true;
                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            this.ImportSmazDZ(kodySt);
                            this.ImportBezi = false;
                            return;
                        }
                        // Every inserted attribute row is attached to volby_importu.Kod_dz.
                        row["k_str_dz"] = volby_importu.Kod_dz;
                        toInsert.Tables["d_atributy_seznam"].Rows.Add(row.ItemArray);
                    }
                }
                this.Spusti_ProgressThread();
                // The first returned array is indexed by the old k_atribut value in the values
                // pass below.
                int[][] atributyKody = this.VytvorNoveVetyAVratKody(toInsert);
                this.Ukonci_ProgressThread = true;
                counter = 1;
                toInsert.Tables.Clear();
                toInsert.Tables.Add(dsDZ.Tables["d_atributy_hodnoty"].Clone());
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktHodnAtribute");
                this.ImportBezi = true;
                // Only values gathered in the first pass are inserted.
                foreach (DataRow row in selected.Tables["d_atributy_hodnoty"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / selected.Tables["d_atributy_hodnoty"].Rows.Count;
                    this.ImportBezi = true;
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        this.ImportSmazDZ(kodySt);
                        this.ImportBezi = false;
                        return;
                    }
                    // Replaces the attribute code with the one returned for the inserted attribute
                    // row; an old code outside that array's range throws.
                    row["k_atribut"] = atributyKody[0][(int)row["k_atribut"]];
                    toInsert.Tables["d_atributy_hodnoty"].Rows.Add(row.ItemArray);
                }
                this.ImportBezi = true;
                this.Spusti_ProgressThread();
                // The first returned array is indexed by the positions stored in used[1].
                int[][] hodnotyKody = this.VytvorNoveVetyAVratKody(toInsert);
                this.Ukonci_ProgressThread = true;
                counter = 1;
                toInsert.Tables.Clear();
                toInsert.Tables.Add(dsDZ.Tables["d_agregace_atributy"].Clone());
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strAktAtribute");
                this.ImportBezi = true;
                foreach (DataRow row in selected.Tables["d_agregace_atributy"].Rows)
                {
                    int current = counter;
                    counter = current + 1;
                    this.importExportProcento = current * 100 / selected.Tables["d_agregace_atributy"].Rows.Count;
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        this.ImportSmazDZ(kodySt);
                        this.ImportBezi = false;
                        return;
                    }
                    // The link's value code goes through its position to the new code. For
                    // example, value 61 at position 1 becomes hodnotyKody[0][1].
                    row["k_atribut_hodnota"] = hodnotyKody[0][(int)used[1][row["k_atribut_hodnota"]]];
                    toInsert.Tables["d_agregace_atributy"].Rows.Add(row.ItemArray);
                }
                this.Spusti_ProgressThread();
                // The links are the last insert, and the codes it returns are not needed.
                this.VytvorNoveVetyAVratKody(toInsert);
                this.Ukonci_ProgressThread = true;
                logWriter.WriteLine("OK");
            }
            catch (Exception ex)
            {
                // As in the other methods, only the original message is kept in the rethrown
                // exception.
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(string.Format(StringResource.LoadString("strAktualizaceAtrErr"), ex.Message));
            }
        }
    }
}

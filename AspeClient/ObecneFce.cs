/*
 * Builds and post-processes the DataSet used to print a work list, and supplies date and text
 * helpers to derived classes. DataSoupisuPraci is the main path: it climbs from the given element
 * to its IVarianta, gets the print DataSet from SdileneObjekty.ModulASPESpravce.Tisk, adds the
 * decimal-place and flag parameters, then fills quantity texts through PridejVykaz, sort keys,
 * contractor names and addendum costs before reordering two tables. PridejVykaz and PridejVykaz2
 * turn each row's quantity expression into text with Znacky.XMLVratText and collect the rows that
 * fail into one frmLog window. The other methods stand alone: working days of a month clipped to a
 * range, start and end dates taken from an element or its parent, a walk up the Parent chain, and
 * a three-digit number found in a string.
 */
using System;
using System.Text;
using AspeSdilene;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Data;
using System.Windows.Forms;
using AspeShared.Dodatky;
using AspeSdilene.Enums;

namespace AspeClient
{
    #region === ObecneFce ===

    /// <summary>
    /// Holds no fields, so every method works only on its arguments and on shared singletons such
    /// as SdileneObjekty, Kalendar and RoleFirmy. Being abstract with protected members, its
    /// methods are reached only from derived classes.
    /// </summary>
    public abstract class ObecneFce
    {
        /// <summary>
        /// Works on the DataSet it is given and returns that same instance. When PridatSloupec is
        /// false, the column novyCol must already exist, because the loop writes to it. When
        /// jenSloupecVytvorit is true, the method returns right after the column step, so the rows
        /// are not filled.
        /// </summary>
        protected DataSet PridejVykaz(DataSet ds_tisk, string nazevTab, string nazevCol, string novyCol, bool jenSloupecVytvorit, bool PridatSloupec)
        {
            // Collects one line for each row whose text could not be built. If it is still empty
            // after the loop, no window is shown.
            string ChybaProSouvisVykazy = string.Empty;
            // Reset for every failing row in the catch, so one row's label never carries over into
            // the next.
            string ZnackaPolozky = "";

            if (PridatSloupec)
			{
                ds_tisk.Tables[nazevTab].Columns.Add(novyCol, typeof(string));
			}

            if (!jenSloupecVytvorit)
            {
                // Walks the rows by index. No row is added or removed inside the loop, so the
                // count stays the same.
                for (int j = 0; j <= ds_tisk.Tables[nazevTab].Rows.Count - 1; j++)
                {
                    // DBNull.ToString() returns an empty string, so DBNull cells are skipped here
                    // as well as empty ones. A skipped row keeps whatever its novyCol already
                    // holds, which is DBNull for a new column.
                    if (ds_tisk.Tables[nazevTab].Rows[j][nazevCol] != null && ds_tisk.Tables[nazevTab].Rows[j][nazevCol].ToString() != "")
                    {
                        try
                        {
                            // A new Znacky is made for every row, and the decimal-place setting is
                            // read again each time from the first Parametry row.
                            Znacky z = new Znacky();
                            // The checks let the method run on a DataSet without Parametry; in
                            // that case Znacky keeps its own PocetDesetinnychMist. A DBNull cell
                            // passes the != null test, and Convert.ToInt32 throws on it inside the
                            // try, so that row goes to the catch.
                            if (ds_tisk.Tables.Contains("Parametry") && ds_tisk.Tables["Parametry"].Rows.Count > 0 && ds_tisk.Tables["Parametry"].Columns.Contains("pocet_des_mnoz_pr") && ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] != null)
                            {
                                z.PocetDesetinnychMist = Convert.ToInt32(ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"]);
                            }
                            // Any exception from XMLVratText, or from the steps before it, sends
                            // the row to the catch. The catch then builds the row's label for the
                            // log.
                            string xmlVratText = z.XMLVratText(ds_tisk.Tables[nazevTab].Rows[j][nazevCol].ToString());
                            ds_tisk.Tables[nazevTab].Rows[j][novyCol] = xmlVratText;
                        }
                        catch
                        {
                            // Builds a label from the row's znacka, varianta and nazev columns, so
                            // the table must have these columns. For example, znacka "123",
                            // varianta "1" and nazev "Beton" give a tab followed by "123.1 -
                            // Beton". With only nazev present, the label is just "Beton", with no
                            // tab.
                            ZnackaPolozky = "";
                            if (ds_tisk.Tables[nazevTab].Rows[j]["znacka"] != DBNull.Value)
                            {
                                ZnackaPolozky = "\t" + ds_tisk.Tables[nazevTab].Rows[j]["znacka"].ToString().Trim();
                            }
                            // varianta is added only when a znacka was found, because
                            // ZnackaPolozky is still empty otherwise.
                            if (ds_tisk.Tables[nazevTab].Rows[j]["varianta"] != DBNull.Value && ZnackaPolozky != "")
                            {
                                ZnackaPolozky = ZnackaPolozky + "." + ds_tisk.Tables[nazevTab].Rows[j]["varianta"].ToString().Trim();
                            }
                            if (ds_tisk.Tables[nazevTab].Rows[j]["nazev"] != DBNull.Value)
                            {
                                if (ZnackaPolozky != "")
                                {
                                    ZnackaPolozky = ZnackaPolozky + " - " + ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                }
                                else
                                {
                                    ZnackaPolozky = ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                }
                            }
                            // A failing row with neither znacka nor nazev gets empty text but adds
                            // nothing to the log.
                            if (ZnackaPolozky != "")
                            {
                                ZnackaPolozky = ZnackaPolozky + "\r\n";
                                ChybaProSouvisVykazy += ZnackaPolozky;
                            }

                            // The failing row gets an empty string, so its text column holds ""
                            // rather than DBNull.
                            ds_tisk.Tables[nazevTab].Rows[j][novyCol] = "";
                        }
                    }
                }

                // All failures are shown together in one window. Show is not modal, so the method
                // returns while the window stays open.
                if (ChybaProSouvisVykazy != "")
                {
                    // The text starts with the resource strNalezeneChybneVykazy, then a blank
                    // line, then one line per failing row.
                    frmLog frm = new frmLog(StringResource.GetString("strNalezeneChybneVykazy") + "\r\n\r\n" + ChybaProSouvisVykazy, "Aspe");
                    frm.Show();
                }
            }
            return ds_tisk;
        }


        /// <summary>
        /// Does the same conversion as PridejVykaz, with two differences. It always adds novyCol,
        /// so that column must not already exist. For each failing row it writes a block naming the
        /// object, budget, building part and item, found by following keys through the Polozky,
        /// StavebniDily, KryciListy and Objekty tables.
        /// </summary>
        protected DataSet PridejVykaz2(DataSet ds_tisk, string nazevTab, string nazevCol, string novyCol, bool jenSloupecVytvorit)
        {
            // Collects the failure blocks, which are separated by blank lines, for one log window
            // at the end.
            string message = string.Empty;
            ds_tisk.Tables[nazevTab].Columns.Add(novyCol, typeof(string));
            bool existujeKalkulace = false;

            if (!jenSloupecVytvorit)
            {
                // If the table has a k_polozka column, its rows are calculation lines that point
                // to a Polozky row. Otherwise each row is itself an item that carries k_stav_dilu.
                existujeKalkulace = ds_tisk.Tables[nazevTab].Columns.Contains("k_polozka");
                for (int j = 0; j <= ds_tisk.Tables[nazevTab].Rows.Count - 1; j++)
                {
                    // As in PridejVykaz, a DBNull cell turns into "" and is skipped, so only rows
                    // with a non-empty expression are converted.
                    if (ds_tisk.Tables[nazevTab].Rows[j][nazevCol] != null && ds_tisk.Tables[nazevTab].Rows[j][nazevCol].ToString() != "")
                    {
                        try
                        {
                            Znacky z = new Znacky();
                            // A DBNull in pocet_des_mnoz_pr passes the != null test;
                            // Convert.ToInt32 then throws inside the try, and the row is treated
                            // as failed.
                            if (ds_tisk.Tables.Contains("Parametry") && ds_tisk.Tables["Parametry"].Rows.Count > 0 && ds_tisk.Tables["Parametry"].Columns.Contains("pocet_des_mnoz_pr") && ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] != null)
                            {
                                z.PocetDesetinnychMist = Convert.ToInt32(ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"]);
                            }
                            string xmlVratText = z.XMLVratText(ds_tisk.Tables[nazevTab].Rows[j][nazevCol].ToString());
                            ds_tisk.Tables[nazevTab].Rows[j][novyCol] = xmlVratText;
                        }
                        catch
                        {
                            // These parts start empty. Any level that cannot be found is printed
                            // with its label and no value.
                            string objektZnacka = string.Empty;
                            string rozpoctZnacka = string.Empty;
                            string stavebniDilZnacka = string.Empty;
                            string polozkaZnacka = string.Empty;
                            string polozkaKalkulaceZnacka = string.Empty;
                            // Stays -1 when no building part key is found, and the lookup chain
                            // below runs only for a positive key.
                            int idStavDilu = -1;

                            #region Vytvoreni zkraceneho nazvu
                            // For a calculation line, the line's own znacka.varianta - nazev
                            // becomes the calculation label. The parent item's znacka - nazev and
                            // its building part key come from the Polozky row it points to.
                            if (existujeKalkulace)
                            {
                                if (ds_tisk.Tables[nazevTab].Rows[j]["znacka"] != DBNull.Value)
                                {
                                    polozkaKalkulaceZnacka = ds_tisk.Tables[nazevTab].Rows[j]["znacka"].ToString().Trim();
                                    if (ds_tisk.Tables[nazevTab].Rows[j]["varianta"] != DBNull.Value)
                                    {
                                        polozkaKalkulaceZnacka = polozkaKalkulaceZnacka + "." + ds_tisk.Tables[nazevTab].Rows[j]["varianta"].ToString().Trim();
                                    }
                                }
                                if (ds_tisk.Tables[nazevTab].Rows[j]["nazev"] != DBNull.Value)
                                {
                                    if (!polozkaKalkulaceZnacka.Equals(string.Empty))
                                    {
                                        polozkaKalkulaceZnacka = polozkaKalkulaceZnacka + " - " + ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                    }
                                    else
                                    {
                                        polozkaKalkulaceZnacka = ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                    }
                                }

                                // The (int) cast needs k_polozka to hold a non-null int. Only the
                                // first matching Polozky row is used.
                                DataRow[] foundPolozka = ds_tisk.Tables["Polozky"].Select(string.Format("kod = {0}", (int)ds_tisk.Tables[nazevTab].Rows[j]["k_polozka"]));
                                if (foundPolozka.Length > 0)
                                {
                                    if (foundPolozka[0]["znacka"] != DBNull.Value)
                                    {
                                        polozkaZnacka = foundPolozka[0]["znacka"].ToString().Trim();
                                    }
                                    if (foundPolozka[0]["nazev"] != DBNull.Value)
                                    {
                                        if (!polozkaZnacka.Equals(string.Empty))
                                        {
                                            polozkaZnacka = polozkaZnacka + " - " + foundPolozka[0]["nazev"].ToString().Trim();
                                        }
                                        else
                                        {
                                            polozkaZnacka = foundPolozka[0]["nazev"].ToString().Trim();
                                        }
                                    }

                                    // The item's k_stav_dilu must be a non-null int for this cast
                                    // to succeed.
                                    idStavDilu = (int)foundPolozka[0]["k_stav_dilu"];
                                }
                            }
                            else
                            {
                                // For a plain item, the label is built from the row itself the
                                // same way, and the building part key is read from the row's own
                                // k_stav_dilu.
                                if (ds_tisk.Tables[nazevTab].Rows[j]["znacka"] != DBNull.Value)
                                {
                                    polozkaZnacka = ds_tisk.Tables[nazevTab].Rows[j]["znacka"].ToString().Trim();
                                    if (ds_tisk.Tables[nazevTab].Rows[j]["varianta"] != DBNull.Value)
                                    {
                                        polozkaZnacka = polozkaZnacka + "." + ds_tisk.Tables[nazevTab].Rows[j]["varianta"].ToString().Trim();
                                    }
                                }
                                if (ds_tisk.Tables[nazevTab].Rows[j]["nazev"] != DBNull.Value)
                                {
                                    if (!polozkaZnacka.Equals(string.Empty))
                                    {
                                        polozkaZnacka = polozkaZnacka + " - " + ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                    }
                                    else
                                    {
                                        polozkaZnacka = ds_tisk.Tables[nazevTab].Rows[j]["nazev"].ToString().Trim();
                                    }
                                }

                                idStavDilu = (int)ds_tisk.Tables[nazevTab].Rows[j]["k_stav_dilu"];
                            }
                            #endregion

                            // Follows the chain upward from the building part: StavebniDily by
                            // kod, then KryciListy by the part's k_rozpoctu, then Objekty by the
                            // budget's k_predch. Each level is looked up only if the level below
                            // it was found.
                            if (idStavDilu > 0)
                            {
                                DataRow[] foundStavDil = ds_tisk.Tables["StavebniDily"].Select(string.Format("kod = {0}", idStavDilu));
                                if (foundStavDil.Length > 0)
                                {
                                    if (foundStavDil[0]["znacka"] != DBNull.Value)
                                    {
                                        stavebniDilZnacka = foundStavDil[0]["znacka"].ToString().Trim();
                                    }
                                    if (foundStavDil[0]["nazev"] != DBNull.Value)
                                    {
                                        if (!stavebniDilZnacka.Equals(string.Empty))
                                        {
                                            stavebniDilZnacka = stavebniDilZnacka + " - " + foundStavDil[0]["nazev"].ToString().Trim();
                                        }
                                        else
                                        {
                                            stavebniDilZnacka = foundStavDil[0]["nazev"].ToString().Trim();
                                        }
                                    }

                                    // foundStavDil is reused for each level of the chain, and it
                                    // always holds the row found one step higher.
                                    foundStavDil = ds_tisk.Tables["KryciListy"].Select(string.Format("kod = {0}", (int)foundStavDil[0]["k_rozpoctu"]));
                                    if (foundStavDil.Length > 0)
                                    {
                                        if (foundStavDil[0]["znacka"] != DBNull.Value)
                                        {
                                            rozpoctZnacka = foundStavDil[0]["znacka"].ToString().Trim();
                                        }
                                        if (foundStavDil[0]["nazev"] != DBNull.Value)
                                        {
                                            if (!rozpoctZnacka.Equals(string.Empty))
                                            {
                                                rozpoctZnacka = rozpoctZnacka + " - " + foundStavDil[0]["nazev"].ToString().Trim();
                                            }
                                            else
                                            {
                                                rozpoctZnacka = foundStavDil[0]["nazev"].ToString().Trim();
                                            }
                                        }

                                        foundStavDil = ds_tisk.Tables["Objekty"].Select(string.Format("kod = {0}", (int)foundStavDil[0]["k_predch"]));
                                        if (foundStavDil.Length > 0)
                                        {
                                            if (foundStavDil[0]["znacka"] != DBNull.Value)
                                            {
                                                objektZnacka = foundStavDil[0]["znacka"].ToString().Trim();
                                            }
                                            if (foundStavDil[0]["nazev"] != DBNull.Value)
                                            {
                                                if (!objektZnacka.Equals(string.Empty))
                                                {
                                                    objektZnacka = objektZnacka + " - " + foundStavDil[0]["nazev"].ToString().Trim();
                                                }
                                                else
                                                {
                                                    objektZnacka = foundStavDil[0]["nazev"].ToString().Trim();
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A new line goes before every block except the first, so the blocks
                            // appear separated by a blank line.
                            if (!message.Equals(string.Empty))
                            {
                                message += Environment.NewLine;
                            }
                            // The four labels are fixed strings, and only the calculation label
                            // comes from the resources. For example, a failing item with no
                            // building part produces empty Objekt, Rozpočet and Stavební díl lines
                            // and a filled Položka line.
                            message = message + "Objekt: " + objektZnacka + Environment.NewLine;
                            message = message + "Rozpočet: " + rozpoctZnacka + Environment.NewLine;
                            message = message + "Stavební díl: " + stavebniDilZnacka + Environment.NewLine;
                            message = message + "Položka: " + polozkaZnacka + Environment.NewLine;
                            if (existujeKalkulace)
                            {
                                message = message + StringResource.GetString("strPolozkaKalkulace") + polozkaKalkulaceZnacka + Environment.NewLine;
                            }
                            // The failing row gets empty text, so it prints blank instead of
                            // DBNull.
                            ds_tisk.Tables[nazevTab].Rows[j][novyCol] = "";
                        }
                    }
                }

                // As in PridejVykaz, one non-modal frmLog lists all the failures after the loop.
                if (message != "")
                {
                    frmLog frm = new frmLog(StringResource.GetString("strNalezeneChybneVykazy") + "\r\n\r\n" + message, "Aspe");
                    frm.Show();
                }
            }
            return ds_tisk;
        }



        /// <summary>
        /// Returns the number of working days that fall both in the month of ktery and in the range
        /// odKdy..doKdy. The range is first clipped to that month, and the count comes from
        /// Kalendar.Instance.PocetPracovnichDni. For example, a range that starts in an earlier
        /// month and ends mid-month is counted from the first day of the month to doKdy.
        /// </summary>
        protected int PocetDniVMesiciPouziju(DateTime ktery, DateTime odKdy, DateTime doKdy)
        {
            DateTime dOd;
            DateTime dDo;

            // Only the year and month of ktery are used; its day and time are ignored.
            DateTime odKde = new DateTime(ktery.Year, ktery.Month, 1); //první den tohoto měsíce

            // Adding one month and going back one day gives the last day of the month at midnight,
            // for any month length. A doKdy later that same day counts as after doKde and is
            // clipped to it.
            DateTime doKde = odKde.AddMonths(1).AddDays(-1); //poslední den tohoto měsíce

            // A range that lies wholly before or after the month returns 0, and the calendar is
            // not asked.
            if (doKdy < odKde || odKdy > doKde)
            {
                return 0;
            }

            // The start of the range is clipped to the first day of the month.
            if (odKdy < odKde)
            {
                dOd = odKde;
            }
            else
            {
                dOd = odKdy;
            }

            // The end of the range is clipped to the last day of the month.
            if (doKdy > doKde)
            {
                dDo = doKde;
            }
            else
            {
                dDo = doKdy;
            }

            return Kalendar.Instance.PocetPracovnichDni(dOd, dDo);
        }


        // tato funkce doplní chybějicí datum.
        protected void OpravaDatumu(IPrvek prvek, out DateTime zahajeni, out DateTime dokonceni)
        {
            // Both out values start as the current time, so an element that is not an
            // IPrvekHarmonogram returns DateTime.Now for both.
            zahajeni = DateTime.Now;
            dokonceni = DateTime.Now;
            if (prvek is IPrvekHarmonogram)
            {
                IPrvekHarmonogram prvekHarmonogram = prvek as IPrvekHarmonogram;

                // Reads both properties into one row. The code expects that row to be the first
                // row of the first table.
                DataSet ds = prvek.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
                DateTime start, end;

                // Both dates must be present. If either one is missing, both come from the parent
                // through VratDatumyNadrizeneho, and a single stored date is not used.
                if (ds.Tables[0].Rows[0]["zahajeni"] != System.DBNull.Value && ds.Tables[0].Rows[0]["dokonceni"] != System.DBNull.Value)
                {
                    start = (DateTime)ds.Tables[0].Rows[0]["zahajeni"];
                    end = (DateTime)ds.Tables[0].Rows[0]["dokonceni"];
                }
                else
                {
                    prvekHarmonogram.VratDatumyNadrizeneho(out start, out end);
                }

                // Swaps reversed dates so that zahajeni is never later than dokonceni.
                if (start > end)
                {
                    zahajeni = end;
                    dokonceni = start;
                }
                else
                {
                    zahajeni = start;
                    dokonceni = end;
                }
            }
        }

        /// <summary>
        /// Walks up Parent until an element of the given type is found. The starting element counts
        /// if it matches. The result is null when the root is passed without a match, so callers
        /// must handle null.
        /// </summary>
        protected IPrvek VratPredchudceTypu(IPrvek prvek, TYP_UZLU typ)
        {
            while (prvek != null && prvek.TypPrvku != typ)
            {
                prvek = prvek.Parent;
            }

            return prvek;
        }

        /// <summary>
        /// Shows a modal error box with the text strDatumyChybi from resource_PS. The call blocks
        /// until the user confirms.
        /// </summary>
        protected void ZpracujChybuDatumu()
        {
            MessageBox.Show(Resource.VratString("resource_PS", "strDatumyChybi"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Funkce prejmenuje sloupec smlouva_objednatel na smlouva_z pro smlouvu o dilo . Tato funkce je volana pri vytvoreni tiskove statistiky.
        /// </summary>
        protected void ZmenNazvySloupcuVZP(ref DataSet ds_tisk)
        {
            // jmeno predchozi lze prejmenovat pouze v pripade, ze se jedna o smlouvu o dilo
            if (ds_tisk != null && ds_tisk.Tables.Contains("ZP") && ds_tisk.Tables["ZP"].Columns.Contains("smlouva_objednatel"))
            {
                // Renaming keeps the column's data and position. A second call finds no
                // smlouva_objednatel and does nothing.
                ds_tisk.Tables["ZP"].Columns["smlouva_objednatel"].ColumnName = "smlouva_z";
            }
        }


        /// <summary>
        /// Finds the first run of ASCII digits in str and returns its value only if the run has
        /// exactly three digits; in every other case it returns -1. For example, "SO 101a" gives
        /// 101, "SO 12" gives -1, "1234" gives -1 and "abc" gives -1. Leading zeros count toward
        /// the length, so "007" gives 7 and "000" gives 0. A null str throws at str.Length.
        /// </summary>
        protected int Vrat_CisloVOBJ(string str)
        {
            int VOBJ = 0; // 0 = neni cislo
            int index = -1;
            // The first loop only looks for the position of the first digit. Only the characters
            // '0' to '9' match, so other Unicode digits are treated as non-digits.
            for (int i = 0; i < str.Length; i++)
            {
                switch (str[i].ToString())
                {
                    case "0":
                        index = i;
                        break;
                    case "1":
                        index = i;
                        break;
                    case "2":
                        index = i;
                        break;
                    case "3":
                        index = i;
                        break;
                    case "4":
                        index = i;
                        break;
                    case "5":
                        index = i;
                        break;
                    case "6":
                        index = i;
                        break;
                    case "7":
                        index = i;
                        break;
                    case "8":
                        index = i;
                        break;
                    case "9":
                        index = i;
                        break;
                }
                // Stops at the first digit found, so only the first run of digits is ever read.
                if (index > -1)
                {
                    break;
                }
            }

            // s keeps the digits as text so they can be counted. VOBJ alone cannot show leading
            // zeros.
            string s = string.Empty; // pomocny string pouzity na kontrolu pocet cislic
            if (index > -1)
            {
                bool konec = false;
                // Adds digits until the first non-digit or the end of the string. For example,
                // "101a" gives 1, then 10, then 101, and stops at 'a'.
                while (index < str.Length && !konec)
                {
                    switch (str[index].ToString())
                    {
                        case "0":
                            // Shifts the running value one decimal place left and adds this digit.
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "1":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "2":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "3":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "4":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "5":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "6":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "7":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "8":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        case "9":
                            VOBJ = VOBJ * 10 + Convert.ToInt32(str[index].ToString());
                            s += str[index].ToString();
                            break;
                        default:
                            // The first non-digit ends the run. index is still increased
                            // afterwards, but it is no longer used.
                            konec = true;
                            break;
                    }
                    index++;
                }
            }
            else
            {
                // No digit was found anywhere in the string.
                VOBJ = -1;
            }

            // Every run that does not have exactly three digits becomes -1, whatever its value, so
            // longer runs are rejected here.
            if (s.Length != 3)
            {
                // cislo má méně než 3 cislice
                VOBJ = -1;
            }

            return VOBJ;
        }


        #region == DataSoupisuPraci ==

        /// <summary>
        /// Returns null when the variant has no descendants, as reported by uf_nasledniky, or when
        /// TabulkaNastaveni is null. Otherwise it returns the fully post-processed print DataSet.
        /// prvekVlastnost must be an IVarianta or lie beneath one, because the loop below
        /// dereferences Parent until it finds one.
        /// </summary>
        protected DataSet DataSoupisuPraci(IPrvek prvekVlastnost, DataTable TabulkaNastaveni, TISK_TYP_SESTAVY Jmeno)
        {
            bool dodavka = true;
            DataSet ds_tisk = null;

            IPrvek prvek = prvekVlastnost;
            // Climbs to the nearest IVarianta, and stops at once if the element itself is one.
            while (!(prvek is IVarianta))
            {
                prvek = prvek.Parent;
            }

            // KodRStrom is put directly into the query text for uf_nasledniky.
            int r_nazevrstromu = ((IVarianta)prvek).KodRStrom;
            // An empty result means there is nothing to print, so no print data is built.
            if (((IVarianta)prvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + r_nazevrstromu + ",15)").Tables[0].Rows.Count == 0)
            {
                dodavka = false;
            }

            if (dodavka)
            {
                // The eleven positional arguments for ModulASPESpravce.Tisk. Any slot not set
                // below stays null, and slot 4 is never set here. Slot 1 is 0 on every path, so
                // the later check on it passes and PolozkyDodatku is processed too.
                object[] polozky = new object[11];
                polozky[1] = 0;
                if (TabulkaNastaveni != null)
                {
                    // Only the first row of TabulkaNastaveni is read, so the settings are expected
                    // in one row.
                    polozky[0] = TabulkaNastaveni.Rows[0]["kod"];
                    polozky[1] = 0;

                    // The flag must equal the string "true" exactly. Here case matters, while
                    // TiskMena and TiskNaklCena below are lower-cased first.
                    if (TabulkaNastaveni.Rows[0]["TiskVyberDodatku"].ToString() == "true")
                    {
                        // chci_dodatky must hold an array. An empty array is passed on as null,
                        // the same as when selecting addenda is switched off.
                        if (((Array)TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length > 0)
                        {
                            polozky[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                        }
                        else
                        {
                            polozky[2] = null;
                        }
                    }
                    else
                    {
                        polozky[2] = null;
                    }
                    polozky[3] = TabulkaNastaveni.Rows[0]["varianta"];

                    // filtr and kategdod are optional columns. When a column is missing, its slot
                    // stays null.
                    if (TabulkaNastaveni.Columns.Contains("filtr"))
                    {
                        polozky[5] = TabulkaNastaveni.Rows[0]["filtr"];
                    }

                    if (TabulkaNastaveni.Columns.Contains("kategdod"))
                    {
                        polozky[6] = TabulkaNastaveni.Rows[0]["kategdod"];
                    }
                    // Slots 7 to 10 are filled only when a CEF column exists. Slots 8 and 9 become
                    // bools, and slot 10 is the variant's KodVety.
                    if (TabulkaNastaveni.Columns.Contains("CEF"))
                    {
                        polozky[7] = TabulkaNastaveni.Rows[0]["CEF"];

                        polozky[8] = TabulkaNastaveni.Rows[0]["TiskMena"].ToString().ToLower() == "true";
                        polozky[9] = TabulkaNastaveni.Rows[0]["TiskNaklCena"].ToString().ToLower() == "true";
                        polozky[10] = (prvek as IVarianta).KodVety;


                    }

                    // The settings table is added to the returned DataSet so the report can read
                    // it. A DataTable can belong to only one DataSet, so TabulkaNastaveni must not
                    // already be in one.
                    ds_tisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, polozky);
                    ds_tisk.Tables.Add(TabulkaNastaveni);

                    int r_id;
                    r_id = ((IVarianta)prvek).KodVety;
                    // Reads the order's decimal-place settings for this variant. The code then
                    // takes Rows[0] from the result table, which the query names "Table", so a
                    // matching order row is expected.
                    DataSet dsparmnostl = ((IVarianta)prvek).ProvedPrikazVracejiciData("select top 1 r_zakazky.pocet_des_mnoz_pr, r_zakazky.pocet_des_jedn_oc_pr, r_zakazky.pocet_des_celk_oc_pr from r_zakazky inner join  r_zakazky_var on (r_zakazky.kod=r_zakazky_var.k_zakazka) where r_zakazky_var.kod=" + r_id);

                    // The DataSet from Tisk must have a Parametry table with at least one row and
                    // without these column names, because Columns.Add rejects duplicate names.
                    ds_tisk.Tables["Parametry"].Columns.Add("pocet_des_mnoz_pr", typeof(int));
                    ds_tisk.Tables["Parametry"].Columns.Add("pocet_des_jedn_oc_pr", typeof(int));
                    ds_tisk.Tables["Parametry"].Columns.Add("pocet_des_celk_oc_pr", typeof(int));
                    ds_tisk.Tables["Parametry"].Columns.Add("TORLADOR", typeof(bool));

                    ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] = dsparmnostl.Tables["Table"].Rows[0]["pocet_des_mnoz_pr"];
                    ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_jedn_oc_pr"] = dsparmnostl.Tables["Table"].Rows[0]["pocet_des_jedn_oc_pr"];
                    ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_celk_oc_pr"] = dsparmnostl.Tables["Table"].Rows[0]["pocet_des_celk_oc_pr"];
                    // The column was added as TORLADOR. The lowercase name still finds it, because
                    // DataRow lookup by name falls back to a case-insensitive match.
                    ds_tisk.Tables["Parametry"].Rows[0]["torlador"] = SdileneObjekty.ModulASPESpravce.TORLADOR;

                    // The value is passed to PridejVykaz as jenSloupecVytvorit. Quantity texts are
                    // therefore computed only when TiskSVykazem is "true"; otherwise only the
                    // empty TextVymer columns are added. The (string) cast needs TiskSVykazem to
                    // hold a string.
                    bool ChybaProSouvisVykazy;
                    if ((string)ds_tisk.Tables["Parametry"].Rows[0]["TiskSVykazem"] == "true")
                    {
                        ChybaProSouvisVykazy = false;
                    }
                    else
                    {
                        ChybaProSouvisVykazy = true;
                    }


                    // PridejVykaz reads pocet_des_mnoz_pr from Parametry, so it has to run after
                    // that value is copied in above.
                    PridejVykaz(ds_tisk, "Polozky", "vymera", "TextVymer", ChybaProSouvisVykazy, true);
                    if ((int)polozky[1] == 0)
                    {
                        PridejVykaz(ds_tisk, "PolozkyDodatku", "vymera", "TextVymer", ChybaProSouvisVykazy, true);
                    }

                    #region Trideni

                    // Builds a numeric sort key for Polozky. Each top-level row gets the next
                    // whole number, in the chosen order, and its direct children get that number
                    // plus 0.0001, 0.0002 and so on. For example, the second root gets 1 and its
                    // three children get 1.0001, 1.0002 and 1.0003. Deeper descendants get no key,
                    // and the steps leave room for fewer than 10000 children per root.
                    string trideniColumn = "trideni";
                    string trideniPole = "";

                    ds_tisk.Tables["Polozky"].Columns.Add(trideniColumn, typeof(double));
                    DataTable trideniTable = ds_tisk.Tables["Polozky"];
                    DataRow[] DataRows = new DataRow[0];
                    DataRow[] Nasledniky = new DataRow[0];
                    int trideniRadek = 0;
                    // Trideni "1" sorts by znacka. Any other value, including an empty one, sorts
                    // by por_cislo.
                    string trideniStringTable = ds_tisk.Tables["Parametry"].Rows[0]["Trideni"].ToString();
                    if (trideniStringTable == "1")
                    {   // znacka polozek
                        trideniPole = "znacka";
                    }
                    else
                    {   // poradove
                        trideniPole = "por_cislo";
                    }

                    // An empty filter with a sort expression returns all rows of Polozky in that
                    // order.
                    DataRows = trideniTable.Select("", trideniPole);
                    for (int i = 0; i < DataRows.Length; i++)
                    {
                        // Only rows without a parent start a new whole number. Child rows are
                        // given their keys while their parent is handled.
                        if (DataRows[i]["k_predch"] == DBNull.Value)
                        {
                            DataRows[i][trideniColumn] = trideniRadek;
                            // The parent's kod is written into the filter text, and the children
                            // are sorted by the same field as the roots.
                            Nasledniky = trideniTable.Select("k_predch = " + DataRows[i]["kod"], trideniPole);
                            double priplusek = 0.0001;
                            for (int j = 0; j < Nasledniky.Length; j++)
                            {
                                Nasledniky[j][trideniColumn] = trideniRadek + priplusek;
                                priplusek = priplusek + 0.0001;
                            }

                            // The counter advances only for top-level rows, so the keys of the
                            // roots are 0, 1, 2 with no gaps.
                            trideniRadek++;
                        }
                    }

                    #endregion

                    #region == V tiskovem odstavci nechceme tisknout v "Seznamu položek" i podpoložky. ==

                    // When Cd is "true", copies every row that has a parent into a new table
                    // Pod_polozky with the same columns. Merge then adds that table to the
                    // DataSet, and Polozky itself still keeps those rows.
                    if (TabulkaNastaveni.Rows[0]["Cd"].ToString() == "true")
                    {
                        DataTable TabPodPrac = ds_tisk.Tables["Polozky"].Clone();
                        TabPodPrac.TableName = "Pod_polozky";
                        foreach (DataRow dr in ds_tisk.Tables["Polozky"].Rows)
                        {
                            if (dr["k_predch"] != DBNull.Value)
                            {
                                TabPodPrac.ImportRow(dr);
                            }
                        }
                        ds_tisk.Merge(TabPodPrac);
                    }
                    #endregion

                    #region == Tisk zhotovitele - utvaru nebo jmena firmy místo stavby ==

                    // For a public-sector company, Firma's name gets the optional number prefix.
                    // Each KryciListy row then gets its contractor from r_etapy_var.k_dodavatel
                    // through c_partneri, plus the investor columns.
                    if (RoleFirmy.TypFirmy() == TYP_FIRMY.Verejny)
                    {
                        // Read before nazev is rewritten below, so investor_nazev always holds the
                        // name without the number prefix.
                        string Investor_znacka = ds_tisk.Tables["Firma"].Rows[0]["znacka"].ToString().Trim();
                        string Investor_nazev = ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();


                        if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                            ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Firma"].Rows[0]["znacka"].ToString().Trim() + " - " + ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                        else
                            ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();

                        if (ds_tisk.Tables.Contains("KryciListy"))
                        {
                            // KryciListy must not already have a zhotovitel column, and it must
                            // already have investor_znacka and investor_nazev. A row with a null
                            // k_dodavatel gets neither contractor nor investor values.
                            ds_tisk.Tables["KryciListy"].Columns.Add("zhotovitel", typeof(string));
                            for (int j = 0; j <= ds_tisk.Tables["KryciListy"].Rows.Count - 1; j++)
                            {
                                // Runs one query for each KryciListy row, and the row's kod must
                                // be a non-null int.
                                DataSet DataSetPom = ((IVarianta)prvek).ProvedPrikazVracejiciData("select k_dodavatel from r_etapy_var where kod = " + (int)ds_tisk.Tables["KryciListy"].Rows[j]["kod"]);
                                if (DataSetPom.Tables[0].Rows[0][0] != DBNull.Value)
                                {
                                    int idPartner = (int)DataSetPom.Tables[0].Rows[0][0];
                                    DataSetPom = ((IVarianta)prvek).ProvedPrikazVracejiciData("select znacka, nazev from c_partneri where kod = " + idPartner);
                                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                    else
                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                    ds_tisk.Tables["KryciListy"].Rows[j]["investor_znacka"] = Investor_znacka;
                                    ds_tisk.Tables["KryciListy"].Rows[j]["investor_nazev"] = Investor_nazev;
                                }
                            }
                        }
                    }

                    else
                    {
                        // Otherwise the tisk_zhotovitele setting chooses where each KryciListy
                        // row's contractor comes from. "false" leaves it empty, "utvar" uses the
                        // Firma row, "stavba" uses the unit that carries out the order, and
                        // "objekt" uses the supplier set on each row. Any other value leaves the
                        // column empty.
                        string tisk_zhotovitele = TabulkaNastaveni.Rows[0]["tisk_zhotovitele"].ToString().Trim();
                        if (ds_tisk.Tables.Contains("KryciListy"))
                        {
                            ds_tisk.Tables["KryciListy"].Columns.Add("zhotovitel", typeof(string));
                            // Finds the unit that carries out the variant's order, through
                            // r_zakazky.k_provadi. The query runs even for "false" and "utvar",
                            // and "objekt" uses it as a fallback.
                            DataSet DataSetPom = ((IVarianta)prvek).ProvedPrikazVracejiciData("select znacka, nazev from c_utvary where kod = any (select k_provadi from r_zakazky where kod = any (select k_zakazka from r_zakazky_var where kod = " + ((IVarianta)prvek).KodVety + "))");

                            switch (tisk_zhotovitele)
                            {
                                case "false":
                                    break;

                                case "utvar":
                                    {
                                        // Every row gets the same name, taken from the first Firma
                                        // row.
                                        for (int j = 0; j < ds_tisk.Tables["KryciListy"].Rows.Count; j++)
                                        {
                                            if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                                ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = ds_tisk.Tables["Firma"].Rows[0]["znacka"].ToString().Trim() + " - " + ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                            else
                                                ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                        }
                                    }
                                    break;

                                case "stavba":
                                {
                                    if (DataSetPom != null)
                                    {
                                        // Every row gets the same name, taken from the first row
                                        // of the order's unit.
                                        for (int j = 0; j < ds_tisk.Tables["KryciListy"].Rows.Count; j++)
                                        {
                                            if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                                ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                            else
                                                ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                        }
                                    }
                                }
                                    break;
                                    
                                case "objekt":
                                    {
                                        for (int j = 0; j < ds_tisk.Tables["KryciListy"].Rows.Count; j++)
                                        {
                                            // Reads the row's k_typ_pkv. When it is null, the row
                                            // falls back to the order's unit. Otherwise the
                                            // supplier key k_dodavatel and the kind typ_pkv from
                                            // c_kv_typy choose the table to read the name from. A
                                            // null supplier or an unlisted kind leaves zhotovitel
                                            // empty.
                                            DataSet zhotovitel = ((IVarianta)prvek).ProvedPrikazVracejiciData("select k_typ_pkv from r_etapy_var where kod = " + (int)ds_tisk.Tables["KryciListy"].Rows[j]["kod"]);
                                            if (zhotovitel != null)
                                            {
                                                if (zhotovitel.Tables[0].Rows[0][0] == DBNull.Value)
                                                {
                                                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                    else
                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = DataSetPom.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                }
                                                else
                                                {
                                                    // idTypPKV first holds the key into c_kv_typy and is
                                                    // then overwritten with the typ_pkv value read
                                                    // there.
                                                    int idTypPKV = (int)zhotovitel.Tables[0].Rows[0][0];
                                                    zhotovitel = ((IVarianta)prvek).ProvedPrikazVracejiciData("select k_dodavatel from r_etapy_var where kod = " + (int)ds_tisk.Tables["KryciListy"].Rows[j]["kod"]);
                                                    if (zhotovitel.Tables[0].Rows[0][0] != DBNull.Value)
                                                    {
                                                        // The supplier key, looked up in c_partneri or
                                                        // c_utvary depending on the kind.
                                                        int idTypKV = (int)zhotovitel.Tables[0].Rows[0][0];
                                                        zhotovitel = ((IVarianta)prvek).ProvedPrikazVracejiciData("select typ_pkv from c_kv_typy where kod = " + idTypPKV);
                                                        if (zhotovitel != null)
                                                        {
                                                            idTypPKV = Convert.ToInt32(zhotovitel.Tables[0].Rows[0][0]);
                                                            switch (idTypPKV)
                                                            {
                                                                // partner je organizace
                                                                case 3:
                                                                    zhotovitel = ((IVarianta)prvek).ProvedPrikazVracejiciData("select znacka, nazev from c_partneri where kod = " + idTypKV);
                                                                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = zhotovitel.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + zhotovitel.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                                    else
                                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = zhotovitel.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                                    break;

                                                                // jedna se o utvar
                                                                case 4:
                                                                    zhotovitel = ((IVarianta)prvek).ProvedPrikazVracejiciData("select znacka, nazev from c_utvary where kod = " + idTypKV);
                                                                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = zhotovitel.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + zhotovitel.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                                    else
                                                                        ds_tisk.Tables["KryciListy"].Rows[j]["zhotovitel"] = zhotovitel.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }

                            // A second setting controls the page header, which the report takes
                            // from Firma's nazev. "false" and any unlisted value leave it as it
                            // is.
                            tisk_zhotovitele = TabulkaNastaveni.Rows[0]["tisk_zhotovitele_zahlavi"].ToString().Trim();
                            switch (tisk_zhotovitele)
                            {
                                case "false":
                                    // nema se menit hlavicka, nic neprovadime
                                    break;

                                // Keeps the company's own name and only adds the number prefix
                                // when TiskCislaPartneru is "true".
                                case "utvar":
                                    if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                        ds_tisk.Tables["Firma"].Rows[0]["nazev"] = (ds_tisk.Tables["Firma"].Rows[0]["znacka"].ToString().Trim() + " - " + ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim());
                                    else
                                        ds_tisk.Tables["Firma"].Rows[0]["nazev"] = (ds_tisk.Tables["Firma"].Rows[0]["nazev"].ToString().Trim());
                                    break;

                                case "stavba":
                                    // Repeats the order-unit query from above and puts that unit's
                                    // name into the header.
                                    DataSet DataSetStavba = ((IVarianta)prvek).ProvedPrikazVracejiciData("select znacka, nazev from c_utvary where kod = any (select k_provadi from r_zakazky where kod = any (select k_zakazka from r_zakazky_var where kod = " + ((IVarianta)prvek).KodVety + "))");
                                    if (DataSetStavba != null)
                                    {
                                        if (TabulkaNastaveni.Rows[0]["TiskCislaPartneru"].ToString() == "true")
                                            ds_tisk.Tables["Firma"].Rows[0]["nazev"] = (DataSetStavba.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + DataSetStavba.Tables[0].Rows[0]["nazev"].ToString().Trim());
                                        else
                                            ds_tisk.Tables["Firma"].Rows[0]["nazev"] = (DataSetStavba.Tables[0].Rows[0]["nazev"].ToString().Trim());
                                    }
                                    break;
                            }
                        }
                    }
                    #endregion

                    #region == Tisk nákl. ceny s položkami dodatku bez vedlejších nákladů staveb. ==

                    // Runs only when all three Parametry flags equal "true". Each budget's cost is
                    // reset to puv_nakl_cena, and then, for every addendum, the value of its items
                    // is added to the budget they belong to.
                    if (ds_tisk.Tables["Parametry"].Rows[0]["TiskNaklCena"].ToString().Equals("true") &&
                        ds_tisk.Tables["Parametry"].Rows[0]["TiskSDodatky"].ToString().Equals("true") &&
                        ds_tisk.Tables["Parametry"].Rows[0]["TiskVyberDodatku"].ToString().Equals("true"))
                    {
                        foreach (DataRow row in ds_tisk.Tables["KryciListy"].Rows) // <--- Vynulaváme "Stavby" a získáme cenu každe "Stavby" která je vlasně nákl. cena rozpočtu a uložíme jí do 'row'.
                        {
                            // Resetting first makes sure only the addendum totals computed below
                            // are added on top of the original cost.
                            row["nakl_cena"] = row["puv_nakl_cena"];
                        }

                        foreach (DataRow row in ds_tisk.Tables["Dodatky"].Rows) // <--- Projdeme dodavky.. a najdeme jejich položky.
                        {
                            // Finds the items of this addendum, where each item row points to a
                            // Polozky row through k_polozka.
                            DataRow[] PolDod = ds_tisk.Tables["PolozkyDodatku"].Select(string.Format("k_dodatek = {0}", row["kod"]));

                            decimal SoucCenaPolDod = new decimal();
                            DataRow[] CenaRozp = null;

                            // The budget is taken from the first item only: Polozky by k_polozka,
                            // then StavebniDily by k_stav_dil, then KryciListy by k_rozpocet. Each
                            // of these steps needs a match.
                            if (PolDod.Length > 0)
                            {
                                // Získáme si stavbu do které dodávka náleži.
                                CenaRozp = ds_tisk.Tables["KryciListy"].Select(string.Format("kod = {0}", ds_tisk.Tables["StavebniDily"].Select(
                                    string.Format("kod = {0}", ds_tisk.Tables["Polozky"].Select(string.Format("kod = {0}",
                                    PolDod[0]["k_polozka"]))[0]["k_stav_dil"]))[0]["k_rozpocet"]));
                            }

                            // Adds jnc from the matching Polozky row times mnozstvi from the
                            // addendum item. For example, jnc 250 and mnozstvi 4 add 1000.
                            foreach (DataRow item in PolDod) // < -- Procházime položky konkretní dodavky.    
                            {
                                DataRow[] pol = ds_tisk.Tables["Polozky"].Select(string.Format("kod = {0}", item["k_polozka"]));
                                if (pol != null && pol.Length > 0)
                                { // <-- Pokud je tato položka nalezena.
                                    // If either value cannot be converted, that item adds nothing
                                    // and the loop goes on.
                                    try // <-- Snazime se prevest cenu z databáze na decimalni cislo.
                                    {
                                        decimal jnc = Convert.ToDecimal(pol[0]["jnc"]);
                                        decimal mnozstvi = Convert.ToDecimal(item["mnozstvi"]);

                                        SoucCenaPolDod += jnc * mnozstvi; // <-- Vypočteme cenu položky a tu přičteme k ostatním položkám z této dodavky.
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // An addendum without items leaves CenaRozp null, so no budget is
                            // changed.
                            if (CenaRozp != null) // <-- Ziskame soucasnou cenu stavby la zdroj Tables["KryciListy"]
                            {
                                decimal Cena = new decimal();
                                try
                                {
                                    // If nakl_cena cannot be converted, Cena stays 0, and the
                                    // addendum sum replaces the stored cost.
                                    Cena = Convert.ToDecimal(CenaRozp[0]["nakl_cena"]);
                                }
                                catch
                                {
                                }
                                // The value is read back from the row each time, so several
                                // addenda on the same budget add up.
                                CenaRozp[0]["nakl_cena"] = Cena + SoucCenaPolDod; // <-- A k ní přičteme vypocitanou cenu položek dodatku.
                            }
                        }
                    }
                    #endregion

                    // The column is added and set to "False" before AcceptChanges. After that the
                    // Renvevo flag can turn it into "True" as a plain change.
                    ds_tisk.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                    ds_tisk.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                    // Every edit made above, including contractor names and the recalculated
                    // costs, becomes the original value of its row.
                    ds_tisk.AcceptChanges();

                    #region == Přidání sloupce, aby se předával parametr pro výpočet cen ve fcích na tisk u SouPr. ==//
                    // The flag comes from ModulASPESpravce. Setting it after AcceptChanges leaves
                    // the Parametry row in the Modified state.
                    if (SdileneObjekty.ModulASPESpravce.Renvevo)
                    {
                        ds_tisk.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                    }
                    #endregion

                    #region == Na požadavek v souprace potřeba tisknout seznam objektu aby byl podle kódu "znacka" ==//
                    // Sorts a copy of Objekty by znacka, then nazev. The selected rows belong to
                    // the copy, so clearing the real table does not affect them. The values are
                    // then added back in sorted order, and the re-added rows are in the Added
                    // state. An empty table is left as it is.
                    DataRow[] RadkyObjektu = ds_tisk.Tables["Objekty"].Copy().Select("", "znacka, nazev");
                    if (RadkyObjektu.Length > 0)
                    {
                        ds_tisk.Tables["Objekty"].Rows.Clear();
                        foreach (DataRow item in RadkyObjektu) // Naplnime tabulku novymi daty(o nám kvuli projeveni se v tisku potřebné seřazení).
                        {
                            ds_tisk.Tables["Objekty"].Rows.Add(item.ItemArray);
                        }
                    }
                    #endregion

                    #region == To same co se vyše tykalo OBJEKTU pouze se tu tyka krycího listu... tedy razeni dle znacky v krycím listu dle požadafku v SouPr ==//
                    // KryciListy is rebuilt the same way, ordered by znacka and then nazev. This
                    // happens after the contractor names and costs are written, so those values
                    // are carried into the new rows.
                    RadkyObjektu = ds_tisk.Tables["KryciListy"].Copy().Select("", "znacka, nazev");
                    if (RadkyObjektu.Length > 0)
                    {
                        ds_tisk.Tables["KryciListy"].Rows.Clear();
                        foreach (DataRow item in RadkyObjektu) // Naplnime tabulku novymi daty(o nám kvuli projeveni se v tisku potřebné seřazení).
                        {
                            ds_tisk.Tables["KryciListy"].Rows.Add(item.ItemArray);
                        }
                    }
                    #endregion
                }
            }
            // Still null when the variant has no descendants or no settings table was given.
            return ds_tisk;
        }

        #endregion
    }

    #endregion
}

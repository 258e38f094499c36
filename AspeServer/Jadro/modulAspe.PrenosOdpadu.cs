/*
 * Copies the rows that usp_DataSZOdpady returns for a protocol code into z_polozky. It lowers each
 * invoiced or performed quantity to what remains, and returns a text message for every row it
 * reduced or could not take. PrenesOdpadySZ runs the procedure once and walks its first result
 * table row by row. It uses the second table for the number of decimal places and the third for
 * per-subitem detail lines, and issues at most one INSERT per row. The other methods open tree
 * items, count and list unit types, build a node's ancestor branch and pick a default calculation
 * formula code. They are independent of each other, except that VratVsechnyTypyUtvaru sizes its
 * result with PocetTypuUtvaru.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe
	{
        #region Z provádění
        //****************************
        //***********Z provádění
        //****************************
        public ArrayList PrenesOdpadySZ(int kod)
        {
            // The procedure's parameter array is fetched by name and only its first slot is
            // filled. The same variable is later replaced by a fresh array for each insert.
            SqlParameter[] param = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataSZOdpady");
            param[0].Value = kod;

            // Collects one message per row whose quantities were reduced or not taken at all. It
            // stays empty when the procedure returns no tables, and is returned in either case.
            ArrayList ar = new ArrayList();
            // Runs the procedure once; every row, detail line and the decimal-place setting come
            // from this single DataSet.
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataSZOdpady", param);
            // Only the table count is checked, yet tables 0, 1 and 2 and row 0 of table 1 are read
            // below. The procedure is therefore expected to return at least three tables, with a
            // row in the second.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                // Rows whose kod is not greater than zero are left out. The rest are handled in
                // cesta_trid order, which sets the order of both the inserts and the returned
                // messages.
                DataRow[] drOdpady = ds.Tables[0].Select("kod>0", "cesta_trid ASC");
                // Decimal places for every quantity shown in messages and detail text. For example
                // 2 gives the format "N2", so 1234.5 prints with group separators and two
                // decimals, as the current culture writes them.
                int i_pocMistCer = Convert.ToInt32(ds.Tables[1].Rows[0]["pocet_des_mnoz_pr_cerp"]);
                // Each row ends in exactly one of: an insert with no message, an insert with a
                // message, a message with no insert, or nothing when neither DoZP amount is
                // positive.
                foreach (DataRow dr in drOdpady)
                {
                    // Stays empty while the row is taken in full. Any branch that reduces or
                    // zeroes a quantity fills it, and a non-empty value later goes into the result
                    // list and adds the adjustment note to the odpady text.
                    string strResult = string.Empty;//html heading (podpozice)

                    // Detail rows sharing this row's find value, in cesta_trid order. Single
                    // quotes are doubled so that a quote inside find cannot end the string literal
                    // in the DataTable filter expression.
                    DataRow[] drZP4 = ds.Tables[2].Select("find = '" + dr["find"].ToString().Replace("'", "''") + "'", "cesta_trid ASC");
                    // Keyed by cesta, so the detail lines are joined in sorted key order, not
                    // cesta_trid order. Every invoiced branch adds one key per detail row, and the
                    // performed branches rely on that when appending. Add throws if two detail
                    // rows share a cesta.
                    SortedDictionary<string, string> dicStrPodpolKontInfo = new SortedDictionary<string, string>();
                    // A row is written to z_polozky here only when at least one quantity fits
                    // entirely in what remains and at least one DoZP quantity is positive; a row
                    // where one fits but no DoZP quantity is positive is skipped, and every
                    // other row falls through to the check below.
                    if ((Convert.ToDecimal(dr["fakt_zbyva"]) >= Convert.ToDecimal(dr["faktDoZP"])) || (Convert.ToDecimal(dr["prov_zbyva"]) >= Convert.ToDecimal(dr["provDoZP"])))
                    {
                        // When both faktDoZP and provDoZP are zero or less, nothing was requested,
                        // so the row is skipped without an insert.
                        if (Convert.ToDecimal(dr["faktDoZP"]) > 0 || Convert.ToDecimal(dr["provDoZP"]) > 0)
                        {
                            // A fresh array per insert means no value from the previous row
                            // carries over into a slot that a branch below leaves unset.
                            param = new SqlParameter[7];

                            param[0] = new SqlParameter("@k_zjist_protokol", SqlDbType.Int);

                            param[0].Direction = ParameterDirection.Input;

                            param[1] = new SqlParameter("@k_polozka", SqlDbType.Int);

                            param[1].Direction = ParameterDirection.Input;

                            param[2] = new SqlParameter("@k_typ_pkv", SqlDbType.Int);

                            param[2].Direction = ParameterDirection.Input;

                            param[3] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);

                            param[3].Direction = ParameterDirection.Input;

                            param[4] = new SqlParameter("@provedeno", SqlDbType.Decimal);

                            param[4].Direction = ParameterDirection.Input;

                            param[5] = new SqlParameter("@typ_sazby", SqlDbType.Money);

                            param[5].Direction = ParameterDirection.Input;

                            param[6] = new SqlParameter("@odpady", SqlDbType.VarChar);

                            param[6].Direction = ParameterDirection.Input;

                            // The protocol code passed in; it is the same for every row inserted
                            // by this call.
                            param[0].Value = kod;

                            // The unboxing casts require kod to be an int column. The direct
                            // decimal casts used below on faktDoZP, fakt_zbyva, provDoZP and
                            // prov_zbyva likewise require decimal columns, while Convert.ToDecimal
                            // accepts other numeric types.
                            param[1].Value = (int)dr["kod"];

                            param[2].Value = dr["k_typ_pkv"];

                            // Three cases for the invoiced amount. If it fits and is positive it
                            // is taken whole with no message; otherwise a positive remainder is
                            // taken and the shortfall faktDoZP minus fakt_zbyva is reported;
                            // otherwise zero taken is reported. Example: faktDoZP 10 with
                            // fakt_zbyva 12 takes 10; with fakt_zbyva 4 it takes 4 and reports 6
                            // left.
                            if ((Convert.ToDecimal(dr["fakt_zbyva"]) >= Convert.ToDecimal(dr["faktDoZP"])) && (Convert.ToDecimal(dr["faktDoZP"]) > 0))
                            {
                                param[3].Value = (decimal)dr["faktDoZP"];
                                // Starts each detail entry with its cesta and invoiced quantity;
                                // the performed part is appended to the same entry further down.
                                foreach (DataRow dr4 in drZP4)
                                {
                                    dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                                }
                            }
                            else if (Convert.ToDecimal(dr["fakt_zbyva"]) > 0)
                            {
                                // The remaining amount is written instead of faktDoZP. In the
                                // message, "\n" padded to cesta length plus 18 is a newline
                                // followed by cesta length plus 17 spaces, the width of cesta plus
                                // " položka odpady -". Continuation lines therefore line up after
                                // the dash; cesta "1.2" gives a newline and 20 spaces.
                                param[3].Value = (decimal)dr["fakt_zbyva"];
                                //pro html info pro uzivatele
                                strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato fakturováno: " + Convert.ToDecimal(dr["fakt_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                    + " zbývá převzít: " + (Convert.ToDecimal(dr["faktDoZP"]) - Convert.ToDecimal(dr["fakt_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                                foreach (DataRow dr4 in drZP4)
                                {
                                    dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                                }
                            }
                            else
                            {
                                //pro html info pro uzivatele
                                strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato fakturováno: " + Convert.ToDecimal(0).ToString("N" + i_pocMistCer.ToString())
                                    + " zbývá převzít: " + Convert.ToDecimal(dr["fakt_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                                foreach (DataRow dr4 in drZP4)
                                {
                                    dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                                }
                            }

                            // The same three cases apply to the performed amount, using provDoZP
                            // and prov_zbyva. Its text is appended to any invoiced message already
                            // built, so one row can report both reductions on consecutive indented
                            // lines. Example: provDoZP 5 with prov_zbyva 3 takes 3 and reports 2
                            // left.
                            if ((Convert.ToDecimal(dr["prov_zbyva"]) >= Convert.ToDecimal(dr["provDoZP"])) && (Convert.ToDecimal(dr["provDoZP"]) > 0))
                            {
                                param[4].Value = (decimal)dr["provDoZP"];
                                foreach (DataRow dr4 in drZP4)
                                {
                                    string strDicKey = dr4["cesta"].ToString();
                                    // The key was added by whichever invoiced branch ran above, so
                                    // the indexer finds it and the performed amount lands on the
                                    // same detail line.
                                    dicStrPodpolKontInfo[strDicKey] += " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                                }
                            }
                            else if (Convert.ToDecimal(dr["prov_zbyva"]) > 0)
                            {
                                param[4].Value = (decimal)dr["prov_zbyva"];
                                // Either starts the message with the cesta heading or continues an
                                // invoiced message with an indented line, so the heading appears
                                // once per row.
                                if (strResult == string.Empty)
                                {
                                    //pro html info pro uzivatele
                                    strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                        + " zbývá převzít: " + (Convert.ToDecimal(dr["provDoZP"]) - Convert.ToDecimal(dr["prov_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                                }
                                else
                                {
                                    //pro html info pro uzivatele
                                    strResult = strResult + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                        + " zbývá převzít: " + (Convert.ToDecimal(dr["provDoZP"]) - Convert.ToDecimal(dr["prov_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                                }
                                foreach (DataRow dr4 in drZP4)
                                {
                                    string strDicKey = dr4["cesta"].ToString();
                                    dicStrPodpolKontInfo[strDicKey] += " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                                }
                            }
                            else
                            {
                                if (strResult == string.Empty)
                                {
                                    //pro html info pro uzivatele
                                    strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(0)
                                        + " zbývá převzít: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                                }
                                else
                                {
                                    //pro html info pro uzivatele
                                    strResult = strResult + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(0)
                                        + " zbývá převzít: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                                }
                                foreach (DataRow dr4 in drZP4)
                                {
                                    string strDicKey = dr4["cesta"].ToString();
                                    dicStrPodpolKontInfo[strDicKey] += " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                                }
                            }

                            // Joins the detail entries with newlines in key order, with no leading
                            // or trailing newline; the text stays empty when the row has no detail
                            // rows.
                            string strPodpolKontInfoValue = string.Empty;
                            foreach (string str in dicStrPodpolKontInfo.Values)
                            {
                                if (strPodpolKontInfoValue == string.Empty)
                                {
                                    strPodpolKontInfoValue = str;
                                }
                                else
                                {
                                    strPodpolKontInfoValue = strPodpolKontInfoValue + "\n" + str;
                                }
                            }
                            // A non-empty message means some amount was reduced or zero. It is
                            // returned with a trailing newline, and the odpady text gets a closing
                            // note that quantities were adjusted to avoid overdrawing.
                            if (strResult != string.Empty)
                            {
                                ar.Add(strResult + "\n");
                                strPodpolKontInfoValue = strPodpolKontInfoValue + "\n\nMnožství byla upravena, aby nedošlo k přečerpání.";
                            }

                            // typ_sazby is passed through as read, and the joined detail text
                            // becomes the odpady column.
                            param[5].Value = dr["typ_sazby"];
                            param[6].Value = strPodpolKontInfoValue;

                            // One z_polozky row for this source row; the returned data is not
                            // used.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO z_polozky " +
                                                                                                  "(k_zjist_protokol, k_polozka, k_typ_pkv, mnozstvi, provedeno, typ_sazby, odpady) " +
                                                            "VALUES (@k_zjist_protokol, @k_polozka, @k_typ_pkv, @mnozstvi, @provedeno, @typ_sazby, @odpady)", param);

                        }
                        // The continue keeps a row that was already inserted here from reaching the
                        // second block below (a second insert), and skips a row with nothing requested.
                        continue;
                    }

                    // Reached only when both requested amounts exceed what remains, so neither can
                    // be taken whole here. When neither remainder is positive, the full faktDoZP
                    // and provDoZP are reported as left and nothing is inserted. Example: faktDoZP
                    // 10, fakt_zbyva 0, provDoZP 4, prov_zbyva -1 gives only a message.
                    if (Convert.ToDecimal(dr["fakt_zbyva"]) <= 0 && Convert.ToDecimal(dr["prov_zbyva"]) <= 0)
                    {
                        //pokud byly převzaty 100 % a více nebudeme odpad vůbec převízmat
                        strResult = dr["cesta"].ToString() + " položka odpady - nebyla převzata: zbývá převzít" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "fakturováno: " + Convert.ToDecimal(dr["faktDoZP"]).ToString("N" + i_pocMistCer.ToString())
                        + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "provedeno: " + Convert.ToDecimal(dr["provDoZP"]).ToString("N" + i_pocMistCer.ToString());
                        if (strResult != string.Empty)
                        {
                            ar.Add(strResult + "\n");
                        }
                    }
                    else
                    {
                        // Built exactly as in the first block. Because both requested amounts
                        // exceed what remains, the whole-amount branches below cannot run here.
                        // Each positive remainder is taken and reported, so a message is always
                        // produced and the adjustment note is always added.
                        param = new SqlParameter[7];

                        param[0] = new SqlParameter("@k_zjist_protokol", SqlDbType.Int);

                        param[0].Direction = ParameterDirection.Input;

                        param[1] = new SqlParameter("@k_polozka", SqlDbType.Int);

                        param[1].Direction = ParameterDirection.Input;

                        param[2] = new SqlParameter("@k_typ_pkv", SqlDbType.Int);

                        param[2].Direction = ParameterDirection.Input;

                        param[3] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);

                        param[3].Direction = ParameterDirection.Input;

                        param[4] = new SqlParameter("@provedeno", SqlDbType.Decimal);

                        param[4].Direction = ParameterDirection.Input;

                        param[5] = new SqlParameter("@typ_sazby", SqlDbType.Money);

                        param[5].Direction = ParameterDirection.Input;

                        param[6] = new SqlParameter("@odpady", SqlDbType.VarChar);

                        param[6].Direction = ParameterDirection.Input;

                        param[0].Value = kod;

                        param[1].Value = (int)dr["kod"];

                        param[2].Value = dr["k_typ_pkv"];

                        // Example: faktDoZP 10 with fakt_zbyva 4 inserts 4 and reports 6 left;
                        // with fakt_zbyva 0 it reports zero taken.
                        if ((Convert.ToDecimal(dr["fakt_zbyva"]) >= Convert.ToDecimal(dr["faktDoZP"])) && (Convert.ToDecimal(dr["faktDoZP"]) > 0))
                        {
                            param[3].Value = (decimal)dr["faktDoZP"];
                            foreach (DataRow dr4 in drZP4)
                            {
                                dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                            }
                        }
                        else if (Convert.ToDecimal(dr["fakt_zbyva"]) > 0)
                        {
                            param[3].Value = (decimal)dr["fakt_zbyva"];
                            //pro html info pro uzivatele
                            strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato fakturováno: " + Convert.ToDecimal(dr["fakt_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                + " zbývá převzít: " + (Convert.ToDecimal(dr["faktDoZP"]) - Convert.ToDecimal(dr["fakt_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                            foreach (DataRow dr4 in drZP4)
                            {
                                dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                            }
                        }
                        else
                        {
                            //pro html info pro uzivatele
                            strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato fakturováno: " + Convert.ToDecimal(0).ToString("N" + i_pocMistCer.ToString())
                                + " zbývá převzít: " + Convert.ToDecimal(dr["fakt_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                            foreach (DataRow dr4 in drZP4)
                            {
                                dicStrPodpolKontInfo.Add(dr4["cesta"].ToString(), dr4["cesta"].ToString() + " - fakturováno: " + Convert.ToDecimal(dr4["mnozstvi"]).ToString("N" + i_pocMistCer.ToString()));
                            }
                        }
                        // Example: provDoZP 8 with prov_zbyva 5 inserts 5 and appends an indented
                        // line reporting 3 left under the invoiced message.
                        if ((Convert.ToDecimal(dr["prov_zbyva"]) >= Convert.ToDecimal(dr["provDoZP"])) && (Convert.ToDecimal(dr["provDoZP"]) > 0))
                        {
                            param[4].Value = (decimal)dr["provDoZP"];
                            foreach (DataRow dr4 in drZP4)
                            {
                                // Reads and rewrites the entry under the same cesta key, which the
                                // invoiced branch above has already created for every detail row.
                                dicStrPodpolKontInfo[dr4["cesta"].ToString()] = dicStrPodpolKontInfo[dr4["cesta"].ToString()] + " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                            }
                        }
                        else if (Convert.ToDecimal(dr["prov_zbyva"]) > 0)
                        {
                            param[4].Value = (decimal)dr["prov_zbyva"];
                            if (strResult == string.Empty)
                            {
                                //pro html info pro uzivatele
                                strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                    + " zbývá převzít: " + (Convert.ToDecimal(dr["provDoZP"]) - Convert.ToDecimal(dr["prov_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                            }
                            else
                            {
                                //pro html info pro uzivatele
                                strResult = strResult + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString())
                                    + " zbývá převzít: " + (Convert.ToDecimal(dr["provDoZP"]) - Convert.ToDecimal(dr["prov_zbyva"])).ToString("N" + i_pocMistCer.ToString());
                            }
                            foreach (DataRow dr4 in drZP4)
                            {
                                dicStrPodpolKontInfo[dr4["cesta"].ToString()] = dicStrPodpolKontInfo[dr4["cesta"].ToString()] + " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                            }
                        }
                        else
                        {
                            if (strResult == string.Empty)
                            {
                                //pro html info pro uzivatele
                                strResult = dr["cesta"].ToString() + " položka odpady -" + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(0)
                                    + " zbývá převzít: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                            }
                            else
                            {
                                //pro html info pro uzivatele
                                strResult = strResult + "\n".PadRight(dr["cesta"].ToString().Length + 18, ' ') + "převzato provedeno: " + Convert.ToDecimal(0)
                                    + " zbývá převzít: " + Convert.ToDecimal(dr["prov_zbyva"]).ToString("N" + i_pocMistCer.ToString());
                            }
                            foreach (DataRow dr4 in drZP4)
                            {
                                dicStrPodpolKontInfo[dr4["cesta"].ToString()] = dicStrPodpolKontInfo[dr4["cesta"].ToString()] + " provedeno: " + Convert.ToDecimal(dr4["provedeno"]).ToString("N" + i_pocMistCer.ToString());
                            }
                        }

                        // Same newline join as in the first block, here walking key/value pairs;
                        // the order is still the sorted key order.
                        string strPodpolKontInfoValue = string.Empty;
                        foreach (KeyValuePair<string, string> kvp in dicStrPodpolKontInfo)
                        {
                            if (strPodpolKontInfoValue == string.Empty)
                            {
                                strPodpolKontInfoValue = kvp.Value.ToString();
                            }
                            else
                            {
                                strPodpolKontInfoValue = strPodpolKontInfoValue + "\n" + kvp.Value.ToString();
                            }
                        }
                        if (strResult != string.Empty)
                        {
                            ar.Add(strResult + "\n");
                            strPodpolKontInfoValue = strPodpolKontInfoValue + "\n\nMnožství byla upravena, aby nedošlo k přečerpání.";
                        }

                        param[5].Value = dr["typ_sazby"];
                        param[6].Value = strPodpolKontInfoValue;

                        // The second insert path; a row reaches at most one of the two inserts
                        // because of the continue in the first block.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO z_polozky " +
                                                                                              "(k_zjist_protokol, k_polozka, k_typ_pkv, mnozstvi, provedeno, typ_sazby, odpady) " +
                                                        "VALUES (@k_zjist_protokol, @k_polozka, @k_typ_pkv, @mnozstvi, @provedeno, @typ_sazby, @odpady)", param);
                    }
                }
            }
            // Messages in cesta_trid order, one per reported row; empty when every row was taken
            // in full or the procedure returned no tables.
            return ar;
        }
        #endregion

        #region Otevření prvků vz stromu (interní členové)
        //implicitni metoda jednotlivych interface
        public AspeServer.Interface.IPolozkaZP OtevriPolozkuZP(int Kod)
        {
            AspeServer.Interface.IPolozkaZP iNewItem;
            // Delegates to PolozkaZP.Create with the same code and hands back its result as
            // IPolozkaZP.
            iNewItem = PolozkaZP.Create(Kod);
            return iNewItem;
        }

        public AspeServer.Interface.IPolozkaRozpoctu OtevriPolozkuRozpoctu(int Kod)
        {
            int iKodPrvku;
            int iKodPredchznika;
            string strQuery;
            DataSet dsUzel;
            AspeServer.Interface.IPolozkaRozpoctu iPrvek;

            // Finds the r_strom node whose k_vety is Kod and whose node type is polozkaRozpoctu.
            // Kod is an int, so the concatenated query holds only its digits.
            strQuery = "select kod, k_predch from r_strom where k_vety=" + Kod + " AND k_typ_uzlu="
                       + (int)TYP_UZLU.polozkaRozpoctu;

            dsUzel =
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strQuery);

            // Takes the first matching row: with no match Rows[0] throws, and with several matches
            // only the first is used.
            iKodPrvku = (int)dsUzel.Tables[0].Rows[0]["kod"];
            iKodPredchznika = (int)dsUzel.Tables[0].Rows[0]["k_predch"];

            // The node code and its predecessor code identify the item. The as cast yields null if
            // the returned item does not implement IPolozkaRozpoctu.
            iPrvek = AspeVratInterface.VratIPrvek(TYP_UZLU.polozkaRozpoctu, iKodPrvku, iKodPredchznika) as AspeServer.Interface.IPolozkaRozpoctu;
            return iPrvek;
        }
        #endregion

        #region Práce s typy ÚTVARU
        public int PocetTypuUtvaru()
        {
            // Passes COUNT(*) and c_typy_utvaru to ProvedPrikaz and unboxes the returned object,
            // which must therefore be an Int32.
            return (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikaz(
                             "COUNT(*)"
                             , "c_typy_utvaru"
                         );

        }

        public AspeServer.Interface.ITypUtvaru[] VratVsechnyTypyUtvaru()
        {
            // Stays null when the count is zero, so callers get null rather than an empty array.
            AspeServer.Interface.ITypUtvaru[] iTypyUtvaru = null;
            CTypUtvaru typUtvaru;
            int iPocetTypu;

            iPocetTypu = PocetTypuUtvaru();
            if (iPocetTypu > 0)
            {
                iTypyUtvaru = new AspeServer.Interface.ITypUtvaru[iPocetTypu];

                // Codes come from the count alone, so unit types are expected to be numbered from
                // 1 to the count without gaps. A count of 3 yields codes 1, 2 and 3.
                for (int i = 0; i < iPocetTypu; i++)
                {
                    typUtvaru = new CTypUtvaru(i + 1);//indexuje se od 1 (dle kodu v tabulce)

                    iTypyUtvaru[i] = (AspeServer.Interface.ITypUtvaru)typUtvaru;
                }
            }
            return iTypyUtvaru;
        }
        #endregion
        #region Obsluha MSPortExplorer

        /// <summary>
        /// retruns structural part of tree in which is concrete item included
        /// </summary>
        /// <param name="typHledanehoUzlu">typ hledaného uzlu</param>
        /// <param name="iKodPrvkuUzlu">kod prvku hledaného uzlu</param>
        public DataTable VratVetevProExpUzly(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
        {
            AspeServer.Interface.IPrvek newItem;
            // One row per tree level, with Int32 columns typ and kod. The first row is the
            // requested item and the last is the top of its branch.
            DataTable dtHierarchy = new DataTable();

            dtHierarchy.Columns.Add("typ", System.Type.GetType("System.Int32"));
            dtHierarchy.Columns.Add("kod", System.Type.GetType("System.Int32"));

            // A request for a nastupniVazba node is opened as a rozpocet with the same code.
            if (typHledanehoUzlu == TYP_UZLU.nastupniVazba)

                typHledanehoUzlu = TYP_UZLU.rozpocet;


            newItem = AspeVratInterface.VratIPrvek(typHledanehoUzlu, iKodPrvkuUzlu);

            // Walks up through Parent until it is null, so the loop runs at least once and the
            // final row is the root.
            do
            {
                DataSet ds = newItem.VratVlastnosti(new string[1] { "kod" }); ;

                Object typ, kod;

                // For a nastupniVazba ancestor, the k_var_zakl property read through IZakazka is
                // recorded as the code instead of kod. The cast throws if such an item does not
                // implement IZakazka.
                if (newItem.TypPrvku == TYP_UZLU.nastupniVazba)
                {
                    typ = TYP_UZLU.nastupniVazba;
                    kod = ((AspeServer.Interface.IZakazka)newItem).VratVlastnost("k_var_zakl");
                }
                else
                {
                    typ = newItem.TypPrvku;
                    kod = ds.Tables[0].Rows[0]["kod"];
                }

                dtHierarchy.Rows.Add(new object[] { typ, kod });

                // Moving to the parent before the null test keeps the item whose Parent is null in
                // the result.
                newItem = newItem.Parent;
            } while (newItem != null);

            DataSet dsReturn = new DataSet();
            dsReturn.Tables.Add(dtHierarchy);

            return dtHierarchy;
        }
        #endregion

        #region Obsluha matematik
        public object VratKodImplicitnihoKalkVzorce(int iTypCenyZakazky)
        {
            object objKalkVzorec;

            // Chooses which g_param column VratHodnotu reads. The three Zak types get
            // k_kv_nerozvinuty; any other value, including one that matches no type, gets
            // k_kv_rozvinuty.
            switch (iTypCenyZakazky)
            {
                // The case labels are enum values cast to Int16 and compared with the int
                // argument, so the caller passes the numeric code of the price type.
                case (Int16)TYP_UZLU.poloprovozZak:
                case (Int16)TYP_UZLU.provozniSouborZak:
                case (Int16)TYP_UZLU.stavebniObjektZak:
                    objKalkVzorec = VratHodnotu("k_kv_nerozvinuty", "g_param");

                    break;

                default:
                    objKalkVzorec = VratHodnotu("k_kv_rozvinuty", "g_param");
                    break;
            }

            return objKalkVzorec;
        }
        #endregion
    }
}

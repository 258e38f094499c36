/*
 * Wraps one node of a tree of price-database records, picked by a node type and a record code, and
 * reads and writes that node's rows through the server's table manager. The constructor maps the
 * type to a main table. Each query method then switches on the same type to choose the table and
 * filter column for the node itself, its children or its parent. Property reads return a DataSet
 * whose first table is the node row, followed by copied side tables. UlozVlastnosti expects that
 * same layout back. The shared field indexPozice must be loaded by CreateChildIterator before
 * aggregate child queries can use it.
 */
using AspeSdilene;
using AspeSdilene.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace AspeServer.Jadro
{
    /// <summary>
    /// One instance stands for one node. Every query filters by kodUzlu, and the table to use is
    /// chosen from typUzlu. Most data access goes through the static
    /// modulAspeServer.modulAspeSpravce. Only the DZ and MAT_STROM branches of VratVlastnosti fall
    /// back to the manager passed to setSpravce.
    /// </summary>
    public class DatoveZakladny : RemotingObject, Interface.IDatoveZakladny, Interface.IPrvek
    {
        /// <summary>
        /// Main table name set by the constructor. It stays null for types the constructor's switch
        /// does not list, such as CU and KV.
        /// </summary>
        internal string tabulka;
        /// <summary>
        /// Node type. Every switch in this class branches on it, and types a switch does not list
        /// fall to its default or skip the branch.
        /// </summary>
        internal TYP_UZLU typUzlu;
        /// <summary>
        /// Code of the node row. It is used as kod when reading the node itself, and as the
        /// foreign-key value (k_predch, k_dz, k_polozka and so on) when reading its children and
        /// side rows.
        /// </summary>
        internal int kodUzlu;
        /// <summary>
        /// Win32 millisecond counter since system start, read only by GetTickCoun for timing.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GetTickCount();
        /// <summary>
        /// Optional second table manager, set through setSpravce. VratVlastnosti uses it for DZ and
        /// MAT_STROM nodes only when the static manager is null. If both are null, those reads
        /// return null.
        /// </summary>
        private modulSpravce threadSpravce;
        //=====================================================SLEDOVANI CASU
        private int tickCount;

        /// <summary>
        /// Builds the tree label as trimmed znacka and nazev joined by a hyphen. For example,
        /// znacka "A1 " and nazev " Beton" give "A1-Beton". For resource and aggregate types, nazev
        /// has already been replaced in VratVlastnosti by the language row with k_jazyk 1, if that
        /// row exists.
        /// </summary>
        public string VratPopisDoStromu()
        {
            // VratVlastnosti also appends side tables, but only row 0 of the first table is read
            // here.
            DataSet data = this.VratVlastnosti(new string[] { "znacka", "nazev" });
            if ((data != null) && (data.Tables.Count > 0) && (data.Tables[0].Rows.Count > 0))
            {
                return string.Format("{0}-{1}", data.Tables[0].Rows[0]["znacka"].ToString().Trim(), data.Tables[0].Rows[0]["nazev"].ToString().Trim());
            }
            else
            {
                // Returned when the type has no branch in VratVlastnosti or the node row does not
                // exist.
                return "-";
            }
        }

        /// <summary>
        /// vrati popis, ktery se pozdeji pouzije pri mazani do protokolu zmen
        /// </summary>
        /// <returns></returns>
        public string VratPopisProMazaniPR()
        {
            // Builds "znacka.varianta - nazev", dropping ".varianta" when the variant is missing
            // or blank. For example, A1, 2 and Beton give "A1.2 - Beton", while A1, blank and
            // Beton give "A1 - Beton". Returns "-" when no row is found.
            DataSet data = null;

            // Only aggregates request the varianta column. For every other type the
            // Columns.Contains check below fails, so no variant is appended.
            if (this.typUzlu == TYP_UZLU.AGREGACE)
            {
                data = this.VratVlastnosti(new string[] { "znacka", "nazev", "varianta" });
            }
            else
            {
                data = this.VratVlastnosti(new string[] { "znacka", "nazev" });
            }

            if ((data != null) && (data.Tables.Count > 0) && (data.Tables[0].Rows.Count > 0))
            {
                string popis = data.Tables[0].Rows[0]["znacka"].ToString().Trim();

                // The variant is skipped when it is null, DBNull or only whitespace, so the result
                // never shows a trailing dot.
                if (data.Tables[0].Columns.Contains("varianta") &&
                    data.Tables[0].Rows[0]["varianta"] != null &&
                    data.Tables[0].Rows[0]["varianta"] != DBNull.Value &&
                    data.Tables[0].Rows[0]["varianta"].ToString().Trim() != "")
                {
                    popis += "." + data.Tables[0].Rows[0]["varianta"].ToString().Trim();
                }

                popis += " - " + data.Tables[0].Rows[0]["nazev"].ToString().Trim();

                return popis;
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Cast with as, so an argument of any other type sets the field to null and the fallback
        /// manager is lost.
        /// </summary>
        public void setSpravce(object spravce)
        {
            threadSpravce = spravce as modulSpravce;
        }

        //parametr pro hromadne operace jako napr. cenove vzorce
        internal string indexPozice = "";


        /// <summary>
        /// Picks the main table for the type. CU and KV have no case, so tabulka stays null for
        /// them.
        /// </summary>
        public DatoveZakladny(TYP_UZLU typ, int kodUzlu)
        {
            typUzlu = typ;
            this.kodUzlu = kodUzlu;
            switch (typ)
            {
                case TYP_UZLU.AGREGACE:
                    tabulka = "d_agregace";
                    break;
                case TYP_UZLU.DZ:
                    tabulka = "d_str_dz";
                    break;
                case TYP_UZLU.MAT:
                    tabulka = "d_hmoty";
                    break;
                case TYP_UZLU.MZDA:
                    tabulka = "d_profese";
                    break;
                case TYP_UZLU.NAKLAD:
                    tabulka = "d_ostatni";
                    break;
                case TYP_UZLU.STROJ:
                    tabulka = "d_stroje";
                    break;
                case TYP_UZLU.MAT_STROM:                
                    tabulka = "d_hmoty_strom";
                    break;
            }
        }

        /// <summary>
        /// Returns the instance already known to AspeVratInterface for this code and type, as long
        /// as it is a DatoveZakladny. Otherwise it constructs a fresh one.
        /// </summary>
        public static DatoveZakladny Create(TYP_UZLU typUzlu, int kod)
        {
            DatoveZakladny dz = AspeVratInterface.VratVytvorenyIPrvek(kod, typUzlu) as DatoveZakladny;
            if (dz == null)
                dz = new DatoveZakladny(typUzlu, kod);

            return dz;
        }

        /// <summary>
        /// Returns child rows with the requested columns. DZ and KV children match on k_predch.
        /// Resource children (MAT, MZDA, STROJ, NAKLAD) match on k_dz. Aggregates are read by a
        /// stored procedure keyed by indexPozice. Any other type returns null.
        /// </summary>
        public DataSet VratVlastnostiDeti(string[] pole)
        {
            DataSet data;

            switch(typUzlu)
            {
                case TYP_UZLU.DZ:
                    {
                        string what = string.Format("k_predch='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, what);
                    }
                    break;
                case TYP_UZLU.MAT:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", pole, what);
                    }
                    break;
                case TYP_UZLU.MZDA:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese", pole, what);
                    }
                    break;
                case TYP_UZLU.STROJ:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje", pole, what);
                    }
                    break;
                case TYP_UZLU.NAKLAD:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni", pole, what);
                    }
                    break;
                case TYP_UZLU.AGREGACE:
                    {
                        // Builds the aggregate query. @index_pozice comes from the field, so
                        // CreateChildIterator must have loaded it first; otherwise the default ""
                        // is sent. @pocet is 100 here, whereas VratPocetDeti passes 0 together
                        // with count(*).
                        var pars = new SqlParameter[3];
                        pars[0] = new SqlParameter("@index_pozice", SqlDbType.VarChar);
                        pars[0].Value = this.indexPozice;
                        pars[0].Direction = ParameterDirection.Input;
                        pars[1] = new SqlParameter("@what", SqlDbType.VarChar);
                        pars[1].Direction = ParameterDirection.Input;
                        pars[1].Value = "";
                        // Joins the requested columns with commas. For example, {"kod","nazev"}
                        // becomes "kod, nazev", and an empty array sends "". The separator is
                        // added only once the value is non-empty.
                        foreach (string pairStr in pole)
                        {
                            if (pars[1].Value.ToString() != "")
                                pars[1].Value += ", ";
                            pars[1].Value += pairStr;
                        }
                        pars[2] = new SqlParameter("@pocet", SqlDbType.Int);
                        pars[2].Direction = ParameterDirection.Input;
                        pars[2].Value = 100;

                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratAgregace",
                            pars);
                    }
                    break;
                case TYP_UZLU.KV:
                    {
                        string what = string.Format("k_predch='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_pkv", pole, what);
                    }
                    break;
                default:
                    data = null;
                    break;
            }            
            return data;
        }

        /// <summary>
        /// Reads every column of the c_kv_seznam row whose kod equals the argument. The node's own
        /// type and code play no part.
        /// </summary>
        public DataSet VratKV(int kodKV)
        {
            string what = string.Format("kod='{0}'", kodKV);
            string[] pole = new string[] { "*" };
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_seznam", pole, what);
        }

        /// <summary>
        /// Counts children with the same filters as VratVlastnostiDeti, selecting count(*) instead
        /// of real columns. Types without a branch return 0.
        /// </summary>
        public int VratPocetDeti()
        {
            string[] pole = new string[] { "count(*)" };
            DataSet data;
            switch(typUzlu)
            {
                case TYP_UZLU.DZ:
                    {
                        string what = string.Format("k_predch='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, what);
                    }
                    break;
                case TYP_UZLU.MAT:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", pole, what);
                    }
                    break;
                case TYP_UZLU.MZDA:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese", pole, what);
                    }
                    break;
                case TYP_UZLU.STROJ:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje", pole, what);
                    }
                    break;
                case TYP_UZLU.NAKLAD:
                    {
                        string what = string.Format("k_dz='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni", pole, what);
                    }
                    break;
                case TYP_UZLU.AGREGACE:
                    {
                        var pars = new SqlParameter[3];
                        pars[0] = new SqlParameter("@index_pozice", SqlDbType.VarChar);
                        pars[0].Value = this.indexPozice;
                        pars[0].Direction = ParameterDirection.Input;
                        pars[1] = new SqlParameter("@what", SqlDbType.VarChar);
                        // For aggregates, "count(*)" is passed as the @what column list, with
                        // @pocet 0.
                        pars[1].Value = pole[0];
                        pars[1].Direction = ParameterDirection.Input;
                        pars[2] = new SqlParameter("@pocet", SqlDbType.Int);
                        pars[2].Value = 0;
                        pars[2].Direction = ParameterDirection.Input;

                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratAgregace",
                            pars);
                    }
                    break;
                case TYP_UZLU.KV:
                    {
                        string what = string.Format("k_predch='{0}'", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_pkv", pole, what);
                    }
                    break;
                default:
                    data = null;
                    break;
            }
            // The count query yields one row with one cell, so the first cell of the first table
            // is the result. This expects a non-null result to contain that table and row.
            if (data != null)
                return Convert.ToInt32(data.Tables[0].Rows[0][0]);
            return 0;
        }

        /// <summary>
        /// Finds the code of the child at a zero-based position. It requests the first index+1
        /// codes and returns the last row received. For example, index 2 sends "TOP 3 kod", and
        /// rows 10, 14, 17 return 17. If only 10 and 14 come back, 14 is returned. No rows, or a
        /// type without a branch, gives -1.
        /// </summary>
        public int VratKodDetiDlePoradi(int index)
        {
            // The checked addition throws OverflowException for index int.MaxValue instead of
            // wrapping to a negative TOP.
            string[] pole = new string[] { string.Format("TOP {0} kod", checked(index+1)) };
            string what;
            DataSet data = null;
            switch (typUzlu)
            {
                case TYP_UZLU.DZ:
                    {
                        what = string.Format("k_predch={0}", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, what);
                    }
                    break;
                case TYP_UZLU.MAT:
                    {
                        what = string.Format("k_dz={0}", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", pole, what);
                    }
                    break;
                case TYP_UZLU.MZDA:
                    {
                        what = string.Format("k_dz={0}", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese", pole, what);
                    }
                    break;
                case TYP_UZLU.STROJ:
                    {
                        what = string.Format("k_dz={0}", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje", pole, what);
                    }
                    break;
                case TYP_UZLU.NAKLAD:
                    {
                        what = string.Format("k_dz={0}", this.kodUzlu);
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni", pole, what);
                    }
                    break;
                case TYP_UZLU.AGREGACE:
                    {
                        // Matches aggregates attached to this d_str_dz node or to any node below
                        // it by index_pozice prefix. For example, indexPozice "1.2" gives LIKE
                        // '1.2.%', which matches "1.2.5" but not "1.20". Quotes in indexPozice are
                        // doubled before being placed in the literal.
                        what = string.Format("(k_str_dz = ANY(SELECT kod FROM d_str_dz WHERE index_pozice LIKE '{1}.%' OR kod={0}))",
                            this.kodUzlu, (this.indexPozice ?? "").Replace("'", "''"));
                        data = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_agregace", pole, what);
                    }
                    break;
            }
            if (data != null && data.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(data.Tables[0].Rows[checked(data.Tables[0].Rows.Count - 1)][0]);
            return -1;
        }

        /// <summary>
        /// Node type as given to the constructor.
        /// </summary>
        public TYP_UZLU TypPrvku
        {
            get
            {
                return this.typUzlu;
            }
        }

        /// <summary>
        /// Same as the overload below with every column ("*").
        /// </summary>
        public DataSet VratVlastnosti()
        {
            return VratVlastnosti(new string[] { "*" });
        }

        /// <summary>
        /// Reads the node row with the requested columns into Tables[0], then appends copies of
        /// side tables in this order: price-level rows, language rows, specification, the two
        /// current-price-level tables, and the rabat table. Only those that apply to the type are
        /// added. For resource and aggregate types, Tables[1] is therefore the price-level rows and
        /// Tables[2] the language rows, which is the layout UlozVlastnosti relies on. For DZ, the
        /// language rows sit at Tables[1].
        /// </summary>
        [Modify("HO", "18.10.2004", TypUpravy.Nova, Popis = "Pole nazev a popis se dotahuji z jazyku")]
        public DataSet VratVlastnosti(string[] pole)
        {
            DataSet vlastnosti;
            DataSet cuData = null;
            DataSet jazykData = null;
            DataSet dzAktualniCUData = null;
            DataSet specifikaceData = null;
            string what;
            switch (typUzlu)
            {
                // DZ uses the static manager when present, otherwise threadSpravce. If neither
                // exists, vlastnosti stays null and every later step is skipped.
                case TYP_UZLU.DZ:
                    what = string.Format("kod='{0}'", this.kodUzlu);
                    vlastnosti = null;

                    if (modulAspeServer.modulAspeSpravce != null)
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, what);
                    else if(threadSpravce != null)
                        vlastnosti = threadSpravce.AspeTabulky.VratDataTabulky("d_str_dz", pole, what);

                    // DZ language rows are keyed by k_str_dz. DZ loads no price-level rows, so its
                    // language table ends up right after the node row.
                    what = string.Format("k_str_dz='{0}'", this.kodUzlu);

                    jazykData = null;

                    if (modulAspeServer.modulAspeSpravce != null)
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz_jazyk", new string[] { "*" }, what);
                    else if (threadSpravce != null)
                        jazykData = threadSpravce.AspeTabulky.VratDataTabulky("d_str_dz_jazyk", new string[] { "*" }, what);


                    // Runs only for a root node, meaning its k_predch is DBNull. The requested
                    // columns must include k_predch, as "*" does. A call such as
                    // VratVlastnosti({"znacka","nazev"}) fails the Columns.Contains test and skips
                    // the current-price-level lookup.
                    if (vlastnosti != null && vlastnosti.Tables.Count > 0 && vlastnosti.Tables[0].Rows.Count > 0 &&
                        vlastnosti.Tables[0].Columns.Contains("k_predch") && vlastnosti.Tables[0].Rows[0]["k_predch"] == DBNull.Value)
                    {

                        // pokud jsme u hlavniho uzlu a je schovana 
                        // aktualni cenova uroven, najdu ji a preposlu na klienta
                        SqlParameter[] param;

                        if (modulAspeServer.modulAspeSpravce != null)
                        {
                            // VratStoredParams supplies the procedure's parameter array, and the
                            // node code goes into its first parameter.
                            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_aktualniCU");
                            param[0].Value = kodUzlu;
                            dzAktualniCUData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_aktualniCU", param);
                        }
                        else if (threadSpravce != null)
                        {
                            param = threadSpravce.AspeTabulky.VratStoredParams("usp_DZ_aktualniCU");
                            param[0].Value = kodUzlu;
                            dzAktualniCUData = threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_aktualniCU", param);
                        }

                        // Renames the first two result tables so the client finds them by name.
                        // This expects the procedure to return at least two tables whenever it
                        // returns any.
                        if (dzAktualniCUData != null && dzAktualniCUData.Tables.Count > 0)
                        {
                            dzAktualniCUData.Tables[0].TableName = "d_cu";
                            dzAktualniCUData.Tables[1].TableName = "d_dz_aktualni_cu";
                        }
                    }
                    break;

                // MAT_STROM reads only its own row from d_hmoty_strom, with no side tables.
                case TYP_UZLU.MAT_STROM:
                    what = string.Format("kod='{0}'", this.kodUzlu);
                    vlastnosti = null;

                    if (modulAspeServer.modulAspeSpravce != null)
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty_strom", pole, what);
                    else if (threadSpravce != null)
                        vlastnosti = threadSpravce.AspeTabulky.VratDataTabulky("d_hmoty_strom", pole, what);
                    break;

                // CU ignores kodUzlu and returns every d_cu row with kod above -1, through the
                // static manager only.
                case TYP_UZLU.CU:
                    what = "kod>-1";    // vratim to jak je
                    vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_cu", pole, what);
                    break;

                // Resource types read the node row, their price-level rows with a fixed column
                // list keyed by k_polozka, and all language columns keyed by the table's own
                // parent column. MZDA, STROJ and NAKLAD below follow the same pattern with their
                // own tables and key columns.
                case TYP_UZLU.MAT:
                    {
                        what = string.Format("kod='{0}'", this.kodUzlu);
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", pole, what);
                        what = string.Format("k_polozka='{0}'", this.kodUzlu);
                        string[] poleCU = new string[] { "kod", "k_polozka", "k_cen_uroven", "jc", "pc", "razitko" };
                        cuData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty_cu", poleCU, what);
                        what = string.Format("k_hmota='{0}'", this.kodUzlu);
                        poleCU = new string[] { "*" };
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty_jazyk", poleCU, what);
                    }
                    break;
                case TYP_UZLU.MZDA:
                    {
                        what = string.Format("kod='{0}'", this.kodUzlu);
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese", pole, what);
                        what = string.Format("k_polozka='{0}'", this.kodUzlu);
                        string[] poleCU = new string[] {"kod", "k_polozka", "k_cen_uroven", "jc", "pc", "razitko"};
                        cuData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese_cu", poleCU, what);
                        what = string.Format("k_profese='{0}'", this.kodUzlu);
                        poleCU = new string[] { "*" };
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_profese_jazyk", poleCU, what);
                    }
                    break;
                case TYP_UZLU.STROJ:
                    {
                        what = string.Format("kod='{0}'", this.kodUzlu);
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje", pole, what);
                        what = string.Format("k_polozka='{0}'", this.kodUzlu);
                        string[] poleCU = new string[] {"kod", "k_polozka", "k_cen_uroven", "jc", "pc", "razitko"};
                        cuData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje_cu", poleCU, what);
                        what = string.Format("k_stroj='{0}'", this.kodUzlu);
                        poleCU = new string[] { "*" };
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_stroje_jazyk", poleCU, what);
                    }
                    break;
                case TYP_UZLU.NAKLAD:
                    {
                        what = string.Format("kod='{0}'", this.kodUzlu);
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni", pole, what);
                        what = string.Format("k_polozka='{0}'", this.kodUzlu);
                        string[] poleCU = new string[] { "kod", "k_polozka", "k_cen_uroven", "jc", "pc", "razitko" };
                        cuData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni_cu", poleCU, what);
                        what = string.Format("k_ostatni='{0}'", this.kodUzlu);
                        poleCU = new string[] { "*" };
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_ostatni_jazyk", poleCU, what);
                    }
                    break;
                // Aggregates are keyed by k_agregace, and their price-level columns are joc and
                // jnc instead of jc and pc. They also load the specification through
                // usp_SpecifikacePolozky, whose first parameter receives the node code.
                case TYP_UZLU.AGREGACE:
                    {
                        what = string.Format("kod='{0}'", this.kodUzlu);
                        vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_agregace", pole, what);
                        what = string.Format("k_agregace='{0}'", this.kodUzlu);
                        string[] poleCU = new string[] {"kod", "k_agregace", "k_cen_uroven", "joc", "jnc", "razitko"};
                        cuData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_agregace_cu", poleCU, what);
                        what = string.Format("k_agregace='{0}'", this.kodUzlu);
                        poleCU = new string[] {"*"};
                        jazykData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_agregace_jazyk", poleCU, what);

                        string specProc = "usp_SpecifikacePolozky";
                        SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(specProc);
                        param[0].Value = this.kodUzlu;

                        specifikaceData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(specProc, param);
                        // The rename is what lets the Tables.Contains check further down find and
                        // append this table.
                        specifikaceData.Tables[0].TableName = "d_vazby_spec_predpis";
                    }
                    break;
                // KV reads only its row from c_kv_pkv.
                case TYP_UZLU.KV:
                    what = string.Format("kod='{0}'", this.kodUzlu);
                    vlastnosti = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_pkv", pole, what);
                    break;
                default:
                    vlastnosti = null;
                    break;
            }

            //prida se pomocna table s CU daneho zdroje (je schovana v headeru),
            //ponechana pouze cena prom. a fix.
            if (vlastnosti != null && cuData != null && cuData.Tables.Count > 0)
            {
                // A copy is added because a DataTable can belong to only one DataSet; adding the
                // original would throw. AcceptChanges marks all rows unchanged, so a later save
                // sees only the client's edits.
                DataTable add = cuData.Tables[0].Copy();
                vlastnosti.Tables.Add(add);
                vlastnosti.AcceptChanges();
            }

            //prida se pomocna table s jazyky daneho zdroje,
            //podobny efekt jako u CU
            if (vlastnosti != null && jazykData != null && jazykData.Tables.Count > 0)
            {
                DataTable add = jazykData.Tables[0].Copy();
                // When the node table has a nazev column, it is overwritten with nazev from the
                // language row whose k_jazyk is 1, if such a row exists. Because AcceptChanges
                // runs after the overwrite, the replaced name counts as an original value and is
                // not written back as a change.
                if (vlastnosti.Tables[0].Columns["nazev"] != null)
                {
                    DataRow[] rs = add.Select(string.Format("k_jazyk={0}", 1));
                    if (rs.Length > 0)
                        vlastnosti.Tables[0].Rows[0]["nazev"] = rs[0]["nazev"];
                }
                vlastnosti.Tables.Add(add);
                vlastnosti.AcceptChanges();
            }
            // Only aggregates fill specifikaceData, so only they get the d_vazby_spec_predpis
            // table.
            if (vlastnosti != null && specifikaceData != null && specifikaceData.Tables.Contains("d_vazby_spec_predpis"))
            {
                DataTable add = specifikaceData.Tables["d_vazby_spec_predpis"].Copy();
                vlastnosti.Tables.Add(add);
                vlastnosti.AcceptChanges();
            }

            if (vlastnosti != null)
            {
                // Filled only for a root DZ. This appends d_cu and d_dz_aktualni_cu, as renamed
                // above.
                if (dzAktualniCUData != null && dzAktualniCUData.Tables.Count > 0)
                {
                    vlastnosti.Tables.Add(dzAktualniCUData.Tables[0].Copy());
                    vlastnosti.Tables.Add(dzAktualniCUData.Tables[1].Copy());
                    vlastnosti.AcceptChanges();
                }
            }
            
            //pokud DS obsahuje fieldy pro rabat a neni null (a tam taky musi existovat)
            if (this.typUzlu == TYP_UZLU.MAT && vlastnosti != null
                && vlastnosti.Tables.Count > 0 && vlastnosti.Tables[0].Rows.Count > 0
                && vlastnosti.Tables[0].Columns.Contains("k_rabat")
                && vlastnosti.Tables[0].Rows[0]["k_rabat"] != DBNull.Value)
            {
                // Only for MAT nodes with a non-null k_rabat: loads the referenced stavdata_rabat
                // row and appends it as the last table.
                DataSet rabat = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                    "stavdata_rabat", new string[] { "*" }, string.Format("kod = {0}", vlastnosti.Tables[0].Rows[0]["k_rabat"]));
                if (rabat != null && rabat.Tables.Count > 0)
                {
                    vlastnosti.Tables.Add(rabat.Tables[0].Copy());
                }
            }
            return vlastnosti;
        }

        /// <summary>
        /// Uses only the column names of the argument's first table as the column list, and ignores
        /// its rows. For example, columns kod and nazev behave like
        /// VratVlastnosti({"kod","nazev"}).
        /// </summary>
        public DataSet VratVlastnosti(DataSet pole)
        {
            string[] polePris = new string[pole.Tables[0].Columns.Count];

            for (int i = 0; i != pole.Tables[0].Columns.Count; ++i)
            {
                polePris[i] = pole.Tables[0].Columns[i].ColumnName;
            }

            return VratVlastnosti(polePris);
        }

        /// <summary>
        /// Saves a DataSet shaped like the output of VratVlastnosti. New price-level rows
        /// (Tables[1]) and language rows (Tables[2]) with an empty kod first get a real database
        /// row. That row's kod, razitko and parent key are copied into them, and they are marked
        /// Modified. AktualizujVety then writes all tables, updating those rows instead of
        /// inserting them.
        /// </summary>
        public void UlozVlastnosti(DataSet hodnoty)
        {
            // zalozim cu pro data, ktera nemaji, aby nepadala aktualizace
            //na zaloze dataSetu, ktery tam je
            if (hodnoty.Tables.Count > 1)
            {
                // Only row values change inside the loop, not the row collection, so the
                // enumeration is not disturbed.
                foreach (DataRow dr in hodnoty.Tables[1].Rows)
                {
                    // Deleted rows are skipped because reading their values throws. Column 0 is
                    // kod, the first column that VratVlastnosti requested, and DBNull marks a row
                    // not yet in the database.
                    if (dr.RowState != DataRowState.Deleted && dr[0] == DBNull.Value)
                    {
                        //dataset nove vzniklych dat do CU
                        DataSet newData = null;
                        //tabulka ktera se edituje
                        string _tabulka;
                        //sloupec na kterem se vazi data v CU tabulce
                        string parent; 
                        // The target price-level table and its parent column depend on the type.
                        // Types without a case get empty names.
                        switch (this.typUzlu)
                        {
                            case TYP_UZLU.MAT:
                                _tabulka = "d_hmoty_cu";
                                parent = "k_polozka";
                                break;
                            case TYP_UZLU.MZDA:
                                _tabulka = "d_profese_cu";
                                parent = "k_polozka";
                                break;
                            case TYP_UZLU.STROJ:
                                _tabulka = "d_stroje_cu";
                                parent = "k_polozka";
                                break;
                            case TYP_UZLU.NAKLAD:
                                _tabulka = "d_ostatni_cu";
                                parent = "k_polozka";
                                break;
                            case TYP_UZLU.AGREGACE:
                                _tabulka = "d_agregace_cu";
                                parent = "k_agregace";
                                break;
                            default:
                                _tabulka = "";
                                parent = "";
                                break;
                        }
                        //poskladani noveho dataSetu, ktery neni, je prazdny
                        //predesvsim jsou v nem ziskany default hodnoty
                        newData = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_tabulka);
                        //zalozeni noveho radku vracejiciho price_code, a pkcislo
                        string what;
                        // Inserts the default row and takes clen[0][0] as its kod. The row is then
                        // re-read to obtain the kod and razitko stored by the database.
                        int[][] clen = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newData);
                        what = string.Format("kod = {0}", clen[0][0]);
                        newData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_tabulka, new string[] { "kod", "razitko" }, what);
                        //pokud se radek najde, aktualizuji data
                        if (newData != null && newData.Tables.Count > 0 && newData.Tables[0].Rows.Count > 0)
                        {
                            dr["kod"] = newData.Tables[0].Rows[0]["kod"];
                            dr["razitko"] = newData.Tables[0].Rows[0]["razitko"];
                            dr[parent] = this.kodUzlu;

                            // SetModified is allowed only on an Unchanged row, so AcceptChanges
                            // must come first. The pair turns the client's Added row into a
                            // Modified one carrying the new kod.
                            dr.AcceptChanges();
                            dr.SetModified();
                        }
                    }
                }
            }
            //na zaloze dataSetu, ktery tam je
            if (hodnoty.Tables.Count > 2)
            {
                // Same procedure for language rows, whose parent column differs per table
                // (k_hmota, k_profese, k_stroj, k_ostatni, k_agregace).
                foreach (DataRow dr in hodnoty.Tables[2].Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr[0] == DBNull.Value)
                    {
                        //dataset nove vzniklych dat do CU
                        DataSet newData = null;
                        //tabulka ktera se edituje
                        string _tabulka;
                        //sloupec na kterem se vazi data v CU tabulce
                        string parent;
                        switch (this.typUzlu)
                        {
                            case TYP_UZLU.MAT:
                                _tabulka = "d_hmoty_jazyk";
                                parent = "k_hmota";
                                break;
                            case TYP_UZLU.MZDA:
                                _tabulka = "d_profese_jazyk";
                                parent = "k_profese";
                                break;
                            case TYP_UZLU.STROJ:
                                _tabulka = "d_stroje_jazyk";
                                parent = "k_stroj";
                                break;
                            case TYP_UZLU.NAKLAD:
                                _tabulka = "d_ostatni_jazyk";
                                parent = "k_ostatni";
                                break;
                            case TYP_UZLU.AGREGACE:
                                _tabulka = "d_agregace_jazyk";
                                parent = "k_agregace";
                                break;
                            default:
                                _tabulka = "";
                                parent = "";
                                break;
                        }
                        //poskladani noveho dataSetu, ktery neni, je prazdny
                        //predesvsim jsou v nem ziskany default hodnoty
                        newData = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_tabulka);
                         //zalozeni noveho radku vracejiciho price_code, a pkcislo
                        string what;
                        int[][] clen = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newData);
                        what = string.Format("kod = {0}", clen[0][0]);
                        newData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_tabulka, new string[] { "kod", "razitko" }, what);
                        //pokud se radek najde, aktualizuji data
                        if (newData != null && newData.Tables.Count > 0 && newData.Tables[0].Rows.Count > 0)
                        {
                            dr["kod"] = newData.Tables[0].Rows[0]["kod"];
                            dr["razitko"] = newData.Tables[0].Rows[0]["razitko"];
                            dr[parent] = this.kodUzlu;

                            dr.AcceptChanges();
                            dr.SetModified();
                        }
                    }
                }
            }
            // Writes every table of the DataSet, including the rows prepared above. The second
            // argument is passed as false.
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty, false);
        }

        public void SmazPrvek()
        {
            // One parameter array is reused for every call. Only the @typ_uzlu value changes
            // between them.
            var pars = new SqlParameter[2];
            pars[0] = new SqlParameter("@kod", SqlDbType.Int);
            pars[0].Value = this.kodUzlu;
            pars[0].Direction = ParameterDirection.Input;
            pars[1] = new SqlParameter("@typ_uzlu", SqlDbType.VarChar);
            pars[1].Direction = ParameterDirection.Input;

            switch (this.typUzlu)
            {
                // For a DZ node, the procedure runs once per label in a fixed sequence. The update
                // below runs after the resource and aggregate labels and before Strom_DZ and
                // Vzorce_KV_DZ, so other nodes' k_str_dz_specifikace references to this node are
                // cleared before those two steps.
                case TYP_UZLU.DZ:
                    pars[1].Value = "Hmoty_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    pars[1].Value = "Mzdy_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    pars[1].Value = "Stroje_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    pars[1].Value = "Ostatni_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    pars[1].Value = "Agregace_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);

                    //musim vykopnout nespesifikace v pripade ze se jedna o DZ do ostatnich
                    string u = string.Format("update d_str_dz set k_str_dz_specifikace = null where k_str_dz_specifikace = {0}", this.kodUzlu);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(u);

                    pars[1].Value = "Strom_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    pars[1].Value = "Vzorce_KV_DZ";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    
                    break;
                case TYP_UZLU.AGREGACE:
                    pars[1].Value = "Agregace";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    break;
                case TYP_UZLU.MAT:
                    pars[1].Value = "Hmota";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    break;
                case TYP_UZLU.MZDA:
                    pars[1].Value = "Mzda";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    break;
                case TYP_UZLU.STROJ:
                    pars[1].Value = "Stroj";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    break;
                case TYP_UZLU.NAKLAD:
                    pars[1].Value = "Ostatni";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazAgregace", pars);
                    break;
            }
        }

        /// <summary>
        /// Reads the parent key column for the type: k_str_dz for aggregates, k_predch for
        /// MAT_STROM and DZ, and k_dz otherwise. The parent is returned as a MAT_STROM node for
        /// MAT_STROM and as a DZ node for every other type. A missing row or a DBNull key, as for a
        /// root DZ, gives null.
        /// </summary>
        public Interface.IPrvek Parent
        {
            get
            {
                DataSet data = null;

                if (typUzlu == TYP_UZLU.AGREGACE)
                {
                    data = this.VratVlastnosti(new string[] { "k_str_dz" });
                }
                else if (typUzlu == TYP_UZLU.MAT_STROM)
                {
                    data = this.VratVlastnosti(new string[] { "k_predch" });
                }
                else if (typUzlu == TYP_UZLU.DZ)
                {
                    data = this.VratVlastnosti(new string[] { "k_predch" });
                }
                else
                {
                    data = this.VratVlastnosti(new string[] { "k_dz" });
                }

                // The key is unboxed with (int), so it expects the column to hold an int value.
                if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0 && data.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    Interface.IPrvek parent = null;
                    if (typUzlu == TYP_UZLU.MAT_STROM)
                    {
                        parent = AspeVratInterface.VratIPrvek(TYP_UZLU.MAT_STROM, (int)data.Tables[0].Rows[0].ItemArray[0]);
                    }
                    else
                    {
                        parent = AspeVratInterface.VratIPrvek(TYP_UZLU.DZ, (int)data.Tables[0].Rows[0].ItemArray[0]);
                    }
                    return parent;
                }
                return null;
            }
        }

        /// <summary>
        /// For aggregates, loads index_pozice of the d_str_dz row whose kod equals this node's
        /// code. It trims it and stores it in the field, where the aggregate queries read it, and
        /// copies it to the new iterator. This expects that row to exist.
        /// </summary>
        public Interface.IIterator CreateChildIterator()
        {
            if (this.typUzlu == TYP_UZLU.AGREGACE)
            {
                // index pozice se nacte predem, aby se z tabulek nenacitalo prilis mnoho poli;
                // tim se zrychli i propocet agregaci

                string what = string.Format("kod='{0}'", this.kodUzlu);
                DataSet temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new string[] { "index_pozice" }, what);
                this.indexPozice = temp.Tables[0].Rows[0][0].ToString().Trim();
            }

            return new IteratorDatoveZakladny(this) { indexPozice = this.indexPozice };
        }

        /// <summary>
        /// Same index_pozice preload for aggregates. The iterator is created with a type filter and
        /// reset before it is returned.
        /// </summary>
        public Interface.IIterator CreateChildIterator(TYP_UZLU typPrvku)
        {
            if (this.typUzlu == TYP_UZLU.AGREGACE)
            {
                // index pozice se nacte predem, aby se z tabulek nenacitalo prilis mnoho poli;
                // tim se zrychli i propocet agregaci

                string what = string.Format("kod='{0}'", this.kodUzlu);
                DataSet temp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new string[] { "index_pozice" }, what);
                this.indexPozice = temp.Tables[0].Rows[0][0].ToString().Trim();
            }

            IteratorDatoveZakladny iter = new IteratorDatoveZakladny(this, typPrvku);
            iter.Reset();
            return iter;
        }

        /// <summary>
        /// Returns a new array holding DZ and NAKLAD, whatever this node's own type is.
        /// </summary>
        public TYP_UZLU[] MozneTypyNasledniku
        {
            get
            {
                return new TYP_UZLU[] { TYP_UZLU.DZ, TYP_UZLU.NAKLAD };
            }
        }

        //metoda vraci tiky mezi volanim - slouzi pro sledovani celkoveho casu ruznych metod
        private int GetTickCoun()
        {
            // Returns the milliseconds since the previous call and stores the new reading. The
            // first call measures from 0, so it returns the raw counter. Inside checked, a
            // difference outside the int range throws OverflowException.
            int earlier  = tickCount;
            tickCount = GetTickCount();
            return checked(tickCount-earlier);

        }

    }
}

/*
 * Reads the calculation data of aggregations and catalog items in the data-base tree kept in
 * d_str_dz, and writes recomputed aggregation prices back. Reads go through VratVlastnostiZTabulky
 * or the AspeTabulky procedures, and SpustPrikaz sends SQL text to a stored procedure, which
 * PrepUloz and the PKV queries use. VratKalkAgregace climbs the k_predch parent chain to find
 * coefficients and the root formula, then fills each calculation row from its catalog table.
 * VratKalkAgregaceProTisk calls it recursively to flatten nested aggregations.
 * prepVratAgregacniRozpad does a similar recursive breakdown with quantity scaling for
 * PrepVratAgregace, and both recursions treat nesting deeper than 50 as a cyclic link.
 */
using System; 
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Jadro;
using AspeServer.Interface;
using Aldemex.Dms.Shared;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul služeb spojených s datovou základnou.
    /// </summary>
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region AspeServer procesy

        /// <summary>
        /// Looks up the code of the first item whose znacka starts with _like, in the catalog table
        /// for the given node type and limited to data base _kodDZ. Returns -1 when the type has no
        /// catalog table, when no row matches, or, for aggregations, when _kodDZ is not found in
        /// d_str_dz. The prefix is trimmed and apostrophes are doubled, so " AB'1 " becomes LIKE
        /// 'AB''1%'. Which of several matching rows TOP 1 returns is left to the database.
        /// </summary>
        public int VratKodPolozkyDleZnacky(AspeSdilene.Enums.TYP_UZLU _typ, string _like, int _kodDZ)
        {
            string _tabulka = "";
            string _where = "";

            switch (_typ)
            {
                case TYP_UZLU.AGREGACE:
                    _tabulka = "d_agregace";
                    // For aggregations the filter is built only when the data-base row exists;
                    // otherwise _where stays empty and the method falls through to -1.
                    DataSet dsKodDZ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new string[] { "index_pozice" }, string.Format("kod={0}", _kodDZ));
                    if ((dsKodDZ != null) && (dsKodDZ.Tables.Count > 0) && (dsKodDZ.Tables[0].Rows.Count > 0))
                    {
                        string _predC = dsKodDZ.Tables[0].Rows[0][0].ToString().Trim();
                        _where = string.Format("(znacka LIKE '{0}%') AND k_dz = {2}", _like.Trim().Replace("'", "''"), _predC, _kodDZ);
                    }
                    break;
                case TYP_UZLU.HMOTY:
                    _tabulka = "d_hmoty";
                    _where = string.Format("(znacka LIKE '{0}%') AND (k_dz = {1})", _like.Trim().Replace("'", "''"), _kodDZ);
                    break;
                case TYP_UZLU.PROFESE:
                    _tabulka = "d_profese";
                    _where = string.Format("(znacka LIKE '{0}%') AND (k_dz = {1})", _like.Trim().Replace("'", "''"), _kodDZ);
                    break;
                case TYP_UZLU.OSTATNI:
                    _tabulka = "d_ostatni";
                    _where = string.Format("(znacka LIKE '{0}%') AND (k_dz = {1})", _like.Trim().Replace("'", "''"), _kodDZ);
                    break;
                case TYP_UZLU.STROJE:
                    _tabulka = "d_stroje";
                    _where = string.Format("(znacka LIKE '{0}%') AND (k_dz = {1})", _like.Trim().Replace("'", "''"), _kodDZ);
                    break;
            }
            if ((_tabulka != "") && (_where != ""))
            {
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(_tabulka, new string[] { "TOP 1 kod" }, _where);
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    // The cast needs kod to come back as a boxed int; the first row is the single
                    // TOP 1 result.
                    return (int)ds.Tables[0].Rows[0][0];
                }
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Vrací dataset s nastavením vzorců.
        /// </summary>
        public DataSet VratNastaveniVzorcu()
        {
            // Returns three tables in this order: units from c_mj, PKV types from c_kv_typy and
            // categories from c_kategorie, each filtered to kod > -1. The later tables are copied
            // because a DataTable can belong to only one DataSet, and adding the original from ds
            // would throw.
            DataSet dsRet = null;

            string[] vlastnosti = new string[] { "*" };
            string podminka = "(kod>-1)";

            dsRet = this.VratVlastnostiZTabulky("c_mj", vlastnosti, podminka);

            vlastnosti = new string[] { "kod", "znacka", "nazev", "k_ikona", "typ_ciselniku", "typ_pkv", "pouzivat" };
            DataSet ds = this.VratVlastnostiZTabulky("c_kv_typy", vlastnosti, podminka);
            dsRet.Tables.Add(ds.Tables[0].Copy());

            vlastnosti = new string[] { "kod", "znacka", "nazev" };
            DataSet ds1 = this.VratVlastnostiZTabulky("c_kategorie", vlastnosti, podminka);
            dsRet.Tables.Add(ds1.Tables[0].Copy());
            return dsRet;
        }

        /// <summary>
        /// Vrací kalkulaci položky agregace.
        /// </summary>
        /// <param name="kodAgregace">Kód agregace, k níž se kalkulace ptáme.</param>
        /// <param name="kodDZ">Kód datové základny, v níž bude hledat kalkulaci pro agregace.</param>
        /// <param name="kodCU">Cenová úroveň potřebná pro vrácení. Může být i DBNull.Value.</param>
        /// <returns>Dataová sada s informacemi o kalkulaci.</returns>
        [Modify("AB", "8.11.2004", TypUpravy.Modify, Popis = "rozliseni cenovych urovni")]
        public DataSet VratKalkAgregace(int kodAgregace, int kodDZ, object kodCU)
        {
            // Builds the calculation data for one aggregation. It returns null when the root of
            // the data-base chain has no k_kv. Otherwise it returns six tables in order: the
            // formula's PKV rows, the enriched d_agregace_kalk rows, d_kv_hodnoty of the
            // aggregation, d_kv_vzorce of the root node, d_kv_koef of the nearest node that has
            // coefficients, and c_kv_koef of that node's formula. VratKalkAgregaceProTisk looks up
            // the second table by the name d_agregace_kalk.
            DataSet dsRet = null;
            string[] vlastnosti = new string[] { "k_kv", "k_predch" };
            DataSet ds = null;
            string podminka = "";
            int akKodDZ = kodDZ;

            DataSet dsDZ;
            // First climb: starting at kodDZ, it moves to k_predch while the current node has no
            // d_kv_koef rows. It stops at the nearest node that has coefficients, kodDZ included,
            // or at the root. At the root the cast of DBNull throws inside the try, so akKodDZ
            // stays where it is. Example: node 9 has no coefficients and its parent 4 has some, so
            // akKodDZ ends as 4 and dsDZ holds the row of 4.
            do
            {
                podminka = string.Format("(kod={0})", akKodDZ);
                dsDZ = this.VratVlastnostiZTabulky("d_str_dz", vlastnosti, podminka);
                
                ds = this.VratVlastnostiZTabulky("d_kv_koef", new string[] { "count(*) as pocet" }, string.Format("k_str_dz={0}", akKodDZ));
                try
                {
                    if ((int)ds.Tables[0].Rows[0]["pocet"] == 0)
                    {
                        akKodDZ = (int)dsDZ.Tables[0].Rows[0]["k_predch"];
                    }
                }
                catch 
                {
                }
            }while (
                ( 
                ds != null) 
                && (ds.Tables.Count > 0) 
                && (ds.Tables[0].Rows.Count > 0) 
                && (dsDZ != null) 
                && (dsDZ.Tables.Count > 0) 
                && (dsDZ.Tables[0].Rows.Count > 0) 
                && ((int)ds.Tables[0].Rows[0]["pocet"] == 0) 
                && ( dsDZ.Tables[0].Rows[0]["k_predch"] != DBNull.Value)
                );

            int kodDZPomoci = akKodDZ;

            // Second climb, from akKodDZ to the top of the chain. When k_predch is DBNull the cast
            // fails and the catch keeps kodDZPomoci, so ds holds the root row. The root's k_kv
            // picks the formula and its kod filters d_kv_vzorce. Example: the chain 9 → 4 → 1
            // gives kodDZPomoci 1.
            do
            {
                podminka = string.Format("(kod={0})", kodDZPomoci);
                ds = this.VratVlastnostiZTabulky("d_str_dz", vlastnosti, podminka);
                try
                {
                    kodDZPomoci = (int)ds.Tables[0].Rows[0]["k_predch"];
                }
                catch 
                {}

            } while ((ds != null)
                && (ds.Tables.Count > 0)
                && (ds.Tables[0].Rows.Count > 0)
                && (ds.Tables[0].Rows[0]["k_predch"] != DBNull.Value));

            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0) && (ds.Tables[0].Rows[0]["k_kv"] != DBNull.Value))
            {
                vlastnosti = new string[] { "*" };

                // PKV rows of the root formula, ordered by setrid so the returned table keeps that
                // order.
                podminka = string.Format("(k_kv={0}) ORDER BY setrid", ds.Tables[0].Rows[0]["k_kv"]);
                ds = this.VratVlastnostiZTabulky("c_kv_pkv", vlastnosti, podminka);

                dsRet = new DataSet();
                dsRet.Tables.Add(ds.Tables[0].Copy());

                vlastnosti = new string[] { "*" };
                // Calculation rows without k_typ_pkv come first, because ISNULL maps them to -1;
                // rows are then sorted by catalog item code.
                podminka = string.Format("(k_agregace = {0}) ORDER BY ISNULL(k_typ_pkv,-1), k_pol_dz ASC", kodAgregace);
                ds = this.VratVlastnostiZTabulky("d_agregace_kalk", vlastnosti, podminka);
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    // Extra columns filled below from the referenced catalog item. They are added
                    // before the loop, so every row has them even when no catalog row is found.
                    ds.Tables[0].Columns.Add("znacka", typeof(string));
                    ds.Tables[0].Columns.Add("nazev", typeof(string));
                    ds.Tables[0].Columns.Add("k_dz", typeof(int));
                    ds.Tables[0].Columns.Add("puvodni_jc", typeof(decimal));
                    ds.Tables[0].Columns.Add("jhm1", typeof(decimal));
                    ds.Tables[0].Columns.Add("jhm2", typeof(decimal));
                    ds.Tables[0].Columns.Add("typ_ceny", typeof(byte));

                    foreach (DataRow _dr in ds.Tables[0].Rows)
                    {
                        podminka = string.Format("kod={0}", _dr["k_pol_dz"].ToString());

                        string _tabulka = "";
                        // typ_ciselniku picks the catalog table: 1 d_agregace, 2 d_hmoty, 3
                        // d_profese, 4 d_stroje, 5 d_ostatni. Any other value leaves _tabulka
                        // empty, and the row is not enriched.
                        switch (_dr["typ_ciselniku"].ToString())
                        {
                            case "1": _tabulka = "d_agregace"; break;
                            case "2": _tabulka = "d_hmoty"; break;
                            case "3": _tabulka = "d_profese"; break;
                            case "4": _tabulka = "d_stroje"; break;
                            case "5": _tabulka = "d_ostatni"; break;
                        }
                        DataSet ds1 = null;
                        if ((_tabulka != "") && (_dr["k_pol_dz"] != DBNull.Value))
                        {
                            // Every catalog query returns the same column aliases, so the copy
                            // step below treats them alike. Aggregations add a non-empty varianta
                            // to znacka after a dot (ABC and V1 give ABC.V1) and use joc as the
                            // price. d_hmoty supplies jhm1 and jhm2 with typ_ceny 0; the other
                            // tables return null weights and typ_ceny 0.
                            if (_dr["typ_ciselniku"].ToString() == "1")
                                ds1 = this.VratVlastnostiZTabulky(_tabulka, new String[] { "kod", "k_typ_pkv", "nazev", "znacka + case when varianta is null or varianta = '' then '' else '.' + varianta end as znacka", "varianta", "k_mj", "k_str_dz as k_dz", "jhm1", "jhm2", "typ_ceny", "joc as jc" }, podminka);
                            else if (_dr["typ_ciselniku"].ToString() == "2")
                                ds1 = this.VratVlastnostiZTabulky(_tabulka, new String[] { "kod", "k_typ_pkv", "nazev", "znacka", "k_mj", "k_dz", "jhm1", "jhm2", "0 as typ_ceny", "jc as jc" }, podminka);
                            else
                                ds1 = this.VratVlastnostiZTabulky(_tabulka, new String[] { "kod", "k_typ_pkv", "nazev", "znacka", "k_mj", "k_dz", "null as jhm1", "null as jhm2", "0 as typ_ceny", "jc as jc" }, podminka);
                            // A price level above 1 replaces jc with the price from the matching
                            // _cu table when such a row exists; kodCU must then be a boxed int for
                            // the cast. A level of 1 or less, null or DBNull keeps the stored or
                            // catalog price.
                            if ((kodCU != null) && (kodCU != DBNull.Value) && ((int)kodCU > 1))
                            {
                                DataSet ds2 = null;
                                if (_dr["typ_ciselniku"].ToString() == "1")
                                {
                                    podminka = string.Format("(k_agregace={0})AND(k_cen_uroven={1})", _dr["k_pol_dz"], kodCU);
                                    ds2 = this.VratVlastnostiZTabulky(_tabulka + "_cu", new String[] { "joc as jc" }, podminka);
                                }
                                else
                                {
                                    podminka = string.Format("(k_polozka={0})AND(k_cen_uroven={1})", _dr["k_pol_dz"], kodCU);
                                    ds2 = this.VratVlastnostiZTabulky(_tabulka + "_cu", new String[] { "jc as jc" }, podminka);
                                }
                                if ((ds2 != null) && (ds2.Tables.Count > 0) && (ds2.Tables[0].Rows.Count > 0))
                                    _dr["jc"] = ds2.Tables[0].Rows[0]["jc"];
                            }
                        }
                        if ((ds1 != null) && (ds1.Tables.Count > 0) && (ds1.Tables[0].Rows.Count > 0))
                        {
                            // k_mj and k_typ_pkv already set on the calculation row win; only
                            // empty values are taken from the catalog.
                            if (_dr["k_mj"] == DBNull.Value)
                                _dr["k_mj"] = ds1.Tables[0].Rows[0]["k_mj"];
                            if (_dr["k_typ_pkv"] == DBNull.Value)
                                _dr["k_typ_pkv"] = ds1.Tables[0].Rows[0]["k_typ_pkv"];
                            // Spaces are removed from the mark, so 'AB 12' is returned as 'AB12'.
                            if (ds1.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                ds1.Tables[0].Rows[0]["znacka"] = ds1.Tables[0].Rows[0]["znacka"].ToString().Replace(" ", "");
                            _dr["typ_ceny"] = ds1.Tables[0].Rows[0]["typ_ceny"];
                            _dr["znacka"] = ds1.Tables[0].Rows[0]["znacka"];
                            _dr["nazev"] = ds1.Tables[0].Rows[0]["nazev"];
                            _dr["jhm1"] = ds1.Tables[0].Rows[0]["jhm1"];
                            _dr["jhm2"] = ds1.Tables[0].Rows[0]["jhm2"];
                            // jc keeps the stored or price-level value, and the catalog price
                            // fills it only when empty. puvodni_jc always receives the catalog
                            // price.
                            if (_dr["jc"] == DBNull.Value)
                                _dr["jc"] = ds1.Tables[0].Rows[0]["jc"];
                            _dr["puvodni_jc"] = ds1.Tables[0].Rows[0]["jc"];
                            // Climbs d_str_dz from the item's data base to the root and stores the
                            // root code in k_dz. Example: an item in 12, whose parent 5 has no
                            // parent, gets k_dz 5. Each step expects the node row to exist.
                            object _kodDZ = ds1.Tables[0].Rows[0]["k_dz"];
                            while (_kodDZ != DBNull.Value)
                            {
                                DataSet _ds = this.VratVlastnostiZTabulky("d_str_dz", new string[] { "kod", "k_predch" }, string.Format("kod={0}", _kodDZ));
                                ds1.Tables[0].Rows[0]["k_dz"] = _ds.Tables[0].Rows[0]["kod"];
                                _kodDZ = _ds.Tables[0].Rows[0]["k_predch"];
                            }
                            _dr["k_dz"] = ds1.Tables[0].Rows[0]["k_dz"];
                        }
                    }
                }
                // Added after the loop whether or not any row was enriched; the copy keeps the
                // added columns.
                dsRet.Tables.Add(ds.Tables[0].Copy());

                vlastnosti = new string[] { "*" };

                podminka = string.Format("(k_agregace = {0})", kodAgregace);
                ds = this.VratVlastnostiZTabulky("d_kv_hodnoty", vlastnosti, podminka);
                dsRet.Tables.Add(ds.Tables[0].Copy());

                vlastnosti = new string[] { "*" };
                podminka = string.Format("(k_str_dz = {0})", kodDZPomoci);
                ds = this.VratVlastnostiZTabulky("d_kv_vzorce", vlastnosti, podminka);
                dsRet.Tables.Add(ds.Tables[0].Copy());


                vlastnosti = new string[] { "*" }; 
                // Coefficients come from akKodDZ, the nearest node that has them, not from the
                // root.
                podminka = string.Format("(k_str_dz = {0})", akKodDZ);
                ds = this.VratVlastnostiZTabulky("d_kv_koef", vlastnosti, podminka);
                dsRet.Tables.Add(ds.Tables[0].Copy());


                vlastnosti = new string[] { "*" };
                // dsDZ still holds the row of akKodDZ from the first climb. The coefficient rows
                // therefore belong to that node's formula and are selected through its PKV codes
                // in c_kv_pkv.
                podminka = string.Format("(k_pkv = any(select kod from c_kv_pkv where k_kv ={0}))", dsDZ.Tables["d_str_dz"].Rows[0]["k_kv"]);
                ds = this.VratVlastnostiZTabulky("c_kv_koef", vlastnosti, podminka);
                dsRet.Tables.Add(ds.Tables[0].Copy());

            }

            return dsRet;
        }

        /// <summary>
        /// Public entry for printing; it starts the recursive expansion at nesting level 0.
        /// </summary>
        public DataSet VratKalkAgregaceProTisk(ArrayList kodyAgregace, int kodDZ, object kodCU)
        {
            return this.VratKalkAgregaceProTisk(kodyAgregace, kodDZ, kodCU, 0);
        }

        /// <summary>
        /// Flattens the calculations of several aggregations into one DataSet with two tables,
        /// d_agregace and d_agregace_kalk. Rows of a nested aggregation are inserted right after
        /// the row that references it. They carry k_predch set to that row's kod, level set to the
        /// nesting depth and k_pol set to the top-level aggregation. Aggregations for which
        /// VratKalkAgregace returns null are skipped.
        /// </summary>
        private DataSet VratKalkAgregaceProTisk(ArrayList kodyAgregace, int kodDZ, object kodCU, int uroven)
        {
            // Unit and PKV type marks are loaded on every call, recursive ones included, and are
            // used to fill the mj and pkv text columns.
            DataSet jm = this.VratVlastnostiZTabulky("c_mj", new string[] { "kod", "rtrim(znacka) as znacka" }, "kod > 0");
            DataSet kv_typy = this.VratVlastnostiZTabulky("c_kv_typy", new string[] { "kod", "rtrim(znacka) as znacka" }, "kod > 0");

            DataSet dataset = new DataSet();
            foreach (int _kod in kodyAgregace)
            {
                DataSet ret = this.VratKalkAgregace(_kod, kodDZ, kodCU);
                if (ret == null)
                    continue;
                DataSet agregace = this.VratVlastnostiZTabulky("d_agregace", new string[] { "*" }, "kod = " + _kod);
                ret.Tables.Add(agregace.Tables[0].Copy());
                ret.Tables["d_agregace"].Columns.Add("mj", typeof(string));
                ret.Tables["d_agregace_kalk"].Columns.Add("k_predch", typeof(int));
                ret.Tables["d_agregace_kalk"].Columns.Add("mj", typeof(string));
                ret.Tables["d_agregace_kalk"].Columns.Add("pkv", typeof(string));
                ret.Tables["d_agregace_kalk"].Columns.Add("k_pol", typeof(int));
                ret.Tables["d_agregace_kalk"].Columns.Add("level", typeof(int));

                // The output schema is cloned from the first aggregation that returned data, after
                // the extra columns were added, so later ItemArray copies match column for column.
                if (dataset.Tables.Count == 0)
                {
                    dataset.Tables.Add(ret.Tables["d_agregace"].Clone());
                    dataset.Tables.Add(ret.Tables["d_agregace_kalk"].Clone());
                }

                // Rows are rebuilt in tmp so that expanded child rows can sit directly after their
                // parent row.
                DataTable tmp = ret.Tables["d_agregace_kalk"].Clone();
                
                foreach (DataRow _dr in ret.Tables["d_agregace_kalk"].Rows)
                { 
                    tmp.Rows.Add(_dr.ItemArray);

                    // typ_ciselniku 0 or 1 with an int k_pol_dz counts as a nested aggregation and
                    // is expanded recursively. Beyond level 50 the nesting is reported as a cyclic
                    // link, and checked makes an int overflow throw instead of wrapping.
                    if ((_dr["typ_ciselniku"] is byte) && ((byte)_dr["typ_ciselniku"] <= 1) && (_dr["k_pol_dz"] is int))
                    {
                        if (uroven > 50)
                            throw new Exception(string.Format(StringResource.LoadStringCLI("strCyklickaVazba2"), _kod));
                        ArrayList arr = new ArrayList(1);
                        arr.Add(_dr["k_pol_dz"]);

                        // Only the child's d_agregace_kalk rows are used; its d_agregace header
                        // rows are dropped.
                        DataSet ret1 = this.VratKalkAgregaceProTisk(arr, kodDZ, kodCU, checked(uroven + 1));

                        foreach (DataRow _dr1 in ret1.Tables["d_agregace_kalk"].Rows)
                        {
                            // Only direct children still lack k_predch; deeper rows already point
                            // to their own parent from the inner call. Example: A contains B and B
                            // contains item x. A's output has the B row at level 0, then x with
                            // k_predch set to the B row's kod and level 1.
                            if (_dr1["k_predch"] == DBNull.Value)
                            {
                                _dr1["k_predch"] = _dr["kod"];
                            }
                            tmp.Rows.Add(_dr1.ItemArray);
                        }
                    }
                }

                // The original rows are replaced by the reordered ones, so the lookups below and
                // the final copy see the expanded order.
                ret.Tables["d_agregace_kalk"].Rows.Clear();
                foreach (DataRow _dr in tmp.Rows)
                {
                    ret.Tables["d_agregace_kalk"].Rows.Add(_dr.ItemArray);
                }


                foreach (DataRow _dr in ret.Tables["d_agregace_kalk"].Rows)
                {
                    if (_dr["k_mj"] is int)
                    {
                        DataRow[] rs = jm.Tables[0].Select("kod = " + _dr["k_mj"]);
                        if (rs.Length > 0)
                        {
                            _dr["mj"] = rs[0]["znacka"];
                        }
                    }

                    if (_dr["k_typ_pkv"] is int)
                    {
                        DataRow[] rs = kv_typy.Tables[0].Select("kod = " + _dr["k_typ_pkv"]);
                        if (rs.Length > 0)
                        {
                            _dr["pkv"] = rs[0]["znacka"];
                        }
                    }

                    // k_pol is overwritten on every row, expanded children included, so all rows
                    // carry this call's top-level code. level is kept where the inner call already
                    // set it.
                    _dr["k_pol"] = _kod;
                    if (_dr["level"] == DBNull.Value)
                    {
                        _dr["level"] = uroven;
                    }
                }




                // Fills the unit mark of the aggregation header rows from c_mj, the same way as
                // for the calculation rows.
                foreach (DataRow _dr in ret.Tables["d_agregace"].Rows)
                {
                    if (_dr["k_mj"] is int)
                    {
                        DataRow[] rs = jm.Tables[0].Select("kod = " + _dr["k_mj"]);
                        if (rs.Length > 0)
                        {
                            _dr["mj"] = rs[0]["znacka"];
                        }
                    }
                }

                foreach (DataRow _dr in ret.Tables["d_agregace"].Rows)
                {
                    dataset.Tables["d_agregace"].Rows.Add(_dr.ItemArray);
                }
                foreach (DataRow _dr in ret.Tables["d_agregace_kalk"].Rows)
                {
                    dataset.Tables["d_agregace_kalk"].Rows.Add(_dr.ItemArray);
                }
            }

            return dataset;
        }


        /// <summary>
        /// Odstraňuje kalkulační vzorec
        /// </summary>
        /// <param name="kodDZ">Kód datové základny.</param>
        /// <param name="kodKV">Kód kalkulačního vzorce.</param>
        public void OdstranKV(int kodDZ, int kodKV)
        {
            // Deletes formula kodKV of data base kodDZ through usp_DZSmazKV. Exceptions from the
            // call are caught and discarded, so the method returns normally either way.
            SqlParameter[] par = new SqlParameter[2];
            par[0] = new SqlParameter("@kodDZ", SqlDbType.Int);
            par[0].Value = kodDZ;
            par[0].Direction = ParameterDirection.Input;
            par[1] = new SqlParameter("@kodKV", SqlDbType.Int);
            par[1].Direction = ParameterDirection.Input;
            par[1].Value = kodKV;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_DZSmazKV", par);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Vrací data jako dataset získaný z hlavní db ze SQL příkazu.
        /// </summary>
        /// <param name="sql">SQL příkaz.</param>
        /// <returns>Vrací DataSet s výsledky.</returns>
        public DataSet SpustPrikaz(string sql)
        {
            // Passes the SQL text unchanged as @sql to usp_DZVratData and returns the data set the
            // procedure produces. PrepUloz and both PKV queries build their statements as text and
            // run them here.
            SqlParameter[] par = new SqlParameter[1];
            par[0] = new SqlParameter("@sql", SqlDbType.VarChar);
            par[0].Value = sql;
            par[0].Direction = ParameterDirection.Input;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", par);
        }

        /// <summary>
        /// Rozpad agregace na jednotlivé položky.
        /// </summary>
        /// <param name="kod">Agregace s daným kódem.</param>
        /// <returns>Tabulku položek agregace včetně jejích rozpadů.</returns>
        private DataTable prepVratAgregacniRozpad(int kod, int depth)
        {
            // Recursive breakdown of aggregation kod into priced rows. A row pointing at an
            // aggregation with typ_ceny 2 and no own k_typ_pkv is expanded: its own jc becomes 0,
            // and the sub-aggregation's rows are appended with jc scaled by the row's quantity
            // factor. Other rows take jc and k_typ_pkv from the catalog item when their own values
            // are empty. The result is one table: the top-level rows followed by all expanded
            // rows.
            DataSet dsRett = this.VratVlastnostiZTabulky("d_agregace_kalk", new string[] { "k_typ_pkv", "typ_vykon", "faktor", "norma", "typ_ciselniku", "k_pol_dz", "jc", "kod" }, "(k_agregace=" + kod + ")");
            foreach (DataRow _dr in dsRett.Tables[0].Rows)
            {
                if ((_dr["typ_ciselniku"] is byte) && (_dr["k_pol_dz"] is int))
                {
                    DataSet ds = null;
                    switch ((byte)_dr["typ_ciselniku"])
                    {
                        // Each catalog query returns its price as jc. Only the aggregation query
                        // also returns typ_ceny, which the expansion test below needs.
                        case 1: ds = this.VratVlastnostiZTabulky("d_agregace", new string[] { "joc as jc", "k_typ_pkv", "typ_ceny" }, "kod=" + _dr["k_pol_dz"]); break;
                        case 2: ds = this.VratVlastnostiZTabulky("d_hmoty", new string[] { "jc", "k_typ_pkv" }, "kod=" + _dr["k_pol_dz"]); break;
                        case 3: ds = this.VratVlastnostiZTabulky("d_profese", new string[] { "jc", "k_typ_pkv" }, "kod = " + _dr["k_pol_dz"]); break;
                        case 4: ds = this.VratVlastnostiZTabulky("d_stroje", new string[] { "jc", "k_typ_pkv" }, "kod=" + _dr["k_pol_dz"]); break;
                        case 5: ds = this.VratVlastnostiZTabulky("d_ostatni", new string[] { "jc", "k_typ_pkv" }, "kod=" + _dr["k_pol_dz"]); break;
                    }
                    // The item is expanded instead of priced directly only when the catalog row
                    // exists, its typ_ceny is the byte 2 and the calculation row has no PKV type
                    // of its own.
                    if (((byte)_dr["typ_ciselniku"] == 1) && (ds.Tables[0].Rows.Count > 0) && ((ds.Tables[0].Rows[0]["typ_ceny"] is byte) && ((byte)ds.Tables[0].Rows[0]["typ_ceny"] == 2) && (_dr["k_typ_pkv"] == DBNull.Value)))
                    {
                        _dr["jc"] = 0;
                        _dr["k_typ_pkv"] = DBNull.Value;
                        // A row referring to its own aggregation is rejected at once; longer
                        // cycles are caught by the depth limit of 50.
                        if (kod == (int)_dr["k_pol_dz"])
                            throw new Exception(string.Format(StringResource.LoadStringCLI("strCyklickaVazba"), kod));
                        if (depth > 50)
                            throw new Exception(string.Format(StringResource.LoadStringCLI("strCyklickaVazba2"), kod));

                        DataTable dR = this.prepVratAgregacniRozpad((int)_dr["k_pol_dz"], checked(depth + 1));
                        // The child table is named after the row's kod, because a DataSet rejects
                        // a second table with a name it already holds.
                        dR.TableName = _dr["kod"].ToString();
                        // Quantity factor: typ_vykon 0 gives faktor * norma, and typ_vykon 1 gives
                        // faktor / norma, or 0 when norma is 0. Missing values or other modes
                        // leave 0, which zeroes all child prices. Example: faktor 2 and norma 4
                        // give 8 in mode 0 and 0.5 in mode 1.
                        decimal _mJ = 0;
                        if ((_dr["typ_vykon"] is byte) && (_dr["faktor"] is decimal) && (_dr["norma"] is decimal))
                        {
                            if ((byte)_dr["typ_vykon"] == 0)
                            {
                                _mJ = (decimal)_dr["faktor"] * (decimal)_dr["norma"];
                            }
                            else
                                if ((byte)_dr["typ_vykon"] == 1)
                                {
                                    if ((decimal)_dr["norma"] == 0)
                                        _mJ = 0;
                                    else
                                        _mJ = (decimal)_dr["faktor"] / (decimal)_dr["norma"];
                                }
                        }
                        // Child rows are already scaled by their own inner factors, so nested
                        // factors multiply. An outer factor of 3 and an inner factor of 2 turn a
                        // price of 10 into 60.
                        foreach (DataRow _dr1 in dR.Rows)
                        {
                            if (_dr1["jc"] is decimal)
                            {
                                _dr1["jc"] = _mJ * (decimal)_dr1["jc"];
                            }
                        }
                        dsRett.Tables.Add(dR.Copy());
                    }
                    else
                    {
                        if ((_dr["jc"] == DBNull.Value) && (ds.Tables[0].Rows.Count > 0))
                            _dr["jc"] = ds.Tables[0].Rows[0]["jc"];
                        if ((_dr["k_typ_pkv"] == DBNull.Value) && (ds.Tables[0].Rows.Count > 0) && (ds.Tables[0].Rows[0]["k_typ_pkv"] != DBNull.Value))
                            _dr["k_typ_pkv"] = ds.Tables[0].Rows[0]["k_typ_pkv"];
                    }
                }
            }
            // Appends the rows of every expanded table to the first table. All these tables come
            // from the same column list, so ItemArray lines up.
            for (int i = 1; i < dsRett.Tables.Count; i = checked(i + 1))
            {
                foreach (DataRow _dr in dsRett.Tables[i].Rows)
                    dsRett.Tables[0].Rows.Add(_dr.ItemArray);
            }

            return dsRett.Tables[0].Copy();
        }
        
        /// <summary>
        /// typVypoctu picks the price source: 0 returns null, 1 returns the stored d_kv_hodnoty
        /// values, and 2 returns the recursive breakdown. Cases 1 and 2 add the aggregation's
        /// fix_cena, joc and k_str_dz as a second table. Any other value throws, with the
        /// aggregation code and the type in the message.
        /// </summary>
        public DataSet PrepVratAgregace(int kod, int typVypoctu)
        {
            DataSet ds;
            switch (typVypoctu)
            {
                case 0: return null;
                case 1: ds = this.VratVlastnostiZTabulky("d_kv_hodnoty", new string[] { "k_typ_pkv", "jc" }, "k_agregace=" + kod);
                    DataSet ds1 = this.VratVlastnostiZTabulky("d_agregace", new string[] { "fix_cena", "joc", "k_str_dz" }, string.Format("(kod={0})", kod));
                    ds.Tables.Add(ds1.Tables[0].Copy());
                    return ds;
                case 2: DataSet dsRett = new DataSet();
                    dsRett.Tables.Add(this.prepVratAgregacniRozpad(kod, 0));
                    DataSet ds0 = this.VratVlastnostiZTabulky("d_agregace", new string[] { "fix_cena", "joc", "k_str_dz" }, string.Format("(kod={0})", kod));
                    dsRett.Tables.Add(ds0.Tables[0].Copy());
                    return dsRett;
                default: throw new Exception(StringResource.LoadStringCLI("strNeplatnyTypCeny") + " " + kod + ". " + StringResource.LoadStringCLI("strTypCeny") + typVypoctu);
            }
        }
   

        /// <summary>
        /// Uloží vypočtené ceny agregace.
        /// </summary>
        public void PrepUloz(int kod, double oc, double nc)
        {
            // Writes joc, jnc and procento of one aggregation. The NumberFormatInfo forces a dot
            // as the decimal separator in the SQL literals, whatever the server culture.
            System.Globalization.NumberFormatInfo ni = new System.Globalization.NumberFormatInfo();
            ni.NumberDecimalSeparator = ".";
            string _sql;
            // procento is (oc - nc) / nc * 100, rounded: oc 110 and nc 100 give 10. With nc 0 it
            // is written as 0, which avoids dividing by zero.
            if (nc != 0.0)
                _sql = string.Format("UPDATE d_agregace SET joc={0}, jnc={1}, procento={2} WHERE kod={3}", 
                    Roundy.RoundNorm(oc).ToString(ni), Roundy.RoundNorm(nc).ToString(ni), Roundy.RoundNorm((oc - nc) / nc * 100).ToString(ni), kod);
            else
                _sql = string.Format("UPDATE d_agregace SET joc={0}, jnc={1}, procento={2} WHERE kod={3}", Roundy.RoundNorm(oc).ToString(ni), Roundy.RoundNorm(nc).ToString(ni), 0, kod);
            this.SpustPrikaz(_sql);
        }

        public void Prepocti(int kodUzlu)
        {
            // získání dat ze skl
            SqlParameter[] pars = new SqlParameter[2];
            pars[0] = new SqlParameter("@kodDZ", SqlDbType.Int);
            pars[0].Value = kodUzlu;
            pars[0].Direction = ParameterDirection.Input;
            pars[1] = new SqlParameter("@typ", SqlDbType.VarChar);
            pars[1].Value = "rozpady";
            pars[1].Direction = ParameterDirection.Input;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_DZVratDZProPrepocet", pars);
            pars[1].Value = "agregace";
            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_DZVratDZProPrepocet", pars);
            pars[1].Value = "d_str_dz";
            DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_DZVratDZProPrepocet", pars);
            pars[1].Value = "rozpady_agregace";
            DataSet ds3 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_DZVratDZProPrepocet", pars);
            // Nothing is computed unless all four calls returned at least one table.
            if ((ds != null) && (ds.Tables.Count > 0) && (ds1 != null) && (ds1.Tables.Count > 0) && (ds2 != null) && (ds2.Tables.Count > 0) && (ds3 != null) && (ds3.Tables.Count > 0))
            {
                ds.Tables[0].Columns.Add("cena", typeof(decimal));
                int i = 0;
                // The rows are walked as a merge: index i moves forward through the breakdown rows
                // while their k_agregace equals the current aggregation's kod. Both result sets
                // must therefore be ordered by aggregation code in the same order.
                foreach (DataRow _dr in ds1.Tables[0].Rows)
                {
                    // přiřazení všech pomocí a sazeb dané agregaci
                    while ((i < ds.Tables[0].Rows.Count) && ((int)ds.Tables[0].Rows[i]["k_agregace"] == (int)_dr["kod"]))
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        i = checked(i + 1);
                        object _vymera = dr["vymera"];
                        object _vymeraFaktor = dr["vymera_faktor"];
                        // The row's own jc wins. Otherwise the price comes from the joined catalog
                        // column chosen by typ_ciselniku, and it stays 0 when that column is
                        // empty.
                        decimal _jc = 0;

                        // vložení pomocí a sazeb na řádek
                        if (dr["jc"] is decimal)
                            _jc = (decimal)dr["jc"];
                        else
                            if (dr["typ_ciselniku"] is byte)
                                switch ((byte)dr["typ_ciselniku"])
                                {
                                    case 1: if (dr["d_agregace_joc"] is decimal) _jc = (decimal)dr["d_agregace_joc"]; break;
                                    case 2: if (dr["d_hmoty_jc"] is decimal) _jc = (decimal)dr["d_hmoty_jc"]; break;
                                    case 3: if (dr["d_profese_jc"] is decimal) _jc = (decimal)dr["d_profese_jc"]; break;
                                    case 4: if (dr["d_stroje_jc"] is decimal) _jc = (decimal)dr["d_stroje_jc"]; break;
                                    case 5: if (dr["d_ostatni_jc"] is decimal) _jc = (decimal)dr["d_ostatni_jc"]; break;
                                }
                        // typ_vykon 0 multiplies by faktor and norma; any other value multiplies
                        // by faktor and divides by norma, giving 0 when norma is 0. Example: jc
                        // 100, faktor 2 and norma 4 give 800 or 50. faktor and norma must be
                        // non-null decimals here, or the cast throws.
                        if (dr["typ_vykon"] is byte)
                        {
                            if ((byte)dr["typ_vykon"] == 0)
                            {
                                _jc = _jc * (decimal)dr["faktor"] * (decimal)dr["norma"];
                            }
                            else
                                _jc = ((decimal)dr["norma"] == 0) ? 0 : _jc * (decimal)dr["faktor"] / (decimal)dr["norma"];
                        }
                        dr["cena"] = _jc;
                    }
                }
            }
        }


        /// <summary>
        /// Vrací cestu k datové základně dané jako strom kódů uzlů.
        /// </summary>
        /// <param name="typ">Typ uzlu.</param>
        /// <param name="kodStrDz">Kód datové základny v tabulce d_str_dz.</param>
        public ArrayList VratCestuKDZ(TYP_UZLU typ, int kodStrDz)
        {
            // Collects the kod of the node and of every ancestor, nearest first; for an
            // aggregation the walk starts at its parent data base. Example: node 7 under 3 under 1
            // gives [7, 3, 1], and an aggregation inside 7 gives the same list. A node whose kod
            // cannot be read is skipped, but the walk goes on.
            ArrayList ret = new ArrayList(10);
            IDatoveZakladny dz = VratDatovouZakladnu(typ, kodStrDz);
            // pokud jde o agregaci, pak rodičem je datová základna.
            if (typ == TYP_UZLU.AGREGACE)
            {
                dz = (IDatoveZakladny)((IPrvek)dz).Parent;
            }
            while (dz != null)
            {
                DataSet ds = ((IPrvek)dz).VratVlastnosti(new string[] { "kod" });
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    ret.Add((int)ds.Tables[0].Rows[0][0]);
                }
                dz = (IDatoveZakladny)((IPrvek)dz).Parent;
            }
            return ret;
        }

        /// <summary>
        /// Vrací seznam typů PKV, které se bez dopočítání nemoůžu spočítat (chybí vzorce).
        /// </summary>
        /// <param name="kodDZ">kód DZ</param>
        /// <returns>tabulku</returns>
        public DataSet PKVVratNeparovePolozky(int kodDZ)
        {
            // Returns the PKV types that items of data base kodDZ use but that its formula does
            // not compute with typ_vypoctu 0. Items count whether they sit in any of the five
            // catalogs or in the calculation rows of its aggregations. Each type appears once,
            // described as znacka - nazev. Returns null when the data base has no formula, and
            // kodDZ must exist in d_str_dz, or reading the first row throws.
            DataSet ds = this.VratVlastnostiZTabulky("d_str_dz", new string[] { "k_kv" }, "kod = " + kodDZ);
            object o = ds.Tables[0].Rows[0][0];
            if (!(o is int))
                return null;
            int kv = (int)o;
            string sql = string.Format(@"select distinct kod, typ_ciselniku, rtrim(isnull(znacka, '')) + ' - ' + rtrim(isnull(nazev, '')) as popis from c_kv_typy where kod = any(
select distinct k_typ_pkv from d_agregace where k_dz = {0} and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1})
union all
select distinct k_typ_pkv from d_hmoty where k_dz = {0} and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1})
union all
select distinct k_typ_pkv from d_profese where k_dz = {0} and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1})
union all
select distinct k_typ_pkv from d_stroje where k_dz = {0} and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1})
union all
select distinct k_typ_pkv from d_ostatni where k_dz = {0} and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1})
union all
select distinct k_typ_pkv from d_agregace_kalk where k_agregace = any(select kod from d_agregace where k_dz = {0}) and k_typ_pkv not in (select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1}))
					", kodDZ, kv);

            return this.SpustPrikaz(sql);
        }


        /// <summary>
        /// Vrací typy PKV počítané vzorcem v kalkulačním vzorci původní DZ, které v kalkulačním vzorci nové DZ chybí.
        /// </summary>
        /// <param name="OldDz">kód původní DZ</param>
        /// <param name="NewDz">kód nové DZ</param>
        /// <returns>tabulku</returns>
        public DataSet PKVVratNeparovePolozky_HV(int OldDz,int NewDz)
        {
            // Returns the PKV types that the formula of OldDz computes with typ_vypoctu 0 but the
            // formula of NewDz does not. Returns null when either data base has no formula, and
            // both codes must exist in d_str_dz.
            DataSet ds = this.VratVlastnostiZTabulky("d_str_dz", new string[] { "k_kv" }, "kod = " + OldDz);
            object o = ds.Tables[0].Rows[0][0];
            if (!(o is int))
                return null;
            int kvOld = (int)o;
            DataSet ds1 = this.VratVlastnostiZTabulky("d_str_dz", new string[] { "k_kv" }, "kod = " + NewDz);
            object o1 = ds1.Tables[0].Rows[0][0];
            if (!(o1 is int))
                return null;
            int kvNew = (int)o1;
            
            string sql = string.Format(@"select distinct kod, typ_ciselniku,rtrim(isnull(znacka, '')) + ' - ' + rtrim(isnull(nazev, '')) as popis 
				from c_kv_typy where kod = any( 
			   select distinct k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {0} and k_typ_pkv not in (
				select k_typ_pkv from c_kv_pkv where typ_vypoctu = 0 and k_kv = {1}))", kvOld, kvNew);
            
            return this.SpustPrikaz(sql);
        }


       #endregion
   }
}

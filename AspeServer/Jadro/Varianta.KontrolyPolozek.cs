/*
 * Builds hierarchical display tables and runs duplicate and addendum-date checks for a budget
 * variant, as part of the Varianta class. Three recursive methods walk parent-child trees stored
 * in DataTables through the k_predch column. Each appends a target row for a node before
 * descending into it, so a parent row precedes the rows of its subtree; the subcontractor walk
 * also sums prices bottom-up and returns each level's total. The duplicate methods build SQL text,
 * or fill stored-procedure parameters fetched by name, and run them through the AspeTabulky
 * helpers, mostly keyed by the instance's KodRStrom or KodVety. The two group checks compare the
 * selected addendum's group mark and preparation date with those of the other addenda the item
 * already sits in, and return false at the first conflict.
 */
using System;
using AspeServer.Interface;
using System.Data;
using AspeShared;
using System.Linq;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region AC Metoda - VlozRekurzSubd
        /// <summary>
        /// Vloží subdodavatele do tabulky cílové podle struktury subdodavatelů
        /// </summary>
        /// <param name="struktSubd"></param>
        /// <param name="dsSubdodavatele"></param>
        /// <param name="tableCilovaTabulka"></param>
        /// <param name="iParent"></param>
        /// <param name="AktualniLevel"></param>
        /// <param name="celeklomen100"></param>
        /// <returns></returns>
        public decimal VlozRekurzSubd(DataTable struktSubd, DataSet dsSubdodavatele, DataTable tableCilovaTabulka, int iParent, int AktualniLevel, decimal celeklomen100)
        {
            // Walks struktSubd one level at a time; k_predch links each row to its parent's kod.
            // For every node it appends a header row, then one row per matching first-level source
            // row in dsSubdodavatele (merged by type and supplier), then second-level rows, then
            // the node's subtree through recursion. celeklomen100 is the divisor for every
            // procento, so it must be nonzero: decimal division by zero throws. With celeklomen100
            // = 500, a cena of 1250 gives procento 2.5.
            DataRow _dataRow = null;
            DataView _dataView = new DataView(struktSubd);
            decimal _cenaNaj;
            _cenaNaj = 0;

            // A parent code of 0 selects the roots: rows whose k_predch is null or 0.
            if (iParent == 0)
            {
                _dataView.RowFilter = "IsNull(k_predch, 0) = 0";
            }
            else
            {
                // Below the root level, only direct children of iParent are taken; deeper rows are
                // reached through the recursive call further down.
                _dataView.RowFilter = "[k_predch] = " + iParent;
            }

            string _partnerZnacka;
            string _partnerNazev;
            decimal _cenaCelkSoucet;
            _cenaCelkSoucet = 0;

            foreach (DataRowView drvStrom in _dataView)
            {
                // The header row is added before its supplier rows and its subtree, which keeps
                // the target table in tree order; its cena and procento are filled only after the
                // recursion returns.
                _dataRow = tableCilovaTabulka.NewRow();
                tableCilovaTabulka.Rows.Add(_dataRow);

                _dataRow["level"] = AktualniLevel;
                // Root headers get typ 2 and nested headers typ 3; this is the only difference
                // between the two levels here.
                if (iParent == 0)
                {
                    _dataRow["typ"] = 2;//subdodavatel
                }
                else
                {
                    _dataRow["typ"] = 3;//pp subdodavatel
                }
                // Header rows never receive k_typ_pkv or k_dodavatel, so they cannot match the
                // type-and-supplier lookups made on the target table below.
                _dataRow["znacka"] = drvStrom["znacka"].ToString().Trim();
                _dataRow["nazev"] = drvStrom["nazev"].ToString().Trim();
                // Dates stay empty on header rows; only supplier rows copy zahajeni and dokonceni.
                _dataRow["zahajeni"] = DBNull.Value;
                _dataRow["dokonceni"] = DBNull.Value;
                // The price accumulator is reset for each node, so each header's cena covers only
                // its own rows and its own subtree.
                _cenaNaj = 0;


                // Takes only first-level source rows (no k_predch) of this node's k_typ_pkv. Rows
                // that hang under another source row are added only in the second-level block, and
                // only for typ_pkv 4.
                DataRow[] dr = dsSubdodavatele.Tables[0].Select(string.Format("k_typ_pkv = {0} AND isnull(k_predch,0)=0", Convert.ToInt32(drvStrom["k_typ_pkv"])));

                DataSet _p = null;
                DataRow _cilovyRadek = null;

                for (int i = 0; i < dr.Length; i++)
                {
                    DataRow[] drs = null;
                    if (dr[i]["k_dodavatel"] != DBNull.Value)
                    {
                        // A row already in the target table with the same k_typ_pkv and
                        // k_dodavatel absorbs this row's price instead of getting a sibling. That
                        // row may come from this node or from any node processed earlier.
                        drs = tableCilovaTabulka.Select(string.Format("k_typ_pkv = {0} and k_dodavatel = {1} ", Convert.ToInt32(dr[i]["k_typ_pkv"]), Convert.ToInt32(dr[i]["k_dodavatel"])));
                    }
                    else
                    {
                        // Without a supplier, the row is matched on type alone against target rows
                        // whose k_dodavatel is null or 0, so all supplier-less rows of one type
                        // collapse into one.
                        drs = tableCilovaTabulka.Select(string.Format("k_typ_pkv = {0} and isnull(k_dodavatel,0)=0", Convert.ToInt32(dr[i]["k_typ_pkv"])));
                    }

                    if (drs.Length > 0)
                    {
                        _cilovyRadek = drs[0];

                        // Both cena and jc are unboxed as decimal, so neither may be DBNull here.
                        // Example: an existing cena of 400 plus a jc of 100 gives 500, and
                        // procento is recomputed from the new total.
                        _cilovyRadek["cena"] = (decimal)_cilovyRadek["cena"] + (decimal)dr[i]["jc"];
                        // The merged price still counts toward the header total, even though no
                        // new row is created for it.
                        _cenaNaj += (decimal)dr[i]["jc"];

                        _cilovyRadek["procento"] = (decimal)_cilovyRadek["cena"] / celeklomen100;
                    }
                    else
                    {

                        // First occurrence of this type and supplier: a typ 4 row one level below
                        // the header.
                        _cilovyRadek = tableCilovaTabulka.NewRow();
                        tableCilovaTabulka.Rows.Add(_cilovyRadek);

                        _cenaNaj += (decimal)dr[i]["jc"];
                        _cilovyRadek["level"] = AktualniLevel + 1;
                        _cilovyRadek["typ"] = 4; //pp nebo subdod
                        _cilovyRadek["k_dodavatel"] = dr[i]["k_dodavatel"];
                        _cilovyRadek["k_typ_pkv"] = dr[i]["k_typ_pkv"];
                        _p = null;
                        // The structure node's typ_pkv chooses where the supplier's znacka and
                        // nazev are looked up: c_partneri when it is 3, c_utvary otherwise.
                        // Second-level rows below always use c_partneri.
                        if (Convert.ToInt32(drvStrom["typ_pkv"]) != 3)
                        {
                            if (dr[i]["k_dodavatel"] != DBNull.Value)
                            {
                                _p = VratVlastnostiZTabulky("c_utvary", new string[] { "znacka", "nazev" }, "kod = " + dr[i]["k_dodavatel"]);
                            }
                        }
                        else
                        {
                            if (dr[i]["k_dodavatel"] != DBNull.Value)
                            {
                                _p = VratVlastnostiZTabulky("c_partneri", new string[] { "znacka", "nazev" }, "kod = " + dr[i]["k_dodavatel"]);
                            }
                        }
                        // With no supplier code or no row found, znacka and nazev stay unset. A
                        // found row with null columns yields empty strings instead.
                        if (_p != null && _p.Tables[0].Rows.Count > 0)
                        {
                            _partnerZnacka = "";
                            _partnerNazev = "";
                            if (_p.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                            {
                                _partnerZnacka = (string)_p.Tables[0].Rows[0]["znacka"];
                            }
                            _cilovyRadek["znacka"] = _partnerZnacka.Trim();
                            if (_p.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                            {
                                _partnerNazev = (string)_p.Tables[0].Rows[0]["nazev"];
                            }
                            _cilovyRadek["nazev"] = _partnerNazev.Trim();
                        }

                        // Dates and the starting price come from the first source row only; later
                        // merged rows add price but do not change the dates.
                        _cilovyRadek["zahajeni"] = dr[i]["zahajeni"];
                        _cilovyRadek["dokonceni"] = dr[i]["dokonceni"];
                        _cilovyRadek["cena"] = dr[i]["jc"];
                        _cilovyRadek["procento"] = (decimal)_cilovyRadek["cena"] / celeklomen100;
                    }

                    #region Subdodavatelé 2.levelu
                    // For typ_pkv 4, source rows whose k_predch equals this row's kod become typ 5
                    // rows two levels below the header. This happens whether the parent row was
                    // merged or newly created.
                    if (Convert.ToInt32(drvStrom["typ_pkv"]) == 4)  //typ_pkv == subdodavatel
                    {
                        // Second-level rows are never merged: each gets its own target row. Their
                        // prices are not added to the header's running total.
                        DataRow[] drs2 = dsSubdodavatele.Tables[0].Select(string.Format("k_predch = {0}", dr[i]["kod"]));

                        DataRow _cilovyRadek2 = null;

                        for (int j = 0; j < drs2.Length; j++)
                        {
                            _cilovyRadek2 = tableCilovaTabulka.NewRow();
                            tableCilovaTabulka.Rows.Add(_cilovyRadek2);
                            _cilovyRadek2["k_dodavatel"] = drs2[j]["k_dodavatel"];
                            _cilovyRadek2["k_typ_pkv"] = drs2[j]["k_typ_pkv"];

                            _cilovyRadek2["level"] = AktualniLevel + 2;
                            _cilovyRadek2["typ"] = 5; //pp subdod
                            _cilovyRadek2["zahajeni"] = drs2[j]["zahajeni"];
                            _cilovyRadek2["dokonceni"] = drs2[j]["dokonceni"];
                            _cilovyRadek2["cena"] = drs2[j]["jc"];
                            _cilovyRadek2["procento"] = (decimal)_cilovyRadek2["cena"] / celeklomen100;
                            _p = null;
                            if (drs2[j]["k_dodavatel"] != DBNull.Value)
                            {
                                _p = VratVlastnostiZTabulky("c_partneri", new string[] { "znacka", "nazev" }, "kod = " + drs2[j]["k_dodavatel"]);
                            }
                            if (_p != null && _p.Tables[0].Rows.Count > 0)
                            {
                                _partnerZnacka = "";
                                _partnerNazev = "";
                                if (_p.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                                {
                                    _partnerZnacka = (string)_p.Tables[0].Rows[0]["znacka"];
                                }
                                _cilovyRadek2["znacka"] = _partnerZnacka.Trim();
                                if (_p.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                                {
                                    _partnerNazev = (string)_p.Tables[0].Rows[0]["nazev"];
                                }
                                _cilovyRadek2["nazev"] = _partnerNazev.Trim();
                            }
                        }
                    }
                    #endregion
                }


                // The child call returns the sum of its headers' prices. Adding it here makes a
                // header's cena equal its own first-level rows plus its whole subtree: 300 direct
                // plus 200 from children gives 500. The kod column must hold an int for this cast.
                _cenaNaj += VlozRekurzSubd(struktSubd, dsSubdodavatele, tableCilovaTabulka, (int)drvStrom["kod"], AktualniLevel + 1, celeklomen100);
                _dataRow["cena"] = _cenaNaj;
                _dataRow["procento"] = _cenaNaj / celeklomen100;
                // Summing the header totals of this level gives the return value, so the top-level
                // call returns the price of the whole tree.
                _cenaCelkSoucet += _cenaNaj;
            }

            // With no matching nodes the loop does not run and 0 is returned, which also ends the
            // recursion at leaf nodes.
            return _cenaCelkSoucet;
        }
        #endregion

        #region NC Metoda - NaplnTablePolozkyRekurz
        /// <summary>
        /// rekurzivní vložení všech ukazatelů velikosti stavby a porovnávacích ukazatelů do tabulky
        /// </summary>
        /// <param name="tablePolozky"></param>
        /// <param name="tableKV"></param>
        /// <param name="KodPredchudce"></param>
        /// <param name="iLevel"></param>
        private void NaplnTablePolozkyRekurz(DataTable tablePolozky, DataTable tableKV, object KodPredchudce, int iLevel)
        {
            // Appends one tablePolozky row per tableKV row whose k_predch matches KodPredchudce,
            // then recurses into that row's children. The result is a depth-first list in which
            // iLevel records depth.
            DataRow[] drKV = null;

            string[] poleSloupcuNazvu = new string[] { "znacka", "nazev", "typ_pkv", "typ_ciselniku" };

            string vyraz;
            // The top-level call passes DBNull.Value to select roots (k_predch null or 0); any
            // other value must be a boxed int, or the cast throws.
            if (KodPredchudce == DBNull.Value)
                vyraz = "isnull(k_predch,0)=0";
            else
                vyraz = string.Format("k_predch = {0}", (int)KodPredchudce);

            // DataTable.Select returns rows in table order, so siblings keep their order from
            // tableKV.
            drKV = tableKV.Select(vyraz);
            DataRow dr, _drNazvy;
            for (int i = 0; i < drKV.Length; i++)
            {
                dr = tablePolozky.NewRow();
                // Price starts at zero; this method only lays out the structure and the
                // descriptive text.
                dr["k_typ_pkv"] = (int)drKV[i]["k_typ_pkv"];
                dr["level"] = iLevel;
                dr["cena"] = 0m;

                // The type's descriptive columns come from c_kv_typy by k_typ_pkv, and the first
                // row of the first table is read directly. A missing type therefore throws rather
                // than yielding an empty row.
                _drNazvy = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_kv_typy", (int)drKV[i]["k_typ_pkv"], poleSloupcuNazvu).Tables[0].Rows[0];

                // typ_vypoctu must be a byte (tinyint) column. With value 1 the formula text is
                // shown as druh; otherwise druh is the s__vyctove_typy description matching the
                // type's typ_ciselniku.
                if ((byte)drKV[i]["typ_vypoctu"] == 1)
                    dr["druh"] = drKV[i]["vzorec"];
                else
                {
                    vyraz = "sloupec = 'typ_ciselniku' and tabulka = 'c_kv_typy' and hodnota = " + ((byte)_drNazvy["typ_ciselniku"]).ToString();
                    dr["druh"] = (string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("popis", "s__vyctove_typy", vyraz);
                }

                // A typ_pkv of 0 shows as an empty string. Any other value is replaced by its
                // s__vyctove_typy description.
                if ((byte)_drNazvy["typ_pkv"] != 0)
                {
                    vyraz = "sloupec = 'typ_pkv' and tabulka = 'c_kv_typy' and hodnota = " + ((byte)_drNazvy["typ_pkv"]).ToString();
                    dr["typ"] = (string)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("popis", "s__vyctove_typy", vyraz);
                }
                else
                    dr["typ"] = "";

                dr["znacka"] = (string)_drNazvy["znacka"];
                dr["nazev"] = (string)_drNazvy["nazev"];

                // The row is added before the recursive call, so a parent always comes before its
                // descendants.
                tablePolozky.Rows.Add(dr);

                NaplnTablePolozkyRekurz(tablePolozky, tableKV, drKV[i]["kod"], iLevel + 1);
            }

        }
        #endregion

        #region Metoda NaplnTablePolozkyRekurz_SR
        /// <summary>
        /// Same depth-first walk as NaplnTablePolozkyRekurz, over tableSR keyed by k_typ_sr with
        /// names taken from c_sr_typy. Each row starts its six amount columns at zero, and there is
        /// no druh or typ text.
        /// </summary>
        private void NaplnTablePolozkyRekurz_SR(DataTable tablePolozky, DataTable tableSR, object KodPredchudce, int iLevel)
        {
            DataRow[] drSR = null;

            string[] poleSloupcuNazvu = new string[] { "znacka", "nazev" };

            string vyraz;
            // DBNull.Value selects the roots; otherwise KodPredchudce must be a boxed int.
            if (KodPredchudce == DBNull.Value)
                vyraz = "isnull(k_predch,0)=0";
            else
                vyraz = string.Format("k_predch = {0}", (int)KodPredchudce);

            drSR = tableSR.Select(vyraz);
            DataRow dr, _drNazvy;
            for (int i = 0; i < drSR.Length; i++)
            {
                dr = tablePolozky.NewRow();
                dr["k_typ_sr"] = (int)drSR[i]["k_typ_sr"];
                dr["level"] = iLevel;
                dr["nc"] = 0m;
                dr["oc"] = 0m;
                dr["oc_mena"] = 0m;
                dr["zaklad1"] = 0m;
                dr["zaklad2"] = 0m;
                dr["zaklad3"] = 0m;

                // As in the KV variant, a missing c_sr_typy row throws when the first row of the
                // first table is read.
                _drNazvy = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", (int)drSR[i]["k_typ_sr"], poleSloupcuNazvu).Tables[0].Rows[0];

                dr["znacka"] = (string)_drNazvy["znacka"];
                dr["nazev"] = (string)_drNazvy["nazev"];

                tablePolozky.Rows.Add(dr);

                // Recursion stops when a row has no children, because Select then returns an empty
                // array.
                NaplnTablePolozkyRekurz_SR(tablePolozky, tableSR, drSR[i]["kod"], iLevel + 1);
            }

        }
        #endregion  

        #region AC Metoda - SmazVsechnyZaznamyDodatku
        /// <summary>
        /// Metoda odstraní všechny záznamy ve všech tabulkách, které identifikují označeným sloupcem kód dodatku.
        /// </summary>
        /// <param name="k_dodatku">Kód dodatku.</param>
        public void SmazVsechnyZaznamyDodatku(int k_dodatku)
        {
            // Parameters are obtained by procedure name and filled by position; the addendum code
            // must be the first parameter.
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazVsechnyZaznamyDodatku");
            prms[0].Value = k_dodatku;

            AspeSpravce.AspeTabulky.ProvedProceduru("usp_SmazVsechnyZaznamyDodatku", prms);
        }
        #endregion

        #region BC Metoda - VratTabExistujicichPrvkuRozpoctu
        /// <summary>
        /// Metoda pro zjištění existujících prvků rozpočtu
        /// </summary>
        /// <param name="tu"></param>
        /// <param name="k_predch"></param>
        /// <returns></returns>
        public DataTable VratTabExistujicichPrvkuRozpoctu(TYP_UZLU tu, int k_predch)
        {   
            // Returns one row per distinct mark among the direct children of k_predch, with
            // min(kod) as the representative tree node, ordered by znacka. It returns null when
            // the command yields no table.
            DataTable dt = null;
            string uspName = "";
            // Only the four node types below build a command. Any other value leaves uspName
            // empty, and that empty text is still executed.
            switch (tu)
            {
                case TYP_UZLU.Etapa:
                    // uf_Nasledniky supplies descendant tree nodes; the filter k_predch = {0}
                    // keeps only direct children, grouped by the mark of the record they point to.
                    uspName = String.Format(@"select T2.kod, T2.k_predch,r_strom.k_vety,T2.znacka  from r_strom inner join (select r_etapy_var.znacka, min(T1.kod) as kod,T1.k_predch from dbo.uf_Nasledniky({0}, {1}) T1 inner  join r_etapy_var on T1.k_vety = r_etapy_var.kod  where k_predch = {0} group by r_etapy_var.znacka, T1.k_predch) T2  on r_strom.kod = T2.kod  AND r_strom.k_typ_uzlu = {1} order by znacka", k_predch, 12);
                    break;
                case TYP_UZLU.Dodatek:
                    uspName = String.Format(@"select T2.kod, T2.k_predch,r_strom.k_vety,T2.znacka  from r_strom inner join (select r_dodatky.znacka, min(T1.kod) as kod,T1.k_predch from dbo.uf_Nasledniky({0}, {1}) T1 inner  join r_dodatky on T1.k_vety = r_dodatky.kod  where k_predch = {0} group by r_dodatky.znacka, T1.k_predch) T2  on r_strom.kod = T2.kod  AND r_strom.k_typ_uzlu = {1} order by znacka", k_predch, 17);
                    break;
                case TYP_UZLU.Polozka:
                    // For items the grouping key is the mark plus the variant. A null variant is
                    // returned as an empty string so the column can serve in the primary key,
                    // which DataTable does not allow to hold nulls.
                    uspName = String.Format(@"select T2.kod, T2.k_predch,r_strom.k_vety,T2.znacka,isnull(T2.varianta,'') as varianta  from r_strom inner join (select r_polozky.znacka,r_polozky.varianta, min(T1.kod) as kod,T1.k_predch from dbo.uf_Nasledniky({0}, 15) T1 inner join r_polozky on T1.k_vety = r_polozky.kod  where k_predch = {0} group by r_polozky.znacka,r_polozky.varianta, T1.k_predch) T2   on r_strom.kod = T2.kod  AND r_strom.k_typ_uzlu = 15 order by znacka", k_predch);
                    break;
                case TYP_UZLU.StDil:
                    uspName = String.Format(@"select T2.kod, T2.k_predch,r_strom.k_vety,T2.znacka  from r_strom inner join (select r_stav_dily.znacka, min(T1.kod) as kod,T1.k_predch from dbo.uf_Nasledniky({0}, {1}) T1 inner  join r_stav_dily on T1.k_vety = r_stav_dily.kod  where k_predch = {0} group by r_stav_dily.znacka, T1.k_predch) T2  on r_strom.kod = T2.kod  AND r_strom.k_typ_uzlu = {1} order by znacka", k_predch, 14);
                    break;
            }

            DataSet _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(uspName);
            if (_ds != null && _ds.Tables.Count > 0)
            {
                dt = _ds.Tables[0];
                // The primary key lets callers find an existing element by mark (and variant for
                // items) with Rows.Find.
                switch (tu)
                {
                    case TYP_UZLU.Etapa:
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["znacka"] };
                        break;
                    case TYP_UZLU.Dodatek:
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["znacka"] };
                        break;
                    case TYP_UZLU.Polozka:
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["znacka"], dt.Columns["varianta"] };
                        break;
                    case TYP_UZLU.StDil:
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["znacka"] };
                        break;
                }
            }

            return dt;
        }
        #endregion

        #region AC Metoda - zdedPoradoveCisloPodpolozky
        /// <summary>
        /// Dosazení pořadového čísla uzlu na všechny podpoložky aktuálního uzlu.
        /// </summary>
        /// <param name="kodNadPolozky">Kód poby, na které je potřeba nastavit pořadové číslo všem podpoložkám.</param>
        /// <param name="porCislo">Pořadové číslo, které je třeba nastavit.</param>
        public void zdedPoradoveCisloPodpolozky(Int32 kodNadPolozky, Int32 porCislo)
        {
            // Finds every tree node whose k_vety equals kodNadPolozky, then the k_vety of its
            // direct children. Only one level down is reached; grandchildren are not updated.
            DataSet _ds_r_strom_podrizene = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rs1.k_vety as kod FROM r_strom rs INNER JOIN r_strom rs1 ON (rs1.k_predch = rs.kod) WHERE rs.k_vety = " + kodNadPolozky);
            // One UPDATE is sent per child row. The children's k_vety are assumed to be r_polozky
            // codes, since the query does not filter by node type.
            foreach (DataRow dr_podrizena in _ds_r_strom_podrizene.Tables[0].Rows)
            {
                //update jeho pod polozky, if any
                AspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET por_cislo = " + porCislo + " WHERE kod = " + (Int32)dr_podrizena["kod"], "r_polozky");
            }
        }
        #endregion

        #region BC Metoda - ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ
        public DataSet ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ()
        {
            // KodRStrom of -1 means the variant is not bound to a tree node; null is returned, and
            // callers must handle that.
            if (KodRStrom == -1)
            {
                // nejde o stav -> jiná metoda
                return null;
            }
            // The tree node code goes in as the first stored-procedure parameter, and the
            // procedure's result set is returned unchanged.
            SqlParameter[] pParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ");
            pParams[0].Value = KodRStrom;

            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZkontrolujDuplicitniPRNaStavbeNaShodnostMJ", pParams);
        }
        #endregion

        #region AC Metoda - ZkontrolujExistenciDuplicitnichPRVeSD
        /// <summary>
        /// Kontrola, zda-li se na právě otevřené větvi rozpočtu nachází duplicitní položky.
        /// </summary>
        /// <returns>Vrací true, pokud aktuální větev neobsahuje duplicitní položky</returns>
        public bool ZkontrolujExistenciDuplicitnichPRVeSD()
        {
            // Without a tree node nothing is checked and the result is "no duplicates".
            if (KodRStrom == -1)
            {
                // nejde o stav -> jiná metoda
                return true;
            }
            SqlParameter[] pParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZkontrolujExistenciDuplicitnichPRVeSD");
            // The second parameter is always true here. Only the tree node code varies between
            // calls.
            pParams[1].Value = true;
            pParams[0].Value = KodRStrom;

            DataSet _ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZkontrolujExistenciDuplicitnichPRVeSD", pParams);
            // object.Equals with the literal 0 is true only for a boxed Int32 zero; a zero of
            // another numeric type would compare unequal and yield false. An empty result also
            // counts as no duplicates.
            if (_ds != null && _ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                // jestliže nejsou žádné duplicitní položky, vrací 0
                if (object.Equals(_ds.Tables[0].Rows[0][0], 0))
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        #endregion

        #region AC Metoda - ZkontrolujNeboOdstranExistenciDuplicitnichPrvku
        public DataTable ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(bool update)
        {
            DataSet ds = null;

            // vyssi_agregace is read as text and parsed as a boolean. Only "True" or "False" in
            // any letter case parse; "1" or DBNull leave the flag false.
            Object voVyssiAgregace = VratVlastnost("vyssi_agregace");
            Boolean bVyssiAgregace = false;
            if (voVyssiAgregace != DBNull.Value)
                Boolean.TryParse(voVyssiAgregace.ToString(), out bVyssiAgregace);

            // Aggregated variants are checked by the record code KodVety, and the second parameter
            // is always 1 regardless of update. Other variants pass KodRStrom and the update flag
            // as 1 or 0.
            if (bVyssiAgregace)
            {
                SqlParameter[] pParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitNaPolozkachAgregace");
                pParams[0].Value = KodVety;
                pParams[1].Value = 1;

                ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaDuplicitNaPolozkachAgregace", pParams);

            }
            else
            {
                SqlParameter[] pParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZkontrolujExistenciDuplicitnichPrvku");
                pParams[0].Value = KodRStrom;
                pParams[1].Value = update ? 1 : 0;
                ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZkontrolujExistenciDuplicitnichPrvku", pParams);
            }
            // The first table is returned directly, so the procedure must return at least one
            // result set.
            return ds.Tables[0];
        }
        #endregion

        #region AC Metoda - UlozNoveZnackyDuplicitnichPrvku
        public void UlozNoveZnackyDuplicitnichPrvku(DataTable dt)
        {
            // Each row must supply k_typ_uzlu (int), k_vety and nova_znacka; the node type chooses
            // the table, and one UPDATE is run per row in table order.
            foreach (DataRow dr in dt.Rows)
            {
                String _tabName = String.Empty;
                String _sqlRowUpd = String.Empty;
                Int32 typ_uzlu = (Int32)dr["k_typ_uzlu"];
                // Node types not listed leave both the table name and the command empty, and those
                // empty strings are still passed to ProvedObecnyPrikaz after the switch.
                switch (typ_uzlu)
                {
                    case (Int32)TYP_UZLU.Etapa:
                        _tabName = "r_etapy_var";
                        // Single quotes in the new mark are doubled so the text stays inside the
                        // SQL literal; the record code is inserted as it is.
                        _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, ((String)dr["nova_znacka"]).Replace("'", "''"), dr["k_vety"]);
                        break;
                    case (Int32)TYP_UZLU.StDil:
                        _tabName = "r_stav_dily";
                        _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, ((String)dr["nova_znacka"]).Replace("'", "''"), dr["k_vety"]);
                        break;
                    case (Int32)TYP_UZLU.Polozka:
                        _tabName = "r_polozky";

                        // For items, the text after the last dot is the variant and the text
                        // before it is the mark. For example, "A.12.3" gives znacka "A.12" and
                        // varianta "3". "A.12." gives an empty variant, so only znacka is updated.
                        // With no dot at all, the whole text is the mark and only znacka is updated.
                        String vstupniZnacka = dr["nova_znacka"].ToString().Trim();

                        // Only item marks are trimmed before splitting; the other node types store
                        // nova_znacka untrimmed.
                        Int32 posledniTecka = vstupniZnacka.LastIndexOf('.');

                        String varianta = posledniTecka < 0 ? String.Empty : vstupniZnacka.Substring(posledniTecka + 1);
                        String znacka = posledniTecka < 0 ? vstupniZnacka : vstupniZnacka.Substring(0, posledniTecka);

                        if (varianta.Length == 0)
                        {
                            // When the variant part is empty, the stored varianta is left
                            // unchanged rather than cleared.
                            _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, znacka.Replace("'", "''"), dr["k_vety"]);
                        }
                        else
                        {
                            _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}', {0}.varianta='{2}' where kod = {3}", _tabName, znacka.Replace("'", "''"), varianta.Replace("'", "''"), dr["k_vety"]);
                        }

                        break;
                    case (Int32)TYP_UZLU.Dodatek:
                        _tabName = "r_dodatky";
                        _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, ((String)dr["nova_znacka"]).Replace("'", "''"), dr["k_vety"]);
                        break;
                    case (Int32)TYP_UZLU.Milnik:
                        _tabName = "r_milniky";
                        _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, ((String)dr["nova_znacka"]).Replace("'", "''"), dr["k_vety"]);
                        break;
                    case (Int32)TYP_UZLU.HGM_Cinnost:
                        _tabName = "hgm_cinnosti";
                        _sqlRowUpd = String.Format("update {0} set {0}.znacka='{1}' where kod = {2}", _tabName, ((String)dr["nova_znacka"]).Replace("'", "''"), dr["k_vety"]);
                        break;
                }

                // update dat v připojení ve server modulu /připojení na právě editovanou větev
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(_sqlRowUpd, _tabName);
            }
        }
        #endregion

        #region BC Metoda - ProvedObecnouPredKontroluDuplicitNaPolozkachStavby
        /// <summary>
        /// Metoda pro instanci rozpočtu provede obecnou kontrolu(stav)/variace(variace) na duplicitní položky
        /// vzhledem ke žně varianty
        /// </summary>
        /// <param name="znacka"></param>
        /// <param name="varianta"></param>
        /// <param name="k_predch"></param>
        /// <returns></returns>
        public object ProvedObecnouPredKontroluDuplicitNaPolozkachStavby(String znacka, String varianta, Int32 k_predch)
        {
            // Parameters are filled by position: mark, variant, parent node code, and a fourth set
            // to null. The single value returned by the procedure is passed back as object for the
            // caller to interpret.
            SqlParameter[] pParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitnichPolozek");
            pParams[0].Value = znacka;
            pParams[1].Value = varianta;
            pParams[2].Value = k_predch;
            pParams[3].Value = null;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KontrolaDuplicitnichPolozek", pParams);
        }
        #endregion

        #region NC Metoda - UzelObsahujenPRZalozeneNeuzavrenymDodatkem
        /// <summary>
        /// Metoda pro kontrolu obsahu dodatku m nefunkčních položek pod podchozím uzlem(aktuální větev rozpočtu
        /// </summary>
        /// <param name="kodR">Kód uzlu rozpočtu</param>
        /// <returns>true = NE, false = ANO</returns>
        public bool UzelObsahujenPRZalozeneNeuzavrenymDodatkem(int kodR)
        {
            // Counts items among the descendants of kodR that are either ordinary items (pol_dod
            // 0) or addendum items whose addendum is closed. Addendum items with no matching
            // r_dodatky row are not counted, because uzavren is then null.
            string sqlPrikaz = string.Format(@"select count(*) as pocet from r_polozky r inner join dbo.uf_Nasledniky({0}, 15) N on r.kod = n.k_vety 
 left join r_dodatky rd on r.k_dodatek = rd.kod where r.pol_dod=0 OR (r.pol_dod=1 and rd.uzavren = 1)", kodR);

            // COUNT(*) comes back as int, so the comparison with 0 holds when nothing was counted.
            // Example: three items, all in open addenda, give 0 and true; one ordinary item gives
            // 1 and false. An empty subtree also returns true.
            return object.Equals(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlPrikaz), 0);
        }
        #endregion

        #region BC Metoda - KontrolaSkupiny12
        /// <summary>
        /// Metoda kontroluje zda dobře zadávám položku do dodatku s ohledem na na datum jednotlivých dodatků.
        /// </summary>
        /// <param name="kodVybraneSkupiny">Kód vybrané skupiny dodatků.</param>
        /// <param name="kodVybranehoDod">Kód vybraného dodatku.</param>
        /// <param name="data">Mnou nastavený objekt DataSet.</param>
        /// <param name="dataZatrideniSkupinyZBV">DataSet pro skupinu zbv.</param>
        /// <param name="kontrolaDod">Vrací hodnotu TRUE pokud je právě editovaný dodatek -> jinak je FALSE.</param>
        /// <param name="kodPolDod">Kód právě zadávané položky.</param>
        /// <returns>Vrací hodnotu TRUE pokud je vybraná skupina -> jinak je FALSE.</returns>
        public bool KontrolaSkupiny12(int kodVybraneSkupiny, int kodVybranehoDod, DataSet data, DataTable dataZatrideniSkupinyZBV, bool kontrolaDod, int kodPolDod)
        {
            // Without a selected group nothing is checked and the placement is allowed.
            if (kodVybraneSkupiny == -1)
            {
                return true;
            }
            int ZBV = -1;
            int TYP = -1;
            int korenD = -1;

            // Reads the trimmed mark of the selected group, and expects a row. Only marks "1" to
            // "5" are checked; any other mark is allowed at once.
            string skupinaDodatku = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodVybraneSkupiny).Tables[0].Rows[0][0].ToString().Trim();

            if (skupinaDodatku != "1" && skupinaDodatku != "2" && skupinaDodatku != "3" && skupinaDodatku != "4" && skupinaDodatku != "5")
            {
                return true;
            }
            // datum dodatku
            DateTime datumDodatkuNx = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodVybranehoDod).Tables[0].Rows[0][0];
            // Each data row is an existing placement of the item, with its ZBV group, addendum
            // code and kod. Rows of the selected addendum are skipped unless kontrolaDod is true.
            foreach (DataRow row in data.Tables[0].Rows)
            {
                // TryParse writes 0 when the text is empty or not a number, so the -1 set above
                // survives only if the column actually holds -1. The same holds for TYP and
                // korenD.
                Int32.TryParse(row["k_skupiny_zbv"].ToString(), out ZBV);
                Int32.TryParse(row["kod_dodatku"].ToString(), out TYP);
                Int32.TryParse(row["kod"].ToString(), out korenD);
                //v jiném než právě editovaném dodatku
                if (kontrolaDod || kodVybranehoDod != TYP)
                {
                    //odliší celý řádek
                    if (korenD != kodPolDod || korenD == -1)
                    {
                        //kontrola na duplicitní dodatky
                        DataRow[] drd = dataZatrideniSkupinyZBV.Select("kodDod = " + korenD);
                        // When kod has more than one classification row, ZBV is forced to -2, so
                        // every classification's kodKategDod is checked instead of the row's own
                        // k_skupiny_zbv.
                        if (drd.Length > 1)
                        {
                            ZBV = -2;
                        }
                        if (ZBV == -2)
                        {
                            foreach (DataRow rowZat in dataZatrideniSkupinyZBV.Select("kodDod = " + korenD))
                            {
                                Int32.TryParse(rowZat["kodKategDod"].ToString(), out ZBV);
                                if (ZBV != -1)
                                {
                                    string skupinaDodatku2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + ZBV).Tables[0].Rows[0][0].ToString().Trim();
                                    // Groups 1–2 and groups 3–5 must not be mixed in the wrong
                                    // date order. Editing in 1 or 2 against another addendum in 3,
                                    // 4 or 5 fails when the edited addendum is dated on or after
                                    // it. The reverse pairing fails when it is dated on or before.
                                    if (skupinaDodatku == "1" || skupinaDodatku == "2")
                                    {
                                        if (skupinaDodatku2 == "3" || skupinaDodatku2 == "4" || skupinaDodatku2 == "5")
                                        {
                                            //datum dodatku z data
                                            DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                            // Both dates are rebuilt from year, month and day,
                                            // which drops the time of day. A same-day pair
                                            // therefore counts as a conflict in either direction.
                                            DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                            DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                            if (currentPolDat >= d1)
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    if (skupinaDodatku == "3" || skupinaDodatku == "4" || skupinaDodatku == "5")
                                    {
                                        if (skupinaDodatku2 == "1" || skupinaDodatku2 == "2")
                                        {
                                            // Each comparison reads the other addendum's
                                            // dat_vyprac again for the TYP code of the current
                                            // data row; the value must not be null, or the cast
                                            // throws.
                                            DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                            DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                            DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                            if (currentPolDat <= d1)
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (ZBV != -1)
                        {
                            // With a single classification, the row's own k_skupiny_zbv is used as
                            // the other group, under the same pairing rules as above.
                            string skupinaDodatku2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + ZBV).Tables[0].Rows[0][0].ToString().Trim();
                            if (skupinaDodatku == "1" || skupinaDodatku == "2")
                            {
                                if (skupinaDodatku2 == "3" || skupinaDodatku2 == "4" || skupinaDodatku2 == "5")
                                {
                                    //datum dodatku1 z data
                                    DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                    DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                    DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);

                                    if (currentPolDat >= d1)
                                    {
                                        return false;
                                    }
                                }
                            }
                            if (skupinaDodatku == "3" || skupinaDodatku == "4" || skupinaDodatku == "5")
                            {
                                if (skupinaDodatku2 == "1" || skupinaDodatku2 == "2")
                                {
                                    //datum dodatku1 z data
                                    DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                    DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                    DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                    if (currentPolDat <= d1)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when no row produced a conflict, including when data holds no rows.
            return true;
        }
        #endregion

        #region BC Metoda - KontrolaSkupiny5
        /// <summary>
        /// Metoda pro kontrolu, kde se dodatky zakládají podle zbv.
        /// </summary>
        /// <param name="kodVybraneSkupiny">Kód vybrané skupiny dodatků.</param>
        /// <param name="kodVybranehoDod">Kód vybraného dodatku.</param>
        /// <param name="data">Mnou nastavený objekt DataSet.</param>
        /// <param name="dataZatrideniSkupinyZBV">DataSet pro skupinu zbv.</param>
        /// <param name="kontrolaDod">Vrací hodnotu TRUE pokud je právě editovaný dodatek -> jinak je FALSE.</param>
        /// <param name="kodPolDod">Kód právě zadávané položky.</param>
        /// <returns>Vrací hodnotu TRUE pokud je vybraná skupina -> jinak je FALSE.</returns>
        public bool KontrolaSkupiny5(int kodVybraneSkupiny, int kodVybranehoDod, DataSet data, DataTable dataZatrideniSkupinyZBV, bool kontrolaDod, int kodPolDod)
        {
            // Same loop and skip rules as KontrolaSkupiny12, but the only split is group mark "5"
            // against every other mark. There is no early exit for marks outside 1–5.
            if (kodVybraneSkupiny == -1)
            {
                return true;
            }
            int ZBV = -1;
            int TYP = -1;
            int korenD = -1;

            // Both the group mark and the selected addendum's date are read up front and must
            // exist, or reading Rows[0] throws.
            string skupinaDodatku = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodVybraneSkupiny).Tables[0].Rows[0][0].ToString().Trim();
            DateTime datumDodatkuNx = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodVybranehoDod).Tables[0].Rows[0][0];
            foreach (DataRow row in data.Tables[0].Rows)
            {
                // As in KontrolaSkupiny12, an empty column parses to 0, not -1, so ZBV reaches the
                // lookup with code 0.
                Int32.TryParse(row["k_skupiny_zbv"].ToString(), out ZBV);
                Int32.TryParse(row["kod_dodatku"].ToString(), out TYP);
                Int32.TryParse(row["kod"].ToString(), out korenD);
                //v jiném než právě editovaném dodatku
                if (kontrolaDod || kodVybranehoDod != TYP)
                {
                    //odliší celý řádek
                    if (korenD != kodPolDod || korenD == -1)
                    {
                        //kontrola na duplicitní dodatky
                        DataRow[] drd = dataZatrideniSkupinyZBV.Select("kodDod = " + korenD);
                        // Several classifications for the same kod switch to checking each of them
                        // through kodKategDod.
                        if (drd.Length > 1)
                        {
                            ZBV = -2;
                        }
                        if (ZBV == -2)
                        {
                            foreach (DataRow rowZat in dataZatrideniSkupinyZBV.Select("kodDod = " + korenD))
                            {
                                Int32.TryParse(rowZat["kodKategDod"].ToString(), out ZBV);
                                if (ZBV != -1)
                                {
                                    string skupinaDodatku2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + ZBV).Tables[0].Rows[0][0].ToString().Trim();
                                    // Editing outside group 5 against a group-5 addendum fails
                                    // when the edited addendum is not dated before it. Editing in
                                    // group 5 against any other group fails when it is not dated
                                    // after it. Same-day dates fail both ways.
                                    if (skupinaDodatku != "5" && skupinaDodatku2 == "5")
                                    {
                                        DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                        DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                        DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                        if (currentPolDat >= d1)
                                        {
                                            return false;
                                        }
                                    }
                                    if (skupinaDodatku == "5" && skupinaDodatku2 != "5")
                                    {
                                        DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                        DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                        DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                        if (currentPolDat <= d1)
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else if (ZBV != -1)
                        {
                            // A single classification uses the row's own k_skupiny_zbv with the
                            // same two rules.
                            string skupinaDodatku2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + ZBV).Tables[0].Rows[0][0].ToString().Trim();
                            if (skupinaDodatku != "5" && skupinaDodatku2 == "5")
                            {
                                //datum dodatku1 z data
                                DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                if (currentPolDat >= d1)
                                {
                                    return false;
                                }
                            }
                            if (skupinaDodatku == "5" && skupinaDodatku2 != "5")
                            {
                                //datum dodatku1 z data
                                DateTime datumDodatku1 = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + TYP).Tables[0].Rows[0][0];
                                DateTime currentPolDat = new DateTime(datumDodatkuNx.Year, datumDodatkuNx.Month, datumDodatkuNx.Day);
                                DateTime d1 = new DateTime(datumDodatku1.Year, datumDodatku1.Month, datumDodatku1.Day);
                                if (currentPolDat <= d1)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // True means no existing placement conflicted with the selected addendum's group and
            // date.
            return true;
        }
        #endregion

    }
}

/*
 * Assembles a DataSet that compares the bids submitted for a variant with the investor's own
 * items. It first loads the bid list, the construction label, the investment price, the client and
 * the rounding settings of the contract as separately named tables. It then walks the `r_strom`
 * subtree of every object of the variant through the recursive `VratDataInvestor`, collecting
 * investor items into `invDT`. Next, for each bid, it reads the bid's sheets, construction parts
 * and items into a table named after the bid code. Any bid item whose key is not already known is
 * added to `invDT`, flagged with `inv_pol` false. The field `toSort` is shared between
 * `GenerujData` and `VratDataInvestor`: it buffers item rows by sort key until they are flushed
 * into a target table. The `ArrayList` `RowStrings` holds `$`-joined keys so that no item enters
 * `invDT` twice.
 */
using System;
using System.Collections;
using System.Data;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Collections.Generic;


namespace AspeServer.Jadro
{

    class ses078S : JednoduchaTrida, ITisk
    {
        /// <summary>
        /// Buffer of item `DataRow`s keyed by `por_cislo` (`int`) or `znacka` (`string`), depending
        /// on `trid`. `SortedList` keeps entries in key order, and one list must hold keys of a
        /// single comparable type. It is flushed into a table and then replaced with a new empty
        /// list.
        /// </summary>
        private SortedList toSort;

        #region ITisk Members

        /// <summary>
        /// `param[0]` is an `IPrvek`. `param[1]` selects the bid order: 0 `poradi`, 1
        /// `nabidkova_cena`, 2 `uchazec`. `param[2]` selects the client table: 0 empty, 1 top-level
        /// units of `c_utvary`, 2 the unit performing the contract. For any other `param[2]` value,
        /// no `Zadavatel` table is added.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek objekt = param[0] as IPrvek;
                int tridit_dle = (int)param[1];
                int uschovnaDoDo = (int)param[2];

                while (!(objekt is IVarianta))
                    objekt = objekt.Parent;
                if (objekt != null)
                {
                    // The table is renamed so that the sort step below can find it as
                    // `SehraneNabidky`.
                    DataSet NabidkyData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM dbo.uf_VratDataSehraniNabVarianty(" + (objekt as IVarianta).KodVety + ")");
                    NabidkyData.Tables[0].TableName = "SehraneNabidky";

                    DataSet stavbaData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rz.znacka + ' - ' + rz.nazev AS stavba FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rzv.k_zakazka = rz.kod WHERE rzv.kod = " + (objekt as IVarianta).KodVety);
                    stavbaData.Tables[0].TableName = "Stavba";

                    DataSet invCenaData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT oc FROM uf__kVAR_obj_vypocet_rozp_Ceny(" + (objekt as IVarianta).KodVety + ", 11, null,null,null, null,null,null)");
                    invCenaData.Tables[0].TableName = "InvestCena";

                    // `Copy()` is needed because a `DataTable` can belong to only one `DataSet`,
                    // and adding a table still owned by `stavbaData` or `invCenaData` would throw.
                    NabidkyData.Tables.Add(stavbaData.Tables[0].Copy());
                    NabidkyData.Tables.Add(invCenaData.Tables[0].Copy());


                    if (uschovnaDoDo == 0)
                    {
                        // Mode 0 still adds a `Zadavatel` table, with no columns or rows, so the
                        // name exists in the result.
                        DataTable tb = new DataTable();
                        tb.TableName = "Zadavatel";
                        NabidkyData.Tables.Add(tb.Copy());
                    }

                    if (uschovnaDoDo == 1)
                    {
                        // Mode 1 takes units with no `k_predch`, that is, the roots of the
                        // `c_utvary` hierarchy.
                        DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT nazev FROM c_utvary WHERE k_predch is null");
                        dataSet.Tables[0].TableName = "Zadavatel";
                        NabidkyData.Tables.Add(dataSet.Tables[0].Copy());

                    }

                    if (uschovnaDoDo == 2)
                    {
                        DataSet dataSet = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT cu.nazev FROM c_utvary cu INNER JOIN r_zakazky rz ON rz.k_provadi = cu.kod INNER JOIN r_zakazky_var rzv ON rzv.k_zakazka = rz.kod WHERE rzv.kod = " + (objekt as IVarianta).KodVety);
                        dataSet.Tables[0].TableName = "Zadavatel";
                        NabidkyData.Tables.Add(dataSet.Tables[0].Copy());
                    }

                    // The variant's contract code is used to read three decimal-place settings
                    // from `r_zakazky`, returned as the `Zaokrouhleni` table.
                    Int32 zakazkaKod = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_zakazka", "r_zakazky_var", "kod = " + (objekt as IVarianta).KodVety);
                    DataTable ZaokrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "pocet_des_jedn_oc_pr", "pocet_des_mnoz_pr", "pocet_des_celk_oc_pr" }, "kod = " + zakazkaKod).Tables[0];
                    ZaokrDT.TableName = "Zaokrouhleni";
                    NabidkyData.Tables.Add(ZaokrDT.Copy());


                    DataTable nabidky = null;
                    if (tridit_dle == 0)
                    {
                        // Setting `Sort` on the `DefaultView` does not reorder the stored rows.
                        // `ToTable()` produces a new table in view order, while the
                        // `SehraneNabidky` table itself keeps its original order.
                        DataView dw = NabidkyData.Tables["SehraneNabidky"].DefaultView;
                        dw.Sort = "poradi asc";
                        nabidky = dw.ToTable();
                    }
                    if (tridit_dle == 1)
                    {
                        DataView dw = NabidkyData.Tables["SehraneNabidky"].DefaultView;
                        dw.Sort = "nabidkova_cena asc";
                        nabidky = dw.ToTable();
                    }
                    if (tridit_dle == 2)
                    {
                        DataView dw = NabidkyData.Tables["SehraneNabidky"].DefaultView;
                        dw.Sort = "uchazec asc";
                        nabidky = dw.ToTable();
                    }


                    // Bid codes are taken in the chosen order, and the per-bid tables are created
                    // in that same order.
                    ArrayList nabId = new ArrayList();
                    foreach (DataRow nab in nabidky.Rows)
                    {
                        nabId.Add(nab["kod"]);
                    }

                    ArrayList objId = new ArrayList();
                    // Each `objId` entry is a three-item list: [0] the object's `r_strom` node
                    // code, [1] its stage code, [2] the label "znacka - nazev" of its top-level
                    // object.
                    foreach (DataRow etapa in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT DISTINCT s.OBJmax_kod AS kodRStrom, s.OBJmax_k_etapy AS kodEtapy, s.OBJ1_znacka + ' - ' + s.OBJ1_nazev AS objKoren FROM dbo.uv_kVAR_obj_seznam s WHERE s.k_varianta = " + (objekt as IVarianta).KodVety).Tables[0].Rows)
                    {
                        ArrayList o = new ArrayList();

                        o.Add(etapa["kodRStrom"]);
                        o.Add(etapa["kodEtapy"]);
                        o.Add(etapa["objKoren"]);
                        objId.Add(o);
                    }

                    string strFilter = string.Empty;

                    // `trid` stays false in this method. As a result, `VratDataInvestor` keys
                    // `toSort` by `pPorCislo`, and bid items are read `ORDER BY por_cislo`.
                    bool trid = false;

                    // `invDT` becomes the union of investor items and bid-only items, with
                    // `inv_pol` telling which side a row came from.
                    DataTable invDT = new DataTable("investor");
                    invDT.Columns.Add("oKod", typeof(string));
                    invDT.Columns.Add("oNazevPar", typeof(string));
                    invDT.Columns.Add("oZnacka", typeof(string));
                    invDT.Columns.Add("oNazev", typeof(string));
                    invDT.Columns.Add("sdKod", typeof(string));
                    invDT.Columns.Add("sdZnacka", typeof(string));
                    invDT.Columns.Add("sdNazev", typeof(string));
                    invDT.Columns.Add("pZnacka", typeof(string));
                    invDT.Columns.Add("pNazev", typeof(string));
                    invDT.Columns.Add("pVarianta", typeof(string));
                    invDT.Columns.Add("pPorCislo", typeof(int));
                    invDT.Columns.Add("pMerna_jednotka", typeof(string));
                    invDT.Columns.Add("pMnozstvi", typeof(decimal));
                    invDT.Columns.Add("pCena", typeof(decimal));
                    invDT.Columns.Add("inv_pol", typeof(bool));

                    String oKod = String.Empty;
                    String oNazev = String.Empty;
                    String oZnacka = String.Empty;
                    String oNazevPar = String.Empty;

                    //DataTable **temp**
                    DataSet temp = new DataSet();
                    // `tempDT` has the columns of `invDT` except `inv_pol`. It is the target table
                    // for `VratDataInvestor` and the schema cloned for every bid table, and it
                    // stays as table 0 of `temp`.
                    DataTable tempDT = temp.Tables.Add("inverstor");
                    DataColumn tempColumn;
                    tempColumn = new DataColumn("oKod", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("oNazevPar", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("oZnacka", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("oNazev", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("sdKod", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("sdZnacka", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("sdNazev", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pZnacka", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pNazev", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pVarianta", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pPorCislo", typeof(int));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pMerna_jednotka", typeof(string));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pMnozstvi", typeof(decimal));
                    tempDT.Columns.Add(tempColumn);
                    tempColumn = new DataColumn("pCena", typeof(decimal));
                    tempDT.Columns.Add(tempColumn);

                    //toSort
                    toSort = new SortedList();
                    ArrayList RowStrings = new ArrayList();//used like a list of found combination of oZnacka,oKod,sdZnacka,pZnacka,pVarianta                  

                    //Objekty - import
                    foreach (object o in objId)
                    {
                        if (o != null)
                        {
                            ArrayList kodR = (ArrayList)o;

                            // The stage row supplies `oNazev`, `oZnacka` and `oKod` for all items
                            // of this object.
                            strFilter = "kod =" + (Int32)kodR[1];
                            DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[] { "kod", "nazev", "znacka" }, strFilter);
                            if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
                            {

                                oNazev = ds2.Tables[0].Rows[0]["nazev"].ToString();
                                oZnacka = ds2.Tables[0].Rows[0]["znacka"].ToString();
                                oKod = ds2.Tables[0].Rows[0]["kod"].ToString();

                                oNazevPar = kodR[2].ToString();
                                //Definuje filtr dat ve vetvích při průchodu stromem variant
                                strFilter = "k_predch =" + kodR[0];

                                // The children of the object's root node start the recursive walk.
                                // The column list is passed as one comma-joined string.
                                ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod,k_predch,k_vety,k_typ_uzlu" }, strFilter);
                                if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
                                {

                                    // `VratDataInvestor` flushes buffered item rows into `tempDT`
                                    // whenever it meets a construction part, and leaves the last
                                    // part's items in `toSort`. Because `tempDT` keeps growing
                                    // across objects, the loop below rescans earlier rows too, and
                                    // `RowStrings` stops them being imported again.
                                    tempDT = VratDataInvestor(ds2.Tables[0].Rows, tempDT, oZnacka, oNazev, oNazevPar, oKod, string.Empty, string.Empty, string.Empty, trid);

                                    foreach (DataRow row in tempDT.Rows)
                                    {
                                        // For `oZnacka` "A", `oKod` "5", `sdZnacka` "01",
                                        // `pZnacka` "100" and an empty `pVarianta`, the key is
                                        // "A$5$01$100$". Every part is trimmed before joining.
                                        if (!RowStrings.Contains(row["oZnacka"].ToString().Trim() + "$" + row["oKod"].ToString().Trim() + "$" + row["sdZnacka"].ToString().Trim() + "$" + row["pZnacka"].ToString().Trim() + "$" + row["pVarianta"].ToString().Trim()))
                                        {
                                            invDT.ImportRow(row);
                                            // `ImportRow` copies the row, and because `tempDT` has
                                            // no `inv_pol` column, the flag is set on the newly
                                            // imported last row of `invDT`.
                                            invDT.Rows[invDT.Rows.Count - 1]["inv_pol"] = true;
                                            RowStrings.Add(row["oZnacka"].ToString().Trim() + "$" + row["oKod"].ToString().Trim() + "$" + row["sdZnacka"].ToString().Trim() + "$" + row["pZnacka"].ToString().Trim() + "$" + row["pVarianta"].ToString().Trim());
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Items still buffered after the last object are flushed in key order into
                    // `tempDT`, and into `invDT` when their key is new. `toSort` is then emptied
                    // before the bids are read.
                    for (Int32 i = 0; i < toSort.Count; i++)
                    {
                        DataRow row = (DataRow)toSort.GetByIndex(i);
                        tempDT.ImportRow(row);

                        if (!RowStrings.Contains(row["oZnacka"].ToString().Trim() + "$" + row["oKod"].ToString().Trim() + "$" + row["sdZnacka"].ToString().Trim() + "$" + row["pZnacka"].ToString().Trim() + "$" + row["pVarianta"].ToString().Trim()))
                        {
                            invDT.ImportRow(row);
                            invDT.Rows[invDT.Rows.Count - 1]["inv_pol"] = true;
                            RowStrings.Add(row["oZnacka"].ToString().Trim() + "$" + row["oKod"].ToString().Trim() + "$" + row["sdZnacka"].ToString().Trim() + "$" + row["pZnacka"].ToString().Trim() + "$" + row["pVarianta"].ToString().Trim());
                        }
                    }
                    toSort = new SortedList();

                    //Nabídky
                    int nabCounter = 0;
                    foreach (object n in nabId)
                    {
                        DataTable nabDT = new DataTable();
                        // Each bid table is an empty clone of `tempDT` named by the bid code.
                        // Added to `temp`, it gets position 1 or higher.
                        nabDT = tempDT.Clone();
                        nabDT.TableName = n.ToString();
                        temp.Tables.Add(nabDT);
                        nabCounter++;

                        foreach (object o in objId)
                        {
                            if (o != null)
                            {
                                ArrayList kodR = (ArrayList)o;

                                strFilter = "kod =" + (Int32)kodR[1];

                                DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[] { "kod, nazev", "znacka" }, strFilter);

                                if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
                                {
                                    oNazev = ds2.Tables[0].Rows[0]["nazev"].ToString();

                                    oNazevPar = kodR[2].ToString();
                                }

                                //Definuje filtr dat ve vetvích při průchodu stromem variant
                                strFilter = "k_n_varianta = " + (int)n + " AND k_etapa = " + kodR[1];

                                foreach (DataRow row in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_kr_listy", new string[] { "kod,znacka,nazev" }, strFilter).Tables[0].Rows)
                                {
                                    // `oKod` is the stage code from the lookup above, so bid rows
                                    // share `oKod` with investor rows of the same stage. `oZnacka`
                                    // and `oNazev` come from the bid sheet.
                                    oKod = ds2.Tables[0].Rows[0]["kod"].ToString();
                                    oNazev = row["nazev"].ToString();
                                    oZnacka = row["znacka"].ToString();

                                    // The `ORDER BY` clause travels inside the filter text given
                                    // to `VratDataTabulky`.
                                    strFilter = "k_n_kr_list = " + row["kod"] + " ORDER BY znacka";

                                    foreach (DataRow stavdilRow in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_stav_dily", new string[] { "kod", "nazev", "znacka" }, strFilter).Tables[0].Rows)
                                    {
                                        string sdKod = stavdilRow["kod"].ToString();
                                        string sdNazev = stavdilRow["nazev"].ToString();
                                        string sdZnacka = stavdilRow["znacka"].ToString();




                                        if (!trid)
                                            strFilter = "k_n_stav_dil = " + stavdilRow["kod"] + " ORDER BY por_cislo";
                                        else
                                            strFilter = "k_n_stav_dil = " + stavdilRow["kod"] + " ORDER BY znacka";

                                        foreach (DataRow polRow in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_polozky", new string[] { "znacka", "varianta", "nazev", "por_cislo", "k_mj", "mnozstvi", "joc" }, strFilter).Tables[0].Rows)
                                        {
                                            DataRow co = nabDT.NewRow();

                                            // Any exception from the unit lookup or from
                                            // `ToString()` on its result leaves the unit as
                                            // `DBNull`.
                                            try
                                            {
                                                strFilter = "kod =" + polRow["k_mj"];
                                                co["pMerna_jednotka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", strFilter).ToString();
                                            }
                                            catch
                                            {
                                                co["pMerna_jednotka"] = DBNull.Value;
                                            }
                                            // An investor row with the same stage code and
                                            // construction-part `znacka` supplies its `sdKod`.
                                            // This lets the bid item carry the same part code as
                                            // the matching investor part.
                                            DataRow[] drs = invDT.Select("oKod='" + oKod.Trim() + "' and sdZnacka ='" + sdZnacka.Trim() + "'");
                                            if (drs.Length > 0) sdKod = drs[0]["sdKod"].ToString();

                                            string str2 = string.Empty;
                                            str2 = oZnacka.Trim() + "$" + oKod.Trim() + "$" + sdZnacka.Trim() + "$" + polRow["znacka"].ToString().Trim() + "$" + polRow["varianta"].ToString().Trim();

                                            // A bid item whose key is not yet known is added to
                                            // `invDT` with `inv_pol` false and no price. In this
                                            // way `invDT` lists every item from either side once.
                                            if (!RowStrings.Contains(str2))
                                            {
                                                DataRow nr = invDT.NewRow();
                                                nr["oKod"] = oKod;
                                                nr["oZnacka"] = oZnacka;
                                                nr["oNazev"] = oNazev;
                                                nr["oNazevPar"] = oNazevPar;
                                                if (drs.Length > 0) nr["sdKod"] = drs[0]["sdKod"];
                                                else nr["sdKod"] = sdKod;
                                                nr["sdZnacka"] = sdZnacka.Trim();
                                                nr["sdNazev"] = sdNazev;
                                                nr["pZnacka"] = polRow["znacka"].ToString();
                                                nr["pNazev"] = polRow["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
                                                nr["pVarianta"] = polRow["varianta"].ToString();
                                                nr["pPorCislo"] = polRow["por_cislo"].ToString();
                                                nr["pMnozstvi"] = (decimal)polRow["mnozstvi"];
                                                nr["inv_pol"] = false;
                                                nr["pCena"] = DBNull.Value;

                                                // `nr` is a new row, so `pMerna_jednotka` is null
                                                // here and always takes the unit read for `co`.
                                                if (nr.IsNull("pMerna_jednotka"))
                                                    nr["pMerna_jednotka"] = co["pMerna_jednotka"];

                                                invDT.Rows.Add(nr);
                                                RowStrings.Add(str2);
                                            }
                                            // `co` goes into the bid table with the bid's own
                                            // price `joc`, whether or not a row was added to
                                            // `invDT` above.
                                            co["oKod"] = oKod;
                                            co["oZnacka"] = oZnacka;
                                            co["oNazev"] = oNazev;
                                            co["oNazevPar"] = oNazevPar;
                                            co["sdKod"] = sdKod;
                                            co["sdZnacka"] = sdZnacka;
                                            co["sdNazev"] = sdNazev;
                                            co["pZnacka"] = polRow["znacka"].ToString();
                                            co["pNazev"] = polRow["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
                                            co["pVarianta"] = polRow["varianta"].ToString();
                                            co["pPorCislo"] = polRow["por_cislo"].ToString();
                                            co["pMnozstvi"] = (decimal)polRow["mnozstvi"];
                                            co["pCena"] = (decimal)polRow["joc"];
                                            nabDT.Rows.Add(co);
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // Table 0 of `temp` (the `tempDT` template) is emptied. The loop below starts
                    // at 1, so only the bid tables are copied.
                    temp.Tables[0].Rows.Clear();

                    DataSet ces = new DataSet();
                    // `invDT` belongs to no other `DataSet`, so it can be added directly. The
                    // order of tables added to `NabidkyData` is: `investor`, then one table per
                    // bid, named by bid code.
                    ces.Tables.Add(invDT);

                    for (int i = 1; i < temp.Tables.Count; i++)
                    {
                        ces.Tables.Add(temp.Tables[i].Copy());
                    }

                    foreach (DataTable d in ces.Tables)
                    {
                        NabidkyData.Tables.Add(d.Copy());
                    }

                    return NabidkyData;
                }
                else
                    throw new AspeException(ErrorID.JadroError, SdileneObjekty.ChyboveHlaseni(ErrorID.JadroError));
            }
            else
                throw new AspeException(ErrorID.JadroError, SdileneObjekty.ChyboveHlaseni(ErrorID.JadroError));
        }

        /// <summary>
        /// Passes 12 and the variant code to the first two parameters, in the order
        /// `VratStoredParams` returns them, and returns the first result table of the procedure.
        /// </summary>
        private DataTable VratObjekty(Int32 k_varianta)
        {
            System.Data.SqlClient.SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyPodobjekty");

            param[0].Value = 12;
            param[1].Value = k_varianta;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyPodobjekty", param).Tables[0];
        }

        /// <summary>
        /// Depth-first walk over a set of sibling `r_strom` rows. Each item node becomes a row that
        /// is buffered in `toSort`. Each construction-part node first flushes the buffer into
        /// `invDT` in key order, then replaces `sdKod`, `sdZnacka` and `sdNazev`. Those current
        /// values are passed down to the node's descendants, while the `o*` values pass through
        /// unchanged. The `invDT` instance passed in is filled and returned.
        /// </summary>
        private DataTable VratDataInvestor(DataRowCollection rows, DataTable invDT, string oZnacka, string oNazev, string oNazevPar, string oKod, string sdKod, string sdZnacka, string sdNazev, bool trid)
        {
            string strFilter;

            DataTable importtable = new DataTable();
            // `importtable` only provides rows with the schema of `invDT`. Its rows are reached
            // later through `toSort` and copied into the target by `ImportRow`.
            importtable = invDT.Clone();

            DataSet rowsSet = new DataSet();
            rowsSet.Tables.Add();
            // Columns added without a type are `string` columns, so the copied values are stored
            // as text.
            rowsSet.Tables[0].Columns.Add("kod");
            rowsSet.Tables[0].Columns.Add("k_predch");
            rowsSet.Tables[0].Columns.Add("k_vety");
            rowsSet.Tables[0].Columns.Add("k_typ_uzlu");

            foreach (DataRow row in rows)
                rowsSet.Tables[0].Rows.Add(row.ItemArray);

            DataRow[] findRow = null;

            // Only the first row is checked. When it is a construction part, the whole sibling set
            // is reordered by the part's `znacka` from `r_stav_dily`. Callers pass only non-empty
            // row sets, so `rows[0]` exists.
            if (rows[0] != null && (int)rows[0]["k_typ_uzlu"] == (int)TYP_UZLU.StavebniDil)
            {
                rowsSet.Tables[0].Columns.Add("znacka");
                rowsSet.AcceptChanges();

                foreach (DataRow row in rowsSet.Tables[0].Rows)
                {
                    DataSet tmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka from r_stav_dily where kod =" + row["k_vety"]);
                    if (tmp != null && tmp.Tables.Count > 0 && tmp.Tables[0].Rows.Count > 0)
                    {
                        row["znacka"] = tmp.Tables[0].Rows[0]["znacka"];
                    }

                }

                rowsSet.AcceptChanges();

                // An empty filter selects every row, and the sort argument orders them by
                // `znacka`. The rows are then rebuilt into a clone so the loop below visits them
                // in that order.
                findRow = rowsSet.Tables[0].Select("", "znacka ASC");

                DataSet newDs = rowsSet.Clone();
                foreach (DataRow findStavDil in findRow)
                {
                    newDs.Tables[0].Rows.Add(findStavDil.ItemArray);
                }
                newDs.AcceptChanges();
                rowsSet = newDs;
            }

            foreach (DataRow row in rowsSet.Tables[0].Rows)
            {
                DataSet ds;
                // `Convert.ToInt32` is used because the copied `k_typ_uzlu` is now text, unlike
                // the typed cast on the original rows above.
                TYP_UZLU p = (TYP_UZLU)Convert.ToInt32(row["k_typ_uzlu"]);
                switch (p)
                {
                    case TYP_UZLU.StavebniDil:
                        // Items collected under the previous construction part are written to
                        // `invDT` before this part's values replace the `sd*` variables.
                        for (Int32 i = 0; i < toSort.Count; i++)
                        {
                            DataRow rowZpet = (DataRow)toSort.GetByIndex(i);
                            invDT.ImportRow(rowZpet);
                        }
                        toSort = new SortedList();
                        strFilter = "kod =" + Convert.ToInt32(row["k_vety"]);

                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_stav_dily", new string[] { "kod", "nazev", "znacka" }, strFilter);
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            sdKod = ds.Tables[0].Rows[0]["kod"].ToString().Trim();
                            sdNazev = ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            sdZnacka = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        }
                        break;
                    case TYP_UZLU.Polozka:
                        DataRow col = importtable.NewRow();
                        strFilter = "kod =" + Convert.ToInt32(row["k_vety"]);

                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky", new string[] { "k_mj", "znacka", "nazev", "varianta", "joc", "por_cislo", "mnozstvi" }, strFilter);

                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            try
                            {
                                strFilter = "kod =" + ds.Tables[0].Rows[0]["k_mj"];
                                col["pMerna_jednotka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", strFilter).ToString();
                            }
                            catch
                            {
                                col["pMerna_jednotka"] = DBNull.Value;
                            }

                            col["oKod"] = oKod;
                            col["oZnacka"] = oZnacka;
                            col["oNazev"] = oNazev;
                            col["oNazevPar"] = oNazevPar;
                            col["sdKod"] = sdKod;
                            col["sdZnacka"] = sdZnacka;
                            col["sdNazev"] = sdNazev;
                            col["pZnacka"] = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            col["pNazev"] = ds.Tables[0].Rows[0]["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
                            col["pVarianta"] = ds.Tables[0].Rows[0]["varianta"].ToString().Trim();
                            // The direct `(Int32)`, `(decimal)` casts require `por_cislo`,
                            // `mnozstvi` and `joc` to be non-null with those exact types.
                            col["pPorCislo"] = (Int32)ds.Tables[0].Rows[0]["por_cislo"];
                            col["pMnozstvi"] = (decimal)ds.Tables[0].Rows[0]["mnozstvi"];
                            col["pCena"] = (decimal)ds.Tables[0].Rows[0]["joc"];
                            importtable.Rows.Add(col);

                            // Colliding keys are moved on until free. With `trid` false, items
                            // with `por_cislo` 3, 3, 4 get keys 3, 4, 5. With `trid` true, a
                            // second "A1" becomes "A11".
                            if (!trid)
                            {
                                Int32 sortIndex = (Int32)col["pPorCislo"];
                                while (toSort.Contains(sortIndex))
                                    sortIndex++;
                                toSort.Add(sortIndex, col);
                            }
                            else
                            {
                                string sortIndex = col["pZnacka"].ToString();

                                while (toSort.Contains(sortIndex))
                                    sortIndex += "1";
                                toSort.Add(sortIndex, col);
                            }
                        }
                        break;
                }
                // Children are read for every node, whatever its type, using the current `sd*`
                // values, so items below a part carry that part.
                strFilter = "k_predch =" + row["kod"];

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod,k_predch,k_vety,k_typ_uzlu" }, strFilter);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The recursive call returns the same `invDT` instance, with its rows added.
                    invDT = VratDataInvestor(ds.Tables[0].Rows, invDT, oZnacka, oNazev, oNazevPar, oKod, sdKod, sdZnacka, sdNazev, trid);
                }

            }
            return invDT;
        }
        #endregion
    }
}

/*
 * Prepares an import dataset read from XML when only addenda are imported into an existing
 * variant, so that the stored budget tree is kept and extended instead of replaced.
 * DatasetPouzeProDodatky first adjusts prices and price-type keys according to the two transfer
 * switches. It then matches each imported r_strom node to the stored tree returned by
 * usp_VratSlozeniExistujiciVariantyIA8 by the (k_typ_uzlu, seq) pair, and marks the rows to import
 * in a temporary importit column, walking parent chains so new ancestors come along. When
 * over-drawing is not allowed, it drops whole addenda whose cumulative quantities fall below
 * invoiced or performed amounts. It finally runs SmazZaznamy on each table, drops the helper
 * columns and empties several tables; it reads _var and _zak and writes NeimportovanePOlozky,
 * dsVoleb and importCteni.logWriter.
 */
#region Using directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Security.Principal;
using AspeShared;
using AspeServer.Interface;

#endregion

namespace AspeServer.Jadro
{
    /// <summary>
    /// Importuje rozpočtovou variantu z AspeA8
    /// </summary>
    public partial class ImportRozpoctuV8_v2
    {
        #region private methods

        /// <summary>
        /// pokud se importují pouze doddavky, měl by se zachovat stejný rozpoctovy strom
        /// je nutné ještě aktualizovat kod rstromu na ID aktuálně importované varianty.
        /// nastaveni fix_cena na 0 pro r_polozky v kalkulaci pokud je nastavena
        ///  volba zachovat dodavku
        /// </summary>
        /// <param name="dsXML"></param>
        /// <param name="kalkZBVDoPrimeStavby"></param>
        /// <param name="primeZBVDoKalkStavby"></param>
        private void DatasetPouzeProDodatky(DataSet dsXML, bool kalkZBVDoPrimeStavby, bool primeZBVDoKalkStavby)
        {
            // Reset on every call; it collects one message for each addendum item that is dropped
            // in the unmapped-node step below and that had r_polozky_dod rows.
            NeimportovanePOlozky = new ArrayList();

            // The table is optional; when present, every row is re-pointed to the key of the
            // variant being imported into (_var.KodVety).
            if (dsXML.Tables.Contains("r_dodatky_jrbu"))
            {
                foreach (DataRow drDj in (dsXML.Tables["r_dodatky_jrbu"]).Rows)
                    drDj["k_varianta"] = _var.KodVety;
            }
            //pokud se bude ostra_z_KalkuKVary zachovavat, musi se smazat na úrovni varianty
            //pripadne i dodavka aby se nepresunuli k teto casti stavby polozky dodavky do kalkulace
            //nebo aby se nenaimportovaly kalkulace u ostatnich easpecu(subdodavek)
            if (kalkZBVDoPrimeStavby)
            {
                // No calculation breakdown, calculation or price-type value rows are imported when
                // this switch is set.
                dsXML.Tables["r_polozky_kalk_rozpis"].Clear();
                dsXML.Tables["r_polozky_kalk"].Clear();
                dsXML.Tables["r_kv_hodnoty"].Clear();
                // prazdneKod holds the k_polozka values already seen, so only the first
                // r_polozky_subd row of each item gets k_typ_pkv cleared; for rows with k_polozka
                // 5, 5, 8, the first 5 and the 8 are cleared and the second 5 keeps its value.
                ArrayList prazdneKod = new ArrayList();
                foreach (DataRow k in dsXML.Tables["r_polozky_subd"].Rows)
                {
                    if (!prazdneKod.Contains((int)k["k_polozka"]))
                    {
                        prazdneKod.Add((int)k["k_polozka"]);
                        k["k_typ_pkv"] = System.DBNull.Value;
                    }
                }
                // For every item, jnc is recomputed from joc by the variant's price calculator. x1
                // is a local copy because the call takes it by ref.
                IPocitadloOdhadovadloCen pocitadlo = _var.VratPocitadloOdhadovadloCen;
                decimal x1;
                foreach (DataRow dr in dsXML.Tables["r_polozky"].Rows)
                {
                    x1 = (decimal)dr["joc"];
                    dr["jnc"] = pocitadlo.VratNCvPrimychCenach(ref x1);
                    dr["fix_cena"] = 0;
                    dr["k_typ_pkv"] = System.DBNull.Value;
                }
            }

            // The price type comes from c_kv_typy rows with typ_pkv 7 that are linked to the
            // variant's k_kv, and the first row returned is used. If there is none, kodTypkv stays
            // -1 and no k_typ_pkv is written.
            if (primeZBVDoKalkStavby)
            {
                int kod = -1;
                int kodTypkv = -1;
                DataSet dstemp = _var.ProvedPrikazVracejiciData("SELECT ckt.kod FROM c_kv_typy ckt "
                  + " INNER JOIN c_kv_pkv ckp ON ckp.k_typ_pkv = ckt.kod "
                  + " WHERE ckt.typ_pkv = " + 7
                  + " AND ckp.k_kv = " + (int)_var.VratVlastnost("k_kv"));
                if (dstemp != null && dstemp.Tables.Count > 0 &&
                   dstemp.Tables[0].Rows.Count > 0)
                {
                    kodTypkv = (int)dstemp.Tables[0].Rows[0]["kod"];
                }
                // Each item gets a fixed price (fix_cena 1, typ_ceny 0) and a new r_kv_hodnoty row
                // whose jc copies the item's jnc. If both switches are set, r_kv_hodnoty was
                // emptied above and jnc is the value recalculated there.
                foreach (DataRow dr in dsXML.Tables["r_polozky"].Rows)
                {
                    dr["fix_cena"] = 1;
                    dr["typ_ceny"] = 0;
                    if (kodTypkv != -1)
                    {
                        dr["k_typ_pkv"] = kodTypkv;
                    }
                    DataRow drnew = dsXML.Tables["r_kv_hodnoty"].NewRow();
                    // kod and kod_novy are set to -1 on every row added here.
                    drnew["kod_novy"] = kod;
                    drnew["kod"] = kod;
                    drnew["k_polozka"] = dr["kod"];
                    drnew["jc"] = dr["jnc"];
                    if (kodTypkv != -1)
                    {
                        drnew["k_typ_pkv"] = kodTypkv;
                    }
                    dsXML.Tables["r_kv_hodnoty"].Rows.Add(drnew);
                }
                // Same first-row-per-item rule as in the other branch, but here k_typ_pkv is set
                // to the found price type instead of being cleared.
                ArrayList prazdneKod = new ArrayList();
                foreach (DataRow k in dsXML.Tables["r_polozky_subd"].Rows)
                {
                    if (!prazdneKod.Contains((int)k["k_polozka"]))
                    {
                        prazdneKod.Add((int)k["k_polozka"]);
                        if (kodTypkv != -1)
                        {
                            k["k_typ_pkv"] = kodTypkv;
                        }
                    }
                }
            }

            // kod_old, k_predch_old and k_vety_old receive the key, parent and record key of the
            // matched stored tree row; nezparovatelne_prvky flags nodes that cannot be paired. The
            // primary key on kod is what makes the Rows.Find calls and parent walks below work.
            dsXML.Tables["r_strom"].Columns.Add("kod_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_predch_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_vety_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("nezparovatelne_prvky", typeof(bool));
            dsXML.Tables["r_strom"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_strom"].PrimaryKey = new DataColumn[] { dsXML.Tables["r_strom"].Columns["kod"] };

            // These relations link r_polozky.kod to each child table. The GetChildRows calls below
            // need them, so they must exist before the marking loop and are cleared again before
            // r_polozky_dod is rebuilt.
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_dod", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_dod"].Columns["k_polozka"]);
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_subd", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_subd"].Columns["k_polozka"]);
            dsXML.Relations.Add("Rel_r_polozky__r_kv_hodnoty", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_kv_hodnoty"].Columns["k_polozka"]);
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_kalk", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_kalk"].Columns["k_polozka"]);

            // A null importit means the row is not selected, and 1 means it is selected for
            // import.
            dsXML.Tables["r_polozky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_subd"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_kv_hodnoty"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_kalk"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_dod"].Columns.Add("k_polozka_old", typeof(int));
            dsXML.Tables["r_polozky_dod"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_stav_dily"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_etapy_var"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_dodatky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_zakazky_var"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_milniky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_vazby"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_popisy"].Columns.Add("importit", typeof(int));
            dsXML.Tables["p_preruseni"].Columns.Add("importit", typeof(int));
            dsXML.Tables["p_preruseni_vazby"].Columns.Add("importit", typeof(int));
            dsXML.Tables["hgm_fp_rozpis"].Columns.Add("importit", typeof(int));
            dsXML.Tables["hgm_fp_ver"].Columns.Add("importit", typeof(int));
            dsXML.Tables["hgm_fp_ver_rozpis"].Columns.Add("importit", typeof(int));
            dsXML.Tables["hgm_fp_ver_data"].Columns.Add("importit", typeof(int));

            DataSet dsRstromStavajici;
            // The single parameter is the key of the variant's stored tree. Table 0 of the result
            // is then keyed on (K_typ_uzlu, seq), so each imported node can be looked up by its
            // type and sequence.
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratSlozeniExistujiciVariantyIA8");
            prms[0].Value = _var.KodRStrom;
            dsRstromStavajici = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratSlozeniExistujiciVariantyIA8", prms);

            dsRstromStavajici.Tables[0].PrimaryKey = new DataColumn[] {
            dsRstromStavajici.Tables[0].Columns["K_typ_uzlu"],
            dsRstromStavajici.Tables[0].Columns["seq"] };
            // If a node's imported parent has this seq, the node is attached directly under the
            // variant root, not under a stored row.
            string varSeq = "AAS";
            // The first r_strom row is taken as the variant root: its old key is the current
            // KodRStrom and its old parent is 0.
            dsXML.Tables["r_strom"].Rows[0]["kod_old"] = _var.KodRStrom;
            dsXML.Tables["r_strom"].Rows[0]["k_predch_old"] = 0;

            // For each imported node, an exact (type, seq) match in the stored tree supplies the
            // stored key, parent and record key. Without a match, the node's imported parent is
            // looked up instead, and its stored counterpart, if found, becomes the node's parent.
            foreach (DataRow drXml in dsXML.Tables["r_strom"].Rows)
            {
                DataRow k = dsRstromStavajici.Tables[0].Rows.Find(new object[] { drXml["k_typ_uzlu"], drXml["seq"] });
                // The -1 is cast to int because object.Equals on a boxed value only matches the
                // same type. This assignment runs before the match test, so a stored match below
                // overrides it.
                if (object.Equals(drXml["k_predch"], (int)(-1)))
                {
                    //Predek je varianta
                    drXml["k_predch_old"] = drXml["k_predch_novy"] = dsXML.Tables["r_strom"].Rows[0]["kod_old"];
                }

                // For a matched node, k_predch_novy is set to the stored parent, so the node keeps
                // its place in the existing tree.
                if (k != null)
                {
                    drXml["k_predch_old"] = drXml["k_predch_novy"] = k["k_predch"];
                    //k_vety stavajiciho radku
                    drXml["kod_old"] = k["kod"];
                    drXml["k_vety_old"] = k["k_vety"];
                }
                else
                {
                    //podiva se jestli je rodic se stejnou seq (predek)
                    //posledni seq je pro varOrigin
                    DataRow drE = dsXML.Tables["r_strom"].Rows.Find(drXml["k_predch"]);
                    // k is cleared so that a failed exact match cannot leave a stale row to be
                    // used as the parent.
                    k = null;
                    if (drE != null)
                    {
                        if (object.Equals(drE["seq"], varSeq))
                        {
                            drXml["k_predch_old"] = drXml["k_predch_novy"] =
                            dsXML.Tables["r_strom"].Rows[0]["kod_old"];
                        }
                        else
                        {
                            //predek s identickou seq v nove strukture(=rodic+seq+typ_uzlu)
                            //a pokud tak existuje dostanu jeho id.
                            k = dsRstromStavajici.Tables[0].Rows.Find(new object[] { drE["k_typ_uzlu"], drE["seq"] });
                            if (k != null)
                            {
                                // Only nodes of type 12 whose stored parent has a pocet_sd other
                                // than a boxed int 0 are flagged. Because the comparison is
                                // against Int32, a zero of another numeric type also counts as
                                // non-zero.
                                if (object.Equals(drXml["k_typ_uzlu"], (int)12)
                                    && !object.Equals(k["pocet_sd"], 0))
                                    drXml["nezparovatelne_prvky"] = true;
                                //predek s identickou seq nalezen, 
                                //nastavim importujicimu radku predka v novÄ› vznikajici strukture
                                drXml["k_predch_old"] = drXml["k_predch_novy"] = k["kod"];
                            }
                        }
                    }
                }
            }

            //odstraneni polozek, ktere jsou vazany na uzly nove pridane v dodavce
            //a ktere nemapuju na stavajici uzly ve variante
            //polozky nesmi zustat, nebot by nekomu po importu obsah variant neodpovidal
            //prvniy uzel se importit nebude (je nezbytny pro prenos dat pro kalkulaci etc)ale zadne statistiky
            //uzlu v aplikaci tam nevzniknou
            DataRow[] arrDr = dsXML.Tables["r_polozky"].Select("pol_dod = 'True' and k_dodatek is null");
            // The selection takes addendum items (pol_dod true) that carry no k_dodatek. For each
            // one, its type-15 nodes without a stored counterpart are removed from r_strom, and so
            // are its r_polozky_dod rows.
            if (arrDr.Length != 0)
            {
                foreach (DataRow dr in arrDr)
                {
                    //vyberu radky bud zmazany nebo nepouzite v dodavce
                    DataRow[] arrStrom = dsXML.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15 and k_vety_old is null", dr["kod_novy"]));
                    // dRadek is overwritten for each removed node, so the message recorded
                    // describes the last node. The seq separators are turned into '.' and "]["
                    // only for readability.
                    string dRadek = string.Empty;
                    if (arrStrom.Length != 0)
                    {
                        //vymazu vsechny stromy oznamene smazanymi uzly ve variante
                        string idVazby = string.Empty;
                        foreach (DataRow rDr in arrStrom)
                        {
                            idVazby = rDr["seq"].ToString();
                            idVazby = idVazby.Replace('®', '.');
                            idVazby = idVazby.Replace('×'.ToString(), "][");
                            dRadek = StringResource.LoadStringCLI("strImportVarH1") + "  [" + idVazby + "] -" + dr["nazev"] + " " + StringResource.LoadStringCLI("strImportVarH2");
                            // Rows.Remove detaches the row at once instead of marking it Deleted,
                            // so later Select calls no longer see it.
                            dsXML.Tables["r_strom"].Rows.Remove(rDr);
                        }

                        //vymazu odpovidajici radek ve tabulce r_polozky_dod
                        arrStrom = dsXML.Tables["r_polozky_dod"].Select(string.Format("k_polozka = {0}", dr["kod_novy"]));
                        // The counter i makes sure the message is added once per item, however
                        // many r_polozky_dod rows it had. If there were no such rows, nothing is
                        // recorded.
                        int i = 0;
                        foreach (DataRow rDr in arrStrom)
                        {
                            dsXML.Tables["r_polozky_dod"].Rows.Remove(rDr);
                            if (i == 0)
                                NeimportovanePOlozky.Add(dRadek);
                            i++;
                        }
                    }
                }
            }

            //odstrani nezparovatelne vetve ze stromu, musi probehnout v tomto poradi
            SmazNezparovatelnouVetev(dsXML);
            // For each item, only the first type-15 node whose k_vety equals the item's kod is
            // considered. Items without such a node get no importit mark.
            foreach (DataRow drPol in dsXML.Tables["r_polozky"].Rows)
            {
                DataRow[] arrStrom = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + drPol["kod"].ToString());

                if (arrStrom.Length != 0)
                {
                    DataRow drStrom = arrStrom[0];
                    // This branch covers items that belong to an addendum (k_dodatek set and
                    // pol_dod a boxed bool true). The item and its node are marked, and then so
                    // are its subcontract, price-value, calculation and addendum child rows.
                    if (drPol["k_dodatek"] != System.DBNull.Value && object.Equals(drPol["pol_dod"], (bool)true))
                    {
                        drStrom["importit"] = 1;
                        drPol["importit"] = 1;
                        //udela importit=1 na vsechny predky smazaneho uzlu
                        //aby se tahle vetev tez prevzala do importu
                        //rdk bude nakonec odebrano
                        for (DataRow drR = dsXML.Tables["r_strom"].Rows.Find(drStrom["k_predch"]); drR != null; drR = dsXML.Tables["r_strom"].Rows.Find(drR["k_predch"]))
                        {
                            // Only new ancestors, those without a stored counterpart (kod_old
                            // null), are marked, since stored ancestors already exist in the
                            // variant.
                            if (drR["kod_old"] == System.DBNull.Value)
                                drR["importit"] = 1;

                            if ((int)drR["k_predch"] == 0)
                                break;

                        }
                        OznacChild(drPol.GetChildRows("Rel_r_polozky__r_polozky_subd"));

                        OznacChild(drPol.GetChildRows("Rel_r_polozky__r_kv_hodnoty"));
                        OznacChild(drPol.GetChildRows("Rel_r_polozky__r_polozky_kalk"));
                        DataRow[] drDod = drPol.GetChildRows("Rel_r_polozky__r_polozky_dod");
                        if (drDod.Length != 0)
                        {
                            foreach (DataRow dr in drDod)
                            {
                                // k_polozka_old keeps the imported item key here, because the item
                                // itself is imported.
                                dr["k_polozka_old"] = drPol["kod"];
                                dr["importit"] = 1;
                            }
                        }
                    }
                    else
                    {
                        //pokud smazu pol v dodavce, musim vymazat celou vetev, ktera je vazana
                        //na puvodni pol
                        //setreni pro zpetnou kompatibilitu mezi inportem varianta A8 a nase verze7.0
                        DataRow[] drDod = drPol.GetChildRows("Rel_r_polozky__r_polozky_dod");
                        if (drDod.Length != 0)
                        {
                            foreach (DataRow dr in drDod)
                            {
                                if (drStrom["k_vety_old"] != System.DBNull.Value)
                                {
                                    dr["k_polozka_old"] = drStrom["k_vety_old"];
                                    dr["importit"] = 1;
                                }
                            }
                        }
                    }
                }
            }

            //stav dil
            foreach (DataRow drSd in dsXML.Tables["r_stav_dily"].Rows)
            {
                // A construction part inherits the importit value of its type-14 node, so it
                // follows the marks set above, including those on ancestors.
                DataRow[] arrStrom = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 14 and k_vety = " + drSd["kod"].ToString());

                if (arrStrom.Length != 0)
                {
                    DataRow drStrom = arrStrom[0];
                    drSd["importit"] = drStrom["importit"];
                }
            }
            //dodatek
            foreach (DataRow drD in dsXML.Tables["r_dodatky"].Rows)
            {
                // Every addendum that has a type-17 node is marked unconditionally, together with
                // its new ancestors, using the same walk as for items.
                DataRow[] arrStrom = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + drD["kod"].ToString());

                if (arrStrom.Length != 0)
                {
                    DataRow drStrom = arrStrom[0];
                    drD["importit"] = drStrom["importit"] = 1;
                    for (DataRow drR = dsXML.Tables["r_strom"].Rows.Find(drStrom["k_predch"]); drR != null; drR = dsXML.Tables["r_strom"].Rows.Find(drR["k_predch"]))
                    {
                        if (drR["kod_old"] == System.DBNull.Value)
                            drR["importit"] = 1;

                        if ((int)drR["k_predch"] == 0)
                            break;
                    }
                }
            }

            //etapa
            foreach (DataRow drSd in dsXML.Tables["r_etapy_var"].Rows)
            {
                // A stage inherits the importit value of its type-12 node.
                DataRow[] arrStrom = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 12 and k_vety = " + drSd["kod"].ToString());

                if (arrStrom.Length != 0)
                {
                    DataRow drStrom = arrStrom[0];
                    drSd["importit"] = drStrom["importit"];
                }
            }

            // The relations and the first constraint of r_polozky_dod are dropped, and the table
            // is replaced by a copy. This happens before k_polozka is rewritten, because the new
            // values are stored item keys or null and need not exist as kod in r_polozky.
            dsXML.Relations.Clear();
            dsXML.Tables["r_polozky_dod"].Constraints.RemoveAt(0);
            DataTable tbd = dsXML.Tables["r_polozky_dod"].Copy();
            dsXML.Tables["r_polozky_dod"].Clear();
            dsXML.Tables.Remove("r_polozky_dod");
            dsXML.Tables.Add(tbd);
            // Rows that were never marked have a null k_polozka_old, so their k_polozka becomes
            // DBNull here.
            foreach (DataRow dr in dsXML.Tables["r_polozky_dod"].Rows)
            {
                //radek je oznacen na smazani na r_strom ale nebyl na polozky_dod
                dr["k_polozka"] = dr["k_polozka_old"];
            }
            dsXML.Tables["r_polozky_dod"].Columns.Remove("k_polozka_old");

            // The over-draw check runs only when the contract's cerpani_dodatku is false or null
            // and at least one of the two permissions is off.
            bool povolitPrecerpaniFakt = System.Convert.ToBoolean(_var.VratVlastnost("povolit_precerpani_fakt"));
            bool povolitPrecerpaniProv = System.Convert.ToBoolean(_var.VratVlastnost("povolit_precerpani_prov"));
            if (!System.Convert.ToBoolean(_zak.VratVlastnost("isnull(cerpani_dodatku,0)")))
            {
                if (!povolitPrecerpaniFakt || !povolitPrecerpaniProv)
                {
                    // dt holds one row per item key with the cumulative result of the import. For
                    // example, a stored item quantity of 100, minus 20 already recorded for the
                    // same stored addendum, plus 30 being imported, gives 110. The invoiced and
                    // performed sums come from z_polozky.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("kod_dodatek", typeof(int));
                    dt.Columns.Add("kod_polozky", typeof(int));
                    dt.Columns.Add("mnozstvi", typeof(decimal));
                    dt.Columns.Add("provedeno", typeof(decimal));
                    dt.Columns.Add("z_mnozstvi_fakt", typeof(decimal));
                    dt.Columns.Add("z_mnozstvi_prov", typeof(decimal));
                    //nejdrive provedu kumulaci aspoň v rámci doplňků params: dsXML.

                    foreach (DataRow dr in dsXML.Tables["r_polozky_dod"].Select("importit = 1"))
                    {
                        // The first addendum row for an item creates its dt row starting from the
                        // stored item quantities. A later addendum row for the same item only
                        // adjusts the existing dt row.
                        if (dt.Select("kod_polozky =" + dr["k_polozka"]).Length == 0)
                        {
                            DataSet ds = _var.ProvedPrikazVracejiciData("select isnull(mnozstvi,0.00) as mnozstvi, isnull(mnozstvi_prov,0.00) as mnozstvi_prov from r_polozky where kod =" + dr["k_polozka"]);
                            DataRow drn = dt.NewRow();
                            drn["kod_dodatek"] = dr["k_dodatek"];
                            drn["kod_polozky"] = dr["k_polozka"];
                            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                drn["mnozstvi"] = ds.Tables[0].Rows[0]["mnozstvi"];
                                drn["provedeno"] = ds.Tables[0].Rows[0]["mnozstvi_prov"];
                            }
                            else
                            {
                                // An item key not found in the database starts from zero.
                                drn["mnozstvi"] = 0m;
                                drn["provedeno"] = 0m;
                            }
                            DataRow[] tmp = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety=" + dr["k_dodatek"]);
                            //dodatek
                            if (tmp.Length != 0)
                            {
                                // k_vety_old is an int only when the addendum node matched a
                                // stored one. Only then is that addendum's stored contribution
                                // subtracted, so it is not counted twice.
                                if (tmp[0]["k_vety_old"] is int)
                                {
                                    ds = _var.ProvedPrikazVracejiciData("select isnull(mnozstvi,0.00) as mnozstvi, isnull(mnozstvi_prov,0.00) as mnozstvi_prov from r_polozky_dod where k_polozka =" + dr["k_polozka"] + " and k_dodatek=" + tmp[0]["k_vety_old"]);
                                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                    {
                                        drn["mnozstvi"] = Convert.ToDecimal(drn["mnozstvi"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi"]);
                                        drn["provedeno"] = Convert.ToDecimal(drn["provedeno"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi_prov"]);
                                    }
                                }
                            }
                            drn["mnozstvi"] = Convert.ToDecimal(drn["mnozstvi"]) + Convert.ToDecimal(dr["mnozstvi"]);
                            drn["provedeno"] = Convert.ToDecimal(drn["provedeno"]) + Convert.ToDecimal(dr["mnozstvi_prov"]);

                            // sum() over no rows returns NULL, which is not a decimal, so the
                            // ternaries below turn it into 0.
                            ds = _var.ProvedPrikazVracejiciData("select sum(isnull(mnozstvi,0.00)) as mnozstvi, sum(isnull(provedeno,0.00)) as mnozstvi_prov from z_polozky where k_polozka =" + dr["k_polozka"]);
                            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                drn["z_mnozstvi_fakt"] = ds.Tables[0].Rows[0]["mnozstvi"] is decimal ? Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi"]) : 0m;
                                drn["z_mnozstvi_prov"] = ds.Tables[0].Rows[0]["mnozstvi_prov"] is decimal ? Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi_prov"]) : 0m;
                            }
                            else
                            {
                                // The int 0 is stored in a decimal column and is converted by the
                                // column.
                                drn["z_mnozstvi_fakt"] = 0;
                                drn["z_mnozstvi_prov"] = 0;
                            }
                            dt.Rows.Add(drn);

                        }
                        else
                        {
                            // Continuing the example, a second addendum that stored 10 and now
                            // imports 5 changes 110 into 110 - 10 + 5 = 105.
                            DataRow drn = dt.Select("kod_polozky =" + dr["k_polozka"])[0];
                            //odecist od drn a pak teprve pricist
                            DataRow[] tmp = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety=" + dr["k_dodatek"]);
                            if (tmp.Length != 0)
                            {
                                if (tmp[0]["k_vety_old"] is int)
                                {
                                    DataSet ds = _var.ProvedPrikazVracejiciData("select isnull(mnozstvi,0.00) as mnozstvi, isnull(mnozstvi_prov,0.00) as mnozstvi_prov from r_polozky_dod where k_polozka =" + dr["k_polozka"] + " and k_dodatek=" + tmp[0]["k_vety_old"]);
                                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                    {
                                        drn["mnozstvi"] = Convert.ToDecimal(drn["mnozstvi"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi"]);
                                        drn["provedeno"] = Convert.ToDecimal(drn["provedeno"]) - Convert.ToDecimal(ds.Tables[0].Rows[0]["mnozstvi_prov"]);
                                    }
                                }
                            }
                            drn["mnozstvi"] = Convert.ToDecimal(drn["mnozstvi"]) + Convert.ToDecimal(dr["mnozstvi"]);
                            drn["provedeno"] = Convert.ToDecimal(drn["provedeno"]) + Convert.ToDecimal(dr["mnozstvi_prov"]);
                        }

                    }
                    ///ted bych uz teoreticky mel mit tam kumulace za jednotlive dodatky
                    ///pujdu od zacatku pro kazdou polozku v dodatku a uz se nebudu ptat dle ID ale dle kodu polozky     
                    ArrayList lstNeimportovane = new ArrayList();
                    if (!povolitPrecerpaniFakt)
                    {
                        //take může být to nastaveno tak, že se vyvedlo co je navíc
                        //a kontroluju jen v podstromech importnich dodatku
                        string strSel = "((mnozstvi>=0)and(mnozstvi-z_mnozstvi_fakt<0))or((mnozstvi<0)and(mnozstvi-z_mnozstvi_fakt>0))";
                        foreach (DataRow drm in dt.Select(strSel))
                        {
                            DataRow[] vi = dsXML.Tables["r_polozky_dod"].Select("k_polozka=" + drm["kod_polozky"]);
                            // While any addendum row still refers to the failing item, the
                            // addendum of the first such row is dropped as a whole, and then the
                            // selection is repeated.
                            while (vi.Length != 0)
                            {
                                DataRow[] drMaleDodatky = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety=" + vi[0]["k_dodatek"]);
                                foreach (DataRow d in drMaleDodatky)
                                {
                                    d["importit"] = 0;
                                    if (!lstNeimportovane.Contains(d["kod"]))
                                    {
                                        string dRadek = d["seq"].ToString();
                                        dRadek = dRadek.Replace('®', '.');
                                        dRadek = dRadek.Replace('×'.ToString(), "][");
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH4") + " [" + dRadek + "] " +
                                            StringResource.LoadStringCLI("strZnackaM") + " " + d["Id"].ToString().Trim() + " " +
                                            StringResource.LoadStringCLI("strImportVarH5"));
                                        lstNeimportovane.Add(d["kod"]);

                                        DataRow[] ddf = dsXML.Tables["r_dodatky"].Select("kod=" + d["k_vety"]);
                                        foreach (DataRow drdf in ddf)
                                        {
                                            drdf["importit"] = 0;
                                            DataRow[] df;
                                            // The matching dsVoleb row is also deselected (vyber
                                            // 0), so the selection shown to the user reflects the
                                            // dropped addendum.
                                            foreach (DataRow drdfv in dsVoleb.Tables["r_dodatky"].Select("kod =" + drdf["kod"])) {
                                                drdfv["vyber"] = 0;
                                            }

                                            // Every item of the dropped addendum loses its type-15
                                            // nodes and its importit mark.
                                            df = dsXML.Tables["r_polozky"].Select("pol_dod = 'True' and k_dodatek=" + ddf[0]["kod"]);

                                            foreach (DataRow dddf in df)
                                            {
                                                foreach (DataRow drstrKod in dsXML.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", dddf["kod_novy"])))
                                                {
                                                        dsXML.Tables["r_strom"].Rows.Remove(drstrKod);
                                                }
                                                dddf["importit"] = System.DBNull.Value;
                                            }
                                            df = dsXML.Tables["r_polozky_dod"].Select("k_dodatek=" + ddf[0]["kod"]);
                                            // Rows are deleted one at a time, and AcceptChanges
                                            // turns each Delete into a removal before the next
                                            // Select.
                                            while (df.Length != 0)
                                            {
                                                df[0].Delete();
                                                dsXML.Tables["r_polozky_dod"].AcceptChanges();
                                                df = dsXML.Tables["r_polozky_dod"].Select("k_dodatek=" + ddf[0]["kod"]);
                                            }

                                            // Only rows still attached to a table are deleted.
                                            if (ddf[0].RowState != System.Data.DataRowState.Detached)
                                                ddf[0].Delete();
                                            if (drMaleDodatky[0].RowState != System.Data.DataRowState.Detached)
                                                drMaleDodatky[0].Delete();
                                        }
                                    }
                                }
                                // Committing here removes the deleted addendum and node rows
                                // before r_polozky_dod is queried again for the same item.
                                dsXML.AcceptChanges();
                                vi = dsXML.Tables["r_polozky_dod"].Select("k_polozka=" + drm["kod_polozky"]);
                            }
                        }
                    }
                    if (!povolitPrecerpaniProv)
                    {
                        // This is the same rule as for invoicing, applied to performed quantities
                        // against z_polozky.provedeno.
                        string strSel = "((provedeno>=0)and(provedeno-z_mnozstvi_prov<0))or((provedeno<0)and(provedeno-z_mnozstvi_prov>0))";
                        foreach (DataRow drm in dt.Select(strSel))
                        {
                            // This loop drops addenda exactly as in the invoiced check, but it
                            // reads the tree nodes into drdx.
                            DataRow[] vi = dsXML.Tables["r_polozky_dod"].Select("k_polozka=" + drm["kod_polozky"]);
                            while (vi.Length != 0)
                            {
                                //dodatek
                                DataRow[] drdx = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety=" + vi[0]["k_dodatek"]);
                                foreach (DataRow dd in drdx)
                                {
                                    dd["importit"] = 0;
                                    if (!lstNeimportovane.Contains(dd["kod"]))
                                    {
                                        string dRadek = dd["seq"].ToString();
                                        dRadek = dRadek.Replace('®', '.');
                                        dRadek = dRadek.Replace('×'.ToString(), "][");
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH4") + " [" + dRadek + "] " +
                                                        StringResource.LoadStringCLI("strZnackaM") + " " + dd["Id"].ToString().Trim() + " " +
                                                        StringResource.LoadStringCLI("strImportVarH5"));
                                        lstNeimportovane.Add(dd["kod"]);

                                        DataRow[] ddf = dsXML.Tables["r_dodatky"].Select("kod=" + dd["k_vety"]);
                                        foreach (DataRow dddf in ddf)
                                        {
                                            dddf["importit"] = 0;
                                            foreach (DataRow drdfv in dsVoleb.Tables["r_dodatky"].Select("kod =" + dddf["kod"])) {
                                                drdfv["vyber"] = 0;
                                            }

                                            DataRow[] df = dsXML.Tables["r_polozky"].Select("pol_dod = 'True' and k_dodatek=" + ddf[0]["kod"]);
                                            foreach (DataRow drdfc in df)
                                            {
                                                DataRow[] drStrom = dsXML.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", drdfc["kod_novy"]));
                                                if (drStrom.Length != 0)
                                                {
                                                    foreach (DataRow drstrKod in drStrom)
                                                    {
                                                            dsXML.Tables["r_strom"].Rows.Remove(drstrKod);
                                                    }
                                                }
                                                drdfc["importit"] = System.DBNull.Value;
                                            }
                                            df = dsXML.Tables["r_polozky_dod"].Select("k_dodatek=" + ddf[0]["kod"]);
                                            while (df.Length != 0)
                                            {
                                                df[0].Delete();
                                                dsXML.Tables["r_polozky_dod"].AcceptChanges();
                                                df = dsXML.Tables["r_polozky_dod"].Select("k_dodatek=" + ddf[0]["kod"]);
                                            }
                                            if (ddf[0].RowState != System.Data.DataRowState.Detached)
                                                ddf[0].Delete();
                                            if (drdx[0].RowState != System.Data.DataRowState.Detached)
                                                drdx[0].Delete();
                                        }
                                    }
                                }
                                // Deletions are committed before the item's addendum rows are
                                // looked up again.
                                dsXML.AcceptChanges();
                                vi = dsXML.Tables["r_polozky_dod"].Select("k_polozka=" + drm["kod_polozky"]);
                            }
                        }
                    }
                }
            }
            // All pending changes are committed so that the deleted rows are gone before the
            // tables are processed in this fixed order.
            dsXML.AcceptChanges();
            //smazani vsech zaznamu ve stavajicich tabulkach pokud je dany zaznam v importujicim rozpoctu oznaceny k smazani
            SmazZaznamy(dsXML.Tables["r_strom"]);
            SmazZaznamy(dsXML.Tables["r_polozky_subd"]);
            SmazZaznamy(dsXML.Tables["r_polozky_kalk"]);
            SmazZaznamy(dsXML.Tables["r_polozky_dod"]);
            SmazZaznamy(dsXML.Tables["r_kv_hodnoty"]);
            SmazZaznamy(dsXML.Tables["r_polozky"]);
            SmazZaznamy(dsXML.Tables["r_stav_dily"]);
            SmazZaznamy(dsXML.Tables["r_etapy_var"]);
            SmazZaznamy(dsXML.Tables["r_zakazky_var"]);
            SmazZaznamy(dsXML.Tables["r_milniky"]);
            SmazZaznamy(dsXML.Tables["r_vazby"]);
            SmazZaznamy(dsXML.Tables["r_popisy"]);
            SmazZaznamy(dsXML.Tables["p_preruseni"]);
            SmazZaznamy(dsXML.Tables["p_preruseni_vazby"]);
            SmazZaznamy(dsXML.Tables["hgm_fp_rozpis"]);
            SmazZaznamy(dsXML.Tables["hgm_fp_ver"]);
            SmazZaznamy(dsXML.Tables["hgm_fp_ver_rozpis"]);
            SmazZaznamy(dsXML.Tables["hgm_fp_ver_data"]);

            // The helper columns are dropped after their last use in this method, including
            // importit on every table that has it.
            dsXML.Tables["r_strom"].Columns.Remove("kod_old");
            dsXML.Tables["r_strom"].Columns.Remove("k_predch_old");
            dsXML.Tables["r_strom"].Columns.Remove("k_vety_old");
            foreach (DataTable dt in dsXML.Tables)
            {
                if (dt.Columns.Contains("importit"))
                    dt.Columns.Remove("importit");
            }
            //jsou importovany vsechny tabulky stejne pocet rows chtela by rebrik
            dsXML.Tables["r_kv_koef"].Rows.Clear();
            dsXML.Tables["r_kv_vzorce"].Rows.Clear();
            dsXML.Tables["v_nakl_objekty"].Rows.Clear();
            dsXML.Tables["v_polozky_no"].Rows.Clear();

            //snad se jeste pocita s jrbu ... ale uz se neimportuje :-(
            dsXML.Tables["r_jrbu"].Rows.Clear();
            dsXML.Tables["r_polozky_jrbu"].Rows.Clear();

            // The final commit leaves every row of the prepared dataset in the Unchanged state.
            dsXML.AcceptChanges();


        }
        #endregion
    }
}

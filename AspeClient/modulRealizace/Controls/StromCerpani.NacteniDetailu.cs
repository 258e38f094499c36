/*
 * Fills one cached tree row with the detail figures for the node it stands for, and marks the row
 * as loaded so that later calls return at once. The branch taken depends on the node type. For a
 * protocol item, it reads item data and drawdown totals from the realization and Aspe modules,
 * with separate paths for the base budget and for an addendum. For a summary protocol, it reads
 * header fields and price totals. For a stage, it reads its price sums. For the variant, it adds
 * up its loaded stages. Each branch writes into columns of the caller's DataRow, or into the
 * shared variant cache row for the variant.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared.Enums;
using C1.Win.C1Command;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.Rozpocet;
using AspeClient.modulRealizace;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene;
using static AspeSdilene.Tools;
using AspeClient.Properties;

namespace AspeClient.modulRealizace.Controls
{
    public partial class StromCerpani : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Načtení detailu do cache
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="typ_uzlu"></param>
        /// <param name="rowCache"></param>
        /// <param name="uzel"></param>
        public void NactiDetail(int kod, TYP_UZLU typ_uzlu, DataRow rowCache, TreeNode uzel, int kodZP)
        {
            // Already-loaded guard: a row whose nactenoDetailne is true is left untouched. DBNull
            // or a non-bool value falls through and the detail is loaded again.
            if (rowCache["nactenoDetailne"] != DBNull.Value && rowCache["nactenoDetailne"] is bool)
                if ((bool)rowCache["nactenoDetailne"])
                    return;

            switch (typ_uzlu)
            {
                // Both protocol item types share one path. Which sub-path runs depends on whether
                // the owning protocol row carries a parseable addendum code.
                case TYP_UZLU.ZJISTOVACI_PROTOKOL:
                case TYP_UZLU.ZJISTOVACI_PROTOKOL_DODATKU:
                    DataSet dsPolZJCache = new DataSet();

                    // Rows.Find looks up the owning protocol by its primary key in the protocol
                    // cache. The result is null when that protocol is not cached.
                    DataRow rowZP = dtCacheZjistovaciProtokoly.Rows.Find(kodZP);

                    bool _vypocitat_dod = false;
                    int _k_dodatek = -1;
                    // If rowZP is null, _vypocitat_dod stays false and _k_dodatek stays -1. If the
                    // row exists but k_dodatek is DBNull or text that does not parse, TryParse
                    // sets _k_dodatek to 0 and _vypocitat_dod to false.
                    if (rowZP != null)
                        _vypocitat_dod = int.TryParse(rowZP["k_dodatek"].ToString(), out _k_dodatek);

                    // zapocitatelne defaults to true and keeps that value when the protocol value
                    // does not parse as a bool.
                    bool zapocitatelne = true;
                    if (rowZP != null)
                    {
                        _vypocitat_dod = int.TryParse(rowZP["k_dodatek"].ToString(), out _k_dodatek);
                        bool.TryParse(rowZP["zapocitatelne"].ToString(), out zapocitatelne);
                    }

                    // Base-budget path: the protocol has no usable addendum code, so quantities
                    // come from the contract item itself.
                    if (!_vypocitat_dod)
                    {
                        DataSet ds = new DataSet();
                        bool typ_cerpani_dod = false;
                        // The empty catch keeps typ_cerpani_dod false when rowZP is null or
                        // typ_cerpani cannot be converted.
                        try { typ_cerpani_dod = Convert.ToBoolean(rowZP["typ_cerpani"]); }
                        catch { }

                        string[] poley = { "mnozstvi", "provedeno", "vymera" };
                        // The returned set is read by position: table 0 row 0 holds the item data
                        // and table 1 row 0 column 0 holds the quantity used for
                        // mn_fakturovano_akt. An empty table makes the following Rows[0] throw.
                        ds = _hlavni.modulRealizace.VratUdajeProPolozku(kod, _k_dodatek, typ_cerpani_dod);

                        DataRow rowPolZakCache = ds.Tables[0].Rows[0];

                        // Invoice and association codes are copied onto the fetched item row only
                        // when the protocol row was found.
                        if (rowZP != null)
                        {
                            rowPolZakCache["k_faktura"] = rowZP["k_faktura"];
                            rowPolZakCache["k_ZP_sdruzeni"] = rowZP["k_ZP_sdruzeni"];
                        }

                        // Item not assigned to this protocol: only unit and unit price are taken,
                        // and every quantity and price column is zeroed. The zero written to
                        // mnozstvi goes to the fetched row, not to the cache row.
                        if (!Convert.ToBoolean(rowCache["patri_ZP"]))
                        {
                            rowPolZakCache["mnozstvi"] = 0;
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["joc"]);
                            rowCache["mn_provedeno_celkem"] = 0;
                            rowCache["mn_provedeno_zbyva"] = 0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_zbyva"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;

                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_akt"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;
                            rowCache["patri_ZP"] = false;
                            rowCache["JePolZPZP"] = false;
                            rowCache["kod_polozkyZP"] = -1;
                            // The cache column typ_skupina_nadr is filled from the item's
                            // f_zpaocitavat_do_ceny value.
                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["f_zpaocitavat_do_ceny"]);
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZakCache["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;
                        }
                        else
                        {
                            // Item assigned to this protocol: budget quantity, performed quantity,
                            // order number, code and name come from the fetched item row.
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["joc"]);
                            rowCache["mnozstvi_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["mnozstvi"]);
                            rowCache["por_cislo"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["por_cislo"]).ToString();
                            rowCache["provedeno_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["provedeno"]).ToString();
                            rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["znacka"]);
                            rowCache["nazev"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["nazev"]);

                            decimal[] mnozstviCerpa = new decimal[3];
                            // The returned array replaces the one allocated above. Index 0 is used
                            // as the invoiced total and index 1 as the performed total across the
                            // contract.
                            mnozstviCerpa = _ImodulAspe.VratCerpaniNaPolozceRozpoctu(kod, KodZakazky);
                            rowCache["mn_provedeno_celkem"] = mnozstviCerpa[1];
                            // Remaining equals the item quantity minus the total so far. Example:
                            // provedeno_polozka 10 and mnozstviCerpa[1] 4 give mn_provedeno_zbyva
                            // 6.
                            rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["provedeno_polozka"] - mnozstviCerpa[1];
                            rowCache["mn_fakturovano_celkem"] = mnozstviCerpa[0];
                            rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - mnozstviCerpa[0];

                            // The current invoiced quantity is the second result table's value
                            // minus the invoiced total already drawn.
                            rowCache["mn_fakturovano_akt"] = (decimal)ds.Tables[1].Rows[0][0] - mnozstviCerpa[0];

                            // Total price equals unit price times budget quantity. Example: joc
                            // 250 and mnozstvi_polozka 4 give oc 1000.
                            rowCache["oc"] = (decimal)rowCache["joc"] * (decimal)rowCache["mnozstvi_polozka"];
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;
                            rowCache["k_zjist_protokol"] = kodZP;

                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["f_zpaocitavat_do_ceny"]);
                            rowCache["patri_ZP"] = true;
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZakCache["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;

                            // When the row is linked to a protocol item, kod is overwritten with
                            // that item's code. Later lookups that need the budget item therefore
                            // read rowCache["kod"] instead of kod.
                            if (Convert.ToBoolean(rowCache["JePolZP"]))//položka se vytiskne s vazbou na položku ZP
                            {
                                // doplnit mnozstvi;
                                kod = Convert.ToInt32(rowCache["kod_polozkyZP"]);
                                IPolozkaZP pol = _ImodulAspe.OtevriPolozkuZP(kod);
                                // The protocol item's properties supply the period quantities and
                                // prices. If they return no row, those columns keep their earlier
                                // values.
                                DataSet dsInterface = pol.VratVlastnosti();
                                if (dsInterface.Tables[0].Rows.Count != 0)
                                {
                                    DataRow row = dsInterface.Tables[0].Rows[0];

                                    // ma_vymer is true only when the measurement text is longer
                                    // than 15 characters.
                                    if (row["vymera"] != DBNull.Value && row["vymera"].ToString().Length > 15)
                                        rowCache["ma_vymer"] = true;
                                    else
                                        rowCache["ma_vymer"] = false;

                                    rowCache["mnozstvi"] = GlobalObj.VratJakoDecimalIDBnull(row["mnozstvi"]);
                                    rowCache["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(row["provedeno"]);
                                    if (row["vymera"] != DBNull.Value && row["vymera"].ToString().Length > 15)
                                        rowCache["ma_vymer"] = true;
                                    else
                                        rowCache["ma_vymer"] = false;

                                    // zaklad becomes the period invoiced price and
                                    // zaklad_provedeno becomes the total performed price,
                                    // replacing the zero written above.
                                    rowCache["cena_fakturovano_obdobi"] = GlobalObj.VratJakoDecimalIDBnull(row["zaklad"]);
                                    rowCache["cena_provedeno_celkem"] = GlobalObj.VratJakoDecimalIDBnull(row["zaklad_provedeno"]);
                                }
                                rowCache["patri_ZP"] = true;
                                rowCache["kod_polozkyZP"] = kod;

                                decimal[] cerpani = new decimal[3];
                                // Drawdown totals are fetched again using the budget item code
                                // from the cache row, not the protocol item code now held in kod.
                                cerpani = _ImodulAspe.VratCerpaniNaPolozceRozpoctu((int)rowCache["kod"], KodZakazky);
                                rowCache["mn_provedeno_celkem"] = cerpani[1];
                                rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["provedeno_polozka"] - cerpani[1];
                                rowCache["mn_fakturovano_celkem"] = cerpani[0];
                                rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - cerpani[0];

                                rowCache["mn_fakturovano_obdobi"] = rowCache["mnozstvi"];
                                rowCache["mn_provedeno_obdobi"] = rowCache["provedeno"];
                                // The percentage is guarded against a zero budget quantity and a
                                // non-decimal period quantity. Example: period 5 of budget 20
                                // gives 5 / (20 / 100) = 25.
                                if ((decimal)rowCache["mnozstvi_polozka"] != 0 && rowCache["mn_fakturovano_obdobi"] is decimal)
                                    rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)rowCache["mn_fakturovano_obdobi"] / ((decimal)rowCache["mnozstvi_polozka"] / 100);
                                else
                                    rowCache["podil_procent_cerp_mn_na_celk"] = 0;

                                rowCache["k_zjist_protokol"] = kodZP;
                                rowCache["nactenoDetailne"] = true;
                            }
                        }
                    }
                    else //pokud je nastavovací protokol vypočítáván za uzlem dodatku
                    {
                        // Addendum path: the same service call runs with the parsed addendum code
                        // and true as its third argument. Here table 1 carries typ_dodatku and
                        // table 2 carries the quantity for mn_fakturovano_akt.
                        DataSet ds = _hlavni.modulRealizace.VratUdajeProPolozku(kod, _k_dodatek, _vypocitat_dod);

                        int typDod = Convert.ToInt32(ds.Tables[1].Rows[0]["typ_dodatku"]);

                        DataRow rowPolZakCache = ds.Tables[0].Rows[0];
                        // Unassigned item: same zeroing as in the base path, but k_zjist_protokol
                        // is also set and JePolZP and kod_polozkyZP are not touched.
                        if (!Convert.ToBoolean(rowCache["patri_ZP"]))
                        {
                            rowPolZakCache["mnozstvi"] = 0;
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["joc"]);
                            rowCache["mn_provedeno_celkem"] = 0;
                            rowCache["mn_provedeno_zbyva"] = 0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_zbyva"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;

                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_akt"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;
                            rowCache["k_zjist_protokol"] = kodZP;
                            rowCache["patri_ZP"] = false;
                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["f_zpaocitavat_do_ceny"]);
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZakCache["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;
                        }
                        else
                        {
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["joc"]);
                            rowCache["mnozstvi_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["mnozstvi"]);
                            // In this path the performed quantity comes from the mnozstvi_prov
                            // column, not from provedeno.
                            rowCache["provedeno_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZakCache["mnozstvi_prov"]);
                            rowCache["por_cislo"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["por_cislo"]).ToString();
                            rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["znacka"]);
                            rowCache["nazev"] = GlobalObj.VratJakoTextIDBnull(rowPolZakCache["nazev"]);
                            // Drawdown totals come from the addendum variant of the query. Index 2
                            // of the result is used below for the current invoiced quantity.
                            decimal[] mnozstviCerpa = _ImodulAspe.VratCerpaniNaPolozceRozpoctuZDodatku(kod, _k_dodatek);
                            rowCache["mn_provedeno_celkem"] = mnozstviCerpa[1];
                            rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["provedeno_polozka"] - mnozstviCerpa[1];
                            rowCache["mn_fakturovano_celkem"] = mnozstviCerpa[0];
                            // Remaining invoiced quantity is computed only for addendum type 2.
                            // Every other type stores 0.
                            if (typDod == 2)
                                rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - mnozstviCerpa[0];
                            else
                                rowCache["mn_fakturovano_zbyva"] = 0;
                            // The current invoiced quantity is the third table's value minus
                            // element 2 of the addendum drawdown array, whereas the base path
                            // subtracts element 0.
                            rowCache["mn_fakturovano_akt"] = (decimal)ds.Tables[2].Rows[0][0] - mnozstviCerpa[2];

                            rowCache["oc"] = (decimal)rowCache["joc"] * (decimal)rowCache["mnozstvi_polozka"];
                            rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                            rowCache["cena_provedeno_celkem"] = 0;
                            rowCache["k_zjist_protokol"] = kodZP;

                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowPolZakCache["f_zpaocitavat_do_ceny"]);
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZakCache["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;

                            if (Convert.ToBoolean(rowCache["JePolZP"]))//položka se vytiskne s vazbou na položku ZP
                            {
                                // doplnit mnozstvi;
                                kod = Convert.ToInt32(rowCache["kod_polozkyZP"]);
                                IPolozkaZP pol = _ImodulAspe.OtevriPolozkuZP(kod);
                                // typDod is re-read straight from r_dodatky for this addendum
                                // code, replacing the value taken from the item query.
                                typDod = Convert.ToInt32(_ImodulAspe.VratVlastnostiZTabulky("r_dodatky",
                                                                                                        new string[] { "typ_dodatku" },
                                                                                                        "kod=" + _k_dodatek).Tables[0].Rows[0]["typ_dodatku"]);
                                string[] poley = { "mnozstvi", "provedeno", "vymera" };
                                // Select(...)[0] takes the first budget-item cache row with this
                                // item code and protocol. It throws if no such row exists.
                                DataRow rowPolZPCache = dtCachePolozkyRozpoctu.Select("kod=" + rowCache["kod"] + " and k_zjist_protokol=" + kodZP)[0];

                                //vychází z toho, že položka čerpání byla už načtena v žurnálu a nikde není uvedeno množství na dodatku
                                DataSet dsPolZPDod = _ImodulAspe.VratVlastnostiZTabulky("r_polozky_dod", new string[] { "mnozstvi", "mnozstvi_prov" }, "k_polozka=" + rowCache["kod"] + " and k_dodatek=" + _k_dodatek);

                                decimal provedeno;
                                // When the addendum has no row for the item, Rows[0] throws. A
                                // DBNull performed quantity also makes Convert.ToDecimal throw.
                                try
                                {
                                    rowPolZPCache["mnozstvi"] = dsPolZPDod.Tables[0].Rows[0]["mnozstvi"];
                                    provedeno = Convert.ToDecimal(dsPolZPDod.Tables[0].Rows[0]["mnozstvi_prov"]);
                                }
                                catch
                                {
                                    // Fallback on failure: all quantities and prices are zeroed,
                                    // the row is marked loaded, and break leaves the whole switch,
                                    // skipping the rest of this branch.
                                    rowCache["mnozstvi"] = 0;
                                    rowCache["provedeno"] = 0;
                                    rowCache["mn_provedeno_celkem"] = 0;
                                    rowCache["mn_provedeno_zbyva"] = 0;
                                    rowCache["mn_fakturovano_celkem"] = 0;
                                    rowCache["mn_fakturovano_zbyva"] = 0;
                                    rowCache["mn_fakturovano_obdobi"] = 0;
                                    rowCache["mn_provedeno_obdobi"] = 0;
                                    rowCache["oc"] = 0;
                                    // mn_fakturovano_obdobi was just set to 0, so this division
                                    // always yields 0 when it runs.
                                    if ((decimal)rowCache["mnozstvi_polozka"] != 0)
                                        rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)rowCache["mn_fakturovano_obdobi"] / ((decimal)rowCache["mnozstvi_polozka"] / 100);
                                    else
                                        rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                                    rowCache["cena_provedeno_celkem"] = 0;
                                    rowCache["patri_ZP"] = false;
                                    rowCache["k_zjist_protokol"] = kodZP;
                                    rowCache["typ_skupina_nadr"] = rowPolZPCache["typ_skupina_nadr"];
                                    rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZPCache["zapocitatelne"]);
                                    rowCache["nactenoDetailne"] = true;
                                    break;
                                }

                                // The budget quantity is the addendum quantity stored in the cache
                                // row a few lines above, but only for addendum type 2. Every other
                                // type counts it as 0.
                                if (typDod == 2)
                                    rowCache["mnozstvi_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowPolZPCache["mnozstvi"]);
                                else
                                    rowCache["mnozstvi_polozka"] = 0;
                                DataSet dsInterface;
                                // The protocol item's properties override the period quantities.
                                // If they return no row, the values set earlier stay.
                                dsInterface = pol.VratVlastnosti();
                                if (dsInterface.Tables[0].Rows.Count != 0)
                                {
                                    DataRow row = dsInterface.Tables[0].Rows[0];

                                    if (row["vymera"] != DBNull.Value && row["vymera"].ToString().Length > 15)
                                        rowCache["ma_vymer"] = true;
                                    else
                                        rowCache["ma_vymer"] = false;

                                    rowCache["mnozstvi"] = GlobalObj.VratJakoDecimalIDBnull(row["mnozstvi"]);
                                    rowCache["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(row["provedeno"]);
                                    if (row["vymera"] != DBNull.Value && row["vymera"].ToString().Length > 15)
                                        rowCache["ma_vymer"] = true;
                                    else
                                        rowCache["ma_vymer"] = false;

                                    // Unlike the base path, zaklad is copied here without DBNull
                                    // conversion, and the total performed price is not taken from
                                    // the protocol item.
                                    rowCache["cena_fakturovano_obdobi"] = row["zaklad"];
                                }
                                // provedeno is certainly assigned here, because the catch above
                                // always leaves the switch.
                                rowCache["provedeno_polozka"] = provedeno;
                                mnozstviCerpa = new decimal[3];
                                // Totals are queried again by the budget item code from the cache
                                // row, since kod now holds the protocol item code.
                                mnozstviCerpa = _ImodulAspe.VratCerpaniNaPolozceRozpoctuZDodatku((int)rowCache["kod"], _k_dodatek);
                                rowCache["mn_provedeno_celkem"] = mnozstviCerpa[1];
                                rowCache["mn_provedeno_zbyva"] = provedeno - mnozstviCerpa[1];
                                rowCache["mn_fakturovano_celkem"] = mnozstviCerpa[0];
                                if (typDod == 2)
                                    rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - mnozstviCerpa[0];
                                else
                                    rowCache["mn_fakturovano_zbyva"] = 0;

                                rowCache["mn_fakturovano_obdobi"] = rowCache["mnozstvi"];
                                rowCache["mn_provedeno_obdobi"] = rowCache["provedeno"];

                                // oc is copied from the budget-item cache row when it holds a
                                // decimal. Otherwise it is 0.
                                if (rowPolZPCache["oc"] is decimal)
                                    rowCache["oc"] = (decimal)rowPolZPCache["oc"];
                                else
                                    rowCache["oc"] = 0;
                                // Same percentage rule as above: period invoiced quantity as a
                                // share of the budget quantity, or 0 when that quantity is 0.
                                if ((decimal)rowCache["mnozstvi_polozka"] != 0)
                                    rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)rowCache["mn_fakturovano_obdobi"] / ((decimal)rowCache["mnozstvi_polozka"] / 100);
                                else
                                    rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                                // The cast fails on DBNull unit price or quantity. In that case
                                // the performed price is stored as 0.
                                try
                                {
                                    rowCache["cena_provedeno_celkem"] = (decimal)rowCache["mn_provedeno_obdobi"] * (decimal)rowPolZPCache["joc"];
                                }
                                catch
                                {
                                    rowCache["cena_provedeno_celkem"] = 0;
                                }
                                // The current invoiced quantity is copied from the budget-item
                                // cache row as it stands, replacing the value computed earlier.
                                rowCache["mn_fakturovano_akt"] = rowPolZPCache["mn_fakturovano_akt"];

                                rowCache["k_zjist_protokol"] = kodZP;
                                rowCache["typ_skupina_nadr"] = rowPolZPCache["typ_skupina_nadr"];
                                rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolZPCache["zapocitatelne"]);
                                rowCache["nactenoDetailne"] = true;
                            }
                        }
                    }

                    break;
                case TYP_UZLU.ZJISTOVACI_PROTOKOL_SOUHRNNY://k_vyr_fak, nacte se i když protokol nemá upravím vzhledu
                    // Summary protocol node: kod is the protocol code. Its header and price totals
                    // are read through the protocol object.
                    IZjistovaciProtokol zp = _ImodulAspe.OtevriZjistovaciProtokol(kod);

                    string[] polvect;
                    // The field list includes SQL expressions. isnull makes a missing
                    // zapocitatelne count as 1, and a missing invoice or association code read as
                    // 0. The teldarel_schvaleno column is requested only when TELDAREL is on.
                    if (ModulASPESpravce.TELDAREL)
                        polvect = new string[] { "znacka", "mesic", "rok", "k_vyr_fak", "k_dodatek", "k_etapa", "teldarel_schvaleno",
                                        "isnull(zapocitatelne,1) as zapocitatelne, vystaveni", "isnull(k_faktura,0) as k_faktura","isnull(k_ZP_sdruzeni,0) as k_ZP_sdruzeni"};
                    else
                        polvect = new string[] { "znacka", "mesic", "rok", "k_vyr_fak", "k_dodatek", "k_etapa", 
                                                 "isnull(zapocitatelne,1) as zapocitatelne, vystaveni", "isnull(k_faktura,0) as k_faktura","isnull(k_ZP_sdruzeni,0) as k_ZP_sdruzeni"};

                    // Only the first returned row is used. A protocol with no row makes Rows[0]
                    // throw.
                    DataSet cv = ((IPrvek)zp).VratVlastnosti(polvect);
                    DataRow row_zp = cv.Tables[0].Rows[0];

                    rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(row_zp["znacka"]);
                    // The name is the month as two digits and the year. Example: mesic 3 gives "03
                    // - " followed by the year.
                    rowCache["nazev"] = string.Format("{0} - {1}", Convert.ToInt32(row_zp["mesic"]).ToString("d2"), Convert.ToInt32(row_zp["rok"]).ToString());
                    // k_vyr_fak is stored only as a presence flag: true when the protocol has a
                    // value there.
                    rowCache["k_vyr_fak"] = row_zp["k_vyr_fak"] == DBNull.Value ? false : true;

                    #region vyčíslování ceny obsahu

                    // The first three array elements are summed as the period invoiced price.
                    // Element 3 is the total performed price.
                    decimal[] zp_od = zp.VratCerpaniNaPoloz();
                    rowCache["cena_fakturovano_obdobi"] = zp_od[0] + zp_od[1] + zp_od[2];
                    rowCache["podil_procent_cerp_mn_na_celk"] = 0;
                    rowCache["cena_provedeno_celkem"] = zp_od[3];

                    #endregion

                    rowCache["k_dodatek"] = row_zp["k_dodatek"];
                    rowCache["zapocitatelne"] = Convert.ToBoolean(row_zp["zapocitatelne"]);
                    rowCache["vystaveni"] = row_zp["vystaveni"];
                    rowCache["k_faktura"] = row_zp["k_faktura"];
                    rowCache["k_ZP_sdruzeni"] = row_zp["k_ZP_sdruzeni"];

                    #region nastavení typu čerpaní

                    DataSet ds_BuzeoDod = new DataSet();
                    int c_var = _hlavni.kodVarianty;
                    rowCache["typ_cerpani"] = typ_cerpani_dod;

                    // Addendum type is looked up only when k_dodatek holds an int. A DBNull code
                    // leaves typ_dodatku unchanged.
                    if (row_zp["k_dodatek"] is int)
                        rowCache["typ_dodatku"] = _ImodulAspe.VratHodnotu("typ_dodatku", "r_dodatky", "kod=" + row_zp["k_dodatek"]);
                    #endregion

                    if (ModulASPESpravce.TELDAREL)
                    {
                        // DBNull approval is stored as false, so the column always holds a bool
                        // when TELDAREL is on.
                        if (row_zp["teldarel_schvaleno"] != DBNull.Value)
                            rowCache["teldarel_schvaleno"] = (bool)row_zp["teldarel_schvaleno"];
                        else
                            rowCache["teldarel_schvaleno"] = false;
                    }
                    rowCache["nactenoDetailne"] = true;
                    break;
                // Stage node: nothing is loaded and the row stays unmarked when no tree node is
                // passed. The node's NODEDATA tag identifies the stage by its tree code and
                // predecessor code.
                case TYP_UZLU.ETAPA:
                    if (uzel == null)
                        break;
                    NODEDATA nd = uzel.Tag as NODEDATA;
                    IEtapa rs = _var.VratEtapu(nd.KodRStrom, nd.KodRStromPredchudce);
                    // Same price layout as for the summary protocol: elements 0 to 2 make the
                    // period invoiced price and element 3 the performed price.
                    decimal[] zp_etapa = rs.VratCerpaniNaPoloz();
                    DataTable dt = rs.SoucetCenRstrom();
                    // The stage's total price comes from its price-sum table. DBNull is stored as
                    // 0.
                    rowCache["oc"] = dt.Rows[0]["cena_kc"] == DBNull.Value ? 0 : (decimal)dt.Rows[0]["cena_kc"];
                    rowCache["cena_fakturovano_obdobi"] = zp_etapa[0] + zp_etapa[1] + zp_etapa[2];
                    rowCache["cena_provedeno_celkem"] = zp_etapa[3];
                    #region zaznačení obdobného typu dle typu uzlu
                    // Investor and supplier codes are copied onto the row so the stage row carries
                    // them.
                    rowCache["k_investor"] = rs.VratVlastnost("k_investor");
                    rowCache["k_dodavatel"] = rs.VratVlastnost("k_dodavatel");
                    #endregion
                    rowCache["nactenoDetailne"] = true;
                    break;
                // Variant node: the passed row is replaced by the single variant cache row. Totals
                // are rebuilt from the stages directly under the first root node.
                case TYP_UZLU.VARIANTA:
                    // moznost delat pro menu, kde se bere 2 uroven zpet
                    // byl doplnen nacteni ceny variany pro souhrnne menu na variantu
                    TreeNode uzelV = treeView1.Nodes[0];
                    rowCache = dtCacheVarianta.Rows[0];

                    // The three totals are reset to 0 before summing, so repeated loads do not
                    // double them.
                    rowCache["cena_fakturovano_obdobi"] = 0;
                    rowCache["cena_provedeno_celkem"] = 0;
                    
                    rowCache["oc"] = 0;
                    for (int i = 0; i < uzelV.Nodes.Count; i++)
                    {
                        NODEDATA nd2 = uzelV.Nodes[i].Tag as NODEDATA;
                        if (nd2.TypDatUzlu == TYP_UZLU.ETAPA)
                        {
                            if (nd2.TypDatUzlu == TYP_UZLU.ETAPA)
                            {
                                // Each stage child is found by its code in the object cache and
                                // loaded through the node-based overload first if needed, so its
                                // totals exist before they are added.
                                DataRow rowPolZakCacheV = dtCacheObjekty.Rows.Find(nd2.kod);
                                if (!(bool)rowPolZakCacheV["nactenoDetailne"])
                                {
                                    NactiDetail(uzelV.Nodes[i], rowPolZakCacheV);
                                }
                                // A failed cast on any child value is swallowed. That child then
                                // adds only the sums completed before the failure.
                                try
                                {
                                    rowCache["cena_fakturovano_obdobi"] = (decimal)rowCache["cena_fakturovano_obdobi"] + (decimal)rowPolZakCacheV["cena_fakturovano_obdobi"];
                                    rowCache["cena_provedeno_celkem"] = (decimal)rowCache["cena_provedeno_celkem"] + (decimal)rowPolZakCacheV["cena_provedeno_celkem"];
                                    rowCache["oc"] = (decimal)rowCache["oc"] + (decimal)rowPolZakCacheV["oc"];
                                }
                                catch { ; }
                            }
                        }
                    }
                    // Only the variant cache row is marked loaded, which is the row the passed
                    // reference now points to.
                    rowCache["nactenoDetailne"] = true;
                    break;
                // Nodes without a description load nothing and are not marked, so every call
                // passes through here again.
                case TYP_UZLU.NEPOPISUJE:
                    break;
            }
        }
    }
}

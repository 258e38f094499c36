/*
 * Fills a cached DataRow for one tree node with quantities, prices and flags read through the
 * server interfaces, picking the calculation by node type and, for item nodes, by whether the
 * owning protocol carries a parsable k_dodatek. The paths that load data set nactenoDetailne, so
 * later calls for the same row return at once. The VARIANTA case totals the ETAPA rows under the
 * root node and loads their detail first when needed. Init must run before the tab handlers:
 * leaving the tab saves pending edits and remembers the selected node, and entering it rebuilds
 * the tree when the selection changed, then refreshes whichever right-hand grid is showing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeServer;
using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;
using Microsoft.Win32;
using AspeClient.modulRealizace;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;
using AspeClient.modulAspe.Komponenty;
using AspeSdilene.Enums;

namespace AspeClient.modulRealizace.Controls {
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl, AspeClient.modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu {

        //***************************************************************
        public void NactiDetail(int kod, TYP_UZLU typ_uzlu, DataRow rowCache, TreeNode uzel) {
            // Acts as a load-once guard. Only a Boolean true in nactenoDetailne skips the work;
            // DBNull or any non-Boolean value falls through and the row is loaded again.
            if (rowCache["nactenoDetailne"] != System.DBNull.Value && rowCache["nactenoDetailne"] is Boolean) {
                if ((Boolean)rowCache["nactenoDetailne"]) return; // jiz nacteno
            }
            // Every "break" inside a case leaves the switch and so ends the method. The early
            // breaks for items outside the ZP therefore skip all the calculations further down.
            switch (typ_uzlu) {
                case TYP_UZLU.DODAVATEL:
                case TYP_UZLU.POLOZKA_ROZPOCTU_ZP:
                    DataSet dsVR = new DataSet();
                    // The protocol key comes from the cached row, so item rows must already carry
                    // k_zjist_protokol before their detail is loaded.
                    int k_zjist_protokol = Convert.ToInt32(rowCache["k_zjist_protokol"]);
                    DataRow rowDodSmlouva = dtCacheZjistovaciProtokoly.Rows.Find(k_zjist_protokol);
                    Boolean jeDodavatelskaSml = false;
                    int k_dodatek = -1;
                    // jeDodavatelskaSml is true only when the protocol's k_dodatek parses as an
                    // integer; DBNull fails the parse. If no protocol row is found, k_dodatek
                    // stays -1, jeDodavatelskaSml stays false, and the standard path is used.
                    if (rowDodSmlouva != null) jeDodavatelskaSml = Int32.TryParse(rowDodSmlouva["k_dodatek"].ToString(), out k_dodatek);
                    Boolean zapocitatelne = true;
                    if (rowDodSmlouva != null) {
                        jeDodavatelskaSml = Int32.TryParse(rowDodSmlouva["k_dodatek"].ToString(), out k_dodatek);
                        Boolean.TryParse(rowDodSmlouva["zapocitatelne"].ToString(), out zapocitatelne);
                        // Copies the protocol's invoice and association keys into the item row.
                        // The non-ZP branch below overwrites both with 0.
                        rowCache["k_faktura"] = rowDodSmlouva["k_faktura"];
                        rowCache["k_ZP_sdruzeni"] = rowDodSmlouva["k_ZP_sdruzeni"];
                    }
                    if (!jeDodavatelskaSml) {//pro standardni zjistovaci protokoly
                        // The code relies on table 0, row 0 for the item fields and on table 1,
                        // row 0, column 0 for the quantity used by mn_fakturovano_akt. An empty
                        // table 0 throws here.
                        dsVR = _hlavni.modulRealizace.VratUdajeProPolozku(kod, k_dodatek, typ_cerpani_dod);
                        DataRow rowVR = dsVR.Tables[0].Rows[0];
                        // For an item that does not belong to the ZP, only mj, joc and the type
                        // flags are kept. All quantity and price columns are zeroed, and the row
                        // is marked loaded.
                        if (!Convert.ToBoolean(rowCache["patri_ZP"])) {
                            rowVR["mnozstvi"] = 0; // protoze polozka nepatri k ZP a jelikos tabulka r_polozky nemuze mit zaznam jako r_polozky_dod, musi se tato hodnota nastavit na nulu, protoze je naplnena mnozstvim z r_polozky_dod pro ZP a dodatek
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowVR["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["joc"]);
                            rowCache["mn_provedeno_celkem"] = 0;
                            rowCache["mn_provedeno_zbyva"] = 0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_zbyva"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            rowCache["cena_provedeno_celkem"] = (decimal)0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_akt"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            rowCache["cena_provedeno_celkem"] = (decimal)0;
                            rowCache["patri_ZP"] = false;
                            rowCache["JePolZP"] = false;
                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowVR["f_zpaocitavat_do_ceny"]);
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowVR["zapocitatelne"]);
                            rowCache["k_faktura"] = 0;
                            rowCache["k_ZP_sdruzeni"] = 0;
                            rowCache["nactenoDetailne"] = true;
                            break;
                        }
                        rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowVR["mj"]);
                        rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["joc"]);
                        rowCache["mnozstvi_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["mnozstvi"]);
                        rowCache["por_cislo"] = GlobalObj.VratJakoIntIDBnull(rowVR["por_cislo"]).ToString();
                        rowCache["provedeno_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["provedeno"]).ToString();
                        rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(rowVR["znacka"]);
                        rowCache["nazev"] = GlobalObj.VratJakoTextIDBnull(rowVR["nazev"]);
                        decimal[] retval = new decimal[3];
                        // The code treats index 0 of the result as the quantity invoiced so far
                        // and index 1 as the quantity executed so far.
                        retval = _ImodulAspe.VratCerpaniNaPolozceRozpoctu(kod, KodZakazky);
                        rowCache["mn_provedeno_celkem"] = retval[1];
                        // Gives the remaining executed quantity. For example, provedeno_polozka 50
                        // with 20 already executed gives 30.
                        rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["provedeno_polozka"] - retval[1];
                        rowCache["mn_fakturovano_celkem"] = retval[0];
                        rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - retval[0];
                        // Takes the quantity from table 1 of the server result and subtracts the
                        // amount already invoiced.
                        rowCache["mn_fakturovano_akt"] = (decimal)dsVR.Tables[1].Rows[0][0] - retval[0];
                        // Gives the total price of the item. For example, joc 250 times
                        // mnozstvi_polozka 4 gives 1000.
                        rowCache["oc"] = (decimal)rowCache["joc"] * (decimal)rowCache["mnozstvi_polozka"];
                        rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                        rowCache["cena_provedeno_celkem"] = (decimal)0;
                        rowCache["k_zjist_protokol"] = k_zjist_protokol;
                        rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowVR["f_zpaocitavat_do_ceny"]);
                        rowCache["patri_ZP"] = true;
                        rowCache["zapocitatelne"] = Convert.ToBoolean(rowVR["zapocitatelne"]);
                        rowCache["nactenoDetailne"] = true;
                        // The row stands for an item inside the ZP. Its own amounts for this
                        // protocol are read from the ZP item via kod_polozkyZP, and kod is
                        // overwritten with that key.
                        if (Convert.ToBoolean(rowCache["JePolZP"])) {// je polozkou uvnitr ZP
                            kod = Convert.ToInt32(rowCache["kod_polozkyZP"]);
                            IPolozkaZP objR_Polozka_ZP = _ImodulAspe.OtevriPolozkuZP(kod);
                            string[] vlastnosti = new string[] { "mnozstvi", "provedeno","vymera" };
                            DataSet polozkaDs = (objR_Polozka_ZP as IPrvek).VratVlastnosti(vlastnosti);
                            // When the ZP item returns no row, the node is marked loaded and keeps
                            // only the budget-item values set above.
                            if (polozkaDs.Tables[0].Rows.Count != 0) {
                                DataRow polozkaRow = polozkaDs.Tables[0].Rows[0];
                                // ma_vymer flags whether a vymera text is present. The same test
                                // is repeated after the quantities are copied and gives the same
                                // result.
                                if (polozkaRow["vymera"] != System.DBNull.Value && polozkaRow["vymera"].ToString().Length > 15) {//neni to jen CDATA blok, to je 15 znaku
                                    rowCache["ma_vymer"] = true; 
                                }
                                else  rowCache["ma_vymer"] = false;
                                rowCache["mnozstvi"] = GlobalObj.VratJakoDecimalIDBnull(polozkaRow["mnozstvi"]);
                                rowCache["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(polozkaRow["provedeno"]);
                                if (polozkaRow["vymera"] != System.DBNull.Value && polozkaRow["vymera"].ToString().Length > 15) {//neni to jen CDATA blok, to je 15 znaku
                                    rowCache["ma_vymer"] = true; 
                                }
                                else  rowCache["ma_vymer"] = false;
                            }
                            else {
                                rowCache["nactenoDetailne"] = true; 
                                break;
                            }
                            decimal[] vysl = new decimal[3];
                            // kod now holds the ZP item key, so the budget item is addressed again
                            // through the cached "kod" column.
                            vysl = _ImodulAspe.VratCerpaniNaPolozceRozpoctu((int)rowCache["kod"], KodZakazky);
                            rowCache["mn_provedeno_celkem"] = vysl[1];
                            rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - vysl[1];
                            rowCache["mn_fakturovano_celkem"] = vysl[0];
                            rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - vysl[0];
                            rowCache["mn_fakturovano_obdobi"] = rowCache["mnozstvi"];
                            rowCache["mn_provedeno_obdobi"] = rowCache["provedeno"];
                            // Avoids dividing by zero. For example, 30 invoiced this period
                            // against mnozstvi_polozka 120 gives 30 / (120 / 100) = 25 percent.
                            if ((decimal)rowCache["mnozstvi_polozka"] != 0 && kod != -1) {
                                rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)rowCache["mn_fakturovano_obdobi"] / ((decimal)rowCache["mnozstvi_polozka"] / 100);
                            }
                            else rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            // Prices this period's executed quantity at the unit price. For
                            // example, 3 times joc 250 gives 750.
                            rowCache["cena_provedeno_celkem"] = GlobalObj.VratJakoDecimalIDBnull(rowCache["mn_provedeno_obdobi"]) * (decimal)rowCache["joc"];
                            rowCache["k_zjist_protokol"] = k_zjist_protokol;
                            rowCache["nactenoDetailne"] = true;
                        }
                    }
                    else {//pro dodavtelske zjistovaci protokoly
                        // This path runs for protocols bound to a dodatek. Table 1 supplies
                        // typ_dodatku, and table 2, row 0, column 0 supplies the quantity used for
                        // mn_fakturovano_akt.
                        dsVR = _hlavni.modulRealizace.VratUdajeProPolozku(kod, k_dodatek, jeDodavatelskaSml);
                        int typDodatku = Convert.ToInt32(dsVR.Tables[1].Rows[0]["typ_dodatku"]);
                        DataRow rowVR = dsVR.Tables[0].Rows[0];
                        // Applies the same zeroing as in the standard path. Here k_zjist_protokol
                        // is also written back, and JePolZP is left untouched.
                        if (!Convert.ToBoolean(rowCache["patri_ZP"])) {
                            rowVR["mnozstvi"] = 0; // protoze polozka nepatri k ZP a jelikos tabulka r_polozky nemuze mit zaznam jako r_polozky_dod, musi se tato hodnota nastavit na nulu, protoze je naplnena mnozstvim z r_polozky_dod pro ZP a dodatek
                            rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowVR["mj"]);
                            rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["joc"]);
                            rowCache["mn_provedeno_celkem"] = 0;
                            rowCache["mn_provedeno_zbyva"] = 0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_zbyva"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            rowCache["cena_provedeno_celkem"] = (decimal)0;
                            rowCache["mn_fakturovano_celkem"] = 0;
                            rowCache["mn_fakturovano_akt"] = 0;
                            rowCache["oc"] = 0;
                            rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            rowCache["cena_provedeno_celkem"] = (decimal)0;
                            rowCache["k_zjist_protokol"] = k_zjist_protokol;
                            rowCache["patri_ZP"] = false;
                            rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowVR["f_zpaocitavat_do_ceny"]);
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowVR["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;
                            break;
                        }
                        rowCache["mj"] = GlobalObj.VratJakoTextIDBnull(rowVR["mj"]);
                        rowCache["joc"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["joc"]);
                        rowCache["mnozstvi_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["mnozstvi"]);
                        rowCache["provedeno_polozka"] = GlobalObj.VratJakoDecimalIDBnull(rowVR["mnozstvi_prov"]);
                        rowCache["por_cislo"] = GlobalObj.VratJakoIntIDBnull(rowVR["por_cislo"]).ToString();
                        rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(rowVR["znacka"]);
                        rowCache["nazev"] = GlobalObj.VratJakoTextIDBnull(rowVR["nazev"]);
                        // Reads the item's totals within the dodatek. Index 0 is the invoiced
                        // quantity and index 1 the executed quantity, and index 2 is subtracted
                        // for mn_fakturovano_akt.
                        decimal[] vl = _ImodulAspe.VratCerpaniNaPolozceRozpoctuZDodatku(kod, k_dodatek);
                        rowCache["mn_provedeno_celkem"] = vl[1];
                        rowCache["mn_provedeno_zbyva"] = (decimal)rowCache["provedeno_polozka"] - vl[1];
                        rowCache["patri_ZP"] = true;
                        rowCache["mn_fakturovano_celkem"] = vl[0];
                        // Only dodatek type 2 keeps a remaining invoiced quantity; for every other
                        // type it is 0.
                        if (typDodatku == 2)//typ je vicepraci, ostatni typy dodatku faktury nemaji
                            rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - vl[0];
                        else rowCache["mn_fakturovano_zbyva"] = 0;
                        rowCache["mn_fakturovano_akt"] = (decimal)dsVR.Tables[2].Rows[0][0] - vl[2]; 
                        rowCache["oc"] = (decimal)rowCache["joc"] * (decimal)rowCache["mnozstvi_polozka"];
                        rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                        rowCache["cena_provedeno_celkem"] = (decimal)0;
                        rowCache["k_zjist_protokol"] = k_zjist_protokol;
                        rowCache["typ_skupina_nadr"] = GlobalObj.VratJakoIntIDBnull(rowVR["f_zpaocitavat_do_ceny"]);
                        rowCache["zapocitatelne"] = Convert.ToBoolean(rowVR["zapocitatelne"]);
                        rowCache["nactenoDetailne"] = true;
                        // Handles an item inside a ZP of a dodatek protocol. Most values come from
                        // the cached budget-item row and from r_polozky_dod, not from the server
                        // result above.
                        if (Convert.ToBoolean(rowCache["JePolZP"])) {
                            kod = Convert.ToInt32(rowCache["kod_polozkyZP"]);
                            IPolozkaZP objR_Polozka_ZP = _ImodulAspe.OtevriPolozkuZP(kod);
                            // Reads typ_dodatku again straight from r_dodatky for this k_dodatek;
                            // the rest of this block relies on that value.
                            typDodatku = Convert.ToInt32(_ImodulAspe.VratVlastnostiZTabulky("r_dodatky", new string[] { "typ_dodatku" }, "kod=" + k_dodatek).Tables[0].Rows[0]["typ_dodatku"]);
                            string[] vlastnosti = new string[] { "mnozstvi", "provedeno", "vymera" };
                            // Expects a budget-item cache row for the same kod and protocol. With
                            // no match, indexing the empty result with [0] throws.
                            DataRow rowPolCache = dtCachePolozkyRozpoctu.Select("kod=" + rowCache["kod"] + " and k_zjist_protokol=" + k_zjist_protokol)[0];
                            // Looks up the planned and executed quantities of this item within the
                            // dodatek.
                            DataSet dsPolDodSml = _ImodulAspe.VratVlastnostiZTabulky("r_polozky_dod", new string[] { "mnozstvi", "mnozstvi_prov" }, "k_polozka=" + rowCache["kod"] + " and k_dodatek=" + k_dodatek);
                            decimal mn_provedeno = 0;
                            // If no r_polozky_dod row exists, or mnozstvi_prov is DBNull, the
                            // exception is swallowed and mn_provedeno stays 0. If only
                            // mnozstvi_prov is missing, mnozstvi has already been copied by then.
                            try {
                                rowPolCache["mnozstvi"] = dsPolDodSml.Tables[0].Rows[0]["mnozstvi"];
                                mn_provedeno = Convert.ToDecimal(dsPolDodSml.Tables[0].Rows[0]["mnozstvi_prov"]);
                            }
                            catch { }
                            // Any dodatek type other than 2 zeroes mnozstvi_polozka. This also
                            // makes the percentage at the share calculation below 0.
                            if (typDodatku == 2) {//typ je vicepraci
                            }
                            else {
                                rowCache["mnozstvi_polozka"] = 0;
                            }
                            // Calls VratVlastnosti without a column list; the code then reads
                            // vymera, mnozstvi, provedeno and zaklad from the result.
                            DataSet polozkaDs = objR_Polozka_ZP.VratVlastnosti();
                            if (polozkaDs.Tables[0].Rows.Count != 0) {
                                DataRow polozkaRow = polozkaDs.Tables[0].Rows[0];
                                if (polozkaRow["vymera"] != System.DBNull.Value && polozkaRow["vymera"].ToString().Length > 15) {//neni to jen CDATA blok, to je 15 znaku
                                    rowCache["ma_vymer"] = true; 
                                }
                                else  rowCache["ma_vymer"] = false;
                                rowCache["mnozstvi"] = GlobalObj.VratJakoDecimalIDBnull(polozkaRow["mnozstvi"]);
                                rowCache["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(polozkaRow["provedeno"]);
                                if (polozkaRow["vymera"] != System.DBNull.Value && polozkaRow["vymera"].ToString().Length > 15) {//neni to jen CDATA blok, to je 15 znaku
                                    rowCache["ma_vymer"] = true; 
                                }
                                else  rowCache["ma_vymer"] = false;
                                // zaklad of the ZP item becomes this period's invoiced price for
                                // the node.
                                rowCache["cena_fakturovano_obdobi"] = polozkaRow["zaklad"];
                            }
                            // Replaces the executed quantity read earlier with the r_polozky_dod
                            // value, or with 0 when the lookup above failed.
                            rowCache["provedeno_polozka"] = mn_provedeno;
                            if (typDodatku == 2) {//typ je vicepraci
                                rowCache["mn_fakturovano_zbyva"] = (decimal)rowCache["mnozstvi_polozka"] - vl[0];
                            }
                            else {
                                rowCache["mn_fakturovano_zbyva"] = 0;
                            }
                            rowCache["mn_fakturovano_obdobi"] = rowCache["mnozstvi"];
                            rowCache["mn_provedeno_obdobi"] = rowCache["provedeno"];
                            // Takes the total price from the cached budget-item row when it holds
                            // a decimal, otherwise uses 0.
                            if (rowPolCache["oc"] is Decimal) {
                                rowCache["oc"] = (decimal)rowPolCache["oc"];
                            }
                            else
                                rowCache["oc"] = 0;
                            if ((decimal)rowCache["mnozstvi_polozka"] != 0) {
                                rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)rowCache["mn_fakturovano_obdobi"] / ((decimal)rowCache["mnozstvi_polozka"] / 100);
                            }
                            else rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                            // Any failed cast, for example a DBNull joc in the budget-item row,
                            // makes the price 0 instead of aborting the load.
                            try {
                                rowCache["cena_provedeno_celkem"] = ((decimal)rowCache["mn_provedeno_obdobi"] * (decimal)rowPolCache["joc"]);
                            }
                            catch {
                                rowCache["cena_provedeno_celkem"] = 0;
                            }
                            // mn_fakturovano_akt, typ_skupina_nadr and zapocitatelne are copied
                            // from the budget-item cache row, replacing the values computed above.
                            rowCache["mn_fakturovano_akt"] = rowPolCache["mn_fakturovano_akt"];
                            rowCache["k_zjist_protokol"] = k_zjist_protokol;
                            rowCache["typ_skupina_nadr"] = rowPolCache["typ_skupina_nadr"];
                            rowCache["zapocitatelne"] = Convert.ToBoolean(rowPolCache["zapocitatelne"]);
                            rowCache["nactenoDetailne"] = true;
                        }
                    }

                    break;
                case TYP_UZLU.ZJISTOVACI_PROTOKOL:
                    // Opens the protocol by kod and reads its header columns. The TELDAREL flag
                    // adds teldarel_schvaleno to the column list.
                    IZjistovaciProtokol zp = _ImodulAspe.OtevriZjistovaciProtokol(kod);
                    string[] vlast;
                    // The column list is built as raw SQL expressions. isnull supplies defaults,
                    // so "zapocitatelne" defaults to 1 and the link keys default to 0. The
                    // "teldarel_schvaleno" column is requested only when TELDAREL is on.
                    if (ModulASPESpravce.TELDAREL)
                        vlast = new string[] {"znacka","mesic","rok","k_vyr_fak","k_dodatek","k_etapa","teldarel_schvaleno"
                            ,"isnull(zapocitatelne,1) as zapocitatelne, vystaveni, isnull(k_faktura,0) as k_faktura , isnull(k_zp_sdruzeni,0) as k_zp_sdruzeni"};
                    else 
                        vlast = new string[] {"znacka","mesic","rok","k_vyr_fak","k_dodatek","k_etapa"
                            ,"isnull(zapocitatelne,1) as zapocitatelne, vystaveni , isnull(k_faktura,0) as k_faktura, isnull(k_zp_sdruzeni,0) as k_zp_sdruzeni"};
                    DataSet ds = ((IPrvek)zp).VratVlastnosti(vlast);
                    // Requires the protocol to return a row; an empty table throws here.
                    DataRow row = ds.Tables[0].Rows[0];
                    rowCache["znacka"] = GlobalObj.VratJakoTextIDBnull(row["znacka"]);
                    // Builds the node name from the month, padded to two digits, and the year. For
                    // example, mesic 3 gives "03", followed by " - " and rok.
                    rowCache["nazev"] = String.Format("{0} - {1}", Convert.ToInt32(row["mesic"]).ToString("d2"), Convert.ToInt32(row["rok"]).ToString());
                    // Stores a flag saying whether k_vyr_fak holds a value, not the key itself.
                    rowCache["k_vyr_fak"] = (row["k_vyr_fak"] == System.DBNull.Value) ? false : true;
                    // The code adds the first three values as the invoiced price for the period
                    // and takes index 3 as the executed price.
                    decimal[] cerpani = zp.VratCerpaniNaPoloz();
                    rowCache["cena_fakturovano_obdobi"] = cerpani[0] + cerpani[1] + cerpani[2];
                    rowCache["podil_procent_cerp_mn_na_celk"] = (decimal)0;
                    rowCache["cena_provedeno_celkem"] = cerpani[3];
                    rowCache["k_dodatek"] = row["k_dodatek"];
                    // Any value that is not a Boolean defaults zapocitatelne to true.
                    rowCache["zapocitatelne"] = (row["zapocitatelne"] is Boolean) ? Convert.ToBoolean(row["zapocitatelne"]) : true;
                    rowCache["vystaveni"] = row["vystaveni"];
                    rowCache["k_faktura"] = row["k_faktura"];
                    rowCache["k_ZP_sdruzeni"] = row["k_ZP_sdruzeni"];
                    DataSet dsNaRS = new DataSet();
                    int kZakazky = _hlavni.kodZakazky;
                    // Copies the control's current typ_cerpani_dod into the row.
                    rowCache["typ_cerpani"] = typ_cerpani_dod;
                    // typ_dodatku is looked up only when k_dodatek is an Int32; otherwise the
                    // cached value is left unchanged.
                    if (row["k_dodatek"] is Int32) {
                        rowCache["typ_dodatku"] = _ImodulAspe.VratHodnotu("typ_dodatku", "r_dodatky", "kod=" + row["k_dodatek"]);
                    }
                    // Must match the column list built above, because teldarel_schvaleno exists in
                    // the result only when TELDAREL is on. DBNull is stored as false.
                    if (ModulASPESpravce.TELDAREL) {
                        if (!(row["teldarel_schvaleno"] == DBNull.Value)) rowCache["teldarel_schvaleno"] = (Boolean)row["teldarel_schvaleno"];
                        else rowCache["teldarel_schvaleno"] = false;
                    }
                    rowCache["nactenoDetailne"] = true;
                    break;
                case TYP_UZLU.ETAPA:
                    // An ETAPA needs its tree node for the Tag data. Without one, nothing is
                    // loaded and nactenoDetailne stays unset, so a later call tries again.
                    if (uzel == null)
                        break;
                    NODEDATA data1 = uzel.Tag as NODEDATA;
                    // The etapa is resolved from the node's KodRStrom and KodRStromPredchudce
                    // through _var.
                    IEtapa objEtapa = _var.VratEtapu(data1.KodRStrom, data1.KodRStromPredchudce);
                    decimal[] cerpaniEtapa = objEtapa.VratCerpaniNaPoloz();
                    DataTable dtNaRS = ((IRstrom)objEtapa).SoucetCenRstrom();
                    // The total price is the cena_kc sum over the etapa's tree, with DBNull
                    // treated as 0.
                    if (!(dtNaRS.Rows[0]["cena_kc"] == System.DBNull.Value)) rowCache["oc"] = (decimal)dtNaRS.Rows[0]["cena_kc"];
                    else rowCache["oc"] = (decimal)0;
                    // Uses the same split of the drawdown array as the protocol case: the first
                    // three values are summed and index 3 is the executed price.
                    rowCache["cena_fakturovano_obdobi"] = cerpaniEtapa[0] + cerpaniEtapa[1] + cerpaniEtapa[2];
                    rowCache["cena_provedeno_celkem"] = cerpaniEtapa[3];
                    rowCache["k_investor"] = ((IRstrom)objEtapa).VratVlastnost("k_investor");
                    rowCache["k_dodavatel"] = ((IRstrom)objEtapa).VratVlastnost("k_dodavatel");
                    rowCache["nactenoDetailne"] = true;
                    break;
                case TYP_UZLU.VARIANTA:
                    // Works only from the root node and its direct children. The rowCache argument
                    // is replaced by the single variant cache row.
                    TreeNode nodeZakazka = treeView1.Nodes[0];
                    rowCache = dtCacheVarianta.Rows[0];
                    // Resets the three totals to 0 before summing, so repeated loads do not add up
                    // twice.
                    rowCache["cena_fakturovano_obdobi"] = (decimal)0;
                    rowCache["cena_provedeno_celkem"] = (decimal)0;
                    rowCache["oc"] = (decimal)0;
                    for (int i = 0; i < nodeZakazka.Nodes.Count; i++) {
                        NODEDATA data = nodeZakazka.Nodes[i].Tag as NODEDATA;
                        if (data.TypDatUzlu == TYP_UZLU.ETAPA) {
                            // Expects each ETAPA node to have a loaded cache row in
                            // dtCacheObjekty, keyed by the node's kod. An unloaded one is filled
                            // first through the overload that takes the node and row.
                            DataRow rowCacheObjekt = dtCacheObjekty.Rows.Find(data.kod);
                            if (!(Boolean)rowCacheObjekt["nactenoDetailne"]) {
                                NactiDetail(nodeZakazka.Nodes[i], rowCacheObjekt);
                            }
                            // A failed cast, for example a DBNull total in a child row, skips the
                            // rest of that child's additions. Totals already added for that child
                            // stay in place.
                            try {
                                rowCache["cena_fakturovano_obdobi"] = (decimal)rowCache["cena_fakturovano_obdobi"] + (decimal)rowCacheObjekt["cena_fakturovano_obdobi"];
                                rowCache["cena_provedeno_celkem"] = (decimal)rowCache["cena_provedeno_celkem"] + (decimal)rowCacheObjekt["cena_provedeno_celkem"];
                                rowCache["oc"] = (decimal)rowCache["oc"] + (decimal)rowCacheObjekt["oc"];
                            }
                            catch { }
                        }
                    }
                    rowCache["nactenoDetailne"] = true;
                    break;
                // Nothing is loaded for ZAKAZKA and SD nodes, and their nactenoDetailne is left as
                // it was.
                case TYP_UZLU.ZAKAZKA:
                    break;
                case TYP_UZLU.SD:
                    break;
            }
        }
        
        /// <summary>
        /// Must be called before the tab handlers, because BylProvedenEnterZalozky does nothing
        /// while _hlavni is null. Init also registers the event handlers and copies the period type
        /// from the host.
        /// </summary>
        public void Init(modulRealizaceControl hlavni)
        {
            _hlavni = hlavni;
            _LastEditVar = null;
            UdalostiRegister();
            typ_Obdobi_Cerpani = _hlavni.NastavTypObdobiCerpani;
            ((Control)_hlavni.wfButton).Visible = false;
        }
        /// <summary>
        /// Disposes the designer components container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Kod vytvořený Návrhářem komponent

        /// <summary>
        /// Builds the tree view. OwnerDrawAll makes treeView1_DrawNode paint every node at a fixed
        /// height of 24. The expand, collapse, select and mouse events are routed to the handlers
        /// of this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StromCerpani));
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeView1 = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView1.FullRowSelect = true;
            this.treeView1.ItemHeight = 24;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.treeView1.ShowLines = false;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.OnStartExpandAll += new TreeViewScroll.StartExpandAll(this.treeView1_OnStartExpandAll);
            this.treeView1.OnEndExpandAll += new TreeViewScroll.EndExpandAll(this.treeView1_OnEndExpandAll);
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // StromCerpani
            // 
            this.Controls.Add(this.treeView1);
            this.Name = "StromCerpani";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Metody spravy UI
        /// <summary>
        /// Remembers the selected node so the next tab entry can tell whether the selection
        /// changed. Pending edits in ucVar are saved before the tab is left.
        /// </summary>
        public void BylProvedenLeaveZalozky() {
            LastCerpaniNode = treeView1.SelectedNode;
            if (_hlavni.ucVar._boolJeZmena )
                this.SaveAktual(true, true);
            staryParent = null;
        }

        /// <summary>
        /// Returns early until Init has set _hlavni.
        /// </summary>
        public void BylProvedenEnterZalozky(bool startModulu) {
            if (_hlavni == null)
                return;
            // A changed or missing remembered node clears both right-hand panels and rebuilds the
            // tree, then drops the selection so the first root node is chosen below.
            if (treeView1.SelectedNode != LastCerpaniNode || LastCerpaniNode == null) {
                _hlavni.tabPageVpravo_Udaje.Controls.Clear();
                _hlavni.tabPageSynchroSeznamGrid.Controls.Clear();
                NactiStrom();
                treeView1.SelectedNode = null;
            }

            // Setting SelectedNode raises AfterSelect by itself. When the selection already
            // exists, the handler is called by hand instead, except on module start.
            if (treeView1.SelectedNode == null) {
                if (treeView1.Nodes.Count > 0) {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                    LastCerpaniNode = treeView1.SelectedNode;
                }
            }
            else
                if (!startModulu)
                treeView1_AfterSelect(this,
                     new TreeViewEventArgs(treeView1.SelectedNode, TreeViewAction.Unknown));
            // Only the grid on the visible tab is refreshed: the synchro grid is inserted and
            // filled, or the list grid is built for the selected node.
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid) {
                VlozSynchroGrid();
                NastavSynchroData();
            }
            if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageVpravo_Seznam) {
                NastavXGrid(treeView1.SelectedNode);
            }
        }

        
        /// <summary>
        /// Runs when not blocked and when the synchro tab is shown or the protocol control asks for
        /// a refresh after saving. The first visible node index is passed so the grid can line up
        /// with the tree's scroll position.
        /// </summary>
        public void NastavSynchroData() {
            if (!_boolBlokujSynchroGrid)
                if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.tabPageSynchroSeznamGrid || (ucZjistovaciProkol != null && ucZjistovaciProkol._RefreshPolozkyPoSave)) {
                    if (ucSynchroSeznam != null) {
                        ucSynchroSeznam.AktualizujGrid2(VytvorSeznamJenUzlu(), dsTreeCache, _var, getFirstVisibleNodeIndex());
                        TreeNode nd = treeView1.SelectedNode; 
                    }
                }
        }

        /// <summary>
        /// Removes the cached rows of all tables in dsTreeCache while keeping their schema. A null
        /// dataset is skipped.
        /// </summary>
        public void VycistitData() {
            if(dsTreeCache!=null)
                dsTreeCache.Clear();
        }
        #endregion
    }
}

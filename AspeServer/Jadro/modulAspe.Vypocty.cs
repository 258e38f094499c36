/*
 * Prepares the KV and SR calculation datasets. The Nacti methods copy structure items (POL rows)
 * and their formula texts from database tables into the dataset. The Napln methods rebuild
 * r_kv_koef or r_sr_koef with the coefficient rows that each formula needs. They walk from a start
 * node up through ETAPA nodes by k_predch_strom to the ZAKAZKA node, and they import a znacka only
 * if the formula has none yet, so the value nearest the start node wins. The Pricist methods add a
 * row's amount into the first POL row with the same type code. The coefficient methods read POL
 * and the formula table, so they rely on those being filled first.
 */
using System;
using System.Collections;
using System.Data;
using AspeServer;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

/*
  zde budou jen metody pro výpočet koeficientů a jejich plnění do datasetu
*/

namespace AspeServer.Jadro
{
    public partial class modulAspe
    {
        /// <summary>
        /// method naplní koeficienty si potřebné k výpočtu celého stromu a to od místa, na kterém jsou zrovna entry;
        /// </summary>
        public void KV_NaplnVypocetniDatasetKoeficienty(VypocetniDataset_KV datasetKV,
            object KodPartnera, object KodUtvaru, int iKodStavebnihoDilu_Strom)
        {
            // AllKoef comes either from a table in the dataset or from the first table of a
            // DataSet stored under the same ExtendedProperties key. If neither exists, the cast
            // gives null and Tables[0] throws.
            DataTable MyAllKoef = ((datasetKV.Tables.Contains("AllKoef")) ? datasetKV.Tables["AllKoef"] :
                                  (datasetKV.ExtendedProperties["AllKoef"] as DataSet).Tables[0]);
            // Same two sources as AllKoef. Here the ExtendedProperties value must itself be a
            // DataTable, or Struktura is null and the Select below throws.
            DataTable Struktura = ((datasetKV.Tables.Contains("Struktura")) ? datasetKV.Tables["Struktura"] :
                                  datasetKV.ExtendedProperties["Struktura"] as DataTable);

            DataRow[] drs = null;
            DataRow drKoeficienty = null;
            int k_struktura = iKodStavebnihoDilu_Strom;
            // Finds the tree row of the given node. drs[0] on the next line throws
            // IndexOutOfRangeException if no row has that k_strom.
            drs = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));

            // Chooses the node where the walk starts. A STAV_DIL node is replaced by its parent
            // row; ZAKAZKA and ETAPA start at themselves. OBSAH_STAV and any other type return
            // before r_kv_koef is cleared, so the coefficients already loaded stay in place.
            switch ((int)drs[0]["typ_uzlu"])
            {
                case (int)TYP_UZLU.STAV_DIL:
                    // The parent row is taken as found; drs[0] throws if Struktura has no row for
                    // k_predch_strom.
                    k_struktura = (int)drs[0]["k_predch_strom"];
                    drs = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));
                    drKoeficienty = drs[0];
                    break;
                case (int)TYP_UZLU.ZAKAZKA:
                    k_struktura = (int)drs[0]["k_strom"];
                    drKoeficienty = drs[0];
                    break;

                case (int)TYP_UZLU.ETAPA:
                    k_struktura = (int)drs[0]["k_strom"];
                    drKoeficienty = drs[0];
                    break;

                case (int)TYP_UZLU.OBSAH_STAV:
                    return;

                default:
                    return;
            }

            TYP_UZLU typUzlu = (TYP_UZLU)(int)drKoeficienty["typ_uzlu"];
            string IDPartnera_name = "";
            string IDUtvar_name = "";
            int iKod = 0;

            // Defaults used when neither code is a boxed int: the partner column is matched and
            // the utvar column must be empty.
            IDPartnera_name = "k_partner";
            IDUtvar_name = "k_utvar";            
            
            // With a partner code the first pass matches k_partner = code and requires k_utvar
            // empty. For example, KodPartnera 5 gives "k_partner = 5 AND isnull(k_utvar,0)=0".
            if (KodPartnera is int)
            {
                IDPartnera_name = "k_partner";
                IDUtvar_name = "k_utvar";
                iKod = (int)KodPartnera;
            }
            // With a utvar code the two column names swap, so the filter matches k_utvar = code
            // and requires k_partner empty. Because this check runs second, KodUtvaru wins when
            // both codes are ints.
            if (KodUtvaru is int)
            {
                IDPartnera_name = "k_utvar";
                IDUtvar_name = "k_partner";
                iKod = (int)KodUtvaru;
            }
            

            int Vzorec = 0;
            // Cleared only once the start node is known to be ZAKAZKA or ETAPA-based. Every
            // formula then refills it from scratch.
            datasetKV.r_kv_koef.Clear();
            foreach (DataRow rowPOL in datasetKV.POL.Rows)
            {
                // Only items with typ_vypoctu 1 that reference a formula get coefficients. Other
                // rows are skipped.
                if (Convert.ToInt32(rowPOL["typ_vypoctu"]) == 1 && rowPOL["k_vzorec"] != DBNull.Value)
                {
                    Vzorec = (int)rowPOL["k_vzorec"];
                    string Vzorec_string = "";
                    // FindBykod looks the formula up by key. A missing row or a DBNull text leaves
                    // Vzorec_string empty, the brace count stays 0 and nothing is imported for
                    // this formula.
                    DataRow dr = datasetKV.r_kv_vzorce.FindBykod(Vzorec);
                    if (dr != null && dr["vzorec"] != DBNull.Value)
                        Vzorec_string = (string)dr["vzorec"];

                    //aby sme nemuseli v každém výpočtu filtrovat, zjistím si, jestli je vzorec doplněný žlutými neb tyrkysovými peciťárnami
                    //ak áno, tak zjišťuji, co v něm je ak jsou tam jenom suroviny aby mě naplnil jenom suroviny 
                    //ak tam jsou jen hodnoty a tyrkysovéc má je tam 1x dáme jen líc, protože to bude 1x v celé stavební díle nebo už v etapě
                    int iZnakPocet = 0;
                    // Each '{' starts one coefficient reference, so the count is how many
                    // references still need a row. "{K1}*[A]+{K2}" gives 2. A znacka used twice,
                    // as in "{K1}+{K1}", counts 2 but can be imported only once, so the count
                    // never reaches zero.
                    foreach (char ch in Vzorec_string)
                        if (ch == '{')
                            iZnakPocet += 1;
                    
                    // drUzel is the node currently being searched. It starts at the chosen start
                    // node and moves to its parent after each step.
                    DataRow drUzel = drKoeficienty;
                    
                    typUzlu = (TYP_UZLU)drKoeficienty["typ_uzlu"];
                    string filter1 = "";
                    
                    if (iZnakPocet > 0)
                    {                        
                        // The partner/utvar pass runs when either argument is non-null. If that
                        // argument is not an int, iKod stays 0 and the filter matches code 0.
                        if ((KodPartnera != null || KodUtvaru!= null))                           
                        //1. - dej partnery když to končí na partnerech
                        {                            
                            while (typUzlu != TYP_UZLU.ERROR)
                            {
                                
                                // At ZAKAZKA level only rows with no etapa (k_etapa null or 0)
                                // qualify. At ETAPA level only rows whose k_etapa equals the
                                // node's kod qualify.
                                if (typUzlu == TYP_UZLU.ZAKAZKA)
                                    filter1 = string.Format("k_vzorec = {0} AND IsNull(k_etapa, 0)=0 AND {1} = {2} AND isnull({3},0)=0", Vzorec, IDPartnera_name, iKod, IDUtvar_name); 
                                else
                                 if (typUzlu == TYP_UZLU.ETAPA)
                                     filter1 = string.Format("k_vzorec = {0} AND k_etapa = {1} AND {2} = {3} AND isnull({4},0)=0", Vzorec, drUzel["kod"], IDPartnera_name, iKod.ToString(), IDUtvar_name);
                                
                                // The filter is rebuilt for each node, so each step of the walk
                                // sees only that node's coefficients for this formula.
                                DataRow[] drs_AllKoef = MyAllKoef.Select(filter1);

                                if (drs_AllKoef != null && drs_AllKoef.Length > 0)
                                {
                                    // The existence check on (k_vzorec, znacka) keeps the row
                                    // found first. A lower node beats a higher one, and a
                                    // partner-specific row from this pass beats a general row from
                                    // the second pass.
                                    for (int jj = 0; jj < drs_AllKoef.Length; jj++)
                                        //22.08.2016 -- muselo se to prepsat z MAX(vrstva) na pocet v r_kv_koef
                                        if ((datasetKV.r_kv_koef.Select(string.Format("k_vzorec = {0} AND znacka = '{1}'", drs_AllKoef[jj]["k_vzorec"].ToString(), (string)drs_AllKoef[jj]["znacka"])).Length == 0)) // musel jsem tady vložit přektrý řádek, aby to bralo vyšší položky 
                                        {
                                            // A coefficient is imported only when the formula text
                                            // contains its trimmed znacka in braces. For example,
                                            // znacka "K1  " is searched as "{K1}".
                                            string viewKoeficient = "{" + ((string)drs_AllKoef[jj]["znacka"]).Trim() + "}";
                                            if (Vzorec_string.IndexOf(viewKoeficient) != -1)
                                            {
                                                datasetKV.r_kv_koef.ImportRow(drs_AllKoef[jj]);
                                                // When all references are found, break ends only the
                                                // loop over this node's rows. The walk still goes on
                                                // up to the ZAKAZKA node.
                                                iZnakPocet -= 1;
                                                if (iZnakPocet == 0)
                                                    break;
                                            }
                                        }
                                }
                                // ZAKAZKA is the top of the walk. The ERROR value set here ends
                                // the while loop.
                                if (typUzlu == TYP_UZLU.ZAKAZKA) //už jsma našli a načetli v zadané etapě -- proto při volání jedna etapa a při načítaní kvc ji není celou dobu -- víc etap je jenom v ROSE
                                {
                                    typUzlu = TYP_UZLU.ERROR;
                                    break;
                                }
                                else
                                {
                                    // Moves to the parent node. If Struktura has no row for
                                    // k_predch_strom, the walk stops at the current node.
                                    k_struktura = (int)drUzel["k_predch_strom"];
                                    drs = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));
                                    if (drs.Length == 0) //už jsou v záp. - neníma se kam vracet
                                        break;
                                    drUzel = drs[0];
                                    typUzlu = (TYP_UZLU)(int)drUzel["typ_uzlu"];
                                }
                            } 
                        } //2. - nebo ty co jsou u této etapy bez partnerů a bez útvarů
                        // The general pass runs only if references are still unmatched after the
                        // partner pass, or if no partner pass ran. It starts again at the start
                        // node.
                        if (iZnakPocet > 0)
                        {
                            // Resets the walk to the start node. The partner pass left drUzel and
                            // typUzlu at the top of the tree.
                            drUzel = drKoeficienty;
                            typUzlu = (TYP_UZLU)(int)drKoeficienty["typ_uzlu"];
                            while (typUzlu != TYP_UZLU.ERROR)
                            {
                                //dej ty bez partnerů a útvarů                                
                                if (typUzlu == TYP_UZLU.ZAKAZKA)
                                    filter1 = string.Format("k_vzorec = {0} AND IsNull(k_etapa, 0)=0 AND IsNull(k_partner, 0)=0 AND isnull(k_utvar,0)=0", Vzorec);
                                else
                                    if (typUzlu == TYP_UZLU.ETAPA)
                                        filter1 = string.Format("k_vzorec = {0} AND k_etapa = {1} AND IsNull(k_partner, 0)=0 AND IsNull(k_utvar,0)=0", Vzorec, drUzel["kod"]);
                                // Same matching rules as the partner pass. Here only rows with
                                // both k_partner and k_utvar empty qualify.
                                DataRow[] drs_AllKoef = MyAllKoef.Select(filter1);
                                if (drs_AllKoef != null && drs_AllKoef.Length > 0)
                                {                                    
                                    // Rows whose znacka the partner pass already imported are
                                    // skipped, so partner values are not overwritten.
                                    for (int jj = 0; jj < drs_AllKoef.Length; jj++)
                                        //22.08.2016 -- muselo se to prepsat z MAX(vrstva) na pocet v r_kv_koef
                                        if ((datasetKV.r_kv_koef.Select(string.Format("k_vzorec = {0} AND znacka = '{1}'", drs_AllKoef[jj]["k_vzorec"].ToString(), (string)drs_AllKoef[jj]["znacka"])).Length == 0)) // musel jsem tady vložit přektrý řádek, aby to bralo vyšší položky 
                                        {
                                            string viewKoeficient = "{" + ((string)drs_AllKoef[jj]["znacka"]).Trim() + "}";
                                            if (Vzorec_string.IndexOf(viewKoeficient) != -1)
                                            {
                                                datasetKV.r_kv_koef.ImportRow(drs_AllKoef[jj]);
                                                iZnakPocet -= 1;
                                                if (iZnakPocet == 0)
                                                    break;
                                            }
                                        }
                                }
                                // Ends the general pass at the top of the tree, as in the first
                                // pass.
                                if (typUzlu == TYP_UZLU.ZAKAZKA) //už jsma našli a načetli v zadané etapě -- proto při volání jedna etapa a při načítaní kvc ji není celou dobu -- víc etap je jenom v ROSE
                                {
                                    typUzlu = TYP_UZLU.ERROR;
                                    break;
                                }
                                else
                                {
                                    // Climbs to the parent; a missing parent row ends the walk.
                                    k_struktura = (int)drUzel["k_predch_strom"];
                                    drs = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));
                                    if (drs.Length == 0) //už jsou v záp. - neníma se kam vracet
                                        break;
                                    drUzel = drs[0];
                                    typUzlu = (TYP_UZLU)(int)drUzel["typ_uzlu"];
                                }

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// method naplní koeficienty si potřebné ke konkrétní položce, kterou zadáme jako paratmetr; resp. naplní jen koef. pro celou hierarchickou větev, kde se ta položka nachází, aby při opakovaném ukládání jedné položky nedocházelo k plnění celé kalkulace.
        /// </summary>
        public void KV_NaplnVypocetniDatasetKoeficienty(VypocetniDataset_KV datasetKV,
            IPrvek prvek)
        {
            // Walks up the IPrvek Parent chain. The chain must reach a ZAKAZKA node, or a null
            // Parent throws.
            IPrvek objSSkace = null;  //objektová skladba
            // Ends as the nearest ETAPA above prvek, or prvek itself. It is stored in
            // ExtendedProperties["prvek"] at the end, so a later call for the same branch can
            // return early.
            IPrvek oEtapa = prvek;
            // Holds the branch nodes from lowest to highest: prvek if it is an ETAPA, then its
            // ETAPA ancestors, then the ZAKAZKA node last. It never holds other node types.
            System.Collections.ArrayList strom = new System.Collections.ArrayList();

            // A ZAKAZKA node is its own whole branch.
            if (prvek.TypPrvku == TYP_UZLU.ZAKAZKA)
                strom.Add(prvek);
            else
            {
                if (prvek.TypPrvku == TYP_UZLU.ETAPA)
                    strom.Add(prvek);

                objSSkace = prvek.Parent;
                while (objSSkace.TypPrvku != TYP_UZLU.ZAKAZKA)
                {
                    // Catches only the first ETAPA ancestor. oEtapa still equals prvek only until
                    // that point, and an ETAPA prvek is already its own etapa.
                    if (objSSkace.TypPrvku == TYP_UZLU.ETAPA && (oEtapa == prvek && prvek.TypPrvku != TYP_UZLU.ETAPA))
                    {
                        oEtapa = objSSkace;
                        // Same etapa as the previous call: r_kv_koef still holds this branch, so
                        // the method returns before clearing it. An ETAPA or ZAKAZKA prvek never
                        // takes this shortcut and always reloads.
                        if (oEtapa == (IPrvek)datasetKV.ExtendedProperties["prvek"])
                            return;
                    }
                  
                    if (objSSkace.TypPrvku == TYP_UZLU.ETAPA)
                        strom.Add(objSSkace);
                    objSSkace = objSSkace.Parent;
                } 

                //poslední - zakázka
                if (objSSkace.TypPrvku == TYP_UZLU.ZAKAZKA)
                    strom.Add(objSSkace);
            }

            // Cleared only after the early-return check, so a repeated call for the same branch
            // keeps the loaded rows.
            datasetKV.r_kv_koef.Clear();

            string[] columns = { "typ_vety", "k_vety", "k_vzorec", "znacka", "koef" };
            string filter = "";
            int Vzorec = 0;
            DataView dv;
            DataSet myNewAllKoef = null;


            foreach (DataRow rowPOL in datasetKV.POL.Rows)
            {

                if (Convert.ToInt32(rowPOL["typ_vypoctu"]) == 1 && rowPOL["k_vzorec"] != DBNull.Value)
                {
                    Vzorec = (int)rowPOL["k_vzorec"];

                    // strom[0] is the lowest node. For a ZAKAZKA only typ_vety 0 rows are fetched;
                    // for an ETAPA both typ_vety 0 and 1 are fetched, covering the order level and
                    // every etapa row of the formula.
                    objSSkace = strom[0] as IPrvek;
                    if (objSSkace.TypPrvku == TYP_UZLU.ZAKAZKA)
                        filter = string.Format("k_vzorec = {0} AND typ_vety = {1}", Vzorec, 0);
                    else
                    if (objSSkace.TypPrvku == TYP_UZLU.ETAPA)
                            filter = string.Format("k_vzorec = {0} AND (typ_vety = {1} OR typ_vety = {2})", Vzorec, 0, 1);
                    
                    // One database query for each qualifying POL row. The coefficients come from
                    // the stored r_kv_koef table, not from an AllKoef table.
                    myNewAllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_kv_koef", columns, filter);
                    if (myNewAllKoef != null && myNewAllKoef.Tables.Count > 0)
                    {
                        // One view per query. Its RowFilter is switched for each branch node.
                        dv = new DataView(myNewAllKoef.Tables[0]);
                        // Nodes are visited from lowest to highest. The existence check then keeps
                        // the lowest node's value for each znacka. Unlike the overload above,
                        // every coefficient of the formula is imported, whether or not the text
                        // uses it.
                        for (int it = 0; it < strom.Count; it++)
                        {
                            objSSkace = strom[it] as IPrvek;
                            // ZAKAZKA level means typ_vety 0. ETAPA level means typ_vety 1 with
                            // k_vety equal to the node's KodVety; this needs the node to be a
                            // Trida.
                            if (objSSkace.TypPrvku == TYP_UZLU.ZAKAZKA)
                                dv.RowFilter = string.Format("typ_vety = {0}", 0);
                            else
                                dv.RowFilter = string.Format("k_vety = {0} AND typ_vety = {1}", (objSSkace as Trida).KodVety, 1);

                            for (int ii = 0; ii < dv.Count; ii++)
                                //22.08.2016 - změna max(vrstva) na počet přes tabulku ; zrušení contains podle kódů, ale podle znaků
                                if ((datasetKV.r_kv_koef.Select(string.Format("k_vzorec = {0} AND znacka = '{1}'", dv[ii].Row["k_vzorec"].ToString(), (string)dv[ii].Row["znacka"])).Length == 0))
                                    datasetKV.r_kv_koef.ImportRow(dv[ii].Row);
                        }
                    } 
                }

            }
            strom.Clear();
            // Remembers the etapa of this branch for the early-return check on the next call.
            datasetKV.ExtendedProperties["prvek"] = oEtapa;
        }


        /// <summary>
        /// method načte položky struktury a jejich vzorce
        /// </summary>

        public void SR_NactiStrukturu_PolozkyAVzorce(VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty)
        {
            // podsestava
            string[] psrColumns = { "kod", "k_predch", "k_typ_sr", "setrid", "typ_vypoctu" };
            // The filter text ends with an ORDER by setrid clause. POL rows are added in whatever
            // order the returned table holds.
            string psrFilter = String.Format("k_sr={0} ORDER by setrid", iKodMatriceSR);
            DataSet myPSR = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_pol", psrColumns, psrFilter);
            DataRow row;
            string[] typColumns = { "znacka" };

            //vzorce
            string[] vzorceColumns = { "kod", "vzorec", "razitko", "k_psr" };
            string vzorceFilter = String.Format("k_varianta = {0}", iKodVarianty);
            // Loads all formulas of the variant. Each one is linked to a structure item through
            // k_psr.
            DataSet myVzorce = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_sr_vzorce", vzorceColumns, vzorceFilter);
            DataRow[] rows;
            DataRow typrow;
            foreach (DataRow prow in myPSR.Tables[0].Rows)
            {
                // Only kod, k_predch, typ_vypoctu, k_vzorec, znacka and k_typ_sr are set here. The
                // other POL columns keep their defaults.
                row = datasetSR.POL.NewPOLRow();

                row["kod"] = (int)prow["kod"];
                row["k_predch"] = prow["k_predch"];
                row["typ_vypoctu"] = Convert.ToInt32(prow["typ_vypoctu"]);
                // When several formulas share a k_psr, the first one is used. When none matches,
                // k_vzorec stays unset and the item gets no coefficients later.
                rows = myVzorce.Tables[0].Select("k_psr = " + (int)prow["kod"]);
                if (rows != null && rows.Length > 0)
                {
                    row["k_vzorec"] = (int)rows[0]["kod"];
                }

                // One extra query per item fetches the type's znacka. Rows[0] throws if c_sr_typy
                // has no row for k_typ_sr.
                typrow = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", (int)prow["k_typ_sr"], typColumns).Tables[0].Rows[0];
                row["znacka"] = (string)typrow["znacka"];
                row["k_typ_sr"] = (int)prow["k_typ_sr"];

                // A failing Rows.Add, for example a constraint violation on a duplicate kod, is
                // rethrown as an AspeException with ERROR_DATA_INTEGRITY and the original
                // exception as the inner one.
                try
                {
                    datasetSR.Tables["POL"].Rows.Add(row);
                }
                catch (Exception e)
                {
                    throw new AspeException(ErrorID.ERROR_DATA_INTEGRITY, StringResource.LoadStringCLI("strChybaKVSR"), e);
                }
            }

            // The formula table is read here by the name r_sr_vzorce; earlier it was read as
            // Tables[0].
            foreach (DataRow prow in myVzorce.Tables["r_sr_vzorce"].Rows)
            {
                row = datasetSR.r_sr_vzorce.Newr_sr_vzorceRow();
                row["kod"] = (int)prow["kod"];
                // Writes an empty string into the source row, so the string cast on the next line
                // does not meet DBNull.
                if (prow["vzorec"] == DBNull.Value) //nastavím prázdný řetězec
                    prow["vzorec"] = "";
                row["vzorec"] = (string)prow["vzorec"];

                datasetSR.Tables["r_sr_vzorce"].Rows.Add(row);
            }

            // Copies each formula's text onto POL. The break stops at the first item with that
            // k_vzorec, so a second item sharing the formula does not get the text.
            int radku_POL = datasetSR.POL.Rows.Count;
            foreach (DataRow vzrow in datasetSR.r_sr_vzorce.Rows)
            {
                for (int ii = 0; ii < radku_POL; ii++)
                {
                    DataRow plrow_1 = datasetSR.POL.Rows[ii];
                    if (plrow_1["k_vzorec"] != DBNull.Value)
                    {
                        if ((int)plrow_1["k_vzorec"] == (int)vzrow["kod"])
                        {
                            plrow_1["vzorec"] = vzrow["vzorec"];
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method načte položky struktury a jejich vzorce
        /// </summary>
        public void KV_NactiStrukturu_PolozkyAVzorce(VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty)
        {
            //pol
            string[] polArray = { "kod", "k_predch", "k_typ_pkv", "setrid", "typ_vypoctu", "poradi_vypoctu" };
            // Same pattern as the SR loader: items of the KV matrix with the ORDER by setrid
            // clause in the filter text.
            string polFilter = String.Format("k_kv={0} ORDER by setrid", iKodMatriceKV);
            DataSet polSet = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_kv_pkv", polArray, polFilter);
            DataRow row;

            //typ pkv
            string[] typArray = { "kod", "znacka", "typ_pkv" }; //znacky a typy pkv
            // The subquery limits the type rows to those used by this matrix's items.
            DataSet typSet = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_kv_typy", typArray,
                String.Format("kod = any(select k_typ_pkv from c_kv_pkv where k_kv={0})", iKodMatriceKV));
            DataRow[] rows;

            //vzorce
            string[] vzorceColumns = { "kod", "vzorec", "razitko", "k_pkv" };
            string vzorceFilter = String.Format("k_varianta = {0}", iKodVarianty);
            DataSet myVzorce = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_kv_vzorce", vzorceColumns, vzorceFilter);

            foreach (DataRow radek in polSet.Tables[0].Rows)
            {
                row = datasetKV.Tables["POL"].NewRow();
                row["kod"] = (int)radek["kod"];
                row["k_predch"] = radek["k_predch"];
                row["typ_vypoctu"] = Convert.ToInt32(radek["typ_vypoctu"]);

                // The item code is trimmed as text before it is put into the k_pkv filter.
                rows = myVzorce.Tables[0].Select("k_pkv = " + radek["kod"].ToString().Trim());
                if (rows != null && rows.Length > 0)
                {
                    row["k_vzorec"] = (int)rows[0]["kod"];
                }

                row["poradi_vypoctu"] = radek["poradi_vypoctu"];
                // Starts every item's CENA at 0. The Pricist methods unbox it as decimal before
                // adding.
                row["CENA"] = 0m;

                // If several type rows match, the last one sets the columns. If none matches,
                // znacka, typ_pkv and k_typ_pkv stay unset.
                foreach (DataRow typrow in typSet.Tables[0].Select("kod=" + radek["k_typ_pkv"]))
                {
                    row["znacka"] = (string)typrow["znacka"];
                    row["typ_pkv"] = Convert.ToInt32(typrow["typ_pkv"]);
                    row["k_typ_pkv"] = (int)radek["k_typ_pkv"];
                }

                datasetKV.Tables["POL"].Rows.Add(row);
            }

            // When the matrix's typ_kv is 1, the formulas are rewritten, saved to the database and
            // loaded again before they are copied into the dataset.
            if (Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_kv", "c_kv_seznam", "kod=" + iKodMatriceKV.ToString())) == 1)
            {
                //jednoradková výkaz výměr - napojení složek bez materiálu
                rows = datasetKV.Tables["POL"].Select("(typ_pkv<>" + 7.ToString() + " and "      // MES
                                                    + "typ_pkv<>" + 3.ToString() + " and "       // PHS
                                                    + "typ_pkv<>" + 4.ToString() + ") and "      // VRN
                                                    + "typ_vypoctu=1 and k_vzorec is not null");       // výpočet cen

                // soucet nakladove ceny
                DataRow materialRow = datasetKV.Tables["POL"].Select("typ_pkv=" + 2.ToString())[0];

                // Every priced item with a formula and a type other than 7, 3 or 4 gets "{K1}*["
                // plus the znacka of the first typ_pkv 2 item plus "]". With znacka "MAT " this
                // gives "{K1}*[MAT]". The edit is made in myVzorce rows only.
                foreach (DataRow polrow in rows)
                {
                    myVzorce.Tables[0].Select("kod=" + polrow["k_vzorec"].ToString())[0]["vzorec"] = "{K1}*[" + materialRow["znacka"].ToString().Trim() + "]";
                }

                // The first typ_pkv 1 item is the base of the built formula. Select(...)[0] throws
                // if the matrix has none.
                DataRow VRNrow = datasetKV.Tables["POL"].Select("typ_pkv=" + 1.ToString())[0];

                // VRN
                string vrnVzorec = "[" + VRNrow["znacka"].ToString().Trim() + "]";
                // Subtracts each direct child of type 3 or 4. With base znacka "V" and such
                // children "P1" and "P2", the formula becomes "[V]-[P1]-[P2]".
                rows = datasetKV.Tables["POL"].Select("(typ_pkv=" + 3.ToString() + " or typ_pkv=" + 4.ToString() + ") and k_predch = " + VRNrow["kod"]);
                foreach (DataRow phsrow in rows)
                {
                    vrnVzorec = vrnVzorec + "-[" + phsrow["znacka"].ToString().Trim() + "]";
                }

                // Also subtracts each other direct child that has a type 3 or 4 child of its own.
                // A child "S" of that kind extends the example to "[V]-[P1]-[P2]-[S]".
                rows = datasetKV.Tables["POL"].Select("(typ_pkv<>" + 3.ToString() + " and typ_pkv<>" + 4.ToString() + ") and k_predch = " + VRNrow["kod"]);
                foreach (DataRow parentrow in rows)
                {
                    if (datasetKV.Tables["POL"].Select("(typ_pkv=" + 3.ToString() + " or typ_pkv=" + 4.ToString() + ") and k_predch = " + parentrow["kod"]).Length != 0)
                    {
                        vrnVzorec = vrnVzorec + "-[" + parentrow["znacka"].ToString().Trim() + "]";
                    }
                }

                // Only the first type 7 item with a formula receives the built formula. Without
                // such an item the formula is dropped.
                rows = datasetKV.Tables["POL"].Select("typ_pkv=" + 7.ToString() + " and k_vzorec is not null");
                if (rows.Length != 0)
                {
                    myVzorce.Tables[0].Select("kod=" + rows[0]["k_vzorec"].ToString())[0]["vzorec"] = vrnVzorec;
                }

                // Saves the edited formula rows, then reads them again, so the dataset gets the
                // texts as they are now stored.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(myVzorce);
                myVzorce = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_kv_vzorce", vzorceColumns, vzorceFilter);
            }

            // Each formula goes into r_kv_vzorce, and its text goes onto every POL row that
            // references it.
            foreach (DataRow vzorecRow in myVzorce.Tables["r_kv_vzorce"].Rows)
            {
                row = datasetKV.r_kv_vzorce.Newr_kv_vzorceRow();
                int vkod = (int)vzorecRow["kod"];
                row["kod"] = vkod;
                // Replaces DBNull with an empty string so the string cast below succeeds.
                if (vzorecRow["vzorec"] == DBNull.Value) //nastavím prázdný řetězec
                    vzorecRow["vzorec"] = "";
                string vvzorec = (string)vzorecRow["vzorec"];
                row["vzorec"] = vvzorec;
                datasetKV.Tables["r_kv_vzorce"].Rows.Add(row);

                // Unlike the SR loader, every item sharing the formula gets the text.
                foreach (DataRow polrow in datasetKV.Tables["POL"].Select("k_vzorec = " + vkod))
                {
                    polrow["vzorec"] = vvzorec;
                }
            }
        }

        /// <summary>
        /// method naplní konkrétní položku v datasetu připraveném na výpočet a to přes interface položky
        /// </summary>
        public void KV_VlozAktHodnotyDoVypocetnihoDatasetu(VypocetniDataset_KV datasetKV,
            CVypocet_KVSR vypoc,
            IPrvek prvek)
        {
            // Only POLOZKA nodes carry values; other nodes return at once. A POLOZKA must
            // implement IPolozkaRozpoctu, which fills the dataset with ZpusobVypoctu.ALL.
            if (prvek.TypPrvku != TYP_UZLU.POLOZKA)
                return;
            (prvek as IPolozkaRozpoctu).KV_VlozAktHodnotyPolozkyDoDatasetu(datasetKV, vypoc, ZpusobVypoctu.ALL);

        }

        /// <summary>
        /// metoda pro přičítání hodnot do parentů - fce WITH ve výpočtu KV
        /// </summary>
        public void KV_PricistCenuDoDatasetuVypocetKV(VypocetniDataset_KV datasetKV, DataRow radek)
        {
            // Replaces DBNull on the caller's row itself, so after the call the source row holds 0
            // instead of DBNull.
            if (radek["cena"] == DBNull.Value)
                radek["cena"] = 0m;

            int k_typ_pkv = Convert.ToInt32(radek["k_typ_pkv"]);

            // Adds into the first POL row with the same k_typ_pkv; CENA 100 plus cena 25 gives
            // 125. With no such row nothing changes. Both values must be decimals.
            foreach (DataRow row in datasetKV.POL.Rows)
            {
                if ((int)row["k_typ_pkv"] == k_typ_pkv)
                {
                    row["CENA"] = (decimal)row["CENA"] + (decimal)radek["cena"];
                    return;
                }
            }
        }

        /// <summary>
        /// metoda pro přičítání hodnot do parentů - fce WITH ve výpočtu KV
        ///vrací i řádek resp. na ktheroj kód k_typ_pkv sme to přičítali
        /// </summary>
        public DataRow KV_PricistCenuDoDatasetuVypocetKV_returnRow(VypocetniDataset_KV datasetKV, DataRow radek)
        {
            // A row without k_typ_pkv returns null without touching its cena or any POL row.
            if (radek["k_typ_pkv"] != DBNull.Value)
            {
                int k_typ_pkv = (int)radek["k_typ_pkv"];
 
                if (radek["cena"] == DBNull.Value)
                    radek["cena"] = 0.0m;

                foreach (DataRow row in datasetKV.POL.Rows)
                {
                    if ((int)row["k_typ_pkv"] == k_typ_pkv)
                    {
                        //přičítalo se
                        //změna 01.02.2017                                               
                        bool isFix = false;
                        // The isFix column is optional. Object.Equals is true only for a boxed int
                        // 1, so for example a stored long 1 still counts as not fixed.
                        if (radek.Table.Columns.Contains("isFix"))
                        { 
                            if (Object.Equals(radek["isFix"], 1)) //vsazováno při materiálu, to je hodnoa 1, aby to zůstalo původní cena jednotková
                                isFix = true;                            
                        }
                        // Normal amounts are added to CENA, and fixed amounts to CENA_FIX. This
                        // keeps the two totals apart.
                        if (!isFix)
                            row["CENA"] = (decimal)row["CENA"] + (decimal)radek["cena"];
                        else 
                        { 
                            // CENA_FIX may be DBNull because the loader does not set it, so it
                            // starts at 0 before the first addition.
                            if (row["CENA_FIX"] == DBNull.Value)
                                 row["CENA_FIX"] = 0.0m;
                            row["CENA_FIX"] = (decimal)row["CENA_FIX"] + (decimal)radek["cena"];                        
                        }

                        // Returns the POL row that received the amount, so the caller knows which
                        // type's total changed.
                        return row;
                    }
                }
            }
            else return null;
            // Reached when no POL row has the row's type code.
            return null;
        }

        /// <summary>
        /// metoda pro přičítání hodnot do parentů - fce WITH ve výpočtu KV
        /// ve smyslu jednotkové ceny - -- viz přičítací ahmoty nahrazeny místo cena na jc - jednotková cena
        /// </summary>
        public void KV_PricistCenuDoDatasetuVypocetKV_jc(VypocetniDataset_KV datasetKV,  DataRow radek)
        {
            // Same as the cena version, but the unit price jc is added to CENA. A DBNull jc is
            // first set to 0 on the caller's row.
            if (radek["jc"] == DBNull.Value)
                radek["jc"] = 0m;

            int k_typ_pkv = Convert.ToInt32(radek["k_typ_pkv"]);

            foreach (DataRow row in datasetKV.POL.Rows)
            {
                if ((int)row["k_typ_pkv"] == k_typ_pkv)
                {
                    // Only the first POL row of the type is updated.
                    row["CENA"] = (decimal)row["CENA"] + (decimal)radek["jc"];
                    return;
                }
            }
        }


        /// <summary>
        /// metoda pro přičítání hodnot do parentů - fce WITH ve výpočtu KV kde vracím řádek v jakém k_typu_pkv  jsem to přičíta.
        /// </summary>
        public DataRow KV_PricistCenuDoDatasetuVypocetKV_jc_returnRow(VypocetniDataset_KV datasetKV, DataRow radek)
        {
            // A DBNull jc becomes 0 on the caller's row before the addition.
            if (radek["jc"] == DBNull.Value)
                radek["jc"] = 0m;

            int k_typ_pkv = Convert.ToInt32(radek["k_typ_pkv"]);

            foreach (DataRow row in datasetKV.POL.Rows)
            {
                if ((int)row["k_typ_pkv"] == k_typ_pkv)
                {                                     
                    // Adds jc to the first matching POL row's CENA and returns that row. With no
                    // match the method returns null.
                    row["CENA"] = (decimal)row["CENA"] + (decimal)radek["jc"];
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// metoda pro přičítání hodnot do parentů - fce WITH ve výpočtu SR
        /// </summary>
        public void SR_PricistCenuDoDatasetuVypocetSR(VypocetniDataset_SR datasetSR, DataRow radek)
        {
            // Matches on k_typ_sr. No DBNull is replaced here, so all six amount columns on both
            // rows must already hold decimals or the unboxing throws.
            int k_typ_psr = Convert.ToInt32(radek["k_typ_sr"]);

            foreach (DataRow row in datasetSR.POL.Rows)
            {
                // All six totals go into the first POL row of the type, and the method returns at
                // once.
                if ((int)row["k_typ_sr"] == k_typ_psr)
                {
                    row["oc"] = (decimal)row["oc"] + (decimal)radek["oc"];
                    row["nc"] = (decimal)row["nc"] + (decimal)radek["nc"];
                    row["oc_mena"] = (decimal)row["oc_mena"] + (decimal)radek["oc_mena"];
                    row["zaklad1"] = (decimal)row["zaklad1"] + (decimal)radek["zaklad1"];
                    row["zaklad2"] = (decimal)row["zaklad2"] + (decimal)radek["zaklad2"];
                    row["zaklad3"] = (decimal)row["zaklad3"] + (decimal)radek["zaklad3"];
                    return;
                }
            }
        }


        /// <summary>
        /// method naplní koeficienty pro každou položku ve struktuře vzorců ze stromu = podrobná varianta; pro 1 položku dle objektové skladby
        /// </summary>
        public void SR_NaplnVypocetniDatasetyKoeficienty_Objektova(VypocetniDataset_SR datasetSR, IPrvek prvekThis)
        {
            // Same two sources for Struktura and AllKoef as in the KV methods.
            DataTable Struktura = ((datasetSR.Tables.Contains("Struktura"))
                ? datasetSR.Tables["Struktura"]
                : datasetSR.ExtendedProperties["Struktura"] as DataTable);

            DataTable myAll = ((datasetSR.Tables.Contains("AllKoef"))
                ? datasetSR.Tables["AllKoef"]
                : (datasetSR.ExtendedProperties["AllKoef"] as DataSet).Tables[0]);

            DataRow[] drsKoeficienty = null;
            DataRow row = null;


            // The walk starts at the tree row of prvekThis, which must be a Trida.
            // drsKoeficienty[0] throws if no row has that KodRStrom.
            int k_struktura = (prvekThis as Trida).KodRStrom;
            drsKoeficienty = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));
            row = drsKoeficienty[0];
            DataRow rowThis = row;

            TYP_UZLU typUzlu = (TYP_UZLU)(int)row["typ_uzlu"];


            /////////////THIS//////////////////////
            datasetSR.r_sr_koef.Clear();
            string filter;
            int Vzorec;
            // In the SR dataset, items with typ_vypoctu 0 get coefficients, not those with 1 as in
            // KV.
            foreach (DataRow rowPOL in datasetSR.POL.Rows)
                if (Convert.ToInt32(rowPOL["typ_vypoctu"]) == 0 && rowPOL["k_vzorec"] != DBNull.Value)
                {
                    Vzorec = (int)rowPOL["k_vzorec"];
                    // Counts down on each import for this formula. At zero, only the loop over the
                    // current node's rows stops; the walk goes on up and higher nodes can still
                    // import.
                    int viewDoVrstvy = 10;
                    
                    row = rowThis;
                    typUzlu = (TYP_UZLU)(int)rowThis["typ_uzlu"];
                    filter = "";
                    if (viewDoVrstvy > 0)
                        while (typUzlu != TYP_UZLU.ERROR)
                        {                            
                        //naplnit z THIS
                            if (typUzlu == TYP_UZLU.ZAKAZKA)
                                filter = String.Format("k_vzorec = {0} AND typ_vety = {1}", Vzorec, 0);
                            else
                                if (typUzlu == TYP_UZLU.ETAPA)
                                filter = String.Format("k_vzorec = {0} AND k_vety = {1} AND typ_vety = {2}", Vzorec, row["kod"], 1);

                            // The existence check below keeps the first value found for each
                            // znacka, so the node nearest prvekThis wins.
                            DataRow[] drsKoefs = myAll.Select(filter);
                            if (drsKoefs != null && drsKoefs.Length > 0)
                                for (int ii = 0; ii < drsKoefs.Length; ii++)
                                    if (datasetSR.r_sr_koef.Select(string.Format("k_vzorec = {0} AND znacka = '{1}'", drsKoefs[ii]["k_vzorec"].ToString(), (string)drsKoefs[ii]["znacka"])).Length == 0)
                                    {
                                        datasetSR.r_sr_koef.ImportRow(drsKoefs[ii]);
                                        viewDoVrstvy -= 1;
                                        if (viewDoVrstvy == 0)
                                            break;
                                    }
                            // ZAKAZKA ends the walk for this formula.
                            if (typUzlu == TYP_UZLU.ZAKAZKA)
                            {
                                typUzlu = TYP_UZLU.ERROR;
                                break;
                            }
                            else
                            {
                                // Climbs to the parent. If Struktura has no row for it, the walk
                                // stops.
                                k_struktura = (int)row["k_predch_strom"];
                                drsKoeficienty = Struktura.Select(String.Format("k_strom = {0}", k_struktura.ToString()));
                                if (drsKoeficienty.Length == 0)
                                    break;
                                row = drsKoeficienty[0];
                                typUzlu = (TYP_UZLU)(int)row["typ_uzlu"];
                            }
                        }
                }



        }

    }

}

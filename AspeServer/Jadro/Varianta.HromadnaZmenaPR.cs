/*
 * Applies one bulk edit to a chosen set of budget items of this variant. It loads the items' rows
 * from r_polozky through a stored procedure and changes the column named by col on each row,
 * following rules specific to that column. It then writes the rows back. Some columns also rewrite
 * related tables directly: r_polozky_subd, r_kv_hodnoty and r_polozky_kalk when the price type or
 * suppliers change. For typ_skupina, each item's quantities and unit prices are recalculated
 * through IPolozkaRozpoctu. HromadneOdtsraneniVVaNulovaniMnozstviP only hands a code list to a
 * second stored procedure.
 */
using AspeSdilene;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeServer.Interface;
using AspeShared;
using AspeShared.Dodatky;
using AspeSdilene.Enums;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using NLog;
using Aldemex.Dms.DataLayer;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        #region Metody
        /// <summary>
        /// Changes column col to data on every item whose code is in kodyP, and returns a count of
        /// handled rows. For most columns the count is the number of loaded rows, including rows
        /// left unchanged. For typ_skupina, zapocitatelne and aktivita, only rows that really
        /// changed are counted. An empty kodyP skips all work and returns -1. The meaning of data
        /// depends on col: a plain value, an int price type, a TYP_Skupiny_PR_SK value, or a
        /// DataSet of suppliers for provadi.
        /// </summary>
        public int HromadnaZmenaPR(string clientGuid, ArrayList kodyP, string col, object data)
        {
            // -1 marks that nothing has been counted yet; the final step at the end turns
            // increments made from here into a row count.
            int poc = -1;
            #region zjisteni prava
            // The firm, the user and the caller's client GUID are stored in the logical call
            // context under the key "ASPE", so code called later on the same call can read them.
            AspeStorage aspeStorage = new AspeStorage();
            aspeStorage.ID_firmy = AspeSpravce.idFirmy;
            aspeStorage.Kod = AspeSpravce.idUzivatele;
            aspeStorage.ClientGuid = clientGuid;
            CallContext.SetData("ASPE", aspeStorage);
            #endregion


            // Both flags matter only for the zapocitatelne column and only differ from false when
            // the variant is in the REALIZACE state.
            bool vyzkouSE = false;
            bool kapoutovDodatky = false;
            if (TypStav == Zakazky_VAR_typ_stav.REALIZACE)
            {
                vyzkouSE = true;
                // The order property cerpani_dodatku switches which measurement rows block a
                // change of zapocitatelne; a value that is not a bool counts as false.
                object dodatekCerpanyObecne = ((IZakazka)Parent).VratVlastnost("cerpani_dodatku");
                kapoutovDodatky = (dodatekCerpanyObecne is bool) ? Convert.ToBoolean(dodatekCerpanyObecne) : false;
            }

            // nove_data is reused: inside the typ_ceny branch it holds a fresh default
            // r_kv_hodnoty row, and after the row loop it becomes a copy of the edited items.
            DataSet nove_data = new DataSet();
            if (kodyP.Count > 0)
            {
                // The number of decimal places set on the order, used only to round sub-item
                // quantities in the provadi branch.
                int platnePoctyDesMistZeZakazky = this.VratPoctyDesMistZeZakazky();
                // The item codes are packed into one list value so the stored procedure can
                // receive all of them in its first parameter.
                var kodyPolozek = new SQLIntListCreator(kodyP.Count);
                if (kodyP != null)
                    for (int i = 0; i < kodyP.Count; i++)
                        kodyPolozek.AddValue(kodyP[i]);

                var procName = "usp_VratSeznamPolozekProHromadnouZmenuPR";
                var prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procName);
                prms[0].Value = kodyPolozek.GetList();
                // For k_typ_pkv and provadi the procedure also gets this variant's tree code and
                // the flag 1; for every other column both parameters are null.
                if (col == "k_typ_pkv" || col == "provadi")
                {
                    prms[1].Value = KodRStrom;
                    prms[2].Value = 1;
                }
                else
                {
                    prms[1].Value = null;
                    prms[2].Value = null;
                }

                // The returned table is renamed to r_polozky before any row is edited;
                // AktualizujVety later receives ds under this name.
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procName, prms);
                ds.Tables[0].TableName = "r_polozky";
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        // Every column not listed below falls through the switch untouched, but
                        // its rows are still written back and counted.
                        switch (col)
                        {
                            // For dz, fix_cena, varianta, skupina_mereni, typ_sazby, k_typ_sr and
                            // typ_ciselniku the value is copied into the row as is, with no check.
                            case "dz":
                                r["dz"] = data;
                                break;
                            // The type of the price list is changed only on fixed-price items, and
                            // only when typ_ceny is stored as a byte. Other items keep their
                            // value.
                            case "k_typ_pkv":
                                if (!(r["typ_ceny"] is byte) || (byte)r["typ_ceny"] != (byte)TypCenyPol.PevnaCena)
                                    break;

                                r["k_typ_pkv"] = data;
                                // Sub-item rows get the same type unless their current type has
                                // typ_pkv 3 or 4. Because of the inner join, sub-items whose
                                // k_typ_pkv is null are not matched.
                                string querySubd = string.Format(@"update r_polozky_subd 
                                                      set r_polozky_subd.k_typ_pkv = {0} 
                                                      from r_polozky_subd 
                                                      inner join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv
                                                      where k_polozka = {1}
                                                        and (t.typ_pkv is null or t.typ_pkv not in (3,4))", r["k_typ_pkv"], r["kod"]);
                                ProvedPrikazVracejiciData(querySubd);
                                // All stored price-list values of the item follow the new type as
                                // well.
                                string querySK = string.Format(@"update r_kv_hodnoty set k_typ_pkv = {0} where k_polozka = {1}", r["k_typ_pkv"], r["kod"]);
                                ProvedPrikazVracejiciData(querySK);
                                break;
                            case "typ_ceny":
                                // An item that already has the requested price type is skipped
                                // entirely; it is still written back unchanged and counted.
                                if (Convert.ToInt32(r["typ_ceny"]) == (int)data)
                                    continue;

                                // Loads the price-list types that belong to this variant's k_kv
                                // and whose type row has typ_pkv '7'. The branches below use the
                                // first of them.
                                DataSet vypsanyPkv = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                    string.Format(@"select k_typ_pkv from c_kv_pkv
                                                                              where k_kv = any (select k_kv from r_zakazky_var
                                                                                                 where kod = {0})
                                                                                and k_typ_pkv = any (select kod from c_kv_typy
                                                                                                   where typ_pkv = '7')", KodVety));

                                // Loads the item's sub-item rows; the branches that create a new
                                // r_kv_hodnoty row take its unit price jc from the first sub-item.
                                DataSet nakoupit = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                    String.Format("select * from r_polozky_subd where k_polozka = {0}", r["kod"]));

                                // The target value data decides the work, combined with the item's
                                // current type. Each target handles two current types, and any
                                // other pair only changes typ_ceny below.
                                switch ((int)data)
                                {
                                    // From RucSeZadanouNC, the item and its sub-items are set to
                                    // the first '7' type. Its price values are replaced by one new
                                    // row with that type and the first sub-item's jc. Both lookups
                                    // must return at least one row here.
                                    case 0:
                                        if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.RucSeZadanouNC)
                                        {
                                            r["k_typ_pkv"] = vypsanyPkv.Tables[0].Rows[0][0];
                                            // Unlike the k_typ_pkv branch this update uses a left
                                            // join, so sub-items with no type at all are set too;
                                            // types with typ_pkv 3 or 4 are still kept.
                                            string updSub = string.Format(@"update r_polozky_subd set k_typ_pkv = {0} from r_polozky_subd 
                                                left join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv 
                                                where k_polozka = {1}
                                                  and (t.typ_pkv is null or t.typ_pkv not in (3,4))", vypsanyPkv.Tables[0].Rows[0][0], r["kod"]);
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(updSub, "r_polozky_subd");
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_kv_hodnoty where k_polozka = {0}", r["kod"]), "r_kv_hodnoty");
                                            // A default row is created for r_kv_hodnoty, filled
                                            // with the item, the type and the unit price, then
                                            // inserted; the returned key is not used further.
                                            nove_data = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                                            nove_data.Tables[0].Rows[0]["k_polozka"] = r["kod"];
                                            nove_data.Tables[0].Rows[0]["k_typ_pkv"] = vypsanyPkv.Tables[0].Rows[0][0];
                                            nove_data.Tables[0].Rows[0]["jc"] = nakoupit.Tables[0].Rows[0]["jc"];
                                            int u = AspeSpravce.AspeTabulky.ZalozNovouVetu(nove_data)[0][0];
                                        }
                                        else if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.RucSeZadanouJC)
                                        {
                                            r["k_typ_pkv"] = vypsanyPkv.Tables[0].Rows[0][0];
                                            string updSub = string.Format(@"update r_polozky_subd set k_typ_pkv = {0} from r_polozky_subd 
                                                left join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv 
                                                where k_polozka = {1}
                                                  and (t.typ_pkv is null or t.typ_pkv not in (3,4))", vypsanyPkv.Tables[0].Rows[0][0], r["kod"]);
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(updSub, "r_polozky_subd");
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_kv_hodnoty where k_polozka = {0}", r["kod"]), "r_kv_hodnoty");
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_polozky_kalk where k_polozka = {0}", r["kod"]), "r_polozky_kalk");
                                            nove_data = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                                            nove_data.Tables[0].Rows[0]["k_polozka"] = r["kod"];
                                            nove_data.Tables[0].Rows[0]["k_typ_pkv"] = vypsanyPkv.Tables[0].Rows[0][0];
                                            nove_data.Tables[0].Rows[0]["jc"] = nakoupit.Tables[0].Rows[0]["jc"];
                                            int u = AspeSpravce.AspeTabulky.ZalozNovouVetu(nove_data)[0][0];
                                        }
                                        break;
                                    case 1:
                                        // From PevnaCena, the type is cleared on the item and on
                                        // sub-items whose type is missing or not typ_pkv 3 or 4.
                                        if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.PevnaCena)
                                        {
                                            r["k_typ_pkv"] = DBNull.Value;
                                            string updSub = string.Format(@"update r_polozky_subd set k_typ_pkv = null from r_polozky_subd 
                                                left join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv 
                                                where k_polozka = {0}
                                                 and (t.typ_pkv is null or t.typ_pkv not in (3,4))", r["kod"]);
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(updSub, "r_polozky_subd");
                                        }
                                        else if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.RucSeZadanouJC)
                                        {
                                            // From RucSeZadanouJC the item's own type is cleared.
                                            // A price-value row with the first '7' type and the
                                            // first sub-item's jc is inserted, and the calculation
                                            // rows are deleted.
                                            r["k_typ_pkv"] = DBNull.Value;
                                            nove_data = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                                            nove_data.Tables[0].Rows[0]["k_polozka"] = r["kod"];
                                            nove_data.Tables[0].Rows[0]["k_typ_pkv"] = vypsanyPkv.Tables[0].Rows[0][0];
                                            nove_data.Tables[0].Rows[0]["jc"] = nakoupit.Tables[0].Rows[0]["jc"];
                                            int u = AspeSpravce.AspeTabulky.ZalozNovouVetu(nove_data)[0][0];
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_polozky_kalk where k_polozka = {0}", r["kod"]), "r_polozky_kalk");
                                        }
                                        break;
                                    case 2:
                                        // From PevnaCena, the type is cleared on the item and the
                                        // allowed sub-items, and all price values of the item are
                                        // deleted.
                                        if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.PevnaCena)
                                        {
                                            r["k_typ_pkv"] = DBNull.Value;
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_kv_hodnoty where k_polozka = {0}", r["kod"]), "r_kv_hodnoty");
                                            string updSub = string.Format(@"update r_polozky_subd set k_typ_pkv = null from r_polozky_subd 
                                                left join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv 
                                                where k_polozka = {0}
                                                 and (t.typ_pkv is null or t.typ_pkv not in (3,4))", r["kod"]);
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(updSub, "r_polozky_subd");
                                        }
                                        else if (Convert.ToInt32(r["typ_ceny"]) == (int)TypCenyPol.RucSeZadanouNC)
                                        {
                                            // From RucSeZadanouNC only the stored price values are
                                            // deleted; types are left as they are.
                                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_kv_hodnoty where k_polozka = {0}", r["kod"]), "r_kv_hodnoty");
                                        }
                                        break;
                                }
                                // The new price type is stored for every item that reached the
                                // switch, whatever the combination above did.
                                r["typ_ceny"] = data;
                                break;
                            case "fix_cena":
                                r["fix_cena"] = data;
                                break;
                            case "varianta":
                                r["varianta"] = data;
                                break;
                            case "skupina_mereni":
                                r["skupina_mereni"] = data;
                                break;
                            case "typ_sazby":
                                r["typ_sazby"] = data;
                                break;
                            // Replaces all sub-item rows of the item with one row per supplier in
                            // the given DataSet; a data value that is not a non-empty DataSet
                            // changes nothing.
                            case "provadi":
                                if (data is DataSet)
                                {
                                    var provedeniDataSet = data as DataSet;
                                    if (provedeniDataSet != null && provedeniDataSet.Tables.Count > 0)
                                    {
                                        // The default row only supplies the r_polozky_subd schema;
                                        // it is removed so that only the built supplier rows get
                                        // inserted.
                                        DataSet subPolozky2 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                                        subPolozky2.Tables[0].Rows.Clear();
                                        for (int i = 0; i < provedeniDataSet.Tables[0].Rows.Count; i++)
                                        {
                                            DataRow r2 = subPolozky2.Tables[0].NewRow();

                                            r2["k_polozka"] = r["kod"];
                                            // The first supplier row always takes the item's own
                                            // price-list type. Later rows keep their own type,
                                            // with DBNull or -1 stored as no type.
                                            if (i > 0)
                                            {
                                                if (provedeniDataSet.Tables[0].Rows[i]["k_typ_pkv"] != DBNull.Value && (int)provedeniDataSet.Tables[0].Rows[i]["k_typ_pkv"] != -1)
                                                    r2["k_typ_pkv"] = provedeniDataSet.Tables[0].Rows[i]["k_typ_pkv"];
                                                else r2["k_typ_pkv"] = DBNull.Value;
                                            }
                                            else
                                                r2["k_typ_pkv"] = r["k_typ_pkv"]; // to je kod typ pkv madla (1.dodavatel)

                                            // A supplier code given as a negative int is stored as
                                            // its absolute value, for example -5 becomes 5; a
                                            // non-int value leaves the column at its default.
                                            if (provedeniDataSet.Tables[0].Rows[i]["k_dodavatel"] is int)
                                                r2["k_dodavatel"] = Math.Abs((int)provedeniDataSet.Tables[0].Rows[i]["k_dodavatel"]);
                                            if (provedeniDataSet.Tables[0].Rows[i]["procento"] == DBNull.Value)
                                                r2["procento"] = 0M;
                                            else r2["procento"] = provedeniDataSet.Tables[0].Rows[i]["procento"];
                                            if (provedeniDataSet.Tables[0].Rows[i]["k_kategorie"] == DBNull.Value)
                                                r2["k_kategorie"] = DBNull.Value;
                                            else r2["k_kategorie"] = provedeniDataSet.Tables[0].Rows[i]["k_kategorie"];
                                            // A missing or non-decimal item quantity counts as 0,
                                            // so every sub-item quantity then becomes 0.
                                            decimal mnozstviJC = default(decimal);
                                            if (r["mnozstvi"] is decimal)
                                                mnozstviJC = (decimal)r["mnozstvi"];
                                            // The sub-item quantity is its share of the item
                                            // quantity. For example, procento 40 and quantity
                                            // 12.345 at two places give 0.4 × 12.345 = 4.938,
                                            // stored as 4.94.
                                            r2["mnozstvi"] = Math.Round((decimal)r2["procento"] * 0.01M * mnozstviJC, platnePoctyDesMistZeZakazky);
                                            r2["jc"] = r["jnc"];
                                            subPolozky2.Tables[0].Rows.Add(r2);
                                        }
                                        // Old sub-items are deleted before the new ones are
                                        // inserted, so the item never keeps a mix of old and new
                                        // supplier rows.
                                        string deleteSubPol = string.Format("DELETE FROM r_polozky_subd WHERE k_polozka={0}", r["kod"]);
                                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(deleteSubPol, "r_polozky_subd");
                                        AspeSpravce.AspeTabulky.ZalozNovouVetu(subPolozky2);
                                    }
                                }
                                break;
                            case "k_typ_sr":
                                r["k_typ_sr"] = data;
                                break;

                            case "typ_ciselniku":
                                r["typ_ciselniku"] = data;
                                break;

                            case "typ_skupina":
                                #region Cislo skupiny

                                // Only first-level items with a fixed price qualify. For them only
                                // HSV or PSV is written into the row here, while other group types
                                // are handled by the recalculation after the write-back.
                                if ((int)r["pol_prvni_urovne"] > 0 && (byte)r["typ_ceny"] == (byte)TypCenyPol.PevnaCena)
                                {
                                    TYP_Skupiny_PR_SK zmenovanaSkupina = (TYP_Skupiny_PR_SK)data;
                                    if (zmenovanaSkupina != TYP_Skupiny_PR_SK.HSV && zmenovanaSkupina != TYP_Skupiny_PR_SK.PSV)
                                        break;

                                    r["typ_skupina"] = data;
                                    poc++;
                                }
                                #endregion
                                break;
                            case "zapocitatelne":
                                #region zapocitatelne
                                // Outside REALIZACE the flag is always changed. In REALIZACE a
                                // change is refused once the item has rows in z_polozky, counted
                                // as described in the two branches below.
                                if (vyzkouSE)// je ve stavu realizace
                                {
                                    if (kapoutovDodatky)// rezim dodatky jsou ze zjistu = nedovolit upravovat kdyz je v dodatku a polozku NEMA Z z platneho zjistu
                                    {
                                        // With cerpani_dodatku set, only measurement rows whose
                                        // protocol has no k_dodatek block the change; rows tied to
                                        // an addendum do not.
                                        string sqlKontrola = "select isnull(count(*),0) from z_polozky join z_zjist_prot on z_polozky.k_zjist_protokol = z_zjist_prot.kod where k_polozka = " + r["kod"] + " and z_zjist_prot.k_dodatek is null";
                                        int pocetPolozekKontrola = Convert.ToInt32(ProvedPrikazVracejiciHodnotu(sqlKontrola));

                                        if (pocetPolozekKontrola == 0)
                                        {
                                            r["zapocitatelne"] = data;
                                            poc++;
                                        }
                                    }
                                    else // kapuje se to zozjistu
                                    {
                                        // Otherwise any measurement row of the item blocks the
                                        // change.
                                        string sqlKontrola = "select isnull(count(*),0) from z_polozky where k_polozka=" + r["kod"];
                                        int pocetPolozekKontrola = Convert.ToInt32(ProvedPrikazVracejiciHodnotu(sqlKontrola));
                                        if (pocetPolozekKontrola == 0)// nebyla polozky zazistovana jeste
                                        {
                                            r["zapocitatelne"] = data;
                                            poc++;

                                        }
                                    }
                                }
                                else
                                {
                                    r["zapocitatelne"] = data;
                                    poc++;

                                }
                                #endregion
                                break;
                            case "aktivita":
                                {
                                    // The database function decides per item whether its activity
                                    // may change; the SELDARO setting is passed as 1 or 0.
                                    DataSet ds2 = this.ProvedPrikazVracejiciData(string.Format("select dbo.uf_MuzuMenitAktivituCEF({0},{1})", r["kod"], (modulAspeServer.modulAspeSpravce.SELDARO ? 1 : 0)));
                                    // The activity changes only when the function returns exactly
                                    // one row whose value is true.
                                    if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count == 1)
                                    {
                                        if (Convert.ToBoolean(ds2.Tables[0].Rows[0][0]))
                                        {
                                            r["aktivita"] = data;
                                            poc++;
                                        }
                                    }
                                }
                                break;
                            case "kopiruj_pozn_do_spec":
                                #region KopirujPozn
                                {
                                    // A non-blank note is appended to the specification after an
                                    // empty line. For example, specification " A " and note "B "
                                    // give "A\n\nB". A blank specification just receives the
                                    // trimmed note.
                                    if (r["poznamka"] != DBNull.Value && r["poznamka"].ToString().Trim() != "")
                                    {
                                        if (r["specifikace"] != DBNull.Value && r["specifikace"].ToString().Trim() != "")   // pokud je ve specifikaci neco vyplnene, musi se to spojit
                                            r["specifikace"] = r["specifikace"].ToString().Trim() + "\n\n" + r["poznamka"].ToString().Trim();
                                        else    // kdyz je tam prazdno, tak se doda bez oddelovacu
                                            r["specifikace"] = r["poznamka"].ToString().Trim();
                                    }
                                }
                                #endregion
                                break;
                        }// switch
                    }//each
                    // The copy is taken after the edits but before the write-back, so it still
                    // holds pol_prvni_urovne, which the typ_skupina recalculation below reads.
                    nove_data = ds.Copy();//pokud ho nechci menit pred ulozenim tak ho neprepisuju  puvdnim ds  
                    // Provadi rows are not written back here, since that branch already replaced
                    // the sub-items directly in the database.
                    if (col != "provadi")
                    {
                        // pol_prvni_urovne is dropped from ds before AktualizujVety writes the
                        // rows to r_polozky.
                        if (ds.Tables[0].Columns.Contains("pol_prvni_urovne")) ds.Tables[0].Columns.Remove("pol_prvni_urovne");
                        AspeSpravce.AspeTabulky.AktualizujVety(ds);
                    }

                    #region Zmena skupiny
                    if (col == "typ_skupina")
                    {
                        DataSet postupVypoctu = new DataSet();
                        postupVypoctu = ds.Clone();
                        IPolozkaRozpoctu ipr = null;

                        // The copy is iterated so that each database update inside the loop works
                        // on separately loaded rows and leaves the iterated rows alone.
                        foreach (DataRow z in nove_data.Tables[0].Rows) // je to kopie, aby me to do foreache s underem neprerusovalo, z pozustava stale stejne, jen se prepisuje
                        {
                            // The recalculation uses the same eligibility test as the first loop:
                            // first-level items with a fixed price.
                            if ((int)z["pol_prvni_urovne"] > 0 && (byte)z["typ_ceny"] == (byte)TypCenyPol.PevnaCena)
                            {
                                postupVypoctu.Tables[0].Rows.Clear();
                                decimal celkoveNC = 0.0M;
                                decimal celkoveNCM = 0.0M;
                                decimal celkoveJednotkovou = 0.0M;
                                decimal celkoveNakl = 0.0M;

                                int pocetDesMistJO = 2;
                                #region Najdu Kod RStromu a kod Kod polozky
                                // Finds the item's tree node of node type 15 and its parent; the
                                // item must have such a node, otherwise Rows[0] has nothing to
                                // read.
                                DataSet tempDs = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, "k_typ_uzlu = 15 and k_vety=" + z["kod"]);
                                int kodRStr = Convert.ToInt32(tempDs.Tables[0].Rows[0]["kod"]);
                                int kodRStrPred = Convert.ToInt32(tempDs.Tables[0].Rows[0]["k_predch"]);
                                #endregion
                                ipr = this.VratPolozkuRozpoctu(kodRStr, kodRStrPred);
                                // The order setting pocet_des_jedn_oc_pr gives the decimal places
                                // used for the recalculated unit prices below.
                                pocetDesMistJO = Convert.ToInt32(((IPrvek)(IZakazka)Parent).VratVlastnosti(new string[] { "pocet_des_mnoz_pr", "pocet_des_jedn_oc_pr" }).Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);
                                TYP_Skupiny_PR_SK zmenovanaSkupina = (TYP_Skupiny_PR_SK)data;

                                // The item recalculates its linked items for the new group and
                                // returns totals of cost price, cost price in currency, cost
                                // quantity and unit price; each case below uses these.
                                ipr.PrepocetNavazujicichSlovensko(zmenovanaSkupina, out celkoveNC, out celkoveNCM, out celkoveNakl, out celkoveJednotkovou);

                                switch (zmenovanaSkupina)
                                {
                                    // For PROVOZNI_POJEM the item is reloaded and its measure text
                                    // emptied. All three quantity columns are set to the total
                                    // cost quantity, and the row is written back.
                                    case TYP_Skupiny_PR_SK.PROVOZNI_POJEM:
                                        poc++;
                                        postupVypoctu = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_polozky where kod=" + ipr.KodVety);
                                        postupVypoctu.Tables[0].TableName = "r_polozky";
                                        postupVypoctu.Tables[0].Rows[0]["vymera"] = Znacky.XMLEmpty;

                                        postupVypoctu.Tables[0].Rows[0]["typ_skupina"] = (int)data;
                                        postupVypoctu.Tables[0].Rows[0]["mnozstvi"] = celkoveNakl;
                                        postupVypoctu.Tables[0].Rows[0]["mnozstvi_puv"] = celkoveNakl;
                                        postupVypoctu.Tables[0].Rows[0]["mnozstvi_prov"] = celkoveNakl;
                                        AspeSpravce.AspeTabulky.AktualizujVety(postupVypoctu);
                                        // In REALIZACE, an item flagged pol_dod loses its addenda.
                                        // The first tree node below it, if any, is then passed on
                                        // to update its addendum parent.
                                        if (TypStav == Zakazky_VAR_typ_stav.REALIZACE && object.Equals(z["pol_dod"], true))
                                        {
                                            ipr.SmazDodatkyPolozky(Convert.ToInt32(z["kod"]));
                                            object nadpolozkaDodHZ = ProvedObecnyPrikaz(String.Concat("SELECT TOP 1 kod FROM r_strom WHERE k_predch = ", kodRStr), "r_strom");
                                            if (nadpolozkaDodHZ != null)
                                            {
                                                int rstromNadpol = 0;
                                                // A value that cannot be parsed leaves rstromNadpol
                                                // at 0, which is still passed on.
                                                int.TryParse(nadpolozkaDodHZ.ToString(), out rstromNadpol);
                                                ipr.AktualizaceDodNadpolozky(rstromNadpol, kodRStr, true);
                                            }
                                        }
                                        // The cost change is passed on by price type:
                                        // transfer-price variants start from 0, others from the
                                        // reloaded row's jnc.
                                        if (TypCeny == TypCeny_Varianta.PREDAVACI)
                                            ipr.ZmenNaklCenuVPCHZ((decimal)0M, celkoveNakl, Convert.ToInt32(data));
                                        else ipr.ZmenNaklCenuPRNakladHZ(Convert.ToDecimal(postupVypoctu.Tables[0].Rows[0]["jnc"]), celkoveNakl, Convert.ToInt32(data));
                                        break;

                                    // For DODAVKA the quantities become the total cost quantity
                                    // and fix_cena is cleared. The unit prices are the totals
                                    // divided by that quantity.
                                    case TYP_Skupiny_PR_SK.DODAVKA:
                                        {
                                            poc++;
                                            postupVypoctu = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_polozky where kod=" + ipr.KodVety);
                                            postupVypoctu.Tables[0].TableName = "r_polozky";
                                            postupVypoctu.Tables[0].Rows[0]["vymera"] = Znacky.XMLEmpty;

                                            decimal novyMnoz = Convert.ToDecimal(postupVypoctu.Tables[0].Rows[0]["mnozstvi"]) - Convert.ToDecimal(postupVypoctu.Tables[0].Rows[0]["mnozstvi_puv"]);
                                            postupVypoctu.Tables[0].Rows[0]["mnozstvi_prov"] = postupVypoctu.Tables[0].Rows[0]["mnozstvi"] = celkoveNakl;
                                            postupVypoctu.Tables[0].Rows[0]["mnozstvi_puv"] = celkoveNakl;
                                            postupVypoctu.Tables[0].Rows[0]["typ_skupina"] = (int)data;
                                            postupVypoctu.Tables[0].Rows[0]["fix_cena"] = 0;
                                            decimal cihNCPrep;
                                            // Each unit price is the total divided by the cost
                                            // quantity, rounded by RoundNorm to pocetDesMistJO
                                            // places. For example, 1000 over 3 gives 333.333…
                                            // before rounding; a zero quantity gives 0.
                                            if (celkoveNakl != 0M)
                                                cihNCPrep = Roundy.RoundNorm((celkoveNC / (decimal)celkoveNakl), pocetDesMistJO);
                                            else cihNCPrep = 0M;

                                            decimal cihNCMPrep;
                                            if (celkoveNakl != 0M)
                                                cihNCMPrep = Roundy.RoundNorm((celkoveNCM / (decimal)celkoveNakl), pocetDesMistJO);
                                            else cihNCMPrep = 0M;

                                            decimal cihJCPrep;
                                            if (celkoveNakl != 0M)
                                                cihJCPrep = Roundy.RoundNorm((celkoveJednotkovou / (decimal)celkoveNakl), pocetDesMistJO);
                                            else cihJCPrep = 0M;

                                            postupVypoctu.Tables[0].Rows[0]["joc"] = cihNCPrep;
                                            postupVypoctu.Tables[0].Rows[0]["joc_mena"] = cihNCMPrep;
                                            AspeSpravce.AspeTabulky.AktualizujVety(postupVypoctu);
                                            // Unlike the PROVOZNI_POJEM case, the pol_dod flag is
                                            // read from the item object rather than from the
                                            // copied row.
                                            if (TypStav == Zakazky_VAR_typ_stav.REALIZACE && object.Equals(ipr.VratVlastnost("pol_dod"), true))
                                            {
                                                ipr.SmazDodatkyPolozky(Convert.ToInt32(z["kod"]));
                                                object nadpolozkaDodHZ = ProvedObecnyPrikaz(String.Concat("SELECT TOP 1 kod FROM r_strom WHERE k_predch = ", kodRStr), "r_strom");
                                                if (nadpolozkaDodHZ != null)
                                                {
                                                    int rstromNadpol = 0;
                                                    int.TryParse(nadpolozkaDodHZ.ToString(), out rstromNadpol);
                                                    ipr.AktualizaceDodNadpolozky(rstromNadpol, kodRStr, true);
                                                }
                                            }
                                            // Transfer-price variants again start from 0; other
                                            // variants pass the recalculated unit price cihJCPrep.
                                            if (TypCeny == TypCeny_Varianta.PREDAVACI)
                                                ipr.ZmenNaklCenuVPCHZ((decimal)0M, celkoveNakl, Convert.ToInt32(data));
                                            else ipr.ZmenNaklCenuPRNakladHZ(cihJCPrep, celkoveNakl, Convert.ToInt32(data));
                                        }
                                        break;

                                    // For MONTAZ the quantity stays as it is, and the three unit
                                    // prices are the totals divided by the item's quantity. They
                                    // are rounded with Round5 to pocetDesMistJO places.
                                    case TYP_Skupiny_PR_SK.MONTAZ:
                                        {
                                            poc++;
                                            postupVypoctu = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_polozky where kod=" + ipr.KodVety);
                                            postupVypoctu.Tables[0].TableName = "r_polozky";
                                            postupVypoctu.Tables[0].Rows[0]["vymera"] = Znacky.XMLEmpty;

                                            postupVypoctu.Tables[0].Rows[0]["typ_skupina"] = (int)data;
                                            postupVypoctu.Tables[0].Rows[0]["fix_cena"] = 0;
                                            decimal ncPrepocet;
                                            // A quantity equal to zero gives unit prices of 0
                                            // instead of a division; object.Equals on two decimals
                                            // compares their values, so 0 and 0.0 match.
                                            if (!object.Equals(z["mnozstvi"], 0.0M))
                                                ncPrepocet = Znacky.Round5(celkoveNC / (decimal)z["mnozstvi"], pocetDesMistJO);
                                            else ncPrepocet = 0.0M;

                                            decimal ncmPrepocet;
                                            if (!object.Equals(z["mnozstvi"], 0.0M))
                                                ncmPrepocet = Znacky.Round5(celkoveNCM / (decimal)z["mnozstvi"], pocetDesMistJO);
                                            else ncmPrepocet = 0.0M;

                                            decimal jcPrepocet;
                                            if (!object.Equals(z["mnozstvi"], 0.0M))
                                                jcPrepocet = Znacky.Round5(celkoveJednotkovou / (decimal)z["mnozstvi"], pocetDesMistJO);
                                            else jcPrepocet = 0.0M;

                                            postupVypoctu.Tables[0].Rows[0]["joc"] = ncPrepocet;
                                            postupVypoctu.Tables[0].Rows[0]["joc_mena"] = ncmPrepocet;
                                            postupVypoctu.Tables[0].Rows[0]["jnc"] = jcPrepocet;
                                            AspeSpravce.AspeTabulky.AktualizujVety(postupVypoctu);
                                            // The non-transfer call passes the MONTAZ code
                                            // explicitly, while the other cases pass data.
                                            if (TypCeny == TypCeny_Varianta.PREDAVACI)
                                                ipr.ZmenNaklCenuVPCHZ(jcPrepocet, Convert.ToDecimal(z["mnozstvi"]), Convert.ToInt32(data));
                                            else ipr.ZmenNaklCenuPRNakladHZ(jcPrepocet, Convert.ToDecimal(z["mnozstvi"]), (int)TYP_Skupiny_PR_SK.MONTAZ);
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }// each
                    }
                    #endregion

                    // For the three counted columns, the increments started from -1, so one more
                    // increment gives the number of changed rows. For example, two changed rows
                    // move -1 to 1, and the final step gives 2. With no change, poc stays -1.
                    if (col != "typ_skupina" && col != "zapocitatelne" && col != "aktivita")
                        poc = ds.Tables[0].Rows.Count;
                    else if (poc >= 0)
                        poc++;

                }// if count > 0

            }//if kody count > 0

            return poc;
        }

        /// <summary>
        /// Passes the given item codes as one list to the stored procedure
        /// usp_OdtsraneniVVaZmenaMnozstviP, which does the whole change. Unlike HromadnaZmenaPR, it
        /// stores nothing in the call context and returns nothing.
        /// </summary>
        public void HromadneOdtsraneniVVaNulovaniMnozstviP(ArrayList kodyP)
        {
            var kody = new SQLIntListCreator(kodyP.Count);
            if (kodyP != null)
                for (int i = 0; i < kodyP.Count; i++)
                    kody.AddValue(kodyP[i]);

            var procName = "usp_OdtsraneniVVaZmenaMnozstviP";
            var prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procName);
            prms[0].Value = kody.GetList();
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(procName, prms);
        }
        #endregion
    }// class
}

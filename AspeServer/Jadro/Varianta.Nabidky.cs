/*
 * Imports supplier offers into a variant, builds data for offer reports and item checks, prices
 * items from offers, moves an object under a new budget node, loads the variant calendar and
 * returns survey-protocol data. Database work goes through AspeTabulky, as composed SQL text or as
 * stored procedures whose parameter arrays come from VratStoredParams and are filled by position.
 * The two imports and the object move run inside ZacniTransakci and PotvrdTransakci. They insert
 * parent rows first so each child can take the key that ZalozNovouVetu returns, and on any
 * exception they call ZrusTransakci and rethrow as AspeException. Most queries are scoped by the
 * instance's KodVety or KodRStrom.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using AspeSdilene;
using System.Data.SqlClient;


namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, AspeServer.Interface.IVarianta, AspeServer.Interface.IRstrom, AspeServer.Interface.IPrvek, AspeServer.Interface.ISeleGrid, AspeServer.Interface.IDatasety_KVSR
	{
        //********************************************************************
        //*Import nabídky => vytvoří nabídku jako variantu ze tabulek u uzivatele
        //*  vstupní DataSet povinně má 7 sloupců
        //*               dsXLS   pkv - znacka typu konstrukcniho vzorce
        //*                       znacka - znacka stavebniho dilu
        //*                       nazev - nazev stavebniho dilu
        //*                       varianta - varianta stavebniho dilu
        //*                       mj - neprepocitavaci mena jednotky
        //*                       cena - hodnota ceny pro OC
        //*                       mnozstvi - mnozstvi itemu ve vysledne nabidce
        public void ImportujNabidku(DataSet dsXLS, Int32 k_partneri)
        {
            DataSet dsItemy;
            DataSet dsMJ;
            DataSet dsPKV;
            String sql;
            int[] a;
            Decimal oc = 0;
            DataRow[] dra;
            Int32 g_param = KodRStrom;

            // Four SELECT statements go in one batch and come back as four tables in this order.
            // The last three are limited to the keys that uf_nasledniky returns for this variant's
            // tree node and the given node type.
            sql = " select * from r_zakazky_var where kod =" + KodVety +
                " select * from r_etapy_var where kod = any (select k_vety from uf_nasledniky(" + g_param + "," + (int)AspeEnumTypUzlu.EtapyVar + "))" +
                " select * from r_stav_dily where kod = any (select k_vety from uf_nasledniky(" + g_param + "," + (int)AspeEnumTypUzlu.StavebniDily + "))" +
                " select * from r_polozky where kod = any (select k_vety from uf_nasledniky(" + g_param + "," + (int)AspeEnumTypUzlu.PolozkaPoklad + "))";

            dsItemy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

            // The tables are named here so the rest of the method can address them by name rather
            // than by position.
            dsItemy.Tables[0].TableName = "r_zakazky_var";
            dsItemy.Tables[1].TableName = "r_etapy_var";
            dsItemy.Tables[2].TableName = "r_stav_dily";
            dsItemy.Tables[3].TableName = "r_polozky";

            //vytvoření default dat
            DataSet dsZakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_zakazky_var");

            // Default rows are overlaid with the first row of each loaded level, so the new offer
            // starts as a copy of the variant, its first stage and its first building part.
            // Rows[0] throws if a level has no rows.
            PretahniShodneSloupce(dsZakazka.Tables["n_zakazky_var"].Rows[0], dsItemy.Tables["r_zakazky_var"].Rows[0]);

            DataSet dsKrList = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_kr_listy");

            PretahniShodneSloupce(dsKrList.Tables["n_kr_listy"].Rows[0], dsItemy.Tables["r_etapy_var"].Rows[0]);

            DataSet dsStavDil = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_stav_dily");

            PretahniShodneSloupce(dsStavDil.Tables["n_stav_dily"].Rows[0], dsItemy.Tables["r_stav_dily"].Rows[0]);

            // dotazni na kalkplanci vzorec, tak i na default
            object kvOI = KalkVzorec.k_kv;
            Int32 kKV;
            if (kvOI != DBNull.Value && kvOI != null)
                kKV = (Int32)kvOI;
            else
                kKV = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_rozvinuty", "g_param");

            // Only kod and znacka are loaded, because the spreadsheet names units by mark and the
            // item filter needs their keys.
            dsMJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj",
                                    new String[] { "kod", "znacka" });
            // Vzbereme jen PKV asociovane s vybranou rozvinutou skladbou - tj. jen supporty
            dsPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@" select ckt.kod,ckt.znacka from c_kv_pkv  inner join c_kv_typy ckt on ckt.kod = k_typ_pkv where k_kv = " + kKV);
            // Hledacky dataroku nabidky a naplnovanim polozek

            DataSet dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_polozky");
            dsPolozky.Clear();// musi tam byt jen strukturovy radek a pak ho smazu
            // Each spreadsheet row becomes one DataTable filter over the variant's items. For
            // example, znacka "A'1", an empty nazev and varianta "B" give " znacka = 'A''1' AND (
            // nazev = '' OR nazev is null ) AND  varianta = 'B'", followed by the unit and PKV
            // conditions.
            foreach (DataRow drXLS in dsXLS.Tables[0].Rows)
            {
                String temp;
                String sPom = "";

                temp = drXLS["znacka"].ToString().Trim();
                // An empty cell must match both an empty string and NULL in the item table. Quotes
                // are doubled so the value stays inside the filter literal.
                sPom += (temp == "" ? "( znacka = '' OR znacka is null )" : " znacka = '" + temp.Replace("'", "''") + "'");

                temp = drXLS["nazev"].ToString().Trim();
                sPom += " AND ";
                sPom += (temp == "" ? "( nazev = '' OR nazev is null )" : " nazev = '" + temp.Replace("'", "''") + "'");

                temp = drXLS["varianta"].ToString().Trim();
                sPom += " AND ";
                sPom += (temp == "" ? "( varianta = '' OR varianta is null )" : " varianta = '" + temp.Replace("'", "''") + "'");
                temp = drXLS["mj"].ToString().Trim();
                // A unit mark that is not found in c_mj adds no unit condition at all, while an
                // empty unit cell requires k_mj to be NULL.
                if (temp != "")
                {
                    dra = dsMJ.Tables[0].Select("znacka = '" + temp.Replace("'", "''") + "'");
                    if (dra.Length > 0)
                        sPom += " AND  k_mj = " + (Int32)dra[0]["kod"];
                }
                else
                    sPom += " AND  k_mj is null ";

                temp = drXLS["pkv"].ToString().Trim();
                // PKV marks resolve only against the supports of the chosen composition in dsPKV.
                // The same rule applies: a mark that is not found adds no condition, and an empty
                // cell requires k_typ_pkv to be NULL.
                if (temp != "")
                {
                    dra = dsPKV.Tables[0].Select("znacka = '" + temp.Replace("'", "''") + "'");
                    if (dra.Length > 0)
                        sPom += " AND  k_typ_pkv = " + (Int32)dra[0]["kod"];
                }
                else
                    sPom += " AND  k_typ_pkv is null ";

                // Only the first matching item is used. A spreadsheet row with no match adds no
                // item and does not count toward the price total.
                dra = dsItemy.Tables["r_polozky"].Select(sPom);
                if (dra.Length > 0)
                {
                    DataRow dr = dsPolozky.Tables[0].NewRow();

                    //  opsat vsechny stejne sloupce

                    PretahniShodneSloupce(dr, dra[0]);

                    // The total price sums quantity times price over the matched rows only. For
                    // example, rows 3 × 100 and 2 × 50 give oc = 400. Both cells must hold boxed
                    // Decimal values, otherwise the unboxing cast throws.
                    oc += ((Decimal)drXLS["mnozstvi"]) * ((Decimal)drXLS["cena"]);

                    dr["mnozstvi"] = drXLS["mnozstvi"];
                    // joc and joc_mena both take the same spreadsheet price.
                    dr["joc"] = drXLS["cena"];
                    dr["joc_mena"] = drXLS["cena"];

                    dsPolozky.Tables[0].Rows.Add(dr);
                }
            }

            try
            {
                // The inserts run parent to child. Each call's a[0] becomes the reference in the
                // next record: offer, then cost sheet, then building part, then items.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // jádro oce snad vypocita spravne kdyz tam dam tohle vse a tu var co v prvni radce vytvorena
                dsZakazka.Tables["n_zakazky_var"].Rows[0]["k_varianta"] = KodVety;
                // k_varianta ties the new offer to this variant, and k_dodavatel records the
                // supplier passed in as k_partneri.
                dsZakazka.Tables["n_zakazky_var"].Rows[0]["k_dodavatel"] = k_partneri;
                a = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZakazka.Tables["n_zakazky_var"], false);
                dsKrList.Tables["n_kr_listy"].Rows[0]["oc"] = oc;
                dsKrList.Tables["n_kr_listy"].Rows[0]["k_n_varianta"] = a[0];
                // All imported items hang under a single cost sheet, which is linked to the first
                // stage loaded, and under one building part.
                dsKrList.Tables["n_kr_listy"].Rows[0]["k_etapa"] = (Int32)dsItemy.Tables["r_etapy_var"].Rows[0]["kod"];
                a = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKrList.Tables["n_kr_listy"], false);
                dsStavDil.Tables["n_stav_dily"].Rows[0]["k_n_kr_list"] = a[0];
                a = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsStavDil.Tables["n_stav_dily"], false);
                foreach (DataRow dr in dsPolozky.Tables["n_polozky"].Rows)
                    dr["k_n_stav_dil"] = a[0];
                // All collected item rows are inserted in one call. Each of them already carries
                // the new building part key.
                a = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolozky.Tables["n_polozky"], false);

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception e)
            {
                // The rollback comes before the wrap, so nothing from a failed import stays in the
                // database. The full exception text, including its stack trace, goes into the
                // AspeException.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeException(AspeSdilene.ErrorID.Chyba_importu_nabidky, e.ToString());
            }
        }
        //********************************************************************
        //*Vrati strukturu objektu variantu  => vyuziti pro report nabidky objektove
        public DataSet VratStrukturuObjektuVar()
        {
            // The recursive query starts from the stage nodes (k_typ_uzlu 12) directly under this
            // variant's tree node and then repeatedly adds their stage children. id accumulates
            // the bracketed trimmed marks, for example "[SO01][A]". Both parts cast to the same
            // varchar(1000) because the columns of a recursive CTE must have matching types. Only
            // leaf stages, those that are no node's k_predch, are returned, sorted by that path.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@" with etapy (kod,k_predch,k_etapa,znacka, id) as ( 
		                    select s.kod, s.k_predch, e.kod, e.znacka, cast('[' + ltrim(rtrim(e.znacka)) + ']' collate database_default as varchar(1000)) id from r_etapy_var e 
		                    inner join r_strom s on s.k_vety = e.kod 
		                    where s.k_predch = " + KodRStrom + @" and s.k_typ_uzlu = 12
	                        union all
	                        select s.kod, s.k_predch, e.kod, e.znacka, cast(e0.id + '[' + ltrim(rtrim(e.znacka)) + ']' collate database_default as varchar(1000)) id from r_etapy_var e 
		                    inner join r_strom s on s.k_vety = e.kod
		                    inner join etapy e0 on e0.kod = s.k_predch where s.k_typ_uzlu = 12)
	                        select k_etapa, znacka, id from etapy where kod not in (select k_predch from etapy) order by id");
        }
        //********************************************************************
        //*Importuje nabidku z dataset s kopii rozpočtové struktury nabidky
        public void ImportujNabidkuSELDARO(DataSet dsImport)
        {
            // The c_mj unit marks and keys are read once, before the transaction. Units created
            // later inside the loop are not added to this set.
            DataSet dra = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj",
                                    new String[] { "kod", "znacka" });
            try
            {
                // The whole copy runs in one transaction. The offer, its stages, its building
                // parts, its items, any new units and the closing procedure call are committed or
                // rolled back together.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                DataSet ds;
                String znacka;
                String varianta;
                int[] k_n_zakazky_var, k_n_kr_listy, k_n_stav_dily, k_n_polozka;

                //vytvoření zakázky
                DataSet dsZakazkaN = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_zakazky_var");
                // The new offer belongs to this variant and takes only the supplier, mark and name
                // from the imported offer row. The other columns keep their defaults.
                dsZakazkaN.Tables["n_zakazky_var"].Rows[0]["k_varianta"] = KodVety;
                dsZakazkaN.Tables["n_zakazky_var"].Rows[0]["k_dodavatel"] = dsImport.Tables["n_zakazky_var"].Rows[0]["k_dodavatel"];
                dsZakazkaN.Tables["n_zakazky_var"].Rows[0]["znacka"] = dsImport.Tables["n_zakazky_var"].Rows[0]["znacka"];
                dsZakazkaN.Tables["n_zakazky_var"].Rows[0]["nazev"] = dsImport.Tables["n_zakazky_var"].Rows[0]["nazev"];
                k_n_zakazky_var = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZakazkaN.Tables["n_zakazky_var"], false);

                //vytvoření etapy
                //+ vytvoření vazby na zakázku
                foreach (DataRow ro in dsImport.Tables["n_kr_listy"].Rows)
                {
                    int kro = (int)ro["kod"];

                    DataSet dsKrList = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_kr_listy");
                    dsKrList.Tables["n_kr_listy"].Rows[0]["k_n_varianta"] = k_n_zakazky_var[0];
                    dsKrList.Tables["n_kr_listy"].Rows[0]["k_etapa"] = (int)ro["k_etapa"];
                    dsKrList.Tables["n_kr_listy"].Rows[0]["znacka"] = ro["znacka"];
                    dsKrList.Tables["n_kr_listy"].Rows[0]["nazev"] = ro["nazev"];
                    dsKrList.Tables["n_kr_listy"].Rows[0]["oc"] = 0;
                    k_n_kr_listy = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKrList.Tables["n_kr_listy"], false);

                    // Building parts are matched to their cost sheet through the import's
                    // k_kr_listy column and recreated under the new cost sheet key.
                    DataRow[] dsSD = dsImport.Tables["n_stav_dily"].Select("k_kr_listy = " + kro);
                    for (int i = 0; i < dsSD.Length; i++)
                    {
                        int kSD = (int)dsSD[i]["kod"];
                        DataSet dsStavDil = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_stav_dily");
                        dsStavDil.Tables["n_stav_dily"].Rows[0]["k_n_kr_list"] = k_n_kr_listy[0];
                        dsStavDil.Tables["n_stav_dily"].Rows[0]["znacka"] = dsSD[i]["znacka"];
                        dsStavDil.Tables["n_stav_dily"].Rows[0]["nazev"] = dsSD[i]["nazev"];
                        k_n_stav_dily = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsStavDil.Tables["n_stav_dily"], false);
                        //uložení záznamů do nových položek
                        DataRow[] dsPol = dsImport.Tables["n_polozky"].Select("k_n_stav_dil = " + kSD);

                        // The run marks reset for every building part. The branch below therefore
                        // compares each item with the mark and variant stored by the last item
                        // that took the else branch in the same part.
                        znacka = "";
                        varianta = "";
                        for (int j = 0; j < dsPol.Length; j++)
                        {
                            DataSet dsPolozkaN = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_polozky");
                            //vyhledání položky z ceníku
                            if (znacka == dsPol[j]["znacka"].ToString() && varianta == dsPol[j]["varianta"].ToString())
                            {
                                //vyhledání položky v tabulce ceníku
                                DataSet dsPol2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"SELECT rnp.* FROM r_polozky rp 
                                INNER JOIN r_strom rs1 ON rs1.k_typ_uzlu = 15 AND rs1.k_vety = rp.kod 
                                INNER JOIN r_strom rs2 ON rs2.k_typ_uzlu = 15 AND rs2.k_predch = rs1.kod 
                                INNER JOIN r_polozky rnp ON rnp.kod = rs2.k_vety where rp.znacka = '" + znacka.Trim().Replace("'", "''") + "' and rp.varianta = '" + varianta.Trim().Replace("'", "''") + "' and rp.k_varianta = " + KodVety);
                                if (dsPol2 != null && dsPol2.Tables.Count > 0 && dsPol2.Tables[0].Rows.Count > 0)
                                {
                                    // When a child row is found, the new item takes its
                                    // descriptive fields, quantity, measure, rate type, jhm1,
                                    // specification and unit. The unit price joc still comes from
                                    // the imported item.
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["k_n_stav_dil"] = k_n_stav_dily[0];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["znacka"] = dsPol2.Tables[0].Rows[0]["znacka"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["varianta"] = dsPol2.Tables[0].Rows[0]["varianta"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["nazev"] = dsPol2.Tables[0].Rows[0]["nazev"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["popis"] = dsPol2.Tables[0].Rows[0]["popis"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["por_cislo"] = dsPol2.Tables[0].Rows[0]["por_cislo"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["mnozstvi"] = dsPol2.Tables[0].Rows[0]["mnozstvi"];
                                    // The measure text is trimmed and wrapped in the fixed vv/r/t
                                    // element structure. For example, "12.5" becomes
                                    // "<vv><r><t>12.5</t></r></vv>".
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["vymera"] = "<vv><r><t>" + dsPol2.Tables[0].Rows[0]["vymera"].ToString().Trim() + "</t></r></vv>";
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["typ_sazby"] = dsPol2.Tables[0].Rows[0]["typ_sazby"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["joc"] = dsPol[j]["joc"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["jhm1"] = dsPol2.Tables[0].Rows[0]["jhm1"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["specifikace"] = dsPol2.Tables[0].Rows[0]["specifikace"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["k_mj"] = dsPol2.Tables[0].Rows[0]["k_mj"];
                                }
                                else
                                {
                                    // Without a catalog match, the imported item's own values are
                                    // used and its variant is set to "D".
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["k_n_stav_dil"] = k_n_stav_dily[0];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["znacka"] = dsPol[j]["znacka"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["varianta"] = "D";
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["nazev"] = dsPol[j]["nazev"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["popis"] = dsPol[j]["popis"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["por_cislo"] = dsPol[j]["por_cislo"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["mnozstvi"] = dsPol[j]["mnozstvi"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["vymera"] = "<vv><r><t>" + dsPol[j]["vymera"].ToString().Trim() + "</t></r></vv>";
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["typ_sazby"] = dsPol[j]["typ_sazby"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["joc"] = dsPol[j]["joc"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["jhm1"] = dsPol[j]["jhm1"];
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["specifikace"] = dsPol[j]["specifikace"];
                                    // Units are matched by trimmed mark. An unknown mark creates a
                                    // new c_mj row inside the transaction, and the first key
                                    // returned is used as k_mj.
                                    DataRow[] dra1 = dra.Tables[0].Select("znacka = '" + dsPol[j]["mj"].ToString().Trim().Replace("'", "''") + "'");
                                    if (dra1.Length > 0)
                                        dsPolozkaN.Tables["n_polozky"].Rows[0]["k_mj"] = dra1[0]["kod"];
                                    else
                                    {
                                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                                        ds.Tables["c_mj"].Rows[0]["znacka"] = dsPol[j]["mj"].ToString().Trim();
                                        k_n_polozka = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds.Tables["c_mj"], false);
                                        dsPolozkaN.Tables["n_polozky"].Rows[0]["k_mj"] = k_n_polozka[0];
                                    }
                                }
                            }
                            else
                            {
                                // This item starts a new run. Its marks are stored so that
                                // directly following items with the same marks take the lookup
                                // branch above.
                                znacka = dsPol[j]["znacka"].ToString();
                                varianta = dsPol[j]["varianta"].ToString();
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["k_n_stav_dil"] = k_n_stav_dily[0];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["znacka"] = dsPol[j]["znacka"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["varianta"] = dsPol[j]["varianta"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["nazev"] = dsPol[j]["nazev"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["popis"] = dsPol[j]["popis"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["por_cislo"] = dsPol[j]["por_cislo"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["mnozstvi"] = dsPol[j]["mnozstvi"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["vymera"] = "<vv><r><t>" + dsPol[j]["vymera"].ToString().Trim() + "</t></r></vv>";
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["typ_sazby"] = dsPol[j]["typ_sazby"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["joc"] = dsPol[j]["joc"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["jhm1"] = dsPol[j]["jhm1"];
                                dsPolozkaN.Tables["n_polozky"].Rows[0]["specifikace"] = dsPol[j]["specifikace"];
                                DataRow[] dra1 = dra.Tables[0].Select("znacka = '" + dsPol[j]["mj"].ToString().Trim().Replace("'", "''") + "'");
                                if (dra1.Length > 0)
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["k_mj"] = dra1[0]["kod"];
                                else
                                {
                                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                                    ds.Tables["c_mj"].Rows[0]["znacka"] = dsPol[j]["mj"].ToString().Trim();
                                    k_n_polozka = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds.Tables["c_mj"], false);
                                    dsPolozkaN.Tables["n_polozky"].Rows[0]["k_mj"] = k_n_polozka[0];
                                }
                            }

                            // Each item is inserted on its own, because the rows come from
                            // separate default sets.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolozkaN.Tables["n_polozky"], false);
                        }
                    }
                }

                // The procedure runs after all rows exist but before the commit. It receives this
                // variant's key and the new offer key, in that parameter order.
                SqlParameter[] list = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Aktualizuj_SRNabidky");
                list[0].Value = KodVety;
                list[1].Value = k_n_zakazky_var[0];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_Aktualizuj_SRNabidky", list);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeException(AspeSdilene.ErrorID.Chyba_importu_nabidky, e.ToString());
            }
        }

        /// <summary>
        /// Copies each source column whose name also exists in the target. Target-only columns keep
        /// their values and source-only columns are ignored. Columns are matched by name only, so a
        /// same-named key column is copied too.
        /// </summary>
        private void PretahniShodneSloupce(DataRow dr_DO, DataRow dr_Z)
        {
            foreach (DataColumn col in dr_Z.Table.Columns)
            {
                if (dr_DO.Table.Columns.Contains(col.ColumnName))
                    dr_DO[col.ColumnName] = dr_Z[col.ColumnName];
            }
        }

        /// <summary>
        /// Vráti data pre export nabídok
        /// </summary>
        /// <param name="kPKV">numlist kódu PKV na filtraciu</param>
        /// <param name="kDod">numlist kódu dodavateľov na filtraciu</param>
        public DataSet VratDataExportNabidek(Int32[] kPKV, Int32[] kDod)
        {
            string strProc = "usp_ExportNabidekMaterialu";

            // The parameters are filled by position: the tree node first, then the PKV key list,
            // then the supplier key list.
            SqlParameter[] list = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(strProc);

            list[0].Value = KodRStrom;

            SQLIntListCreator ls = new SQLIntListCreator();

            // A null array leaves its parameter as VratStoredParams returned it. A non-null empty
            // array still sends whatever GetList yields for no values.
            if (kPKV != null)
            {
                foreach (int kPKVLoop in kPKV)
                {
                    ls.AddValue(kPKVLoop);
                }

                list[1].Value = ls.GetList();
            }

            // A fresh list builder keeps the supplier keys from being appended to the PKV keys.
            ls = new SQLIntListCreator();

            if (kDod != null)
            {
                foreach (int k_partneriLoop in kDod)
                {
                    ls.AddValue(k_partneriLoop);
                }

                list[2].Value = ls.GetList();
            }

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(strProc, list);
        }

        #region Aktualizace cen v nabídkách

        public void AktualizujCenyZNabidek(Int32 n_zakazka, Int32 rs_var_kam)
        {
            String sql;
            String proc = "usp_OceneniPodleNabDorrivo";

            // Dotazujeme se na PS se zavedenym SR
            SqlParameter[] list = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(proc);
            list[0].Value = rs_var_kam;
            list[1].Value = n_zakazka;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(proc, list);

            // Pokud nemame data, ods ...
            if (ds.Tables[0].Rows.Count == 0)
                return;

            // Ocenime uvedene polozky v objektu kam podvrh
            sql = "select k_predch from r_strom where kod =" + rs_var_kam;

            // The target's parent node and the target node together resolve the Varianta instance
            // that is recalculated.
            int kobj = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            Varianta var = AspeVratInterface.VratIPrvek(rs_var_kam, kobj) as Varianta;
            // The module instance is obtained, used for one recalculation with save, and then
            // released.
            AspeServer.Interface.ImodulAspe ma = modulAspeServer.modulAspeSpravce.VratModulAspe();
            ma.KVSR_PrepocetSeSejvem(var);
            modulAspeServer.modulAspeSpravce.UvolniModulAspe();

            // uzamkneme polozky
            sql = "";
            // The returned item keys are joined into one OR condition so that all of them are
            // locked in a single update. For example, keys 5 and 9 give "update r_polozky set
            // fix_cena = 1 where kod = 5 OR kod = 9".
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                if (sql == "")
                    sql += "kod = " + dr["kod"].ToString().Trim();
                else
                    sql += " OR kod = " + dr["kod"].ToString().Trim();
            }
            sql = " update r_polozky set fix_cena = 1 where " + sql;

            // The fix_cena flag is set only after the recalculation, so the recalculation still
            // runs before these items are marked.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        #endregion Aktualizace cen v nabídkách

        #region Nabidky ... tisky .....

        public DataSet NabidkyTisk()
        {
            // The parameterless overload asks for the lowest-level objects.
            return NabidkyTisk(true);
        }

        public DataSet NabidkyTisk(bool nejnizsiObjekty)
        {
            string strProc = "usp_NabidkyTisky";

            SqlParameter[] list = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(strProc);

            list[0].Value = KodVety;
            // Convert.ToInt32 sends the flag as 1 or 0.
            list[1].Value = Convert.ToInt32(nejnizsiObjekty);

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(strProc, list);
            // The procedure must return at least five result sets, otherwise these index lookups
            // throw. The names let report code address the tables by name.
            ds.Tables[0].TableName = "r_zakazky";
            ds.Tables[1].TableName = "r_zakazky_var";
            ds.Tables[2].TableName = "c_partneri";
            ds.Tables[3].TableName = "n_zakazky_var";
            ds.Tables[4].TableName = "n_kr_listy";

            return ds;
        }

        public DataSet NabidkyTiskKontrolaPolozek(ArrayList alKodyNabidek, bool ignorVarPolozek, bool kontrPopis, bool kontrMJ, bool kontrMnozstvi, bool kontrVarPol)
        {
            string strProc = "usp_NabKontrolaPolozek";

            SqlParameter[] list = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(strProc);

            list[0].Value = KodVety;

            SQLIntListCreator ls = new SQLIntListCreator();

            // Each ArrayList entry must be a boxed int, otherwise the cast throws.
            for (int i = 0; i < alKodyNabidek.Count; i++)
                ls.AddValue((int)alKodyNabidek[i]);

            list[1].Value = ls.GetList();
            list[2].Value = ignorVarPolozek;

            // The four check switches are packed as decimal digits: description 1, unit 10,
            // quantity 100, item variant 1000. For example, checking description and quantity
            // sends 101.
            int xxx = 0;

            if (kontrPopis) xxx += 1;
            if (kontrMJ) xxx += 10;
            if (kontrMnozstvi) xxx += 100;
            if (kontrVarPol) xxx += 1000;

            list[3].Value = xxx;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(strProc, list);
            // The tables are renamed only when at least three come back. Otherwise the set is
            // returned unchanged, or null if the call returned null.
            if (ds != null && ds.Tables.Count > 2)
            {
                ds.Tables[0].TableName = "polozkyInv";
                ds.Tables[1].TableName = "polozkyNab";
                ds.Tables[2].TableName = "nabidky";
            }

            return ds;
        }

        #endregion Nabidky ... tisky .....
        #region Presun objektu
        #region Presun objektu jako rozpocet

        public int PresunObjektJakoRozpocet(Int32 kod_r_strom)
        {
            int result = -1;

            // One batch first reads the node's record key into @kv and then returns the node, its
            // stage record, its descriptions and every link that starts or ends at it. The tables
            // are named by this order.
            string sql = " declare @kv int " +
                " select @kv = k_vety from r_strom where kod = " + kod_r_strom +
                " select * from r_strom where kod = " + kod_r_strom +
                " select * from r_etapy_var where kod = @kv " +
                " select * from r_popisy where k_strom = " + kod_r_strom +
                " select distinct * from r_vazby where k_strom_od = " + kod_r_strom + " OR k_strom_do = " + kod_r_strom;

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            ds.Tables[0].TableName = "r_strom";
            ds.Tables[1].TableName = "r_etapy_var";
            ds.Tables[2].TableName = "r_popisy";
            ds.Tables[3].TableName = "r_vazby";

            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // kopie etapy
                int[] a = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds.Tables["r_etapy_var"], false);
                ds.Tables.Remove("r_etapy_var");
                // kopie uzlu stromu
                DataSet dsRs = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                // kod noveho uzlu stromu
                result = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                dsRs.Tables[0].Rows[0]["kod"] = result;
                dsRs.Tables[0].Rows[0]["k_predch"] = ds.Tables["r_strom"].Rows[0]["k_predch"];
                dsRs.Tables[0].Rows[0]["k_typ_uzlu"] = ds.Tables["r_strom"].Rows[0]["k_typ_uzlu"];
                dsRs.Tables[0].Rows[0]["k_vety"] = a[0];
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRs, false);
                // zmena popisu k_strom_predch
                foreach (DataRow dr in ds.Tables["r_popisy"].Rows)
                    dr["k_strom_predch"] = result;
                foreach (DataRow dr in ds.Tables["r_vazby"].Rows)
                {
                    if ((int)dr["k_strom_od"] == kod_r_strom)
                        dr["k_strom_predch_od"] = result;
                    if ((int)dr["k_strom_do"] == kod_r_strom)
                        dr["k_strom_predch_do"] = result;
                }
                ds.Tables["r_strom"].Rows[0]["k_predch"] = result;
                // The moved node is re-parented under the new node directly in SQL. The r_strom
                // table is removed so that AktualizujVety writes only descriptions and links.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(" update r_strom set k_predch=" + result + " where kod =" + kod_r_strom);
                ds.Tables.Remove("r_strom");

                // zapis popisu a vazeb
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                // Only the exception message is passed on. A caller therefore gets either the new
                // node key or this exception, never -1.
                throw new AspeException(AspeSdilene.ErrorID.Chyba_presunu_infoblok, e.Message);
            }
            return result;
        }

        #endregion Presun objektu jako rozpocet
        #endregion Presun objektu

        #region IDatasety_KVSR Members

        public void NastavDatumyDoInstanceKalendare(DataTable dt)
        {
            // The passed table of dates is handed to the shared calendar's holiday and weekend
            // setup.
            AspeSpravce.Kalendar.NastavSvatkyVikendy(dt);
        }

        public void NactiKalendarZCiselniku()
        {
            // The variant's calendar is replaced: its rows are deleted and every c_kalendare row
            // is inserted again, with pracovni stored as typ_dne. string.Format fills both {0}
            // placeholders with KodVety.
            string sql = @"delete from r_kalendar where k_varianta = {0}
							insert into r_kalendar (k_varianta, datum, typ_dne)
							select {0}, datum, pracovni from c_kalendare";

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sql, KodVety), "r_kalendar");
        }

        #endregion

        #region Zjišťovací protokol .....

        public DataSet VratZPVarianty()
        {
            // Without arguments, objects and the order data are both left out.
            return this.VratZPVarianty(false, false);
        }

        public DataSet VratZPVarianty(bool SObjekty, bool SeZakazkou)
        {
            // The three flags fill the first three procedure parameters by position. The procedure
            // must return three result sets, which are named for report code.
            SqlParameter[] list = AspeSpravce.AspeTabulky.VratStoredParams("usp_DataAktualizaciZP");
            list[0].Value = KodVety;
            list[1].Value = SObjekty;
            list[2].Value = SeZakazkou;

            DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataAktualizaciZP", list);
            ds2.Tables[0].TableName = "Zjist_prot";
            ds2.Tables[1].TableName = "Objekty";
            ds2.Tables[2].TableName = "Zakazka";

            return ds2;
        }

        public DataSet VratZPVariantyPodleObdobi(bool SObjekty, bool SeZakazkou, DateTime ObdobiOd, DateTime ObdobiDo)
        {
            // This version also fills the period start and end, the fourth and fifth parameters,
            // and names the same three tables.
            SqlParameter[] list = AspeSpravce.AspeTabulky.VratStoredParams("usp_DataAktualizaciZP");
            list[0].Value = KodVety;
            list[1].Value = SObjekty;
            list[2].Value = SeZakazkou;
            list[3].Value = ObdobiOd;
            list[4].Value = ObdobiDo;

            DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataAktualizaciZP", list);
            ds2.Tables[0].TableName = "Zjist_prot";
            ds2.Tables[1].TableName = "Objekty";
            ds2.Tables[2].TableName = "Zakazka";

            return ds2;
        }

        public DataSet VratZmenyVarianty()
        {
            // Only this variant's key is passed, and the single returned table holds the change
            // tree.
            SqlParameter[] list = AspeSpravce.AspeTabulky.VratStoredParams("usp_ZmenyStavby");
            list[0].Value = KodVety;

            DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZmenyStavby", list);
            ds2.Tables[0].TableName = "StromZmen";

            return ds2;
        }

        public DataSet VratSpolZPVarianty(bool SObjekty, bool SeZakazkou)
        {
            // Another procedure is called with the same parameter order and table names as
            // VratZPVarianty.
            SqlParameter[] list = AspeSpravce.AspeTabulky.VratStoredParams("usp_DataAktualizaciSpolZP");
            list[0].Value = KodVety;
            list[1].Value = SObjekty;
            list[2].Value = SeZakazkou;

            DataSet ds2 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataAktualizaciSpolZP", list);
            ds2.Tables[0].TableName = "Zjist_prot";
            ds2.Tables[1].TableName = "Objekty";
            ds2.Tables[2].TableName = "Zakazka";

            return ds2;
        }

        #endregion Zjišťovací protokol .....
    }
}

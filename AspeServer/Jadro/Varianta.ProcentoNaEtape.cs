/*
 * Writes protocol item rows (z_polozky) for every budget item found under one r_strom node, each
 * set to a given percentage of that item's quantity. It then recomputes the item's subsupply rows
 * (z_polozky_subd) in proportion to their own percentages. procentoNaEtapeStavDilu picks the items
 * and creates, overwrites or deletes the protocol rows, copying each touched row into a shared
 * DataSet that it hands to PrepotiSubdodavkyPodlePolozekZP. That method either builds subsupply
 * rows from the budget item's split or rescales the existing ones. The other methods copy
 * synchronised period quantities into z_polozky and run lookup queries for the contract, its
 * building parts, their items and the objects' addenda.
 */
using AspeSdilene.Enums;
using AspeServer.Interface;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.IO;

namespace AspeServer.Jadro
{
    public partial class Varianta
    {
        /// <summary>
        /// gennerates subsupply for the given Workphase (whenever it uses contractsupply or not)
        /// </summary>
        /// <param name="kod">code of R_STROM node</param>
        /// <param name="typUzlu"></param>
        /// <param name="kZjistovak">code of Z_ZJIST_PROT</param>
        /// <param name="procento">percentage of the wanted subsupply</param>
        /// <param name="prepisovatZP">
        /// if true overwrites subsupply
        /// </param>
        public void procentoNaEtapeStavDilu(int kod, int typUzlu, int kZjistovak, decimal procento, bool prepisovatZP)
        {

            // These count the rows created (cislo) and the rows overwritten or deleted
            // (cisloPrepis).
            int cislo = 0;
            int cisloPrepis = 0;

            // Finds the r_strom node whose k_vety and k_typ_uzlu match the arguments. Its kod, the
            // first column of the first row, is the root handed to uf_Nasledniky below. If no node
            // matches, the method stops before touching anything.
            var dsPredchozi = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = {1}", kod, typUzlu));
            if (dsPredchozi.Tables[0].Rows.Count == 0)
                return;

            DataSet dsNaslednici;

            IZjistovaciProtokol zj = ZjistovaciProtokol.Create(kZjistovak);
            if (zj == null)
                return;

            // idilu is read only in the branch where the protocol has no addendum, where its
            // KodRStrom leads to the contract.
            Etapa idilu = ObjektNadZP(kZjistovak) as Etapa;

            //datset pro vytvareni z_polozek
            DataSet dsPolozkyZP_Save = new DataSet();
            // A default row is created only to obtain the z_polozky schema and is then removed, so
            // the table starts empty. Every row created or updated in the loop is copied into it.
            dsPolozkyZP_Save = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
            dsPolozkyZP_Save.Tables[0].Rows.RemoveAt(0);

            // The protocol's zapocitatelne value seeds cerpZapo, which filters the budget items
            // unless the variant overrides it below.
            DataSet dsDoplnkovaPrace = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "k_dodatek", "zapocitatelne" }, "kod=" + kZjistovak);
            bool checkNatDodatek = false;
            bool cerpZapo = Convert.ToBoolean(dsDoplnkovaPrace.Tables[0].Rows[0]["zapocitatelne"]);

            #region Overovani ve Smlouve pokud lze vytvorit PZP
            // Convert.ToInt32 throws on DBNull, so checkNatDodatek becomes true only when
            // k_dodatek holds a convertible value, meaning the protocol belongs to an addendum.
            try
            {
                int k = Convert.ToInt32(Convert.ToInt32(dsDoplnkovaPrace.Tables[0].Rows[0]["k_dodatek"]));
                checkNatDodatek = true;
            }
            catch { }//neni nalezeno ve slouvce

            // Without an addendum, the contract's cerpani_dodatku flag and the variant's
            // cerp_zapocitatelne flag decide which quantity column is read and which items
            // qualify.
            if (!checkNatDodatek)
            {
                #region Ziskani codu smlouvy
                // The variant row is located through the stage's r_strom code, and its k_zakazka
                // gives the contract whose r_zakazky row is read next.
                DataSet dsKod = modulAspeServer.modulAspeSpravce.AspeAspe.VratKodVariantyPodleKoduPolozkyRzRStrom(idilu.KodRStrom);
                int kodSmlouvy = Convert.ToInt32(Convert.ToInt32(dsKod.Tables[0].Rows[0]["k_zakazka"]));

                DataSet dsCerpatDodatku = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_zakazky", new string[] { "cerpani_dodatku" }, "kod=" + kodSmlouvy);

                object oCerpatDodatku = dsCerpatDodatku.Tables[0].Rows[0]["cerpani_dodatku"];
                bool bCerpatDodatku = false;

                // A null or unconvertible cerpani_dodatku leaves bCerpatDodatku false, which
                // selects the plain mnozstvi query.
                try
                {
                    bCerpatDodatku = Convert.ToBoolean(oCerpatDodatku);
                }
                catch { }

                // A DBNull value is not a bool, so only an explicit false in cerp_zapocitatelne
                // forces cerpZapo to true, whatever the protocol said.
                if (dsKod.Tables[0].Rows[0]["cerp_zapocitatelne"] is bool && !Convert.ToBoolean(dsKod.Tables[0].Rows[0]["cerp_zapocitatelne"]))
                {
                    cerpZapo = true;
                }
                #endregion

                string s;
                DataSet dsPolozkyStromu;
                if (bCerpatDodatku)
                {
                    // Items whose zapocitatelne is null are treated as 1. The comparison value is
                    // the text produced by bool.ToString(). The descendants are taken from
                    // uf_Nasledniky with the node kod and 15.
                    s = string.Format("select kod,mnozstvi_puv,mnozstvi as mnozstvi_akt from r_polozky where isnull(zapocitatelne,1)  = '" + cerpZapo.ToString() + "' and kod = any (select k_vety from uf_Nasledniky({0},{1}))", (int)dsPredchozi.Tables[0].Rows[0][0], 15);
                    dsPolozkyStromu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(s);
                    // Renaming mnozstvi_puv to mnozstvi lets the loop below read the original
                    // quantity under the same column name it uses in the other branches.
                    dsPolozkyStromu.Tables[0].Columns["mnozstvi_puv"].ColumnName = "mnozstvi";
                }
                else
                {
                    s = string.Format("select kod,mnozstvi from r_polozky where isnull(zapocitatelne,1)  = '" + cerpZapo.ToString() + "' and kod = any (select k_vety from uf_Nasledniky({0},{1}))", (int)dsPredchozi.Tables[0].Rows[0][0], 15);
                    dsPolozkyStromu = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(s);
                }

                // This query decides whether to go on, and its filtered items are the ones
                // created below.
                if (dsPolozkyStromu == null || dsPolozkyStromu.Tables[0].Rows.Count == 0)
                    return;
                dsNaslednici = dsPolozkyStromu;
            }
            else
            {
                // With an addendum, every descendant item is taken without the zapocitatelne
                // filter. An empty result does not return early; the loop simply runs zero times.
                dsNaslednici = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select r_polozky.kod, r_polozky.mnozstvi from dbo.uf_Nasledniky(" + dsPredchozi.Tables[0].Rows[0][0].ToString() + ",15) as naslednici inner join r_polozky on r_polozky.kod = naslednici.k_vety");
            }
            #endregion

            #region tvorba PZPu
            foreach (DataRow drPredchozi in dsNaslednici.Tables[0].Rows)
            {
                // Looks up an existing protocol row for this item on this protocol; only its first
                // row is ever used.
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_polozky where k_polozka = " + drPredchozi["kod"] + " and k_zjist_protokol = " + kZjistovak);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    // A zero percentage never creates a row for an item that has none yet.
                    if (procento == 0)
                        continue;

                    DataSet dsPolozkyZP = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
                    DataRow dr = dsPolozkyZP.Tables[0].Rows[0];
                    // Example: an item with mnozstvi 250 at procento 40 gives 250 × 0.40 = 100 for
                    // both mnozstvi and provedeno. The cast requires the item's mnozstvi to be a
                    // non-null decimal.
                    dr["mnozstvi"] = (decimal)drPredchozi["mnozstvi"] * (procento / 100m);
                    dr["provedeno"] = (decimal)drPredchozi["mnozstvi"] * (procento / 100m);
                    dr["k_zjist_protokol"] = kZjistovak;
                    dr["k_polozka"] = drPredchozi["kod"];
                    // res[0][0] is read as the new row's key and written back, so the copy added
                    // to dsPolozkyZP_Save carries the kod that OtevriPolozkuZP later opens.
                    int[][] res = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolozkyZP);
                    dr["kod"] = res[0][0];
                    // The values are copied through ItemArray because a DataRow cannot belong to
                    // two tables. The subsequent recompute receives the whole accumulated table,
                    // so rows added earlier are processed again on every later call.
                    dsPolozkyZP_Save.Tables[0].Rows.Add(dr.ItemArray);
                    //konec vytvareni

                    PrepotiSubdodavkyPodlePolozekZP(dsPolozkyZP_Save);
                    cislo++;
                }
                else
                {
                    // Existing protocol rows are left untouched unless prepisovatZP is true.
                    if (!prepisovatZP)
                        continue;

                    DataRow dr = ds.Tables[0].Rows[0];

                    if (procento == 0)//pokud se procento rov? 0 smaze se
                    {
                        // Subsupply rows that reference the item are deleted first, then the item
                        // row itself.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_polozky_subd where k_z_polozka = " + dr["kod"].ToString());
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_polozky where kod = " + dr["kod"].ToString());
                        cisloPrepis++;
                        continue;
                    }

                    // Gives the query result the z_polozky table name, the same step
                    // updatujMnozstviNaSynchroCerpani takes before calling AktualizujVety.
                    ds.Tables[0].TableName = "z_polozky";

                    dr["mnozstvi"] = (decimal)drPredchozi["mnozstvi"] * (procento / 100m);
                    dr["provedeno"] = (decimal)drPredchozi["mnozstvi"] * (procento / 100m);
                    dr["vymera"] = DBNull.Value;
                    //nastaveni vymery na DBNull za kazdou cenu!

                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);

                    // The updated row also joins the save set, so its existing subsupply rows are
                    // rescaled to the new quantities.
                    dsPolozkyZP_Save.Tables[0].Rows.Add(dr.ItemArray);

                    PrepotiSubdodavkyPodlePolozekZP(dsPolozkyZP_Save);

                    cisloPrepis++;
                    //vsem zmenenym polozkam se prepocitaj subdodavky
                }
            }
            #endregion
        }

        /// <summary>
        /// vypocte subdodavky pro dany soupis zjistovacich protokolu
        /// </summary>
        /// <param name="dsPolozkyZP_Save">seznam zp pokud se mají pocitat</param>
        private void PrepotiSubdodavkyPodlePolozekZP(DataSet dsPolozkyZP_Save)
        {
            //projedou se vsechny zjist. protokoly, kterym se mily vytvorit subdodavky
            foreach (DataRow drPolozkaZP in dsPolozkyZP_Save.Tables[0].Rows)
            {
                //vezme se polozka ZP
                IPolozkaZP polozkaZp = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuZP((int)drPolozkaZP["kod"]);

                //ziskaji se k ni zap. subd.

                DataSet ds = polozkaZp.VratVlastnosti();
                // These hold the item's quantities for rescaling existing subsupply rows. They
                // stay 0 when the column is not a decimal, for example DBNull.
                decimal provedeno;
                decimal mnozstvi;

                //zjisteni mnozstvi per polozka
                provedeno = default(decimal);
                mnozstvi = default(decimal);

                if (drPolozkaZP["mnozstvi"] is decimal)
                    mnozstvi = Convert.ToDecimal(drPolozkaZP["mnozstvi"]);

                if (drPolozkaZP["provedeno"] is decimal)
                    provedeno = Convert.ToDecimal(drPolozkaZP["provedeno"]);
                //konec mnozstvi per polozka

                //pokud se jeste nevyskytovala
                if (ds.Tables.Count < 2)
                {
                    //vytvori se novy dataset pro subdodavky
                    DataTable newTable = new DataTable("z_polozky_subd");
                    // Reached when the properties DataSet has fewer than two tables, so no
                    // subsupply table exists yet. A new table is built with these columns and
                    // filled from the budget item's split.
                    newTable.Columns.Add("kod", typeof(int));
                    newTable.Columns.Add("k_z_polozka", typeof(int));
                    newTable.Columns.Add("k_typ_pkv", typeof(int));
                    newTable.Columns.Add("k_dodavatel", typeof(int));
                    newTable.Columns.Add("procento", typeof(Decimal));
                    newTable.Columns.Add("mnozstvi", typeof(Decimal));
                    newTable.Columns.Add("provedeno", typeof(Decimal));
                    newTable.Columns.Add("jc", typeof(Decimal));

                    // Tables[1] of the budget item's data supplies the split rows, each carrying a
                    // procento.
                    DataSet dsSubd = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuRozpoctu((int)drPolozkaZP["k_polozka"]).VratVlastnostiProUdaje();

                    // New rows get distinct negative kod values, -1, -2 and so on, because they
                    // have not been stored yet.
                    int kod = -1;

                    foreach (DataRow drPolRpoz in dsSubd.Tables[1].Rows)
                    {
                        DataRow dr = newTable.NewRow();
                        dr["kod"] = kod;
                        kod--;
                        dr["k_z_polozka"] = drPolozkaZP["kod"];
                        dr["procento"] = drPolRpoz["procento"];
                        // k_typ_pkv, k_dodavatel and nakl_cena come from the z_polozky row in the
                        // save set, so every subsupply row inherits them.
                        dr["k_typ_pkv"] = drPolozkaZP["k_typ_pkv"];
                        dr["k_dodavatel"] = drPolozkaZP["k_dodavatel"];

                        if (drPolozkaZP["mnozstvi"] is decimal)
                            dr["mnozstvi"] = (decimal)drPolozkaZP["mnozstvi"] / 100m * (decimal)drPolRpoz["procento"];
                        else
                            dr["mnozstvi"] = 0;

                        if (drPolozkaZP["provedeno"] is decimal)
                            dr["provedeno"] = (decimal)drPolozkaZP["provedeno"] / 100m * (decimal)drPolRpoz["procento"];
                        else
                            dr["provedeno"] = 0;

                        dr["jc"] = drPolozkaZP["nakl_cena"];

                        newTable.Rows.Add(dr);
                    }

                    ds.Tables.Add(newTable);

                    //do subdodavky se pridaji dodatecne sloupce ktere se nacitaji
                    ds = PridejDalsiSloupce_dsSubd(ds);
                    // PridejDalsiSloupce_dsSubd extends the DataSet with further columns before
                    // SaveUdaje stores the item together with its new subsupply rows.
                    polozkaZp.SaveUdaje(ds);

                }
                //pokud se subdodavka vyskytovala
                else
                {
                    // Existing subsupply rows keep their percentages and are rescaled from the
                    // item's current quantities. A row with a non-decimal procento is set to 0.
                    foreach (DataRow drSD in ds.Tables[1].Rows)
                    {
                        if (drSD["procento"] is decimal)
                        {
                            // Example: with mnozstvi 80, provedeno 60 and procento 25, the row
                            // gets 80 / 100 × 25 = 20 and 60 / 100 × 25 = 15.
                            drSD["mnozstvi"] = mnozstvi / 100m * Convert.ToDecimal(drSD["procento"]);
                            drSD["provedeno"] = provedeno / 100m * Convert.ToDecimal(drSD["procento"]);
                        }
                        else
                        {
                            drSD["mnozstvi"] = 0;
                            drSD["provedeno"] = 0;
                        }
                    }

                    polozkaZp.SaveUdaje(ds);
                }
            }
        }

        /// <summary>
        /// used for synchronously updating with onsite
        /// </summary>
        /// <param name="data">dataset of z_polozky</param>
        /// <param name="row">row whichh is updated</param>
        public void updatujMnozstviNaSynchroCerpani(DataSet data, int row)
        {
            // The stored z_polozky row is reloaded by the kod of the given data row. Its mnozstvi
            // and provedeno are then replaced with the period's invoiced and performed quantities,
            // and the row is written back with AktualizujVety.
            int kodZpp = Convert.ToInt32(data.Tables[0].Rows[row]["kod"]);
            DataSet dsZpp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_polozky where kod = " + kodZpp);
            dsZpp.Tables[0].TableName = "z_polozky";
            DataRow drZpp = dsZpp.Tables[0].Rows[0];
            var dr = data.Tables[0].Rows[row];
            drZpp["mnozstvi"] = dr["mn_fakturovano_obdobi"];
            drZpp["provedeno"] = dr["mn_provedeno_obdobi"];
            // The stored razitko is overwritten only when the incoming row carries one.
            if (dr["razitko"] != DBNull.Value)
                drZpp["razitko"] = dr["razitko"];
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsZpp);

        }
        /// <summary>
        /// pro daily export cerpani
        /// </summary>
        public object VratKonstantniSymbolIJakoDBNull()
        {
            // Returns the raw ks value of this variant's r_zakazky_var row as an object, so a
            // DBNull is passed through unchanged.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select ks from r_zakazky_var where kod = " + KodVety).Tables[0].Rows[0][0];
        }

        /// <summary>
        /// vrati StavebniDil ktery je prislusny pro dany
        /// </summary>
        /// <param name="kod_sd">pokud necheme konkretni SD, ale SD, ktery je pod aktualni varaintou</param>
        /// <returns>
        /// returns first StavebniDil for given varianta (kod_sd = 0) or interface to StavebniDil with target nad given kod_sd
        /// </returns>
        public IStavebniDil VratStavebniDil(int kod_sd)
        {
            // sd is the r_strom successor found from kod_sd with TYP_UZLU.Objekt. It becomes both
            // the key for VratIPrvek and the reference set through NastavOdkazRStrom, tied to this
            // variant's KodRStrom.
            int sd = VratKodVetyNaslednikaRStrom(kod_sd, TYP_UZLU.Objekt);
            StavebniDil stadil = AspeVratInterface.VratIPrvek(TYP_UZLU.StavebniDil, sd, KodRStrom) as StavebniDil;
            stadil.NastavOdkazRStrom(sd, KodRStrom, TYP_UZLU.Objekt);
            return stadil;
        }



        /// <summary>
        /// Returns R_STAV_DILY rows whose r_strom node has type 14 and whose parent node has type
        /// 12 with k_vety equal to kodObjekt, ordered by znacka and then nazev.
        /// </summary>
        public DataTable VratStavebniDilyObjektu(int kodObjekt)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT torlador.KOD, torlador.znacka, torlador.nazev FROM R_STAV_DILY torlador INNER JOIN r_strom rssd ON rssd.k_vety = torlador.KOD AND rssd.k_typ_uzlu = 14 INNER JOIN r_strom rso ON rso.kod = rssd.k_predch WHERE rso.k_typ_uzlu = 12 AND rso.k_vety = " + kodObjekt + " ORDER BY torlador.znacka, torlador.nazev").Tables[0];
        }

        /// <summary>
        /// Returns r_polozky rows whose r_strom node has type 15 and whose parent node has type 14
        /// with k_vety equal to kodSD, ordered by znacka, varianta and nazev.
        /// </summary>
        public DataTable VratPolozkyStavebnihoDilu(int kodSD)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rp.kod, rp.znacka, rp.varianta, rp.nazev FROM r_polozky rp INNER JOIN r_strom rspol ON rspol.k_vety = rp.kod AND rspol.k_typ_uzlu = 15 INNER JOIN r_strom rssd ON rssd.kod = rspol.k_predch WHERE rssd.k_typ_uzlu = 14 AND rssd.k_vety = " + kodSD + " ORDER BY rp.znacka, rp.varianta, rp.nazev").Tables[0];
        }

        /// <summary>
        /// Runs one query per object code and flattens the results into a single table keyed by
        /// kodObj, with znacka and nazev trimmed. Objects without addenda add no rows, and an empty
        /// list returns an empty table with the three columns. Every element of kodyObj must be an
        /// int for the foreach cast.
        /// </summary>
        public DataTable VratDodatkyObjektu(ArrayList kodyObj)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("kodObj", typeof(int));
            dt.Columns.Add("znackaDod", typeof(string));
            dt.Columns.Add("nazevDod", typeof(string));

            foreach (int kod in kodyObj)
            {
                foreach (DataRow row in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rd.znacka, rd.nazev FROM r_dodatky rd INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod INNER JOIN r_strom rsObjekt ON rsObjekt.kod = rsDod.k_predch WHERE rsObjekt.k_typ_uzlu = 12 AND rsDod.k_typ_uzlu = 17 AND rsObjekt.k_vety = " + kod + " ORDER BY rd.znacka, rd.nazev").Tables[0].Rows)
                {
                    DataRow dr = dt.NewRow();
                    dr["kodObj"] = kod;
                    dr["znackaDod"] = row["znacka"].ToString().Trim();
                    dr["nazevDod"] = row["nazev"].ToString().Trim();

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }
    }
}

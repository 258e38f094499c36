/*
 * Copies one r_polozky record, together with its r_polozky_kalk, r_polozky_subd and r_kv_hodnoty
 * rows, onto a list of target records, and saves all targets in one SaveMulti call. Two datasets
 * share one schema: ds_puvodni holds each target's rows as currently stored, and ds_akt_zakaz
 * holds the rows it should have afterwards. The saver compares the two table by table. A hashtable
 * of column names decides which target columns are kept; it is built from the flags, the target's
 * r_polozky_dod rows and the state of its r_zakazky_var row. The shared SdileneObjekty.IsArchiv
 * flag is switched off around queries that must run with it off, and is set back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

using AspeShared;
using AspeSdilene;
using AspeServer.Jadro;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu, IRstrom, IPrvek, IDatasety_KVSR
    {
        /// <summary>
        /// Copies this record onto every code in poleKoduCilovychPR. The array must hold at least
        /// one code, because its first entry is read before the loop to find the target's
        /// r_zakazky_var row. A target whose typ_ceny combination is not allowed gets no rows.
        /// Without boolKopirovatAll it is still passed to the final recalculation.
        /// </summary>
        public void KopirujPR_DoJinychPolozekR(int[] poleKoduCilovychPR, bool boolKopirovatAll, bool boolKopirovatRozpad,
            bool boolPrevzitTypCeny, bool boolKopirovatSubdodRezim, bool boolSloucitKalkRozpad, int[] kodyNeprenasenychKalk)
        {
            // vlastnosti polozky
            DataSet ds = VratVlastnostiProUdaje();
            // dsDodatky is only checked for rows. Any row sets zDodatku for a boolKopirovatAll
            // target that has no r_polozky_dod rows.
            DataSet dsDodatky = VratPolozkyDodatku(KodVety);

            // With boolSloucitKalkRozpad, the listed kalk rows are dropped first and their
            // children become top-level rows, so no remaining row points at a removed parent.
            if (boolSloucitKalkRozpad)
            {
                // Every code in kodyNeprenasenychKalk must exist in r_polozky_kalk. Otherwise
                // Select returns an empty array and indexing [0] throws.
                foreach (int kalkKod in kodyNeprenasenychKalk)
                    ds.Tables["r_polozky_kalk"].Rows.Remove(
                        ds.Tables["r_polozky_kalk"].Select("kod = " + kalkKod)[0]);

                // Only field values change here, not the row collection, so editing while
                // enumerating is allowed. Example: after kod 12 is removed, a row with k_predch 12
                // gets k_predch null and Tree-Level 1.
                foreach (DataRow dr in ds.Tables["r_polozky_kalk"].Rows)
                    if ((dr["k_predch"] != DBNull.Value) &&
                        (ds.Tables["r_polozky_kalk"].Select("kod = " + (int)dr["k_predch"]).Length == 0))
                    {
                        dr["k_predch"] = DBNull.Value;
                        dr["Tree-Level"] = 1;
                    }
            }

            //  melo by byt stejne jako pri typu ceny PH, kde se meni na PR
            object obj_typ_ceny_puv = null;
            // The typ_ceny for the first target is always read with IsArchiv off. The flag is
            // cleared for this one query and set back right after.
            if (SdileneObjekty.IsArchiv)
            {
                SdileneObjekty.IsArchiv = false;
                obj_typ_ceny_puv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                     string.Format("select rzv.typ_ceny from r_zakazky_var rzv INNER JOIN r_polozky rp ON rzv.kod = rp.k_varianta where rp.kod = {0}", poleKoduCilovychPR[0]));
                SdileneObjekty.IsArchiv = true;
            }
            else
            {
                obj_typ_ceny_puv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                     string.Format("select rzv.typ_ceny from r_zakazky_var rzv INNER JOIN r_polozky rp ON rzv.kod = rp.k_varianta where rp.kod = {0}", poleKoduCilovychPR[0]));
            }

            // The source's own typ_ceny is read with IsArchiv as it currently is.
            object obj_typ_ceny_akt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                        string.Format("select rzv.typ_ceny from r_zakazky_var rzv INNER JOIN r_polozky rp ON rzv.kod = rp.k_varianta where rp.kod = {0}", KodVety));

            // Both results must be bytes. When the target value is 2 and the source value is 3,
            // the source row's typ_ceny becomes 0 and every kalk row is dropped, so no kalk data
            // is copied.
            if ((obj_typ_ceny_puv is byte) && (byte)obj_typ_ceny_puv == (byte)2 &&
                (obj_typ_ceny_akt is byte) && (byte)obj_typ_ceny_akt == (byte)3)
            {
                ds.Tables["r_polozky"].Rows[0]["typ_ceny"] = 0;
                ds.Tables["r_polozky_kalk"].Clear();
            }
            // boolKopirovatAll always implies copying typ_ceny.
            if (boolKopirovatAll)
                boolPrevzitTypCeny = true;

            // When IsArchiv is on, the k_mj and k_typ_pkv codes in the source rows were read with
            // the flag on. Each is matched by its znacka against the code lists read with the flag
            // off.
            if (SdileneObjekty.IsArchiv)
            {
                foreach (DataRow dr in ds.Tables["r_polozky_kalk"].Rows)
                {
                    if (dr["k_mj"] != DBNull.Value)
                    {
                        // The znacka is read with IsArchiv on, and its code is looked up in c_mj
                        // with the flag off. Single quotes are doubled so the znacka stays inside
                        // the SQL literal.
                        string mj_kod = VratHodnotuZJineTabulky((int)dr["k_mj"], "c_mj", "znacka").ToString().Trim();
                        SdileneObjekty.IsArchiv = false;
                        object obj_najdi_mj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                            string.Format("select kod from c_mj where znacka = '{0}'", mj_kod.Replace("'", "''")));
                        SdileneObjekty.IsArchiv = true;
                        // A null, DBNull or non-int result clears k_mj and its znacka column.
                        if ((obj_najdi_mj == null) || (obj_najdi_mj == DBNull.Value) || !(obj_najdi_mj is int))
                        {
                            dr["k_mj"] = DBNull.Value;
                            dr["k_mj-c_mj-znacka"] = "";
                        }
                        else
                        {
                            dr["k_mj"] = obj_najdi_mj;
                            dr["k_mj-c_mj-znacka"] = mj_kod;
                        }
                    }

                    // k_typ_pkv is resolved in this order: a c_kv_typy row with the same znacka.
                    // Failing that, the lowest k_typ_pkv in the target's k_kv list with
                    // typ_vypoctu 0 and equal typ_ciselniku and typ_pkv. Failing that, the first
                    // c_kv_typy row with typ_pkv 7. When VratDataOPKV returns no row, dr is left
                    // unchanged.
                    if (dr["k_typ_pkv"] != DBNull.Value)
                    {
                        DataSet ds_PKV = VratDataOPKV((int)dr["k_typ_pkv"]);
                        if (ds_PKV != null && ds_PKV.Tables.Count > 0 && ds_PKV.Tables[0].Rows.Count > 0)
                        {
                            string kod = ds_PKV.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            SdileneObjekty.IsArchiv = false;
                            object obj_najdi_PKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                               string.Format("select kod from c_kv_typy where znacka = '{0}'", kod.Replace("'", "''")));
                            SdileneObjekty.IsArchiv = true;

                            if ((obj_najdi_PKV == null) || (obj_najdi_PKV == DBNull.Value) || !(obj_najdi_PKV is int))
                            {
                                // Without both typ_ciselniku and typ_pkv, the k_kv list cannot be
                                // searched, so the typ_pkv 7 row is used directly.
                                if (ds_PKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value &&
                                ds_PKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
                                {
                                    SdileneObjekty.IsArchiv = false;
                                    // The k_varianta of the first target chooses the k_kv list
                                    // that is searched.
                                    object obj_kv =
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                        string.Format("select k_varianta from r_polozky where kod = {0}", poleKoduCilovychPR[0]));
                                    object obj_pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                        string.Format("select min(pkv.k_typ_pkv) k_typ_pkv" +
                                                            " from c_kv_pkv pkv" +
                                                            " inner join c_kv_typy t on t.kod = pkv.k_typ_pkv" +
                                                            " where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})" +
                                                            " and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}" +
                                                            " group by t.typ_ciselniku, t.typ_pkv"
                                        , obj_kv, (byte)ds_PKV.Tables[0].Rows[0]["typ_ciselniku"]
                                        , (byte)ds_PKV.Tables[0].Rows[0]["typ_pkv"]));
                                    SdileneObjekty.IsArchiv = true;

                                    // If the typ_pkv 7 query also returns no row, k_typ_pkv keeps
                                    // the value it had.
                                    if (obj_pkv == null || obj_pkv == DBNull.Value)
                                    {
                                        SdileneObjekty.IsArchiv = false;
                                        DataSet ds_pkv_bezny =
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                        if (ds_pkv_bezny != null && ds_pkv_bezny.Tables.Count > 0 && ds_pkv_bezny.Tables[0].Rows.Count > 0)
                                        {
                                            dr["k_typ_pkv"] = (int)ds_pkv_bezny.Tables[0].Rows[0]["kod"];
                                            dr["k_typ_pkv-c_kv_typy-znacka"] = ds_pkv_bezny.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                        }
                                        SdileneObjekty.IsArchiv = true;
                                    }
                                    else
                                    {
                                        dr["k_typ_pkv"] = (int)obj_pkv;
                                        SdileneObjekty.IsArchiv = false;
                                        // The znacka for the found code is read with IsArchiv off,
                                        // the same state in which the code was found.
                                        dr["k_typ_pkv-c_kv_typy-znacka"] = VratHodnotuZJineTabulky((int)obj_pkv, "c_kv_typy", "znacka");
                                        SdileneObjekty.IsArchiv = true;
                                    }
                                }
                                else
                                {
                                    SdileneObjekty.IsArchiv = false;
                                    DataSet ds_pkv_bezny =
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                    if (ds_pkv_bezny != null && ds_pkv_bezny.Tables.Count > 0 && ds_pkv_bezny.Tables[0].Rows.Count > 0)
                                    {
                                        dr["k_typ_pkv"] = (int)ds_pkv_bezny.Tables[0].Rows[0]["kod"];
                                        dr["k_typ_pkv-c_kv_typy-znacka"] = ds_pkv_bezny.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                    }
                                    SdileneObjekty.IsArchiv = true;
                                }
                            }
                            else
                            {
                                dr["k_typ_pkv"] = obj_najdi_PKV;
                                dr["k_typ_pkv-c_kv_typy-znacka"] = kod;
                            }
                        }
                    }
                }

                // r_polozky_subd may be missing from ds. When present, its k_typ_pkv values go
                // through the same steps as the kalk rows; its k_mj values are not remapped.
                if (ds.Tables.Contains("r_polozky_subd"))
                    foreach (DataRow dr in ds.Tables["r_polozky_subd"].Rows)
                    {
                        if (dr["k_typ_pkv"] != DBNull.Value)
                        {
                            DataSet ds_PKV = VratDataOPKV((int)dr["k_typ_pkv"]);
                            if (ds_PKV != null && ds_PKV.Tables.Count > 0 && ds_PKV.Tables[0].Rows.Count > 0)
                            {
                                string kod = ds_PKV.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                SdileneObjekty.IsArchiv = false;
                                object obj_najdi_PKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                   string.Format("select kod from c_kv_typy where znacka = '{0}'", kod.Replace("'", "''")));
                                SdileneObjekty.IsArchiv = true;

                                if ((obj_najdi_PKV == null) || (obj_najdi_PKV == DBNull.Value) || !(obj_najdi_PKV is int))
                                {
                                    if (ds_PKV.Tables[0].Rows[0]["typ_ciselniku"] != DBNull.Value &&
                                    ds_PKV.Tables[0].Rows[0]["typ_pkv"] != DBNull.Value)
                                    {
                                        SdileneObjekty.IsArchiv = false;
                                        object obj_kv =
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                           string.Format("select k_varianta from r_polozky where kod = {0}", poleKoduCilovychPR[0]));
                                        object obj_pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                                            string.Format("select min(pkv.k_typ_pkv) k_typ_pkv" +
                                                                " from c_kv_pkv pkv" +
                                                                " inner join c_kv_typy t on t.kod = pkv.k_typ_pkv" +
                                                                " where pkv.k_kv in (select k_kv from r_zakazky_var where kod = {0})" +
                                                                " and pkv.typ_vypoctu = 0 and t.typ_ciselniku = {1} and t.typ_pkv = {2}" +
                                                                " group by t.typ_ciselniku, t.typ_pkv"
                                            , obj_kv, (byte)ds_PKV.Tables[0].Rows[0]["typ_ciselniku"]
                                            , (byte)ds_PKV.Tables[0].Rows[0]["typ_pkv"]));
                                        SdileneObjekty.IsArchiv = true;

                                        if (obj_pkv == null || obj_pkv == DBNull.Value)
                                        {
                                            SdileneObjekty.IsArchiv = false;
                                            DataSet ds_pkv_bezny =
                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                            if (ds_pkv_bezny != null && ds_pkv_bezny.Tables.Count > 0 && ds_pkv_bezny.Tables[0].Rows.Count > 0)
                                            {
                                                dr["k_typ_pkv"] = (int)ds_pkv_bezny.Tables[0].Rows[0]["kod"];
                                                dr["k_typ_pkv-c_kv_typy-znacka"] = ds_pkv_bezny.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                            }
                                            SdileneObjekty.IsArchiv = true;
                                        }
                                        else
                                        {
                                            dr["k_typ_pkv"] = (int)obj_pkv;
                                            SdileneObjekty.IsArchiv = false;
                                            dr["k_typ_pkv-c_kv_typy-znacka"] = VratHodnotuZJineTabulky((int)obj_pkv, "c_kv_typy", "znacka");
                                            SdileneObjekty.IsArchiv = true;
                                        }
                                    }
                                    else
                                    {
                                        SdileneObjekty.IsArchiv = false;
                                        DataSet ds_pkv_bezny =
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod,znacka from c_kv_typy where typ_pkv =7");
                                        if (ds_pkv_bezny != null && ds_pkv_bezny.Tables.Count > 0 && ds_pkv_bezny.Tables[0].Rows.Count > 0)
                                        {
                                            dr["k_typ_pkv"] = (int)ds_pkv_bezny.Tables[0].Rows[0]["kod"];
                                            dr["k_typ_pkv-c_kv_typy-znacka"] = ds_pkv_bezny.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                        }
                                        SdileneObjekty.IsArchiv = true;
                                    }

                                }
                                else
                                {
                                    dr["k_typ_pkv"] = obj_najdi_PKV;
                                    dr["k_typ_pkv-c_kv_typy-znacka"] = kod;
                                }
                            }
                        }
                    }
            }

            // VYTVARIM DS NAHRAVANI///
            DataSet dsPolozkaPouzita = null;
            DataSet ds_nahrazovane;
            // Clone copies only the schema, so ds_puvodni starts empty. It later receives each
            // target's rows as stored.
            DataSet ds_puvodni = ds.Clone();

            // JenSouvisejiciSloupce runs on every table before ds_akt_zakaz is cloned, so both
            // datasets end up with the same columns.
            foreach (DataTable dt in ds_puvodni.Tables)
                JenSouvisejiciSloupce(dt);

            ds_puvodni.AcceptChanges();
            // ds_akt_zakaz collects the rows each target should have after the copy. The saver
            // compares it with ds_puvodni.
            DataSet ds_akt_zakaz = ds_puvodni.Clone();
            // Passed as the column argument when each target's child rows are loaded below.
            string[] poleNepouzitychSloupcu = new string[] { "kod", "k_polozka", "k_typ_pkv", "razitko" };
            // Filled with every r_polozky column name of ds_puvodni. Each target row is loaded
            // with exactly these columns, so ImportRow can place it into both datasets.
            string[] arrTables = new string[ds_puvodni.Tables["r_polozky"].Columns.Count];

            int j = 0;
            foreach (DataColumn dc in ds_puvodni.Tables["r_polozky"].Columns)
            {
                arrTables[j] = dc.ColumnName;
                j++;
            }

            // Index 1, r_polozky_kalk, is the only table with a k_predch tree. It is handled
            // separately when rows are built and when saving.
            string[] poleTabulek =
            {
                "r_polozky_subd",
                "r_polozky_kalk",
                "r_kv_hodnoty"
            };

            // Holds the next temporary negative kod for each of the three tables. The counters are
            // shared by all targets, so codes never repeat: the first target's two kalk rows get
            // -1 and -2, and the next target continues at -3.
            int[] ai_Temp = { -1, -1, -1 };
            //u pridavaneho zaznamu chci nechat nastaveni uzivatele nechce nastavovat na ulozene
            Hashtable ht = new Hashtable();
            // Only the keys of ht matter; they name the target's r_polozky columns that are not
            // overwritten. The keys added here are kept in every case.
            ht.Add("kod", 0);
            ht.Add("razitko", 0);
            ht.Add("zahajeni", 0);
            ht.Add("dokonceni", 0);
            ht.Add("doba", 0);
            ht.Add("por_cislo", 0);
            ht.Add("pol_dod", 0);
            ht.Add("k_dodatek", 0);
            ht.Add("k_varianta", 0);

            // Without boolPrevzitTypCeny, the target keeps its own typ_ceny.
            if (!boolPrevzitTypCeny)
                ht.Add("typ_ceny", 0);

            // Without boolKopirovatAll, the target also keeps these columns. With
            // boolSloucitKalkRozpad it keeps produktivita and prebirat_vykon too.
            if (!boolKopirovatAll)
            {
                ht.Add("varianta", 0);
                ht.Add("znacka", 0);
                ht.Add("nazev", 0);
                ht.Add("nazev_jazyk", 0);
                ht.Add("popis", 0);
                ht.Add("popis_jazyk", 0);
                ht.Add("mnozstvi", 0);
                ht.Add("mnozstvi_prov", 0);
                ht.Add("mnozstvi_puv", 0);
                ht.Add("vymera", 0);
                ht.Add("k_mj", 0);
                ht.Add("specifikace", 0);

                ht.Add("pocet_dnu", 0);

                if (boolSloucitKalkRozpad)
                {
                    ht.Add("produktivita", 0);
                    ht.Add("prebirat_vykon", 0);
                }

            }
            else // kopiruju vse
            {
                // kopiruju vse a mam povolreni porad zmeny mnozstvi u akt. zakazky
                IPrvek parent = (IPrvek)this.Parent;
                // Walks up to the nearest VARIANTA node. When that node's TypStav is Rozpracovana,
                // the quantity columns are kept even with boolKopirovatAll.
                while (parent != null && parent.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
                    parent = parent.Parent;
                if (parent.TypPrvku == AspeSdilene.Enums.TYP_UZLU.VARIANTA && ((IVarianta)parent).TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Rozpracovana)
                {
                    ht.Add("mnozstvi", 0);
                    ht.Add("mnozstvi_prov", 0);
                    ht.Add("mnozstvi_puv", 0);
                }
            }

            // predchoziTypPR is the source's typ_ceny after the possible reset to 0 above.
            int predchoziTypPR = System.Convert.ToInt32(ds.Tables["r_polozky"].Rows[0]["typ_ceny"]);
            // With no primary key on r_kv_hodnoty in either dataset, rows added below are not
            // checked for duplicate key values.
            ds_akt_zakaz.Tables[poleTabulek[2]].PrimaryKey = null;
            ds_puvodni.Tables[poleTabulek[2]].PrimaryKey = null;

            // The flag is saved here and restored after saving. The loop and SaveMulti both run
            // with IsArchiv off.
            bool boolPuvodneArchiv = SdileneObjekty.IsArchiv;
            // Records whether the quantity columns were kept by the rules above, before any
            // per-target additions.
            bool boolMnozstviChranene = ht.Contains("mnozstvi");
            if (SdileneObjekty.IsArchiv) SdileneObjekty.IsArchiv = false;

            // Each target is handled separately. ht, ai_Temp, ds_puvodni and ds_akt_zakaz carry
            // over between targets; the datasets collect the rows of all targets for one save.
            foreach (int i in poleKoduCilovychPR)
            {
                // Quantity keys added for an earlier target are removed again, so every target
                // starts from the shared rules. Keys that were present from the start stay.
                if (!boolMnozstviChranene)
                {
                    ht.Remove("mnozstvi_puv");
                    ht.Remove("mnozstvi");
                    ht.Remove("mnozstvi_prov");
                }
                // The target's r_polozky row, loaded with the columns listed in arrTables.
                dsPolozkaPouzita = VratVlastnostiZTabulky("r_polozky", arrTables, "kod=" + i);

                //test jestli na ni nenavazuji podrizene nebo je v dodatku v ter pripade se nastavuji mnozstvi samostatne 
                DataSet dsDodavky = VratVlastnostiZTabulky("r_polozky_dod", new string[] { "kod", "mnozstvi", "mnozstvi_prov", "razitko" },
                    "k_polozka=" + i);

                // zDodatku is set only with boolKopirovatAll, for a target with no r_polozky_dod
                // rows, when the source row has pol_dod set or dsDodatky has rows.
                bool zDodatku = false;
                // With more than one r_polozky_dod row, the target keeps mnozstvi, mnozstvi_prov
                // and mnozstvi_puv.
                if (dsDodavky != null && dsDodavky.Tables.Count > 0 && dsDodavky.Tables[0].Rows.Count > 1) // kopiruju do polozky na ktere jiz jsou dodavky
                {
                    if (!ht.Contains("mnozstvi_puv"))
                        ht.Add("mnozstvi_puv", 0);
                    if (!ht.Contains("mnozstvi"))
                        ht.Add("mnozstvi", 0);
                    if (!ht.Contains("mnozstvi_prov"))
                        ht.Add("mnozstvi_prov", 0);
                }
                else  // akt polozka ma dodavky
                    if (boolKopirovatAll)
                {
                    // With exactly one r_polozky_dod row and pol_dod set on the target, that row
                    // takes the source's mnozstvi and mnozstvi_prov. It is updated at once, before
                    // SaveMulti, and the target keeps only mnozstvi_puv unless more was kept
                    // already. Without pol_dod, all three quantities are kept.
                    if ((dsDodavky != null && dsDodavky.Tables.Count > 0 && dsDodavky.Tables[0].Rows.Count == 1))
                    {

                        if ((dsPolozkaPouzita.Tables["r_polozky"].Rows[0]["pol_dod"] is bool) && (bool)dsPolozkaPouzita.Tables["r_polozky"].Rows[0]["pol_dod"])
                        {
                            if (!ht.Contains("mnozstvi_puv"))
                                ht.Add("mnozstvi_puv", 0);
                            // ds.Tables[0] is used as the source r_polozky table.
                            dsDodavky.Tables[0].Rows[0]["mnozstvi"] = ds.Tables[0].Rows[0]["mnozstvi"];
                            dsDodavky.Tables[0].Rows[0]["mnozstvi_prov"] = ds.Tables[0].Rows[0]["mnozstvi_prov"];

                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsDodavky);
                        }
                        else
                        {
                            if (!ht.Contains("mnozstvi_puv"))
                                ht.Add("mnozstvi_puv", 0);
                            if (!ht.Contains("mnozstvi"))
                                ht.Add("mnozstvi", 0);
                            if (!ht.Contains("mnozstvi_prov"))
                                ht.Add("mnozstvi_prov", 0);
                        }
                    }
                    else if ((ds.Tables["r_polozky"].Rows[0]["pol_dod"] is bool) && (bool)ds.Tables["r_polozky"].Rows[0]["pol_dod"]
                         || (dsDodatky != null && dsDodatky.Tables.Count > 0 && dsDodatky.Tables[0].Rows.Count > 0))
                    {
                        zDodatku = true;
                    }
                }
                // zjistim typ ceny prepisovane bodky
                int typCenyNovePR = System.Convert.ToInt32(dsPolozkaPouzita.Tables[0].Rows[0]["typ_ceny"]);

                // kopiruju na vse undulky
                if (boolPrevzitTypCeny || ((predchoziTypPR != (int)EnumTypPR.Skalkulovany) || (typCenyNovePR != (int)EnumTypPR.SeSvymPodrozpadem)) &&
                    ((predchoziTypPR != (int)EnumTypPR.Smontovany) || (typCenyNovePR == (int)EnumTypPR.Smontovany)))
                {
                    #region Pripraveni Dat pro kopirovani
                    // Reached when boolPrevzitTypCeny is set, or when neither a Skalkulovany
                    // source meets a SeSvymPodrozpadem target nor a Smontovany source meets a
                    // non-Smontovany target. typCenyNovePR is the target's typ_ceny. Example: a
                    // Smontovany source onto a Skalkulovany target is skipped unless
                    // boolPrevzitTypCeny is set. This branch copies the source data unchanged.
                    if (boolKopirovatAll || (boolPrevzitTypCeny && boolKopirovatRozpad && boolKopirovatSubdodRezim))
                    {
                        ds_nahrazovane = ds.Copy();
                        // For these targets the source's mnozstvi also becomes mnozstvi_puv of the
                        // copy.
                        if (zDodatku)
                        {
                            ds_nahrazovane.Tables[0].Rows[0]["mnozstvi_puv"] = ds_nahrazovane.Tables[0].Rows[0]["mnozstvi"];
                        }
                    }

                    else
                    {
                        // Every target gets a fresh copy, so a conversion never changes ds or a
                        // later target. The copy is adapted to the pair of source and target
                        // typ_ceny. Pairs not handled, such as a Skalkulovany source onto a
                        // SeSvymPodrozpadem target, stay unchanged.
                        ds_nahrazovane = ds.Copy();
                        switch (predchoziTypPR)
                        {
                            case (int)EnumTypPR.SeSvymPodrozpadem:

                                if (typCenyNovePR == (int)EnumTypPR.Skalkulovany)
                                {
                                    PrevodRozpadNaRozpis(ds_nahrazovane, boolKopirovatSubdodRezim);
                                }
                                else if (typCenyNovePR == (int)EnumTypPR.Smontovany)
                                {
                                    PrevodRozpadRozpisNaNaklad(ds_nahrazovane, boolKopirovatSubdodRezim);
                                }
                                else if (typCenyNovePR == (int)EnumTypPR.SeSvymPodrozpadem)
                                {
                                    if (!boolKopirovatSubdodRezim)
                                        PrevodNaPRBezSubd(ds_nahrazovane);
                                }
                                break;
                            case (int)EnumTypPR.Skalkulovany:
                                if ((typCenyNovePR == (int)EnumTypPR.Skalkulovany) && (!boolKopirovatSubdodRezim)) 
                                    PrevodNaPRBezSubd(ds_nahrazovane);
                                else if (typCenyNovePR == (int)EnumTypPR.Smontovany)
                                    PrevodRozpadRozpisNaNaklad(ds_nahrazovane, boolKopirovatSubdodRezim);
                                break;
                            case (int)EnumTypPR.Smontovany:
                                if (typCenyNovePR == (int)EnumTypPR.Smontovany && (!boolKopirovatSubdodRezim))
                                {
                                    PrevodNaPRBezSubd(ds_nahrazovane);
                                }
                                break;
                        }

                    }
                    ds_nahrazovane.AcceptChanges();
                    #endregion

                    foreach (DataTable dt in ds_nahrazovane.Tables)
                        JenSouvisejiciSloupce(dt);

                    ds_nahrazovane.AcceptChanges();

                    #region priprava dat
                    // drReplaced is the source row. The target row is imported into both datasets:
                    // the ds_puvodni copy stays as loaded, while the ds_akt_zakaz copy becomes
                    // drCurrent. drCurrent is the row just added, and it is edited below.
                    DataRow drReplaced = ds_nahrazovane.Tables["r_polozky"].Rows[0];
                    ds_puvodni.Tables["r_polozky"].ImportRow(dsPolozkaPouzita.Tables[0].Rows[0]);
                    ds_akt_zakaz.Tables["r_polozky"].ImportRow(dsPolozkaPouzita.Tables[0].Rows[0]);
                    DataRow drCurrent = ds_akt_zakaz.Tables["r_polozky"].Rows[ds_akt_zakaz.Tables["r_polozky"].Rows.Count - 1];

                    // The typ_stav of the r_zakazky_var row above the target decides below whether
                    // fix_cena and k_mj are kept.
                    string query = string.Format("select typ_stav from r_zakazky_var where kod = dbo.uf_vratVariantuStrom(dbo.uf_VratKodRStrom({0},'r_polozky'))",
                        i);
                    object obj_typ_stav_var = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(query);

                    // prepis parametru fixni kalk
                    #region prepis parametru fixni kalk
                    if (dsPolozkaPouzita.Tables["r_polozky"].Rows[0]["fix_cena"] is bool && (bool)dsPolozkaPouzita.Tables["r_polozky"].Rows[0]["fix_cena"])
                    {
                        // A target with fix_cena set keeps joc and joc_mena. It also keeps
                        // fix_cena while typ_stav is Rozpracovana or Kalkulace_v_provozu;
                        // otherwise, with boolKopirovatAll, it takes fix_cena from the source.
                        // Keys added here remain in ht for later targets unless boolKopirovatAll
                        // removes them.
                        if (!ht.Contains("joc"))
                            ht.Add("joc", 0);
                        if (!ht.Contains("joc_mena"))
                            ht.Add("joc_mena", 0);

                        if (obj_typ_stav_var is byte && (byte)obj_typ_stav_var == (byte)AspeSdilene.Enums.Zakazky_VAR_typ_stav.Rozpracovana
                            || (byte)obj_typ_stav_var == (byte)AspeSdilene.Enums.Zakazky_VAR_typ_stav.Kalkulace_v_provozu)
                        {
                            if (!ht.Contains("fix_cena"))
                                ht.Add("fix_cena", 0);
                        }
                        else
                        {
                            if (boolKopirovatAll)
                                ht.Remove("fix_cena");
                        }
                    }
                    else
                    {
                        // A target without fix_cena takes joc, joc_mena and fix_cena from the
                        // source when boolKopirovatAll is set.
                        if (boolKopirovatAll)
                        {
                            ht.Remove("joc");
                            ht.Remove("joc_mena");
                            ht.Remove("fix_cena");
                        }
                    }
                    #endregion

                    // prepis mj
                    #region prepis mj
                    if (obj_typ_stav_var is byte && (byte)obj_typ_stav_var == (byte)AspeSdilene.Enums.Zakazky_VAR_typ_stav.Rozpracovana
                        || (byte)obj_typ_stav_var == (byte)AspeSdilene.Enums.Zakazky_VAR_typ_stav.Kalkulace_v_provozu)
                    {
                        // In these typ_stav values the target keeps k_mj. With boolKopirovatAll
                        // and any other state, k_mj is copied. Without boolKopirovatAll it was
                        // kept from the start.
                        if (!ht.Contains("k_mj"))
                            ht.Add("k_mj", 0);
                    }
                    else
                    {
                        if (boolKopirovatAll)
                            ht.Remove("k_mj");
                    }
                    #endregion

                    // Copies every column not named in ht from the source row onto drCurrent.
                    // typ_ceny is copied only with boolPrevzitTypCeny.
                    foreach (DataColumn dc in ds_akt_zakaz.Tables["r_polozky"].Columns)
                    {
                        if (boolPrevzitTypCeny || (dc.ColumnName != "typ_ceny"))
                        {
                            if (!ht.ContainsKey(dc.ColumnName))
                            {
                                drCurrent[dc.ColumnName] = drReplaced[dc.ColumnName];

                                // Without boolSloucitKalkRozpad, pocet_dnu is recomputed as
                                // mnozstvi / produktivita right after produktivita is copied.
                                // Example: mnozstvi 120 and produktivita 40 give pocet_dnu 3.
                                // Non-decimal values count as 0, and produktivita 0 leaves
                                // pocet_dnu unchanged. mnozstvi is whatever drCurrent holds at
                                // that moment, so column order matters when mnozstvi is copied
                                // too.
                                if (!boolSloucitKalkRozpad && dc.ColumnName == "produktivita")
                                {
                                    decimal prod = drCurrent["produktivita"] is decimal ? System.Convert.ToDecimal(drCurrent["produktivita"]) : 0;
                                    decimal mnozstvi_polozky = drCurrent["mnozstvi"] is decimal ? System.Convert.ToDecimal(drCurrent["mnozstvi"]) : 0;
                                    if (prod != 0)
                                    {
                                        drCurrent["pocet_dnu"] = mnozstvi_polozky / prod;
                                    }
                                }
                            }
                        }
                    }

                    // Loads the target's existing rows of the three child tables into ds_puvodni.
                    // These give the saver the current state to compare against.
                    for (int k = 0; k < 3; k++)
                    {
                        dsPolozkaPouzita = VratVlastnostiZTabulky(poleTabulek[k], poleNepouzitychSloupcu,
                            "k_polozka=" + i);
                        // With boolSloucitKalkRozpad, the target's existing kalk rows are not
                        // placed into ds_puvodni.
                        if (boolSloucitKalkRozpad && poleTabulek[k] == "r_polozky_kalk")
                            dsPolozkaPouzita.Tables["r_polozky_kalk"].Clear();
                        if (dsPolozkaPouzita != null && dsPolozkaPouzita.Tables.Count > 0
                            && dsPolozkaPouzita.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drPouzita in dsPolozkaPouzita.Tables[0].Rows)
                            {
                                // vlastni vkladani
                                DataRow drNova = ds_puvodni.Tables[poleTabulek[k]].NewRow();
                                // Only the loaded columns are set; the other columns of drNova
                                // keep their defaults.
                                foreach (DataColumn dcPouzita in dsPolozkaPouzita.Tables[0].Columns)
                                    drNova[dcPouzita.ColumnName] = drPouzita[dcPouzita.ColumnName];

                                ds_puvodni.Tables[poleTabulek[k]].Rows.Add(drNova);
                            }
                        }
                    }

                    // Maps each source kalk kod to the temporary kod given to its copy for this
                    // target, so k_predch can be pointed at the copied parent.
                    Hashtable htKodySlozek = new Hashtable();

                    for (int k = 0; k < 3; k++)
                    {
                        #region priprava dat
                        // Kalk rows are taken in table order, and a child reads its parent's
                        // mapping when it is copied. Every parent must therefore come before its
                        // children.
                        if (k == 1)
                        {
                            foreach (DataRow drReplace in ds_nahrazovane.Tables[poleTabulek[k]].Rows)
                            {
                                DataRow drNover = ds_akt_zakaz.Tables[poleTabulek[k]].NewRow();
                                // The mapping is stored before ai_Temp is decreased, so it matches
                                // the kod set on drNover below.
                                htKodySlozek.Add((int)drReplace["kod"], ai_Temp[k]);

                                foreach (DataColumn dcReplace in ds_nahrazovane.Tables[poleTabulek[k]].Columns)
                                {
                                    drNover[dcReplace.ColumnName] = drReplace[dcReplace.ColumnName];
                                    // norma is replaced by the target's produktivita only with
                                    // boolSloucitKalkRozpad, typ_vykon Od and prebirat_vykon set
                                    // on the target. In that case mnozstvi_dny = target mnozstvi /
                                    // norma. Example: mnozstvi 50 and produktivita 10 give
                                    // mnozstvi_dny 5. A zero norma leaves mnozstvi_dny as copied.
                                    if (poleTabulek[k] == "r_polozky_kalk" && dcReplace.ColumnName == "norma")
                                    {
                                        // Reads the target's values as stored in the database, not
                                        // those set on drCurrent above. The query runs once for
                                        // each copied kalk row.
                                        DataSet ds_temp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select produktivita, prebirat_vykon,mnozstvi from r_polozky where kod = " + i);
                                        if (boolSloucitKalkRozpad && System.Convert.ToInt32(drReplace["typ_vykon"]) == (int)EnumTypKalkPol.Od)
                                        {
                                            if ((ds_temp.Tables[0].Rows[0]["prebirat_vykon"] is bool) && (bool)ds_temp.Tables[0].Rows[0]["prebirat_vykon"])
                                            {
                                                drNover[dcReplace.ColumnName] = ds_temp.Tables[0].Rows[0]["produktivita"];
                                                decimal prod = drNover["norma"] is decimal ? System.Convert.ToDecimal(drNover["norma"]) : 0;
                                                decimal mnozstvi_polozky = ds_temp.Tables[0].Rows[0]["mnozstvi"] is decimal ? System.Convert.ToDecimal(ds_temp.Tables[0].Rows[0]["mnozstvi"]) : 0;
                                                if (prod != 0)
                                                {
                                                    //polozky spolu se subdody maji uz skalkulovany 
                                                    drNover["mnozstvi_dny"] = mnozstvi_polozky / prod;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The copy is attached to the target and gets the next temporary
                                // kod. Its k_predch is rewritten to the parent's temporary kod.
                                drNover["k_polozka"] = i;
                                drNover["kod"] = ai_Temp[k];
                                if (drReplace["k_predch"] != DBNull.Value)
                                    drNover["k_predch"] = htKodySlozek[(int)drReplace["k_predch"]];

                                ds_akt_zakaz.Tables[poleTabulek[k]].Rows.Add(drNover);
                                ai_Temp[k]--;
                            }
                        }
                        else
                        {
                            // The other two tables are copied from the last row to the first, so
                            // their temporary codes follow reverse row order.
                            for (int m = ds_nahrazovane.Tables[poleTabulek[k]].Rows.Count; m > 0; m--)
                            {
                                DataRow drReplace = ds_nahrazovane.Tables[poleTabulek[k]].Rows[m - 1];
                                DataRow drNover = ds_akt_zakaz.Tables[poleTabulek[k]].NewRow();

                                foreach (DataColumn dcReplace in ds_nahrazovane.Tables[poleTabulek[k]].Columns)
                                    drNover[dcReplace.ColumnName] = drReplace[dcReplace.ColumnName];

                                drNover["k_polozka"] = i;
                                drNover["kod"] = ai_Temp[k];
                                ds_akt_zakaz.Tables[poleTabulek[k]].Rows.Add(drNover);
                                ai_Temp[k]--;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
            }

            #region SAVE jednotlivymi tabulkami
            //SAVE DAT
            CSaveMultiPriprava priprava = new CSaveMultiPriprava();
            CPrvekSaveMultiPriprava pripravaPrvek = null;

            // One element per table: r_polozky first, then the three child tables. Each is added
            // by comparing ds_puvodni with ds_akt_zakaz.
            pripravaPrvek = priprava.NovyPrvek("r_polozky");

            pripravaPrvek.PridatTabulkuPorovnanim(ds_puvodni.Tables["r_polozky"], ds_akt_zakaz.Tables["r_polozky"]);

            for (int k = 0; k < 3; k++)
            {
                pripravaPrvek = priprava.NovyPrvek(poleTabulek[k]);
                // Only r_polozky_kalk passes k_predch, the column that points to a parent row
                // within the same table.
                if (k != 1)
                    pripravaPrvek.PridatTabulkuPorovnanim(ds_puvodni.Tables[poleTabulek[k]], ds_akt_zakaz.Tables[poleTabulek[k]]);
                else
                    pripravaPrvek.PridatTabulkuPorovnanim(ds_puvodni.Tables[poleTabulek[k]], ds_akt_zakaz.Tables[poleTabulek[k]], "k_predch");
            }

            // All targets collected in the loop are saved in this single call.
            modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref priprava, true);
            #endregion

            // Without boolKopirovatAll, the subd and kalk rows of every target are then
            // recalculated from its quantities, including targets that were skipped above.
            if (!boolKopirovatAll)
                PrepoctiSubAKalkZMnozstviPR(poleKoduCilovychPR);

            // Restores the IsArchiv value saved before the loop.
            SdileneObjekty.IsArchiv = boolPuvodneArchiv;
        }

        /// <summary>
        /// Metoda prepocita Subdodavky a kalkulace z mnozstvi polozky u akt. zakazky, u ulozene zakazky jsou mnozstvi vetsinou nulove
        /// </summary>
        /// <param name="k_vety">Pole Bodek u kterych se ma prepocitat</param>
        private void PrepoctiSubAKalkZMnozstviPR(int[] k_vety)
        {
            const string proc = "usp_PrepMnozPolRozp"; //prepocet subdod a kalk z mnozstvi akt bodek
            const string proc2 = "usp_OpravaMnozstviPR"; //prepocet subdod a kalk z mnozstvi archiv. bodek
            string anonymniDavka;

            // For each code, one SQL batch finds the r_strom node with that k_vety and type
            // POLOZKA_ROZPOCTU. It runs both procedures on the node in order and returns the node
            // row. When no node matches, the final select returns no rows and the element update
            // is skipped.
            foreach (int bodka in k_vety)
            {
                anonymniDavka = " declare @k int " +
                            " select @k = kod from r_strom where k_vety = " + bodka + " AND k_typ_uzlu = " + (int)AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU +
                            " exec " + proc + " @k " +
                            " exec " + proc2 + " @k " +
                            " select * from r_strom where kod = @k ";
                DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(anonymniDavka);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // The node's kod and k_predch identify the element. Its calculated properties
                    // are read after the procedures have run, and are written back with
                    // UpdateVlastnosti.
                    AspeServer.Interface.IPolozkaRozpoctu polRozp = AspeVratInterface.VratIPrvek((int)dr["kod"], (int)dr["k_predch"]) 
                        as AspeServer.Interface.IPolozkaRozpoctu;
                    ds = polRozp.VratVlastnostiSkalkulovanePolozky();
                    polRozp.UpdateVlastnosti(ds);
                }
            }
        }

        /// <summary>
        /// Returns the first table produced by usp_VratMozneTypyMnozstviPR for this element, using
        /// the client language of the current user.
        /// </summary>
        [ModifyAttribute("AB", "22.3.2005", AspeSdilene.TypUpravy.Oprava, Popis = "chyba pri ukladani jen urcitych dat na polozce")]
        public DataTable VratMozneTypyMnozstvi()
        {
            string stored = "usp_VratMozneTypyMnozstviPR";
            int id_jazyk_client = modulAspeServer.modulAspeSpravce.JazykClientaAktualnihoUzivatele;
            try
            {
                SqlParameter[] sqlParams =
                    modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(stored);

                // Parameters are set by position. A record not yet created (KodVety -1) passes -1,
                // the predecessor's r_strom code and the language. An existing record passes its
                // r_strom code and the language, and the second parameter stays as
                // VratStoredParams returned it.
                if (KodVety == -1) // Creace nova
                {
                    sqlParams[0].Value = -1;
                    sqlParams[1].Value = KodPredchudceRStrom;
                    sqlParams[2].Value = id_jazyk_client;
                }
                else
                {
                    sqlParams[0].Value = KodRStrom;
                    sqlParams[2].Value = id_jazyk_client;
                }

                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(stored,
                     sqlParams).Tables[0];
            }
            catch (AspeException e)
            {
                // An AspeException is rethrown as ErrorID.AspeServerData with the same message;
                // other exceptions pass through unchanged.
                throw new AspeException(ErrorID.AspeServerData, e.Message);
            }
        }

        /// <summary>
        /// vraci informaci zda je parentem zaroven typu polozky rozpoctu - nema smysl nikde zjist - zda
        /// je varianta typu PH nebo varianta typu kalkulace rozpadem
        /// urceno pro pripady v kterych se Bodky budou kalkulovat jako rozpadove a budu se u nich sccitat 
        /// celkova mnozstvi - podrizenych - jejich produktivity
        /// </summary>
        public bool JeNadrazenaPolSeSouctemMnozstvi(int kodRStrom, int kodRStromPredchudce, int kodPolozky)
        {
            // The element is found from its two r_strom codes. Its parents are then walked until
            // one can be used as IVarianta.
            IPrvek prvek = AspeVratInterface.VratIPrvek(kodRStrom, kodRStromPredchudce);
            IVarianta nadrVarianta = null;

            while (prvek != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
            {
                prvek = prvek.Parent;
                nadrVarianta = prvek as IVarianta;
                if (nadrVarianta != null) break;
            }

            // When skupina_polozek of that r_zakazky_var row is false, the answer is false.
            // Otherwise the variant object decides for kodPolozky. The query result is cast
            // directly to bool.
            if (!(bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "SELECT skupina_polozek FROM r_zakazky_var WHERE kod = " + nadrVarianta.KodVety, "r_zakazky_var"))
                return false;

            return nadrVarianta.JeNadrazenaPolSeSouctemMnozstvi(kodPolozky);
        }
    }
}

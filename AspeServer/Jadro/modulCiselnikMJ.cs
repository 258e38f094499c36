/*
 * Loads, creates, saves and deletes a unit of measure in c_mj together with its per-language rows
 * in c_mj_jazyk. VratVetu and VytvorDefaultniVetu both return a DataSet whose table 0 holds the
 * main row and whose table 1, named c_mj_jazyk, holds one row for each language from s__jazyky
 * other than code 1. Each row carries its flag image in an extra "vlajka-Image" column. Language
 * code 1 uses the main row itself. ZalozNovouVetu inserts the main row first and then writes its
 * new key into the filled-in language rows. UpdateVety saves language rows and the main row inside
 * one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;

using AspeServer;
using AspeSdilene;

namespace AspeServer.Jadro
{
    public class modulCiselnikMJ : modulCiselnik, Interface.ImodulCiselnik
    {
        const MODULY _modul = MODULY.Cis_Mernejednotky;

        public modulCiselnikMJ() : base(_modul)
        {
            //Definice nadřízeného ciselniku:
            _NazevTabulky = "c_mj";

            _UzPrava = new string[] { "CIS_MJ", "CIS_MJ_del", "CIS_MJ_new", "CIS_MJ_edit" };
            
        }

        /// <summary>
        /// vrátí seznam jazyků (předpokládá se, že čeština má v tabulce jazyky kód 1)
        /// </summary>
        private DataSet SeznamJazyku()
        {
            // VratVetu and VytvorDefaultniVetu read only kod and vlajka from this list.
            string[] slOJazycich = new string[] { "kod", "nazev", "id", "vlajka" };
            return AspeSettings.AspeConfigTabulky.VratDataTabulky("s__jazyky", slOJazycich);
        }

        /// <summary>
        /// přidá do datatable sloupec pro vlajku jako nebound column
        /// </summary>
        /// <param name="dt"></param>
        private void PridejSloupceSVlajkou(DataTable dt)
        {
            // The column exists only in memory. Adding it twice to the same table would throw, so
            // each caller adds it exactly once per table.
            dt.Columns.Add("vlajka-Image", typeof(System.Byte[]));
        }

        public override DataSet VratVetu(int kod_vety)
        {
            OverUzivatele();
            // kod_vety is an int, so the filter is always numeric, for example " kod = 15".
            string where_cl = string.Format(" kod = {0}", kod_vety);
            string[] sl_polozky = { "*" };

            DataSet ds = modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, sl_polozky, where_cl);
            PridejSloupceSVlajkou(ds.Tables[0]);

            where_cl = string.Format("k_mj = {0}", kod_vety);
            DataSet dS_j = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj_jazyk", sl_polozky, where_cl);
            if (dS_j == null)
            {
                // pokud není dataset jazyky naplněn daty
                dS_j = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj_jazyk");
                // Only the column layout of the template is kept. Its default row is dropped so
                // that no fake language row is returned.
                dS_j.Tables[0].Rows.Clear();
            }
            

            DataTable dt_mj_jz_int = dS_j.Tables[0];

            // Keying on k_jazyk lets Rows.Find below locate a language row by its language code.
            // Setting the key throws if two rows share a k_jazyk.
            dt_mj_jz_int.PrimaryKey = new DataColumn[] { dt_mj_jz_int.Columns["k_jazyk"] };

            PridejSloupceSVlajkou(dt_mj_jz_int);

            // k datasetu mnozstvi jazyky přidej řádky tak, aby obsahoval všechny jazyky s doplněnou vlajkou
            DataTable dt_jz = SeznamJazyku().Tables[0];
            // Placeholder keys for languages not yet stored run -1, -2, and so on. For example,
            // two missing languages get kod -1 and -2. _TabPodleKrit later treats a negative kod
            // as a row to insert.
            int k_nulty = 0;
            foreach (DataRow dr_j in dt_jz.Rows)
            {
                int k_j = (int)dr_j["kod"];
                if (k_j == 1)
                {
                    // čeština - tu mám v kmeni
                    ds.Tables[0].Rows[0]["vlajka-Image"] = dr_j["vlajka"];
                }
                else
                {
                    // Existing rows keep their database kod. Only languages missing from
                    // c_mj_jazyk get a new placeholder row.
                    DataRow dr_j_mj = dt_mj_jz_int.Rows.Find(k_j);
                    if (dr_j_mj == null)
                    {
                        // to tam ještě není
                        k_nulty--;
                        dr_j_mj = dt_mj_jz_int.NewRow();
                         dr_j_mj["k_jazyk"] = k_j;
                        dr_j_mj["kod"] = k_nulty;
                        dt_mj_jz_int.Rows.Add(dr_j_mj);
                    }
                    dr_j_mj["vlajka-Image"] = dr_j["vlajka"];
                }
            }

            // The table keeps its name c_mj_jazyk. UpdateVety looks it up by that name, and
            // ZalozNovouVetu reaches it as Tables[1].
            dS_j.Tables.Remove("c_mj_jazyk");// tabulka může patřit jen do jednoho datasetu
            ds.Tables.Add(dt_mj_jz_int);
            return ds;
        }
        /// <summary>
        /// Smaže řádku v zadané tabulce.
        /// </summary>
        /// <param name="_kod">Kód smazané věty (PrimaryKey)</param>
        /// <param name="_razitko">Razítko smazané věty (optimistic locking)</param>
        public override void SmazVetu(int _kod, byte[] _razitko)
        {
            // The delete set carries only kod and razitko. These are the key and the stamp used
            // for optimistic locking.
            OverUzivatele();
            DataSet ds = new DataSet();

            //Datatable  c_mj
            DataTable dt_mj = new DataTable(_NazevTabulky);
            dt_mj.Columns.Add("kod", typeof(Int32));
            dt_mj.Columns.Add("razitko", typeof(byte[]));

            DataRow dr_mj = dt_mj.NewRow();

            dr_mj["kod"] = _kod;
            dr_mj["razitko"] = _razitko;
            dt_mj.Rows.Add(dr_mj);

            //Datatable c_mj_jazyk
            string where_cl = string.Format(" k_mj = {0}", _kod);
            string[] sl_polozky = { "kod", "razitko" };

            // The unit's language rows are deleted in the same call. Their table is added to the
            // set before c_mj.
            DataSet mj_jzk = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj_jazyk", sl_polozky, where_cl);
            if (mj_jzk != null)
                ds.Tables.Add(mj_jzk.Tables[0].Copy());

            ds.Tables.Add(dt_mj);

            modulAspeSpravce.AspeTabulky.SmazVety(ds);

            /* Po smazání MJ smazat položku z c_zatrideni, kde je MJ použita */

            string smaz_zaznam_sql = string.Format(@"delete c_zatrideni FROM c_zatrideni INNER JOIN c_typy_zatrideni ON c_zatrideni.k_typ_zatrideni = c_typy_zatrideni.kod WHERE " +
                                                 " (c_typy_zatrideni.tabulka1= '{0}'  and c_zatrideni.k_veta1 = {1}) " +
                                                 " or " +
                                                 " (c_typy_zatrideni.tabulka2= '{0}'  and c_zatrideni.k_veta2 = {1})", _NazevTabulky, _kod);

            modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(smaz_zaznam_sql, "c_zatrideni");
        }

        public override DataSet VytvorDefaultniVetu()
        {
            DataSet ds_ci = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
            DataSet ds_ci_jz = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj_jazyk");
            PridejSloupceSVlajkou(ds_ci.Tables[0]);
            DataTable dt_ci_jz_int = ds_ci_jz.Tables[0];
            // The default row is cleared so the table starts empty. Rows are then added in the
            // loop below, one per language other than Czech.
            dt_ci_jz_int.Rows.Clear();
            PridejSloupceSVlajkou(dt_ci_jz_int);
            ds_ci_jz.Tables.Remove("c_mj_jazyk");// tabulka může patřit jen do jednoho datasetu
            ds_ci.Tables.Add(dt_ci_jz_int); 

            // k datasetu číselník přidej řádky jazyků a k nim doplněnou vlajkou
            DataTable dt_jz = SeznamJazyku().Tables[0];
            foreach (DataRow dr_jz in dt_jz.Rows)
            {
                int k_jz = (int)dr_jz["kod"];
                if (k_jz == 1)
                {
                    ds_ci.Tables[0].Rows[0]["vlajka-Image"] = dr_jz["vlajka"];
                    // The new record starts with an empty znacka rather than the template value.
                    ds_ci.Tables[0].Rows[0]["znacka"] = "";
                }
                else
                {
                    DataRow dr_jz_ci = dt_ci_jz_int.NewRow();
                    dr_jz_ci["k_jazyk"] = k_jz;
                    dr_jz_ci["k_mj"] = -1;// pro result, jinak nebude dětský dataset ukládat
                    dr_jz_ci["vlajka-Image"] = dr_jz["vlajka"];
                    dt_ci_jz_int.Rows.Add(dr_jz_ci);
                }
            }
            return ds_ci;
        }

        /// <summary>
        /// Cuts znacka and symbol to 10 characters, for example "ABCDEFGHIJKL" becomes
        /// "ABCDEFGHIJ". DBNull values are left alone. The table must contain both columns.
        /// </summary>
        private void OrezTypuChar(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["znacka"] != System.DBNull.Value &&  dr["znacka"].ToString().Length > 10)
                    dr["znacka"] = dr["znacka"].ToString().Substring(0, 10);

                if (dr["symbol"] != System.DBNull.Value && dr["symbol"].ToString().Length > 10)
                    dr["symbol"] = dr["symbol"].ToString().Substring(0, 10);
            }
        }

        public override int ZalozNovouVetu(System.Data.DataSet ds_hodnoty)
        {
            OverUzivatele();

            foreach (DataTable dt in ds_hodnoty.Tables)
            {
                JenSouvisejiciSloupce(dt);
            }

            DataSet ds = new DataSet();
            // The first save sends only the main table, because the language rows need its new
            // key.
            ds.Tables.Add(ds_hodnoty.Tables[0].Copy());

            int _kod;
            // An empty main table makes the method return -1 without writing anything.
            if (ds.Tables[0].Rows.Count > 0)
            {
                OrezTypuChar(ds.Tables[0]);
                // The new unit's key is taken from the first key returned for the first table.
                _kod = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds)[0][0];
            }
            else
                return -1;
            // do jazykového datasetu doplním novou hodnotu klíče

            foreach (DataRow dr_jazyk in ds_hodnoty.Tables[1].Select())
            {
                // Select() returns a snapshot array, so rows can be deleted while looping. A
                // language with znacka, nazev and symbol all unset is dropped.
                if (Object.Equals(dr_jazyk["znacka"], System.DBNull.Value) && Object.Equals(dr_jazyk["nazev"], System.DBNull.Value) && Object.Equals(dr_jazyk["symbol"], System.DBNull.Value))
                {
                    dr_jazyk.Delete(); // smažu nevyplněné jazyky
                }
                else
                {
                    dr_jazyk["k_mj"] = _kod;
                }
            }
            // Removing the main table changes the caller's DataSet. AcceptChanges then removes the
            // rows marked deleted, so only filled-in languages remain.
            ds_hodnoty.Tables.RemoveAt(0); // nepotřebuju mít pod stromem root, jen jeho potomky
            ds_hodnoty.AcceptChanges();

            // After RemoveAt(0), index 0 is the language table.
            OrezTypuChar(ds_hodnoty.Tables[0]);

            modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_hodnoty);

            return _kod;

        }
         
        /// <summary>
        /// z datasetu jazyků (včetně fiktivních zápisků) vrátí rekordy pro insert - newone true, pro update - newone false
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="newone"></param>
        /// <returns></returns>
        private DataTable _TabPodleKrit(DataTable dt, bool newone)
        {
            DataRow[] dr = null;
            // Clone copies the columns only. ImportRow keeps each imported row's values and row
            // state.
            DataTable dt_res = dt.Clone();
            if (newone)
            {
                // Rows with kod 0 or null are picked by neither filter and are left out.
                dr = dt.Select("kod < 0");
            }
            else
            {
                dr = dt.Select("kod > 0");
            }
            if (dr != null && dr.Length > 0)
            {
                foreach (DataRow drr in dr )
                {
                    dt_res.ImportRow(drr);
                }
            }
            return dt_res;
        }

        private bool UpdateJazyku(DataTable dt_mj_jz, bool NovaTransakce, int kod_mj)
        {
            //update jazyku
            DataTable dt_mj_jz_upd = dt_mj_jz.GetChanges(DataRowState.Modified);
            if (dt_mj_jz_upd != null)
            {
                DataTable dt_mj_jz_edit = _TabPodleKrit(dt_mj_jz_upd.Copy(), false);
                DataTable dt_mj_jz_ins = _TabPodleKrit(dt_mj_jz_upd.Copy(), true);

                OrezTypuChar(dt_mj_jz_edit);
                OrezTypuChar(dt_mj_jz_ins);

                foreach (DataRow dr_jazyk in dt_mj_jz_ins.Rows)
                {
                    // Inserted rows that still lack a parent get kod_mj.
                    if (dr_jazyk["k_mj"] == DBNull.Value)
                        dr_jazyk["k_mj"] = kod_mj;
                }

                DataSet ds_edit = new DataSet();
                ds_edit.Tables.Add(dt_mj_jz_edit.Copy());
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds_edit, NovaTransakce);

                DataSet ds_ins = new DataSet();
                ds_ins.Tables.Add(dt_mj_jz_ins.Copy());
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_ins, NovaTransakce);
            }
            // Returns true in every case.
            return true;
        }

        public override void UpdateVety(System.Data.DataSet ds_hodnoty)
        {
            OverUzivatele();
            foreach (DataTable dt in ds_hodnoty.Tables)
            {
                JenSouvisejiciSloupce(dt);
            }

            // The unit key comes from the first row of the main table.
            int _kod = (int)ds_hodnoty.Tables[0].Rows[0]["kod"];

            foreach (DataRow dr_jazyk in ds_hodnoty.Tables[1].Rows)
            {
                // Any language with at least one of znacka, nazev or symbol filled in is tied to
                // this unit.
                if (!Object.Equals(dr_jazyk["znacka"], System.DBNull.Value) || !Object.Equals(dr_jazyk["nazev"], System.DBNull.Value) || !Object.Equals(dr_jazyk["symbol"], System.DBNull.Value))
                   dr_jazyk["k_mj"] = _kod;
            }

            try
            {
                modulAspeSpravce.AspeTabulky.ZacniTransakci();

                DataSet ds_mj = new DataSet();
                ds_mj.Tables.Add(ds_hodnoty.Tables[0].Copy());
                // Language rows are saved before the main row. Both use NovaTransakce false while
                // the transaction from ZacniTransakci is open.
                UpdateJazyku(ds_hodnoty.Tables["c_mj_jazyk"], false, _kod); // jazyky

                OrezTypuChar(ds_mj.Tables[0]);
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds_mj, false);
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException)
            {
                // Only AspeException is caught here. It rolls back the transaction and is rethrown
                // to the caller.
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }

        }
    }
}

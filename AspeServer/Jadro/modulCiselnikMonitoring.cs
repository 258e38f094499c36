/*
 * Manages monitoring records in m_monitoring and their item trees in m_monitoring_polozky. A
 * record with sablona set and no k_zakazka counts as a template. Insert and update force the flag
 * on while no template exists, and deleting a template is refused. Items point to their parent
 * item through k_predch. UpdatePolozky saves deletions, changes and insertions in that order and
 * replaces negative temporary keys with the real ones. KopirujStrukturu copies a whole item tree
 * into another monitoring by recursing through zalozPodpolozku. The Kontrola methods report
 * whether items are referenced from r_polozky.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using AspeServer;
using AspeSdilene;
using NLog;

namespace AspeServer.Jadro
{
    public class modulCiselnikMonitoring : modulCiselnik, ImodulCiselnikMonitoring
    {

        const MODULY _modul = MODULY.Cis_monitoring;

        public modulCiselnikMonitoring() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "m_monitoring";

            _UzPrava = new string[]{"CIS_MONITORING", "CIS_MONITORING_del", "CIS_MONITORING_new",
                                    "CIS_MONITORING_edit"};
            #endregion

        }

        public override void UpdateVety(DataSet ds_hodnoty)
        {
            // The record becomes a template if the stored row already is one, or if no template
            // exists anywhere. JeSablona reads the database value from before this update.
            if (JeSablona((int)ds_hodnoty.Tables[0].Rows[0]["kod"]) || !ExistujeSablona())
            {
                ds_hodnoty.Tables[0].Rows[0]["sablona"] = true;
            }
            
            base.UpdateVety(ds_hodnoty);

            // The flag is read after the base save. It covers both a value sent by the client and
            // one forced above.
            if ((bool)ds_hodnoty.Tables[0].Rows[0]["sablona"])
            {
                SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_NastavMonitoringJakoDefault"); //Má jen parametr _kod
                parametry[0].Value = ds_hodnoty.Tables[0].Rows[0]["kod"];
                modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_NastavMonitoringJakoDefault", parametry);
            }

        }

        public override int ZalozNovouVetu(System.Data.DataSet ds_hodnoty)
        {
            // While no template exists, the first new monitoring becomes the template.
            if (!ExistujeSablona())
            {
                ds_hodnoty.Tables[0].Rows[0]["sablona"] = true;
            }
            
            return base.ZalozNovouVetu(ds_hodnoty);
        }

        public override DataSet VytvorDefaultniVetu()
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
            // A new record is offered as the template only when none exists yet.
            ds.Tables[0].Rows[0]["sablona"] = !ExistujeSablona();
            return ds;
        }

        public bool ExistujeSablona()
        {
            // Templates tied to a contract (k_zakazka not null) are ignored, so they never satisfy
            // this check.
            string prikaz = @"select count(kod) from m_monitoring where sablona = 1 and k_zakazka is null";

            DataSet ds = ProvedPrikazVracejiciData(prikaz);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A count of 0, an empty result or a null DataSet all yield false.
                if ((int)ds.Tables[0].Rows[0][0] > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Zjistí, zda zadaný monitoring je šablona
        /// </summary>
        /// <param name="kod">Kód (tabulka m_monitoring.kod)</param>
        /// <returns>Boolean value</returns>
        public bool JeSablona(int kod)
        {
            // A kod with no matching row yields false.
            string prikaz = @"select sablona from m_monitoring where kod = "+ kod;

            DataSet ds = ProvedPrikazVracejiciData(prikaz);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if ((bool)ds.Tables[0].Rows[0][0])
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        public override void SmazVety(System.Collections.ArrayList al)
        {
            OverUzivatele();
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(_NazevTabulky);
            dt.Columns.Add("kod", typeof(Int32));
            dt.Columns.Add("razitko", typeof(byte[]));

            // Each code is deleted on its own through SmazVetu, using the stamp read back from the
            // table. Codes whose stamp comes back null are skipped.
            foreach (int _kod in al)
            {
                DataRow dr = dt.NewRow();
                dr["kod"] = _kod;

                object oRazitko = this.VratRazitko_TAB(_kod);

                if (oRazitko != null)
                {
                    try
                    {
                        this.SmazVetu(_kod, (byte[])oRazitko);
                    }
                    catch (AspeException) { } //pokud je synchronizovno ticho se to vynecha
                }
            }
        }

        /// <summary>
        /// Smaže řádku v zadané tabulce.
        /// </summary>
        /// <param name="_kod">Kód smazané věty (PrimaryKey)</param>
        /// <param name="_razitko">Razítko smazané věty (optimistic locking)</param>
        public override void SmazVetu(int _kod, byte[] _razitko)
        {
            OverUzivatele();
            // Comparing with Object.Equals means a null or DBNull flag counts as not a template.
            if (Object.Equals(modulAspeSpravce.AspeTabulky.VratHodnotu("sablona", "m_monitoring", "kod = " + _kod.ToString()), true))
            {
                throw new AspeException(ErrorID.Database, StringResource.LoadString("strDefaultniMatrica"), 0);
            }
            SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazMonitoring");
            // Parameter 0 receives the monitoring key.
            parametry[0].Value = _kod;
            modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_SmazMonitoring", parametry);
        }

        public bool KontrolaZatridenychPolozek(string kodMon)
        {
            bool zap = false;

            int kod;
            // A non-numeric code returns false without querying the database.
            if (!int.TryParse(kodMon, out kod))
                return zap;

            string cmdt = string.Format(@"select kod from m_monitoring_polozky 
                                           where k_monitoring = {0} ", kod);

            DataSet dsPolozky = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdt);

            if (dsPolozky != null &&
                dsPolozky.Tables.Count > 0 &&
                dsPolozky.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPolozky.Tables[0].Rows)
                {
                    // The loop stops at the first item that r_polozky still references.
                    if (KontrolaZatrideniPolozekNaPolozce(dr["kod"].ToString()))
                    {
                        zap = true;
                        break;
                    }
                }
            }
            
            return zap;
        }

        public DataSet VratPolozkyMonitoringu(int kod)
        {
            // Each item comes with its unit's znacka as the extra column mj and is sorted by item
            // znacka.
            string prikaz = string.Format(@"select p.*,
                                                    m.znacka as mj
                                               from m_monitoring_polozky p
                                          left outer join c_mj m
                                                 on m.kod = p.k_mj
                                              where p.k_monitoring = {0}
                                           order by p.znacka", kod);

            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
        }

        public DataSet VratDefaultPolozku(int k_monitoring)
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("m_monitoring_polozky");
            // Adding mj gives the default row the same shape as VratPolozkyMonitoringu.
            // UpdatePolozky removes the column again before saving.
            ds.Tables[0].Columns.Add(new DataColumn("mj", typeof(string)));
            ds.Tables[0].Rows[0]["k_monitoring"] = k_monitoring;
            return ds;
        }

        public void UpdatePolozky(DataSet ds, bool NovaTransakce)
        {
            DataSet dsDelete = new DataSet();
            DataTable dt = ds.Tables[0].GetChanges(DataRowState.Deleted);
            if (dt != null)
            {
                // Values of a deleted row cannot be read. Rejecting the changes on this copy
                // restores them so that kod can be used below.
                dt.RejectChanges();
                if (dt.Columns.Contains("mj"))
                {
                    dt.Columns.Remove("mj");
                }
                dsDelete.Tables.Add(dt.Copy());

                foreach (DataRow dr in dsDelete.Tables[0].Rows)
                {
                    int kod = (int)dr["kod"];
                    // References from r_polozky to the item are cleared before deletion. This
                    // covers k_monitoring_polozka and the two monitoring_ridici columns.
                    string cmd = string.Format(@"update r_polozky 
                                                  set k_monitoring_polozka = NULL, monitoring_ridici=NULL, monitoring_ridici_mnozstvi=NULL 
                                                  where k_monitoring_polozka = {0}", kod);
                    //aby nevypadaly chyby => nemohu smazat pod-položek - nulluju referenci z rádkůl
                    modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
                }

                modulAspeSpravce.AspeTabulky.SmazVety(dsDelete, NovaTransakce);
            }
            DataSet dsUpdate = new DataSet();
            dt = ds.Tables[0].GetChanges(DataRowState.Modified);
            if (dt != null)
            {
                if (dt.Columns.Contains("mj"))
                {
                    dt.Columns.Remove("mj");
                }
                dsUpdate.Tables.Add(dt.Copy());
                modulAspeSpravce.AspeTabulky.AktualizujVety(dsUpdate, NovaTransakce);
            }
            DataSet dsNew = new DataSet();
            // Inserts run last, after deletions and updates.
            dt = ds.Tables[0].GetChanges(DataRowState.Added);
            if (dt != null)
            {
                if (dt.Columns.Contains("mj"))
                {
                    dt.Columns.Remove("mj");
                }
                dsNew.Tables.Add(dt.Copy());
                // The returned keys arrive in the same order as the added rows. They are applied
                // to dt, the copy from GetChanges, and written to the database.
                int[][] kody = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew, NovaTransakce);
                ReplaceNewNegativeWithReal(dt, kody[0]);
            }
        }

        public bool KontrolaZatrideniPolozekNaPolozce(string kod)
        {
            bool zap = false;

            int kodPolozky;
            if (!int.TryParse(kod, out kodPolozky))
                return zap;

            string cmdt = string.Format(@"select kod from r_polozky 
                                           where k_monitoring_polozka = {0}", kodPolozky);

            DataSet dsPolozky = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdt);

            if (dsPolozky != null &&
                dsPolozky.Tables.Count > 0 &&
                dsPolozky.Tables[0].Rows.Count > 0)
            {
                zap = true;
            }
            return zap;
        }

        /// <summary>
        /// Expects newOne to hold one key for each row of dt, in row order. For example, rows with
        /// kod -1 and -2 where the second has k_predch -1 get keys [501, 502]. The map becomes
        /// {-1:501, -2:502}, and the second row's k_predch is set to 501 in both the database and
        /// memory.
        /// </summary>
        private void ReplaceNewNegativeWithReal(DataTable dt, int[] newOne)
        {
            SortedList substitution = new SortedList();
            int i = 0;
            dt.BeginLoadData();
            foreach (DataRow dr in dt.Rows)
            {
                int k_mon_pol = (int)dr["kod"];
                if (k_mon_pol < 0)
                {
                    // SortedList.Add throws on a repeated key, so each negative kod must be unique
                    // within dt.
                    substitution.Add(k_mon_pol, newOne[i]);
                }
                // Every row gets its real key, including rows whose kod was not negative.
                dr["kod"] = newOne[i++];

            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["k_predch"] != DBNull.Value && (int)dr["k_predch"] < 0)
                {
                    int k_mon_pol_predch = (int)dr["k_predch"];
                    // The SortedList indexer returns null for a missing key. A negative parent not
                    // inserted in this batch is left as it is.
                    if (substitution[k_mon_pol_predch] != null)
                    {
                        string cmdt = string.Format(@"UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'", dt.TableName, substitution[k_mon_pol_predch], dr["kod"]);
                        modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(cmdt, dt.TableName);
                        dr["k_predch"] = substitution[k_mon_pol_predch];
                    }
                }
            }
            dt.EndLoadData();
        } 

        public void KopirujStrukturu(int kodOdkud, int kodKam)
        {
            int[][] novyKluc = null;
            int[] aktualni = null;
            int i = 0;

            // The target monitoring stops being a template before the structure is copied into it.
            string cmdt = string.Format(@"update m_monitoring set sablona = 0 where kod = {0}", kodKam);
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdt);

            // Only root items, those with no k_predch, are copied here. Child items follow through
            // zalozPodpolozku.
            DataSet dsPolozky = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"select * from m_monitoring_polozky where k_predch is null and k_monitoring =  {0}", kodOdkud));

            if (dsPolozky != null &&
                dsPolozky.Tables.Count > 0 &&
                dsPolozky.Tables[0].Rows.Count > 0)
            {
                dsPolozky.Tables[0].TableName = "m_monitoring_polozky";
                aktualni = new int[dsPolozky.Tables[0].Rows.Count];
                foreach (DataRow dr in dsPolozky.Tables[0].Rows)
                {
                    aktualni[i] = (int)dr["kod"];
                    dr["k_monitoring"] = kodKam;
                    // Clearing kod makes the insert assign new keys. aktualni keeps the old keys
                    // in the same row order, so aktualni[j] pairs with novyKluc[0][j].
                    dr["kod"] = DBNull.Value;
                    i++;
                }

                novyKluc = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPolozky);

                for (int j = 0; j < dsPolozky.Tables[0].Rows.Count; j++)
                {
                    zalozPodpolozku(aktualni[j], novyKluc[0][j], kodKam);
                }
            }

        }

        /// <summary>
        /// Copies the children of the old item kodPredch under its copy kodPredchKopie, moves them
        /// to monitoring kodKam, then recurses into each child depth-first.
        /// </summary>
        public void zalozPodpolozku(int kodPredch, int kodPredchKopie, int kodKam)
        {
            int[][] novyKluc = null;
            int[] aktualni = null;
            int i = 0;

            string cmdt = string.Format(@"select * from m_monitoring_polozky where k_predch = {0}", kodPredch);

            DataSet dsPodpolozky = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdt);

            if (dsPodpolozky != null &&
                dsPodpolozky.Tables.Count > 0 &&
                dsPodpolozky.Tables[0].Rows.Count > 0)
            {
                dsPodpolozky.Tables[0].TableName = "m_monitoring_polozky";
                aktualni = new int[dsPodpolozky.Tables[0].Rows.Count];
                foreach (DataRow dr in dsPodpolozky.Tables[0].Rows)
                {
                    aktualni[i] = (int)dr["kod"];
                    dr["k_monitoring"] = kodKam;
                    dr["k_predch"] = kodPredchKopie;
                    dr["kod"] = DBNull.Value;
                    i++;
                }

                novyKluc = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPodpolozky);

                for (int j = 0; j < dsPodpolozky.Tables[0].Rows.Count; j++)
                {
                    zalozPodpolozku(aktualni[j], novyKluc[0][j], kodKam);
                }
            }
        }
    }
}

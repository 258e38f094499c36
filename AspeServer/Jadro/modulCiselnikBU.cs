/*
 * Provides the bank-account code list in c_BU. It adds a lookup by bank-code prefix and a delete
 * that first clears references from c_utvary.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikBU : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.BU;

        public modulCiselnikBU()
            : base(MODULY.BU)
		{
            _NazevTabulky = "c_BU";

            _UzPrava = new string[]{"CIS_BU", "CIS_BU_del", "CIS_BU_new", "CIS_BU_edit"};
		}

        public override System.Object VratKodPodleZnacky(string nazev_tabulky, string likearg)
        {
            // Single quotes are doubled so the argument stays inside the SQL literal. A null
            // argument becomes empty, giving "kod_banky LIKE '%'", which matches any row. An
            // argument of 08 gives "kod_banky LIKE '08%'".
            string sel_kriterium = String.Format("kod_banky LIKE '{0}%'", (likearg ?? String.Empty).Replace("'", "''"));

            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, sel_kriterium);
        }

        public override void SmazVetu(int _kod, byte[] _razitko)
        {
            DataSet ds = new DataSet();

            // Units that use this account as their default have the reference set to null before
            // the delete, so no c_utvary row still points to the removed account.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update c_utvary set k_def_bank_ucet=null where k_def_bank_ucet=" + _kod.ToString());

            string sel_kriterium = "kod=" + _kod.ToString();

            DataSet ds_bu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_bu",
                    new string[]{"kod", "razitko"}, sel_kriterium);
            ds.Tables.Add(ds_bu.Tables[0].Copy());

            // With a caller-supplied stamp, it replaces the loaded one. AcceptChanges then makes
            // it the row's unmodified value rather than a pending edit. With null, the stamp read
            // from the database is used.
            if (_razitko != null)
            {
                foreach (DataRow radek in ds.Tables[0].Rows)
                    radek["razitko"] = _razitko;
                ds.Tables[0].AcceptChanges();
            }

            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);

        }
    }
}

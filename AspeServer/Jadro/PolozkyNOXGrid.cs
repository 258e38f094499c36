/*
 * Grid over item assignments in v_polozky_no, whose configuration format string takes KStrom as
 * {0} and KNO as {1}. UlozZmenu moves, adds or removes one item with a generated SQL statement
 * inside a transaction, which is rolled back and rethrown on error. HromZmena passes a list of
 * item codes, a target code and a flag to the usp_ZarazeniPolozekNO stored procedure.
 */
using System;
using AspeServer.Interface;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    public class PolozkyNOXGrid : xgrid, IXGridPolozkyNO
    {
        private int k_strom;
        private int k_no;

        public PolozkyNOXGrid(string configName)
            : base(configName)
        {
        }

        public int KStrom
        {
            get { return k_strom; }
            set { k_strom = value; }
        }

        public int KNO
        {
            get { return k_no; }
            set { k_no = value; }
        }

        protected override string DoplnXMLKonfiguraciParametry(string konfig)
        {
            konfig = string.Format(konfig, k_strom, k_no);

            return konfig;
        }

        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            // Adds no condition of its own, so the filter is the base one unchanged.
            return base.SestavRetezecFiltrovacichSloupcu(nastaveni);
        }

        /// <summary>
        /// The k_no parameter hides the field of the same name, so the row gets the caller's value
        /// and not KNO.
        /// </summary>
        public void UlozZmenu(int k_no, int k_polozka, bool akt)
        {
            string sql;

            // With akt false, every row of the item is deleted, whatever its k_no.
            if (akt)
            {
                object okno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(kod) from v_polozky_no where k_polozka = " + k_polozka);

                // An existing row for the item is moved to the new k_no; otherwise a row is
                // inserted. E.g. k_no 5 and k_polozka 12 with a count of 0 give an insert of (5,
                // 12).
                if (okno is int && (int)okno > 0)
                    sql = "update v_polozky_no set k_no = {0} where k_polozka = {1}"; // update
                else
                    sql = "insert into v_polozky_no (k_no, k_polozka) values ({0}, {1})"; // insert

                sql = String.Format(sql, k_no, k_polozka);
            }
            else
                sql = String.Format("delete from v_polozky_no where k_polozka = {0}", k_polozka); // delete

            // uložím do db
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw e;
            }
        }

        public void HromZmena(int[] KodyPolozek, int k_no, bool akt)
        {
            SQLIntListCreator hromSQLKoduPolozek = new SQLIntListCreator(KodyPolozek.Length);
            foreach (int kod in KodyPolozek)
            {
                hromSQLKoduPolozek.AddValue(kod);
            }
            // Values are set by position, so the procedure's parameters must be ordered as the
            // code list, k_no, then akt.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZarazeniPolozekNO");
            parametry[0].Value = hromSQLKoduPolozek.GetList();
            parametry[1].Value = k_no;
            parametry[2].Value = akt;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZarazeniPolozekNO", parametry);
        }
    }
}

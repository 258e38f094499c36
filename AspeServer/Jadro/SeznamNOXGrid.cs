/*
 * Grid over the v_nakl_objekty records of one variant, whose code is set through KodVarianty. The
 * variant limits the grid filter and is written into new records. It also scopes the check for a
 * unique znacka that both ZalozNovyZaznam and UlozZmenu run before saving. Create, update and
 * delete work on a single first row and write inside a transaction that is rolled back and
 * rethrown on error. Update and delete do nothing when the kod is not found.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Data;

    public class SeznamNOXGrid : xgrid, IXGridSeznamNO
    {
        private int k_var;

        public SeznamNOXGrid(string configName)
            : base(configName)
        {
        }

        public int KodVarianty
        {
            get { return k_var; }
            set { k_var = value; }
        }

        protected override string SestavRetezecFiltrovacichSloupcu(NastaveniGridu nastaveni)
        {
            string retObj = base.SestavRetezecFiltrovacichSloupcu(nastaveni);

            // AND is added only when the base produced a condition; e.g. a base of "nazev = 'A'"
            // and KodVarianty 3 give "nazev = 'A' AND k_varianta = 3", while an empty base gives
            // "k_varianta = 3".
            if (retObj.Length > 0) retObj += " AND ";
            retObj += "k_varianta = " + k_var;

            return retObj;
        }

        public int ZalozNovyZaznam(DataSet dsData)
        {
            // založím nový záznam do tabulky
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("v_nakl_objekty");

            // naplním nový záznam
            DataRow dr = data.Tables[0].Rows[0];
            // Only the first row of dsData's first table is read; the default row supplies every
            // other column, and typ_stav_no is set to 0.
            dr["k_varianta"] = k_var;
            dr["znacka"] = dsData.Tables[0].Rows[0]["znacka"];
            dr["nazev"] = dsData.Tables[0].Rows[0]["nazev"];
            dr["typ_stav_no"] = 0;

            // kontrola na jedinečnost
            string sqlStatement = "select count(*) from v_nakl_objekty where k_varianta =" + k_var.ToString() +
                " and znacka ='" + dsData.Tables[0].Rows[0]["znacka"].ToString().Replace("'", "''") + "'";
            // Doubling apostrophes keeps znacka inside the SQL literal; e.g. A'B is sent as
            // 'A''B'.
            object count = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlStatement);
            // A result that is not an int is taken as zero, so the record then counts as unique.
            if ((count is int ? Convert.ToUInt32(count) : 0) > 0)
                throw new AspeException(ErrorID.OBJEKT_JIZ_EXISTUJE, "Nákladový objekt s touto značkou již existuje.");

            // uložím do db
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            int[][] kod;
            try
            {
                kod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(data, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw e;
            }

            // Returns the first value of the first array that ZalozNovouVetu produced for the
            // saved row.
            return kod[0][0];
        }

        /// <summary>
        /// Fetches the stored row by dsData's kod, overwrites only znacka and nazev, and saves it;
        /// other columns keep their database values.
        /// </summary>
        public void UlozZmenu(DataSet dsData)
        {
            // získám aktuální stav záznamu v db
            int kod = Convert.ToInt32(dsData.Tables[0].Rows[0]["kod"]);
            string sel = "select * from v_nakl_objekty where kod = {0}";
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sel, kod));

            // přepíši data v něm
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
            {
                // The fetched table is renamed to the view it came from before it is handed to
                // AktualizujVety.
                data.Tables[0].TableName = "v_nakl_objekty";

                // naplním nový záznam
                DataRow dr = data.Tables[0].Rows[0];
                dr["znacka"] = dsData.Tables[0].Rows[0]["znacka"];
                dr["nazev"] = dsData.Tables[0].Rows[0]["nazev"];

                // kontrola na jedinečnost
                string sqlStatement = "select count(*) from v_nakl_objekty where k_varianta =" + k_var.ToString() +
                    " and znacka ='" + dsData.Tables[0].Rows[0]["znacka"].ToString().Replace("'", "''") + "' and kod<>" + kod.ToString();
                // The kod<> condition leaves the record itself out, so saving record 7 with an
                // unchanged znacka finds no clash.
                object count = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlStatement);
                if ((count is int ? Convert.ToUInt32(count) : 0) > 0)
                    throw new AspeException(ErrorID.OBJEKT_JIZ_EXISTUJE, "Nákladový objekt s touto značkou již existuje.");

                // uložím do db
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                try
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(data, false);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                }
                catch (Exception e)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Deletes, through SmazVety, the row currently stored under kod; an unknown kod leaves the
        /// table unchanged.
        /// </summary>
        public void SmazZaznam(int kod)
        {
            // získám aktuální stav záznamu v db
            string sel = "select * from v_nakl_objekty where kod = {0}";
            DataSet data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sel, kod));

            // smažu jej
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
            {
                // Renamed to the view name, as in UlozZmenu, before SmazVety uses it.
                data.Tables[0].TableName = "v_nakl_objekty";

                // uložím do db
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                try
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(data, false);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                }
                catch (Exception e)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw e;
                }
            }
        }
    }
}

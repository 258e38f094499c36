using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using AspeSdilene.Struct;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk sestav: data sestavy dává její tiskový objekt (TiskoveObjekty.VratTiskObjekt →
    /// ITisk.GenerujData); Tisk2 a Tisk3 vracejí totéž jako DataSetSurrogate nebo zabalené
    /// (ExtraVelkyDataSet). Sestava, pro kterou server tiskový objekt nemá, vrací null.
    /// Oblíbená nastavení tisku uživatele leží v g_tisk_oblibene.
    /// </summary>
    public partial class modulSpravce
    {
        public DataSet Tisk(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry)
        {
            ITisk tisk = TiskoveObjekty.VratTiskObjekt(jmenoSestavy);
            if (tisk == null)
                return null;
            return tisk.GenerujData(parametry);
        }

        public DataSetSurrogate Tisk2(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry)
        {
            DataSet ds = Tisk(jmenoSestavy, parametry);
            return ds == null ? null : new DataSetSurrogate(ds);
        }

        public byte[] Tisk3(TISK_TYP_SESTAVY jmenoSestavy, object[] parametry)
        {
            DataSet ds = Tisk(jmenoSestavy, parametry);
            return ds == null ? null : new ExtraVelkyDataSet().VratZabalenyDataSet(ds);
        }

        #region Oblíbená nastavení tisku

        /// <summary>
        /// Oblíbená nastavení tisku přihlášeného uživatele (kod, report, nazev, poradi,
        /// params_base64). Sloupec _params_hash nese MD5 z params_base64 (hex, malými písmeny), podle
        /// něhož klient pozná, zda právě tisknuté nastavení už mezi oblíbenými je.
        /// </summary>
        public DataSet VratTiskOblibeneUzivatele()
        {
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(
                "select kod, report, nazev, poradi, params_base64 from g_tisk_oblibene where k_uzivatel = @k_uzivatel order by poradi",
                new SqlParameter[] { new SqlParameter("@k_uzivatel", KodAktualnihoUzivatele) });
            ds.Tables[0].TableName = "g_tisk_oblibene";
            ds.Tables[0].Columns.Add("_params_hash", typeof(string));
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(dr["params_base64"].ToString())))
                        sb.Append(b.ToString("x2"));
                    dr["_params_hash"] = sb.ToString();
                }
            }
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>Uložené parametry (base64) jednoho oblíbeného nastavení uživatele; jinak null.</summary>
        public string VratTiskOblibeneSetting(int kodOblib)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select params_base64 from g_tisk_oblibene where kod = @kod and k_uzivatel = @k_uzivatel",
                new SqlParameter[] { new SqlParameter("@kod", kodOblib), new SqlParameter("@k_uzivatel", KodAktualnihoUzivatele) });
            return o == null || o == DBNull.Value ? null : o.ToString();
        }

        /// <summary>
        /// Uloží změny seznamu oblíbených nastavení (tabulka, jak ji vrací VratTiskOblibeneUzivatele,
        /// upravená klientem): přidané věty založí, změněné přepíše, smazané smaže; vše jen
        /// u přihlášeného uživatele.
        /// </summary>
        public void UlozTiskOblibeneSetting(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return;
            int k_uzivatel = KodAktualnihoUzivatele;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        AspeTabulky.ProvedPrikazVracejiciHodnotu(
                            "insert into g_tisk_oblibene (k_uzivatel, report, nazev, poradi, params_base64) values (@k_uzivatel, @report, @nazev, @poradi, @params_base64)",
                            ParametryOblibene(dr, k_uzivatel));
                        break;
                    case DataRowState.Modified:
                        SqlParameter[] p = ParametryOblibene(dr, k_uzivatel);
                        Array.Resize(ref p, p.Length + 1);
                        p[p.Length - 1] = new SqlParameter("@kod", dr["kod"]);
                        AspeTabulky.ProvedPrikazVracejiciHodnotu(
                            "update g_tisk_oblibene set report = @report, nazev = @nazev, poradi = @poradi, params_base64 = @params_base64 where kod = @kod and k_uzivatel = @k_uzivatel",
                            p);
                        break;
                    case DataRowState.Deleted:
                        AspeTabulky.ProvedPrikazVracejiciHodnotu(
                            "delete from g_tisk_oblibene where kod = @kod and k_uzivatel = @k_uzivatel",
                            new SqlParameter[] { new SqlParameter("@kod", dr["kod", DataRowVersion.Original]), new SqlParameter("@k_uzivatel", k_uzivatel) });
                        break;
                }
            }
        }

        private static SqlParameter[] ParametryOblibene(DataRow dr, int k_uzivatel)
        {
            return new SqlParameter[] {
                new SqlParameter("@k_uzivatel", k_uzivatel),
                new SqlParameter("@report", dr["report"]),
                new SqlParameter("@nazev", dr["nazev"]),
                new SqlParameter("@poradi", dr["poradi"]),
                new SqlParameter("@params_base64", dr["params_base64"]) };
        }

        #endregion
    }
}

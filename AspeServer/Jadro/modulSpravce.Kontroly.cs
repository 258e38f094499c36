using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Kontroly a hromadná nastavení nad stavbami: popisy vybraných staveb, souvislost méněprací
    /// s víceprací, kontrola duplicit při vyšší agregaci, zběžná kontrola KV a sledování stavu ZP.
    /// </summary>
    public partial class modulSpravce
    {
        /// <summary>
        /// Značky a popisy (znacka - nazev, jako VratPopisDoStromu) staveb r_zakazky s kódy ze
        /// seznamu; klient si je setřídí podle značky.
        /// </summary>
        public DataSet VratPopisySetrideneZakazek(ArrayList _seznam)
        {
            if (_seznam == null || _seznam.Count == 0)
                return null;
            StringBuilder kody = new StringBuilder();
            SqlParameter[] p = new SqlParameter[_seznam.Count];
            for (int i = 0; i < _seznam.Count; i++)
            {
                if (i > 0)
                    kody.Append(", ");
                kody.Append("@k").Append(i);
                p[i] = new SqlParameter("@k" + i, Convert.ToInt32(_seznam[i]));
            }
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(
                "select kod, rtrim(znacka) as znacka, rtrim(isnull(znacka, '')) + ' - ' + rtrim(isnull(nazev, '')) as popis from r_zakazky where kod in (" + kody + ") order by znacka",
                p);
            ds.Tables[0].TableName = "r_zakazky";
            return ds;
        }

        /// <summary>
        /// Při zapnutí skupin ZBV označí položky dodatků stavby se záporným množstvím (méněpráce)
        /// příznakem souvislosti s víceprací (jako import dodatků).
        /// </summary>
        public void NastavSouvisiSKladnymyZmeny(int k_varianta, object priznak)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update r_polozky_dod set souvislost_s_vicepraci = @priznak where mnozstvi < 0 and kod in (" + PolozkyDodStavby + ")",
                new SqlParameter[] { new SqlParameter("@priznak", priznak ?? DBNull.Value), new SqlParameter("@kodVar", k_varianta) });
        }

        /// <summary>
        /// Kontrola duplicitních položek rozpočtu ve stavebních dílech celé stavby (před zapnutím
        /// vyšší agregace): počet duplicit z usp_ZkontrolujExistenciDuplicitnichPRVeSD nad uzlem
        /// varianty, 0 když žádné nejsou.
        /// </summary>
        public object ProvedKontroluDuplicitNaPolozkachStavbyAgr(int kodVar, bool kontrola)
        {
            object kodRStrom = AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu = 11 and k_vety = @kodVar",
                new SqlParameter[] { new SqlParameter("@kodVar", kodVar) });
            if (kodRStrom == null || kodRStrom == DBNull.Value)
                return 0;
            SqlParameter[] pParams = AspeTabulky.VratStoredParams("usp_ZkontrolujExistenciDuplicitnichPRVeSD");
            pParams[0].Value = kodRStrom;
            pParams[1].Value = kontrola;
            DataSet ds = AspeTabulky.ProvedProceduruVracejiciData("usp_ZkontrolujExistenciDuplicitnichPRVeSD", pParams);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0][0];
            return 0;
        }

        /// <summary>
        /// Zběžná kontrola jedné KV (usp_KontrolaKV, jako KontrolaKV pro všechny): chybí-li KV
        /// některý typ PKV, vrací false a v resultstr typy, které chybí; jinak true a "OK".
        /// </summary>
        public bool ZbeznaKontrolaKV(int k_kv, out string resultstr)
        {
            Hashtable typy = new Hashtable();
            DataSet dsTypy = AspeTabulky.ProvedPrikazVracejiciData("select hodnota, popis from s__vyctove_typy where tabulka = 'c_kv_typy' and sloupec = 'typ_pkv' order by hodnota");
            if (dsTypy != null && dsTypy.Tables.Count > 0)
                foreach (DataRow dr in dsTypy.Tables[0].Rows)
                    typy[(int)dr["hodnota"]] = (dr["popis"] == DBNull.Value ? dr["hodnota"].ToString() : (string)dr["popis"]).Trim();

            SqlParameter[] sParam = AspeTabulky.VratStoredParams("usp_KontrolaKV");
            sParam[0].Value = k_kv;
            DataSet dsKV = AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaKV", sParam);

            string chybi = string.Empty;
            if (dsKV != null && dsKV.Tables.Count > 0)
                foreach (DataRow drKV in dsKV.Tables[0].Rows)
                    if ((int)drKV["pocet"] == 0)
                        chybi += (chybi == string.Empty ? string.Empty : ", ") + (string)typy[(int)drKV["typ_kv"]];

            if (chybi == string.Empty)
            {
                resultstr = "OK";
                return true;
            }
            resultstr = StringResource.LoadStringCLI("strChybi") + chybi;
            return false;
        }

        /// <summary>
        /// Zapne sledování stavu ZP stavby jako povolSledovaniStavuDod u dodatků: ZP se schválením
        /// (datum_schvaleno), jejichž stav není nastaven, dostanou stav schváleno.
        /// </summary>
        public void povolSledovaniStavuZP(int kodVar)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "update z_zjist_prot set teldarel_schvaleno = 1 where k_varianta = @kodVar and datum_schvaleno is not null and isnull(teldarel_schvaleno, 0) = 0",
                new SqlParameter[] { new SqlParameter("@kodVar", kodVar) });
        }
    }
}

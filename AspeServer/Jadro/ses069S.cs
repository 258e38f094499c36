/*
 * Builds the header data for the export of OC and NC code lists. A query loads the variant row
 * with dates, contract text, performing unit and investor, plus three empty text columns. Those
 * columns are then filled either from the lines of the contract note or from
 * usp_VratStavbyvedouciPripravarRozpoctar, as param[1] chooses. The row's table, renamed ZakVar,
 * is copied into a second data set that holds c_kv_typy rows of typ_pkv 1 or 2, and that set
 * replaces the first. If param[0] is a non-empty ArrayList, a druh_a_typ table for those codes is
 * merged in, and the result goes through pridejFirmu.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer.Interface;
using ADHelper;
using System.Collections;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída pro export seznamu kódů NC a OC Formulář 612
    /// </summary>
    [Modify("AB", "6.6.2005", TypUpravy.Kod)]
    class ses069S : JednoduchaTrida, ITisk
    {

        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            /* I.
             * param[0] - var
             * param[1] - seznam stv  |  bool
             */
            AspeServer.Interface.IVarianta var = (AspeServer.Interface.IVarianta)param[0];
            // Stavbyvedouci, pripravil and rozpoctar are selected as empty strings, so the row
            // already has writable columns for the values set below.
            string sql = "select V.zahajeni, V.dokonceni, Z.poznamka as poznamka, Z.znacka, Z.nazev, " +
                " U.znacka as zn_provadi, U.nazev as nazev_provadi," +
                "P.znacka as zn_inv, P.nazev as nz_inv,   " +
                " '' as Stavbyvedouci, '' as pripravil,'' as rozpoctar from  " +
                " r_zakazky_var V left join r_zakazky Z " +
                " on V.k_zakazka = Z.kod " +
                " left join c_utvary U on Z.k_provadi = U.kod " +
                " left join c_partneri P on Z.k_investor = P.kod " +
                " where V.kod=" + ((IRstrom)var).KodVety;

            // param[1] picks where the three names come from: true reads them from the note, false
            // calls the procedure; null converts to false.
            bool bSeznamStav = Convert.ToBoolean(param[1]);

            DataSet DS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

            if (bSeznamStav)
            {
                // The trimmed note is split on newlines, and the lines fill the three columns in
                // order. For example, "A\nB" gives Stavbyvedouci A and pripravil B and leaves
                // rozpoctar empty; lines beyond the third are ignored. Only the first query row is
                // used, so a variant code with no row throws at Rows[0].
                string[] list_vec_k = DS.Tables[0].Rows[0]["poznamka"].ToString().Trim().Split(new char[] { '\n' });
                DataRow row = DS.Tables[0].Rows[0];

                switch (list_vec_k.Length)
                {
                    case 0:
                        break;
                    case 1:
                        row["Stavbyvedouci"] = list_vec_k[0].Trim(new char[] { '\n' });// StavbyVedouci
                        break;
                    case 2:
                        row["Stavbyvedouci"] = list_vec_k[0].Trim(new char[] { '\n' });// StavbyVedouci
                        row["pripravil"] = list_vec_k[1].Trim(new char[] { '\n' });// pripravil
                        break;
                    case 3:
                         row["Stavbyvedouci"] = list_vec_k[0].Trim(new char[] { '\n' });// StavbyVedouci
                        row["pripravil"] = list_vec_k[1].Trim(new char[] { '\n' });// pripravil
                        row["rozpoctar"] = list_vec_k[2].Trim(new char[] { '\n' }); // rozpočetář
                         break;
                        
                    default:
                         row["Stavbyvedouci"] = list_vec_k[0].Trim(new char[] { '\n' });// StavbyVedouci
                        row["pripravil"] = list_vec_k[1].Trim(new char[] { '\n' });// pripravil
                        row["rozpoctar"] = list_vec_k[2].Trim(new char[] { '\n' }); // rozpočetář
                         break;
                }
            }
            else
            {
                object[] out_param = new object[1];
                out_param[0] = ((IRstrom)var).KodVety;

                DataSet ds_tmp = null;
                string procname = "usp_VratStavbyvedouciPripravarRozpoctar";
                string[] tablesName = new string[1];
                tablesName[0] = "Udaje";

                ds_tmp = VratDataSet(procname, out_param, tablesName);
                // If the procedure returns no row, the three columns keep their empty strings.
                if (ds_tmp != null && ds_tmp.Tables.Count > 0 && ds_tmp.Tables[0].Rows.Count > 0)
                {
                    DataRow r = DS.Tables[0].Rows[0];
                    r["Stavbyvedouci"] = ds_tmp.Tables[0].Rows[0]["st"];
                    r["pripravil"] = ds_tmp.Tables[0].Rows[0]["pripr"];
                    r["rozpoctar"] = ds_tmp.Tables[0].Rows[0]["roz"];
                }
            }
            // The rename happens before the copy below, so the copied table keeps the name ZakVar.
            DS.Tables[0].TableName = "ZakVar";

            #region existuje i pro pripady kdy FRM602A je pouzito v ramci hlavniho programu (parametry = ArrayList??)
            sql = "select * from c_kv_typy where typ_pkv = 1 or typ_pkv = 2";
            DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            ds2.Tables[0].TableName = "kod_OC_NC";

            // A copy is added because a DataTable can belong to only one DataSet at a time.
            ds2.Tables.Add(DS.Tables[0].Copy());
            // From here DS and ds2 are the same object, so the merge below also changes the set
            // that is returned.
            DS = ds2;
            #endregion
            
            #region //pridání kodu
            if (param != null && param.Length != 0)
            {
                if (param[0] is ArrayList)
                {
                    if ((param[0] as ArrayList).Count > 0)
                    {
                        string par = "";
                        sql = "";

                        //pridani kodu
                        foreach (int item in param[0] as ArrayList)
                        {
                            // Codes are joined into an OR chain, e.g. 4 and 9 give "( ct.kod =4 or
                            // ct.kod =9)".
                            if (par == "")
                                par = par + " ct.kod =" + item;
                            else
                                par = par + " or ct.kod =" + item;
                        }
                        par = "(" + par + ")";

                        // The joins pick the description texts for typ_ciselniku and typ_pkv from
                        // s__vyctove_typy, filtered by table and column name.
                        sql = "select ct.kod as kod,ct.znacka as znacka,vt1.popis as druh, vt2.popis as typ"
							+ " from c_kv_typy ct" 
						    + " left join s__vyctove_typy vt1" 
                            + " on vt1.hodnota = ct.typ_ciselniku"
                            + " left join s__vyctove_typy vt2"
                            + " on vt2.hodnota = ct.typ_pkv"
                            + " where vt1.tabulka = 'c_kv_typy'"
                            + " and vt1.sloupec = 'typ_ciselniku'"
                            + " and vt2.tabulka = 'c_kv_typy'"
                            + " and vt2.sloupec = 'typ_pkv'"
                            + " and " + par;
                        
                        DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                        ds1.Tables[0].TableName = "druh_a_typ";
                        ds2.Merge(ds1.Tables["druh_a_typ"]);
                    }
                }
            }
            #endregion

            DS = pridejFirmu(DS);

            return DS;
        }

        #endregion
    }
}

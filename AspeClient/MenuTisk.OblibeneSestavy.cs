#define CRYSTAL
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml.Serialization;

using AspeServer.Interface;
using AspeSdilene;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeShared;
using AspeShared.Dodatky;
#if CRYSTAL
using CrystalDecisions.CrystalReports.Engine;
#endif

namespace AspeClient
{
    public sealed partial class MenuTisk
    {
#region Grafika
        /// <summary>Enum - Kam se nakreslí čára u SO</summary>
        public enum KamDatCaru : int
        {
            ZADNA = 0,
            PRED = 1,
            ZA = 2
        }
#endregion //Grafika

        private static void SepisNeKategorizovanePolozky(DataSet dsDodatky, int typSestavy)
        {

            MsgTextBox f1 = new MsgTextBox();

            DataView rows;
            rows = new DataView(dsDodatky.Tables[0], "kod>0", "cesta_trid, znacka asc", DataViewRowState.CurrentRows);
            string RET = string.Empty;
            RET += "Seznam ZBV a položek, které nemají vyplněnou skupinu ZBV:\n";

            foreach (DataRowView drv in rows)
            {
                RET += "----------------------------------------------------------\n";
                if (typSestavy == 9)
                {
                    RET = RET + "ZBV: " + drv["znacka"].ToString().TrimEnd() + " - " + drv[ColumnName].ToString().TrimEnd() + "\n";
                }
                else
                {
                    RET = RET + "Objekt: " + drv["cesta"] + "\n";
                    RET = RET + "ZBV: " + drv["znacka"].ToString().TrimEnd() + " - " + drv[ColumnName].ToString().TrimEnd() + "\n";
                }
                RET += "----------------------------------------------------------\n";
                foreach (DataRowView drv2 in new DataView(dsDodatky.Tables[1], "k_dodatek =" + drv["kod"], "por_cislo, znacka asc", DataViewRowState.CurrentRows))
                {
                    RET += "Poř.číslo: " + drv2["por_cislo"].ToString().TrimEnd()
                               + ", Značka: " + drv2["znacka"].ToString().TrimEnd()
                               + ", Název: " + drv2[ColumnName].ToString().TrimEnd()
                               + ", MJ: " + drv2["MJ"].ToString().TrimEnd()
                               + ", Množství v ZBV: " + Znacky.Round5(Convert.ToDecimal(drv2["mnozstvi"]), Convert.ToInt32(drv2["pocet_des_mnoz_pr"])).ToString("N" + drv2["pocet_des_mnoz_pr"].ToString()).TrimEnd() + "\n";
                    RET += "\n";

                }
                RET += "\n";
            }
            f1.ShowDialog("Seznam ZBV a položek s chybějícím zaskupinováním", RET, true);
        }

#region Tisk

        [Modify("JD", "30.5.2005", TypUpravy.ZMENA)]
        private static string VratCisloSestavy(TISK_TYP_SESTAVY jmeno)
        {
            string r = "";
            foreach (Sestava ses in sestavy)
            {
                if (ses.ID == jmeno)
                {
                    r = ses.Cislo;
                    break;
                }
            }
            return r;
        }
        private static string VratCisloNazevSestavy(TISK_TYP_SESTAVY jmeno)
        {
            string r = "";
            foreach (Sestava ses in sestavy)
            {
                if (ses.ID == jmeno)
                {
                    r = ses.Cislo + ses.Nazev;
                    break;
                }
            }
            return r;
        }

        private static string GetMd5Hash(string input)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
            }
            return sb.ToString();
        }
        public static void ZobrayFrmOblibene(string report, string data)
        {
            int kodCurrent = 0;
            DataSet ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratTiskOblibeneUzivatele();
            if (ds != null && ds.Tables.Count > 0)
            {
                if (!string.IsNullOrEmpty(report))
                {
                    DataRow[] drs = ds.Tables[0].Select(string.Format(@"report = '{0}' and _params_hash = '{1}'", report.Replace("'", "''"), GetMd5Hash(data)));
                    if (drs.Length > 0)
                    {
                        kodCurrent = (int)drs[0]["kod"];
                    }
                    else
                    {
                        DataRow dr = ds.Tables[0].NewRow();
                        dr["kod"] = -1;
                        dr["params_base64"] = data;
                        dr["report"] = report;
                        dr["poradi"] = 9996999;
                        ds.Tables[0].Rows.Add(dr);
                        kodCurrent = -1;
                    }
                }

                ds.Tables[0].Columns.Add("_nazev", typeof(string));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["report"] is string)
                    {
                        try
                        {
                            TISK_TYP_SESTAVY SestavaYdio = (TISK_TYP_SESTAVY)Enum.Parse(typeof(TISK_TYP_SESTAVY), ((string)row["report"]));
                            row["_nazev"] = VratCisloNazevSestavy(SestavaYdio).ToString().TrimEnd();

                            if (Convert.ToInt32(row["kod"]) < 0) //Zajistí aktuální nastavení názvu pokud je to prvek právě tisknutý
                            { row[ColumnName] = VratCisloNazevSestavy(SestavaYdio).ToString().TrimEnd(); }
                        }
                        catch { }


                    }
                }
            }
            if (ds == null)
                return;
            ds.AcceptChanges();
            frmOblibeneTiskSest f = new frmOblibeneTiskSest(ds, kodCurrent);
            f.ShowDialog();
        }

        public static string getName(TISK_TYP_SESTAVY jmeno)
        {
            string r = "";

            foreach (Sestava ses in MenuTisk.sestavy)
            {
                if (ses.ID == jmeno)
                {
                    r = ses.Cislo;
                    r += ses.Nazev;
                    break;
                }
            }
            return r;
        }
#endregion //Tisk

    }
}

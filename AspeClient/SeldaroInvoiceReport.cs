/*
 * Everything here is driven by the first row of TabulkaNastaveni, so that table must be filled
 * before Report, CisloSestavy or VytvorDataSet is read. Typ_sestavy and TiskMesice pick the
 * layout, the CisloSestavy getter builds the shown number from the stored number and the settings,
 * and VytvorDataSet passes several settings values to ModulASPESpravce.Tisk. For layouts other
 * than 5 and 3, it adds seventeen columns to Parametry and fills them one character each: p01 to
 * p10 from isprofin, p11 to p13 from por_cislo, p14 and p15 from rok, and p16 and p17 from mesic.
 */
using System;
using System.Text;
using AspeServer.Interface;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Prints the SELDARO invoice; the report layout and the data set both depend on the
    /// Typ_sestavy setting, where 5 and 3 take separate layouts and skip the per-digit code fields.
    /// </summary>
    internal class SeldaroInvoiceReport : ReportBase
    {
        private string _cisloSestavy = "";

        public SeldaroInvoiceReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.FA_FAKTURA_SELDARO;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                    _zalozka = new AspeClient.zalozkaParametry.ucFakturaSELDARO(prvekVlastnost);
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // The layout is fixed on the first read from the settings at that moment;
                    // later changes to Typ_sestavy do not replace the cached report. TiskMesice is
                    // compared as the text "true".
                    if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                        _report = new CR_cz.Modul_07_Fakturace.CR_Faktura_DanovyDoklad();
                    else if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 3)
                        _report = new CR_cz.Modul_07_Fakturace.CR_Faktura_Zalohova();
                    else
                        if (TabulkaNastaveni.Rows[0]["TiskMesice"].ToString() == "true")
                            _report = new CR_cz.Modul_07_Fakturace.CR_Faktura_SELDARO_2();
                        else
                            _report = new CR_cz.Modul_07_Fakturace.CR_Faktura_SELDARO();                    
                }
                // JmenoDataSetu is set on every read here, not only when the report is created.
                JmenoDataSetu = "faktura_seldaro";
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // The shown number appends Typ_sestavy to the stored number, e.g. "12" with type 2
                // gives "12.2"; with type 5 the trimmed verzeASPE text follows in brackets, as
                // "12.5 (x)".
                string cis = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                    cis = _cisloSestavy + "." + cis + " (" + TabulkaNastaveni.Rows[0]["verzeASPE"].ToString().Trim() + ")";
                else
                    cis = _cisloSestavy + "." + cis;
                return cis;
            }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // The casts require these settings columns to hold int and bool values.
            ds = ModulASPESpravce.Tisk(Jmeno, prvekVlastnost, (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"], (int)TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"],
                (int)TabulkaNastaveni.Rows[0]["typ_hlavicky"], (int)TabulkaNastaveni.Rows[0]["typ_hlavicky_obj"], (bool)TabulkaNastaveni.Rows[0]["dan_doklad"],
                (bool)TabulkaNastaveni.Rows[0]["BankovniSpojeni"]);

            //spojeni dat a tabulky s nastavenim
            if (TabulkaNastaveni != null && ds != null)
            {
                // The settings table is added before the early return, so layouts 5 and 3 receive
                // it as well.
                ds.Tables.Add(TabulkaNastaveni);

                //danovy doklad a zalohova faktura se tiskne bez popisku
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 3)
                {
                    UpdateReportObjectsLocalization();
                    return ds;
                }

                // Seventeen one-character slots; p11 to p17 are added by name only and so get the
                // default string type.
                ds.Tables["Parametry"].Columns.Add("p01", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p02", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p03", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p04", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p05", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p06", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p07", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p08", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p09", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p10", typeof(string));
                ds.Tables["Parametry"].Columns.Add("p11");
                ds.Tables["Parametry"].Columns.Add("p12");
                ds.Tables["Parametry"].Columns.Add("p13");
                ds.Tables["Parametry"].Columns.Add("p14");
                ds.Tables["Parametry"].Columns.Add("p15");
                ds.Tables["Parametry"].Columns.Add("p16");
                ds.Tables["Parametry"].Columns.Add("p17");

                // Each property is read from the first row, and a DBNull value becomes an empty
                // string.
                DataSet dsNazev = prvekVlastnost.VratVlastnosti(new string[] { "kod", "por_cislo", "rok", "mesic", "isprofin" });
                string strPor_cislo;

                if (dsNazev.Tables[0].Rows[0]["por_cislo"] != DBNull.Value)
                    strPor_cislo = dsNazev.Tables[0].Rows[0]["por_cislo"].ToString();
                else
                    strPor_cislo = "";

                string strRok;
                if (dsNazev.Tables[0].Rows[0]["rok"] != DBNull.Value)
                    strRok = dsNazev.Tables[0].Rows[0]["rok"].ToString().Trim();
                else
                    strRok = "";

                string strMesic;
                if (dsNazev.Tables[0].Rows[0]["mesic"] != DBNull.Value)
                    strMesic = dsNazev.Tables[0].Rows[0]["mesic"].ToString().Trim();
                else
                    strMesic = "";

                string strISPROFIN;
                if (dsNazev.Tables[0].Rows[0]["isprofin"] != DBNull.Value)
                    strISPROFIN = dsNazev.Tables[0].Rows[0]["isprofin"].ToString().Trim();
                else
                    strISPROFIN = "";

                // por_cislo is right-aligned into three slots with leading zeros, e.g. "7" gives
                // 0, 0, 7 and "42" gives 0, 4, 2; an empty value or one longer than three
                // characters leaves p11 to p13 empty.
                if (strPor_cislo.Length == 3)
                {
                    ds.Tables["Parametry"].Rows[0]["p11"] = strPor_cislo.Substring(0, 1);
                    ds.Tables["Parametry"].Rows[0]["p12"] = strPor_cislo.Substring(1, 1);
                    ds.Tables["Parametry"].Rows[0]["p13"] = strPor_cislo.Substring(2, 1);
                }
                else if (strPor_cislo.Length == 2)
                {
                    ds.Tables["Parametry"].Rows[0]["p11"] = "0";
                    ds.Tables["Parametry"].Rows[0]["p12"] = strPor_cislo.Substring(0, 1);
                    ds.Tables["Parametry"].Rows[0]["p13"] = strPor_cislo.Substring(1, 1);
                }
                else if (strPor_cislo.Length == 1)
                {
                    ds.Tables["Parametry"].Rows[0]["p11"] = "0";
                    ds.Tables["Parametry"].Rows[0]["p12"] = "0";
                    ds.Tables["Parametry"].Rows[0]["p13"] = strPor_cislo;
                }

                // Only the last two digits of the year are printed, e.g. "2014" gives 1 and 4; a
                // year shorter than four characters, including an empty one from DBNull, leaves
                // p14 and p15 empty.
                if (strRok.Length >= 4)
                {
                    ds.Tables["Parametry"].Rows[0]["p14"] = strRok.Substring(2, 1);
                    ds.Tables["Parametry"].Rows[0]["p15"] = strRok.Substring(3, 1);
                }

                // A one-digit month is zero-padded, e.g. "3" gives 0 and 3; an empty month leaves
                // p16 and p17 empty.
                if (strMesic.Length == 1)
                {
                    ds.Tables["Parametry"].Rows[0]["p16"] = "0";
                    ds.Tables["Parametry"].Rows[0]["p17"] = strMesic.Substring(0, 1);
                }
                else if (strMesic.Length >= 2)
                {
                    // A month of two or more characters uses its first two, e.g. "11" gives 1 and
                    // 1.
                    ds.Tables["Parametry"].Rows[0]["p16"] = strMesic.Substring(0, 1);
                    ds.Tables["Parametry"].Rows[0]["p17"] = strMesic.Substring(1, 1);
                }

                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] != 5 && (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] != 3)
                {
                    // A value longer than ten characters after trimming the end only shows a
                    // message and processing goes on, so just its first ten characters are
                    // printed.
                    if (strISPROFIN.TrimEnd().Length > 10)
                        MessageBox.Show(StringResource.GetString("strDlouhyISPROFIN"), StringResource.GetString("StrASPE9"), MessageBoxButtons.OK);

                    while (strISPROFIN.Length < 10) strISPROFIN += " ";

                    // Indexes 0 to 8 map to p01 to p09 with a leading zero, and index 9 maps to
                    // p10.
                    for (int i = 0; i < 10; i++)
                    {
                        if (i < 9)
                            ds.Tables["Parametry"].Rows[0]["p0" + (i + 1).ToString()] = strISPROFIN.Substring(i, 1);
                        else if (i < 10)
                            ds.Tables["Parametry"].Rows[0]["p" + (i + 1).ToString()] = strISPROFIN.Substring(i, 1);
                    }

                }
            }
            // This is also reached when Tisk returned null, and ds is then returned as it is.
            UpdateReportObjectsLocalization();
            return ds;
        }
    }
}

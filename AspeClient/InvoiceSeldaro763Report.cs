/*
 * Prepares the faSELDARO763 invoice print for a node that must implement IFakturace. Report picks
 * CR_Faktura_SELDARO_763SPozastavkou when tiskniPozastavku is true. CisloSestavy appends the
 * trimmed verzeASPE in parentheses. VytvorDataSet asks the server for data with the node's Kod,
 * two settings flags and a level from VratUrovenPro763. A level of 0 stops with a message, and an
 * empty Fakturovane_obj table yields null.
 */
using System;
using System.Text;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Modul_07_Fakturace;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient
{
    class InvoiceSeldaro763Report : ReportBase
    {
        public InvoiceSeldaro763Report(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.faSELDARO763;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucFakturaceSELDARO763();
                }
                return _zalozka;
            }
        }
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // The variant is fixed when the report is first built; a later change to
                    // tiskniPozastavku has no effect while _report is cached.
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tiskniPozastavku"]))
                        _report = new CR_Faktura_SELDARO_763SPozastavkou();
                    else
                        _report = new CR_Faktura_SELDARO_763();
                    JmenoDataSetu = "FaSELDARO763";
                }
                return _report;
            }
        }

        private string _cisloSestavy = "";

        public override string CisloSestavy
        {
            get
            {
                // For example, cislo "7" with verzeASPE " 10 " reads "7 (10)".
                return _cisloSestavy + " ("+TabulkaNastaveni.Rows[0]["verzeASPE"].ToString().Trim()+")";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            object[] vstupniParametry = new object[4];
            // The level comes from the server for this invoice's Kod; 0 is treated as missing
            // object classification.
            int iter = ((AspeServer.Interface.IFakturace)prvekVlastnost).VratUrovenPro763(((AspeServer.Interface.IFakturace)prvekVlastnost).Kod);
            if (iter == 0)
            {
                MessageBox.Show(StringResource.GetString("strChybiZatrideniNaObj")); return null;
            }
            vstupniParametry[0] = ((AspeServer.Interface.IFakturace)prvekVlastnost).Kod;
            vstupniParametry[1] = TabulkaNastaveni.Rows[0]["tiskniVsechnyObjekty"];
            vstupniParametry[2] = iter;
            vstupniParametry[3] = TabulkaNastaveni.Rows[0]["ZohledniPredchFAvMes"];
            ds = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.faSELDARO763, vstupniParametry);
            // Success needs rows in Fakturovane_obj; the settings table itself then joins the
            // result and its changes are accepted.
            if (TabulkaNastaveni != null && ds != null && ds.Tables["Fakturovane_obj"].Rows.Count != 0)
            {
                ds.Tables.Add(TabulkaNastaveni);
                ds.AcceptChanges();
                return ds;
            }
            else
            {
                ds = null;
                return ds;
            }
        }
    }
}

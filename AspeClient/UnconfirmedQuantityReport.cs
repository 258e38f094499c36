/*
 * Prepares the report printed through VZA_ZpochybMnozstvi. Its settings control is configured from
 * the cerpani_dodatku property read on the variant's parent. The data is requested for the variant
 * with the VsechnyPolozky flag from the settings. The report number is fixed at 6.14 whatever the
 * constructor passes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    class UnconfirmedQuantityReport: ReportBase
    {
        string _cisloSestavy = "";

        // konstruktor pro report 113
        public UnconfirmedQuantityReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VZA_ZpochybMnozstvi;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy 
        {
            get
            {
                if (_zalozka == null)
                {
                    // Climbs to the nearest variant, whose Parent is read as an IZakazka; any
                    // cerpani_dodatku value that is not a bool turns the control option off.
                    IPrvek rodic = prvekVlastnost;
                    while ((rodic != null) && (rodic.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)) rodic = rodic.Parent;
                    var cerpaniDodatku = ((IZakazka)rodic.Parent).VratVlastnost("cerpani_dodatku");
                    _zalozka = new AspeClient.zalozkaParametry.Modul_06_Cerpani.ucZpochybenaMnozstvi(cerpaniDodatku is bool ? Convert.ToBoolean(cerpaniDodatku) : false);
                }
                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // Only the dataset name is set; no report class is created here.
                    JmenoDataSetu = "ZpochybnenaMnozstvi";
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // The getter ignores the stored _cisloSestavy.
                return "6.14";
            }
            set
            {
                this._cisloSestavy = value;
            }
        }

        // sesbírá data pro sestavu
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet data = null;
            var param = new object[2];

            if (TabulkaNastaveni != null)
            {
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta) prvekVlastnost = prvekVlastnost.Parent;
                // The climb above overwrites prvekVlastnost with the variant; VsechnyPolozky goes
                // through Convert.ToInt32, so a stored bool is sent as 1 or 0.
                param[0] = prvekVlastnost;
                param[1] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["VsechnyPolozky"]);
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_ZpochybMnozstvi, param);

                if ((TabulkaNastaveni != null) && (data != null))
                    if (data.Tables.Count > 0)
                    {
                        // The settings table itself is attached; a null or table-less result gives
                        // null.
                        data.Tables.Add(TabulkaNastaveni);
                        data.AcceptChanges();
                        return data;
                    }

                data = null;
                return data;
            }
            else
            {
                data = null;
                return data;
            }
        }
    }
}

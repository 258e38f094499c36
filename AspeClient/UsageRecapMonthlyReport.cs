/*
 * Builds the data for the monthly usage recap report of one tree variant and chooses its Crystal
 * layout. The parameter control is built once and filled with the variant's customers.
 * VytvorDataSet moves prvekVlastnost up to the variant. It then sends a five-slot argument array
 * with the period bounds, protocol phase and customer to the shared print service and adds the
 * settings table to the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.CR_cz;

namespace AspeClient
{
    class UsageRecapMonthlyReport : ReportBase
    {
        string _cisloSestavy = "";


        public UsageRecapMonthlyReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.POZEMNI_STAVBY_REKAPITULACE_CERPANI_ZP;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Built once and cached, so later reads return the same control.
                if (_zalozka == null)
                {
                    #region parametry

                    IPrvek prvek = prvekVlastnost;

                    // Climbs until a node implements IVarianta; that variant supplies the customer
                    // list the control is filled with.
                    while (!(prvek is IVarianta))
                    {
                        prvek = prvek.Parent;
                    }

                    int KodRStrom = ((IVarianta)prvek).KodRStrom;
                    DataSet deDataSet = ((IVarianta)prvek).VratObjednateleZP();

                    _zalozka = new zalozkaParametry.ucFENMERENCerpaniRekapitulace(prvekVlastnost, deDataSet);
                    #endregion
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report ==null)
                {
                    // An unboxing cast: Typ_sestavy must hold a boxed int. Value 16 selects the
                    // monthly layout; any other value gives the empty report.
                    int typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    if (typ_sestavy == 16)
                        _report = new CR_Cerpani_Mesicni_ZP_FENMEREN();
                    else
                        _report = new CR_Prazdny();
                    JmenoDataSetu = "rekapitulace_cerpani";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return "6.15.2"; }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet vratit = null;
            object[] vst_hodnoty = new object[5];

            #region nastaveni
            if (TabulkaNastaveni != null)
            {
                // Overwrites prvekVlastnost itself with the variant ancestor, so later uses of the
                // field, such as a first read of ZalozkaNastaveniSestavy, see the variant rather
                // than the node first passed in.
                while (prvekVlastnost.TypPrvku != TYP_UZLU.Varianta_RStrom )
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }
                vst_hodnoty[0] = prvekVlastnost;
                // Same yyyyMM padding as the start period: year 2024 with month 11 gives "202411".
                vst_hodnoty[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                vst_hodnoty[3] = TabulkaNastaveni.Rows[0]["Rok_do"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic_do"].ToString().ToString().PadLeft(2, '0');
                if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value)
                {
                    // When the customer is DBNull, slot 4 stays null.
                    vst_hodnoty[4] = TabulkaNastaveni.Rows[0]["Objednatel"];
                }
                if (TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"] != DBNull.Value)
                {
                    // The protocol phase goes into slot 1 and defaults to 0 when unset.
                    vst_hodnoty[1] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["teldarel_FazaProtokolu"]);
                }
                else
                    vst_hodnoty[1] = 0;
                

                vratit = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vst_hodnoty);

                // An empty first table returns null. Otherwise the settings table is added and,
                // unlike the FENMEREN recap, report objects are always localized.
                if (TabulkaNastaveni != null && vratit != null && vratit.Tables[0].Rows.Count != 0)
                {
                    vratit.Tables.Add(TabulkaNastaveni);
                    vratit.AcceptChanges();

                        UpdateReportObjectsLocalization();

                    return vratit;
                }
                else
                {
                    vratit = null;
                    return vratit;
                }
            }
            else
                return vratit;
            #endregion
        }
    }
}

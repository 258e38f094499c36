/*
 * Prepares the change overview for one Typova_uroven_15 node. The settings control gets false as
 * its second argument, and the report is always the empty Crystal report with data set name
 * TypovaUroven15. VytvorDataSet sends the node, a one-item code list, the report type and five
 * flags to the server print routine. It returns the result only when the first and third tables
 * have rows; otherwise it returns null.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer.Interface;

using AspeClient.CR_cz;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;

namespace AspeClient
{
    class TypicalLevel15Report : ReportBase
    {
        string _cisloSestavy = "";

        public TypicalLevel15Report(string cislo, IPrvek vstPrvek)
            : base()
        {
            Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_PREHLED_ZMEN_S_ZBV;
            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null) _zalozka = new ucTypovaUroven15(prvekVlastnost, false);

                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // Both branches give the same report and data set name, so Typ_sestavy does
                    // not change the choice.
                    switch ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        case 1:
                            _report = new CR_Prazdny();
                            JmenoDataSetu = "TypovaUroven15";
                            break;
                        default:
                            _report = new CR_Prazdny();
                            JmenoDataSetu = "TypovaUroven15";
                            break;
                    }
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Reads the first settings row; a stored "3.14" with Typ_sestavy 1 gives "3.14.1".
                return _cisloSestavy + "." + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet ads = null;
            object[] parametry = new object[8];

            if (this.TabulkaNastaveni != null)
            {
                // Moves the prvekVlastnost field itself up to the Typova_uroven_15 node, so later
                // uses of the field see that node.
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15)
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }
                parametry[0] = prvekVlastnost;

                // The kod of the Typova_uroven_15 node returned by VratPredchudceTypu goes into
                // slot 1 as a one-element ArrayList; a DBNull kod leaves slot 1 null.
                DataSet uroven15 = this.VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15).VratVlastnosti(new string[] { "kod" });
                if (uroven15.Tables[0].Rows[0]["kod"] != System.DBNull.Value)
                {
                    ArrayList kody = new ArrayList();
                    kody.Add((int)uroven15.Tables[0].Rows[0]["kod"]);
                    parametry[1] = kody;
                }

                if (this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] != System.DBNull.Value)
                {
                    parametry[2] = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    // Typ_sestavy defaults to 1 when DBNull, and each of the five flags below
                    // defaults to the int 1 rather than a bool.
                    parametry[2] = 1;
                }

                if (this.TabulkaNastaveni.Rows[0]["pouze_uzavrene_ZBV"] != System.DBNull.Value)
                {
                    parametry[3] = (bool)this.TabulkaNastaveni.Rows[0]["pouze_uzavrene_ZBV"];
                }
                else
                {
                    parametry[3] = 1;
                }

                if (this.TabulkaNastaveni.Rows[0]["pouze_prekontrolovavane_ZBV"] != System.DBNull.Value)
                {
                    parametry[4] = (bool)this.TabulkaNastaveni.Rows[0]["pouze_prekontrolovavane_ZBV"];
                }
                else
                {
                    parametry[4] = 1;
                }

                if (this.TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != System.DBNull.Value)
                {
                    parametry[5] = (bool)this.TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    parametry[5] = 1;
                }

                if (this.TabulkaNastaveni.Rows[0]["skupiny_kategorii"] != System.DBNull.Value)
                {
                    parametry[6] = (bool)this.TabulkaNastaveni.Rows[0]["skupiny_kategorii"];
                }
                else
                {
                    parametry[6] = 1;
                }

                if (this.TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"] != System.DBNull.Value)
                {
                    parametry[7] = (bool)this.TabulkaNastaveni.Rows[0]["tisknout_v_tisicich"];
                }
                else
                {
                    parametry[7] = 1;
                }

                ads = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FORMIDENTS_PREHLED_ZMEN_S_ZBV, parametry);

                if (TabulkaNastaveni != null && ads != null)
                {
                    if (ads.Tables[0].Rows.Count > 0)
                    {
                        if (ads.Tables[2].Rows.Count > 0)
                        {
                            // The settings table itself is attached, so it belongs to this DataSet
                            // afterwards; AcceptChanges then commits every row.
                            ads.Tables.Add(this.TabulkaNastaveni);
                            ads.AcceptChanges();
                            return ads;
                        }
                    }
                }

                ads = null;
                return ads;
            }
            else
            {
                ads = null;
                return ads;
            }
        }
    }
}

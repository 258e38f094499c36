/*
 * Prepares the list form of the change overview for the Typova_uroven_15 node above the selection.
 * The settings control is created with true as its second argument. The report is always the empty
 * Crystal report with data set name TypovaUroven15. VytvorDataSet turns the first settings row
 * into eight positional parameters for the server print routine and returns the result only when
 * its first and third tables both have rows; otherwise it returns null.
 */
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer.Interface;

using AspeClient.CR_cz;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;

namespace AspeClient
{
    class TypicalLevel15CodeListReport : ReportBase
    {
        /// <summary>
        /// Report number as given to the constructor; the getter appends Typ_sestavy to it.
        /// </summary>
        string _cisloSestavy = "";

        public TypicalLevel15CodeListReport(string cislo, IPrvek vstPrvek)
            : base()
        {
            Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_PREHLED_ZMEN_S_ZBV_SEZNAM;
            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null) _zalozka = new ucTypovaUroven15(prvekVlastnost, true);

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
                // Reads the first settings row, so TabulkaNastaveni must exist; a stored "3.14"
                // with Typ_sestavy 2 gives "3.14.2".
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
                // Moves the prvekVlastnost field itself up to the Typova_uroven_15 node, so the
                // change persists for every later use of the field.
                while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15)
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }
                parametry[0] = prvekVlastnost;
                parametry[1] = this.TabulkaNastaveni.Rows[0]["seznam_kodu"];
                
                if (this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] != System.DBNull.Value)
                {
                    parametry[2] = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    parametry[2] = 1;
                }

                // Each flag falls back to the int 1, not a bool, when its cell is DBNull.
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

                // The print type is given here directly; Jmeno is not read.
                ads = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FORMIDENTS_PREHLED_ZMEN_S_ZBV, parametry);

                if (TabulkaNastaveni != null && ads != null )
                {
                    if (ads.Tables[0].Rows.Count > 0)
                    {
                        if (ads.Tables[2].Rows.Count > 0)
                        {
                            // The settings table itself is attached, so it belongs to this DataSet
                            // afterwards; AcceptChanges then commits every row of the result.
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

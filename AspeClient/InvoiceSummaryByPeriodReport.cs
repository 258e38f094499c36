/*
 * Builds a period invoice overview (report 7.9.4.x) for the SDRUZENI node above the input node.
 * VytvorDataSet reads the period bounds, investor, header types and bank-details flag from the
 * first settings row. It climbs prvekVlastnost up to its SDRUZENI ancestor and passes seven
 * arguments to ModulASPESpravce.Tisk, keeping the result only if its Faktury table has rows. The
 * typ_tisk setting chooses which of two Crystal reports is built and forms the last part of the
 * report number, so TabulkaNastaveni must hold a row before Report or CisloSestavy is read.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class InvoiceSummaryByPeriodReport : ReportBase
    {
        
        private string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public InvoiceSummaryByPeriodReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_0_PREHLED_FAKTUR;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;

            
        }

        /// <summary>
        /// plnohodnotna prace s datasetem zavisla na prirazenem reportu
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet data = null;

            
            object[] objekty = new object[7];
            // Each bound becomes a six-character year-month key: the year padded to four digits,
            // then the month padded to two. Month 3, for example, ends the key in "03", and the
            // day part is dropped.
            objekty[0] = Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum_od"]).Year.ToString().PadLeft(4,'0') + Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum_od"]).Month.ToString().PadLeft(2,'0');
            objekty[1] = Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum_do"]).Year.ToString().PadLeft(4,'0') + Convert.ToDateTime(this.TabulkaNastaveni.Rows[0]["Datum_do"]).Month.ToString().PadLeft(2,'0');
            // The loop replaces prvekVlastnost itself with its SDRUZENI ancestor, so later calls
            // start from that node.
            while (this.prvekVlastnost.TypPrvku != TYP_UZLU.SDRUZENI)
            {
                this.prvekVlastnost = this.prvekVlastnost.Parent;
            }
            objekty[2] = prvekVlastnost;
            // These unboxing casts need k_investor, typ_zahlavi_fa and typ_hlavicky stored as
            // Int32 and BankovniSpojeni stored as Boolean. DBNull or any other stored type throws
            // InvalidCastException.
            objekty[3] = (Int32) TabulkaNastaveni.Rows[0]["k_investor"];
            objekty[6] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy;
            objekty[4] = (Int32) TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"];
            objekty[5] = (Int32) TabulkaNastaveni.Rows[0]["typ_hlavicky"];
            objekty[6] = (Boolean) TabulkaNastaveni.Rows[0]["BankovniSpojeni"];


            if (this.TabulkaNastaveni != null)
            {
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, objekty);
                if ((this.TabulkaNastaveni != null) && (data != null) && (data.Tables["Faktury"].Rows.Count > 0))
                {
                    data.Tables.Add(this.TabulkaNastaveni);
                    data.AcceptChanges();
                    this.UpdateReportObjectsLocalization();
                    return data;
                }
                else
                {
                    data = null;
                    return data;
                }
            }
            else
            {
                return data;
            }

            

        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (this._zalozka == null)
                {
                    AspeServer.Interface.IPrvek prvek = this.prvekVlastnost;
                    // This walk also stops at the root, so the tab gets the topmost node when
                    // there is no SDRUZENI ancestor.
                    while ((prvek.Parent != null)&& (prvek.TypPrvku != TYP_UZLU.SDRUZENI ))
                    {
                        prvek = prvek.Parent;
                    }
                    this._zalozka = new AspeClient.zalozkaParametry.ucSdruzeniFASeznamObdobi(prvek);
                }

                return this._zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (this._report == null)
                {
                    // typ_tisk 1 and 2 both use the dataset name SeznamFAObd, and 2 selects the
                    // Inv variant. Any other value leaves _report null, so the getter returns null
                    // and tries again on the next access.
                    switch (Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["typ_tisk"]))
                    {
                        case 1:
                            this._report = new AspeClient.CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceSdruzeniObd();
                            this.JmenoDataSetu = "SeznamFAObd";
                            break;
                        case 2:
                            this._report = new AspeClient.CR_cz.Modul_07_Fakturace.CR_Fakturace_RekapitulaceSdruzeniObdInv();
                            this.JmenoDataSetu = "SeznamFAObd";
                            break;
                        default:
                            break;
                    }
                }

                return _report;
            }
        }

        /// <summary>
        /// Cislo reportu v nasem adresarovem zatrideni sestav
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return "7.9.4." + TabulkaNastaveni.Rows[0]["typ_tisk"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}

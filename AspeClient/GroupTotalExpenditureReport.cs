/*
 * Builds report 6.16.3 for the SESTAVA_6C_OZASADNI_CELK_CERP_POL print type from a stage or
 * variant node. VytvorDataSet reads the Pouze_cerpane flag from the first settings row and sends
 * it, with the node's KodRStrom and the node, to ModulASPESpravce.Tisk. It keeps the result only
 * if its PolozkyZP table has rows. The settings tab and the Crystal report are created once and
 * cached, and creating the report also names the dataset.
 */
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;


namespace AspeClient
{
    class GroupTotalExpenditureReport : ReportBase
    {
        
        private string _cisloSestavy = "";

        /// <summary>
        /// Konstruktor sestavy
        /// </summary>
        /// <param name="cislo">Cislo sestavy</param>
        /// <param name="vstPrvek">Prvek verze, nebo etapy ze kterych se vychazi</param>
        public GroupTotalExpenditureReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SESTAVA_6C_OZASADNI_CELK_CERP_POL;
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

            // Argument order for Tisk is 0 KodRStrom, 1 the Pouze_cerpane setting, 2 the node.
            // Slot 1 is filled only after the settings table is known to exist.
            object[] objekty = new object[3];
            if (prvekVlastnost.TypPrvku == TYP_UZLU.ETAPA)
                objekty[0] = (prvekVlastnost as AspeServer.Interface.IEtapa).KodRStrom;
            else
                objekty[0] = (prvekVlastnost as AspeServer.Interface.IVarianta).KodRStrom;
            objekty[2] = prvekVlastnost;

            if (this.TabulkaNastaveni != null)
            {
                // The settings table needs at least one row, and only row 0 is read.
                objekty[1] = this.TabulkaNastaveni.Rows[0]["Pouze_cerpane"];
                data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, objekty);
                if ((this.TabulkaNastaveni != null) && (data != null) && (data.Tables["PolozkyZP"].Rows.Count > 0))
                {
                    // The settings table itself, not a copy, becomes a member of the returned
                    // DataSet, and a DataTable can belong to only one DataSet at a time.
                    data.Tables.Add(this.TabulkaNastaveni);
                    data.AcceptChanges();
                    this.UpdateReportObjectsLocalization();
                    return data;
                }
                else
                {
                    // An empty PolozkyZP table yields null.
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
                    this._zalozka = new AspeClient.zalozkaParametry.ucSdruzeniCelkoveCerpani();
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
                    this._report = new CR_cz.Modul_06_Cerpani.CR_Sdruzeni_rek_cer_pol();
                    this.JmenoDataSetu = "sdruzeni_CelkoveCerpani";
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
                return "6.16.3";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
    }

}

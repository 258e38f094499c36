/*
 * Builds the data for the joint-venture recap and invoicing report, numbered 6.16.2. The settings
 * tab is built from the variant's investors and its allowed object levels. Report creates the
 * Crystal layout once and names the DataSet it binds to. VytvorDataSet needs a filled
 * TabulkaNastaveni. It moves the node up to its variant, packs the variant code and the first
 * settings row into an eight-slot array, and sends it to the server print call. The settings table
 * is appended to a non-empty result; without settings or without data it returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.CR_cz.Modul_06_Cerpani;


namespace AspeClient
{
    /// <summary>
    /// Report 6.16.2: joint-venture recap and invoicing broken down by building objects.
    /// </summary>
    class AssociationRecapInvoicingReport : ReportBase
    {
        /// <summary>
        /// Receives the number passed to the constructor through the CisloSestavy setter.
        /// </summary>
        string _cisloSestavy = "";

        /// <summary>
        /// Sets the server print type in Jmeno and the selected tree node that the tab and
        /// VytvorDataSet start from.
        /// </summary>
        public AssociationRecapInvoicingReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.SDRUZENI_CERPANI_REKAPITULACE_A_FAKTURACE_PO_OBJEKTECH;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is cached once built; on the no-data path _zalozka stays null, so every
                // later read queries the investors again.
                if (_zalozka == null)
                {
                    #region parametry

                    IPrvek prvek;
                    // Climbs from the selected node to its variant, whose investors and object
                    // levels feed the tab.
                    IPrvek Varianta_prvek = prvek = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.Varianta_RStrom);
                    int KodRStrom = ((IVarianta)Varianta_prvek).KodRStrom;
                    DataTable dtUrovneObj = ((IVarianta)Varianta_prvek).PovoleneUrovneObjProZobrazovaniZP();
                    DataSet dsInvestori = ((IVarianta)Varianta_prvek).VratInvestoryZP();


                    // Without any investor the user is told there is no data and no tab is
                    // returned.
                    if (dsInvestori != null && dsInvestori.Tables != null && dsInvestori.Tables.Count > 0 && dsInvestori.Tables[0].Rows.Count > 0)
                        _zalozka = new zalozkaParametry.ucSdruzeniCerpaniRekapitulace(prvekVlastnost, dsInvestori, dtUrovneObj);
                    else
                    {
                        MessageBox.Show("Pro sestavu nejsou data", "Aspe");
                        return null;
                    }
                    #endregion
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // The layout and its DataSet name are set together on first read and reused until
                // _report is reset.
                if (_report == null)
                {
                    _report = new CR_SdruzeniRekapitulace_Fakturace_po_objektech();
                    JmenoDataSetu = "rekapitulace_cerpani";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            // The getter ignores the stored value and always reports the fixed number.
            get { return "6.16.2"; }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet vratit = null;
            // Slot order is what the server reads for this print type; slot 1 stays null when the
            // variant has no code.
            object[] vst_hodnoty = new object[8];
            if (TabulkaNastaveni != null)
            {
                // Assumes a variant lies above the node, or the walk throws on a null parent.
                while (prvekVlastnost.TypPrvku != TYP_UZLU.Varianta_RStrom)
                {
                    // This overwrites the field, so after the first call prvekVlastnost is the
                    // variant itself and later reads of the tab or of this method start there.
                    prvekVlastnost = prvekVlastnost.Parent;
                }
                vst_hodnoty[0] = prvekVlastnost;

                // Reads the variant's kod from the first row, which must exist.
                DataSet vratDataSet = ((IVarianta)VratPredchudceTypu((IPrvek)prvekVlastnost, TYP_UZLU.Varianta_RStrom)).VratVlastnosti(new string[] { "kod" });
                if (vratDataSet.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    vst_hodnoty[1] = vratDataSet.Tables[0].Rows[0]["kod"];
                }

                // Month as yyyyMM, e.g. 2022 and 11 give "202211".
                vst_hodnoty[2] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');

                //TISK_JOC
                if (TabulkaNastaveni.Rows[0]["tisk_joc"] != DBNull.Value)
                {
                    // A direct cast, so a non-null tisk_joc must be stored as a Boolean.
                    vst_hodnoty[3] = (bool)TabulkaNastaveni.Rows[0]["tisk_joc"];
                }
                else
                {
                    vst_hodnoty[3] = false;
                }

                //stejne jako na ZP
                if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != DBNull.Value)
                {
                    // Direct int cast; a non-null ObjektSkladba must be an Int32, and DBNull
                    // becomes 0.
                    vst_hodnoty[4] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                }
                else vst_hodnoty[4] = 0;


                // A direct cast; k_investor must be a non-null Int32 or this throws.
                vst_hodnoty[5] = (int)TabulkaNastaveni.Rows[0]["k_investor"];//k_investor


                // These two are passed through as stored, DBNull included.
                vst_hodnoty[6] = TabulkaNastaveni.Rows[0]["Pouze_cerpane"];
                vst_hodnoty[7] = TabulkaNastaveni.Rows[0]["tisk_rady"];

                // Jmeno tells the server which report to build from these slots.
                vratit = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vst_hodnoty);

                if (TabulkaNastaveni != null && vratit != null && vratit.Tables[0].Rows.Count != 0)
                {

                    // The settings table itself is attached, so it now belongs to this DataSet.
                    vratit.Tables.Add(TabulkaNastaveni);
                    // Marks every row, the settings row included, as unchanged before the report
                    // binds to it.
                    vratit.AcceptChanges();
                    
                        // Localization runs for every non-empty result, with no check on the
                        // report type.
                        UpdateReportObjectsLocalization();

                    return vratit;
                }
                else
                {
                    vratit = null;
                    return vratit;
                }

            }
            // Reached only when there is no settings table, so the result is null.
            return vratit;
        }
    }
}

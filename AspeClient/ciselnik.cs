/*
 * Prints a code list from a single DataTable and picks the report layout by the table's name.
 * Report maps each known TableName to its layout and falls back to an empty report for any other
 * name; it returns null when no table was given. VytvorDataSet puts a copy of the table together
 * with the Firma table from the header print, or returns null when there is no table or it has no
 * rows. The settings control is always the empty one.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;


using AspeServer.Interface;



namespace AspeClient
{
    /// <summary>
    /// Interní řídící sestava tisku číselníku
    /// </summary>
    [AspeSdilene.ModifyAttribute("XY", "28.12.2004", AspeSdilene.TypUpravy.Zmena, Popis = "Tisk ciselniku")]
    internal class ciselnik : ReportBase
    {
        /// <summary>
        /// The caller's table; VytvorDataSet copies it rather than attaching it.
        /// </summary>
        private System.Data.DataTable dtZobraz;


        public ciselnik(string cislo, DataTable tabulka)
        {
            Jmeno=AspeServer.Interface.TISK_TYP_SESTAVY.Tabulka;

            dtZobraz = tabulka;

            CisloSestavy = cislo;
        }

        #region Implementace tridy ReportBase
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucPrazdne();
                }

                return _zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // Without a table, _report stays null and Report returns null; a report is only
                // cached once a table exists.
                if (_report == null && dtZobraz != null)
                {
                    switch (dtZobraz.TableName)
                    {
                        case "CiselnikPracovniciXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Pracovnici();
                            break;
                        case "CiselnikPartneriXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Partneri();
                            break;
                        case "CiselnikKontOsobyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Partneri_KO();
                            break;
                        case "CiselnikPartneriBUXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Partneri_BU();
                            break;
                        case "CiselnikBUXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Bankovni_ucty();
                            break;
                        case "CiselnikBankyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Kody_bank();
                            break;
                        case "CiselnikKurzyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Kurzy();
                            break;
                        case "CiselnikMenyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Meny();
                            break;
                        case "CiselnikZemeXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Zeme();
                            break;
                        case "CiselnikStavDilyXGrid060307":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Stavebni_dily();
                            break;
                        case "CiselnikMJXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_MJ();
                            break;
                        case "CiselnikCPVXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_CPV();
                            // Only this layout and the CZ_CPA one set JmenoDataSetu; every other
                            // case leaves it as it was.
                            JmenoDataSetu = "ciselniky_SKP";
                            break;
                        case "CiselnikCZ_CPAXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_CZCPA();
                            JmenoDataSetu = "ciselniky_CZCPA";
                            break;
                        case "CiselnikInflaceXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Inflace();
                            break;
                        case "CiselnikTypyZatrideniXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Typy_zatrideni();
                            break;
                        case "CiselnikTypySubdXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Typy_subdodavek();
                            break;
                        case "CiselnikKVTypyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_PKV();
                            break;
                        case "CiselnikSRTypyXGrid":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_PSR();
                            break;
                        case "c_utvary":
                            _report = new AspeClient.CR_cz.Ciselniky.CR_Cis_Utvary();
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                    }
                }

                return _report;
            }
        }
        public override DataSet VytvorDataSet()
        {
            DataSet dsData = null;

            if (dtZobraz != null)
            {
                dsData = new DataSet();
                // A copy is added because a DataTable that already belongs to another DataSet
                // cannot be added, and the caller's table stays untouched this way.
                dsData.Tables.Add(dtZobraz.Copy());

                // An empty table yields null rather than a report holding only the header.
                if (dsData != null && dsData.Tables[0].Rows.Count != 0)
                {
                    DataSet ds = (DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.
                        Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Hlavicka, null);

                    // Only the Firma table is taken from the header data.
                    dsData.Merge(ds.Tables["Firma"]);
                    dsData.AcceptChanges();

                    this.UpdateReportObjectsLocalization();

                    return dsData;
                }
            }

            dsData = null;
            return dsData;
        }
        #endregion

    }

}

/*
 * Builds the data for the Rekapitulace reports of the variant above the selected node. The
 * settings control is created with two flags read from that variant and from its parent order.
 * Typ_sestavy in the settings chooses which of three Crystal reports the Report getter creates.
 * VytvorDataSet sends sixteen parameters to ModulASPESpravce.Tisk and, depending on the type,
 * fills title formulas and attaches the settings table. It returns null when the first result
 * table is empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using AspeServer.Interface;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.Tools;

namespace AspeClient
{
    class RekapitulacePrecerpaniReport : ReportBase
    {
        private string	_cisloSestavy = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public RekapitulacePrecerpaniReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.REKAPITULACE_PRECERPANIA;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>
        /// Nastavení parametrů sestavy - Nastavovací záložka - vlastní
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    IPrvek prvek = prvekVlastnost;
                    // This walk also stops at a node with no Parent. The casts below then require
                    // the node reached to be a variant whose Parent is an IZakazka.
                    for (; prvek.Parent != null && prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA; )
                        prvek = prvek.Parent;

                    // The requested expressions wrap each column in isnull(...,0), so a stored
                    // NULL comes back as 0. The variant flag is true only for the value 1.
                    object zapocitatelneVarianty = ((IRstrom)(IVarianta)prvek).VratVlastnost("isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne");
                    object precerpaniDodatku = ((IZakazka)prvek.Parent).VratVlastnost("isnull(cerpani_dodatku,0) as cerpani_dodatku");

                    bool varZapocitatelne = zapocitatelneVarianty != DBNull.Value ? Convert.ToInt32(zapocitatelneVarianty) == 1 : false;
                    // For a numeric value, Convert.ToBoolean maps any nonzero number to true; for
                    // example, 2 gives true.
                    bool cerpaniDodatku = Convert.ToBoolean(precerpaniDodatku);

                    _zalozka = new ucRekapitulacePrecerpani(varZapocitatelne, cerpaniDodatku);
                }
                return _zalozka; 
            }
        }
        /// <summary>
        /// Connect to Report
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // TabulkaNastaveni must be set before the first read. Types 1, 2 and 4 pick a
                    // report; 3 or any other value leaves _report null, so the getter returns null
                    // and tries again on the next read. Once created, the report is cached, so a
                    // later change of Typ_sestavy does not switch it.
                    int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    switch (typSestavy)
                    {
                        case 1:
                            _report = new CR_Rekapitulace_Precerpani();
                            JmenoDataSetu = "REKAPITULACE_PRECERPANI";
                            break;
                        case 2:
                            _report = new CR_Rekapitulace_Nedocerpani();
                            JmenoDataSetu = "REKAPITULACE_NEDOCERPANI";
                            break;
                        case 4:
                            _report = new CR_Rekapitulace_PrecerpaniPodleZpusobilosti();
                            JmenoDataSetu = "REKAPITULACE_PRECERPANIZpusobilost";
                            break;
                    }
                }
                return _report;

            }
        }

        /// <summary>
        /// Asociace na řádek v sestavach
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return _cisloSestavy;
            }
            set
            {
                _cisloSestavy = value;
            }
        }
        
        /// <summary>
        /// Vytvoření a naplnění DataSetu
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet dataSetTisk = null;
            object[] p = new object[16];
            if (TabulkaNastaveni != null)
            {
                IPrvek prvek = prvekVlastnost;
                for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA; )
                    prvek = prvek.Parent;
                // This variant code goes into p[1], while p[0] carries the IPrvek object itself.
                int kodPR = ((IRstrom)(IVarianta)prvek).KodRStrom;
                int _typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                int _rokDo = (int)TabulkaNastaveni.Rows[0]["Rok_do"];
                int _MesicDo = (int)TabulkaNastaveni.Rows[0]["Mesic_do"];
                // For Mesic_do 3, the text is a single quote, the strBrezen resource, the Rok_do
                // digits and a closing quote, with no space between month and year. A month
                // outside 1 to 12 yields a single space instead of a name.
                string _Obdobidata = "'" + Prevod_Mesice(_MesicDo) + _rokDo + "'";

                // The slot order forms the contract with Tisk: 0 the node, 1 the code, 2 the type,
                // 3 to 5 texts, 6 a decimal, 7 to 10 ints, 11 and 12 the end period, and 13 to 15
                // further ints. Each unboxing cast throws InvalidCastException if the cell is
                // DBNull or of another type.
                p[0] = prvek;
                p[1] = kodPR;
                p[2] = _typSestavy;
                p[3] = TabulkaNastaveni.Rows[0]["Datum_Cas_zahlavi"].ToString();
                p[4] = TabulkaNastaveni.Rows[0]["Treti_podpis"].ToString();
                p[5] = TabulkaNastaveni.Rows[0]["Precerpane_Pol"].ToString();
                p[6] = (decimal)TabulkaNastaveni.Rows[0]["Procento_precerpani"];
                p[7] = (int)TabulkaNastaveni.Rows[0]["Tridit_polozky"];
                p[8] = (int)TabulkaNastaveni.Rows[0]["Sto_Procent"];
                p[9] = (int)TabulkaNastaveni.Rows[0]["Rok"];
                p[10] = (int)TabulkaNastaveni.Rows[0]["Mesic"];

                p[11] = _rokDo;
                p[12] = _MesicDo;

                p[13] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                p[14] = (int)TabulkaNastaveni.Rows[0]["VyberPolozky"];//pro vyber polozek prazdnych nebo se skladbou
                p[15] = (int)TabulkaNastaveni.Rows[0]["SODaZBV"];

                switch (_typSestavy)
                {
                    case 1:
                        // Cases 1, 2 and 4 read Report, which creates the matching Crystal report
                        // if needed. The formula texts are wrapped in double quotes so that
                        // Crystal treats them as string literals.
                        dataSetTisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, p);

                        if (TabulkaNastaveni != null && dataSetTisk != null && dataSetTisk.Tables[0].Rows.Count != 0)
                        {
                            // The settings table is attached under its current name. The formula
                            // fields that follow set the version text and the two title lines, the
                            // second of which carries _Obdobidata.
                            dataSetTisk.Tables.Add(TabulkaNastaveni);

                            ((ReportDocument)Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"6.4.1\"";

                            ((ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy_1r"].Text = "\"REKAPITULACE PŘEČERPANÝCH POLOŽEK\"";
                            ((ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy_2r"].Text = "\"V období do " + _Obdobidata + "\"";

                            dataSetTisk.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return dataSetTisk;
                        }
                        else
                        {
                            // An empty first table, or no result at all, gives null rather than an
                            // empty report.
                            dataSetTisk = null;
                            return dataSetTisk;
                        }

                    case 2:
                        dataSetTisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, p);

                        if (TabulkaNastaveni != null && dataSetTisk != null && dataSetTisk.Tables[0].Rows.Count != 0)
                        {
                            dataSetTisk.Tables.Add(TabulkaNastaveni);

                            ((ReportDocument)Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"6.4.2\"";

                            ((ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy_1r"].Text = "\"REKAPITULACE NEDOČERPANÝCH POLOŽEK\"";
                            ((ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy_2r"].Text = "";

                            dataSetTisk.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return dataSetTisk;
                        }
                        else
                        {
                            dataSetTisk = null;
                            return dataSetTisk;
                        }

                    case 3:
                        // Type 3 only attaches the settings table. No formulas are set and
                        // localization is skipped, so Report, which is null for this type, is
                        // never touched.
                        dataSetTisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, p);

                        if (TabulkaNastaveni != null && dataSetTisk != null && dataSetTisk.Tables[0].Rows.Count != 0)
                        {
                            dataSetTisk.Tables.Add(TabulkaNastaveni);

                            dataSetTisk.AcceptChanges();
                            return dataSetTisk;
                        }
                        else
                        {
                            dataSetTisk = null;
                            return dataSetTisk;
                        }

                    case 4:
                        dataSetTisk = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, p);

                        if (TabulkaNastaveni != null && dataSetTisk != null && dataSetTisk.Tables[0].Rows.Count != 0)
                        {
                            dataSetTisk.Tables.Add(TabulkaNastaveni);

                            ((ReportDocument)Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"6.4.4\"";

                            ((ReportDocument)Report).DataDefinition.FormulaFields["nazev_sestavy_1r"].Text = "\"REKAPITULACE PŘEČERPANÝCH POLOŽEK\"";

                            // Type 4 also requires the Vypocet table to hold rows; otherwise null
                            // is returned, even though Tables[0] had data.
                            if (dataSetTisk.Tables["Vypocet"].Rows.Count > 0)
                            {
                            dataSetTisk.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            }
                            else
                            {
                                dataSetTisk = null;
                            }
                            return dataSetTisk;

                        }
                    break ;

                }
                // Reached for a Typ_sestavy outside 1 to 4, where dataSetTisk is still null, and
                // from case 4 when its first check fails.
                if (dataSetTisk != null)
                    dataSetTisk.AcceptChanges();
            }
            return dataSetTisk;
        }

        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Převede číslo měsíce na string pro potřeby StoredProcedure
        /// </summary>
        private String Prevod_Mesice(int MM)
        {
            // Maps 1 to 12 to localized month names from StringResource, and any other value to a
            // single space. Its only use here is building _Obdobidata for the title line.
            switch (MM)
            {
                case (1): return StringResource.GetString("strLeden");
                case (2): return StringResource.GetString("strUnor");
                case (3): return StringResource.GetString("strBrezen");
                case (4): return StringResource.GetString("strDuben");
                case (5): return StringResource.GetString("strKveten");
                case (6): return StringResource.GetString("strCerven");
                case (7): return StringResource.GetString("strCervenec");
                case (8): return StringResource.GetString("strSrpen");
                case (9): return StringResource.GetString("strZari");
                case (10): return StringResource.GetString("strRijen");
                case (11): return StringResource.GetString("strListopad");
                case (12): return StringResource.GetString("strProsinec");
                default: return " ";
            }
        }
    }
}

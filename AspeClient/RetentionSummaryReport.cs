/*
 * Produces the data set for the retention summary. The element and the level chosen in the
 * settings go to the server Tisk call, and the settings table is added to the result. The
 * "vypocty" table can optionally be narrowed to rows with precerp_proc above 0 and then to rows
 * with a nonzero pozastavka. If either filter leaves no rows, the method returns null, so no
 * report is shown. Finally the template version formula is set from the zobraz_precerp flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.Tools;

namespace AspeClient
{
    class RetentionSummaryReport : ReportBase
    {
        string _cisloSestavy = "";

        public RetentionSummaryReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.Pozastavky;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        #region implementace abstraktnich cástí
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.ucRekapitulace_Pozastavek(prvekVlastnost);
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
                    _report = new CR_Rekapitulace_Pozastavek();
                    JmenoDataSetu = "REKAPITULACE_POZASTAVEK";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }
        #endregion

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dts = null;
            object[] obj = new object[2];
            // Both the element and the settings table are required; otherwise null is returned
            // after the localization update.
            if (prvekVlastnost != null && TabulkaNastaveni != null)
            {

                // Each flag comes from the first settings row; Convert.ToBoolean throws for
                // DBNull, so every one of these flag columns must hold a value.
                Boolean Datum = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["datum"]);
                Boolean Stranky = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["stranky"]);
                Boolean Precerp = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["precerpane"]);
                Boolean pouze_pozastavka = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["pouze_pozastavka"]);
                Boolean zobraz_precerp = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["zobraz_precerp"]);

                obj[0] = prvekVlastnost;
                // uroven is the level passed to Tisk as the second positional argument.
                obj[1] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["uroven"]);

                dts = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.Pozastavky, obj);
                if (dts != null)
                {
                    dts.Tables.Add(TabulkaNastaveni);

                    #region vypocet precerpanych
                    if (Precerp == true)
                    {
                        // A schema clone receives only the matching rows. It is added under the
                        // temporary name "temp" because a DataSet cannot hold two tables named
                        // "vypocty", and it takes over that name once the original is removed.
                        DataTable temp = new DataTable();
                        temp = dts.Tables["vypocty"].Clone();
                        temp.TableName = "temp";
                        foreach (DataRow row in dts.Tables["vypocty"].Select("precerp_proc>0"))
                        {
                            temp.ImportRow(row);
                        }
                        dts.Tables.Add(temp);
                        dts.Tables.Remove("vypocty");
                        dts.Tables["temp"].TableName = "vypocty";
                        dts.AcceptChanges();
                        // No rows left after the filter means there is nothing to print, so null
                        // is returned and the localization update is skipped.
                        if (dts.Tables["vypocty"].Rows.Count == 0)
                        {
                            dts = null;
                            return dts;
                        }
                    }
                    #endregion    
                    #region vypocet jen pozastavek
                    // When both flags are set, this runs on the already filtered table, so a row
                    // must pass both conditions; the condition pozastavka<>0 also keeps negative
                    // values.
                    if (pouze_pozastavka == true && dts.Tables["vypocty"].Rows.Count > 0)
                    {
                        DataTable temp = new DataTable();
                        temp = dts.Tables["vypocty"].Clone();
                        temp.TableName = "temp";
                        foreach (DataRow row in dts.Tables["vypocty"].Select("pozastavka<>0"))
                        {
                            temp.ImportRow(row);
                        }
                        dts.Tables.Add(temp);
                        dts.Tables.Remove("vypocty");
                        dts.Tables["temp"].TableName = "vypocty";
                        dts.AcceptChanges();
                        if (dts.Tables["vypocty"].Rows.Count == 0)
                        {
                            dts = null;
                            return dts;
                        }
                    }
                    #endregion
                    #region verzovani sablon
                    // Picks the template version: "6.6.1" when zobraz_precerp is set, "6.6.2"
                    // otherwise. Reading Report creates the report on first use.
                    if (zobraz_precerp == true)
                    {
                        ((ReportDocument)this.Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"" + "6.6.1" + "\"";
                    }
                    else
                    {
                        ((ReportDocument)this.Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"" + "6.6.2" + "\"";
                    }
                    #endregion
                }
                
            }
            this.UpdateReportObjectsLocalization();
            return dts;
        }
    }
}

/*
 * Serves the monitoring module by reading and saving monitoring data through the shared
 * AspeTabulky helper of modulAspeSpravce. It can also copy a monitoring record under a new mark
 * and name, and check how a variant's items are classified against a monitoring. The integrity
 * check reads item rows through usp_Monitoring and compares each item's k_monitoring_polozka with
 * m_monitoring_polozky. It clears the classification on r_polozky for each item it judges faulty,
 * then writes those items in three groups into a caller-supplied log. No instance state is kept
 * between calls.
 */
namespace AspeServer.Jadro
{
    using AspeServer;
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeSdilene.Struct;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    public class modulMonitoring :  Modul, ImodulMonitoring
    {
        private const MODULY _modul = MODULY.MODUL_MONITORING;

        /// <summary>
        /// The module kind goes to the base class Modul; the constructor does nothing else.
        /// </summary>
        public modulMonitoring():base(MODULY.MODUL_MONITORING)
        {
        }

        public IVarianta VratVariantu(int kodVarianty)
        {
            // Looks the variant up as a node of type VARIANTA and casts the result to IVarianta.
            return (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kodVarianty, -1);
        }

        /// <summary>
        /// Returns true once AktualizujVety completes; an AspeException is rethrown, so the caller
        /// gets either true or an exception, never false.
        /// </summary>
        public bool AktualizujVetyPolozkyMonitoring(DataSet ds_hodnoty)
        {
            bool ulozeno = false;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_hodnoty);
                ulozeno = true;
            }
            catch (AspeException exception)
            {
                ulozeno = false;
                throw exception;
            }
            return ulozeno;
        }

        /// <summary>
        /// Pass-through; the field list and condition text reach VratDataTabulky unchanged.
        /// </summary>
        public DataSet VratDataZTabulky(string NazevTabulky, string[] pole, string podminka)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(NazevTabulky, pole, podminka);
        }

        public DataSet VratMonitoring(int kodVarianty)
        {
            // usp_Monitoring takes the variant code as its first parameter; the first table of the
            // result is the row set MonKontrolaIntegrity walks.
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Monitoring");
            param[0].Value = kodVarianty;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Monitoring", param);
        }

        /// <summary>
        /// Does nothing when k_mon_kop is -1 or lower. Otherwise usp_KopieMonitoring creates the
        /// copy and returns its code in the third parameter. The copy's row is then reread, given
        /// zn and naz, has sablona set to 0, and is saved through AktualizujVetyPolozkyMonitoring.
        /// </summary>
        public void kopirujMonitoringJakoMatrici(int k_mon_kop, string zn, string naz)
        {
            int kodKopie = -1;
            // The default record supplies only the table schema; its row is cleared so that the
            // copied row becomes the only row saved.
            DataSet tscet = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("m_monitoring");
            tscet.Tables[0].Rows.Clear();
            if (k_mon_kop > -1)
            {
                SqlParameter[] parameterArray = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KopieMonitoring");
                parameterArray[0].Value = k_mon_kop;
                // Only the source code is supplied; the second parameter stays null and the new
                // code is read back from index 2 after the call.
                parameterArray[1].Value = null;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_KopieMonitoring", parameterArray);
                kodKopie = (int)parameterArray[2].Value;
            }
            if (kodKopie > -1)
            {
                // Rereads the new record by its code so that every column of the copy, not only
                // the key, goes into the saved row.
                DataSet kopie = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData($"select * from m_monitoring where kod = {kodKopie}");
                if (((kopie != null) && (kopie.Tables.Count > 0)) && (kopie.Tables[0].Rows.Count > 0))
                {
                    // ItemArray is copied by position, so this relies on select * returning
                    // columns in the same order as the schema from VytvorDefaultniVetu.
                    tscet.Tables[0].Rows.Add(kopie.Tables[0].Rows[0].ItemArray);
                }
                // If the reread finds no row, the table stays empty and nothing is saved.
                if (((tscet != null) && (tscet.Tables.Count > 0)) && (tscet.Tables[0].Rows.Count > 0))
                {
                    tscet.Tables[0].Rows[0]["znacka"] = zn;
                    tscet.Tables[0].Rows[0]["nazev"] = naz;
                    tscet.Tables[0].Rows[0]["sablona"] = (byte)0;
                    this.AktualizujVetyPolozkyMonitoring(tscet);
                }
            }
        }

        public DataSet VratPolozkyMonitoring(int kod_varianta)
        {
            // The variant's node in r_strom is found by node type 11 and k_vety; the rows
            // uf_nasledniky returns for that node and the literal 15 are joined to r_polozky by
            // k_vety.
            int kodUzluVarianty = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_strom", $"k_typ_uzlu = {11} and k_vety = {kod_varianta}");
            string cmdText = $"select r_polozky.* from dbo.uf_nasledniky({kodUzluVarianty},{15}) T1 inner join r_polozky on T1.k_vety = r_polozky.kod";
            DataSet polozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdText);
            // Renamed so callers find the table as r_polozky.
            polozky.Tables[0].TableName = "r_polozky";
            return polozky;
        }

        /// <summary>
        /// kRstrom is passed to usp_Monitoring as the variant code, and k_mon names the monitoring
        /// the items are checked against. Results go to the in-memory table polozky, where chyba is
        /// 0 (not reported) or 1 to 3 (fault groups). Faulty items lose their classification in
        /// r_polozky at once, with one update per item, before any log text is written.
        /// </summary>
        public void MonKontrolaIntegrity(int kRstrom, int k_mon, ref StringBuilder log)
        {
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable("polozky");
            dataSet.Tables.Add(table);
            dataSet.Tables[0].Columns.Add("chyba", typeof(int));
            dataSet.Tables[0].Columns.Add("kod", typeof(int));
            dataSet.Tables[0].Columns.Add("k_monitoring_polozka", typeof(int));
            dataSet.Tables[0].Columns.Add("por_cislo", typeof(int));
            dataSet.Tables[0].Columns.Add("znacka", typeof(string));
            dataSet.Tables[0].Columns.Add("varianta", typeof(string));
            dataSet.Tables[0].Columns.Add("nazev", typeof(string));
            dataSet.Tables[0].Columns.Add("monitoring_ridici", typeof(bool));
            dataSet.Tables[0].Columns.Add("monitoring_ridici_mnozstvi", typeof(decimal));
            dataSet.Tables[0].Columns.Add("joc", typeof(decimal));
            dataSet.Tables[0].Columns.Add("cena", typeof(decimal));
            dataSet.Tables[0].Columns.Add("mj", typeof(string));
            dataSet.Tables[0].Columns.Add("zatrideni", typeof(string));
            dataSet.Tables[0].Columns.Add("zatrid_pop", typeof(string));
            dataSet.Tables[0].Columns.Add("zatrid_mj", typeof(string));
            dataSet.Tables[0].Columns.Add("etapa", typeof(string));
            dataSet.Tables[0].Columns.Add("sd", typeof(string));
            dataSet.Tables[0].Rows.Clear();
            DataRow row = dataSet.Tables[0].NewRow();
            // The rows must hold every column read below (k_pr, pr, var_polozky, o1 to o9, sd and
            // the rest); a missing column makes the DataRow indexer throw ArgumentException.
            DataSet monitoring = this.VratMonitoring(kRstrom);
            if (((monitoring != null) && (monitoring.Tables.Count > 0)) && (monitoring.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow radekMonitoringu in monitoring.Tables[0].Rows)
                {
                    row = dataSet.Tables[0].NewRow();
                    dataSet.Tables[0].Rows.Add(row);
                    row["chyba"] = 0;
                    // Nullable source columns are tested for DBNull by type name and replaced with
                    // 0, false or an empty string, so the int cast of k_monitoring_polozka further
                    // down never meets DBNull.
                    if (radekMonitoringu["k_pr"].GetType().ToString() != "System.DBNull")
                    {
                        // This direct cast needs k_pr to arrive as Int32, whereas the other
                        // numeric columns go through Convert.
                        row["kod"] = (int) radekMonitoringu["k_pr"];
                    }
                    else
                    {
                        row["kod"] = 0;
                    }
                    if (radekMonitoringu["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                    {
                        row["k_monitoring_polozka"] = Convert.ToInt32(radekMonitoringu["k_monitoring_polozka"]);
                    }
                    else
                    {
                        row["k_monitoring_polozka"] = 0;
                    }
                    if (radekMonitoringu["por_cislo"].GetType().ToString() != "System.DBNull")
                    {
                        row["por_cislo"] = Convert.ToInt32(radekMonitoringu["por_cislo"]);
                    }
                    else
                    {
                        row["por_cislo"] = 0;
                    }
                    row["znacka"] = radekMonitoringu["pr"].ToString().Trim();
                    row["varianta"] = radekMonitoringu["var_polozky"].ToString().Trim();
                    row["nazev"] = radekMonitoringu["pr_nazev"].ToString().Trim();
                    if (radekMonitoringu["monitoring_ridici_mnozstvi"].GetType().ToString() != "System.DBNull")
                    {
                        row["monitoring_ridici_mnozstvi"] = Convert.ToDecimal(radekMonitoringu["monitoring_ridici_mnozstvi"]);
                    }
                    else
                    {
                        row["monitoring_ridici_mnozstvi"] = 0;
                    }
                    if (radekMonitoringu["monitoring_ridici"].GetType().ToString() != "System.DBNull")
                    {
                        row["monitoring_ridici"] = Convert.ToBoolean(radekMonitoringu["monitoring_ridici"]);
                    }
                    else
                    {
                        row["monitoring_ridici"] = false;
                    }
                    if (radekMonitoringu["mj_pr"].GetType().ToString() != "System.DBNull")
                    {
                        row["mj"] = radekMonitoringu["mj_pr"].ToString().Trim();
                    }
                    else
                    {
                        row["mj"] = "";
                    }
                    // The classification columns are filled only for classified items; for an
                    // unclassified item zatrid_pop and zatrid_mj stay DBNull and print as empty
                    // text in the log.
                    if (radekMonitoringu["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                    {
                        row["k_monitoring_polozka"] = Convert.ToInt32(radekMonitoringu["k_monitoring_polozka"]);
                        row["zatrideni"] = radekMonitoringu["moni"].ToString().Trim();
                        row["zatrid_pop"] = radekMonitoringu["moni_nazev"].ToString().Trim();
                        if (radekMonitoringu["mj_moni"].GetType().ToString() != "System.DBNull")
                        {
                            row["zatrid_mj"] = radekMonitoringu["mj_moni"].ToString().Trim();
                        }
                        else
                        {
                            row["zatrid_mj"] = "";
                        }
                    }
                    else
                    {
                        row["zatrideni"] = "";
                    }
                    row["sd"] = radekMonitoringu["sd"].ToString().Trim();
                    string cestaEtap = "";
                    // Builds the stage path from columns o1 to o9 in order, each in brackets: o1 =
                    // "A", o2 = "B" and the rest DBNull give "[A][B]". Only DBNull columns are
                    // skipped, since a non-null value passes the first test even when blank and
                    // then adds "[]".
                    for (int i = 1; i < 10; i++)
                    {
                        string index = "o" + i.ToString().Trim();
                        if ((radekMonitoringu[index].GetType().ToString() != "System.DBNull") || (radekMonitoringu[index].ToString().Trim() != ""))
                        {
                            cestaEtap = cestaEtap + "[" + radekMonitoringu[index].ToString().Trim() + "]";
                        }
                    }
                    row["etapa"] = cestaEtap;
                    // First query for a positive code: the code belongs to monitoring k_mon and no
                    // item of k_mon names it as k_predch; a hit leaves chyba at 0.
                    if (((int) row["k_monitoring_polozka"]) > 0)
                    {
                        string cmdText = $"select kod from m_monitoring_polozky m where k_monitoring = {k_mon} and kod = {row["k_monitoring_polozka"]} and not exists(select * from m_monitoring_polozky where k_monitoring = {k_mon} and k_predch = m.kod)";
                        DataSet nalezeno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdText);
                        if (((nalezeno == null) || (nalezeno.Tables.Count <= 0)) || (nalezeno.Tables[0].Rows.Count <= 0))
                        {
                            // Second query: the code is in k_mon but another item of k_mon names
                            // it as k_predch, which gives chyba 1.
                            cmdText = $"select kod from m_monitoring_polozky m where k_monitoring = {k_mon} and kod = {row["k_monitoring_polozka"]} and exists(select * from m_monitoring_polozky where k_monitoring = {k_mon} and k_predch = m.kod)";
                            nalezeno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdText);
                            if (((nalezeno != null) && (nalezeno.Tables.Count > 0)) && (nalezeno.Tables[0].Rows.Count > 0))
                            {
                                row["chyba"] = 1;
                            }
                            else
                            {
                                // Third query: the code exists only under another monitoring,
                                // which gives chyba 2; if it is found nowhere, chyba is 3.
                                cmdText = $"select kod from m_monitoring_polozky m where k_monitoring <> {k_mon} and kod = {row["k_monitoring_polozka"]}";
                                nalezeno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdText);
                                if (((nalezeno != null) && (nalezeno.Tables.Count > 0)) && (nalezeno.Tables[0].Rows.Count > 0))
                                {
                                    row["chyba"] = 2;
                                }
                                else
                                {
                                    row["chyba"] = 3;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A code of 0, including a DBNull mapped to 0 above, counts as
                        // unclassified.
                        row["chyba"] = 3;
                    }
                    if (((int) row["chyba"]) > 0)
                    {
                        // Clears the classification and both monitoring_ridici columns on the
                        // item; when k_pr was DBNull, the update targets kod = 0.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData($"update r_polozky set k_monitoring_polozka = NULL, monitoring_ridici = NULL, monitoring_ridici_mnozstvi = NULL where kod = {row["kod"]}");
                    }
                }
            }
            // Marks all rows unchanged; from here on the table is only read, through DataView
            // filters.
            dataSet.Tables[0].AcceptChanges();
            // Each of the three report sections filters one chyba value, so rows with chyba 0
            // never reach the log.
            DataView view = new DataView(dataSet.Tables[0]) {
                RowFilter = "chyba = 1"
            };
            // Sections are appended to the caller's StringBuilder after two line breaks, so text
            // already in the log is kept.
            log.Append("\n\n");
            log.Append(StringResource.LoadStringCLI("strPolozkyZatrideni") + "\n");
            log.Append("-----------------------------------------------------------\n");
            if (view.Count > 0)
            {
                foreach (DataRowView chybnaPolozka in view)
                {
                    // One line per faulty item: stage path, sd, por_cislo, mark with its variant,
                    // name and unit, then the classification's mark, name and unit.
                    log.Append(string.Concat(new object[] { 
                        StringResource.LoadStringCLI("strEtapy"), ": ", chybnaPolozka["etapa"].ToString().Trim(), " ", StringResource.LoadStringCLI("strStavDil1"), ": ", chybnaPolozka["sd"].ToString().Trim(), " ", StringResource.LoadStringCLI("strPC"), ": ", chybnaPolozka["por_cislo"].ToString().Trim(), " ", StringResource.LoadStringCLI("strZnacka"), ": ", chybnaPolozka["znacka"].ToString().Trim(), ".", chybnaPolozka["varianta"].ToString().Trim(), 
                        " ", StringResource.LoadStringCLI("strNazev"), ": ", chybnaPolozka["nazev"].ToString().Trim(), " ", StringResource.LoadStringCLI("strMJ"), ": ", chybnaPolozka["mj"].ToString().Trim(), "  / ", StringResource.LoadStringCLI("strZatrideniZnacka"), ":", chybnaPolozka["zatrideni"].ToString().Trim(), 
                        " ", StringResource.LoadStringCLI("strNazev"), ": ", chybnaPolozka["zatrid_pop"].ToString().Trim(), " ", StringResource.LoadStringCLI("strMJ"), ": ", chybnaPolozka["zatrid_mj"].ToString().Trim(), "\n"
                     }));
                }
            }
            else
            {
                // A section with no rows still gets its heading, followed by the strNenalezenyPol
                // text.
                log.Append(StringResource.LoadStringCLI("strNenalezenyPol") + "\n");
            }
            view = new DataView(dataSet.Tables[0]) {
                RowFilter = "chyba = 2"
            };
            log.Append("\n\n");
            log.Append(StringResource.LoadStringCLI("strPolZatrideniMatrice") + "\n");
            log.Append("-----------------------------------------------\n");
            if (view.Count > 0)
            {
                foreach (DataRowView chybnaPolozka in view)
                {
                    log.Append(string.Concat(new object[] { 
                        StringResource.LoadStringCLI("strEtapy"), ": ", chybnaPolozka["etapa"].ToString().Trim(), " ", StringResource.LoadStringCLI("strStavDil1"), ": ", chybnaPolozka["sd"].ToString().Trim(), " ", StringResource.LoadStringCLI("strPC"), ": ", chybnaPolozka["por_cislo"].ToString().Trim(), " ", StringResource.LoadStringCLI("strZnacka"), ": ", chybnaPolozka["znacka"].ToString().Trim(), ".", chybnaPolozka["varianta"].ToString().Trim(), 
                        " ", StringResource.LoadStringCLI("strNazev"), ": ", chybnaPolozka["nazev"].ToString().Trim(), " ", StringResource.LoadStringCLI("strMJ"), ": ", chybnaPolozka["mj"].ToString().Trim(), "  / ", StringResource.LoadStringCLI("strZatrideniZnacka"), ":", chybnaPolozka["zatrideni"].ToString().Trim(), 
                        " ", StringResource.LoadStringCLI("strNazev"), ": ", chybnaPolozka["zatrid_pop"].ToString().Trim(), " ", StringResource.LoadStringCLI("strMJ"), ": ", chybnaPolozka["zatrid_mj"].ToString().Trim(), "\n"
                     }));
                }
            }
            else
            {
                log.Append(StringResource.LoadStringCLI("strNenalezenyPol") + "\n");
            }
            view = new DataView(dataSet.Tables[0]) {
                RowFilter = "chyba = 3"
            };
            log.Append("\n\n");
            log.Append(StringResource.LoadStringCLI("strPolNezatrideny") + " \n");
            log.Append("---------------------------------------\n");
            if (view.Count > 0)
            {
                foreach (DataRowView chybnaPolozka in view)
                {
                    // Items with chyba 3 have no usable classification, so their line ends after
                    // the item's own unit.
                    log.Append(string.Concat(new object[] { 
                        StringResource.LoadStringCLI("strEtapy"), ": ", chybnaPolozka["etapa"].ToString().Trim(), " ", StringResource.LoadStringCLI("strStavDil1"), ": ", chybnaPolozka["sd"].ToString().Trim(), " ", StringResource.LoadStringCLI("strPC"), ": ", chybnaPolozka["por_cislo"].ToString().Trim(), " ", StringResource.LoadStringCLI("strZnacka"), ": ", chybnaPolozka["znacka"].ToString().Trim(), ".", chybnaPolozka["varianta"].ToString().Trim(), 
                        " ", StringResource.LoadStringCLI("strNazev"), ": ", chybnaPolozka["nazev"].ToString().Trim(), " ", StringResource.LoadStringCLI("strMJ"), ": ", chybnaPolozka["mj"].ToString().Trim(), "\n"
                     }));
                }
            }
            else
            {
                log.Append(StringResource.LoadStringCLI("strNenalezenyPol") + "\n");
            }
        }
    }
}

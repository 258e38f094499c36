/*
 * Builds the data and report objects for a list of changed item quantities. VytvorDataSet first
 * checks that the query on the element's IVarianta ancestor returns rows. It then fetches the data
 * through ModulASPESpravce.Tisk and appends the settings table. After that it adjusts the
 * Parametry, Zakazka and Polozky tables and picks the grouping field of the lazily created Crystal
 * report. CisloSestavy combines the stored base number with a suffix read from the same settings
 * table, and the settings tab is also created lazily for the same element.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.zalozkaParametry;
using AspeClient;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Linq;

namespace AspeClient {

    /// <summary>Soupis změnovaných položek dodatků</summary>
    [Modify("AB", "24.11.2004", TypUpravy.Nova, Popis = "client - Zmena soupisu mnozstvi")]
    internal class ChangeQuantityListReport : ReportBase {

        /// <summary>
        /// Base report number without its suffix, as passed to the constructor or the CisloSestavy
        /// setter.
        /// </summary>
        private string _cisloSestavy = "";

        public ChangeQuantityListReport(string cislo, IPrvek vstPrvek) {
            Jmeno = TISK_TYP_SESTAVY.sesZmenaSoupisuMnozstvi;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>Záložka s nastavením parametrů sestavy pro tisk a náhled</summary>
        public override Control ZalozkaNastaveniSestavy {
            get {
                if (_zalozka == null) {
                    // Created only on first access and then reused, bound to the element given to
                    // the constructor.
                    _zalozka = new ucZmenaSoupMnoz(prvekVlastnost);
				}
                return _zalozka;
            }
        }

        public override ReportClass Report {
            get {
                if (_report == null) {
                    _report = new CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnoz();
                    // JmenoDataSetu is assigned only when the report object is first created.
                    JmenoDataSetu = "zmena_soupisu_mnozstvi";
                }
                return _report;
            }
        }

        /// <summary>Číslo sestavy</summary>
        /// <remarks>.1 - bez cen, .2 - s cenami</remarks>
        public override string CisloSestavy {
            get {
                string cislo = "";
                // Requires TabulkaNastaveni to have at least one row. For example, base "3" with
                // Tisk_ceny "false" yields "3.1". Any other value, including "true", yields "3.2".
                if (TabulkaNastaveni.Rows[0]["Tisk_ceny"].ToString().Trim() == "false")
                    cislo = ".1";
                else
                    cislo = ".2";
                cislo = _cisloSestavy + cislo;
                return cislo;
            }
            set {
                _cisloSestavy = value;
            }
        }

    
		/// <summary>Create sestava DataSet</summary>
        public override DataSet VytvorDataSet() {
            bool pokracovat = true;
            DataSet dataset = null;
            IPrvek prvek = this.prvekVlastnost;
            // Climbs the Parent chain until an IVarianta is reached; the loop expects such an
            // ancestor to exist.
            while (!(prvek is IVarianta))
                prvek = prvek.Parent;
            int kodRStrom = ((IVarianta)prvek).KodRStrom;
            DataSet ds1 = ((IVarianta)prvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodRStrom + ",15)");
            // If the query returns no rows, everything else is skipped and null is returned.
            if (ds1.Tables[0].Rows.Count == 0)
                pokracovat = false;

            if (pokracovat) {
                object[] zaklPar = new object[4];
                DataSet _ds = null;
                if (prvekVlastnost != null)
                    _ds = this.prvekVlastnost.VratVlastnosti("kod");
                // Parameter layout: [0] array holding the element's code, [1] zero, [2] the
                // chci_dodatky arrays or null when empty, [3] 1 for TYP_UZLU.Prvek, otherwise 0.
                zaklPar[0] = new int[] { (int)_ds.Tables[0].Rows[0]["kod"] };
                zaklPar[1] = 0;
                if (this.TabulkaNastaveni != null) {
                    if (((int[][])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
                        zaklPar[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                    else
                        zaklPar[2] = null;
                    zaklPar[3] = this.prvekVlastnost.TypPrvku == TYP_UZLU.Prvek ? 1 : 0;
                    dataset = ModulASPESpravce.Tisk(this.Jmeno, zaklPar);
                    // Adding the settings table lets the report read the printing options. When
                    // TabulkaNastaveni is null, the method returns null.
                    dataset.Tables.Add(this.TabulkaNastaveni);

					#region Renvevo - cislo zakazky podle stavby

					if (ModulASPESpravce.Renvevo && dataset != null && dataset.Tables.Contains("Zakazka")) {
						IPrvek stavba = prvekVlastnost;
						// Climbs to the nearest Stavba ancestor, because the order number is
						// looked up by that element's code.
						while (stavba.TypPrvku != TYP_UZLU.Stavba)//musim se dostat do stavby - mohl to byt i soupis
							stavba = stavba.Parent;
						DataSet _dsStavba = stavba.VratVlastnosti("kod");
						string cislo = ModulASPESpravce.VratZakazku((int)_dsStavba.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
                        dataset.Tables["Zakazka"].Rows[0]["znacka"] = cislo;
					}

					#endregion
					UpdateReportObjectsLocalization();

                    #region Nastaveni seskupeni polozek podle poradoveho cisla nebo znacky
                    
					CrystalDecisions.CrystalReports.Engine.FieldDefinition condField;
                    if ((string)dataset.Tables["Parametry"].Rows[0]["Por_cislo"] == "true") 
						condField = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                    else 
                        condField = Report.Database.Tables["Polozky"].Fields["znacka"];

                    // Groups[2] is grouped by por_cislo when Parametry.Por_cislo is "true",
                    // otherwise by znacka.
                    Report.DataDefinition.Groups[2].ConditionField = condField;

					#endregion
					#region Priprava tabulky pro Renvevo (schovavani vykaznich cen)

					// The "Renvevo" column is always present, so the report formula can read it
					// whether or not the feature is on.
					if (dataset.Tables.Contains("Parametry")) {
						dataset.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
					} else {
						DataTable tmpTable = new DataTable("Parametry");
						tmpTable.TableName = "Parametry";
						tmpTable.Columns.Add("Renvevo", typeof(string));
						DataRow tmpRow = tmpTable.NewRow();
						tmpRow["Renvevo"] = "False";
						tmpTable.Rows.Add(tmpRow);
						tmpTable.AcceptChanges();
						dataset.Merge(tmpTable);
					}
					if (ModulASPESpravce.Renvevo && dataset.Tables.Contains("Parametry"))
						dataset.Tables["Parametry"].Rows[0]["Renvevo"] = "True";

					#endregion
					#region Soupis_cislo do sestavy
					dataset.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                    // Sorts Dodatky by znacka as strings and takes the last row. For "D1" and "D2"
                    // this gives "D2". With no rows, Soupis_cislo stays null.
                    DataRow[] rows = dataset.Tables["Dodatky"].Select("", "znacka");
                    if (rows.Length != 0)
                        dataset.Tables["Parametry"].Rows[0]["Soupis_cislo"] = rows[rows.Length - 1]["znacka"].ToString().Trim(); 
					#endregion
                    // Keeps only Polozky rows whose kod appears as k_polozka in PolozkyDodatku.
                    // For example, kods 5, 7 and 9 with only 7 referenced leave just row 7.
                    if (dataset.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true")) {
                        ArrayList a1 = new ArrayList();
                        foreach (DataRow r1 in dataset.Tables["PolozkyDodatku"].Rows)
                            a1.Add((int)r1["k_polozka"]);

                        // Removing rows from the end backwards keeps the indices of rows not yet
                        // checked from shifting.
                        for (int i = dataset.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                            if (!a1.Contains((int)dataset.Tables["Polozky"].Rows[i]["kod"]))
                                dataset.Tables["Polozky"].Rows.RemoveAt(i);
                    }
                }
            }
            // Runs even when no data was built, so localization is refreshed in every case.
            UpdateReportObjectsLocalization();
            return dataset;
        }
    }
}

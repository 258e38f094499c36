/*
 * Prepares the data and the Crystal Reports layout for one tree element under report type
 * CR036_PRCE. The constructor stores the element and the report number. ZalozkaNastaveniSestavy
 * and Report each create their object once and cache it. VytvorDataSet reads the first row of
 * TabulkaNastaveni into a seven-slot argument array and passes it to ModulASPESpravce.Tisk. It
 * then appends the settings table to the result, adds a Renvevo flag and can re-sort the
 * Polozky_ROZP rows. TabulkaNastaveni must be set and hold at least one row before Report or
 * VytvorDataSet is read.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeSdilene.Enums;
using System.Linq;
using System.Diagnostics.PerformanceData;
using AspeSdilene;

using AspeServer.Interface;

namespace AspeClient
{
    class BudgetHistoryReport : ReportBase
    {
        /// <summary>
        /// Starts as an empty string, and the setter stores whatever value it is given.
        /// </summary>
        private string _cisloSestavy = "";

        /// <summary>
        /// Jmeno is set to CR036_PRCE, the same report type that VytvorDataSet passes to Tisk as a
        /// literal constant.
        /// </summary>
        public BudgetHistoryReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            //Vstupní parametry

            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.CR036_PRCE;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Vrací objekt typu
        /// Control
        /// Nastavení uživatelom
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {

            get
            {

                // The control is built only on the first read and then cached, so a later change
                // of prvekVlastnost does not rebuild it.
                if ((_zalozka == null))
                {
                    _zalozka = new zalozkaParametry.Modul_06_Cerpani.ucHistorie_cerpani(prvekVlastnost);
                }
                return _zalozka;

            }

        }

        /// <summary>
        /// Generování sestavy
        /// Tato metoda navrací hodnoty v závislosti na nastavení v tabulce TabulkaNastaveni
        /// (Generuje nám tedy uloženou sestavu), nebo může vrátit novou sestavu, v závisloti
        /// na nastavení v definovaných modulech
        /// </summary>
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {


                if ((_report == null))
                {
                    // Indexing row 0 means the first read of Report throws if TabulkaNastaveni is
                    // null or has no rows.
                    var typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                    _report = new CR_Historie_Cerpani();
                    // JmenoDataSetu is assigned only when the layout is first created, together
                    // with it.
                    this.JmenoDataSetu = "historie_cerpani";
                }

                return _report;
            }
        }


        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override System.Data.DataSet VytvorDataSet()
        {
            #region Historie čerpání


            DataSet nactena = null;
            // The slots are, in order: element, 0, report type (default 1), currency flag (default
            // false), sort mode (default 0), contract code and selected objects. Tisk reads them
            // by position, so the order must not change.
            object[] setting = new object[7] { null, 0, 1, false, 0, null, null };

            if ((TabulkaNastaveni != null))
            {
                setting[0] = prvekVlastnost;
                setting[1] = 0;

                // Each setting falls back to its default when the column holds DBNull. The
                // unboxing casts need the exact stored type, for example a boxed int for
                // Typ_sestavy.
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    setting[2] = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                }
                else
                {
                    setting[2] = 1;
                }

                if (TabulkaNastaveni.Rows[0]["V_mene"] != DBNull.Value)
                {
                    setting[3] = (bool)TabulkaNastaveni.Rows[0]["V_mene"];

                }
                else
                {
                    setting[3] = false;
                }

                if (TabulkaNastaveni.Rows[0]["Trideni"] != DBNull.Value)
                {
                    setting[4] = (int)TabulkaNastaveni.Rows[0]["Trideni"];

                }
                else
                {
                    setting[4] = 0;
                }


                IPrvek px = prvekVlastnost;
                
                // Slot 5 gets the kod of the ZAKAZKA node that VratPredchudceTypu returns, but
                // only when the element itself is a ZAKAZKA. Every other element type sends
                // DBNull.
                if (px.TypPrvku == TYP_UZLU.ZAKAZKA)
                {
                    DataSet zakazka = VratPredchudceTypu(px, TYP_UZLU.ZAKAZKA).VratVlastnosti("kod");
                    if (zakazka.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        setting[5] = zakazka.Tables[0].Rows[0]["kod"];
                    }
                    else
                    {
                        setting[5] = DBNull.Value;
                    }
                }
                else {
                    setting[5] = DBNull.Value;
                }

                // The cast needs the column to hold an int array. DBNull leaves slot 6 as null.
                if (TabulkaNastaveni.Rows[0]["ZvoleneObjekty"] != DBNull.Value)
                    setting[6] = (int[])TabulkaNastaveni.Rows[0]["ZvoleneObjekty"];
                else
                    setting[6] = null;

                // A null result, or an empty first table, makes the method return null further
                // down.
                nactena = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.CR036_PRCE, setting);

                if (TabulkaNastaveni != null)
                {
                    if (nactena != null)
                    {
                        if (nactena.Tables[0].Rows.Count != 0)
                        {

                            // The settings table is added to the result. A DataTable can belong to
                            // only one DataSet, so this Add throws if TabulkaNastaveni already
                            // belongs to another one. The following lines reach it under the name
                            // Parametry.
                            nactena.Tables.Add(TabulkaNastaveni);

                            nactena.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                            // The flag is stored as the text False or True, not as a bool. It
                            // becomes True only when ModulASPESpravce.Renvevo is true.
                            nactena.Tables["Parametry"].Rows[0]["Renvevo"] = "False";

                            if (SdileneObjekty.ModulASPESpravce.Renvevo == true) {
                                nactena.Tables["Parametry"].Rows[0]["Renvevo"] = "True";

                                if(nactena.Tables.Contains("Zakazka")) {

                                    IPrvek zak = prvekVlastnost;

                                    // Climbs the Parent chain from the element to the first STAVBA
                                    // node, which is the element itself if it is one.
                                    while (zak.TypPrvku != TYP_UZLU.STAVBA)
                                    {
                                        zak = zak.Parent;
                                    }
                                    DataSet zak1 = zak.VratVlastnosti("kod");
                                   
                                    // The kod of that STAVBA node is unboxed as int to fetch the
                                    // contract. The contract's print number then replaces znacka
                                    // in the first row of the Zakazka table.
                                    AspeServer.Interface.IZakazka vyskaKod = SdileneObjekty.ModulASPESpravce.VratZakazku((int)zak1.Tables[0].Rows[0]["kod"]);
                                    
                                    var znackaDorrivo = vyskaKod.DorrivoVratCisloZakazkyProTisk();

                                    nactena.Tables["Zakazka"].Rows[0]["znacka"] = znackaDorrivo;
                                }
                            }

                            // The is-checks let DBNull or any non-bool value skip the re-sort.
                            if (TabulkaNastaveni.Rows[0]["vyssi_agregace"] is bool && (bool)TabulkaNastaveni.Rows[0]["vyssi_agregace"])
                            {
                                if (TabulkaNastaveni.Rows[0]["Trideni"] is int && (int)TabulkaNastaveni.Rows[0]["Trideni"] == 1)
                                {
                                    // Select on a detached copy returns its rows in sorted order.
                                    // The live table is cleared and the rows are imported back in
                                    // that order. Trideni 1 sorts by por_cislo; any other value,
                                    // including DBNull, sorts by znacka.
                                    DataRow[] result = nactena.Tables["Polozky_ROZP"].Copy().Select("", "por_cislo ASC");
                                    nactena.Tables["Polozky_ROZP"].Rows.Clear();

                                    foreach (DataRow drow in result)
                                    {
                                        nactena.Tables["Polozky_ROZP"].ImportRow(drow);
                                    }
                                }
                                else
                                {
                                    DataRow[] result = nactena.Tables["Polozky_ROZP"].Copy().Select("", "znacka ASC");
                                    nactena.Tables["Polozky_ROZP"].Rows.Clear();
                                    foreach (DataRow drow in result)
                                    {
                                        nactena.Tables["Polozky_ROZP"].ImportRow(drow);
                                    }
                                }
                            }

                            // Marks every added, imported and edited row as unchanged, so the
                            // returned data set carries no pending changes.
                            nactena.AcceptChanges();
                            UpdateReportObjectsLocalization();
                            return nactena;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
        #endregion

            return null;


        }
    }
}

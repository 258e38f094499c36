/*
 * Builds the production cost calculation report. The settings tab is built from the variant above
 * the node: its quality branch is looked up, and a tab is created only if the branch has structure
 * rows. Report sets the data set name and supplies the blank layout only for Excel export.
 * VytvorDataSet reads row 0 of the shared TabulkaNastaveni, fills eighteen positional slots with a
 * default wherever a value is DBNull, and sends them to the server's Tisk call. The settings table
 * is then attached to the returned set.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using AspeClient.CR_cz;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Production cost calculation; the settings tab needs the quality branch of the variant, and
    /// Excel export uses the blank layout.
    /// </summary>
    class ProductionCalculationReport : ReportBase
    {
        /// <summary>
        /// Jmeno fixes the request type sent to the server; the number given here is stored, but
        /// the CisloSestavy getter never reads it.
        /// </summary>
        public ProductionCalculationReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.vyrobniKalkulace;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is cached once it is built, so both server queries run again only while
                // no tab exists.
                if (_zalozka == null)
                {
                    // Climbs the Parent chain until it reaches a variant, starting with the node
                    // itself, so a variant node uses itself.
                    AspeServer.Interface.IPrvek objVarianta = prvekVlastnost;
                    while (!(objVarianta is AspeServer.Interface.IVarianta)) objVarianta = objVarianta.Parent;
                    
                    DataSet dsRpolozky = null;
                        
                    int i_KodVety = ((AspeServer.Interface.IVarianta)objVarianta).KodVety;
                    // Reads the distinct quality-branch codes linked to the variant's row code;
                    // only the first returned row is used below.
                    DataSet dsPom = ((AspeServer.Interface.IVarianta)objVarianta).ProvedPrikazVracejiciData(" SELECT distinct         c_kv_pkv.k_kv" +
                        " FROM   r_zakazky_var" +
                        " INNER JOIN c_kv_pkv" +
                        " ON ( c_kv_pkv.k_kv = r_zakazky_var.k_kv )" +
                        "\t WHERE\tr_zakazky_var.kod = " + i_KodVety.ToString());
                    // Stays 0 when the variant has no quality branch; in that case no structure is
                    // loaded and no settings tab is created.
                    int k_kv=0;
                    // The checks run left to right, so a null set, an empty set or a DBNull code
                    // stops before any row is indexed.
                    if (dsPom != null && dsPom.Tables.Count > 0 && dsPom.Tables[0].Rows.Count > 0 && dsPom.Tables[0].Rows[0]["k_kv"] != DBNull.Value)
                    {
                        k_kv = Convert.ToInt32(dsPom.Tables[0].Rows[0]["k_kv"]);
                        // Loads the structure for the quality branch; the tab is built from these
                        // rows together with the branch and variant codes.
                        dsRpolozky = ((AspeServer.Interface.IVarianta)objVarianta).ProvedPrikazVracejiciData(" exec usp_VratStrukturuKeKVTypum0" +
                            "       @k_kv = " + k_kv.ToString() + //- kvalitativni vetev
                            "     ,@i_subdodavky=2,@typ_ciselniku=NULL");
                    }
                    // Without structure rows the getter returns null and repeats both queries on
                    // every access.
                    if (dsRpolozky != null && dsRpolozky.Tables.Count > 0 && dsRpolozky.Tables[0].Rows.Count>0)
                        _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucVyrobniKalkulace(prvekVlastnost, i_KodVety, k_kv, dsRpolozky, false);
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
                    // The name is set on the first access even when no layout is created, so the
                    // data set name is known in either case.
                    JmenoDataSetu = "VyrobniKalkulace";
                    // Only the Excel export variant gets a layout; otherwise Report stays null
                    // while JmenoDataSetu is still set.
                    if (TabulkaNastaveni.Columns.Contains("export_excel") && (bool)TabulkaNastaveni.Rows[0]["export_excel"])
                        _report = new AspeClient.CR_cz.CR_Prazdny();
                }

                return _report;
            }
        }

        private string _cisloSestavy = "";

        public override string CisloSestavy
        {
            get
            {
                // The report number is fixed and ignores the value given to the constructor.
                return "4.6";
            }
            set
            {
                _cisloSestavy = value;
            }
        }
        /// <summary>
        /// Returns the server's data set with the settings table attached, or null when there are
        /// no settings or the server returns nothing usable.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // The server expects exactly 18 positional slots in this order; slot 4 stays null when
            // no objects are selected.
            object[] vstupniParametry = new object[18];
            if (TabulkaNastaveni != null)
            {
                #region parametry
                // Climbs from the node to the nearest contract node, starting with the node
                // itself; slot 0 carries that contract rather than the original node.
                AspeServer.Interface.IPrvek prvekZakazka = prvekVlastnost;
                while (prvekZakazka.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka) prvekZakazka = prvekZakazka.Parent;
                vstupniParametry[0] = prvekZakazka; // Typ_stavby
                // Each slot reads its column only when it is not DBNull; the report type defaults
                // to 0, and the date-in-header flag and the Excel flag default to true.
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value) vstupniParametry[1] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]); else vstupniParametry[1] = 0; // Typ_sestavy
                if (TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"] != DBNull.Value) vstupniParametry[2] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_datumu_v_zahlavi"]); else vstupniParametry[2] = true; // tisk_datumu_v_zahlavi
                if (TabulkaNastaveni.Rows[0]["export_excel"] != DBNull.Value) vstupniParametry[3] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["export_excel"]); else vstupniParametry[3] = true; // export_excel
                // A direct cast, so the column must hold an int[]; any other type throws here.
                if (TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"] != DBNull.Value) vstupniParametry[4] = (int[])TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"];
                // -1 marks an unassigned cost category for each of the category codes.
                if (TabulkaNastaveni.Rows[0]["kod_Materialy"]    != DBNull.Value) vstupniParametry[5] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Materialy"]); else vstupniParametry[5]    = -1; // kod_Materialy
                if (TabulkaNastaveni.Rows[0]["kod_Mzdy"]         != DBNull.Value) vstupniParametry[6] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Mzdy"]); else vstupniParametry[6]         = -1; // kod_Mzdy
                if (TabulkaNastaveni.Rows[0]["kod_Stroje"]       != DBNull.Value) vstupniParametry[7] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Stroje"]); else vstupniParametry[7]       = -1; // kod_Stroje
                if (TabulkaNastaveni.Rows[0]["kod_Doprava"]      != DBNull.Value) vstupniParametry[8] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Doprava"]); else vstupniParametry[8]      = -1; // kod_Doprava
                if (TabulkaNastaveni.Rows[0]["kod_Rezie"]        != DBNull.Value) vstupniParametry[9] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Rezie"]); else vstupniParametry[9]        = -1; // kod_Rezie
                if (TabulkaNastaveni.Rows[0]["kod_Subd"]         != DBNull.Value) vstupniParametry[10] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Subd"]); else vstupniParametry[10]        = -1; // kod_Subd
                // Slot 11 is the row code of the variant above the node, found by the same climb
                // the settings tab uses.
                AspeServer.Interface.IPrvek objVarianta = prvekVlastnost;
                while (!(objVarianta is AspeServer.Interface.IVarianta)) objVarianta = objVarianta.Parent;
                vstupniParametry[11] = Convert.ToInt32(((AspeServer.Interface.IVarianta)objVarianta).KodVety); // K_varianta
                // Slot 12 identifies the logged-in user to the server.
                vstupniParametry[12] = Convert.ToInt32(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele); // Indikativni_Uzivatel
                if (TabulkaNastaveni.Rows[0]["kod_Ostatni"]     != DBNull.Value) vstupniParametry[13] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["kod_Ostatni"]); else vstupniParametry[13]      = -1; // kod_Ostatni
                // Without za_obdobi the calculation is not limited to a period; the period bounds
                // are still filled below.
                if (TabulkaNastaveni.Rows[0]["za_obdobi"]       != DBNull.Value) vstupniParametry[14] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["za_obdobi"]); else vstupniParametry[14]        = false; // za_obdobi
                // Periods are sent as the first day of the month in yyyyMMdd form, e.g. a value in
                // March 2015 becomes "20150301"; an empty value uses the current month.
                if (TabulkaNastaveni.Rows[0]["Od"] != DBNull.Value) vstupniParametry[15] = ((DateTime)TabulkaNastaveni.Rows[0]["Od"]).Year.ToString().PadLeft(4, '0') + ((DateTime)TabulkaNastaveni.Rows[0]["Od"]).Month.ToString().PadLeft(2, '0') + "01"; else vstupniParametry[15] = DateTime.Now.Year.ToString().PadLeft(4, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + "01"; // Od
                // The end of the period is built the same way as the start, so a value in May 2015
                // becomes "20150501".
                if (TabulkaNastaveni.Rows[0]["Do"] != DBNull.Value) vstupniParametry[16] = ((DateTime)TabulkaNastaveni.Rows[0]["Do"]).Year.ToString().PadLeft(4, '0') + ((DateTime)TabulkaNastaveni.Rows[0]["Do"]).Month.ToString().PadLeft(2, '0') + "01"; else vstupniParametry[16] = DateTime.Now.Year.ToString().PadLeft(4, '0') + DateTime.Now.Month.ToString().PadLeft(2, '0') + "01"; // Do
                // When jen_cerpane_pol is DBNull it defaults to false.
                if (TabulkaNastaveni.Rows[0]["jen_cerpane_pol"] != DBNull.Value) vstupniParametry[17] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["jen_cerpane_pol"]); else vstupniParametry[17]       = false; // jen_cerpane_pol
                #endregion
                ds = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.vyrobniKalkulace, vstupniParametry);
                // A null result or a set without tables makes the method return null.
                if (TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0)
                {
                    // The settings table itself, not a copy, is added to the result; a DataTable
                    // can belong to only one DataSet at a time.
                    ds.Tables.Add(TabulkaNastaveni);
                    // Marks every row in the set, including the settings row, as unchanged.
                    ds.AcceptChanges();
                    return ds;
                }
                else
                {
                    ds = null;
                    return ds;
                }
            }
            else
            {
                // Without a settings table no request is sent.
                ds = null;
                return ds;
            }
        }
    }
}

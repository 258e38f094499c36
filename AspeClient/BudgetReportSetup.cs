/*
 * Prepares the print of the soupis_praci job for the node passed to the constructor. The Phare and
 * Cd flags in the first row of TabulkaNastaveni pick one of three Crystal report classes and the
 * dataset name. CisloSestavy adds a suffix to the stored base number, chosen from the combination
 * of print flags. VytvorDataSet takes the dataset built by DataSoupisuPraci, may merge the
 * building parts under each cover sheet into one, and sets the report's second grouping field. All
 * of these read Rows[0] of TabulkaNastaveni, so the settings table must hold at least one row
 * before Report, CisloSestavy or VytvorDataSet is used.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeSdilene;
using AspeServer.Interface;
using GemBox.Spreadsheet;
using CrystalDecisions.CrystalReports.Engine;

using AspeClient.Tools;
using AspeClient.Rozpocet;


namespace AspeClient
{
    [ModifyAttribute("JN","16.12.2004",TypUpravy.Uvolnena, Popis="uprave trideni v reportech" )]
    class BudgetReportSetup : ReportBase
    {
        /// <summary>
        /// Base report number as given to the setter. The getter appends a suffix, so reading
        /// CisloSestavy does not give this value back unchanged.
        /// </summary>
        string _cisloSestavy = "";
        
        // konstruktor
        public BudgetReportSetup(string cislo, IPrvek vstPrvek)
        {
            // The node is stored for the parameter tab and the data call. The CisloSestavy setter
            // only stores the string, so the constructor reads no settings.
            prvekVlastnost = vstPrvek;
            this.Jmeno = TISK_TYP_SESTAVY.TS_ROZP;
            this.CisloSestavy  = cislo;
        }

        /// <summary>
        /// <para>ZalozkaNastaveniSestavy je property typu Control</para>
        /// <para>vraci odkaz na ovladaci prvek (zalozku) ve funkci Tisk(), kde jsou 
        /// nastavovany parametry ke konkretni sestave</para>
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is created once, on first read, and bound to the constructor's node.
                // Later reads return the same control.
                if(_zalozka == null)
                {
                    _zalozka = new zalozkaParametry.ucParamSestavy_TiskRoz(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// <para>Report je property typu ReportClass</para>
        /// <para>vraci odkaz na konkretni report (Crystal Reports surface), ktery bude tisknut v
        /// Print Preview formulari</para>
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // The flags are compared as text, and Phare is tested before Cd. When both are
                    // "true" the Phare report wins, and when neither is "true" the plain
                    // CR_Rozpocet is used.
                    if (this.TabulkaNastaveni.Rows[0]["Phare"].ToString() == "true")
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Rozpocet_Phare();
                        // JmenoDataSetu is set together with the report. The Phare and default
                        // reports share "soupis_praci", while Cd uses "soupis_praci_cd".
                        JmenoDataSetu = "soupis_praci";
                    }
                    else if (this.TabulkaNastaveni.Rows[0]["Cd"].ToString() == "true")
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Rozpocet_Cd();
                        JmenoDataSetu = "soupis_praci_cd";
                    }
                    else
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Rozpocet();
                           JmenoDataSetu = "soupis_praci";
                    }
                     
                }
                // Once created, the same report instance is returned. Changing Phare or Cd
                // afterwards does not change the report class or JmenoDataSetu.
                return _report;
            }
        }

        /// <summary>
        /// Each flag takes the "false" branch only when its trimmed text is exactly "false". Any
        /// other text, including the empty text of a DBNull, takes the other branch. Phare gives
        /// suffixes .11 to .20, Cd gives .21 to .28 and the default gives .1 to .10.
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                string suffix = "";
                // Phare and Cd are compared without Trim, while the flags nested below them are
                // trimmed.
                if (this.TabulkaNastaveni.Rows[0]["Phare"].ToString() == "true")
                {
                    if (this.TabulkaNastaveni.Rows[0]["TiskSDodatky"].ToString().Trim() == "false")
                    {
                        if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".11";
                            else
                                suffix = ".12";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                            suffix = ".13";
                        else
                            suffix = ".14";
                    }
                    else
                        if (this.TabulkaNastaveni.Rows[0]["TiskVyberDodatku"].ToString().Trim() == "false")
                    {
                        // Reached when TiskSDodatky is not "false" but TiskVyberDodatku is. When
                        // TiskVyberDodatku is also not "false", TisknoutCeny is ignored and only
                        // TiskSVykazem picks .19 or .20.
                        if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".15";
                            else
                                suffix = ".16";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                            suffix = ".17";
                        else
                            suffix = ".18";
                    }
                    else
                        if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                        suffix = ".19";
                    else
                        suffix = ".20";
                
                }
                else
                {
                    // The Cd branch never reads TiskVyberDodatku, so it has eight suffixes instead
                    // of ten.
                    if (this.TabulkaNastaveni.Rows[0]["Cd"].ToString() == "true")
                    {
                        if (this.TabulkaNastaveni.Rows[0]["TiskSDodatky"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                            {
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                    suffix = ".21";
                                else
                                    suffix = ".22";
                            }
                            else
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".23";
                            else
                                suffix = ".24";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".25";
                            else
                                suffix = ".26";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                            suffix = ".27";
                        else
                            suffix = ".28";
                    }
                    else
                    {
                        // Example: Phare and Cd not "true", TiskSDodatky "false", TiskSVykazem
                        // "true" and TisknoutCeny "false" gives ".3".
                        if (this.TabulkaNastaveni.Rows[0]["TiskSDodatky"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                            {
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                    suffix = ".1";
                                else
                                    suffix = ".2";
                            }
                            else
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".3";
                            else
                                suffix = ".4";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TiskVyberDodatku"].ToString().Trim() == "false")
                        {
                            if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                            {
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                    suffix = ".5";
                                else
                                    suffix = ".6";
                            }
                            else
                                if (this.TabulkaNastaveni.Rows[0]["TisknoutCeny"].ToString().Trim() == "false")
                                suffix = ".7";
                            else
                                suffix = ".8";
                        }
                        else
                            if (this.TabulkaNastaveni.Rows[0]["TiskSVykazem"].ToString().Trim() == "false")
                            suffix = ".9";
                        else
                            suffix = ".10";
                    }
                }

                //KATEG
                if (this.TabulkaNastaveni.Rows[0]["kategdod"] is bool && Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["kategdod"]))
                    suffix = ".29";

                // A kategdod value that is a real bool set to true replaces any suffix with ".29".
                // A DBNull or a string in that column is ignored. Example: base "X" with Cd
                // "true", TiskSDodatky "false", TiskSVykazem "false" and TisknoutCeny "true"
                // returns "X.22".
                return _cisloSestavy + suffix;
            }
            set
            {
                // Only the base is stored; the suffix is worked out on every read.
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// <para>VytvorDataSet je metoda vracejici DataSet</para>
        /// <para>vraci posleny DataSet ze serveru (modul ASPE), jehoz obsah bude 
        /// predstavovat zdroj informaci v reportu - data pripravuje 
        /// funkce DataSoupisuPraci, ktera je sdilena pro vsechny 
        /// typy sestav soupisu praci</para>
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            //zformatovano ve funkci
            DataSet datasetTisk = DataSoupisuPraci(this.prvekVlastnost, this.TabulkaNastaveni, this.Jmeno);
            
            // A null from DataSoupisuPraci is returned as is, with no localization or grouping
            // change.
            if (datasetTisk != null)
            {
                // For the plain report without dodatky, null is returned when no Polozky row has
                // pol_dod = 0, meaning there is nothing to print. Here Phare and Cd are trimmed
                // and must read exactly "false" for the check to apply.
                if (this.TabulkaNastaveni.Rows[0]["TiskSDodatky"].ToString().Trim() == "false" 
                    && this.TabulkaNastaveni.Rows[0]["Phare"].ToString().Trim()=="false"
                    && this.TabulkaNastaveni.Rows[0]["Cd"].ToString().Trim()=="false"
                    && datasetTisk.Tables["Polozky"].Select("pol_dod = 0").Length == 0)
                {
                    datasetTisk = null;
                    return datasetTisk;
                }

                // Convert.ToBoolean throws on a DBNull, so vyssi_agregace must hold a value that
                // converts to bool.
                int trideni = modulAspe.GlobalObj.VratJakoIntIDBnull(this.TabulkaNastaveni.Rows[0]["trideni"]);
                bool vyssi_agregace = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["vyssi_agregace"]);
                // Both operands are already evaluated, so "|" acts like "||" here. Sorting mode 2,
                // or higher aggregation, merges all building parts of each cover sheet into one
                // part.
                if (trideni == 2 | vyssi_agregace)
                {
                    //upraveno tak, aby se u KL zobrazil i 'nulovy' stavebni dil (= prime polozky KL)
                    foreach (DataRow KL in datasetTisk.Tables["KryciListy"].Rows)
                    {
                        // The filter is built by joining the cover sheet's kod into the expression
                        // text, so kod must format as a valid filter literal.
                        DataRow[] Dily = datasetTisk.Tables["StavebniDily"].Select("k_rozpocet=" + KL["kod"]);
                        foreach (DataRow Dil in Dily)
                        {
                            // The merged part is blanked so that it prints without its own mark or
                            // name, as the direct items of the cover sheet.
                            Dil["znacka"] = "";
                            Dil["nazev"] = "";
                            foreach (DataRow P in datasetTisk.Tables["Polozky"].Select("k_stav_dil=" + Dil["kod"]))
                            {
                                // Items are moved to the cover sheet's kod before Dil["kod"] is
                                // overwritten. Both Selects filter on the old part code, so
                                // changing the order would leave items pointing at a code that no
                                // longer exists.
                                P["k_stav_dil"] = KL["kod"];
                            }
                            foreach (DataRow P in datasetTisk.Tables["PolozkyDodatku"].Select("k_stav_dil=" + Dil["kod"]))
                            {
                                P["k_stav_dil"] = KL["kod"];
                            }
                            // After the loop, every part of this cover sheet has kod equal to the
                            // cover sheet's kod, so the parts are duplicates.
                            Dil["kod"] = KL["kod"];
                        }
                        // Select skips rows marked deleted, so each new query is one row shorter.
                        // Example: three parts become two, then one, and the last survivor keeps
                        // all the moved items.
                        while (Dily.Length > 1)
                        {
                            Dily[0].Delete();
                            Dily = datasetTisk.Tables["StavebniDily"].Select("k_rozpocet=" + KL["kod"]);
                        }
                        // AcceptChanges removes the deleted rows from the table for good.
                        datasetTisk.Tables["StavebniDily"].AcceptChanges();
                    }
                }
              
               
                //update lokalizace
                if (this.TabulkaNastaveni.Rows[0]["Phare"].ToString()!="true")
                    this.UpdateReportObjectsLocalization();

                //seskupeni stavebnich dilu
                if (trideni == 4)
                {
                    // Reading this.Report creates the report if it does not exist yet. Groups[1]
                    // means the report must define at least two groups. Sorting mode 4 groups by
                    // por_cislo_pol, and every other mode groups by znacka.
                    FieldDefinition field = this.Report.Database.Tables["StavebniDily"].Fields["por_cislo_pol"];
                    this.Report.DataDefinition.Groups[1].ConditionField = field;
                }
                else
                {
                    FieldDefinition field = this.Report.Database.Tables["StavebniDily"].Fields["znacka"];
                    this.Report.DataDefinition.Groups[1].ConditionField = field;
                }
            }
         
            // Returns null, or the same dataset with the changes above.
            return datasetTisk;
        }
    }
}

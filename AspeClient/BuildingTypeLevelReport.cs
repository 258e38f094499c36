/*
 * Produces the data and report objects for the building-level type report. The constructor stores
 * the report kind, the starting tree node and a base number. The overridden members then read row
 * 0 of TabulkaNastaveni. Report lazily creates the Crystal report and sets JmenoDataSetu, and
 * CisloSestavy appends the Typ_sestavy value to the stored number. VytvorDataSet climbs from the
 * starting node to its STAVBA ancestor and passes that node and two settings to
 * ModulASPESpravce.Tisk. It then appends the settings table to the returned set.
 */
using System;
using System.Data;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using AspeServer.Interface;
using AspeSdilene.Enums;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    class BuildingTypeLevelReport : ReportBase
    {
        /// <summary>
        /// Base number given to the constructor; the CisloSestavy getter never returns it alone but
        /// always appends the report type.
        /// </summary>
        private String _cisloSestavy = "";

        public BuildingTypeLevelReport(string cislo, IPrvek vstPrvek)
            : base()     // Zavolani konstruktoru tridy Sestava
        {
            Jmeno = TISK_TYP_SESTAVY.TYPOVA_UROVEN_STAVBY;                // komplet parametry
            // Starting node; VytvorDataSet overwrites this field with its STAVBA ancestor, so
            // later calls start from that ancestor.
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        #region Vlastnosti
            #region Zalozky
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Created on first access and cached in _zalozka, so the same settings control
                    // is reused.
                    _zalozka = new  zalozkaParametry.Modul_01_ASPE.ucTypovaUrovenStavby();
                }
                return _zalozka;
            }
        }

        #endregion
                #region Vlastnosti Jmeno,Report
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // A null Typ_sestavy counts as 1; both branches create the same empty report
                    // with data set name TypovaUrovenStaveb, so the value does not change the
                    // layout here.
                    int _typ_sestavy = TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value ? (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] : 1;
                    if (_typ_sestavy == 1)
                    {
                        _report = new CR_cz.CR_Prazdny();
                        JmenoDataSetu = "TypovaUrovenStaveb";
                    }
                    else
                    {
                        _report = new CR_cz.CR_Prazdny();
                        JmenoDataSetu = "TypovaUrovenStaveb";
                    }
                }
                return _report;
            }
        }

        public override String CisloSestavy
        {

            get
            {
                // Needs row 0 of TabulkaNastaveni; for example base "3.6" with type 2 gives
                // "3.6.2", and a DBNull type gives "3.6." because DBNull.ToString() returns an
                // empty string.
                return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            }
        }
        #endregion
        #endregion

        #region Ostatni
            #region VytvorDataSet
        public override System.Data.DataSet VytvorDataSet()
        {
            DataSet _data = null;

            // Vytvoreni pole parametru pro rizeni sady.
            object[] _parametry = new object[3];   // vstupni parametr pro spravce sady

            if (TabulkaNastaveni != null)   // pokud se nejedna o sestavu bez nastaveni, probehne stndardni vyhodnoceni. jinak ne
            {
                // Nalezeni posledniho radiciho prvku
                while (prvekVlastnost.TypPrvku != TYP_UZLU.STAVBA) prvekVlastnost = prvekVlastnost.Parent;
                // Parameter 0 is the nearest node at or above the starting node whose type is
                // STAVBA.
                _parametry[0] = prvekVlastnost;

                // nastaveni typu sestavy
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    // Parameter 1 is the report type, defaulting to 1 exactly as the Report getter
                    // does.
                    _parametry[1] = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    _parametry[1] = 1;
                }

                // zobrazeni kategorie 0
                if (TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"] != DBNull.Value)
                {
                    // Parameter 2 says whether category 0 is shown; unset means false.
                    _parametry[2] = (bool)TabulkaNastaveni.Rows[0]["zobraz_kategorii_0"];
                }
                else
                {
                    _parametry[2] = false;
                }


                // Sada generovana spravcem tisku
                _data = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TYPOVA_UROVEN_STAVBY, _parametry);

                if ( TabulkaNastaveni != null &&  _data != null && _data.Tables.Count> 0)
                {
                    // The settings travel with the data so the report can read them; a DataTable
                    // can belong to one DataSet only, so adding it to a second set throws.
                    _data.Tables.Add(TabulkaNastaveni);    // jako samostatna tabulka s parametry
                    _data.AcceptChanges();
                    return _data;
                }
                // A null result or one with no tables from Tisk reaches the caller as null.
                _data = null;
                return _data;
            }
            else
            {
                _data = null;
                return _data;
            }  

        }

            #endregion
        #endregion
    }
}

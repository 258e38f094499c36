/*
 * Prepares the print of the soupis_objektu job. The integer in typ_sestavy picks one of four
 * Crystal report classes with their dataset names, and it also gives the report number "3.1." plus
 * that value. VytvorDataSet fills a fixed 20-slot argument array and passes it, with Jmeno, to
 * ModulASPESpravce.Tisk. The array holds the node, the kod of its Objekt ancestor, an optional
 * building-part kod and settings flags, with a default for each DBNull. If the server returns
 * rows, the settings table is added to the result. An empty or null result gives null.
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
    [ModifyAttribute("JN","13.10.2004",TypUpravy.Uvolnena, Popis="Uprava kvuli tisku dodatku" )]
    class ObjectListReportSetup : ReportBase
    {
        /// <summary>
        /// The setter stores here, but the getter never reads this field.
        /// </summary>
        string _cisloSestavy = "";
      

        // konstruktor
        public ObjectListReportSetup(string cislo, IPrvek vstPrvek)
        {
            // Jmeno is later passed to Tisk as the job type.
            this.Jmeno = TISK_TYP_SESTAVY.TS_SOUPIS_OBJEKTU;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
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
                if(_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucParamSestavy_TiskRekVar(prvekVlastnost);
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
                    // The cast needs a boxed int. A DBNull or any other type throws
                    // InvalidCastException.
                    int typ_sestavy = (int)this.TabulkaNastaveni.Rows[0]["typ_sestavy"];
                    // Values below 3, including 0 and negatives, use CR_Soupis_objektu. Values 3,
                    // 4 and 5 have their own reports. Any other value leaves _report null, so the
                    // getter returns null and tries again on the next read.
                    if (typ_sestavy < 3)
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_objektu();
                        JmenoDataSetu = "soupis_objektu";
                    }
                    else if (typ_sestavy == 4)
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_objektuViceMenePrace();
                        JmenoDataSetu = "soupis_objektu";
                    }
                    else if (typ_sestavy == 3)
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_objektuStromObj();
                        JmenoDataSetu = "soupis_objektu2";
                    }
                    // A plain if, but 5 cannot match any earlier branch, so no report is replaced.
                    if (typ_sestavy == 5)
                    {
                        _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Soupis_objektuAktivity();
                        JmenoDataSetu = "soupis_objektu_akt";

                    }

                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // _cisloSestavy is ignored. Example: typ_sestavy 4 gives "3.1.4", and a DBNull
                // gives "3.1.".
                return "3.1."+ this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// <para>VytvorDataSet je metoda vracejici DataSet</para>
        /// <para>vraci posleny DataSet ze serveru (modul ASPE), jehoz obsah bude 
        /// predstavovat zdroj informaci v reportu</para>
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet datasetSoupisuPraci = null;
         
            // Without settings, no server call is made and null is returned after localization.
            if (TabulkaNastaveni != null)
            {
                // Rows[0] of the returned table is read without a row check.
                DataSet param = VratPredchudceTypu(this.prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Objekt).VratVlastnosti(new string[] { "kod" });
                // The slot positions form the contract with Tisk, so the order of the values must
                // not change.
                Object[] args = new Object[20];
                args[0] = this.prvekVlastnost;
                //---Pokud sestava neni pro budovu, zmenime na null
                if (param.Tables[0].Rows[0]["kod"] != System.DBNull.Value)
                    args[1] = param.Tables[0].Rows[0]["kod"];

                // Slot 2 gets a building-part kod only when the node itself is a StavebniDil.
                // Otherwise it holds DBNull, unlike slot 1, which stays null when its kod is
                // missing.
                if (this.prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.StavebniDil)
                {
                    DataSet param2 = VratPredchudceTypu(this.prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.StavebniDil).VratVlastnosti(new string[] { "kod" });
                    if (param2.Tables[0].Rows[0]["kod"] != System.DBNull.Value)
                        args[2] = param2.Tables[0].Rows[0]["kod"];
                    else
                        args[2] = System.DBNull.Value;
                }
                else
                    args[2] = System.DBNull.Value;

                //-----------------------------------------------------------
                //ostatni parametry
                if (this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] != System.DBNull.Value)
                    args[3] = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                else
                    args[3] = 0;
                // Each flag is cast straight to bool, so a non-null value of another type throws.
                // A DBNull gives false, and Typ_sestavy above defaults to 0.
                if (this.TabulkaNastaveni.Rows[0]["ZaokrouhlitNaCelouMenou"] != System.DBNull.Value)
                    args[4] = (bool)this.TabulkaNastaveni.Rows[0]["ZaokrouhlitNaCelouMenou"];
                else
                    args[4] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskMena"] != System.DBNull.Value)
                    args[5] = (bool)this.TabulkaNastaveni.Rows[0]["TiskMena"];
                else
                    args[5] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskKlauzuleTORLADOR"] != System.DBNull.Value)
                    args[6] = (bool)this.TabulkaNastaveni.Rows[0]["TiskKlauzuleTORLADOR"];
                else
                    args[6] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskObjektoveCesty"] != System.DBNull.Value)
                    args[7] = (bool)this.TabulkaNastaveni.Rows[0]["TiskObjektoveCesty"];
                else
                    args[7] = false;
                if (this.TabulkaNastaveni.Rows[0]["NakladovaCena"] != System.DBNull.Value)
                    args[8] = (bool)this.TabulkaNastaveni.Rows[0]["NakladovaCena"];
                else
                    args[8] = false;
                if (this.TabulkaNastaveni.Rows[0]["OdbytovaCena"] != System.DBNull.Value)
                    args[9] = (bool)this.TabulkaNastaveni.Rows[0]["OdbytovaCena"];
                else
                    args[9] = false;
                if (this.TabulkaNastaveni.Rows[0]["ExportXLS"] != System.DBNull.Value)
                    args[10] = (bool)this.TabulkaNastaveni.Rows[0]["ExportXLS"];
                else
                    args[10] = false;
                if (this.TabulkaNastaveni.Rows[0]["obe_ceny"] != System.DBNull.Value)
                    args[11] = (bool)this.TabulkaNastaveni.Rows[0]["obe_ceny"];
                else
                    args[11] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskDPH"] != System.DBNull.Value)
                    args[12] = (bool)this.TabulkaNastaveni.Rows[0]["TiskDPH"];
                else
                    args[12] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskBezCen"] != System.DBNull.Value)
                    args[13] = (bool)this.TabulkaNastaveni.Rows[0]["TiskBezCen"];
                else
                    args[13] = false;
                if (this.TabulkaNastaveni.Rows[0]["TiskniDatum"] != System.DBNull.Value)
                    args[14] = (bool)this.TabulkaNastaveni.Rows[0]["TiskniDatum"];
                else
                    args[14] = false;
                if (this.TabulkaNastaveni.Rows[0]["Rozdelit_SO_PS"] != System.DBNull.Value)
                    args[15] = (bool)this.TabulkaNastaveni.Rows[0]["Rozdelit_SO_PS"];
                else
                    args[15] = false;
                // ObjektSkladba is the only integer setting with a non-zero default, 1.
                if (this.TabulkaNastaveni.Rows[0]["ObjektSkladba"] != System.DBNull.Value)
                    args[16] = (int)this.TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                else
                    args[16] = 1;
                if (this.TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"] != System.DBNull.Value)
                    args[17] = (bool)this.TabulkaNastaveni.Rows[0]["Tisknout_OBJ_Abecedne"];
                else
                    args[17] = false;
                if (this.TabulkaNastaveni.Rows[0]["Soucty_za_OBJ"] != System.DBNull.Value)
                    args[18] = (bool)this.TabulkaNastaveni.Rows[0]["Soucty_za_OBJ"];
                else
                    args[18] = false;
                if (this.TabulkaNastaveni.Rows[0]["StDily"] != System.DBNull.Value)
                    args[19] = (bool)this.TabulkaNastaveni.Rows[0]["StDily"];
                else
                    args[19] = false;
                // The server builds the data from Jmeno and the 20 slots.
                datasetSoupisuPraci = Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, args); 
                if (TabulkaNastaveni != null)
                {
                    // Tables[0] is read only when a dataset came back. When its first table has no
                    // rows, the whole result becomes null and localization is skipped.
                    if (datasetSoupisuPraci != null && datasetSoupisuPraci.Tables[0].Rows.Count != 0)
                    {
                        // A DataTable can belong to only one DataSet, so Add throws if
                        // TabulkaNastaveni is already in another one.
                        datasetSoupisuPraci.Tables.Add(TabulkaNastaveni);
                        datasetSoupisuPraci.AcceptChanges();
                        //update lokalizace
                        this.UpdateReportObjectsLocalization();
                    }
                    else
                        datasetSoupisuPraci = null;
                }
            }
            else
            {
                //update lokalizace
                this.UpdateReportObjectsLocalization();
            }
            // Returns null when there are no settings, no result or no rows.
            return datasetSoupisuPraci;
        }
    }
}

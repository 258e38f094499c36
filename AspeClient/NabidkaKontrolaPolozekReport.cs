/*
 * Builds the data for the KONTROLA_POLOZEK_PROTI_SMLOUVAM check. The variant above the selected
 * node returns a DataSet from NabidkyTiskKontrolaPolozek, and the settings decide which of the
 * description, unit and quantity checks are enabled. Item rows in table 0 are limited to the
 * chosen stages, detail rows in table 1 with STAV 0 are dropped, and items left without detail
 * rows are removed. The varianty copy of table 2, the Firma table and the settings table are added
 * before return. The settings table is extended with building data and a Czech text listing the
 * enabled checks. An empty result gets one placeholder item.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeServer;
using AspeServer.Interface;
using AspeClient.zalozkaParametry;
using static AspeClient.Tools.SdileneObjekty;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.CR_cz.Modul_12_Nabidky;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Sestava 064 Tisk Nabídky -kontrola položek proti smlouvám o dílo
    /// </summary>
    class NabidkaKontrolaPolozekReport : ReportBase
    {
        private string	_cisloSestavy = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public NabidkaKontrolaPolozekReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.KONTROLA_POLOZEK_PROTI_SMLOUVAM;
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
                    _zalozka = new ucKontrolaPolozek(this.prvekVlastnost);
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
                    _report = new CR_Nabidky_Kontrola_Polozek();
                    JmenoDataSetu = "nabidky_kontrola_polozek";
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
            //prvek musí být varianta (pokud je zavolán z atrivútu Nabídky) nebo zakázka
            IPrvek prvek = prvekVlastnost;
            // Precondition: prvekVlastnost is a VARIANTA or a node below one. The loop walks
            // Parent upward until it reaches that type.
            for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA; )
                prvek = prvek.Parent;

            ArrayList listOfVSZK = new ArrayList();
            // VybraneVar holds variant ids separated by semicolons. Each non-empty part must parse
            // as an integer. Empty parts are skipped, so an empty value gives an empty list.
            string zataskrtnuteVSZK = TabulkaNastaveni.Rows[0]["VybraneVar"].ToString();
            foreach (string varVSZKId in zataskrtnuteVSZK.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                listOfVSZK.Add(Convert.ToInt32(varVSZKId));

            // Items whose K_ETA is missing from this list are removed below, so despite its name
            // it holds the stages that stay in the report.
            ArrayList listOfIgnoredETA = new ArrayList();
            string zataskrtnuteEtapy = TabulkaNastaveni.Rows[0]["VybraneObj"].ToString();
            foreach (string idEtapy in zataskrtnuteEtapy.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                listOfIgnoredETA.Add(Convert.ToInt32(idEtapy));

            // Unlike the missing-items report, the description, unit and quantity flags come from
            // the settings. The variant flag is negated and the last flag is fixed to false. Each
            // cast requires a non-null bool in row 0.
            DataSet dataSetTisk = ((IVarianta)prvek).NabidkyTiskKontrolaPolozek(listOfVSZK, !(bool)TabulkaNastaveni.Rows[0]["KontrolaVarianty"], (bool)TabulkaNastaveni.Rows[0]["KontrolaPopisu"], (bool)TabulkaNastaveni.Rows[0]["KontrolaMJ"], (bool)TabulkaNastaveni.Rows[0]["KontrolaMnozstvi"], false);
            if (dataSetTisk == null)
            {
                return null;
            }

            //nalezení typu struktury
            int typStruktury = 0;
            string stavbaZnacka = string.Empty;
            string stavbaNazev = string.Empty;
            // The walk resumes from the variant up to its ZAKAZKA ancestor. A Byte
            // TYP_STRUKTURY_OBJ is converted and any other value gives 0. A non-string mark or
            // name gives an empty string.
            for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA; )
                prvek = prvek.Parent;

            DataSet dsZak = ((IZakazka)(prvek as IZakazka)).VratVlastnosti(new string[] { "TYP_STRUKTURY_OBJ", "znacka", "nazev" });
            if (dsZak != null && dsZak.Tables.Count > 0 && dsZak.Tables[0].Rows.Count > 0)
            {
                typStruktury = dsZak.Tables[0].Rows[0]["TYP_STRUKTURY_OBJ"] is Byte ? Convert.ToInt32(dsZak.Tables[0].Rows[0]["TYP_STRUKTURY_OBJ"]) : 0;
                stavbaZnacka = dsZak.Tables[0].Rows[0]["znacka"] is string ? dsZak.Tables[0].Rows[0]["znacka"].ToString().Trim() : string.Empty;
                stavbaNazev = dsZak.Tables[0].Rows[0]["nazev"] is string ? dsZak.Tables[0].Rows[0]["nazev"].ToString().Trim() : string.Empty;
            }

            // Items with a negative K_PR get a localized name. This runs before stage filtering,
            // so some of these rows may still be removed afterwards.
            foreach (DataRow row in dataSetTisk.Tables[0].Select("K_PR < 0"))
            {
                row["PR_NAZEV"] = StringResource.GetString("strPolozkaNeniUInvestora");
            }

            // Collected rows are removed only after the loop, because changing Rows during foreach
            // throws. The arrays returned by Select are copies, so they can be changed inside
            // their own loops.
            ArrayList nepotrRozpis = new ArrayList();//pro finalni smazani nadbytecnych obj z dataSetu
            foreach (DataRow row in dataSetTisk.Tables[0].Rows)
            {
                // Example: with VybraneObj "5;7", an item with K_ETA 3 and K_PR 42 is dropped,
                // along with all table 1 rows whose k_pr_inv is 42.
                if (!listOfIgnoredETA.Contains((int)row["K_ETA"]))
                {
                    nepotrRozpis.Add(row);
                    foreach (DataRow rowRozpis in dataSetTisk.Tables[1].Select(string.Format("k_pr_inv = {0}",(int)row["K_PR"])))//maze upozorneni na pol dodavky
                    {
                        dataSetTisk.Tables[1].Rows.Remove(rowRozpis);
                    }
                }
            }
            foreach (DataRow row in nepotrRozpis)
            {
                dataSetTisk.Tables[0].Rows.Remove(row);
            }

            //maze ignorovane polozky
            foreach (DataRow rowRozpis in dataSetTisk.Tables[1].Select("STAV = 0"))//maze upozorneni na vypustene polozky rozpisu
            {
                // Rows with STAV 0 are removed here. This is the opposite of the missing-items
                // report, which keeps only those rows.
                dataSetTisk.Tables[1].Rows.Remove(rowRozpis);
            }
            // The next pass must follow the STAV filter, because it removes the items whose detail
            // rows were all deleted by that filter.
            nepotrRozpis.Clear();
            foreach (DataRow row in dataSetTisk.Tables[0].Rows)//maze polozky bez rozpisu
            {
                if (dataSetTisk.Tables[1].Select(string.Format("k_pr_inv = {0}", (int)row["K_PR"])).Length == 0)
                {
                    nepotrRozpis.Add(row);
                }
            }
            foreach (DataRow row in nepotrRozpis)
            {
                dataSetTisk.Tables[0].Rows.Remove(row);
            }

            // The rows of table 2 are copied into varianty with renamed columns, such as
            // znacka_var becoming var_znacka.
            DataTable datTable = new DataTable("varianty");
            datTable.Columns.Add(new DataColumn("dod_znacka", typeof(string)));
            datTable.Columns.Add(new DataColumn("dod_nazev", typeof(string)));
            datTable.Columns.Add(new DataColumn("var_znacka", typeof(string)));
            datTable.Columns.Add(new DataColumn("var_nazev", typeof(string)));
            foreach (DataRow row in dataSetTisk.Tables[2].Rows)
            {
                DataRow newRow = datTable.NewRow();
                newRow["dod_znacka"] = row["znacka_dod"];
                newRow["dod_nazev"] = row["nazev_dod"];
                newRow["var_znacka"] = row["znacka_var"];
                newRow["var_nazev"] = row["nazev_var"];

                datTable.Rows.Add(newRow);
            }
            dataSetTisk.Tables.Add(datTable);

            //načtení hlavicky firmy
            DataSet dsHlavickaFirmy = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ZAHLAVI_FIRMA, null);
            dataSetTisk.Merge(dsHlavickaFirmy.Tables["Firma"]);

            // Running VytvorDataSet a second time on the same settings table throws
            // DuplicateNameException here, because these columns already exist.
            TabulkaNastaveni.Columns.Add("typStruktury", typeof(int));
            TabulkaNastaveni.Columns.Add("nalezenyRozdily", typeof(bool));
            TabulkaNastaveni.Columns.Add("stavbaZnacka", typeof(string));
            TabulkaNastaveni.Columns.Add("stavbaNazev", typeof(string));
            TabulkaNastaveni.Columns.Add("popisKontroly", typeof(string));
            TabulkaNastaveni.Rows[0]["typStruktury"] = typStruktury;
            // Set before the placeholder item is added, so it reflects only differences that
            // survived the pruning.
            TabulkaNastaveni.Rows[0]["nalezenyRozdily"] = dataSetTisk.Tables[0].Rows.Count > 0;
            TabulkaNastaveni.Rows[0]["stavbaZnacka"] = stavbaZnacka;
            TabulkaNastaveni.Rows[0]["stavbaNazev"] = stavbaNazev;

            // Builds the Czech list of enabled checks. With only KontrolaMJ and KontrolaMnozstvi
            // set, the result is "Kontrola měrné jednotky, množství."; with no check set, it is
            // "Kontrola .".
            string contrSeznam = string.Empty;
            if ((bool)TabulkaNastaveni.Rows[0]["KontrolaPopisu"])
            {
                contrSeznam = "popisu";
            }
            if ((bool)TabulkaNastaveni.Rows[0]["KontrolaMJ"])
            {
                if (!contrSeznam.Equals(string.Empty))
                    contrSeznam += ", ";
                contrSeznam += "měrné jednotky";
            }
            if ((bool)TabulkaNastaveni.Rows[0]["KontrolaMnozstvi"])
            {
                if (!contrSeznam.Equals(string.Empty))
                    contrSeznam += ", ";
                contrSeznam += "množství";
            }
            TabulkaNastaveni.Rows[0]["popisKontroly"] = "Kontrola " + contrSeznam + ".";

            // The settings table keeps its current name here. Add throws if the table already
            // belongs to another DataSet.
            dataSetTisk.Tables.Add(TabulkaNastaveni);

            if (dataSetTisk.Tables[0].Rows.Count == 0)//kdyz neni zadny rozdil -> nactu jeste informace potrebne v pased zahlave (pokud je zavolan z podkladu nabidky - zakaznicky opis)
            {
                // The walk restarts from prvekVlastnost because prvek now points at the ZAKAZKA.
                // The placeholder item with K_VAR and K_PR 1 and its table 1 row with k_pr_inv 1
                // give the report one item carrying the variant mark and name.
                prvek = prvekVlastnost;
                for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA; )
                    prvek = prvek.Parent;
                DataSet dsVar = ((IVarianta)(prvek as IVarianta)).VratVlastnosti(new string[] { "znacka", "nazev" });

                DataRow row = dataSetTisk.Tables[0].NewRow();
                row["K_VAR"] = 1;
                row["K_PR"] = 1;
                row["VAR_NAZEV"] = dsVar.Tables[0].Rows[0]["nazev"] is string ? dsVar.Tables[0].Rows[0]["nazev"].ToString().Trim() : string.Empty;
                row["VARIANTA"] = dsVar.Tables[0].Rows[0]["znacka"] is string ? dsVar.Tables[0].Rows[0]["znacka"].ToString().Trim() : string.Empty;
                dataSetTisk.Tables[0].Rows.Add(row);

                row = dataSetTisk.Tables[1].NewRow();
                row["k_pr_inv"] = 1;
                dataSetTisk.Tables[1].Rows.Add(row);
            }

            UpdateReportObjectsLocalization();
            return dataSetTisk;
        }
    }
}

/*
 * Walks from the selected node up to its variant and requests a check DataSet from
 * NabidkyTiskKontrolaPolozek. It then prunes that DataSet so that only items of the chosen stages
 * remain, and only if they still have detail rows with STAV 0. Table 0 holds the items and table 1
 * their detail rows, linked by k_pr_inv = K_PR. Rows of table 2 are copied into a new varianty
 * table. The Firma table, extra settings columns and, when nothing is left, one placeholder item
 * are added before the DataSet is returned.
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
    /// Sestava 065 Tisk Nabídky - chybějící položky
    /// </summary>
    class NabidkaChybejiciPolozkyReport : ReportBase
    {
        private string	_cisloSestavy = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public NabidkaChybejiciPolozkyReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.KONTROLA_CHYBEJICI_POLOZKY;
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
                    _zalozka = new ucChybejiciPolozky(this.prvekVlastnost);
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
                    _report = new CR_Nabidky_Chybejici_Polozky();
                    JmenoDataSetu = "nabidky_chybejici_polozky";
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
            // Precondition: prvekVlastnost is a VARIANTA or lies below one. The loop follows
            // Parent upward until it meets that type.
            for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA; )
                prvek = prvek.Parent;

            ArrayList listOfVSZK = new ArrayList();
            // The ids are split on ';' with empty parts kept. An empty value or a trailing
            // separator therefore gives an empty part, which Convert.ToInt32 rejects with
            // FormatException.
            string zataskrtnuteVSZK = TabulkaNastaveni.Rows[0]["VybraneVar"].ToString();
            foreach (string varVSZKId in zataskrtnuteVSZK.Split(';'))
                listOfVSZK.Add(Convert.ToInt32(varVSZKId));

            // Despite its name, this list holds the stages to keep: item rows whose K_ETA is not
            // in it are removed below.
            ArrayList listOfIgnoredETA = new ArrayList();
            string zataskrtnuteEtapy = TabulkaNastaveni.Rows[0]["VybraneObj"].ToString();
            foreach (string idEtapy in zataskrtnuteEtapy.Split(';'))
                listOfIgnoredETA.Add(Convert.ToInt32(idEtapy));

            // The call passes the selected variants and the negated KontrolaVarianty flag. The
            // remaining four flags are fixed to false.
            DataSet dataSetTisk = ((IVarianta)prvek).NabidkyTiskKontrolaPolozek(listOfVSZK, !(bool)TabulkaNastaveni.Rows[0]["KontrolaVarianty"], false, false, false, false);

            // Returning here leaves TabulkaNastaveni unchanged, so no columns are added when the
            // request fails.
            if (dataSetTisk == null)
            {
                return null;
            }

            //nalezení typu struktury
            int typStruktury = 0;
            string stavbaZnacka = string.Empty;
            string stavbaNazev = string.Empty;
            // The walk continues from the variant up to its ZAKAZKA node, whose values go into the
            // settings table.
            for (; prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ZAKAZKA; )
                prvek = prvek.Parent;

            DataSet dsZak = ((IZakazka)(prvek as IZakazka)).VratVlastnosti(new string[] { "TYP_STRUKTURY_OBJ", "znacka", "nazev" });
            if (dsZak != null && dsZak.Tables.Count > 0 && dsZak.Tables[0].Rows.Count > 0)
            {
                // Only a Byte value is converted; DBNull or any other type gives 0. Likewise, a
                // non-string mark or name gives an empty string instead of throwing.
                typStruktury = dsZak.Tables[0].Rows[0]["TYP_STRUKTURY_OBJ"] is Byte ? Convert.ToInt32(dsZak.Tables[0].Rows[0]["TYP_STRUKTURY_OBJ"]) : 0;
                stavbaZnacka = dsZak.Tables[0].Rows[0]["znacka"] is string ? dsZak.Tables[0].Rows[0]["znacka"].ToString().Trim() : string.Empty;
                stavbaNazev = dsZak.Tables[0].Rows[0]["nazev"] is string ? dsZak.Tables[0].Rows[0]["nazev"].ToString().Trim() : string.Empty;
            }

            // Rows are collected first and removed after the loop, because removing from Rows
            // while a foreach enumerates it throws InvalidOperationException. Select returns an
            // array copy, so its rows can be removed directly inside the inner loop.
            ArrayList nepotrRozpis = new ArrayList();//pro finalni smazani nadbytecnych obj z dataSetu
            foreach (DataRow row in dataSetTisk.Tables[0].Rows)
            {
                // Example: with VybraneObj "5;7", an item with K_ETA 3 and K_PR 42 is dropped,
                // together with every table 1 row whose k_pr_inv is 42.
                if (!listOfIgnoredETA.Contains((int)row["K_ETA"]))
                {
                    nepotrRozpis.Add(row);
                    foreach (DataRow rowRozpis in dataSetTisk.Tables[1].Select(string.Format("k_pr_inv = {0}", (int)row["K_PR"])))//maze upozorneni na pol dodavky
                    {
                        dataSetTisk.Tables[1].Rows.Remove(rowRozpis);
                    }
                }
            }
            foreach (DataRow row in nepotrRozpis)
            {
                dataSetTisk.Tables[0].Rows.Remove(row);
            }


            // After this step, only detail rows with STAV 0 remain in table 1.
            foreach (DataRow rowRozpis in dataSetTisk.Tables[1].Select("STAV <> 0"))//maze upozorneni na novou polozku v rozpisu - ponechava pouze chybejiciPolozky
            {
                dataSetTisk.Tables[1].Rows.Remove(rowRozpis);
            }
            nepotrRozpis.Clear();
            // This second pass must run after the STAV filter. It drops items whose detail rows
            // were all removed, so every remaining item keeps at least one row in table 1.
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

            // The rows of table 2 are copied into a new table with renamed columns; for example,
            // znacka_dod becomes dod_znacka.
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
            // Only the Firma table of the ZAHLAVI_FIRMA result is merged in, so the report sees it
            // under that name.
            dataSetTisk.Merge(dsHlavickaFirmy.Tables["Firma"]);

            // Calling VytvorDataSet again on the same settings table throws DuplicateNameException
            // here, because these columns already exist.
            TabulkaNastaveni.Columns.Add("typStruktury", typeof(int));
            TabulkaNastaveni.Columns.Add("nalezenyRozdily", typeof(bool));
            TabulkaNastaveni.Columns.Add("stavbaZnacka", typeof(string));
            TabulkaNastaveni.Columns.Add("stavbaNazev", typeof(string));
            TabulkaNastaveni.Rows[0]["typStruktury"] = typStruktury;
            // The flag is computed before the placeholder below is added, so it is false exactly
            // when pruning left no item.
            TabulkaNastaveni.Rows[0]["nalezenyRozdily"] = dataSetTisk.Tables[0].Rows.Count > 0;
            TabulkaNastaveni.Rows[0]["stavbaZnacka"] = stavbaZnacka;
            TabulkaNastaveni.Rows[0]["stavbaNazev"] = stavbaNazev;
            dataSetTisk.Tables.Add(TabulkaNastaveni);


            if (dataSetTisk.Tables[0].Rows.Count == 0)//kdyz neni zadny rozdil -> nactu jeste informace potrebne v pased zahlave (pokud je zavolan z podkladu nabidky - zakaznicky opis)
            {
                // The walk restarts from prvekVlastnost because prvek now points at the ZAKAZKA.
                // The placeholder item with K_VAR 1 and K_PR 1 and its table 1 row with k_pr_inv 1
                // give the report one item to print, carrying the variant mark and name.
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

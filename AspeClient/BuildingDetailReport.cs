/*
 * Assembles the building-detail print. It climbs from the selected node to its VARIANTA ancestor
 * and asks that variant for the item data, optionally filtered to one supplier. It then adds the
 * variant's price list, the settings table, and the "Firma" and "ZakVar" tables from a second
 * server print call. Finally it condenses the item rows into a one-row "pkv" summary of the OC, NC
 * and MARŽE items. Report creates CR_DetailStavby only once settings exist and names the dataset
 * "detail_Stavby".
 */
using AspeClient.SdileneCtrls;
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_01_ASPE;
using System.Data;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry;
using AspeClient.Tools;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient
{
    class BuildingDetailReport : ReportBase
    {
        public BuildingDetailReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TZP_104_detailStavby; prvekVlastnost = vstPrvek; CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is created once and cached, and it is bound to the selected node.
                if (_zalozka == null)
                {
                    _zalozka = new ucDetailStavby(prvekVlastnost, false);
                }
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // The & operator evaluates both operands. With no settings table the report stays
                // null and the dataset name is not set.
                if (_report == null & TabulkaNastaveni != null)
                {
                    _report = new CR_DetailStavby();
                    JmenoDataSetu = "detail_Stavby";
                }
                return _report;
            }
        }

#region Predelane pro Aspe 9
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet NoveData = null;
            string garrolix = null;

            if (TabulkaNastaveni != null)
            {
                garrolix = TabulkaNastaveni.Rows[0]["garrolix"].ToString().Trim();
            }

            string slogan = "";
            string lang = AspeClient.Tools.SdileneObjekty.VratAktualniCulture();

            // Cultures other than the three listed leave slogan empty.
            switch (lang)
            {
                case "cs-CZ": slogan = "Dodavatel:"; break;
                case "sk-SK": slogan = "Dodavatel:"; break;
                case "en-GB": slogan = "Supplier:"; break;

            }

            IPrvek predek = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
            if (predek != null)
            {
                if (TabulkaNastaveni != null)
                {
                    // A supplier code switches to the Tisk_KV overload that also takes the table
                    // name from "tabulka" and the supplier code. Otherwise the plain overload is
                    // used.
                    if (TabulkaNastaveni.Rows[0]["dodavatel"] != DBNull.Value)
                    {

                        string tab = TabulkaNastaveni.Rows[0]["tabulka"].ToString().Trim();
                        int kod = (int)TabulkaNastaveni.Rows[0]["dodavatel"];
                        NoveData = ((IVarianta)predek).Tisk_KV(prvekVlastnost, false, tab, kod);
                        tab = "\"" + slogan + " " + TabulkaNastaveni.Rows[0]["text"].ToString().Trim() + "\"";
                    }
                    else
                    {
                        NoveData = ((IVarianta)predek).Tisk_KV(prvekVlastnost);
                    }
                    // The variant's price list joins the dataset under the name "Ceny".
                    var Cenik = ((IVarianta)predek).VratCenyVarianty();
                    Cenik.TableName = "Ceny";
                    NoveData.Tables.Add(Cenik);
                    // The settings table itself is added, not a copy, so from here it belongs to
                    // this dataset.
                    NoveData.Tables.Add(TabulkaNastaveni);

                    object[] par = new object[2];
                    par[0] = predek;
                    par[1] = TabulkaNastaveni.Rows[0]["tiskZpoznamky"]; 


                    // This second call uses the report's own print type with the variant and the
                    // "tiskZpoznamky" value. Only its "Firma" and "ZakVar" tables are kept, and
                    // they are copied because a DataTable can belong to just one DataSet at a
                    // time.
                    System.Data.DataSet novaData = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, par);

                    NoveData.Tables.Add(novaData.Tables["Firma"].Copy());

                    NoveData.Tables.Add(novaData.Tables["ZakVar"].Copy());
                    // Adds "Renvevo" and forces it to "False" for this report. The dataset must
                    // already contain a "Parametry" table, or this line throws.
                    NoveData.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                    NoveData.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                    NoveData.AcceptChanges();
                }

            }
            // The "pkv" table holds a single row with three column triples (marker, price, name):
            // one for the OC item, one for the NC item and one for the MARŽE item.
            System.Data.DataTable agregovana = new DataTable("pkv"); ;
            agregovana.TableName = "pkv";
            agregovana.Columns.Add("znacka_oc", typeof(string));
            agregovana.Columns.Add("cena_oc", typeof(decimal));
            agregovana.Columns.Add("nazev_oc", typeof(string));
            agregovana.Columns.Add("znacka_nc", typeof(string));
            agregovana.Columns.Add("cena_nc", typeof(decimal));
            agregovana.Columns.Add("nazev_nc", typeof(string));
            agregovana.Columns.Add("znacka_m", typeof(string));
            agregovana.Columns.Add("cena_m", typeof(decimal));
            agregovana.Columns.Add("nazev_m", typeof(string));
            // Collects the marker and name of each of the three item types that is not found
            // exactly once.
            System.Data.DataTable chybejiciRadky = new DataTable();
            chybejiciRadky.Columns.Add("znacka", typeof(string));
            chybejiciRadky.Columns.Add("nazev", typeof(string));
            
            // Types are trimmed and upper-cased first. For example, " oc" then matches the filter
            // typ='OC' below.
            foreach (DataRow radek in NoveData.Tables["Polozky"].Rows)
            {
                radek["typ"] = radek["typ"].ToString().Trim().ToUpper();
            }

            DataRow predekAgregovana = agregovana.NewRow();
            DataRow[] nalez = NoveData.Tables["Polozky"].Select("typ='OC'");
            // Only a single match is taken. No match, or several matches, gives price 0 and a
            // default name and adds an "OC" row to chybejiciRadky. Example: one OC row with cena
            // 1500 puts 1500 into cena_oc.
            if (nalez.Length == 1)
            {
                predekAgregovana["znacka_oc"] = "oc";
                predekAgregovana["cena_oc"] = nalez[0]["cena"];
                predekAgregovana["nazev_oc"] = nalez[0]["nazev"];
                decimal cena_oc = Convert.ToDecimal(nalez[0]["cena"]);
            }
            else
            {
                predekAgregovana["znacka_oc"] = "oc";
                predekAgregovana["cena_oc"] = 0;
                // The default name here comes from the string resources, unlike the NC and MARŽE
                // defaults, which are fixed text.
                predekAgregovana["nazev_oc"] = StringResource.GetString("strPlanVynosy");
                DataRow dr1 = chybejiciRadky.NewRow();
                dr1["znacka"] = "OC";
                dr1["nazev"] = "Odbytová cena";
                chybejiciRadky.Rows.Add(dr1);

            }
            nalez = null;
            nalez = NoveData.Tables["Polozky"].Select("typ='NC'");
            if (nalez.Length == 1)
            {
                predekAgregovana["znacka_nc"] = "nc";
                predekAgregovana["cena_nc"] = nalez[0]["cena"];
                predekAgregovana["nazev_nc"] = nalez[0]["nazev"];
                decimal cena_nc = Convert.ToDecimal(nalez[0]["cena"]);

            }
            else
            {
                predekAgregovana["znacka_nc"] = "nc";
                predekAgregovana["cena_nc"] = 0;
                predekAgregovana["nazev_nc"] = "Nakladová cena";
                DataRow dr1 = chybejiciRadky.NewRow();
                dr1["znacka"] = "NC";
                dr1["nazev"] = "Nakladová cena";
                chybejiciRadky.Rows.Add(dr1);
            }
            nalez = null;
            // The filter value is upper-case because the type column was upper-cased above. A
            // found MARŽE item gets the marker "Ma" and a missing one gets "MA".
            nalez = NoveData.Tables["Polozky"].Select("typ='MARŽE'");
            if (nalez.Length == 1)
            {
                predekAgregovana["znacka_m"] = "Ma";
                predekAgregovana["cena_m"] = nalez[0]["cena"];
                predekAgregovana["nazev_m"] = nalez[0]["nazev"];
            }
            else
            {
                predekAgregovana["znacka_m"] = "MA";
                predekAgregovana["cena_m"] = 0;
                predekAgregovana["nazev_m"] = "Marže";
                DataRow dr1 = chybejiciRadky.NewRow();
                dr1["znacka"] = "MA";
                dr1["nazev"] = "Marže";
                chybejiciRadky.Rows.Add(dr1);

            }
            nalez = null;
            // The summary row is added only after all three triples are filled, and then the table
            // joins the dataset as "pkv".
            agregovana.Rows.Add(predekAgregovana);
            NoveData.Tables.Add(agregovana);
            UpdateReportObjectsLocalization();
            return NoveData;

        }

#endregion
    }
}

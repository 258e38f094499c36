/*
 * Builds the dataset for an item-list budget report: it fetches the items of one stage from the
 * server, adds quantity and supply columns, and reshapes follow-up (child) rows according to the
 * report settings. It then removes items whose cost type is flagged for waste, together with their
 * follow-ups. Finally it builds a text sort key that keeps each child directly after its parent.
 * The settings control is created lazily from the same element the report was built for. The
 * Crystal report is also created lazily, and the dataset is built later from `TabulkaNastaveni`,
 * whose first row must already hold the settings.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;


using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.zalozkaParametry;

namespace AspeClient
{
    class SeldaroBudgetReport : AspeClient.ReportBase 
    { //Rozpocet-SELDARO
        /// <summary>
        /// Report number handed in by the constructor; the settings tab and report class are fixed
        /// for this type.
        /// </summary>
        private String _cisloSestavy = "";

        public SeldaroBudgetReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            prvekVlastnost = vstPrvek;
            // Fixes the print type this report identifies itself with.
            Jmeno = (AspeServer.Interface.TISK_TYP_SESTAVY)(int)Servisni.Enums.UZIVATELSKE_SESTAVY.SESTAVA_16;
            this.CisloSestavy = cislo;
        }

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Created on first access and reused afterwards, so the settings tab always
                    // edits the element that was current at that moment.
                    _zalozka = new ucRozpocetSELDARO_f5(prvekVlastnost);
                }
                return _zalozka;
            }

        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_cz.Modul_03_Stavba.CR_Rozpocet_SELDARO_f_5();
                    // The dataset name is set together with the report instance, so it is only
                    // valid once `Report` has been read.
                    JmenoDataSetu = "soupis_praci_seldaro";
                }
                return _report;
            }
        }

        public override String CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }

		public AspeServer.Interface.IPrvek PrvekVlastnost{
			get{return prvekVlastnost;}
			set{prvekVlastnost = value;}
		}


        /**
        * <summary> Metoda nastavi objektu DataSet hodnoty datove sady pro sestavu.</summary>
        * 
        * <remarks>Metoda nastavi objektu DataSet hodnoty datove sady pro sestavu.</remarks>
        * 
        * <returns>DataSet</returns>
        */
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Boolean lPokracuj = true;
            DataSet vstup = null;
			// Assumes the element is a stage; the cast throws for any other element type. The tree
			// code it yields scopes the waste query further down.
			int _kodRST = ((AspeServer.Interface.IEtapa)prvekVlastnost).KodRStrom;
			AspeServer.Interface.IPrvek SearchVar = prvekVlastnost;
			
			// vyhledej variantu
			while (SearchVar.TypPrvku != TYP_UZLU.VARIANTA)
			{
				SearchVar = SearchVar.Parent;
			}
            if (lPokracuj)
			{
			    object[] param = new object[4];
			    // The server receives a one-element array with this stage's record code, so only
			    // that stage is printed.
			    param[0] = new int[1] { ((AspeServer.Interface.IEtapa)prvekVlastnost).KodVety };
			    param[1] = 0;
			    param[2] = null; //intarray s číslama běhu z linieck
			    param[3] = 0;//0 pro všechny řádky, 1 pro kmen - neograniceno podradkovani, 2 pro navazujici
			    vstup = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk((AspeServer.Interface.TISK_TYP_SESTAVY)(16), param);
			    

			    //mam polozky

			    if (vstup != null)
			    {

			        // Without a "Polozky" table every reshaping step is skipped, but the settings
			        // are still merged in.
			        if (vstup.Tables.Contains("Polozky"))
			        {
			            //pridam vykaz
			            bool jednotkoveCeny = bool.Parse(TabulkaNastaveni.Rows[0]["vykaz"].ToString());
			            vstup = PridejVykaz(vstup, "Polozky", "vymera", "vykaz", !jednotkoveCeny, true);
			            vstup.Tables["Polozky"].Columns.Add("mnozstvi_dod", typeof(decimal));
			            vstup.Tables["Polozky"].Columns.Add("joc_dod", typeof(decimal));
                        vstup.Tables["Polozky"].Columns.Add("IsDodavka", typeof(int));

			            // A row counts as supply exactly when it has a predecessor; the supply
			            // columns start at zero so the sums below can add onto them.
			            foreach (DataRow row in vstup.Tables["Polozky"].Rows)
			            {
			                if (row["k_predch"] != DBNull.Value)
			                {
                                row["IsDodavka"] = 1;
			                }
			                else
			                {
                                row["IsDodavka"] = 0;
			                }

			                row["mnozstvi_dod"] = 0;
			                row["joc_dod"] = 0;
			            }

			            System.Data.DataRow[] predky = vstup.Tables["Polozky"].Select("k_predch is not null");

			            bool mamNavazujici = false;
			            if (predky.Length != 0)
			            {
			                mamNavazujici = true;
			            }

			            decimal joc;
			            joc = 0.0m;
			            double jhm1 = 0.0;

			            if (mamNavazujici)
			            {
			                // Compared as text, so only the exact string "true" selects this
			                // branch, which moves each follow-up's unit price into `joc_dod` and
			                // leaves parents untouched.
			                if (TabulkaNastaveni.Rows[0]["navazujici"].ToString() == "true") //tisknu pouze navazujici
			                {
			                    for (int i = 0; i < predky.Length; i++)
			                    {
			                        predky[i]["joc_dod"] = predky[i]["joc"];
			                        predky[i]["joc"] = 0;
			                    }

			                }
			                else //beru v potaz kmen
			                {
			                    predky = vstup.Tables["Polozky"].Select("k_predch is not null");
			                    for (int i = 0; i < predky.Length; i++)
			                    {
			                        // Expects the parent row to exist in the same table; `par[0]`
			                        // is read without a length check.
			                        System.Data.DataRow[] par = vstup.Tables["Polozky"].Select(String.Format("kod = {0}", predky[i]["k_predch"]));

			                        // Only follow-ups whose parent is not itself a follow-up are
			                        // folded in. Example: a child with quantity 2 and unit price
			                        // 50 adds 2 to the parent's `mnozstvi_dod` and 100 to its
			                        // `joc_dod`, so `joc_dod` holds a total rather than a unit
			                        // price.
			                        if ((int)predky[i]["IsDodavka"] == 1 && (int)par[0]["IsDodavka"] != 1)
			                        {
			                            par[0]["mnozstvi_dod"] = System.Convert.ToDecimal(par[0]["mnozstvi_dod"]) + System.Convert.ToDecimal(predky[i]["mnozstvi"]);
			                            joc = System.Convert.ToDecimal(par[0]["joc_dod"]);
			                            joc += System.Convert.ToDecimal(predky[i]["mnozstvi"])*System.Convert.ToDecimal(predky[i]["joc"]);
			                            par[0]["joc_dod"] = joc;
			                            jhm1 = System.Convert.ToDouble(par[0]["jhm1"]);
			                            jhm1 += System.Convert.ToDouble(predky[i]["jhm1"]);
			                            par[0]["jhm1"] = jhm1;
			                            predky[i]["mnozstvi"] = 0;
			                            predky[i]["joc"] = 0;
			                            joc = 0.0m;
			                        }
			                    }
			                    //odstraneni prebytecnych
			                    for (int i = 0; i < predky.Length; i++)
			                    {
			                        // Every row with a predecessor is deleted here, whether or not
			                        // it was folded into a parent.
			                        predky[i].Delete();
			                    }
			                    // Committing makes the deletions final, so later `Select` calls
			                    // and row counts no longer see the removed follow-ups.
			                    vstup.Tables["Polozky"].AcceptChanges();
                            }
			            }
			            else //nemam navazujici k odstraneni
			            {
			                // Without follow-ups, rows flagged as supply move their quantity and
			                // price into the supply columns and are zeroed in the main ones.
			                for (int i = 0; i < vstup.Tables["Polozky"].Rows.Count; i++)
			                {
			                    if ((int)vstup.Tables["Polozky"].Rows[i]["IsDodavka"] == 1)
			                    {
			                        vstup.Tables["Polozky"].Rows[i]["mnozstvi_dod"] = vstup.Tables["Polozky"].Rows[i]["mnozstvi"];
			                        vstup.Tables["Polozky"].Rows[i]["joc_dod"] = vstup.Tables["Polozky"].Rows[i]["joc"];
			                        vstup.Tables["Polozky"].Rows[i]["mnozstvi"] = 0;
			                        vstup.Tables["Polozky"].Rows[i]["joc"] = 0;
			                    }
			                    else
			                    {
			                        vstup.Tables["Polozky"].Rows[i]["mnozstvi_dod"] = 0;
			                        vstup.Tables["Polozky"].Rows[i]["joc_dod"] = 0;
			                    }
			                }
			            }



			            //smazu ostatni typu vedeni SR... odpady apod...

			            string prikaz =
			                "select k_vety from uf_nasledniky(" + _kodRST +
			                ",15) as f join c_sr_typy as psr on psr.kod = any(select k_typ_sr from r_polozky where kod = f.k_vety) and odpady = 1";
			            AspeServer.Interface.IPrvek PomPrvek = SearchVar;
			            // The query returns the descendants of the tree whose cost type has
			            // `odpady = 1`; each one found in the item table is removed below.
			            DataSet pomSet = ((AspeServer.Interface.IVarianta)PomPrvek).ProvedPrikazVracejiciData(prikaz); //data pro mazani
			            foreach (DataRow row in pomSet.Tables[0].Rows)
			            {
			                DataRow[] oznNav = vstup.Tables["polozky"].Select("kod = " + row["k_vety"]);
			                if (oznNav.Length > 0)
			                {
			                    DataRow[] pomRadek = vstup.Tables["polozky"].Select("k_predch = " + row["k_vety"]);
			                    // The follow-ups of a flagged item go first, then the item itself.
			                    for (int i = pomRadek.Length - 1; i >= 0; i--)
			                    {
			                        pomRadek[i].Delete();
			                    }
			                    oznNav[0].Delete();
			                }
			            }
			            //trideni
			            int trideniPol = System.Convert.ToInt32(TabulkaNastaveni.Rows[0]["trideni"]);
			            String orderSel = "";
			            System.Data.DataRow[] parentList = new DataRow[0];
			            System.Data.DataRow[] childList = new DataRow[0];
			            vstup.Tables["Polozky"].Columns.Add("trideni", typeof(string));
			            switch (trideniPol)
			            {
			                case 1:
			                    orderSel = "por_cislo";
			                    break;
			                case 2:
			                    orderSel = "znacka";
			                    break;
			                default:
			                    break;

			            }

			            parentList = vstup.Tables["Polozky"].Select(" k_predch is null ", orderSel);
			            int pom1 = 0;
			            for (int i = 0; i < parentList.Length; i++)
			            {
			                if (parentList[i]["k_predch"] == DBNull.Value)
			                {
			                    // Parents get a six-digit zero-padded counter, e.g. "000003" for
			                    // the fourth parent. Each child appends a growing fraction, e.g.
			                    // "0000030.0001" in a culture with a period separator, so a text
			                    // sort places children right after their parent.
			                    parentList[i]["trideni"] = pom1.ToString().PadLeft(6, '0');
			                    childList = vstup.Tables["Polozky"].Select("k_predch = " + parentList[i]["kod"], orderSel);
			                    double k = 0.0001;
			                    for (int j = 0; j < childList.Length; j++)
			                    {
			                        childList[j]["trideni"] = pom1.ToString().PadLeft(6, '0') + k.ToString();
			                        k = k + 0.0001;
			                    }
			                    pom1++;
			                }
			            }
			            
			        }
			        if (TabulkaNastaveni != null)
			        {
			            // Merging the settings table lets the report read its options from the
			            // same dataset.
			            vstup.Merge(TabulkaNastaveni);
			        }
			    }
			}
			
			
            // Runs even when the server returned nothing, in which case null is returned.
            UpdateReportObjectsLocalization();
            return vstup;
        }
    }
}

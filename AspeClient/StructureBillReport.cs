/*
 * Builds the dataset for a structure bill report. It first confirms that the enclosing variant's
 * tree has descendants, then fetches the print data and labels each cover sheet with its
 * classification code and name. It moves follow-up items whose parent has a non-zero group type
 * into a separate "NavazujiciPol" table. Which Crystal report is used depends on `typ_sestavy` in
 * the settings row, so the settings must be loaded before `Report` is first read.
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
    /// <summary>
    /// Moje sestava - vyplyva z sestav 32 a 33 
    /// </summary>
    class StructureBillReport : AspeClient.ReportBase 
    { //Vykaz konstrukcii
		/// <summary>
		/// Report number given at construction and returned unchanged by `CisloSestavy`.
		/// </summary>
		private String _cisloSestavy = "";


        public StructureBillReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            prvekVlastnost = vstPrvek;
            Jmeno = (AspeServer.Interface.TISK_TYP_SESTAVY)(int)Servisni.Enums.UZIVATELSKE_SESTAVY.SESTAVA_32;
            this.CisloSestavy = cislo;
        }

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucVykazKonstukcii();
                }
                return _zalozka;
            }

        }

		public override String CisloSestavy{
			get{return _cisloSestavy;}
			set{_cisloSestavy = value;}
		}

		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
				if (_report == null)
				{
					// The report type is read once, because the instance is cached; changing the
					// setting later does not swap the report. The value 1 selects the first
					// layout, 2 the second, and anything else an empty report.
					switch ((int)TabulkaNastaveni.Rows[0]["typ_sestavy"])
					{
						case 1:
							_report = new CR_cz.Modul_03_Stavba.CR_Vykaz_Konstrukcii();
							break;
						case 2:
							_report = new CR_cz.Modul_03_Stavba.CR_Vykaz_Konstrukcii2();
							break;
						default:
							_report = new CR_cz.CR_Prazdny();
							break;
					}
					JmenoDataSetu = "vykaz_konstrukcii";
				}
				return _report;
			}
		}

        /**
        * <summary> Priprava datasetu.</summary>
        */
		public override System.Data.DataSet VytvorDataSet()
		{
			bool Udaje = true;

			DataSet ds1 = null;

			AspeServer.Interface.IPrvek SearchVar = prvekVlastnost;
			// The loop goes by interface type rather than node type and stops at the first
			// ancestor, or the element itself, that is a variant.
			while (! (SearchVar is AspeServer.Interface.IVarianta))
			{
				SearchVar = SearchVar.Parent;
			}
			int _kodRST = ((AspeServer.Interface.IRstrom)(AspeServer.Interface.IVarianta)SearchVar).KodRStrom;

			DataSet tcof = ((AspeServer.Interface.IVarianta)SearchVar).ProvedPrikazVracejiciData(
				"select * from uf_nasledniky("+ _kodRST +",15)");
			
			// An empty descendant list means nothing is printed and null is returned.
			if (tcof.Tables[0].Rows.Count == 0)
			{
				Udaje = false;

			}
			if (Udaje)
			{
			
				object[] DataTisk = new object[6];
				DataTisk[0] = this.prvekVlastnost;
				// The slots follow the positional layout the print call expects; the comments note
				// the meaning of the last two.
				DataTisk[1] = 0; // placeholder aby byl zachovan smysl parametru
				DataTisk[2] = null;
				DataTisk[3] = null;

				DataTisk[4] = 1; //include DescrSD
				DataTisk[5] = 0; //variant is included by default

				// Without settings the server is not called and the method returns null.
				if (TabulkaNastaveni != null)
				{

					ds1 = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, DataTisk);
					ds1.Tables.Add(TabulkaNastaveni);

					DataSet kryciList1;
                    int cisloEtapy;
					string _znacka = "";
                    ds1.Tables["KryciListy"].Columns.Add("skp", typeof(string));

					// For each cover sheet, the stage's classification code and name are joined as
					// "code - name". If only one is present, that one is used. If the lookup does
					// not return exactly one row, an empty string is stored.
					for (int i = 0; i < ds1.Tables["KryciListy"].Rows.Count; i++)
					{
						cisloEtapy = (int)ds1.Tables["KryciListy"].Rows[i]["kod"];
						kryciList1 = ((AspeServer.Interface.IVarianta)SearchVar).ProvedPrikazVracejiciData(
							string.Format("select znacka, nazev from c_cpv where kod = any (select k_cpv from r_etapy_var where kod = {0})", cisloEtapy));
						if (kryciList1 != null && kryciList1.Tables[0].Rows.Count == 1)
						{
							if (kryciList1.Tables[0].Rows[0]["znacka"] != System.DBNull.Value)
							{
								_znacka = kryciList1.Tables[0].Rows[0]["znacka"].ToString().Trim();
							}

							if (kryciList1.Tables[0].Rows[0]["nazev"] != System.DBNull.Value)
							{
								if (_znacka!="")
								{
									_znacka = _znacka   + " - " + kryciList1.Tables[0].Rows[0]["nazev"].ToString().Trim();
								}
								else
								{
									_znacka = kryciList1.Tables[0].Rows[0]["nazev"].ToString().Trim();
								}
							}
						}
						ds1.Tables["KryciListy"].Rows[i]["skp"] = _znacka.ToString().Trim();
						// Reset per row so one stage's label never carries over to the next.
						_znacka = "";
						kryciList1 = null;
					}

					PridejVykaz(ds1, "Polozky", "vymera","vykaz", false, true);
					DataTable SplitPol = ds1.Tables["Polozky"].Clone();
					SplitPol.TableName = "NavazujiciPol";

					// VYKAZ KONSTRUKCII - ideme explicitne iba na navazujuce polozky, kmenove nepotrebujeme
					ds1.Tables["Polozky"].Columns.Add("smazat", typeof(string));
					DataRow[] thisParent;
					// A follow-up is moved only when exactly one parent row exists and that
					// parent's `typ_skupina` is set and non-zero; other follow-ups stay in
					// "Polozky".
					foreach (DataRow dr in ds1.Tables["Polozky"].Rows)
					{
						if (dr["k_predch"] != System.DBNull.Value)
						{
							thisParent = ds1.Tables["Polozky"].Select(string.Format("kod = {0}", dr["k_predch"]));
							if (thisParent.Length == 1 && thisParent[0]["typ_skupina"] != System.DBNull.Value && (byte)thisParent[0]["typ_skupina"] != 0)
							{ 
								//only child with valid master...
								SplitPol.ImportRow(dr);
								dr["smazat"] = "true";
							}
						}
					}
					// Marked rows are removed in a second pass because the first pass is still
					// enumerating the table.
					foreach (DataRow dr in ds1.Tables["Polozky"].Rows)
					{
						if (dr["smazat"] != System.DBNull.Value)
						{
							dr.Delete();
						}
					}
					// Merging adds the moved rows to the dataset as their own "NavazujiciPol"
					// table.
					ds1.Merge(SplitPol);
				}
            }
			UpdateReportObjectsLocalization();
			return ds1;
		}
    }
}

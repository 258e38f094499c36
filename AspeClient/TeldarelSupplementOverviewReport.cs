/*
 * Builds the data set for a supplement overview report and renders it on an empty Crystal
 * template. VytvorDataSet moves the element up to its variant and packs ten query parameters,
 * mostly from the first settings row with fixed defaults for DBNull. It calls
 * ModulASPESpravce.Tisk and appends the settings table to the result. A message is shown and null
 * returned when there are no settings or no rows.
 */
using System.Data;
using System.Windows.Forms;
using AspeClient.CR_cz;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;

using AspeClient;
using AspeClient.Tools;
using AspeSdilene.Enums;
using System;

namespace AspeClient
{
	class TeldarelSupplementOverviewReport : ReportBase
	{
		/// <summary>
		/// Backing store for the CisloSestavy override, which starts as an empty string.
		/// </summary>
		private string _cisloSestavy = "";

		public TeldarelSupplementOverviewReport(string cislo, IPrvek vstPrvek)
		{
			Jmeno = TISK_TYP_SESTAVY.tsPrehledDodatkuTELDAREL;
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		/// <summary>
		/// získává odkaz na záložku nastavení sestavy
		/// </summary>
		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new ucPrehledDodatkuTELDAREL(); 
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
					_report = new CR_Prazdny();
					// The data set name is assigned only when the template is first created.
					JmenoDataSetu = "PrehledDodatkuTELDAREL";
				}
				return _report;
			}

		}

		public override string CisloSestavy
		{
			get{return _cisloSestavy;}
			set { _cisloSestavy = value; }
		}


		/// <summary>
		/// vytváří dataset
		/// </summary>
		public override DataSet VytvorDataSet()
		{
            DataSet ds = null;

            // Parameter positions: 0 is the variant element and 1 its kod. Positions 2 to 9 are
            // settings values (sorting, composition, VAT, currency, contractor, customer, all
            // objects, print scope). Position 1 stays null when kod is DBNull.
            object[] par = new object[10];

			if (TabulkaNastaveni != null)
			{
                //získání variant
                while (prvekVlastnost.TypPrvku != TYP_UZLU.Varianta)
                {
                    prvekVlastnost = prvekVlastnost.Parent;
                }

                par[0] = prvekVlastnost;

				DataSet dsVarianta = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.Varianta).VratVlastnosti(new string[] { "kod" });
				if (dsVarianta.Tables[0].Rows[0]["kod"] != System.DBNull.Value)
					par[1] = dsVarianta.Tables[0].Rows[0]["kod"];

				//vlastnosti z nastaveni
                if (TabulkaNastaveni.Rows[0]["Trideni"] != System.DBNull.Value)
                {
                    // Direct casts need the column values to be boxed int or bool exactly.
                    // Tisk_s_dph and Tisk_v_mene go through Convert instead, so the text "true"
                    // becomes true.
                    par[2] = (int)TabulkaNastaveni.Rows[0]["Trideni"];
                }
                else
                {
                    par[2] = 0;
                }

				if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != System.DBNull.Value)
				{
					par[3] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
				}
				else
				{
					par[3] = 0;
				}

				if (TabulkaNastaveni.Rows[0]["Tisk_s_dph"] != System.DBNull.Value)
				{
					par[4] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Tisk_s_dph"]);
				}
				else
				{
					par[4] = false;
				}

				if (TabulkaNastaveni.Rows[0]["Tisk_v_mene"] != System.DBNull.Value)
				{
					par[5] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Tisk_v_mene"]);
				}
				else
				{
					par[5] = false;
				}

				if (TabulkaNastaveni.Rows[0]["Tisk_zhotovitel"] != System.DBNull.Value)
				{
					par[6] = (int)TabulkaNastaveni.Rows[0]["Tisk_zhotovitel"];
				}
				else
				{
					par[6] = 0;
				}

				if (TabulkaNastaveni.Rows[0]["Tisk_objednatel"] != System.DBNull.Value)
				{
					par[7] = (int)TabulkaNastaveni.Rows[0]["Tisk_objednatel"];
				}
				else
				{
					par[7] = 0;
				}

				if (TabulkaNastaveni.Rows[0]["Tiskonout_vsechny_OBJ"] != System.DBNull.Value)
				{
					par[8] = (bool)TabulkaNastaveni.Rows[0]["Tiskonout_vsechny_OBJ"];
				}
				else
				{
					par[8] = 0;
				}

				if (TabulkaNastaveni.Rows[0]["Tisknout_za"] != System.DBNull.Value)
				{
					par[9] = (int)TabulkaNastaveni.Rows[0]["Tisknout_za"];
				}
				else
				{
					// Print scope defaults to 1, while the other settings default to 0 or false.
					par[9] = 1;
				}

                ds = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsPrehledDodatkuTELDAREL, par);

				// Needs at least one result table. The settings table is appended to the result,
				// and Add throws if that table already belongs to another DataSet.
				if (TabulkaNastaveni != null && ds != null && ds.Tables[0].Rows.Count > 0)
				{
					ds.Tables.Add(TabulkaNastaveni);
					// AcceptChanges marks every row unchanged.
					ds.AcceptChanges();
					return ds;
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strSestavaNeobsahujeData"));
					ds = null;
					return ds;
				}
			}
			// Reached only when TabulkaNastaveni is null; ds is still null here.
			MessageBox.Show(StringResource.GetString("strSestavaNeobsahujeData"));
			return ds;

        }
	}
}

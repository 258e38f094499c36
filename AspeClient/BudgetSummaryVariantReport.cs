/*
 * Builds the data for the variant budget summary print, treating the chosen node itself as the
 * variant. Onto the variant's summary data it adds the settings table, the front page header, a
 * one-table Investor lookup, a Parametry table with the Renvevo text flag, and a Varianta table
 * holding the job's rates and count. Report creates the template and sets JmenoDataSetu together
 * on first read, and the settings tab is created once and reused.
 */
namespace AspeClient {
	using System;
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene.Enums;
	using System.Data.SqlClient;
	using AspeServer.Interface;
	using Tools;
	using zalozkaParametry;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Summary description for BudgetSummaryVariantReport.
	/// </summary>
	internal class BudgetSummaryVariantReport : ReportBase {

		/// <summary>
		/// Stores the report type, the node (which VytvorDataSet casts straight to IVarianta) and
		/// the report number.
		/// </summary>
		public BudgetSummaryVariantReport( string cislo, IPrvek vstPrvek) {

			Jmeno=TISK_TYP_SESTAVY.SOUHRN_ROZPOCTU_VARIANTA;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;

		}

		public override Control ZalozkaNastaveniSestavy {
			get {
				if (_zalozka == null) {
					// The variant summary has its own settings control, created on the first read
					// and reused afterwards.
					_zalozka = new ucSouhrnyRozpocetVarianta();
				}
				return _zalozka;
			}
		}

		public override ReportClass Report {
			get {
				if (_report == null) {
					_report = new CR_cz.Modul_01_ASPE.CR_SouhrRozpVar2();
					JmenoDataSetu = "souhrnny_rozpocet";
				}
				return _report;
			}
		}

		public override DataSet VytvorDataSet() {
			// naplni dataset daty pro  report
			DataSet data = ((IVarianta)prvekVlastnost).Tisk_SR( prvekVlastnost);

			// The settings table is added directly and then belongs to this DataSet.
			if (TabulkaNastaveni != null) {
				data.Tables.Add(TabulkaNastaveni);
			}
			DataSet hlavicka;
			
			// natahne udaje o firme
			hlavicka = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.UVODNI_STRANA);
			data.Merge(hlavicka);
		
			// The subqueries go from the variant's KodVety to its job, then to the job's
			// k_investor, then to that partner's znacka and nazev.
			DataSet investor = ( (IVarianta) prvekVlastnost ).ProvedPrikazVracejiciData(string.Format("select znacka, nazev from c_partneri where kod = any (select k_investor from r_zakazky where kod = any( select k_zakazka from r_zakazky_var where kod = {0}))",((IVarianta)prvekVlastnost).KodVety)) ;
			// Only a single result table is used; with exactly one row its text is trimmed and
			// DBNull becomes an empty string, so the template gets no nulls.
			if ( investor != null && investor.Tables.Count == 1 ) {
				if ( investor.Tables[0].Rows.Count == 1 ) {

					if ( investor.Tables[0].Rows[0]["znacka"] != DBNull.Value ) {
						investor.Tables[0].Rows[0]["znacka"] = investor.Tables[0].Rows[0]["znacka"].ToString().Trim();
					}
					else {
						investor.Tables[0].Rows[0]["znacka"] = "";
					}

					if ( investor.Tables[0].Rows[0]["nazev"] != DBNull.Value ) {
						investor.Tables[0].Rows[0]["nazev"] = investor.Tables[0].Rows[0]["nazev"].ToString().Trim();
					}
					else {
						investor.Tables[0].Rows[0]["nazev"] = "";
					}

					// Renamed before the merge so it lands in data under the name Investor.
					investor.Tables[0].TableName = "Investor";
					data.Merge(investor);
				}
				// pokud nebyl nalezen prave jeden investor, doplni se radek s prazdnymi hodnotami
				else {
					// With zero rows this yields one empty row; with several, the found rows stay
					// and an empty row is appended after them.
					DataRow dr = investor.Tables[0].NewRow();
					dr["znacka"] = "";
					dr["nazev"] = "";
					investor.Tables[0].Rows.Add(dr);
					investor.Tables[0].TableName = "Investor";
					data.Merge(investor);
				}
				
			}



			// Renvevo is a text column. A table made here gets "False", but an existing Parametry
			// table gets the new column empty until Renvevo sets "True".
			if (data.Tables.Contains("Parametry")) {
				// Rows[0] below needs an existing Parametry table to have at least one row.
				data.Tables["Parametry"].Columns.Add("Renvevo", Type.GetType("System.String"));

			}
			else {
				DataTable tabulka = new DataTable("Parametry");

				tabulka.TableName=("Parametry");
				tabulka.Columns.Add("Renvevo", Type.GetType("System.String"));

				DataRow row;
				row = tabulka.NewRow();
				row["Renvevo"] = "False";
				tabulka.Rows.Add(row);

				tabulka.AcceptChanges();

				data.Merge(tabulka);
			}



			// Both branches above leave a Parametry table, so only the Renvevo setting decides
			// here.
			if (SdileneObjekty.ModulASPESpravce.Renvevo && data.Tables.Contains("Parametry")) {
				data.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
			}


			// ziskani poctu Des.Celku pro vypocet finančni režie
			DataSet pomoc;
			string SQLpomocna="";
			IPrvek vprvek1;
			vprvek1 = prvekVlastnost;
			// When the node is itself a variant, the loop stops at once.
			while (!(vprvek1 is IVarianta))
				vprvek1 = vprvek1.Parent;

			// Returns the job's sazba1 to sazba3 and pocet_des_celk_oc_pr for this variant; the
			// first result table is then renamed Varianta before merging.
			SQLpomocna="SELECT\tdistinct z.sazba1, z.sazba2,z.sazba3, z.pocet_des_celk_oc_pr FROM dbo.uv__r_zakazky_var v INNER JOIN dbo.uv__r_zakazky z ON (v.k_zakazka=z.kod) where v.kod =" + ((IVarianta)vprvek1).KodVety.ToString();
			pomoc = ((IVarianta)vprvek1).ProvedPrikazVracejiciData(SQLpomocna);
			
			pomoc.Tables[0].TableName = "Varianta";
			data.Merge(pomoc);

			UpdateReportObjectsLocalization();
			return data;
		}
	}
}

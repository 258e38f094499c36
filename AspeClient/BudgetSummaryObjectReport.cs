/*
 * Builds the data for the object-level budget summary print. VytvorDataSet climbs from the chosen
 * node to its VARIANTA ancestor and asks that variant for the summary data. It then adds the
 * settings table, a Parametry table carrying the Renvevo text flag, and the header data of the
 * front page print. Report creates the template and sets the dataset name together on first read.
 * When Renvevo is on, the job's print number goes into a formula field, and reading Report for
 * that creates the template if it does not exist yet.
 */
namespace AspeClient {
	using System;
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene.Enums;
	using System.Data.SqlClient;
	using AspeServer.Interface;
	using Tools;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Summary description for BudgetSummaryObjectReport.
	/// </summary>
	internal class BudgetSummaryObjectReport : ReportBase {
		/// <summary>
		/// Konstructor
		/// </summary>
		/// <param name="cislo">Cislo sestavy</param>
		/// <param name="vstPrvek">Aktualni prvek</param>
		public BudgetSummaryObjectReport( string cislo, IPrvek vstPrvek) {
			// Jmeno selects the report type, prvekVlastnost is the node every later member reads,
			// and CisloSestavy is handed to the settings tab.
			Jmeno=TISK_TYP_SESTAVY.SOUHRN_ROZPOCTU_OBJEKT;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;
		}

		/// <summary>
		/// Nastavení kontrolu pro nastavení sestavy (seznam parametrů)
		/// </summary>
		public override Control ZalozkaNastaveniSestavy {
			get {
				// Created on the first read; every later read returns the same instance.
				if (_zalozka == null) {
					_zalozka = new ucPrazdne(CisloSestavy);
				}
				return _zalozka;
			}
		}

		/// <summary>
		/// Nastavení reportu
		/// </summary>
		public override ReportClass Report {
			get {
				if (_report == null) {
					_report = new CR_cz.Modul_03_Stavba.CR_SouhrRozpObjekt2();
					// JmenoDataSetu is set only here, alongside the template, so it stays unset
					// until Report is first read.
					JmenoDataSetu = "souhrnny_rozpocet_objekt";
				}
				return _report;
			}
		}

		/// <summary>
		/// Metoda pro naplnení DS
		/// </summary>
		public override DataSet VytvorDataSet() {
			// naplni dataset daty pro  report
			
			DataSet data;
			// The loop climbs Parent until it reaches the VARIANTA node, but Tisk_SR still
			// receives the originally chosen node as its argument.
			if (prvekVlastnost.TypPrvku != TYP_UZLU.VARIANTA) {
				IPrvek varianta;
				varianta = prvekVlastnost;
				while (varianta.TypPrvku != TYP_UZLU.VARIANTA) {
					varianta = varianta.Parent;
				}
				data = ((IVarianta)varianta).Tisk_SR(prvekVlastnost);
			}
			else
			{
				data = ( (IVarianta)prvekVlastnost ).Tisk_SR( prvekVlastnost);
			}

			// The settings table is added as is rather than copied, so it now belongs to this
			// DataSet.
			if (TabulkaNastaveni != null) {
				data.Tables.Add(TabulkaNastaveni);
			}
			// Renvevo is text for the template; only a newly made Parametry row starts as
			// "False".
			if (data.Tables.Contains("Parametry")) {
				data.Tables["Parametry"].Columns.Add("Renvevo", Type.GetType("System.String"));
			}
			else {
				DataTable tabulka = new DataTable("Parametry");

				tabulka.TableName=("Parametry");
				tabulka.Columns.Add("Renvevo", Type.GetType("System.String"));


				DataRow dr;
				dr = tabulka.NewRow();
				dr["Renvevo"] = "False";
				tabulka.Rows.Add(dr);

				// AcceptChanges before Merge makes the "False" row arrive as Unchanged.
				tabulka.AcceptChanges();

				data.Merge(tabulka);
			}

			// The Contains test holds by now, since both branches above leave a Parametry table;
			// Rows[0] needs that table to have a row.
			if (SdileneObjekty.ModulASPESpravce.Renvevo && data.Tables.Contains("Parametry")) {
				data.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
			}

			DataSet hlavicka;
			// Merge combines header tables whose names already exist and adds the rest.
			hlavicka = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.UVODNI_STRANA);
			data.Merge(hlavicka);

			if(SdileneObjekty.ModulASPESpravce.Renvevo) {
				IPrvek objekt = prvekVlastnost;

				// Climbs to the ZAKAZKA ancestor, reads its kod and asks the manager for that
				// job's print number.
				while ( objekt.TypPrvku != TYP_UZLU.ZAKAZKA ) {
					objekt = objekt.Parent;
				}

				DataSet ds = objekt.VratVlastnosti(new string [] {"kod"});

				string cislo = SdileneObjekty.ModulASPESpravce.VratZakazku((int) ds.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();

				// The quotes make the value a string literal inside the template formula.
				Report.DataDefinition.FormulaFields["DorrivoCislo"].Text = "\"" + cislo + "\"";
			}

			UpdateReportObjectsLocalization();
			return data;
		}

	}
}

/*
 * Builds the Historie_Cerpani_XLS report from the element it is created for.
 * ZalozkaNastaveniSestavy lazily builds the settings control, and Report lazily picks an empty
 * Crystal report and the dataset name. VytvorDataSet packs row 0 of TabulkaNastaveni into a
 * ten-slot array for the server's Tisk call and appends the settings table to the DataSet that
 * comes back. Report and CisloSestavy read Typ_sestavy from row 0, so TabulkaNastaveni must hold a
 * row before either is used.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeClient.zalozkaParametry;
using AspeClient.zalozkaParametry.Modul_06_Cerpani;
using AspeClient.Tools;

namespace AspeClient
{
	class HistoryCerpaniXlsReport:ReportBase
    {
		/// <summary>
		/// Number prefix stored by the CisloSestavy setter; the getter appends the current
		/// Typ_sestavy value to it.
		/// </summary>
		private String _cisloSestavy = "";

		public HistoryCerpaniXlsReport(String cislo, AspeServer.Interface.IPrvek vstPrvek)
		{
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.Historie_Cerpani_XLS;

			// The element may sit below the variant; VytvorDataSet later overwrites this field
			// with its r_Varianta ancestor.
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
		}

		//////////////////////////////////////////////////////////////////////////////
		//////////////////////                           /////////////////////////////
		//////////////////////   Vlastni metody a funkce   /////////////////////////////
		//////////////////////                           /////////////////////////////
		//////////////////////////////////////////////////////////////////////////////

		#region sestUniwersal Vlastni

		#region ucPrevodDokladSubForm Members

		/// <summary>Vraci zalozku pro dialog.</summary>
		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				// Created once and cached, so repeated reads return the same control bound to the
				// element given at that time.
				if (_zalozka == null)
				{
                    _zalozka = new ucHistorie_Cerpani_XLS(prvekVlastnost);
				}
				return _zalozka;
			}
		}
		/// <summary>Vraci konkretni vytvoreny report zkonvertovany do ReportClass</summary>
		public override ReportClass Report
		{
			get
			{
				if (_report == null)
				{
					// Direct cast, so a DBNull Typ_sestavy throws here, while VytvorDataSet falls
					// back to 1 for the same value.
					Int32 typSestavy = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

					// Podle typu sestavy se rozhodneme co k cemu vybereme
					if (typSestavy == 1)
					{
						_report = new CR_cz.CR_Prazdny();
						JmenoDataSetu = "HistorieCerpaniXLS";
					}
					else
					{
						_report = new CR_cz.CR_Prazdny();
						JmenoDataSetu = "HistorieCerpaniXLS";
					}
				}
				return _report;
			}
		}

		/// <summary>Metoda vraci cislo sestavy v podobe x.y.z kde x je cislo kapitoly - modulu, y je cislo sestavy a z je varianta sestavy.</summary>
		/// <returns></returns>
		public override String CisloSestavy
		{ 
			// Prefix "6.5" with Typ_sestavy 2 yields "6.5.2"; a DBNull type gives a trailing empty
			// part, "6.5.".
			get { return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString(); }
			set { _cisloSestavy = value; }
		}

		/// <summary>Vraci DataSet dle nastaveni</summary>
		/// <returns></returns>
		public override DataSet VytvorDataSet()
		{
			DataSet report;
			Object[] seznamHodnot = new object[10];

			#region priprav seznamHodnot

			if (TabulkaNastaveni != null)
			{
				// The climb replaces the field itself, so later calls start from the variant
				// directly.
				while (prvekVlastnost.TypPrvku != TYP_UZLU.r_Varianta)
					prvekVlastnost = prvekVlastnost.Parent;

				seznamHodnot[0] = prvekVlastnost;

				// Mirrors slot 1's default of 1, so the object-list check below treats a missing
				// type as type 1.
				Int32 intM = 1;
				if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
				{
					seznamHodnot[1] = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
					intM = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
				}
				else
					seznamHodnot[1] = 1;

				DataSet kodZakazky = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.r_Varianta).VratVlastnosti(new string[] { "kod" });

				if (kodZakazky.Tables[0].Rows[0]["kod"] != DBNull.Value)
					seznamHodnot[2] = kodZakazky.Tables[0].Rows[0]["kod"];

				// For type 2 the object list is skipped and slot 3 stays null even when a list is
				// stored.
				if (TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"] != DBNull.Value && intM != 2) 
					seznamHodnot[3] = (Int32[])TabulkaNastaveni.Rows[0]["Seznam_vybranych_OBJEKTU"];



				if (TabulkaNastaveni.Rows[0]["Trideni"] != DBNull.Value)
					seznamHodnot[4] = (Int32)TabulkaNastaveni.Rows[0]["Trideni"];
				else
					seznamHodnot[4] = 0;


				if (TabulkaNastaveni.Rows[0]["Zvyraz_zapor_cerp"] != DBNull.Value)
					seznamHodnot[5] = (Boolean)TabulkaNastaveni.Rows[0]["Zvyraz_zapor_cerp"];
				else
					seznamHodnot[5] = false;


				//RokOd; MesicOd; RokDo; MesicDo
				seznamHodnot[6] = TabulkaNastaveni.Rows[0]["RokOd"];
				seznamHodnot[7] = TabulkaNastaveni.Rows[0]["MesicOd"];

				seznamHodnot[8] = TabulkaNastaveni.Rows[0]["RokDo"];
				seznamHodnot[9] = TabulkaNastaveni.Rows[0]["MesicDo"];

			#endregion

			// Only a non-empty result is accepted; the settings table is appended so the report
			// can read its parameters, then AcceptChanges marks all rows unchanged.
			report = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Historie_Cerpani_XLS, seznamHodnot);//posilame do reportu
                if (TabulkaNastaveni != null && report != null && report.Tables.Count > 0)
				{
					// Pripojeni subsestav
					report.Tables.Add(TabulkaNastaveni);
					report.AcceptChanges();
					return report; //posilame do reportu
				}
				else
				{
					// A null or table-less server result gives null to the caller.
					report = null; return report;
				}
			}
			else
			{
				report = null; return report;
			}
		}

		#endregion
				
		#endregion


	}
}

/*
 * Prints the list of suppliers for a variant. The chosen node is cast straight to IVarianta, and
 * its Tisk_Dodavatele data is joined with the settings table and the front page header. Report
 * creates the template and sets JmenoDataSetu together on first read.
 */
namespace AspeClient {
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene.Enums;
	using System.Data.SqlClient;
	using AspeServer.Interface;
	using Tools;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Summary description for SupplierReport.
	/// </summary>
	internal class SupplierReport : ReportBase {

		/// <summary>
		/// Stores the report type, the node that VytvorDataSet casts to IVarianta, and the report
		/// number.
		/// </summary>
		public SupplierReport( string cislo, IPrvek vstPrvek) {
			Jmeno=TISK_TYP_SESTAVY.SEZNAM_DODAVATELU;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;
		}

		public override Control ZalozkaNastaveniSestavy {
			get {
				if (_zalozka == null) {
					// An empty settings control, created once and reused.
					_zalozka = new ucPrazdne(CisloSestavy);
				}
				return _zalozka;
			}
		}

		public override ReportClass Report {
			get {
				if (_report == null) {

					_report = new CR_cz.Modul_01_ASPE.CR_TiskDOD();
					JmenoDataSetu = "dodavatele_stavby";
				}
				return _report;
			}
		}

		public override DataSet VytvorDataSet() {
			// naplni dataset daty pro  report
			DataSet data = ((IVarianta)prvekVlastnost).Tisk_Dodavatele(prvekVlastnost);
			// The settings table is added as is and then belongs to this DataSet.
			if (TabulkaNastaveni != null) {
				data.Tables.Add(TabulkaNastaveni);
			}

			DataSet hlavicka;
			hlavicka = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.UVODNI_STRANA);
			// Merge combines header tables whose names already exist in data and adds the others.
			data.Merge(hlavicka);

			UpdateReportObjectsLocalization();
			return data;
		}
	}
}

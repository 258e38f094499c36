/*
 * Prints the payslip list. Its settings tab is a ucSeznamyDatovek control created once, its
 * template is CR_VypisMezd, and its data is built by the shared list builder VytvorDataSetSeznam.
 */
namespace AspeClient {
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene.Enums;
	using System.Data.SqlClient;
	using AspeServer.Interface;
	using Tools;
	using SdileneCtrls;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Summary description for PayslipListReport.
	/// </summary>
	internal class PayslipListReport : ReportBase {

		public PayslipListReport( string cislo, IPrvek vstPrvek) {
			Jmeno= TISK_TYP_SESTAVY.SEZNAM_MZD;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;
		}

		public override Control ZalozkaNastaveniSestavy {
			get {
				if (_zalozka == null) {
					// The settings control is created on the first read and reused afterwards.
					_zalozka = new ucSeznamyDatovek(false, null, CisloSestavy);
				}
				return _zalozka;
			}
		}

		public override ReportClass Report {
			get {
				if (_report == null) {
					// Unlike the budget reports, this getter does not set JmenoDataSetu.
					_report = new CR_cz.Modul_05_DZ.CR_VypisMezd();
				}
				return _report;
			}
		}

		/// <summary>
		/// The chosen node is not read here; the shared list helper builds all of the data.
		/// </summary>
		public override DataSet VytvorDataSet() {
			// naplni dataset daty pro  report
			return VytvorDataSetSeznam();
		}
	}
}

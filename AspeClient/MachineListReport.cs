/*
 * Prints the machine list. The settings tab is a ucSeznamyDatovek control created once, the
 * template is CR_VypisStroju, and the data comes from the shared list builder VytvorDataSetSeznam.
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
	/// Summary description for MachineListReport.
	/// </summary>
	internal class MachineListReport : ReportBase {

		public MachineListReport( string cislo, IPrvek vstPrvek) {
			Jmeno= TISK_TYP_SESTAVY.SEZNAM_STROJU;
			prvekVlastnost=vstPrvek;
			CisloSestavy=cislo;
		}

		public override Control ZalozkaNastaveniSestavy {
			get {
				if (_zalozka == null) {
					// The settings control is created on the first read and the same one is
					// returned afterwards.
					_zalozka = new ucSeznamyDatovek(false, null, CisloSestavy);
				}
				return _zalozka;
			}
		}

		public override ReportClass Report {
			get {
				if (_report == null) {
					// Unlike the budget reports, this getter does not set JmenoDataSetu.
					_report = new CR_cz.Modul_05_DZ.CR_VypisStroju();
				}
				return _report;
			}
		}

		/// <summary>
		/// The chosen node is not read here; all data building goes through the shared list helper.
		/// </summary>
		public override DataSet VytvorDataSet() {
			// naplni dataset daty pro  report
			return VytvorDataSetSeznam();
		}
	}
}

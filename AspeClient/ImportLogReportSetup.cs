/*
 * Shows an import log from a data set given at construction, without calling the server; the
 * settings tab is the empty ucPrazdne.
 */
using AspeClient.CR_cz;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	internal class ImportLogReportSetup : ReportBase
	{
		private DataSet ds_imp;

		public ImportLogReportSetup(string cislo, DataSet vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsLOG_ImportPrecerpaniPolozekZP;
			// DataSet.Copy takes both structure and rows, so later edits to the caller's data set
			// do not reach the report. VytvorDataSet returns this same copy on every call.
			this.ds_imp = vstPrvek.Copy();
			this.CisloSestavy = cislo;
		}

		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (this._zalozka == null)
				{
					this._zalozka = new ucPrazdne();
				}
				return this._zalozka;
			}
		}

		public override ReportClass Report
		{
			get
			{
				if (this._report == null)
				{
					this._report = new CR_LogImportuPrecerpaniPolozekZP();
					this.JmenoDataSetu = "import_ZP";
				}
				return this._report;
			}
		}

		public override DataSet VytvorDataSet()
		{
			DataSet dataTisku = this.ds_imp;
			base.UpdateReportObjectsLocalization();
			return dataTisku;
		}
	}
}

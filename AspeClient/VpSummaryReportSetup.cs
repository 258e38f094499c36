using AspeClient.CR_cz.Modul_02_VP;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	/// <summary>
	/// Report setup for the VP summary of a variant.
	/// </summary>
	internal class VpSummaryReportSetup : ReportBase
	{
		public VpSummaryReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsVP_VPsouhrnvarianty;
			this.prvekVlastnost = vstPrvek;
			this.CisloSestavy = cislo;
		}

		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				bool flag = this._zalozka == null;
				if (flag)
				{
					this._zalozka = new ucVpSouhrn(this.prvekVlastnost);
				}
				return this._zalozka;
			}
		}

		public override ReportClass Report
		{
			get
			{
				bool flag = this._report == null;
				if (flag)
				{
					this._report = new CR_VP_Souhrn();
					this.JmenoDataSetu = "VpSouhrn";
				}
				return this._report;
			}
		}

		public override string CisloSestavy
		{
			get
			{
                return this._cisloSestavy;
			}
			set
			{
                this._cisloSestavy = value;
			}
		}

		public override DataSet VytvorDataSet()
		{
			DataSet dataSet = null;
			// Server arguments by position: the utvar, rok and type fields from the settings row.
			object[] array = new object[3];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				DataRow dataRow = this.TabulkaNastaveni.Rows[0];
				array[0] = dataRow["utvar"];
				array[1] = dataRow["rok"];
				array[2] = dataRow["type"];
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsVP_VPsouhrnvarianty, array);
				if (dataSet != null)
				{
					dataSet.Tables.Add(this.TabulkaNastaveni);
					dataSet.AcceptChanges();
				}
			}
			base.UpdateReportObjectsLocalization();
			return dataSet;
		}

		private string _cisloSestavy = "";
	}
}

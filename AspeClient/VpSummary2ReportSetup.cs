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
	/// Report setup for the second VP summary variant. It shares the dataset name "VpSouhrn" with
	/// the first.
	/// </summary>
	internal class VpSummary2ReportSetup : ReportBase
	{
		public VpSummary2ReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsVP_VPsouhrn_uprava2Varianty;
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
					this._zalozka = new ucVpSouhrn2(this.prvekVlastnost);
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
					this._report = new CR_VP_Souhrn2();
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
			object[] array = new object[3];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				DataRow dataRow = this.TabulkaNastaveni.Rows[0];
				array[0] = dataRow["utvar"];
				array[1] = dataRow["rok"];
				array[2] = dataRow["type"];
				// Same three arguments as the first VP summary, but with a different report type
				// code.
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsVP_VPsouhrn_uprava2Varianty, array);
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

using AspeClient.CR_cz.Modul_08_Harmonogram;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	/// <summary>
	/// Report setup for the schedule plan built on the ZP base.
	/// </summary>
	internal class HgmBuildingPlanReportSetup : ReportBase
	{
		public HgmBuildingPlanReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsHGMnaBazeZP;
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
					this._zalozka = new ucHgm_PlanStavby(this.prvekVlastnost);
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
					this._report = new CR_Hgm_Plan_Stavby();
					this.JmenoDataSetu = "HgmPlanStavby";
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
			object[] array = new object[8];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				DataRow dataRow = this.TabulkaNastaveni.Rows[0];
				// Server arguments: the selected element, then seven settings fields in this
				// order.
				array[0] = this.prvekVlastnost;
				array[1] = dataRow["Varianta"];
				array[2] = dataRow["PoObjektech"];
				array[3] = dataRow["Struktura"];
				array[4] = dataRow["Ceny"];
				array[5] = dataRow["Trvani"];
				array[6] = dataRow["Zahajeni"];
				array[7] = dataRow["Dokonceni"];
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsHGMnaBazeZP, array);
				if (dataSet != null)
				{
					dataSet.Tables.Add(this.TabulkaNastaveni);
					dataSet.AcceptChanges();
				}
			}
			base.UpdateReportObjectsLocalization();
			bool flag2 = dataSet != null;
			DataSet result;
			if (flag2)
			{
				// The result counts as a report only when the "data" table exists and has rows.
				// Otherwise the method returns null even though the server returned a dataset.
				bool flag3 = dataSet.Tables.Contains("data") && dataSet.Tables["data"].Rows.Count > 0;
				if (flag3)
				{
					result = dataSet;
					return result;
				}
			}
			result = null;
			return result;
		}

		private string _cisloSestavy = "";
	}
}

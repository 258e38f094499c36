/*
 * Builds the data set for the schedule plan print. VytvorDataSet forwards prvekVlastnost and seven
 * cells from the first row of TabulkaNastaveni to ModulASPESpravce.Tisk and appends
 * TabulkaNastaveni to the result. It returns the data only when the result holds a non-empty data
 * table.
 */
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
				if (this._zalozka == null)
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
				if (this._report == null)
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
			object[] parametry = new object[8];
			if (this.TabulkaNastaveni != null)
			{
				DataRow radekNastaveni = this.TabulkaNastaveni.Rows[0];
				parametry[0] = this.prvekVlastnost;
				// Slots 1 to 7 take the raw cell values, so DBNull passes through unconverted.
				parametry[1] = radekNastaveni["Varianta"];
				parametry[2] = radekNastaveni["PoObjektech"];
				parametry[3] = radekNastaveni["Struktura"];
				parametry[4] = radekNastaveni["Ceny"];
				parametry[5] = radekNastaveni["Trvani"];
				parametry[6] = radekNastaveni["Zahajeni"];
				parametry[7] = radekNastaveni["Dokonceni"];
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsHGMnaBazeZP, parametry);
				if (dataSet != null)
				{
					dataSet.Tables.Add(this.TabulkaNastaveni);
					dataSet.AcceptChanges();
				}
			}
			// Localization runs even when no data is returned.
			base.UpdateReportObjectsLocalization();
			DataSet result;
			if (dataSet != null)
			{
				// Example: a result without a data table, or with one holding zero rows, gives
				// null, the same as when TabulkaNastaveni is null or Tisk returns null.
				if (dataSet.Tables.Contains("data") && dataSet.Tables["data"].Rows.Count > 0)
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

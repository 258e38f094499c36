using AspeClient.CR_cz.Modul_10_Controlling;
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
	/// Report setup for the per-building controlling budget. The element must be an IVarianta whose
	/// parent is an IZakazka.
	/// </summary>
	internal class ControllingPerBuildingReportSetup : ReportBase
	{
		public ControllingPerBuildingReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsCTRL_RozpocetZaStavbu;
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
					this._zalozka = new ucPrazdne();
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
					this._report = new CR_CTRL_ZaStavbu();
					this.JmenoDataSetu = "CTRL_ZA_STAVBU";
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
			// Arguments: the variant's record code and today's date, presumably as the reference
			// date for the budget.
			object[] array = new object[2];
			array[0] = (this.prvekVlastnost as IVarianta).KodVety;
			array[1] = DateTime.Today;
			dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCTRL_RozpocetZaStavbu, array);
			if (dataSet != null)
			{
				this.pridejVarAZak(ref dataSet);
				dataSet.AcceptChanges();
			}
			base.UpdateReportObjectsLocalization();
			return dataSet;
		}

		/// <summary>
		/// Adds a single-row table "nazvy" holding the tree captions of the variant and of its
		/// contract, for the report header.
		/// </summary>
		private void pridejVarAZak(ref DataSet ds)
		{
			DataTable dataTable = new DataTable("nazvy");
			dataTable.Columns.Add(new DataColumn("zak"));
			dataTable.Columns.Add(new DataColumn("var"));
			DataRow dataRow = dataTable.NewRow();
			dataRow["var"] = (this.prvekVlastnost as IVarianta).VratPopisDoStromu();
			dataRow["zak"] = (this.prvekVlastnost.Parent as IZakazka).VratPopisDoStromu();
			dataTable.Rows.Add(dataRow);
			ds.Tables.Add(dataTable);
		}
	}
}

/*
 * Supplies the shared report base with the second VP summary layout, an options tab built around
 * the selected element, and the data. VytvorDataSet passes the utvar, rok and type fields of the
 * first settings row to the server, then appends the settings table to the returned dataset. The
 * settings row must therefore exist before it runs.
 */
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
				if (this._zalozka == null)
				{
					// The tab is built once, with the element given at construction.
					this._zalozka = new ucVpSouhrn2(this.prvekVlastnost);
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
			DataSet dataTisku = null;
			object[] parametryTisku = new object[3];
			if (this.TabulkaNastaveni != null)
			{
				DataRow radekNastaveni = this.TabulkaNastaveni.Rows[0];
				parametryTisku[0] = radekNastaveni["utvar"];
				parametryTisku[1] = radekNastaveni["rok"];
				parametryTisku[2] = radekNastaveni["type"];
				// Same three arguments as the first VP summary, but with a different report type
				// code.
				dataTisku = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsVP_VPsouhrn_uprava2Varianty, parametryTisku);
				if (dataTisku != null)
				{
					// A DataTable can belong to only one DataSet, so each call expects a settings
					// table that is not yet attached to another dataset.
					dataTisku.Tables.Add(this.TabulkaNastaveni);
					dataTisku.AcceptChanges();
				}
			}
			base.UpdateReportObjectsLocalization();
			// This is null when there are no settings or the server returned no data, and
			// localisation has still run by then.
			return dataTisku;
		}

		private string _cisloSestavy = "";
	}
}

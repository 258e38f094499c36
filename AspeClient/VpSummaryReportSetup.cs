/*
 * Supplies the shared report base with the VP summary layout, an options tab for the selected
 * element, and the data fetched from the server. Report must be read once so that the dataset name
 * "VpSouhrn" is set. VytvorDataSet sends three fields of the first settings row, appends the
 * settings table to the result and accepts all changes.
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
				if (this._zalozka == null)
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
				if (this._report == null)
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
			DataSet dataTisku = null;
			// Server arguments by position: the utvar, rok and type fields from the settings row.
			object[] parametryTisku = new object[3];
			if (this.TabulkaNastaveni != null)
			{
				DataRow radekNastaveni = this.TabulkaNastaveni.Rows[0];
				parametryTisku[0] = radekNastaveni["utvar"];
				parametryTisku[1] = radekNastaveni["rok"];
				parametryTisku[2] = radekNastaveni["type"];
				dataTisku = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsVP_VPsouhrnvarianty, parametryTisku);
				// On a null result the settings table is left detached and the method returns
				// null.
				if (dataTisku != null)
				{
					dataTisku.Tables.Add(this.TabulkaNastaveni);
					// Accepting changes after the append marks the settings rows unchanged as well
					// as the server rows.
					dataTisku.AcceptChanges();
				}
			}
			base.UpdateReportObjectsLocalization();
			return dataTisku;
		}

		private string _cisloSestavy = "";
	}
}

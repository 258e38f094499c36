using AspeClient.CR_cz.Modul_07_Fakturace;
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
	/// Report setup for the TORLADOR/CDS conformity declaration.
	/// </summary>
	internal class TorladorCdsConformityReportSetup : ReportBase
	{
		public TorladorCdsConformityReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsSoupisProhlVariantyTORLADOR_CDS;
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
					this._zalozka = new ucProhlaseniTORLADOR_CDS();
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
					this._report = new CR_ProhlaseniOShodeTORLADOR_CDS();
					this.JmenoDataSetu = "PROHLASENI_O_SHODE_TORLADOR_CDS";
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
			object[] array = new object[1];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				// The TiskFaktur setting is the only argument sent to the server.
				array[0] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskFaktur"]);
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsSoupisProhlVariantyTORLADOR_CDS, array);
				this.TabulkaNastaveni.TableName = "Parametry";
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

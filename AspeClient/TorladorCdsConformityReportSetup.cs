/*
 * Supplies the shared report base with the TORLADOR/CDS conformity layout, its options tab and its
 * data. Report builds the layout once and names the dataset. VytvorDataSet reads one flag from the
 * first settings row, fetches the server data and appends the settings table to it under the name
 * "Parametry".
 */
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
				if (this._zalozka == null)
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
				if (this._report == null)
				{
					// The layout is created on the first read only. The dataset name is set at the
					// same moment, so it stays unset until Report has been read.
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
			DataSet dataTisku = null;
			object[] parametryTisku = new object[1];
			if (this.TabulkaNastaveni != null)
			{
				// The TiskFaktur setting is the only argument sent to the server.
				parametryTisku[0] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskFaktur"]);
				dataTisku = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsSoupisProhlVariantyTORLADOR_CDS, parametryTisku);
				// The table is renamed even when the server returned nothing, and every holder of
				// this settings table sees the new name.
				this.TabulkaNastaveni.TableName = "Parametry";
				if (dataTisku != null)
				{
					dataTisku.Tables.Add(this.TabulkaNastaveni);
					dataTisku.AcceptChanges();
				}
			}
			base.UpdateReportObjectsLocalization();
			return dataTisku;
		}

		private string _cisloSestavy = "";
	}
}

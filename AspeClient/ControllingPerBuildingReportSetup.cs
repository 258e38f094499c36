/*
 * Builds the data set for the per-building controlling budget. The settings tab is the empty
 * ucPrazdne, and TabulkaNastaveni is not used. VytvorDataSet sends the variant's KodVety and
 * today's date to ModulASPESpravce.Tisk, then pridejVarAZak appends a one-row names table.
 */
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
			DataSet dataTisku = null;
			object[] parametryTisku = new object[2];
			// prvekVlastnost must be an IVarianta. For any other node the as-cast yields null and
			// reading KodVety throws NullReferenceException.
			parametryTisku[0] = (this.prvekVlastnost as IVarianta).KodVety;
			// DateTime.Today gives the current date with zero time, taken when the data is built.
			parametryTisku[1] = DateTime.Today;
			dataTisku = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCTRL_RozpocetZaStavbu, parametryTisku);
			if (dataTisku != null)
			{
				this.pridejVarAZak(ref dataTisku);
				dataTisku.AcceptChanges();
			}
			base.UpdateReportObjectsLocalization();
			return dataTisku;
		}

		/// <summary>
		/// Adds table nazvy with string columns zak and var, holding the tree descriptions of the
		/// parent and of the variant. The parent must be an IZakazka.
		/// </summary>
		private void pridejVarAZak(ref DataSet ds)
		{
			DataTable tabulkaNazvu = new DataTable("nazvy");
			tabulkaNazvu.Columns.Add(new DataColumn("zak"));
			tabulkaNazvu.Columns.Add(new DataColumn("var"));
			DataRow radekNazvu = tabulkaNazvu.NewRow();
			radekNazvu["var"] = (this.prvekVlastnost as IVarianta).VratPopisDoStromu();
			radekNazvu["zak"] = (this.prvekVlastnost.Parent as IZakazka).VratPopisDoStromu();
			tabulkaNazvu.Rows.Add(radekNazvu);
			ds.Tables.Add(tabulkaNazvu);
		}
	}
}

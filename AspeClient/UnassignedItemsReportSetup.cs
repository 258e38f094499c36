/*
 * Builds the data set for the PolozkyMimoNO report. VytvorDataSet sends the variant's KodRStrom
 * and the tridit cell to ModulASPESpravce.Tisk, then renames TabulkaNastaveni to Parametry. It
 * adds three columns filled from the variant and its parent IZakazka and appends that table to the
 * result.
 */
using AspeClient.CR_cz.Modul_03_Stavba;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	internal class UnassignedItemsReportSetup : ReportBase
	{
		public UnassignedItemsReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsSTAVBA_PolozkyVariantymimoNO;
			this.prvekVlastnost = vstPrvek;
			this.CisloSestavy = cislo;
		}

		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (this._zalozka == null)
				{
					this._zalozka = new ucPolozkyMimoNO();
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
					this._report = new PolozkyMimoNO();
					this.JmenoDataSetu = "SEZNAM_POLOZEK_VARIANTY_NEZARAZENYCH_DO_NO";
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
			object[] parametry = new object[2];
			if (this.TabulkaNastaveni != null)
			{
				// prvekVlastnost must be an IVarianta and its parent an IZakazka; these direct
				// casts throw InvalidCastException for other types.
				parametry[0] = ((IVarianta)this.prvekVlastnost).KodRStrom;
				parametry[1] = this.TabulkaNastaveni.Rows[0]["tridit"];
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsSTAVBA_PolozkyVariantymimoNO, parametry);
				this.TabulkaNastaveni.TableName = "Parametry";
				this.TabulkaNastaveni.Columns.Add("znackanazevvar", typeof(string));
				this.TabulkaNastaveni.Columns.Add("znackanazevzak", typeof(string));
				this.TabulkaNastaveni.Columns.Add("typ_obj", typeof(int));
				// Example: znacka "V1 " and nazev "Main" give "V1 - Main"; the IZakazka value is
				// built the same way.
				this.TabulkaNastaveni.Rows[0]["znackanazevvar"] = ((IVarianta)this.prvekVlastnost).VratVlastnost("znacka").ToString().Trim() + " - " + ((IVarianta)this.prvekVlastnost).VratVlastnost("nazev").ToString().Trim();
				this.TabulkaNastaveni.Rows[0]["typ_obj"] = Convert.ToInt32(((IZakazka)this.prvekVlastnost.Parent).VratVlastnost("typ_struktury_obj"));
				this.TabulkaNastaveni.Rows[0]["znackanazevzak"] = ((IZakazka)this.prvekVlastnost.Parent).VratVlastnost("znacka").ToString().Trim() + " - " + ((IZakazka)this.prvekVlastnost.Parent).VratVlastnost("nazev").ToString().Trim();
				// The columns and values are added even when Tisk returns null. In that case the
				// table is not appended and null is returned.
				if (dataSet != null)
				{
					dataSet.Tables.Add(this.TabulkaNastaveni);
				}
			}
			base.UpdateReportObjectsLocalization();
			return dataSet;
		}

		private string _cisloSestavy = "";
	}
}

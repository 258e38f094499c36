/*
 * Builds the data set for the monthly valorization of a variant. Report picks one of six report
 * classes from Typ_sestavy and raditABC. VytvorDataSet forwards seven cells of the first row of
 * TabulkaNastaveni to ModulASPESpravce.Tisk. It then adds a prohlaseni column to TabulkaNastaveni,
 * fills it by a query on the variant, and appends the table to the result.
 */
using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	internal class MonthlyValorizationReportSetup : ReportBase
	{
		public MonthlyValorizationReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsCERPANI_CerpaniMesicniValorizaceVarianty;
			this.prvekVlastnost = vstPrvek;
			this.CisloSestavy = cislo;
		}

		public override Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (this._zalozka == null)
				{
					this._zalozka = new ucCerpaniValorizace(this.prvekVlastnost);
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
					int typ = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
					// raditABC matters only for types 1 and 2. A type outside 1 to 4 leaves
					// _report null, so the switch runs again on the next read, while JmenoDataSetu
					// is set either way.
					bool raditABC = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["raditABC"]);
					switch (typ)
					{
					case 1:
						if (raditABC)
						{
							this._report = new CR_Cerpani_Mesicni_Valorizace_MTS();
						}
						else
						{
							this._report = new CR_Cerpani_Mesicni_Valorizace();
						}
						break;
					case 2:
						if (raditABC)
						{
							this._report = new CR_Cerpani_Mesicni_ValorizaceRek_MTS();
						}
						else
						{
							this._report = new CR_Cerpani_Mesicni_ValorizaceRek();
						}
						break;
					case 3:
						this._report = new CR_RekapitulaceValorizace();
						break;
					case 4:
						this._report = new CR_RekapitulaceValorizaceMTS();
						break;
					}
					this.JmenoDataSetu = "MesicniValorizace";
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
			object[] parametry = new object[7];
			if (this.TabulkaNastaveni != null)
			{
				DataRow radekNastaveni = this.TabulkaNastaveni.Rows[0];
				parametry[0] = radekNastaveni["kodVZP"];
				parametry[1] = radekNastaveni["kodVar"];
				parametry[2] = radekNastaveni["datum_od"];
				parametry[3] = radekNastaveni["datum_do"];
				parametry[4] = radekNastaveni["Typ_sestavy"];
				parametry[5] = radekNastaveni["tisknout_spravce"];
				parametry[6] = radekNastaveni["rozlisovatOBJ"];
				dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_CerpaniMesicniValorizaceVarianty, parametry);
				if (dataSet != null)
				{
					// The column goes onto TabulkaNastaveni itself. A repeated name makes
					// Columns.Add throw DuplicateNameException, so the table must not already hold
					// prohlaseni.
					this.TabulkaNastaveni.Columns.Add("prohlaseni", typeof(string));
					// Both branches run the same query, and only the node that supplies KodVety
					// differs: here it is the nearest Varianta ancestor, below it is
					// prvekVlastnost itself.
					if (this.prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
					{
						IPrvek prvek = this.prvekVlastnost;
						while (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
						{
							prvek = prvek.Parent;
						}
						// isnull takes the variant's zp_prohlaseni and falls back to the g_param
						// value when it is NULL; the value from the first row is trimmed.
						this.TabulkaNastaveni.Rows[0]["prohlaseni"] = ((IVarianta)prvek).ProvedPrikazVracejiciData("select isnull(v.zp_prohlaseni,g.zp_prohlaseni) as zp_prohlaseni from g_param g, r_zakazky_var v where v.kod = " + ((IVarianta)prvek).KodVety).Tables[0].Rows[0]["zp_prohlaseni"].ToString().Trim();
					}
					else
					{
						this.TabulkaNastaveni.Rows[0]["prohlaseni"] = ((IVarianta)this.prvekVlastnost).ProvedPrikazVracejiciData("select isnull(v.zp_prohlaseni,g.zp_prohlaseni) as zp_prohlaseni from g_param g, r_zakazky_var v where v.kod = " + ((IVarianta)this.prvekVlastnost).KodVety).Tables[0].Rows[0]["zp_prohlaseni"].ToString().Trim();
					}
					// The table is appended only after prohlaseni is set, and only when Tisk
					// returned data.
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

using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	/// <summary>
	/// Report setup for the building summary by objects.
	/// </summary>
	internal class BuildingSummaryByObjectsReportSetup : ReportBase
	{
		public BuildingSummaryByObjectsReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsCERPANI_RekapitulaceStavbyPoObjektech;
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
					this._zalozka = new ucRekapitulace_Stavby_po_objektech();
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
					// Only report types 1 and 2 have a layout. For any other type Report stays
					// null.
					int num = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
					bool flag2 = num == 1 || num == 2;
					if (flag2)
					{
						this._report = new CR_Rekapitulace_Stavby_po_objektech();
						this.JmenoDataSetu = "REKAPITULACE_STAVBY_PO_OBJEKTECH";
					}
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
			// The array has 13 slots, but only the first four are filled. The rest are passed as
			// null.
			object[] array = new object[13];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				IPrvek prvek = this.prvekVlastnost;
				// Find the enclosing variant, whose record code is passed as the second argument.
				while (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
				{
					prvek = prvek.Parent;
				}
				int num = ((IVarianta)prvek).KodVety;
				int num2 = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
				array[0] = this.prvekVlastnost;
				array[1] = num;
				array[2] = num2;
				array[3] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["tisk_s_DPH"]);
				bool flag2 = num2 == 1 || num2 == 2;
				if (flag2)
				{
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_RekapitulaceStavbyPoObjektech, array);
					bool flag3 = dataSet != null;
					if (flag3)
					{
						// rada and cislo are added so the report can order rows by object number.
						dataSet.Tables["Vypocet"].Columns.Add("rada", typeof(int));
						dataSet.Tables["Vypocet"].Columns.Add("cislo", typeof(int));
						bool flag4 = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TriditObj"]);
						if (flag4)
						{
							foreach (DataRow dataRow in dataSet.Tables["Vypocet"].Rows)
							{
								// Rows are bucketed by hundreds of the object number: 0–99 gives
								// 0, 100–199 gives 1, up to 900–999 giving 9. Anything outside
								// 0–999 gives 99. For example, object 315 gets rada 3. Without
								// TriditObj both columns stay DBNull.
								int num3 = base.Vrat_CisloVOBJ(dataRow["ZNACKA_objektu"].ToString().Trim());
								dataRow["cislo"] = num3;
								bool flag5 = num3 >= 100 && num3 < 200;
								if (flag5)
								{
									dataRow["rada"] = 1;
								}
								bool flag6 = num3 >= 200 && num3 < 300;
								if (flag6)
								{
									dataRow["rada"] = 2;
								}
								bool flag7 = num3 >= 300 && num3 < 400;
								if (flag7)
								{
									dataRow["rada"] = 3;
								}
								bool flag8 = num3 >= 400 && num3 < 500;
								if (flag8)
								{
									dataRow["rada"] = 4;
								}
								bool flag9 = num3 >= 500 && num3 < 600;
								if (flag9)
								{
									dataRow["rada"] = 5;
								}
								bool flag10 = num3 >= 600 && num3 < 700;
								if (flag10)
								{
									dataRow["rada"] = 6;
								}
								bool flag11 = num3 >= 700 && num3 < 800;
								if (flag11)
								{
									dataRow["rada"] = 7;
								}
								bool flag12 = num3 >= 800 && num3 < 900;
								if (flag12)
								{
									dataRow["rada"] = 8;
								}
								bool flag13 = num3 >= 900 && num3 < 1000;
								if (flag13)
								{
									dataRow["rada"] = 9;
								}
								bool flag14 = num3 >= 0 && num3 < 100;
								if (flag14)
								{
									dataRow["rada"] = 0;
								}
								bool flag15 = num3 < 0 || num3 >= 1000;
								if (flag15)
								{
									dataRow["rada"] = 99;
								}
							}
						}
						dataSet.Tables.Add(this.TabulkaNastaveni);
						bool flag16 = num2 == 1;
						if (flag16)
						{
							((ReportDocument)this.Report).DataDefinition.FormulaFields["cisloVERSestavy"].Text = "\"6.8.1 \"";
						}
					}
					else
					{
						// Returns null without localising when the server gives no data.
						return null;
					}
				}
				dataSet?.AcceptChanges();
			}
			base.UpdateReportObjectsLocalization();
			return dataSet;
		}

		private string _cisloSestavy = "";
	}
}

/*
 * Builds the data set for the building recap by objects, which is produced only for Typ_sestavy 1
 * and 2. VytvorDataSet climbs from prvekVlastnost to its Varianta ancestor for KodVety, calls
 * ModulASPESpravce.Tisk, and adds rada and cislo columns to the Vypocet table. It fills those
 * columns from each object's marking when asked to, then appends TabulkaNastaveni. For type 1 it
 * also reads Report, creating it if needed, to set a formula field.
 */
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
				if (this._zalozka == null)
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
				if (this._report == null)
				{
					int typSestavy = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
					if (typSestavy == 1 || typSestavy == 2)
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
			// Only the first four of the thirteen slots are filled; the rest stay null.
			object[] parametry = new object[13];
			if (this.TabulkaNastaveni != null)
			{
				IPrvek prvek = this.prvekVlastnost;
				// Climbs Parent until it reaches a Varianta node; prvekVlastnost itself counts
				// when it is one.
				while (prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
				{
					prvek = prvek.Parent;
				}
				int kodVarianty = ((IVarianta)prvek).KodVety;
				int typSestavy = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
				parametry[0] = this.prvekVlastnost;
				parametry[1] = kodVarianty;
				parametry[2] = typSestavy;
				parametry[3] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["tisk_s_DPH"]);
				if (typSestavy == 1 || typSestavy == 2)
				{
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_RekapitulaceStavbyPoObjektech, parametry);
					if (dataSet != null)
					{
						// Both columns are always added but are filled only when TriditObj is
						// true; otherwise they stay DBNull.
						dataSet.Tables["Vypocet"].Columns.Add("rada", typeof(int));
						dataSet.Tables["Vypocet"].Columns.Add("cislo", typeof(int));
						if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TriditObj"]))
						{
							foreach (DataRow radek in dataSet.Tables["Vypocet"].Rows)
							{
								// rada is the hundreds digit of the object number: 245 gives 2, 37
								// gives 0, and anything below 0 or from 1000 up gives 99.
								int cisloObjektu = base.Vrat_CisloVOBJ(radek["ZNACKA_objektu"].ToString().Trim());
								radek["cislo"] = cisloObjektu;
								if (cisloObjektu >= 100 && cisloObjektu < 200)
								{
									radek["rada"] = 1;
								}
								if (cisloObjektu >= 200 && cisloObjektu < 300)
								{
									radek["rada"] = 2;
								}
								if (cisloObjektu >= 300 && cisloObjektu < 400)
								{
									radek["rada"] = 3;
								}
								if (cisloObjektu >= 400 && cisloObjektu < 500)
								{
									radek["rada"] = 4;
								}
								if (cisloObjektu >= 500 && cisloObjektu < 600)
								{
									radek["rada"] = 5;
								}
								if (cisloObjektu >= 600 && cisloObjektu < 700)
								{
									radek["rada"] = 6;
								}
								if (cisloObjektu >= 700 && cisloObjektu < 800)
								{
									radek["rada"] = 7;
								}
								if (cisloObjektu >= 800 && cisloObjektu < 900)
								{
									radek["rada"] = 8;
								}
								if (cisloObjektu >= 900 && cisloObjektu < 1000)
								{
									radek["rada"] = 9;
								}
								if (cisloObjektu >= 0 && cisloObjektu < 100)
								{
									radek["rada"] = 0;
								}
								if (cisloObjektu < 0 || cisloObjektu >= 1000)
								{
									radek["rada"] = 99;
								}
							}
						}
						// The table is appended after the rows are classified, so the result
						// carries it next to Vypocet.
						dataSet.Tables.Add(this.TabulkaNastaveni);
						// Sets the cisloVERSestavy formula text to a fixed quoted literal.
						if (typSestavy == 1)
						{
							((ReportDocument)this.Report).DataDefinition.FormulaFields["cisloVERSestavy"].Text = "\"6.8.1 \"";
						}
					}
					else
					{
						// A null result from Tisk returns at once and skips the localization
						// below. For other types Tisk is not called, and null is returned after
						// localization.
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

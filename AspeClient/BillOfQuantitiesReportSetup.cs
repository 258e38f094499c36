using AspeClient.CR_cz.Modul_06_Cerpani;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared.Dodatky;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient
{
	/// <summary>
	/// Report setup for bills of quantities.
	/// </summary>
	internal class BillOfQuantitiesReportSetup : ReportBase
	{
		public BillOfQuantitiesReportSetup(string cislo, IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.tsCERPANI_VykazVymer;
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
					this._zalozka = new ucVykaz_Vymer(this.prvekVlastnost);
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
					// Type 3 has no case here and so leaves Report null, although VytvorDataSet
					// does handle it. Types 1, 2 and 4 each set their own dataset name.
					int typ = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
					switch (typ)
					{
					case 1:
						this._report = new CR_Vykaz_Vymer();
						this.JmenoDataSetu = "VYKAZ_VYMER";
						break;
					case 2:
						this._report = new CR_Vykaz_VymerCerpani();
						this.JmenoDataSetu = "VYKAZ_VYMERCerpani";
						break;
					case 4:
						this._report = new CR_Vykaz_VymerZaznamMereni();
						this.JmenoDataSetu = "VYKAZ_VYMERCerpaniMerici";
						break;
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
			object[] array = new object[7];
			bool flag = this.TabulkaNastaveni != null;
			if (flag)
			{
				int num = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
				// Arguments by position: 0 the node, 1 the tree code, 2 the type, 3 the
				// sort-by-object-path flag, 4 and 5 the year and month, 6 the bez_mnozstvi flag.
				array[6] = this.TabulkaNastaveni.Rows[0]["bez_mnozstvi"];
				bool flag2 = num == 1;
				if (flag2)
				{
					// Type 1 reports on the parent of a VP item rather than on the item itself.
					bool flag3 = this.prvekVlastnost.TypPrvku == TYP_UZLU.PolozkaVP;
					if (flag3)
					{
						this.prvekVlastnost = this.prvekVlastnost.Parent;
					}
					array[0] = this.prvekVlastnost;
				}
				bool flag4 = num == 2 || num == 3 || num == 4;
				if (flag4)
				{
					IPrvek prvek = this.prvekVlastnost;
					// For ZP, PoVP or MTS items, walk up to the nearest VP item. The walk stops at
					// the root when there is none, and in that case prvekVlastnost is left
					// unchanged.
					bool flag5 = prvek.TypPrvku == TYP_UZLU.PolozkaZP || prvek.TypPrvku == TYP_UZLU.PoVPPolozka || prvek.TypPrvku == TYP_UZLU.MtsPolozkaVZP;
					if (flag5)
					{
						while (prvek.TypPrvku != TYP_UZLU.PolozkaVP && prvek.Parent != null)
						{
							prvek = prvek.Parent;
						}
						bool flag6 = prvek.TypPrvku == TYP_UZLU.PolozkaVP;
						if (flag6)
						{
							this.prvekVlastnost = prvek;
						}
					}
					bool flag7 = prvek.TypPrvku == TYP_UZLU.MTSBazeZP;
					if (flag7)
					{
						// An MTS base is replaced by the nearest ancestor stage that has a ZP,
						// when one exists.
						IEtapa etapa = ((IEtapa)prvek).VratEtapuNadrizenuCoMaZP();
						bool flag8 = etapa != null;
						if (flag8)
						{
							prvek = etapa;
						}
					}
					array[0] = prvek;
					bool flag9 = prvek.TypPrvku == TYP_UZLU.PolozkaVP;
					if (flag9)
					{
						prvek = prvek.Parent;
					}
					// The node sent to the server may be a VP item, but the node kept for later
					// lookups is its parent.
					this.prvekVlastnost = prvek;
				}
				int num2 = 0;
				IPrvek prvek2 = null;
				prvek2 = base.VratPredchudceTypu(this.prvekVlastnost, TYP_UZLU.Varianta);
				DataSet dataSet2 = prvek2.VratVlastnosti(new string[]
				{
					"kod"
				});
				bool flag10 = dataSet2.Tables[0].Rows[0]["kod"] != DBNull.Value;
				if (flag10)
				{
					num2 = Convert.ToInt32(dataSet2.Tables[0].Rows[0]["kod"]);
					// The variant's record code is mapped to its r_strom tree code, node type 11.
					// If no row is found, the record code itself is used.
					DataSet dataSet3 = ((IVarianta)prvek2).ProvedPrikazVracejiciData("SELECT * FROM dbo.r_strom WHERE k_vety=" + num2 + " AND k_typ_uzlu=11 ");
					bool flag11 = dataSet3 != null && dataSet3.Tables.Count > 0 && dataSet3.Tables[0].Rows.Count > 0 && dataSet3.Tables[0].Rows[0]["kod"] != DBNull.Value;
					if (flag11)
					{
						num2 = Convert.ToInt32(dataSet3.Tables[0].Rows[0]["kod"]);
					}
				}
				int num3 = 0;
				IPrvek prvek3 = this.prvekVlastnost;
				bool flag12 = prvek3.TypPrvku == TYP_UZLU.MTSBazeZP;
				if (flag12)
				{
					// The MTS base record code is mapped to its tree code with node type 12, in
					// the same way.
					DataSet dataSet4 = base.VratPredchudceTypu(prvek3, TYP_UZLU.MTSBazeZP).VratVlastnosti(new string[]
					{
						"kod"
					});
					bool flag13 = dataSet4.Tables[0].Rows[0]["kod"] != DBNull.Value;
					if (flag13)
					{
						num3 = Convert.ToInt32(dataSet4.Tables[0].Rows[0]["kod"]);
						DataSet dataSet5 = ((IVarianta)prvek2).ProvedPrikazVracejiciData("SELECT * FROM dbo.r_strom WHERE k_vety=" + num3 + " AND k_typ_uzlu=12 ");
						bool flag14 = dataSet5 != null && dataSet5.Tables.Count > 0 && dataSet5.Tables[0].Rows.Count > 0 && dataSet5.Tables[0].Rows[0]["kod"] != DBNull.Value;
						if (flag14)
						{
							num3 = Convert.ToInt32(dataSet5.Tables[0].Rows[0]["kod"]);
						}
					}
				}
				// The MTS tree code is used only when one was found and it differs from the
				// variant code.
				bool flag15 = num2 == num3 || num3 == 0;
				if (flag15)
				{
					array[1] = num2;
				}
				else
				{
					array[1] = num3;
				}
				array[2] = num;
				array[3] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["tridit_dle_obj_cesty"]);
				// Year and month are passed only for Excel output. Otherwise both are sent as -1.
				bool flag16 = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["Excel"]);
				if (flag16)
				{
					array[4] = this.TabulkaNastaveni.Rows[0]["Rok"];
					array[5] = this.TabulkaNastaveni.Rows[0]["Mesic"];
				}
				else
				{
					array[4] = -1;
					array[5] = -1;
				}
				switch (num)
				{
				case 1:
				case 2:
				case 3:
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_VykazVymer, array);
					bool flag17 = dataSet != null;
					if (flag17)
					{
						dataSet.Tables.Add(this.TabulkaNastaveni);
						bool flag18 = num == 2 || num == 3;
						if (flag18)
						{
							// mn_zaokr from the contract row sets how many decimal places the
							// measurement texts are rendered with.
							int num4 = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr"]);
							foreach (DataRowView dataRowView in new DataView(dataSet.Tables["PolozkyZP"], "(vymera is not null) or (vymera <> '')", "kod asc", DataViewRowState.CurrentRows))
							{
								try
								{
									Znacky znacky = new Znacky();
									znacky.PocetDesetinnychMist = num4;
									// A measurement that cannot be converted, or converts to empty
									// text, is blanked instead of failing the whole report.
									string text = znacky.XMLVratText(dataRowView["vymera"].ToString().Trim()).ToString();
									bool flag19 = text != string.Empty;
									if (flag19)
									{
										dataRowView["vymera"] = text;
									}
									else
									{
										dataRowView["vymera"] = string.Empty;
									}
								}
								catch (Exception)
								{
									dataRowView["vymera"] = string.Empty;
								}
							}
						}
					}
					break;
				case 4:
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_VykazVymer, array);
					bool flag20 = dataSet != null;
					if (flag20)
					{
						dataSet.Tables.Add(this.TabulkaNastaveni);
						bool flag21 = num == 4;
						if (flag21)
						{
							int num4 = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr"]);
							foreach (DataRowView dataRowView2 in new DataView(dataSet.Tables["Polozky"], "(ZPVymera is not null) or (ZPVymera <> '')", "kod asc", DataViewRowState.CurrentRows))
							{
								try
								{
									Znacky znacky2 = new Znacky();
									znacky2.PocetDesetinnychMist = num4;
									string text2 = znacky2.XMLVratText(dataRowView2["ZPVymera"].ToString().Trim()).ToString();
									bool flag22 = text2 != string.Empty;
									if (flag22)
									{
										dataRowView2["ZPVymera"] = text2;
									}
									else
									{
										dataRowView2["ZPVymera"] = string.Empty;
									}
								}
								catch (Exception)
								{
									dataRowView2["ZPVymera"] = string.Empty;
								}
							}
						}
					}
					break;
				}
				// For a type other than 1–4, dataSet is still null at this point.
				if (dataSet != null)
				{
					dataSet.AcceptChanges();
				}
				// Localisation is skipped for type 3.
				bool flag23 = num != 3;
				if (flag23)
				{
					base.UpdateReportObjectsLocalization();
				}
			}
			return dataSet;
		}

		private string _cisloSestavy = "";
	}
}

/*
 * Builds the data set for a bill-of-quantities print whose layout is chosen by the Typ_sestavy
 * cell in the first row of TabulkaNastaveni. Report creates the Crystal report class and sets
 * JmenoDataSetu on first read, so TabulkaNastaveni must be filled before Report is used.
 * VytvorDataSet walks the element tree from prvekVlastnost, resolves a variant code and an
 * optional MTS base code through r_strom queries, and packs seven parameters for
 * ModulASPESpravce.Tisk. It then rewrites measurement text with Znacky and appends
 * TabulkaNastaveni to the result. VytvorDataSet reassigns prvekVlastnost, so later calls start
 * from the node it moved to.
 */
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
				if (this._zalozka == null)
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
				if (this._report == null)
				{
					// Value 3 matches no case and leaves _report null. Because the check is on
					// null, the switch runs again on every later read.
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
			object[] parametry = new object[7];
			if (this.TabulkaNastaveni != null)
			{
				int typSestavy = Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
				// Slot 6 takes the raw bez_mnozstvi cell, so a DBNull is passed through
				// unconverted.
				parametry[6] = this.TabulkaNastaveni.Rows[0]["bez_mnozstvi"];
				if (typSestavy == 1)
				{
					// For type 1, a PolozkaVP node is replaced by its parent, and the replacement
					// is stored back in prvekVlastnost.
					if (this.prvekVlastnost.TypPrvku == TYP_UZLU.PolozkaVP)
					{
						this.prvekVlastnost = this.prvekVlastnost.Parent;
					}
					parametry[0] = this.prvekVlastnost;
				}
				if (typSestavy == 2 || typSestavy == 3 || typSestavy == 4)
				{
					IPrvek prvek = this.prvekVlastnost;
					if (prvek.TypPrvku == TYP_UZLU.PolozkaZP || prvek.TypPrvku == TYP_UZLU.PoVPPolozka || prvek.TypPrvku == TYP_UZLU.MtsPolozkaVZP)
					{
						// Climbs until it reaches a PolozkaVP or the root. Example: a PolozkaZP
						// under a PolozkaVP ends on that PolozkaVP, which goes to slot 0, while
						// prvekVlastnost becomes its parent further below.
						while (prvek.TypPrvku != TYP_UZLU.PolozkaVP && prvek.Parent != null)
						{
							prvek = prvek.Parent;
						}
						if (prvek.TypPrvku == TYP_UZLU.PolozkaVP)
						{
							this.prvekVlastnost = prvek;
						}
					}
					if (prvek.TypPrvku == TYP_UZLU.MTSBazeZP)
					{
						// An MTSBazeZP node is replaced by the stage from VratEtapuNadrizenuCoMaZP
						// when that call returns one; otherwise the node itself is used. The node
						// must implement IEtapa for the cast.
						IEtapa etapa = ((IEtapa)prvek).VratEtapuNadrizenuCoMaZP();
						if (etapa != null)
						{
							prvek = etapa;
						}
					}
					parametry[0] = prvek;
					if (prvek.TypPrvku == TYP_UZLU.PolozkaVP)
					{
						prvek = prvek.Parent;
					}
					this.prvekVlastnost = prvek;
				}
				int kodVarianty = 0;
				IPrvek varianta = null;
				varianta = base.VratPredchudceTypu(this.prvekVlastnost, TYP_UZLU.Varianta);
				DataSet vlastnostiVarianty = varianta.VratVlastnosti(new string[]
				{
					"kod"
				});
				// The Varianta ancestor's kod is replaced by the kod of the matching r_strom row
				// with k_typ_uzlu 11 when such a row exists. With no row it stays as read, and
				// with a DBNull kod, kodVarianty stays 0.
				if (vlastnostiVarianty.Tables[0].Rows[0]["kod"] != DBNull.Value)
				{
					kodVarianty = Convert.ToInt32(vlastnostiVarianty.Tables[0].Rows[0]["kod"]);
					DataSet stromVarianty = ((IVarianta)varianta).ProvedPrikazVracejiciData("SELECT * FROM dbo.r_strom WHERE k_vety=" + kodVarianty + " AND k_typ_uzlu=11 ");
					if (stromVarianty != null && stromVarianty.Tables.Count > 0 && stromVarianty.Tables[0].Rows.Count > 0 && stromVarianty.Tables[0].Rows[0]["kod"] != DBNull.Value)
					{
						kodVarianty = Convert.ToInt32(stromVarianty.Tables[0].Rows[0]["kod"]);
					}
				}
				int kodBazeMts = 0;
				IPrvek prvek3 = this.prvekVlastnost;
				// The MTS base code is looked up only while prvekVlastnost is itself an MTSBazeZP
				// node, and the query runs through the variant found above.
				if (prvek3.TypPrvku == TYP_UZLU.MTSBazeZP)
				{
					DataSet vlastnostiBazeMts = base.VratPredchudceTypu(prvek3, TYP_UZLU.MTSBazeZP).VratVlastnosti(new string[]
					{
						"kod"
					});
					if (vlastnostiBazeMts.Tables[0].Rows[0]["kod"] != DBNull.Value)
					{
						kodBazeMts = Convert.ToInt32(vlastnostiBazeMts.Tables[0].Rows[0]["kod"]);
						DataSet stromBazeMts = ((IVarianta)varianta).ProvedPrikazVracejiciData("SELECT * FROM dbo.r_strom WHERE k_vety=" + kodBazeMts + " AND k_typ_uzlu=12 ");
						if (stromBazeMts != null && stromBazeMts.Tables.Count > 0 && stromBazeMts.Tables[0].Rows.Count > 0 && stromBazeMts.Tables[0].Rows[0]["kod"] != DBNull.Value)
						{
							kodBazeMts = Convert.ToInt32(stromBazeMts.Tables[0].Rows[0]["kod"]);
						}
					}
				}
				// Example: kodVarianty 40 with kodBazeMts 0 sends 40, kodBazeMts 55 sends 55, and
				// equal codes send that code.
				if (kodVarianty == kodBazeMts || kodBazeMts == 0)
				{
					parametry[1] = kodVarianty;
				}
				else
				{
					parametry[1] = kodBazeMts;
				}
				parametry[2] = typSestavy;
				parametry[3] = Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["tridit_dle_obj_cesty"]);
				// Rok and Mesic are sent only when Excel is true; otherwise both slots get -1.
				if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["Excel"]))
				{
					parametry[4] = this.TabulkaNastaveni.Rows[0]["Rok"];
					parametry[5] = this.TabulkaNastaveni.Rows[0]["Mesic"];
				}
				else
				{
					parametry[4] = -1;
					parametry[5] = -1;
				}
				// Both branches call Tisk with the same arguments and differ only in
				// post-processing. Types 2 and 3 rewrite vymera in PolozkyZP, type 4 rewrites
				// ZPVymera in Polozky, and type 1 keeps the data as returned.
				switch (typSestavy)
				{
				case 1:
				case 2:
				case 3:
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_VykazVymer, parametry);
					if (dataSet != null)
					{
						// A DataTable can belong to only one DataSet, so TabulkaNastaveni must not
						// already sit in another one when this runs.
						dataSet.Tables.Add(this.TabulkaNastaveni);
						if (typSestavy == 2 || typSestavy == 3)
						{
							int pocetDesetinnychMist = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr"]);
							// The filter keeps rows whose vymera is not null, sorted by kod. Edits
							// made through each DataRowView go to the underlying row.
							foreach (DataRowView radekPolozky in new DataView(dataSet.Tables["PolozkyZP"], "(vymera is not null) or (vymera <> '')", "kod asc", DataViewRowState.CurrentRows))
							{
								try
								{
									Znacky znacky = new Znacky();
									znacky.PocetDesetinnychMist = pocetDesetinnychMist;
									// XMLVratText converts the stored text, using the order's
									// mn_zaokr as the number of decimal places. An empty result or
									// any exception leaves an empty string in the cell.
									string textVymery = znacky.XMLVratText(radekPolozky["vymera"].ToString().Trim()).ToString();
									if (textVymery != string.Empty)
									{
										radekPolozky["vymera"] = textVymery;
									}
									else
									{
										radekPolozky["vymera"] = string.Empty;
									}
								}
								catch (Exception)
								{
									radekPolozky["vymera"] = string.Empty;
								}
							}
						}
					}
					break;
				case 4:
					dataSet = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.tsCERPANI_VykazVymer, parametry);
					if (dataSet != null)
					{
						dataSet.Tables.Add(this.TabulkaNastaveni);
						if (typSestavy == 4)
						{
							int pocetDesetinnychMist = Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["mn_zaokr"]);
							foreach (DataRowView radekPolozky in new DataView(dataSet.Tables["Polozky"], "(ZPVymera is not null) or (ZPVymera <> '')", "kod asc", DataViewRowState.CurrentRows))
							{
								try
								{
									Znacky znacky = new Znacky();
									znacky.PocetDesetinnychMist = pocetDesetinnychMist;
									string textVymery = znacky.XMLVratText(radekPolozky["ZPVymera"].ToString().Trim()).ToString();
									if (textVymery != string.Empty)
									{
										radekPolozky["ZPVymera"] = textVymery;
									}
									else
									{
										radekPolozky["ZPVymera"] = string.Empty;
									}
								}
								catch (Exception)
								{
									radekPolozky["ZPVymera"] = string.Empty;
								}
							}
						}
					}
					break;
				}
				if (dataSet != null)
				{
					dataSet.AcceptChanges();
				}
				if (typSestavy != 3)
				{
					// Localization is skipped only for type 3, for which Report creates no report.
					base.UpdateReportObjectsLocalization();
				}
			}
			// Returns null when TabulkaNastaveni is null, when Tisk returns null, or when
			// Typ_sestavy is outside 1 to 4.
			return dataSet;
		}

		private string _cisloSestavy = "";
	}
}

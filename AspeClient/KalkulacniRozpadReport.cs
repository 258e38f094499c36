/*
 * Builds the data for the item cost breakdown printout. The settings control and the Crystal
 * report are created lazily on first access. VytvorDataSet reads the user's choices from the first
 * row of TabulkaNastaveni and fetches item and calculation rows through ModulASPESpravce.Tisk for
 * the variant that contains prvekVlastnost. It then adds a ProTisk table of per-item price totals,
 * drops calculation rows with negative kod and refills Kalkulace in tree order.
 * UpravPodleHloubkyVnoreni and the recursive NactiDalsiVrstvu share dtPuvodni_Kalk and dtOS for
 * that reordering, and VytvorDataSet merges dtOS back only after the walk has finished.
 */
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene;
using AspeShared.Dodatky;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient;
using static AspeClient.Tools.SdileneObjekty;
using System.Data;

namespace AspeClient
{
	[ModifyAttribute("XY","8.11.2004",
	 Popis="client - Opis kalkulace")]
	internal class KalkulacniRozpadReport : ReportBase
	{
        DataTable dtPuvodni_Kalk;	// puvodni tabulka kalkulace, z ktere se hledaji potomci
        /// <summary>
        /// Filled by NactiDalsiVrstvu with the same columns as Kalkulace, in parent-before-child
        /// order; VytvorDataSet merges a copy of it back after clearing Kalkulace.
        /// </summary>
        DataTable dtOS;				// kopie os...

		/// <summary>
		/// Only stores the starting item and report number; VytvorDataSet later climbs from the
		/// item to its enclosing variant.
		/// </summary>
		public KalkulacniRozpadReport(string cislo, IPrvek vstPrvek):base()
		{
			this.Jmeno=TISK_TYP_SESTAVY.KALKULACNI_ROZPAD_POLOZKY;
			this.prvekVlastnost=vstPrvek;
			this.CisloSestavy=cislo;
		}

		// ===========================================================
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				// Created once and then reused, so every read of this property returns the same
				// control instance.
				if(_zalozka==null)
				{
					_zalozka = new zalozkaParametry.uc_KalkulacniRozborPolozky(this.prvekVlastnost);

				}
				return _zalozka;
			}
		}

		// ===========================================================
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				if(_report==null)
				{
					_report = new AspeClient.CR_cz.Modul_03_Stavba.CR_KalkulacniRozpad();
					// The dataset name is set only together with the first creation of the report.
					JmenoDataSetu = "kalkulacni_rozpad_polozky";
				}
				return _report;
			}
		}
		
		// ===========================================================
		/// <summary>
		/// Vytvori a vrati dataset s tisknutymi daty
		/// </summary>
		public override DataSet VytvorDataSet()
		{
			DataSet dsTmp=null;
			IPrvek cislo = this.prvekVlastnost;
			// Climbs parents until a variant is reached; prvekVlastnost must be an IVarianta or
			// have one among its ancestors, since the loop has no other exit.
			while(!(cislo is IVarianta))
				cislo = cislo.Parent;
			object[] parm = new object[6];
			// Without settings nothing is fetched, and the method returns null after the
			// localization update.
			if(this.TabulkaNastaveni!=null)
			{
				parm[0] = cislo;
				parm[1] = this.TabulkaNastaveni.Rows[0]["kody_polozek"];
				parm[2] = this.TabulkaNastaveni.Rows[0]["RS"];
				parm[3] = this.TabulkaNastaveni.Rows[0]["RV"];
				parm[4] = this.TabulkaNastaveni.Rows[0]["Zisk"];
				parm[5] = this.TabulkaNastaveni.Rows[0]["Odvody"];
				// naplnim daty
				dsTmp = ModulASPESpravce.Tisk(this.Jmeno,parm);
				dsTmp.Tables.Add(this.TabulkaNastaveni);
				DataTable dtTemp = new DataTable("ProTisk");
				dsTmp.Tables.Add(dtTemp);
				dtTemp.Columns.Add("k_polozky",typeof(int));
				dtTemp.Columns.Add("cenaRV",typeof(decimal));
				dtTemp.Columns.Add("cenaRS",typeof(decimal));
				dtTemp.Columns.Add("cenaOdvody",typeof(decimal));
				dtTemp.Columns.Add("cenaZisk",typeof(decimal));
				dtTemp.Columns.Add("cenaPrMater",typeof(decimal));
				dtTemp.Columns.Add("cenaMzdy",typeof(decimal));
				dtTemp.Columns.Add("cenaStroje",typeof(decimal));
				dtTemp.Columns.Add("cenaNAklady",typeof(decimal));
				dtTemp.Columns.Add("koefOdvody",typeof(decimal));
				dtTemp.Columns.Add("koefRV",typeof(decimal));
				dtTemp.Columns.Add("koefRS",typeof(decimal));
				dtTemp.Columns.Add("koefZisk",typeof(decimal));

                foreach (DataRow fixedPolozkaRow in dsTmp.Tables["Polozky"].Rows) 
				{
					DataRow rowNew = dtTemp.NewRow();
					rowNew["k_polozky"] = fixedPolozkaRow["kod"];
					dtTemp.Rows.Add(rowNew);

					// Each of the four prices takes the first Kalkulace row of this item whose
					// k_typ_pkv equals the code chosen in settings, so such a row must exist or
					// indexing [0] throws. Example: mnozstvi 2.5 and jc 120 give 300, which is
					// passed to Znacky.Round5 with 2.
					DataRow rowKalk = dsTmp.Tables["Kalkulace"].Select("k_polozka = " + fixedPolozkaRow["kod"] + 
						" and k_typ_pkv =" + this.TabulkaNastaveni.Rows[0]["RV"])[0];
                    rowNew["cenaRV"] = Znacky.Round5((decimal)rowKalk["mnozstvi"] * (decimal)rowKalk["jc"], 2);                    
					
					rowKalk = dsTmp.Tables["Kalkulace"].Select("k_polozka = " + fixedPolozkaRow["kod"]+ 
						" and k_typ_pkv =" + this.TabulkaNastaveni.Rows[0]["RS"])[0];
                    rowNew["cenaRS"] = Znacky.Round5((decimal)rowKalk["mnozstvi"] * (decimal)rowKalk["jc"],2);                    
										
					rowKalk = dsTmp.Tables["Kalkulace"].Select("k_polozka = " + fixedPolozkaRow["kod"]+ 
						" and k_typ_pkv =" + this.TabulkaNastaveni.Rows[0]["Odvody"])[0];
                    rowNew["cenaOdvody"] = Znacky.Round5((decimal)rowKalk["mnozstvi"] * (decimal)rowKalk["jc"],2);

					rowKalk = dsTmp.Tables["Kalkulace"].Select("k_polozka = " + fixedPolozkaRow["kod"]+ 
						" and k_typ_pkv =" + this.TabulkaNastaveni.Rows[0]["Zisk"])[0];
                    rowNew["cenaZisk"] = Znacky.Round5((decimal)rowKalk["mnozstvi"] * (decimal)rowKalk["jc"],2);

					// Starting at 0 lets the sum be read back as decimal, because the column is
					// typed decimal and converts the stored value on assignment.
					rowNew["cenaPrMater"] = 0;
					// Adds up every calculation line of this item whose type belongs to code list
					// 2 in typy_pol. Each product is rounded on its own before it is added. Lists
					// 3, 4 and 5 below fill wages, machines and other costs the same way.
					foreach(DataRow select_typPKS in dsTmp.Tables["typy_pol"].Select("typ_ciselniku=2"))
					{
                        foreach(DataRow rowKalk1 in dsTmp.Tables["Kalkulace"].Select("k_polozka ="+fixedPolozkaRow["kod"]+
						" and k_typ_pkv=" + select_typPKS["kod"]))
                        {
                            rowNew["cenaPrMater"] = (decimal)rowNew["cenaPrMater"] + Znacky.Round5((decimal)rowKalk1["mnozstvi"] * (decimal)rowKalk1["jc"],2);
                        }
					}

					rowNew["cenaMzdy"] = 0;
                    
					foreach(DataRow select_typMZK in dsTmp.Tables["typy_pol"].Select("typ_ciselniku=3"))
						foreach(DataRow rowKalk2 in dsTmp.Tables["Kalkulace"].Select("k_polozka ="+fixedPolozkaRow["kod"]+
							" and k_typ_pkv=" + select_typMZK["kod"]))
                        {
                            rowNew["cenaMzdy"] = (decimal)rowNew["cenaMzdy"] + Znacky.Round5((decimal)rowKalk2["mnozstvi"] * (decimal)rowKalk2["jc"],2);
                        }

					rowNew["cenaStroje"] = 0;
					foreach(DataRow select_typSTR in dsTmp.Tables["typy_pol"].Select("typ_ciselniku=4"))
						foreach(DataRow rowKalk3 in dsTmp.Tables["Kalkulace"].Select("k_polozka ="+fixedPolozkaRow["kod"]+
							" and k_typ_pkv=" + select_typSTR["kod"]))
						{
                            rowNew["cenaStroje"] = (decimal)rowNew["cenaStroje"] + Znacky.Round5((decimal)rowKalk3["mnozstvi"] * (decimal)rowKalk3["jc"],2);
						}

					rowNew["cenaNAklady"] = 0;
					foreach(DataRow select_typNAK in dsTmp.Tables["typy_pol"].Select("typ_ciselniku=5"))
						foreach(DataRow rowKalk4 in dsTmp.Tables["Kalkulace"].Select("k_polozka ="+fixedPolozkaRow["kod"]+
							" and k_typ_pkv=" + select_typNAK["kod"]))
						{
                            rowNew["cenaNAklady"] = (decimal)rowNew["cenaNAklady"] + Znacky.Round5((decimal)rowKalk4["mnozstvi"] * (decimal)rowKalk4["jc"],2);
						}
				}
				// smazu polozky kalkulace, ktere maji kod<0
				while(dsTmp.Tables["Kalkulace"].Select("kod<0").Length!=0)
				{
					dsTmp.Tables["Kalkulace"].Rows.Remove(dsTmp.Tables["Kalkulace"].Select("kod<0")[0]);
					dsTmp.Tables["Kalkulace"].AcceptChanges();
				}
				this.UpravPodleHloubkyVnoreni(dsTmp.Tables["Kalkulace"]);

				// Clear must come before the merge: dtOS is a clone of this table and keeps its
				// name, so Merge puts the reordered rows into this same Kalkulace table.
				dsTmp.Tables["Kalkulace"].Clear();
				dsTmp.Merge(this.dtOS.Copy());

			}
			UpdateReportObjectsLocalization();
			return dsTmp;
		}

		//==========================================================
		/// <summary>
		/// Seradi polozky kalkulace podle jejich umisteni ve strome
		/// </summary>
		/// <param name="dtI">DataTable s data kalkulace</param>
		private void UpravPodleHloubkyVnoreni(DataTable dtI)
		{
			// dtOS gets only the schema; NactiDalsiVrstvu fills it from dtPuvodni_Kalk, so both
			// fields must be set before the walk starts.
			this.dtOS = dtI.Clone();
            this.dtPuvodni_Kalk = dtI;
			// Top-level rows have no k_predch and are ordered by znacka only.
			DataView dv = new DataView(dtI,"k_predch is null","znacka ASC",DataViewRowState.CurrentRows);
			NactiDalsiVrstvu(dv);
		}

		/// <summary>
		/// rekurzivne prochazi potomky objektu a kopiruje je do serazene tabulky kalkulace
		/// </summary>
		/// <param name="MyDv">dataview s otcovskym objektem</param>
		private void NactiDalsiVrstvu(DataView MyDv)
		{
			// Depth-first walk in which each row is copied into dtOS and its children follow it
			// immediately. Example: roots A and C, with B under A, come out as A, B, C.
			foreach(DataRowView dr in MyDv)
			{
                DataRow dr2 = this.dtOS.NewRow();
                // Copies by column name over dtOS's columns, which match the source because dtOS
                // is its clone.
                foreach (DataColumn dc in this.dtOS.Columns)
                    dr2[dc.ColumnName] = dr[dc.ColumnName];
				this.dtOS.Rows.Add(dr2);

                // Children are rows whose k_predch equals this row's kod, sorted by nonDB_setrid
                // and then znacka. The k_predch links must not form a cycle, or the recursion
                // never ends.
                DataView dv = new DataView(this.dtPuvodni_Kalk, "k_predch = " + dr["kod"], "nonDB_setrid, znacka ASC", DataViewRowState.CurrentRows);
				NactiDalsiVrstvu(dv);
			}
		}
	}
}

/*
 * Turns the user's pending edits into rows of the dsZmeny tables "limitky_kalk" and "limitky_pr"
 * and hands them to ModulASPESpravce.ProvedZmenuLimitky. It also builds the row filter, cell tips,
 * undo actions and bulk-selection handling for two grids: c1TrueDBGrid1 over table nazev1 and
 * c1FlexGrid1 over table nazev2. Rows of the two tables are linked by their shared "rozlis" value.
 * dtNahrazenePKV keeps the original rows that were merged into one grid row, and vybranePKV,
 * vybranePR and vybranePRHromadne record what was marked. Writing runs deletions first, then rows,
 * and clears dsZmeny only after a successful send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Crownwood.Magic.Menus;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.Rozpocet.PS
{
	public partial class Limitky_HromadnaZmena : AspeBaseForm
	{
        /// <summary>
        /// Adds one "limitky_kalk" row for each checked nazev1 row and one "limitky_pr" row for
        /// each nazev2 row sharing its rozlis. Rows whose typ_zadani is not 0, 1 or 2 are skipped.
        /// </summary>
        private void ZapsatRadkyDoDavky()
		{

			// Only rows with the check column set are written, whatever the current grid filter
			// shows.
			DataRow[] radkyVybranePKV = ds_grid1.Tables[nazev1].Select("check = true");

				foreach (DataRow radek in radkyVybranePKV)
				{
					
					if ((int)radek["typ_zadani"] == 0)// PKV v DZ
					{
						DataRow radekPKV = dsZmeny.Tables["limitky_kalk"].NewRow();
						radekPKV["k_limitka"] = (int)radek["rozlis"];
						radekPKV["stav"] = 1;	// skladovy material
						radekPKV["dz"] = "";	// nově přidáno
						// The effective key is the new value unless it is null or -2, otherwise
						// the original; k_typ_pkv is written only when that result is not -2.
						// Example: p_pkv_novy = -2 and p_pkv = 17 gives 17, while both null gives
						// -2 and leaves the column unset.
						if (((radek["p_pkv_novy"] == DBNull.Value)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) : (((int)radek["p_pkv_novy"] == -2)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) :  (int)radek["p_pkv_novy"])) != -2)
						{
							radekPKV["k_typ_pkv"] = (radek["p_pkv_novy"] == DBNull.Value)? (int)radek["p_pkv"] : (((int)radek["p_pkv_novy"] == -2)? (int)radek["p_pkv"] :  (int)radek["p_pkv_novy"]);
						}
						radekPKV["znacka_potreby"] = "";
						// A non-null nazev_novy is used only when it is not blank.
						radekPKV["nazev_potreby"] = ((radek["nazev_novy"] != DBNull.Value && radek["nazev_novy"].ToString().Trim() != "")? radek["nazev_novy"].ToString().Trim() : radek["nazev"].ToString().Trim());
						// Same fallback from k_dod_novy to k_dodavatel; when both give -2 the
						// supplier column keeps its default.
						if (((radek["k_dod_novy"] == DBNull.Value)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) : (((int)radek["k_dod_novy"] == -2)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) :  (int)radek["k_dod_novy"])) != -2)
						{
							radekPKV["k_dodavatel"] = (radek["k_dod_novy"] == DBNull.Value)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) : (((int)radek["k_dod_novy"] == -2)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) :  (int)radek["k_dod_novy"]);
						}
						// Unit of measure: k_mj overrides p_mj, with the same null and -2
						// fallback.
						if (((radek["k_mj"] == DBNull.Value)? ((radek["p_mj"] == DBNull.Value)? -2 : (int)radek["p_mj"]) : (((int)radek["k_mj"] == -2)? ((radek["p_mj"] == DBNull.Value)? -2 : (int)radek["p_mj"]) :  (int)radek["k_mj"])) != -2)
						{
							radekPKV["k_mj_potreby"] = (radek["k_mj"] == DBNull.Value)? (int)radek["p_mj"] : (((int)radek["k_mj"] == -2)? (int)radek["p_mj"] :  (int)radek["k_mj"]);
						}
						// The unit price always comes from zmena_joc, which the undo path resets
						// to joc.
						radekPKV["jc_potreby"] = radek["zmena_joc"];
						radekPKV["jhm1"] = 0;
						radekPKV["jhm2"] = 0;

						dsZmeny.Tables["limitky_kalk"].Rows.Add(radekPKV);

						// Links each nazev2 row of this line through rozlis; the expression is
						// built from an int, so no quoting is needed.
						DataRow[] radkyVybranePRNaRadku =  ds_grid1.Tables[nazev2].Select("rozlis = " + (int)radek["rozlis"]);
						{
							foreach (DataRow radekPR in radkyVybranePRNaRadku)
							{
								
								DataRow radekPRtemp = dsZmeny.Tables["limitky_pr"].NewRow();
								radekPRtemp["k_vety"] = (int)radekPR["k_vety"];
								// Type 0 keeps the nazev2 row's own kod as the item key.
								radekPRtemp["k_polozka_kalk"] = (int)radekPR["kod"];
								radekPRtemp["k_limitka"] = (int)radekPR["rozlis"];
								dsZmeny.Tables["limitky_pr"].Rows.Add(radekPRtemp);
							}

						}

					}
					else if ((int)radek["typ_zadani"] == 1) // nová PKV z katalogu, budou se k ní načíst všechny PR
					{
						DataRow radekPKV = dsZmeny.Tables["limitky_kalk"].NewRow();
						radekPKV["k_limitka"] = (int)radek["rozlis"];
						radekPKV["stav"] = 4;	// Normativy nakoupených položek v nabídce dodavatele
						radekPKV["dz"] = "";	// nově přidáno
						if (((radek["p_pkv_novy"] == DBNull.Value)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) : (((int)radek["p_pkv_novy"] == -2)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) :  (int)radek["p_pkv_novy"])) != -2)
						{
							radekPKV["k_typ_pkv"] = (radek["p_pkv_novy"] == DBNull.Value)? (int)radek["p_pkv"] : (((int)radek["p_pkv_novy"] == -2)? (int)radek["p_pkv"] :  (int)radek["p_pkv_novy"]);
						}
						radekPKV["znacka_potreby"] = "";
						// A non-null nazev_novy is used only when it differs from nazev.
						radekPKV["nazev_potreby"] = ((radek["nazev_novy"] != DBNull.Value && radek["nazev_novy"].ToString().Trim() != radek["nazev"].ToString().Trim())? radek["nazev_novy"].ToString().Trim() : radek["nazev"].ToString().Trim());
						// Catalogue entries always get -1 for supplier and unit instead of the
						// resolved values.
						radekPKV["k_dodavatel"] = -1;
						radekPKV["k_mj_potreby"] = -1;
						radekPKV["jc_potreby"] = radek["zmena_joc"];
						radekPKV["jhm1"] = 0;
						radekPKV["jhm2"] = 0;

						dsZmeny.Tables["limitky_kalk"].Rows.Add(radekPKV);

						DataRow[] radkyVybranePRNaRadku =  ds_grid1.Tables[nazev2].Select("rozlis = " + (int)radek["rozlis"]);
						{
							foreach (DataRow radekPR in radkyVybranePRNaRadku)
							{
								DataRow radekPRtemp = dsZmeny.Tables["limitky_pr"].NewRow();
								radekPRtemp["k_vety"] = (int)radekPR["k_vety"];
								// Unlike types 0 and 2, every nazev2 row of a type 1 line gets the
								// line's p_pkv as its item key, not its own kod.
								radekPRtemp["k_polozka_kalk"] = radek["p_pkv"];
								radekPRtemp["k_limitka"] = (int)radekPR["rozlis"];
								dsZmeny.Tables["limitky_pr"].Rows.Add(radekPRtemp);
							}
						}

					}
					else if ((int)radek["typ_zadani"] == 2) // nová PKV ze všeobecné PR, bude se k ní načítat vzniklý výkaz výměr
					{
						DataRow radekPKV = dsZmeny.Tables["limitky_kalk"].NewRow();
						radekPKV["k_limitka"] = (int)radek["rozlis"];
						radekPKV["stav"] = 5;  // Nákup položek s pořizovacím normativem
						radekPKV["dz"] = "";
						if (((radek["p_pkv_novy"] == DBNull.Value)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) : (((int)radek["p_pkv_novy"] == -2)? ((radek["p_pkv"] == DBNull.Value)? -2 : (int)radek["p_pkv"]) :  (int)radek["p_pkv_novy"])) != -2)
						{
							radekPKV["k_typ_pkv"] = (radek["p_pkv_novy"] == DBNull.Value)? (int)radek["p_pkv"] : (((int)radek["p_pkv_novy"] == -2)? (int)radek["p_pkv"] :  (int)radek["p_pkv_novy"]);
						}
						radekPKV["znacka_potreby"] = "";
						// A non-null nazev_novy is used only when it differs from nazev, as for
						// type 1.
						radekPKV["nazev_potreby"] = ((radek["nazev_novy"] != DBNull.Value && radek["nazev_novy"].ToString().Trim() != radek["nazev"].ToString().Trim())? radek["nazev_novy"].ToString().Trim() : radek["nazev"].ToString().Trim());
						if (((radek["k_dod_novy"] == DBNull.Value)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) : (((int)radek["k_dod_novy"] == -2)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) :  (int)radek["k_dod_novy"])) != -2)
						{
							radekPKV["k_dodavatel"] = (radek["k_dod_novy"] == DBNull.Value)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) : (((int)radek["k_dod_novy"] == -2)? ((radek["k_dodavatel"] == DBNull.Value)? -2 : (int)radek["k_dodavatel"]) :  (int)radek["k_dod_novy"]);
						}
						radekPKV["k_mj_potreby"] = -1;
						radekPKV["jc_potreby"] = radek["zmena_joc"];
						radekPKV["jhm1"] = 0;
						radekPKV["jhm2"] = 0;

						dsZmeny.Tables["limitky_kalk"].Rows.Add(radekPKV);

						DataRow[] radkyVybranePRNaRadku =  ds_grid1.Tables[nazev2].Select("rozlis = " + (int)radek["rozlis"]);
						{
							foreach (DataRow radekPR in radkyVybranePRNaRadku)
							{
								DataRow radekPRtemp = dsZmeny.Tables["limitky_pr"].NewRow();
								radekPRtemp["k_vety"] = (int)radekPR["k_vety"];
								// The item key is the negated kod, for example kod 35 is written
								// as -35.
								radekPRtemp["k_polozka_kalk"] = (int)radekPR["kod"] * (-1);
								radekPRtemp["k_limitka"] = (int)radekPR["rozlis"];
								dsZmeny.Tables["limitky_pr"].Rows.Add(radekPRtemp);
							}

						}

					}
				}
		}

		/// <summary>
		/// Sends all pending changes as one batch and then rebuilds the form from fresh data.
		/// </summary>
		private void bZapsat_Click(object sender, System.EventArgs e)
		{
			// Deletions are written before rows, so both end up in the same dsZmeny.
			ZapsatMazaniVyskytuDoDavky();
			ZapsatRadkyDoDavky();
			// When no "limitky_kalk" row was produced nothing is sent, and dsZmeny and the
			// selection lists are left as they are.
			if (dsZmeny.Tables["limitky_kalk"].Rows.Count == 0)
			{
				return;
			}


			bylaProvedenaZmena = true;
			ModulASPESpravce.ProvedZmenuLimitky(dsZmeny);

			// After the send, rozlisKod and all selection lists restart, and ZjistiData reloads
			// the grids for the current node.
			rozlisKod = 0;
			vybranePKV.Clear();
			vybranePR.Clear();
			vybranePRHromadne.Clear();
			ZjistiData(kodUzlu, typUzlu);
			
			// The change tables are emptied only after the send, so pressing the button again does
			// not resend the same rows.
			dsZmeny.Tables["limitky_pr"].Rows.Clear();
			dsZmeny.Tables["limitky_kalk"].Rows.Clear();
			bOceneniPodleDZ.Enabled = bZmenaJC.Enabled = bZmenaDod.Enabled = bZmenaMJ.Enabled = bZmenaPKV.Enabled = false;
		}

		#region zjisteni filtru a tridy
		
		/// <summary>
		/// Rebuilds the DataView RowFilter of nazev1 from the filter text of every column, joining
		/// the parts with AND.
		/// </summary>
		private void c1TrueDBGrid1_FilterChange(object sender, System.EventArgs e)
		{
			StringBuilder sb = new StringBuilder();

			foreach(C1.Win.C1TrueDBGrid.C1DataColumn cl in this.c1TrueDBGrid1.Columns)
			{
				string sloupec = cl.DataField;
				string filtr = cl.FilterText;

				if (filtr != "")
				{
					bool HLAVNI_ZNAK = false;
					// Cuts the text right after the first % or * that follows a non-wildcard
					// character. Example: "ab%cd" becomes "ab%", while "%ab" and "ab%" stay as
					// they are.
					for (int i=0;i<filtr.Length;i++)
					{
						if (filtr[i] == '%' || filtr[i] == '*')
						{
							if (HLAVNI_ZNAK && i+1 < filtr.Length)
							{
								filtr = filtr.Remove(i+1, filtr.Length-(i+1));
								break;
							}
							else
							{
								continue;
							}
						}
						HLAVNI_ZNAK = true;
					}
					if (sb.Length > 0)
					{
						sb.Append(" AND ");
					}
					// Numeric columns are compared as text, so a filter "12" matches 12, 120 and
					// 12.5.
					if  ( sloupec == "mnozstvi" ||
						sloupec == "joc" ||
						sloupec == "joc_puv" ||
						sloupec == "procento" ||
						sloupec == "zmena_joc" ||
						sloupec == "kalk_cena" ||
						sloupec == "procento_ceny")
					{
						sb.Append(string.Format("Convert({0}, 'System.String') like '{1}%'", sloupec, filtr.Replace("'", "''")));
					}
					else if (cl.ValueItems.Presentation == C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox
						|| sloupec == "check")
					{
						// Check-box columns get an unquoted equality, so the text must be a valid
						// boolean literal for the DataView expression.
						sb.Append(sloupec + "=" + filtr);
					}
					else
					{
						// The text is inserted between quotes with every ' doubled.
						sb.Append(sloupec + " like '" + filtr.Replace("'", "''") + "%'");
				
					}
				}
		}
			// Applies the filter to the view bound to the grid; the data in the table stays
			// unchanged.
			ds_grid1.Tables[nazev1].DefaultView.RowFilter = sb.ToString();
			
			this.buttonFilterRemove.ImageIndex = -1;
			this.buttonFilterRemove.Enabled = false;

			// The remove-filter button is enabled only while at least one display column of split
			// 0 has filter text.
			foreach(C1.Win.C1TrueDBGrid.C1DisplayColumn cl in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
			{
				if (cl.DataColumn.FilterText != null && cl.DataColumn.FilterText.Length != 0)
				{
					buttonFilterRemove.ImageIndex = 2;
					this.buttonFilterRemove.Enabled = true;
				}
			}
			// prepniPoFiltrovani is true only for the duration of this SelChange call, and the
			// call is skipped during initialisation.
			prepniPoFiltrovani = true;
			if (!probihaInicializace)
			{c1TrueDBGrid1_SelChange(null, null);}
			prepniPoFiltrovani = false;

			// The bulk-change buttons are recomputed because filtering changes which marked rows
			// are visible.
			nastavEnabledHromadnychZmen();
		}

		/// <summary>
		/// Enables the bulk-change buttons when any grid row scanned before the first empty rozlis
		/// is marked "vybrano", and disables them otherwise.
		/// </summary>
		private void nastavEnabledHromadnychZmen()
		{
			bOceneniPodleDZ.Enabled = bZmenaPopis.Enabled =  bZmenaJC.Enabled = bZmenaDod.Enabled = bZmenaMJ.Enabled = bZmenaPKV.Enabled = false;

			// Indexes go through the grid, so they follow the sorted and filtered order, limited
			// by the table's row count.
			for (int i=0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
			{
				// Stops at the first grid row whose rozlis reads as empty, so no later row is
				// checked.
				if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
				{
					break;
				}
				if ((bool)c1TrueDBGrid1[i, "vybrano"])
				{
					bOceneniPodleDZ.Enabled = bZmenaPopis.Enabled =  bZmenaJC.Enabled = bZmenaDod.Enabled = bZmenaMJ.Enabled = bZmenaPKV.Enabled = true;
					break;
				}
			}
		}
        #endregion

        #region zmena radku gridu
        /// <summary>
        /// Builds the tip for column 1 from every pending change on the row, one per line, and
        /// marks the longest line with "   ..".
        /// </summary>
        private void c1TrueDBGrid1_FetchCellTips(object sender, C1.Win.C1TrueDBGrid.FetchCellTipsEventArgs e)
		{
			// Negative row indexes are not data rows and get no tip.
			if (e.ColIndex == 1 && e.Row != -2 && e.Row != -1)
			{
				bool vLezPOtlacitko = false;
				int pocetZmen = 0;
				string popisekNahrazenePKVs = "";
				string popisekNahrazenePKV = "";
				string popisekJC = "";
				string popisekMJ = "";
				string popisekDod = "";
				string popisekPopisek = "";
				string popisekNic = "";

				// The table row is looked up by the "rozlis" key of the grid row, so sorting and
				// filtering do not matter.
				DataRow radek = ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[e.Row, "rozlis"])[0];
				// pocetZmen ends up as the length of the longest "text" among the merged originals
				// of this row, not as a count. The Select is re-run on every pass.
				for (int i=0; i<dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"]).Length; i++)
				{
					if (pocetZmen < dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[i]["text"].ToString().Length)
					{
						pocetZmen = dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[i]["text"].ToString().Length;
					}
				}
				// nahrada PKV
				if (radek["p_pkv_novy"] != DBNull.Value && (int)radek["p_pkv_novy"] != -2)
				{
					popisekNahrazenePKV = string.Format(StringResource.GetString("strLimitkyTipPKV"), radek["znacka_pkv"].ToString().Trim(), radek["znacka_pkv_novy"].ToString().Trim());
				}
				// zmena JC
				if ((decimal)radek["joc"] != (decimal)radek["zmena_joc"])
				{
					popisekJC = string.Format(StringResource.GetString("strLimitkyTipJC"), radek["joc"].ToString().Trim(), radek["zmena_joc"].ToString().Trim());
				}
				// zmena MJ
				if (radek["k_mj"] != DBNull.Value && (int)radek["k_mj"] != -2)
				{
					popisekMJ = string.Format(StringResource.GetString("strLimitkyTipMJ"), radek["mj"].ToString().Trim(), radek["mj_novy"].ToString().Trim());
				}
				// nahrada dodavatele
				if ((radek["k_dod_novy"] != DBNull.Value) && (int)radek["k_dod_novy"] != -2)
				{
					popisekDod = string.Format(StringResource.GetString("strLimitkyTipDodavatel"), radek["dodavatel"].ToString().Trim(), radek["dodavatel_novy"].ToString().Trim());
				}
				// nazev 
				if (radek["nazev_novy"].ToString().Trim() != radek["nazev"].ToString().Trim())
				{
					popisekPopisek = string.Format(StringResource.GetString("strLimitkyTipPopis"), radek["nazev"].ToString().Trim(), radek["nazev_novy"].ToString().Trim());
				}

				// Only one line gets the suffix, chosen by the longest length; ties go to the
				// first match in the order PKV, MJ, supplier, JC, name. Example: a 30-character
				// PKV line and a 20-character JC line put the suffix on the PKV line.
				if (popisekNahrazenePKV != "" && popisekNahrazenePKV.Length >= popisekMJ.Length && popisekNahrazenePKV.Length >= popisekDod.Length && popisekNahrazenePKV.Length >= popisekJC.Length && popisekNahrazenePKV.Length >= popisekPopisek.Length && popisekNahrazenePKV.Length >= pocetZmen)
				{
					popisekNahrazenePKV += "   ..";
				}
				else if (popisekMJ != "" && popisekMJ.Length >= popisekNahrazenePKV.Length && popisekMJ.Length >= popisekDod.Length && popisekMJ.Length >= popisekJC.Length && popisekMJ.Length >= popisekPopisek.Length && popisekMJ.Length >= pocetZmen)
				{
					popisekMJ += "   ..";
				}
				else if (popisekDod != "" && popisekDod.Length >= popisekNahrazenePKV.Length && popisekDod.Length >= popisekMJ.Length && popisekDod.Length >= popisekJC.Length && popisekDod.Length >= popisekPopisek.Length && popisekDod.Length >= pocetZmen)
				{
					popisekDod += "   ..";
				}
				else if (popisekJC != "" && popisekJC.Length >= popisekNahrazenePKV.Length && popisekJC.Length >= popisekMJ.Length && popisekJC.Length >= popisekDod.Length && popisekJC.Length >= popisekPopisek.Length && popisekJC.Length >= pocetZmen)
				{
					popisekJC += "   ..";
				}
				else if (popisekPopisek != "" && popisekPopisek.Length >= popisekNahrazenePKV.Length && popisekPopisek.Length >= popisekMJ.Length && popisekPopisek.Length >= popisekDod.Length && popisekPopisek.Length >= popisekJC.Length && popisekPopisek.Length >= pocetZmen)
				{
					popisekPopisek += "   ..";
				}
				else if (pocetZmen != 0 && popisekNic.Length >= popisekNahrazenePKV.Length && popisekNic.Length >= popisekMJ.Length && popisekNic.Length >= popisekDod.Length && popisekNic.Length >= popisekJC.Length && popisekNic.Length >= popisekPopisek.Length)
				{
					for (int pocet=0; pocet<dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"]).Length; pocet++)
					{
						if (pocetZmen == dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[pocet]["text"].ToString().Length) 
						{
							dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[pocet]["text"] = dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[pocet]["text"].ToString() + "   ..";
						}
					}
				}

				// Lines are joined in this order: merged originals, PKV, JC, MJ, supplier, name.
				// vLezPOtlacitko tells whether a newline separator is needed.
				if (pocetZmen != 0) 
				{
					for (int pocet=0; pocet<dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"]).Length; pocet++)
					{
						if (vLezPOtlacitko)
						{
							popisekNahrazenePKVs += "\n" + dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[pocet]["text"].ToString();
						}
						else
						{
							popisekNahrazenePKVs = dtNahrazenePKV.Select("kodPKV = " + radek["rozlis"])[pocet]["text"].ToString();
							vLezPOtlacitko = true;
						}
					}
				}
				if (popisekNahrazenePKV != "")
				{
					if (vLezPOtlacitko)
					{
						popisekNahrazenePKVs += "\n" + popisekNahrazenePKV;
					}
					else
					{
						popisekNahrazenePKVs = popisekNahrazenePKV;
						vLezPOtlacitko = true;
					}
				} 
				if (popisekJC != "")
				{
					if (vLezPOtlacitko)
					{
						popisekNahrazenePKVs += "\n" + popisekJC;
					}
					else
					{
						popisekNahrazenePKVs = popisekJC;
						vLezPOtlacitko = true;
					}
				} 
				if (popisekMJ != "")
				{
					if (vLezPOtlacitko)
					{
						popisekNahrazenePKVs += "\n" + popisekMJ;
					}
					else
					{
						popisekNahrazenePKVs = popisekMJ;
						vLezPOtlacitko = true;
					}
				} 
				if (popisekDod != "")
				{
					if (vLezPOtlacitko)
					{
						popisekNahrazenePKVs += "\n" + popisekDod;
					}
					else
					{
						popisekNahrazenePKVs = popisekDod;
					}
				} 
				if (popisekPopisek != "")
				{
					if (vLezPOtlacitko)
					{
						popisekNahrazenePKVs += "\n" + popisekPopisek;
					}
					else
					{
						popisekNahrazenePKVs = popisekPopisek;
					}
				} 

				if (popisekNahrazenePKVs != "")
				{
					e.CellTip = popisekNahrazenePKVs;
				}
				else
				{
					// Fallback tip when the row has nothing pending.
					e.CellTip = "Na položce PKV nejsou změny" + "   ..";
				}
			}
		}
		
		/// <summary>
		/// Sets the stisknutaKlavesaDolu and stisknutaKlavesaNahoru flags for moves; nothing here
		/// clears them.
		/// </summary>
		private void c1TrueDBGrid1_KeyDown(object sender, KeyEventArgs e)
		{

			if (e.KeyValue == 40 || e.KeyValue == 13)// je stisknutá šipka dolů nebo enter
			{
				// On the last row, down arrow or Enter sets no flag; on row 0, up arrow sets no
				// flag.
				if (ds_grid1.Tables[nazev1].Rows.Count-1 == pametRadek) // pokud uživatel bude zadávat nový řádek
				{
					return;
				}

				stisknutaKlavesaDolu = true;
			}

			if (e.KeyValue == 38) // je stisknutá šipka nahoru
			{
				if (pametRadek == 0)
				{
					return;
				}

				stisknutaKlavesaNahoru = true;
			}
		}
        #endregion

		/// <summary>
		/// A right click on a data row selects it and shows the first context-menu item; anywhere
		/// else hides it.
		/// </summary>
		private void c1FlexGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				HitTestInfo hit = c1FlexGrid1.HitTest(e.X, e.Y);
				// Row 0 is excluded, matching c1FlexGrid1Zpet_Click, which reads table row Row-1.
				if (hit.Row != -1 && hit.Row != 0)
				{
					c1FlexGrid1.Row = hit.Row;
					c1FlexGrid1.ContextMenu.MenuItems[0].Visible = true;
				}
				else
				{
					c1FlexGrid1.ContextMenu.MenuItems[0].Visible = false;
				}
			} 
		}

		/// <summary>
		/// A right click selects the row under the cursor and runs the selection logic before the
		/// menu appears.
		/// </summary>
		private void c1TrueDBGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				int row = this.c1TrueDBGrid1.RowContaining(e.Y);
				if (row != -1)
				{
					this.c1TrueDBGrid1.Row = row;
					c1TrueDBGrid1_SelChange(null, null);
					c1TrueDBGrid1.ContextMenu.MenuItems[0].Visible = true;
				}
				else
				{
					c1TrueDBGrid1.ContextMenu.MenuItems[0].Visible = false;
				}
			} 
		}
		
		/// <summary>
		/// Undoes a pending deletion of the nazev2 row under the cursor by removing its
		/// tabSmazatVyskyt entry and clearing its row style.
		/// </summary>
		private void c1FlexGrid1Zpet_Click(object o, EventArgs e)
		{
			DataRow radekPR = ds_grid1.Tables[nazev2].Rows[c1FlexGrid1.Row-1];

			// Only the first entry with this kod is removed; with no entry the click changes
			// nothing.
			if (tabSmazatVyskyt.Select("k_polozka_kalk = " + (int)radekPR["kod"]).Length > 0)
			{
				c1FlexGrid1.Rows[c1FlexGrid1.Row].Style = null;
				DataRow radekSmazat = tabSmazatVyskyt.Select("k_polozka_kalk = " + (int)radekPR["kod"])[0];

				tabSmazatVyskyt.Rows.Remove(radekSmazat);
			}
		}
		
		/// <summary>
		/// Undoes changes on the current grid row. A merged row is split back into its originals;
		/// any other row has its edit columns reset.
		/// </summary>
		private void c1TrueDBGrid1Zpet_Click(object o, EventArgs e)
		{
			// A row with entries in dtNahrazenePKV came from merging, so its pending "limitky_pr"
			// and "limitky_kalk" rows are dropped first.
			if (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length > 0)
			{
				foreach (DataRow radek in dsZmeny.Tables["limitky_pr"].Select("k_limitka = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
				{
					dsZmeny.Tables["limitky_pr"].Rows.Remove(radek);
				}
				foreach (DataRow radek in dsZmeny.Tables["limitky_kalk"].Select("k_limitka = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
				{
					dsZmeny.Tables["limitky_kalk"].Rows.Remove(radek);
				}

				DataRow radekSmazat = ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];

				int pametSmazaneho = c1TrueDBGrid1.Row;
				// Each original is recreated as a new row with a fresh rozlis from rozlisKod, and
				// -2 in every new-key column so nothing counts as changed.
				foreach (DataRow radekNahrazene in dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
				{
					DataRow radekNovy = ds_grid1.Tables[nazev1].NewRow();

					rozlisKod++;
					radekNovy["vybrano"] = false;
					radekNovy["check"] = false;
					radekNovy["znacka"] = radekNahrazene["znacka"];
					radekNovy["znacka_pkv"] = radekNahrazene["znacka_pkv"];
					radekNovy["znacka_pkv_novy"] = "";
					radekNovy["nazev"] = radekNahrazene["nazev"];
					radekNovy["nazev_novy"] = radekNahrazene["nazev"];
					radekNovy["joc_puv"] = radekNahrazene["joc_puv"];
					radekNovy["joc"] = radekNahrazene["joc"];
					radekNovy["procento"] = 0;
					radekNovy["zmena_joc"] = radekNahrazene["joc"];
					radekNovy["kalk_cena"] = radekNahrazene["kalk_cena"];
					radekNovy["mj"] = radekNahrazene["mj"];
					radekNovy["mj_novy"] = "";
					radekNovy["procento_ceny"] = radekNahrazene["procento_ceny"];
					radekNovy["k_dodavatel"] = radekNahrazene["k_dodavatel"];
					radekNovy["dodavatel"] = radekNahrazene["dodavatel"];
					radekNovy["dodavatel_novy"] = "";
					radekNovy["dodavatel_zmena"] = false;
					radekNovy["p_znacka"] = "";
					radekNovy["p_pkv"] = radekNahrazene["p_pkv"];
					radekNovy["p_pkv_novy"] = -2;
					radekNovy["p_mj"] = radekNahrazene["p_mj"];
					radekNovy["k_mj"] = -2;
					radekNovy["mj_zmena"] = false;
					radekNovy["k_dod_novy"] = -2;
					radekNovy["p_nazev"] = radekNahrazene["nazev"];
					radekNovy["nazev_zmena"] = false;
					radekNovy["rozlis"] = rozlisKod;
					radekNovy["kodPolozky"] = radekNahrazene["kodPolozky"];
					radekNovy["typ_zadani"] = 0;

					// Each row is inserted at the same index, pushing the earlier ones down, so
					// the last original processed ends up on top. FirstRow is restored because
					// AcceptChanges can scroll the grid.
					ds_grid1.Tables[nazev1].Rows.InsertAt(radekNovy, pametSmazaneho);
					int pametPrvniRadek = c1TrueDBGrid1.FirstRow;
					ds_grid1.Tables[nazev1].AcceptChanges();
					c1TrueDBGrid1.FirstRow = pametPrvniRadek;
					// mnozstvi is set after AcceptChanges and then summed from the nazev2 rows
					// listed in kody_PR. Example: kody_PR with quantities 2 and 3 gives 5.
					radekNovy["mnozstvi"] = 0;

					// Those nazev2 rows move to the new rozlis, so they follow the restored row
					// and no longer the merged one.
					foreach (int kodRadkuVyskytu in (ArrayList)radekNahrazene["kody_PR"])
					{
						foreach (DataRow radekVyskytu in ds_grid1.Tables[nazev2].Select("kod = " + (int)kodRadkuVyskytu))
						{
							radekVyskytu["rozlis"] = rozlisKod;
							radekNovy["mnozstvi"] = (decimal)radekNovy["mnozstvi"] + (decimal)radekVyskytu["mnozstvi"];
						}
					}
					// Once recreated, the original leaves dtNahrazenePKV, and
					// SlouceniStejnychRadku is called with slouceniNaRadkuGridu set.
					dtNahrazenePKV.Rows.Remove(radekNahrazene);
					slouceniNaRadkuGridu = true;
					SlouceniStejnychRadku(pametSmazaneho);
				}
				// The merged row is removed last, together with its rozlis in vybranePKV.
				if (vybranePKV.Contains((int)radekSmazat["rozlis"]))
				{
					vybranePKV.Remove((int)radekSmazat["rozlis"]);
				}
				ds_grid1.Tables[nazev1].Rows.Remove(radekSmazat);

				c1TrueDBGrid1_SelChange(null, null);
			}
			else
			{
				// Resets every edit column to its original and removes the row from
				// maskujProcentoNaRadku before trying to merge it with equal rows.
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "check"] = false;
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"] = "";
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] = 0;
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] = this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_novy"] = "";
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"] = "";
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] = -2; 
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] = -2;
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] = -2;
				this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"] = this.c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"]; 
				if (maskujProcentoNaRadku.Contains((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
				{
					maskujProcentoNaRadku.Remove((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
				}
				slouceniNaRadkuGridu = true;
				SlouceniStejnychRadku(this.c1TrueDBGrid1.Row);
			}
			// Both branches end by running the after-update handler on the result.
			c1TrueDBGrid1_AfterUpdate(null, null);
		}

		
		/// <summary>
		/// Clears the filter text of every column in split 0 and resets the button; the view's
		/// RowFilter is not set here.
		/// </summary>
		private void buttonFilterRemove_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.c1TrueDBGrid1.Splits[0].DisplayColumns.Count;i++)
			{
				this.c1TrueDBGrid1.Splits[0].DisplayColumns[i].DataColumn.FilterText = "";
			}
			buttonFilterRemove.ImageIndex = -1;
			this.buttonFilterRemove.Enabled = false;
		}

		/// <summary>
		/// Only records that a header was clicked; the flag is read outside this method.
		/// </summary>
		private void c1TrueDBGrid1_HeadClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			provedSelectPoSortu = true;
		}
		
        #region button pro vytvoreni dzDavky
        /// <summary>
        /// Marks every selected grid row as "vybrano" and collects its rozlis and the kod of its
        /// nazev2 rows for bulk changes.
        /// </summary>
        private void bOznaceneGrid_Click(object sender, System.EventArgs e)
		{
            // Rows already marked are skipped, so vybranePKV gets each rozlis once;
            // vybranePRHromadne is checked for duplicates explicitly.
            foreach (int vybranyRadek in this.c1TrueDBGrid1.SelectedRows)
			{
				if (!(bool)c1TrueDBGrid1[vybranyRadek, "vybrano"])
				{
					c1TrueDBGrid1[vybranyRadek, "vybrano"] = true;
					vybranePKV.Add((int)c1TrueDBGrid1[vybranyRadek, "rozlis"]);

					DataRow[] radkyPR = ds_grid1.Tables[nazev2].Select("rozlis = " + (int)c1TrueDBGrid1[vybranyRadek, "rozlis"]);
					{
						foreach (DataRow radekPR in radkyPR)
						{
							if (!(vybranePRHromadne.Contains((int)radekPR["kod"])))
							{
								vybranePRHromadne.Add((int)radekPR["kod"]);
							}
						}
					}
				}
			}

			// Commits the "vybrano" edits in both tables and keeps the scroll position, then
			// refreshes the selection and buttons.
			int pametPrvniRadek = c1TrueDBGrid1.FirstRow;
			ds_grid1.Tables[nazev1].AcceptChanges();
			ds_grid1.Tables[nazev2].AcceptChanges();
			c1TrueDBGrid1.FirstRow = pametPrvniRadek;
			this.c1TrueDBGrid1_SelChange(null, null);

			nastavEnabledHromadnychZmen();
		}

		/// <summary>
		/// Marks the visible, selected and unmarked rows of c1FlexGrid1 as "vybrano", starting at
		/// row 1 to skip the header row.
		/// </summary>
		private void bOznaceneFlex_Click(object sender, System.EventArgs e)
		{
			for (int i=1; i<c1FlexGrid1.Rows.Count; i++)
			{
				if (c1FlexGrid1.Rows[i].Visible && c1FlexGrid1.Rows[i].Selected && !(bool)c1FlexGrid1[i, "vybrano"])
				{
					c1FlexGrid1[i, "vybrano"] = true;
					if (!(vybranePR.Contains((int)c1FlexGrid1[i, "kod"])))
					{
						vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
					}
					if (!(vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"])))
					{
						// A kod joins vybranePRHromadne only when the current c1TrueDBGrid1 row is
						// itself marked; vybranePR gets it either way.
						if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"])
						{
							vybranePRHromadne.Add((int)c1FlexGrid1[i, "kod"]);
						}
					}
				}
			}

			// Clears the flag before nastavitVytvoritNovyRadek is called.
			vytvoritNovyRadek = false;
			nastavitVytvoritNovyRadek();
		}
        #endregion
    }
}

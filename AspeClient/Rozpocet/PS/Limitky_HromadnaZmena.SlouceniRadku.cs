/*
 * Merges master rows in table nazev1 that agree on every key column. Child rows in nazev2 are
 * moved onto the surviving row, its mnozstvi is recomputed, and the detail grid c1FlexGrid1 is
 * then refreshed. Master and child rows are linked through the shared rozlis value, and detail
 * rows are identified by kod. Checkbox edits in the detail grid keep vybranePR and
 * vybranePRHromadne in step and decide vytvoritNovyRadek. Before a master grid cell is edited, its
 * old values are remembered. A helper totals mnozstvi over the selected master rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using C1.Win.C1TrueDBGrid;
using AspeClient.Tools;
using System.Collections.Generic;

namespace AspeClient.Rozpocet.PS
{
	public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Finds every nazev1 row that matches row radek on the key columns and collapses the group
		/// into its first match. The key values are read from one of three places: drNahrazenePKV,
		/// the grid row, or the table row at index radek. Nothing happens when only one row
		/// matches.
		/// </summary>
		private void SlouceniStejnychRadku(int radek)
		{
			int i = 0;
			DataRow[] drRadek = null;

			// Accepting changes resets the grid's scroll position, so FirstRow is saved first and
			// restored afterwards to keep the same rows in view.
			if(!neprovadetUpdateGridu)
			{
				Int32 radkoveSlozeni = c1TrueDBGrid1.FirstRow;
				ds_grid1.Tables[nazev1].AcceptChanges();
				c1TrueDBGrid1.FirstRow = radkoveSlozeni;
			}

			if(slouceniNaRadkuGridu)
			{
				// Key values come from drNahrazenePKV, except nazev_novy and p_nazev, which are
				// still read from grid row radek.
				if(slouceniNahrazenehoRadku)
				{
					// The filter is built with the same rules in all three branches. Text values
					// have single quotes doubled. An empty or null nazev_novy or p_nazev matches
					// either null or ''. joc and zmena_joc are formatted with the invariant
					// culture so the decimal point is always '.'. In each integer column, -2 and
					// null count as the same value, so a key of 5 gives "(p_mj = 5)" while -2 or
					// null gives "(p_mj = -2 OR p_mj is null)".
					drRadek = ds_grid1.Tables[nazev1].Select("znacka = '" + drNahrazenePKV["znacka"].ToString().Replace("'", "''") + 
						"' AND nazev = '" + drNahrazenePKV["nazev"].ToString().Replace("'", "''") + 
						"' AND (nazev_novy " + (c1TrueDBGrid1[radek, "nazev_novy"] != DBNull.Value && c1TrueDBGrid1[radek, "nazev_novy"].ToString() != "" ? "= '" + c1TrueDBGrid1[radek, "nazev_novy"].ToString().Replace("'", "''") + "')" : "is null OR nazev_novy = '')") +
						" AND (p_nazev " + (c1TrueDBGrid1[radek, "p_nazev"] != DBNull.Value && c1TrueDBGrid1[radek, "p_nazev"].ToString() != "" ? "= '" + c1TrueDBGrid1[radek, "p_nazev"].ToString().Replace("'", "''") + "')" : "is null OR p_nazev = '')") +
						" AND joc = " + ((decimal)(drNahrazenePKV["joc"])).ToString(CultureInfo.InvariantCulture) + 
						" AND zmena_joc = " + ((decimal)(drNahrazenePKV["zmena_joc"])).ToString(CultureInfo.InvariantCulture) +
						" AND (p_mj = " + (drNahrazenePKV["p_mj"] != DBNull.Value && (int)(drNahrazenePKV["p_mj"]) != -2 ? drNahrazenePKV["p_mj"].ToString() + ")" : -2 + " OR p_mj is null)") +
						" AND (k_mj = " + (drNahrazenePKV["k_mj"] != DBNull.Value && (int)(drNahrazenePKV["k_mj"]) != -2 ? drNahrazenePKV["k_mj"].ToString() + ")" : -2 + " OR k_mj is null)") +
						" AND (k_dodavatel = " + (drNahrazenePKV["k_dodavatel"] != DBNull.Value && (int)(drNahrazenePKV["k_dodavatel"]) != -2 ? drNahrazenePKV["k_dodavatel"].ToString() + ")" : -2 + " OR k_dodavatel is null)") +
						" AND (k_dod_novy = " + (drNahrazenePKV["k_dod_novy"] != DBNull.Value && (int)(drNahrazenePKV["k_dod_novy"]) != -2 ? drNahrazenePKV["k_dod_novy"].ToString() + ")" : -2 + " OR k_dod_novy is null)") +
						" AND (p_pkv = " + (drNahrazenePKV["p_pkv"] != DBNull.Value && (int)(drNahrazenePKV["p_pkv"]) != -2 ? drNahrazenePKV["p_pkv"].ToString() + ")" : -2 + " OR p_pkv is null)") +
						" AND (p_pkv_novy = " + (drNahrazenePKV["p_pkv_novy"] != DBNull.Value && (int)(drNahrazenePKV["p_pkv_novy"]) != -2 ? drNahrazenePKV["p_pkv_novy"].ToString() + ")" : -2 + " OR p_pkv_novy is null)"));
				}
				else
				{
					// Same filter as above, with every key value read from grid row radek.
					drRadek = ds_grid1.Tables[nazev1].Select("znacka = '" + c1TrueDBGrid1[radek, "znacka"].ToString().Replace("'", "''") + 
						"' AND nazev = '" + c1TrueDBGrid1[radek, "nazev"].ToString().Replace("'", "''") + 
						"' AND (nazev_novy " + (c1TrueDBGrid1[radek, "nazev_novy"] != DBNull.Value && c1TrueDBGrid1[radek, "nazev_novy"].ToString() != "" ? "= '" + c1TrueDBGrid1[radek, "nazev_novy"].ToString().Replace("'", "''") + "')" : "is null OR nazev_novy = '')") +
						" AND (p_nazev " + (c1TrueDBGrid1[radek, "p_nazev"] != DBNull.Value && c1TrueDBGrid1[radek, "p_nazev"].ToString() != "" ? "= '" + c1TrueDBGrid1[radek, "p_nazev"].ToString().Replace("'", "''") + "')" : "is null OR p_nazev = '')") +
						" AND joc = " + ((decimal)(c1TrueDBGrid1[radek, "joc"])).ToString(CultureInfo.InvariantCulture) + 
						" AND zmena_joc = " + ((decimal)(c1TrueDBGrid1[radek, "zmena_joc"])).ToString(CultureInfo.InvariantCulture) +
						" AND (p_mj = " + (c1TrueDBGrid1[radek, "p_mj"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "p_mj"]) != -2 ? c1TrueDBGrid1[radek, "p_mj"].ToString() + ")" : -2 + " OR p_mj is null)") +
						" AND (k_mj = " + (c1TrueDBGrid1[radek, "k_mj"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "k_mj"]) != -2 ? c1TrueDBGrid1[radek, "k_mj"].ToString() + ")" : -2 + " OR k_mj is null)") +
						" AND (k_dodavatel = " + (c1TrueDBGrid1[radek, "k_dodavatel"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "k_dodavatel"]) != -2 ? c1TrueDBGrid1[radek, "k_dodavatel"].ToString() + ")" : -2 + " OR k_dodavatel is null)") +
						" AND (k_dod_novy = " + (c1TrueDBGrid1[radek, "k_dod_novy"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "k_dod_novy"]) != -2 ? c1TrueDBGrid1[radek, "k_dod_novy"].ToString() + ")" : -2 + " OR k_dod_novy is null)") +
						" AND (p_pkv = " + (c1TrueDBGrid1[radek, "p_pkv"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "p_pkv"]) != -2 ? c1TrueDBGrid1[radek, "p_pkv"].ToString() + ")" : -2 + " OR p_pkv is null)") +
						" AND (p_pkv_novy = " + (c1TrueDBGrid1[radek, "p_pkv_novy"] != DBNull.Value && (int)(c1TrueDBGrid1[radek, "p_pkv_novy"]) != -2 ? c1TrueDBGrid1[radek, "p_pkv_novy"].ToString() + ")" : -2 + " OR p_pkv_novy is null)"));
				}
			}
			else
			{
				// Here radek is an index into the table's Rows rather than a grid row, so it can
				// differ from the grid's row when the view is sorted or filtered.
				drRadek = ds_grid1.Tables[nazev1].Select("znacka = '" + ds_grid1.Tables[nazev1].Rows[radek]["znacka"].ToString().Replace("'", "''") + 
					"' AND nazev = '" + ds_grid1.Tables[nazev1].Rows[radek]["nazev"].ToString().Replace("'", "''") + 
					"' AND (nazev_novy " + (ds_grid1.Tables[nazev1].Rows[radek]["nazev_novy"] != DBNull.Value && ds_grid1.Tables[nazev1].Rows[radek]["nazev_novy"].ToString() != "" ? "= '" + ds_grid1.Tables[nazev1].Rows[radek]["nazev_novy"].ToString().Replace("'", "''") + "')" : "is null OR nazev_novy = '')") +
					" AND (p_nazev " + (ds_grid1.Tables[nazev1].Rows[radek]["p_nazev"] != DBNull.Value && ds_grid1.Tables[nazev1].Rows[radek]["p_nazev"].ToString() != "" ? "= '" + ds_grid1.Tables[nazev1].Rows[radek]["p_nazev"].ToString().Replace("'", "''") + "')" : "is null OR p_nazev = '')") +
					" AND joc = " + ((decimal)(ds_grid1.Tables[nazev1].Rows[radek]["joc"])).ToString(CultureInfo.InvariantCulture) + 
					" AND zmena_joc = " + ((decimal)(ds_grid1.Tables[nazev1].Rows[radek]["zmena_joc"])).ToString(CultureInfo.InvariantCulture) +
					" AND (p_mj = " + (ds_grid1.Tables[nazev1].Rows[radek]["p_mj"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["p_mj"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["p_mj"].ToString() + ")" : -2 + " OR p_mj is null)") +
					" AND (k_mj = " + (ds_grid1.Tables[nazev1].Rows[radek]["k_mj"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["k_mj"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["k_mj"].ToString() + ")" : -2 + " OR k_mj is null)") +
					" AND (k_dodavatel = " + (ds_grid1.Tables[nazev1].Rows[radek]["k_dodavatel"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["k_dodavatel"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["k_dodavatel"].ToString() + ")" : -2 + " OR k_dodavatel is null)") +
					" AND (k_dod_novy = " + (ds_grid1.Tables[nazev1].Rows[radek]["k_dod_novy"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["k_dod_novy"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["k_dod_novy"].ToString() + ")" : -2 + " OR k_dod_novy is null)") +
					" AND (p_pkv = " + (ds_grid1.Tables[nazev1].Rows[radek]["p_pkv"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["p_pkv"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["p_pkv"].ToString() + ")" : -2 + " OR p_pkv is null)") +
					" AND (p_pkv_novy = " + (ds_grid1.Tables[nazev1].Rows[radek]["p_pkv_novy"] != DBNull.Value && (int)(ds_grid1.Tables[nazev1].Rows[radek]["p_pkv_novy"]) != -2 ? ds_grid1.Tables[nazev1].Rows[radek]["p_pkv_novy"].ToString() + ")" : -2 + " OR p_pkv_novy is null)"));
			}

			// At least two matches are needed to merge. The first match survives; every later one
			// is folded into it.
			if(drRadek.Length > 1)
			{
				bool prvniRow = true;
				System.Data.DataRow drTmp = null;
				ds_grid1.Tables[nazev2].AcceptChanges();
				foreach(System.Data.DataRow drRow in drRadek)
				{
					if(prvniRow)
					{
						drTmp = drRow;
						// The survivor's rozlis becomes the target id for all child rows, and the
						// survivor is kept in pametRow.
						i = (int)(drRow["rozlis"]);
						pametRow = drRow;
						prvniRow = false;
					}
					else
					{
						// In bulk mode the duplicate's id is queued in hromadnaSmazPKV. Otherwise
						// its id, and the kod of each of its children, are dropped from the
						// selection lists.
						if(hromadnaZmena)
							hromadnaSmazPKV.Add((int)drRow["rozlis"]);
						else
						{
							// This has to run before the loop below, because once the children are
							// renumbered to i, selecting by the old rozlis no longer finds them.
							vybranePKV.Remove((int)drRow["rozlis"]);
							foreach(System.Data.DataRow datRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)(drRow["rozlis"])))
								vybranePRHromadne.Remove((int)datRow["kod"]);
						}
						// Renumbering re-parents the duplicate's children onto the survivor, so no
						// child row is left without a master.
						foreach(System.Data.DataRow datRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)(drRow["rozlis"])))
							datRow["rozlis"] = i;
						// Rows.Remove takes the row out of the collection entirely instead of
						// marking it deleted.
						ds_grid1.Tables[nazev1].Rows.Remove(drRow);
					}
				}
				// The survivor's quantity is rebuilt as the sum of all its children, now including
				// the re-parented ones. For example, children with 2.5 and 4 give mnozstvi 6.5.
				drTmp["mnozstvi"] = 0;
				foreach(System.Data.DataRow datRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)(drTmp["rozlis"])))
					drTmp["mnozstvi"] = (decimal)(drTmp["mnozstvi"]) + (decimal)datRow["mnozstvi"];
				// The detail selection is rebuilt from scratch, and pocetZobrazenychRadku counts
				// the visible detail rows again.
				vybranePR.Clear();
				pocetZobrazenychRadku = 0;
				if(povolit)
				{
					// The loop starts at 1 so that row 0 of the flex grid is skipped. A row is
					// shown only if JestliPakJsouStejne matches it to the current master row.
					for(int g = 1; g < c1FlexGrid1.Rows.Count; g++)
					{
						if(JestliPakJsouStejne(c1TrueDBGrid1.Row, g))
						{
							// If the current master row is marked vybrano, only detail rows whose
							// kod is in vybranePRHromadne are checked. Otherwise every visible
							// detail row is checked.
							if((bool)(ds_grid1.Tables[nazev1].Select("rozlis = " + (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))[0]["vybrano"]))
							{
								if(vybranePRHromadne.Contains((int)(c1FlexGrid1[g, "kod"])))
								{
									c1FlexGrid1.Rows[g].Visible = true;
									c1FlexGrid1[g, "vybrano"] = true;
									vybranePR.Add((int)(c1FlexGrid1[g, "kod"]));
									pocetZobrazenychRadku += 1;
								}
								else
								{
									c1FlexGrid1.Rows[g].Visible = true;
									c1FlexGrid1[g, "vybrano"] = false;
									pocetZobrazenychRadku += 1;
								}
							}
							else
							{
								c1FlexGrid1.Rows[g].Visible = true;
								c1FlexGrid1[g, "vybrano"] = true;
								vybranePR.Add((int)(c1FlexGrid1[g, "kod"]));
								pocetZobrazenychRadku += 1;
							}
						}
						else
						{
							// Rows that do not belong to the current master row are hidden and
							// unchecked, and they are not counted.
							c1FlexGrid1.Rows[g].Visible = false;
							c1FlexGrid1[g, "vybrano"] = false;
						}
					}
				}
				// Cleared because the merge leaves every shown detail row in a consistent state.
				vytvoritNovyRadek = false;
			}
		}

		/// <summary>
		/// Runs after a checkbox edit in the detail grid. It adds the row's kod to vybranePR or
		/// removes it, and mirrors that change into vybranePRHromadne when the current master row
		/// is marked vybrano.
		/// </summary>
		private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if(e.Row > 0)
			{
				// The data row is looked up through DataIndex because grid row numbers and table
				// row indexes can differ.
				System.Data.DataRow drKod = ds_grid1.Tables[nazev2].Rows[c1FlexGrid1.Rows[c1FlexGrid1.Row].DataIndex];

				if((bool)drKod["vybrano"])
				{
					vybranePR.Add((int)drKod["kod"]);
					if((bool)(ds_grid1.Tables[nazev1].Select("rozlis = " + (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))[0]["vybrano"]))
						vybranePRHromadne.Add((int)drKod["kod"]);
				}
				else
				{
					vybranePR.Remove((int)drKod["kod"]);
					if((bool)(ds_grid1.Tables[nazev1].Select("rozlis = " + (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))[0]["vybrano"]))
						vybranePRHromadne.Remove((int)drKod["kod"]);
				}

				// vytvoritNovyRadek is true only for a partial selection. For example, with 3 rows
				// shown, picking 2 gives true, while picking 3 or 0 gives false.
				if(pocetZobrazenychRadku == vybranePR.Count || vybranePR.Count == 0)
					vytvoritNovyRadek = false;
				else
					vytvoritNovyRadek = true;
			}
		}

		/// <summary>
		/// Runs before a master grid cell is edited. It rejects edits to nazev_novy when typ_zadani
		/// is 1 or 2. Otherwise it saves the old price, percent or description, the row's rozlis
		/// and the column index for later handlers.
		/// </summary>
		private void c1TrueDBGrid1_BeforeColEdit(object sender, BeforeColEditEventArgs e)
		{
			// e.Cancel stops the edit, and the early return skips saving any old values.
			if(c1TrueDBGrid1.Columns[e.ColIndex].DataField =="nazev_novy" && (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row,"typ_zadani"]) == 1)
			{
				MessageBox.Show(StringResource.GetString("strLimitkyZmenaPopis"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
				return;
			}

			if(c1TrueDBGrid1.Columns[e.ColIndex].DataField == "nazev_novy" && (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row,"typ_zadani"]) == 2)
			{
				MessageBox.Show(StringResource.GetString("strLimitkyZmenaPopis"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
				return;
			}

			// zmena_joc and procento are saved together whichever of the two is being edited.
			if(c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["zmena_joc"] ||
				c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["procento"])
			{
				zmenaCeny = true;
				pametZmenaJoc = (decimal)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"]);
				pametZmenaProc = (decimal)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"]);
			}

			if(c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["nazev_novy"])
			{
				zmenaPopisu = true;
				pametZmenaPopis = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"].ToString();
			}
			// Saved for every edit that is allowed, whichever column it is in.
			pametRozlisKod = (int)(c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
			colIndex = e.ColIndex;
		}

		/// <summary>
		/// Adds up mnozstvi over the nazev1 rows marked vybrano. Returns 0 when none are selected.
		/// </summary>
		private decimal SpocitatMnozstviZaVybranePolPKV()
		{
			decimal suma = 0;
			foreach(System.Data.DataRow datRow in ds_grid1.Tables[nazev1].Select("vybrano = true"))
			{
				suma += (decimal)datRow["mnozstvi"];
			}
			return suma;
		}
	}
}

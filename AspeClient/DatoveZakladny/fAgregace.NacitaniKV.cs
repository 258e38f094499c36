/*
 * Builds and recalculates an aggregated price breakdown shown in two tree grids: cfgKV holds the
 * price items and cfgStrukt holds the structure rows. nactiKV reloads dsKalk, rebuilds the cfgKV
 * tree through the recursive vytvorStrom, clears cfgStrukt when the price type index is above 1,
 * and then calls nascitejKV. nascitejKV resets the output prices and runs nascitejStrukt, which is
 * only used for price type indexes other than 1 and pushes structure costs into cfgKV. It then
 * runs nascitejHlavniKV, which evaluates formulas and sums child prices until the root price
 * settles. Both calculations depend on cfgKV rows being inserted depth-first, so every child sits
 * below its parent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Data;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Buttons;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeSdilene;


namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// Zobrazuje agragovane KV - predek
	/// </summary>
	public partial class fAgregace : AspeBaseControl
	{
		#region Metody

		#region Vytvoreni stromu

		/// <summary>
		/// Adds one grid row for a price item and then recurses into its children depth-first, so a
		/// parent's row index is always lower than the indexes of all its descendants.
		/// </summary>
		private void vytvorStrom(int hloubka, DataRow row)
		{
			if(dsNastaveniKV==null || !dsNastaveniKV.Tables.Contains("c_kv_typy"))
				return;

			Row row1 = cfgKV.Rows.Add();
			int i = cfgKV.Rows.Count -1;

			cfgKV[i, "kod"] = row["kod"];
			// Finds the item's type by k_typ_pkv; the type supplies the trimmed znacka used later
			// as a formula variable name, and the node icon.
			DataRow[] rowTyp = dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod={0}",row["k_typ_pkv"]));
			cfgKV[i, "pkv"] = row["k_typ_pkv"];
			if(rowTyp.Length>0)
			{
				if(rowTyp[0]["znacka"] != DBNull.Value)
					cfgKV[i, "znacka"] = rowTyp[0]["znacka"].ToString().Trim();
				else
					cfgKV[i, "znacka"] = rowTyp[0]["znacka"];
			}
			cfgKV[i, "Pv"] = row["poradi_vypoctu"];
			cfgKV[i, "typVyp"] = row["typ_vypoctu"];
			cfgKV[i, "cena"] = 0;
			cfgKV[i, "cena_kod"] = -1;
			cfgKV[i, "typ_pkv"] = row["k_typ_pkv"];
			// The price comes from the first stored value for this type; without one, cena stays 0
			// and cena_kod stays -1.
			DataRow[] rowHod = dsKalk.Tables["d_kv_hodnoty"].Select(string.Format("k_typ_pkv={0}",row["k_typ_pkv"]));
			if(rowHod.Length>0)
			{
				cfgKV[i, "cena"] = rowHod[0]["jc"];
				cfgKV[i, "cena_kod"] = rowHod[0]["kod"];
			}

			CellRange cell = null;

			// Rows whose calculation type is empty, 1, 2 or 3 get their price from the
			// calculation, so they are locked; any other type is editable only while the price
			// type index is 0 or 1.
			if(row["typ_vypoctu"] == System.DBNull.Value || row["typ_vypoctu"].ToString() == "2" || row["typ_vypoctu"].ToString() == "3" || row["typ_vypoctu"].ToString() == "1")
			{
				row1.AllowEditing = false;
				cell = cfgKV.GetCellRange(row1.Index, cfgKV.Cols["cena"].Index);
				cell.StyleNew.BackColor = Color.FromKnownColor(KnownColor.Window);
			}
			else if(cmbTypCeny.SelectedIndex<2)
			{
				row1.AllowEditing = true;
				cell = cfgKV.GetCellRange(row1.Index, cfgKV.Cols["cena"].Index);
				cell.StyleNew.BackColor = Color.LightYellow;
			}
			else
			{
				row1.AllowEditing = false;
				cell = cfgKV.GetCellRange(row1.Index, cfgKV.Cols["cena"].Index);
				cell.StyleNew.BackColor = Color.FromKnownColor(KnownColor.Window);
			}

			row1.IsNode = true;
			if(rowTyp.Length>0)
				row1.Node.Image = SdileneObjekty.VratImage(Convert.ToInt32(rowTyp[0]["k_ikona"]));
			row1.Node.Level = hloubka;

			// For formula rows, each {znacka} placeholder in the display copy is replaced by its
			// coefficient, first from the formula's own coefficients and then from the item
			// constants. A non-decimal coefficient just removes its placeholder, so a later
			// evaluation of that text may fail.
			if(row["typ_vypoctu"]!=null && row["typ_vypoctu"].ToString()=="1")
			{
				cfgKV[i,"vzorec"] = row["vzorec"];
				cfgKV[i,"zobrazVzorec"] = row["vzorec"];
				DataRow[] row_vz = dsKalk.Tables["d_kv_vzorce"].Select(string.Format("k_pkv={0}",row["kod"]));
				if(row_vz.Length>0 && row_vz[0]!=null)
				{
					cfgKV[i,"vzorec"] = row_vz[0]["vzorec"];
					string zob = row_vz[0]["vzorec"].ToString();
					DataRow[] koefs = dsKalk.Tables["d_kv_koef"].Select(string.Format("k_vzorec={0}",row_vz[0]["kod"]));
					foreach(DataRow row2 in koefs)
					{
						if(row2["koef"] is decimal)
							zob = zob.Replace("{"+row2["znacka"].ToString().Trim()+"}",Convert.ToDecimal(row2["koef"]).ToString("0.######"));
						else
							zob = zob.Replace("{"+row2["znacka"].ToString().Trim()+"}","");
					}
					cfgKV[i,"zobrazVzorec"] = zob;
				}
				if(cfgKV[i,"zobrazVzorec"] != null)
				{
					string zobr = cfgKV[i,"zobrazVzorec"].ToString();
					DataRow[] konst = dsKalk.Tables["c_kv_koef"].Select(string.Format("k_pkv={0}",row["kod"]));
					foreach(DataRow row2 in konst)
					{
						if(row2["koef"] is decimal)
							zobr = zobr.Replace("{"+row2["znacka"].ToString().Trim()+"}",Convert.ToDecimal(row2["koef"]).ToString("0.######"));
						else
							zobr = zobr.Replace("{"+row2["znacka"].ToString().Trim()+"}","");
					}
					cfgKV[i,"zobrazVzorec"] = zobr;
				}
			}

			// Children are the items whose k_predch equals this item's kod; each one is placed one
			// level deeper.
			DataRow[] rows = dsKalk.Tables["c_kv_pkv"].Select(string.Format("k_predch={0}",row["kod"]));
			foreach(DataRow row1_1 in rows)
			{
				vytvorStrom(hloubka+1,row1_1);
			}
		}

		#endregion

		#region Nacitani

		/// <summary>
		/// Does nothing when the price type index is 0. Row 0 of both grids is kept when they are
		/// cleared, so data rows start at index 1.
		/// </summary>
		private void nactiKV()
		{
			if(cmbTypCeny.SelectedIndex>0)
			{
				dsKalk = modulDZ.VratKalkAgregace(this.kod,_parent,null);
				if(cfgKV.Rows.Count>1)
					cfgKV.Rows.RemoveRange(1,cfgKV.Rows.Count-1);
				if(dsKalk!=null && dsKalk.Tables.Count>0 && dsKalk.Tables[0].Rows.Count>0)
				{
					if(dsKalk.Tables["c_kv_pkv"].Rows[0]["k_kv"]!=DBNull.Value)
						_k_kv = (int)dsKalk.Tables["c_kv_pkv"].Rows[0]["k_kv"];

					// Only the first root item (one with no predecessor) is turned into a tree;
					// any further roots are ignored.
					DataRow[] rowsUz = dsKalk.Tables["c_kv_pkv"].Select("k_predch is null");
					if(rowsUz.Length>0)
					{
						vytvorStrom(0,rowsUz[0]);
					}
				}
				else
					MessageBox.Show(StringResource.GetString("strKnotHasntFormula"));

				if(cmbTypCeny.SelectedIndex>1)
				{
					if(this.cfgStrukt.Rows.Count>1)
					{
						try
						{
							cfgStrukt.Rows.RemoveRange(1,cfgStrukt.Rows.Count-1);
						}
						catch
						{}
					}
					if(dsKalk!=null && dsKalk.Tables.Count>1)
					{
						// The hashtable is recreated before nactiPodurovenKV runs and is then
						// bound as the lookup map of the k_pol_dz column.
						htDZPolozky = new Hashtable();

						nactiPodurovenKV(kod,null);

						cfgStrukt.Cols["k_pol_dz"].DataMap = htDZPolozky;
					}
				}

				nascitejKV();

			}
		}

		/// <summary>
		/// Recomputes every price and then fills the output price box. In fixed mode the root price
		/// is forced to tbOC. The first child then gets the fixed price minus the second child's
		/// price, and whatever is left after its own children is added to the first row marked "Z".
		/// Example: fixed 1000, second child 600, so the first child gets 400; with children of 250
		/// and 100, the "Z" row gets another 50.
		/// </summary>
		[Modify("XY","8.10.2004",TypUpravy.Uprava, Popis = "pridani kodu pro prebirani vykonu")]
		private void nascitejKV()
		{
			if(!dzCenaVyst1.chbFixni.Checked)
			{
				dzCenaVyst1.tbOC.Value = 0;
				dzCenaVyst1.tbPC.Value = 0;
			}

			if(cmbTypCeny.SelectedIndex == 1)	//Vychozi
			{
				nascitejHlavniKV();
			}
			else
			{
				// Structure mode starts from zero item prices and zero unit prices on parent rows,
				// because nascitejStrukt adds leaf costs into cfgKV and derives parent unit prices
				// from price differences.
				if(cmbTypCeny.SelectedIndex == 2)	//podle struktury
				{
					for(int i=1;i<cfgKV.Rows.Count; i++)
					{
						cfgKV[i,"cena"] = 0;
					}
					for(int i=1;i<cfgStrukt.Rows.Count; i++)
					{
						if(cfgStrukt.Rows[i].Node.Children>0)
						{
							cfgStrukt[i, "jc"] = 0;
						}

						// When the checkbox is set, rows with typ_vykon "1" take their norm from
						// the text of the performance combo box.
						if(chbPrebirat.Checked && cfgStrukt[i, "typ_vykon"].ToString()=="1")
							cfgStrukt[i,"norma"] = cbVykon.Text;
					}
				}

				nascitejStrukt(1);
				nascitejHlavniKV();
			}

			if(cfgKV.Rows.Count > 1 && cfgKV[1,"cena"]!=DBNull.Value)
			{
				Node nodeHl = cfgKV.Rows[1].Node.GetNode(NodeTypeEnum.FirstChild);
				if(nodeHl!=null)
				{

					if(dzCenaVyst1.chbFixni.Checked)
					{
						cfgKV[1,"cena"] = dzCenaVyst1.tbOC.Value;
						//zjistit cenu vystupu

						Node nodeVykon = nodeHl.GetNode(NodeTypeEnum.NextSibling);
						if(nodeVykon!=null)
						{
							dzCenaVyst1.tbPC.Value = cfgKV[nodeVykon.Row.Index,"cena"];
						}

						// When the root has no second child, nothing is subtracted from the
						// fixed price.
						decimal celk = (decimal)cfgKV[1,"cena"] - (nodeVykon!=null ? (decimal)cfgKV[nodeVykon.Row.Index,"cena"] : 0m);

						cfgKV[nodeHl.Row.Index, "cena"] = celk;

						for(nodeVykon = nodeHl.GetNode(NodeTypeEnum.FirstChild) ; nodeVykon!=null; nodeVykon = nodeVykon.GetNode(NodeTypeEnum.NextSibling))
						{
							celk -= (decimal)cfgKV[nodeVykon.Row.Index,"cena"];
						}

						// Only the first row marked "Z" receives the remainder; when no row has
						// that mark, the remainder is lost.
						for(int i=0;i<cfgKV.Rows.Count;i++)
						{
							if(cfgKV[i,"znacka"].ToString().Trim()=="Z")
							{
								cfgKV[i,"cena"] = (decimal)cfgKV[i,"cena"] + celk;
								break;
							}
						}
					}
					else
					{
						dzCenaVyst1.tbOC.Value = cfgKV[1,"cena"];
						nodeHl = nodeHl.GetNode(NodeTypeEnum.NextSibling);
						if(nodeHl!=null)
						{
							dzCenaVyst1.tbPC.Value = cfgKV[nodeHl.Row.Index,"cena"];
						}
					}

					// Margin as a percentage of the price: an output price of 1200 against 1000
					// gives 20. The margin is 0 unless both values are doubles and the price is
					// nonzero.
					if(dzCenaVyst1.tbPC.Value is double && (double)dzCenaVyst1.tbPC.Value!=0 && dzCenaVyst1.tbOC.Value is double)
						dzCenaVyst1.tbMarze.Value = 100*((double)dzCenaVyst1.tbOC.Value / ((double)dzCenaVyst1.tbPC.Value ) - 1);
					else
						dzCenaVyst1.tbMarze.Value = 0;

				}
			}		
			nascitejHmotnosti();
		}

		/// <summary>
		/// Evaluator variables are named "[znacka]" and hold each row's price as a float; formulas
		/// reference other rows through these names.
		/// </summary>
		private void nascitejHlavniKV()
		{
			if(cfgKV.Rows.Count>1)
			{
				MathExpr.Evaluator hodn = new MathExpr.Evaluator();
				MathExpr.Parser parser = new MathExpr.Parser();

				// cyklu counts the formula rows; the loop below runs at most cyklu+3 passes so
				// that formulas depending on other formulas can settle.
				int cyklu = 0;
				for(int i=cfgKV.Rows.Count-1;i>0;i--)
				{
					if(cfgKV[i, "typVyp"]!=null && cfgKV[i, "typVyp"].ToString()=="1")
						cyklu ++;

					if(cfgKV[i, "typVyp"]!=null && cfgKV[i, "typVyp"].ToString()=="2" && cfgKV[i, "typVyp"].ToString()=="1")
						cfgKV[i, "cena"] = 0;

					if(cfgKV[i, "znacka"]!=null && cfgKV[i, "cena"]!=null)
						hodn[string.Format("[{0}]",cfgKV[i, "znacka"].ToString().Trim())] = (float)(decimal)cfgKV[i, "cena"];
				}

				decimal soucet = -1;
				int c = 0;
				// soucet starts at -1, so the first pass runs unless the root price is -1; later
				// passes stop as soon as the root price stops changing.
				while(c<cyklu+3 && soucet!=(decimal)cfgKV[1,"cena"])
				{
					c++;
					soucet = (decimal)cfgKV[1,"cena"];
					for(int i=cfgKV.Rows.Count-1;i>0;i--)
					{
						if(cfgKV[i, "typVyp"]!=null && cfgKV[i, "typVyp"].ToString()=="1" && cfgKV[i,"zobrazVzorec"]!=null)
						{
							try
							{
								string str = cfgKV[i,"zobrazVzorec"].ToString().Replace("{","I");
								str = str.Replace("}","I");

								MathExpr.Node vz = parser.Parse(str);
								cfgKV[i, "cena"] = StaticFce.RoundNorm((decimal)hodn.Evaluate(vz));
							}
							catch
							{
								cfgKV[i, "cena"] = 0;
							}
						}
					}
					// Sum rows (type 2) are zeroed before they are re-added, so repeated passes do
					// not double their totals.
					for(int i=cfgKV.Rows.Count-1;i>0;i--)
					{
						if(cfgKV[i, "typVyp"]!=null && cfgKV[i, "typVyp"].ToString()=="2")
						{
							cfgKV[i, "cena"] = 0;
						}
					}
					// The loop runs bottom-up, and children always lie below their parents, so a
					// sum row is complete before it is added into its own parent. Variables are
					// refreshed with the new prices for the next pass.
					for(int i=cfgKV.Rows.Count-1;i>0;i--)
					{
						Node n = cfgKV.Rows[i].Node.GetNode(NodeTypeEnum.Parent);
						if(n!=null)
						{
							int j = n.Row.Index;
							if(cfgKV[j, "typVyp"]!=null && cfgKV[j, "typVyp"].ToString()=="2")
							{
								cfgKV[j, "cena"] = (decimal)cfgKV[j, "cena"] + (decimal)cfgKV[i, "cena"];
							}
						}

						if(cfgKV[i, "znacka"]!=null && cfgKV[i, "cena"]!=null)
							hodn[string.Format("[{0}]",cfgKV[i, "znacka"].ToString().Trim())] = (float)(decimal)cfgKV[i, "cena"];
					}
				}
			}
		}


		/// <summary>
		/// Nacteni cen strukturovanym KV
		/// </summary>
		/// <param name="radek">radek v radu</param>
		/// <returns>cislo radku ktery je na stejne urovni jako prvni</returns>
		[Modify("XY","13.10.2004",TypUpravy.Uprava, Popis = "oprava chyby nascitani")]
		[Modify("XY","20.04.2005",TypUpravy.Uprava, Popis = "oprava chyby nascitani")]
		private int nascitejStrukt(int radek)
		{
			// Walks the siblings starting at radek and recurses into each subtree. It returns the
			// index of the first row at a shallower level, or the row count. Example: with levels
			// 0,1,1,0 at rows 1 to 4, nascitejStrukt(2) handles rows 2 and 3 and returns 4.
			int i=radek;
			for(; i<cfgStrukt.Rows.Count &&
				cfgStrukt.Rows[i].Node!=null &&
				cfgStrukt.Rows[i].Node.Level>=cfgStrukt.Rows[radek].Node.Level;
				i++)
			{
				try
				{
					// Quantity is factor times norm for typ_vykon "0" and factor divided by norm
					// for any other value. A failed cast or a zero norm leaves the previous
					// quantity in place.
					if(cfgStrukt[i, "typ_vykon"].ToString()=="0")
					{
						try
						{
							cfgStrukt[i, "mnozstvi"] = (decimal)cfgStrukt[i,"faktor"] * (decimal)cfgStrukt[i,"norma"];
						}
						catch
						{}
					}
					else
					{
						try
						{
							cfgStrukt[i, "mnozstvi"] = (decimal)cfgStrukt[i,"faktor"] / (decimal)cfgStrukt[i,"norma"];
						}
						catch
						{}
					}
					try
					{
						cfgStrukt[i, "jcena"] = StaticFce.RoundNorm((decimal)cfgStrukt[i,"mnozstvi"]
																	*(decimal)cfgStrukt[i,"jc"]);
					}
					catch{}
					// The total quantity multiplies the quantities of all ancestors: a parent
					// quantity of 2 and an own quantity of 3 give 6, so a unit price of 10 gives a
					// price of 60.
					decimal mnz = 1;
					Node nd = cfgStrukt.Rows[i].Node;
					while((nd = nd.GetNode(NodeTypeEnum.Parent))!=null)
					{
						mnz*=(decimal)cfgStrukt[nd.Row.Index,"mnozstvi"];
					}
					cfgStrukt[i, "celk_mnozstvi"] = mnz*(decimal)cfgStrukt[i,"mnozstvi"];
					cfgStrukt[i, "cena"] = StaticFce.RoundNorm((decimal)cfgStrukt[i,"celk_mnozstvi"]*(decimal)cfgStrukt[i,"jc"]);
				}
				catch{}

				// A leaf's price is added to the first cfgKV item with the same item type. An
				// unmatched leaf has its k_pkv cell marked red; at the top level the tab at index
				// 2 is also selected.
				if(cfgStrukt[i, "k_pkv"]!=null && cfgStrukt.Rows[i].Node.GetNode(NodeTypeEnum.FirstChild)==null)
				{
					bool nasel = false;
					for(int j=1;j<cfgKV.Rows.Count; j++)
					{
						if(cfgKV[j, "pkv"]!=null && cfgStrukt[i, "cena"]!=null &&
							cfgStrukt[i, "k_pkv"].ToString()==cfgKV[j, "pkv"].ToString())
						{
							cfgKV[j, "cena"] = (decimal)cfgKV[j, "cena"] + (decimal)cfgStrukt[i, "cena"];
							nasel = true;
							break;
						}
					}
					if(!nasel && cfgStrukt[i, "cena"]!=null && cfgStrukt.Rows[i].Node!=null && cfgStrukt.Rows[i].Node.Level==0)
					{
						tabControl1.SelectedIndex = 2;
						cfgStrukt.GetCellRange(i, cfgStrukt.Cols["k_pkv"].Index).StyleNew.ForeColor = Color.Red;
					}
					else if(!nasel && cfgStrukt[i, "cena"]!=null)
						cfgStrukt.GetCellRange(i, cfgStrukt.Cols["k_pkv"].Index).StyleNew.ForeColor = Color.Red;
					else
						cfgStrukt.GetCellRange(i, cfgStrukt.Cols["k_pkv"].Index).StyleNew.ForeColor = Color.Black;
				}

				// A parent's price is measured as the change in the root price caused by its
				// subtree. The unit price is that change divided by the total quantity. This needs
				// at least two price items besides row 0.
				if(cfgStrukt.Rows[i].Node.Children>0 )
				{
					decimal cenaNula = new decimal();
					decimal cenaPlus = new decimal();
					if(cfgKV.Rows.Count>2)
					{
						try
						{
							cenaNula = (decimal)cfgKV[1,"cena"];
						}
						catch
						{}
					}

					// The recursion returns the first row after the subtree; subtracting 1 lets
					// the i++ of the loop land on that row.
					int ii = nascitejStrukt(i+1)-1;

					if(cfgKV.Rows.Count>2)
					{
						nascitejHlavniKV();
						try
						{
							cenaPlus = (decimal)cfgKV[1,"cena"];
						}
						catch
						{
							
						}
						cenaNula = cenaPlus - cenaNula;
						cfgStrukt[i,"cena"] = cenaNula;
						try
						{
							cenaNula/=(decimal)cfgStrukt[i,"celk_mnozstvi"];
							cfgStrukt[i,"jc"] = cenaNula;
							cfgStrukt[i,"jcena"] = cenaNula*(decimal)cfgStrukt[i,"mnozstvi"];
						}
						catch
						{}
					}
					i = ii;
				}
				else
				{
					// The totals are recomputed after every leaf, so the before-and-after root
					// price seen by an enclosing parent includes this leaf.
					nascitejHlavniKV();
				}
			}
			return i;
		}

		#endregion

		#endregion

	}
}

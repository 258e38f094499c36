/*
 * Fills and maintains the breakdown grid cfgStrukt of an aggregation control, and relays edits to
 * tbChanged so the control is marked as modified. Picking an item runs through
 * natahniPolozkuDoRozpadu: it opens the shared CiselnikDZ dialog, removes the row's old subtree,
 * loads the chosen item's properties from the data-base module and writes them into the row.
 * k_pol_dz holds the code encoded as code plus multipl times the type number. seraditRozpad
 * reorders calculation rows by cfgKV's cost-type order. The changingRow and nacitaSe flags
 * suppress change handling during programmatic updates, and Konfigurace remembers last choices
 * when FormDZ.useInsertionSaving is set.
 */
#define TRACE
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny
{
	public partial class fAgregace : AspeBaseControl
	{
		/// <summary>
		/// Returns true only when the dialog ends with OK, an integer code of a type other than
		/// VAZBY, and a code different from this control's own kod; callers then fire tbChanged. A
		/// row without an integer "dz" only shows a message and returns false.
		/// </summary>
		private bool natahniPolozkuDoRozpadu(int row)
		{
			bool result = false;
			if (this.cfgStrukt[row, "dz"] is int)
			{
				// A null or DBNull type defaults to DATURA, but a type value outside "1" to "5"
				// returns false before the dialog opens.
				TYP_UZLU typ_uzlu = TYP_UZLU.DATURA;
				if (this.cfgStrukt[row, "typ_ciselniku"] != null && this.cfgStrukt[row, "typ_ciselniku"] != DBNull.Value)
				{
					switch (this.cfgStrukt[row, "typ_ciselniku"].ToString()) {
					case "1":
					{
						typ_uzlu = TYP_UZLU.DATURA;
					}
					break;
					case "2":
					{
						typ_uzlu = TYP_UZLU.DATURA_POLOZKA;
					}
					break;
					case "3":
					{
						typ_uzlu = TYP_UZLU.MATERIAL;
					}
					break;
					case "4":
					{
						typ_uzlu = TYP_UZLU.VYKON;
					}
					break;
					case "5":
					{
						typ_uzlu = TYP_UZLU.SLUZBA;
					}
					break;
					default:
						return result;
					}
				}
				// The dialog is created once and reused, so every property it reads is set again
				// below on each call.
				if (this.formCis == null)
				{
					this.formCis = new CiselnikDZ();
				}
				this.formCis.DzTypCiselniku = typ_uzlu;
				this.formCis.DzParent = this.cfgStrukt[row, "dz"];
				if (this.cfgStrukt[row, "k_pol_dz"] is int)
				{
					// Decodes the stored value: with type 3 and k_pol_dz = 3·multipl + 42, the
					// dialog receives 42.
					this.formCis.DzKodX = (int)this.cfgStrukt[row, "k_pol_dz"] - fAgregace.multipl * Convert.ToInt32(this.cfgStrukt[row, "typ_ciselniku"]);
				}
				else
				{
					this.formCis.DzKodX = DBNull.Value;
				}
				// With no known code, the row's current mark becomes the dialog filter. With a
				// code, the filter is cleared so the dialog can locate the item by code.
				if (!(this.formCis.DzKodX is int))
				{
					this.formCis.DZFiltrZnacky = this.cfgStrukt[row, "znacka"].ToString().Trim();
				}
				else
				{
					this.formCis.DZFiltrZnacky = "";
				}
				this.formCis.ZnackaAgregace = this.cbZnacka.Value.ToString();
				this.formCis.ShowDialog();
				if (this.formCis.DialogResult == DialogResult.OK)
				{
					if (this.formCis.DzKodX is int && this.formCis.DzTypCiselniku != TYP_UZLU.VAZBY)
					{
						int dalsiRadek = row + 1;
						// Refuses to insert the aggregation into its own breakdown; kod of -1 or
						// less disables this check.
						if (this.kod > -1 && this.kod == (int)this.formCis.DzKodX)
						{
							MessageBox.Show(StringResource.GetString("strCantInsertSelf"));
							return false;
						}
						result = true;
						// Deletes the following rows whose node level is deeper than this row's,
						// which is the old item's subtree. The loop stops at the first row at the
						// same or a shallower level, at a row without a node, or at the grid end.
						while (this.cfgStrukt.Rows.Count > dalsiRadek && this.cfgStrukt.Rows[dalsiRadek].Node != null && this.cfgStrukt.Rows[row].Node != null && this.cfgStrukt.Rows[dalsiRadek].Node.Level > this.cfgStrukt.Rows[row].Node.Level)
						{
							this.cfgStrukt.RemoveItem(dalsiRadek);
						}
						TYP_UZLU vybranyTyp = this.formCis.DzTypCiselniku;
						this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
						IDatoveZakladny datoveZakladny = this.modulDZ.VratDatovouZakladnu(vybranyTyp, (int)this.formCis.DzKodX);
						if (datoveZakladny != null)
						{
							DataSet dsPolozka = datoveZakladny.VratVlastnosti(new string[]
							{
								"*"
							});
							if (dsPolozka != null && dsPolozka.Tables.Count > 0 && dsPolozka.Tables[0].Rows.Count > 0)
							{
								try
								{
									// Turns the fetched mark into "mark.variant". If either column
									// is missing, the exception is swallowed and the plain mark is
									// kept.
									DataRow radekPolozky = dsPolozka.Tables[0].Rows[0];
									radekPolozky["znacka"] = string.Format("{0}.{1}", dsPolozka.Tables[0].Rows[0]["znacka"].ToString().Trim(), dsPolozka.Tables[0].Rows[0]["varianta"]);
								}
								catch
								{
								}
								this.cfgStrukt[row, "znacka"] = dsPolozka.Tables[0].Rows[0]["znacka"].ToString();
								this.cfgStrukt[row, "mj"] = dsPolozka.Tables[0].Rows[0]["k_mj"];
								// Aggregations carry their unit price in "joc", the other types in
								// "jc". puvodni_jc keeps a copy that cfgStrukt_ValidateEdit
								// restores when the price cell is emptied.
								if (vybranyTyp == TYP_UZLU.DATURA)
								{
									this.cfgStrukt[row, "jc"] = dsPolozka.Tables[0].Rows[0]["joc"];
									this.cfgStrukt[row, "puvodni_jc"] = dsPolozka.Tables[0].Rows[0]["joc"];
								}
								else
								{
									this.cfgStrukt[row, "jc"] = dsPolozka.Tables[0].Rows[0]["jc"];
									this.cfgStrukt[row, "puvodni_jc"] = dsPolozka.Tables[0].Rows[0]["jc"];
								}
							}
							// Encodes the new code. cisloTypuCiselniku falls back to the row's
							// existing type value for types outside the five handled ones.
							int kodNovy = (int)this.formCis.DzKodX + fAgregace.multipl * fAgregace.cisloTypuCiselniku(vybranyTyp, this.cfgStrukt[row, "typ_ciselniku"]);
							// The map entry is removed before Add so an already mapped code is
							// replaced instead of raising a duplicate-key error. The grid then
							// shows the item's name for that code.
							if (this.cfgStrukt.Cols["k_pol_dz"].DataMap != null)
							{
								this.cfgStrukt.Cols["k_pol_dz"].DataMap.Remove(kodNovy);
								this.cfgStrukt.Cols["k_pol_dz"].DataMap.Add(kodNovy, dsPolozka.Tables[0].Rows[0]["nazev"].ToString());
							}
							this.cfgStrukt[row, "k_pol_dz"] = kodNovy;
							// The bound DataRow behind the node receives the raw, unencoded code,
							// not the grid's encoded value.
							if (this.cfgStrukt.Rows[row].Node.Key is DataRow)
							{
								(this.cfgStrukt.Rows[row].Node.Key as DataRow)["k_pol_dz"] = this.formCis.DzKodX;
							}
							// An aggregation row whose current cost type has typ_pkv 3 or 4 keeps
							// its k_pkv. Otherwise the item's k_typ_pkv, or null, replaces it. The
							// node icon always follows the item's own cost type, or the "agr"
							// image when it has none.
							bool prevzitPKV = true;
							if (vybranyTyp == TYP_UZLU.DATURA && this.cfgStrukt[row, "k_pkv"] is int)
							{
								DataRow[] typyPkvRadku = this.dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod={0}", this.cfgStrukt[row, "k_pkv"]));
								if (typyPkvRadku.Length > 0)
								{
									prevzitPKV = (Convert.ToInt32(typyPkvRadku[0]["typ_pkv"]) != 3 && Convert.ToInt32(typyPkvRadku[0]["typ_pkv"]) != 4);
								}
							}
							if (dsPolozka.Tables[0].Rows[0]["k_typ_pkv"] != DBNull.Value)
							{
								if (prevzitPKV)
								{
									this.cfgStrukt[row, "k_pkv"] = dsPolozka.Tables[0].Rows[0]["k_typ_pkv"];
								}
								DataRow[] typyPkvPolozky = this.dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod={0}", dsPolozka.Tables[0].Rows[0]["k_typ_pkv"]));
								if (typyPkvPolozky.Length > 0)
								{
									this.cfgStrukt.Rows[row].Node.Image = SdileneObjekty.VratImage(Convert.ToInt32(typyPkvPolozky[0]["k_ikona"]));
								}
							}
							else
							{
								if (prevzitPKV)
								{
									this.cfgStrukt[row, "k_pkv"] = null;
								}
								this.cfgStrukt.Rows[row].Node.Image = SdileneObjekty.VratImage("agr");
							}
							// typ_ciselniku is rewritten from the chosen type, so later decoding
							// of k_pol_dz subtracts the same multiple that was just added.
							switch (vybranyTyp)
							{
							case TYP_UZLU.DATURA:
							{
								this.cfgStrukt[row, "typ_ciselniku"] = 1;
								this.cfgStrukt[row, "jhm1"] = dsPolozka.Tables[0].Rows[0]["jhm1"];
								this.cfgStrukt[row, "jhm2"] = dsPolozka.Tables[0].Rows[0]["jhm2"];
								if (dsPolozka.Tables[0].Rows[0]["k_kategorie"] is int)
								{
									// The category is copied only if c_kategorie contains it under
									// a parent listed in c_typy_zatrideni with typ_zatrideni 9.
									DataSet dsKategorie = this.modulDZ.VratVlastnostiZTabulky("c_kategorie", new string[]
									{
										"znacka",
										"nazev",
										"kod"
									}, string.Format("k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9) and kod = {0}", dsPolozka.Tables[0].Rows[0]["k_kategorie"]));
									if (dsKategorie != null && dsKategorie.Tables.Count > 0 && dsKategorie.Tables["c_kategorie"].Rows.Count > 0)
									{
										this.cfgStrukt[row, "k_kategorie"] = dsPolozka.Tables[0].Rows[0]["k_kategorie"];
									}
								}
								break;
							}
							case TYP_UZLU.DATURA_POLOZKA:
							{
								this.cfgStrukt[row, "typ_ciselniku"] = 2;
								this.cfgStrukt[row, "jhm1"] = dsPolozka.Tables[0].Rows[0]["jhm1"];
								this.cfgStrukt[row, "jhm2"] = dsPolozka.Tables[0].Rows[0]["jhm2"];
								break;
							}
							case TYP_UZLU.MATERIAL:
							{
								this.cfgStrukt[row, "typ_ciselniku"] = 3;
								break;
							}
							case TYP_UZLU.VYKON:
							{
								this.cfgStrukt[row, "typ_ciselniku"] = 4;
								break;
							}
							case TYP_UZLU.SLUZBA:
							{
								this.cfgStrukt[row, "typ_ciselniku"] = 5;
								break;
							}
							}
							// For aggregations, the chosen item's own breakdown is loaded beneath
							// this node, using the decoded code.
							if (this.cfgStrukt[row, "typ_ciselniku"] != null && this.cfgStrukt[row, "typ_ciselniku"].ToString() == "1" && this.cfgStrukt[row, "k_pol_dz"] != null && this.cfgStrukt[row, "k_pol_dz"] != DBNull.Value)
							{
								this.nactiPodurovenKV((int)this.cfgStrukt[row, "k_pol_dz"] - fAgregace.multipl * Convert.ToInt32(this.cfgStrukt[row, "typ_ciselniku"]), this.cfgStrukt.Rows[row].Node);
							}
						}
					}
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strDataBaseNotSelected2"));
			}
			return result;
		}

		/// <summary>
		/// Gives the number 1 to 5 that is stored in typ_ciselniku and multiplied by multipl in
		/// k_pol_dz. Any other type returns the converted original value, which keeps the row's
		/// encoding unchanged.
		/// </summary>
		private static int cisloTypuCiselniku(TYP_UZLU typ, object puvodni)
		{
			switch (typ)
			{
			case TYP_UZLU.DATURA:
				return 1;
			case TYP_UZLU.DATURA_POLOZKA:
				return 2;
			case TYP_UZLU.MATERIAL:
				return 3;
			case TYP_UZLU.VYKON:
				return 4;
			case TYP_UZLU.SLUZBA:
				return 5;
			default:
				return Convert.ToInt32(puvodni);
			}
		}

		private void cfgStrukt_ValidateEdit(object sender, ValidateEditEventArgs e)
		{
			// Clearing the price editor restores puvodni_jc instead of leaving the cell blank.
			if (this.cfgStrukt.Cols[e.Col].Name == "jc" && this.cfgStrukt.Editor.Text == "")
			{
				this.cfgStrukt[e.Row, e.Col] = this.cfgStrukt[e.Row, "puvodni_jc"];
			}
		}

		/// <summary>
		/// Rebuilds d_agregace_kalk in the order of the pkv column of cfgKV, skipping its header
		/// row; that order is cached in seradPKV on the first call. Rows with a null k_typ_pkv are
		/// added once, during the first integer pkv. Rows matching no listed type are appended last
		/// in their original order.
		/// </summary>
		private void seraditRozpad(DataSet ds)
		{
			if (this.seradPKV == null)
			{
				this.seradPKV = new ArrayList(this.cfgKV.Rows.Count - 1);
				for (int i = 1; i < this.cfgKV.Rows.Count; i++)
				{
					this.seradPKV.Add(this.cfgKV[i, "pkv"]);
				}
			}
			// The clone gets its own pouzito column so that ItemArray copies from the original
			// table, which gains the same column next, line up column for column.
			DataTable serazenaTabulka = ds.Tables["d_agregace_kalk"].Clone();
			DataColumn sloupecPouzito = serazenaTabulka.Columns.Add("pouzito", typeof(bool));
			DataTable puvodniTabulka = ds.Tables["d_agregace_kalk"];
			// DefaultValue applies only to rows added later. Existing rows read DBNull here, which
			// is why the checks test "is bool" before reading the flag.
			puvodniTabulka.Columns.Add("pouzito", typeof(bool)).DefaultValue = false;
			foreach (object pkv in this.seradPKV)
			{
				if (pkv is int)
				{
					foreach (DataRow radekKalk in ds.Tables["d_agregace_kalk"].Rows)
					{
						if (radekKalk["k_typ_pkv"] is int && (int)radekKalk["k_typ_pkv"] == (int)pkv)
						{
							serazenaTabulka.Rows.Add(radekKalk.ItemArray);
							radekKalk["pouzito"] = true;
						}
						else if (radekKalk["k_typ_pkv"] == DBNull.Value || radekKalk["k_typ_pkv"] == null)
						{
							if (!(radekKalk["pouzito"] is bool) || !(bool)radekKalk["pouzito"])
							{
								serazenaTabulka.Rows.Add(radekKalk.ItemArray);
								radekKalk["pouzito"] = true;
							}
						}
					}
				}
			}
			foreach (object prvek in ds.Tables["d_agregace_kalk"].Rows)
			{
				DataRow radekKalk = (DataRow)prvek;
				if (!(radekKalk["pouzito"] is bool) || !(bool)radekKalk["pouzito"])
				{
					serazenaTabulka.Rows.Add(radekKalk.ItemArray);
				}
			}
			// The sorted table replaces the original under the same name. Any reference held to
			// the old DataTable object no longer points into ds.
			ds.Tables.Remove(puvodniTabulka);
			serazenaTabulka.Columns.Remove(sloupecPouzito);
			ds.Tables.Add(serazenaTabulka);
		}

		private void cfgStrukt_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && this.enabledRozpis)
			{
				// Moves the current row to the clicked row so that the menu commands act on it.
				this.cfgStrukt.Row = this.cfgStrukt.MouseRow;
				this.c1ContextMenu1.ShowContextMenu(this.cfgStrukt, new Point(e.X, e.Y));
			}
		}

		private void c1ContextMenu1_Popup(object sender, EventArgs e)
		{
		}

		private void cfgStrukt_AfterResizeColumn(object sender, RowColEventArgs e)
		{
			// Keeps combo columns at least one pixel wider than SirkaScrollBoxu(), then runs the
			// shared column-resize handling.
			if (this.cfgStrukt.Cols[e.Col].ComboList != "" && this.cfgStrukt.Cols[e.Col].Width < SdileneObjekty.SirkaScrollBoxu() + 1)
			{
				this.cfgStrukt.Cols[e.Col].Width = SdileneObjekty.SirkaScrollBoxu() + 1;
			}
			this.dgCU_AfterResizeColumn(sender, e);
		}

		private void c1FlexGrid1_TextChanged(object sender, EventArgs e)
		{
		}

		private void c1FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
		{
			if (e.Row > 0)
			{
				// Maps the grid's current row to its dtSpecifikace row through DataIndex.
				DataRow radekSpecifikace = this.dtSpecifikace.Rows[this.c1FlexGrid1.Rows[this.c1FlexGrid1.Row].DataIndex];
				if (e.Col == this.c1FlexGrid1.Cols["specifikace"].Index)
				{
					string specifikace = radekSpecifikace["specifikace"].ToString().Trim();
					// Specification text is trimmed and cut to at most 12 characters.
					if (specifikace.Length > 12)
					{
						specifikace = specifikace.Substring(0, 12);
					}
					radekSpecifikace["specifikace"] = specifikace;
				}
				// Changes akce from 0 to 1 and leaves other values unchanged; the cast requires
				// akce to hold an int.
				if ((int)radekSpecifikace["akce"] == 0)
				{
					radekSpecifikace["akce"] = 1;
				}
				this.tbChanged(null, null);
			}
		}

		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.tbNew)
			{
				this.PridejNovouSpecifikaci();
			}
			else if (e.Button == this.tbDelete)
			{
				this.SmazSpecifikaci();
			}
		}

		private void tabControl1_SelectionChanged(object sender, EventArgs e)
		{
		}

		private void tabControl2_SelectionChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds three text/kod tables from _hashDZ, htCU and htTypDod. Each DataSet is created on
		/// the first call and cleared and refilled on every call. Keys must be int for _hashDZ and
		/// byte for the other two, or the unboxing casts throw.
		/// </summary>
		private void fillDataSetsForCombos()
		{
			if (this.dsDZCombo == null)
			{
				this.dsDZCombo = new DataSet();
				this.dsDZCombo.Tables.Add(new DataTable("DZ"));
				this.dsDZCombo.Tables[0].Columns.Add(new DataColumn("text", typeof(string)));
				this.dsDZCombo.Tables[0].Columns.Add(new DataColumn("kod", typeof(int)));
			}
			this.dsDZCombo.Tables[0].Clear();
			foreach (object kodZakladny in this._hashDZ.Keys)
			{
				this.dsDZCombo.Tables[0].Rows.Add(new object[]
				{
					this._hashDZ[(int)kodZakladny].ToString(),
					(int)kodZakladny
				});
			}
			if (this.dsTypCombo == null)
			{
				this.dsTypCombo = new DataSet();
				this.dsTypCombo.Tables.Add(new DataTable("Typ"));
				this.dsTypCombo.Tables[0].Columns.Add(new DataColumn("text", typeof(string)));
				this.dsTypCombo.Tables[0].Columns.Add(new DataColumn("kod", typeof(byte)));
			}
			this.dsTypCombo.Tables[0].Clear();
			foreach (object typCU in this.htCU.Keys)
			{
				this.dsTypCombo.Tables[0].Rows.Add(new object[]
				{
					this.htCU[(byte)typCU].ToString(),
					(byte)typCU
				});
			}
			if (this.dsTypDodavCombo == null)
			{
				this.dsTypDodavCombo = new DataSet();
				this.dsTypDodavCombo.Tables.Add(new DataTable("TypDodav"));
				this.dsTypDodavCombo.Tables[0].Columns.Add(new DataColumn("text", typeof(string)));
				this.dsTypDodavCombo.Tables[0].Columns.Add(new DataColumn("kod", typeof(byte)));
			}
			this.dsTypDodavCombo.Tables[0].Clear();
			foreach (object typDodavky in this.htTypDod.Keys)
			{
				this.dsTypDodavCombo.Tables[0].Rows.Add(new object[]
				{
					this.htTypDod[(byte)typDodavky].ToString(),
					(byte)typDodavky
				});
			}
		}

		private void setCalculationLabels()
		{
		}

		private void fillCalculationData()
		{
			if (this.cfgStrukt.Rows.Count > 1)
			{
				this.changingRow = true;
				try
				{
				}
				finally
				{
					this.changingRow = false;
				}
			}
		}

		private void cfgStrukt_CellChanged(object sender, RowColEventArgs e)
		{
			// Skipped while nacitaSe is set. changingRow is raised so that combo and text handlers
			// ignore the update, and the row's dz is saved after a dz was picked in the combo.
			if (!this.nacitaSe)
			{
				this.changingRow = true;
				try
				{
					if (this.newDZSelected && (this.ParentForm as FormDZ).useInsertionSaving)
					{
						Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_dz", this.cfgStrukt[this.cfgStrukt.Row, "dz"], false);
					}
				}
				finally
				{
					this.changingRow = false;
				}
			}
		}

		public void changePKV(int X, int Y)
		{
			// Opens the cost-type picker at X,Y preset with the current row's k_pkv, then starts
			// timer1.
			this._fPkv._Nastav(this.dsNastaveniKV.Tables["c_kv_typy"], this.dsKalk.Tables["c_kv_pkv"], this._k_kv, this.cfgStrukt[this.cfgStrukt.Row, this.cfgStrukt.Cols["k_pkv"].Index], 0, X, Y, "", true, false);
			this._fPkv.Show();
			this.timer1.Enabled = true;
		}

		private void comboDZ_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores changes made while a row is being filled, or when only the header row
			// exists.
			if (!this.changingRow && this.cfgStrukt.Rows.Count > 1)
			{
				if ((this.ParentForm as FormDZ).useInsertionSaving && this.cfgStrukt[this.cfgStrukt.Row, "dz"] != null)
				{
					Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_dz", this.cfgStrukt[this.cfgStrukt.Row, "dz"], false);
				}
				this.tbChanged(null, null);
			}
		}

		private void buttonZnacka_Click(object sender, EventArgs e)
		{
			// Row 0 is the header, so only data rows can receive an item.
			if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0 && this.natahniPolozkuDoRozpadu(this.cfgStrukt.Row))
			{
				this.tbChanged(null, null);
			}
		}

		private void comboTyp_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.changingRow && this.cfgStrukt.Rows.Count > 1)
			{
				this.tbChanged(null, null);
			}
		}

		private void uctbSRSO_OnKodXChanged(object zdroj)
		{
			if (this.nacitaSe)
			{
				return;
			}
			this.tbChanged(zdroj, null);
		}

		/// <summary>
		/// Stores the selected indices under keys built from each combo's Name. loadLastInsertion
		/// reads the same keys back.
		/// </summary>
		private void saveLastInsertion()
		{
			if ((this.ParentForm as FormDZ).useInsertionSaving)
			{
				Konfigurace.ZapisKonfiguraci("dz_agregace_" + this.dzCenaVyst1.cmbDPH.Name, this.dzCenaVyst1.cmbDPH.SelectedIndex, false);
				Konfigurace.ZapisKonfiguraci("dz_agregace_" + this.cmbTypCeny.Name, this.cmbTypCeny.SelectedIndex, false);
			}
		}

		private void loadLastInsertion()
		{
			if ((this.ParentForm as FormDZ).useInsertionSaving)
			{
				object ulozenyIndex = Konfigurace.VratKonfiguraci("dz_agregace_" + this.dzCenaVyst1.cmbDPH.Name);
				// A stored index is applied only when it is an int smaller than the combo's item
				// count.
				if (ulozenyIndex != null && ulozenyIndex.GetType().Equals(typeof(int)) && this.dzCenaVyst1.cmbDPH.Items.Count > (int)ulozenyIndex)
				{
					this.dzCenaVyst1.cmbDPH.SelectedIndex = (int)ulozenyIndex;
				}
				ulozenyIndex = Konfigurace.VratKonfiguraci("dz_agregace_" + this.cmbTypCeny.Name);
				if (ulozenyIndex != null && ulozenyIndex.GetType().Equals(typeof(int)) && this.cmbTypCeny.Items.Count > (int)ulozenyIndex)
				{
					this.cmbTypCeny.SelectedIndex = (int)ulozenyIndex;
				}
			}
		}

		private void saveLastRozpadInsertion()
		{
			if ((this.ParentForm as FormDZ).useInsertionSaving)
			{
				// Saves the current row's k_pkv and dz separately, skipping null values.
				if (this.cfgStrukt[this.cfgStrukt.Row, "k_pkv"] != null)
				{
					Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_k_pkv", this.cfgStrukt[this.cfgStrukt.Row, "k_pkv"], false);
				}
				if (this.cfgStrukt[this.cfgStrukt.Row, "dz"] != null)
				{
					Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_dz", this.cfgStrukt[this.cfgStrukt.Row, "dz"], false);
				}
			}
		}

		private void tbZnacka_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Pressing Enter in the mark box picks an item for the current row, the same way as
			// the buttons.
			if (e.KeyChar == '\r' && this.natahniPolozkuDoRozpadu(this.cfgStrukt.Row))
			{
				this.tbChanged(null, null);
			}
		}

		private void tbJC_TextChanged(object sender, EventArgs e)
		{
			if (!this.changingRow && this.cfgStrukt.Rows.Count > 1)
			{
				this.tbChanged(null, null);
			}
		}

		private void cfgStrukt_ComboCloseUp(object sender, RowColEventArgs e)
		{
			// Flags that the user picked a dz value, so cfgStrukt_CellChanged saves it.
			if (this.cfgStrukt.Cols[e.Col].Name == "dz" && this.cfgStrukt[this.cfgStrukt.Row, "dz"] != null)
			{
				this.newDZSelected = true;
			}
		}

		public DataSet GetDSDZCombo()
		{
			// Returns a copy of the table inside a new DataSet, so changes by the caller do not
			// reach the combo data. fillDataSetsForCombos must have run first.
			return new DataSet
			{
				Tables = 
				{
					this.dsDZCombo.Tables[0].Copy()
				}
			};
		}

		public DataSet GetDSTypCombo()
		{
			return new DataSet
			{
				Tables = 
				{
					this.dsTypCombo.Tables[0].Copy()
				}
			};
		}

		public DataSet GetDSTypDodavCombo()
		{
			return new DataSet
			{
				Tables = 
				{
					this.dsTypDodavCombo.Tables[0].Copy()
				}
			};
		}

		private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
		{
		}

		private void ucAutoLookZnacka_OnThreeDotButtonClick(object sender)
		{
			if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0 && this.natahniPolozkuDoRozpadu(this.cfgStrukt.Row))
			{
				this.tbChanged(null, null);
			}
		}

		private void ucAutoLookMJ_OnThreeDotButtonClick(object sender)
		{
			if (this.cfgStrukt.Rows.Count > 0 && this.cfgStrukt.Row > 0)
			{
				// Opens the unit catalogue preselected with the row's unit when that unit is an
				// int. On OK, the chosen KodVety is written to mj.
				modulCiselniky.frmCisMJ frmCisMJ = new modulCiselniky.frmCisMJ();
				if (this.cfgStrukt[this.cfgStrukt.Row, "mj"] is int)
				{
					frmCisMJ.pgsCisMJ1.KodVety = (int)this.cfgStrukt[this.cfgStrukt.Row, "mj"];
				}
				frmCisMJ.ShowDialog();
				if (frmCisMJ.DialogResult == DialogResult.OK)
				{
					this.cfgStrukt[this.cfgStrukt.Row, "mj"] = frmCisMJ.pgsCisMJ1.KodVety;
					this.tbChanged(null, null);
				}
			}
		}
	}
}

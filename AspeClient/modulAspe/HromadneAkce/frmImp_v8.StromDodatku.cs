/*
 * Builds the import tree in _flex from the object and amendment tables of ucZamUtvaru1.A8ds, then
 * sets each row's selection and overwrite state. NaplnStromObjektyDodatky rebuilds the columns and
 * walks the root objects. It recurses through VytvorPodvetve and then either VytvorPodvetveDodatku
 * or NaplnSeqDodatky, which gives each DataRow a seq path of its ancestors' marks joined by "×".
 * Each grid row keeps its DataRow in UserData. The DataRows' "vyber", "prepis" and "smaz" columns
 * hold the state that varovatPrepisObjektuDodatku and CheckByButtonRealizace later read or change.
 * In add mode the seq paths are matched against an existing variant to preselect rows, flag
 * overwrites and strike out conflicting rows.
 */
namespace AspeClient.modulAspe.HromadneAkce
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using AspeClient.SdileneCtrls.TextBoxs;
	using AspeClient.Tools;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeClient.modulAspe.ImportRozpoctu.iA8;
	using System.Windows.Forms;
	using C1.Win.C1FlexGrid;
	using AspeShared;
	
	public partial class frmImp_v8 : AspeBaseForm
	{
		#region metody
		private void NaplnStromObjektyDodatky()
		{
			// Reset on every rebuild; only the add-mode pass below fills it, with codes of
			// existing amendments for which MaDodatekCerpanuPolozku returns true.
			this.DodatkyZakazaneVyber = new ArrayList();
			
			this.dtObjekty = ucZamUtvaru1.A8ds.Tables["r_etapy_var"];
			this.dtDodatky = ucZamUtvaru1.A8ds.Tables["r_dodatky"];
			this.dtJRBU = ucZamUtvaru1.A8ds.Tables["r_dodatky_jrbu"];			
			
			// Any pending edit is committed before the rows it belongs to are removed; Rows.Count
			// = 1 keeps only the header row, and all columns are removed so the layout below
			// starts from nothing.
			_flex.FinishEditing();
			_flex.Rows.Count = 1;
			_flex.Cols.RemoveRange(0, _flex.Cols.Count);
			
			_flex.Styles.Add("Normalni").ForeColor = Color.Black;
			_flex.Styles.Add("Dodatky").ForeColor = Color.LightGray;
			_flex.Styles.Add("Nezparovatelne").Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Strikeout);
			
			Column flexCols;
			flexCols = _flex.Cols.Add();
			flexCols.DataType = Type.GetType("System.String");
			flexCols.Name = "znacka";
			if (ModulASPESpravce.TORLADOR)
				flexCols.Caption = "Objekt / Změna Stavby";
			else
				flexCols.Caption = StringResource.GetString("strObjDod");
			flexCols.Width = 160;
			
			flexCols = _flex.Cols.Add();
			flexCols.DataType = Type.GetType("System.String");
			flexCols.Name = "nazev";
			flexCols.Caption = "";
			flexCols.Width = 200;
			flexCols.AllowEditing = false;
			
			// The boolean "prepis" column is shown as an image: true maps to imageList1 image 0
			// and false to image 1, with no text.
			Hashtable hash = new Hashtable();
			hash.Add(true, imageList1.Images[0]);
			hash.Add(false, imageList1.Images[1]);
			flexCols = _flex.Cols.Add();
			flexCols.AllowEditing = false;
			flexCols.DataType = Type.GetType("System.Boolean");
			flexCols.Name = "prepis";
			flexCols.Caption = StringResource.GetString("strEx");
			flexCols.Width = 35;
			flexCols.Format = "Yes;No";
			flexCols.ImageMap = hash;
			flexCols.ImageAndText = false;
			flexCols.ImageAlign = ImageAlignEnum.CenterCenter;
			// The overwrite column is shown only when adding to an existing variant;
			// varovatPrepisObjektuDodatku uses this visibility as its mode test.
			if (rbZakPridat.Checked)
				flexCols.Visible = true;
			else
				flexCols.Visible = false;
			
			flexCols = _flex.Cols.Add();
			flexCols.DataType = Type.GetType("System.String");
			flexCols.Name = "vypracoval";
			flexCols.Caption = StringResource.GetString("strVypracoval");
			flexCols.Width = 80;
			flexCols.AllowEditing = false;
			
			// The change-of-construction column is added only for such a construction outside
			// base-budget mode; its caption comes from the global parameter zmena_nazev1 when that
			// is non-blank.
			if (StavbaSeZmenouStavby && !radioButtonZaklRozp.Checked)
			{
				flexCols = _flex.Cols.Add();
				flexCols.AllowEditing = false;
				flexCols.DataType = Type.GetType("System.String");
				var ds = ModulASPESpravce.VratGParam();
				if (ds.Tables[0].Rows[0]["zmena_nazev1"] != DBNull.Value && ds.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim() != string.Empty)
				{
					flexCols.Caption = ds.Tables[0].Rows[0]["zmena_nazev1"].ToString().Trim();
				}
				else { flexCols.Caption = "Změna stavby"; }
				flexCols.Name = "zmena";
				flexCols.Width = 35;
				flexCols.AllowEditing = false;
			}
			
			DataView dvObjekty = new DataView(dtObjekty);
			dvObjekty.RowFilter = "k_predch_r_strom = -1"; // najdu nejvyssi hladinu objektu
			dvObjekty.Sort = "znacka";
			
			foreach (DataRowView rowObjekt in dvObjekty)
			{
				Row rowRoot = _flex.Rows.Add();
				rowRoot.IsNode = true;
				rowRoot.Node.Level = 0;
				Node parentNode = rowRoot.Node;
				// A root has an empty seq_predch and its own mark as seq, so the path of a child
				// object "A" under root "SO1" becomes "SO1×A".
				rowObjekt["seq_predch"] = "";
				rowObjekt["seq"] = rowObjekt["znacka"].ToString();
				_PlnNovyRow(rowRoot, rowObjekt.Row);
				VytvorPodvetve(Convert.ToInt32(rowObjekt["k_r_strom"]), parentNode, rowObjekt["znacka"].ToString());
				// In category mode amendments get seq paths but no grid nodes.
				if (!rBkategPolozek.Checked)
					VytvorPodvetveDodatku(Convert.ToInt32(rowObjekt["k_r_strom"]), parentNode, rowObjekt["seq"].ToString());
				else
					NaplnSeqDodatky(Convert.ToInt32(rowObjekt["k_r_strom"]), rowObjekt["seq"].ToString());
			}
			
			// Outside add mode, base budget and base-with-amendments start with every row
			// selected; row 0 is the header, so the loops begin at 1.
			if (!rbZakPridat.Checked)
			{
				if (radioButtonZaklRozp.Checked)
				{
					for (int i = 1; i < _flex.Rows.Count; i++)
					{
						DataRow row = (DataRow)_flex.Rows[i].UserData;
						_flex.SetCellCheck(i, 0, CheckEnum.Checked);
						row["vyber"] = true;
					}
				}
				else if (radioButtonZRVcetneDod.Checked)
				{
					for (int i = 1; i < _flex.Rows.Count; i++)
					{
						DataRow row = (DataRow)_flex.Rows[i].UserData;
						_flex.SetCellCheck(i, 0, CheckEnum.Checked);
						row["vyber"] = true;
					}
				}
			}
			if (rbZakPridat.Checked)
			{
				// The target variant is opened into the var field, which the loop below uses to
				// test amendments for drawn items.
				var = GlobalObj.modulAspeI.OtevriVariantu(KodUzlu);
				DataSet dsObj = var.ProvedPrikazVracejiciData("exec usp_VratObjektoveSlozeniExistujiciVarianty " + var.KodRStrom);
				bool Hlaseni = false;
				bool prepis = false;
				// Each grid row is matched by its seq path against the existing variant's
				// composition; a match means the row would overwrite existing data.
				for (int i = 1; i < _flex.Rows.Count; i++)
				{
					DataRow row = (DataRow)_flex.Rows[i].UserData;
					row["prepis"] = DBNull.Value;
					DataRow[] rows = dsObj.Tables[0].Select("seq = '" + row["seq"].ToString() + "'");
					if (rows.Length > 0)
					{
						prepis = true;
						if (radioButtonJenDodatky.Checked)
						{
							// In amendments-only mode an existing node of type 12 is preselected;
							// type 17 is deselected, and its code is listed in
							// DodatkyZakazaneVyber when the variant reports it has a drawn item.
							if (rows[0]["k_typ_uzlu"].Equals(12))
							{
								_flex.SetCellCheck(i, 0, CheckEnum.Checked);
								row["vyber"] = true;
							}
							else if (rows[0]["k_typ_uzlu"].Equals(17))
							{
								_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
								row["vyber"] = false;
								if (var.MaDodatekCerpanuPolozku(Convert.ToInt32(rows[0]["k_vety"])))
								{
									DodatkyZakazaneVyber.Add(rows[0]["kod"]);
								}
							}
						}
						else
						{
							_flex.SetCellCheck(i, 0, CheckEnum.Checked);
							row["vyber"] = true;
						}
						
						// The existing node's parent and code are stored on the row.
						row["k_predch_r_strom_old"] = rows[0]["k_predch"];
						row["kod_r_strom_old"] = rows[0]["kod"];
						
						//Objekt
						if ((int)rows[0]["pocet_sd"] > 0 && _flex.Rows[i].Node.Children > 0 && ((DataRow)_flex.Rows[i].Node.GetNode(NodeTypeEnum.FirstChild).Row.UserData).Table.TableName == "r_etapy_var")
						{
							_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
							_StrikeOutThrough(_flex.Rows[i].Node);
							Hlaseni = true;
							continue;
						}
						else if ((int)rows[0]["pocet_sd"] > 0 || (((int)rows[0]["pocet_sd"] == 0 && (int)rows[0]["pocet_objektu"] == 0) || (_flex.Rows[i].Node.Children == 0 && (int)rows[0]["pocet_objektu"] > 0)))
						{
							if (!_realizace && !row["prepis"].Equals(true))
							{
							row["smaz"] = prepis;
							// predchudce u kterych migrovali deti muzou mit chceckbox jestli zustavaji nebo jestli se smazali aktualizuje se dole
							
							row["prepis"] = prepis;
							if (rBkategPolozek.Checked)
							{
							row["vyber"] = prepis;
							if (prepis)
							_flex.SetCellCheck(i, 0, CheckEnum.Checked);
							else
							_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
							}
							_flex[i, 2] = prepis;
							if (prepis)
							_AktualizujPrepis(_flex.Rows[i].Node, true);
							}
						}
						
						//Polozka
						if (!row["prepis"].Equals(true))
						{
						row["prepis"] = true;
						if (rBkategPolozek.Checked)
						{
						row["vyber"] = true;
						_flex.SetCellCheck(i, 0, CheckEnum.Checked);
						}
						_flex[i, 2] = true;
						}
					}
					else
					{
					// No match, so the parent path is checked: an amendment whose existing parent
					// already has objects cannot be paired; it is struck out, a warning is raised,
					// and _DejIDoPredchudcu is called with false.
					DataRow[] rowAktObj = dsObj.Tables[0].Select("seq = '" + row["seq_predch"].ToString() + "'");
					if (rowAktObj.Length > 0 && (int)rowAktObj[0]["pocet_objektu"] > 0 && row.Table.TableName == "r_dodatky")
					{
					Hlaseni = true;
					_StrikeOutThrough(_flex.Rows[i].Node);
					_DejIDoPredchudcu(_flex.Rows[i].Node, false);
					}
					
					// New rows take their parent's check state, read through the parent's grid
					// index; roots start checked.
					if (_flex.Rows[i].Node.GetNode(NodeTypeEnum.Parent) != null)
					{
					int parentRow = _flex.Rows[i].Node.GetNode(NodeTypeEnum.Parent).Row.SafeIndex;
					if (_flex.GetCellCheck(parentRow, 0) == CheckEnum.Checked)
					{
					_flex.SetCellCheck(i, 0, CheckEnum.Checked);
					row["vyber"] = true;
					}
					else
					{
					_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
					row["vyber"] = false;
					}
					}
					else
					{
					_flex.SetCellCheck(i, 0, CheckEnum.Checked);
					row["vyber"] = true;
					}
					
					if (!row["prepis"].Equals(true))
					{
					row["prepis"] = false;
					if (rBkategPolozek.Checked)
					{
					_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
					row["vyber"] = false;
					}
					_flex[i, 2] = false;
					}
					
					// Cleared so the flag from an unmatched row does not carry into later writes.
					prepis = false;
					}
					// Amendment rows with k_dodatek_jrbu < 0 are never added to the grid, so their
					// prepis and vyber are set here directly; this inner loop runs again for every
					// grid row.
					foreach (DataRow rowDoda in this.ucZamUtvaru1.A8ds.Tables["r_dodatky"].Select("k_dodatek_jrbu<0"))
					{
					// From here row refers to the amendment, not the grid row.
					row = rowDoda;
					DataRow[] rowsDod = dsObj.Tables[0].Select("seq = '" + row["seq"].ToString() + "'");
					if (rowsDod.Length > 0)
					{
					prepis = true;
					// During realisation in amendments-only mode, a matched JRBU amendment is
					// selected.
					if (_realizace && radioButtonJenDodatky.Checked)
					{
					row["vyber"] = true;
					}
					row["k_predch_r_strom_old"] = rowsDod[0]["k_predch"];
					row["kod_r_strom_old"] = rowsDod[0]["kod"];
					
					//Objekt
					// A JRBU amendment has no child nodes of its own.
					if ((int)rowsDod[0]["pocet_sd"] > 0 || (((int)rowsDod[0]["pocet_sd"] == 0 && (int)rowsDod[0]["pocet_objektu"] == 0) || ((int)rowsDod[0]["pocet_objektu"] > 0)))
					{
					if (!_realizace && !row["prepis"].Equals(true))
					{
					row["smaz"] = prepis; // predchudce u kterych migrovali deti muzou mit chceckbox jestli zustavaji nebo jestli se smazali aktualizuje se dole
					row["prepis"] = prepis;
					}
					}
					}
					else
					{
					// Its object's grid row is found by k_predch_r_strom; -1 means no such row,
					// and the amendment is then selected by default.
					int parentRow = _NajdiRadekObjektu(row["k_predch_r_strom"]);
					if (parentRow > 0)
					{
					if (_flex.GetCellCheck(parentRow, 0) == CheckEnum.Checked)
					{
					row["vyber"] = true;
					}
					else
					{
					row["vyber"] = false;
					}
					}
					else
					{
					row["vyber"] = true;
					}
					
					if (!row["prepis"].Equals(true))
					{
					row["prepis"] = false;
					}
					prepis = false;
					}
					// This final write sets prepis to whether a match was found, regardless of the
					// guarded writes above.
					row["prepis"] = prepis;
					}
				}
				// One message is shown after the whole pass, however many rows were struck out.
				if (Hlaseni)
				{
					MessageBox.Show(StringResource.GetString("strHlaseni"), StringResource.GetString("strHlavicka"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			
		}
		
		/// <summary>
		/// Gives amendments their seq paths without adding grid nodes, for category mode. Nothing
		/// happens in base-budget mode. For a JRBU construction the ordinary amendments
		/// (k_dodatek_jrbu null or 0) and the JRBU ones are filtered separately, but both get a
		/// seq. Otherwise every amendment of the object gets a seq and its k_dodatek_jrbu link
		/// cleared. For example, amendment "D1" under seq "SO1×A" gets "SO1×A×D1".
		/// </summary>
		private void NaplnSeqDodatky(int kod_Strom, string seq_predch)
		{
			if (StavbaJRBU)
			{
				if (!radioButtonZaklRozp.Checked)
				{
					DataView dvDodatky1 = new DataView(dtDodatky);
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + kod_Strom + " and ((k_dodatek_jrbu is null) or (k_dodatek_jrbu=0))";
					foreach (DataRowView rowDodatek in dvDodatky1)
					{
						rowDodatek["seq_predch"] = seq_predch;
						rowDodatek["seq"] = seq_predch + "×" + rowDodatek["znacka"].ToString();
					}
					
					// Zpracuji dodatky JRBU
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + kod_Strom + " and ((k_dodatek_jrbu<0) or((k_dodatek_jrbu>0)))";
					foreach (DataRowView rowDod in dvDodatky1)
					{
						rowDod["seq_predch"] = seq_predch;
						rowDod["seq"] = seq_predch + "×" + rowDod["znacka"].ToString();
					}
				}
			}
			else
			{
				if (!radioButtonZaklRozp.Checked)
				{
					DataView dvDodatky1 = new DataView(dtDodatky);
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + kod_Strom;
					foreach (DataRowView rowDodatek in dvDodatky1)
					{
						//Reseni vazby na JRBU kvuli migraci
						rowDodatek["k_dodatek_jrbu"] = DBNull.Value;
						rowDodatek["seq_predch"] = seq_predch;
						rowDodatek["seq"] = seq_predch + "×" + rowDodatek["znacka"].ToString();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns true when any row is both selected and flagged for overwrite. In amendments-only
		/// mode only rows from r_dodatky count. In other modes rows are checked only while the
		/// "prepis" column is visible, which NaplnStromObjektyDodatky sets in add mode; otherwise
		/// the result is false. The first hit ends the scan.
		/// </summary>
		private bool varovatPrepisObjektuDodatku()
		{
			bool vypis = false;
			if (radioButtonJenDodatky.Checked)
			{
				for (int i = 1; i < _flex.Rows.Count; i++)
				{
					DataRow row = (DataRow)_flex.Rows[i].UserData;
					if (row["prepis"].Equals(true) && row["vyber"].Equals(true) && row.Table.TableName == "r_dodatky")
					{
						vypis = true;
						break;
					}
				}
			}
			else if (_flex.Cols["prepis"].Visible == true)
			{
				for (int i = 1; i < _flex.Rows.Count; i++)
				{
					DataRow row = (DataRow)_flex.Rows[i].UserData;
					if (row["prepis"].Equals(true) && row["vyber"].Equals(true))
					{
						vypis = true;
						break;
					}
				}
			}
			return vypis;
		}
		
		/// <summary>
		/// Metoda nastavi podrizeným uzlům prepisovat
		/// </summary>
		private void _AktualizujPrepis(Node itNode, bool chk)
		{
			// Only the direct children are walked here; each child's own subtree is passed on to
			// _AktualizujThrough with the same value.
			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);
			while (itNode != null)
			{
				DataRow row = (((Row)itNode.Row).UserData) as DataRow;
				row["prepis"] = chk;
				if (rBkategPolozek.Checked)
				row["vyber"] = chk;
				if (itNode != null)
				_AktualizujThrough(itNode, chk);
				itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
			}
		}
		
		/// <summary>
		/// Copies the DataRow into the grid row cell by cell, by column name. The data table must
		/// therefore have a column for every grid column other than "zmena". "zmena" is filled only
		/// when k_zmena_stavby holds an int, with the mark of the r_zmeny_stavby row whose kod
		/// matches. The DataRow is then attached as UserData, which every other method casts back.
		/// </summary>
		private void _PlnNovyRow(Row row, DataRow data)
		{
			int i = row.SafeIndex;
			foreach (Column col in _flex.Cols)
			{
				if (col.Name == "znacka")
				_flex[i, 0] = data["znacka"];
				else if (col.Name == "zmena")
				{
					if (data.Table.Columns.Contains("k_zmena_stavby") && data["k_zmena_stavby"] is int)
					_flex[i
					, "zmena"] = this.ucZamUtvaru1.A8ds.Tables["r_zmeny_stavby"].Select("kod=" + data["k_zmena_stavby"].ToString())[0]["znacka"];
				}
				else
				_flex[i, col.Name] = data[col.Name];
			}
			row.UserData = data;
		}
		
		/// <summary>
		/// Scans the grid from row 1 for the object row (r_etapy_var) with this k_r_strom and
		/// returns its index. It returns -1 for null, DBNull or no match, so callers test for a
		/// value &gt; 0.
		/// </summary>
		private int _NajdiRadekObjektu(object kodStrom)
		{
			if (kodStrom == null || kodStrom is DBNull)
				return -1;
			for (int r = 1; r < _flex.Rows.Count; r++)
			{
				DataRow data = _flex.Rows[r].UserData as DataRow;
				if (data != null && data.Table.TableName == "r_etapy_var" && !(data["k_r_strom"] is DBNull) && Convert.ToInt32(data["k_r_strom"]) == Convert.ToInt32(kodStrom))
					return r;
			}
			return -1;
		}
		
		/// <summary>
		/// Adds the child objects of iParent as last children of pNode, depth first. Each child's
		/// sub-objects are added before its amendments, so a node's object children come first
		/// under it. Unlike the roots, children are not sorted by mark. Each child's seq extends
		/// seq_predch with its own mark.
		/// </summary>
		private void VytvorPodvetve(int iParent, Node pNode, string seq_predch)
		{
			DataView dvObjekty = new DataView(dtObjekty);
			dvObjekty.RowFilter = "[k_predch_r_strom] = " + iParent;
			foreach (DataRowView rowObjekt in dvObjekty)
			{
				Node childNode = pNode.AddNode(NodeTypeEnum.LastChild, "");
				_PlnNovyRow(childNode.Row, rowObjekt.Row);
				rowObjekt["seq_predch"] = seq_predch;
				rowObjekt["seq"] = seq_predch + "×" + rowObjekt["znacka"].ToString();
				VytvorPodvetve(Convert.ToInt32(rowObjekt["k_r_strom"]), childNode, rowObjekt["seq"].ToString());
				if (!rBkategPolozek.Checked)
				VytvorPodvetveDodatku(Convert.ToInt32(rowObjekt["k_r_strom"]), childNode, rowObjekt["seq"].ToString());
				else
				NaplnSeqDodatky(Convert.ToInt32(rowObjekt["k_r_strom"]), rowObjekt["seq"].ToString());
			}
		}
		
		/// <summary>
		/// Adds amendment nodes under pNode in the grey "Dodatky" style and sets their seq. For a
		/// JRBU construction only amendments with k_dodatek_jrbu null or 0 become nodes; JRBU
		/// amendments get a seq only, which is why NaplnStromObjektyDodatky handles them in a
		/// separate loop. Otherwise every amendment becomes a node and its k_dodatek_jrbu is
		/// cleared. Nothing is added in base-budget mode.
		/// </summary>
		private void VytvorPodvetveDodatku(int iParent, Node pNode, string seq_predch)
		{
			if (StavbaJRBU)
			{
				if (!radioButtonZaklRozp.Checked)
				{
					DataView dvDodatky1 = new DataView(dtDodatky);
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + iParent + " and ((k_dodatek_jrbu is null) or (k_dodatek_jrbu=0))";
					foreach (DataRowView rowDodatek in dvDodatky1)
					{
						Node childNode = pNode.AddNode(NodeTypeEnum.LastChild, "");
						_PlnNovyRow(childNode.Row, rowDodatek.Row);
						rowDodatek["seq_predch"] = seq_predch;
						rowDodatek["seq"] = seq_predch + "×" + rowDodatek["znacka"].ToString();
						childNode.Row.Style = _flex.Styles["Dodatky"];
					}
					
					// Zpracuji dodatky JRBU
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + iParent + " and ((k_dodatek_jrbu<0) or((k_dodatek_jrbu>0)))";
					foreach (DataRowView rowDod in dvDodatky1)
					{
						rowDod["seq_predch"] = seq_predch;
						rowDod["seq"] = seq_predch + "×" + rowDod["znacka"];
					}
				}
			}
			else
			{
				if (!radioButtonZaklRozp.Checked)
				{
					DataView dvDodatky1 = new DataView(dtDodatky);
					dvDodatky1.RowFilter = "[k_predch_r_strom] = " + iParent;
					foreach (DataRowView rowDodatek in dvDodatky1)
					{
						//Reseni vazby na JRBU kvuli migraci
						Node childNode = pNode.AddNode(NodeTypeEnum.LastChild, "");
						_PlnNovyRow(childNode.Row, rowDodatek.Row);
						rowDodatek["k_dodatek_jrbu"] = DBNull.Value;
						rowDodatek["seq_predch"] = seq_predch;
						rowDodatek["seq"] = seq_predch + "×" + rowDodatek["znacka"].ToString();
						childNode.Row.Style = _flex.Styles["Dodatky"];
					}
				}
			}
		}
		
		/// <summary>
		/// Sets selection for the realisation buttons. "0" clears every row, "1" checks every row,
		/// and "-1" toggles only level-0 rows based on their current vyber, which must therefore be
		/// a bool. A grayed cell keeps its check and vyber, but _AktualizujThroughRealizace still
		/// passes the new state down its subtree. Any other value changes nothing.
		/// </summary>
		private void CheckByButtonRealizace(string opt)
		{
			for (int i = 1; i != _flex.Rows.Count; i++)
			{
				if ((opt == "-1" && _flex.Rows[i].Node.Level == 0) || opt != "-1")
				{
					DataRow rowStrom = _flex.Rows[i].UserData as DataRow;
					switch (opt)
					{
						case "0" :
							if (_flex.GetCellCheck(i, 0) != CheckEnum.TSGrayed)
							{
								_flex.SetCellCheck(i, 0, CheckEnum.Unchecked);
								rowStrom["vyber"] = false;
							}
							_AktualizujThroughRealizace(_flex.Rows[i].Node, CheckEnum.Unchecked);
							break;
						case "1" :
							if (_flex.GetCellCheck(i, 0) != CheckEnum.TSGrayed)
							{
								_flex.SetCellCheck(i, 0, CheckEnum.Checked);
								rowStrom["vyber"] = true;
							}
							_AktualizujThroughRealizace(_flex.Rows[i].Node, CheckEnum.Checked);
							break;
						case "-1" :
							bool vyberDoRealizace = !((bool)rowStrom["vyber"]);
							if (_flex.GetCellCheck(i, 0) != CheckEnum.TSGrayed)
							{
								_flex.SetCellCheck(i
								, 0, vyberDoRealizace ? CheckEnum.Checked : CheckEnum.Unchecked);
								rowStrom["vyber"] = vyberDoRealizace;
							}
							_AktualizujThroughRealizace(_flex.Rows[i].Node, vyberDoRealizace ? CheckEnum.Checked : CheckEnum.Unchecked);
							break;
						default:
							break;
					}
				}
			}
		}
		#endregion metody 
	}
}

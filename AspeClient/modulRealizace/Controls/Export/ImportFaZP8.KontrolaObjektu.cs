/*
 * Matches an imported object tree from dsFaktury against an existing tree from dsVsechnyObjekty by
 * giving each node a path key such as "[SO01]/[D1]". Matched imported rows get the existing node's
 * code in k_nahrada. KontrolaPrirazeniObjektu drives the process: it checks the database for
 * protocol conflicts and then runs the structure check. If every protocol item found a
 * replacement, it writes the target object onto the protocol row. The structure check fills
 * dsTempImport, dsPuvodniObjekty, VratimK and dtZalohaKlicu, which KontrolaObjektu and the
 * assignment then read. The grid handlers rebind detail grids when the selection changes, with the
 * nacitase flag guarding against re-entry, and fill lookup cells from dialogs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportFaZP8 : AspeClient.Tools.AspeBaseForm
	{
		#region Methods

		/// <summary>
		/// Copies every descendant of the existing object into dsPuvodniObjekty and every
		/// descendant of the imported object into dsTempImport, giving each a klic path. It then
		/// matches each imported copy with KontrolaObjektu and returns false as soon as a type-12
		/// row has no unique match. The two start objects themselves are not copied, and each
		/// Select(...)[0] throws if its code is not found.
		/// </summary>
		private bool KontrolaObjektoveStrukturyPodObjektem(int k_etapa_XML, int kod_objektu_pridelen, int k_typ_uzlu)
		{
			// Kontrola struktury pod objektem pro z_zp_polozky.  
			if (dtZalohaKlicu == null)
			{
				// Created once and kept across calls, so the backups made in the existing-tree
				// walk build up over repeated checks.
				dtZalohaKlicu = new DataTable();
				dtZalohaKlicu.Columns.Add("kod", typeof(int));
				dtZalohaKlicu.Columns.Add("klic", typeof(string));
			}

			// Starts true so that an imported object with no children passes the check.
			VratimK = true;
			// Clone copies only the schema; the recursive walks fill these tables through
			// ImportRow.
			DataTable dtTempImport = dsFaktury.Tables["objekty"].Clone();
			dsTempImport = new DataSet();
			dsTempImport.Tables.Add(dtTempImport);

			DataTable dtPuvodniObjekty = dsVsechnyObjekty.Tables[0].Clone();
			dsPuvodniObjekty = new DataSet();
			dsPuvodniObjekty.Tables.Add(dtPuvodniObjekty);

			// Existing nodes link to their parent through k_predch equal to the parent's k_kod,
			// not its kod.
			DataRow drPuvodniObjekty = dsVsechnyObjekty.Tables[0].Select("kod=" + kod_objektu_pridelen.ToString())[0];
			string klic = drPuvodniObjekty["znacka"].ToString();

			DataRow[] vsetky_podobjekty = dsVsechnyObjekty.Tables[0].Select("k_predch=" + drPuvodniObjekty["k_kod"].ToString());
			for (int i = 0, end = vsetky_podobjekty.Length - 1; i <= end; ++i)
			{
				DataRow drPuvodObjektyPlus = vsetky_podobjekty[i];
				//Ak sa jedna o dim 15 (Zdroj), berie aj varriantu 
				if (Convert.ToInt32(drPuvodObjektyPlus["k_typ_uzlu"]) == 15)
				{
					// Existing rows keep their variant in "varianta", while imported rows use
					// "ID_Varianta"; a type-15 node "Z1" with variant "2" gets the key "[Z1.2]",
					// and without a variant "[Z1]".
					if (drPuvodObjektyPlus["varianta"].ToString().Trim() == string.Empty)
					{
						drPuvodObjektyPlus["klic"] = string.Empty + "[" + drPuvodObjektyPlus["znacka"].ToString().Trim() + "]";
					}
					else
					{
						drPuvodObjektyPlus["klic"] = string.Empty + "[" + drPuvodObjektyPlus["znacka"].ToString().Trim() + "." + drPuvodObjektyPlus["varianta"].ToString().Trim() + "]";
					}
				}
				else
				{
					drPuvodObjektyPlus["klic"] = string.Empty + "[" + drPuvodObjektyPlus["znacka"].ToString().Trim() + "]";
				}

				// Each child's klic is set before the walk copies it, so the copied row already
				// carries its key.
				RekurziVytvorDataSetCastiObjektovehoStromuStavajici(drPuvodObjektyPlus, string.Empty);
			}

			// On the imported side, children are found by k_predch equal to the parent's kod.
			DataRow drObjektyImport = dsFaktury.Tables["objekty"].Select("kod = " + k_etapa_XML.ToString())[0];

			DataRow[] vsechny_podobjkety = dsFaktury.Tables["objekty"].Select("k_predch=" + drObjektyImport["kod"].ToString());
			for (int i = 0, end = vsechny_podobjkety.Length - 1; i <= end; ++i)
			{
				DataRow drObjekty = vsechny_podobjkety[i];
				//Ak sa jedna o dim 15 (Zdroj), berie aj varriantu 
				if (Convert.ToInt32(drObjekty["k_typ_uzlu"]) == 15)
				{
					if (drObjekty["ID_Varianta"].ToString().Trim() == string.Empty)
					{
						drObjekty["klic"] = string.Empty + "[" + drObjekty["znacka"].ToString().Trim() + "]";
					}
					else
					{
						drObjekty["klic"] = string.Empty + "[" + drObjekty["znacka"].ToString().Trim() + "." + drObjekty["ID_Varianta"].ToString().Trim() + "]";
					}
				}
				else
				{
					drObjekty["klic"] = string.Empty + "[" + drObjekty["znacka"].ToString().Trim() + "]";
				}

				RekurziVytvorDataSetCastiObjektovehoStromuImport(drObjekty, string.Empty);
			}

			// Rows are checked in copy order, parents before their descendants, and the loop stops
			// at the first failure, whose VratimK value is returned.
			foreach (DataRow dr in dsTempImport.Tables[0].Rows)
			{
				if (!VratimK)
				{
					return VratimK;
				}
				KontrolaObjektu(dr);
			}

			return VratimK;
		}


		/// <summary>
		/// Copies the row, extends the path with this node's znacka, writes each child's key and
		/// then recurses. With parent path "[SO01]", a type-13 child "D1" gets "[SO01]/[D1]". When
		/// VyssiAgregace is on, type-14 nodes add nothing, so their children continue the parent's
		/// path.
		/// </summary>
		private void RekurziVytvorDataSetCastiObjektovehoStromuImport(DataRow drXml, string klic)
		{
			//Vlozi radek s objektem jako 

			dsTempImport.Tables[0].ImportRow(drXml);
			// The child lookup happens before the path is extended, but the children's keys are
			// written only after it.
			DataRow[] PodObjektyObjektu = dsFaktury.Tables["objekty"].Select("k_predch=" + drXml["kod"].ToString().Trim());

			if (!VyssiAgregace || VyssiAgregace && !(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(drXml["k_typ_uzlu"]) == 14))
			{
				// A top-level call starts with an empty path, so no leading "/" is written.
				if (klic == string.Empty)
				{
					klic = klic + "[" + drXml["znacka"].ToString().Trim() + "]";
				}
				else
				{
					klic = klic + @"/[" + drXml["znacka"].ToString().Trim() + "]";
				}
			}

			//Ak sa jedna o dim 15 (Zdroj), berie aj varriantu 
			for (int i = 0, end = PodObjektyObjektu.Length - 1; i <= end; ++i)
			{
				DataRow dr = PodObjektyObjektu[i];
				if (Convert.ToInt32(dr["k_typ_uzlu"]) == 15)
				{
					if (dr["ID_Varianta"].ToString().Trim() == "")
					{
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "]";
					}
					else
					{
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "." + dr["ID_Varianta"].ToString().Trim() + "]";
					}
				}
				else
				{
					// Under VyssiAgregace a type-14 child gets exactly its parent's path, so it
					// matches only an existing node that was flattened the same way.
					if (!VyssiAgregace || VyssiAgregace && !(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dr["k_typ_uzlu"]) == 14))
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "]";
					else
						dr["klic"] = klic;
				}

				RekurziVytvorDataSetCastiObjektovehoStromuImport(dr, klic);
			}
		}

		/// <summary>
		/// Mirrors the imported walk for the existing tree, which links children by k_kod. Here a
		/// type-15 node's own variant goes into the path handed to its children, for example
		/// "[SO01]/[Z1.2]".
		/// </summary>
		private void RekurziVytvorDataSetCastiObjektovehoStromuStavajici(DataRow drStavajici, string klic)
		{
			//Vlozi radek s objektem jako 
			dsPuvodniObjekty.Tables[0].ImportRow(drStavajici);
			// The separator is used only below the top level, so a first-level node gives "[A]"
			// rather than "/[A]".
			string oddelovac = string.Empty;
			if (klic != string.Empty)
			{
				oddelovac = "/";
			}

			//Ak sa jedna o dim 15 (Zdroj), berie aj varriantu 
			if (Convert.ToInt32(drStavajici["k_typ_uzlu"]) == 15)
			{
				if (drStavajici["varianta"].ToString().Trim() == string.Empty)
				{
					klic = klic + oddelovac + "[" + drStavajici["znacka"].ToString().Trim() + "]";
				}
				else
				{
					klic = klic + oddelovac + "[" + drStavajici["znacka"].ToString().Trim() + "." + drStavajici["varianta"].ToString().Trim() + "]";
				}
			}
			else
			{
				// A type-14 node under VyssiAgregace leaves the path unchanged, so its children
				// are keyed directly under its parent.
				if (!VyssiAgregace || VyssiAgregace && !(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(drStavajici["k_typ_uzlu"]) == 14))
					klic = klic + oddelovac + "[" + drStavajici["znacka"].ToString().Trim() + "]";
			}

			DataRow[] Podobjekty = dsVsechnyObjekty.Tables[0].Select("k_predch=" + drStavajici["k_kod"].ToString().Trim());
			for (int i = 0, end = (Podobjekty.Length - 1); i <= end; ++i)
			{
				DataRow dr = Podobjekty[i];
				//Ak sa jedna o dim 15 (Zdroj), berie aj varriantu 
				if (Convert.ToInt32(dr["k_typ_uzlu"]) == 15)
				{
					// The previous klic of a type-15 row is saved once per kod before being
					// overwritten, so later calls never replace the earliest saved value.
					if (dtZalohaKlicu.Select("kod = " + dr["kod"]).Length == 0)
					{
						DataRow newrow = dtZalohaKlicu.NewRow();
						newrow["kod"] = dr["kod"];
						newrow["klic"] = dr["klic"];
						dtZalohaKlicu.Rows.Add(newrow);
					}
					if (dr["varianta"].ToString().Trim() == "")
					{
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "]";
					}
					else
					{
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "." + dr["varianta"].ToString().Trim() + "]";
					}
				}
				else
				{
					if (!VyssiAgregace || VyssiAgregace && !(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dr["k_typ_uzlu"]) == 14))
						dr["klic"] = klic + @"/[" + dr["znacka"].ToString().Trim() + "]";
					else
						dr["klic"] = klic;
				}
				RekurziVytvorDataSetCastiObjektovehoStromuStavajici(dr, klic);
			}
		}

		/// <summary>
		/// Returns true when the object already has protocols in z_zjist_prot. Otherwise it returns
		/// false if any ancestor or descendant in r_strom has a protocol, and true if none does or
		/// the object has no type-12 tree node.
		/// </summary>
		private bool checkZPConflict(int kodObjektu)
		{

			//kod, ktorym hladam v DB
			const string Sql = "select kod from z_zjist_prot where k_etapa = {0}";
			DataSet TempDS = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(Sql, kodObjektu));

			bool ret = TempDS != null && TempDS.Tables.Count > 0 && TempDS.Tables[0].Rows.Count > 0;

			if (!ret)
			{
				int k_strom;
				TempDS = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = 12", kodObjektu));
				if (TempDS != null && TempDS.Tables.Count > 0 && TempDS.Tables[0].Rows.Count > 0)
				{
					// The direct cast requires the kod column to come back as an int.
					k_strom = (int)TempDS.Tables[0].Rows[0]["kod"];
					TempDS = _hlavni.varianta.VratStrukturuPredchudcu(kodObjektu, AspeSdilene.Enums.TYP_UZLU.TYP_ETAPA, k_strom);

					//v tomto dataset su vsetky object vratane tohto 
					if (TempDS != null && TempDS.Tables.Count > 0)
					{
						// The last row of the ancestor structure is taken to be the object itself
						// and is dropped, so only its ancestors are tested.
						TempDS.Tables[0].Rows.Remove(TempDS.Tables[0].Rows[TempDS.Tables[0].Rows.Count - 1]);
						TempDS.AcceptChanges();
						//kontrola vsetkych predorkov
						foreach (DataRow dr in TempDS.Tables[0].Rows)
						{
							DataSet dsPredchudce = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(Sql, dr["k_vety"]));
							if (dsPredchudce != null && dsPredchudce.Tables.Count > 0 && dsPredchudce.Tables[0].Rows.Count > 0)
								return false;
						}
					}

					// Collects the type-12 successors of the object's tree node, each tested for
					// protocols the same way as the ancestors.
					TempDS = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format("select k_vety from uf_Nasledniky({0}, 12)", k_strom));
					if (TempDS != null && TempDS.Tables.Count > 0)
					{
						foreach (DataRow dr in TempDS.Tables[0].Rows)
						{
							DataSet dsNaslednik = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(Sql, dr["k_vety"]));
							if (dsNaslednik != null && dsNaslednik.Tables.Count > 0 && dsNaslednik.Tables[0].Rows.Count > 0)
								return false;
						}
					}
				}
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Runs in a fixed order: the conflict check, then a test for an already invoiced protocol
		/// with the same znacka, then the structure check, then a replacement lookup for every
		/// item. Only the conflict and structure failures show a message. Items handled before an
		/// unmatched one keep their written values even when the method returns false.
		/// </summary>
		private bool KontrolaPrirazeniObjektu(int kod_objektu, string popisobjektu, string nazevobjektu, DataRow drZp, int kod_faktury)
		{

			if (checkZPConflict(kod_objektu))
			{
				// znacka is right-trimmed and single quotes are doubled to fit the SQL literal, so
				// "O'1" becomes 'O''1'.
				DataSet dsFakturovaZpZaobjekt = varianta.ProvedPrikazVracejiciData("select * from z_zjist_prot where k_faktura is not null and k_etapa =" + kod_objektu + " and rtrim(znacka)='" + drZp["znacka"].ToString().TrimEnd().Replace("'", "''") + "'");
				if (dsFakturovaZpZaobjekt != null && dsFakturovaZpZaobjekt.Tables.Count > 0 && dsFakturovaZpZaobjekt.Tables[0].Rows.Count > 0)
				{
					return false;
				}

				//Tu budem volat rekuziu ktora skontroluje, ci pod danym objektom je rovnake struktura daneho objektu z XML  
				if (KontrolaObjektoveStrukturyPodObjektem((int)fg_polozky[fg_polozky.Row, "k_etapa"], kod_objektu, 12))
				{
					bool skokni = false;

					DataRow[] polozky_zp = dsFaktury.Tables["z_polozky"].Select("k_zjist_protokol=" + drZp["kod"]);
					DataRow drPuvodObjekt = dsVsechnyObjekty.Tables[0].Select("k_typ_uzlu=12 and kod =" + kod_objektu)[0];
					AspeServer.Interface.IEtapa Etapa = _hlavni.varianta.VratEtapu((int)drPuvodObjekt["k_kod"], (int)drPuvodObjekt["k_predch"]);

					foreach (DataRow dr in polozky_zp)
					{
						// Each item's k_polozka must exist as a kod among the copied imported
						// rows, or Select(...)[0] throws.
						DataRow drnajdene = dsTempImport.Tables[0].Select("kod=" + dr["k_polozka"])[0];
						if (!(drnajdene["k_nahrada"] == System.DBNull.Value))
						{
							dr["k_polozky2"] = drnajdene["k_nahrada"];
							dr["typ_sazby2"] = drnajdene["typ_sazby"];
						}
						else
						{
							skokni = true;
							break;
						}
					}
					// Only when every item found a replacement are the second-object fields and
					// VybranaEtapa set.
					if (!skokni)
					{
						drZp["etapa2"] = popisobjektu;
						// With popisobjektu "SO 101" and nazevobjektu "Most", etapazn2 becomes "SO
						// 101-Most".
						drZp["etapazn2"] = popisobjektu + "-" + nazevobjektu;
						drZp["k_etapa2"] = kod_objektu;
						VybranaEtapa = kod_objektu;
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
					return false;
				}
			}
			else
			{
				MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
				return false;
			}
		}

		/// <summary>
		/// Looks for an existing copy with the same klic, type and znacka. Exactly one match stores
		/// its kod in k_nahrada. Zero or several matches fail the whole check for a type-12 row;
		/// for any other type they clear k_nahrada, so its items later count as unmatched.
		/// </summary>
		private void KontrolaObjektu(DataRow dr)
		{
			DataRow[] drs = dsPuvodniObjekty.Tables[0].Select("klic='" + dr["klic"].ToString() + "' and k_typ_uzlu = " + dr["k_typ_uzlu"].ToString().Trim() + " and znacka = '" + dr["znacka"].ToString() + "'");
			if (drs.Length == 1)
			{
				dr["k_nahrada"] = drs[0]["kod"];
				VratimK = true;
			}
			else
			{
				if (Convert.ToInt32(dr["k_typ_uzlu"]) == 12)
				{
					VratimK = false;
				}
				else
				{
					dr["k_nahrada"] = System.DBNull.Value;
				}

			}
		}

		private void fg_sub_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			string NazevSl = fg_sub.Cols[e.Col].Name.Trim();
			// A row without int_ext is treated as type 3, which also sends the supplier button to
			// the partner register.
			int kt_pkv = 3; //ak nebudem vedet nic, dam ext masiny
			if (fg_sub[e.Row, "int_ext"] != System.DBNull.Value)
			{
				kt_pkv = Convert.ToInt32(fg_sub[e.Row, "int_ext"]);
			}

			switch (NazevSl)
			{
				case "id_pkv_nahrada":
					// Lists the types of the variant's k_kv with typ_vypoctu 0 whose typ_pkv
					// equals kt_pkv.
					DataSet ds = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka ,b.nazev,b.typ_pkv from c_kv_pkv a left join c_kv_typy b on a.k_typ_pkv=b.kod where a.typ_vypoctu=0 and b.typ_pkv=" + kt_pkv + " and a.k_kv =" + ((AspeServer.Interface.IRstrom)varianta).VratVlastnost("k_kv"));
					AspeClient.modulRealizace.Controls.Export.vyber_polozek frm1 = new AspeClient.modulRealizace.Controls.Export.vyber_polozek();
					frm1.Init(ds);
					frm1.ShowDialog();
					// A Kod of 0 or less means nothing was picked, and the grid is left unchanged.
					if (frm1.Kod > 0)
					{
						fg_sub[e.Row, e.Col] = frm1.Znacka;
						fg_sub[e.Row, "k_typ_pkv"] = frm1.Kod;
					}
					break;
				case "id_dodavatel_nahrada":
					// Type 3 picks from partners and any other type from units; both store the key
					// in k_dodavatel, which vsechnyPolozkyOK requires.
					if (kt_pkv == 3)
					{
						AspeClient.modulCiselniky.frmCisPartneri frm = new AspeClient.modulCiselniky.frmCisPartneri();
						frm.ShowDialog();
						if (frm.DialogResult == DialogResult.OK)
						{
							fg_sub[e.Row, e.Col] = frm.pgsCisPartneri1.Veta["znacka"];
							fg_sub[e.Row, "k_dodavatel"] = frm.pgsCisPartneri1.KodVety;
						}
					}
					else
					{
						AspeClient.modulCiselniky.frmCisUtvary frm = new AspeClient.modulCiselniky.frmCisUtvary();
						frm.ShowDialog();
						if (frm.DialogResult == DialogResult.OK)
						{
							fg_sub[e.Row, e.Col] = frm.pgsCisUtvary1.Veta["znacka"];
							fg_sub[e.Row, "k_dodavatel"] = frm.pgsCisUtvary1.KodVety;
						}
					}
					break;
			}
		}

		/// <summary>
		/// ok starts from the invoice row's vyber flag, or false when that cell is not a bool. It
		/// is cleared if any bound item lacks k_etapa or any subcontract row lacks k_dodavatel; row
		/// 0 is the header. The row turns LightCoral only when it is not explicitly unselected and
		/// ok is false.
		/// </summary>
		private void vsechnyPolozkyOK()
		{
			bool ok = false;
			if (fg[fg.Row, "vyber"] is bool)
				ok = (bool)fg[fg.Row, "vyber"];
			//prejdem polozky ZP
			for (int i = 1; i < fg_polozky.Rows.Count; i++)
			{
				if (fg_polozky[i, "k_etapa"] == null || fg_polozky[i, "k_etapa"] == System.DBNull.Value)
					ok = false;
			}
			//prejdem subcontracting
			for (int i = 1; i < fg_sub.Rows.Count; i++)
			{
				if (fg_sub[i, "k_dodavatel"] == null || fg_sub[i, "k_dodavatel"] == System.DBNull.Value)
					ok = false;
			}

			fg[fg.Row, "ok"] = ok;

			if ((
				fg[fg.Row, "vyber"] is bool &&
				(bool)fg[fg.Row, "vyber"] == false
				) || ok)
				fg.Rows[fg.Row].StyleNew.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
			else
				fg.Rows[fg.Row].StyleNew.BackColor = System.Drawing.Color.LightCoral;
		}

		/// <summary>
		/// Rebinds every detail grid to the invoice in the newly selected row, selects the first
		/// row of each child grid and binds that row's details. Header rows and changes made during
		/// rebinding are cancelled.
		/// </summary>
		private void fg_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{

			if (nacitase || e.NewRange.TopRow < 1)
			{
				e.Cancel = true;
				return;
			}

			kod_faktury = Convert.ToInt32(fg[e.NewRange.TopRow, "kod"]);
			string invoiceNumber = (fg[e.NewRange.TopRow, "znacka"]).ToString().TrimEnd();
			DataView dv = new DataView(dsFaktury.Tables["f_faktury_polozky"], "k_faktura = " + kod_faktury, "kod", DataViewRowState.CurrentRows);
			// Set before binding fg_polozky so that its own AfterRowColChange returns early; it is
			// cleared only at the end.
			nacitase = true;
			fg_polozky.DataSource = dv;

			DataView dvinv = new DataView(dsFaktury.Tables["f_inv_splatky"], "k_faktura = " + kod_faktury, "", DataViewRowState.CurrentRows);
			c1FlexGrid1.DataSource = dvinv;

			// Protocols are matched by the invoice number text, not by its code.
			DataView dvZjistPro = new DataView(dsFaktury.Tables["z_zjist_prot"], "id_faktura ='" + invoiceNumber + "'", "", DataViewRowState.CurrentRows);
			if (ImportSeSdruzenymyZP)
			{
				//Pri sdruzenych ZP chcem vzdy zobrazit vsetky ZP, aj tie kt nemaju vybranu fakturu. Z tohto dovodu nejprv odstranim predchadzajucu fakturu z proberaneho dataview
				foreach (DataRowView drv in dvZjistPro)
				{
					// The vyber marks of the current invoice's protocols are cleared before the
					// view is widened.
					drv["vyber"] = DBNull.Value;
				}
				//Najdem vsetky sdruzene ZP
				System.Collections.ArrayList kody = new System.Collections.ArrayList();
				string filtrskody = string.Empty;
				foreach (DataRowView drv in dvZjistPro)
				{
					if (drv["k_ZP_sdruzeni"] is int)
					{
						if (!kody.Contains(drv["k_ZP_sdruzeni"]))
						{
							kody.Add(drv["k_ZP_sdruzeni"]);
							if (filtrskody == string.Empty)
							{
								filtrskody = "(typ_zp = 2) and( kod = " + drv["k_ZP_sdruzeni"];
							}
							else
							{
								filtrskody = filtrskody + " or kod = " + drv["k_ZP_sdruzeni"];
							}
						}
					}
				}
				if (filtrskody != string.Empty)
				{
					filtrskody = " or " + filtrskody + ")";
				}
				// With grouped codes 5 and 7 the filter reads id_faktura ='F1' or (typ_zp = 2)
				// and( kod = 5 or kod = 7); because AND binds tighter than OR, it shows this
				// invoice's protocols plus those group protocols, sorted by trid.
				dvZjistPro = new DataView(dsFaktury.Tables["z_zjist_prot"], "id_faktura ='" + invoiceNumber + "' " + filtrskody, "trid ", DataViewRowState.CurrentRows);
			}
			c1FGZjistProt.DataSource = dvZjistPro;

			DataView dvZjistProtValor = new DataView(dsFaktury.Tables["z_valor_zjist_prot"], "id_faktura ='" + invoiceNumber + "'", "", DataViewRowState.CurrentRows);
			c1FGValorZP.DataSource = dvZjistProtValor;
			// With no valor protocols, c1FGPolVaorZP keeps its previous binding.
			if (dvZjistProtValor.Count != 0)
			{
				this.c1FGValorZP.Select(1, 0);
				int kodzp = Convert.ToInt32(c1FGValorZP[1, "kod"]);
				DataView dvValorZjistProt = new DataView(dsFaktury.Tables["z_objekty_valor"], "k_zjist_prot =" + kodzp, "", DataViewRowState.CurrentRows);
				c1FGPolVaorZP.DataSource = dvValorZjistProt;
			}

			if (dv.Count != 0)
			{
				fg_polozky.Select(1, 0);
				kod_polozky = Convert.ToInt32(fg_polozky[1, "kod"]);
				DataView dv2 = new DataView(dsFaktury.Tables["f_faktury_subd"], "k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
				fg_sub.DataSource = dv2;
			}
			else
			{
				kod_polozky = 0;
				// The filter on 0 leaves fg_sub showing only rows whose k_faktura_polozka is 0.
				DataView dv2 = new DataView(dsFaktury.Tables["f_faktury_subd"], "k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
				fg_sub.DataSource = dv2;
			}

			if (dvinv.Count != 0)
			{
				c1FlexGrid1.Select(1, 0);
				// kod_polozky is reused here, so after this handler it holds the first
				// installment's code, or 0, rather than an item code.
				kod_polozky = Convert.ToInt32(c1FlexGrid1[1, "kod"]);
				DataView dv3 = new DataView(dsFaktury.Tables["f_inv_rozpis"], "k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
				FGrozpisInv.DataSource = dv3;
			}
			else
			{
				kod_polozky = 0;
				DataView dv3 = new DataView(dsFaktury.Tables["f_inv_rozpis"], "k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
				FGrozpisInv.DataSource = dv3;
			}
			UpravaGridu();
			nacitase = false;
		}

		private void fg_polozky_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Shows the subcontract rows of the newly selected item; it is skipped while fg is
		/// rebinding.
		/// </summary>
		private void fg_polozky_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			if (nacitase || e.NewRange.TopRow < 1)
			{
				e.Cancel = true;
				return;
			}

			kod_polozky = Convert.ToInt32(fg_polozky[e.NewRange.TopRow, "kod"]);
			DataView dv = new DataView(dsFaktury.Tables["f_faktury_subd"], "k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
			fg_sub.DataSource = dv;
			UpravaGridu();

		}

		/// <summary>
		/// Fills the replacement partner or cost-rate type of a breakdown row from a lookup dialog.
		/// The rate-type lookup is offered only when the variant has a k_sr_inv value.
		/// </summary>
		private void FGrozpisInv_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			string NazevSl = FGrozpisInv.Cols[e.Col].Name.Trim();

			switch (NazevSl)
			{
				case "id_partner_nahrada":
					{
						AspeClient.modulCiselniky.frmCisPartneri frm = new AspeClient.modulCiselniky.frmCisPartneri();
						frm.ShowDialog();
						if (frm.DialogResult == DialogResult.OK)
						{
							FGrozpisInv[e.Row, e.Col] = frm.pgsCisPartneri1.Veta["znacka"];
							FGrozpisInv[e.Row, "k_partner"] = frm.pgsCisPartneri1.KodVety;
						}
					}
					break;
				case "id_psr_nahrada":
					{
						object k_sr = ((AspeServer.Interface.IRstrom)varianta).VratVlastnost("k_sr_inv");
						if (k_sr != System.DBNull.Value)
						{
							//vytiahnem prislusne SR a to standradne pasmo pre fakturu IP a Upravy projektu
							DataSet ds = varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka,b.nazev from c_sr_pol a left join c_sr_typy b on a.k_typ_sr=b.kod where ((a.typ_vypoctu=1) or (a.typ_vypoctu=2)) and a.k_sr =" + k_sr);
							AspeClient.modulRealizace.Controls.Export.vyber_polozek frm1 = new AspeClient.modulRealizace.Controls.Export.vyber_polozek();
							frm1.Init(ds);
							frm1.ShowDialog();
							// Only a positive Kod counts as a selection; otherwise the row is left
							// as it was.
							if (frm1.Kod > 0)
							{
								FGrozpisInv[e.Row, e.Col] = frm1.Znacka;
								FGrozpisInv[e.Row, "k_typ_sr"] = frm1.Kod;
							}
						}
					}
					break;
			}
		}
		#endregion Methods
	}
}

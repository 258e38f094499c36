/*
 * Builds new product variants from an existing one, one for each row of a supplied list. For rows
 * that name a supplier or category, it loads the source variant's row, objects, building parts,
 * items and tree nodes into dsOrig. For each such row it then rebuilds in dsNew only the items
 * whose subdelivery matches that supplier or category, together with the building parts and
 * objects above them, linked by new r_strom rows with negative temporary keys. All prepared sets
 * are then written in one transaction by walking the hierarchy from the root and inserting each
 * row and its tree node with fresh keys, after which each new variant is recalculated. Rows
 * without a calculation type go through ZalozVlastniVykony instead, which builds the variant on
 * the server through stored procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;


namespace AspeServer.Jadro
{
	/// <summary>
	/// create variant with exceptional inputed suppliers
	/// </summary>
	public class TvoricDodVariant: RemotingObject, AspeServer.Interface.ITvoricDodVariant
	{
		/// <summary>
		/// List of variants to create; ZalozDodavatelskeVarianty reads kod, k_typ_pkv, zn_var and
		/// naz_var from each row.
		/// </summary>
		private DataSet dsSeznam;
		/// <summary>
		/// True makes sub_kod the subdelivery's k_dodavatel and also filters items by calculation
		/// type; false makes it k_kategorie.
		/// </summary>
		private bool bDodavatele;
		/// <summary>
		/// kod of the source variant in r_zakazky_var.
		/// </summary>
		private int kodVety;
		/// <summary>
		/// r_strom node of the source variant; descendant queries start here, and tree rows whose
		/// parent is this node are re-parented to the new root.
		/// </summary>
		private int kodRStrom;
		// data of current variant
		private DataSet dsOrig;
		// data of new variant
		private DataSet dsNew;
		// coefficients of not expand price
		private DataSet dsKV;
		/// <summary>
		/// Set true in the finally block of ZalozDodavatelskeVarianty, so it also marks early
		/// returns and failures.
		/// </summary>
		private bool _done = false;
		private string _state;
		/// <summary>
		/// Kept between 0 and 100 by the step arithmetic in ZalozDodavatelskeVarianty.
		/// </summary>
		private byte _percent = 0;
		private bool _interupt = false;
		private bool _OC = false;
		private bool _JC = false;
		/// <summary>
		/// Default calculation variant read from g_param.k_kv_nerozvinuty; while it stays negative,
		/// ZalozDodavatelskeVarianty returns without creating anything.
		/// </summary>
		private int defKV = -1;

		public TvoricDodVariant()
		{
		}

		/// <summary>
		/// Loads variant's data to dsOrig
		/// </summary>
		private void nactiDataVarianty()
		{
			// 1. data of variant
			dsOrig = new DataSet();
			// zalozVariantu reads Rows[0] of this result, so a variant with kod kodVety must
			// exist.
			DataSet dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_zakazky_var where kod = " + this.kodVety.ToString() );
			// The table is copied because a DataTable can belong to only one DataSet, and dsTemp
			// still owns the original.
			dsOrig.Tables.Add(dsTemp.Tables[0].Copy());
			// Tables are added in a fixed order (0 variant, 1 objects, 2 building parts, 3 items,
			// 4 tree) because inicializujDataSetProNovouVariantu addresses them by index.
			dsOrig.Tables[dsOrig.Tables.Count-1].TableName = "r_zakazky_var";
			// 2. data of root objects
			string sqlString = "select p.*, n.kod as k_r_strom, n.k_predch from {0} p inner join dbo.uf_Nasledniky({1},{2}) n on p.kod = n.k_vety";
			// The join adds k_r_strom (the row's own tree node) and k_predch (its parent node),
			// which the rest of the class uses to rebuild the hierarchy.
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlString,"r_etapy_var",kodRStrom.ToString(),Vyrobek.TypUzlu.OBJEKT.ToString() ));
			dsOrig.Tables.Add(dsTemp.Tables[0].Copy());
			dsOrig.Tables[dsOrig.Tables.Count-1].TableName = "r_etapy_var";
			// 3. data of building objects
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlString,"r_stav_dily",kodRStrom.ToString(),Vyrobek.TypUzlu.STAVEBNI_DIO.ToString() ));
			dsOrig.Tables.Add(dsTemp.Tables[0].Copy());
			dsOrig.Tables[dsOrig.Tables.Count-1].TableName = "r_stav_dily";
			// 4. data pol polozek
			sqlString = "select p.*, s.{0} as sub_kod, s.mnozstvi as sub_mnozstvi, s.jc as sub_jc, n.kod as k_r_strom, n.k_predch, s.k_typ_pkv as sub_typ_pkv from r_polozky p inner join dbo.uf_Nasledniky({1},{2}) n on p.kod = n.k_vety inner join r_polozky_subd s on s.k_polozka = p.kod ";
			// Because of the join to r_polozky_subd, an item with several subdeliveries yields one
			// row per subdelivery, each with its own sub_kod, quantity, unit price and type.
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(sqlString,this.bDodavatele?"k_dodavatel":"k_kategorie",kodRStrom.ToString(),Vyrobek.TypUzlu.POLOZKAOC.ToString() ));
			dsOrig.Tables.Add(dsTemp.Tables[0].Copy());
			dsOrig.Tables[dsOrig.Tables.Count-1].TableName = "r_polozky";
			// 5. data of all nodes
			string jmSProc = "usp_VratNasledniky";
			SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(jmSProc);
			// The parameter array is taken from the procedure definition; its first parameter
			// receives the source root node.
			prms[0].Value = kodRStrom;
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(jmSProc,prms);
			dsOrig.Tables.Add(dsTemp.Tables[0].Copy());
			// This copy keeps k_typ_uzlu for every node, which opravKPredchVeStromu looks up.
			dsOrig.Tables[dsOrig.Tables.Count-1].TableName = "r_strom";
		}

		/// <summary>
		/// prepares dsNew for new variant - set the same structure as dsOrig has
		/// </summary>
		private void inicializujDataSetProNovouVariantu()
		{
			// Clone copies only the structure, so dsNew starts empty and its autoincrement
			// counters restart at -1 for every prepared variant.
			dsNew = dsOrig.Clone();
			//r_zakazky_var
			dsNew.Tables[0].Columns["kod"].AutoIncrement = true;
			// A negative seed and step hand out -1, -2, ... as temporary keys that cannot collide
			// with positive database keys; real keys are assigned while saving.
			dsNew.Tables[0].Columns["kod"].AutoIncrementSeed = -1;
			dsNew.Tables[0].Columns["kod"].AutoIncrementStep = -1;
			//r_etapy_var
			dsNew.Tables[1].Columns["kod"].AutoIncrement = true;
			dsNew.Tables[1].Columns["kod"].AutoIncrementSeed = -1;
			dsNew.Tables[1].Columns["kod"].AutoIncrementStep = -1;
			// k_s_new holds the kod of the dsNew r_strom row created for this data row, linking it
			// to its new tree node.
			dsNew.Tables[1].Columns.Add("k_s_new", typeof(int));
			//r_stav_dily
			dsNew.Tables[2].Columns["kod"].AutoIncrement = true;
			dsNew.Tables[2].Columns["kod"].AutoIncrementSeed = -1;
			dsNew.Tables[2].Columns["kod"].AutoIncrementStep = -1;
			dsNew.Tables[2].Columns.Add("k_s_new", typeof(int));
			//r_polozky
			dsNew.Tables[3].Columns["kod"].AutoIncrement = true;
			dsNew.Tables[3].Columns["kod"].AutoIncrementSeed = -1;
			dsNew.Tables[3].Columns["kod"].AutoIncrementStep = -1;
			dsNew.Tables[3].Columns.Add("k_s_new", typeof(int));
			//r_strom
			dsNew.Tables[4].Columns["kod"].AutoIncrement = true;
			// zalozVariantu adds the first r_strom row, so the new variant's root node always gets
			// kod -1, which opravKPredchVeStromu relies on.
			dsNew.Tables[4].Columns["kod"].AutoIncrementSeed = -1;
			dsNew.Tables[4].Columns["kod"].AutoIncrementStep = -1;
		}

		/// <summary>
		/// creates new record in r_zakazky_var with parametres
		/// </summary>
		/// <param name="znacka">sign of variant</param>
		/// <param name="nazev">name of variant</param>
		private void zalozVariantu(string znacka, string nazev)
		{
			// change new record at r_zakazky_var
			DataRow dr = dsOrig.Tables["r_zakazky_var"].Rows[0];
			// Every column except kod and razitko is copied from the source variant before the
			// fields below are overridden.
			DataRow dri = dsNew.Tables["r_zakazky_var"].NewRow();
			foreach ( DataColumn dc in dsOrig.Tables["r_zakazky_var"].Columns )
			{
				if ( dc.ColumnName.ToLower() != "kod" && dc.ColumnName.ToLower() != "razitko" )
				{
					dri[dc.ColumnName] = dr[dc.ColumnName];
				}
			}
			dri["znacka"] = znacka;
			dri["nazev"] = nazev;
			// typ_ceny is set to 2 instead of copied, and k_kv points at the default calculation
			// variant whose formulas nactiKV copies for this variant.
			dri["typ_ceny"] = 2;
			dri["k_kv"] = this.defKV;
			// The root tree row added next has parent 0; ulozVariantu finds it by k_predch = 0 and
			// opravKPredchVeStromu skips it.
			dsNew.Tables["r_zakazky_var"].Rows.Add(dri);
			// add record to strom
			this.zalozDoStromu(0,Vyrobek.TypUzlu.VARIANTAVYROBKU,(int)dri["kod"]);
		}

		/// <summary>
		/// creates new recods in r_polozky and changes the treeview in r_stor
		/// </summary>
		/// <param name="subKod">code of suppliers for which should be this record created</param>
		private void zalozPolozky(int subKod, int kodPKV)
		{
			// For suppliers, a subdelivery row matches only if it has both the list row's supplier
			// and its calculation type; for categories the category alone decides.
			string filter = "sub_kod = " + subKod.ToString();
			if ( this.bDodavatele )
			{
				filter += " and sub_typ_pkv = " + kodPKV.ToString();
			}
			DataRow[] r = dsOrig.Tables["r_polozky"].Select(filter);
			foreach ( DataRow dr in r )
			{
				DataRow dri = dsNew.Tables["r_polozky"].NewRow();
				foreach ( DataColumn dc in dsOrig.Tables["r_polozky"].Columns )
				{
					// vymera is skipped along with the key and razitko, so it stays at the new
					// row's column default.
					if ( dc.ColumnName.ToLower() != "kod" && dc.ColumnName.ToLower() != "razitko" && dc.ColumnName.ToLower() !="vymera" )
					{
						switch ( dc.ColumnName )
						{
							// sub_typ_pkv is left unset instead of being copied by the default
							// branch.
							case "sub_typ_pkv":
								break;
							// All three quantity fields take the matched subdelivery's quantity
							// rather than the item's own mnozstvi.
							case "mnozstvi":
								dri["mnozstvi"] = dr["sub_mnozstvi"];
								break;
							case "mnozstvi_puv":
								dri["mnozstvi_puv"] = dr["sub_mnozstvi"];
								break;
							case "mnozstvi_prov":
								dri["mnozstvi_prov"] = dr["sub_mnozstvi"];
								break;
							case "fix_cena":
								if ( this._OC )
								{
									dri["fix_cena"] = true;
								}
								else
								{
									dri["fix_cena"] = false;
								}
								break;
							case "typ_ceny":
								dri["typ_ceny"] = 0;
								break;
							// OC without JC keeps the item's joc, neither flag takes the
							// subdelivery's jc, and JC without OC gives zero. Example: with joc
							// 120 and sub_jc 95 these cases give 120, 95 and 0.
							case "joc":
								if ( this._OC && !this._JC )
								{
									dri["joc"] = dr["joc"];
								}
								else if ( !this._OC && !this._JC )
								{
									dri["joc"] = dr["sub_jc"];
								}
								else if ( !this._OC && this._JC )
								{
									dri["joc"] = Decimal.Zero;
								}
								break;
							case "jnc":
								// jnc always takes the subdelivery's unit price, whatever OC and
								// JC are.
								dri["jnc"] = dr["sub_jc"];
								break;
							case "k_typ_pkv":
								dri["k_typ_pkv"] = DBNull.Value;
								break;
							default:
								dri[dc.ColumnName] = dr[dc.ColumnName];
								break;
						}
					}
				}
				// The new tree row still points at the source parent node; opravKPredchVeStromu
				// later swaps in the parent's new node, while k_s_new keeps this row's own new
				// node.
				dri["k_s_new"] = this.zalozDoStromu((int)dri["k_predch"],Vyrobek.TypUzlu.POLOZKAOC,(int)dri["kod"]);
				dsNew.Tables["r_polozky"].Rows.Add(dri);
			}
		}

		/// <summary>
		/// create builing objects according to r_polozky
		/// </summary>
		/// <param name="subKod">k_dodavatel or k_kategorie</param>
		private void zalozStavDily(int subKod)
		{
			// Items whose parent item was not copied are first moved up to that item's parent, so
			// the lookup below sees the building part they actually hang under.
			this.fixKPredchUPolozek(subKod);
			foreach ( DataRow drPol in dsNew.Tables["r_polozky"].Rows )
			{
				// A building part is copied at most once, however many items sit under it; items
				// whose parent is not a building part in dsOrig add nothing here.
				DataRow[] r = dsNew.Tables["r_stav_dily"].Select("k_r_strom = " + drPol["k_predch"].ToString());
				if ( r.Length == 0 )
				{
					r = dsOrig.Tables["r_stav_dily"].Select("k_r_strom = " + drPol["k_predch"].ToString());
					if ( r.Length != 0 )
					{
						DataRow dri = dsNew.Tables["r_stav_dily"].NewRow();
						foreach ( DataColumn dc in dsOrig.Tables["r_stav_dily"].Columns )
						{
							if ( dc.ColumnName.ToLower() != "kod" && dc.ColumnName.ToLower() != "razitko" )
							{
								dri[dc.ColumnName] = r[0][dc.ColumnName];
							}
						}
						// Like the items, the part's tree row keeps the source parent until
						// opravKPredchVeStromu rewrites it.
						dri["k_s_new"] = this.zalozDoStromu((int)dri["k_predch"],Vyrobek.TypUzlu.STAVEBNI_DIO,(int)dri["kod"]);
						dsNew.Tables["r_stav_dily"].Rows.Add(dri);
					}
				}
			}
		}

		/// <summary>
		/// create root objects according to r_stav_dily
		/// </summary>
		private void zalozObjekty()
		{
			// Walks the building parts that zalozStavDily copied, so this must run after it.
			foreach ( DataRow dr in dsNew.Tables["r_stav_dily"].Rows )
			{
				DataRow[] r = dsNew.Tables["r_etapy_var"].Select("k_r_strom = " + dr["k_predch"].ToString());
				if ( r.Length == 0 )
				{
					r = dsOrig.Tables["r_etapy_var"].Select("k_r_strom = " + dr["k_predch"].ToString());
					if ( r.Length != 0 )
					{
						DataRow dri = dsNew.Tables["r_etapy_var"].NewRow();
						foreach ( DataColumn dc in dsOrig.Tables["r_etapy_var"].Columns )
						{
							if ( dc.ColumnName.ToLower() != "kod" && dc.ColumnName.ToLower() != "razitko" )
							{
								dri[dc.ColumnName] = r[0][dc.ColumnName];
							}
						}
						dri["k_s_new"] = this.zalozDoStromu((int)dri["k_predch"],Vyrobek.TypUzlu.OBJEKT,(int)dri["kod"]);
						dsNew.Tables["r_etapy_var"].Rows.Add(dri);
						// Copies the rest of the object chain above this object, up to the variant
						// root.
						this.zalozNadrizeneObjekty((int)dri["k_predch"]);
					}
				}
			}
		}

		/// <summary>
		/// Connects root objects paths up
		/// </summary>
		/// <param name="kStrom">code in r_strom of child object</param>
		private void zalozNadrizeneObjekty(int kStrom)
		{
			// Recursion ends at the variant root, at an object already copied, or at a node that
			// is not an object in the source. Example: for a part under object B, which sits under
			// object A under the root, zalozObjekty copies B and calls this with A's node; A is
			// copied, and the following call with the root returns.
			if ( kStrom == this.kodRStrom )
			{
				return;
			}
			DataRow[] r = dsNew.Tables["r_etapy_var"].Select("k_r_strom = " + kStrom.ToString());
			if ( r.Length != 0 )
			{
				return;
			}
			r = dsOrig.Tables["r_etapy_var"].Select("k_r_strom = " + kStrom.ToString());
			if ( r.Length == 0 )
			{
				return;
			}
			else
			{
				DataRow dri = dsNew.Tables["r_etapy_var"].NewRow();
				foreach ( DataColumn dc in dsOrig.Tables["r_etapy_var"].Columns )
				{
					if ( dc.ColumnName.ToLower() != "kod" && dc.ColumnName.ToLower() != "razitko" )
					{
						dri[dc.ColumnName] = r[0][dc.ColumnName];
					}
				}
				dri["k_s_new"] = this.zalozDoStromu((int)dri["k_predch"],Vyrobek.TypUzlu.OBJEKT,(int)dri["kod"]);
				dsNew.Tables["r_etapy_var"].Rows.Add(dri);
				this.zalozNadrizeneObjekty((int)dri["k_predch"]);
			}
		}

		/// <summary>
		/// adds new record to DataSet dsNew table r_strom
		/// </summary>
		/// <param name="kPredch">code of new parent node in dsNew</param>
		/// <param name="typUzlu">type of node</param>
		/// <param name="kVety">code of new entry</param>
		/// <returns>r_strom.kod</returns>
		private int zalozDoStromu(int kPredch, int typUzlu, int kVety)
		{
			// kod comes from the negative autoincrement, so the returned key is temporary until
			// ulozObjekty, ulozStavDily or ulozPolozky insert a row with a key from
			// NovyKod_RStrom.
			DataRow dr = dsNew.Tables["r_strom"].NewRow();
			dr["k_predch"] = kPredch;
			dr["k_typ_uzlu"] = typUzlu;
			dr["k_vety"] = kVety;
			dsNew.Tables["r_strom"].Rows.Add(dr);
			return (int)dr["kod"];
		}

		/// <summary>
		/// Sets new code to k_predch in r_strom. This code is necessery for creating new variant
		/// </summary>
		private void opravKPredchVeStromu()
		{
			// Rewrites parent links from source node codes to the temporary codes of the copied
			// parents; ulozObjekty and ulozPolozky need this when they look for children by
			// k_predch = k_s_new.
			foreach ( DataRow dr in dsNew.Tables["r_strom"].Rows )
			{
				// The variant root has parent 0 and nothing to translate.
				if ( (int)dr["k_predch"] != 0 )
				{
					if ( (int)dr["k_predch"] == this.kodRStrom )
					{
						// -1 is the kod of the new root, the first r_strom row that zalozVariantu
						// added.
						dr["k_predch"] = -1;
					}
					else
					{
						// najdu k_typ_uzlu tohoto k_r_strom
						DataRow[] r = dsOrig.Tables["r_strom"].Select("kod = " + dr["k_predch"].ToString());
						// The parent's node type in the source tree decides which dsNew table
						// holds its copy, found by k_r_strom; other node types keep their value.
						// The copy is expected to exist already, since r[0] is read without a
						// check.
						switch ( (int)r[0]["k_typ_uzlu"] )
						{
							case Vyrobek.TypUzlu.OBJEKT:
								r = dsNew.Tables["r_etapy_var"].Select("k_r_strom = " + dr["k_predch"].ToString());
								dr["k_predch"] = r[0]["k_s_new"];
								break;
							case Vyrobek.TypUzlu.STAVEBNI_DIO:
								r = dsNew.Tables["r_stav_dily"].Select("k_r_strom = " + dr["k_predch"].ToString());
								dr["k_predch"] = r[0]["k_s_new"];
								break;
							case Vyrobek.TypUzlu.POLOZKAOC:
								r = dsNew.Tables["r_polozky"].Select("k_r_strom = " + dr["k_predch"].ToString());
								dr["k_predch"] = r[0]["k_s_new"];
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// shifts k_predch in positions for r_strom
		/// </summary>
		/// <param name="subKod">code od supplier </param>
		private void fixKPredchUPolozek(int subKod)
		{
			// Handles items nested under another item: r holds the source rows of the parent item,
			// one per subdelivery, and is empty when the parent is not an item.
			foreach ( DataRow dri in dsNew.Tables["r_polozky"].Rows )
			{
				DataRow[] r = dsOrig.Tables["r_polozky"].Select("k_r_strom = " + dri["k_predch"].ToString());
				if ( r.Length != 0 )
				{
					bool bNotInRStrom = true;
					foreach ( DataRow dr in r )
					{
						// sub_kod can be DBNull, which the is-int test passes over.
						if ( dr["sub_kod"] is int )
						{
							// The parent counts as kept only if one of its subdeliveries matches
							// subKod and the parent was copied to dsNew.
							if ( (int)dr["sub_kod"] == subKod && dsNew.Tables["r_polozky"].Select("k_r_strom = " + dr["k_r_strom"].ToString()).Length != 0 )
							{
								bNotInRStrom = false;
								break;
							}
						}
					}
					if ( bNotInRStrom )
					{
						DataRow[] r1 = dsNew.Tables["r_strom"].Select("kod = " + dri["k_s_new"].ToString());
						r1[0]["k_predch"] = r[0]["k_predch"];
						dri["k_predch"] = r[0]["k_predch"];
						dri["typ_mnozstvi"] = 0;
					}
				}
			}
		}

		#region KV
		/// <summary>
		/// loads variats of not expand (default) price calulation
		/// </summary>
		private void nactiKV()
		{
			dsKV = new DataSet();
			DataSet dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_vzorce");
			// Only the structure of the default rows for r_kv_vzorce and r_kv_koef is taken; the
			// rows themselves come from the query below.
			dsKV.Tables.Add( dsTemp.Tables[0].Clone() );
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_koef");
			dsKV.Tables.Add( dsTemp.Tables[0].Clone() );
			// nastavim autoincrement kodu
			dsKV.Tables[0].Columns["kod"].AutoIncrement = true;
			// Negative temporary keys let coefficients point at their formula before anything is
			// saved.
			dsKV.Tables[0].Columns["kod"].AutoIncrementSeed = -1;
			dsKV.Tables[0].Columns["kod"].AutoIncrementStep = -1;
			dsKV.Tables[1].Columns["kod"].AutoIncrement = true;
			dsKV.Tables[1].Columns["kod"].AutoIncrementSeed = -1;
			dsKV.Tables[1].Columns["kod"].AutoIncrementStep = -1;
			// zkopiruji data
			dsTemp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_kv_pkv where k_kv = " +
				this.defKV.ToString() + " and typ_vypoctu = 1  " +
				"select * from c_kv_koef k inner join c_kv_pkv p on k.k_pkv = p.kod where p.k_kv = "+ this.defKV.ToString());
			// The batch returns two result sets: Tables[0] holds the default variant's entries
			// with typ_vypoctu 1, and Tables[1] holds the coefficients of its entries joined to
			// those entries.
			foreach ( DataRow drPKV in dsTemp.Tables[0].Rows )
			{
				DataRow drPKVNovy = dsKV.Tables[0].NewRow();
				// -1 is a placeholder; ulozKV writes the real variant code into a copy.
				drPKVNovy["k_varianta"] = -1;
				drPKVNovy["k_pkv"] = drPKV["kod"];
				drPKVNovy["vzorec"] = drPKV["vzorec"];
				dsKV.Tables[0].Rows.Add(drPKVNovy);
				// prochazet koeficienty
				foreach ( DataRow drKoef in dsTemp.Tables[1].Select("k_pkv = " + ((int)drPKV["kod"]).ToString()) )
				{
					DataRow drKoef1 = dsKV.Tables[1].NewRow();
					// The coefficient points at the new formula's temporary kod.
					drKoef1["k_vzorec"] = drPKVNovy["kod"];
					drKoef1["znacka"] = drKoef["znacka"];
					drKoef1["koef"] = drKoef["koef"];
					dsKV.Tables[1].Rows.Add(drKoef1);
				}
			}
		}
		#endregion
		#region ulozeni do DB
		/// <summary>
		/// saves variant to db
		/// </summary>
		/// <returns>code of new variant</returns>
		private int ulozVariantu()
		{
			// ulozim novou variantu
			const bool bRazitka = false;
			// The first key returned is taken as the new variant's kod.
			int kVar = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew.Tables["r_zakazky_var"],bRazitka)[0];
			// ulozim strom pro variantu
			DataRow[] r = dsNew.Tables["r_strom"].Select("k_predch = 0");
			DataTable dt = dsNew.Tables["r_strom"].Clone();
			dt.Rows.Add(r[0].ItemArray);
			dt.Rows[0]["k_vety"] = kVar;
			int kRS = this.novyKodRStromu();
			dt.Rows[0]["kod"] = kRS;
			// typ_mnozstvi comes from the usp_VratNasledniky result and is dropped before every
			// r_strom insert in this class.
			dt.Columns.Remove("typ_mnozstvi");
			// The variant and its root node must exist before the formulas and objects that
			// reference them. The object walk starts from the source root code because dsNew data
			// rows keep their source k_predch, and the new root node is passed as the parent to
			// attach them to.
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,bRazitka);
			// ulozim kv
			this.ulozKV(kVar);
			// ulozim objekty a navazne
			this.ulozObjekty(this.kodRStrom,(int)dt.Rows[0]["kod"]);
			return kVar;
		}

		/// <summary>
		/// saves Not expand price calculations
		/// </summary>
		/// <param name="kVar">variant's code</param>
		private void ulozKV(int kVar)
		{
			// Works on a copy so dsKV keeps its -1 placeholders for the next variant.
			DataSet dsKV1 = this.dsKV.Copy();
			foreach ( DataRow dr in dsKV1.Tables[0].Rows )
			{
				dr["k_varianta"] = kVar;
			}
			// The relation ties each coefficient's k_vzorec to its formula's temporary kod, and
			// ZalozNoveVetySRelaci receives both tables with it.
			dsKV1.Relations.Add("rel_r_kv_vzorce__r_kv_koef",
				dsKV1.Tables["r_kv_vzorce"].Columns["kod"],
				dsKV1.Tables["r_kv_koef"].Columns["k_vzorec"]);
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(dsKV1,false);
		}

		/// <summary>
		/// saves root objects
		/// </summary>
		/// <param name="kPredch">code of "old" parent</param>
		/// <param name="kPredchN">code of "new" parent</param>
		private void ulozObjekty(int kPredch, int kPredchN)
		{
			// Selects objects by their source parent code; the recursion passes each object's own
			// source node (k_r_strom) as the next parent.
			foreach ( DataRow dr in dsNew.Tables["r_etapy_var"].Select("k_predch = " + kPredch.ToString()) )
			{
				// Each row is saved through a one-row clone with the helper columns removed, which
				// leaves the dsNew row intact for the lookups below.
				DataTable dt = dsNew.Tables["r_etapy_var"].Clone();
				dt.Rows.Add(dr.ItemArray);
				this.odstranPomocneSloupce(dt);
				int[] iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// najdu nasledniky v r_strom
				DataRow[] r = dsNew.Tables["r_strom"].Select("kod = " + ((int)dr["k_s_new"]).ToString() + " and k_typ_uzlu = " + Vyrobek.TypUzlu.OBJEKT.ToString());
				dt = dsNew.Tables["r_strom"].Clone();
				dt.Rows.Add(r[0].ItemArray);
				dt.Columns.Remove("typ_mnozstvi");
				dt.Rows[0]["k_predch"] = kPredchN;
				dt.Rows[0]["k_vety"] = iKody[0];
				int kRS = this.novyKodRStromu();
				dt.Rows[0]["kod"] = kRS;
				iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// najdu nasledniky
				r = dsNew.Tables["r_strom"].Select("k_predch = " + ((int)dr["k_s_new"]).ToString());
				if ( r.Length != 0 )
				{
					// Only the first child's node type is checked, so an object is saved as
					// holding either sub-objects or building parts.
					if ( (int)r[0]["k_typ_uzlu"] == Vyrobek.TypUzlu.OBJEKT )
					{
						this.ulozObjekty((int)dr["k_r_strom"],(int)dt.Rows[0]["kod"]);
					}
					else
					{
						this.ulozStavDily((int)dr["k_r_strom"],(int)dt.Rows[0]["kod"]);
					}
				}
			}
		}

		/// <summary>
		/// saves building objects
		/// </summary>
		/// <param name="kPredch">code of "old" parent</param>
		/// <param name="kPredchN">code of "new" parent</param>
		private void ulozStavDily(int kPredch, int kPredchN)
		{
			// Same walk as ulozObjekty, one level lower, selected by the object's source node
			// code.
			foreach ( DataRow dr in dsNew.Tables["r_stav_dily"].Select("k_predch = " + kPredch.ToString()) )
			{
				DataTable dt = dsNew.Tables["r_stav_dily"].Clone();
				dt.Rows.Add(dr.ItemArray);
				this.odstranPomocneSloupce(dt);
				int[] iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// najdu nasledniky v r_strom
				DataRow[] r = dsNew.Tables["r_strom"].Select("kod = " + ((int)dr["k_s_new"]).ToString() + " and k_typ_uzlu = " + Vyrobek.TypUzlu.STAVEBNI_DIO.ToString());
				dt = dsNew.Tables["r_strom"].Clone();
				dt.Rows.Add(r[0].ItemArray);
				dt.Columns.Remove("typ_mnozstvi");
				dt.Rows[0]["k_predch"] = kPredchN;
				dt.Rows[0]["k_vety"] = iKody[0];
				int kRS = this.novyKodRStromu();
				dt.Rows[0]["kod"] = kRS;
				iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// Items are found by the part's source node code and attached under the part's new
				// tree node.
				this.ulozPolozky((int)dr["k_r_strom"],(int)dt.Rows[0]["kod"]);
			}
		}

		/// <summary>
		/// saves items
		/// </summary>
		/// <param name="kPredch">code of "old" parent</param>
		/// <param name="kPredchN">code of "new" parent</param>
		private void ulozPolozky(int kPredch, int kPredchN)
		{
			foreach ( DataRow dr in dsNew.Tables["r_polozky"].Select("k_predch = " + kPredch.ToString()) )
			{
				DataTable dt = dsNew.Tables["r_polozky"].Clone();
				dt.Rows.Add(dr.ItemArray);
				this.odstranPomocneSloupce(dt);
				int[] iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// Each saved item gets a single subdelivery row carrying its quantity and joc as
				// the unit price.
				this.zalozPolozkuSubd(iKody[0],(decimal)dr["mnozstvi"],(decimal)dr["joc"]);
				// najdu nasledniky v r_strom
				DataRow[] r = dsNew.Tables["r_strom"].Select("kod = " + ((int)dr["k_s_new"]).ToString() + " and k_typ_uzlu = " + Vyrobek.TypUzlu.POLOZKAOC.ToString());
				dt = dsNew.Tables["r_strom"].Clone();
				dt.Rows.Add(r[0].ItemArray);
				dt.Columns.Remove("typ_mnozstvi");
				dt.Rows[0]["k_predch"] = kPredchN;
				dt.Rows[0]["k_vety"] = iKody[0];
				int kRS = this.novyKodRStromu();
				dt.Rows[0]["kod"] = kRS;
				iKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
				// najdu nasledniky
				r = dsNew.Tables["r_strom"].Select("k_predch = " + ((int)dr["k_s_new"]).ToString());
				// Children found through the rewritten k_predch are nested items, saved
				// recursively under this item's new node.
				if ( r.Length != 0 )
				{
					this.ulozPolozky((int)dr["k_r_strom"],(int)dt.Rows[0]["kod"]);
				}
			}
		}

		/// <summary>
		/// creates record in r_polozky_subd with procenat 100
		/// </summary>
		/// <param name="kod">code of r_polozky</param>
		/// <param name="mnozstvi">mnozstvi</param>
		/// <param name="jc">cena jednotkova</param>
		private void zalozPolozkuSubd(int kod, decimal mnozstvi, decimal jc)
		{
			// vytvoreni radky
			DataTable dt = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd").Tables[0].Clone();
			DataRow dr = dt.NewRow();
			dr["k_polozka"] = kod;
			// procento 100 puts the whole quantity on this single subdelivery; jc_puv starts equal
			// to jc.
			dr["procento"] = 100;
			dr["mnozstvi"] = mnozstvi;
			dr["jc"] = jc;
			dr["jc_puv"] = jc;
			dt.Rows.Add(dr);
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt,false);
		}

		/// <summary>
		/// returns new code from r_strom table
		/// </summary>
		/// <returns>next primary key</returns>
		private int novyKodRStromu()
		{
			// r_strom keys come from the server one at a time; each saved node calls this once.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
		}

		/// <summary>
		/// removes helper columns from DataTable
		/// </summary>
		/// <param name="dt">DataTable</param>
		private void odstranPomocneSloupce(DataTable dt)
		{
			// Removes the columns added by the queries in nactiDataVarianty and by
			// inicializujDataSetProNovouVariantu. Each is checked first because not every table
			// has all of them; r_etapy_var and r_stav_dily lack the sub_ columns.
			if ( dt.Columns.Contains("k_s_new") )
			{
				dt.Columns.Remove("k_s_new");
			}
			if ( dt.Columns.Contains("k_r_strom") )
			{
				dt.Columns.Remove("k_r_strom");
			}
			if ( dt.Columns.Contains("k_predch") )
			{
				dt.Columns.Remove("k_predch");
			}
			if ( dt.Columns.Contains("sub_kod") )
			{
				dt.Columns.Remove("sub_kod");
			}
			if ( dt.Columns.Contains("sub_mnozstvi") )
			{
				dt.Columns.Remove("sub_mnozstvi");
			}
			if ( dt.Columns.Contains("sub_jc") )
			{
				dt.Columns.Remove("sub_jc");
			}
			if ( dt.Columns.Contains("sub_typ_pkv") )
			{
				dt.Columns.Remove("sub_typ_pkv");
			}
		}
		#endregion
		#region IProgressState Members
		public bool Interupt
		{
			set
			{
				this._interupt = value;
			}
		}
		/// <summary>
		/// Progress values that ZalozDodavatelskeVarianty and ZalozVlastniVykony update as they
		/// work.
		/// </summary>
		public string State
		{
			get
			{
				return this._state;
			}
		}

		public byte Percent
		{
			get
			{
				return this._percent;
			}
		}

		public bool Done
		{
			get
			{
				return this._done;
			}
		}
		#endregion
		#region public not ITvoricDodVariant
		/// <summary>
		/// OC and JC must be set before ZalozDodavatelskeVarianty; zalozPolozky reads them for
		/// fix_cena and joc.
		/// </summary>
		public bool OC
		{
			set
			{
				this._OC = value;
			}
		}
		public bool JC
		{
			set
			{
				this._JC = value;
			}
		}
		#endregion
		#region public ITvoricDodVariant Members
		/// <summary>
		/// creates variants with own outputs
		/// </summary>
		/// <param name="kodRStrom">row code for root object</param>
		/// <param name="kodVar">variant code</param>
		/// <param name="znackaVarianty">sign of new variant</param>
		/// <param name="nazevVarianty">name of new variant</param>
		public void ZalozVlastniVykony(int kodRStrom, int kodVar, string znackaVarianty, string nazevVarianty)
		{
			// 1. vytvorit varianty pomoci ucetnich postupu
			int kZak = System.Convert.ToInt32( 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_zakazka " +
				"from r_zakazky_var where kod = "+ kodVar.ToString()).Tables[0].Rows[0][0] );
			// vytvorim varainty s novym k_kv pro vlastni vykony
			DataSet ds = new DataSet();
			// akce 1 of usp_VytvorDocasneTabulkyStruktur receives the source root node as @co and
			// the source variant's k_zakazka as @kam; the final select returns the @KNZ output,
			// which is read as the new variant's kod.
			string sql = " declare @in_znacka1 varbinary(100) set @in_znacka1  = CONVERT ( varbinary( 1 )  ,103 ) + convert( varbinary(2), len('VV')) + cast( 'VV' as varbinary) " +
				"declare @p9 int set @p9=-10  exec usp_VytvorDocasneTabulkyStruktur @akce=1,@in_znacka=@in_znacka1,@tabulky=0x6700076F626A656B74790008726F7A706F637479000C6A616B6F5F6E616269646B75,@co= " +
				kodRStrom.ToString() + ",@typ_co=0" +
				",@kam="+kZak.ToString()+",@typ_kam=1,@dalsi_param=NULL,@KNZ=@p9 output,@id_davky=NULL,@vybr_obj=NULL  select @p9";
			int kVar = System.Convert.ToInt32( 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0].Rows[0][0] );
			// zmenit znacku a nazev varianty
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_zakazky_var where kod = " + kVar.ToString());
			// The variant created by the procedure takes the list row's znacka and nazev, and the
			// table is named r_zakazky_var before AktualizujVety saves it.
			ds.Tables[0].Rows[0]["znacka"] = znackaVarianty;
			ds.Tables[0].Rows[0]["nazev"] = nazevVarianty;
			ds.Tables[0].TableName = "r_zakazky_var";
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds,true);
			// najdu root objekty
			int kRStrom = System.Convert.ToInt32( 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod " +
				"from r_strom where k_typ_uzlu = " + Vyrobek.TypUzlu.VARIANTAVYROBKU.ToString() + " and  k_vety = " + kVar.ToString()).Tables[0].Rows[0][0] );
			ds = new DataSet();
			// 2. prepocist u kazde root objektu subdodavky
			foreach ( DataRow dr in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select p.*, n.kod as k_r_strom, n.k_predch " +
				"from r_etapy_var p inner join dbo.uf_Nasledniky(" + kRStrom.ToString() + "," + Vyrobek.TypUzlu.OBJEKT.ToString() +
				") n on p.kod = n.k_vety").Tables[0].Select("k_typ_pkv is not null") )
			{
				// Each object of the new variant that has a calculation type gets akce 2 on its
				// own tree node.
				int kSt = System.Convert.ToInt32(dr["k_r_strom"]);
				sql = "declare @p9 int  set @p9=NULL  exec usp_VytvorDocasneTabulkyStruktur @akce=2,@in_znacka=NULL,@tabulky=NULL,@co=" +
					kSt.ToString() + ",@typ_co=NULL,@kam=NULL,@typ_kam=NULL,@dalsi_param=0,@KNZ=@p9 output,@id_davky=NULL,@vybr_obj=NULL  select @p9 ";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			}
			// posbiram podrazene polozky
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select p.*, s.k_dodavatel as sub_kod, s.mnozstvi as " +
				"sub_mnozstvi, s.jc as sub_jc, n.kod as k_r_strom, n.k_predch, s.k_typ_pkv as sub_typ_pkv, pkv.typ_pkv " +
				" from r_polozky p inner join dbo.uf_Nasledniky( " + kRStrom.ToString() + "," + Vyrobek.TypUzlu.POLOZKAOC.ToString() +
				") n on p.kod = n.k_vety  inner join r_polozky_subd s on s.k_polozka = p.kod  left join c_kv_typy pkv on pkv.kod =s.k_typ_pkv");
			// For items with a subdelivery of typ_pkv 3 or 4, those subdeliveries are deleted, the
			// remaining ones are set to 100 percent, and their quantity is written back to the
			// item's mnozstvi and mnozstvi_puv.
			foreach ( DataRow dr in ds.Tables[0].Select("typ_pkv = 3 or typ_pkv = 4") )
			{
				int kPol = System.Convert.ToInt32(dr["kod"]);
				// smazu subdodavky
				sql = " delete r_polozky_subd  where kod in (   select r_polozky_subd.kod from r_polozky_subd   inner join c_kv_typy tk on tk.kod = r_polozky_subd.k_typ_pkv   where tk.typ_pkv in (3,4)  and r_polozky_subd.k_polozka = " + kPol.ToString() + ") " +
					"update r_polozky_subd set procento = 100  from r_polozky_subd rs  left join c_kv_typy tk on tk.kod = rs.k_typ_pkv  where isnull(tk.typ_pkv,0) not in (3,4)  and rs.k_polozka = " + kPol.ToString() +" update r_polozky  set mnozstvi = rs.mnozstvi, mnozstvi_puv = rs.mnozstvi   from r_polozky pr  inner join r_polozky_subd rs on rs.k_polozka = pr.kod   left join c_kv_typy tk on tk.kod = rs.k_typ_pkv  where  isnull(tk.typ_pkv,0) not in (3,4)  and pr.kod = " + kPol.ToString();
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(sql,"r_polozky_subd");
			}
			// ds was read before the deletes above, so this filter sees the subdeliveries as they
			// were; items with no supplier and zero subdelivery quantity get akce 2 on their tree
			// node.
			foreach ( DataRow dr in ds.Tables[0].Select("sub_kod is  null and sub_mnozstvi = 0") )
			{
				int kSt = System.Convert.ToInt32(dr["k_r_strom"]);
				sql = "declare @p9 int  set @p9=NULL  exec usp_VytvorDocasneTabulkyStruktur @akce=2,@in_znacka=NULL,@tabulky=NULL,@co=" +
					kSt.ToString() + ",@typ_co=NULL,@kam=NULL,@typ_kam=NULL,@dalsi_param=0,@KNZ=@p9 output,@id_davky=NULL,@vybr_obj=NULL  select @p9 ";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			}
			// 3. prepspocist varianty
			AspeServer.Interface.ImodulAspe modulAspe = modulAspeServer.modulAspeSpravce.VratModulAspe();
			// The new variant is finally recalculated and saved, with State showing its znacka and
			// nazev.
			AspeServer.Interface.IVarianta oVar = modulAspeServer.modulAspeSpravce.VratVariantu(kVar);
			ds = (oVar as AspeServer.Interface.IPrvek).VratVlastnosti(new string[]{"znacka","nazev"});
			this._state = string.Format(StringResource.LoadString("strPrepocetCenVar") + " {0} - {1}",
				ds.Tables[0].Rows[0]["znacka"].ToString().Trim(),ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
			modulAspe.KVSR_PrepocetSeSejvem((oVar as AspeServer.Interface.IPrvek));
		}

		/// <summary>
		/// creates variants depending of inputed suppliers
		/// </summary>
		/// <param name="dsSez">DataSet of suppliers</param>
		/// <param name="bDod">suppliers(TRUE) categories(FALSE)</param>
		/// <param name="kodVar">variat code</param>
		/// <param name="kodVarRStrom">code of variant in r_strom table</param>
		public void ZalozDodavatelskeVarianty(DataSet dsSez, bool bDod, int kodVar, int kodVarRStrom)
		{
			// Progress is reset on entry; the finally block sets _done on every exit, including
			// the early returns.
			this._done = false;
			this._percent = 0;
			this._state = "";
			try
			{
				if ( dsSez.Tables[0].Rows.Count == 0 )
				{
					return;
				}
				this.dsSeznam = dsSez;
				this.bDodavatele = bDod;
				this.kodVety = kodVar;
				this.kodRStrom = kodVarRStrom;
				// A result that is not an int, such as DBNull, leaves defKV unchanged.
				object eKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_kv_nerozvinuty from g_param");
				if ( eKV is int )		{ this.defKV = (int)eKV; }
				if ( this.dsSeznam.Tables[0].Rows.Count == 0 || this.defKV < 0 )
				{
					return;
				}
				// nactu data varianty
				this.nactiDataVarianty();
				//nactu kv
				try
				{
					// A failure while loading formulas is caught here and preparation goes on, so
					// ulozKV later saves whatever dsKV holds.
					this.nactiKV();
				}
				catch ( Exception ex1 )
				{
					string msg1 = ex1.Message;
				}
				// u kazdeho dod. (projdu datovou line) namnozim varianty
				ArrayList dsAr = new ArrayList();
				// Each list row is given three progress steps: prepare, save and recalculate.
				// Example: two supplier rows give I = 6 and Percent 16, 33, 50, 66, 83, 100. An
				// own-output row advances J only once, so a list with one row of each kind ends at
				// 66. J never exceeds I, so the byte conversion stays within 0 to 100.
				int I = this.dsSeznam.Tables[0].Rows.Count*3;
				int J = 0;
				foreach ( DataRow dr in this.dsSeznam.Tables[0].Rows )
				{
					//vlastni polozky
					if ( dr["k_typ_pkv"] == DBNull.Value )
					{
						this.ZalozVlastniVykony(this.kodRStrom, this.kodVety, dr["zn_var"].ToString().Trim(), dr["naz_var"].ToString().Trim());
						J++;
						this._percent = System.Convert.ToByte((100*J)/I);
					}
						//dodavatelske polozky
					else
					{
						this._state = string.Format(StringResource.LoadString("strPripravaDatVar") + " {0} - {1}",
							dr["zn_var"].ToString().Trim(),dr["naz_var"].ToString().Trim());
						// The order matters: items first, then the building parts above them, then
						// objects, then the parent links are translated.
						this.inicializujDataSetProNovouVariantu();
						this.zalozVariantu(dr["zn_var"].ToString().Trim(), dr["naz_var"].ToString().Trim());
						this.zalozPolozky((int)dr["kod"],(int)dr["k_typ_pkv"]);
						this.zalozStavDily((int)dr["kod"]);
						this.zalozObjekty();
						this.opravKPredchVeStromu();
						// A copy is kept because dsNew is rebuilt from empty for the next row.
						DataSet dsClone = this.dsNew.Copy();
						dsAr.Add(dsClone);
						J++;
						this._percent = System.Convert.ToByte((100*J)/I);
					}
				}
				// ulozim vsechny varianty
				ArrayList arKVar = new ArrayList();
                // All supplier variants are written in one transaction, which is committed before
                // the price recalculation.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				try
				{
					foreach ( DataSet ds in dsAr )
					{
						// ulozVariantu reads dsNew, so each prepared set is loaded into it in
						// turn.
						this.dsNew = ds.Copy();
						this._state = string.Format(StringResource.LoadString("strUkladaniDatVar") + " {0} - {1} na SQL server",
							this.dsNew.Tables["r_zakazky_var"].Rows[0]["znacka"].ToString().Trim(),this.dsNew.Tables["r_zakazky_var"].Rows[0]["nazev"].ToString().Trim());
						arKVar.Add(this.ulozVariantu());
						J++;
						this._percent = System.Convert.ToByte((100*J)/I);
					}
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
					// prepocitam
					AspeServer.Interface.ImodulAspe modulAspe = modulAspeServer.modulAspeSpravce.VratModulAspe();
					try
					{
						foreach ( int kVar in arKVar )
						{
							AspeServer.Interface.IVarianta oVar = modulAspeServer.modulAspeSpravce.VratVariantu(kVar);
							DataSet ds = (oVar as AspeServer.Interface.IPrvek).VratVlastnosti(new string[]{"znacka","nazev"});
							this._state = string.Format(StringResource.LoadString("strPrepocetCenVar") + " {0} - {1}",
								ds.Tables[0].Rows[0]["znacka"].ToString().Trim(),ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
							J++;
							this._percent = System.Convert.ToByte((100*J)/I);
							modulAspe.KVSR_PrepocetSeSejvem((oVar as AspeServer.Interface.IPrvek));
						}
					}
					finally
					{
						// The module obtained from VratModulAspe is released even when a
						// recalculation throws.
						modulAspeServer.modulAspeSpravce.UvolniModulAspe();
					}
				}
				catch ( Exception ex )
				{
                    // A failure rolls back the transaction and is thrown again to the caller.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci ();
					throw ex;
				}
			}
			finally
			{
				this._done = true;
			}
		}
		#endregion
	}
}

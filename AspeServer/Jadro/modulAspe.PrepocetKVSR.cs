/*
 * Recalculates the calculated unit prices of budget items for a building object or variant of the
 * construction tree. The public entry point checks the variant's price type and passes the element
 * to a private routine. That routine reads item rows from a stored procedure and feeds them, one
 * item or supplier row at a time, into the shared KV calculation dataset. It can save the new unit
 * prices, build per-object supplier subtotals and build a per-item detail table. Other members
 * recalculate whole variants or item lists, build an empty KV dataset for an activity, and map
 * tree node types to grid configuration names.
 */
namespace AspeServer.Jadro {
	public partial class modulAspe : Modul, AspeServer.Interface.ImodulAspe {
		/// <summary>
		/// Runs the price recalculation for one tree element. The out datasets start as the
		/// passed-in datasets, and the private routine fills the KV dataset in place. Only variants
		/// priced as JednotkoveCeny are processed; for any other price type the method returns null
		/// and leaves both datasets as passed.
		/// </summary>
		public System.Data.DataSet KVSR_PREPOCET_kalkulovane_ceny_PO_Zmene_koeficienta(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV1, out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR1, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, AspeServer.Interface.IPrvek prvekThis, int flagNastaveni) {
			datasetKV = datasetKV1;
			datasetSR = datasetSR1;
			// Bit 1 of flagNastaveni asks for the recalculated items to be saved, and bit 2 asks
			// for the subtotal table; other bits are ignored.
			bool boolPoPrepoctuSejvovatPolozky = ((flagNastaveni & 1) > 0 ? true : false);
			bool boolTvoritAPosilatMezisoucty = ((flagNastaveni & 2) > 0 ? true : false);
			System.Data.DataSet return_value = null;
			AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV_PRIVATE = datasetKV;
			AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR_PRIVATE = datasetSR;
			AspeShared.Vypocet_KVSR.CVypocet_KVSR vypoc = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();
			AspeServer.Interface.IVarianta varianta = OtevriVariantu(iKodVarianty);
			// The variant's "kurz" property must hold a decimal, because it is unboxed directly;
			// the private routine later divides by it to get the currency unit price.
			vypoc._decKurz = (decimal)((AspeServer.Interface.IRstrom)(varianta)).VratVlastnost("kurz");
			AspeSdilene.Enums.TypCeny_Varianta typCeny = varianta.TypCeny;
			if ((typCeny == AspeSdilene.Enums.TypCeny_Varianta.JednotkoveCeny)) {
				// The flags are rebuilt from the two decoded bits, so bit 4 (the detail table) is
				// never passed on from this entry point.
				int iFlags = (boolPoPrepoctuSejvovatPolozky ? 1 : 0) | (boolTvoritAPosilatMezisoucty ? 2 : 0);
				VratZpusobyVypoctuKVSR(AspeSdilene.Enums.TypCeny_Varianta.JednotkoveCeny, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);
				// The returned DataSet holds the subtotal table when bit 2 was set, and null
				// otherwise.
				return_value = KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny_odDranonor(datasetKV_PRIVATE, vypoc, prvekThis, iFlags);
			}
			// Reassigns the out parameters from the local copies, which still refer to the same
			// dataset objects that the private routine changed in place.
			datasetSR = datasetSR_PRIVATE;
			datasetKV = datasetKV_PRIVATE;
			return return_value;
		}
		/// <summary>
		/// Core of the recalculation. It zeroes the CENA column of the POL table, feeds each item's
		/// rows from usp_SoucPKV into the calculator, and reads the resulting prices. It then adds
		/// them to the saved original CENA values, so when it finishes POL holds the original
		/// prices plus everything accumulated. Flags: 1 saves items, 2 builds subtotals, 4 adds a
		/// "Detail" table to datasetKV.
		/// </summary>
		private System.Data.DataSet KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny_odDranonor(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, AspeShared.Vypocet_KVSR.CVypocet_KVSR vypoc, AspeServer.Interface.IPrvek prvekThis, int flags) {
			bool boolPoPrepoctuSejvovatPolozky = ((flags & 1) > 0 ? true : false);
			bool boolTvoritAPosilatMezisoucty = ((flags & 2) > 0 ? true : false);
			bool boolTvoritAPosilatDetail = ((flags & 4) > 0 ? true : false);
			System.Data.DataSet returnDatasetTableMezisoucty = null;
			System.Data.DataTable tableMezisoucty = null;
			System.Data.DataTable tableFixZaObjekt = null;
			System.Data.DataTable tableDetail = null;
			AspeSdilene.Enums.TYP_UZLU typ = prvekThis.TypPrvku;
			decimal dec_mnoz_subd;
			dec_mnoz_subd = 0m;
			decimal cena_fix;
			cena_fix = 0m;
			#region Priprava vystupu tabulky mezisoucty
			// Only building objects and variants are processed; for any other node type the method
			// returns null before touching datasetKV.
			if ((!((typ == AspeSdilene.Enums.TYP_UZLU.StavebniObjekt))
						&& (typ != AspeSdilene.Enums.TYP_UZLU.Varianta))) {
				return returnDatasetTableMezisoucty;
			}
			// tableMezisoucty is the returned subtotal table, with one row per object, supplier,
			// subsupplier type, cost type and fixed flag.
			if (boolTvoritAPosilatMezisoucty) {
				returnDatasetTableMezisoucty = new System.Data.DataSet();
				tableMezisoucty = new System.Data.DataTable("tableMezivypocty");
				tableMezisoucty.Columns.Add("k_objekt", typeof(int));
				tableMezisoucty.Columns.Add("k_dodavatel", typeof(int));
				tableMezisoucty.Columns.Add("typ_subd", typeof(int));
				tableMezisoucty.Columns.Add("k_typ_pkv", typeof(int));
				tableMezisoucty.Columns.Add("cena", typeof(decimal));
				tableMezisoucty.Columns.Add("isFix", typeof(int));
				tableMezisoucty.Columns.Add("cena_fix", typeof(decimal));
				tableMezisoucty.Columns.Add("k_strom", typeof(int));
				// Clone copies only the schema, so tableFixZaObjekt starts empty. It buffers the
				// rows of the current object and is emptied into tableMezisoucty whenever the
				// object changes and once more at the end.
				tableFixZaObjekt = tableMezisoucty.Clone();
				returnDatasetTableMezisoucty.Tables.Add(tableMezisoucty);
			}
			#endregion
			#region Priprava vystupu tabulky detail
			// The two-column primary key on k_vety and k_typ_pkv lets Rows.Find locate an existing
			// detail row, so repeated cost types for one item are summed instead of duplicated.
			if ((boolTvoritAPosilatDetail == true)) {
				tableDetail = new System.Data.DataTable("Detail");
				tableDetail.Columns.Add("k_vety", typeof(int));
				tableDetail.Columns.Add("k_typ_pkv", typeof(int));
				tableDetail.Columns.Add("zahajeni", typeof(System.DateTime));
				tableDetail.Columns.Add("dokonceni", typeof(System.DateTime));
				tableDetail.Columns.Add("jc", typeof(decimal));
				tableDetail.Columns.Add("mnozstvi", typeof(decimal));
				tableDetail.PrimaryKey = new System.Data.DataColumn[] {
						tableDetail.Columns["k_vety"],
						tableDetail.Columns["k_typ_pkv"]};
			}
			#endregion
			#region Kontrola integrity
			System.Data.SqlClient.SqlParameter[] sqlParams;
			// The integrity procedure runs only when the results will be saved; its returned data
			// is not used.
			if ((boolPoPrepoctuSejvovatPolozky))
			{
				// Kontrola integrity
				sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ProvedKontroluIntegrityPR");
				sqlParams[0].Value = (prvekThis as Trida).KodRStrom;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ProvedKontroluIntegrityPR", sqlParams);

			}
			#endregion
			#region SQLDAta
			// The element's tree code is the first parameter, and the last parameter carries the
			// save flag as 0 or 1.
			sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPKV");
			sqlParams[0].Value = (prvekThis as Trida).KodRStrom;
			sqlParams[1].Value = null;//sqlpar_var
			sqlParams[2].Value = null;//sqlpar_objekt
			if (boolTvoritAPosilatDetail == true)
			{
				sqlParams[3].Value = 20;
			}
			else
			{
				sqlParams[3].Value = 2;
			}
			sqlParams[4].Value = 0;
			if (boolPoPrepoctuSejvovatPolozky)
			{
				sqlParams[4].Value = 1;
			}
			#endregion
			decimal mnoz_polozky = decimal.One; // mnozstvi polozky
			decimal fixCenaSoucet = 0m;
			bool isFixPrvek = false;
			// The koef_* variables hold row indexes into the POL table for typ_pkv 2, 5, 6 and 1.
			// They stay at -1 when no such row exists, and indexing POL with -1 would then throw.
			int q_polozka_kod_prev = -1, q_row_kSO = -1, q_row_kSO_Prev = -1, koef_vl = -1, koef_scm = -1, koef_12MI = -1, koef_material = -1;
			System.Data.DataSet ds;
			#region Vyvolani procedury
			try
			{
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPKV", sqlParams);
			}
			catch (AspeSdilene.AspeException)
			{
				ds = null;
			}
			// If the procedure fails with an AspeException or returns no tables, the result is the
			// freshly built, still empty subtotal DataSet, or null when no subtotals were
			// requested. datasetKV is left untouched.
			if ((((ds == null) 
						|| (ds.Tables.Count == 0))))
			{
				return returnDatasetTableMezisoucty;
			}
			#endregion
			System.Data.DataTable tablePolozkyOdDodavatele = ds.Tables[0];
			// listJcPKV and listRazPKV are filled in step: for every procedure row handed to the
			// calculator, the POL-side row it returned goes to the first list and the source row
			// goes to the second, at the same index.
			System.Collections.ArrayList listJcPKV = new System.Collections.ArrayList();
			System.Collections.ArrayList listRazPKV = new System.Collections.ArrayList();
			// listVsechneCeny keeps, per POL row, the original CENA plus everything accumulated.
			// listVsechnyFixPKV collects the partial prices of the earlier supplier rows of a
			// fixed-price item until that item's last row.
			System.Collections.ArrayList listVsechneCeny = new System.Collections.ArrayList();
			System.Collections.ArrayList listVsechnyFixPKV = new System.Collections.ArrayList();
			System.Data.DataSet dsPolozkyKeUlozeniUpdate = null;
			System.Data.DataTable tablePolozkyKeUlozeniUpdate = null;
			System.Data.DataRow row_Update = null;
			// The update table holds one row per item, keyed by kod and razitko. It collects the
			// summed unit prices written back by AktualizujVety at the end.
			if ((boolPoPrepoctuSejvovatPolozky == true))
			{
				dsPolozkyKeUlozeniUpdate = new System.Data.DataSet();
				tablePolozkyKeUlozeniUpdate = new System.Data.DataTable("r_polozky");
				tablePolozkyKeUlozeniUpdate.Columns.Add("kod", typeof(int));
				tablePolozkyKeUlozeniUpdate.Columns.Add("jnc", typeof(decimal));
				tablePolozkyKeUlozeniUpdate.Columns.Add("joc", typeof(decimal));
				tablePolozkyKeUlozeniUpdate.Columns.Add("joc_mena", typeof(decimal));
				tablePolozkyKeUlozeniUpdate.Columns.Add("razitko", typeof(byte[]));
				dsPolozkyKeUlozeniUpdate.Tables.Add(tablePolozkyKeUlozeniUpdate);
			}
			int iRadku = 0;
			// One pass over POL records the row index of each cost type, saves its current CENA
			// and resets CENA to zero, so that the following calculations start from a clean
			// dataset.
			foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
			{
				if ((System.Convert.ToInt32(dr_pol["typ_pkv"]) == 2))
				{
					koef_vl = iRadku;
				}
				if ((System.Convert.ToInt32(dr_pol["typ_pkv"]) == 5))
				{
					koef_scm = iRadku;
				}
				if ((System.Convert.ToInt32(dr_pol["typ_pkv"]) == 6))
				{
					koef_12MI = iRadku;
				}
				if ((System.Convert.ToInt32(dr_pol["typ_pkv"]) == 1))
				{
					koef_material = iRadku;
				}
				listVsechneCeny.Add(((decimal)(dr_pol["CENA"])));
				listVsechnyFixPKV.Add(decimal.Zero);
				dr_pol["CENA"] = decimal.Zero;
				++iRadku;
			}
			object dodavatel_value = null;
			int rowCount = tablePolozkyOdDodavatele.Rows.Count, iUchoz = 1, q_polozka_kod = -1, typsubd_Prev = -1;
			System.Data.DataRow rowIndex_Pol_Plati = null;
			// The loop counter zaRow is also advanced inside the body when several consecutive
			// rows belong to the same item. The data is expected to be sorted so that the rows of
			// one item (k_vety) are adjacent.
			for (int zaRow = 0; (zaRow < rowCount); zaRow++)
			{
				// td==tableDodavateleSubdodavatelu je jedna, vybrana radek z dat od procedury
				System.Data.DataRow tdRow = tablePolozkyOdDodavatele.Rows[zaRow];
				listRazPKV.Add(tdRow);
				#region Ulozeni ke kalkulacni polozce
				// A change of k_vety marks the first row of a new item. A zeroed update row is
				// created for it, the object change is checked, and the fixed-price state is reset
				// from this row.
				if ((q_polozka_kod_prev != ((int)(tdRow["k_vety"]))))
				{
					if ((boolPoPrepoctuSejvovatPolozky == true))
					{
						row_Update = tablePolozkyKeUlozeniUpdate.NewRow();
						row_Update["kod"] = tdRow["k_vety"];
						row_Update["razitko"] = tdRow["razitko"];
						tablePolozkyKeUlozeniUpdate.Rows.Add(row_Update);
						row_Update["jnc"] = decimal.Zero;
						row_Update["joc"] = decimal.Zero;
						row_Update["joc_mena"] = decimal.Zero;

					}
					if ((boolTvoritAPosilatMezisoucty == true))
					{
						// When the object of the new item's building part differs from the
						// previous one, the buffered rows of the previous object are moved to
						// tableMezisoucty. On the first item q_row_kSO is still -1, so nothing is
						// moved.
						q_row_kSO_Prev = this.VratKodNadrazenehoObjektuKeStavebnimuDilu(datasetKV, ((int)(tdRow["k_stav_dil"])));
						if (((q_row_kSO_Prev != q_row_kSO)
									&& (q_row_kSO != -1)))
						{
							for (int i = 0; (i < tableFixZaObjekt.Rows.Count); i++)
							{
								tableMezisoucty.ImportRow(tableFixZaObjekt.Rows[i]);
							}
							tableFixZaObjekt.Clear();
						}
						q_row_kSO = q_row_kSO_Prev;
					}
					// A DBNull fix_cena marks an ordinary item. A value marks a fixed-price item,
					// whose supplier rows are processed one by one in the while loop below.
					if ((tdRow["fix_cena"] == System.DBNull.Value))
					{
						isFixPrvek = false;
						cena_fix = decimal.Zero;
						fixCenaSoucet = 0m;
					}
					else
					{
						isFixPrvek = true;
						cena_fix = ((decimal)(tdRow["fix_cena"]));
						// The subsupplier quantity is read from the current data row here, because
						// dec_mnoz_subd is set later in the loop.
						fixCenaSoucet = (((decimal)(tdRow["mnozstvi_subd"])) * cena_fix);
					}
					q_polozka_kod_prev = ((int)(tdRow["k_vety"]));
				}
				#endregion
				// Zjisttit hodnoty
				q_polozka_kod = ((int)(tdRow["k_stav_dil"]));
				// mnozstvi is the item quantity. Prices inside the calculator stay per unit until
				// they are multiplied by this quantity after the while loop.
				mnoz_polozky = ((decimal)(tdRow["mnozstvi"]));
				rowIndex_Pol_Plati = tdRow;

				// Each pass handles one supplier row, or one run of supplier-less rows. For
				// ordinary items the loop ends after the first pass; for fixed-price items it
				// continues through all rows of the item.
				while (true)
				{
					#region Zjisteni dodavatele, materialu/vc
					if ((tdRow["k_dodavatel"] == System.DBNull.Value))
					{
						dodavatel_value = null;

					}
					else
					{
						dodavatel_value = tdRow["k_dodavatel"];
					}
					typsubd_Prev = System.Convert.ToInt32(tdRow["typ_subd"]);
					dec_mnoz_subd = ((decimal)(tdRow["mnozstvi_subd"])); //kusy subd
																		 //ATENTION zde neresit MV atp
					#endregion
					#region Pricitani nove ceny do datasetu
					if ((System.Convert.ToInt32(tdRow["typ_subd"]) == 0)
								|| (tdRow["k_dodavatel"] == System.DBNull.Value))
					{
						//radky z neposkytujicich subdodavatelu - taky povazuju jako jeden polozkovy rozpocet
						int iKodVetyPolozkyPrev = ((int)(tdRow["k_vety"]));
						// Consecutive rows of the same item with no supplier are fed into the
						// calculator together, as one itemised budget. The loop stops at the end
						// of the data or at the first row that has a supplier or belongs to
						// another item.
						for (; ; )
						{
							listJcPKV.Add(KV_PricistCenuDoDatasetuVypocetKV_returnRow(datasetKV, tdRow));
							++zaRow;
							if ((zaRow >= rowCount))
							{
								break;
							}

							tdRow = tablePolozkyOdDodavatele.Rows[zaRow];
							// Whichever row ended the run is not consumed, and listRazPKV gets
							// only the rows that were actually fed in, keeping it aligned with
							// listJcPKV.
							if ((((tdRow["k_dodavatel"] != System.DBNull.Value) 
											|| (((int)(tdRow["k_vety"])) != iKodVetyPolozkyPrev))))
							{
								// Steps back so that the outer for loop's increment lands on the
								// row that ended the run.
								--zaRow;
								break;
							}
							listRazPKV.Add(tdRow);
						}
					}

					else
					{
						listJcPKV.Add(KV_PricistCenuDoDatasetuVypocetKV_returnRow(datasetKV, tdRow));
					}
					// The very first calculation runs the full Prepocet_KVSR, with instruments for
					// KV and without them for SR. Every later row uses the cheaper
					// KV_VyscitavaciVypocet.
					if ((iUchoz != 1))
					{
						vypoc.KV_VyscitavaciVypocet(true);
					}
					else
					{
						vypoc.Prepocet_KVSR(datasetKV, null, AspeShared.Vypocet_KVSR.ZpusobVypoctu.sPristroji, AspeShared.Vypocet_KVSR.ZpusobVypoctu.bezPristroju);
						iUchoz = 2;
					}
					#endregion
					if ((isFixPrvek == false))
					{
						break;
					}
					// Last row of a fixed-price item: the partial prices held back from its
					// earlier supplier rows are added back into POL. Then the fixed price is
					// forced onto the typ_pkv 2 row.
					if ((((zaRow + 1) >= rowCount) 
								|| (((int)(tablePolozkyOdDodavatele.Rows[(zaRow + 1)]["k_vety"])) 
								!= q_polozka_kod_prev)))
					{
						iRadku = 0;
						foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
						{
							dr_pol["CENA"] = (((decimal)(dr_pol["CENA"])) 
										+ ((decimal)(listVsechnyFixPKV[iRadku])));
							listVsechnyFixPKV[iRadku] = decimal.Zero;
							++iRadku;
						}
						//dopocitat fixni cenu a prepsat tuto hodnotu v kalkulacni polozce
						decimal decRozdilFix = (cena_fix 
									- ((decimal)(datasetKV.Tables["POL"].Rows[koef_vl]["CENA"])));
						// The gap between the fixed price and the computed typ_pkv 2 price is
						// added to both the typ_pkv 6 and typ_pkv 5 rows. For example, cena_fix
						// 100 and a computed 80 add 20 to each of those rows, and the typ_pkv 2
						// row becomes 100.
						datasetKV.Tables["POL"].Rows[koef_12MI]["CENA"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_12MI]["CENA"])) 
									+ decRozdilFix);
						datasetKV.Tables["POL"].Rows[koef_scm]["CENA"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_scm]["CENA"])) 
									+ decRozdilFix);
						datasetKV.Tables["POL"].Rows[koef_vl]["CENA"] = cena_fix;
						break;
					}
					//pricteni odecet polozek ze stejne kalkulacni polozky, dalsi dodavatel
					//data v datatable jsou serazeny za sebe
					iRadku = 0;
					// A further supplier row of the same fixed-price item follows. The current
					// prices are moved into listVsechnyFixPKV, and CENA is zeroed here only when
					// no subtotals are built; with subtotals it is zeroed after the subtotal rows
					// are written.
					foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
					{
						listVsechnyFixPKV[iRadku] = (((decimal)(listVsechnyFixPKV[iRadku])) 
									+ ((decimal)(dr_pol["CENA"])));
						if ((boolTvoritAPosilatMezisoucty == false))
						{
							dr_pol["CENA"] = decimal.Zero;
						}
						++iRadku;
					}
					// With subtotals, this supplier's share is scaled by item quantity times
					// subsupplier quantity. Its fixed part is then forced to cena_fix times the
					// subsupplier quantity: with cena_fix 10 and mnozstvi_subd 3, the typ_pkv 2
					// row becomes 30.
					if ((boolTvoritAPosilatMezisoucty == true))
					{
						decimal mnozstvi = (mnoz_polozky * dec_mnoz_subd);
						KV_VynasobAllMnozstvimAZaokrouhli(datasetKV, mnozstvi);
						decimal decFixCenaSoucet = (cena_fix * dec_mnoz_subd);
						decimal decRozdilFix = (decFixCenaSoucet 
									- ((decimal)(datasetKV.Tables["POL"].Rows[koef_vl]["CENA"])));
						datasetKV.Tables["POL"].Rows[koef_12MI]["CENA"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_12MI]["CENA"])) 
									+ decRozdilFix);
						datasetKV.Tables["POL"].Rows[koef_scm]["CENA"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_scm]["CENA"])) 
									+ decRozdilFix);
						datasetKV.Tables["POL"].Rows[koef_vl]["CENA"] = decFixCenaSoucet;
						iRadku = 0;
						foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
						{
							if (((decimal)(dr_pol["CENA"])) 
										!= decimal.Zero)
							{
								// najit radek prv. stejneho typu a dodavatele, nebo vytvoir novy
								string select = string.Format("k_typ_pkv = {0}", ((int)(dr_pol["k_typ_pkv"])).ToString());
								if ((dodavatel_value == null))
								{
									select = (select + " AND isnull(k_dodavatel,0)=0");
								}
								else
								{
									select = (select 
												+ (string.Format(" AND k_dodavatel={0} AND typ_subd={1}", ((int)(dodavatel_value)).ToString(), typsubd_Prev.ToString())));
								}
								if ((isFixPrvek == true))
								{
									select = (select + " AND isFix=1");
								}
								else
								{
									select = (select + " AND isFix=0");
								}
								// The filter matches a buffered row with the same cost type,
								// supplier (or no supplier) and fixed flag. A supplier match also
								// requires the same subsupplier type, so each combination keeps
								// one summed row per object.
								System.Data.DataRow[] o = tableFixZaObjekt.Select(select);
								if ((o.Length != 0))
								{
									o[0]["cena"] = (((decimal)(o[0]["cena"])) 
												+ ((decimal)(dr_pol["CENA"])));
									o[0]["cena_fix"] = (((decimal)(o[0]["cena_fix"])) 
												+ fixCenaSoucet);
								}
								else
								{
									System.Data.DataRow rowDodRadka = tableFixZaObjekt.NewRow();
									tableFixZaObjekt.Rows.Add(rowDodRadka);
									rowDodRadka["k_objekt"] = q_row_kSO_Prev;
									if ((dodavatel_value != null))
									{
										rowDodRadka["k_dodavatel"] = ((int)(dodavatel_value));
									}
									else
									{
										rowDodRadka["k_dodavatel"] = System.DBNull.Value;
									}
									rowDodRadka["typ_subd"] = typsubd_Prev;
									rowDodRadka["k_typ_pkv"] = dr_pol["k_typ_pkv"];
									rowDodRadka["cena"] = dr_pol["cena"];
									if ((isFixPrvek == true))
									{
										rowDodRadka["isFix"] = 1;
										rowDodRadka["cena_fix"] = cena_fix;
									}
									else
									{
										rowDodRadka["isFix"] = 0;
										rowDodRadka["cena_fix"] = decimal.Zero;
									}
									rowDodRadka["k_strom"] = q_polozka_kod;
								}
							}
							dr_pol["CENA"] = decimal.Zero;
							++iRadku;
						}
					}
					// Reaching this line requires that a next row exists with the same k_vety, so
					// the index stays within the table.
					++zaRow;
					tdRow = tablePolozkyOdDodavatele.Rows[zaRow];
					listRazPKV.Add(tdRow);
				}
				#region Ulozeni/Ocisteni hodnot
				// The saved values are per-unit sums taken before multiplication by the item
				// quantity: jnc from the typ_pkv 1 row, joc from the typ_pkv 2 row.
				if ((boolPoPrepoctuSejvovatPolozky == true))
				{
					row_Update["jnc"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_material]["CENA"])) 
								+ ((decimal)(row_Update["jnc"])));
					row_Update["joc"] = (((decimal)(datasetKV.Tables["POL"].Rows[koef_vl]["CENA"])) 
								+ ((decimal)(row_Update["joc"])));
					// The currency unit price divides joc by the variant's kurz, so a kurz of
					// 120/30 gives 4; kurz must be non-zero here.
					row_Update["joc_mena"] = ((((decimal)(datasetKV.Tables["POL"].Rows[koef_vl]["CENA"])) / vypoc._decKurz) 
								+ ((decimal)(row_Update["joc_mena"])));
				}
				// Detail rows use the item's first procedure row for k_vety and dates. They record
				// unit prices per cost type, summed when the same key occurs again.
				if ((boolTvoritAPosilatDetail == true))
				{
					foreach (System.Data.DataRow row_pol in datasetKV.Tables["POL"].Rows)
					{
						if (((decimal)(row_pol["cena"])) 
									!= decimal.Zero)
						{
							object[] pk = new object[2];
							pk[0] = rowIndex_Pol_Plati["k_vety"];
							pk[1] = row_pol["k_typ_pkv"];
							System.Data.DataRow detailRow = tableDetail.Rows.Find(pk);
							if ((detailRow == null))
							{
								detailRow = tableDetail.NewRow();
								detailRow["k_vety"] = rowIndex_Pol_Plati["k_vety"];
								detailRow["k_typ_pkv"] = row_pol["k_typ_pkv"];
								detailRow["zahajeni"] = rowIndex_Pol_Plati["zahajeni"];
								detailRow["dokonceni"] = rowIndex_Pol_Plati["dokonceni"];
								detailRow["jc"] = row_pol["cena"];
								detailRow["mnozstvi"] = mnoz_polozky;
								tableDetail.Rows.Add(detailRow);
							}
							else
							{
								detailRow["jc"] = (((decimal)(detailRow["jc"])) 
											+ ((decimal)(row_pol["cena"])));
							}

						}
					}
				}
				// Converts the per-unit prices in POL to item totals before they are merged into
				// subtotals and totals.
				KV_VynasobAllMnozstvimAZaokrouhli(datasetKV, mnoz_polozky);
				// The two lists must either have equal length or one of them be empty; index-wise
				// pairing below depends on this.
				System.Diagnostics.Debug.Assert((((listJcPKV.Count == 0) 
								|| (listRazPKV.Count == 0)) 
								|| (listJcPKV.Count == listRazPKV.Count)));
				// Where the source row carries a decimal celk_cena, it overwrites the cena of the
				// POL-side row returned for it; a DBNull celk_cena leaves the calculated value.
				for (int list_index = 0; (list_index < listJcPKV.Count); list_index++)
				{
					if (((listJcPKV[list_index] != null) 
								&& (((listRazPKV[list_index] as System.Data.DataRow)["celk_cena"] is decimal) == true)))
					{
						(listJcPKV[list_index] as System.Data.DataRow)["cena"] = ((decimal)((listRazPKV[list_index] as System.Data.DataRow)["celk_cena"]));
					}
				}
				iRadku = 0;
				// Final merge for the item. For ordinary items the non-zero totals go into the
				// object buffer. Every POL row is then added to the running totals and zeroed for
				// the next item.
				foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
				{
					if ((isFixPrvek == false))
					{
						// najit radek stejneho typu a dodavatele, nebo vytvoir novy
						if (((boolTvoritAPosilatMezisoucty == true) 
									&& (((decimal)(dr_pol["CENA"])) 
									!= decimal.Zero)))
						{
							// najit radek prv. stejneho typu a dodavatele, nebo vytvoir novy
							string select = string.Format("k_typ_pkv = {0}", ((int)(dr_pol["k_typ_pkv"])).ToString());
							if ((dodavatel_value == null))
							{
								select = (select + " AND isnull(k_dodavatel,0)=0");
							}
							else
							{
								select = (select 
											+ (string.Format(" AND k_dodavatel={0} AND typ_subd={1}", ((int)(dodavatel_value)).ToString(), typsubd_Prev.ToString())));
							}
							if ((isFixPrvek == true))
							{
								select = (select + " AND isFix=1");
							}
							else
							{
								select = (select + " AND isFix=0");
							}
							System.Data.DataRow[] o = tableFixZaObjekt.Select(select);
							if ((o.Length != 0))
							{
								o[0]["cena"] = (((decimal)(o[0]["cena"])) 
											+ ((decimal)(dr_pol["CENA"])));
								o[0]["cena_fix"] = (((decimal)(o[0]["cena_fix"])) + fixCenaSoucet);
							}
							else
							{
								System.Data.DataRow rowDodRadka = tableFixZaObjekt.NewRow();
								tableFixZaObjekt.Rows.Add(rowDodRadka);
								rowDodRadka["k_objekt"] = q_row_kSO_Prev;
								if ((dodavatel_value != null))
								{
									rowDodRadka["k_dodavatel"] = ((int)(dodavatel_value));
								}
								else
								{
									rowDodRadka["k_dodavatel"] = System.DBNull.Value;
								}
								rowDodRadka["typ_subd"] = typsubd_Prev;
								rowDodRadka["k_typ_pkv"] = dr_pol["k_typ_pkv"];
								rowDodRadka["cena"] = dr_pol["cena"];
								if ((isFixPrvek == true))
								{
									rowDodRadka["isFix"] = 1;
									rowDodRadka["cena_fix"] = cena_fix;
								}
								else
								{
									rowDodRadka["isFix"] = 0;
									rowDodRadka["cena_fix"] = decimal.Zero;
								}
								rowDodRadka["k_strom"] = q_polozka_kod;
							}
						}
					}
					// listVsechneCeny accumulates every item's totals on top of the original CENA
					// values saved before the loop.
					listVsechneCeny[iRadku] = (((decimal)(listVsechneCeny[iRadku])) 
								+ ((decimal)(dr_pol["CENA"])));
					dr_pol["CENA"] = decimal.Zero;
					++iRadku;
				}
				listJcPKV.Clear();
				listRazPKV.Clear();
				#endregion
			}
			// Moves the last object's buffered rows into the returned subtotal table.
			if ((boolTvoritAPosilatMezisoucty == true))
			{
				for (int i = 0; (i < tableFixZaObjekt.Rows.Count); i++)
				{
					tableMezisoucty.ImportRow(tableFixZaObjekt.Rows[i]);
				}
				tableFixZaObjekt.Clear();
			}
			iRadku = 0;
			// Writes the accumulated totals back into POL, so the caller sees the original prices
			// plus all recalculated item totals.
			foreach (System.Data.DataRow dr_pol in datasetKV.Tables["POL"].Rows)
			{
				dr_pol["CENA"] = ((decimal)(listVsechneCeny[iRadku]));
				++iRadku;
			}
			listVsechneCeny.Clear();
			listVsechnyFixPKV.Clear();

			#region Uvadeni zpravy
			// All collected item rows are written in one AktualizujVety call; the update DataSet
			// is disposed whether or not the write succeeds.
			if ((boolPoPrepoctuSejvovatPolozky == true))
			{
				try
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsPolozkyKeUlozeniUpdate, true);
				}
				catch (AspeSdilene.AspeException ex)
				{
					// Keeps the original error ID and inner exception but replaces the message
					// with the localized item-save error text.
					throw new AspeSdilene.AspeException(ex.ID, StringResource.LoadStringCLI("strChybaUkldaniPolRozp"), ex.InnerException);
				}
				finally
				{
					dsPolozkyKeUlozeniUpdate.Dispose();
				}
			}
			#endregion
			if ((boolTvoritAPosilatDetail == true))
			{
				// The detail table is attached to datasetKV, so the caller gets it through the KV
				// dataset rather than the return value.
				datasetKV.Tables.Add(tableDetail);
			}
			if ((boolTvoritAPosilatMezisoucty))
			{
				// OsetriTypySubdVMezisouctech post-processes the subtotal rows before they are
				// returned.
				OsetriTypySubdVMezisouctech(returnDatasetTableMezisoucty);
			}
			return returnDatasetTableMezisoucty;
		}
		
		/// <summary>
		/// Packs the two booleans into the flag bits used by the int-flags overload (1 for saving,
		/// 2 for subtotals) and returns that overload's result.
		/// </summary>
		public System.Data.DataSet KVSR_VytvorVypocetniDataset(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, 
					out AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, 
					int iKodMatriceKV, int iKodMatriceSR, 
					int iKodVarianty, 
					AspeServer.Interface.IPrvek prvekThis, 
					bool boolPoPrepoctuSejvovatPolozky, 
					bool boolTvoritAPosilatMezisoucty) {
			int iFlags = 0;
			if (boolPoPrepoctuSejvovatPolozky)
			{
				iFlags |= 1;
			}
			if (boolTvoritAPosilatMezisoucty)
			{
				iFlags |= 2;
			}

			System.Data.DataSet ret = KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, prvekThis, iFlags);

			return ret;
		}
		/// <summary>
		/// Recalculates and saves a list of budget items, given as codes in kodyP; an empty list
		/// does nothing. The owning variant is found first, and its price type decides the
		/// preparation steps. Each building part returned by usp_SeznamSDPolozek is then
		/// recalculated with saving on and subtotals off.
		/// </summary>
		public void KVSR_PrepocetSeSejvemProSeznamPolozek(AspeServer.Interface.IPrvek prvekProPrepocet, System.Collections.ArrayList kodyP) {
			if ((kodyP.Count > 0)) {
				AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV = null;
				AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR = null;
				AspeServer.Interface.IVarianta varProPrepocet = null;
				if ((prvekProPrepocet.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)) {
					varProPrepocet = (prvekProPrepocet as AspeServer.Interface.IVarianta);
				}
				else {
					// For any other element, parents are followed until a node of type Varianta is
					// reached.
					AspeServer.Interface.IPrvek PAT = prvekProPrepocet.Parent;
					while ((PAT.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)) {
						PAT = PAT.Parent;
					}
					varProPrepocet = (PAT as AspeServer.Interface.IVarianta);
				}
				// The item codes are packed into one list value for the single parameter of
				// usp_SeznamSDPolozek.
				SQLIntListCreator list = new SQLIntListCreator(kodyP.Count);
				for (int i = 0; i < kodyP.Count; i++) {
					list.AddValue(kodyP[i]);
				}
				string procName = "usp_SeznamSDPolozek";
				System.Data.SqlClient.SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procName);
				sqlParams[0].Value = list.GetList();
				// The procedure runs before the price type is checked, so it also runs when the
				// method later returns for an unsupported type.
				System.Data.DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procName, sqlParams);
				AspeSdilene.Enums.TypCeny_Varianta typCe = varProPrepocet.TypCeny;
				int iKodVarianty = -1;
				int iKodMatriceSR = -1;
				// Unit-price variants first recalculate each listed item's dependent values and
				// then rerun the quantity procedure for that item. RBU variants instead pick up
				// the SR matrix code.
				if ((typCe == AspeSdilene.Enums.TypCeny_Varianta.JednotkoveCeny)) {
					iKodVarianty = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("k_kv"));
					foreach (int kal_cin in kodyP)
					{
						AspeServer.Interface.IPolozkaRozpoctu pol_Rozp = OtevriPolozkuRozpoctu(kal_cin);
						pol_Rozp.PrepocetNavazujicichSlovensko();
						lPrepocetMnozstviPoZmeneVykonuVKalkulacich(pol_Rozp);
					}
				}
				else if ((typCe == AspeSdilene.Enums.TypCeny_Varianta.RBU)) {
					iKodVarianty = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("k_kv"));
					iKodMatriceSR = System.Convert.ToInt32((varProPrepocet as AspeServer.Interface.IVarianta).KodMatriceSR);
				}
				else {
					return;
				}
				// The out datasets are overwritten on every row and dropped at the end; only the
				// saving side effect of each call is kept.
				foreach (System.Data.DataRow row in ds.Tables[0].Rows)
				{
					AspeServer.Interface.IStavebniDil PAT = varProPrepocet.VratStavebniDil(((int)(row["kod"])), ((int)(row["k_predch"])));
					// Arguments go in this order: the k_kv value, the SR matrix code (-1 for
					// unit-price variants) and the variant's KodVety; the save flag is true and
					// the subtotal flag false.
					KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodVarianty, iKodMatriceSR, ((AspeServer.Interface.IRstrom)(varProPrepocet)).KodVety, PAT, true, false);
				}

			}
		}
		#region Metody nahrazene
		/// <summary>
		/// Recalculates and saves one building object or variant; other node types return
		/// immediately. It follows the same price-type rules as the list version, but for the whole
		/// variant and with the given element passed directly.
		/// </summary>
		public void KVSR_PrepocetSeSejvem(AspeServer.Interface.IPrvek prvekProPrepocet) {
			if (((prvekProPrepocet.TypPrvku != AspeSdilene.Enums.TYP_UZLU.StavebniObjekt) 
						&& (prvekProPrepocet.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta))) {
				return;
			}
			AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV = null;
			AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR = null;
			AspeServer.Interface.IVarianta varProPrepocet = null;
			if ((prvekProPrepocet.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)) {
				varProPrepocet = (prvekProPrepocet as AspeServer.Interface.IVarianta);
			}
			else {
				AspeServer.Interface.IPrvek PAT = prvekProPrepocet.Parent;
				while ((PAT.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)) {
					PAT = PAT.Parent;
				}
				varProPrepocet = (PAT as AspeServer.Interface.IVarianta);
			}
			AspeSdilene.Enums.TypCeny_Varianta typCe = varProPrepocet.TypCeny;
			int iKodVarianty = -1;
			int iKodMatriceSR = -1;
			if ((typCe == AspeSdilene.Enums.TypCeny_Varianta.JednotkoveCeny)) {
				iKodVarianty = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("k_kv"));
				// For unit-price variants, all group values of the variant are recalculated first,
				// then the quantity procedure runs for the element.
				varProPrepocet.PrepoctiVsechnySlovenskySkupinovy();
				lPrepocetMnozstviPoZmeneVykonuVKalkulacich(prvekProPrepocet);
			}
			else if ((typCe == AspeSdilene.Enums.TypCeny_Varianta.RBU)) {
				iKodVarianty = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("k_kv"));
				iKodMatriceSR = System.Convert.ToInt32((varProPrepocet as AspeServer.Interface.IVarianta).KodMatriceSR);
			}
			else {
				return;
			}
			// The datasets produced here are discarded; the call is made for its saving side
			// effect.
			this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodVarianty, iKodMatriceSR, ((AspeServer.Interface.IRstrom)(varProPrepocet)).KodVety, prvekProPrepocet, true, false);

		}
		#endregion
		#region Metody neohlasene
		/// <summary>
		/// Runs usp_PrepMnozPolRozp for the element's tree code. The element is cast with as, so it
		/// must implement IRstrom.
		/// </summary>
		private void lPrepocetMnozstviPoZmeneVykonuVKalkulacich(AspeServer.Interface.IPrvek prvekProPrepocet) {
			string procName = "usp_PrepMnozPolRozp";
			System.Data.SqlClient.SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procName);
			sqlParams[0].Value = (prvekProPrepocet as AspeServer.Interface.IRstrom).KodRStrom;
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(procName, sqlParams);
		}
		/// <summary>
		/// Builds a KV dataset with no prices for a variant: items and formulas from the variant's
		/// k_kv value, plus a copy of all coefficients as "AllKoef" and the variant's structure as
		/// "Struktura".
		/// </summary>
		public void KV_VratPrazdnyVypocetniDataset(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodVarianty) {
			AspeServer.Interface.IVarianta varProPrepocet = OtevriVariantu(iKodVarianty);
			int iKodSpr_cen = System.Convert.ToInt32(((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("k_kv"));
			AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV_NEW = new AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV();
			System.Data.DataTable tableStruktura = this.KV_NactiStrukturuProPrvek(varProPrepocet);

			// This second allocation replaces the instance created above, so only this one is
			// filled and returned.
			datasetKV_NEW = new AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV();
			this.KV_NactiStrukturu_PolozkyAVzorce(datasetKV_NEW, iKodSpr_cen, iKodVarianty);
			// Copy is needed because a DataTable can belong to only one DataSet at a time; the
			// copy is renamed before being added.
			System.Data.DataTable tableKoef = this.KV_NactiVsechnyKoeficienty(datasetKV_NEW, iKodVarianty).Tables["r_kv_koef"].Copy();
			tableKoef.TableName = "AllKoef";
			datasetKV_NEW.Tables.Add(tableKoef);
			
			tableStruktura.TableName = "Struktura";

			datasetKV_NEW.Tables.Add(tableStruktura);

			datasetKV = datasetKV_NEW;
		}
		/// <summary>
		/// Calculates the KV prices of one activity on a variant. An empty dataset is filled with
		/// the activity's prices and the variant's coefficients, then recalculated once, and
		/// returned through datasetKV.
		/// </summary>
		public void KV_PrepocetCinnostiNaVariante(out AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodVarianty, AspeServer.Interface.ICinnost prvekCinnost) {
			AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV_Zarozeni = null;
			this.KV_VratPrazdnyVypocetniDataset(out datasetKV_Zarozeni, iKodVarianty);
			// DoplnCeny must run before the coefficients are filled and the calculation starts,
			// because Prepocet_KVSR works on the prices it inserts.
			prvekCinnost.DoplnCeny(datasetKV_Zarozeni);
			AspeShared.Vypocet_KVSR.CVypocet_KVSR vypoc = new AspeShared.Vypocet_KVSR.CVypocet_KVSR();
			AspeServer.Interface.IVarianta varProPrepocet = OtevriVariantu(iKodVarianty);
			vypoc._decKurz = (decimal)((AspeServer.Interface.IRstrom)(varProPrepocet)).VratVlastnost("kurz");
			AspeSdilene.Enums.TypCeny_Varianta typCena = varProPrepocet.TypCeny;
			VratZpusobyVypoctuKVSR(typCena, out vypoc._preferZpusobVypoctuKV, out vypoc._preferZpusobVypoctuSR);

			KV_NaplnVypocetniDatasetKoeficienty(datasetKV_Zarozeni, null, null, (varProPrepocet as AspeServer.Interface.IRstrom).KodRStrom);
			// KV uses the preferred mode for the variant's price type, while SR is always
			// calculated without instruments.
			vypoc.Prepocet_KVSR(datasetKV_Zarozeni, null, vypoc._preferZpusobVypoctuKV, AspeShared.Vypocet_KVSR.ZpusobVypoctu.bezPristroju);
			datasetKV = datasetKV_Zarozeni;
		}
		/// <summary>
		/// Maps a tree node type to the configuration name passed to modifiedXGridModulAspe; node
		/// types not listed return null.
		/// </summary>
		[AspeSdilene.ModifyAttribute("HR", "10.11.2004", AspeSdilene.TypUpravy.Doplneno)]
		public string VratJmenoKonfigurace(AspeSdilene.Enums.TYP_UZLU typ) {
			string vratHodn = null;
			switch (typ) {
				case AspeSdilene.Enums.TYP_UZLU.SeznamRBU:
					vratHodn = "XGrid_ModulAspe_Utvar19082019";
					break;
				case AspeSdilene.Enums.TYP_UZLU.Stavba:
					// A DBNull archiv_db in the first row of the global parameters selects the
					// non-archive names; the PVL flag then picks the PVL variant of the name.
					if ((((System.Data.DataTable)(modulAspeServer.modulAspeSpravce.VratGParam().Tables[0])).Rows[0]["archiv_db"] is System.DBNull)) {
						if (modulAspeServer.modulAspeSpravce.PVL) {
							vratHodn = "XGrid_ModulAspe_Stavba12012016PVL";
						}
						else {
							vratHodn = "XGrid_ModulAspe_Stavba12012016";
						}
					}
					else {
						if (modulAspeServer.modulAspeSpravce.PVL) {
							vratHodn = "XGrid_ModulAspe_Stavba12012016PVLArchiv";
						}
						else {
							vratHodn = "XGrid_ModulAspe_Stavba12012016Archiv";
						}
					}
					break;
				case AspeSdilene.Enums.TYP_UZLU.Varianta:
					if (modulAspeServer.modulAspeSpravce.PVL) {
						vratHodn = "XGrid_ModulAspe_VariantaPVL2";
					}
					else {
						vratHodn = "XGrid_ModulAspe_Varianta2";
					}
					break;
				case AspeSdilene.Enums.TYP_UZLU.StavebniDil:
					// Seznam JRBU
					vratHodn = "Rozpocet-SeznamJRBU";
					break;
				case AspeSdilene.Enums.TYP_UZLU.JRBUkateg:
					// Seznam JRBU kateg
					vratHodn = "Rozpocet-SeznamJRBUkateg";
					break;
				case AspeSdilene.Enums.TYP_UZLU.SeznamZmenStavby:
					// velnevio is read from g_param; only a bool true selects the second name.
					object isVELNEVIO = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("velnevio", "g_param");
					// A non-bool value of velnevio counts as false.
					if ((!((isVELNEVIO is bool) 
								&& System.Convert.ToBoolean(isVELNEVIO)))) {
						vratHodn = "Rozpocet-SeznamZmenyStavby2";
					}
					else {
						vratHodn = "Rozpocet-SeznamZmenyStavbyVELNEVIO2";
					}
					break;
			}
			return vratHodn;
		}
		/// <summary>
		/// Creates a grid for the node type's configuration name; for unmapped types the name
		/// passed in is null.
		/// </summary>
		[AspeSdilene.ModifyAttribute("HR", "10.11.2004", AspeSdilene.TypUpravy.Doplneno)]
		public AspeServer.Interface.Ixgrid VratIModifiedXGridModulAspe(AspeSdilene.Enums.TYP_UZLU typ) {
			string vratjmeno = VratJmenoKonfigurace(typ);
			return new modifiedXGridModulAspe(vratjmeno);
		}
		#endregion Metody neohlasene
		/// <summary>
		/// iGrid must be a modifiedXGridModulAspe, such as one from VratIModifiedXGridModulAspe;
		/// with any other implementation the as-cast yields null.
		/// </summary>
		[AspeSdilene.ModifyAttribute("HR", "10.11.2004", AspeSdilene.TypUpravy.Doplneno)]
		public void NastavProFiltrovani(AspeSdilene.Enums.TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot, AspeServer.Interface.Ixgrid iGrid) {
			(iGrid as modifiedXGridModulAspe).NastavProFiltrovani(typ_uzlu, poleFiltracnichHodnot);
		}
		/// <summary>
		/// Each read of the property returns a new importer instance.
		/// </summary>
		public AspeServer.Interface.IImportovacRozpA8 VratImportovacRozpA8 {
			get {
				return new ImportovacRozpA8();
			}
		}
	}
}

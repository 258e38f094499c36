/*
 * Serves the bid (offer) module: it reads investor variants, objects, sections, items, bids and
 * competition data through modulAspeServer.modulAspeSpravce.AspeTabulky and returns them as
 * DataSets and DataTables for client forms, and it writes criteria, scores, notes and whole-bid
 * deletions back. VratDataNaKontrolu builds the comparison data by calling VratDataInvestor, which
 * walks the r_strom tree recursively. The two share the toSort field: VratDataInvestor parks item
 * rows there and writes them out at each section node, and the caller writes out whatever remains.
 * VratDataNaKontrolu is the only method that creates toSort, so it must run before
 * VratDataInvestor. The criteria and scoring methods re-read c_kriteria or s_kriteria_body after
 * each write, so callers get the stored state back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Description of modulNabidky.
	/// </summary>
	public class modulNabidky: Modul, ImodulNabidky
	{		
		/// <summary>
		/// Module identity passed to the base constructor, so every instance registers as the
		/// NABIDKA module.
		/// </summary>
		private const AspeServer.MODULY _modul = AspeServer.MODULY.NABIDKA;
		/// <summary>
		/// Captured once when the instance is constructed; VratZnackuVarianty and
		/// VratKodyZamenImpv7b use this reference, while the other methods read
		/// modulAspeServer.modulAspeSpravce at each call.
		/// </summary>
		private modulSpravce threadSpravce = modulAspeServer.modulAspeSpravce;
		/// <summary>
		/// Item rows waiting to be written into the investor table, keyed by order number (int) or
		/// by mark plus variant (string), depending on the trid flag. VratDataNaKontrolu creates
		/// and resets it; VratDataInvestor fills it and empties it at each section node.
		/// </summary>
		private SortedList toSort;
		
		public modulNabidky() : base (_modul)
		{
		}

		#region IModulNabidky Members

		/// <summary>
		/// Vrací data pro formulář zadání nabídek.
		/// </summary>
		public DataSet VratDataSehrani(int k_varianta)
		{			
			// Returns two tables: "objekty" (objects and sub-objects of the variant) and "DZ"
			// (data sources from uv_r_etapy_SeznamDZ), with DZ rows dropped when the current user
			// may not read them or when their source type or licence does not qualify.
			DataSet returnDS = new DataSet();
			DataTable scObjekty = VratObjekty(k_varianta);
			
			DataTable dt = new DataTable("objekty");
			// A DataTable can belong to only one DataSet, and scObjekty is a table of the DataSet
			// returned by the procedure, so a detached copy is added. The name is set again
			// because the copy keeps the source table's name.
			dt = scObjekty.Copy();
			returnDS.Tables.Add(dt);
			returnDS.Tables[0].TableName = "objekty";
			
			DataSet dsDz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from uv_r_etapy_SeznamDZ");
			
			// Walks backwards because rows are removed inside the loop; removing at index dsI
			// leaves the lower indices still to be visited unchanged.
			for(int dsI = dsDz.Tables[0].Rows.Count - 1; dsI >= 0; dsI--)
			{
				DataRow dzRow = dsDz.Tables[0].Rows[dsI];
				// A row stays only if the rights returned for its "hodnota" node, as an
				// output-list node of the current user, include CTENI (read).
				if(Array.IndexOf(AspeSpravce.VratPravaPracovnika((int)dzRow["hodnota"], TYP_UZLU.VYSTUPNI_PL_ZS, AspeSpravce.KodAktualnihoUzivatele), PRAVA_VARIANTY.CTENI) < 0)
					dsDz.Tables[0].Rows.Remove(dzRow);
				else
				{
					// Rows with a null or blank typ_dz pass unchanged. URS sources are kept only
					// when their "vazba" equals the server's licence hash. TSPSK and OTSKP69
					// sources are kept, and any other non-blank type is removed.
					if (dzRow["typ_dz"] != null && dzRow["typ_dz"] != DBNull.Value && dzRow["typ_dz"].ToString().Trim() != string.Empty)
					{
						if (modulAspeServer.JeToURS(dzRow["typ_dz"].ToString().Trim()))
						{
							if (dzRow["vazba"] == null || dzRow["vazba"] == DBNull.Value || modulAspeServer.LicenseHash() != dzRow["vazba"].ToString().Trim())
								dsDz.Tables[0].Rows.Remove(dzRow);
						}
                        else if (!modulAspeServer.JeToTSPSK(dzRow["typ_dz"].ToString().Trim()) &&
                                 !modulAspeServer.JeToOTSKP69(dzRow["typ_dz"].ToString().Trim()))
                                 dsDz.Tables[0].Rows.Remove(dzRow);
					}
				}
			}
			// typ_dz and vazba are needed only for the filter above, so they are dropped only
			// after the loop has finished.
			dsDz.Tables[0].Columns.Remove("typ_dz");
			dsDz.Tables[0].Columns.Remove("vazba");
			DataTable scDzTable = new DataTable("DZ");
			// Copied for the same reason as the objects table: dsDz owns its table, and the result
			// DataSet needs a detached one.
			scDzTable = dsDz.Tables[0].Copy();
			returnDS.Tables.Add(scDzTable);
			returnDS.Tables[1].TableName = "DZ";
			
			return returnDS;	
		}
		
		private DataTable VratObjekty(int k_varianta)
		{
			// Parameters are filled by position in the order VratStoredParams returns them: first
			// the node type OBJEKT, then the variant code. Only the first result table is used.
			SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyPodobjekty");
			prms[0].Value = (int)TYP_UZLU.OBJEKT;
			prms[1].Value = k_varianta;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyPodobjekty", prms).Tables[0];
		}
		
		public DataTable VratCenyDod(int inv_varianta, int dod_varianta)
		{
            // Passes the investor variant and the supplier variant to usp_VratDodCenySehrani, in
            // that order, and returns the first result table.
            DataTable ret;
		    SqlParameter[] sprm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDodCenySehrani");
            sprm[0].Value = inv_varianta;
            sprm[1].Value = dod_varianta;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDodCenySehrani", sprm);
            ret = ds.Tables[0];
		    return ret;
		}

		public DataSet VratDataNaZaokrouhleni(int kodVar)
		{
			// Two steps: find the order (k_zakazka) that owns the variant, then read that order's
			// three decimal-place settings for unit price, quantity and total price. The cast
			// requires VratHodnotu to return a boxed int.
			int k_zak = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_zakazka", "r_zakazky_var", "kod = " + kodVar);
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[]{"pocet_des_jedn_oc_pr", "pocet_des_mnoz_pr", "pocet_des_celk_oc_pr"}, "kod = " + k_zak);
		}
		
		/// <returns>
		/// Metoda vraci data pro funkci formulare Kontrola: list zastavek objektu <paramref name="objekty"/>
		/// a list sloupcu (variant) <paramref name="varianty"/> vytvari list sloupcu (DataTable) pro DataSet.
		/// </returns> 
		public DataSet VratDataNaKontrolu(ArrayList objekty, ArrayList varianty, bool trid, bool KontrolovatVariantu)
		{
			// dtInv ("investor") is the merged list of items. Investor items come first with
			// inv_pol = true. Items that appear only in a bid are added after them with inv_pol =
			// false and no price. Each item appears once, identified by a key built from object
			// mark, object code, section mark, item mark and, when KontrolovatVariantu is set, the
			// item variant.
			DataTable dtInv = new DataTable("investor");
			dtInv.Columns.Add("oKod",typeof(string));
			dtInv.Columns.Add("oNazevPar",typeof(string));
			dtInv.Columns.Add("oZnacka",typeof(string));
			dtInv.Columns.Add("oNazev",typeof(string));
			dtInv.Columns.Add("sdKod",typeof(string));
			dtInv.Columns.Add("sdZnacka",typeof(string));
			dtInv.Columns.Add("sdNazev",typeof(string));
			dtInv.Columns.Add("pZnacka",typeof(string));
			dtInv.Columns.Add("pNazev",typeof(string));
			dtInv.Columns.Add("pVarianta",typeof(string));
			dtInv.Columns.Add("pPorCislo",typeof(int));
			dtInv.Columns.Add("pMerna_jednotka",typeof(string));
			dtInv.Columns.Add("pMnozstvi",typeof(decimal));
			dtInv.Columns.Add("pCena",typeof(decimal));
			dtInv.Columns.Add("inv_pol",typeof(bool));
			dtInv.Columns.Add("pDoplnujiciPopis",typeof(string));
			dtInv.Columns.Add("pVykazVymer",typeof(string));
			dtInv.Columns.Add("pTechSpecifikace",typeof(string));
			string oKod = string.Empty,
				oNazev = string.Empty,
				oZnacka = string.Empty,
				oNazevPar = string.Empty;
			
			string query;
			
			// Working table that VratDataInvestor fills with investor items. Its schema is also
			// cloned for each bid table. Its rows are cleared before returning, and it is left out
			// of the result.
			DataSet returnDS = new DataSet();
			DataTable dtInvestor = returnDS.Tables.Add("inverstor");
			DataColumn dcInvestor = new DataColumn("oKod", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("oNazevPar", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("oZnacka", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("oNazev", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("sdKod", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("sdZnacka", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("sdNazev", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pZnacka", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pNazev", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pVarianta", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pPorCislo", typeof(int));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pMerna_jednotka", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pMnozstvi", typeof(decimal));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pCena", typeof(decimal));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pDoplnujiciPopis", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pVykazVymer", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			dcInvestor = new DataColumn("pTechSpecifikace", typeof(string));
			dtInvestor.Columns.Add(dcInvestor);
			
			// Starts the walk with an empty pending list; VratDataInvestor adds to it and writes
			// it out into dtInvestor.
			toSort = new SortedList();
			// Keys of the rows already in dtInv. Contains is a linear search, so the check slows
			// down as the number of items grows.
			ArrayList toRemove = new ArrayList();
			
			foreach(object objObj in objekty)
			{
				if(objObj != null)
				{
					// Each entry is expected as [0] the r_strom node code, used as the parent for
					// the child query, [1] the r_etapy_var code (cast to int), and [2] the display
					// name stored as oNazevPar. Null entries are skipped.
					ArrayList objArray = (ArrayList)objObj;
					query = "kod =" + (int)objArray[1];
					DataSet etapy = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[]{ "kod", "nazev", "znacka" }, query);
					if(etapy!= null && etapy.Tables[0].Rows.Count > 0)
					{
						oNazev = etapy.Tables[0].Rows[0]["nazev"].ToString();
						oZnacka = etapy.Tables[0].Rows[0]["znacka"].ToString();
						oKod = etapy.Tables[0].Rows[0]["kod"].ToString();
						oNazevPar = objArray[2].ToString();
						// Only the direct children of the object's node are read here;
						// VratDataInvestor descends the rest of the tree itself.
						query = "k_predch =" + objArray[0];
						
						etapy = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[]{ "kod,k_predch,k_vety,k_typ_uzlu" }, query);
						
						if(etapy != null && etapy.Tables[0].Rows.Count > 0)
						{
							// Starts with empty section values. VratDataInvestor fills them when
							// it meets a section node and returns the same dtInvestor with new
							// rows imported.
							dtInvestor = VratDataInvestor(etapy.Tables[0].Rows, dtInvestor, oZnacka, oNazev, oNazevPar, oKod, string.Empty, string.Empty, string.Empty, trid);
							// Scans every row in dtInvestor, including rows added for earlier
							// objects. The toRemove check keeps those from being added twice.
							foreach(DataRow dr in dtInvestor.Rows)
							{
								if(KontrolovatVariantu)
								{
									// Example key with variant checking: object mark "SO01",
									// object code 15, section "001", item "113107", variant "A"
									// gives "SO01$15$001$113107$A". Items that differ only in
									// variant then stay separate.
									if(!toRemove.Contains(dr["oZnacka"].ToString().Trim() + "$" + dr["oKod"].ToString().Trim() + "$" + 
									dr["sdZnacka"].ToString().Trim() + "$" + dr["pZnacka"].ToString().Trim() + "$" + dr["pVarianta"].ToString().Trim()))
									{
										dtInv.ImportRow(dr);
										dtInv.Rows[dtInv.Rows.Count - 1]["inv_pol"] = true;
										toRemove.Add(dr["oZnacka"].ToString().Trim() + "$" + dr["oKod"].ToString().Trim() + "$" + 
									dr["sdZnacka"].ToString().Trim() + "$" + dr["pZnacka"].ToString().Trim() + "$" + dr["pVarianta"].ToString().Trim());
									}
								}
								else
								{
									// Without variant checking the variant is left out of the key,
									// so "SO01$15$001$113107$A" and "...$B" both become
									// "SO01$15$001$113107", and only the first one is kept.
									if(!toRemove.Contains(dr["oZnacka"].ToString().Trim() + "$" + dr["oKod"].ToString().Trim() + "$" + 
									dr["sdZnacka"].ToString().Trim() + "$" + dr["pZnacka"].ToString().Trim()))
									{
										dtInv.ImportRow(dr);
										dtInv.Rows[dtInv.Rows.Count - 1]["inv_pol"] = true;
										toRemove.Add(dr["oZnacka"].ToString().Trim() + "$" + dr["oKod"].ToString().Trim() + "$" + 
									dr["sdZnacka"].ToString().Trim() + "$" + dr["pZnacka"].ToString().Trim());
									}
								}
							}
						}
					}
				}
			}
			
			// Items collected after the last section node are still pending in toSort. They are
			// written out here, in key order, into both the working table and dtInv.
			for(int index = 0; index < toSort.Count; index++)
			{
				DataRow newRow = (DataRow)toSort.GetByIndex(index);
				dtInvestor.ImportRow((DataRow)toSort.GetByIndex(index));
				
				if(KontrolovatVariantu)
				{
					if(!toRemove.Contains(newRow["oZnacka"].ToString().Trim() + "$" + newRow["oKod"].ToString().Trim() + "$" + 
					newRow["sdZnacka"].ToString().Trim() + "$" + newRow["pZnacka"].ToString().Trim() + "$" + newRow["pVarianta"].ToString().Trim()))
					{
						dtInv.ImportRow(newRow);
						dtInv.Rows[dtInv.Rows.Count - 1]["inv_pol"] = true;
						toRemove.Add(newRow["oZnacka"].ToString().Trim() + "$" + newRow["oKod"].ToString().Trim() + "$" + 
						newRow["sdZnacka"].ToString().Trim() + "$" + newRow["pZnacka"].ToString().Trim() + "$" + newRow["pVarianta"].ToString().Trim());
					}
					
				}
				else
				{
					if(!toRemove.Contains(newRow["oZnacka"].ToString().Trim() + "$" + newRow["oKod"].ToString().Trim() + "$" + 
					newRow["sdZnacka"].ToString().Trim() + "$" + newRow["pZnacka"].ToString().Trim()))
					{
						dtInv.ImportRow(newRow);
						dtInv.Rows[dtInv.Rows.Count - 1]["inv_pol"] = true;
						toRemove.Add(newRow["oZnacka"].ToString().Trim() + "$" + newRow["oKod"].ToString().Trim() + "$" + 
						newRow["sdZnacka"].ToString().Trim() + "$" + newRow["pZnacka"].ToString().Trim());
					}
				}
			}
			
			// Resets the shared list so the next VratDataInvestor walk starts empty.
			toSort = new SortedList();
			
			int var = 0;
			
			// Second phase: one result table per bid variant, named with the variant code, holding
			// that bid's items with their bid unit prices.
			foreach(object kodVar in varianty)
			{
				DataTable newTalbe = new DataTable();
				newTalbe = dtInvestor.Clone();
				newTalbe.TableName = kodVar.ToString();
				returnDS.Tables.Add(newTalbe);
				var++;
			
				foreach(object objObj in objekty)
				{
					if(objObj != null)
					{
						ArrayList objArray = (ArrayList)objObj;
						query = "kod =" + (int)objArray[1];
						DataSet etapy = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[]{ "kod, nazev", "znacka" }, query);
						if(etapy!= null && etapy.Tables[0].Rows.Count > 0)
						{
							oNazev = etapy.Tables[0].Rows[0]["nazev"].ToString();
							oNazevPar = objArray[2].ToString();
						}
						// Selects the bid's cover sheets (n_kr_listy) that belong to this variant
						// and this object (k_etapa).
						query = "k_n_varianta = " + (int)kodVar + " AND k_etapa = " + objArray[1];
						
						DataSet sObjSk = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_kr_listy", new string[]{"kod,znacka,nazev"}, query);
						
						foreach(DataRow drSObjSk in sObjSk.Tables[0].Rows)
						{
							// oKod keeps the investor object code, so bid rows share their key
							// with investor rows. The mark and name come from the bid cover sheet.
							oKod = etapy.Tables[0].Rows[0]["kod"].ToString();
							oNazev = drSObjSk["nazev"].ToString();
							oZnacka = drSObjSk["znacka"].ToString();
							
							query = "k_n_kr_list = " + drSObjSk["kod"] + " ORDER BY znacka";
										
							foreach(DataRow drSeSo in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_stav_dily", new string[]{"kod", "nazev", "znacka"}, query).Tables[0].Rows)
							{							
								string sdKod = drSeSo["kod"].ToString();
								string sdNazev = drSeSo["nazev"].ToString();
								string sdZnacka = drSeSo["znacka"].ToString();
								// trid chooses the item order: by mark when set, by order number
								// otherwise. This matches the key type VratDataInvestor uses in
								// toSort.
								if(!trid)
									query = "k_n_stav_dil = " + drSeSo["kod"] + " ORDER BY por_cislo";
								else
									query = "k_n_stav_dil = " + drSeSo["kod"] + " ORDER BY znacka";
									
									foreach(DataRow drSePol in modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_polozky", new string[]{"znacka", "varianta", "nazev", "por_cislo", "k_mj", "mnozstvi", "joc", "popis", "vymera", "specifikace"}, query).Tables[0].Rows)
									{
										DataRow newRow = newTalbe.NewRow();
										// The unit mark is looked up through c_mj; any failure in
										// the lookup or its conversion leaves the unit as DBNull.
										try
										{
											query = "kod =" + drSePol["k_mj"];
										    newRow["pMerna_jednotka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", query).ToString();
										}
										catch
										{
											newRow["pMerna_jednotka"] = System.DBNull.Value;
										}
										
										// Looks for an investor row with the same object code and
										// section mark. If one exists, its section code replaces
										// the bid's own section code, so bid rows line up with the
										// investor section. The replaced sdKod is also used for
										// the following items of the same section.
										DataRow[] drForImport = dtInv.Select("oKod='" + oKod.Trim() + "' and sdZnacka ='" + sdZnacka.Trim() + "'");
										
										if(drForImport.Length > 0)
											sdKod = drForImport[0]["sdKod"].ToString();
										
										string newString = string.Empty;
										if(KontrolovatVariantu)
											newString = oZnacka.Trim() + "$" + oKod.Trim() + "$" + 
												sdZnacka.Trim() + "$" + drSePol["znacka"].ToString().Trim() + "$" + drSePol["varianta"].ToString().Trim();
										else
											newString = oZnacka.Trim() + "$" + oKod.Trim() + "$" + 
												sdZnacka.Trim() + "$" + drSePol["znacka"].ToString().Trim();
												
										// The item is not in the investor list yet, so it is added
										// as a bid-only row: inv_pol false and no price, because
										// the bid price belongs only in the variant table.
										if(!toRemove.Contains(newString))
										{
											DataRow newInvRow = dtInv.NewRow();
											newInvRow["oKod"] = oKod;
											newInvRow["oZnacka"] = oZnacka;
											newInvRow["oNazev"] = oNazev;
											newInvRow["oNazevPar"] = oNazevPar;
											if(drForImport.Length > 0)
												newInvRow["sdKod"] = drForImport[0]["sdKod"];
											else
												newInvRow["sdKod"] = sdKod;
											newInvRow["sdZnacka"] = sdZnacka.Trim();
											newInvRow["sdNazev"] = sdNazev;
											newInvRow["pZnacka"] = drSePol["znacka"].ToString().Trim();
											newInvRow["pNazev"] = drSePol["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
											newInvRow["pVarianta"] = drSePol["varianta"].ToString().Trim();
											newInvRow["pPorCislo"] = drSePol["por_cislo"].ToString();
											newInvRow["pMnozstvi"] = (decimal)drSePol["mnozstvi"];
											newInvRow["pDoplnujiciPopis"] = drSePol["popis"].ToString();
											newInvRow["pVykazVymer"] = drSePol["vymera"].ToString();
											newInvRow["pTechSpecifikace"] = drSePol["specifikace"].ToString();
											
											newInvRow["inv_pol"] = false;
											newInvRow["pCena"] = System.DBNull.Value;				
											
											// newInvRow's unit is never set before this check, so
											// it always takes the unit already found for the bid
											// row.
											if(newInvRow["pMerna_jednotka"] == null || newInvRow["pMerna_jednotka"] == DBNull.Value)
												newInvRow["pMerna_jednotka"] = newRow["pMerna_jednotka"];										
																
											dtInv.Rows.Add(newInvRow);
											toRemove.Add(newString);
										}
											
										// The bid row is filled for every item, whether or not it
										// was new to dtInv. Its price is the bid unit price joc.
										newRow["oKod"] = oKod;
										newRow["oZnacka"] = oZnacka;
										newRow["oNazev"] = oNazev;
										newRow["oNazevPar"] = oNazevPar;
										newRow["sdKod"] = sdKod;
										newRow["sdZnacka"] = sdZnacka;
										newRow["sdNazev"] = sdNazev;
										newRow["pZnacka"] = drSePol["znacka"].ToString().Trim();
										newRow["pNazev"] = drSePol["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
										newRow["pVarianta"] = drSePol["varianta"].ToString().Trim();
										newRow["pPorCislo"] = drSePol["por_cislo"].ToString();
										newRow["pMnozstvi"] = (decimal)drSePol["mnozstvi"];
										newRow["pDoplnujiciPopis"] = drSePol["popis"].ToString();
										newRow["pVykazVymer"] = drSePol["vymera"].ToString();
										newRow["pTechSpecifikace"] = drSePol["specifikace"].ToString();
										newRow["pCena"] = (decimal)drSePol["joc"];				
										
																		
										newTalbe.Rows.Add(newRow);
									}
								
							}
						}
					}
				}
			}
			
			// The working investor table is emptied. Its rows have already been merged into dtInv.
			returnDS.Tables[0].Rows.Clear();	

			// Result order: table "investor" (dtInv) first, then one copy of each variant table.
			// The index starts at 1 to skip the working table. Copies are needed because the
			// variant tables belong to returnDS.
			DataSet retDS = new DataSet();
			retDS.Tables.Add(dtInv);
			for(int i=1; i < returnDS.Tables.Count; i++)
					retDS.Tables.Add(returnDS.Tables[i].Copy());
					
			return retDS;	
		}
		
		public DataTable VratDataSehraniNabidky(int k_varianta)
		{			
            // Reads code, bidder and bid price for the variant through
            // dbo.uf_VratDataSehraniNabVarianty; returns null when no table comes back.
            string query = "SELECT kod, uchazec, nabidkova_cena as cena FROM dbo.uf_VratDataSehraniNabVarianty(" + k_varianta + ")";
            
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);
		    if (ds != null && ds.Tables.Count != 0)
				return ds.Tables[0];
			return null;
		}
		
		public DataTable VratDataInvestor(DataRowCollection rows, DataTable invDT, string oZnacka, string oNazev, string oNazevPar, string oKod, string sdKod, string sdZnacka, string sdNazev, bool trid)
		{
			string query;
			// Recursive walk of r_strom. rows are the children of one node. Section nodes set the
			// current section values, and item nodes become rows that wait in toSort. Every node's
			// children are then processed with the current values, and invDT is returned with the
			// imported rows.
			DataTable newDT = new DataTable();
			newDT = invDT.Clone();			
			DataSet returnDS = new DataSet();
			returnDS.Tables.Add();
				returnDS.Tables[0].Columns.Add("kod");
				returnDS.Tables[0].Columns.Add("k_predch");
				returnDS.Tables[0].Columns.Add("k_vety");
				returnDS.Tables[0].Columns.Add("k_typ_uzlu");
			
			// Copies the node rows into a local table so they can be extended and re-sorted
			// without touching the caller's rows.
			foreach(DataRow row in rows)
				returnDS.Tables[0].Rows.Add(row.ItemArray);
			
			DataRow[] drInvOrder = null;
							
			// Only the first sibling's type is checked. If it is a section node, every sibling
			// gets the section mark from r_stav_dily and the list is rebuilt in ascending mark
			// order, so sections are visited by mark instead of by tree order. Siblings with no
			// matching section keep a null mark.
			if(rows[0] != null && (int)rows[0]["k_typ_uzlu"] == (int)TYP_UZLU.SOURADNICE_DETAILNI)
			{
				returnDS.Tables[0].Columns.Add("znacka");
				returnDS.AcceptChanges();
				foreach(DataRow row in returnDS.Tables[0].Rows)
				{
					DataSet newDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select znacka from r_stav_dily where kod =" + row["k_vety"]);
					if(newDS != null && newDS.Tables.Count > 0 && newDS.Tables[0].Rows.Count > 0)
						row["znacka"] = newDS.Tables[0].Rows[0]["znacka"];
				}
				returnDS.AcceptChanges();
				drInvOrder = returnDS.Tables[0].Select("", "znacka ASC");
				DataSet retDS = returnDS.Clone();
				foreach(DataRow dr in drInvOrder)
				{
					retDS.Tables[0].Rows.Add(dr.ItemArray);
				}
				retDS.AcceptChanges();
				returnDS = retDS;
			}
				
			foreach(DataRow row in returnDS.Tables[0].Rows)
			{	
					int typUzlu = Convert.ToInt32(row["k_typ_uzlu"]);
				switch(typUzlu)
				{
					case (int)TYP_UZLU.SOURADNICE_DETAILNI:
						// A new section starts. Items waiting from the previous section are
						// imported into invDT in sorted key order, then the list is emptied. Items
						// of the last section stay pending for the caller to write out.
						for(int index = 0; index < toSort.Count; index++)
						{
							DataRow newRow = (DataRow)toSort.GetByIndex(index);
							invDT.ImportRow(newRow);
						}
						toSort = new SortedList();
						// Loads this section's code, name and mark. If nothing is found, the
						// values from before are kept.
						query = "kod =" + Convert.ToInt32(row["k_vety"]);
						DataSet sR = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_stav_dily", 
																				new string[]{ "kod", "nazev", "znacka" }, query);
						if(sR != null && sR.Tables[0].Rows.Count > 0)
						{
							sdKod = sR.Tables[0].Rows[0]["kod"].ToString().Trim();
							sdNazev = sR.Tables[0].Rows[0]["nazev"].ToString().Trim();
							sdZnacka = sR.Tables[0].Rows[0]["znacka"].ToString().Trim();
						}	
						
						break;
					case (int)TYP_UZLU.POLOZKA:
						// The item row is created in newDT, a local clone of invDT's schema. It
						// stays there only until it is imported into invDT.
						DataRow newDR = newDT.NewRow();
						query = "kod =" + Convert.ToInt32(row["k_vety"]);
						DataSet pol = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky", 
																				new string[]{ "k_mj", "znacka", "nazev", "varianta", "joc", "por_cislo", "mnozstvi", "popis", "vymera", "specifikace" }, query);
						if(pol != null && pol.Tables[0].Rows.Count > 0)
						{
							try
							{
								query = "kod =" + pol.Tables[0].Rows[0]["k_mj"];
							    newDR["pMerna_jednotka"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_mj", query).ToString();
							}
							catch
							{
								newDR["pMerna_jednotka"] = System.DBNull.Value;
							}
							newDR["oKod"] = oKod;
							newDR["oZnacka"] = oZnacka;
							newDR["oNazev"] = oNazev;
							newDR["oNazevPar"] = oNazevPar;
							
							newDR["sdKod"] = sdKod;
							newDR["sdZnacka"] = sdZnacka;
							newDR["sdNazev"] = sdNazev;
							
							newDR["pZnacka"] = pol.Tables[0].Rows[0]["znacka"].ToString().Trim();
							newDR["pNazev"] = pol.Tables[0].Rows[0]["nazev"].ToString().Trim().Replace('\r', ' ').Replace('\n', ' ');
							newDR["pVarianta"] = pol.Tables[0].Rows[0]["varianta"].ToString().Trim();
							newDR["pPorCislo"] = (int)pol.Tables[0].Rows[0]["por_cislo"];
							newDR["pMnozstvi"] = (decimal)pol.Tables[0].Rows[0]["mnozstvi"];
							newDR["pDoplnujiciPopis"] = pol.Tables[0].Rows[0]["popis"].ToString().Trim();
							newDR["pVykazVymer"] = pol.Tables[0].Rows[0]["vymera"].ToString().Trim();
							newDR["pTechSpecifikace"] = pol.Tables[0].Rows[0]["specifikace"].ToString().Trim();
							
							newDR["pCena"] = (decimal)pol.Tables[0].Rows[0]["joc"];				
							
							
							newDT.Rows.Add(newDR);
							
			// The key follows the trid flag. Without it, the key is the order number, raised by 1
			// until free: two items numbered 5 get keys 5 and 6, and a later real 6 becomes 7.
			// With it, the key is mark plus variant, with "1" appended on each collision:
			// "113107A" then "113107A1".
			if(!trid)
			{
							int sorter = (int)newDR["pPorCislo"];
							while(toSort.Contains(sorter))
								sorter++;
							toSort.Add(sorter, newDR);
			}
			else
			{
					string sorter = newDR["pZnacka"].ToString().Trim()
						+ newDR["pVarianta"].ToString().Trim();
					while(toSort.Contains(sorter))
						sorter += "1";
					toSort.Add(sorter, newDR);
			}
						}
						break;
				}
				
				// Every node's children are visited, whatever the node's type. Because the section
				// values are passed by value, values set in this call reach the later siblings and
				// all descendants, but a child's section never flows back up.
				query = "k_predch =" + row["kod"];
				DataSet invData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom",
																				new string[]{ "kod,k_predch,k_vety,k_typ_uzlu" }, query);
					
				if(invData != null && invData.Tables[0].Rows.Count > 0)
				{
					invDT = VratDataInvestor(invData.Tables[0].Rows, invDT, oZnacka, oNazev, oNazevPar, oKod, sdKod, sdZnacka, sdNazev, trid);
				}
			}
			return invDT;
		}
		
		public DataTable VratObjektyVarianty(int k_varianta)
		{
			// Returns r_etapy_var rows of the variant's objects together with the leaf sub-objects
			// under each. k_predch marks leaves with the index of their top object in the etapy
			// array and is DBNull for the top objects themselves.
			DataSet objekty = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
			objekty.Tables[0].Rows.Clear();
			
			// The default row is used only to obtain the r_etapy_var schema; its content is
			// cleared above.
			int[] etapy = modulAspeServer.modulAspeSpravce.VratVariantu(k_varianta).VratKodyEtap();
			
			string[] columns = { "*" };
			
			if(etapy != null)
				foreach(int etap in etapy)
				{
					DataSet dsNew = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", columns, string.Format("kod = {0}", etap));
					if(dsNew != null && dsNew.Tables.Count > 0 && dsNew.Tables[0].Rows.Count > 0)
						objekty.Tables[0].Rows.Add(dsNew.Tables[0].Rows[0].ItemArray);
				}
				
				
			// Added after the top objects are inserted, so those rows hold DBNull in k_predch,
			// which the final filter keeps.
			objekty.Tables[0].Columns.Add("k_predch", typeof(int));


            if (etapy != null)
                for (int j = 0; j < etapy.Length; j++)
				{
                    // Finds the object's r_strom node and lists its successors with
                    // dbo.uf_nasledniky in a single batch.
                    string query = string.Format(@"declare @kodR int;select @kodR = kod from r_strom where k_vety = {0} and k_typ_uzlu = {1};select * from dbo.uf_nasledniky(@kodR,{1})", etapy[j], (int)TYP_UZLU.OBJEKT);
					DataSet dsTree = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);
					
					// A result with one row or fewer adds nothing. Otherwise a node counts as a
					// leaf when no row in the result names it as k_predch. Leaves get the index j:
					// with etapy at index 2 and nodes A → {B, C}, B and C get 2 and A gets -1.
					if(dsTree.Tables[0].Rows.Count > 1)
					{
						foreach(DataRow row in dsTree.Tables[0].Rows)
						{
							DataSet dsNew = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", columns, string.Format("kod = {0}", row["k_vety"]));
							if(dsNew != null && dsNew.Tables.Count > 0 && dsNew.Tables[0].Rows.Count > 0)
							{
								DataRow newRow = objekty.Tables[0].Rows.Add(dsNew.Tables[0].Rows[0].ItemArray);																
								if(dsTree.Tables[0].Select(string.Format("k_predch = {0}", row["kod"])).Length == 0)
									newRow["k_predch"] = j;
								else
									newRow["k_predch"] = -1;
							}
						}
					}				
				}
				// Drops the inner nodes marked -1 and keeps top objects (DBNull) and leaves (0 or
				// more).
				DataTable retDT = objekty.Tables[0].Clone();
				foreach(DataRow row in objekty.Tables[0].Rows)
				{
					if(!(row["k_predch"] is int) || (int)row["k_predch"] >= 0)
						retDT.ImportRow(row);
				}
				return retDT;
		}
		
		public int VratUzelVarianta(int k_varianta)
		{
			
			
		// Finds the r_strom node of the variant as a KOSTKOVY_HROMADNY_RP node; any exception,
		// including a failed cast of the result, returns 0.
		string query = " k_vety =" + k_varianta + " AND k_typ_uzlu =" + (int)TYP_UZLU.KOSTKOVY_HROMADNY_RP;
			try
			{
			return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_strom", query);
			}
			catch
			{
				return 0;
			}
		}
		
		public DataSet VratObjektovouSkladbu(int k_varianta)
		{
			// Passes the variant code as the only parameter of usp_VratObjektyVarianty and returns
			// the whole result DataSet.
			SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
			prm[0].Value = k_varianta;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", prm);
		}
		
		/// <summary>
		/// Metoda <c>SmazKriterium(kod)</c> smaže v tabulce c_kriteria věty splňující podmínku <paramref name="kod"/>.
		/// </summary>
		/// <returns>
		/// Metoda vrací true pokud mazání proběhne bez chyby, jinak je false.
		/// </returns> 
		public bool SmazKriterium(int kod)
		{	
			// Deletes the criterion row with the given code. Only the delete call is inside the
			// try, so errors in the preceding select reach the caller, while a failed delete
			// returns false.
			bool bRetval = false;
			
			string sqlSelect = "select * from c_kriteria where kod =" + kod;			
			DataSet dsToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlSelect);
			// The table is renamed c_kriteria before it is handed to SmazVety.
			dsToDelete.Tables[0].TableName = "c_kriteria";
			
			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsToDelete);
				bRetval = true;
			}
			catch
			{
			}			
			return bRetval;
		}
		public DataTable UlozKriterium(int kod, string znacka, string nazev)
		{
			// Changes mark and name of an existing criterion, both trimmed. A missing code changes
			// nothing. The full criteria list is returned in both cases.
			string sqlSelect = "select * from c_kriteria where kod =" + kod;
			
			DataSet dsToUpdate = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlSelect);
			dsToUpdate.Tables[0].TableName = "c_kriteria";
			
			
			if (dsToUpdate.Tables[0].Rows.Count > 0)
			{
				DataRow toUpdate = dsToUpdate.Tables[0].Rows[0];
				toUpdate["znacka"] = znacka.Trim();
				toUpdate["nazev"] = nazev.Trim();
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsToUpdate);				
			}
			
			dsToUpdate = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kriteria", 
				new string[]{"kod", "znacka", "nazev"});
				
			return dsToUpdate.Tables[0];
		}		
		public DataTable VytvorKriterium(string znacka, string nazev)
		{						
			// Creates one criterion from the default row of c_kriteria and returns the refreshed
			// criteria list.
			DataSet dsNew = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kriteria");
			dsNew.Tables[0].TableName = "c_kriteria";		
			dsNew.Tables[0].Rows[0]["znacka"] = znacka.Trim();
			dsNew.Tables[0].Rows[0]["nazev"] = nazev.Trim();		
			
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew);
			
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kriteria", 
				new string[]{"kod", "znacka", "nazev"}).Tables[0];	
		}		
		public DataTable AktualizujKriteria(DataTable toDelDT, DataTable newDT)
		{
			// Deletes and inserts criteria in one call. The codes of toDelDT go as a single list
			// into the first parameter of usp_AktualizujKriteria, and the rows of newDT are
			// inserted. Either step is skipped when its table is null or empty.
			SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujKriteria");
			SQLIntListCreator sql = new SQLIntListCreator();
			if(prm[0] != null && toDelDT != null && toDelDT.Rows.Count > 0)
			{
				foreach(DataRow row in toDelDT.Rows)
				{
					sql.AddValue(Convert.ToInt32(row["kod"]));
				}	
				prm[0].Value = sql.GetList();
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_AktualizujKriteria", prm);		
			}
			
			if(newDT != null && newDT.Rows.Count > 0)
			{
				// newDT itself is added to a new DataSet and renamed, so the caller's table ends
				// up named c_kriteria and owned by newDS. It must not belong to another DataSet
				// before the call.
				DataSet newDS = new DataSet();
				newDS.Tables.Add(newDT);
				newDS.Tables[0].TableName = "c_kriteria";
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newDS);			
			}
			
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kriteria", 
				new string[]{"kod", "znacka", "nazev"}).Tables[0];
		}
		public DataTable Vrat_c_kriteria()
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kriteria", 
				new string[]{"kod", "znacka", "nazev"}).Tables[0];
		}
		/// <summary>
		/// Metoda <c>VratDataSoutez(k_varianta)</c> vrací DataSet obsahující
		/// data potřebná k naplnění formuláře UP.
		/// </summary>
		/// <returns>
		/// Metoda vrací DataSet obsahující potřebná data.
		/// </returns>
		public DataSet VratDataSoutez(int k_varianta)
		{
			// usp_VratDataSouteze returns five result sets, named below in their order. A sixth
			// table, s_kriteria_body, is built here, and the relations between all six tables are
			// added.
			bool first = false;
			SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDataSouteze");
			prm[0].Value = k_varianta;
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataSouteze", prm);
			ds.Tables[0].TableName = "n_zakazky_var";
			ds.Tables[1].TableName = "c_kriteria";
			ds.Tables[2].TableName = "c_pracovnici";
			ds.Tables[3].TableName = "s_kriteria";
			ds.Tables[4].TableName = "s_hodnotitele";
			
		
			
			
			DataSet tmpDS = new DataSet();
			
			// Score rows are read only when there are criteria and bid variants. Otherwise an
			// empty table with the s_kriteria_body schema is added, so the relations can still be
			// built.
			if(ds.Tables["s_kriteria"].Rows.Count != 0 && ds.Tables["n_zakazky_var"].Rows.Count > 0)
			{
				// The variant codes become one OR condition; variants 7 and 9 give "( k_n_varianta
				// = 7 OR k_n_varianta = 9)". Each criterion's query combines its own code with
				// this condition.
				string podminkaVariant = "";
				
				foreach(DataRow dr in ds.Tables["n_zakazky_var"].Rows)
				{
					if(podminkaVariant == "")
					{
						podminkaVariant = podminkaVariant + " k_n_varianta = " + dr["kod"].ToString();
					}
					else
					{
						podminkaVariant = podminkaVariant + " OR k_n_varianta = " + dr["kod"].ToString();
					}
				}
				
				podminkaVariant = "(" + podminkaVariant + ")";
				
				foreach(DataRow dr in ds.Tables["s_kriteria"].Rows)
				{
					string podminka = " k_s_kriterium =" + dr["kod"] + " AND " + podminkaVariant;
					
					tmpDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("s_kriteria_body", new string[]{ "*" } , podminka);
					// The schema is cloned from the first query only. ImportRow below finds the
					// table by the name s_kriteria_body, so this relies on the cloned table
					// arriving under that name from VratDataTabulky.
					if(!first)
					{
						DataTable dtTsh = tmpDS.Tables[0].Clone();
						ds.Tables.Add(dtTsh);
						first = true;
					}
					if(tmpDS.Tables[0].Rows.Count != 0)
					{
						foreach(DataRow l_dr in tmpDS.Tables[0].Rows)
						{
							ds.Tables["s_kriteria_body"].ImportRow(l_dr);				
						}
					}
	
				}
			}
			else
			{
				tmpDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("s_kriteria_body", new string[]{ "*" });
				DataTable dtT = tmpDS.Tables[0].Clone();
				ds.Tables.Add(dtT);
			}
			
			// Both branches add exactly one table after the five result sets, so index 5 is always
			// the score table.
			ds.Tables[5].TableName = "s_kriteria_body";
			
			// Relations.Add creates constraints by default, so every child key value must exist in
			// its parent table. Score rows whose criterion, variant or evaluator is missing from
			// the returned tables make the add fail.
			ds.Relations.Add("skrit_skritbod", ds.Tables["s_kriteria"].Columns["kod"], ds.Tables["s_kriteria_body"].Columns["k_s_kriterium"]);
			ds.Relations.Add("ckrit_skrit", ds.Tables["c_kriteria"].Columns["kod"], ds.Tables["s_kriteria"].Columns["k_kriterium"]);
			ds.Relations.Add("zak_kritbod", ds.Tables["n_zakazky_var"].Columns["kod"], ds.Tables["s_kriteria_body"].Columns["k_n_varianta"]);
			ds.Relations.Add("hodn_kritbod", ds.Tables["s_hodnotitele"].Columns["kod"], ds.Tables["s_kriteria_body"].Columns["k_hodnotitel"]);
			ds.Relations.Add("hodn_prac", ds.Tables["c_pracovnici"].Columns["kod"], ds.Tables["s_hodnotitele"].Columns["k_pracovnik"]);
			
			return ds;				
		}		
		/// <summary>
		/// Metoda <c>NahrajData(_mainDS)</c> uloží dočasně uložená data dat
		/// parametru <paramref name="_mainDS"/>, create hodnotitele a kriteria do tabulek tab 
		/// <c>s_hodnotitele, s_kriteria a s_kriteria_body.</c>
		/// </summary>
		public void NahrajData(DataSet _mainDS)
		{
			// Inserts the evaluators and criteria of _mainDS, then creates a zero score for every
			// evaluator × competing variant × criterion. Example: 2 evaluators, 3 variants of
			// which 2 have soutez true, and 4 criteria give 16 new rows.
			DataSet toInsert = new DataSet();
			DataTable dt = _mainDS.Tables["s_hodnotitele"].Copy();
			toInsert.Tables.Add(dt);
			
			dt = _mainDS.Tables["s_kriteria"].Copy();
			toInsert.Tables.Add(dt);
			
			// The rest of the method uses retArray[0][i] as the new key of evaluator row i and
			// retArray[1][k] as that of criterion row k, matching the order of the tables in
			// toInsert.
			int[][] retArray = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(toInsert);
			
			DataSet toCreate = new DataSet("s_kriteria_body");
			
			// The score rows already present in _mainDS are copied too, so they are inserted
			// together with the generated ones.
			dt = _mainDS.Tables["s_kriteria_body"].Copy();
			toCreate.Tables.Add(dt);
			
			for(int  i = 0; i < _mainDS.Tables["s_hodnotitele"].Rows.Count; i++)
			{
				for(int j = 0; j < _mainDS.Tables["n_zakazky_var"].Rows.Count; j++)
				{
					// Variants whose soutez is DBNull or false get no score rows.
					if(_mainDS.Tables["n_zakazky_var"].Rows[j]["soutez"] != DBNull.Value && (bool)_mainDS.Tables["n_zakazky_var"].Rows[j]["soutez"])
					{
						for(int k = 0; k < _mainDS.Tables["s_kriteria"].Rows.Count; k++)
						{
							DataRow newRow = toCreate.Tables["s_kriteria_body"].NewRow();
							newRow["k_s_kriterium"] = retArray[1][k];
							newRow["k_n_varianta"] = _mainDS.Tables["n_zakazky_var"].Rows[j]["kod"];
							newRow["k_hodnotitel"] = retArray[0][i];
							newRow["hodnoceni"] = 0;
							newRow["body"] = 0;
							toCreate.Tables["s_kriteria_body"].Rows.Add(newRow);
						}
					}
				}	
			}
			
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(toCreate);
			
		}
		public void NahrajData(DataSet _mainDS, DataTable zmenyDT)
		{
			// First stores each changed soutez flag on its n_zakazky_var row, then inserts as the
			// other overload does. Each kod in zmenyDT must exist, because Rows[0] is read.
			string query = string.Empty;
			foreach(DataRow dr in zmenyDT.Rows)
			{
				query = "kod = " + dr["kod"];
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_zakazky_var", new string[]{ "*" }, query);
				ds.Tables[0].Rows[0]["soutez"] = dr["soutez"];
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
			}
			
			NahrajData(_mainDS);
		}
		public void SmazData(DataSet smazat)
		{
			// Passes the DataSet straight to SmazVety.
			modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(smazat);
		}
				
		/// <summary>
		/// Metoda AktualizujVety(kriteria_body, _complete, pracovnik) 
		/// aktualizuje data v tabulce s_kriteria_body o vstupní data v tabulce kriteria_body
		/// </summary>
		public void AktualizujVety(DataTable kriteria_body, DataSet _complete, int pracovnik)
		{
			// Replaces one evaluator's scores: the evaluator's existing rows for the criteria of
			// _complete are collected and deleted first, then kriteria_body is inserted.
			// kriteria_body must not already belong to another DataSet.
			DataSet upload = new DataSet();
			upload.Tables.Add(kriteria_body);			
			
			DataSet tmpDS = new DataSet();
			string podminka2 = " AND k_hodnotitel =" + pracovnik;
			tmpDS = PripravData(podminka2, _complete);
				
			SmazData(tmpDS); //smazat data bez ohledu na zmenu vyberu soutezi
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(upload);
		}
		
		public DataSet PripravData(string podminka2, DataSet _mainDS)
		{			
			// Collects s_kriteria_body rows for each criterion of _mainDS. podminka2 is appended
			// to the SQL condition as it stands, so it must begin with its own connector, such as
			// " AND ". With no criteria the result has no tables.
			bool first = false;
			DataSet tmpDS = new DataSet();
			DataSet retDS = new DataSet();
			foreach(DataRow dr in _mainDS.Tables["s_kriteria"].Rows)
			{
				string podminka = " k_s_kriterium =" + dr["kod"] + podminka2;
				
				tmpDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("s_kriteria_body", new string[]{ "*" } , podminka);
				if(!first)
				{
					DataTable dt = tmpDS.Tables[0].Clone();
					retDS.Tables.Add(dt);
					first = true;
				}
				if(tmpDS.Tables[0].Rows.Count != 0)
				{
					foreach(DataRow l_dr in tmpDS.Tables[0].Rows)
					{
						retDS.Tables["s_kriteria_body"].ImportRow(l_dr);				
					}
				}
			}
			return retDS;
		}

        public string VratZnackuMenaVarianty(int kodVarianty)
        {
            // If the variant has alternativni_mena set, returns the mark of its own currency.
            // Otherwise returns the mark of the default currency in g_param. Returns "" when no
            // currency code is found.
            DataSet dsZnacka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT alternativni_mena, k_mena FROM r_zakazky_var WHERE kod = " + kodVarianty);

            if (dsZnacka != null && dsZnacka.Tables.Count != 0 && dsZnacka.Tables[0].Rows.Count != 0 &&
                dsZnacka.Tables[0].Rows[0]["alternativni_mena"] != DBNull.Value && ((bool)dsZnacka.Tables[0].Rows[0]["alternativni_mena"]))
            {
                // Only a non-null int code is looked up; a DBNull k_mena gives "".
                if (dsZnacka.Tables[0].Rows[0]["k_mena"] is int)
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_meny WHERE kod = " + (int)dsZnacka.Tables[0].Rows[0]["k_mena"]).Tables[0].Rows[0][0].ToString();
                return "";
            }

            // alternativni mena neni pouzita
            DataSet dsZnackaPar = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_mena FROM g_param");
            // Only the first g_param row is read.
            if (dsZnackaPar != null && dsZnackaPar.Tables.Count != 0 && dsZnackaPar.Tables[0].Rows.Count != 0)
            {
                if (dsZnackaPar.Tables[0].Rows[0]["k_mena"] is int)
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_meny WHERE kod = " + (int)dsZnackaPar.Tables[0].Rows[0]["k_mena"]).Tables[0].Rows[0][0].ToString();
                return "";
            }
            return "";
            
        }

        public DataTable VratdataSehranychNabidek(int kodVarianty)
        {
		    // One row per bid of the variant. nabidkova_cena is the sum of quantity × unit price
		    // rounded to the order's decimal places. VAT uses rate sazba1, sazba2 or sazba3 for
		    // typ_sazby 0, 1 or 2. Example: 10 × 12.345 at 2 places gives 123.45; at rate 21 the
		    // VAT is 25.9245, rounded to 25.92, so celkem is 149.37. The inner joins leave out
		    // bids without items or without a partner.
		    DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData( @"
SELECT 
 nzv.kod
 , RANK() OVER (ORDER BY nzv.kod) AS poradi
 , ISNULL(cp.znacka, '') AS znacka_uchazec
 , ISNULL(cp.nazev, '') AS nazev_uchazec
 , ISNULL(cp.ico, '') AS ico
 , ISNULL(cp.dic, '') AS dic
 , ISNULL(cp.k_zastupce, -1) AS k_zastupce
 , ISNULL(cp.ulice, '') AS ulice
 , ISNULL(cp.mesto, '') AS mesto
 , ISNULL(cp.psc, '') AS psc
 , ISNULL(cp.pobox, '') AS pobox
 , ISNULL(cko.jmeno, '') AS jmeno
 , ISNULL(cko.prijmeni, '') AS prijmeni
 , ISNULL(cko.titul_pred, '') AS titul_pred
 , ISNULL(cko.titul_za, '') AS titul_za
 , SUM(ROUND(np.mnozstvi * np.joc, rz.pocet_des_celk_oc_pr)) AS nabidkova_cena
 , ROUND(SUM(case when np.typ_sazby = 0 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba1, 0) / 100)
   when np.typ_sazby = 1 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba2, 0) / 100)
   when np.typ_sazby = 2 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba3, 0) / 100) else 0 end), rz.pocet_des_celk_oc_pr) AS DPH
 , ROUND(SUM(case when np.typ_sazby = 0 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba1, 0) / 100)
   when np.typ_sazby = 1 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba2, 0) / 100)
   when np.typ_sazby = 2 then ROUND((np.mnozstvi * np.joc), rz.pocet_des_celk_oc_pr) * (ISNULL(rz.sazba3, 0) / 100) else 0 end), rz.pocet_des_celk_oc_pr)
 + SUM(ROUND(np.mnozstvi * np.joc, rz.pocet_des_celk_oc_pr)) AS celkem
 , nzv.poznamka
 , rz.pocet_des_celk_oc_pr
FROM 
 n_zakazky_var nzv 
 INNER JOIN n_kr_listy nkl ON nzv.kod = nkl.k_n_varianta 
 INNER JOIN n_stav_dily nsd ON nkl.kod = nsd.k_n_kr_list 
 INNER JOIN n_polozky np ON nsd.kod = np.k_n_stav_dil 
 INNER JOIN c_partneri cp ON cp.kod = nzv.k_dodavatel 
 INNER JOIN r_zakazky_var rzv ON rzv.kod = nzv.k_varianta 
 INNER JOIN r_zakazky rz ON rz.kod = rzv.k_zakazka 
 LEFT JOIN c_kont_osoby cko ON cko.kod = cp.k_zastupce 
WHERE nzv.k_varianta = " + kodVarianty.ToString() + @"
GROUP BY nzv.kod, cp.znacka, cp.nazev, cp.ico, cp.dic, cp.k_zastupce, cp.ulice, cp.mesto, cp.psc, cp.pobox, 
 cko.jmeno, cko.prijmeni, cko.titul_pred, cko.titul_za, nzv.znacka, nzv.nazev, nzv.poznamka, rz.pocet_des_celk_oc_pr 
ORDER BY nzv.kod");

		    // Returns the first result table, or null when the call returns no tables.
		    if (ds != null && ds.Tables.Count != 0)
				return ds.Tables[0];
			return null;
        }

        public void UlozDataNabidky(string poznamka, int kodNab)
        {
            // Apostrophes are doubled so the note fits inside the SQL string literal; a null note
            // is stored as an empty string.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE n_zakazky_var SET poznamka = '{0}' WHERE kod = {1}", (poznamka ?? string.Empty).Replace("'", "''"), kodNab), "n_zakazky_var");
        }

        public bool SmazCelouNabidku(int iKod_n_zakazky_var,bool PouzijVlastniTransakci)
        {
            // pre istotu 
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("DELETE from s_kriteria_body where  k_n_varianta =" + iKod_n_zakazky_var);
            // pre istotu 
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("DELETE from s_vyhodnoceni where  k_n_varianta =" + iKod_n_zakazky_var);
 
            //ziskam instacne dataset v ktorom je ulozeny zaznam n_zakazky_var
            //ak bude chybat tak vratim true, inak metoda pokracuje dalej
            DataSet dsNZV, dsPred, dsSd, dsPol, dsSrh;
            // The two deletes above run before any transaction is started. The method then
            // collects every row under the bid: cover sheets, their sections and their sr values,
            // and the sections' items. It deletes them with children first and returns true, also
            // when the bid does not exist.
            dsSd = null;
            dsPol = null;
            dsSrh = null;
            dsNZV = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_zakazky_var", new string[] { "kod", "razitko" }, "kod = " + iKod_n_zakazky_var);
            if (dsNZV.Tables[0].Rows.Count == 0)
                return true;

            //nacitam vsetky kr listy z danej n_zakazky_var
            dsPred = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_kr_listy", new String[] { "kod", "razitko" }, "k_n_varianta = " + iKod_n_zakazky_var);
            // For each cover sheet, the rows are gathered into one accumulator per table: the
            // first result is copied, and later results are imported into it.
            int iKod_n_kr_list = -1;
            foreach (DataRow dr in dsPred.Tables[0].Rows)
            {
                iKod_n_kr_list = (int)dr["kod"];
                DataSet dsSpo = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_stav_dily", new String[] { "kod", "razitko" }, "k_n_kr_list = " + iKod_n_kr_list);
                // Keeps this cover sheet's sections, because dsSpo is reused for the sr values and
                // items below.
                DataSet dsStavDily = dsSpo;
                
                if (dsSd == null)
                    dsSd = dsSpo.Copy();
                else
                {
                    foreach (DataRow _dr in dsSpo.Tables[0].Rows)
                        dsSd.Tables[0].ImportRow(_dr);
                }

                dsSpo = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_sr_hodnoty", new String[] { "kod", "razitko" }, "k_n_kr_list = " + iKod_n_kr_list);
                if (dsSrh == null)
                    dsSrh = dsSpo.Copy();
                else
                {
                    foreach (DataRow _dr in dsSpo.Tables[0].Rows)
                        dsSrh.Tables[0].ImportRow(_dr);
                }

                int iKod_n_stav_dil = -1;
                foreach (DataRow drSd in dsStavDily.Tables[0].Rows)
                {
                    iKod_n_stav_dil = (int)drSd["kod"];
                    dsSpo = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("n_polozky", new String[] { "kod", "razitko" }, "k_n_stav_dil = " + iKod_n_stav_dil);
                    if (dsPol == null)
                        dsPol = dsSpo.Copy();
                    else
                    {
                        foreach (DataRow _dr in dsSpo.Tables[0].Rows)
                            dsPol.Tables[0].ImportRow(_dr);
                    }
                }
            }

            try
            {
                // With PouzijVlastniTransakci false, the caller is expected to run and commit the
                // transaction.
                if ( PouzijVlastniTransakci)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // Order matters: sr values and items go before their sections, sections before
                // cover sheets, and cover sheets before the bid row, so no row is deleted while
                // rows that point to it remain.
                if (dsSrh != null && dsSrh.Tables[0].Rows.Count > 0)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsSrh,false);
                if (dsPol != null && dsPol.Tables[0].Rows.Count > 0)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPol,false);
                if (dsSd != null && dsSd.Tables[0].Rows.Count > 0)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsSd,false);
                if (dsPred != null && dsPred.Tables[0].Rows.Count > 0)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPred,false);
                if (dsNZV != null && dsNZV.Tables[0].Rows.Count > 0)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsNZV,false);


                if (PouzijVlastniTransakci)
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeSdilene.AspeException ase)
            {
                // The rollback runs even when the caller owns the transaction. Only
                // AspeException is caught; other exceptions pass through without a rollback.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw ase;
            }
            return true;
        }

        public Ixgrid VratIXGridSehraniNabidek(int varianta, bool sehrani) {
			// The flag chooses the grid layout name, "Sehrani" or "Porovnani"; the variant code is
			// set on the new grid through its property.
			string gridName = "";
			if (sehrani) gridName = "XGrid_ModulNabidky_Sehrani";
			else gridName = "XGrid_ModulNabidky_Porovnani";

            return new NabidkySehraniXGrid(gridName) {KodVarianty = varianta};
		}

        public string VratZnackuVarianty(int kod_v) {
            // Reads the mark of the order that owns the variant through r_zakazky_var.k_zakazka.
            string query = "SELECT znacka from r_zakazky WHERE (kod = (SELECT k_zakazka from r_zakazky_var WHERE kod= " + kod_v + "))";
            object value = threadSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(query);
            // A missing value gives null.
            if (value == null) return default(string);
            return value.ToString();
        }

        public DataTable VratKodyZamenImpv7b(int k_var)
        {
            // Reads the variant's k_sr; if that query fails, null is returned instead of a table.
            string varianta = "select k_sr from r_zakazky_var where kod = " + k_var;
            
            object idsrNab;
            try
            {
                idsrNab = threadSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(varianta);
            }
            catch(Exception)
            {
                return null;
            }

            SqlParameter[] parms = threadSpravce.AspeTabulky.VratStoredParams("usp_VratKodyZamenImpv7b");
            parms[0].Value = Convert.ToInt32(idsrNab);
            // The procedure gets the variant's k_sr as its first parameter and a fixed 1 as its
            // second.
            parms[1].Value = 1;

            return threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKodyZamenImpv7b", parms).Tables[0];
        }
		#endregion
	}
}

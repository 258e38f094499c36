/*
 * Builds the supplier print data for a variant. It loads the variant's usp_SoucPKV rows and its
 * item rows, and splits each item among the suppliers of its subcontract rows. It then groups the
 * items by building part, budget and object for each supplier, and adds supplier, variant and
 * contract rows. GenerujData drives the whole run and calls VratStDilPolozky, VratRozpocetStdilu
 * and VratObjektRozpoctu, each of which climbs r_strom through k_predch and returns a one-row
 * DataSet or null. Later steps find tables by name ("all_pkv", "polozky", "subdodavky", "stdily",
 * "rozpocty", "objekty", "dodavatele"), so the steps must run in this order, and "all_pkv" is
 * removed before return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;
/*************************************************
                      
 Kategorie: Datovy server
 Nazev Modulu: RenmeLin.ses028 

 Popis: Modul generuje data pro dil TORLADOR tisk dodavetele

*************************************************/

namespace AspeServer.Jadro
{
	/// <summary>
	/// Print source reached through ITisk; it declares no fields, so every value of a run lives in
	/// local DataSets.
	/// </summary>
	internal class ses028S:JednoduchaTrida, ITisk
	{
		#region ITisk Members

		/// <summary>
		/// Metoda vrací data z tisku dodavetele.
		/// </summary>
		/// <param name="param">Parametry tisku (varianta).</param>
		/// <returns>DataSet s polozkami, stavebnimi dily, rozpocty, objekty a dodavateli varianty.</returns>
		public DataSet GenerujData(object[] param)
		{
			// A null parameter array, or a first element that is not an IPrvek, ends in the
			// errObjekt AspeException in the else branches.
			if(param != null)
			{
				IPrvek varianta = param[0] as IPrvek;
				if(varianta != null)
				{
					DataSet data = new DataSet("tisk_dodavetele");
					// The element must also implement IVarianta or this cast throws
					// InvalidCastException; kod is the variant's r_strom node code and is reused
					// for uf_Nasledniky and the k_vety lookups near the end.
					int kod = ((IVarianta)varianta).KodRStrom;
					// The first stored parameter is set to the variant node, and the procedure
					// result is accepted only as a single non-empty table.
					SqlParameter[] p = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucPKV");
					p[0].Value = kod;
					DataSet roznaseni = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucPKV", p);
    
					if((roznaseni != null) && (roznaseni.Tables.Count == 1) &&
						(roznaseni.Tables[0].Rows.Count != 0))
					{
						// Later steps read "all_pkv" by name; the subcontract selection below runs
						// only when the table exists.
						roznaseni.Tables[0].TableName = "all_pkv";
						data.Merge(roznaseni.Tables[0]);
					}

					// uf_Nasledniky is called with node type 15, the type VratStDilPolozky treats
					// as an item node; each returned k_vety is an r_polozky code, loaded with one
					// query per row.
					roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from uf_Nasledniky(" +
						kod + ",15)");
    
					if((roznaseni != null) && (roznaseni.Tables.Count == 1) &&
						(roznaseni.Tables[0].Rows.Count != 0))
					{
						foreach(DataRow row in roznaseni.Tables[0].Rows)
						{
							if(row["k_vety"] !=  DBNull.Value)
							{
								int polozka = Convert.ToInt32(row["k_vety"]);
								DataSet pol = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from " +
									"r_polozky where kod = " + polozka);

								if((pol != null) && (pol.Tables.Count == 1) &&
									(pol.Tables[0].Rows.Count == 1))
								{
									// Only single-row results are merged; results sharing a table
									// name collect into one table, which the table count check
									// below relies on.
									data.Merge(pol);
								}
							}
						}
						// The rename only happens when the merged item rows form exactly one table
						// besides "all_pkv"; later steps assume "polozky" is present.
						if(data.Tables.Count == (data.Tables.Contains("all_pkv") ? 2 : 1))
						{
							data.Tables[data.Tables.Count - 1].TableName = "polozky";
						}
					}
					if(data.Tables.Contains("all_pkv"))
					{
						// Subcontract rows are the all_pkv rows with typ_subd 3 or 4; Clone copies
						// only the schema, so ImportRow fills a separate table and leaves all_pkv
						// unchanged.
						DataRow[] rows = data.Tables["all_pkv"].Select("typ_subd in (3,4)");
						DataTable subd = data.Tables["all_pkv"].Clone();
    
						foreach(DataRow r in rows)
						{
							subd.ImportRow(r);
						}
						subd.TableName = "subdodavky";
						data.Merge(subd);
					}

					if(data.Tables.Contains("subdodavky") &&
						(data.Tables["subdodavky"].Rows.Count != 0))
					{
						// Subcontract rows without a supplier are dropped; AcceptChanges turns the
						// deletions into real removals, so the row count checked next no longer
						// includes them.
						foreach(DataRow row in data.Tables["subdodavky"].
							Select("k_dodavatel is null"))
						{
							row.Delete();
						}
						data.AcceptChanges();
					}
					if(data.Tables.Contains("subdodavky") &&
						(data.Tables["subdodavky"].Rows.Count != 0))
					{
						// OC and NC start empty and are later copied into jnc and joc;
						// k_r_strom_etapy_var and k_rozpocet are filled from the parent node of
						// each row's k_stav_dil.
						data.Tables["subdodavky"].Columns.Add("OC", typeof(decimal));
						data.Tables["subdodavky"].Columns.Add("NC", typeof(decimal));
						data.Tables["subdodavky"].Columns.Add("k_r_strom_etapy_var", typeof(int));
						data.Tables["subdodavky"].Columns.Add("k_rozpocet", typeof(int));

						foreach(DataRow r in data.Tables["subdodavky"].Rows)
						{
							// k_stav_dil is used as an r_strom node code; this query returns that
							// node's parent, and its kod and k_vety are stored only when exactly
							// one row with a non-null kod comes back.
							roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, k_vety from "+
								"r_strom where kod = any (select k_predch from "+
								"r_strom where kod = " + r["k_stav_dil"] + ")");
							if((roznaseni.Tables[0].Rows.Count == 1)&&
								(roznaseni.Tables[0].Rows[0]["kod"] != DBNull.Value))
							{
								r["k_r_strom_etapy_var"] = roznaseni.Tables[0].Rows[0]["kod"];
								r["k_rozpocet"] = roznaseni.Tables[0].Rows[0]["k_vety"];
							}
						}
						// A copy of the enriched table is handed to PrepocetProSubd inside the
						// last query's DataSet, cleared first, and the returned DataSet replaces
						// subdodavky in data; the loop above ran at least once, so roznaseni is
						// set here.
						DataTable rozpoc = data.Tables["subdodavky"].Copy();
						roznaseni.Tables.Clear();
						roznaseni.Tables.Add(rozpoc);

						roznaseni = ((IVarianta)varianta).PrepocetProSubd(roznaseni);
						data.Tables.Remove("subdodavky");
						data.AcceptChanges();
						data.Merge(roznaseni);
					}
					// polozky must exist from here on, because the supplier columns are added to
					// it and every later step selects from it.
					if(!data.Tables.Contains("polozky"))
					{
						data.Tables.Add("polozky");
					}
					data.Tables["polozky"].Columns.Add("k_stav_dil", typeof(int));
					data.Tables["polozky"].Columns.Add("kod_dodavatele", typeof(int));
					// VytvorDefaultniVetu gives the c_partneri schema with one default row;
					// clearing that row leaves an empty dodavatele table with an extra k_varianta
					// column, filled later with one row per distinct supplier.
					roznaseni = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
					roznaseni.Tables[0].TableName = "dodavatele";
					roznaseni.Tables[0].Columns.Add("k_varianta", typeof(int));
					roznaseni.Tables[0].Rows.Clear();

					data.Merge(roznaseni);

					if(data.Tables.Contains("subdodavky") &&
						(data.Tables["subdodavky"].Rows.Count != 0))
					{
						// Select() returns a snapshot array, so rows can be deleted inside the
						// loop; rows already removed by an earlier split of the same item are
						// skipped by the state check.
						foreach(DataRow r in data.Tables["subdodavky"].Select())
						{
							// Deleting a row whose state is Added detaches it instead of marking
							// it Deleted, so both states mean the row was already handled.
							if((r.RowState == DataRowState.Deleted) || (r.RowState == DataRowState.Detached))
							{
								continue;
							}
							// When the whole quantity is subcontracted, the item row takes the
							// supplier and its NC/OC as jnc/joc (or -1 with no supplier), and the
							// subcontract row is removed.
							if(Convert.ToDouble(r["mnozstvi_subd"]) == Convert.ToDouble(r["mnozstvi"]))
							{
								DataRow[] rr = data.Tables["polozky"].Select("kod = " + r["k_vety"]);
								if(rr.Length == 1)
								{
									if(r["k_dodavatel"] != DBNull.Value)
									{
										rr[0]["kod_dodavatele"] = r["k_dodavatel"];
										rr[0]["jnc"]            = r["NC"];
										rr[0]["joc"]            = r["OC"];
									}
									else
									{
										rr[0]["kod_dodavatele"] = -1;
									}
								}
								r.Delete();
							}
							else
							{
								// For a partial subcontract, each subcontract row of the same item
								// becomes its own polozky row with its quantity, prices and
								// supplier, and the original row keeps the rest. For example,
								// quantity 10 with parts 3 and 2 gives new rows of 3 and 2, and
								// the original drops to 5. The array holds r itself, because a
								// filtered Select leaves out deleted rows.
								DataRow[] rr = data.Tables["subdodavky"].Select("k_vety = " + r["k_vety"]);
								DataRow[] pol = data.Tables["polozky"].Select("kod = " + rr[0]["k_vety"]);
								if(pol.Length == 1)
								{
									double mnozPol = Convert.ToDouble(pol[0]["mnozstvi"]);
									foreach(DataRow polozka in rr)
									{
										mnozPol -= Convert.ToDouble(polozka["mnozstvi_subd"]);
										DataRow newPolozka = data.Tables["polozky"].NewRow();
										newPolozka["kod"] = pol[0]["kod"];
										newPolozka["znacka"] = pol[0]["znacka"];
										newPolozka["nazev"] = pol[0]["nazev"];
										// The new row takes the subcontract quantity of the part.
										newPolozka["mnozstvi"] = polozka["mnozstvi_subd"];
										newPolozka["typ_ceny"] = pol[0]["typ_ceny"];
										newPolozka["fix_cena"] = false;
										newPolozka["jnc"] = polozka["NC"];
										newPolozka["joc"] = polozka["OC"];
										if(polozka["k_dodavatel"] == DBNull.Value)
										{
											newPolozka["kod_dodavatele"] = -1;
										}
										else
										{
											newPolozka["kod_dodavatele"] = polozka["k_dodavatel"];
										}
										data.Tables["polozky"].Rows.Add(newPolozka);
										polozka.Delete();
									}
									// The remainder is written once, after all parts of the item
									// have been subtracted.
									pol[0]["mnozstvi"] = mnozPol;
								}
							}
						}
					}
					// Commits the deletions and the new polozky rows before the supplier default
					// is set.
					data.AcceptChanges();
					// Items with no supplier get 0, which the supplier step below turns into the
					// own-work row; -1 stays as the undetermined supplier.
					DataRow[] r2 = data.Tables["polozky"].Select("kod_dodavatele is null");
					foreach(DataRow dr in r2)
					{
						dr["kod_dodavatele"] = 0;
					}
					data.AcceptChanges();
					if(data.Tables.Contains("polozky") &&
						(data.Tables["polozky"].Rows.Count != 0))
					{
						// These synthetic keys link the print tables inside the DataSet:
						// polozky.k_stav_dil points to stdily.k_std, stdily.k_rozpocet to
						// rozpocty.k_rzp, and rozpocty.k_objekt to objekty.k_obj. Each counter
						// starts in its own range and grows by one per new row; for example, the
						// first two building parts get 100000 and 100001.
						int ID_str_stdily = 100000;
						int ID_str_rozpocty = 300000;
						int ID_str_objekty = 500000;
						foreach(DataRow r in data.Tables["polozky"].Rows)
						{
							int dodavatel = Convert.ToInt32(r["kod_dodavatele"]);
							// Null means the item node has no building-part ancestor of the
							// expected shape; the item then keeps k_stav_dil empty, and no budget
							// or object is searched for it.
							roznaseni = VratStDilPolozky(Convert.ToInt32(r["kod"]));//dohledani stavebního dílu Polozky
							if(roznaseni != null)
							{
								roznaseni.Tables[0].Rows[0]["kod_dodavatele"] = dodavatel;
								int kod_stdilu = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["kod"]);
								if(data.Tables.Contains("stdily"))
								{
									// There is one stdily row per pair of building-part kod and
									// supplier, so the same part with two suppliers gets two rows
									// with distinct k_std; an existing pair reuses its k_std.
									DataRow[] rr = data.Tables["stdily"].Select("kod = " +
										roznaseni.Tables[0].Rows[0]["kod"] + " and kod_dodavatele = " +
										roznaseni.Tables[0].Rows[0]["kod_dodavatele"]);
									if(rr.Length == 0)
									{
										roznaseni.Tables[0].Rows[0]["k_std"] = ID_str_stdily++;
										r["k_stav_dil"] = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_std"]);
										roznaseni.Tables[0].TableName = "stdily";
										data.Merge(roznaseni);
									}
									else
									{
										r["k_stav_dil"] = Convert.ToInt32(rr[0]["k_std"]);
									}
								}
								else
								{
									// The table does not exist yet, so Merge creates stdily from
									// this row together with its added columns.
									roznaseni.Tables[0].Rows[0]["k_std"] = ID_str_stdily++;
									r["k_stav_dil"] = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_std"]);
									roznaseni.Tables[0].TableName = "stdily";
									data.Merge(roznaseni);
								}
								// The lookup uses the building part's record code, not k_std, and
								// runs for every item even when the stdily row was reused.
								roznaseni = VratRozpocetStdilu(kod_stdilu);//dohledani rozpoctu stavebního dílu Polozky
								if(roznaseni != null)
								{
									roznaseni.Tables[0].Rows[0]["kod_dodavatele"] = dodavatel;
									// kod_stdilu is overwritten with the budget's r_etapy_var code
									// for the object lookup, while kod_st_dilu keeps the
									// building-part code to find the stdily row that receives the
									// link.
									int kod_st_dilu = kod_stdilu;
									kod_stdilu = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["kod"]);
									if(data.Tables.Contains("rozpocty"))
									{
										DataRow[] rr = data.Tables["rozpocty"].Select("kod = " +
											roznaseni.Tables[0].Rows[0]["kod"] + " and kod_dodavatele = " +
											roznaseni.Tables[0].Rows[0]["kod_dodavatele"]);
										if(rr.Length == 0)
										{
											// Same pattern one level up: one rozpocty row per
											// budget and supplier, and the matching stdily row
											// gets its k_rzp.
											roznaseni.Tables[0].Rows[0]["k_rzp"] = ID_str_rozpocty++;
											rr = data.Tables["stdily"].Select("kod = " + kod_st_dilu + " and "+
												"kod_dodavatele = " + dodavatel);
											if(rr.Length == 1)
											{
												rr[0]["k_rozpocet"] = roznaseni.Tables[0].Rows[0]["k_rzp"];
											}

											roznaseni.Tables[0].TableName = "rozpocty";
											data.Merge(roznaseni);
										}
										else
										{
											int rozpoct = Convert.ToInt32(rr[0]["k_rzp"]);
											rr = data.Tables["stdily"].Select("kod = " + kod_st_dilu + " and "+
												"kod_dodavatele = " + dodavatel);
											if(rr.Length == 1)
											{
												rr[0]["k_rozpocet"] = rozpoct;
											}
										}
									}
									else
									{
										roznaseni.Tables[0].Rows[0]["k_rzp"] = ID_str_rozpocty++;
										DataRow[] rr = data.Tables["stdily"].Select("kod = " + kod_st_dilu + " and "+
											"kod_dodavatele = " + dodavatel);
										if(rr.Length == 1)
										{
											rr[0]["k_rozpocet"] = roznaseni.Tables[0].Rows[0]["k_rzp"];
										}
										roznaseni.Tables[0].TableName = "rozpocty";
										data.Merge(roznaseni);
										
									}
									// kod_stdilu now holds the budget code, which
									// VratObjektRozpoctu searches for as the k_vety of a type-12
									// node.
									roznaseni = VratObjektRozpoctu(kod_stdilu);//dohledani objektu rozpoctu Polozky
									if(roznaseni != null)
									{
										roznaseni.Tables[0].Rows[0]["kod_dodavatele"] = dodavatel;
										// kod_rozpoctu keeps the budget code so that the rozpocty
										// row can be linked to the object's k_obj.
										int kod_rozpoctu = kod_stdilu;
										kod_stdilu = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["kod"]);
										if(data.Tables.Contains("objekty"))
										{
											DataRow[] rr = data.Tables["objekty"].Select("kod = " +
												roznaseni.Tables[0].Rows[0]["kod"] + " and kod_dodavatele = " +
												roznaseni.Tables[0].Rows[0]["kod_dodavatele"]);
											if(rr.Length == 0)
											{
												roznaseni.Tables[0].Rows[0]["k_obj"] = ID_str_objekty++;
												rr = data.Tables["rozpocty"].Select("kod = " + kod_rozpoctu + " and "+
													"kod_dodavatele = " + dodavatel);
												if(rr.Length == 1)
												{
													rr[0]["k_objekt"] = roznaseni.Tables[0].Rows[0]["k_obj"];
												}
												roznaseni.Tables[0].TableName = "objekty";
												data.Merge(roznaseni);
											}
											else
											{
												int rozpoct = Convert.ToInt32(rr[0]["k_obj"]);
												rr = data.Tables["rozpocty"].Select("kod = " + kod_rozpoctu + " and "+
													"kod_dodavatele = " + dodavatel);
												if(rr.Length == 1)
												{
													rr[0]["k_objekt"] = rozpoct;
												}
											}
										}
										else
										{
											roznaseni.Tables[0].Rows[0]["k_obj"] = ID_str_objekty++;
											DataRow[] rr = data.Tables["rozpocty"].Select("kod = " + kod_rozpoctu + " and "+
												"kod_dodavatele = " + dodavatel);
											if(rr.Length == 1)
											{
												rr[0]["k_objekt"] = roznaseni.Tables[0].Rows[0]["k_obj"];
											}
											roznaseni.Tables[0].TableName = "objekty";
											data.Merge(roznaseni);
										}
									}
								}
							}
						}
						// Collects each distinct supplier code found in objekty, in first-seen
						// order; only suppliers that reach an object get a dodavatele row. vypust
						// is reset for every row and stays true only when the code is not yet in
						// pom.
						ArrayList pom = new ArrayList();
						bool vypust = true;
						if(data.Tables.Contains("objekty") &&
							(data.Tables["objekty"].Rows.Count > 0))
						{
							foreach(DataRow r in data.Tables["objekty"].Rows)
							{
								if(pom.Count == 0)
								{
									pom.Add(Convert.ToInt32(r["kod_dodavatele"]));
								}
								else
								{
									vypust = true;
									for(int i = 0; i < pom.Count; i++)
									{
										if(Convert.ToInt32(r["kod_dodavatele"]) == Convert.ToInt32(pom[i]))
										{
											vypust = false;
											break;
										}
									}
									if(vypust)
									{
										pom.Add(Convert.ToInt32(r["kod_dodavatele"]));
									}
								}
							}
						}
						for(int i = 0; i < pom.Count; i++)
						{
							int k_dodavatelu = Convert.ToInt32(pom[i]);
							if(k_dodavatelu == 0)//dodavatel nastaven na vlastni vykony
							{
								// Code 0 has no c_partneri record, so a default row is filled with
								// the localized own-work texts.
								roznaseni = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
								roznaseni.Tables[0].Rows[0]["kod"] = 0;
								roznaseni.Tables[0].Rows[0]["znacka"] =
									StringResource.LoadString("strVV");
								roznaseni.Tables[0].Rows[0]["nazev"] =
									StringResource.LoadString("strVlastniVykony");
								data.Tables["dodavatele"].ImportRow(
									roznaseni.Tables[0].Rows[0]);
							}
							else if(k_dodavatelu == -1)//dodavatel nastaven na neurceno
							{
								// -1 also gets a built row, holding the localized undetermined
								// texts, instead of a table lookup.
								roznaseni = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
								roznaseni.Tables[0].Rows[0]["kod"] = -1;
								roznaseni.Tables[0].Rows[0]["znacka"] =
									StringResource.LoadString("strN");
								roznaseni.Tables[0].Rows[0]["nazev"] =
									StringResource.LoadString("strNeurceno");
								data.Tables["dodavatele"].ImportRow(roznaseni.Tables[0].Rows[0]);
							}
							else
							{
								// Any other code is read from c_partneri, and its first row is
								// imported.
								roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
									"select * from c_partneri where kod = " + k_dodavatelu);
								data.Tables["dodavatele"].ImportRow(roznaseni.Tables[0].Rows[0]);
							}
						}

						if(data.Tables.Contains("dodavatele") &&
							(data.Tables["dodavatele"].Rows.Count > 0))
						{
							// k_vety of the variant's r_strom node; it stays 0 when the node is
							// not found, and every supplier row gets the same value.
							int k_varianta = 0;
							roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety"+
								" from r_strom where kod = " + kod);
							if((roznaseni != null) && (roznaseni.Tables[0].Rows.Count == 1))
							{
								k_varianta = Convert.ToInt32(roznaseni.Tables[0].Rows[0][0]);
							}
							foreach(DataRow r in data.Tables["dodavatele"].Rows)
							{
								r["k_varianta"] = k_varianta;
							}
						}
						if(data.Tables.Contains("objekty") &&
							(data.Tables["objekty"].Rows.Count > 0))
						{
							// The same k_vety serves as the r_zakazky_var code; the variant row is
							// added as varianta only when exactly one row comes back.
							int k_var_zak = 0;
							roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety"+
								" from r_strom where kod = " + kod);
							if((roznaseni != null) && (roznaseni.Tables[0].Rows.Count == 1))
							{
								k_var_zak = Convert.ToInt32(roznaseni.Tables[0].Rows[0][0]);
							}
							roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from " +
								"r_zakazky_var where kod = " + k_var_zak);
							if((roznaseni != null) && (roznaseni.Tables[0].Rows.Count == 1))
							{
								roznaseni.Tables[0].TableName = "varianta";
								data.Merge(roznaseni);
							}
						}

						if(data.Tables.Contains("varianta") &&
							(data.Tables["varianta"].Rows.Count > 0))
						{
							// k_zakazka of the first varianta row selects the r_zakazky row, which
							// is stored as zakazka.
							roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from " +
								"r_zakazky where kod = " + data.Tables["varianta"].
								Rows[0]["k_zakazka"]);
							if((roznaseni != null) && (roznaseni.Tables.Count == 1) &&
								(roznaseni.Tables[0].Rows.Count == 1))
							{
								roznaseni.Tables[0].TableName = "zakazka";
								data.Merge(roznaseni);
							}
						}
					}
					// all_pkv serves only as a working table for the subcontract selection and is
					// removed before return.
					if(data.Tables.Contains("all_pkv"))
					{
						data.Tables.Remove("all_pkv");
						data.AcceptChanges();
					}
					if(data != null)
					{
						// data is never null at this point, so pridejFirmu always runs and its
						// result is what gets returned.
						data = pridejFirmu(data);
					}
					return data;
				}
				else
				{
					throw new AspeException(ErrorID.errObjekt, SdileneObjekty.ChyboveHlaseni(ErrorID.errObjekt));
				}
			}
			else
			{
				throw new AspeException(ErrorID.errObjekt, SdileneObjekty.ChyboveHlaseni(ErrorID.errObjekt));
			}
		}

		#endregion

		/// <summary>
		/// Metoda dohleda stavební díl Položky.
		/// </summary>
		/// <param name="kod_pol">Kód položky na kterou má najít stavební díl</param>
		/// <returns>DataSet</returns>
		private DataSet VratStDilPolozky(int kod_pol)
		{
			// Reads the parent of the item's type-15 node; the result is used only when exactly
			// one node matches.
			DataSet roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where "+
				"kod = any (select k_predch from r_strom where k_vety = "+kod_pol+" and "+
				"k_typ_uzlu = 15)");
			if(roznaseni.Tables.Count == 1 && roznaseni.Tables[0].Rows.Count == 1)
			{
				DataSet st_dily;
				// A type-14 parent is treated as the building-part node, and its k_vety is the
				// r_stav_dily code.
				if(Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_typ_uzlu"]) == 14)
				{
					st_dily = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from "+
						"r_stav_dily where kod = "+roznaseni.Tables[0].Rows[0]["k_vety"]);
					if(st_dily.Tables.Count == 1 && st_dily.Tables[0].Rows.Count == 1)
					{
						// The three added columns start empty; GenerujData sets k_std and
						// kod_dodavatele at once, and k_rozpocet when the budget is linked.
						st_dily.Tables[0].Columns.Add("k_rozpocet",typeof(int));
						st_dily.Tables[0].Columns.Add("kod_dodavatele",typeof(int));
						st_dily.Tables[0].Columns.Add("k_std",typeof(int));
						return st_dily;
					}
				}
				else if(Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_typ_uzlu"]) == 15)
				{
					// When the parent is itself a type-15 node, the method climbs one more step,
					// and that node must be type 14; no deeper nesting is followed.
					roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from "+
						"r_strom where kod = "+roznaseni.Tables[0].Rows[0]["k_predch"]);
					if(roznaseni.Tables.Count == 1 && roznaseni.Tables[0].Rows.Count == 1 &&
						Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_typ_uzlu"]) == 14)
					{
						st_dily = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from "+
							"r_stav_dily where kod = "+roznaseni.Tables[0].Rows[0]["k_vety"]);
						if(st_dily.Tables.Count == 1 && st_dily.Tables[0].Rows.Count == 1)
						{
							st_dily.Tables[0].Columns.Add("k_rozpocet",typeof(int));
							st_dily.Tables[0].Columns.Add("kod_dodavatele",typeof(int));
							st_dily.Tables[0].Columns.Add("k_std",typeof(int));
							return st_dily;
						}
					}
				}
			}
			// Null covers every case where the expected node chain or the single r_stav_dily row
			// is not found.
			roznaseni = null;
			return roznaseni;
		}

		/// <summary>
		/// Metoda dohleda rozpočet stavebního dílu Položky.
		/// </summary>
		/// <param name="kod_stdilu">Kód stavebního dílu na který se má najít rozpočet</param>
		/// <returns>DataSet</returns>
		private DataSet VratRozpocetStdilu(int kod_stdilu)
		{
			// Finds the parent of the building part's type-14 node; only a type-12 parent counts,
			// and its k_vety is the r_etapy_var code of the budget.
			DataSet roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where "+
				"kod = any (select k_predch from r_strom where k_vety = "+kod_stdilu+" and "+
				"k_typ_uzlu = 14)");
			if(roznaseni.Tables.Count == 1 && roznaseni.Tables[0].Rows.Count == 1 &&
				Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_typ_uzlu"]) == 12)
			{
				DataSet rozpocty = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from "+
					"r_etapy_var where kod = "+roznaseni.Tables[0].Rows[0]["k_vety"]);
				if(rozpocty.Tables.Count == 1 && rozpocty.Tables[0].Rows.Count == 1)
				{
					// k_objekt, kod_dodavatele and k_rzp start empty and are set by GenerujData.
					rozpocty.Tables[0].Columns.Add("k_objekt",typeof(int));
					rozpocty.Tables[0].Columns.Add("kod_dodavatele",typeof(int));
					rozpocty.Tables[0].Columns.Add("k_rzp",typeof(int));
					return rozpocty;
				}
			}
			roznaseni = null;
			return roznaseni;
		}

		/// <summary>
		/// Metoda dohleda objekt rozpočtu.
		/// </summary>
		/// <param name="kod_rozp">Kód rozpočtu na který se má najít objekt rozpočtu</param>
		/// <returns>DataSet</returns>
		private DataSet VratObjektRozpoctu(int kod_rozp)
		{
			// Starts at the type-12 node holding the budget code, then climbs k_predch for as long
			// as the node type stays 12.
			DataSet roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where "+
				"k_vety = "+kod_rozp+" and k_typ_uzlu = 12");
			if(roznaseni.Tables.Count == 1 && roznaseni.Tables[0].Rows.Count == 1)
			{
				DataSet etapy;
				int pomkod = 0;
				// pomkod keeps the k_vety of the last type-12 node, so the topmost one is
				// returned. For example, with a budget node under an object node, both type 12,
				// under a node of another type, the loop records the budget, steps up, records the
				// object, steps up and stops, and the object's r_etapy_var row comes back.
				while(Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_typ_uzlu"]) == 12)
				{
					pomkod = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_vety"]);
					int pr = Convert.ToInt32(roznaseni.Tables[0].Rows[0]["k_predch"]);
					roznaseni = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where kod = "+pr);
				}
				etapy = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from "+
					"r_etapy_var where kod = "+pomkod);
				if(etapy.Tables.Count == 1 && etapy.Tables[0].Rows.Count == 1)
				{
					etapy.Tables[0].Columns.Add("kod_dodavatele",typeof(int));
					etapy.Tables[0].Columns.Add("k_obj",typeof(int));
					return etapy;
				}
			}
			roznaseni = null;
			return roznaseni;
		}
	}
}

/*
 * Copies one source item row into the data-base tables, either updating an existing record
 * (aktualizujPolozku) or inserting a new one (vytvorPolozku). Both resolve the target table and
 * its code column from a catalogue type byte via getTableAndCode. They copy the columns selected
 * by flags, cutting strings to fixed lengths and turning DBNull prices into 0, and write the name
 * and description into the matching "_jazyk" table. Each records the new or updated code in the
 * shared retArray, but only for CENOVE_KALK and POLOZKA types. For aggregation records they then
 * delete and rebuild the breakdown (aktualizujRozpad) and the price-type values
 * (aktualizujRozpis), both chosen by the source row's typ_ciselniku-independent typ_ceny value.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
		/// <summary>
		/// Updates the stored record kodPolozky from row and returns 1 when the record was found
		/// and saved, or 0 when the type is unknown or no data came back. fields is a set of 0/1
		/// flags: [0] name, [1] description, [2] price values, [3] k_mj, [4] specifikace, [5]
		/// k_typ_sr, [6] the aggregation properties; langCode above 1 also writes the
		/// second-language texts.
		/// </summary>
		private int aktualizujPolozku(int kodPolozky, TYP_UZLU typUzlu, DataRow row, int[] fields, int langCode)
		{
			string nazTab = "";
			string nazPoleKodu = "";
			int i;
			// Language 1 is always written from the plain nazev/popis columns; langCode only adds
			// a second language row.
			int kodJazyk = 1;

			if (row.Table.Columns.Contains("typ_ciselniku"))
			{
				byte typ = (byte)row["typ_ciselniku"];

				// getTableAndCode fills nazTab and nazPoleKodu by ref; every later query and the
				// "_jazyk" table name are built from them.
				if (getTableAndCode(typ, ref nazTab, ref nazPoleKodu))
				{
					IPrvek dataPrvek = VratDatovouZakladnu(typUzlu, kodPolozky);
					// "*" asks for all columns; the first table's first row is the record being
					// edited throughout the method.
					DataSet dsData = dataPrvek.VratVlastnosti(new string[] { "*" });
					if (dsData != null
						&& dsData.Tables.Count > 0
						&& dsData.Tables[0].Rows.Count > 0)
					{
						if ((fields[0] == 1) || (fields[1] == 1))
						{	// nazev nebo jejich popis
							if (fields[0] == 1 && dsData.Tables[0].Columns.Contains("nazev") && row.Table.Columns.Contains("nazev"))
							{
								// d_agregace names keep up to 160 characters, other tables 60; for
								// example a 75-character name is stored whole in d_agregace but
								// cut to its first 60 characters elsewhere.
								if (nazTab.ToLower() == "d_agregace")
								{
									dsData.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 160 ? 160 : row["nazev"].ToString().Length);
								}
								else
								{
									dsData.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 60 ? 60 : row["nazev"].ToString().Length);
								}
							}
							// Unlike the "_jazyk" table below, the main table's popis is copied
							// without a length limit.
							if (fields[1] == 1 && dsData.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis"))
							{
								dsData.Tables[0].Rows[0]["popis"] = row["popis"];
							}

							// Looks up the existing language-1 text row for this record; the code
							// and language are formatted straight into the SQL text.
							DataSet dsj = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from " + nazTab + "_jazyk where {0} = {1} and k_jazyk = {2}", nazPoleKodu, dsData.Tables[0].Rows[0]["kod"], kodJazyk));
							if (dsj != null
								&& dsj.Tables.Count > 0
								&& dsj.Tables[0].Rows.Count > 0)
							{
								// Only the columns selected by fields are overwritten; the others
								// keep their stored values.
								if (fields[0] == 1 && dsj.Tables[0].Columns.Contains("nazev") && row.Table.Columns.Contains("nazev"))
								{
									if (nazTab.ToLower() == "d_agregace")
									{
										dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 160 ? 160 : row["nazev"].ToString().Length);
									}
									else
									{
										dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 60 ? 60 : row["nazev"].ToString().Length);
									}
								}
								if (fields[1] == 1 && dsj.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis"))
								{
									// Descriptions in "_jazyk" tables are cut to 5000 characters.
									dsj.Tables[0].Rows[0]["popis"] = row["popis"].ToString().Substring(0, row["popis"].ToString().Length > 5000 ? 5000 : row["popis"].ToString().Length);
								}
								// Language and owner code are set again so the row links to this
								// record even if the lookup returned something else.
								dsj.Tables[0].Rows[0]["k_jazyk"] = kodJazyk;
								dsj.Tables[0].Rows[0][nazPoleKodu] = dsData.Tables[0].Rows[0]["kod"];
								// The table name must be set so UlozData knows which table the row
								// belongs to.
								dsj.Tables[0].TableName = nazTab + "_jazyk";
								UlozData(dsj);
							}
							else
							{
								// No text row exists yet, so a default row is built, filled the
								// same way and inserted instead of updated.
								dsj = AspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazTab + "_jazyk");
								if (dsj != null
									&& dsj.Tables.Count > 0
									&& dsj.Tables[0].Rows.Count > 0)
								{
									if (fields[0] == 1 && dsj.Tables[0].Columns.Contains("nazev") && row.Table.Columns.Contains("nazev"))
									{
										if (nazTab.ToLower() == "d_agregace")
										{
											dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 160 ? 160 : row["nazev"].ToString().Length);
										}
										else
										{
											dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 60 ? 60 : row["nazev"].ToString().Length);
										}
									}
									if (fields[1] == 1 && dsj.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis"))
									{
										dsj.Tables[0].Rows[0]["popis"] = row["popis"].ToString().Substring(0, row["popis"].ToString().Length > 5000 ? 5000 : row["popis"].ToString().Length);
									}
									dsj.Tables[0].Rows[0]["k_jazyk"] = kodJazyk;

									dsj.Tables[0].Rows[0][nazPoleKodu] = dsData.Tables[0].Rows[0]["kod"];
									
									dsj.Tables[0].TableName = nazTab + "_jazyk";
									VytvorNovouVetu(dsj);
								}
							}

							// "ciziJazyk"
							if (langCode > 1)
							{
								// Second language: same update-or-insert as above, but keyed by
								// langCode and reading nazev_jazyk / popis_jazyk from the source
								// row.
								dsj = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("select * from " + nazTab + "_jazyk where {0} = {1} and k_jazyk = {2}", nazPoleKodu, dsData.Tables[0].Rows[0]["kod"], langCode));
								if (dsj != null
									&& dsj.Tables.Count > 0
									&& dsj.Tables[0].Rows.Count > 0)
								{
									// The second-language name is written only when the source row
									// actually has a nazev_jazyk column.
									if (fields[0] == 1 && dsj.Tables[0].Columns.Contains("nazev") && row.Table.Columns.Contains("nazev_jazyk"))
									{
										if (nazTab.ToLower() == "d_agregace")
										{
											dsj.Tables[0].Rows[0]["nazev"] = row["nazev_jazyk"].ToString().Substring(0, row["nazev_jazyk"].ToString().Length > 160 ? 160 : row["nazev_jazyk"].ToString().Length);
										}
										else
										{
											dsj.Tables[0].Rows[0]["nazev"] = row["nazev_jazyk"].ToString().Substring(0, row["nazev_jazyk"].ToString().Length > 60 ? 60 : row["nazev_jazyk"].ToString().Length);
										}
									}
									if (fields[1] == 1 && dsj.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis_jazyk"))
									{
										dsj.Tables[0].Rows[0]["popis"] = row["popis_jazyk"].ToString().Substring(0, row["popis_jazyk"].ToString().Length > 5000 ? 5000 : row["popis_jazyk"].ToString().Length);
									}
									dsj.Tables[0].Rows[0]["k_jazyk"] = langCode;
									dsj.Tables[0].Rows[0][nazPoleKodu] = dsData.Tables[0].Rows[0]["kod"];
									dsj.Tables[0].TableName = nazTab + "_jazyk";
									UlozData(dsj);
								}
								else
								{
									dsj = AspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazTab + "_jazyk");
									if (dsj != null
										&& dsj.Tables.Count > 0
										&& dsj.Tables[0].Rows.Count > 0)
									{
										if (fields[0] == 1 && dsj.Tables[0].Columns.Contains("nazev") && row.Table.Columns.Contains("nazev_jazyk"))
										{
											if (nazTab.ToLower() == "d_agregace")
											{
												dsj.Tables[0].Rows[0]["nazev"] = row["nazev_jazyk"].ToString().Substring(0, row["nazev_jazyk"].ToString().Length > 160 ? 160 : row["nazev_jazyk"].ToString().Length);
											}
											else
											{
												dsj.Tables[0].Rows[0]["nazev"] = row["nazev_jazyk"].ToString().Substring(0, row["nazev_jazyk"].ToString().Length > 60 ? 60 : row["nazev_jazyk"].ToString().Length);
											}
										}
										if (fields[1] == 1 && dsj.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis_jazyk"))
										{
											dsj.Tables[0].Rows[0]["popis"] = row["popis_jazyk"].ToString().Substring(0, row["popis_jazyk"].ToString().Length > 5000 ? 5000 : row["popis_jazyk"].ToString().Length);
										}
										dsj.Tables[0].Rows[0]["k_jazyk"] = langCode;
										dsj.Tables[0].Rows[0][nazPoleKodu] = dsData.Tables[0].Rows[0]["kod"];
										dsj.Tables[0].TableName = nazTab + "_jazyk";
										VytvorNovouVetu(dsj);
									}
								}

							}
							// konec ciziJazyk

						}

						// Price values: typ_ceny first, then the unit price (jc/joc) and then
						// pc/jnc.
						if (fields[2] == 1)
						{	// cenove hodnoty
							// typ_ceny is copied when both sides have it; otherwise, for POLOZKA
							// rows with a non-null k_typ_pkv, it is derived from c_kv_typy.typ_pkv
							// below.
							if (dsData.Tables[0].Columns.Contains("typ_ceny")
								&& row.Table.Columns.Contains("typ_ceny"))
							{
								dsData.Tables[0].Rows[0]["typ_ceny"] = row["typ_ceny"];
							}
							else if ((byte) row["typ_ciselniku"] == (byte) TYP_PRVKU_C.POLOZKA
								&& dsData.Tables[0].Columns.Contains("typ_ceny")
								&& row.Table.Columns.Contains("k_typ_pkv")
								&& row["k_typ_pkv"] != System.DBNull.Value )
							{
								DataSet dst = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("SELECT typ_pkv FROM c_kv_typy WHERE (kod = {0})", row["k_typ_pkv"]));
								if (dst != null 
									&& dst.Tables.Count > 0
									&& dst.Tables[0].Rows.Count > 0
									&& ( (byte) dst.Tables[0].Rows[0][0] == 3
										|| (byte) dst.Tables[0].Rows[0][0]  == 4  ))
								{
									// typ_pkv 3 or 4 gives typ_ceny 0; any other value, or no
									// matching c_kv_typy row, gives 2.
									dsData.Tables[0].Rows[0]["typ_ceny"] = 0;
								}
								else
								{
									dsData.Tables[0].Rows[0]["typ_ceny"] = 2;
								}
							}

							// Only the first matching pair is copied: jc→jc, joc→joc, then the
							// cross pairs jc→joc and joc→jc; DBNull becomes 0.
							if (dsData.Tables[0].Columns.Contains("jc")
							    && row.Table.Columns.Contains("jc"))
							{
								dsData.Tables[0].Rows[0]["jc"] = row["jc"] == System.DBNull.Value ? 0 : row["jc"];
							}
							else if (dsData.Tables[0].Columns.Contains("joc")
							         && row.Table.Columns.Contains("joc"))
							{
								dsData.Tables[0].Rows[0]["joc"] = row["joc"] == System.DBNull.Value ? 0 : row["joc"];
							}
							else if (dsData.Tables[0].Columns.Contains("joc") && row.Table.Columns.Contains("jc"))
							{
								dsData.Tables[0].Rows[0]["joc"] = row["jc"] == System.DBNull.Value ? 0 : row["jc"];
							}
							else if (dsData.Tables[0].Columns.Contains("jc") && row.Table.Columns.Contains("joc"))
							{
								dsData.Tables[0].Rows[0]["jc"] = row["joc"] == System.DBNull.Value ? 0 : row["joc"];							
							}

							// The target pc prefers the source jnc; a source pc that is DBNull
							// falls back to the source jc and then to 0.
							if (dsData.Tables[0].Columns.Contains("pc")
							    && row.Table.Columns.Contains("jnc"))
							{
								dsData.Tables[0].Rows[0]["pc"] = row["jnc"] == System.DBNull.Value ? 0 : row["jnc"];
							}
							else if (dsData.Tables[0].Columns.Contains("pc")
							         && row.Table.Columns.Contains("pc"))
							{
								// For example pc = DBNull and jc = 12.5 stores 12.5; both DBNull
								// stores 0.
								dsData.Tables[0].Rows[0]["pc"] = row["pc"] == System.DBNull.Value ? row["jc"] == System.DBNull.Value ? 0 : row["jc"] : row["pc"];
							}
							else if (dsData.Tables[0].Columns.Contains("jnc")
							         && row.Table.Columns.Contains("jnc"))
							{
								dsData.Tables[0].Rows[0]["jnc"] = row["jnc"] == System.DBNull.Value ? 0 : row["jnc"];
							}
							else if (dsData.Tables[0].Columns.Contains("jnc")
							         && row.Table.Columns.Contains("pc"))
							{
								dsData.Tables[0].Rows[0]["jnc"] = row["pc"] == System.DBNull.Value ? row["jc"] == System.DBNull.Value ? 0 : row["jc"] : row["pc"];
							}
						}

						if (fields[3] == 1)
						{
							// k_mj is copied without checking that either column exists.
							dsData.Tables[0].Rows[0]["k_mj"] = row["k_mj"];
						}

						if (fields[4] == 1 
							&& dsData.Tables[0].Columns.Contains("specifikace")
							&& row.Table.Columns.Contains("specifikace"))
						{	// studiový rozpočet Dms                   
							dsData.Tables[0].Rows[0]["specifikace"] = row["specifikace"];
						}

						// k_typ_sr is handled only when the target has both k_typ_sr and
						// k_typ_sr_ps and the source has k_typ_sr.
						if (fields[5] == 1
							&& dsData.Tables[0].Columns.Contains("k_typ_sr")
							&& dsData.Tables[0].Columns.Contains("k_typ_sr_ps")
							&& row.Table.Columns.Contains("k_typ_sr"))
						{	// studiový rozpočet Aspe Slovensko                   
							// vyresit rozdeleni typu SR pro rozpocty s porovnavacim sloupcem
							// zjistim si zda projekt obsahuje porovnavaciho sloupce
							string sql = "select rozdelit_aut_PS_SO from r_zakazky_var where kod = dbo.uf_VratPredchudceStrom( dbo.uf_VratKodRStrom (" + row["kod"] + " , 'r_polozky'), 11, null, 0)";
							// Finds the ancestor r_zakazky_var record of this item through the
							// database tree functions and reads its rozdelit_aut_PS_SO flag.
							DataSet dsTmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

							// Only a stored true bool takes the split path; false or DBNull falls
							// through to plain k_typ_sr.
							if (dsData.Tables.Count > 0
								&& dsTmp.Tables[0].Rows[0]["rozdelit_aut_PS_SO"] is bool
								&& (bool)dsTmp.Tables[0].Rows[0]["rozdelit_aut_PS_SO"])
							{   // porovnavaci sloupce, vyresim typ samostatne
								// zjistim si typ objektu (je pod polozkou)
							    sql = "select typ_objektu from r_etapy_var where kod = dbo.uf_VratPredchudceStrom( dbo.uf_VratKodRStrom (" + row["kod"] + " , 'r_polozky'), 12, null, 0)";
								// In split mode, reads typ_objektu from the ancestor r_etapy_var
								// record of the item.
								dsTmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
								if (dsTmp.Tables.Count > 0
											&& dsTmp.Tables[0].Rows[0]["typ_objektu"] is byte
											&& (byte)dsTmp.Tables[0].Rows[0]["typ_objektu"] == (byte)1)
									{
									// typ_objektu 1 writes the value to k_typ_sr_ps; any other
									// value or DBNull writes it to k_typ_sr.
									dsData.Tables[0].Rows[0]["k_typ_sr_ps"] = row["k_typ_sr"];
								}
								else
								{   // defaultne se bere jako stavebni jako doposud
									dsData.Tables[0].Rows[0]["k_typ_sr"] = row["k_typ_sr"];
								}
							}
							else
							{   // zadny porovnavaci sloupec takze jen k_typ_sr
								dsData.Tables[0].Rows[0]["k_typ_sr"] = row["k_typ_sr"];
							}
						}

						// Aggregation properties; k_typ_pkv, typ_sazby, jhm1 and jhm2 are written
						// without checking the source row's columns.
						if (fields[6] == 1)
						{	// vlastnosti agregace
							if (dsData.Tables[0].Columns.Contains("varianta")
								&& row.Table.Columns.Contains("varianta"))
							{	// varianta
								dsData.Tables[0].Rows[0]["varianta"] = row["varianta"];
							}
							// typ pkv
							dsData.Tables[0].Rows[0]["k_typ_pkv"] = row["k_typ_pkv"];
							// produktivita
							if (dsData.Tables[0].Columns.Contains("produktivita")
								&& row.Table.Columns.Contains("produktivita"))
							{
								dsData.Tables[0].Rows[0]["produktivita"] = row["produktivita"];
							}
							// kategorie (studové rozpočty)
							if (dsData.Tables[0].Columns.Contains("k_kategorie")
								&& row.Table.Columns.Contains("k_kategorie"))
							{
								dsData.Tables[0].Rows[0]["k_kategorie"] = row["k_kategorie"];
							}
							if (dsData.Tables[0].Columns.Contains("fix_cena")
								&& row.Table.Columns.Contains("fix_cena"))
							{
								dsData.Tables[0].Rows[0]["fix_cena"] = row["fix_cena"];
							}
							// typ sazby
							if (row.Table.Columns.Contains("typ_sazby")
								&& row.Table.Columns.Contains("typ_sazby"))
							{
								// typ_sazby is taken from the source row when present, otherwise
								// set to 2.
								dsData.Tables[0].Rows[0]["typ_sazby"] = row["typ_sazby"];
							}
							else
							{
								dsData.Tables[0].Rows[0]["typ_sazby"] = 2;
							}
							if (dsData.Tables[0].Columns.Contains("jhm1"))
							{
								dsData.Tables[0].Rows[0]["jhm1"] = row["jhm1"];
							}
							if (dsData.Tables[0].Columns.Contains("jhm2"))
							{
								dsData.Tables[0].Rows[0]["jhm2"] = row["jhm2"];
							}
							// zákaz převodu do kalkulace
							if (dsData.Tables[0].Columns.Contains("prebirat_vykon")
								&& row.Table.Columns.Contains("prebirat_vykon"))
							{
								dsData.Tables[0].Rows[0]["prebirat_vykon"] = row["prebirat_vykon"];
							}
						}

						// Only the nazTab table is kept so UlozVlastnosti saves just the record's
						// own table.
						if (dsData.Tables.Count > 1)
						{
							// Iterates backwards so removing a table does not shift the indexes
							// still to be visited.
							for (int n = dsData.Tables.Count - 1; n >= 0; n--)
							{
								if (!dsData.Tables[n].TableName.Equals(nazTab))
								{
									dsData.Tables.Remove(dsData.Tables[n]);
								}
							}
						}
						dataPrvek.UlozVlastnosti(dsData);
						// retArray is shared state across calls; each code is added at most once
						// and only for CENOVE_KALK or POLOZKA types.
						if (!retArray.Contains((int) dsData.Tables[0].Rows[0]["kod"]))
						{
							if (typ == (byte) TYP_PRVKU_C.CENOVE_KALK || typ == (byte) TYP_PRVKU_C.POLOZKA)
							{
								retArray.Add((int) dsData.Tables[0].Rows[0]["kod"]);
							}
						}

						// i counts the processed records: 1 for this one plus whatever
						// aktualizujRozpad reports.
						i = 1;
						

						// The breakdown and value list are rebuilt only for aggregation nodes, and
						// only when price values were requested.
						if (typUzlu == TYP_UZLU.AGREGACE)
						{
							if (fields[2] == 1)
							{	// cenove hodnoty
								i += aktualizujRozpad((int) dsData.Tables[0].Rows[0]["k_str_dz"], (int) dsData.Tables[0].Rows[0]["kod"], row, true, fields, langCode);
								aktualizujRozpis((int) dsData.Tables[0].Rows[0]["k_str_dz"], (int) dsData.Tables[0].Rows[0]["kod"], row);
							}
						}
						return i;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Inserts a new record for row under the structure node kodDZ and returns 1 on success
		/// (kodPolozky receives the new code) or 0 with kodPolozky = -1 when the type is unknown or
		/// no new row could be created. aktualizace is passed on to the breakdown rebuild; fields
		/// and langCode are used only there.
		/// </summary>
		private int vytvorPolozku(int kodDZ, DataRow row, bool aktualizace, out int kodPolozky, byte nahradniTypCiselniku, int[] fields, int langCode)
		{
			string nazTab = "";
			string nazPoleKodu = "";
			int i;
			// nahradniTypCiselniku is used when the row has no typ_ciselniku column or holds a
			// non-byte value such as DBNull.
			byte typ = nahradniTypCiselniku;

			if (row.Table.Columns.Contains("typ_ciselniku") && row["typ_ciselniku"] is byte)
			{
				typ = (byte)row["typ_ciselniku"];
			}

			if (getTableAndCode(typ, ref nazTab, ref nazPoleKodu))
			{
				// The new row already carries its kod, which the language row below uses as its
				// owner code before the main row is saved.
				DataSet dsData = VytvorNovouVetu(nazTab);
				if (dsData != null
					&& dsData.Tables.Count > 0
					&& dsData.Tables[0].Rows.Count > 0)
				{
					// Only the language-1 text row is created here; second-language texts are not
					// written on insert.
					DataSet dsj = AspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazTab + "_jazyk");
					if (dsj != null
						&& dsj.Tables.Count > 0
						&& dsj.Tables[0].Rows.Count > 0)
					{
						if (nazTab.ToLower() == "d_agregace")
						{
							dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 160 ? 160 : row["nazev"].ToString().Length);
						}
						else
						{
							dsj.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 60 ? 60 : row["nazev"].ToString().Length);
						}
						// Language 1 is hard-coded, matching kodJazyk in aktualizujPolozku.
						dsj.Tables[0].Rows[0]["k_jazyk"] = 1;
						dsj.Tables[0].Rows[0][nazPoleKodu] = dsData.Tables[0].Rows[0]["kod"];
						if (dsj.Tables[0].Columns.Contains("popis") && row.Table.Columns.Contains("popis"))
						{
							dsj.Tables[0].Rows[0]["popis"] = row["popis"].ToString().Substring(0, row["popis"].ToString().Length > 5000 ? 5000 : row["popis"].ToString().Length);
						}
						VytvorNovouVetu(dsj);
					}

					// znacka is cut to 15 characters; nazev uses the same 160/60 limits as on
					// update.
					dsData.Tables[0].Rows[0]["znacka"] = row["znacka"].ToString().Substring(0, row["znacka"].ToString().Length > 15 ? 15 : row["znacka"].ToString().Length);
					if (dsData.Tables[0].TableName.ToLower() == "d_agregace"
						|| dsData.Tables[0].TableName.ToLower() == "d_agregace_jazyk")
					{
						dsData.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 160 ? 160 : row["nazev"].ToString().Length);
					}
					else
					{
						dsData.Tables[0].Rows[0]["nazev"] = row["nazev"].ToString().Substring(0, row["nazev"].ToString().Length > 60 ? 60 : row["nazev"].ToString().Length);
					}
					if (dsData.Tables[0].Columns.Contains("popis")
						&& row.Table.Columns.Contains("popis"))
					{
						dsData.Tables[0].Rows[0]["popis"] = row["popis"];
					}
					if (dsData.Tables[0].Columns.Contains("varianta")
						&& row.Table.Columns.Contains("varianta"))
					{
						dsData.Tables[0].Rows[0]["varianta"] = row["varianta"];
					}
					dsData.Tables[0].Rows[0]["k_mj"] = row["k_mj"];
					dsData.Tables[0].Rows[0]["k_typ_pkv"] = row["k_typ_pkv"];
					if (dsData.Tables[0].Columns.Contains("produktivita")
						&& row.Table.Columns.Contains("produktivita"))
					{
						dsData.Tables[0].Rows[0]["produktivita"] = row["produktivita"];
					}
					if (dsData.Tables[0].Columns.Contains("k_kategorie"))
					{
						dsData.Tables[0].Rows[0]["k_kategorie"] = row["k_kategorie"];
					}

					// Unlike the update path, typ_ceny is derived from k_typ_pkv for any item
					// type, and defaults to 2 when neither typ_ceny nor a non-null k_typ_pkv is
					// available.
					if (dsData.Tables[0].Columns.Contains("typ_ceny"))
					{
						if (row.Table.Columns.Contains("typ_ceny"))
						{
							dsData.Tables[0].Rows[0]["typ_ceny"] = row["typ_ceny"];
						}
						else if (row.Table.Columns.Contains("k_typ_pkv")
							&& row["k_typ_pkv"] != System.DBNull.Value)
						{
							// Same rule as on update: typ_pkv 3 or 4 gives 0, anything else or no
							// row gives 2.
							DataSet dst = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format("SELECT typ_pkv FROM c_kv_typy WHERE (kod = {0})", row["k_typ_pkv"]));
							if (dst != null
								&& dst.Tables.Count > 0
								&& dst.Tables[0].Rows.Count > 0
								&& ((byte) dst.Tables[0].Rows[0][0] == 3
									|| (byte) dst.Tables[0].Rows[0][0] == 4))
							{
								dsData.Tables[0].Rows[0]["typ_ceny"] = 0;
							}
							else
							{
								dsData.Tables[0].Rows[0]["typ_ceny"] = 2;
							}
						}
						else
						{
							dsData.Tables[0].Rows[0]["typ_ceny"] = 2;
						}
					}

					// k_str_dz receives the kodDZ parameter, while k_dz receives the _kodDZ field.
					if (dsData.Tables[0].Columns.Contains("k_str_dz"))
					{
						dsData.Tables[0].Rows[0]["k_str_dz"] = kodDZ;
					}
					if (dsData.Tables[0].Columns.Contains("k_dz"))
					{
						dsData.Tables[0].Rows[0]["k_dz"] = _kodDZ;
					}

					// On insert the source joc wins over jc for a target jc column, the reverse of
					// the update order; DBNull becomes 0.
					if (dsData.Tables[0].Columns.Contains("jc"))
					{
						if (row.Table.Columns.Contains("joc"))
						{
							dsData.Tables[0].Rows[0]["jc"] = row["joc"] == System.DBNull.Value ? 0 : row["joc"];
						}
						else
						{
							dsData.Tables[0].Rows[0]["jc"] = row["jc"] == System.DBNull.Value ? 0 : row["jc"];
						}
					}
					else if (row.Table.Columns.Contains("joc"))
					{
						dsData.Tables[0].Rows[0]["joc"] = row["joc"] == System.DBNull.Value ? 0 : row["joc"];
					}
					else
					{
						// Here the target is assumed to have joc and the source jc.
						dsData.Tables[0].Rows[0]["joc"] = row["jc"] == System.DBNull.Value ? 0 : row["jc"];
					}

					// A target pc prefers the source jnc; unlike the update path, a null source pc
					// becomes 0 without trying jc.
					if (dsData.Tables[0].Columns.Contains("pc"))
					{
						if (row.Table.Columns.Contains("jnc"))
						{
							dsData.Tables[0].Rows[0]["pc"] = row["jnc"] == System.DBNull.Value ? 0 : row["jnc"];
						}
						else
						{
							dsData.Tables[0].Rows[0]["pc"] = row["pc"] == System.DBNull.Value ? 0 : row["pc"];
						}
					}
					else if (row.Table.Columns.Contains("jnc"))
					{
						dsData.Tables[0].Rows[0]["jnc"] = row["jnc"] == System.DBNull.Value ? 0 : row["jnc"];
					}
					else
					{
						// Target jnc from source pc, falling back to jc and then 0 when the values
						// are DBNull.
						dsData.Tables[0].Rows[0]["jnc"] = row["pc"] == System.DBNull.Value ? row["jc"] == System.DBNull.Value ? 0 : row["jc"] : row["pc"];
					}

					if (row.Table.Columns.Contains("fix_cena")
						&& dsData.Tables[0].Columns.Contains("fix_cena"))
					{
						dsData.Tables[0].Rows[0]["fix_cena"] = row["fix_cena"];
					}
					// typ sazby
					if (row.Table.Columns.Contains("typ_sazby"))
					{
						dsData.Tables[0].Rows[0]["typ_sazby"] = row["typ_sazby"];
					}
					else
					{
						// Without a source typ_sazby the default is 2, as on update.
						dsData.Tables[0].Rows[0]["typ_sazby"] = 2;
					}
					if (dsData.Tables[0].Columns.Contains("jhm1"))
					{
						dsData.Tables[0].Rows[0]["jhm1"] = row["jhm1"];
					}
					if (dsData.Tables[0].Columns.Contains("jhm2"))
					{
						dsData.Tables[0].Rows[0]["jhm2"] = row["jhm2"];
					}
					// zákaz převodu do kalkulace
					if (dsData.Tables[0].Columns.Contains("prebirat_vykon")
						&& row.Table.Columns.Contains("prebirat_vykon"))
					{
						dsData.Tables[0].Rows[0]["prebirat_vykon"] = row["prebirat_vykon"];
					}
					// k_typ_sr and k_typ_sr_ps are copied as they are; the split by object type
					// done on update is not applied here.
					if (dsData.Tables[0].Columns.Contains("k_typ_sr")
						&& row.Table.Columns.Contains("k_typ_sr"))
					{
						dsData.Tables[0].Rows[0]["k_typ_sr"] = row["k_typ_sr"];
					}
					if (dsData.Tables[0].Columns.Contains("k_typ_sr_ps")
						&& row.Table.Columns.Contains("k_typ_sr_ps"))
					{
						dsData.Tables[0].Rows[0]["k_typ_sr_ps"] = row["k_typ_sr_ps"];
					}

					// The main row is saved before the breakdown is rebuilt, because
					// aktualizujRozpad and aktualizujRozpis read k_str_dz and kod from it.
					UlozData(dsData);

					i = 1;

					// This comparison is case-sensitive, unlike the ToLower checks above.
					if (nazTab == "d_agregace")
					{
						i += aktualizujRozpad((int) dsData.Tables[0].Rows[0]["k_str_dz"], (int) dsData.Tables[0].Rows[0]["kod"], row, aktualizace, fields, langCode);
						aktualizujRozpis((int) dsData.Tables[0].Rows[0]["k_str_dz"], (int) dsData.Tables[0].Rows[0]["kod"], row);
					}

					kodPolozky = (int) dsData.Tables[0].Rows[0]["kod"];
					if (!retArray.Contains(kodPolozky))
					{
						if (typ == (byte) TYP_PRVKU_C.CENOVE_KALK || typ == (byte) TYP_PRVKU_C.POLOZKA)
						{
							retArray.Add(kodPolozky);
						}
					}
					return i;
				}
			}
			kodPolozky = -1;
			return 0;
		}

		/// <summary>
		/// Rebuilds the breakdown of aggregation kodPolDZ from the source item and returns 0, since
		/// i is never changed here. The old breakdown is deleted first, so an item whose typ_ceny
		/// is not 2 ends with an empty breakdown.
		/// </summary>
		private int aktualizujRozpad(int kodDZ, int kodPolDZ, DataRow rowPolozky, bool aktualizovat, int[] fields, int langCode)
		{
			int i = 0;
            
			OdstranData("Cely_Rozpad_Agregace", kodPolDZ);

			// typ_ceny is read from the source row, not from the stored record; a missing column
			// or DBNull skips the rebuild.
			if (rowPolozky.Table.Columns.Contains("typ_ceny")
				&& rowPolozky["typ_ceny"] != System.DBNull.Value
				&& (byte) rowPolozky["typ_ceny"] == 2)
			{	//Kalkulace
				// Loads the source item's r_polozky_kalk rows by its source kod, newest code
				// first.
				DataSet ds4 = VratVlastnostiZTabulky("r_polozky_kalk", new string[] { "*" }, "k_polozka = " + rowPolozky["kod"] + " ORDER BY kod DESC");
				if (ds4 != null && ds4.Tables.Count > 0)
				{
					// Only rows with a positive kod are passed on; -1 is given as the starting
					// parent for the tree walk in aktualizujStromRozpadu.
					aktualizujStromRozpadu(kodDZ, kodPolDZ, -1, aktualizovat, ds4.Tables[0].Select("kod>0"), fields, langCode);
				}
			}
			return i;
		}

		/// <summary>
		/// Rebuilds the d_kv_hodnoty list of aggregation kodPolDZ and returns 0. The old list is
		/// deleted first, so it stays empty unless the source typ_ceny is 1.
		/// </summary>
		private int aktualizujRozpis(int kodDZ, int kodPolDZ, DataRow rowPolozky)
		{
			
		  	OdstranData("Cely_Rozpis_Agregace", kodPolDZ);
		  	
			if (rowPolozky.Table.Columns.Contains("typ_ceny")
				&& rowPolozky["typ_ceny"] != System.DBNull.Value
				&& (byte) rowPolozky["typ_ceny"] == 1)
			{	//Hodnoty
				// Reads only k_typ_pkv and jc of each r_kv_hodnoty row belonging to the source
				// item.
				DataSet hodntoty = VratVlastnostiZTabulky("r_kv_hodnoty", 
					new string[] { "k_typ_pkv",
					"jc" },
					"k_polozka=" + rowPolozky["kod"] + "");
				if (hodntoty!=null && hodntoty.Tables.Count>0)
				{
					foreach (DataRow row in hodntoty.Tables[0].Rows)
					{
						// Each source value becomes its own inserted d_kv_hodnoty row linked
						// through k_agregace; for example three source rows give three inserts.
						DataSet rozp = VratPrazdnouVetu("d_kv_hodnoty");
						rozp.Tables[0].Rows[0]["k_agregace"]=kodPolDZ;
						rozp.Tables[0].Rows[0]["k_typ_pkv"]=row["k_typ_pkv"];
						rozp.Tables[0].Rows[0]["jc"]=row["jc"];
						VytvorNovouVetu(rozp);
					}
				}
			}							
			return 0;			
		}


		/// <summary>
		/// Sets row["jc"] to the sum of jc × mnozstvi over its direct children, which are the rows
		/// with kod &gt; 0 and k_predch equal to row's kod, found in the table of rowPolozky[0].
		/// rowPolozky must not be empty, and an existing jc on row is overwritten.
		/// </summary>
		private void DoplnCenyVRozpadu(DataRow row, DataRow[] rowPolozky)
		{
			DataRow[] radky = rowPolozky[0].Table.Select(string.Format("kod > 0 and k_predch = {0}", row["kod"]));
			decimal pom;
			pom = 0;
			foreach (DataRow radek in radky)
			{
				// A child without a price gets its own price computed first from its children, so
				// the recursion goes down as far as prices are missing.
				if (radek["jc"] == DBNull.Value)
				{
					DoplnCenyVRozpadu(radek, rowPolozky);
				}
				// For example child A with jc 10 and mnozstvi 2, and child B with no jc whose only
				// child has jc 5 and mnozstvi 3: B becomes 15, and with mnozstvi 1 the row becomes
				// 20 + 15 = 35.
				pom += (decimal) radek["jc"]*(decimal) radek["mnozstvi"];
			}
			// A row with no children gets 0.
			row["jc"] = pom;
		}
    }
}

/*
 * Builds the empty table layouts that an import fills, creates items found while splitting data,
 * offers import options, and writes one data base to XML on a worker thread. ExportDZ stores the
 * data base code, the language table and the rights value in fields, opens a log and starts
 * threadExport. threadExport loads tables and readers, then writes the DZ element with its nested
 * sections and the lookup sections into a timestamped file in isolated storage. While it runs,
 * progress and error text go into collections keyed by the thread manager's ID, and threadBezi
 * stays true. Once threadBezi is false, ExportVratZabalenaData packs the file with the data base's
 * mark, returns the bytes and deletes the file.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Runtime;
using System.Text;
using System.Collections;
using System.Threading;
using System.IO.IsolatedStorage;
using System.Data.SqlClient;
using System.Collections.Generic;

using Aldemex.Dms.DataLayer;
using AspeSdilene;
using AspeServer.Interface;
using AspeShared;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for modulDatoveZakladny.
	/// </summary>
	public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
	{
		#region vyhledavani
		// vyhledavani

		protected DataSet vratDZproImport()
		{
			// Every table is added under its own name, so later code reaches it with
			// res.Tables["..."]. Each table must come from its own Copy because a DataTable can
			// belong to only one DataSet.
			DataSet res = new DataSet("datovky");
			try
			{
                logWriter.Write(StringResource.LoadString("strDSimportSuccess"));
				DataSet ds = null;

				#region vyhledavaci tabulka
				// The tables copied here follow the layout VratPrazdnouVetu returns for each name.
				// Later steps write into Rows[0] of d_str_dz, so that copy must hold at least one
				// row.
				ds = VratPrazdnouVetu("d_agregace_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_agregace_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_agregace_kalk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_hmoty_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_hmoty_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_kv_hodnoty"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_kv_hodnoty_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_kv_koef"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_kv_vzorce"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_ostatni_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_ostatni_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_profese_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_profese_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_str_dz"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_str_dz_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_stroje_cu"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("d_stroje_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_utvary"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_mj"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_kv_seznam"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_kv_pkv"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_kv_typy"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_partneri"); res.Tables.Add(ds.Tables[0].Copy());
				ds = VratPrazdnouVetu("c_kategorie"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("c_mj_jazyk"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("c_kv_koef"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("c_sr_typy"); res.Tables.Add(ds.Tables[0].Copy());

                // METODIKA 7 ATRIBUTY
                ds = VratPrazdnouVetu("d_atributy_seznam"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("d_atributy_hodnoty"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("d_agregace_atributy"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("d_dz_aktualni_cu"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("d_vazby_spec"); res.Tables.Add(ds.Tables[0].Copy());
                ds = VratPrazdnouVetu("d_vazby_spec_predpis"); res.Tables.Add(ds.Tables[0].Copy());

                // Holds the data base being imported. It gets one blank row so callers can fill
                // fields without adding a row first.
                DataTable dtDZ = new DataTable("dz");
				dtDZ.Columns.Add("kod", typeof(int));
				dtDZ.Columns.Add("znacka", typeof(string));
				dtDZ.Columns.Add("nove", typeof(int));
				dtDZ.Columns.Add("importovana", typeof(bool));
				dtDZ.Rows.Add(dtDZ.NewRow());
				res.Tables.Add(dtDZ);
				
				// Same pattern as dz: one blank row, with the mark it has in the target and the
				// mark it is imported under.
				DataTable dtCisDZ = new DataTable("c_dz");
				dtCisDZ.Columns.Add("kod", typeof(int));
				dtCisDZ.Columns.Add("znacka", typeof(string));
				dtCisDZ.Columns.Add("znacka_imp", typeof(string));
				dtCisDZ.Rows.Add(dtCisDZ.NewRow());
				res.Tables.Add(dtCisDZ);
				#endregion

				#region odlisne pocty sloupcu (kvuli shodnym stored procedurach pri exportu)
				// These two tables get an extra text column that the empty layout lacks.
				res.Tables["d_agregace_kalk"].Columns.Add("znacka", typeof(string));
				res.Tables["d_kv_koef"].Columns.Add("pkv", typeof(string));
				// globalni jazyk
				DataTable dtJazyk = res.Tables.Add("jazyk");
				dtJazyk.Columns.Add("kod", typeof(int));
				dtJazyk.Columns.Add("nazev", typeof(string));
				dtJazyk.Rows.Add(dtJazyk.NewRow());
				// The language table ends with two rows: a blank one, then code 0 labelled as the
				// current language.
				DataRow drJazyk = dtJazyk.NewRow();
				drJazyk["kod"] = 0;
				drJazyk["nazev"] = @"aktuální jazyk";
				dtJazyk.Rows.Add(drJazyk);

                // vazby strojů a mzdovych profesi na specifikaci DZ:     METODIKA 6.5
                res.Tables["d_vazby_spec"].Columns.Add("DZ_specifikace", typeof(string));
				#endregion

				#region tvorba poli
				// No row is expected to have kod -1, so each select gives the column layout of its
				// table. The five result sets come back in query order, which the renaming below
				// relies on.
				string query = "select * from d_agregace where kod = -1; select * from d_profese where kod = -1; select * from d_hmoty where kod = -1; select * from d_stroje where kod = -1; select * from d_ostatni where kod = -1;";
				DataSet dsCis = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(query);
				if (dsCis != null)
				{
					// The indexes must stay in step with the order of the selects in the query
					// above.
					dsCis.Tables[0].TableName = "d_agregace";
					dsCis.Tables[1].TableName = "d_profese";
					dsCis.Tables[2].TableName = "d_hmoty";
					dsCis.Tables[3].TableName = "d_stroje";
					dsCis.Tables[4].TableName = "d_ostatni";

					foreach(DataTable dt in dsCis.Tables)
					{
						// Clears any rows that did match, so only the structure is merged. The
						// loop runs backwards so removing a row does not shift the ones still to
						// visit.
						for(int i = dt.Rows.Count - 1; i >= 0; i--)
						{
							// v tabulce ponecham jenom strukturu
							dt.Rows.Remove(dt.Rows[i]);
						}
						// Defaults are set before the key is set. Primary key columns reject
						// nulls, so new rows get empty text, -1 and false instead.
						dt.Columns["znacka"].DefaultValue = "";
						dt.Columns["nazev"].DefaultValue = "";
						dt.Columns["k_mj"].DefaultValue = -1;
						dt.Columns["nepouzivat"].DefaultValue = false;
						
						// The four item tables are keyed on mark, name and unit, so a second row
						// with the same triple cannot be added.
						if(dt.TableName != "d_agregace")
						{
							dt.PrimaryKey = new DataColumn[] {dt.Columns["znacka"], dt.Columns["nazev"],dt.Columns["k_mj"]};
						}
						else  
						{
							// Aggregates also key on variant and on this extra flag. Two rows that
							// match in mark, name, variant and unit can both be held if their
							// flags differ, and a new row gets flag 1 by default.
							dt.Columns.Add("dup_priznak", typeof(int));

							dt.PrimaryKey = new DataColumn[] {dt.Columns["znacka"], dt.Columns["nazev"],dt.Columns["varianta"],dt.Columns["k_mj"],dt.Columns["dup_priznak"]};

							dt.Columns["varianta"].DefaultValue = "";
							dt.Columns["dup_priznak"].DefaultValue = 1;
						}
					}

					// The merge brings the five tables into res together with their keys and
					// defaults, because res has no tables of those names yet.
					res.Merge(dsCis);
				}

				// kod_tmp columns on the five item tables exist only when the import type is not
				// 0. Code that reads them must check the same condition.
				if((int)volby_importu.Typ_importu != 0)
				{
					res.Tables["d_hmoty"].Columns.Add("kod_tmp", typeof(int));
					res.Tables["d_hmoty"].Columns["kod_tmp"].DefaultValue = 0;
					res.Tables["d_profese"].Columns.Add("kod_tmp", typeof(int));
					res.Tables["d_profese"].Columns["kod_tmp"].DefaultValue = 0;
					res.Tables["d_stroje"].Columns.Add("kod_tmp", typeof(int));
					res.Tables["d_stroje"].Columns["kod_tmp"].DefaultValue = 0;
					res.Tables["d_ostatni"].Columns.Add("kod_tmp", typeof(int));
					res.Tables["d_ostatni"].Columns["kod_tmp"].DefaultValue = 0;
					res.Tables["d_agregace"].Columns.Add("kod_tmp", typeof(int));
					res.Tables["d_agregace"].Columns["kod_tmp"].DefaultValue = 0;
				}

				// Unlike the columns above, d_str_dz always gets these. Its existing first row is
				// set to 0 directly, because a DefaultValue applies only to rows added later.
				res.Tables["d_str_dz"].Columns.Add("kod_tmp", typeof(int));
				res.Tables["d_str_dz"].Rows[0]["kod_tmp"] = 0;
				res.Tables["d_str_dz"].Columns.Add("k_predch_tmp", typeof(int));
				res.Tables["d_str_dz"].Rows[0]["k_predch_tmp"] = 0;
				res.Tables["d_str_dz"].Columns.Add("vytvoren", typeof(bool));
				#endregion
				// Reached only when every step succeeded. On any exception the catch logs the
				// message, and the partly built set is still returned.
				logWriter.WriteLine("OK");
			}
			catch(Exception ex)
			{
				logWriter.WriteLine(StringResource.LoadString("strError"));
                logWriter.WriteLine(string.Format(StringResource.LoadString("strDSimportError"), ex.Message));
			}
			return res;
		}
		#endregion
		
		#region import
		private void xReadSkip(XmlReader xRead)
		{
			
		}

		/// <summary>
		/// Creates one row in the table chosen by typ_ciselniku, using the mark, type, unit and
		/// price code of drC. It records a copy of the new row in dsRozpadZalozeno and returns the
		/// row's new kod.
		/// </summary>
		private int importVytvorPolozkuzRozpadu(DataRow drC, int kDZ, int jazyk)
		{
			// These defaults match case 1, so any typ_ciselniku outside 1 to 5 also creates an
			// aggregate. The cast to byte throws if the column holds another type.
			string tabulka = "d_agregace";
			string kStrukturaDZ = "k_str_dz";
			string nazevPolozkyKodC = "jnc";
			string nazevPolozkyKodJC = "joc";
			switch ((byte)drC["typ_ciselniku"])
			{
				// Aggregates link to the structure through k_str_dz and use jnc/joc. Types 2 to 5
				// link through k_dz and use pc/jc. For example, typ_ciselniku 3 writes to
				// d_profese, with kDZ placed into k_dz twice.
				case 1:
					tabulka = "d_agregace";
					kStrukturaDZ = "k_str_dz";
					nazevPolozkyKodC = "jnc";
					nazevPolozkyKodJC = "joc";
					break;
				case 2:
					tabulka = "d_hmoty";
					kStrukturaDZ = "k_dz";
					nazevPolozkyKodC = "pc";
					nazevPolozkyKodJC = "jc";
					break;
				case 3:
					tabulka = "d_profese";
					kStrukturaDZ = "k_dz";
					nazevPolozkyKodC = "pc";
					nazevPolozkyKodJC = "jc";
					break;
				case 4:
					tabulka = "d_stroje";
					kStrukturaDZ = "k_dz";
					nazevPolozkyKodC = "pc";
					nazevPolozkyKodJC = "jc";
					break;
				case 5:
					tabulka = "d_ostatni";
					kStrukturaDZ = "k_dz";
					nazevPolozkyKodC = "pc";
					nazevPolozkyKodJC = "jc";
					break;
			}

			DataSet dsToSave = threadSpravce.AspeTabulky.VytvorDefaultniVetu(tabulka);

			// For types 2 to 5 the next line writes the same column again. For aggregates it also
			// fills k_str_dz.
			dsToSave.Tables[0].Rows[0]["k_dz"] = kDZ;
			dsToSave.Tables[0].Rows[0][kStrukturaDZ] = kDZ;
			dsToSave.Tables[0].Rows[0]["znacka"] = drC["znacka"];
			dsToSave.Tables[0].Rows[0]["k_typ_pkv"] = drC["k_typ_pkv"];
			dsToSave.Tables[0].Rows[0][nazevPolozkyKodC] = drC["jc"] == DBNull.Value ? 0 : drC["jc"];
			dsToSave.Tables[0].Rows[0][nazevPolozkyKodJC] = drC["jc"] == DBNull.Value ? 0 : drC["jc"];
			dsToSave.Tables[0].Rows[0]["k_mj"] = drC["k_mj"];
			// The first value of the first returned row is taken as the key of the new record.
			int kod = threadSpravce.AspeTabulky.ZalozNovouVetu(dsToSave)[0][0];
			// The record of created rows is made on first use. It gets one table per target table
			// name, cloned so that it has the same columns.
			if (dsRozpadZalozeno == null)
			{
				dsRozpadZalozeno = new DataSet();
			}
			if (!dsRozpadZalozeno.Tables.Contains(tabulka))
			{
				dsRozpadZalozeno.Tables.Add(dsToSave.Tables[0].Clone());
			}
			// The kod is written before copying so the recorded row carries the database key.
			// ItemArray copies the values into a new row, because a row cannot belong to two
			// tables.
			dsToSave.Tables[0].Rows[0]["kod"] = kod;
			dsRozpadZalozeno.Tables[tabulka].Rows.Add(dsToSave.Tables[0].Rows[0].ItemArray);
			return kod;
		}

        /// <summary>
        /// Runs usp_DZ_VolbyImportu and names its result sets. A null or DBNull k_dz leaves the
        /// first parameter as VratStoredParams prepared it.
        /// </summary>
        public DataSet VratVolbyImportu(object k_dz)
        {
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_VolbyImportu");
            if (k_dz != null && k_dz != DBNull.Value) prms[0].Value = k_dz;
            DataSet ret = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_VolbyImportu", prms);
            // The first set is always named dz. The cu names are given only when exactly three
            // sets come back, so with two sets the second keeps its default name.
            if (ret != null && ret.Tables.Count > 0)
            {
                ret.Tables[0].TableName = "dz";
                if (ret.Tables.Count == 3)
                {
                    ret.Tables[1].TableName = "cu";
                    ret.Tables[2].TableName = "cu_puvodni";
                }
            }
            return ret;
        }

        /// <summary>
        /// Same as VratVolbyImportu but with usp_DZ_VolbyImportuBezStavData, and dz rows are
        /// filtered by typ_dz.
        /// </summary>
        public DataSet VratVolbyImportuBezStavData(object k_dz)
        {
            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_VolbyImportuBezStavData");
            if (k_dz != null && k_dz != DBNull.Value) prms[0].Value = k_dz;
            DataSet ret = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZ_VolbyImportuBezStavData", prms);
            if (ret != null && ret.Tables.Count > 0)
            {
                ret.Tables[0].TableName = "dz";

                // DZ se nabizi podle pravidel TSP/SK; OTS-KP-79-69
                for (int i = ret.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    // A row is dropped only if its typ_dz has text that neither JeToTSPSK nor
                    // JeToOTSKP69 accepts. Rows with an empty or missing typ_dz stay. The loop
                    // runs backwards because rows are removed while it walks.
                    DataRow dr = ret.Tables[0].Rows[i];
                    if (dr["typ_dz"] != null && dr["typ_dz"] != DBNull.Value && dr["typ_dz"].ToString().Trim() != string.Empty
                        && !modulAspeServer.JeToTSPSK(dr["typ_dz"].ToString().Trim()) && !modulAspeServer.JeToOTSKP69(dr["typ_dz"].ToString().Trim()))
                    {
                        ret.Tables[0].Rows.Remove(dr);
                    }
                }

                if (ret.Tables.Count == 3)
                {
                    ret.Tables[1].TableName = "cu";
                    ret.Tables[2].TableName = "cu_puvodni";
                }
            }
            return ret;
        }
		#endregion

		#region export
		[AspeSdilene.Modify("AB", "8.11.2004", TypUpravy.AktualizaceKodu, Popis="pridana prace s nespecifikovanymi chybami")]
		private void threadExport()
		{ 
			try
			{
                // The name joins the current time parts, including milliseconds, without zero
                // padding. It is kept in a field so ExportVratZabalenaData can open the same file
                // later.
                jmenoUnikatnihoSouboru = string.Format("export-{0}-{1}-{2}-{3}-{4}-{5}-{6}-DZ.xml", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond);
			    
				// Progress and error text are kept per thread manager ID. Clearing them first
				// means earlier runs leave no stale message.
				importExportTextChyby[threadSpravce.ID] = "";
				importExportPozice[threadSpravce.ID] = 0;

				int kDZ = this.exKodDZ;
				// vytvor datove sady

				dsDZ = vratDZproExport(kDZ);
				// The item tables come as open readers stored in exportHTReadery rather than
				// loaded tables, and the section writers read them from there.
				exportHTReadery = vratDZReaderyproExport(kDZ);
                dsDZAtributy = vratAtributyDZproExport(kDZ);
				// Adds a copy of the language table passed to ExportDZ. The lookup sections below
				// expect it to be named s__jazyky.
				dsDZ.Tables.Add(exDsJazyk.Tables[0].Copy());

				// tvori soubor
				importExportTmpFile = IsolatedStorageFile.GetUserStoreForDomain();
				using (ms = new IsolatedStorageFileStream(jmenoUnikatnihoSouboru, FileMode.Create, importExportTmpFile))
				{
					XmlTextWriter xmlZap = new XmlTextWriter(ms, Encoding.UTF8);
					xmlZap.Formatting = Formatting.Indented;

					xmlZap.WriteStartDocument();
					xmlZap.WriteStartElement("Datovky");

					// Each lookup table gets an empty pouzito column. Only rows whose pouzito is
					// no longer DBNull when the sections below run are written, so exportDZ has to
					// run first.
					dsDZ.Tables["c_mj"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["c_kv_typy"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["d_cu"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["c_kategorie"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["c_partneri"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["c_utvary"].Columns.Add("pouzito", typeof(string));
					dsDZ.Tables["s__jazyky"].Columns.Add("pouzito", typeof(string));
                    dsDZ.Tables["c_sr_typy"].Columns.Add("pouzito", typeof(string));

					// Writes the DZ element with all its nested sections before the lookup
					// sections that depend on the marks it leaves.
					exportDZ(xmlZap, kDZ);

					xmlZap.WriteStartElement("C_MJ");
					if(dsDZ.Tables["c_mj"] != null)
					{
						foreach(DataRow dr in dsDZ.Tables["c_mj"].Rows)
						{
							if(dr["pouzito"] != DBNull.Value)
							{
								exportC_MJ(xmlZap, dr);
							}
						}
					}
					xmlZap.WriteEndElement();

					xmlZap.WriteStartElement("C_Kategorie");
					if(dsDZ.Tables["c_kategorie"] != null)
					{
						foreach(DataRow dr in dsDZ.Tables["c_kategorie"].Rows)
						{
							if(dr["pouzito"] != DBNull.Value)
							{
								exportC_Kategorie(xmlZap, dr);
							}
						}
					}
					xmlZap.WriteEndElement();

					xmlZap.WriteStartElement("D_CU");
					if(dsDZ.Tables["d_cu"] != null)
					{
						foreach(DataRow dr in dsDZ.Tables["d_cu"].Rows)
						{
							if(dr["pouzito"] != DBNull.Value)
							{
								exportD_CU(xmlZap, dr);
							}
						}
					}
					xmlZap.WriteEndElement();

					xmlZap.WriteStartElement("JAZYKY");
					if(dsDZ.Tables["s__jazyky"] != null)
					{
						foreach(DataRow dr in dsDZ.Tables["s__jazyky"].Rows)
						{
							if(dr["pouzito"] != DBNull.Value)
							{
								exportC_Jazyk(xmlZap,  dr);
							}
						}
					}
					xmlZap.WriteEndElement();

                    xmlZap.WriteStartElement("C_SR_TYPY");
                    if (dsDZ.Tables["c_sr_typy"] != null)
                    {
                        foreach (DataRow dr in dsDZ.Tables["c_sr_typy"].Rows)
                        {
                            if (dr["pouzito"] != DBNull.Value)
                            {
                                exportC_sr_typy(xmlZap, dr);
                            }
                        }
                    }
                    xmlZap.WriteEndElement();

                    // Attributes are not filtered by pouzito. When dsDZAtributy is null the
                    // C_ATRIBUTY element is written empty.
                    xmlZap.WriteStartElement("C_ATRIBUTY");
                    if (dsDZAtributy != null)
                    {
                        foreach (DataRow dr in dsDZAtributy.Tables["d_atributy_seznam"].Rows)
                        {
                            exportC_atributy(xmlZap, dr);
                        }
                    }
                    xmlZap.WriteEndElement();

                    // Closes the Datovky root opened at the start of the document.
                    xmlZap.WriteEndElement();

					xmlZap.WriteEndDocument();
					xmlZap.Flush();
					xmlZap.Close();
					ms.Close();
				}
				// Only reached on success. After an exception dsDZ keeps its data until the next
				// export replaces it.
				dsDZ.Clear();
				dsDZ.Dispose();
			}
			catch(Exception ex)
			{
				// The error text for this thread ID holds the message, followed by " - " and the
				// inner message when there is one. It is written for callers to read after the run
				// ends.
				importExportTextChyby[this.threadSpravce.ID] = ex.Message;
				logWriter.WriteLine(ex.Message);
				logWriter.WriteLine(ex.StackTrace);
				if(ex.InnerException != null)
				{
					importExportTextChyby[this.threadSpravce.ID] = importExportTextChyby[this.threadSpravce.ID].ToString() + " - " + ex.InnerException.Message;
					logWriter.WriteLine(@"");
					logWriter.WriteLine(ex.InnerException.Message);
					logWriter.WriteLine(ex.InnerException.StackTrace);
				}
			}
			// Runs after both success and failure, so ExportVratZabalenaData stops waiting either
			// way. The rights value is cleared for the next export.
			threadBezi = false;
			this.CU = null;

		}
		
		/// <summary>
		/// Returns null while the export thread is still running. Otherwise it packs the file,
		/// passing the mark from exportDZ to zazipuj, and returns the packed bytes. The file is
		/// deleted afterwards, so each finished export can be collected once.
		/// </summary>
		public byte[] ExportVratZabalenaData()
		{
			if(!threadBezi)
			{
				using(ms = new IsolatedStorageFileStream(jmenoUnikatnihoSouboru,  FileMode.Open, importExportTmpFile))
				{
					if(ms != null)
					{
						using(MemoryStream msMem = zazipuj(ms, this.exportZnackaDZ))
						{
							// The buffer is sized to the packed stream, and the stream is rewound
							// before the read, because zazipuj may leave its position at the end.
							byte[] res = new byte[msMem.Length];
							msMem.Seek(0,SeekOrigin.Begin);
							msMem.Read(res,0, res.Length);
							// zavri a smaz streamy
							ms.Close();
							ms = null;
							msMem.Close();
							this.importExportTmpFile.DeleteFile(jmenoUnikatnihoSouboru);
						
							return res;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Runs usp_DZVratProExport for one table with the data base code and rights value as text
		/// parameters. It returns the first result set renamed to the table name.
		/// </summary>
		private DataTable vratTabulkuProExport(int kodDZ, string tabulka)  
		{ 
			SqlParameter[] myParams= new SqlParameter[3];
			myParams[0] = new SqlParameter("@kodDZ",       SqlDbType.VarChar);
			myParams[0].Value = kodDZ.ToString();//kod
			myParams[0].Direction = ParameterDirection.Input;
			myParams[1] = new SqlParameter("@tabulka",       SqlDbType.VarChar);
			myParams[1].Direction = ParameterDirection.Input;
			myParams[1].Value = tabulka;
			myParams[2] = new SqlParameter("@kCU",       SqlDbType.VarChar);
			myParams[2].Value = this.CU;//opravneni 
			myParams[2].Direction = ParameterDirection.Input;
			
			DataSet res = threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratProExport",myParams);
			res.Tables[0].TableName = tabulka;
			// A copy is returned because the result table already belongs to res, and the caller
			// adds it to another DataSet.
			return res.Tables[0].Copy(); 
		}

		/// <summary>
		/// Same parameters and procedure as vratTabulkuProExport, but it returns the rows as an
		/// open reader wrapped in DZSqlDataReader. The caller must close it when done.
		/// </summary>
		private DZSqlDataReader vratReaderProExport(int kodDZ, string tabulka)
		{ 
			SqlParameter[] myParams= new SqlParameter[3];
			myParams[0] = new SqlParameter("@kodDZ",       SqlDbType.VarChar);
			myParams[0].Value = kodDZ.ToString();//kod
			myParams[0].Direction = ParameterDirection.Input;
			myParams[1] = new SqlParameter("@tabulka",       SqlDbType.VarChar);
			myParams[1].Direction = ParameterDirection.Input;
			myParams[1].Value = tabulka;
			myParams[2] = new SqlParameter("@kCU",       SqlDbType.VarChar);
			myParams[2].Value = this.CU;//opravneni 
			myParams[2].Direction = ParameterDirection.Input;

			SqlDataReader rd = threadSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_DZVratProExport",myParams);

			DZSqlDataReader res = new DZSqlDataReader();
			res.NewReader(rd);

			return res;
		}

		/// <summary>
		/// Loads the tables needed as whole sets. Only d_str_dz and d_str_dz_jazyk are filtered
		/// directly, to the root row and that row's translations. Table order does not matter
		/// because tables are looked up by name.
		/// </summary>
		private DataSet vratDZproExport(int kodDZ)
		{
			importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strVytvariSeDataSety");
			DataSet ds = new DataSet();
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_agregace_cu"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_agregace_kalk"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_cu"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_kv_hodnoty"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_kv_hodnoty_cu"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_kv_koef"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "d_kv_vzorce"));
			ds.Tables.Add(VratVlastnostiZTabulky("d_str_dz", new string[]{"*"}, string.Format("kod={0}",kodDZ)).Tables[0].Copy());
			ds.Tables.Add(VratVlastnostiZTabulky("d_str_dz_jazyk", new string[]{"*"}, string.Format("k_str_dz={0}",kodDZ)).Tables[0].Copy());
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_utvary"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_mj"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_kv_seznam"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_kv_pkv"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_kv_typy"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_partneri"));
			ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_kategorie"));
            ds.Tables.Add(vratTabulkuProExport(kodDZ, "c_sr_typy"));

			return ds;
		}

		/// <summary>
		/// Opens twelve readers at once, one per item table, keyed by table name. They stay open
		/// until the section writers consume them.
		/// </summary>
		private Hashtable vratDZReaderyproExport(int kodDZ)
		{
			importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strVytvariSeDataSety");
			Hashtable res = new Hashtable();
			res["d_hmoty"] = vratReaderProExport(kodDZ, "d_hmoty");
			res["d_hmoty_cu"] = vratReaderProExport(kodDZ, "d_hmoty_cu");
			res["d_hmoty_jazyk"] = vratReaderProExport(kodDZ, "d_hmoty_jazyk");
			res["d_ostatni"] = vratReaderProExport(kodDZ, "d_ostatni");
			res["d_ostatni_cu"] = vratReaderProExport(kodDZ, "d_ostatni_cu");
			res["d_ostatni_jazyk"] = vratReaderProExport(kodDZ, "d_ostatni_jazyk");
			res["d_profese"] = vratReaderProExport(kodDZ, "d_profese");
			res["d_profese_cu"] = vratReaderProExport(kodDZ, "d_profese_cu");
			res["d_profese_jazyk"] = vratReaderProExport(kodDZ, "d_profese_jazyk");
			res["d_stroje"] = vratReaderProExport(kodDZ, "d_stroje");
			res["d_stroje_cu"] = vratReaderProExport(kodDZ, "d_stroje_cu");
			res["d_stroje_jazyk"] = vratReaderProExport(kodDZ, "d_stroje_jazyk");
			return res;
		}

        /// <summary>
        /// The batch returns attribute values first, then the attribute list, then the aggregate
        /// links, and the names below follow that order. kodDZ is an int, so only digits go into
        /// the query text.
        /// </summary>
        private DataSet vratAtributyDZproExport(int kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strVytvariSeDataSetyAtributu");
            DataSet ret = new DataSet();
            string sql = string.Format("select kod,znacka,nazev into #sezn from d_atributy_seznam where k_str_dz = {0}\r\n\t\t\t\t\tselect kod,k_atribut,znacka,nazev into #hodn from d_atributy_hodnoty where   k_atribut in (select kod from #sezn)\r\n\t\t\t\t\tselect * from #hodn\r\n\t\t\t\t\tselect * from #sezn\r\n\t\t\t\t\tselect k_agregace,k_atribut_hodnota from d_agregace_atributy where k_atribut_hodnota in (select kod from #hodn)\r\n\t\t\t\t\tdrop table #hodn\r\n\t\t\t\t\tdrop table #sezn", kodDZ);
			ret = SpustPrikaz(sql);

			// All three sets must have rows. A data base with attributes but no aggregate links,
			// for example, gets null and exports no attributes.
			if (ret.Tables.Count > 2 && ret.Tables[0].Rows.Count > 0 && ret.Tables[1].Rows.Count > 0 && ret.Tables[2].Rows.Count > 0)
			{
                ret.Tables[0].TableName = "d_atributy_hodnoty";
                ret.Tables[1].TableName = "d_atributy_seznam";
                ret.Tables[2].TableName = "d_agregace_atributy";
			}
			else
			{
				ret = null;
			}
            return ret;
        }

		/// <summary>
		/// Starts an export only when none is running and returns false otherwise. The progress
		/// text is set even when the call is refused.
		/// </summary>
		public bool ExportDZ(int kodDZ, DataSet dsJazyk, object cu)
		{
			importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strProbihaInicializace");

			if (!threadBezi)
			{
				// A new temporary log file and writer are made for each run, and the export thread
				// logs to them.
				temp_file = Path.GetTempFileName();
				fsLog = new FileStream(temp_file, FileMode.Create, FileAccess.ReadWrite);
				logWriter = new StreamWriter(fsLog, System.Text.Encoding.Default);

				// These fields carry the arguments to threadExport, which takes no parameters.
				this.exKodDZ = kodDZ;
				this.exDsJazyk = dsJazyk;
				this.CU = cu;
				ThreadStart ts = new ThreadStart(threadExport);
				t = new Thread(ts);
				// The flag is set before Start, so a call that arrives before the thread runs is
				// already refused.
				threadBezi = true;
				t.Start();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the DZ element for the root row with kod equal to kodDZ. If there is no such row,
		/// nothing is written, exportZnackaDZ keeps its old value, and the method still returns
		/// true.
		/// </summary>
		private bool exportDZ(XmlTextWriter xWrite, int kodDZ)
		{
			importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportDZ");

			DataRow[] _drDZ = dsDZ.Tables["d_str_dz"].Select(string.Format("kod={0}", kodDZ));
			
			if (_drDZ.Length > 0)
			{
				string nazev = "";
				// The name comes from the translation with k_jazyk 1 when one exists. Otherwise
				// the root row's own name is used.
				DataRow[] _drJazyk = dsDZ.Tables["d_str_dz_jazyk"].Select(string.Format("k_str_dz = {0} and k_jazyk = 1", _drDZ[0]["kod"]));
				if(_drJazyk.Length > 0)
				{
					nazev = _drJazyk[0]["nazev"].ToString().Trim();
				}
				else
				{
					nazev = _drDZ[0]["nazev"].ToString().Trim();
				}
				#region zapisi se zacatek
				xWrite.WriteStartElement("DZ");
				writeString(xWrite, "znacka", _drDZ[0]["znacka"]);
				// Kept for ExportVratZabalenaData, which passes it to zazipuj when packing the
				// file.
				exportZnackaDZ = _drDZ[0]["znacka"].ToString().Trim();
				writeString(xWrite, "nazev", nazev);
                writeString(xWrite, "typ_DZ", _drDZ[0]["typ_dz"] == null && _drDZ[0]["typ_dz"] == DBNull.Value ? "" : _drDZ[0]["typ_dz"].ToString().Trim());
						
				#region struktura
				// The sections are written in the order Agregace, Hmoty, Stroje, Mzdy, Ostatni,
				// each wrapped in its own element.
				xWrite.WriteStartElement("Agregace");
				exportStruktura(xWrite, kodDZ);
				xWrite.WriteEndElement();
				#endregion

				#region hmoty
				xWrite.WriteStartElement("Hmoty");
				exportHmota(xWrite, kodDZ);
				xWrite.WriteEndElement();
				#endregion

				#region stroje
				xWrite.WriteStartElement("Stroje");
				exportStroj(xWrite, kodDZ);
				xWrite.WriteEndElement();
				#endregion				

				#region mzdy	
				xWrite.WriteStartElement("Mzdy");
				exportMzda(xWrite, kodDZ);
				xWrite.WriteEndElement();
				#endregion

				#region ostatni		
				xWrite.WriteStartElement("Ostatni");
				exportOstatni(xWrite, kodDZ);
				xWrite.WriteEndElement();
				#endregion

		
				#region doplnkove jazyky 
				// Translations are written as jazyk elements unless k_jazyk equals kodJazyku. A
				// k_jazyk that is not an int, such as DBNull, is skipped.
				DataRow[] _drJazykyDZ = dsDZ.Tables["d_str_dz_jazyk"].Select(string.Format("k_str_dz={0}", kodDZ));
				foreach(DataRow dr in _drJazykyDZ)
				{
					if(dr["k_jazyk"] is int)
					{
						if((int)dr["k_jazyk"] != kodJazyku)
						{
							xWrite.WriteStartElement("jazyk");
							writeString(xWrite, "nazev", dr["nazev"]);
							writeString(xWrite, "k_jazyk", exportJazyk(dr["k_jazyk"]));
							xWrite.WriteEndElement();
						}
					}
				}
				#endregion
				
				#region export koeficientu
				// Exports the coefficient data linked from the root row's k_kv. It is the last
				// child of DZ.
				exportKV(xWrite, _drDZ[0]["k_kv"], kodDZ);
				#endregion
						
				xWrite.WriteEndElement();
				#endregion
			}
		
			return true;
		}

		/// <summary>
		/// Writes the subtree below kodPar depth first. Each child gets a Struktura element with
		/// mark, name and coefficients, then its own subtree, then its translations. After all
		/// siblings, the items of kodPar are written. Example: root 10 with children 11 and 12,
		/// where 11 has child 13, gives Struktura 11 containing Struktura 13 (holding items of 13),
		/// items of 11 and languages of 11; then Struktura 12; then items of 10.
		/// </summary>
		private void exportStruktura(XmlTextWriter xWrite, int kodPar)
		{
			importExportInfo[threadSpravce.ID] = "Exportují se agregace";

			// The reader for this level stays open while the recursion opens one for each deeper
			// level. The number of open readers grows with tree depth.
			DZSqlDataReader rd = vratReaderProExport(kodPar,"d_str_dz");
			// Translations of all children of kodPar, read once for the whole sibling group.
			DataTable jazyky = rd.EOF ? null : vratTabulkuProExport(kodPar, "d_str_dz_jazyk");

			// The loop treats the reader as on its current row while EOF is false, and moves on
			// with Read at the end of each pass.
			while(!rd.EOF)
			{
				xWrite.WriteStartElement("Struktura");
				writeString(xWrite, "znacka", rd["znacka"]);
				writeString(xWrite, "nazev", rd["nazev"]);
				//tvori se koeficient
				this.exportKV_KOEF(xWrite, -1,  (int)rd["kod"]);
		
				// The recursive call comes before this element is closed, so child structures nest
				// inside their parent in the XML.
				exportStruktura(xWrite, (int)rd["kod"]);

				#region doplnkove jazyky
                // Of the translation rows read for kodPar, only those whose k_str_dz equals the
                // current node's kod are written.
                foreach (DataRow rLoc in jazyky.Rows)
                {
                    // jazyky is null only when there are no children, and then this loop never
                    // runs. A k_jazyk that is not an int is skipped.
                    if((int)rLoc["k_str_dz"] == (int)rd["kod"] && rLoc["k_jazyk"] is int)
                    {
                        if((int)rLoc["k_jazyk"] != kodJazyku)
                        {
                            xWrite.WriteStartElement("jazyk");
                            writeString(xWrite, "nazev", rLoc["nazev"]);
                            writeString(xWrite, "k_jazyk", exportJazyk(rLoc["k_jazyk"]));
                            xWrite.WriteEndElement();
                        }
                    }
                }
				#endregion
					
				// Read comes after the element is closed, so every field of the current row is
				// used before the reader moves on.
				xWrite.WriteEndElement();
				rd.Read(); 
			}

			// Items of kodPar come after all its child structures, inside the parent's element.
			this.exportPolozka(xWrite, kodPar);

			try
			{
				// Errors while closing the reader are ignored, so the export carries on with the
				// next sibling or section.
				rd.Close();
			}
			catch 
			{
			}
		}
		#endregion
	}
}

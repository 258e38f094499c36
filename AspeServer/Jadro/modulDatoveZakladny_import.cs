/*
 * Imports the data held in dsDZ into the server database as one long sequence of stages. The
 * stages are codebooks, the root structure row, structures, formulas and coefficients, numbered
 * codebooks and aggregations, breakdown rows, price levels, language rows and attributes. Each
 * stage saves through VytvorNoveVetyAVratKody, and the returned int[][] maps old kod values to new
 * ones, so later stages rewrite foreign keys with maps made by earlier stages and the order cannot
 * change. dsDZ, htImportDZ, importIndex and the progress and status fields are shared across
 * stages. At each cancellation check, a false threadBezi rolls back via ZrusTransakci, deletes the
 * partial import with ImportSmazDZ and returns, and the finally block resets the flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;

using AspeSdilene;

namespace AspeServer.Jadro
{
	public partial class modulDatoveZakladny : Modul, AspeServer.Interface.ImodulDatoveZakladny
    {
		#region Import
		/// <summary>
		/// Importni procedura dat do datoveho zakladu
		/// </summary>
		[Modify("HO", "8.11.2004", TypUpravy.Zmena, Popis = "pridana prace s nespecifikovanymi chybami")]
		private void importThreadDokonci() {
            // ImportBezi is set true here and again at many steps below, and the finally block at
            // the end clears it on every exit path, including early returns.
            ImportBezi = true;
            // Progress is a whole percentage that each loop below recomputes from its own row
            // counter.
            importExportProcento = 0;
			
			System.Collections.Hashtable importKodCislVolColl = new System.Collections.Hashtable();	// resi problemy s kody v tabulkach cislovanych cislenikov (struktura)
			// Later stages read importIndex[1] as the new kod of the structure row whose old kod
			// is 1, and importIndex[old k_str_dz] for the other structure rows. ImportSmazDZ also
			// receives it on every cancellation.
			System.Collections.Hashtable importIndex = new System.Collections.Hashtable();				// vrati pocet prvkov tabulky ktore boli importovane
			// vrati hashtable kde su jednotlive tabulky s ich prvkami ktore boli importovane a prepojene na kody z datoveho zakladu
			// napr dynamicIndex["d_str_dz"] = hashtable kde sa nachadzaju eschce pridane prvky do tabulky d_str_dz
			
            #region Import ciselníkù
            try
            {
                    // import ciselníku z datoveho zakladu
                    DataSet tempds = ImportCiselniky(importKodCislVolColl, importIndex);
                    // A null result from ImportCiselniky ends the import without an error message,
                    // but the finally block still clears threadBezi and ImportBezi.
                    if (tempds == null)
                        return;
                    
                    // tempDR is reused for two lookups into dsDZ before any structure is written.
                    DataRow[] tempDR;

                    // The structure row with kod 1 takes the name and mark the user chose in
                    // volby_importu, so the imported root is saved under those values.
                    tempDR = dsDZ.Tables["d_str_dz"].Select("kod = 1");
                    if( tempDR != null && tempDR.Length > 0)
                    {
                        // znacka is cut to its first 20 characters. For example, a 25-character
                        // Znacka keeps characters 0 to 19, and a 12-character one is stored
                        // unchanged.
                        tempDR[0]["znacka"] = (volby_importu.Znacka.Length > 20 ? volby_importu.Znacka.Substring(0,20) : volby_importu.Znacka);
                        tempDR[0]["nazev"] = volby_importu.Nazev;
                    }

                    // Only the language row of the root structure for the current kodJazyku gets
                    // the new name; rows in other languages keep their imported name.
                    tempDR = dsDZ.Tables["d_str_dz_jazyk"].Select(String.Format("k_str_dz = 1 and k_jazyk = {0}", kodJazyku));
                    if( tempDR != null && tempDR.Length > 0)
                    {
                        tempDR[0]["nazev"] = volby_importu.Nazev;
                    }
            #endregion

                    #region Import datneho zakladu
                    #region Import ciselnikov / datovych zakladnov)
                    // The specification import runs only when volbySpec is set, and it runs before
                    // the structures are saved.
                    if (volbySpec != null) // import specifikacie ak je to treba
                        ImportSpecifikace();

                    try
                    {
                        // Each stage writes its message with Write and then finishes the same log
                        // line with "OK" or the error text in its catch block.
                        logWriter.Write(StringResource.LoadString("strImportStructSuccess"));

                        // A cancellation here happens before any structure is saved, but it still
                        // rolls back the transaction and calls ImportSmazDZ, since the codebooks
                        // may already be written.
                        if (!threadBezi)
						{
							threadSpravce.AspeTabulky.ZrusTransakci();
                            ImportSmazDZ(importIndex);
                            ImportBezi = false;
                            return;
						}

                        // Status text is kept per thread, keyed by the ID of threadSpravce, so a
                        // caller can show which stage this import is in.
                        this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeAgregace");
                        ImportBezi = true;
						// importPoziceStruktury records how many structure rows dsDZ holds at the
						// point the structures start to be saved.
						importPoziceStruktury = dsDZ.Tables["d_str_dz"].Rows.Count;
						
						// When htImportDZ[1][1] has no value yet, it is read from the first row of
						// g_param. It is stored only if the query returns an Int32, so a null or
						// other type leaves it null for the calls below.
						if(this.htImportDZ[1][1] == null)
							{
								object objRozv = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 k_kv_rozvinuty from g_param");
								if(objRozv != null && objRozv is Int32)
								{
									this.htImportDZ[1][1] = (Int32)objRozv;
								}
							}
	

						// ImportujStruktury saves the structure rows and fills importIndex. Its
						// fourth argument, htImportDZ[1][1], is the same value later used as k_kv
						// in every c_kv_pkv lookup.
						ImportujStruktury(dsDZ, null, null, this.htImportDZ[1][1], false, importIndex);
						// kodImportDZ is updated only if the root structure got a new kod;
						// otherwise it keeps its previous value.
						if(importIndex[1]!=null)
						{
							kodImportDZ = importIndex[1];
						}
						logWriter.WriteLine("OK");
                    }
                    catch (Exception esg)
                    {
						logWriter.WriteLine(StringResource.LoadString("strError"));
                        // Only the message of the original exception is passed into the new one.
                        // The outer catch then stores that text as the import error.
                        throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportStrDZ"), esg.Message));
                    }
                    #endregion

                    #region Import specifik. koeficienta a vzorcov
                    try
                    {
                        logWriter.Write(StringResource.LoadString("strVzorceKoefImportSuccess"));

                        this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeVzorce");
                        ImportBezi = true;

                        // Exactly one of two paths runs when vytvorenyKV is true or importKoef is
                        // true. When importKoef is false and vytvorenyKV is false, neither
                        // formulas nor coefficients are imported.
                        if (importKoef && !vytvorenyKV)
                        {
                            // Each formula's k_pkv is switched to the row in dsDZJednNah.c_kv_pkv
                            // that has the same k_typ_pkv under the target k_kv. Formulas with no
                            // match keep their old k_pkv and k_str_dz.
                            foreach (DataRow vzorecRow in dsDZ.Tables["d_kv_vzorce"].Rows)
                            {
                                DataRow[] pkvRow = dsDZ.Tables["c_kv_pkv"].Select(String.Format("kod = {0}", vzorecRow["k_pkv"]));
                                if (pkvRow.Length > 0)
                                {
                                    DataRow[] pkvTypeRow = dsDZJednNah.Tables["c_kv_pkv"].Select(String.Format("k_kv = {0} and k_typ_pkv = {1}", this.htImportDZ[1][1], pkvRow[0]["k_typ_pkv"]));
                                    if (pkvTypeRow.Length > 0)
                                    {
                                        vzorecRow["k_pkv"] = pkvTypeRow[0]["kod"];
                                        vzorecRow["k_str_dz"] = importIndex[1];
                                    }
                                }
                            }

                            // tempds is used as a carrier for a single save. A copy is added
                            // because a DataTable can belong to only one DataSet, and dsDZ's own
                            // table is still read below.
                            tempds.Tables.Clear();
                            tempds.Tables.Add(dsDZ.Tables["d_kv_vzorce"].Copy());
                            // novySaveKodV[0] is indexed by the old formula kod and gives the kod
                            // the formula received when saved, as the lookups at 148 and 183 read
                            // it.
                            int[][] novySaveKodV = VytvorNoveVetyAVratKody(tempds);

                            // ukladanie
                            {
                                // poradi_importu counts rows for the progress bar. For example,
                                // with 4 rows it gives 25, 50, 75 and 100.
                                int poradi_importu = 1;
                                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeKoeficienty");
                                ImportBezi = true;
                                // VratPrazdnouVetu supplies a dataset with the d_kv_koef schema,
                                // and its placeholder row is removed so that only built rows get
                                // saved.
                                tempds = VratPrazdnouVetu("d_kv_koef");
                                tempds.Tables[0].Rows.Clear();
                                // Each c_kv_koef row is followed from its pkv to the pkv type,
                                // then to the target pkv in dsDZJednNah, then to the formula. The
                                // formula lookup only works because the loop at 109 has already
                                // rewritten d_kv_vzorce.k_pkv to target codes. Rows that break the
                                // chain at any step are skipped.
                                foreach (DataRow drVol in dsDZ.Tables["c_kv_koef"].Rows)
                                {
                                    importExportProcento = (poradi_importu++ * 100) / dsDZ.Tables["c_kv_koef"].Rows.Count;
                                    DataRow DrNovaPolozka = tempds.Tables["d_kv_koef"].NewRow();
                                    DataRow[] jznPole = dsDZ.Tables["c_kv_pkv"].Select(String.Format("kod = {0}", drVol["k_pkv"]));
                                    if (jznPole.Length > 0)
                                    {
                                        DataRow[] newKv = dsDZJednNah.Tables["c_kv_pkv"].Select(String.Format("k_kv = {0} and k_typ_pkv = {1}", this.htImportDZ[1][1], jznPole[0]["k_typ_pkv"]));
                                        if (newKv.Length > 0)
                                        {
                                            DataRow[] rowsVzorec = dsDZ.Tables["d_kv_vzorce"].Select(String.Format("k_pkv = {0}", newKv[0]["kod"]));

                                            if (rowsVzorec.Length > 0)
                                            {
                                                DrNovaPolozka["k_vzorec"] = novySaveKodV[0][(Int32)rowsVzorec[0]["kod"]]; // najdi rozpad s jeho novim kodom
                                                DrNovaPolozka["znacka"] = drVol["znacka"];
                                                DrNovaPolozka["koef"] = drVol["koef"];
                                                DrNovaPolozka["k_str_dz"] = importIndex[1];
                                                // Adding the ItemArray copies the values into a new
                                                // row of the table, rather than attaching the row
                                                // built by NewRow.
                                                tempds.Tables["d_kv_koef"].Rows.Add(DrNovaPolozka.ItemArray);
                                            }
                                        }
                                    }
                                }

                                // The returned code map is not needed, because no later step
                                // refers to these coefficient rows.
                                VytvorNoveVetyAVratKody(tempds);


                                tempds = VratPrazdnouVetu("d_kv_koef");
                                tempds.Tables[0].Rows.Clear();
                                poradi_importu = 1;
                                importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeKoeficienty");
                                ImportBezi = true;
                                // This second pass handles d_kv_koef, whose rows name their pkv by
                                // a text mark instead of a code. Rows with an empty or
                                // whitespace-only pkv are skipped.
                                foreach (DataRow drVol in dsDZ.Tables["d_kv_koef"].Rows)
                                {
                                    importExportProcento = (poradi_importu++ * 100) / dsDZ.Tables["d_kv_koef"].Rows.Count;
                                    DataRow DrNovaPolozka = tempds.Tables["d_kv_koef"].NewRow();
                                    string pkvStr = drVol["pkv"].ToString().Trim();

                                    if (pkvStr != String.Empty)
                                    {
                                        // The mark is looked up as a c_kv_typy znacka. Its type
                                        // kod is translated through htImportDZ[2] before the
                                        // target pkv is searched under k_kv htImportDZ[1][1].
                                        DataRow[] foundPKv = dsDZ.Tables["c_kv_typy"].Select("znacka = '" + pkvStr + "'");
                                        if (foundPKv.Length > 0)
                                        {
                                            DataRow[] foundPKvInNewKV = dsDZJednNah.Tables["c_kv_pkv"].Select(String.Format("k_kv = {0} and k_typ_pkv = {1}", this.htImportDZ[1][1], htImportDZ[2][foundPKv[0]["kod"]]));
                                            if (foundPKvInNewKV.Length > 0)
                                            {
                                                DataRow[] rowsVzorec = dsDZ.Tables["d_kv_vzorce"].Select(String.Format("k_pkv = {0}", foundPKvInNewKV[0]["kod"]));
                                                if (rowsVzorec.Length > 0)
                                                {
                                                    DrNovaPolozka["k_vzorec"] = novySaveKodV[0][(Int32)rowsVzorec[0]["kod"]]; // najdi rozpad s jeho novim kodom
                                                    DrNovaPolozka["znacka"] = drVol["znacka"];
                                                    DrNovaPolozka["koef"] = drVol["koef"];
                                                    // Unlike the first pass, which puts every row on the
                                                    // root, each coefficient keeps its own structure,
                                                    // remapped from its old k_str_dz through
                                                    // importIndex.
                                                    DrNovaPolozka["k_str_dz"] = importIndex[(int)drVol["k_str_dz"]];

                                                    tempds.Tables["d_kv_koef"].Rows.Add(DrNovaPolozka.ItemArray);
                                                }
                                            }
                                        }
                                    }
                                }

                                ImportBezi = true;
                                // vytvorim trieden tabulku kde budu poli
                                DataTable DaTablePorasknutych = tempds.Tables["d_kv_koef"].Clone();
                                int kontKod = 0;
                                while (kontKod < tempds.Tables["d_kv_koef"].Rows.Count)
                                {
                                    DaTablePorasknutych.Rows.Add(tempds.Tables["d_kv_koef"].Rows[kontKod].ItemArray);
                                    kontKod++;
                                    // The loop advances i only when no row was removed, because
                                    // RemoveAt shifts the next row into position i.
                                    for (int i = kontKod; i < tempds.Tables["d_kv_koef"].Rows.Count; )
                                        if (tempds.Tables["d_kv_koef"].Rows[kontKod - 1]["k_str_dz"].ToString().CompareTo(tempds.Tables["d_kv_koef"].Rows[i]["k_str_dz"].ToString()) == 0 &&
                                            tempds.Tables["d_kv_koef"].Rows[kontKod - 1]["k_vzorec"].ToString().CompareTo(tempds.Tables["d_kv_koef"].Rows[i]["k_vzorec"].ToString()) == 0 &&
                                            tempds.Tables["d_kv_koef"].Rows[kontKod - 1]["znacka"].ToString().CompareTo(tempds.Tables["d_kv_koef"].Rows[i]["znacka"].ToString()) == 0)
                                            tempds.Tables["d_kv_koef"].Rows.RemoveAt(i);
                                        else
                                            ++i;
                                }

                                // Only the deduplicated table is saved; the built table with
                                // duplicates is discarded with the cleared tables.
                                tempds.Tables.Clear();
                                tempds.Tables.Add(DaTablePorasknutych);
                                VytvorNoveVetyAVratKody(tempds);
                                ImportBezi = true;
                            }
                        }

                        // In this path, formula pkv codes are translated through
                        // importKodCislVolColl, the map ImportCiselniky filled, instead of through
                        // a search in dsDZJednNah. Every formula is put on the root structure.
                        if (vytvorenyKV)
                        {
                            foreach (DataRow dr in dsDZ.Tables["d_kv_vzorce"].Rows)
                            {
                                dr["k_str_dz"] = importIndex[1];
                                dr["k_pkv"] = importKodCislVolColl[dr["k_pkv"]];
                            }

                            tempds.Tables.Clear();
                            tempds.Tables.Add(dsDZ.Tables["d_kv_vzorce"].Copy());
                            // novyID[0] maps old formula kod values to their saved kod values and
                            // is read at 251.
                            int[][] novyID = VytvorNoveVetyAVratKody(tempds);

                            // ukladanie (konverzia vzorca "jednerho typo PKV na o co vsetko sa jednalo
                            {
                                int poradi_importu = 1;
                                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeKoeficienty");
                                ImportBezi = true;
                                // Coefficient rows are changed in place in dsDZ. The chain runs
                                // from the c_kv_typy mark, through htImportDZ[2], to a c_kv_pkv
                                // row of dsDZ itself, through importKodCislVolColl, and on to the
                                // formula whose k_pkv was rewritten at 224.
                                foreach (DataRow drVol in dsDZ.Tables["d_kv_koef"].Rows)
                                {
                                    importExportProcento = (poradi_importu++ * 100) / dsDZ.Tables["d_kv_koef"].Rows.Count;
                                    string pkvStr = drVol["pkv"].ToString().Trim();
                                    // vyhladanie starych kodov
                                    DataRow[] foundPKv = dsDZ.Tables["c_kv_typy"].Select("znacka = '" + pkvStr + "'");
                                    
                                    if (foundPKv.Length > 0)
                                    {
                                        foundPKv = dsDZ.Tables["c_kv_pkv"].Select("k_typ_pkv = " + this.htImportDZ[2][foundPKv[0]["kod"]]);
                                        if (foundPKv.Length > 0)
                                        {
                                            foundPKv = dsDZ.Tables["d_kv_vzorce"].Select("k_pkv = " + importKodCislVolColl[foundPKv[0]["kod"]]);
                                            if (foundPKv.Length > 0)
                                            {
                                                drVol["k_vzorec"] = novyID[0][(Int32)foundPKv[0]["kod"]]; // najdi rozpad s jeho novim kodom
                                            }
                                        }
                                    }

                                    // k_str_dz is remapped whether or not a formula was found, so
                                    // a row with no match keeps its old k_vzorec but gets the new
                                    // structure code.
                                    drVol["k_str_dz"] = importIndex[(Int32)drVol["k_str_dz"]];
                                }

                                // This is the same first-occurrence deduplication as above, but it
                                // removes rows directly from dsDZ's d_kv_koef table.
                                DataTable DaTablePorasknutych = dsDZ.Tables["d_kv_koef"].Clone();
                                int kontKod = 0;
                                while (kontKod < dsDZ.Tables["d_kv_koef"].Rows.Count)
                                {
                                    DaTablePorasknutych.Rows.Add(dsDZ.Tables["d_kv_koef"].Rows[kontKod].ItemArray);
                                    kontKod++;
                                    for (int i = kontKod; i < dsDZ.Tables["d_kv_koef"].Rows.Count; )
                                        if (dsDZ.Tables["d_kv_koef"].Rows[kontKod - 1]["k_str_dz"].ToString().CompareTo(dsDZ.Tables["d_kv_koef"].Rows[i]["k_str_dz"].ToString()) == 0 &&
                                            dsDZ.Tables["d_kv_koef"].Rows[kontKod - 1]["k_vzorec"].ToString().CompareTo(dsDZ.Tables["d_kv_koef"].Rows[i]["k_vzorec"].ToString()) == 0 &&
                                            dsDZ.Tables["d_kv_koef"].Rows[kontKod - 1]["znacka"].ToString().CompareTo(dsDZ.Tables["d_kv_koef"].Rows[i]["znacka"].ToString()) == 0)
                                            dsDZ.Tables["d_kv_koef"].Rows.RemoveAt(i);
                                        else
                                            ++i;
                                }
                                tempds.Tables.Clear();
                                tempds.Tables.Add(DaTablePorasknutych);
                                // The pkv text column serves only the lookups above. It is dropped
                                // here because this path saves a clone of dsDZ's table, while the
                                // first path builds its rows on the schema from VratPrazdnouVetu.
                                tempds.Tables[0].Columns.Remove("pkv");
                                VytvorNoveVetyAVratKody(tempds);
                            }
                        }
                        logWriter.WriteLine("OK");
                    }
                    catch (Exception esg)
                    {
                        logWriter.WriteLine(StringResource.LoadString("strError"));
                        throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZvzorce_koef"), esg.Message));
                    }
                    #endregion
            #endregion                   

                    #region Import cisel. agregaci, rozpadov, CU, atributov,...
                    // UpravaCiselnikuAgregaci adjusts the codebook and aggregation tables of dsDZ,
                    // given importIndex, before they are saved.
                    UpravaCiselnikuAgregaci(dsDZ, importIndex);
            int poradi = 1;
            // pocetsavednutychKTabl holds one code map per table, in the order the tables are
            // added to tempds below. Every later remap of items or aggregations depends on that
            // order.
            int[][] pocetsavednutychKTabl;
            #region Import cisel. agregaci

            try
            {
                logWriter.Write(StringResource.LoadString("strCisAgrSaveSuccess"));
                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");

                tempds.Tables.Clear();
                // This order fixes the map positions: 0 is d_hmoty, 1 is d_profese, 2 is d_stroje,
                // 3 is d_ostatni and 4 is d_agregace.
                tempds.Tables.Add(dsDZ.Tables["d_hmoty"].Copy());
                tempds.Tables.Add(dsDZ.Tables["d_profese"].Copy());
                tempds.Tables.Add(dsDZ.Tables["d_stroje"].Copy());
                tempds.Tables.Add(dsDZ.Tables["d_ostatni"].Copy());
                tempds.Tables.Add(dsDZ.Tables["d_agregace"].Copy());

                ImportBezi = true;
                pocetsavednutychKTabl = VytvorNoveVetyAVratKody(tempds);

                // uprava cislovanych ciselnikov plus ukladanie rozpadov, koeficientov a vzorcov
                ImportBezi = true;
                logWriter.WriteLine("OK");
            }
            catch (Exception esg)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZukladaniCisAgr"), esg.Message));
            }
            #endregion

            #region Uprava rozpadov

            try
            {
                logWriter.Write(StringResource.LoadString("strRozpadUpravaSucess"));
                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeRozpady");

                poradi = 1;
                // dsRozpadZalozeno is cleared before the loop, and the lookups at 390 search it
                // only when it is non-null and contains the table in question.
                dsRozpadZalozeno = null;
                foreach (DataRow drVol in dsDZ.Tables["d_agregace_kalk"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / dsDZ.Tables["d_agregace_kalk"].Rows.Count;
                    ImportBezi = true;

                    if (!threadBezi)
                    {
                        this.threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportSmazDZ(importIndex);
                        ImportBezi = false;
                        return;
                    }

                    // Every breakdown row gets its parent aggregation remapped first, whether or
                    // not its item can be resolved below.
                    drVol["k_agregace"] = pocetsavednutychKTabl[4][(Int32)drVol["k_agregace"]];
                    if (drVol["typ_ciselniku"] != System.DBNull.Value)
                    {
                        // typ_ciselniku selects the table that holds the item and the price column
                        // used to match it. Type 1 is d_agregace with joc, and types 2 to 5 are
                        // the other tables with jc. Any other value leaves tabTemp empty, so the
                        // row keeps its item fields unchanged.
                        String tabTemp = "";
                        String tabCamp = "jc";
                        switch ((Byte)drVol["typ_ciselniku"])
                        {
                            case 1: tabTemp = "d_agregace"; tabCamp = "joc"; break;
                            case 2: tabTemp = "d_hmoty"; break;
                            case 3: tabTemp = "d_profese"; break;
                            case 4: tabTemp = "d_stroje"; break;
                            case 5: tabTemp = "d_ostatni"; break;
                        }

                        // An item is resolved only when the row has a non-empty znacka and a known
                        // type.
                        if (drVol["znacka"] != System.DBNull.Value && drVol["znacka"].ToString() != "" && !tabTemp.Equals(""))
                        {
                            // A missing dz, or a dz that htImportDZ[8] maps to -1, means the item
                            // is searched among the data being imported. Otherwise it is searched
                            // in the database under the mapped k_dz.
                            if (drVol["dz"] == System.DBNull.Value || (Int32)htImportDZ[8][(Int32)drVol["dz"]] == -1)
                            {
                                // Single quotes are doubled so the mark is read as a literal in
                                // the DataTable filter.
                                String commandZnacka = String.Format("znacka='{0}'", drVol["znacka"].ToString().Trim().Replace("'", "''"));
                                String command = commandZnacka;
                                // The price is added only when jc holds a Decimal. Commas become
                                // dots so that a culture-formatted value such as 12,50 reads as
                                // 12.50 in the filter.
                                if (drVol["jc"] is Decimal)
                                    command = commandZnacka + " AND " + tabCamp + " = " + drVol["jc"].ToString().Replace(",", ".");
                                // Matches are tried in order. The first is the imported table by
                                // mark and price, then by mark only. Next comes dsRozpadZalozeno
                                // the same two ways, and last a new item from
                                // importVytvorPolozkuzRozpadu. A price match clears jc and k_mj,
                                // while a mark-only match keeps jc and clears k_mj.
                                DataRow[] foundDRNewCisl = dsDZ.Tables[tabTemp].Select(command);
                                if (foundDRNewCisl.Length > 0)
                                {
                                    switch ((Byte)drVol["typ_ciselniku"])
                                    {
                                        // Each continue inside the switch moves on to the next
                                        // breakdown row. Type 1 reads map position 4, and types 2
                                        // to 5 read positions 0 to 3.
                                        case 1: drVol["k_pol_dz"] = pocetsavednutychKTabl[4][(Int32)foundDRNewCisl[0]["kod"]]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 2: drVol["k_pol_dz"] = pocetsavednutychKTabl[0][(Int32)foundDRNewCisl[0]["kod"]]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 3: drVol["k_pol_dz"] = pocetsavednutychKTabl[1][(Int32)foundDRNewCisl[0]["kod"]]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 4: drVol["k_pol_dz"] = pocetsavednutychKTabl[2][(Int32)foundDRNewCisl[0]["kod"]]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 5: drVol["k_pol_dz"] = pocetsavednutychKTabl[3][(Int32)foundDRNewCisl[0]["kod"]]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue ;
                                    }
                                }
                                foundDRNewCisl = dsDZ.Tables[tabTemp].Select(commandZnacka);
                                if (foundDRNewCisl.Length > 0)
                                {
                                    switch ((Byte)drVol["typ_ciselniku"])
                                    {
                                        case 1: drVol["k_pol_dz"] = pocetsavednutychKTabl[4][(Int32)foundDRNewCisl[0]["kod"]]; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 2: drVol["k_pol_dz"] = pocetsavednutychKTabl[0][(Int32)foundDRNewCisl[0]["kod"]]; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 3: drVol["k_pol_dz"] = pocetsavednutychKTabl[1][(Int32)foundDRNewCisl[0]["kod"]]; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 4: drVol["k_pol_dz"] = pocetsavednutychKTabl[2][(Int32)foundDRNewCisl[0]["kod"]]; drVol["k_mj"] = System.DBNull.Value; continue ;
                                        case 5: drVol["k_pol_dz"] = pocetsavednutychKTabl[3][(Int32)foundDRNewCisl[0]["kod"]]; drVol["k_mj"] = System.DBNull.Value; continue ;
                                    }
                                }

                                if (dsRozpadZalozeno != null && dsRozpadZalozeno.Tables.Contains(tabTemp))
                                {
                                    foundDRNewCisl = dsRozpadZalozeno.Tables[tabTemp].Select(command);
                                    if (foundDRNewCisl.Length > 0)
                                    {
                                        switch ((Byte)drVol["typ_ciselniku"])
                                        {
                                            // Rows from dsRozpadZalozeno already carry saved
                                            // codes, so their kod is taken directly without a map.
                                            case 1: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 2: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 3: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 4: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 5: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["jc"] = System.DBNull.Value; drVol["k_mj"] = System.DBNull.Value; continue;
                                        }
                                    }
                                    foundDRNewCisl = dsRozpadZalozeno.Tables[tabTemp].Select(commandZnacka);
                                    if (foundDRNewCisl.Length > 0)
                                    {
                                        switch ((Byte)drVol["typ_ciselniku"])
                                        {
                                            case 1: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 2: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 3: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 4: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["k_mj"] = System.DBNull.Value; continue;
                                            case 5: drVol["k_pol_dz"] = foundDRNewCisl[0]["kod"]; drVol["k_mj"] = System.DBNull.Value; continue;
                                        }
                                    }

                                    // No existing item matched, so one is created. importIndex[1]
                                    // and htImportDZ[6][1] are cast to Int32 here, and both must
                                    // hold values.
                                    drVol["k_pol_dz"] = importVytvorPolozkuzRozpadu(drVol, (Int32)importIndex[1], (Int32)htImportDZ[6][1]);
                                    drVol["k_mj"] = System.DBNull.Value;
                                }
                                else
                                {
                                    drVol["k_pol_dz"] = importVytvorPolozkuzRozpadu(drVol, (Int32)importIndex[1], (Int32)htImportDZ[6][1]);
                                    drVol["k_mj"] = System.DBNull.Value;
                                }
                            }
                            else // je zadane to kde su data ulozene
                            {
                                // For data that already exists on the server, din and din2 end up
                                // as the same k_dz condition on both branches.
                                String din = "";
                                String din2 = String.Format("k_dz = {0}", htImportDZ[8][(Int32)drVol["dz"]]);
                                if (tabTemp.CompareTo("d_agregace") != 0)
                                    din += String.Format("k_dz = {0}", htImportDZ[8][(Int32)drVol["dz"]]);
                                else
                                    din = din2;

                                String ddd = String.Format("select kod, " + tabCamp + " from {0} where znacka = '{1}' and {3}", 
                                    tabTemp, drVol["znacka"].ToString().Trim().Replace("'", "''"), drVol["jc"].ToString().Replace(",", "."), din, din2);
                                // The query returns kod and the price column for every row with
                                // that mark in the chosen table and data base.
                                DataSet ds = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(ddd);
                                // With several matches and a price on the row, the price chooses
                                // the row. If no price matches, the first row is taken and jc is
                                // kept.
                                if (ds.Tables[0].Rows.Count > 1 && drVol["jc"] != System.DBNull.Value)
                                {
                                    DataRow[] foundDr = ds.Tables[0].Select(tabCamp + "=" + drVol["jc"].ToString().Replace(",", "."));
                                    if (foundDr.Length > 0)
                                    {
                                        drVol["k_pol_dz"] = foundDr[0]["kod"];
                                        drVol["jc"] = System.DBNull.Value;
                                        drVol["k_mj"] = System.DBNull.Value;
                                    }
                                    else
                                    {
                                        drVol["k_pol_dz"] = ds.Tables[0].Rows[0]["kod"];
                                        drVol["k_mj"] = System.DBNull.Value;
                                    }
                                }
                                else if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // A single match is used as it is, without checking the price.
                                    drVol["k_pol_dz"] = ds.Tables[0].Rows[0]["kod"];
                                    drVol["k_mj"] = System.DBNull.Value;
                                }
                                else // je to gumove TSK to ktore patri tomu nedostali sme takze to treba najst v pol tabluhe
                                {
                                    // When the item table has no match, the mark is searched in
                                    // d_agregace of the same data base. A match there turns the
                                    // row into type 1, so later code reads k_pol_dz as an
                                    // aggregation.
                                    ddd = String.Format("select kod, joc from d_agregace where znacka = '{1}' and {4}",
                                                       tabTemp, drVol["znacka"].ToString().Trim().Replace("'", "''"), drVol["jc"].ToString().Replace(",", "."), din, din2);
                                    ds = threadSpravce.AspeTabulky.ProvedPrikazVracejiciData(ddd);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow[] foundDr = drVol["jc"] != System.DBNull.Value ? ds.Tables[0].Select("joc = " + drVol["jc"].ToString().Replace(",", ".")) : new DataRow[0];
                                        if (foundDr.Length > 0)
                                        {
                                            drVol["k_pol_dz"] = foundDr[0]["kod"];
                                            drVol["jc"] = System.DBNull.Value;
                                            drVol["k_mj"] = System.DBNull.Value;
                                            drVol["typ_ciselniku"] = (Byte)1;
                                        }
                                        else
                                        {
                                            drVol["k_pol_dz"] = ds.Tables[0].Rows[0]["kod"];
                                            drVol["k_mj"] = System.DBNull.Value;
                                            drVol["typ_ciselniku"] = (Byte)1;
                                        }
                                    }
                                    else if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        drVol["k_pol_dz"] = ds.Tables[0].Rows[0]["kod"];
                                        drVol["k_mj"] = System.DBNull.Value;
                                    }
                                    else
                                    {
                                        // When nothing matches at all, the item is created from
                                        // the breakdown row itself, in the same way as at 417.
                                        drVol["k_pol_dz"] = importVytvorPolozkuzRozpadu(drVol, (Int32)importIndex[1], (Int32)htImportDZ[6][1]);
                                        drVol["k_mj"] = System.DBNull.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                logWriter.WriteLine("OK");
            }
            catch (Exception esg)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZupravaRozpadu"), esg.Message));
            }
            #endregion

            #region Ukladanie rozpadov

            try
            {
                logWriter.Write(StringResource.LoadString("strRozpadSaveSuccess"));
                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");
                ImportBezi = true;
                if (!threadBezi)
                {
                    ImportSmazDZ(importIndex);
                    ImportBezi = false;
                    return;
                }
                // The breakdown rows are saved without the znacka and dz columns, which are used
                // only for the matching above.
                tempds.Tables.Clear();
                tempds.Tables.Add(dsDZ.Tables["d_agregace_kalk"].Copy());
                tempds.Tables["d_agregace_kalk"].Columns.Remove("znacka");
                tempds.Tables["d_agregace_kalk"].Columns.Remove("dz");

                VytvorNoveVetyAVratKody(tempds);
                logWriter.WriteLine("OK");
            }
            catch (Exception esg)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZukladaniRozpadu"), esg.Message));
            }
            #endregion

            #region Import ciselniky vypoj. CU

            try
            {
                logWriter.Write(StringResource.LoadString("strImportCU"));
                // nn is the total row count of the five price-level tables. One counter runs
                // through all five loops, so progress rises once from 0 to 100 across them.
                Int32 nn = dsDZ.Tables["d_hmoty_cu"].Rows.Count + dsDZ.Tables["d_profese_cu"].Rows.Count + dsDZ.Tables["d_stroje_cu"].Rows.Count + dsDZ.Tables["d_ostatni_cu"].Rows.Count + dsDZ.Tables["d_agregace_cu"].Rows.Count;
                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeCenoveUrovne");
                poradi = 1;
                ImportBezi = true;

                foreach (DataRow drVol in dsDZ.Tables["d_hmoty_cu"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / nn;
                    // uprava kodov v cislovanych ciselnikoch
                    drVol["k_polozka"] = pocetsavednutychKTabl[0][(Int32)drVol["k_polozka"]];

                    // uprava kodov cenovych urovni
                    drVol["k_cen_uroven"] = htImportDZ[5][(Int32)drVol["k_cen_uroven"]];
                }
                ImportBezi = true;

                foreach (DataRow drVol in dsDZ.Tables["d_profese_cu"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / nn;

                    drVol["k_polozka"] = pocetsavednutychKTabl[1][(Int32)drVol["k_polozka"]];
                    drVol["k_cen_uroven"] = htImportDZ[5][(Int32)drVol["k_cen_uroven"]];
                }
                ImportBezi = true;

                foreach (DataRow drVol in dsDZ.Tables["d_stroje_cu"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / nn;

                    drVol["k_polozka"] = pocetsavednutychKTabl[2][(Int32)drVol["k_polozka"]];
                    drVol["k_cen_uroven"] = htImportDZ[5][(Int32)drVol["k_cen_uroven"]];
                }
                ImportBezi = true;

                foreach (DataRow drVol in dsDZ.Tables["d_ostatni_cu"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / nn;

                    drVol["k_polozka"] = pocetsavednutychKTabl[3][(Int32)drVol["k_polozka"]];
                    drVol["k_cen_uroven"] = htImportDZ[5][(Int32)drVol["k_cen_uroven"]];

                }
                ImportBezi = true;

                foreach (DataRow drVol in dsDZ.Tables["d_agregace_cu"].Rows)
                {
                    importExportProcento = (poradi++ * 100) / nn;

                    drVol["k_agregace"] = pocetsavednutychKTabl[4][(Int32)drVol["k_agregace"]];
                    drVol["k_cen_uroven"] = htImportDZ[5][(Int32)drVol["k_cen_uroven"]];
                }
                ImportBezi = true;
                // One d_dz_aktualni_cu row is added for each entry of htImportDZ[5], read with
                // keys 1 to Count. Each row links the new root structure to one price level.
                for (int i = 1; i <= htImportDZ[5].Count; i++)
                {
                    DataRow drVol = dsDZ.Tables["d_dz_aktualni_cu"].NewRow();
                    drVol["kod"] = 0;
                    drVol["k_dz"] = importIndex[1];
                    drVol["k_cu"] = htImportDZ[5][i];

                    dsDZ.Tables["d_dz_aktualni_cu"].Rows.Add(drVol);
                }
                logWriter.WriteLine("OK");

            }
            catch (Exception esg)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(String.Format(StringResource.LoadString("strImportCUzpracovaniError"), esg.Message));
            }
            #endregion

            #region Import Atribut-ov cislovanych ciselnikov vypoj. CU a jazykov
            // pocAtributV counts rows across all six language tables, for a single progress run
            // over them.
            int pocAtributV = dsDZ.Tables["d_hmoty_jazyk"].Rows.Count + dsDZ.Tables["d_profese_jazyk"].Rows.Count + dsDZ.Tables["d_stroje_jazyk"].Rows.Count + dsDZ.Tables["d_ostatni_jazyk"].Rows.Count + dsDZ.Tables["d_agregace_jazyk"].Rows.Count + dsDZ.Tables["d_str_dz_jazyk"].Rows.Count;
            #region Upravy kodov atributov v jazyku
            try
            {
                logWriter.Write(StringResource.LoadString("strZpracovaniJazyku"));
                poradi = 1;
                this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeJazyky");
                        foreach (DataRow drVol in dsDZ.Tables["d_hmoty_jazyk"].Rows)
                        {
                            importExportProcento = (poradi++ * 100) / pocAtributV;
                            ImportBezi = true;
                            if (!threadBezi)
                            {
                                threadSpravce.AspeTabulky.ZrusTransakci();
                                ImportSmazDZ(importIndex);
                                ImportBezi = false;
                                return;
                            }
                            // c_jazyk je LOOKUP typ rozoznavajuci sa podla poradia riadku y AppStandarta, takze pociatocny kod nema nic spolocne s jeho hodnotou
                            if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;

                            drVol["k_hmota"] = pocetsavednutychKTabl[0][(Int32)drVol["k_hmota"]];
                            // htImportDZ[6] is read at k_jazyk minus 1, so a missing k_jazyk, set
                            // to 1 above, reads entry 0, and k_jazyk 3 reads entry 2.
                            drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }

                        foreach (DataRow drVol in dsDZ.Tables["d_profese_jazyk"].Rows)
                        {
                            importExportProcento = (poradi++ * 100) / pocAtributV;
                            ImportBezi = true;

                            if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;

                            drVol["k_profese"] = pocetsavednutychKTabl[1][(Int32)drVol["k_profese"]];
                            drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }

                        foreach (DataRow drVol in dsDZ.Tables["d_stroje_jazyk"].Rows)
                        {
                            importExportProcento = (poradi++ * 100) / pocAtributV;
                            ImportBezi = true;

                            if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;

                            drVol["k_stroj"] = pocetsavednutychKTabl[2][(Int32)drVol["k_stroj"]];
                            drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }

                        foreach (DataRow drVol in dsDZ.Tables["d_ostatni_jazyk"].Rows)
                        {
                            importExportProcento = (poradi++ * 100) / pocAtributV;
                            ImportBezi = true;

                            if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;
                            drVol["k_ostatni"] = pocetsavednutychKTabl[3][(Int32)drVol["k_ostatni"]];
                            drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }

                        // Rows to drop are gathered and removed after the loop, because removing
                        // rows from a DataTable's Rows collection inside a foreach over it throws.
                        ArrayList delrow = new ArrayList();
                        foreach (DataRow drVol in dsDZ.Tables["d_agregace_jazyk"].Rows)
                        {
                            importExportProcento = (poradi++ * 100) / pocAtributV;
                            ImportBezi = true;

                            if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;

                            // Indexing the int[] map outside its range throws
                            // IndexOutOfRangeException. A row whose aggregation is also missing
                            // from d_agregace is dropped. A row whose aggregation exists there but
                            // has no mapped code aborts this stage with an exception.
                            try
                            {
                                drVol["k_agregace"] = pocetsavednutychKTabl[4][(Int32)drVol["k_agregace"]];
                            }
                            catch (IndexOutOfRangeException)
                            {
                                if (dsDZ.Tables["d_agregace"].Select(String.Format("kod = {0}", drVol["k_agregace"])).Length == 0)
                                {
                                    delrow.Add(drVol);
                                    continue ;
                                }
                                else
                                    throw new Exception("chyba pri vytvarani tabulky jazykov");
                                
                                    
                            }
                            drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }
                        
                        if(delrow.Count > 0)
                        {
                            for (int ii = 0; ii <= delrow.Count-1; ii++)
                                dsDZ.Tables["d_agregace_jazyk"].Rows.Remove((DataRow)delrow[ii]);
                            // AcceptChanges commits the removals, so the removed rows are gone
                            // from the table before the copy at 764.
                            dsDZ.Tables["d_agregace_jazyk"].AcceptChanges();
                        }

                        DataRow[] jazynkiRows = exDsJazyk.Tables["s__jazyky"].Select(String.Format("id = '{0}'", CultureInfo.CurrentCulture.Name));
                        Int32 kodJazyku2 = 0;
                        if (jazynkiRows != null && jazynkiRows.Length > 0)
                            kodJazyku2 = (Int32)jazynkiRows[0]["kod"];

                        foreach (DataRow drVol in dsDZ.Tables["d_str_dz_jazyk"].Rows)
                        {
                                importExportProcento = (poradi++ * 100) / pocAtributV;
                                ImportBezi = true;
                                if (drVol["k_jazyk"] == System.DBNull.Value) drVol["k_jazyk"] = 1;

                                // The root structure's language rows are remapped through
                                // importIndex like the other structure references.
                                drVol["k_str_dz"] = importIndex[(Int32)drVol["k_str_dz"]];
                                drVol["k_jazyk"] = this.htImportDZ[6][(Int32)drVol["k_jazyk"]-1];
                        }

                        logWriter.WriteLine("OK");
                }
                catch (Exception esg)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZvytvareniJazyku"), esg.Message));
                }
            #endregion

                #region Ukladanie CU a jazykov do dat. zakladu
                try
                {
                    logWriter.Write(StringResource.LoadString("strImportCUaJazyku"));
                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");

                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportSmazDZ(importIndex);
                        ImportBezi = false;
                        return;
                    }

                    // The price-level tables and the new d_dz_aktualni_cu rows are saved in one
                    // call. The language tables follow in a second call after another cancellation
                    // check.
                    tempds.Tables.Clear();
                    tempds.Tables.Add(dsDZ.Tables["d_hmoty_cu"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_profese_cu"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_stroje_cu"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_ostatni_cu"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_agregace_cu"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_dz_aktualni_cu"].Copy());

                    ImportBezi = true;
                    VytvorNoveVetyAVratKody(tempds);

                    ImportBezi = true;
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportSmazDZ(importIndex);
                        ImportBezi = false;
                        return;
                    }

                    tempds.Tables.Clear();
                    tempds.Tables.Add(dsDZ.Tables["d_hmoty_jazyk"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_profese_jazyk"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_stroje_jazyk"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_ostatni_jazyk"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_agregace_jazyk"].Copy());
                    tempds.Tables.Add(dsDZ.Tables["d_str_dz_jazyk"].Copy());
                    
                    ImportBezi = true;
                    VytvorNoveVetyAVratKody(tempds);
                    logWriter.WriteLine("OK");
                }
                catch (Exception esg)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZukladaniCU"), esg.Message));
                }
                #endregion
            #endregion

                #region Import AtrSeznam - atribut-u agregacii a ich hodnot

                #region Import sezname atributov agregaci
                int[][] pocetsavednutychKTablAtrSez;
                try
                {
                    logWriter.Write(StringResource.LoadString("strAtrSeznSuccess"));
                    poradi = 1;
                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeAtributy");
                    // Every attribute list row is put on the new root structure before saving.
                    // pocetsavednutychKTablAtrSez[0] then maps the old attribute codes.
                    foreach (DataRow drVol in dsDZ.Tables["d_atributy_seznam"].Rows)
                    {
                        importExportProcento = (poradi++ * 100) / dsDZ.Tables["d_atributy_seznam"].Rows.Count;
                        ImportBezi = true;
                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            ImportSmazDZ(importIndex);
                            ImportBezi = false;
                            return;
                        }

                        drVol["k_str_dz"] = importIndex[1];
                    }
                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");

                    tempds.Tables.Clear();
                    tempds.Tables.Add(dsDZ.Tables["d_atributy_seznam"].Copy());
                    pocetsavednutychKTablAtrSez = VytvorNoveVetyAVratKody(tempds);
                    logWriter.WriteLine("OK");
                }
                catch (Exception esg)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZAtrSeznam"), esg.Message));
                }
                #endregion

                #region Import hodnot atributov
                // tabulka hodnot atributov
                poradi = 1;
                Hashtable htKody = new Hashtable();
                int[][] pocetsavednutychKTablAtrtHod;
                try
                {
                    logWriter.Write(StringResource.LoadString("strHodnAtrSuccess"));
                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeAtributy");
                    ImportBezi = true;
                    foreach (DataRow drVol in dsDZ.Tables["d_atributy_hodnoty"].Rows)
                    {
                        importExportProcento = (poradi++ * 100) / dsDZ.Tables["d_atributy_hodnoty"].Rows.Count;
                        ImportBezi = true;
                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            ImportSmazDZ(importIndex);
                            ImportBezi = false;
                            return;
                        }

                        // Attribute values point to their list entry through the map returned for
                        // d_atributy_seznam.
                        drVol["k_atribut"] = pocetsavednutychKTablAtrSez[0][(Int32)drVol["k_atribut"]];
                        // htKody records the row position of each old value kod, because the map
                        // for attribute values is read by that position at 875. For example, kod
                        // 10, 12 and 15 give positions 0, 1 and 2. A duplicate kod makes Add
                        // throw, which ends this stage.
                        htKody.Add(drVol["kod"], htKody.Count);
                    }

                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");
                    tempds.Tables.Clear();
                    tempds.Tables.Add(dsDZ.Tables["d_atributy_hodnoty"].Copy());
                    ImportBezi = true;
                    pocetsavednutychKTablAtrtHod = VytvorNoveVetyAVratKody(tempds);
                    logWriter.WriteLine("OK");
                }
                catch (Exception esg)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZHodnotyAtr"), esg.Message));
                }
                #endregion

                #region Import Atributov Agregaci
                poradi = 1;
                try
                {
                    logWriter.Write(StringResource.LoadString("strAtrAgrSuccess"));
                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeAtributy");
                    foreach (DataRow drVol in dsDZ.Tables["d_agregace_atributy"].Rows)
                    {
                        importExportProcento = (poradi++ * 100) / dsDZ.Tables["d_agregace_atributy"].Rows.Count;

                        if (!threadBezi)
                        {
                            threadSpravce.AspeTabulky.ZrusTransakci();
                            ImportSmazDZ(importIndex);
                            ImportBezi = false;
                            return;
                        }

                        drVol["k_agregace"] = pocetsavednutychKTabl[4][(Int32)drVol["k_agregace"]];
                        // An aggregation attribute gets its new aggregation from map position 4,
                        // and its value code is found by old kod, then row position, then new kod.
                        drVol["k_atribut_hodnota"] = pocetsavednutychKTablAtrtHod[0][(Int32)htKody[drVol["k_atribut_hodnota"]]];
                    }

                    this.importExportInfo[this.threadSpravce.ID] = StringResource.LoadStringCLI("strPresunDatnaSQL1");
                    tempds.Tables.Clear();
                    tempds.Tables.Add(dsDZ.Tables["d_agregace_atributy"].Copy());
                    VytvorNoveVetyAVratKody(tempds);
                    logWriter.WriteLine("OK");

                }
                catch (Exception esg)
                {
                    logWriter.WriteLine(StringResource.LoadString("strError"));
                    throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportDZAtrAgregacie"), esg.Message));
                }
                #endregion
                #endregion

                #endregion

                    // The working datasets are cleared and disposed at this point, so dsDZ holds
                    // no tables after a completed import.
                    tempds.Tables.Clear();
                    tempds.Dispose();
                    dsDZ.Tables.Clear();
                    dsDZ.Dispose();

                    // Even after every stage has saved, a cancellation at this point rolls back
                    // the transaction and deletes the imported data.
                    if (!threadBezi)
                    {
                        threadSpravce.AspeTabulky.ZrusTransakci();
                        ImportSmazDZ(importIndex);
                        ImportBezi = false;
                        return;
                    }
                    logWriter.WriteLine(StringResource.LoadString("strImportDZsuccess"));
            }
            catch (Exception esg)
            {
                // The rollback and ImportSmazDZ run here only if threadBezi is already false;
                // otherwise the error is only recorded.
                if (!threadBezi)
                {
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportSmazDZ(importIndex);
                }
                ImportBezi = false;
                // The error text is stored per thread under the same ID as the status text, so the
                // caller can read why this import stopped.
                importExportTextChyby[this.threadSpravce.ID] = esg.Message;
                // Logging is skipped when the writer's BaseStream is null, which is the case for a
                // closed StreamWriter.
                if( logWriter.BaseStream != null )
                {
                    logWriter.WriteLine(esg.Message);
                    logWriter.WriteLine(esg.StackTrace);
                }
				// The inner exception's message is appended after " - ". Its message and stack
				// trace are logged after an empty line.
				if (esg.InnerException != null)
                    {
                        importExportTextChyby[this.threadSpravce.ID] += " - " + esg.InnerException.Message;

                        if (logWriter.BaseStream != null)
                        {
						    logWriter.WriteLine("");
                            logWriter.WriteLine(esg.InnerException.Message);
						    logWriter.WriteLine(esg.InnerException.StackTrace);
                        }
                    }
            }
            finally
            {
                // Both flags are cleared on every exit, including the returns taken on
                // cancellation and after a null codebook result.
                threadBezi = false;
                ImportBezi = false;
            }

        }
        #endregion
    }
}

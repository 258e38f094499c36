/*
 * Imports the codebooks and the specification of the data set dsDZ into the target database,
 * replacing the keys used inside dsDZ with codes of the target database. ImportCiselniky processes
 * the tables in a fixed order: c_mj, c_kv_seznam, c_kv_typy, c_kv_koef, c_partneri, c_utvary, d_cu
 * and c_sr_typy. For each table it drops rows already matched to existing codes, inserts the rest
 * and records the new codes in the matching htImportDZ table. Later tables are remapped through
 * earlier ones, so units are stored before types and types before the PKV rows. ImportSpecifikace
 * then creates or overwrites the specification and links the root structure and the prescription
 * rows to it. It reads unit codes from htImportDZ[0], so it needs ImportCiselniky to have run
 * first.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul pro práci s datovými základnami
    /// </summary>
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>
        /// metoda pro import klíčových číselníků 
        /// </summary>
        /// <param name="hashPKV">hastable klíčů provozních veličin</param>
        /// <param name="kodySt">dataset s kódy ke smazání</param>
        /// <returns>dataset s novými ponechanými klíči</returns>

        private DataSet ImportCiselniky(Hashtable hashPKV, Hashtable kodySt)
        {
            // Clears this thread's error text and opens a transaction on the thread's table
            // manager. This method ends that transaction only on the cancel path below.
            importExportTextChyby[threadSpravce.ID] = "";
            threadSpravce.AspeTabulky.ZacniTransakci();
            DataSet DSnove = new DataSet();
            DSnove.Tables.Clear();
            try
            {
                logWriter.Write(StringResource.LoadString("strImportCisSuccess"));
                // Removes the helper columns nove and vytvorit, and koeficienty from c_kv_seznam,
                // before the tables are copied and inserted. Each removal is guarded, so a table
                // without the column is left as is.
                if (dsDZ.Tables["c_mj"].Columns.Contains("nove")) dsDZ.Tables["c_mj"].Columns.Remove("nove");
                if (dsDZ.Tables["c_kv_seznam"].Columns.Contains("nove")) dsDZ.Tables["c_kv_seznam"].Columns.Remove("nove");
                if (dsDZ.Tables["c_kv_typy"].Columns.Contains("nove")) dsDZ.Tables["c_kv_typy"].Columns.Remove("nove");
                if (dsDZ.Tables["c_utvary"].Columns.Contains("nove")) dsDZ.Tables["c_utvary"].Columns.Remove("nove");
                if (dsDZ.Tables["c_partneri"].Columns.Contains("nove")) dsDZ.Tables["c_partneri"].Columns.Remove("nove");
                if (dsDZ.Tables["d_cu"].Columns.Contains("nove")) dsDZ.Tables["d_cu"].Columns.Remove("nove");
                if (dsDZ.Tables["c_sr_typy"].Columns.Contains("nove")) dsDZ.Tables["c_sr_typy"].Columns.Remove("nove");

                if (dsDZ.Tables["c_mj"].Columns.Contains("vytvorit")) dsDZ.Tables["c_mj"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["c_kv_seznam"].Columns.Contains("vytvorit")) dsDZ.Tables["c_kv_seznam"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["c_kv_typy"].Columns.Contains("vytvorit")) dsDZ.Tables["c_kv_typy"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["c_utvary"].Columns.Contains("vytvorit")) dsDZ.Tables["c_utvary"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["c_partneri"].Columns.Contains("vytvorit")) dsDZ.Tables["c_partneri"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["d_cu"].Columns.Contains("vytvorit")) dsDZ.Tables["d_cu"].Columns.Remove("vytvorit");
                if (dsDZ.Tables["c_sr_typy"].Columns.Contains("vytvorit")) dsDZ.Tables["c_sr_typy"].Columns.Remove("vytvorit");

                if (dsDZ.Tables["c_kv_seznam"].Columns.Contains("koeficienty")) dsDZ.Tables["c_kv_seznam"].Columns.Remove("koeficienty");

                //pokud je přerušen thread, tak se transakce zruší                
                if (!threadBezi)
                {
                    // Cancellation is checked only once, before any codebook is written. The
                    // transaction is rolled back, ImportSmazDZ is given the kodySt codes, and null
                    // is returned instead of a data set.
                    threadSpravce.AspeTabulky.ZrusTransakci();
                    ImportSmazDZ(kodySt);
                    ImportBezi = false;
                    return null;
                }
                // Resets the overall and per-thread progress before the first table is processed.
                importExportProcento = 0;
                importExportPozice[threadSpravce.ID] = 0;
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajuSeMJ");
                ImportBezi = true;
                // c_mj is copied into DSnove so that rows matched to existing codes can be deleted
                // from the copy without touching dsDZ.
                DSnove.Tables.Add(dsDZ.Tables["c_mj"].Copy());
                // mjPocZnacek indexes the copy and advances only past kept rows. This relies on a
                // deleted row leaving Rows, so that the next row moves into its place. The same
                // counter is reused for every later table.
                int mjPocZnacek = 0;
                for (int i = 0; i < dsDZ.Tables["c_mj"].Rows.Count; i++)
                {
                    // Integer percentage of rows done; for example, the 3rd of 8 rows gives 300/8
                    // = 37. The loop body never runs on an empty table, so the division never sees
                    // zero.
                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_mj"].Rows.Count;
                    // htImportDZ[0] is keyed 1-based by position in c_mj, so row i matches key
                    // i+1. A non-null value there is the existing code the row maps to, so that
                    // row is not inserted.
                    if (htImportDZ[0][i + 1] != null && htImportDZ[0][i + 1] != DBNull.Value)
                        DSnove.Tables["c_mj"].Rows[mjPocZnacek].Delete();
                    else
                        mjPocZnacek++;
                }
                // Inserts the remaining rows and returns their new codes. cisla[0] is read as the
                // codes of the single table in DSnove, in row order.
                int[][] cisla = VytvorNoveVetyAVratKody(DSnove);
                int pomcislo = 0;
                // Gives the new codes to the unmapped keys in ascending key order. For example,
                // with keys 1..4 where 2 and 4 are already mapped and cisla[0] = {a, b}, key 1
                // gets a and key 3 gets b. This lines up only if the keys run 1..Count without
                // gaps and the codes come back in the order of the kept rows.
                for (int i = 1; i < htImportDZ[0].Values.Count + 1; i++)
                {
                    if (htImportDZ[0][i] == null || htImportDZ[0][i] == DBNull.Value)
                    {
                        htImportDZ[0][i] = cisla[0][pomcislo];
                        pomcislo++;
                    }
                }
                DSnove.Tables.Clear();
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladaSeKV");
                ImportBezi = true;
                DSnove.Tables.Add(dsDZ.Tables["c_kv_seznam"].Copy());
                mjPocZnacek = 0;
                // vytvorenyKV starts true only when htImportDZ[1] holds exactly one key, and is
                // cleared below if a key is already mapped. It therefore ends true only when a
                // single new key codebook is being created.
                vytvorenyKV = (htImportDZ[1].Count == 1);
                for (int i = 0; i < dsDZ.Tables["c_kv_seznam"].Rows.Count; i++)
                {
                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_kv_seznam"].Rows.Count;
                    if (htImportDZ[1][i + 1] != null && htImportDZ[1][i + 1] != DBNull.Value)
                    {
                        DSnove.Tables["c_kv_seznam"].Rows[mjPocZnacek].Delete();
                        vytvorenyKV = false;
                    }
                    else
                        mjPocZnacek++;
                }
                // The first kept row becomes the new key codebook. Its typ_kv is 0 when any row of
                // c_kv_typy has typ_ciselniku 2 to 5, and 1 otherwise. Its znacka and nazev are
                // taken from htImportDZ[7] instead of from the imported row.
                if (DSnove.Tables["c_kv_seznam"].Rows.Count > 0)
                {
                    //pokud obsahuje vyrazy tvaru p=2, p=3...
					string pomString = "typ_ciselniku=2 OR typ_ciselniku=3 OR typ_ciselniku=4 OR typ_ciselniku=5";
                    if (dsDZ.Tables["c_kv_typy"].Select(pomString).Length != 0)
                        DSnove.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 0;
                    else
                        DSnove.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 1;
                    DSnove.Tables["c_kv_seznam"].Rows[0]["znacka"] = htImportDZ[7]["znacka"];
                    DSnove.Tables["c_kv_seznam"].Rows[0]["nazev"] = htImportDZ[7]["nazev"];
                }
                cisla = VytvorNoveVetyAVratKody(DSnove);
                pomcislo = 0;
                for (int i = 1; i < htImportDZ[1].Values.Count + 1; i++)
                {
                    if (htImportDZ[1][i] == null || htImportDZ[1][i] == DBNull.Value)
                    {
                        htImportDZ[1][i] = cisla[0][pomcislo];
                        pomcislo++;
                    }
                }
                DSnove.Tables.Clear();               
                // htTypIkony maps a typ_ciselniku value to an icon code found by znacka in
                // c_ikony. Types 0 and 1 both use the 'cin' icon, and a type whose icon is not
                // found gets no entry.
                Hashtable htTypIkony = new Hashtable();
                DataSet dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'cin'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)1,dsImage.Tables[0].Rows[0]["kod"]);
                dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'hm'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)2,dsImage.Tables[0].Rows[0]["kod"]);
                dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'mz'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)3,dsImage.Tables[0].Rows[0]["kod"]);
                dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'stroj'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)4,dsImage.Tables[0].Rows[0]["kod"]);
                dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'os'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)5,dsImage.Tables[0].Rows[0]["kod"]);
                dsImage = VratVlastnostiZTabulky("c_ikony",new string []{"kod"},"znacka = 'cin'");
                if(dsImage != null && dsImage.Tables.Count > 0 && dsImage.Tables[0].Rows.Count > 0)
                    htTypIkony.Add((byte)0,dsImage.Tables[0].Rows[0]["kod"]);
                DSnove.Tables.Add(dsDZ.Tables["c_kv_typy"].Copy());
                mjPocZnacek = 0;
                for (int i = 0; i < dsDZ.Tables["c_kv_typy"].Rows.Count; i++)
                {

                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_kv_typy"].Rows.Count;
                    // A type row is dropped when its key is already mapped or when its kod is
                    // null, so such rows get no new code below.
                    if ((htImportDZ[2][i + 1] != null && htImportDZ[2][i + 1] != DBNull.Value) || DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["kod"] == null || DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["kod"] == DBNull.Value)
                        DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek].Delete();
                    else
                    {
                        // k_mj holds an imported c_mj key and is replaced by that key's target
                        // code from htImportDZ[0], which the c_mj step has just completed. This is
                        // why units must be stored first.
                        if (DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["k_mj"] != null && DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["k_mj"] != DBNull.Value)
                            DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["k_mj"] = htImportDZ[0][DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["k_mj"]];
                        // The keys of htTypIkony are boxed byte values, so a lookup matches only
                        // when typ_ciselniku comes out of the row as a byte. When there is no
                        // match, k_ikona keeps its imported value.
                        if (htTypIkony.Contains(DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["typ_ciselniku"]))
                            DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["k_ikona"] = htTypIkony[DSnove.Tables["c_kv_typy"].Rows[mjPocZnacek]["typ_ciselniku"]];
                        mjPocZnacek++;
                    }
                }
                cisla = VytvorNoveVetyAVratKody(DSnove);
                pomcislo = 0;
                for (int i = 1; i < htImportDZ[2].Values.Count + 1; i++)
                {
                    if (htImportDZ[2][i] == null || htImportDZ[2][i] == DBNull.Value)
                    {
                        // Unlike the other tables, a free key gets the next code only if a kept
                        // row carries that key as its kod. Select skips deleted rows, so keys of
                        // rows dropped for a null kod stay empty and use up no code.
                        if (DSnove.Tables["c_kv_typy"].Select(String.Format("kod={0}", i)).Length != 0)
                        {
                            htImportDZ[2][i] = cisla[0][pomcislo];
                            pomcislo++;
                        }
                    }
                }
                // Remaps each PKV row's k_typ_pkv from the imported type key to its target code. A
                // key with no entry becomes DBNull.
                foreach (DataRow dr in dsDZ.Tables["c_kv_pkv"].Rows)
                    dr["k_typ_pkv"] = (htImportDZ[2][dr["k_typ_pkv"]] == null) ? DBNull.Value : htImportDZ[2][dr["k_typ_pkv"]];

                // Only a newly created key codebook gets PKV keys. importVytvorKV receives the
                // codebook's code htImportDZ[1][1], the whole c_kv_pkv table with its first row,
                // and hashPKV. The cast requires that code to be an int. completeKV then runs on
                // the same code.
                if (vytvorenyKV && dsDZ.Tables.Contains("c_kv_pkv") && dsDZ.Tables["c_kv_pkv"].Rows.Count > 0) //pokud byl vytvořen klíčový číselník tak se vytvoří i klíče provozních veličin
                {
                    importVytvorKV((int)htImportDZ[1][1], dsDZ.Tables["c_kv_pkv"], dsDZ.Tables["c_kv_pkv"].Rows[0], hashPKV);

                    completeKV((int)htImportDZ[1][1]);
                }
                
                DSnove.Tables.Clear();
                ImportBezi = true;
                // Coefficients in c_kv_koef are imported only together with a newly created key
                // codebook.
                if(vytvorenyKV)
                {
                    DSnove.Tables.Add(dsDZ.Tables["c_kv_koef"].Copy());
                    for (int i = 0; i < dsDZ.Tables["c_kv_koef"].Rows.Count; i++)
                    {
                        importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_kv_koef"].Rows.Count;
                        // Integer k_pkv values are replaced through hashPKV, the same table just
                        // passed to importVytvorKV. The codes returned into cisla for this table
                        // are not read afterwards.
                        if (DSnove.Tables["c_kv_koef"].Rows[i]["k_pkv"] is int)
                            DSnove.Tables["c_kv_koef"].Rows[i]["k_pkv"] = hashPKV[DSnove.Tables["c_kv_koef"].Rows[i]["k_pkv"]];
                    }
                    cisla = VytvorNoveVetyAVratKody(DSnove);
                    DSnove.Tables.Clear();
                    ImportBezi = true;
                }
                /*
                partneři
                */
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSePartneri");
                ImportBezi = true;
                // c_partneri goes through the same drop, insert and assign steps as c_mj, with its
                // keys in htImportDZ[3].
                DSnove.Tables.Add(dsDZ.Tables["c_partneri"].Copy());
                mjPocZnacek = 0;
                for (int i = 0; i < dsDZ.Tables["c_partneri"].Rows.Count; i++)
                {
                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_partneri"].Rows.Count;
                    if (htImportDZ[3][i + 1] != null && htImportDZ[3][i + 1] != DBNull.Value)
                        DSnove.Tables["c_partneri"].Rows[mjPocZnacek].Delete();
                    else
                        mjPocZnacek++;
                }
                cisla = VytvorNoveVetyAVratKody(DSnove);
                pomcislo = 0;
                for (int i = 1; i < htImportDZ[3].Values.Count + 1; i++)
                {
                    if (htImportDZ[3][i] == null || htImportDZ[3][i] == DBNull.Value)
                    {
                        htImportDZ[3][i] = cisla[0][pomcislo];
                        pomcislo++;
                    }
                }
                DSnove.Tables.Clear();
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSePartneri");
                ImportBezi = true;
                // c_utvary uses htImportDZ[4] and shows the same progress text as the partners
                // step.
                DSnove.Tables.Add(dsDZ.Tables["c_utvary"].Copy());
                mjPocZnacek = 0;
                for (int i = 0; i < dsDZ.Tables["c_utvary"].Rows.Count; i++)
                {
                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_utvary"].Rows.Count;
                    if (htImportDZ[4][i + 1] != null && htImportDZ[4][i + 1] != DBNull.Value)
                        DSnove.Tables["c_utvary"].Rows[mjPocZnacek].Delete();
                    else
                        mjPocZnacek++;
                }
                cisla = VytvorNoveVetyAVratKody(DSnove);
                pomcislo = 0;
                for (int i = 1; i < htImportDZ[4].Values.Count + 1; i++)
                {
                    if (htImportDZ[4][i] == null || htImportDZ[4][i] == DBNull.Value)
                    {
                        htImportDZ[4][i] = cisla[0][pomcislo];
                        pomcislo++;
                    }
                }
                DSnove.Tables.Clear();

                /*
                CU
                */
                if ((int)volby_importu.Typ_importu == 0)
                {
                    // Price levels in d_cu, keyed in htImportDZ[5], are stored only when
                    // Typ_importu is 0. Otherwise the entries of htImportDZ[5] keep whatever
                    // values they already had.
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeCenoveUrovne");
                    ImportBezi = true;
                    DSnove.Tables.Add(dsDZ.Tables["d_cu"].Copy());
                    mjPocZnacek = 0;
                    for (int i = 0; i < dsDZ.Tables["d_cu"].Rows.Count; i++)
                    {
                        importExportProcento = ((i + 1) * 100) / dsDZ.Tables["d_cu"].Rows.Count;
                        if (htImportDZ[5][i + 1] != null && htImportDZ[5][i + 1] != DBNull.Value)
                            DSnove.Tables["d_cu"].Rows[mjPocZnacek].Delete();
                        else
                            mjPocZnacek++;
                    }
                    cisla = VytvorNoveVetyAVratKody(DSnove);
                    pomcislo = 0;
                    for (int i = 1; i < htImportDZ[5].Values.Count + 1; i++)
                    {
                        if (htImportDZ[5][i] == null || htImportDZ[5][i] == DBNull.Value)
                        {
                            htImportDZ[5][i] = cisla[0][pomcislo];
                            pomcislo++;
                        }
                    }
                    DSnove.Tables.Clear();
                }
                /*
                Specifikace typu kusovnikových struktur
                */
                importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strUkladajiSeKL");
                ImportBezi = true;
                // c_sr_typy uses htImportDZ[9]. Within this method, htImportDZ[7] is only read,
                // for the key codebook's znacka and nazev.
                DSnove.Tables.Add(dsDZ.Tables["c_sr_typy"].Copy());
                mjPocZnacek = 0;
                for (int i = 0; i < dsDZ.Tables["c_sr_typy"].Rows.Count; i++)
                {
                    importExportProcento = ((i + 1) * 100) / dsDZ.Tables["c_sr_typy"].Rows.Count;
                    if (htImportDZ[9][i + 1] != null && htImportDZ[9][i + 1] != DBNull.Value)
                        DSnove.Tables["c_sr_typy"].Rows[mjPocZnacek].Delete();
                    else
                        mjPocZnacek++;
                }
                cisla = VytvorNoveVetyAVratKody(DSnove);
                pomcislo = 0;
                for (int i = 1; i < htImportDZ[9].Values.Count + 1; i++)
                {
                    if (htImportDZ[9][i] == null || htImportDZ[9][i] == DBNull.Value)
                    {
                        htImportDZ[9][i] = cisla[0][pomcislo];
                        pomcislo++;
                    }
                }
                DSnove.Tables.Clear();
                // The resolved codes stay in the htImportDZ tables, where ImportSpecifikace reads
                // the unit codes.
                logWriter.WriteLine("OK");
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as a new exception that carries only the
                // original message in the resource text. The transaction is not touched in this
                // handler.
                logWriter.WriteLine(StringResource.LoadString("strError"));
                throw new Exception(String.Format(StringResource.LoadString("strImportCisError"), ex.Message));
            }
            return DSnove;
        }

        /// <summary>
        /// metoda pro import specifikace
        /// </summary>
        private void ImportSpecifikace()
        {
            try
            {
                logWriter.Write(StringResource.LoadString("strImportSpec"));
                // Drops the DZ_specifikace column before the first row of d_vazby_spec is reused
                // as the record to insert.
                dsDZ.Tables["d_vazby_spec"].Columns.Remove("DZ_specifikace");
                int kodSpec = -1;
                //s nezměněným názvem a značkou
                if (!(bool)volbySpec[0])
                {
                    // When volbySpec[0] is false, a new specification is created, and a non-null
                    // volbySpec[1] replaces its znacka.
                    if (volbySpec[1] != null)
                        dsDZ.Tables["d_vazby_spec"].Rows[0]["znacka"] = volbySpec[1];
                    // Clone copies only the schema, and LoadDataRow with true adds the first row
                    // as an accepted row. This gives a one-row table to insert. If no code comes
                    // back, an error is raised.
                    DataTable dtsSpec = dsDZ.Tables["d_vazby_spec"].Clone();
                    dtsSpec.LoadDataRow(dsDZ.Tables["d_vazby_spec"].Rows[0].ItemArray, true);
                    int[] kod = AspeSpravce.AspeTabulky.ZalozNovouVetu(dtsSpec, true);
                    if (kod.Length != 0)
                        kodSpec = kod[0];
                    else
                        throw new Exception(StringResource.LoadString("strVytvareniSpecErr"));

                }
                //s přepsáním v databázi
                else
                {
                    // When volbySpec[0] is true, the specification is overwritten through
                    // usp_DZ_prepisSpecifikace. znacka and nazev are passed as its first two
                    // parameters, and the returned value is the code. A null result is an error.
                    SqlParameter[] param = AspeSpravce.AspeTabulky.VratStoredParams("usp_DZ_prepisSpecifikace");
                    param[0].Value = dsDZ.Tables["d_vazby_spec"].Rows[0]["znacka"];
                    param[1].Value = dsDZ.Tables["d_vazby_spec"].Rows[0]["nazev"];
                    object tempObj = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_DZ_prepisSpecifikace", param);
                    if (tempObj != null)
                        kodSpec = (int)tempObj;
                    else
                        throw new Exception(StringResource.LoadString("strPrepisSpecErr"));
                }
                //vyhledání STRUKTURY bez předchůdce
                DataRow[] tempRow = dsDZ.Tables["d_str_dz"].Select("k_predch is null");
                // Only the first structure row with no predecessor is linked to the specification,
                // with volbySpec[2] as its k_str_dz_specifikace. This changes only the row held in
                // dsDZ.
                if (tempRow.Length != 0)
                {
                    tempRow[0]["k_specifikace"] = kodSpec;
                    tempRow[0]["k_str_dz_specifikace"] = volbySpec[2];
                }
                //zápis předpisů
                if (dsDZ.Tables["d_vazby_spec_predpis"].Rows.Count > 0)
                {
                    for (int i = 0; i < dsDZ.Tables["d_vazby_spec_predpis"].Rows.Count; i++)
                    {
                        DataRow dr = dsDZ.Tables["d_vazby_spec_predpis"].Rows[i];
                        if (dr["k_mj"] != null && dr["k_mj"] != DBNull.Value)
                        {
                            // k_mj is mapped to its target unit code through htImportDZ[0], so
                            // ImportCiselniky must have run first. A value of -1, or a key without
                            // a code, becomes DBNull. The cast assumes a non-null k_mj is an int.
                            if ((int)dr["k_mj"] != -1 && htImportDZ[0][dr["k_mj"]] != null)
                                dr["k_mj"] = htImportDZ[0][dr["k_mj"]];
                            else
                                dr["k_mj"] = DBNull.Value;
                        }
                        // Each prescription row is tied to the specification code obtained above,
                        // whichever branch produced it.
                        dr["k_specifikace"] = kodSpec;
                    }
                    // A copy of the prescription table is inserted, while the rows in dsDZ keep
                    // their remapped k_mj and k_specifikace values.
                    DataTable dtsPred = dsDZ.Tables["d_vazby_spec_predpis"].Copy();
                    AspeSpravce.AspeTabulky.ZalozNovouVetu(dtsPred, true);
                }

            logWriter.WriteLine("OK");
            }

            catch (Exception ex)
            {
                logWriter.WriteLine(StringResource.LoadString("strError"));
                // Failures are logged and rethrown wrapped in the specification import message.
                // Only the original message text is kept.
                throw new Exception(String.Format(StringResource.LoadStringCLI("strErrImportspec"), ex.Message));
            }
        }


    }
}

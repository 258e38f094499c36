/*
 * Converts a spreadsheet import into the server's project structure. Each row of the "import"
 * table is dispatched on its "tv" code and becomes rows in seven empty tables cloned from the
 * r_strom, r_zakazky, r_zakazky_var, r_etapy_var, r_stav_dily, r_polozky and r_polozky_kalk
 * schemas. Rows must come in hierarchy order, because local variables remember the temporary key
 * of the latest Z, O, D and K row, and later rows link to those keys as parents. A distinct list
 * of units of measure is then gathered into a merne_jednotky table and the c_mj catalogue is
 * appended. The caller's DataSet, now holding all these tables, is returned wrapped in a
 * DataSetSurrogate.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Metody ASPE serveru
	/// </summary>
	public partial class modulAspe :Modul, AspeServer.Interface.ImodulAspe
	{
        /// <summary>
        /// Pretransformování importovaných vět na požadovaný formát
        /// </summary>
        /// <param name="dsXLSRozpad">import do tabulek dsXLSRozpad (r_strom, r_zakazky, r_zakazky_var, r_etapy_var, r_stav_dily, r_polozky, r_polozky_kalk)</param>
        /// <param name="kodyKalk">kody kalkulačních položek</param>
        /// <param name="kodVarKam">Varianta, do které budou vlkádány data (nemusí být, jinak -1)</param>
        /// <returns>AspeSdilene.Struct.DataSetSurrogate</returns>
        public AspeSdilene.Struct.DataSetSurrogate DokonciImpXLSRozpad(DataSet dsXLSRozpad, int[] kodyKalk, int kodVarKam)
        {
            // Each call yields a DataSet for the named table; only the schema of its first table
            // is used below.
            DataSet dsRStrom = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
            DataSet dsRZakazky = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky");
            DataSet dsRZakazkyVar = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");
            DataSet dsREtapyVar = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            DataSet dsRStavDily = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
            DataSet dsRPolozky = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
            DataSet dsRPolozkyKalk = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk");

            // Clone copies columns and constraints but no rows, and the clone belongs to no
            // DataSet, which is what allows it to be added to dsXLSRozpad. The later lookups by
            // name, such as Tables["r_strom"], rely on the clones carrying those table names.
            DataTable dtStrom = dsRStrom.Tables[0].Clone();
            DataTable dtZakazky = dsRZakazky.Tables[0].Clone();
            DataTable dtZakazkyVar = dsRZakazkyVar.Tables[0].Clone();
            DataTable dtEtapyVar = dsREtapyVar.Tables[0].Clone();
            DataTable dtStavDily = dsRStavDily.Tables[0].Clone();
            DataTable dtPolozky = dsRPolozky.Tables[0].Clone();
            DataTable dtPolozkyKalk = dsRPolozkyKalk.Tables[0].Clone();

            // The tables are added to the caller's own DataSet, so the caller's object is changed
            // and ends up holding every result table next to "import". DataTableCollection.Add
            // throws if a table of the same name is already present, so one DataSet can go through
            // this method only once.
            dsXLSRozpad.Tables.Add(dtStrom);
            dsXLSRozpad.Tables.Add(dtZakazky);
            dsXLSRozpad.Tables.Add(dtZakazkyVar);
            dsXLSRozpad.Tables.Add(dtEtapyVar);
            dsXLSRozpad.Tables.Add(dtStavDily);
            dsXLSRozpad.Tables.Add(dtPolozky);
            dsXLSRozpad.Tables.Add(dtPolozkyKalk);
            // Extra columns for raw import values written by the loop: the unit text, the
            // poddodavky text and the tv_subd letter mapped to a calculation type code. Adding a
            // column whose name the schema already has throws.
            dsXLSRozpad.Tables["r_polozky"].Columns.Add("mj", typeof(System.String));
            dsXLSRozpad.Tables["r_polozky"].Columns.Add("poddodavky", typeof(System.String));
            dsXLSRozpad.Tables["r_polozky"].Columns.Add("tv_subd", typeof(System.Int32));
            dsXLSRozpad.Tables["r_polozky_kalk"].Columns.Add("mj", typeof(System.String));

            // Key counters are decremented before each use. The first Z, O or calculation row
            // therefore gets -1, the first D gets -1001 through kodStavDil, and the first K gets
            // -10001 through kodRpolozka. kodStrom is shared by Z, O, D and K rows, so tree keys
            // run -1, -2, -3 in row order whatever the node type.
            int kodStrom = 0;
            int kodZakazka = 0;
            int kodZakazkaVar = 0;
            int kodEtapaVar = 0;
            int kodStavDil = -1000;
            int kodRpolozka = -10000;
            int kodRpolozkaKalk = 0;


            // Parent keys are remembered from the latest D, K, O and Z rows. Until such a row has
            // been seen they hold -99999. For example, a K row before any D row gets k_predch
            // -99999, and a P row before any K row gets k_polozka -99999.
            int kodDil = -99999;
            int kodDoporucVar = -99999;
            int kodEtapa = -99999;
            int kodObj = -99999;

            // When a target variant is given, O rows that come before any Z row hang under the
            // existing r_strom node of type 11 whose k_vety is kodVarKam. Rows[0] requires that
            // such a node exists, and a kod that does not parse makes TryParse set kodObj to 0.
            if (kodVarKam != -1)
                Int32.TryParse(AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_strom WHERE k_typ_uzlu = 11 AND k_vety = " + kodVarKam).Tables[0].Rows[0]["kod"].ToString(), out kodObj);

            // nalezení typu kalkulační podpoložky s typem kalk. řádku 7
            string query = "select top 1 c.kod from c_kv_pkv p " +
            " inner join c_kv_typy c on c.kod = p.k_typ_pkv " +
            " where p.k_kv = " + kodyKalk[6] + " AND c.typ_pkv = 7";
            // kodyKalk[6] is read unconditionally here, so the array needs at least seven entries;
            // indexes 0 to 3 and 5 are used by the row branches. If the returned value does not
            // parse as an integer, kodDoporucPodmiky becomes 0 and every N row gets type 0.
            object codep = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(query);
            int kodDoporucPodmiky = 0;
            Int32.TryParse(codep.ToString(), out kodDoporucPodmiky);

            // Single pass in import order. Each row is handled by at most one branch, chosen by
            // its tv code, and rows with any other code, including an empty one, add nothing.
            for (int i = 0; i < dsXLSRozpad.Tables["import"].Rows.Count; i++)
            {
                // The comparison is exact and case-sensitive with no trimming, so "k" or "K "
                // matches no branch.
                string tv = dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString();
                if (tv == "K")
                {
                    // K starts a new item. Its new negative key becomes kodDoporucVar, so every
                    // following P, S, T, M, R and N row attaches its calculation line to this item
                    // until the next K row.
                    kodDoporucVar = kodRpolozka = kodRpolozka - 1;
                    int kod = kodDil;
                    // v r_strom
                    DataRow drStrom = dsXLSRozpad.Tables["r_strom"].NewRow();
                    drStrom["kod"] = kodStrom = kodStrom - 1;
                    // Type 15 node under the tree node of the most recent D row; k_vety points at
                    // the r_polozky row created just below.
                    drStrom["k_predch"] = kod;
                    drStrom["k_typ_uzlu"] = 15;
                    drStrom["k_vety"] = kodRpolozka;
                    dsXLSRozpad.Tables["r_strom"].Rows.Add(drStrom);
                    // v r_polozky
                    DataRow drPolozky = dsXLSRozpad.Tables["r_polozky"].NewRow();
                    drPolozky["kod"] = kodRpolozka;

                    // Null cells are skipped, leaving the column's default from NewRow; only
                    // mnozstvi is forced to 0 when it is missing.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["por_cislo"] != DBNull.Value) drPolozky["por_cislo"] = dsXLSRozpad.Tables["import"].Rows[i]["por_cislo"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozky["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozky["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozky["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value) drPolozky["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    else drPolozky["mnozstvi"] = 0;
                    // The same imported price fills both joc and joc_mena; a missing price leaves
                    // both at their defaults.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozky["joc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozky["joc_mena"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena_jc"] != DBNull.Value) drPolozky["jnc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena_jc"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["poddodavky"] != DBNull.Value) drPolozky["poddodavky"] = dsXLSRozpad.Tables["import"].Rows[i]["poddodavky"];
                    // The trimmed tv_subd letter maps to calculation type codes the same way the
                    // calculation rows do: M to kodyKalk[0], P to [1], S to [2] and T to [3]. Any
                    // other letter leaves tv_subd unset.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["tv_subd"] != DBNull.Value)
                    {
                        if (dsXLSRozpad.Tables["import"].Rows[i]["tv_subd"].ToString().Trim() == "M") drPolozky["tv_subd"] = kodyKalk[0];
                        if (dsXLSRozpad.Tables["import"].Rows[i]["tv_subd"].ToString().Trim() == "P") drPolozky["tv_subd"] = kodyKalk[1];
                        if (dsXLSRozpad.Tables["import"].Rows[i]["tv_subd"].ToString().Trim() == "S") drPolozky["tv_subd"] = kodyKalk[2];
                        if (dsXLSRozpad.Tables["import"].Rows[i]["tv_subd"].ToString().Trim() == "T") drPolozky["tv_subd"] = kodyKalk[3];
                    }
                    dsXLSRozpad.Tables["r_polozky"].Rows.Add(drPolozky);
                }
                else if (tv == "D")
                {
                    // D adds a type 14 node under the tree node of the most recent O row and
                    // stores its new tree key in kodDil for the following K rows. Example: after a
                    // Z row (tree -1) and an O row (tree -2), a D row gets tree key -3, parent -2
                    // and k_vety -1001.
                    int kod = kodEtapa;
                    kodDil = kodStrom = kodStrom - 1;

                    // The first D row adds the znacka column to r_strom, so the result has this
                    // column only when the import contains at least one D row.
                    if (!dsXLSRozpad.Tables["r_strom"].Columns.Contains("znacka"))
                        dsXLSRozpad.Tables["r_strom"].Columns.Add("znacka");

                    // v r_strom
                    DataRow drStrom = dsXLSRozpad.Tables["r_strom"].NewRow();
                    drStrom["kod"] = kodStrom;
                    drStrom["k_predch"] = kod;
                    drStrom["k_typ_uzlu"] = 14;
                    drStrom["k_vety"] = kodStavDil = kodStavDil - 1;

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drStrom["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"];
                    dsXLSRozpad.Tables["r_strom"].Rows.Add(drStrom);
                    // v r_stav_dily
                    DataRow drStavDily = dsXLSRozpad.Tables["r_stav_dily"].NewRow();
                    drStavDily["kod"] = kodStavDil;
                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drStavDily["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drStavDily["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"];
                    dsXLSRozpad.Tables["r_stav_dily"].Rows.Add(drStavDily);
                }
                else if (tv == "O")
                {
                    // O adds a type 12 node under kodObj, which is the tree key of the latest Z
                    // row, the existing node found through kodVarKam, or -99999. Its new tree key
                    // becomes kodEtapa for the D rows that follow.
                    int kod = kodObj;
                    kodEtapa = kodStrom = kodStrom - 1;
                    // v r_strom
                    DataRow drStrom = dsXLSRozpad.Tables["r_strom"].NewRow();
                    drStrom["kod"] = kodStrom;
                    drStrom["k_predch"] = kod;
                    drStrom["k_typ_uzlu"] = 12;
                    drStrom["k_vety"] = kodEtapaVar = kodEtapaVar - 1;
                    dsXLSRozpad.Tables["r_strom"].Rows.Add(drStrom);
                    // v r_etapy_var
                    DataRow drEtapyVar = dsXLSRozpad.Tables["r_etapy_var"].NewRow();
                    drEtapyVar["kod"] = kodEtapaVar;
                    // The import znacka is stored as the r_etapy_var nazev, and znacka is set to
                    // an empty string; the import nazev of an O row is not used.
                    drEtapyVar["znacka"] = "";
                    drEtapyVar["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"];
                    dsXLSRozpad.Tables["r_etapy_var"].Rows.Add(drEtapyVar);
                }
                else if (tv == "Z")
                {
                    // v r_zakazky
                    DataRow drZakazky = dsXLSRozpad.Tables["r_zakazky"].NewRow();
                    // Z creates an r_zakazky row, a tree node of type 11, and an r_zakazky_var row
                    // whose k_zakazka links back to the new r_zakazky key.
                    drZakazky["kod"] = kodZakazka = kodZakazka - 1;
                    drZakazky["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    drZakazky["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    dsXLSRozpad.Tables["r_zakazky"].Rows.Add(drZakazky);
                    // v r_strom
                    DataRow drStrom = dsXLSRozpad.Tables["r_strom"].NewRow();
                    drStrom["kod"] = kodStrom = kodStrom - 1;
                    // The contract node is the only node type created here with no parent link.
                    drStrom["k_predch"] = DBNull.Value;
                    drStrom["k_typ_uzlu"] = 11;
                    drStrom["k_vety"] = kodZakazkaVar = kodZakazkaVar - 1;
                    dsXLSRozpad.Tables["r_strom"].Rows.Add(drStrom);
                    // v r_zakazky_var
                    DataRow drZakazkyVar = dsXLSRozpad.Tables["r_zakazky_var"].NewRow();
                    drZakazkyVar["kod"] = kodZakazkaVar;
                    // The variant's znacka and nazev come from the next import row, so a Z row
                    // must not be the last row, because an index past the end throws. That next
                    // row is still processed on its own by the loop according to its own tv.
                    drZakazkyVar["znacka"] = dsXLSRozpad.Tables["import"].Rows[i + 1]["znacka"].ToString();
                    drZakazkyVar["nazev"] = dsXLSRozpad.Tables["import"].Rows[i + 1]["nazev"].ToString();
                    drZakazkyVar["k_zakazka"] = kodZakazka;
                    dsXLSRozpad.Tables["r_zakazky_var"].Rows.Add(drZakazkyVar);

                    // From here on, O rows attach to this Z row's tree node, replacing any node
                    // found through kodVarKam.
                    kodObj = kodStrom;
                }
                else if (tv == "P")
                {
                    // P, S, T, M, R and N rows are calculation lines of the most recent K item.
                    // They differ only in the code written to k_typ_pkv and, for R, in not copying
                    // mj. Each row takes the next kodRpolozkaKalk (-1, -2, -3 across the whole
                    // import) and has no k_predch.
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    // P maps to kodyKalk[1].
                    drPolozkyKalk["k_typ_pkv"] = kodyKalk[1];

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozkyKalk["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    // The quantity is written both as mnozstvi and as norma; a missing quantity
                    // gives 0 for both.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    // The price fills jc and jc_puv alike; a missing price leaves both at their
                    // defaults.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
                else if (tv == "S")
                {
                    // S is handled as P, with type kodyKalk[2].
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    drPolozkyKalk["k_typ_pkv"] = kodyKalk[2];

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozkyKalk["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
                else if (tv == "T")
                {
                    // T is handled as P, with type kodyKalk[3].
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    drPolozkyKalk["k_typ_pkv"] = kodyKalk[3];

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozkyKalk["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
                else if (tv == "M")
                {
                    // M is handled as P, with type kodyKalk[0].
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    drPolozkyKalk["k_typ_pkv"] = kodyKalk[0];

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozkyKalk["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
                else if (tv == "R")
                {
                    // R is handled as P, with type kodyKalk[5].
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    drPolozkyKalk["k_typ_pkv"] = kodyKalk[5];

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    // Unlike the other calculation lines, R copies no unit, and R rows are also
                    // left out of the unit list built below.
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
                else if (tv == "N")
                {
                    // N uses the type code looked up before the loop, the calculation line type 7
                    // belonging to kodyKalk[6].
                    int kod = kodDoporucVar;
                    // v r_polozky_kalk
                    DataRow drPolozkyKalk = dsXLSRozpad.Tables["r_polozky_kalk"].NewRow();
                    drPolozkyKalk["kod"] = kodRpolozkaKalk = kodRpolozkaKalk - 1;
                    drPolozkyKalk["k_polozka"] = kod;
                    drPolozkyKalk["k_predch"] = DBNull.Value;
                    drPolozkyKalk["k_typ_pkv"] = kodDoporucPodmiky;

                    if (dsXLSRozpad.Tables["import"].Rows[i]["znacka"] != DBNull.Value) drPolozkyKalk["znacka"] = dsXLSRozpad.Tables["import"].Rows[i]["znacka"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["nazev"] != DBNull.Value) drPolozkyKalk["nazev"] = dsXLSRozpad.Tables["import"].Rows[i]["nazev"].ToString();
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value) drPolozkyKalk["mj"] = dsXLSRozpad.Tables["import"].Rows[i]["mj"];
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"] != DBNull.Value)
                    {
                        drPolozkyKalk["mnozstvi"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                        drPolozkyKalk["norma"] = dsXLSRozpad.Tables["import"].Rows[i]["mnozstvi"];
                    }
                    else
                    {
                        drPolozkyKalk["mnozstvi"] = 0;
                        drPolozkyKalk["norma"] = 0;
                    }
                    if (dsXLSRozpad.Tables["import"].Rows[i]["cena"] != DBNull.Value)
                    {
                        drPolozkyKalk["jc"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                        drPolozkyKalk["jc_puv"] = dsXLSRozpad.Tables["import"].Rows[i]["cena"];
                    }
                    dsXLSRozpad.Tables["r_polozky_kalk"].Rows.Add(drPolozkyKalk);
                }
            }

            // vytvoření tabulky výskytu měrných jednotek z r_polozek_kalk a z r_polozek
            DataTable dtMJ = new DataTable();
            // merne_jednotky gets one row per distinct unit text found in the import, with only
            // znacka filled and kod and nazev left null.
            dtMJ.TableName = "merne_jednotky";
            dtMJ.Columns.Add("kod", typeof(int));
            dtMJ.Columns.Add("znacka", typeof(string));
            dtMJ.Columns.Add("nazev", typeof(string));

            dsXLSRozpad.Tables.Add(dtMJ);

            // pole holds the distinct units in order of first appearance. After each scan,
            // nalezeno is true only when the unit matched none of them.
            ArrayList pole = new ArrayList();
            bool nalezeno = false;

            for (int i = 0; i < dsXLSRozpad.Tables["import"].Rows.Count; i++)
            {
                // Units are gathered from K, P, S, M, T and N rows; R, Z, O and D rows are ignored
                // even when their mj cell is filled.
                if (dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "K" || dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "P" || dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "S" || dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "M" || dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "T" || dsXLSRozpad.Tables["import"].Rows[i]["tv"].ToString() == "N")
                {
                    if (dsXLSRozpad.Tables["import"].Rows[i]["mj"] != null && dsXLSRozpad.Tables["import"].Rows[i]["mj"] != DBNull.Value)
                    {
                        // The unit is trimmed before comparing, while r_polozky and r_polozky_kalk
                        // keep the untrimmed cell value, so " m" and "m" give a single entry here.
                        string polozka = dsXLSRozpad.Tables["import"].Rows[i]["mj"].ToString().Trim();

                        // The first unit is added directly. nalezeno is still false at that point,
                        // so the check below does not add it a second time.
                        if (pole.Count == 0)
                            pole.Add(polozka);
                        else
                        {
                            // Linear scan: a match clears nalezeno and stops the scan, and each
                            // non-matching entry sets it. Example: with pole = ["m", "ks"], "ks"
                            // ends false and is skipped, while "kg" ends true and is appended. The
                            // comparison is ordinal and case-sensitive, so "M" and "m" are both
                            // kept.
                            for (int j = 0; j < pole.Count; j++)
                            {
                                if (polozka == pole[j].ToString())
                                {
                                    nalezeno = false;
                                    break;
                                }
                                nalezeno = true;
                            }
                        }

                        if (nalezeno)
                            pole.Add(polozka);
                    }
                }
            }

            for (int i = 0; i < pole.Count; i++)
            {
                DataRow drMJ = dsXLSRozpad.Tables["merne_jednotky"].NewRow();
                drMJ["znacka"] = pole[i].ToString();
                drMJ["kod"] = DBNull.Value;
                drMJ["nazev"] = DBNull.Value;

                dsXLSRozpad.Tables["merne_jednotky"].Rows.Add(drMJ);
            }


            // Reads kod, znacka and nazev of the c_mj rows with kod above 0, sorted by znacka, so
            // the result carries the existing unit catalogue next to merne_jednotky.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj", new string[]{"kod", "znacka", "nazev"}, "kod>0 order by znacka");
            
            // Copy is needed because a DataTable that already belongs to one DataSet cannot be
            // added to another. The copy keeps the schema, the rows and the table name.
            dsXLSRozpad.Tables.Add(ds.Tables[0].Copy());

            // The surrogate is built from the whole DataSet: import, the seven result tables,
            // merne_jednotky and the c_mj copy.
            AspeSdilene.Struct.DataSetSurrogate dss = new AspeSdilene.Struct.DataSetSurrogate(dsXLSRozpad);
            dsXLSRozpad = null;
            
            return dss;
        }
    }
}

/*
 * Copies or moves records of the d_str_dz node tree and the records attached to its nodes, and
 * reads and updates specification links, all through modulAspeServer.modulAspeSpravce.AspeTabulky.
 * KopieNeboPresun is the entry point for copy or move. It opens one transaction and resets the
 * shared fields ranPS and dsLogPS. It then either walks a node subtree with RekursivneZmenIndex,
 * which calls NakopirujAgregace for each copied node, or calls NakopirujAgregace directly on a
 * list of codes. NakopirujAgregace loads the source rows with SQL batches and splits them into
 * rows whose znacka already exists at the target and rows without a match, then inserts copies
 * with their language, cu and calculation child rows or updates rows in place. Each written row is
 * logged through PridejDoLoguDZ or PridejDoLoguAG, so these helpers and GenerujZnak work only
 * after KopieNeboPresun has set up the two fields.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Runtime.Remoting;
using System.Collections.Generic;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;
using NLog;
using System.DirectoryServices;
using System.Security.Principal;
using Aldemex.Dms.DataLayer;
namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul umožňuje práci s datovou základnou
    /// </summary>
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region PrevodDamuj
        /// <summary>
        /// Writes one "atribut_hodnota" element whose children come from the row's kod, znacka and
        /// nazev columns through writeString, so the row must contain all three columns. The
        /// element is closed before returning, so repeated calls produce sibling elements inside
        /// whatever element the caller has open.
        /// </summary>
        void exportC_atributyHodnoty(XmlTextWriter xWrite, DataRow row)
        {
            xWrite.WriteStartElement("atribut_hodnota");
            writeString(xWrite, "kod", row["kod"]);
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);

            xWrite.WriteEndElement();

        }



        #endregion

        /// <summary>
        /// Runs stored procedure usp_DZvratDalsiCU with kod_DZ in its first parameter slot and
        /// returns the procedure's result set unchanged. The parameter array is obtained by
        /// procedure name, so slot order follows the procedure's declared parameters.
        /// </summary>
        public DataSet VratDalsiCU(int kod_DZ)
        {
            DataSet ds = null;
            SqlParameter[] parSql = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZvratDalsiCU");
            parSql[0].Value = kod_DZ;

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZvratDalsiCU", parSql);

            return ds;
        }

        #region SPECIFIKACE

        /// <summary>
        /// Vrátí specifikace pro danou položku
        /// </summary>
        /// <param name="kod">Položky</param>
        /// <param name="znacka">Značka zdroje do specifikace</param>
        /// <param name="k_mj">Nadřízená mj</param>
        /// <returns>Vrací dataset asociací specifikace</returns>
        public DataSet VratSpecifikacePolozky(int kod, string znacka, int k_mj)
        {
            // The three specification readers all call usp_SpecifikacePolozky and differ only in
            // the slots they fill. This one fills the first three, the kod-only overload fills
            // only the first, and VratDohledaniPolozkySpecifikace fills the first and the fourth.
            // Unfilled slots keep whatever VratStoredParams put there.
            string prKey = "usp_SpecifikacePolozky";
            SqlParameter[] parSql = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(prKey);
            parSql[0].Value = kod;
            // znacka is trimmed before sending, so a null znacka throws NullReferenceException
            // here, before the procedure runs.
            parSql[1].Value = znacka.Trim();
            parSql[2].Value = k_mj;

            DataSet vys = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(prKey, parSql);
            // The first result table is renamed to d_vazby_spec_predpis, the same name
            // UpdateSpecifikace gives its input, so a table read here can be edited and passed
            // back. A result without tables throws on this index.
            vys.Tables[0].TableName = "d_vazby_spec_predpis";
            return vys;
        }

        /// <summary>
        /// Vrátí specifikace pro danou položku
        /// </summary>
        /// <param name="kod">Kod položky</param>
        /// <returns></returns>
        public DataSet VratSpecifikacePolozky(int kod)
        {
            string prKey = "usp_SpecifikacePolozky";
            SqlParameter[] parSql = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(prKey);
            parSql[0].Value = kod;

            DataSet vys = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(prKey, parSql);
            vys.Tables[0].TableName = "d_vazby_spec_predpis";
            return vys;
        }

        /// <summary>
        /// Vrátí specifikace pro danou položku pouze v minulosti
        /// </summary>
        /// <param name="kod">Položky</param>
        /// <returns>Vrací dataset asociací specifikace</returns>
        public DataSet VratDohledaniPolozkySpecifikace(int kod)
        {
            string prKey = "usp_SpecifikacePolozky";
            SqlParameter[] parSql = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(prKey);
            parSql[0].Value = kod;
            // The fourth slot is set to 1 while the second and third stay at their
            // VratStoredParams values. This is the only difference from the kod-only overload
            // above.
            parSql[3].Value = 1;

            DataSet vys = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(prKey, parSql);
            vys.Tables[0].TableName = "d_vazby_spec_predpis";
            return vys;
        }

        //Update specifikace 
        /// <summary>
        /// Aktualizuje specifikaci
        /// </summary>
        /// <param name="dt">Datova tabulka s radky demontovano_z, materialu a specifkace do se zmenama</param>
        public void UpdateSpecifikace(DataTable dt)
        {
            // A null table is ignored without error or database call.
            if (dt != null)
            {
                dt.TableName = "d_vazby_spec_predpis";

                // GetChanges returns a new table holding only the rows in Deleted state, or null
                // when there are none; dt itself is left untouched by this call.
                DataTable dtDelete = dt.GetChanges(DataRowState.Deleted);
                //delete
                if (dtDelete != null)
                {
                    // 1, Je nutné jet přes kopii pole
                    dtDelete.RejectChanges();
                    // 1, Je třeba odstranit sloupec s CRUDkem
                    if (dtDelete.Columns.Contains("akce")) dtDelete.Columns.Remove("akce");
                    // The copy goes into its own DataSet because SmazVety takes a DataSet.
                    // RejectChanges above turned the copied rows back to Unchanged with their
                    // original values, because reading a row still in Deleted state throws.
                    DataSet dsDelete = new DataSet();
                    dsDelete.Tables.Add(dtDelete);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsDelete, true);
                }
                //Přidání nových záznamů
                dtDelete = dt.GetChanges(DataRowState.Added);
                // dtDelete is reused for a copy of the Added rows. Dropping kod, razitko and akce
                // means ZalozNovouVetu receives only the remaining columns of the new rows.
                if (dtDelete != null)
                {
                    // 1, Odstraním, že řádek a kod z nového
                    if (dtDelete.Columns.Contains("kod")) dtDelete.Columns.Remove("kod");
                    if (dtDelete.Columns.Contains("razitko")) dtDelete.Columns.Remove("razitko");
                    // 1, Je třeba odstranit sloupec s CRUDkem
                    if (dtDelete.Columns.Contains("akce")) dtDelete.Columns.Remove("akce");
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtDelete, true);
                }
                // Akceptuje změny, aby mohlo být pracováno s akcí u aktualizace
                dt.AcceptChanges();
                // Odstranění AKCE=INSERT
                for (int r = dt.Rows.Count - 1; r >= 0; r--)
                {
                    // After AcceptChanges every remaining row is Unchanged, so row state can no
                    // longer tell rows apart and the akce column decides instead. Rows whose akce
                    // is not UPDATE, including the rows just inserted, are marked Deleted and
                    // dropped by the next AcceptChanges. A DBNull akce makes the int cast throw.
                    DataRow dr = dt.Rows[r];
                    if ((int)dr["akce"] != (int)CRUDENUM.UPDATE) dr.Delete();
                }
                // Akceptuje změny smazání ostatních záznamů
                dt.AcceptChanges();
                // DataTableCollection.Add throws ArgumentException when dt already belongs to
                // another DataSet, so callers must pass a table that is not part of a DataSet.
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                // Potvrdí se VSECHNO, nezáleží, zda se skutečně zmenilo
                if (dt.Rows.Count > 0)
                {
                    // The akce column is removed from the caller's own table, not from a copy.
                    // When no UPDATE rows remain, nothing is sent and the column stays in place.
                    if (dt.Columns.Contains("akce")) dt.Columns.Remove("akce");
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
                }
            }
        }

        /// <summary>
        /// Vrací parametry specifikace.
        /// </summary>
        /// <param name="kodDZ"></param>
        /// <param name="kod_spec"></param>
        /// <param name="dz_spec"></param>
        public void ParametrySpecifikace(int kodDZ, out int kod_spec, out int dz_spec)
        {
            // Both outputs start at -1 and stay -1 when kodDZ is zero or negative, when no row
            // matches, or when the column is NULL. Example: a row with k_specifikace NULL and
            // k_str_dz_specifikace 12 gives kod_spec -1 and dz_spec 12.
            kod_spec = dz_spec = -1;
            if (kodDZ > 0)
            {
                string prKey = string.Concat("select k_specifikace,k_str_dz_specifikace from d_str_dz where kod = ", kodDZ);
                DataTable dtSpecifikace = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey).Tables[0];
                if (dtSpecifikace != null && dtSpecifikace.Rows.Count > 0)
                {
                    // Only the first returned row is used if several rows share the code.
                    DataRow dr = dtSpecifikace.Rows[0];
                    kod_spec = dr["k_specifikace"] == DBNull.Value ? -1 : (int)dr["k_specifikace"];
                    dz_spec = dr["k_str_dz_specifikace"] == DBNull.Value ? -1 : (int)dr["k_str_dz_specifikace"];
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies (kopie true) or moves (kopie false) records under target node kodUzluAgrKam. With
        /// kopieUzluAgr the source is the single node kodyCo[0] and its contents; without it,
        /// kodyCo lists record codes of type typUzlu. nahradit lets incoming rows replace target
        /// rows with the same znacka. The return value is the log of written rows built in dsLogPS.
        /// </summary>
        public DataSet KopieNeboPresun(int kodUzluAgrKam, int[] kodyCo, bool kopieUzluAgr, bool kopie, TYP_UZLU typUzlu, bool nahradit)
        {
            DataSet dsUzel = null;
            // ranPS and dsLogPS are fields shared with the helpers below. They are recreated on
            // every call, so the returned log covers only this call. The seed is the current
            // millisecond, a value from 0 to 999.
            ranPS = new Random(DateTime.Now.Millisecond);
            dsLogPS = new DataSet();
            DataTable dt;
            // The log has two tables. d_str_dz holds nodes written by RekursivneZmenIndex and
            // d_agregace holds records written by NakopirujAgregace. Their columns must match what
            // PridejDoLoguDZ and PridejDoLoguAG assign.
            dt = new DataTable("d_str_dz");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_predch", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dsLogPS.Tables.Add(dt);
            dt = new DataTable("d_agregace");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_str_dz", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("varianta", typeof(string));
            dt.Columns.Add("varianta_new", typeof(string));
            dsLogPS.Tables.Add(dt);

            try
            {
                // All writes below run between ZacniTransakci and PotvrdTransakci. Any exception
                // in the block leads to ZrusTransakci in the catch.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                if (kopieUzluAgr)
                {
                    string prKey = "usp_DZvratStrukturuUzluAgr";
                    SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(prKey);
                    // Only kodyCo[0] is used in this branch and any further codes are ignored. An
                    // empty array throws here, which the catch turns into a rollback.
                    param[0].Value = kodyCo[0];
                    dsUzel = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(prKey, param);
                    dt = dsUzel.Tables[0];
                    dt.TableName = "d_str_dz";
                    // Setting kod as primary key lets Rows.Find locate the source node in the
                    // returned structure. If the node is absent, nothing is written, the
                    // transaction still commits and an empty log is returned.
                    dt.PrimaryKey = new DataColumn[1] { dt.Columns["kod"] };
                    DataRow drUzel = dt.Rows.Find(kodyCo[0]);
                    if (drUzel != null)
                    {
                        // A UZEL source is handled node by node through its whole subtree. Other
                        // types pass the found node's kod as kod_predch, so NakopirujAgregace
                        // takes every record whose parent column equals that code.
                        if (typUzlu == TYP_UZLU.UZEL)
                            RekursivneZmenIndex(dsUzel, drUzel, kodUzluAgrKam, kopie, typUzlu, nahradit);
                        else
                            NakopirujAgregace(kodUzluAgrKam, kodyCo, (int)drUzel["kod"], kopie, typUzlu, nahradit);
                    }
                }
                else
                {
                    // Passing -1 as kod_predch makes NakopirujAgregace work on the explicit code
                    // list kodyCo instead of the contents of one node.
                    NakopirujAgregace(kodUzluAgrKam, kodyCo, -1, kopie, typUzlu, nahradit);
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

            }
            catch (Exception e)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                // The rethrow wraps e.ToString() in a plain Exception, so callers keep the message
                // and stack text but lose the original exception type.
                throw new Exception(e.ToString());
            }

            return dsLogPS;
        }

        /// <summary>
        /// Appends one row to the d_agregace log table, turning DBNull into "" and trimming all
        /// other values. For example, varianta "A1 " is logged as "A1". k_str_dz receives the
        /// target node, not the source node.
        /// </summary>
        private void PridejDoLoguAG(int kod, int k_str_dz, object znacka, object nazev, object varianta, object varianta_new)
        {
            DataRow dr;
            dr = dsLogPS.Tables["d_agregace"].NewRow();
            dr["kod"] = kod;
            dr["k_str_dz"] = k_str_dz;
            dr["znacka"] = znacka == DBNull.Value ? "" : znacka.ToString().Trim();
            dr["nazev"] = nazev == DBNull.Value ? "" : nazev.ToString().Trim();
            dr["varianta"] = varianta == DBNull.Value ? "" : varianta.ToString().Trim();
            dr["varianta_new"] = varianta_new == DBNull.Value ? "" : varianta_new.ToString().Trim();
            dsLogPS.Tables["d_agregace"].Rows.Add(dr);
        }

        /// <summary>
        /// Appends one row to the d_str_dz log table with the same DBNull and trim rules. kod is
        /// the newly inserted node code when copying and the unchanged code when moving.
        /// </summary>
        private void PridejDoLoguDZ(int kod, int k_predch, object znacka, object nazev)
        {
            DataRow dr;
            dr = dsLogPS.Tables["d_str_dz"].NewRow();
            dr["kod"] = kod;
            dr["k_predch"] = k_predch;
            dr["znacka"] = znacka == DBNull.Value ? "" : znacka.ToString().Trim();
            dr["nazev"] = nazev == DBNull.Value ? "" : nazev.ToString().Trim();
            dsLogPS.Tables["d_str_dz"].Rows.Add(dr);
        }

        /// <summary>
        /// Returns one character drawn from ranPS, which KopieNeboPresun must have created before
        /// any call.
        /// </summary>
        private char GenerujZnak()
        {
            char vys = '0';
            if (ranPS.Next(0, 1) == 0)
            {
                // ASCII ZNAKY
                int muzou = 65;
                int muzouDo = 90;
                // Random.Next excludes its upper bound, so the code point is 65 to 89, giving 'A'
                // through 'Y'.
                vys = (char)ranPS.Next(muzou, muzouDo);

            }
            else
            {
                // CISLO
                int res = ranPS.Next(0, 9);

                vys = res.ToString()[0];
            }
            return vys;
        }

        /// <summary>
        /// Replaces dr["varianta"] with a value whose znacka plus varianta pair is found neither in
        /// ds.Tables["ne_porovnej"] nor, when present, in ds.Tables["ne"]. Candidates are built
        /// from the current variant with NastavNaPozici and GenerujZnak until one is free. The loop
        /// has no try limit.
        /// </summary>
        private void GenerujVariantu(DataSet ds, DataRow dr)
        {
            bool res = true;
            char znak;
            int run = 0;
            string filtr = "";
            string varianta = dr["varianta"] == DBNull.Value ? "" : dr["varianta"].ToString().Trim();
            string znacka = dr["znacka"] == DBNull.Value ? "" : dr["znacka"].ToString().Trim();
            do
            {
                znak = GenerujZnak();
                // Tries run 0 to 10 change only the last character. From run 11 position 1 also
                // changes, and from run 101 position 2 also changes, which widens the search when
                // many candidates are taken. Example: "AB1" at run 11 becomes "ABx" and then
                // "Axy".
                varianta = NastavNaPozici(varianta, znak, 0);
                if (run > 10)
                {
                    znak = GenerujZnak();
                    varianta = NastavNaPozici(varianta, znak, 1);
                }

                if (run > 100)
                {
                    znak = GenerujZnak();
                    varianta = NastavNaPozici(varianta, znak, 2);
                }

                // Single quotes are doubled so that the DataTable.Select filter stays valid for
                // values containing quotes.
                filtr = "znacka = '" + znacka.Replace("'", "''") + "' AND varianta = '" + varianta.Replace("'", "''") + "'";


                // ne_porovnej holds the existing target rows with the same znacka. ne holds the
                // incoming duplicate rows, including rows already given new variants earlier in
                // the loop, so copies in one batch do not collide with each other. The row being
                // changed still carries its old variant in ne until the assignment after the loop.
                if (ds.Tables["ne_porovnej"].Select(filtr).Length == 0)
                {
                    if (ds.Tables.Contains("ne"))
                    {
                        if (ds.Tables["ne"].Select(filtr).Length == 0)
                            res = false;
                    }
                    else res = false;
                }
                run = run + 1;
            } while (res == true);
            dr["varianta"] = varianta;
        }

        /// <summary>
        /// For a 3-character value, removes the character at index 2 - pozice and appends znak at
        /// the end. Example: "AB1" with 'X' gives "ABX" at pozice 0, "A1X" at pozice 1 and "B1X" at
        /// pozice 2. Shorter values only grow, so "" becomes "X", then "XY", then "XYZ". Longer
        /// values are only appended to.
        /// </summary>
        private string NastavNaPozici(string var, char znak, int pozice)
        {
            if (var.Length == 3)
                var = var.Remove(2 - pozice, 1);
            var = var + znak.ToString();
            return var;
        }

        /// <summary>
        /// Copies or moves one node's records (kod_predch &gt; 0) or the listed records kodyCo
        /// (kod_predch ≤ 0) to node kodUzluAgrKam. Rows are gathered in dsVys as the main table
        /// plus "jazyk" and "cu". With kopie they are inserted as new rows, together with child
        /// rows re-pointed to the new codes. Without kopie only the main rows are updated in place.
        /// Every gathered row is logged.
        /// </summary>
        private void NakopirujAgregace(int kodUzluAgrKam, int[] kodyCo, int kod_predch, bool kopie, TYP_UZLU typUzlu, bool nahradit)
        {
            string prKey;
            DataSet ds = new DataSet();
            bool porovnej = nahradit;
            DataSet dsVys = new DataSet();
            string tabulka = "";
            string tabulkaJ = "";
            string tabulkaCU = "";
            string atr = "";
            string atrCU = "";
            string zd = "";
            // Podle velikosti uzlu bude třeba aplikovat i podmínku "IN"
            string where = "";


            // Maps the node type to its main table, its language and cu tables, the foreign-key
            // columns in those tables (atr, atrCU), and the parent column zd. Only these five
            // types set the names.
            switch (typUzlu)
            {
                case TYP_UZLU.MATERIAL:
                    tabulka = "d_hmoty";
                    tabulkaJ = "d_hmoty_jazyk";
                    tabulkaCU = "d_hmoty_cu";
                    atr = "k_hmota";
                    atrCU = "k_polozka";
                    zd = "k_dz";
                    break;

                case TYP_UZLU.ZDROJ:
                    tabulka = "d_profese";
                    tabulkaJ = "d_profese_jazyk";
                    tabulkaCU = "d_profese_cu";
                    atr = "k_profese";
                    atrCU = "k_polozka";
                    zd = "k_dz";
                    break;

                case TYP_UZLU.DEMONTOVANO_Z:
                    tabulka = "d_stroje";
                    tabulkaJ = "d_stroje_jazyk";
                    tabulkaCU = "d_stroje_cu";
                    atr = "k_stroj";
                    atrCU = "k_polozka";
                    zd = "k_dz";
                    break;

                case TYP_UZLU.DEMONTAZNI_HMOTA:
                    tabulka = "d_ostatni";
                    tabulkaJ = "d_ostatni_jazyk";
                    tabulkaCU = "d_ostatni_cu";
                    atr = "k_ostatni";
                    atrCU = "k_polozka";
                    zd = "k_dz";
                    break;

                case TYP_UZLU.UZEL:
                    tabulka = "d_agregace";
                    tabulkaJ = "d_agregace_jazyk";
                    tabulkaCU = "d_agregace_cu";
                    atr = "k_agregace";
                    atrCU = "k_agregace";
                    zd = "k_str_dz";
                    break;

            }

            // k_dz defaults to the target node code and is replaced below by the code of the node
            // at the first segment of the target's index_pozice.
            string kod_new_zdroj = kodUzluAgrKam.ToString();
            // Dohledání KODU na DZ
            prKey = string.Format("select index_pozice from d_str_dz where kod={0}", kodUzluAgrKam);
            object ob = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(prKey);
            if (ob != null && ob is string)
            {
                char[] delimiterChars = { '.' };
                string[] words = ((string)ob).Split(delimiterChars);
                if (words.Length > 0)
                {
                    // Example: a target with index_pozice "3.12.4" gives words[0] "3", and the row
                    // with index_pozice '3' supplies kod_new_zdroj. If that lookup returns null,
                    // the target code stays.
                    prKey = string.Format("select kod from d_str_dz where index_pozice ='{0}'", words[0].ToString().Replace("'", "''"));
                    ob = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(prKey);
                    if (ob != null)
                        kod_new_zdroj = ob.ToString();
                }
            }


            if (kod_predch > 0)
            {
                if (typUzlu == TYP_UZLU.UZEL)
                {
                    //načtu se agregace
                    prKey = " select * into #agr from " + tabulka + " where " + zd + " = " + kod_predch + " select * from #agr " +
                        " select * from " + tabulkaJ + " where " + atr + " = any (select kod from #agr) " +
                        " select * from " + tabulkaCU + " where " + atrCU + " = any (select kod from #agr) " +
                        " drop table #agr ";
                    // One SQL batch returns the node's aggregations, then their language rows,
                    // then their cu rows. The temporary table #agr is dropped in the same batch.
                    // No duplicate check is made in this branch.
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                    ds.Tables[0].TableName = tabulka;
                    ds.Tables[1].TableName = "jazyk";
                    ds.Tables[2].TableName = "cu";

                    // Copies are placed in dsVys so that the loop below can change parent codes
                    // without altering ds, whose jazyk and cu schemas are reused later.
                    dsVys.Tables.Add(ds.Tables[tabulka].Copy());
                    dsVys.Tables.Add(ds.Tables["jazyk"].Copy());
                    dsVys.Tables.Add(ds.Tables["cu"].Copy());

                    foreach (DataRow dr in dsVys.Tables[tabulka].Rows)
                    {
                        PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], dr["varianta"], "");
                        // The log receives the original varianta. The rows are then re-pointed to
                        // the target node and to the root code found above.
                        dr["k_str_dz"] = kodUzluAgrKam;
                        dr["k_dz"] = kod_new_zdroj;
                    }
                }
                else
                {
                    // #duplicitni holds source rows whose trimmed znacka already exists among the
                    // records with parent kod_new_zdroj, plus the existing row's code as puv_kod.
                    // The batch returns non-duplicates, language rows, cu rows and then
                    // duplicates, and the names assigned below follow that order.
                    prKey = " select * into #agr from " + tabulka + " where " + zd + " = " + kod_predch +
                        " select #agr.*,a.kod as puv_kod into #duplicitni from " + tabulka + " a " +
                        " inner join #agr on ltrim(rtrim(#agr.znacka)) = ltrim(rtrim(a.znacka)) " +
                        " where a." + zd + " = " + kod_new_zdroj +
                        " select a.* from #agr a where a.kod not in (select kod from #duplicitni) " +
                        " select * from " + tabulkaJ + " where " + atr + " = any (select kod from #agr) " +
                        " select * from " + tabulkaCU + " where k_polozka = any (select kod from #agr) " +
                        " select * from #duplicitni " +
                        " drop table #agr " +
                        " drop table #duplicitni ";
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                    ds.Tables[0].TableName = "ano";
                    ds.Tables[1].TableName = "jazyk";
                    ds.Tables[2].TableName = "cu";
                    ds.Tables[3].TableName = "ne";

                    // The main table is cloned from "ne", so it includes the puv_kod column. Rows
                    // imported from "ano" get DBNull there, and the column is removed before
                    // writing.
                    dsVys.Tables.Add(ds.Tables["ne"].Clone());
                    dsVys.Tables[0].TableName = tabulka;

                    dsVys.Tables.Add(ds.Tables["jazyk"].Clone());
                    dsVys.Tables[1].TableName = "jazyk";

                    dsVys.Tables.Add(ds.Tables["cu"].Clone());
                    dsVys.Tables[2].TableName = "cu";

                    // When nahradit is false, duplicates are skipped and only rows from "ano" are
                    // carried over.
                    if (porovnej == true)
                    {
                        // Smažu a importuji
                        foreach (DataRow dr in ds.Tables["ne"].Rows)
                        {
                            // The existing target record with the same znacka is deleted through
                            // its IDatoveZakladny object, but only when it returns at least one
                            // property row. The incoming row is then imported in its place.
                            IDatoveZakladny dz = VratDatovouZakladnu(typUzlu, (int)dr["puv_kod"]);
                            if (dz != null)
                            {
                                DataSet dsPom = dz.VratVlastnosti(new string[] { "nazev", "znacka" });
                                if (dsPom != null)
                                    if (dsPom.Tables.Count > 0)
                                        if (dsPom.Tables[0].Rows.Count > 0)
                                        {
                                            dz.SmazPrvek();
                                        }
                            }
                            PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], "", "");
                            dr["k_dz"] = kod_new_zdroj;
                            dsVys.Tables[tabulka].ImportRow(dr);
                        }
                    }

                    // Importuji AGREAGCE, KTERE NEMAJI DUPLICITY
                    foreach (DataRow dr in ds.Tables["ano"].Rows)
                    {
                        // Rows without a duplicate are always carried over.
                        PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], "", "");
                        dr["k_dz"] = kod_new_zdroj;
                        dsVys.Tables[tabulka].ImportRow(dr);
                    }

                    // Musím zjistit který odpovídá
                    foreach (DataRow dr in ds.Tables["jazyk"].Rows)
                        if (dsVys.Tables[tabulka].Select(string.Format("kod ={0}", dr[atr])).Length > 0)
                            dsVys.Tables["jazyk"].ImportRow(dr);

                    // Only language and cu rows whose parent row was kept in dsVys are carried
                    // over, so rows of skipped duplicates are dropped.
                    foreach (DataRow dr in ds.Tables["cu"].Rows)
                        if (dsVys.Tables[tabulka].Select(string.Format("kod ={0}", dr[atrCU])).Length > 0)
                            dsVys.Tables["cu"].ImportRow(dr);

                    // puv_kod exists only in the query result, so it is removed before dsVys is
                    // written back.
                    dsVys.Tables[tabulka].Columns.Remove("puv_kod");
                }
            }
            else
            {
                // Codes go into the IN list in batches of 50. Example: 120 codes give batches
                // 0–49, 50–99 and 100–119, each joined as "c1, c2, …". ds is replaced for each
                // batch while dsVys accumulates rows across all batches.
                for (int i = 0; i < kodyCo.Length; i = i + 50)
                {
                    StringBuilder items = new StringBuilder("");
                    for (int j = i; j < i + 50 && j < kodyCo.Length; j++)
                    {
                        if (items.Length > 0) items.Append(", ");
                        items.Append(kodyCo[j]);
                    }
                    where = items.ToString();

                    if (typUzlu == TYP_UZLU.UZEL)
                    {
                        // Nejdříve nahraji co jsem dostal
                        prKey = " select * into #agr from d_agregace where kod in (" + where + ") " +
                            " select #agr.* into #duplicitni from d_agregace a " +
                            " inner join #agr on ltrim(rtrim(#agr.znacka)) = ltrim(rtrim(a.znacka)) AND ltrim(rtrim(isnull(#agr.varianta,''))) = ltrim(rtrim(isnull(a.varianta,''))) " +
                            " where a.k_str_dz = " + kodUzluAgrKam +
                            " select * from #duplicitni " +
                            " select kod,nazev,znacka,varianta from d_agregace where k_str_dz = " + kodUzluAgrKam + " AND ltrim(rtrim(znacka)) in (select ltrim(rtrim(znacka)) from #duplicitni) " +
                            " select a.* from #agr a where a.kod not in (select kod from #duplicitni) " +
                            " select * from d_agregace_jazyk where k_agregace = any (select kod from #agr) " +
                            " select * from d_agregace_cu where k_agregace = any (select kod from #agr) " +
                            " drop table #agr " +
                            " drop table #duplicitni ";
                        // For aggregations, a duplicate means the same trimmed znacka and the same
                        // trimmed varianta, with NULL treated as "". Result order is: duplicates
                        // (ne), existing target rows with those znacka values (ne_porovnej),
                        // non-duplicates (ano), language rows and cu rows. The renames rely on
                        // this order.
                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                        if (!ds.Tables.Contains("ne"))
                            ds.Tables[0].TableName = "ne";
                        if (!ds.Tables.Contains("ne_porovnej"))
                            ds.Tables[1].TableName = "ne_porovnej";
                        if (!ds.Tables.Contains("ano"))
                            ds.Tables[2].TableName = "ano";
                        if (!ds.Tables.Contains("jazyk"))
                            ds.Tables[3].TableName = "jazyk";
                        if (!ds.Tables.Contains("cu"))
                            ds.Tables[4].TableName = "cu";

                        // dsVys index 0 must be the main table and indexes 1 and 2 must be jazyk
                        // and cu, because the renames below address tables by position.
                        if (!dsVys.Tables.Contains("ne"))
                            dsVys.Tables.Add(ds.Tables["ne"].Clone());
                        dsVys.Tables[0].TableName = "d_agregace";

                        if (!dsVys.Tables.Contains("jazyk"))
                            dsVys.Tables.Add(ds.Tables["jazyk"].Clone());
                        dsVys.Tables[1].TableName = "jazyk";

                        if (!dsVys.Tables.Contains("cu"))
                            dsVys.Tables.Add(ds.Tables["cu"].Clone());
                        dsVys.Tables[2].TableName = "cu";

                        // Duplicates are never skipped here. Each duplicate gets a new variant
                        // from GenerujVariantu so that it no longer clashes at the target, and the
                        // log records both the old and the new variant.
                        foreach (DataRow dr in ds.Tables["ne"].Rows)
                        {
                            string starej_varianta = dr["varianta"] == DBNull.Value ? "" : dr["varianta"].ToString();
                            GenerujVariantu(ds, dr);
                            PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], starej_varianta, dr["varianta"]);
                            dr["k_str_dz"] = kodUzluAgrKam;
                            dr["k_dz"] = kod_new_zdroj;
                            dsVys.Tables["d_agregace"].ImportRow(dr);
                        }

                        // Importuji AGREAGCE, KTERE NEMAJI DUPLICITY
                        foreach (DataRow dr in ds.Tables["ano"].Rows)
                        {
                            PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], dr["varianta"], "");
                            dr["k_str_dz"] = kodUzluAgrKam;
                            dr["k_dz"] = kod_new_zdroj;
                            dsVys.Tables["d_agregace"].ImportRow(dr);
                        }

                        // Every row of #agr lands in dsVys either as a duplicate or as a
                        // non-duplicate, so all language and cu rows are taken without filtering.
                        foreach (DataRow dr in ds.Tables["jazyk"].Rows)
                            dsVys.Tables["jazyk"].ImportRow(dr);

                        foreach (DataRow dr in ds.Tables["cu"].Rows)
                            dsVys.Tables["cu"].ImportRow(dr);
                    }
                    else
                    {
                        prKey = " select * into #agr from " + tabulka + " where kod in (" + where + ") " +
                            " select #agr.*,a.kod as puv_kod into #duplicitni from " + tabulka + " a " +
                            " inner join #agr on ltrim(rtrim(#agr.znacka)) = ltrim(rtrim(a.znacka)) " +
                            " where a.k_dz = " + kod_new_zdroj +
                            " select * from #duplicitni " +
                            " select a.* from #agr a where a.kod not in (select kod from #duplicitni) " +
                            " select * from " + tabulkaJ + " where " + atr + " = any (select kod from #agr) " +
                            " select * from " + tabulkaCU + " where k_polozka = any (select kod from #agr) " +
                            " drop table #agr " +
                            " drop table #duplicitni ";
                        // Here the duplicate test is the trimmed znacka only, compared against
                        // records whose k_dz is kod_new_zdroj. Result order is ne, ano, jazyk, cu,
                        // which differs from the kod_predch branch where ano comes first.
                        ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                        if (!ds.Tables.Contains("ne"))
                            ds.Tables[0].TableName = "ne";
                        if (!ds.Tables.Contains("ano"))
                            ds.Tables[1].TableName = "ano";
                        if (!ds.Tables.Contains("jazyk"))
                            ds.Tables[2].TableName = "jazyk";
                        if (!ds.Tables.Contains("cu"))
                            ds.Tables[3].TableName = "cu";

                        // On later batches the tables already exist, so rows from every batch
                        // accumulate in the same three tables.
                        if (!dsVys.Tables.Contains(tabulka))
                            dsVys.Tables.Add(ds.Tables["ne"].Clone());
                        dsVys.Tables[0].TableName = tabulka;

                        if (!dsVys.Tables.Contains("jazyk"))
                            dsVys.Tables.Add(ds.Tables["jazyk"].Clone());
                        dsVys.Tables[1].TableName = "jazyk";

                        if (!dsVys.Tables.Contains("cu"))
                            dsVys.Tables.Add(ds.Tables["cu"].Clone());
                        dsVys.Tables[2].TableName = "cu";

                        // Same replace-or-skip handling as in the kod_predch branch above.
                        if (porovnej == true)
                        {
                            // Smažu a importuji
                            foreach (DataRow dr in ds.Tables["ne"].Rows)
                            {
                                IDatoveZakladny dz = VratDatovouZakladnu(typUzlu, (int)dr["puv_kod"]);
                                if (dz != null)
                                {
                                    DataSet dsPom = dz.VratVlastnosti(new string[] { "nazev", "znacka" });
                                    if (dsPom != null)
                                        if (dsPom.Tables.Count > 0)
                                            if (dsPom.Tables[0].Rows.Count > 0)
                                            {
                                                dz.SmazPrvek();
                                            }
                                }
                                PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], "", "");
                                dr["k_dz"] = kod_new_zdroj;
                                dsVys.Tables[tabulka].ImportRow(dr);
                            }
                        }

                        // Importuji AGREAGCE, KTERE NEMAJI DUPLICITY
                        foreach (DataRow dr in ds.Tables["ano"].Rows)
                        {
                            PridejDoLoguAG((int)dr["kod"], kodUzluAgrKam, dr["znacka"], dr["nazev"], "", "");
                            dr["k_dz"] = kod_new_zdroj;
                            dsVys.Tables[tabulka].ImportRow(dr);
                        }

                        // Musím zjistit který odpovídá
                        foreach (DataRow dr in ds.Tables["jazyk"].Rows)
                            if (dsVys.Tables[tabulka].Select(string.Format("kod ={0}", dr[atr])).Length > 0)
                                dsVys.Tables["jazyk"].ImportRow(dr);

                        foreach (DataRow dr in ds.Tables["cu"].Rows)
                            if (dsVys.Tables[tabulka].Select(string.Format("kod ={0}", dr[atrCU])).Length > 0)
                                dsVys.Tables["cu"].ImportRow(dr);

                        // Guarded because the column has to be removed only once, even though the
                        // loop runs once per batch.
                        if (dsVys.Tables[tabulka].Columns.Contains("puv_kod"))
                            dsVys.Tables[tabulka].Columns.Remove("puv_kod");
                    }
                }
            }
            if (kopie == true)
            {
                // vsc[n] is used as the new key of row n of the inserted table, so the returned
                // order must follow the row order. Language, cu and calculation rows are matched
                // by the row's old kod and re-pointed to vsc[n].
                int[] vsc = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVys.Tables[tabulka], false);
                int n = 0;
                for (n = 0; n < vsc.Length; n++)
                {
                    DataRow dr = dsVys.Tables[tabulka].Rows[n];
                    DataRow[] drs, dru;
                    // dr["kod"] is compared with the child rows' foreign keys, which still hold
                    // the source codes.
                    drs = dsVys.Tables["jazyk"].Select(atr + " = " + dr["kod"]);
                    if (drs.Length > 0)
                    {
                        DataSet j = new DataSet();
                        // The language schema is cloned from ds, which is the last batch's result,
                        // and the table is renamed to tabulkaJ so that ZalozNovouVetu gets the
                        // language table name. Changing dri also changes the row held in dsVys.
                        j.Tables.Add(ds.Tables["jazyk"].Clone());
                        j.Tables[0].TableName = tabulkaJ;
                        foreach (DataRow dri in drs)
                        {
                            dri[atr] = vsc[n];
                            j.Tables[tabulkaJ].ImportRow(dri);
                        }
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(j.Tables[tabulkaJ], false);
                    }
                    // Same re-pointing for the cu rows, matched through atrCU.
                    dru = dsVys.Tables["cu"].Select(atrCU + " = " + dr["kod"]);
                    if (dru.Length > 0)
                    {
                        DataSet j = new DataSet();
                        j.Tables.Add(ds.Tables["cu"].Clone());
                        j.Tables[0].TableName = tabulkaCU;
                        foreach (DataRow dri in dru)
                        {
                            dri[atrCU] = vsc[n];
                            j.Tables[tabulkaCU].ImportRow(dri);
                        }
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(j.Tables[tabulkaCU], false);
                    }
                    if (typUzlu == TYP_UZLU.UZEL)
                    {
                        // For aggregations, calculation rows of the source are also copied. Each
                        // one is re-pointed to the new aggregation and inserted.
                        prKey = " select * from d_agregace_kalk where k_agregace = " + (int)dr["kod"];
                        DataSet kalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                        kalk.Tables[0].TableName = "d_agregace_kalk";
                        foreach (DataRow dri in kalk.Tables["d_agregace_kalk"].Rows)
                        {
                            dri["k_agregace"] = vsc[n];
                        }
                        int[] vscKalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(kalk.Tables["d_agregace_kalk"], false);

                        // kod_novy stores the new code of each calculation row by position.
                        // Example: source kods 10 and 11 with vscKalk {501, 502} map 10 to 501 and
                        // 11 to 502. The kod key allows Find by the old code.
                        kalk.Tables["d_agregace_kalk"].Columns.Add("kod_novy", typeof(int));
                        kalk.Tables["d_agregace_kalk"].PrimaryKey = new DataColumn[1] { kalk.Tables["d_agregace_kalk"].Columns["kod"] };
                        for (int ni = 0; ni < vscKalk.Length; ni++)
                        {
                            kalk.Tables["d_agregace_kalk"].Rows[ni]["kod_novy"] = vscKalk[ni];
                        }
                        // The cu rows of the source calculations are loaded and re-pointed through
                        // that map. For example, a row with k_agregace_kalk 11 gets 502. Rows
                        // whose calculation is not found keep their old value.
                        prKey = " select * from d_agregace_kalk_cu " +
                            " where k_agregace_kalk = any (select kod from d_agregace_kalk where k_agregace = " + (int)dr["kod"] + ")";
                        DataSet kalkCU = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                        kalkCU.Tables[0].TableName = "d_agregace_kalk_cu";
                        foreach (DataRow dri in kalkCU.Tables["d_agregace_kalk_cu"].Rows)
                        {
                            DataRow drKalk = kalk.Tables["d_agregace_kalk"].Rows.Find(dri["k_agregace_kalk"]);
                            if (drKalk != null)
                            {
                                dri["k_agregace_kalk"] = drKalk["kod_novy"];
                            }
                        }
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(kalkCU.Tables["d_agregace_kalk_cu"], false);
                    }
                }
            }
            else
            {
                // Odstraníme co není potřeba
                dsVys.Tables.Remove("jazyk");
                dsVys.Tables.Remove("cu");
                // A move writes back only the main rows with their new parent and k_dz. Their
                // language and cu rows keep their codes and need no change.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVys, false);
            }
        }

        /// <summary>
        /// Places node dr under k_predch and then recurses into its children, which makes the
        /// subtree parent-first. When copying, each node is inserted as a new row, the node's
        /// d_agregace_cu rows are copied to the new code, and NakopirujAgregace copies its
        /// aggregations. When moving, the row is updated in place.
        /// </summary>
        private void RekursivneZmenIndex(DataSet ds, DataRow dr, int k_predch, bool kopie, TYP_UZLU typUzlu, bool nahradit)
        {
            int kod = 0;
            // index_pozice is taken from VratIndexPozice for the new parent before the node is
            // written.
            string indPoz = VratIndexPozice(k_predch);
            dr["index_pozice"] = indPoz;
            dr["k_predch"] = k_predch;
            // A single-row table with the structure's schema is built, so that only this node is
            // written.
            DataTable dt = ds.Tables["d_str_dz"].Clone();
            dt.ImportRow(dr);
            if (kopie == true)
            {
                // The first returned value is used as the new node code. It becomes the parent
                // passed to the children and the target for the copied cu rows and aggregations.
                kod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt, false)[0];

                // These cu rows are keyed by the node code through k_agregace, so they are loaded
                // by the source node's kod and re-pointed to the new one.
                string prKey = "select * from d_agregace_cu where k_agregace = " + dr["kod"];
                DataSet dsAgrCU = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prKey);
                dsAgrCU.Tables[0].TableName = "d_agregace_cu";
                foreach (DataRow dri in dsAgrCU.Tables["d_agregace_cu"].Rows)
                {
                    dri["k_agregace"] = kod;
                }
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsAgrCU.Tables["d_agregace_cu"], false);
                // Nakopíruji i agregace
                NakopirujAgregace(kod, new int[] { }, (int)dr["kod"], kopie, typUzlu, nahradit);
            }
            else
            {
                //samozřejmě odpadá část pro agregace      
                DataSet dsPrejmenuj = new DataSet();
                // When moving, the node keeps its code, so its children stay under the same kod.
                kod = (int)dr["kod"];
                dsPrejmenuj.Tables.Add(dt);
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsPrejmenuj, false);
            }


            // The log gets the new code when copying and the unchanged code when moving, together
            // with the actual parent.
            PridejDoLoguDZ(kod, k_predch, dr["znacka"], dr["nazev"]);
            // Children are found in memory by their k_predch still equal to the source code.
            // k_predch <> kod skips a row that is its own parent, which would otherwise recurse
            // endlessly.
            DataRow[] drs = ds.Tables["d_str_dz"].Select(string.Concat("k_predch <> kod AND k_predch = ", (int)dr["kod"]));
            foreach (DataRow dri in drs)
            {
                // Each child is passed kod as its parent, which is the new code when copying, so
                // the copied subtree mirrors the source tree.
                RekursivneZmenIndex(ds, dri, kod, kopie, typUzlu, nahradit);
            }
            return;
        }

    }
}

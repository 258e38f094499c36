/*
 * Serves the documents part of the server. It checks a user's document rights, lists documents
 * linked to a tree record (optionally with its whole subtree and with optional filters), and
 * reads, creates, updates and deletes document rows and their links. Every query goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, mostly through the private helper that returns a
 * DataSet. A link row in c_doc_vazby pairs a document with a record code and a table code, and the
 * table code is resolved in two steps: node type to table name in c_typy_uzlu, then table name to
 * kod in s__uzivtab. Creating a document inserts the c_doc row first, because its new code is
 * needed for the link, the optional binary upload and the pricing data.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Data.SqlClient;
using AspeServer.Interface;
using System.Xml.Serialization;
using AspeShared;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Registers with the base Modul under the dokumenty identifier. The modulAspeServer chain used
    /// by every method is not declared in this class, so it must come from outside it.
    /// </summary>
    public class Dokumenty : Modul, IDokumenty
    {
        #region privatni data

        /// <summary>
        /// Passed to the base constructor. It is the only state this class holds, so every call
        /// works straight against the database.
        /// </summary>
        private const MODULY _modul = MODULY.dokumenty;

        #endregion

        #region Implementace rozhrani IDokumenty

        public Dokumenty()
            : base(_modul)
        {
           
        }


        /// <summary>
        /// Single route for read queries in this class. Whatever the table layer returns or throws
        /// reaches the caller unchanged, because there is no error handling here.
        /// </summary>
        private DataSet ProvedPrikazVracejiciData(string prikaz)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
        }

        /// <summary>
        /// Returns four flags in a fixed order: index 0 for role CIS_DOKUMENTY, 1 for
        /// CIS_DOKUMENTY_edit, 2 for CIS_DOKUMENTY_new and 3 for CIS_DOKUMENTY_del. A flag is true
        /// when g_SeznamRoliUzivatele has at least one row for that role's code and the given user.
        /// Each of the four roles must exist in c_Role, because the first row of the lookup is read
        /// without a count check.
        /// </summary>
        public bool[] Prava(int kodUzivatele)
        {
            // Every flag starts false, so a role the user does not hold stays denied.
            bool[] prava = new bool[4] { false, false, false, false };
            DataSet rol = new DataSet();
            DataSet can = new DataSet();
            // The role name is matched exactly, and only the first row's kod is used if several
            // rows match.
            rol = ProvedPrikazVracejiciData("select kod from c_Role where role = 'CIS_DOKUMENTY'");
            can = ProvedPrikazVracejiciData("select * from g_SeznamRoliUzivatele where k_role = " + rol.Tables[0].Rows[0]["kod"] + "and k_uzivatele = " + kodUzivatele.ToString());
            if (can.Tables[0].Rows.Count > 0)
            {
                prava[0] = true;
            }
            rol = ProvedPrikazVracejiciData("select kod from c_Role where role = 'CIS_DOKUMENTY_edit'");
            can = ProvedPrikazVracejiciData("select * from g_SeznamRoliUzivatele where k_role = " + rol.Tables[0].Rows[0]["kod"] + "and k_uzivatele = " + kodUzivatele.ToString());
            if (can.Tables[0].Rows.Count > 0)
            {
                prava[1] = true;
            }
            rol = ProvedPrikazVracejiciData("select kod from c_Role where role = 'CIS_DOKUMENTY_new'");
            can = ProvedPrikazVracejiciData("select * from g_SeznamRoliUzivatele where k_role = " + rol.Tables[0].Rows[0]["kod"] + "and k_uzivatele = " + kodUzivatele.ToString());
            if (can.Tables[0].Rows.Count > 0)
            {
                prava[2] = true;
            }
            rol = ProvedPrikazVracejiciData("select kod from c_Role where role = 'CIS_DOKUMENTY_del'");
            can = ProvedPrikazVracejiciData("select * from g_SeznamRoliUzivatele where k_role = " + rol.Tables[0].Rows[0]["kod"] + "and k_uzivatele = " + kodUzivatele.ToString());
            if (can.Tables[0].Rows.Count > 0)
            {
                prava[3] = true;
            }
            return prava;
        }

        /// <summary>
        /// Builds one SQL text in one of four shapes. With kodVety and typUzlu both set and no
        /// subtree, it returns the documents linked directly to that record. A subtree under
        /// typUzlu 21 or 11 returns a UNION ALL over the record and its descendants. Otherwise it
        /// returns all documents with kod &gt; 0. When filtrovat is true, parameterised conditions
        /// are appended before the query runs.
        /// </summary>
        public DataSet VratDokumenty(int kodVety, int typUzlu, bool rozvazano, bool filtrovat, string filtrZdrojTxt, string filtrObsahuje, string filtrNazev, string filtrPopis, string filtrVelikost, int filtrCombo3, int filtrCombo4, DateTime filtrDatum)
        {
            string prikaz = "";
            // Subtree view: documents of the whole tree under a variant (11) or job (21).
            bool podstrom = rozvazano && kodVety != 0 && (typUzlu == 11 || typUzlu == 21);
            // Also reached when rozvazano is true but typUzlu is neither 11 nor 21, so those types
            // never get a subtree view.
            if ((kodVety != 0)&&(typUzlu != 0)&&!podstrom)
            {
                // kod stays 0 when s__uzivtab has no row for the table name, and the query then
                // matches links with k_uzivtab = 0.
                int kod = 0;
                DataSet uzvTab = new DataSet();
                DataSet typUz = ProvedPrikazVracejiciData("select tabulka from c_typy_uzlu where kod =" + typUzlu.ToString());
                if (typUz.Tables[0].Rows.Count > 0)
                {
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = '" + typUz.Tables[0].Rows[0]["tabulka"].ToString() + "'");
                }
                if (uzvTab.Tables[0].Rows.Count > 0)
                {
                    kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                }
                // Every UNION ALL part built below selects these same seven columns in the same
                // order, because UNION ALL needs matching column lists.
                prikaz = "select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety = " + kodVety.ToString() + " and  c_doc_vazby.k_uzivtab = " + kod.ToString();
            }
            else
                if (rozvazano && typUzlu == 21 && kodVety != 0)
                {
                    // The subtree for typUzlu 21 has three layers. First come the record's own
                    // links. Next come the links of every r_zakazky_var row that shares the job
                    // found below. Last, for each of those rows, come the descendants of several
                    // kinds, each matched against its own table code.
                    int kod = 0;
                    DataSet uzvTab = new DataSet();
                    DataSet typUz = ProvedPrikazVracejiciData("select tabulka from c_typy_uzlu where kod =" + typUzlu.ToString());
                    if (typUz.Tables[0].Rows.Count > 0)
                    {
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = '" + typUz.Tables[0].Rows[0]["tabulka"].ToString() + "'");
                    }
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    prikaz =
                        "select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety = " +
                        kodVety.ToString() + " and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    // From here on, kod is overwritten before each block with the table code for
                    // the next part. If a lookup finds no row, kod keeps the code of the previous
                    // table, so the order of lookups and appends matters.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_zakazky_var'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    // Reads k_zakazka of the r_zakazky_var row whose kod equals kodVety. The
                    // direct cast needs at least one row and a non-null int in that column, or it
                    // throws.
                    int vyskyt =
                        (int)
                            ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + kodVety.ToString()).Tables[0].Rows[0]
                                .ItemArray[0];
                    // Adds the links of every r_zakazky_var row with that same k_zakazka, matched
                    // with the r_zakazky_var table code.
                    prikaz += " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select kod from r_zakazky_var where k_zakazka = " + vyskyt.ToString() + ") and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    // The variant codes here are reused by all six loops below, and each loop adds
                    // one UNION ALL part per variant. For example, 3 variants give 2 + 6 × 3 = 20
                    // parts in all.
                    DataSet uzly = ProvedPrikazVracejiciData("select kod from r_zakazky_var where k_zakazka = " + vyskyt.ToString());
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_etapy_var'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    // For each variant, the r_strom node with that k_vety and k_typ_uzlu 11 is the
                    // root passed to uf_nasledniky with second argument 12. The k_vety values it
                    // returns are matched against links carrying the r_etapy_var table code.
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        // A value that does not parse leaves uzel at 0, so that part looks up
                        // r_strom with k_vety = 0.
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 12)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    // The same loop again, now with the R_STAV_DILY table code and second argument
                    // 14.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'R_STAV_DILY'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 14)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    // The same loop with the r_polozky table code and second argument 15.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_polozky'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 15)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    // The same loop with the r_dodatky table code and second argument 17.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_dodatky'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 17)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    // Unlike the other loops, this part does not match the descendants themselves.
                    // It takes the codes returned for argument 12 as k_etapa values and matches
                    // links to the z_zjist_prot rows that carry them.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'z_zjist_prot'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select kod from z_zjist_prot where k_etapa IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 12))) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    // The same loop with the r_milniky table code and second argument 26.
                    uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_milniky'");
                    if (uzvTab.Tables[0].Rows.Count > 0)
                    {
                        kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                    }
                    foreach (DataRow item in uzly.Tables[0].Rows)
                    {
                        int uzel = 0;
                        int.TryParse(item[0].ToString(), out uzel);
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            uzel + " and k_typ_uzlu = 11), 26)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                }
                else if (rozvazano && typUzlu == 11 && kodVety != 0)
                    {
                        // Same as the typUzlu 21 branch, but for the single record kodVety and
                        // with no sibling-variant part. It always yields exactly seven parts: the
                        // record's own links plus six descendant kinds rooted at its r_strom node
                        // with k_typ_uzlu 11.
                        int kod = 0;
                        DataSet uzvTab = new DataSet();
                        DataSet typUz =
                            ProvedPrikazVracejiciData("select tabulka from c_typy_uzlu where kod =" + typUzlu.ToString());
                        if (typUz.Tables[0].Rows.Count > 0)
                        {
                            uzvTab =
                                ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = '" +
                                                          typUz.Tables[0].Rows[0]["tabulka"].ToString() + "'");
                        }
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz =
                            "select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety = " +
                            kodVety.ToString() + " and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_etapy_var'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        // kodVety itself is the r_strom k_vety here, where the branch above used
                        // each variant code in turn.
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 12)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'R_STAV_DILY'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 14)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_polozky'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 15)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_dodatky'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 17)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'z_zjist_prot'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select kod from z_zjist_prot where k_etapa IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 12))) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                        uzvTab = ProvedPrikazVracejiciData("select * from s__uzivtab where tabulka = 'r_milniky'");
                        if (uzvTab.Tables[0].Rows.Count > 0)
                        {
                            kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                        }
                        prikaz +=
                            " UNION ALL select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis   from dbo.c_doc_vazby inner join c_doc on  c_doc_vazby.k_doc = c_doc.kod  where c_doc_vazby.k_vety IN (select k_vety from uf_nasledniky((select kod from r_strom where k_vety = " +
                            kodVety.ToString() + " and k_typ_uzlu = 11), 26)) and  c_doc_vazby.k_uzivtab = " + kod.ToString();
                    }
                    else
                    {
                        // Reached when kodVety is 0, or when typUzlu is 0.
                        prikaz = "select kod, soubor, nazev, datum, velikost, typ, popis from c_doc where kod > 0";
                    }
            // This command is never executed. It carries the text being built, and that text is
            // compared with prikaz at the end to tell whether any filter clause was added.
            SqlCommand cmt = new SqlCommand();
            cmt.CommandType = CommandType.Text;
            cmt.CommandText = prikaz;
            if (filtrovat)
            {
                // All six parameters are always created and passed, including those whose
                // placeholder never appears in the text.
                SqlParameter[] prms = new SqlParameter[6];
                // A subtree view is a UNION ALL, so it is wrapped first and the clauses apply to
                // every part of it.
                if (podstrom)
                {
                    // The UNION ALL is joined back to c_doc by document code. This makes columns
                    // outside its select list, such as data_plain and vytvoreno, available to the
                    // clauses below, and the trailing where gives each " and" clause something to
                    // attach to. Because the text now differs from prikaz, a subtree view with
                    // filtrovat always runs through the parameterised call, even when no clause
                    // follows.
                    cmt.CommandText = "select c_doc.kod, c_doc.soubor, c_doc.nazev, c_doc.datum, c_doc.velikost, c_doc.typ, c_doc.popis from c_doc inner join (select kod as k_podstrom from (" + prikaz + ") podstrom) u on u.k_podstrom = c_doc.kod where c_doc.kod > 0";
                }
                // An empty string means no name filter. Otherwise the value is wrapped in % for a
                // contains match, so "plan" becomes "%plan%".
                if (filtrNazev != "")
                {
                    cmt.CommandText = cmt.CommandText + " and nazev like @nazevTXT";
                    filtrNazev = "%" + filtrNazev + "%";
                }
                string filtrZdrojTXT = filtrZdrojTxt;
                // "*.*" means no file filter. Otherwise * becomes % and the result is wrapped
                // again: "*.pdf" becomes "%.pdf" and then "%%.pdf%", which matches any soubor
                // containing ".pdf".
                if (filtrZdrojTxt != "*.*")
                {
                    char nahrad1 = '*';
                    char nahrad2 = '%';
                    filtrZdrojTXT = filtrZdrojTXT.Replace(nahrad1, nahrad2);
                    cmt.CommandText = cmt.CommandText + " and soubor like @zdrojTXT";
                    filtrZdrojTXT = "%" + filtrZdrojTXT + "%";
                }
                if (filtrObsahuje != "")
                {
                    // Searches the stored plain-text contents in data_plain rather than the file
                    // name or title.
                    cmt.CommandText = cmt.CommandText + " and data_plain like @obsahujeTXT";
                    filtrObsahuje = "%" + filtrObsahuje + "%";
                }
                if (filtrPopis != "")
                {
                    cmt.CommandText = cmt.CommandText + " and popis like @popisTXT";
                    filtrPopis = "%" + filtrPopis + "%";
                }
                int filtrVelikostINT = 0;
                // "0" adds no size clause. Text that does not parse also adds none, and the
                // parameter stays 0.
                if (filtrVelikost != "0")
                {
                    if (int.TryParse(filtrVelikost, out filtrVelikostINT))
                    {
                        // filtrCombo3 picks both the unit and the comparison. 0 compares the raw
                        // value with >, 1 multiplies by 1024 and uses <, 2 multiplies by 1024 ×
                        // 1024 and uses =. For example, "5" with 1 gives velikost < 5120. Any
                        // other value adds no clause. The checked arithmetic throws
                        // OverflowException past int range, as with 3000 and 2, which gives 3 145
                        // 728 000.
                        if (filtrCombo3 == 1)
                        {
                            filtrVelikostINT = checked(filtrVelikostINT * 1024 * 1);
                        }
                        if (filtrCombo3 == 2)
                        {
                            filtrVelikostINT = checked(filtrVelikostINT * 1024 * 1024 * 1);
                        }
                        if (filtrCombo3 == 0)
                        {
                            cmt.CommandText = cmt.CommandText + " and velikost > @velikostTXT";
                        }
                        if (filtrCombo3 == 1)
                        {
                            cmt.CommandText = cmt.CommandText + " and velikost < @velikostTXT";
                        }
                        if (filtrCombo3 == 2)
                        {
                            cmt.CommandText = cmt.CommandText + " and velikost = @velikostTXT";
                        }
                    }
                }
                // The invariant "d" pattern gives month/day/four-digit year, the same layout as
                // SQL Server style 101 used in the clauses below.
                string filtrDatumSTR = filtrDatum.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                // filtrCombo4 1 means created before, 2 after and 3 on the same day. Any other
                // value adds no date clause. Case 3 converts vytvoreno to varchar style 101, so
                // the time of day is dropped and the day is compared as text with the parameter
                // string.
                if (filtrCombo4 == 1)
                {
                    cmt.CommandText = cmt.CommandText + " and convert (datetime, vytvoreno, 101) <  @datumTXT";
                }
                if (filtrCombo4 == 2)
                {
                    cmt.CommandText = cmt.CommandText + " and convert (datetime, vytvoreno, 101) >  @datumTXT";
                }
                if (filtrCombo4 == 3)
                {
                    cmt.CommandText = cmt.CommandText + " and convert (varchar, vytvoreno, 101) =   @datumTXT";
                }
                prms[0] = new SqlParameter("@nazevTXT", filtrNazev);
                prms[1] = new SqlParameter("@zdrojTXT", filtrZdrojTXT);
                prms[2] = new SqlParameter("@obsahujeTXT", filtrObsahuje);
                prms[3] = new SqlParameter("@popisTXT", filtrPopis);
                prms[4] = new SqlParameter("@velikostTXT", filtrVelikostINT);
                prms[5] = new SqlParameter("@datumTXT", filtrDatumSTR);
                // When no clause changed the text, the plain query runs without parameters.
                if (cmt.CommandText != prikaz)
                {
                    return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmt.CommandText, prms);
                }
                return ProvedPrikazVracejiciData(prikaz);
            }
            return ProvedPrikazVracejiciData(prikaz);
        }

        /// <summary>
        /// Returns the descriptive columns of one document, without data, data_plain or the link
        /// rows. A kod that does not exist gives a table with no rows.
        /// </summary>
        public DataSet VratUdaje(int kod)
        {
            return ProvedPrikazVracejiciData("select soubor, nazev, datum, velikost, typ, popis, vytvaret_plain_text, typ_ukladani from c_doc where kod =" + kod.ToString());
        }

        public DataSet VratDokument(int kod)
        {
            // Leaves out the data column, so loading a row does not pull the stored file.
            // VratDokumentBIGdata reads that column on its own.
            return ProvedPrikazVracejiciData("select kod,k_predch,nazev,datum,popis,soubor,velikost,vytvoreno,/*data,*/data_plain,hash,razitko,typ_ukladani,vytvaret_plain_text,typ,znacka,k_vydal_utvar,k_vydal_partner,platnost_do,datum_nab_prav_moci from c_doc where kod=" + kod);
        }

        public byte[] VratDokumentBIGdata(int kod)
        {
            // The "as" cast yields null whenever the returned value is not a byte array, for
            // example a database NULL.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select data from c_doc where kod=" + kod) as byte[];
        }

        public DataSet VratStrukturuC_DOC()
        {
            // Returns an empty table with the full c_doc schema, which a client can fill in as
            // ds_hodnoty for ZalozDokument.
            return ProvedPrikazVracejiciData("select top 0 * from c_doc");
        }

        /// <summary>
        /// Inserts the document first, then, only when both synchro values are non-zero, adds the
        /// link row and, when typ_ukladani is 1 and zip_buff is not empty, stores the buffer.
        /// Without a link, no buffer is stored through this method. The new code is returned either
        /// way.
        /// </summary>
        public int ZalozDokument(DataSet ds_hodnoty, int k_vety_synchro, int k_typ_synchro, byte[] zip_buff)
        {

            // The first value of the first returned row is taken as the new document's code, which
            // the link, the buffer upload and ZalozDokumentProOceneniExcel all rely on.
            int novykod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_hodnoty)[0][0];
            #region synchronizace, vazba
            if ((k_typ_synchro != 0) && (k_vety_synchro != 0))
            {
                // top 0 gives an empty table with the c_doc_vazby schema. One row is added to it
                // and filled by column name.
                DataSet synchro = ProvedPrikazVracejiciData("select top 0 * from c_doc_vazby");
                DataRow sync = synchro.Tables[0].NewRow();
                synchro.Tables[0].Rows.Add(sync);
                synchro.Tables[0].Rows[0]["k_vety"] = k_vety_synchro;
                int kod = 0;
                DataSet uzvTab = new DataSet();
                // Same two-step table-code lookup as in VratDokumenty. kod stays 0 when s__uzivtab
                // has no matching row.
                DataSet typUz = ProvedPrikazVracejiciData("select tabulka from c_typy_uzlu where kod =" + k_typ_synchro.ToString());
                if (typUz.Tables[0].Rows.Count > 0)
                {
                    uzvTab = ProvedPrikazVracejiciData("select kod from s__uzivtab where tabulka = '" + typUz.Tables[0].Rows[0]["tabulka"].ToString() + "'");
                }
                if (uzvTab.Tables[0].Rows.Count > 0)
                {
                    kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
                }
                synchro.Tables[0].Rows[0]["k_uzivtab"] = kod;
                synchro.Tables[0].Rows[0]["k_doc"] = novykod;
                synchro.Tables[0].TableName = "c_doc_vazby";
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(synchro);
                    // Reads typ_ukladani from the first row of ds_hodnoty. Convert.ToInt32 throws
                    // on a database NULL, so the caller must set this column whenever a link is
                    // requested.
                    if (Convert.ToInt32(ds_hodnoty.Tables[0].Rows[0]["typ_ukladani"]) == 1)
                        if (zip_buff!=null && zip_buff.Length>0)
                        {
                            byte[] b = new byte[0];
                            int i = 0;
                            // The ten parameters are bound in the same order as the placeholders
                            // in the EXEC text. Only the first key (the new code) and the first
                            // data slot (zip_buff) carry values; the other keys are 0 and the
                            // other data slots are empty arrays.
                            SqlParameter[] prms = new SqlParameter[10];
                            prms[0] = new SqlParameter("@typ_aktualizace", (object)1);
                            prms[1] = new SqlParameter("@i_kod1", novykod);
                            prms[2] = new SqlParameter("@i_kod2", i);
                            prms[3] = new SqlParameter("@i_kod3", i);
                            prms[4] = new SqlParameter("@bi_kod4", i);
                            prms[5] = new SqlParameter("@bi_kod5", i);
                            prms[6] = new SqlParameter("@bi_kod6", i);
                            prms[7] = new SqlParameter("@vm_DATA1", zip_buff);
                            prms[8] = new SqlParameter("@vm_DATA2", b);
                            prms[9] = new SqlParameter("@vm_DATA3", b);
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("EXEC dbo.usp__BIG_aktualizace_tabulek @typ_aktualizace, @i_kod1, @i_kod2, @i_kod3, @bi_kod4, @bi_kod5, @bi_kod6, @vm_DATA1, @vm_DATA2, @vm_DATA3",prms);
                        }
            }
            #endregion
            // Returned even when no link or buffer was written.
            return novykod;
        }

        public void AktualizujDokument(DataSet ds_hodnoty)
        {
            // Which rows change, and how, is decided by the table layer from the rows and table
            // name in ds_hodnoty.
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_hodnoty);
        }

        public void SmazDokument(DataSet ds_hodnoty)
        {
            // Which rows are removed is decided by the table layer from ds_hodnoty. This method
            // does not touch the link rows in c_doc_vazby itself.
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds_hodnoty);
        }

        /// <summary>
        /// pridat true inserts one link row, and false deletes the existing rows for the same
        /// document, record and table code. When either synchro value is 0, nothing is written,
        /// although the table-code lookups still run.
        /// </summary>
        public void UpravVazbyDokumentu(int kod_dokumentu,  int k_vety_synchro, int k_typ_synchro, bool pridat)
        {
            #region synchronizace, vazba

            // Resolved before both branches, because the insert and the delete need the same code.
            // kod stays 0 when s__uzivtab has no matching row.
            int kod = 0;
            DataSet uzvTab = new DataSet();
            DataSet typUz = ProvedPrikazVracejiciData("select tabulka from c_typy_uzlu where kod =" + k_typ_synchro.ToString());
            if (typUz.Tables[0].Rows.Count > 0)
            {
                uzvTab = ProvedPrikazVracejiciData("select kod from s__uzivtab where tabulka = '" + typUz.Tables[0].Rows[0]["tabulka"].ToString() + "'");
            }

            if (uzvTab.Tables[0].Rows.Count > 0)
            {
                kod = Convert.ToInt32(uzvTab.Tables[0].Rows[0]["kod"]);
            }

            if ((k_typ_synchro != 0) && (k_vety_synchro != 0) && pridat)
            {
                DataSet synchro = ProvedPrikazVracejiciData("select top 0 * from c_doc_vazby");
                DataRow sync = synchro.Tables[0].NewRow();
                synchro.Tables[0].Rows.Add(sync);
                synchro.Tables[0].Rows[0]["k_vety"] = k_vety_synchro;
                synchro.Tables[0].Rows[0]["k_doc"] = kod_dokumentu;
                synchro.Tables[0].Rows[0]["k_uzivtab"] = kod;
                synchro.Tables[0].TableName = "c_doc_vazby";
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(synchro);
            }

            if ((k_typ_synchro != 0) && (k_vety_synchro != 0) && !pridat)
            {
                // Every row that matches the triple is passed to SmazVety, so duplicate links are
                // all removed. When no row matches, an empty table is passed.
                DataSet synchro = ProvedPrikazVracejiciData("select * from c_doc_vazby where k_doc = " + kod_dokumentu + "and k_vety = " + k_vety_synchro + "and k_uzivtab = " + kod);
                synchro.Tables[0].TableName = "c_doc_vazby";
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(synchro);
            }



            #endregion
        }

        //zalozeni dokumentu pro data oceneni
        public void ZalozDokumentProOceneniExcel(DataSet ds_hodnoty, int k_vety_synchro, int k_typ_synchro, byte[] zip_buff, string dataOceneni)
        {
            //zalozeni dokumentu a navazani na dalsi objekty
            int novyKod = ZalozDokument(ds_hodnoty, k_vety_synchro, k_typ_synchro, zip_buff);

            //uloz data oceneni
            if (dataOceneni != "")
            {
                // The document is already created at this point, even when dataOceneni is empty.
                // Only one row is written, and its k_doc is the new code that VratDataDokOcenExcel
                // later uses to find it.
                DataSet r_excel_ocen_doc = ProvedPrikazVracejiciData("select top 0 * from r_excel_ocen_doc");
                DataRow row = r_excel_ocen_doc.Tables[0].NewRow();
                r_excel_ocen_doc.Tables[0].Rows.Add(row);
                // kod is given -1 and k_doc the new document's code before the row is handed to
                // ZalozNovouVetu.
                r_excel_ocen_doc.Tables[0].Rows[0]["kod"] = -1;
                r_excel_ocen_doc.Tables[0].Rows[0]["k_doc"] = novyKod;
                r_excel_ocen_doc.Tables[0].Rows[0]["data"] = dataOceneni;
                r_excel_ocen_doc.Tables[0].TableName = "r_excel_ocen_doc";
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(r_excel_ocen_doc);
            }

        }

        //vrat data oceneni
        public string VratDataDokOcenExcel(int kod)
        {
            // Looks the data up by document code. If several rows share that k_doc, only the first
            // one returned is used.
            DataSet dat_oc_doc = ProvedPrikazVracejiciData("select data from r_excel_ocen_doc WHERE k_doc = " + kod);
            // Returns "" for a null result, no table, no row or a NULL data column, so callers
            // cannot tell missing pricing data from an empty value.
            if ((dat_oc_doc != null) && (dat_oc_doc.Tables.Count > 0) && (dat_oc_doc.Tables[0].Rows.Count > 0) && (dat_oc_doc.Tables[0].Rows[0]["data"] != DBNull.Value))
            {
                // Trimmed, so leading and trailing whitespace in the stored text never reaches the
                // caller.
                return dat_oc_doc.Tables[0].Rows[0]["data"].ToString().Trim();                
            }
            return "";
        }
        #endregion
    }
}

/*
 * Reads sections of an XML import through an XmlTextReader into DataTables, mostly those of A8_ds.
 * The sections are partner classifications, wastes, descriptions, milestones, schedule activities,
 * schedule links, and per-object cost values and coefficients. Each reader notes the current depth
 * and loops with _nactiDalsi. A container element recurses with the child's name as typ, while an
 * item element fills the current row from its children; the row is created when the item's key
 * element arrives, so that key has to come first. New rows take the next lower value of a
 * per-table counter as kod and kod_novy, and milestones and activities also add nodes through
 * _pridej_odkaz_r_strom that their links and descriptions receive. Classifications are staged in
 * ds_tmp_Zatr by _importZatrideniPartneruI and resolved later by _importZatrideniPartneruII, and
 * every reader except those two returns DBNull.Value as soon as threadBezi turns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
#pragma warning disable 162

    public partial class ImportCteniXMLA8_v2
    {
        #region Zatrideni - specialni

        /// <summary>
        /// Cast A8
        /// </summary>
        private object _importZatrideniPartneruI(XmlTextReader xRead, string typ, string znackaPartner)
        {
            // ds_tmp_Zatr is created once and then shared by every call, recursive or later, so
            // rows for all partners collect in one staging table until _importZatrideniPartneruII
            // reads it.
            if (ds_tmp_Zatr == null)
            {
                ds_tmp_Zatr = new DataSet();
                // Only n1 is numeric; the classification code, the partner code and the built path
                // are kept as text and resolved to keys later.
                ds_tmp_Zatr.Tables.Add("c_zatrideni");
                ds_tmp_Zatr.Tables["c_zatrideni"].Columns.Add("znackaZatrideni", typeof(string));
                ds_tmp_Zatr.Tables["c_zatrideni"].Columns.Add("znackaPartner", typeof(string));
                ds_tmp_Zatr.Tables["c_zatrideni"].Columns.Add("cesta", typeof(string));
                ds_tmp_Zatr.Tables["c_zatrideni"].Columns.Add("n1", typeof(decimal));
            }

            // The depth is taken before the first read, while the reader still sits on the element
            // that typ names.
            int depth = xRead.Depth;
            object ret = null;
            string str = null;
            while (_nactiDalsi(xRead, depth))
            {
                // typ is the name of the element this call started on: under Zatrideni every child
                // gets its own recursive call named after it, under UdajeZatrideni the children
                // are field values, and any other typ ignores its children.
                switch (typ)
                {
                    case "Zatrideni":
                        ret = _importZatrideniPartneruI(xRead, xRead.Name, znackaPartner);
                        continue;

                    case "UdajeZatrideni":
                        switch (xRead.Name)
                        {
                            // id_zatrideni opens a new staged row, and n1 and OdkazZatrideni then
                            // write into it through dr_c_zatrideni_p, so it has to precede them
                            // inside UdajeZatrideni; the partner code is passed down unchanged
                            // from the caller.
                            case "id_zatrideni":
                                str = xRead.ReadString();
                                dr_c_zatrideni_p = ds_tmp_Zatr.Tables["c_zatrideni"].NewRow();
                                dr_c_zatrideni_p["znackaZatrideni"] = str;
                                dr_c_zatrideni_p["znackaPartner"] = znackaPartner;
                                // The staged row is added at once, so it stays in the table even
                                // if no n1 or path follows.
                                ds_tmp_Zatr.Tables["c_zatrideni"].Rows.Add(dr_c_zatrideni_p);
                                continue;

                            case "n1":
                                dr_c_zatrideni_p["n1"] = Str2Decimal(xRead.ReadString());
                                continue;

                            // cestaZatrideni is a shared field that _importOdkazZatrideni appends
                            // to, so it is cleared first; otherwise the path would continue the
                            // previous classification's path.
                            case "OdkazZatrideni":
                                cestaZatrideni = string.Empty;
                                _importOdkazZatrideni(xRead);
                                dr_c_zatrideni_p["cesta"] = cestaZatrideni;
                                continue;
                        }
                        // Unlisted children of UdajeZatrideni leave the switch here and have their
                        // text read and dropped below.
                        break;

                    default:
                        continue;
                }
                // Reached only for unlisted children of UdajeZatrideni; the call consumes the
                // element's text.
                string str2 = xRead.ReadString();
            }

            return ret;
        }

        /// <summary>
        /// Cast A8
        /// </summary>
        private void _importZatrideniPartneruII()
        {
            // Nothing was staged when no classification was read, so there is nothing to resolve.
            if (ds_tmp_Zatr == null)
                return;

            // Each staged row becomes at most one A8_ds c_zatrideni row; its type is looked up by
            // znacka in c_typy_zatrideni, and only the first match is used.
            foreach (DataRow r in ds_tmp_Zatr.Tables["c_zatrideni"].Rows)
            {
                dr_c_zatrideni = A8_ds.Tables["c_zatrideni"].NewRow();
                drs_typy = A8_ds.Tables["c_typy_zatrideni"].Select("znacka = '" + r["znackaZatrideni"] + "'");
                // With no matching type none of these columns is set, and the check on k_veta1
                // further down then decides whether the row is added.
                if (drs_typy.Length > 0)
                {
                    // The counter is lowered before use, so a counter at -5 gives -6 to this row;
                    // kod and kod_novy start equal.
                    k_c_zatrideni--;
                    dr_c_zatrideni["kod"] = k_c_zatrideni;
                    dr_c_zatrideni["kod_novy"] = k_c_zatrideni;
                    dr_c_zatrideni["k_typ_zatrideni"] = drs_typy[0]["kod"];
                    // k_veta1 is the partner's key from sls.sl_partneri, looked up by the trimmed
                    // staged partner code and passed through _nullSafe.
                    dr_c_zatrideni["k_veta1"] = _nullSafe(sls.sl_partneri[r["znackaPartner"].ToString().Trim()]);
                    dr_c_zatrideni["tabka"] = drs_typy[0]["tabulka1"];
                    // _typ_vazby is a field, so when no type matches it keeps the value set for an
                    // earlier row, and that value chooses the branch below.
                    _typ_vazby = (byte)drs_typy[0]["typ_vazby"];
                }

                // Link kind 0 resolves the whole path string, as built by _importOdkazZatrideni,
                // through sls.sl_kategorie_cesty; other kinds look in the type's tabulka2.
                if (_typ_vazby == 0)
                {
                    dr_c_zatrideni["k_veta2"] = _nullSafe((sls.sl_kategorie_cesty[r["cesta"]]));
                }
                else if (drs_typy != null && drs_typy.Length > 0)
                {
                    string table = drs_typy[0]["tabulka2"].ToString();

                    // Units are found by comparing the path with dbo.uf_VratCestuUtvaru(kod) in
                    // the database, partners through sls.sl_partneri, and the listed code tables
                    // by znacka; quotes in the path are doubled for the SQL text. Any other table
                    // leaves k_veta2 unset.
                    switch (table)
                    {
                        case "c_utvary":
                            string s = string.Format(" dbo.uf_VratCestuUtvaru(kod) = '{0}'", r["cesta"].ToString().Replace("'", "''"));
                            dr_c_zatrideni["k_veta2"] = _nullSafe(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", table, s));
                            break;

                        case "c_partneri":
                            dr_c_zatrideni["k_veta2"] = _nullSafe(sls.sl_partneri[r["cesta"].ToString().Trim()]);
                            break;

                        case "c_meny":
                        case "c_mj":
                        case "c_banky":
                        case "c_pracovnici":
                        case "c_zeme":
                            string s2 = string.Format("znacka = '{0}'", r["cesta"].ToString().Replace("'", "''"));
                            dr_c_zatrideni["k_veta2"] = _nullSafe(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", table, s2));
                            break;
                    }
                }

                // A classification is kept only when both linked records were found; all others
                // are dropped without a message.
                if (dr_c_zatrideni["k_veta2"] == DBNull.Value || dr_c_zatrideni["k_veta1"] == DBNull.Value)
                {
                    continue;
                }

                A8_ds.Tables["c_zatrideni"].Rows.Add(dr_c_zatrideni);
            }


            // dt_zatr copies the schema of c_zatrideni without kod_novy and tabka, and only it is
            // passed to ZalozNovouVetu below.
            DataTable dt_zatr = A8_ds.Tables["c_zatrideni"].Clone();
            dt_zatr.Columns.Remove("kod_novy");
            dt_zatr.Columns.Remove("tabka");

            // al holds the keys "type veta1 veta2" already queued, so a pair that appears twice in
            // the import is queued once.
            ArrayList al = new ArrayList();
            // This pass covers every c_zatrideni row whose tabka is c_partneri, rows already in
            // the table before this call included.
            foreach (DataRow r in A8_ds.Tables["c_zatrideni"].Rows)
            {
                if (object.Equals(r["tabka"], "c_partneri"))
                {
                    DataRow newRow = dt_zatr.NewRow();
                    newRow["k_typ_zatrideni"] = r["k_typ_zatrideni"];
                    newRow["k_veta1"] = r["k_veta1"];
                    newRow["k_veta2"] = r["k_veta2"];
                    newRow["n1"] = r["n1"];

                    // The count checks whether the database already holds this type with this pair
                    // of records; for type 3 with records 10 and 20 the filter reads
                    // c_zatrideni.k_typ_zatrideni = '3' and c_zatrideni.k_veta1 = 10 and
                    // c_zatrideni.k_veta2 = 20.
                    string f = string.Format("c_zatrideni.k_typ_zatrideni = '{0}' and c_zatrideni.k_veta1 = {1} and c_zatrideni.k_veta2 = {2}", newRow["k_typ_zatrideni"], newRow["k_veta1"], newRow["k_veta2"]);
                    object o = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_zatrideni where " + f);

                    // object.Equals compares the boxed result with a boxed int, so only an Int32
                    // zero counts as absent; pairs found in the database or already in al are
                    // skipped.
                    if (object.Equals(o, 0) && !al.Contains(newRow["k_typ_zatrideni"].ToString() + " " + newRow["k_veta1"].ToString().Trim() + " " + newRow["k_veta2"].ToString().Trim()))
                    {
                        al.Add(newRow["k_typ_zatrideni"].ToString() + " " + newRow["k_veta1"].ToString().Trim() + " " + newRow["k_veta2"].ToString().Trim());
                        dt_zatr.Rows.Add(newRow);
                    }
                }
            }
            // All new partner-to-partner classifications go to AspeTabulky.ZalozNovouVetu in one
            // call.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt_zatr, true);

            // The view is built on dt_zatr and then pointed at A8_ds c_zatrideni, so the filter
            // and the deletes act on the import table.
            DataView dv = new DataView(dt_zatr);
            dv.Table = A8_ds.Tables["c_zatrideni"];
            dv.RowFilter = "tabka = 'c_partneri'";
            // Walking from the end keeps the indexes valid, because a deleted row leaves the
            // filtered view and the rows after it move down.
            for (int i = (dv.Count - 1); i >= 0; i--)
            {
                dv[i].Delete();
            }

            // AcceptChanges commits the deletions, so only classifications pointing to tables
            // other than c_partneri remain; it also marks every remaining row Unchanged.
            A8_ds.Tables["c_zatrideni"].AcceptChanges();
        }

        /// <summary>
        /// Appends each id_element_zatrideni value in document order to the field cestaZatrideni,
        /// joined with "×", descending into nested OdkazZatrideni elements; for ids A and then B in
        /// a nested reference the path becomes "A×B". The caller must clear the field first.
        /// </summary>
        private void _importOdkazZatrideni(XmlTextReader xRead)
        {
            int depth = xRead.Depth;
            while (_nactiDalsi(xRead, depth))
            {
                switch (xRead.Name)
                {
                    case "id_element_zatrideni":
                        string str = xRead.ReadString();
                        // An empty path means no part has been added yet, so the first part goes
                        // in without a separator.
                        if (cestaZatrideni == string.Empty)
                            cestaZatrideni = str;
                        else
                            cestaZatrideni += "×" + str;

                        break;
                    case "OdkazZatrideni":
                        // An empty nested reference has no parts and is passed over.
                        if (xRead.IsEmptyElement)
                            break;
                        _importOdkazZatrideni(xRead);
                        break;
                    default:
                        // Other children only have their text consumed.
                        str = xRead.ReadString();
                        break;
                }
            }
        }

        #endregion

        #region Odpady

        /// <summary>
        /// Reads the Odpady section: the container recurses once per Odpad, and each Odpad fills
        /// one c_odpady row keyed by id_odpad.
        /// </summary>
        private object _importOdpady(XmlTextReader xRead, string typ, int k_ref)
        {
            int depth = xRead.Depth;
            object ret = null;
            string str = null;
            while (_nactiDalsi(xRead, depth))
            {
                // A stopped import ends this level at once, leaving the rest of the section
                // unread.
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                switch (typ)
                {
                    case "Odpady":
                        ret = _importOdpady(xRead, xRead.Name, k_ref);
                        continue;

                    case "Odpad":
                        switch (xRead.Name)
                        {
                            case "id_odpad":
                                str = xRead.ReadString();
                                // The row is added only when sls.sl_odpady does not already
                                // contain the code; otherwise it stays detached and the following
                                // fields are written into it without reaching A8_ds.
                                dr_c_odpady = A8_ds.Tables["c_odpady"].NewRow();
                                if (!sls.sl_odpady.Contains(str))
                                    A8_ds.Tables["c_odpady"].Rows.Add(dr_c_odpady);
                                // The counter is lowered even for a waste that is not added, so
                                // the assigned codes can have gaps.
                                k_c_odpady--;
                                dr_c_odpady["kod"] = k_c_odpady;
                                dr_c_odpady["znacka"] = str;
                                continue;

                            case "nazev":
                            case "typ_odpadu":
                                dr_c_odpady[xRead.Name] = xRead.ReadString();
                                continue;

                            // An empty unit code leaves k_mj unset; otherwise the lower-cased code
                            // is looked up in sls.sl_mj.
                            case "id_mj":
                                str = xRead.ReadString();
                                if (str.Length <= 0)
                                    continue;

                                dr_c_odpady["k_mj"] = _nullSafe(sls.sl_mj[str.ToLower()]);
                                continue;

                            case "koeficient":
                            case "jc":
                                dr_c_odpady[xRead.Name] = Str2Decimal(xRead.ReadString());
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                // Text of unlisted Odpad children is consumed.
                str = xRead.ReadString();
            }
            return ret;
        }

        #endregion

        #region Popisy

        /// <summary>
        /// Adds r_popisy rows for a PopisHGM element, tied to the tree node rs_kod and its parent
        /// rs_k_predch from the caller; children are matched by name alone, without a typ check.
        /// </summary>
        private object _importPopisy(XmlTextReader xRead, string typ, int k_ref, int rs_kod, int rs_k_predch)
        {
            int depth = xRead.Depth;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }

                string str;
                switch (xRead.Name)
                {
                    case "nazev":
                        str = xRead.ReadString();
                        // nazev must come before the other fields, because only nazev creates the
                        // row that those fields write into.
                        dr_r_popisy = A8_ds.Tables["r_popisy"].NewRow();
                        k_r_popisy--;
                        dr_r_popisy["kod"] = k_r_popisy;
                        dr_r_popisy["kod_novy"] = k_r_popisy;
                        dr_r_popisy["k_strom"] = rs_kod;
                        dr_r_popisy["k_strom_predch"] = rs_k_predch;
                        dr_r_popisy["nazev"] = str;
                        A8_ds.Tables["r_popisy"].Rows.Add(dr_r_popisy);
                        continue;

                    case "text":
                    case "soubor":
                        dr_r_popisy[xRead.Name] = xRead.ReadString();
                        continue;

                    case "barva_ram":
                    case "barva_text":
                    case "barva_vypln":
                    case "zobrazeni":
                        dr_r_popisy[xRead.Name] = xRead.ReadString();
                        continue;

                    case "datum":
                        dr_r_popisy[xRead.Name] = Str2DateTime(xRead.ReadString());
                        continue;
                }
                // Text of unlisted children is consumed.
                str = xRead.ReadString();
            }
            return ret;
        }

        #endregion

        #region Milniky

        /// <summary>
        /// Reads Milniky: the container recurses once per Milnik, and each Milnik gives an
        /// r_milniky row and a tree node of type un_R_MILNIK under rs_k_predch.
        /// </summary>
        private object _importMilniky(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch)
        {
            int depth = xRead.Depth;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                string str;
                switch (typ)
                {
                    case "Milniky":
                        ret = _importMilniky(xRead, xRead.Name, k_ref, rs_k_predch);
                        continue;

                    case "Milnik":
                        switch (xRead.Name)
                        {
                            case "id_milnik":
                                str = xRead.ReadString();
                                dr_r_milniky = A8_ds.Tables["r_milniky"].NewRow();
                                k_r_milniky--;
                                dr_r_milniky["kod"] = k_r_milniky;
                                dr_r_milniky["kod_novy"] = k_r_milniky;
                                dr_r_milniky["znacka"] = str;
                                A8_ds.Tables["r_milniky"].Rows.Add(dr_r_milniky);
                                // The new node's key goes into the shared field rs_kod, and the
                                // VazbyHGM and PopisHGM parts of the same Milnik read it, so
                                // id_milnik must come before them.
                                rs_kod = _pridej_odkaz_r_strom(TYP_UZLU.un_R_MILNIK, rs_k_predch, k_r_milniky, str, "");
                                continue;

                            case "nazev":
                            case "text":
                            case "barva_ram":
                            case "barva_text":
                            case "barva_vypln":
                            case "zobrazeni":
                            case "index_pozice":
                            case "wbs":
                                dr_r_milniky[xRead.Name] = xRead.ReadString();
                                continue;

                            // Both element names fill the column typ_pozice; Convert.ToInt32
                            // throws FormatException on text that is not an integer, an empty
                            // value included.
                            case "typ_pozice_hgm":
                            case "typ_pozice":
                                string str4 = xRead.ReadString();
                                dr_r_milniky["typ_pozice"] = Convert.ToInt32(str4);
                                continue;

                            case "datum":
                            case "datum_plan":
                                dr_r_milniky[xRead.Name] = Str2DateTime(xRead.ReadString());
                                continue;

                            // Empty link or description elements are skipped; otherwise the reader
                            // gets the milestone's node and its parent.
                            case "VazbyHGM":
                                if (!xRead.IsEmptyElement)
                                {
                                    _importVazbyHGM(xRead, xRead.Name, rs_kod, rs_k_predch);
                                }
                                continue;

                            case "PopisHGM":
                                if (!xRead.IsEmptyElement)
                                {
                                    _importPopisy(xRead, xRead.Name, k_ref, rs_kod, rs_k_predch);
                                }
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                // Text of unlisted Milnik children is consumed.
                str = xRead.ReadString();
            }
            return ret;
        }

        #endregion

        #region Cinnosti

        /// <summary>
        /// Reads HGM_cinnosti recursively: each HGM_cinnost gives an hgm_cinnosti row and a tree
        /// node of type un_R_CINNOST, and its later children use that node in place of rs_k_predch,
        /// so nested activities, milestones and plans hang under it.
        /// </summary>
        private object _importCinnosti(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch)
        {
            int depth = xRead.Depth;
            // k_predch_cin starts from the shared field and is replaced by the parent node once
            // znacka is read; it is passed as the parent whenever links and descriptions get the
            // activity's own node.
            int k_predch_cin = rs_kod_predch_cin;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                string str4;
                switch (typ)
                {
                    case "HGM_cinnosti":
                        ret = _importCinnosti(xRead, xRead.Name, k_ref, rs_k_predch);
                        continue;

                    case "HGM_cinnost":
                        switch (xRead.Name)
                        {
                            case "znacka":
                                str4 = xRead.ReadString();
                                dr_hgm_cinnosti = A8_ds.Tables["hgm_cinnosti"].NewRow();
                                k_hgm_cinnosti--;
                                dr_hgm_cinnosti["kod"] = k_hgm_cinnosti;
                                dr_hgm_cinnosti["kod_novy"] = k_hgm_cinnosti;
                                dr_hgm_cinnosti["znacka"] = str4;
                                A8_ds.Tables["hgm_cinnosti"].Rows.Add(dr_hgm_cinnosti);
                                // The parent is saved in the field and the local before
                                // rs_k_predch is overwritten with the activity's node; since
                                // rs_k_predch is a parameter, the change holds only for this call
                                // and the calls it makes.
                                rs_kod_predch_cin = rs_k_predch;
                                k_predch_cin = rs_k_predch;
                                rs_k_predch = _pridej_odkaz_r_strom(TYP_UZLU.un_R_CINNOST, rs_k_predch, k_hgm_cinnosti, str4, "");
                                continue;

                            case "nazev":
                            case "index_pozice":
                            case "wbs":
                                dr_hgm_cinnosti[xRead.Name] = xRead.ReadString();
                                continue;

                            case "typ_cinnosti":
                                // ReadString runs first and leaves the reader on this element's
                                // end tag, whose Name is the same, so the column still matches;
                                // only the text "1" gives 1, anything else 0.
                                if (xRead.ReadString() == "1")
                                {
                                    dr_hgm_cinnosti[xRead.Name] = 1;
                                }
                                else
                                {
                                    dr_hgm_cinnosti[xRead.Name] = 0;
                                }
                                continue;
                            case "id_mj":
                                str4 = xRead.ReadString();
                                // An empty unit code leaves k_mj unset; otherwise the lower-cased
                                // code is looked up in sls.sl_mj.
                                if (str4.Length <= 0)
                                {
                                    continue;
                                }
                                dr_hgm_cinnosti["k_mj"] = _nullSafe(sls.sl_mj[str4.ToLower()]);
                                continue;
                            case "mnozstvi":
                            case "hgm_proc_hotovo":
                                dr_hgm_cinnosti[xRead.Name] = Str2Decimal(xRead.ReadString());
                                continue;
                            case "zahajeni":
                            case "dokonceni":
                            case "zahajeni_plan":
                            case "dokonceni_plan":
                                dr_hgm_cinnosti[xRead.Name] = Str2DateTime(xRead.ReadString());
                                continue;

                            case "typ_pozice_hgm":
                                if (xRead.ReadString() == "1")
                                {
                                    dr_hgm_cinnosti[xRead.Name] = 1;
                                }
                                else
                                {
                                    dr_hgm_cinnosti[xRead.Name] = 0;
                                }
                                continue;

                            case "VazbyHGM":
                                if (!xRead.IsEmptyElement)
                                {
                                    // The pair passed is the activity's node and its parent, in
                                    // the same order the milestone reader uses.
                                    _importVazbyHGM(xRead, xRead.Name, rs_k_predch, k_predch_cin);
                                }
                                continue;

                            case "PopisHGM":
                                if (!xRead.IsEmptyElement)
                                {
                                    _importPopisy(xRead, xRead.Name, k_ref, rs_k_predch, k_predch_cin);
                                }
                                continue;

                            case "Milniky":
                                if (xRead.IsEmptyElement)
                                {
                                    continue;
                                }
                                // Milestones are passed over whole with Skip during the pre-read
                                // and when zvolObjekt is false.
                                if (preRead || !this.zvolObjekt)
                                {
                                    xRead.Skip();
                                    continue;
                                }
                                _importMilniky(xRead, xRead.Name, k_ref, rs_k_predch);
                                continue;

                            case "HGM_cinnosti":
                                if (!xRead.IsEmptyElement)
                                {
                                    // A nested activity list gets this activity's node as its
                                    // parent.
                                    ret = _importCinnosti(xRead, xRead.Name, k_ref, rs_k_predch);
                                }
                                continue;
                            case "FinPlan":
                                if (!xRead.IsEmptyElement)
                                {
                                    // Financial plan data, plan versions and PreruseniVazby are
                                    // read by their own methods, each given the activity's node.
                                    _importFinPlan(xRead, xRead.Name, rs_k_predch);
                                }
                                continue;
                            case "verzeFPData":
                                if (!xRead.IsEmptyElement)
                                {
                                    _importFPVerze(xRead, xRead.Name, rs_k_predch);
                                }
                                continue;
                            case "PreruseniVazby":
                                if (!xRead.IsEmptyElement)
                                {
                                    _importPreruseniVazby(xRead, rs_k_predch);
                                }
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                // Text of unlisted activity children is consumed.
                str4 = xRead.ReadString();
            }
            return ret;
        }

        #endregion

        #region VazbyHGM

        /// <summary>
        /// Reads VazbyHGM for the node rs_kod with parent rs_k_predch. Each VazbaHGM adds one
        /// r_vazby row for the source node and one vazbyHGM_ds row for each target element, all
        /// carrying the same vazbaMyID.
        /// </summary>
        private object _importVazbyHGM(XmlTextReader xRead, string typ, int rs_kod, int rs_k_predch)
        {
            int depth = xRead.Depth;
            object ret = null;
            // Each VazbaHGM is read by its own recursive call, so typ_vazby and odstup start at 0
            // for every link and are copied into the target rows created after them.
            Int32 typ_vazby = 0;
            Int32 odstup = 0;
            string str;
            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }

                switch (typ)
                {
                    case "VazbyHGM":
                        // vazbaMyID is raised before each child is read, so two links get
                        // consecutive numbers such as 7 and 8.
                        vazbaMyID++;
                        _importVazbyHGM(xRead, xRead.Name, rs_kod, rs_k_predch);
                        continue;

                    case "VazbaHGM":
                        switch (xRead.Name)
                        {
                            // typ_vazby opens the r_vazby row, so it must come before odstup and
                            // the targets; its text has to be an integer for Convert.ToInt32.
                            case "typ_vazby":
                                str = xRead.ReadString();
                                dr_r_vazby = A8_ds.Tables["r_vazby"].NewRow();
                                k_r_vazby--;
                                dr_r_vazby["kod"] = k_r_vazby;
                                dr_r_vazby["kod_novy"] = k_r_vazby;
                                dr_r_vazby["k_strom_od"] = rs_kod;
                                dr_r_vazby["k_strom_predch_od"] = rs_k_predch;
                                dr_r_vazby[xRead.Name] = str;
                                typ_vazby = Convert.ToInt32(str);
                                A8_ds.Tables["r_vazby"].Rows.Add(dr_r_vazby);
                                continue;

                            case "odstup":
                                // The text is stored in the row first and then converted from the
                                // stored value; a non-integer throws.
                                dr_r_vazby[xRead.Name] = xRead.ReadString();
                                odstup = Convert.ToInt32(dr_r_vazby[xRead.Name]);
                                continue;

                            case "SD":
                            case "Milniky":
                            case "PR":
                            case "objekt":
                            case "MIL":
                            case "CIN":
                                // Each non-empty target element adds a vazbyHGM_ds row with the
                                // source node, its parent, MyID, the link type, the offset and the
                                // node type from __typ_uzlu_z_elementu; empty targets add nothing.
                                if (!xRead.IsEmptyElement)
                                {
                                    rowVazba = vazbyHGM_ds.Tables[0].NewRow();
                                    rowVazba["typ_uzlu"] = __typ_uzlu_z_elementu(xRead.Name);
                                    rowVazba["kod"] = rs_kod;
                                    rowVazba["k_predch"] = rs_k_predch;
                                    rowVazba["MyID"] = vazbaMyID;
                                    rowVazba["typ"] = typ_vazby;
                                    rowVazba["odstup"] = odstup;
                                    vazbyHGM_ds.Tables[0].Rows.Add(rowVazba);
                                }
                                continue;


                            // The id elements write the target's code into the last target row, so
                            // each has to follow its target element.
                            case "Id":
                            case "id_milnik":
                            case "id_stavdil":
                            case "id_objekt":
                            case "id_cinnost":
                                str = xRead.ReadString();
                                rowVazba["znacka"] = str;
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                str = xRead.ReadString();
            }
            return ret;
        }

        /// <summary>
        /// Maps a link target element name to a tree node type number; names not listed give -1.
        /// "objekt" and "Milniky" share the same number.
        /// </summary>
        int __typ_uzlu_z_elementu(string strElem)
        {
            switch (strElem)
            {
                case "objekt":
                    return 12;
                case "SD":
                    return 14;
                case "PR":
                    return 15;
                case "Milniky":
                    return 12;
                case "MIL":
                    return 26;
                case "CIN":
                    return 43;
            }

            return -1;
        }

        #endregion


        #region SR objektu

        /// <summary>
        /// Dispatches the SR_objektu section by child name: a nested SR_objektu recurses, and
        /// koeficienty_psr_o and hodnoty_psr go to their readers except during the pre-read, when
        /// they are skipped whole. Other children are passed over without reading their text.
        /// </summary>
        private object _importSR_objektu(XmlTextReader xRead, string typ, int k_ref)
        {
            int depth = xRead.Depth;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    case "SR_objektu":
                        ret = _importSR_objektu(xRead, xRead.Name, k_ref);
                        continue;

                    case "koeficienty_psr_o":
                        if (!xRead.IsEmptyElement)
                        {
                            if (preRead)
                            {
                                xRead.Skip();
                                continue;
                            }

                            ret = _importSR_koef_objektu(xRead, xRead.Name, k_ref);
                        }
                        continue;

                    case "hodnoty_psr":
                        if (!xRead.IsEmptyElement)
                        {
                            if (preRead)
                            {
                                xRead.Skip();
                                continue;
                            }

                            ret = _importSR_hodnoty_objektu(xRead, xRead.Name, k_ref);
                        }
                        continue;

                    default:
                        continue;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads hodnoty_psr: the container recurses once per PSR, and each PSR gives one
        /// r_sr_hodnoty row for the object k_ref.
        /// </summary>
        private object _importSR_hodnoty_objektu(XmlTextReader xRead, string typ, int k_ref)
        {
            int depth = xRead.Depth;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                string str;
                switch (typ)
                {
                    case "hodnoty_psr":
                        ret = _importSR_hodnoty_objektu(xRead, xRead.Name, k_ref);
                        continue;

                    case "PSR":
                        switch (xRead.Name)
                        {
                            case "id_PSR":
                                str = xRead.ReadString();
                                dr_r_sr_hodnoty = A8_ds.Tables["r_sr_hodnoty"].NewRow();
                                // This row is added as soon as it is created, before any of its
                                // fields are set.
                                A8_ds.Tables["r_sr_hodnoty"].Rows.Add(dr_r_sr_hodnoty);
                                k_r_sr_hodnoty--;
                                dr_r_sr_hodnoty["kod"] = k_r_sr_hodnoty;
                                dr_r_sr_hodnoty["kod_novy"] = k_r_sr_hodnoty;
                                // The price type code is upper-cased for the lookup in
                                // sls.sl_sr_typy.
                                dr_r_sr_hodnoty["k_typ_sr"] = _nullSafe(sls.sl_sr_typy[str.ToUpper()]);
                                // k_varianta takes kod from the first r_zakazky_var row, so that
                                // table must already hold a row; Rows[0] on an empty table throws.
                                dr_r_sr_hodnoty["k_varianta"] = ((int)A8_ds.Tables["r_zakazky_var"].Rows[0]["kod"]);
                                dr_r_sr_hodnoty["k_etapa"] = k_ref;
                                continue;

                            case "nc":
                            case "oc":
                            case "oc_mena":
                            case "zaklad1":
                            case "zaklad2":
                            case "zaklad3":
                                // The cost fields are converted with Str2Decimal.
                                dr_r_sr_hodnoty[xRead.Name] = Str2Decimal(xRead.ReadString());
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                str = xRead.ReadString();
            }
            return ret;
        }

        /// <summary>
        /// Reads koeficienty_psr_o: each PSR gives an r_sr_koef row for the object k_ref. The row
        /// is added only when its price type has an item in sr_ds c_sr_pol and that item has a
        /// formula in A8_ds r_sr_vzorce.
        /// </summary>
        private object _importSR_koef_objektu(XmlTextReader xRead, string typ, int k_ref)
        {
            int depth = xRead.Depth;
            object ret = null;

            while (_nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                switch (typ)
                {
                    case "koeficienty_psr_o":
                        ret = _importSR_koef_objektu(xRead, xRead.Name, k_ref);
                        continue;

                    case "PSR":
                        switch (xRead.Name)
                        {
                            case "id_PSR":
                                {
                                    string str = xRead.ReadString();
                                    dr_r_sr_koef = A8_ds.Tables["r_sr_koef"].NewRow();
                                    k_r_sr_koef--;
                                    dr_r_sr_koef["kod"] = k_r_sr_koef;
                                    dr_r_sr_koef["kod_novy"] = k_r_sr_koef;

                                    int k_typ_sr = (int)sls.sl_sr_typy[str.ToUpper()];
                                    // The first c_sr_pol row of this type and then the first
                                    // r_sr_vzorce row for that item supply k_vzorec.
                                    DataRow[] drsr = sr_ds.Tables["c_sr_pol"].Select("k_typ_sr = " + k_typ_sr);
                                    if (drsr.Length > 0)
                                    {
                                        DataRow[] drsvz = A8_ds.Tables["r_sr_vzorce"].Select("k_psr = " + drsr[0]["kod"]);
                                        if (drsvz.Length > 0)
                                        {
                                            dr_r_sr_koef["k_vzorec"] = (int)drsvz[0]["kod"];
                                            A8_ds.Tables["r_sr_koef"].Rows.Add(dr_r_sr_koef);
                                        }
                                    }

                                    // typ_vety and k_vety are set whether or not the row was
                                    // added; a row without a formula stays detached, and znacka
                                    // and koef still write into it.
                                    dr_r_sr_koef["typ_vety"] = 1;
                                    dr_r_sr_koef["k_vety"] = k_ref;
                                    continue;
                                }
                            case "znacka":
                                dr_r_sr_koef[xRead.Name] = xRead.ReadString();
                                continue;
                            case "koef":
                                dr_r_sr_koef[xRead.Name] = Str2Decimal(xRead.ReadString());
                                continue;
                        }
                        break;

                    default:
                        continue;
                }
                // Text of unlisted PSR children is consumed.
                string str2 = xRead.ReadString();
            }
            return ret;
        }

        #endregion
    }

#pragma warning restore 162
}

/*
 * Reads the protocol part of an A8 XML export into tables of the A8_ds DataSet. Each reader walks
 * one element's subtree by calling _nactiDalsi with the depth it started at. An identifier element
 * starts a new row, and every later child element writes into that current row until the next
 * identifier. New rows get negative kod and kod_novy values from the table's row count, and
 * invoice references are gathered into the htFA or htFAV hashtables keyed by invoice id.
 * _importValorObjektu links its rows by searching z_zjist_prot, so the protocols it refers to must
 * already be there, and every loop returns early once threadBezi turns false.
 */
#region NameSpaces
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Collections;
using System.Data;
using System.Xml;
using Aldemex.Dms.Shared;
#endregion

namespace AspeServer.Jadro
{
	public partial class ImportCteniXMLA8_v2
	{
        /// <summary>
        /// Builds z_zjist_prot rows for ordinary protocols (typ_zp 0) of the stage k_ref, which
        /// goes into each row's k_etapa. It returns DBNull.Value when threadBezi drops during the
        /// loop, so the caller can tell a stopped read from a finished one, and otherwise returns
        /// the object held in val.
        /// </summary>
        private object _importZP(XmlTextReader xRead, int k_ref)
        {
            DataRow dr_b = null;
            object val = new object();
            string s = String.Empty;
            // dep is passed to every _nactiDalsi call, which decides from it when the loop ends.
            int dep = xRead.Depth;
            bool sledovatStavZP = false;
            // Approval fields (teldarel_schvaleno, datum_*, komentar) are only taken when the
            // contract's first variant row says so. A null or unparsable value leaves tracking
            // off.
            object sledovat = A8_ds.Tables["r_zakazky_var"].Rows[0]["sledovat_stav_ZP"];
            if (sledovat != DBNull.Value)
                bool.TryParse(sledovat.ToString(), out sledovatStavZP);
            // Each pass leaves the reader on a new node whose Name selects a case below; names
            // with no case are passed over.
            while (_nactiDalsi(xRead, dep))
            {
                // threadBezi is checked on every node, so a stop request ends the import in the
                // middle of an element.
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                // Every case except the identifier writes into dr_b, the row started by the most
                // recent id_ZP or ID_ZP, so field elements have to follow their identifier inside
                // this subtree.
                switch (xRead.Name)
                {
                    case "ID_ZP":
                    case "id_ZP":
                        // NewRow only creates a detached row with the table's schema; it joins the
                        // table at Rows.Add below.
                        dr_b = A8_ds.Tables["z_zjist_prot"].NewRow();

                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["znacka"] = s.Trim();
                        }
                        else
                        {
                            dr_b["znacka"] = string.Empty;
                        }
                        // The key is derived from the row count before this row is added: with 3
                        // rows already in the table, the new row gets kod -4 and kod_novy -4, and
                        // the next protocol gets -5, as long as no rows are removed in between.
                        dr_b["kod"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        dr_b["kod_novy"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        // These are defaults for a fresh protocol: countable, not cancelled, type
                        // 0. Later elements of the same protocol may overwrite them.
                        dr_b["zapocitatelne"] = true;
                        dr_b["typ_zp"] = 0;
                        dr_b["storno"] = false;
                        dr_b["k_etapa"] = k_ref;
                        // After Add the row counts toward the table, so the next protocol's key is
                        // computed from a count that includes this one.
                        A8_ds.Tables["z_zjist_prot"].Rows.Add(dr_b);
                        dr_b["typ_zp"] = 0;
                        dr_b["prenes_DPH"] = 0;

                        // The retention type is copied from the contract row dr_zakazky as a
                        // default, and a typ_pozastavka element replaces it.
                        dr_b["typ_pozastavka"] = dr_zakazky["typ_pozastavka"];

                        // With TELDAREL_EU_fondy on, the phase starts at 2, the same fallback that
                        // faze_ZP uses.
                        if (TELDAREL_EU_fondy)
                            dr_b["typ_teldarel_faze_ZP"] = 2;

                        break;
                    // The default true stays when the table lacks the column, the element is
                    // empty, or ImportovatZapocitatelne is off. Only the text "1" gives true; any
                    // other non-empty text, such as "0" or "true", gives false.
                    case "zapocitatelne":
                        if (!dr_b.Table.Columns.Contains("zapocitatelne"))
                            break;
                        if (xRead.IsEmptyElement)
                            break;
                        string cte = xRead.ReadString();
                        if (ImportovatZapocitatelne && cte != "")
                        {
                            if (cte == "1")
                            {
                                dr_b["zapocitatelne"] = true;
                            }
                            else
                            {
                                dr_b["zapocitatelne"] = false;
                            }
                        }
                        break;

                    // The retention type text is stored as read, with no parsing here, replacing
                    // the contract default.
                    case "typ_pozastavka":
                        if (!dr_b.Table.Columns.Contains("typ_pozastavka"))
                            break;
                        if (xRead.IsEmptyElement)
                            break;

                        s = xRead.ReadString();
                        dr_b["typ_pozastavka"] = s;
                        break;

                    // The protocol is linked to an invoice only when vazba_ZP_FA in the first
                    // VolbyImportu row is true. The invoice id, with trailing whitespace trimmed,
                    // maps in htFA to a list of protocol kods, so two protocols with kod -1 and -2
                    // that cite invoice "F1" give htFA["F1"] = [-1, -2].
                    case "id_faktura":
                        if (xRead.IsEmptyElement)
                            break;
                        if (!Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["vazba_ZP_FA"]))
                            break;

                        string sKlic = xRead.ReadString().TrimEnd();

                        if (htFA.ContainsKey(sKlic))
                        {
                            ArrayList al2 = (ArrayList)htFA[sKlic];
                            al2.Add(dr_b["kod"]);
                            htFA[sKlic] = al2;
                        }
                        else
                        {
                            ArrayList al = new ArrayList();
                            al.Add(dr_b["kod"]);
                            htFA.Add(sKlic, al);
                        }
                        break;
                    // The same rule as zapocitatelne applies, without the option check: "1" marks
                    // the protocol as cancelled, and any other non-empty text clears the flag.
                    case "storno":
                        if (!dr_b.Table.Columns.Contains("storno"))
                            break;
                        if (xRead.IsEmptyElement)
                            break;
                        string cte1 = xRead.ReadString();
                        if (cte1 != "")
                        {
                            if (cte1 == "1")
                            {
                                dr_b["storno"] = true;
                            }
                            else
                            {
                                dr_b["storno"] = false;
                            }
                        }
                        break;
                    // Partner ids are looked up in sls.sl_partneri with trailing whitespace
                    // removed, and the result goes through _nullSafe. An empty element reads as
                    // "", so the column is left untouched.
                    case "id_investor":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_investor"] = _nullSafe(sls.sl_partneri[s.TrimEnd()]);
                        break;
                    case "id_dodavatel":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_dodavatel"] = _nullSafe(sls.sl_partneri[s.TrimEnd()]);
                        break;
                    case "id_ing_st":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_ing_st"] = _nullSafe(sls.sl_partneri[s.TrimEnd()]);
                        break;
                    // An empty element leaves ID_dodatek unset, while its text is stored as read.
                    case "id_dodatek":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["ID_dodatek"] = s;
                        break;
                    // The objekt subtree is handed, together with the current row, to
                    // NactiDodatek, which reads it itself.
                    case "objekt":
                        NactiDodatek(xRead, dr_b);
                        break;
                    // An empty nazev element stores an empty string rather than leaving
                    // nazev_dodatek unset.
                    case "nazev":
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["nazev_dodatek"] = s;
                        }
                        else
                        {
                            dr_b["nazev_dodatek"] = string.Empty;
                        }
                        break;
                    // The phase must be an integer from 1 to 4. An empty, non-numeric or
                    // out-of-range value becomes 2, the same value that TELDAREL_EU_fondy sets up
                    // front. When the element is absent, the row keeps that preset or stays empty.
                    case "faze_ZP":
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            if (s == string.Empty)
                            {
                                dr_b["typ_teldarel_faze_ZP"] = 2;
                            }
                            else
                            {
                                int id = 0;
                                try
                                {
                                    id = Convert.ToInt32(s);
                                }
                                catch
                                {
                                    id = 0;
                                }
                                finally
                                {
                                    // The range check sits in finally, so it runs both after a
                                    // successful parse and after the catch has reset id to 0: "3"
                                    // keeps 3, while "7" or "x" become 2.
                                    if (id > 0 && id < 5)
                                    {
                                        dr_b["typ_teldarel_faze_ZP"] = id;
                                    }
                                    else
                                    {
                                        dr_b["typ_teldarel_faze_ZP"] = 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            dr_b["typ_teldarel_faze_ZP"] = 2;
                        }
                        break;
                    // The tax month and year are stored as read; empty elements leave them unset.
                    case "mesic_dan_obdobi":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["mesic_dan_obdobi"] = s;
                        break;
                    case "rok_dan_obdobi":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["rok_dan_obdobi"] = s;
                        break;
                    // Unlike the partner ids, the unit id is looked up in sls.sl_utvary without
                    // trimming, and even when it is empty.
                    case "id_provadi":
                        s = xRead.ReadString();
                        dr_b["k_provadi"] = _nullSafe(sls.sl_utvary[(string)s]);
                        break;
                    // Percent and amount fields go through Str2Decimal, and 0 is stored if it
                    // throws, so a malformed number in these fields doesn't stop the import.
                    case "valorizace_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["valorizace_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["valorizace_p"] = 0;
                        }
                        break;
                    case "pozastavka_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["pozastavka_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["pozastavka_p"] = 0;
                        }
                        break;
                    case "pozastavka":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["pozastavka"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["pozastavka"] = 0;
                        }
                        break;
                    // The text is assigned as is; if the DataRow rejects it for the column's type,
                    // 0 is stored instead, replacing the 0 default set at the identifier.
                    case "prenes_DPH":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["prenes_DPH"] = s;
                        }
                        catch
                        {
                            dr_b["prenes_DPH"] = 0;
                        }
                        break;
                    case "misto_stavby":
                        s = xRead.ReadString();
                        dr_b["misto_stavby"] = s;
                        break;
                    case "okres":
                        s = xRead.ReadString();
                        dr_b["okres"] = s;
                        break;
                    // The issue date also fills mesic as two-digit text and rok as a number: a
                    // date in March gives mesic "03", and one in November gives "11". When
                    // Str2DateTime yields DBNull, mesic and rok keep their earlier values.
                    case "vystaveni":
                        s = xRead.ReadString();
                        dr_b["vystaveni"] = Str2DateTime(s);
                        if (dr_b["vystaveni"] != DBNull.Value)
                        {
                            object m = Convert.ToDateTime(dr_b["vystaveni"]).Month;
                            if (((int)m) < 10 && m.ToString().Trim().Length < 2)
                                m = "0" + m.ToString().Trim();
                            dr_b["mesic"] = m.ToString().Trim();
                            dr_b["rok"] = Convert.ToDateTime(dr_b["vystaveni"]).Year;
                        }
                        break;
                    // Contract numbers and signatory names and functions are copied verbatim,
                    // including empty text.
                    case "smlouva":
                        s = xRead.ReadString();
                        dr_b["smlouva"] = s;
                        break;
                    case "smlouva_objednatel":
                        s = xRead.ReadString();
                        dr_b["smlouva_objednatel"] = s;
                        break;
                    case "za_zhotovitele":
                        s = xRead.ReadString();
                        dr_b["za_zhotovitele"] = s;
                        break;
                    case "za_objednatele":
                        s = xRead.ReadString();
                        dr_b["za_objednatele"] = s;
                        break;
                    case "za_zhot_f":
                        s = xRead.ReadString();
                        dr_b["za_zhot_f"] = s;
                        break;
                    case "za_obje_f":
                        s = xRead.ReadString();
                        dr_b["za_obje_f"] = s;
                        break;
                    case "za_zhotov2":
                        s = xRead.ReadString();
                        dr_b["za_zhotov2"] = s;
                        break;
                    case "za_objedn2":
                        s = xRead.ReadString();
                        dr_b["za_objedn2"] = s;
                        break;
                    case "za_zhot_f2":
                        s = xRead.ReadString();
                        dr_b["za_zhot_f2"] = s;
                        break;
                    case "za_obje_f2":
                        s = xRead.ReadString();
                        dr_b["za_obje_f2"] = s;
                        break;
                    case "kde":
                        s = xRead.ReadString();
                        dr_b["kde"] = s;
                        break;
                    // zadrzne and zadrzne_procento fill the zadrzne and zadrzne_p columns, with
                    // the same fallback to 0.
                    case "zadrzne":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["zadrzne"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["zadrzne"] = 0;
                        }
                        break;
                    case "zadrzne_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["zadrzne_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["zadrzne_p"] = 0;
                        }
                        break;
                    // The engineer's description, name and function are copied verbatim.
                    case "ing_popis_f":
                        s = xRead.ReadString();
                        dr_b["ing_popis_f"] = s;
                        break;
                    case "ing_stavby":
                        s = xRead.ReadString();
                        dr_b["ing_stavby"] = s;
                        break;
                    case "ing_funkce":
                        s = xRead.ReadString();
                        dr_b["ing_funkce"] = s;
                        break;
                    // The period id is stored negated in k_vyr_fak, so "7" becomes -7. "0" yields
                    // 0 and leaves the column unset, and text that isn't an integer makes
                    // Convert.ToInt32 throw, with no catch here.
                    case "id_obdobi":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        Int32 k_vyr_fak = 0 - Convert.ToInt32(s);
                        if (k_vyr_fak != 0)
                            dr_b["k_vyr_fak"] = k_vyr_fak;
                        break;
                    // Only the exact text "True" approves; "true", "1" or any other non-empty text
                    // stores false.
                    case "teldarel_schvaleno":
                        s = xRead.ReadString();
                        if (s == "" || sledovatStavZP == false)
                            dr_b["teldarel_schvaleno"] = DBNull.Value;
                        else
                        {
                            if (s == "True")
                                dr_b["teldarel_schvaleno"] = true;
                            else
                                dr_b["teldarel_schvaleno"] = false;
                        }
                        break;
                    // The element name is also the column name. With tracking off, the element's
                    // text is not read and the column gets DBNull.
                    case "datum_schvaleno":
                    case "datum_neschvaleno":
                        if (sledovatStavZP)
                            dr_b[xRead.Name] = Str2DateTime(xRead.ReadString());
                        else
                            dr_b[xRead.Name] = DBNull.Value;
                        break;
                    // The comment follows the same tracking rule and is stored verbatim when
                    // taken.
                    case "komentar":
                        if (sledovatStavZP)
                            dr_b[xRead.Name] = xRead.ReadString();
                        else
                            dr_b[xRead.Name] = DBNull.Value;
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// Runs a lighter pass over the same protocol elements that keeps only the identifier, the
        /// invoice links and the reverse-charge flag; every other child is passed over. Rows get
        /// the same negative key scheme and k_etapa = k_ref, but none of the other defaults that
        /// _importZP sets. The method returns -1 after a full read and DBNull.Value when threadBezi
        /// drops.
        /// </summary>
        private object _importZPPrenacteni(XmlTextReader xRead, int k_ref)
        {
            DataRow dr_b = null;
            object val = null;
            string s = String.Empty;
            int dep = xRead.Depth;
            while (_nactiDalsi(xRead, dep))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    // Unlike _importZP, this pass records invoice links without checking the
                    // vazba_ZP_FA option, and puts them into the same htFA map.
                    case "id_faktura":
                        if (xRead.IsEmptyElement)
                            break;
                        string sKlic = xRead.ReadString().TrimEnd();

                        if (htFA.ContainsKey(sKlic))
                        {
                            ArrayList al2 = (ArrayList)htFA[sKlic];
                            al2.Add(dr_b["kod"]);
                            htFA[sKlic] = al2;
                        }
                        else
                        {
                            ArrayList al = new ArrayList();
                            al.Add(dr_b["kod"]);
                            htFA.Add(sKlic, al);
                        }
                        break;
                    case "ID_ZP":
                    case "id_ZP":
                        dr_b = A8_ds.Tables["z_zjist_prot"].NewRow();

                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["znacka"] = s.Trim();
                        }
                        else
                        {
                            dr_b["znacka"] = string.Empty;
                        }
                        // These keys follow the same negative count scheme as _importZP, over the
                        // same table.
                        dr_b["kod"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        dr_b["kod_novy"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        dr_b["k_etapa"] = k_ref;
                        A8_ds.Tables["z_zjist_prot"].Rows.Add(dr_b);
                        // BylDPH is reset for each new protocol, so only the first accepted
                        // prenes_DPH within that protocol counts.
                        BylDPH = false;
                        break;

                    // Only "1" or "2", with surrounding spaces allowed, is accepted, at most once
                    // per protocol, and the untrimmed text is stored. Elements "0", "2", "1" in
                    // that order leave prenes_DPH as "2"; any other values leave the column unset.
                    case "prenes_DPH":
                        if (xRead.IsEmptyElement)
                            break;
                        if (BylDPH)
                            break;
                        s = xRead.ReadString();
                        if (s.Trim() == "1" || s.Trim() == "2")
                        {
                            dr_b["prenes_DPH"] = s;
                            BylDPH = true;
                        }
                        break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads per-object valorization percentages into z_obj_valor, one row per id_valor_ZP
        /// element. Each row is tied to the object k_r_etapy_var through k_objekt and to a protocol
        /// row through k_zjist_protokol.
        /// </summary>
        private void _importValorObjektu(XmlTextReader xRead, int k_r_etapy_var)
        {
            DataRow dr_b = null;
            object val = null;
            string s = string.Empty;
            int dep = xRead.Depth;
            while (_nactiDalsi(xRead, dep))
            {
                if (!threadBezi)
                {
                    return;
                }
                switch (xRead.Name)
                {
                    case "id_valor_ZP":
                        dr_b = A8_ds.Tables["z_obj_valor"].NewRow();

                        // Keys follow the negative count scheme, computed over z_obj_valor's own
                        // rows.
                        dr_b["kod"] = 0 - (A8_ds.Tables["z_obj_valor"].Rows.Count + 1);
                        dr_b["kod_novy"] = 0 - (A8_ds.Tables["z_obj_valor"].Rows.Count + 1);
                        dr_b["k_objekt"] = k_r_etapy_var;
                        // The row joins the table before its protocol link is looked up below.
                        A8_ds.Tables["z_obj_valor"].Rows.Add(dr_b);

                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();

                            // The protocol is found by znacka among rows whose k_etapa is null;
                            // _importValorizacniZP never assigns k_etapa, while _importZP and
                            // _importZPPrenacteni always do. Single quotes are doubled for the
                            // DataTable.Select filter syntax, so a'b becomes a''b. The first
                            // match's kod is taken, and if nothing matches, indexing [0] throws.
                            dr_b["k_zjist_protokol"] = A8_ds.Tables["z_zjist_prot"].Select("k_etapa is null and znacka='" + s.Replace("'", "''") + "'")[0]["kod"];
                        }
                        else
                        {
                            // In this filter AND binds tighter than OR, so it matches rows with
                            // null k_etapa and an empty znacka, and also any row whose znacka is
                            // null.
                            dr_b["k_zjist_protokol"] = A8_ds.Tables["z_zjist_prot"].Select("k_etapa is null and znacka='' or znacka is null")[0]["kod"];
                        }

                        break;
                    // Read moves onto the element's text node, and its Value is parsed. Unlike the
                    // protocol fields, there is no fallback to 0 if Str2Decimal throws.
                    case "procento":
                        if (!xRead.IsEmptyElement)
                        {
                            xRead.Read();
                            dr_b["procento"] = Str2Decimal(xRead.Value);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds valorization protocols (typ_zp 1) in z_zjist_prot. Nothing is stored during a
        /// pre-read pass, when ImportStavby is off, or when _JenKategDod is set; in those cases the
        /// loop still walks the subtree and only skips the switch.
        /// </summary>
        private void _importValorizacniZP(XmlTextReader xRead)
        {
            DataRow dr_b = null;
            object val = null;
            string s = string.Empty;
            int dep = xRead.Depth;
            while (_nactiDalsi(xRead, dep))
            {
                if (!threadBezi)
                {
                    return;
                }
                if (preRead)
                    continue;
                if (!ImportStavby || _JenKategDod)
                    continue;

                switch (xRead.Name)
                {
                    case "id_valor_ZP":
                        // Unlike _importZP, znacka keeps its surrounding whitespace, which matters
                        // because _importValorObjektu matches on the exact text.
                        dr_b = A8_ds.Tables["z_zjist_prot"].NewRow();
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["znacka"] = s;
                        }
                        else
                        {
                            dr_b["znacka"] = string.Empty;
                        }

                        dr_b["kod"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        dr_b["kod_novy"] = 0 - (A8_ds.Tables["z_zjist_prot"].Rows.Count + 1);
                        dr_b["zapocitatelne"] = true;
                        // storno is set to 0 here rather than false, and k_varianta to -1. k_etapa
                        // is left unset, which is what lets _importValorObjektu find the row
                        // later.
                        dr_b["storno"] = 0;
                        dr_b["k_varianta"] = -1;
                        dr_b["typ_zp"] = 1; // valorizační

                        dr_b["prenes_DPH"] = 0;
                        if (TELDAREL_EU_fondy)
                            dr_b["typ_teldarel_faze_ZP"] = 2;

                        // The row is added after its defaults are set, so the kod above counted
                        // only the earlier rows.
                        A8_ds.Tables["z_zjist_prot"].Rows.Add(dr_b);


                        break;
                    // Invoice links for valorization protocols go to the separate htFAV map, under
                    // the same vazba_ZP_FA option and the same list-per-invoice scheme as htFA.
                    case "id_faktura":
                        if (xRead.IsEmptyElement)
                            break;
                        if (!Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["vazba_ZP_FA"]))
                            break;

                        string sKlic = xRead.ReadString().TrimEnd();

                        if (htFAV.ContainsKey(sKlic))
                        {
                            ArrayList al2 = (ArrayList)htFAV[sKlic];
                            al2.Add(dr_b["kod"]);
                            htFAV[sKlic] = al2;
                        }
                        else
                        {
                            ArrayList al = new ArrayList();
                            al.Add(dr_b["kod"]);
                            htFAV.Add(sKlic, al);
                        }
                        break;
                    // This applies the same rule as in _importZP: the column must exist, the
                    // element must be non-empty and ImportovatZapocitatelne must be on, and only
                    // "1" gives true.
                    case "zapocitatelne":
                        if (!dr_b.Table.Columns.Contains("zapocitatelne"))
                            break;
                        if (xRead.IsEmptyElement)
                            break;
                        string cte = xRead.ReadString();
                        if (ImportovatZapocitatelne && cte != "")
                        {
                            if (cte == "1")
                            {
                                dr_b["zapocitatelne"] = true;
                            }
                            else
                            {
                                dr_b["zapocitatelne"] = false;
                            }
                        }
                        break;
                    // "1" sets nerozl_inv, any other non-empty text clears it, and an empty
                    // element leaves it unset.
                    case "nerozl_inv":
                        if (xRead.IsEmptyElement)
                            break;
                        string cte2 = xRead.ReadString();
                        if (cte2 != "")
                        {
                            if (cte2 == "1")
                            {
                                dr_b["nerozl_inv"] = true;
                            }
                            else
                            {
                                dr_b["nerozl_inv"] = false;
                            }
                        }
                        break;


                    // Partner ids here are trimmed on both sides before the sl_partneri lookup,
                    // whereas _importZP trims only the end.
                    case "id_investor":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_investor"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                        break;
                    case "id_dodavatel":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_dodavatel"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                        break;
                    // This applies the same phase rule as _importZP: 1 to 4 are kept, and anything
                    // else, or an empty element, gives 2.
                    case "faze_ZP":
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            if (s == string.Empty)
                            {
                                dr_b["typ_teldarel_faze_ZP"] = 2;
                            }
                            else
                            {
                                int id = 0;
                                try
                                {
                                    id = Convert.ToInt32(s);
                                }
                                catch
                                {
                                    id = 0;
                                }
                                finally
                                {
                                    if (id > 0 && id < 5)
                                    {
                                        dr_b["typ_teldarel_faze_ZP"] = id;
                                    }
                                    else
                                    {
                                        dr_b["typ_teldarel_faze_ZP"] = 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            dr_b["typ_teldarel_faze_ZP"] = 2;
                        }

                        break;

                    case "id_ing_st":
                        s = xRead.ReadString();
                        if (s.Length > 0)
                            dr_b["k_ing_st"] = _nullSafe(sls.sl_partneri[s.Trim()]);

                        break;
                    case "id_dodatek":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["ID_dodatek"] = s;
                        break;
                    case "objekt":
                        NactiDodatek(xRead, dr_b);
                        break;
                    case "nazev":
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["nazev_dodatek"] = s;
                        }
                        else
                        {
                            dr_b["nazev_dodatek"] = string.Empty;
                        }
                        break;
                    case "id_obdobi":
                        if (Convert.ToInt32(A8_ds.Tables["r_zakazky"].Rows[0]["typ_obdobi_cerpani"]) == 2)
                        {
                            s = xRead.ReadString();
                        }
                        break;
                    case "mesic_dan_obdobi":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["mesic_dan_obdobi"] = s;
                        break;
                    case "rok_dan_obdobi":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["rok_dan_obdobi"] = s;
                        break;
                    // As in _importZP, the unit id is looked up in sls.sl_utvary untrimmed.
                    case "id_provadi":
                        s = xRead.ReadString();
                        dr_b["k_provadi"] = _nullSafe(sls.sl_utvary[(string)s]);
                        break;
                    case "valorizace_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["valorizace_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["valorizace_p"] = 0;
                        }
                        break;
                    // The valorization start date is parsed by Str2DateTime, while valor_mesic_od
                    // and valor_rok_od below are stored as read; empty elements leave each of them
                    // unset.
                    case "valor_vystaveni_od":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["valor_vystaveni_od"] = Str2DateTime(s);
                        break;
                    case "valor_mesic_od":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["valor_mesic_od"] = s;
                        break;
                    case "valor_rok_od":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["valor_rok_od"] = s;
                        break;
                    // Convert.ToInt32 throws on text that isn't an integer, with no catch here.
                    case "valor_k_vyr_fak_od":
                        if (xRead.IsEmptyElement)
                            break;
                        s = xRead.ReadString();
                        dr_b["valor_k_vyr_fak_od"] = Convert.ToInt32(s);
                        break;
                    case "pozastavka_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["pozastavka_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["pozastavka_p"] = 0;
                        }
                        break;
                    case "pozastavka":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["pozastavka"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["pozastavka"] = 0;
                        }
                        break;
                    case "misto_stavby":
                        s = xRead.ReadString();
                        dr_b["misto_stavby"] = s;
                        break;
                    case "okres":
                        s = xRead.ReadString();
                        dr_b["okres"] = s;
                        break;
                    // The text is assigned as is, and 0 is stored if the DataRow rejects it.
                    case "prenes_DPH":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["prenes_DPH"] = s;
                        }
                        catch
                        {
                            dr_b["prenes_DPH"] = 0;
                        }
                        break;
                    // The same month and year derivation as in _importZP: a date in March gives
                    // mesic "03" and rok set to that date's year.
                    case "vystaveni":
                        s = xRead.ReadString();
                        dr_b["vystaveni"] = Str2DateTime(s);
                        if (dr_b["vystaveni"] != DBNull.Value)
                        {
                            object m = Convert.ToDateTime(dr_b["vystaveni"]).Month;
                            if (((int)m) < 10 && m.ToString().Trim().Length < 2)
                                m = "0" + m.ToString().Trim();
                            dr_b["mesic"] = m.ToString().Trim();
                            dr_b["rok"] = Convert.ToDateTime(dr_b["vystaveni"]).Year;
                        }
                        break;
                    // An empty element copies vystaveni, so it takes the date only if vystaveni
                    // came earlier in the same protocol; otherwise it copies whatever vystaveni
                    // holds then, which may be DBNull. An absent element leaves the column unset.
                    case "datum_valor_vyprac":
                        if (!xRead.IsEmptyElement)
                        {
                            s = xRead.ReadString();
                            dr_b["datum_valor_vyprac"] = Str2DateTime(s);
                        }
                        else
                        {
                            dr_b["datum_valor_vyprac"] = dr_b["vystaveni"];
                        }


                        break;
                    // Contract numbers and signatory names and functions are copied verbatim,
                    // including empty text.
                    case "smlouva":
                        s = xRead.ReadString();
                        dr_b["smlouva"] = s;
                        break;
                    case "smlouva_objednatel":
                        s = xRead.ReadString();
                        dr_b["smlouva_objednatel"] = s;
                        break;
                    case "za_zhotovitele":
                        s = xRead.ReadString();
                        dr_b["za_zhotovitele"] = s;
                        break;
                    case "za_objednatele":
                        s = xRead.ReadString();
                        dr_b["za_objednatele"] = s;
                        break;
                    case "za_zhot_f":
                        s = xRead.ReadString();
                        dr_b["za_zhot_f"] = s;
                        break;
                    case "za_obje_f":
                        s = xRead.ReadString();
                        dr_b["za_obje_f"] = s;
                        break;
                    case "za_zhotov2":
                        s = xRead.ReadString();
                        dr_b["za_zhotov2"] = s;
                        break;
                    case "za_objedn2":
                        s = xRead.ReadString();
                        dr_b["za_objedn2"] = s;
                        break;
                    case "za_zhot_f2":
                        s = xRead.ReadString();
                        dr_b["za_zhot_f2"] = s;
                        break;
                    case "za_obje_f2":
                        s = xRead.ReadString();
                        dr_b["za_obje_f2"] = s;
                        break;
                    case "kde":
                        s = xRead.ReadString();
                        dr_b["kde"] = s;
                        break;
                    // zadrzne and zadrzne_procento fall back to 0 when Str2Decimal throws, as in
                    // _importZP.
                    case "zadrzne":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["zadrzne"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["zadrzne"] = 0;
                        }
                        break;
                    case "zadrzne_procento":
                        s = xRead.ReadString();
                        try
                        {
                            dr_b["zadrzne_p"] = Str2Decimal(s);
                        }
                        catch
                        {
                            dr_b["zadrzne_p"] = 0;
                        }
                        break;
                    // The engineer's description, name and function are copied verbatim.
                    case "ing_popis_f":
                        s = xRead.ReadString();
                        dr_b["ing_popis_f"] = s;
                        break;
                    case "ing_stavby":
                        s = xRead.ReadString();
                        dr_b["ing_stavby"] = s;
                        break;
                    case "ing_funkce":
                        s = xRead.ReadString();
                        dr_b["ing_funkce"] = s;
                        break;
                }
            }
        }
	}
}

/*
 * Reads invoice items and nested sections of an XML import with an XmlTextReader and stages each
 * record as a new row in the DataSet A8_ds or dsVoleb. New rows get temporary negative keys, taken
 * either from the table's row count or from shared counters that are decremented before use.
 * Parent keys reach child rows in two ways: as parameters (the invoice code, the item key, k_ref)
 * or through shared row and key fields such as dr_r_polozky_kalk and k_r_polozky_dod_skupiny. For
 * that reason, an element that starts a row must come before the elements that fill it or link to
 * it. Textual codes are turned into keys through the lookup tables in sls. Every read loop checks
 * threadBezi and returns DBNull.Value as soon as it turns false.
 */
using System;
using System.Data;
using System.Xml;
using AspeSdilene;

using NLog;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Imports the item elements of one invoice into f_faktury_polozky, linking each row to
        /// kod_faktury. Each id_psr element starts a new row. Every other recognised element writes
        /// into the row started by the most recent id_psr. Subcontract lists are handed to
        /// _import_SubdFA together with that item's temporary key.
        /// </summary>
        object _import_polozky_fa(XmlTextReader xRead, int kod_faktury)
        {
            // On normal completion a fresh non-null object is returned, which is distinct from the
            // DBNull.Value returned on cancellation.
            object odpoved = new object();

            // The depth at entry is passed to _nactiDalsi on every iteration, and _nactiDalsi
            // decides when this element's content has been consumed.
            int level = xRead.Depth;

            string temp = "";

            DataRow dr = null;
            // Holds the temporary key of the current item. It stays 0 until the first id_psr is
            // read.
            int k_f_f_p = 0;

            while (_nactiDalsi(xRead, level))
            {
                // Reading stops as soon as threadBezi turns false, leaving the rows added so far
                // in the tables.
                if (threadBezi == false) { return DBNull.Value; }
                switch (xRead.Name)
                {
                    case "id_psr":
                        // An empty id_psr still creates the row, with k_typ_psr left unset.
                        dr = A8_ds.Tables["f_faktury_polozky"].NewRow();
                        if (!xRead.IsEmptyElement)
                        {
                            temp = xRead.ReadString(); dr["k_typ_psr"] = _nullSafe(sls.sl_sr_typy[temp]);
                        };
                        dr["k_faktura"] = kod_faktury;
                        A8_ds.Tables["f_faktury_polozky"].Rows.Add(dr);
                        // The key is computed after the row is added, so it is minus the new row
                        // count minus one. For example, if the table held 2 rows, it now holds 3
                        // and the key is -4. kod and kod_novy get the same value.
                        k_f_f_p = 0 - (A8_ds.Tables["f_faktury_polozky"].Rows.Count + 1);
                        dr["kod"] = k_f_f_p;
                        dr["kod_novy"] = k_f_f_p;
                        break;

                    case "typ_polozky_fa":
                        // Empty numeric elements are skipped, so the column keeps the value it
                        // already had rather than receiving a converted empty string.
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["typ_polozky_fa"] = temp;
                        break;
                    case "cerpano_zaklad1":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_zaklad1"] = Str2Decimal(temp);
                        break;
                    case "cerpano_zaklad2":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_zaklad2"] = Str2Decimal(temp);
                        break;
                    case "cerpano_zaklad3":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_zaklad3"] = Str2Decimal(temp);
                        break;
                    case "cerpano_valor1":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_valor1"] = Str2Decimal(temp);
                        break;
                    case "cerpano_valor2":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_valor2"] = Str2Decimal(temp);
                        break;
                    case "cerpano_valor3":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["cerpano_valor3"] = Str2Decimal(temp);
                        break;
                    case "zaklad1":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["zaklad1"] = Str2Decimal(temp);
                        break;
                    case "zaklad2":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["zaklad2"] = Str2Decimal(temp);
                        break;
                    case "zaklad3":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["zaklad3"] = Str2Decimal(temp);
                        break;
                    case "dph1":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["dph1"] = Str2Decimal(temp);

                        break;
                    case "dph2":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["dph2"] = Str2Decimal(temp);

                        break;
                    case "dph3":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["dph3"] = Str2Decimal(temp);

                        break;
                    case "pozastavka_p":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["pozastavka_p"] = Str2Decimal(temp);
                        break;
                    case "pozastavka":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["pozastavka"] = Str2Decimal(temp);
                        break;
                    case "sleva_p":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["sleva_p"] = Str2Decimal(temp);
                        break;
                    case "sleva":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["sleva"] = Str2Decimal(temp);
                        break;
                    case "zadrzne_p":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["zadrzne_p"] = Str2Decimal(temp);
                        break;
                    case "zadrzne":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["zadrzne"] = Str2Decimal(temp);
                        break;
                    case "celkem":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["celkem"] = Str2Decimal(temp);
                        break;

                    case "subd_ext":
                        // Unlike the other amounts, subd_ext is read even when empty, and any
                        // exception from the conversion or assignment is swallowed, which leaves
                        // the column unchanged.
                        temp = xRead.ReadString();
                        try
                        {
                            dr["subd_ext"] = Str2Decimal(temp);
                        }
                        catch
                        {
                        }
                        break;
                    case "valorizace_p":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["valorizace_p"] = Str2Decimal(temp);
                        break;
                    case "valorizace":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString(); dr["valorizace"] = Str2Decimal(temp);
                        break;
                    case "subd_int":
                        // Same handling as subd_ext: any conversion or assignment failure is
                        // ignored.
                        temp = xRead.ReadString();
                        try
                        {
                            dr["subd_int"] = Str2Decimal(temp);
                        }
                        catch
                        {
                        }
                        break;
                    case "objekty":
                        if (xRead.IsEmptyElement) { break; }
                        // NactiObjekty consumes the whole objekty element and returns the k_vety
                        // of the matching r_strom row, or null when no row matches.
                        object k_objekt = NactiObjekty(xRead);
                        if (k_objekt != null)
                        {
                            dr["k_etapa"] = System.Convert.ToInt32(k_objekt);
                        }
                        else
                        {
                            // When the objects cannot be resolved, the invoice code is recorded in
                            // bezFA, but only if it is not already there. Several unresolved items
                            // of one invoice therefore add a single row.
                            if (dsVoleb.Tables["bezFA"].Select("kod_fa = " + kod_faktury.ToString()).Length == 0)
                            {
                                DataRow dr_bez = dsVoleb.Tables["bezFA"].NewRow();
                                dr_bez["kod_fa"] = kod_faktury;
                                dsVoleb.Tables["bezFA"].Rows.Add(dr_bez);
                            }
                        }
                        break;

                    case "Subdodavky_fa":
                        if (!xRead.IsEmptyElement)
                        {
                            // The subcontract rows are linked to k_f_f_p. They get the right
                            // parent only if id_psr of the same item came first; otherwise they
                            // receive 0 or the previous item's key.
                            _import_SubdFA(xRead, k_f_f_p);
                        }
                        break;

                }
            }

            return odpoved;

        }

        /// <summary>
        /// Joins the text of every id_objekt child into one key and looks it up in the seq column
        /// of r_strom.
        /// </summary>
        private object NactiObjekty(XmlTextReader xRead)
        {
            object ret = null;

            int level = xRead.Depth;

            string temp_klic = string.Empty;
            string klic = string.Empty;

            int i_soucet_objektu = 0;
            while (_nactiDalsi(xRead, level))
            {
                // On cancellation this returns DBNull.Value, not null, so the null test in the
                // caller does not treat it as a missing object.
                if (threadBezi == false) { return DBNull.Value; }

                switch (xRead.Name)
                {
                    case "id_objekt":
                        temp_klic = xRead.ReadString();

                        // i_soucet_objektu only marks that the first id has been taken; it never
                        // rises above 1.
                        if (i_soucet_objektu == 0)
                        {
                            klic = temp_klic;
                            i_soucet_objektu++;
                        }
                        else
                        {
                            // The separator is the character ×, so the ids A, B and C give the key
                            // A×B×C.
                            klic = klic + "×" + temp_klic;
                        }
                        break;
                }
            }
            try
            {
                // Single quotes are doubled so the key stays a valid DataTable.Select string
                // literal. With no match, indexing [0] throws, and the catch turns that into null.
                // Without any id_objekt the lookup runs with an empty seq.
                ret = A8_ds.Tables["r_strom"].Select("seq='" + klic.Replace("'", "''") + "'")[0]["k_vety"];
            }
            catch
            {
                ret = null;

            }
            return ret;
        }

        /// <summary>
        /// Builds the same ×-joined key as NactiObjekty but returns it as text without looking it
        /// up. On cancellation it returns an empty string, which is also the result when there are
        /// no id_objekt elements.
        /// </summary>
        private string NactiObjektyAVratKlic(XmlTextReader xRead)
        {
            int level = xRead.Depth;


            string temp_klic = string.Empty;
            string klic = string.Empty;

            int i_soucet_objektu = 0;
            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return string.Empty; }

                switch (xRead.Name)
                {
                    case "id_objekt":
                        temp_klic = xRead.ReadString();

                        if (i_soucet_objektu == 0)
                        {
                            klic = temp_klic;
                            i_soucet_objektu++;
                        }
                        else
                        {
                            klic = klic + "×" + temp_klic;
                        }
                        break;
                }
            }
            return klic;
        }



        /// <summary>
        /// Imports the subcontract entries of one invoice item into f_faktury_subd, linking every
        /// row to kod_polzoky_FA. An id_typ_pkv or id_pkv element starts each row. id_dodavatel and
        /// cena then fill that row.
        /// </summary>
        object _import_SubdFA(XmlTextReader xRead, int kod_polzoky_FA)
        {
            int level = xRead.Depth;
            object odpoved = 0;
            DataRow dr = null;
            string temp;
            string temp_typ = string.Empty;

            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                switch (xRead.Name)
                {
                    case "id_typ_pkv":
                    case "id_pkv":
                        // Both element names start a row, so a row exists even when the type
                        // element is empty.
                        dr = A8_ds.Tables["f_faktury_subd"].NewRow();
                        A8_ds.Tables["f_faktury_subd"].Rows.Add(dr);
                        dr["k_faktura_polozka"] = kod_polzoky_FA;

                        // Same key rule as for items. For example, 4 rows before the add gives 5
                        // after it and a key of -6. The row count is read twice, and both reads
                        // give the same number because nothing is added in between.
                        dr["kod"] = 0 - (A8_ds.Tables["f_faktury_subd"].Rows.Count + 1);
                        dr["kod_novy"] = 0 - (A8_ds.Tables["f_faktury_subd"].Rows.Count + 1);
                        if (xRead.IsEmptyElement) { break; }
                        // The raw type text is kept in temp_typ for the following id_dodavatel. If
                        // the type element is empty, temp_typ still holds the previous row's type.
                        temp = xRead.ReadString(); temp_typ = temp;
                        dr["k_typ_pkv"] = _nullSafe(sls.sl_kv_typy[temp.ToUpper()]);
                        break;


                    case "id_dodavatel":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();

                        object objsubd = null;

                        try
                        {
                            // sl_subd is looked up with the type text as read, while sl_kv_typy
                            // above uses it upper-cased. A failing lookup leaves objsubd null.
                            objsubd = sls.sl_subd[temp_typ];
                        }
                        catch { }
                        if (objsubd != null)
                        {
                            // The unboxing cast requires the stored value to be a byte. Code 3
                            // resolves the supplier through sl_partneri and code 4 through
                            // sl_utvary. Any other code leaves k_dodavatel unset.
                            switch ((byte)objsubd)
                            {
                                case 3:
                                    // The partner code is trimmed before the lookup, but the unit
                                    // code in case 4 is not.
                                    dr["k_dodavatel"] = _nullSafe(sls.sl_partneri[temp.Trim()]);
                                    break;
                                case 4:
                                    dr["k_dodavatel"] = _nullSafe(sls.sl_utvary[temp]);
                                    break;
                            }
                        }

                        break;
                    case "cena":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();
                        // Conversion or assignment failures of cena are swallowed, which leaves
                        // the column unset.
                        try
                        {
                            dr["cena"] = Str2Decimal(temp);
                        }
                        catch { }
                        break;
                }
            }

            return odpoved;
        }

        /// <summary>
        /// Walks the top-level sections of an import document and hands each one to its importer.
        /// k_ref is forwarded to the importers that take it. The result of the last importer that
        /// assigns odpoved is returned.
        /// </summary>
        private object _import_JenSekceUtvary(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = 0;
            // preRead is set before any section is read, so the Realizace branch below takes the
            // preread path unless a section importer called in between resets it.
            preRead = true;
            // With this assignment, kategorieDodatku is imported only when ZBVskupiny is true,
            // unless a section importer changes ImportBezKategDod first.
            ImportBezKategDod = (!modulAspeServer.modulAspeSpravce.ZBVskupiny);

            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                switch (xRead.Name)
                {
                    case "zdroj":
                        if (!xRead.IsEmptyElement)
                        {
                            // The comparison ignores case. ZdrojEstiCon is only ever set to true
                            // here, never cleared.
                            if (xRead.ReadString().ToLower() == "aspeesticon")
                            {
                                ZdrojEstiCon = true;
                            }
                        }

                        break;
                    case "verze":
                        // System.Version throws on text that is not a valid version string, which
                        // ends the whole read with an exception.
                        System.Version ver1 = new System.Version(xRead.ReadString());
                        break;

                    case "KV":
                        odpoved = _importKV(xRead, "KV", 0);
                        break;
                    case "SR":
                        odpoved = _importSR(xRead, "SR", 0);
                        break;
                    case "SuperSR":
                        if (!xRead.IsEmptyElement)
                        {
                            odpoved = importSuperSR(xRead);
                        }

                        break;

                    case "Partneri":
                        if (!xRead.IsEmptyElement)
                        {
                            //VICE
                            A8_ds.Tables["c_partneri"].Columns.Add("vice", typeof(bool));

                            odpoved = _importPartneri(xRead, xRead.Name, k_ref);
                        }
                        break;

                    case "Utvary":
                        if (!xRead.IsEmptyElement)
                        {
                            odpoved = _importUtvary(xRead, xRead.Name, k_ref, DBNull.Value, false, "");
                        }

                        break;

                    case "MerneJednotky":
                        if (!xRead.IsEmptyElement)
                        {
                            odpoved = _importMerneJednotky(xRead, xRead.Name, k_ref);
                        }

                        break;
                    case "SeznamPreruseni":
                        if (!xRead.IsEmptyElement)
                        {
                            odpoved = _importPreruseni(xRead, xRead.Name);
                        }

                        break;
                    case "SeznamKategorii":
                        // Categories are skipped when the element is empty or when
                        // ImportBezZatrideni is set.
                        if (!xRead.IsEmptyElement && !ImportBezZatrideni)
                        {
                            _importKategorie(xRead, xRead.Name, DBNull.Value, "");
                        }
                        break;
                    case "kategorieDodatku":
                        if (!xRead.IsEmptyElement && !ImportBezKategDod && modulAspeServer.modulAspeSpravce.ZBVskupiny)
                        {
                            _importKategorieDodatku(xRead, xRead.Name, k_ref);
                        }

                        break;
                    case "kategorie_poldod":
                        if (!xRead.IsEmptyElement && !ImportBezKategDod2)
                        {
                            _importKategorieDodatku2(xRead, xRead.Name, k_ref);
                        }
                        break;
                    case "skupiny_poldod":
                        if (!xRead.IsEmptyElement && !ImportBezSkupinDod)
                        {
                            _importSkupinDodatku(xRead, xRead.Name, k_ref);
                        }
                        break;

                    case "skupiny_poldodSZ":
                        if (!xRead.IsEmptyElement && !ImportBezSkupinDod)
                        {
                            _importSkupinDodatkuSZ(xRead, xRead.Name, k_ref);
                        }
                        break;

                    case "Monitoring":
                        break;
                    case "Stavba":
                        // Subscribers to OnBeforeStavbaRead run before any of the Stavba content
                        // is read.
                        if (OnBeforeStavbaRead != null) OnBeforeStavbaRead(this);
                        odpoved = _importStavba(xRead, "Stavba", 0, 0);
                        break;
                    case "Realizace":
                        // Realizace is imported only in a full import of buildings, never when
                        // only the category or group additions are being imported.
                        if (!_JenKategDod && !_JenSkupinyDod && ImportStavby)
                        {
                            if (!preRead)
                            {
                                odpoved = _importRealizaci(xRead);
                            }
                            else
                            {
                                odpoved = _importRealizaciPreread(xRead);
                            }
                        }
                        break;
                }
            }

            return odpoved;
        }

        /// <summary>
        /// Imports quantity breakdown periods into r_polozky_kalk_rozpis. Unlike most readers here,
        /// the switch is on typ, the name of the element this call was opened for. A
        /// RozpisMnozPotreby call therefore recurses once per child, passing the child's name, and
        /// each period is handled in its own call.
        /// </summary>
        object _importPRRozpisMnozPotreby(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = null;

            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                // Elements inside a typ that is not listed here are passed over without their text
                // being read.
                switch (typ)
                {

                    case "RozpisMnozPotreby":
                        if (xRead.IsEmptyElement) { break; }
                        odpoved = _importPRRozpisMnozPotreby(xRead, xRead.Name, k_ref);
                        break;
                    case "ObdobiMnozPotreby":
                        switch (xRead.Name)
                        {
                            case "poradi":
                                // poradi starts a new row and stores it in the shared field
                                // dr_r_polozky_kalk_rozpis, so poradi must precede mnozstvi in
                                // every period.
                                dr_r_polozky_kalk_rozpis = A8_ds.Tables["r_polozky_kalk_rozpis"].NewRow();
                                A8_ds.Tables["r_polozky_kalk_rozpis"].Rows.Add(dr_r_polozky_kalk_rozpis);
                                dr_r_polozky_kalk_rozpis["poradi"] = xRead.ReadString();
                                dr_r_polozky_kalk_rozpis["k_polozka_kalk"] = k_ref;

                                break;
                            case "mnozstvi":
                                // The column name comes from the element name, so the element and
                                // the column must share the name mnozstvi.
                                dr_r_polozky_kalk_rozpis[xRead.Name] = Str2Decimal(xRead.ReadString());
                                break;

                            default:
                                // Unknown elements are read and discarded so their text is
                                // consumed.
                                string temps = xRead.ReadString();

                                break;
                        };
                        break;

                }
            }

            return odpoved;
        }
        /// <summary>
        /// Imports the breakdown items of a budget item into r_polozky_kalk, keeping the tree shape
        /// through k_predch. Like the quantity reader, it switches on typ. A Rozpad call recurses
        /// once per child, and each PolozkaRozpadu is read in its own call, so typpkv starts empty
        /// for every item.
        /// </summary>
        object _importPRRozpad(XmlTextReader xRead, string typ, int k_ref, object k_predch)
        {
            int level = xRead.Depth;
            string itemp;
            string typpkv = string.Empty;
            object odpoved = null;
            object t_znacka = null;




            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                switch (typ)
                {
                    case "Rozpad":
                        if (xRead.IsEmptyElement) { break; }
                        // The same k_predch is passed on, so sibling items share one parent key.
                        odpoved = _importPRRozpad(xRead, xRead.Name, k_ref, k_predch);

                        break;

                    case "PolozkaRozpadu":
                        switch (xRead.Name)
                        {
                            case "id_polozka":
                                // The id text is kept in t_znacka and copied into znacka below.
                                t_znacka = xRead.ReadString();
                                dr_r_polozky_kalk = A8_ds.Tables["r_polozky_kalk"].NewRow();
                                A8_ds.Tables["r_polozky_kalk"].Rows.Add(dr_r_polozky_kalk);
                                // The shared counter is decremented before use. For example, if it
                                // holds -5, this row gets -6, and the next row created anywhere
                                // gets -7.
                                kod_r_polozky_kalk--;
                                int k_r_polozky_kalk = kod_r_polozky_kalk;
                                dr_r_polozky_kalk["kod_novy"] = dr_r_polozky_kalk["kod"] = k_r_polozky_kalk;
                                dr_r_polozky_kalk["k_predch"] = k_predch;
                                dr_r_polozky_kalk["znacka"] = t_znacka.ToString();

                                // Every row in the tree, nested or not, gets the same k_ref as
                                // k_polozka. procento always starts at 0.
                                dr_r_polozky_kalk["k_polozka"] = k_ref;
                                dr_r_polozky_kalk["procento"] = 0d;


                                break;
                            case "vymera":
                            case "vymera_faktor":
                                if (xRead.IsEmptyElement) { break; }
                                itemp = xRead.ReadString();

                                // The column written is chosen by the element name, so vymera and
                                // vymera_faktor must exist as columns.
                                dr_r_polozky_kalk[xRead.Name] = KontrolujAPrevedVV(itemp);

                                break;
                            case "varianta":
                            case "nazev":
                            case "typ_dodavatele":
                            case "mnozstvi_dny":

                                // These text values are written even when the element is empty.
                                dr_r_polozky_kalk[xRead.Name] = xRead.ReadString();
                                break;
                            case "dz":
                                if (xRead.IsEmptyElement) { break; }
                                dr_r_polozky_kalk[xRead.Name] = xRead.ReadString();
                                break;
                            case "jc":
                            case "jhm1":
                            case "jhm2":
                            case "norma":
                            case "faktor":
                            case "mnozstvi":

                                // These amounts go through Str2Decimal without an empty check,
                                // unlike dz above.
                                dr_r_polozky_kalk[xRead.Name] = Str2Decimal(xRead.ReadString());
                                break;
                            case "typ_vykon":

                                dr_r_polozky_kalk[xRead.Name] = xRead.ReadString();
                                break;
                            case "zahajeni":
                            case "dokonceni":

                                // The dates are read only to consume them. znacka was already
                                // copied, so overwriting t_znacka does not change the row.
                                t_znacka = xRead.ReadString();
                                break;
                            case "id_PKV":

                                // typpkv is kept for id_dodavatel, which therefore must follow
                                // id_PKV within the item to be resolved by supplier type.
                                typpkv = xRead.ReadString();
                                if (typpkv.Length > 0)
                                {

                                    var okv = sls.sl_kv_typy[typpkv.ToUpper()];
                                    if (okv != null)
                                    {
                                        dr_r_polozky_kalk["k_typ_pkv"] = okv;
                                    }
                                    else
                                    {
                                        // When the type is not in sl_kv_typy, the type is looked
                                        // up among unassigned codes flagged kv = true, and the
                                        // first match's novy_kod is used; without a match the
                                        // column is set to DBNull. An empty id_PKV leaves the
                                        // column untouched.
                                        var r = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = true", typpkv.Replace("'", "''")));
                                        if (r.Length > 0)
                                        {
                                            dr_r_polozky_kalk["k_typ_pkv"] = r[0]["novy_kod"];
                                        }
                                        else
                                        {
                                            dr_r_polozky_kalk["k_typ_pkv"] = DBNull.Value;
                                        }
                                    }


                                }

                                break;
                            case "id_kategorie":

                                itemp = xRead.ReadString();
                                if (itemp.Length > 0) { dr_r_polozky_kalk["k_kategorie"] = _nullSafe(sls.sl_kategorie[itemp]); }
                                break;
                            case "id_mj":

                                itemp = xRead.ReadString();
                                if (itemp.Length > 0) { dr_r_polozky_kalk["k_mj"] = _nullSafe(sls.sl_mj[itemp.ToLower()]); }
                                break;
                            case "id_dodavatel":
                                itemp = xRead.ReadString();
                                // The first assignment comes from the sl_mj lookup. When a type is
                                // known from id_PKV, the block below overwrites it.
                                if (itemp.Length > 0) { dr_r_polozky_kalk["k_dodavatel"] = _nullSafe(sls.sl_mj[itemp]); }

                                // The non-short-circuit & evaluates both length tests, which has
                                // no side effect here.
                                if (itemp.Length > 0 & typpkv.Length > 0)
                                {
                                    var o = sls.sl_subd[typpkv];
                                    if (o != null)
                                    {
                                        // Code 3 and any code other than 4 resolve the supplier
                                        // through sl_partneri using trimmed text; code 4 uses
                                        // sl_utvary. When the type is missing from sl_subd,
                                        // sl_partneri is used as well. The cast requires a boxed
                                        // byte.
                                        switch ((byte)o)
                                        {
                                            case 3:
                                                dr_r_polozky_kalk["k_dodavatel"] = _nullSafe(sls.sl_partneri[itemp.Trim()]);
                                                break;
                                            case 4:
                                                dr_r_polozky_kalk["k_dodavatel"] = _nullSafe(sls.sl_utvary[itemp]);
                                                break;
                                            default:
                                                dr_r_polozky_kalk["k_dodavatel"] = _nullSafe(sls.sl_partneri[itemp.Trim()]);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        dr_r_polozky_kalk["k_dodavatel"] = _nullSafe(sls.sl_partneri[itemp.Trim()]);
                                    }
                                }

                                break;
                            case "RozpisMnozPotreby":

                                if (xRead.IsEmptyElement) { break; }
                                // k_ref is passed on unchanged, so the period rows get the same
                                // value this method stores in k_polozka.
                                odpoved = _importPRRozpisMnozPotreby(xRead, xRead.Name, k_ref);

                                break;
                            case "Rozpad":
                                if (xRead.IsEmptyElement) { break; }
                                // The counter's current value, which is the key of the most
                                // recently created r_polozky_kalk row, becomes the parent key of
                                // the nested items. Continuing the example, nested items get
                                // k_predch -6 and keys -7, -8 and so on.
                                odpoved = _importPRRozpad(xRead, xRead.Name, k_ref, kod_r_polozky_kalk);
                                break;

                            default:
                                // Unrecognised elements are read only to move past their text.
                                itemp = xRead.ReadString();
                                break;
                        };
                        break;
                }
            }

            return odpoved;
        }

        /// <summary>
        /// Imports the category quantities of a supplement item. Each kategDod element starts a row
        /// in r_polozky_dod_kateg_dod, and hodnota_kategDod sets its quantity.
        /// </summary>
        object _importKategoriPolDod(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = null;


            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                string temp;
                switch (xRead.Name)
                {
                    case "kategDod":



                        temp = xRead.ReadString();
                        // The shared counter is decremented first. For example, -3 becomes -4, and
                        // that value is used for both kod and kod_novy.
                        k_r_polozky_dod_kateg--;
                        dr_r_polozky_dod_kateg = A8_ds.Tables["r_polozky_dod_kateg_dod"].NewRow();
                        dr_r_polozky_dod_kateg["kod"] = k_r_polozky_dod_kateg;
                        dr_r_polozky_dod_kateg["kod_novy"] = k_r_polozky_dod_kateg;
                        // The parent comes from the shared field k_r_polozky_dod, so these rows
                        // attach to whichever supplement item was read last, not to k_ref.
                        dr_r_polozky_dod_kateg["k_polozka_dod"] = k_r_polozky_dod;
                        // An unknown category code leaves k_kateg_dod unset, but the row is still
                        // added.
                        object objv = sls.sl_kategDOd2[temp];
                        if (objv != null)
                        {
                            dr_r_polozky_dod_kateg["k_kateg_dod"] = objv;
                        }
                        A8_ds.Tables["r_polozky_dod_kateg_dod"].Rows.Add(dr_r_polozky_dod_kateg);
                        break;


                    case "hodnota_kategDod":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();
                        // The quantity goes into the most recently added category row, so it must
                        // follow its kategDod.
                        dr_r_polozky_dod_kateg["mnozstvi"] = Str2Decimal(temp);
                        break;






                    default:
                        temp = xRead.ReadString();
                        break;
                }
            }

            return odpoved;
        }
        /// <summary>
        /// Imports the group quantities of a supplement item into r_polozky_dod_skupiny_dod,
        /// recursing into nested skupina_poldod elements. Link elements are passed to
        /// _importSkupinyPolDod_vazba.
        /// </summary>
        object _importSkupinyPolDod(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = null;




            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                string temp;
                switch (xRead.Name)
                {
                    case "skupina_poldod":
                        if (xRead.IsEmptyElement) { break; }
                        odpoved = _importSkupinyPolDod(xRead, xRead.Name, k_ref);
                        break;
                    case "skupinaDod":
                        temp = xRead.ReadString();
                        // Same scheme as the categories: the counter is decremented first and
                        // reused for both keys, and the parent comes from k_r_polozky_dod.
                        k_r_polozky_dod_skupiny--;
                        dr_r_polozky_dod_skupiny = A8_ds.Tables["r_polozky_dod_skupiny_dod"].NewRow();
                        dr_r_polozky_dod_skupiny["kod"] = k_r_polozky_dod_skupiny;
                        dr_r_polozky_dod_skupiny["kod_novy"] = k_r_polozky_dod_skupiny;
                        dr_r_polozky_dod_skupiny["k_polozka_dod"] = k_r_polozky_dod;
                        // An unknown group code leaves k_skupina_dod unset; the row is added
                        // regardless.
                        object objv = sls.sl_skupinyDod[temp];
                        if (objv != null)
                        {
                            dr_r_polozky_dod_skupiny["k_skupina_dod"] = objv;
                        }
                        A8_ds.Tables["r_polozky_dod_skupiny_dod"].Rows.Add(dr_r_polozky_dod_skupiny);
                        break;

                    case "hodnota_skupinaDod":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();
                        dr_r_polozky_dod_skupiny["mnozstvi"] = Str2Decimal(temp);
                        break;
                    // The links are attached to k_r_polozky_dod_skupiny, the last group row
                    // created, so vazby_skupina_pd must follow its skupinaDod.
                    case "vazby_skupina_pd":
                        if (xRead.IsEmptyElement) { break; }
                        _importSkupinyPolDod_vazba(xRead, xRead.Name, k_ref);
                        break;
                    default:
                        temp = xRead.ReadString();
                        break;
                }
            }

            return odpoved;
        }
        /// <summary>
        /// Imports the links of a group row into r_polozky_dod_skupiny_dod_vazba, recursing into
        /// each vazba_skupina_pd element. Within each link, hodnota_sk_pd_vazba starts the row and
        /// the other elements fill it.
        /// </summary>
        object _importSkupinyPolDod_vazba(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = null;




            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                string temp;
                switch (xRead.Name)
                {
                    case "vazba_skupina_pd":
                        if (xRead.IsEmptyElement) { break; }
                        odpoved = _importSkupinyPolDod_vazba(xRead, xRead.Name, k_ref);
                        break;
                    case "hodnota_sk_pd_vazba":
                        // The value is read even when the element is empty, and a new link row is
                        // created every time this element appears.
                        temp = xRead.ReadString();
                        k_r_polozky_dod_skupiny_vazba--;
                        dr_r_polozky_dod_skupiny_vazba = A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].NewRow();
                        dr_r_polozky_dod_skupiny_vazba["kod"] = k_r_polozky_dod_skupiny_vazba;
                        dr_r_polozky_dod_skupiny_vazba["kod_novy"] = k_r_polozky_dod_skupiny_vazba;
                        // The parent is the current value of k_r_polozky_dod_skupiny, which is the
                        // key of the group row created most recently.
                        dr_r_polozky_dod_skupiny_vazba["k_polozka_dod_skupiny_dod_viceprace"] = k_r_polozky_dod_skupiny;


                        dr_r_polozky_dod_skupiny_vazba["mnozstvi_viceprace"] = Str2Decimal(temp);

                        // The row is added right away, so later elements update it in place
                        // through dr_r_polozky_dod_skupiny_vazba.
                        A8_ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Rows.Add(dr_r_polozky_dod_skupiny_vazba);
                        break;
                    case "id_stavdil":
                        if (xRead.IsEmptyElement) { break; }
                        // The stavdil and item ids are stored as the raw text, without a lookup.
                        dr_r_polozky_dod_skupiny_vazba["id_stavdil"] = xRead.ReadString();
                        break;
                    case "id_polozka":
                        if (xRead.IsEmptyElement) { break; }
                        dr_r_polozky_dod_skupiny_vazba["id_polozka"] = xRead.ReadString();
                        break;
                    case "hodnota_sk_pd_vazba_mene":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();
                        // The reduced quantity goes into the row started by the last
                        // hodnota_sk_pd_vazba, so that element must come first in each link.
                        dr_r_polozky_dod_skupiny_vazba["mnozstvi_meneprace"] = Str2Decimal(temp);
                        break;
                    default:
                        temp = xRead.ReadString();
                        break;
                }
            }

            return odpoved;
        }

        /// <summary>
        /// Imports the SZ variant of the supplement group quantities into
        /// r_polozky_dod_skupiny_dod_SZ using sl_skupinyDodSZ. It mirrors _importSkupinyPolDod but
        /// has no link elements.
        /// </summary>
        object _importSkupinyPolDodSZ(XmlTextReader xRead, string typ, int k_ref)
        {
            int level = xRead.Depth;
            object odpoved = null;




            while (_nactiDalsi(xRead, level))
            {
                if (threadBezi == false) { return DBNull.Value; }
                string temp;
                switch (xRead.Name)
                {
                    case "skupina_poldodSZ":
                        if (xRead.IsEmptyElement) { break; }
                        // Nested groups recurse with the same k_ref. k_ref is not used in the
                        // rows, because their parent comes from k_r_polozky_dod.
                        odpoved = _importSkupinyPolDodSZ(xRead, xRead.Name, k_ref);
                        break;
                    case "skupinaDod":
                        temp = xRead.ReadString();
                        // The SZ counter is decremented first and used for both keys. For example,
                        // -1 becomes -2.
                        k_r_polozky_dod_skupiny_SZ--;
                        dr_r_polozky_dod_skupiny_SZ = A8_ds.Tables["r_polozky_dod_skupiny_dod_SZ"].NewRow();
                        dr_r_polozky_dod_skupiny_SZ["kod"] = k_r_polozky_dod_skupiny_SZ;
                        dr_r_polozky_dod_skupiny_SZ["kod_novy"] = k_r_polozky_dod_skupiny_SZ;
                        dr_r_polozky_dod_skupiny_SZ["k_polozka_dod"] = k_r_polozky_dod;
                        object objv = sls.sl_skupinyDodSZ[temp];
                        if (objv != null)
                        {
                            dr_r_polozky_dod_skupiny_SZ["k_skupina_dod"] = objv;
                        }
                        A8_ds.Tables["r_polozky_dod_skupiny_dod_SZ"].Rows.Add(dr_r_polozky_dod_skupiny_SZ);
                        break;

                    case "hodnota_skupinaDod":
                        if (xRead.IsEmptyElement) { break; }
                        temp = xRead.ReadString();
                        // The quantity goes into the SZ row created by the latest skupinaDod, so
                        // that element must come first.
                        dr_r_polozky_dod_skupiny_SZ["mnozstvi"] = Str2Decimal(temp);
                        break;
                    default:
                        // Unrecognised elements are read only so their text is consumed.
                        temp = xRead.ReadString();
                        break;
                }
            }

            return odpoved;
        }
    }
}

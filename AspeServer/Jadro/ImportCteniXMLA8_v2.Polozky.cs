/*
 * Reads budget items from an XmlTextReader into rows of the A8_ds DataSet, filling one r_polozky
 * DataRow per polozka element as its child elements arrive. _importPR calls itself for the
 * container elements "polozky" and "NavaznePolozky", so every polozka child gets its own call with
 * fresh locals. Scalar children fill dr_r_polozky, and nested sections go to other _import*
 * readers. Whether an item is kept is settled only when id_dodatek is read, so the fields it
 * depends on must come before it. Helpers turn MMR measurement lists and free-text measurements
 * into a <vv> string and read per-item share and drawing rows under negative temporary keys; every
 * _nactiDalsi loop returns DBNull.Value once threadBezi is cleared.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using System.Windows;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using AspeServer;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// V TETO DLL je metoda importu sestav (stavby i zakazky)
    /// Kazda metoda ma tento prefix: __nazev_metody
    /// </summary>
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Reads the children of the current element. typ is the name of the element this call was
        /// made for, not the node under the reader. k_ref is the key that nested sections attach
        /// to. rs_k_predch is the tree node new items hang from. seq is the hierarchy prefix of the
        /// enclosing item, or empty at top level. Returns the value of the last nested reader that
        /// set ret_val, null if none did, or DBNull.Value when threadBezi is cleared.
        /// </summary>
        private Object _importPR(XmlTextReader xRead, String typ, Int32 k_ref, Int32 rs_k_predch, String seq)
        {
            // The depth of the element being read is captured once, so _nactiDalsi can bound the
            // loop relative to it, even across nested reader calls that move the same reader
            // forward.
            int parentDepth = xRead.Depth;
            // Overwritten by each nested reader that returns something, so only the last such
            // result survives to the return at the end.
            Object ret_val = null;
            string sNazev;
            // znacka, pol_dod, pol_hierarchie and importovat are locals, so each polozka handled
            // by its own call starts from these defaults and does not inherit them from a sibling.
            string znacka = string.Empty;
            string pol_dod = string.Empty;
            string pol_hierarchie = string.Empty;
            // Starts true so that, before id_dodatek is read, the nested sections guarded by
            // importovat are still read. id_dodatek sets it again for the item.
            bool importovat = true;
            bool bez_dodatku = false;                // prznak zachovani stavu pred importem, resp. PO importu, pokud poleozka dostala defakt. hodnotu v ramci importu.
            // Set from the mnozstvi element: a DBNull parse result is kept here as 0.
            decimal mnozstvi = 0.0M;
            while (this._nactiDalsi(xRead, parentDepth))
            {
                // Checked on every node, so a cleared flag stops the import in the middle of an
                // item. The partly filled row and the ret_val gathered so far are dropped, and
                // DBNull.Value goes back to the caller.
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                // Chooses how to treat the node under the reader by what kind of element this call
                // was opened for: a container of items, a single item, or anything else.
                switch (typ)
                {
                    // Both container names are handled the same way. Each child element is passed
                    // back into _importPR with its own name as typ, so a polozka child runs the
                    // item branch in a fresh call.
                    case "NavaznePolozky":
                    case "polozky":
                        {
                            // An empty child element has no content to read, so it is passed over
                            // without opening a nested call.
                            if (xRead.IsEmptyElement)
                            {
                                continue;
                            }
                            // k_ref, rs_k_predch and seq are passed on unchanged, so every sibling
                            // item hangs from the same parent tree node and gets the same
                            // hierarchy prefix.
                            ret_val = _importPR(xRead, xRead.Name, k_ref, rs_k_predch, seq);
                            break;
                        }
                    case "polozka":
                        {
                            // Each child element of a polozka either fills a column of
                            // dr_r_polozky or hands its subtree to a nested reader. Names that are
                            // not listed fall to the default case, which only reads their text.
                            switch (xRead.Name)
                            {
                                #region definice radku zaznamu
                                // Starts a new item row. It is filled here and by the later cases,
                                // but it is added to r_polozky only in the id_dodatek case, so an
                                // item without id_dodatek never reaches the table.
                                case "id_polozka":
                                    {
                                        znacka = xRead.ReadString();
                                        // dr_r_polozky is an instance field and not a local. The
                                        // helpers and the later cases of this switch all write to
                                        // whichever row was made here last.
                                        dr_r_polozky = A8_ds.Tables["r_polozky"].NewRow();
                                        // Temporary keys count down from the current k_r_polozky
                                        // field, so each new item gets a fresh negative key: if
                                        // the previous item got -3, this one gets -4. kod and
                                        // kod_novy start equal.
                                        k_r_polozky--;
                                        dr_r_polozky["znacka"] = znacka;
                                        dr_r_polozky["kod"] = k_r_polozky;
                                        dr_r_polozky["kod_novy"] = k_r_polozky;
                                        // Defaults for columns whose elements may be absent or
                                        // only read under a condition, such as typ_skupina and
                                        // prozatimni_cena.
                                        dr_r_polozky["typ_mnozstvi"] = 0;
                                        dr_r_polozky["typ_skupina"] = 0;
                                        dr_r_polozky["dodrzovat_vykon"] = false;
                                        dr_r_polozky["prozatimni_cena"] = 0;

                                        // From here on, nested sections of this item (history,
                                        // breakdown, attributes and so on) attach to the new
                                        // temporary key and not to the key the caller passed in.
                                        k_ref = k_r_polozky;
                                        break;
                                    }
                                // The text is always read, even when ImportovatZapocitatelne is
                                // off, so the reader moves past the value either way.
                                case "zapocitatelne":
                                    {
                                        string value = xRead.ReadString();
                                        if (ImportovatZapocitatelne)
                                        {
                                            // "1" gives true, and any other non-empty text gives
                                            // false. Empty text leaves the column as it was.
                                            if (value != "")
                                            {
                                                if (value == "1")
                                                {
                                                    dr_r_polozky[xRead.Name] = true;
                                                }
                                                else
                                                {
                                                    dr_r_polozky[xRead.Name] = false;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                // Same mapping as the other flags: "1" gives true, any other
                                // non-empty value gives false, and empty text writes nothing.
                                case "SZ_reklamace":
                                    {
                                        string value = xRead.ReadString();
                                        if (value != "")
                                        {
                                            if (value == "1")
                                            {
                                                dr_r_polozky[xRead.Name] = true;
                                            }
                                            else
                                            {
                                                dr_r_polozky[xRead.Name] = false;
                                            }
                                        }
                                        break;
                                    }
                                case "varianta":
                                    {
                                        // Each "^" in the variant text becomes a space before it
                                        // is stored and used in the hierarchy string.
                                        string value = xRead.ReadString().Replace("^", " ");
                                        dr_r_polozky[xRead.Name] = value;
                                        // A top-level item (empty seq) is identified by its znacka
                                        // alone. A nested item is seq, then ×, then znacka, then
                                        // ®, then the variant: seq "A", znacka "B" and variant "1"
                                        // give "A×B®1". This relies on id_polozka having been read
                                        // first, since znacka is set there.
                                        if (seq == string.Empty)
                                        {
                                            pol_hierarchie = znacka;
                                        }
                                        else
                                        {
                                            pol_hierarchie = seq + '×' + znacka + '®' + value;
                                        }
                                        break;
                                    }
                                case "pol_dod":
                                    {
                                        // Kept as raw text and compared with "1" in the id_dodatek
                                        // case, so pol_dod only has an effect when it comes before
                                        // id_dodatek.
                                        pol_dod = xRead.ReadString();
                                        break;
                                    }
                                case "prozatimni_cena":
                                    {
                                        string value = xRead.ReadString();
                                        // "1" and "2" are stored as those numbers. Any other text,
                                        // including empty text, stores 0, the same as the default
                                        // set at id_polozka.
                                        switch (value)
                                        {
                                            case "1":
                                                dr_r_polozky[xRead.Name] = 1;
                                                break;
                                            case "2":
                                                dr_r_polozky[xRead.Name] = 2;
                                                break;
                                            default:
                                                dr_r_polozky[xRead.Name] = 0;
                                                break;
                                        }
                                        break;
                                    }
                                // Settles whether the item is imported and whether it counts as an
                                // addendum item. The options are read with object.Equals(...,
                                // true), so a DBNull or false option counts as off.
                                case "id_dodatek":
                                    {
                                        importovat = true;
                                        // importovat is reset to true before the checks, so each
                                        // item is judged afresh.
                                        string value = xRead.ReadString(); //pokud zaskrtnu import pouze dodatku, a polozka nema dodatky, tak se z poleozky vytvori nedodatkova        
                                        // This branch handles addendum items (pol_dod "1") when
                                        // the bez_dodatku option is off. k_dodatek is looked up in
                                        // sls.sl_dodatky by the element text and passed through
                                        // _nullSafe.
                                        if (!object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], true) && pol_dod == "1")
                                        {
                                            //k tomuto poslednimu podminence
                                            if (!object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], true) && pol_dod == "1")
                                            {
                                                dr_r_polozky["pol_dod"] = true;
                                                dr_r_polozky["k_dodatek"] = _nullSafe(sls.sl_dodatky[value]);
                                            }
                                            // A DBNull k_dodatek means the addendum named in the
                                            // element was not resolved, so the item is normally
                                            // dropped.
                                            if (dr_r_polozky["k_dodatek"] == DBNull.Value)
                                            {
                                                // When sl_dodatky has entries but not this one, the
                                                // drop is logged against the item's hierarchy
                                                // string, with DepthToTab output at the start of the
                                                // text.
                                                if (sls.sl_dodatky.Count > 0)
                                                {
                                                    // vlozit zaznam do logu
                                                    DataRow log_dr = A8_ds.Tables["log"].NewRow();
                                                    log_dr["seq"] = pol_hierarchie;
                                                    log_dr["text"] = string.Format("{0} neimportováno - PR založena dodatkem, který není zvolen nebo uveden", DepthToTab(xRead));
                                                    A8_ds.Tables["log"].Rows.Add(log_dr);
                                                    // netoluj to tahle polozka nepujde proto koncim
                                                    importovat = false;
                                                    dr_r_polozky["pol_dod"] = false;
                                                    dr_r_polozky["k_dodatek"] = DBNull.Value;
                                                }
                                                else
                                                {
                                                    // rozpoznano kerej dodatek je aktivni -> provede se odstraneni zaznamu v r_polozky_dod
                                                    importovat = false;
                                                    dr_r_polozky["pol_dod"] = false;
                                                    dr_r_polozky["k_dodatek"] = DBNull.Value;

                                                    // The filter uses the item's negative temporary key,
                                                    // for example "k_polozka = -4". Only the first
                                                    // matching row is removed.
                                                    if (A8_ds.Tables["r_polozky_dod"].Select("k_polozka = " + dr_r_polozky["kod"]).Length != 0)
                                                    {
                                                        A8_ds.Tables["r_polozky_dod"].Rows.Remove(A8_ds.Tables["r_polozky_dod"].Select("k_polozka = " + dr_r_polozky["kod"])[0]);
                                                    }
                                                }
                                                //netolujto jestli je zaskrtnuto "import jen dodatky"
                                                if (!importovat)
                                                {
                                                    if (object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true))
                                                    {
                                                        //ale pouze dodatky ->hledam, jestli polozka obsahuje dodatek
                                                        if (A8_ds.Tables["r_polozky_dod"].Select(String.Format("k_polozka = {0}", dr_r_polozky["kod"])).Length != 0)
                                                        {
                                                            //mel obsahuje dodatek-> vytvorim "sice" polozku s dodatkem, ktera bude mit zaznamy pouze v tabulce r_polozky_dod
                                                            //kdyz to neudelam, polozka, pokud zaskrtnu jen dodatky, se vytvori kompletne
                                                            //neni to idealni degradace ale fici
                                                            dr_r_polozky["pol_dod"] = true;
                                                            dr_r_polozky["k_dodatek"] = DBNull.Value;
                                                            importovat = true;
                                                        }
                                                    } 
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the bez_dodatku option is on or pol_dod
                                            // is not "1". An addendum item is then dropped, and
                                            // any other item is stored as a plain item with no
                                            // addendum.
                                            if (pol_dod == "1")
                                            {
                                                importovat = false;
                                            }
                                            dr_r_polozky["pol_dod"] = false;
                                            dr_r_polozky["k_dodatek"] = DBNull.Value;
                                        }

                                        // Only kept items are added to r_polozky and linked into
                                        // the tree.
                                        if (importovat)
                                        {
                                            A8_ds.Tables["r_polozky"].Rows.Add(dr_r_polozky);
                                            // rs_kod_predch_pr keeps the node the item was
                                            // attached under. rs_k_predch then becomes the item's
                                            // own node, so VazbyHGM, PopisHGM and NavaznePolozky
                                            // read later in this call hang beneath it. rs_k_predch
                                            // is a parameter, so the caller's siblings are not
                                            // affected.
                                            rs_kod_predch_pr = rs_k_predch;
                                            rs_k_predch = _pridej_odkaz_r_strom(TYP_UZLU.PolozkaRozpoctu, rs_k_predch, k_r_polozky, znacka, pol_hierarchie);
                                        }
                                        else
                                        {
                                            // polozka se neimportuje -> odstranit jeji dodatky z konce tabulky
                                            for (int idx = A8_ds.Tables["r_polozky_dod"].Rows.Count - 1; idx >= 0; idx--)
                                            {
                                                DataRow dodRow = A8_ds.Tables["r_polozky_dod"].Rows[idx];
                                                // Rows already in the Deleted state are skipped,
                                                // because reading their columns would throw.
                                                if (dodRow.RowState == DataRowState.Deleted)
                                                {
                                                    continue;
                                                }
                                                if ((int)dr_r_polozky["kod"] == (int)dodRow["k_polozka"])
                                                {
                                                    dodRow.Delete();
                                                }
                                                else
                                                {
                                                    // AcceptChanges makes the deletions final, taking
                                                    // the deleted rows out of the table, and then the
                                                    // walk ends.
                                                    A8_ds.Tables["r_polozky_dod"].AcceptChanges();
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                // When the bez_dodatku option is on and mnozstvi differs from
                                // mnozstvi_puv, both quantities are reset to mnozstvi_puv. For
                                // example, mnozstvi 120 with mnozstvi_puv 100 gives 100 for both.
                                // bez_dodatku is then set so that pocet_dnu is recomputed. This
                                // needs mnozstvi and mnozstvi_puv to have been read before this
                                // element.
                                case "mnozstvi_prov":
                                    {
                                        if (object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], true) && !object.Equals(dr_r_polozky["mnozstvi"], dr_r_polozky["mnozstvi_puv"]))
                                        {
                                            dr_r_polozky["mnozstvi"] = dr_r_polozky["mnozstvi_prov"] = dr_r_polozky["mnozstvi_puv"];
                                            bez_dodatku = true;
                                        }
                                        else
                                        {
                                            // Zaokrouhli picks the two-argument Str2Decimal, with
                                            // the place count held in pocetMistMnRozp. Otherwise
                                            // the one-argument form is used. The same choice is
                                            // made for mnozstvi and mnozstvi_puv.
                                            if (Zaokrouhli)
                                            {
                                                dr_r_polozky["mnozstvi_prov"] = Str2Decimal(xRead.ReadString(),pocetMistMnRozp);
                                            }
                                            else
                                            {
                                                dr_r_polozky["mnozstvi_prov"] = Str2Decimal(xRead.ReadString());
                                            }
                                            // Cleared here so that, when the option is off or the
                                            // quantities match, pocet_dnu is read from the file.
                                            bez_dodatku = false;
                                        }
                                        break;
                                    }
                                case "mnozstvi_dodatky":
                                    {
                                        //a s tim co je sam pod nim
                                        if (importovat && !xRead.IsEmptyElement)
                                        {
                                            DataRow log_dr = A8_ds.Tables["log"].NewRow();
                                            log_dr["seq"] = pol_hierarchie;
                                            log_dr["text"] = String.Format("{2}[{0}] - {1}", dr_r_polozky["znacka"], dr_r_polozky["nazev"], DepthToTab(xRead));
                                            A8_ds.Tables["log"].Rows.Add(log_dr);
                                            // The addenda are read under the item's own hierarchy
                                            // string and current tree node. This is where
                                            // r_polozky_dod rows can be made before id_dodatek is
                                            // reached, if the element comes earlier.
                                            ret_val = _importPRDodatky(xRead, xRead.Name, k_ref, rs_k_predch, pol_hierarchie);
                                            break;
                                        }
                                        else
                                        {
                                            //kdyz je dodatek, ktery obsahuje zaskrtnout jen dodatky a fici se bo tii neimportuje tak celkem nevadi, ze nevypiseme HL a tak to ani nechat delat nebudu
                                            if (!object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true))
                                            {
                                                //Pokud je zadany handtak se vypise nadpise, ze z nejakeho duvodu se nebudou importovat, pokud ne tka nebudu vypisovat, zatezuju akorat log, kterej je zbytecnej
                                                DataRow log_dr = A8_ds.Tables["log"].NewRow();
                                                log_dr["seq"] = pol_hierarchie;
                                                log_dr["text"] = String.Format("{2}[{0}] - {1}", dr_r_polozky["znacka"], dr_r_polozky["nazev"], DepthToTab(xRead));
                                                A8_ds.Tables["log"].Rows.Add(log_dr);
                                            }
                                        }
                                        break;
                                    }
                                case "nazev":
                                    {
                                        sNazev = xRead.ReadString();
                                        // Line breaks become single spaces. "\r\r\n" is replaced
                                        // first so it gives one space instead of two, then "\r\n",
                                        // then a lone "\n": "a\r\nb" becomes "a b". A lone "\r" is
                                        // left in place.
                                        dr_r_polozky[xRead.Name] = sNazev.Replace("\r\r\n", " ").Replace("\r\n", " ").Replace("\n", " ");
                                        break;
                                    }
                                case "nazev_jazyk":
                                case "por_cislo":
                                case "typ_ciselniku":
                                case "popis":
                                case "popis_jazyk":
                                case "typ_ceny":
                                case "typ_sazby":
                                case "specifikace":
                                case "typ_mnozstvi":
                                case "poznamka":
                                case "skupina_mereni":
                                    {
                                        // Stored as raw text in the column of the same name. The
                                        // DataTable converts the text to each column's type.
                                        dr_r_polozky[xRead.Name] = xRead.ReadString();
                                        break;
                                    }
                                case "typ_skupina":
                                    {
                                        // The value is read only when the order variant row has
                                        // skipa_polozek set as a real boolean true. Otherwise the
                                        // default 0 from id_polozka stays.
                                        if (dr_zakazky_var["skupina_polozek"] is bool && Convert.ToBoolean(dr_zakazky_var["skupina_polozek"]))
                                        {
                                            dr_r_polozky[xRead.Name] = xRead.ReadString();
                                        }

                                        break;
                                    }
                                case "dz":
                                    {
                                        // An empty dz element writes nothing, so the column keeps
                                        // its previous value.
                                        if (xRead.IsEmptyElement == false)
                                        {
                                            dr_r_polozky[xRead.Name] = xRead.ReadString();
                                        }
                                        break;
                                    }
                                case "vymera_produktivita":
                                    {
                                        if (xRead.IsEmptyElement == false)
                                        {
                                            // The text goes through KontrolujAPrevedVV, so
                                            // anything that is not already wrapped in <vv>…</vv>
                                            // is stored wrapped.
                                            string sVypocetVV = xRead.ReadString();
                                            dr_r_polozky[xRead.Name] = KontrolujAPrevedVV(sVypocetVV);
                                        }
                                        break;
                                    }
                                case "vymera":
                                    {
                                        // With ImportMMR, the nested VYMERA list is turned into a
                                        // <vv> string by VratVVMMR. Otherwise the element text is
                                        // normalised as for vymera_produktivita.
                                        if (ImportMMR)
                                        {
                                            dr_r_polozky[xRead.Name] = VratVVMMR(xRead);
                                        }
                                        else
                                        {
                                            if (xRead.IsEmptyElement == false)
                                            {
                                                string sVypocetVV = xRead.ReadString();
                                                dr_r_polozky[xRead.Name] = KontrolujAPrevedVV(sVypocetVV);
                                                break;
                                            }
                                        }

                                        break;
                                    }
                                case "mnozstvi":
                                    {
                                        object TmpInt;
                                        // Same rounding choice as mnozstvi_prov. A DBNull parse
                                        // result is stored as 0, so the column holds a decimal
                                        // afterwards. DodavatelePolRozp and pocet_dnu cast it to
                                        // decimal.
                                        if (Zaokrouhli)
                                        {
                                            TmpInt = Str2Decimal(xRead.ReadString(), pocetMistMnRozp);
                                        }
                                        else
                                        {
                                            TmpInt = Str2Decimal(xRead.ReadString());
                                        }
                                        mnozstvi = (TmpInt == DBNull.Value) ? 0.0M : (decimal)TmpInt;
                                        dr_r_polozky[xRead.Name] = mnozstvi;
                                        break;
                                    }
                                case "mnozstvi_puv":
                                    {

                                        if (Zaokrouhli)
                                        {
                                            dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString(), pocetMistMnRozp);
                                        }
                                        else
                                        {
                                            dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString());
                                        }
                                        break;
                                    }
                                case "jnc":
                                case "joc":
                                case "joc_mena":
                                    {
                                        // Unit prices use the place count in pocetMistOCJOC when
                                        // Zaokrouhli is set.
                                        if (Zaokrouhli)
                                        {
                                            dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString(), pocetMistOCJOC);
                                        }
                                        else
                                        {
                                            dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString());
                                        }
                                        break;
                                    }
                                case "jhm1":
                                case "jhm2":
                                case "produktivita":
                                case "monitoring_ridici_mnozstvi":
                                    {
                                        // These values are always parsed with the one-argument
                                        // Str2Decimal, whatever Zaokrouhli is set to.
                                        dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString());
                                        break;
                                    }
                                case "pocet_dnu":
                                    {
                                        // bez_dodatku is set only in the mnozstvi_prov case, so
                                        // the recomputation happens only when mnozstvi_prov comes
                                        // before pocet_dnu. Otherwise the value is read from the
                                        // file.
                                        if (bez_dodatku)
                                        {
                                            // This recomputes days as quantity divided by
                                            // productivity, so produktivita must already have been
                                            // read. For example, mnozstvi 120 with produktivita 8
                                            // gives 15 days. A missing (DBNull) or zero
                                            // productivity gives 0 days.
                                            if (dr_r_polozky["produktivita"] == DBNull.Value || object.Equals(dr_r_polozky["produktivita"], 0.0M))
                                            {
                                                dr_r_polozky["pocet_dnu"] = 0.0M;
                                            }
                                            else
                                            {
                                                dr_r_polozky["pocet_dnu"] = ((decimal)dr_r_polozky["mnozstvi"]) / (decimal)dr_r_polozky["produktivita"];
                                            }
                                        }
                                        else
                                        {
                                            dr_r_polozky[xRead.Name] = Str2Decimal(xRead.ReadString());
                                        }
                                        break;
                                    }

                                case "fix_cena":
                                    {
                                        // With RemFixCen on, the fixed-price flag is forced to
                                        // false without reading the element's text. Otherwise the
                                        // usual "1"/other/empty mapping applies.
                                        if (RemFixCen)
                                        {
                                            dr_r_polozky[xRead.Name] = false;
                                        }
                                        else
                                        {
                                            string value = xRead.ReadString();
                                            if (value != "")
                                            {
                                                if (value == "1")
                                                {
                                                    dr_r_polozky[xRead.Name] = true;
                                                }
                                                else
                                                {
                                                    dr_r_polozky[xRead.Name] = false;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                case "zahajeni":
                                case "dokonceni":
                                    {
                                        // Both dates go through Str2DateTime into columns of the
                                        // same name.
                                        dr_r_polozky[xRead.Name] = Str2DateTime(xRead.ReadString());
                                        break;
                                    }
                                case "zahajeni_nutne":
                                    {
                                        // The element name and the column name differ here:
                                        // zahajeni_nutne goes into zah_nutne, and dokonceni_nutne
                                        // goes into dok_nutne.
                                        dr_r_polozky["zah_nutne"] = Str2DateTime(xRead.ReadString());
                                        break;
                                    }
                                case "dokonceni_nutne":
                                    {
                                        dr_r_polozky["dok_nutne"] = Str2DateTime(xRead.ReadString());
                                        break;
                                    }
                                case "id_PSR":
                                    {
                                        // Empty text leaves k_typ_sr unchanged. Otherwise the code
                                        // is looked up in sls.sl_sr_typy under its upper-case
                                        // form.
                                        string id_psr = xRead.ReadString();
                                        if (id_psr.Length > 0)
                                        {
                                            object TmpInt = sls.sl_sr_typy[id_psr.ToUpper()];
                                            if (TmpInt != null)
                                            {
                                                dr_r_polozky["k_typ_sr"] = TmpInt;
                                            }
                                            else
                                            {
                                                //pokud neni vubec objekt definovan a kod kv je v polozkovym rozpoctu, neimportuj
                                                DataRow[] rows = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = false", id_psr.Replace("'", "''")));
                                                if (rows.Length> 0)
                                                {
                                                    dr_r_polozky["k_typ_sr"] = rows[0]["novy_kod"];
                                                }
                                                else
                                                {
                                                    dr_r_polozky["k_typ_sr"] = DBNull.Value;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "id_mj":
                                    {
                                        string id_mj = xRead.ReadString();
                                        if (id_mj.Length > 0)
                                        {
                                            // Units are matched under the lower-case form of the
                                            // code. Empty text leaves k_mj unchanged.
                                            dr_r_polozky["k_mj"] = _nullSafe(sls.sl_mj[id_mj.ToLower()]);
                                        }
                                        break;
                                    }
                                case "id_PKV":
                                    {
                                        // Same pattern as id_PSR, using sls.sl_kv_typy, an
                                        // upper-case key and NezaradeneKVaSR rows with kv true.
                                        string id_pkv = xRead.ReadString();
                                        if (id_pkv.Length > 0)
                                        {
                                            object TmpInt = sls.sl_kv_typy[id_pkv.ToUpper()];
                                            if (TmpInt != null)
                                            {
                                                dr_r_polozky["k_typ_pkv"] = TmpInt;
                                            }
                                            else
                                            {
                                                //pokud neni vubec objekt definovan a kod kv je v polozkovym rozpoctu, neimportuj
                                                DataRow[] rows = dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = true", id_pkv.Replace("'", "''")));
                                                if (rows.Length > 0)
                                                {
                                                    dr_r_polozky["k_typ_pkv"] = rows[0]["novy_kod"];
                                                }
                                                else
                                                {
                                                    dr_r_polozky["k_typ_pkv"] = DBNull.Value;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "prebirat_vykon":
                                case "dodrzovat_vykon":
                                case "monitoring_ridici":
                                    {
                                        // "1" gives true, any other non-empty text gives false,
                                        // and empty text leaves the column as set at id_polozka or
                                        // left before.
                                        string value = xRead.ReadString();
                                        if (value != "")
                                        {
                                            if (value == "1")
                                            {
                                                dr_r_polozky[xRead.Name] = true;
                                            }
                                            else
                                            {
                                                dr_r_polozky[xRead.Name] = false;
                                            }
                                        }
                                        break;
                                    }

                                case "monitoring_odkaz":
                                    {
                                        // With the pridat option on, the monitoring link is read
                                        // but its result is thrown away. Otherwise the result is
                                        // stored in k_monitoring_polozka.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            if (object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"], true))
                                            {
                                                _importMonitoringOdkaz(xRead, xRead.Name, k_ref, DBNull.Value);
                                            }
                                            else
                                            {
                                                dr_r_polozky["k_monitoring_polozka"] = _importMonitoringOdkaz(xRead, xRead.Name, k_ref, DBNull.Value);
                                            }
                                        }
                                        break;
                                    }
                                case "aktivita": //taky se nahazuje aktivita pri aktivitach, kdyz jsou zaskrtnute
                                    {
                                        // The activity number is read when preRead or
                                        // ImportAktivit is set and the element has content. The
                                        // text is turned into an Int32 with Convert.ToInt32.
                                        if ((preRead || ImportAktivit) && !xRead.IsEmptyElement) // pokud jde o analyzu vzneseno zda vubec jsou aktivity 
                                        {                    //nebo v normalnim cteni aktivity pro import
                                            object value = xRead.ReadString();
                                            dr_r_polozky["aktivita"] = Convert.ToInt32(value);
                                        }
                                        break;
                                    }
                                #endregion
                                #region definice vnorenych elementu
                                case "VazbyHGM":
                                    {
                                        // Like the nested sections below it, this is read only for
                                        // a kept item with content, so a dropped item's nested
                                        // data is not imported. It gets both the item's own tree
                                        // node and the node the item hangs from.
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            _importVazbyHGM(xRead, xRead.Name, rs_k_predch, rs_kod_predch_pr);
                                        }
                                        break;
                                    }
                                case "PopisHGM":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            _importPopisy(xRead, xRead.Name, k_ref, rs_k_predch, rs_kod_predch_pr);
                                        }
                                        break;
                                    }
                                case "Milniky":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // Milestones attach to the current k_r_strom field,
                                            // not to the tree node held in rs_k_predch.
                                            _importMilniky(xRead, xRead.Name, k_ref, k_r_strom);
                                        }
                                        break;
                                    }
                                case "DodavatelePolRozp":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // Suppliers get the item's quantity cast to decimal,
                                            // so mnozstvi has to have been read earlier in the
                                            // item.
                                            ret_val = _importPRSubd(xRead, xRead.Name, k_ref, (decimal)dr_r_polozky["mnozstvi"]);
                                        }
                                        break;
                                    }
                                case "HistorieCEF":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // Price history is also left out when
                                            // ImportBezHistorieCEF is set.
                                            if (!ImportBezHistorieCEF)
                                            {
                                                ret_val = _importPRHistorieCEF(xRead, xRead.Name, k_ref);
                                            }
                                        }
                                        break;
                                    }
                                /******* v PR je i tato cast s kusovnikem jako stavba ***********/
                                case "Rozpad":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // The breakdown is read with DBNull.Value as its last
                                            // argument.
                                            ret_val = _importPRRozpad(xRead, xRead.Name, k_ref, DBNull.Value);
                                        }
                                        break;
                                    }
                                case "RozpisHodnotPKV": //KV rozpad ma vazbu na polozku, do stavby neni navazane
                                    {
                                        // The PKV value breakdown is read only when _typ_ceny is
                                        // 3.
                                        if (!xRead.IsEmptyElement && importovat && _typ_ceny == 3)
                                        {
                                            ret_val = _importPRRozpis(xRead, xRead.Name, k_ref);
                                        }
                                        break;
                                    }
                                case "PolozkyOdpadu":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            ret_val = _importPolozkyOdpadu(xRead, xRead.Name, k_ref);
                                        }
                                        break;
                                    }
                                case "Atributy_PR":
                                case "ATRIBUTY_PR":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            ret_val = _importPRAtributy(xRead, xRead.Name, k_ref);
                                        }
                                        break;
                                    }
                                case "JRBUKategoriePR":
                                    {
                                        // These JRBU categories are left out when _JenKategDod is
                                        // set.
                                        if (!_JenKategDod && !xRead.IsEmptyElement && importovat)
                                        {
                                            _importJRBU_PR(xRead, xRead.Name, k_ref);
                                        }
                                        break;
                                    }
                                case "RozpisHGM":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            ret_val = _importRozpisCinnosti(xRead, xRead.Name, k_ref);
                                        }
                                        break;
                                    }
                                #endregion
                                case "NavaznePolozky":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // Linked items are read recursively with this item's
                                            // hierarchy string as their prefix and this item's
                                            // tree node as their parent. In the nested call, typ
                                            // is "NavaznePolozky", so each polozka inside gets its
                                            // own call again.
                                            ret_val = _importPR(xRead, xRead.Name, k_ref, rs_k_predch, pol_hierarchie);
                                        }
                                        break;
                                    }
                                /******* v PR je i tato cast s zatridenim jako stavba ***********/
                                case "Zatrideni":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            // Classification is left out when ImportBezZatrideni
                                            // is set.
                                            if (!ImportBezZatrideni)
                                            {
                                                ret_val = _importZatrideni(xRead, xRead.Name, k_ref);
                                            }
                                        }

                                        break;
                                    }
                                case "cerpani_PR":
                                    {
                                        // Drawing data is read only when ImportStavby is set.
                                        // Unlike the sections above, it does not check importovat
                                        // or IsEmptyElement. It uses the k_r_polozky field, which
                                        // is the key of the latest item made.
                                        if (ImportStavby)
                                        {
                                            ret_val = _importCerpaniPR(xRead, k_r_polozky);
                                        }
                                        break;
                                    }
                                case "RozpisProcentoSdruzeni":
                                    {
                                        // Same conditions as cerpani_PR, and the rows are keyed to
                                        // the k_r_polozky field.
                                        if (ImportStavby)
                                        {
                                            ret_val = _importRozpisProcentoSdruzeni(xRead, k_r_polozky);
                                        }
                                        break;
                                    }
                                case "id_no":
                                    {
                                        if (!xRead.IsEmptyElement && importovat)
                                        {
                                            string znackaNO = xRead.ReadString();

                                            DataRow polno = A8_ds.Tables["v_polozky_no"].NewRow();
                                            // The new row's key is minus one more than the current
                                            // row count: with 2 rows it is -3.
                                            polno["kod"] = polno["kod_novy"] = 0 - (A8_ds.Tables["v_polozky_no"].Rows.Count +1);
                                            polno["k_polozka"] = dr_r_polozky["kod"];

                                            // k_no comes from the existing rows whose znacka
                                            // matches. With several matches the last one wins, and
                                            // with none k_no stays unset, but the row is still
                                            // added.
                                            foreach (DataRow item in dsExistujiciNO.Tables[0].Select("znacka='" + znackaNO.Replace("'", "''") + "'"))
                                            {                                                
                                                polno["k_no"] = item["kod"];                                                
                                            }

                                            A8_ds.Tables["v_polozky_no"].Rows.Add(polno);
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        // The text of an element that is not listed is read only
                                        // so the reader moves past it.
                                        string value = xRead.ReadString();
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            // A typ that is neither a container nor polozka has its whole current
                            // subtree skipped.
                            xRead.Skip();
                            break;
                        }
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Returns the &lt;vv&gt; string built from the VYMERA children of a vymera element.
        /// Returns an empty string when the reader is not on a start element or the element is
        /// empty.
        /// </summary>
        private object VratVVMMR(XmlTextReader xRead)
        {
            string wm = string.Empty;
            if (xRead.IsStartElement() && !xRead.IsEmptyElement)
            {
                var vvList = VratVVzXMLMMR(xRead);
                wm = VytvorXMLVystup2(vvList);

            }
            return wm;
        }

        /// <summary>
        /// Collects one VykazVymer per VYMERA element, in document order, copying the attributes by
        /// name. Attributes that are not listed are ignored, and missing ones leave the property at
        /// its default.
        /// </summary>
        private List<VykazVymer> VratVVzXMLMMR(XmlTextReader xRead)
        {
            var returnseznam = new List<VykazVymer>();
            // The loop runs until the end of the vymera element. Each VYMERA carries its data in
            // attributes only.
            int depth = xRead.Depth;
            while (xRead.Read() && xRead.Depth > depth)
            {
                if (xRead.NodeType == XmlNodeType.Element && xRead.Name == "VYMERA")
                {
                    VykazVymer vv = new VykazVymer();
                    // MoveToAttribute leaves the reader on an attribute. The next Read in the
                    // while loop goes on from the element, so this does not break the depth check.
                    for (int i = 0; i < xRead.AttributeCount; i++)
                    {
                        xRead.MoveToAttribute(i);

                        switch (xRead.Name)
                        {
                            case "PoradoveCislo":
                                {
                                    vv.PoradoveCislo = xRead.Value;
                                    break;
                                }
                            case "Typ":
                                {
                                    vv.Typ = xRead.Value;
                                    break;
                                }
                            case "Popis":
                                {
                                    vv.Popis = xRead.Value;
                                    break;
                                }
                            case "Vyraz":
                                {
                                    vv.Vyraz = xRead.Value;
                                    break;
                                }
                            case "Hodnota":
                                {
                                    vv.Hodnota = xRead.Value;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                    }
                    returnseznam.Add(vv);
                }
            }
            return returnseznam;
        }

        /// <summary>
        /// Builds the &lt;vv&gt; string that is stored in vymera. An empty list gives an empty
        /// string. Each record becomes one &lt;r&gt;, and only Typ "N" and "P" put anything in it,
        /// so any other Typ gives an empty &lt;r&gt;&lt;/r&gt;.
        /// </summary>
        private string VytvorXMLVystup2(List<VykazVymer> vvList)
        {
            StringBuilder xw = new StringBuilder();
            {
                if (vvList.Count > 0)
                {
                    xw.Append("<vv>");
                    foreach (VykazVymer rec in vvList)
                    {
                        xw.Append("<r>");
                        // For a "N" record, Popis becomes a <t> with a space after it, and Vyraz
                        // becomes <v> followed by an empty <vy>. Popis "Wall" with Vyraz "2*3"
                        // gives <r><t>Wall </t><v>2*3</v><vy></vy></r>.
                        if (rec.Typ == "N")
                        {
                            if (!string.IsNullOrEmpty(rec.Popis))
                            {
                                xw.Append("<t>");
                                xw.Append(rec.Popis);
                                xw.Append(" </t>");
                            }
                            if (!string.IsNullOrEmpty(rec.Vyraz))
                            {
                                xw.Append("<v>");
                                xw.Append(rec.Vyraz);
                                xw.Append("</v><vy></vy>");
                            }
                        }
                        // For a "P" record, both Popis and Vyraz go out as <t> text elements, each
                        // with a space after it. A record with an empty Popis and an empty Vyraz
                        // gives an empty <r></r>.
                        if (rec.Typ == "P")
                        {
                            if (!string.IsNullOrEmpty(rec.Popis))
                            {
                                xw.Append("<t>");
                                xw.Append(rec.Popis);
                                xw.Append(" </t>");
                            }
                            if (!string.IsNullOrEmpty(rec.Vyraz))
                            {
                                xw.Append("<t>");
                                xw.Append(rec.Vyraz);
                                xw.Append(" </t>");
                            }
                        }
                        xw.Append("</r>");
                    }
                    xw.Append("</vv>");
                }
                return xw.ToString();
            }
        }

        /// <summary>
        /// Fits Comparison&lt;VykazVymer&gt; and orders records by PoradoveCislo read as an
        /// integer, so "2" comes before "10". Null records, or records whose PoradoveCislo is not a
        /// number, come before numeric ones and count as equal to each other.
        /// </summary>
        private static int CompareVV(VykazVymer x, VykazVymer y)
        {
            int hod;
            if ((x == null || !int.TryParse(x.PoradoveCislo, out hod)))
            {
                if ((y == null || !int.TryParse(y.PoradoveCislo, out hod)))
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((y == null || !int.TryParse(y.PoradoveCislo, out hod)))
                {
                    return 1;
                }
                else
                {
                    // Both values parsed in the checks above, so these TryParse calls cannot fail,
                    // and the two numbers are compared.
                    int sx = 0;
                    int.TryParse(x.PoradoveCislo, out sx);
                    int sy = 0;
                    int.TryParse(y.PoradoveCislo, out sy);
                    return sx.CompareTo(sy);
                }
            }
        }

        /// <summary>
        /// Reads share rows for an item into r_polozky_procento_sdruzeni. Each poradiSdruzeni
        /// element starts a new row, and the procento and mnozstvi elements after it fill the
        /// latest row.
        /// </summary>
        private object _importRozpisProcentoSdruzeni(XmlTextReader xRead, int kod_polozky)
        {
            object ret_val = new Object();
            int parentDepth = xRead.Depth;
            DataRow dr = null;
            string value = string.Empty;
            int k_r = 0;
            while (this._nactiDalsi(xRead, parentDepth))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    case "poradiSdruzeni":
                        {
                            value = xRead.ReadString();
                            dr = A8_ds.Tables["r_polozky_procento_sdruzeni"].NewRow();
                            // The key is minus one more than the current row count: with 3 rows it
                            // is -4. kod and kod_novy start equal.
                            k_r = 0 - (A8_ds.Tables["r_polozky_procento_sdruzeni"].Rows.Count + 1);
                            dr["kod"] = k_r;
                            dr["kod_novy"] = k_r;
                            // The row is added to the table before its columns are set. The later
                            // assignments still land in the table, because they change the same
                            // DataRow.
                            A8_ds.Tables["r_polozky_procento_sdruzeni"].Rows.Add(dr);

                            // k_clen gets the element text as read, and k_polozka gets the item
                            // key passed in.
                            dr["k_clen"] = value;
                            dr["k_polozka"] = kod_polozky;
                            break;
                        }
                    case "procento":
                        {
                            value = xRead.ReadString();
                            // Any exception from parsing or assigning stores 0 instead, so a bad
                            // number does not stop the import.
                            try
                            {
                                dr["procento"] = Str2Decimal(value);
                            }
                            catch
                            {
                                dr["procento"] = 0;
                            }
                            break;
                        }
                    case "mnozstvi":
                        {
                            value = xRead.ReadString();
                            try
                            {
                                dr["mnozstvi"] = Str2Decimal(value);
                            }
                            catch
                            {
                                dr["mnozstvi"] = 0;
                            }
                            break;
                        }
                }

            }
            return ret_val;
        }

        /// <summary>
        /// Same as _importRozpisProcentoSdruzeni, but each row also records the addendum row key
        /// passed in as k_r_polozky_dod.
        /// </summary>
        private object _importRozpisProcentoSdruzeniPolDod(XmlTextReader xRead, int kod_polozky, int kod_polozky_dod)
        {
            object ret_val = new Object();
            int parentDepth = xRead.Depth;
            DataRow dr = null;
            string value = string.Empty;
            int k_r = 0;
            while (this._nactiDalsi(xRead, parentDepth))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    case "poradiSdruzeni":
                        {
                            value = xRead.ReadString();
                            dr = A8_ds.Tables["r_polozky_procento_sdruzeni"].NewRow();
                            // Keys count down from the table's row count, so rows for plain items
                            // and addendum items in the same table never share a key.
                            k_r = 0 - (A8_ds.Tables["r_polozky_procento_sdruzeni"].Rows.Count + 1);
                            dr["kod"] = k_r;
                            dr["kod_novy"] = k_r;
                            A8_ds.Tables["r_polozky_procento_sdruzeni"].Rows.Add(dr);

                            dr["k_clen"] = value;
                            dr["k_polozka"] = kod_polozky;
                            dr["k_r_polozky_dod"] = kod_polozky_dod;
                            break;
                        }
                    case "procento":
                        {
                            value = xRead.ReadString();
                            try
                            {
                                dr["procento"] = Str2Decimal(value);
                            }
                            catch
                            {
                                dr["procento"] = 0;
                            }
                            break;
                        }
                    case "mnozstvi":
                        {
                            value = xRead.ReadString();
                            try
                            {
                                dr["mnozstvi"] = Str2Decimal(value);
                            }
                            catch
                            {
                                dr["mnozstvi"] = 0;
                            }
                            break;
                        }
                }

            }
            return ret_val;
        }

        /// <summary>
        /// Reads drawing records of an item into z_polozky. Each id_zp element starts a row tied to
        /// a survey record, and the elements after it fill that row. Supplier data is handed to
        /// _importSubdodavek under the row's key.
        /// </summary>
        private object _importCerpaniPR(XmlTextReader xRead, int kod_polozky)
        {
            object ret_val = new Object();
            int parentDepth = xRead.Depth;
            DataRow dr = null;
            string value = string.Empty;
            int k_r = 0;

            while (this._nactiDalsi(xRead, parentDepth))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    #region definice
                    case "id_zp":
                        {
                            value = xRead.ReadString();
                            dr = A8_ds.Tables["z_polozky"].NewRow();
                            // The key is minus one more than the current row count in z_polozky:
                            // with 0 rows it is -1.
                            k_r = 0 - (A8_ds.Tables["z_polozky"].Rows.Count + 1);
                            dr["kod"] = k_r;
                            dr["kod_novy"] = k_r;
                            A8_ds.Tables["z_polozky"].Rows.Add(dr);

                            // The survey record is found by the ObjektNadZP stage and the text of
                            // id_zp, with single quotes doubled. The first matching row supplies
                            // k_zjist_protokol.
                            DataRow[] rows = A8_ds.Tables["z_zjist_prot"].Select("k_etapa = " + ObjektNadZP + " and znacka = '" + value.Replace("'", "''") + "'");
                            dr["k_zjist_protokol"] = rows[0]["kod"];
                            // docerpani starts false and can only be changed by a KorekceCeny
                            // element that comes after id_zp.
                            dr["docerpani"] = false;
                            dr["k_polozka"] = kod_polozky;
                            break;
                        }
                    case "KorekceCeny":
                        {
                            if (xRead.IsEmptyElement == false)
                            {
                                // Steps onto the element's text node and checks it without regard
                                // to case, so "True" also matches. docerpani then takes the value
                                // of ZdrojEstiCon.
                                xRead.Read();
                                if (xRead.Value.ToString().ToLower() == "true")
                                {
                                    dr["docerpani"] = ZdrojEstiCon;
                                }
                            }
                            break;
                        }
                    case "mnozstvi":
                        {
                            value = xRead.ReadString();
                            try
                            {
                                // Drawn and done quantities use the place count in pocetMistMnCerp
                                // when Zaokrouhli is set. A parse exception stores 0.
                                if (Zaokrouhli)
                                {
                                    dr["mnozstvi"] = Str2Decimal(value, pocetMistMnCerp);
                                }
                                else
                                {
                                    dr["mnozstvi"] = Str2Decimal(value);
                                }
                            }
                            catch
                            {
                                dr["mnozstvi"] = 0;
                            }
                            break;
                        }

                    case "provedeno":
                        {
                            value = xRead.ReadString();
                            try
                            {
                                if (Zaokrouhli)
                                {
                                    dr["provedeno"] = Str2Decimal(value, pocetMistMnCerp);
                                }
                                else
                                {
                                    dr["provedeno"] = Str2Decimal(value);
                                }

                            }
                            catch
                            {
                                dr["provedeno"] = 0;
                            }
                            break;
                        }
                    case "typ_sazby":
                        {
                            value = xRead.ReadString();
                            // The rate type is turned into an Int32 with Convert.ToInt32.
                            dr["typ_sazby"] = Convert.ToInt32(value);
                            break;
                        }
                    case "vymera":
                        {
                            if (xRead.IsEmptyElement == false)
                            {
                                string sVypocetVV = xRead.ReadString();
                                // Stored after the same <vv> normalisation that KontrolujAPrevedVV
                                // applies to item measurements.
                                dr[xRead.Name] = KontrolujAPrevedVV(sVypocetVV);
                            }
                            break;
                        }
                    case "Dodavatele_cerpani":
                        {
                            // Suppliers of this drawing record are tied to the key of the latest
                            // z_polozky row.
                            _importSubdodavek(xRead, k_r);
                            break;
                        }

                    #endregion
                }

            }
            return ret_val;
        }



        /// <summary>
        /// Returns the measurement text in &lt;vv&gt;…&lt;/vv&gt; form. Empty or whitespace-only
        /// text comes back unchanged. Text that already starts with &lt;vv&gt; and ends with
        /// &lt;/vv&gt; also comes back unchanged.
        /// </summary>
        private String KontrolujAPrevedVV(string vyraz)
        {
            if (vyraz.Trim() != string.Empty)
            {
                if (!(vyraz.StartsWith("<vv>") && vyraz.EndsWith("</vv>")))
                {
                    // spatny_vykaz is set as soon as the raw text is not wrapped, even when only
                    // surrounding whitespace caused it. " <vv>…</vv> " therefore sets the flag and
                    // comes back trimmed.
                    spatny_vykaz = true;
                    vyraz = vyraz.Trim();
                    if (!(vyraz.StartsWith("<vv>") && vyraz.EndsWith("</vv>")))
                    {
                        // Text that is still unwrapped after trimming is wrapped as one text row:
                        // "2*3" becomes <vv><r><t>2*3</t></r></vv>.
                        vyraz = "<vv><r><t>" + vyraz + "</t></r></vv>";
                    }
                }
            }
            return vyraz;
        }
    }
}

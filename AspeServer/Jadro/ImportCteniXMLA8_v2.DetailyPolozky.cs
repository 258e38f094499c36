/*
 * Reads the child elements of one item from an XmlTextReader and turns them into new rows of the
 * A8_ds tables r_polozky_dod, r_polozky_atributy, r_polozky_rozpis, r_kv_hodnoty, r_polozky_odpady
 * and r_polozky_subd, each linked to the owning item through k_polozka = k_ref. Each method
 * handles two levels. With typ set to the container name, it calls itself for every non-empty
 * child and passes that child's name as typ. With typ set to the child name, a switch on the
 * current element fills fields. A record starts at one key element, which creates a row, gives it
 * the next lower value of a per-table counter as kod and kod_novy, and stores it in a shared dr_*
 * field that later sibling elements write into, so element order inside a child matters. File
 * codes are mapped to keys through the lookup tables in sls, and for unmatched value types through
 * the NezaradeneKVaSR table in dsVoleb. Import options decide which elements are skipped, and a
 * false threadBezi stops every loop.
 */
#pragma warning disable CS0168 // Promenna je deklarovana, ale nikdy se nepouziva
#pragma warning disable CS0162 // Je zjisten nedosazitelny kod
#pragma warning disable CS0219 // Promenna je prirazena, ale nikdy se nepouzije

using System;
using System.Data;
using System.Data.OleDb;
using System.Runtime.Remoting;
using AspeShared;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

using System.Windows.Forms;
using AspeServer.Jadro;
using System.Security.Cryptography;
using Aldemex.Dms;
using Aldemex.Dms.Shared;
using Aldemex.Dms.DataLayer;
using System.Linq;
using System.Xml.Serialization;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Entered with typ mnozstvi_dodatky for the container and again with mnozstvi_dodatek for
        /// each child, so each child gets a fresh call in which dodatek starts empty. k_ref is the
        /// owner key written to k_polozka, and seq is the prefix of the log key built below.
        /// </summary>
        Object _importPRDodatky(XmlTextReader xRead, String typ, int k_ref, int rs_k_predch, String seq)
        {
            // The depth on entry is handed to _nactiDalsi on every pass as the limit of this loop.
            int eLevel = xRead.Depth;
            Object result = null;
            String dodatek = string.Empty;
            while (this._nactiDalsi(xRead, eLevel))
            {
                // Returning DBNull.Value on a stop differs from the null returned when the loop
                // ends normally.
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "mnozstvi_dodatky":
                        // An empty container has no children, so no recursive call is made for it.
                        if (!xRead.IsEmptyElement)
                            result = this._importPRDodatky(xRead, xRead.Name, k_ref, rs_k_predch, seq);
                        break;
                    case "mnozstvi_dodatek":
                        switch (xRead.Name)
                        {
                            case "id_dodatek":
                                // id_dodatek starts a new r_polozky_dod row. The counter drops by
                                // one per row, for example from -3 to -4, and checked arithmetic
                                // throws OverflowException rather than wrapping past int.MinValue.
                                dodatek = xRead.ReadString();
                                this.k_r_polozky_dod = checked(this.k_r_polozky_dod - 1);
                                this.dr_r_polozky_dod = this.A8_ds.Tables["r_polozky_dod"].NewRow();
                                this.dr_r_polozky_dod["kod"] = (object)this.k_r_polozky_dod;
                                this.dr_r_polozky_dod["kod_novy"] = (object)this.k_r_polozky_dod;
                                this.dr_r_polozky_dod["k_polozka"] = (object)k_ref;
                                decimal mn;
                                // The row is added to the table only when the id is found in
                                // sl_dodatky. For an unknown id the row stays detached, but later
                                // fields of this element still write into it.
                                object rsDodatek = this.sls.sl_dodatky[(object)dodatek];
                                if (rsDodatek != null)
                                {
                                    this.dr_r_polozky_dod["k_dodatek"] = rsDodatek;
                                    this.A8_ds.Tables["r_polozky_dod"].Rows.Add(this.dr_r_polozky_dod);
                                }
                                k_ref = this.k_r_etapy_var;
                                continue;
                            case "mnozstvi":
                                // The parsed quantity is always stored on the current dod row. The
                                // rest of this branch runs only when bez_dodatku in the first
                                // VolbyImportu row equals false; true, DBNull or any other value
                                // skips it.
                                mn = (decimal)this.Str2Decimal(xRead.ReadString());
                                this.dr_r_polozky_dod[xRead.Name] = (object)mn;
                                if (!this.dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"].Equals((object)false))
                                    continue;
                                // For a known id, a log row gets the key seq + "x" + id, so seq 12
                                // and id D1 give 12xD1, and the same key is written to the dod
                                // row's seq column.
                                if (this.sls.sl_dodatky[(object)dodatek] != null)
                                {
                                    DataRow dr_log = this.A8_ds.Tables["log"].NewRow();
                                    object seqText = (object)string.Format("{0}x{1}", (object)seq, (object)dodatek);
                                    dr_log["seq"] = seqText;
                                    this.dr_r_polozky_dod["seq"] = seqText;
                                    // In the format, {2} is the indentation from DepthToTab, {0}
                                    // the id and {1} the quantity already stored on the dod row.
                                    dr_log["text"] = (object)string.Format("{2}" + StringResource.LoadStringCLI("strDodatek") + "{0} " + StringResource.LoadStringCLI("strMnozstvi") + " {1}", (object)dodatek, (object)this.dr_r_polozky_dod["mnozstvi"], (object)this.DepthToTab(xRead));
                                    this.A8_ds.Tables["log"].Rows.Add(dr_log);
                                    continue;
                                }
                                // For an unknown id, the quantity is subtracted from the parent
                                // item's mnozstvi: 10 minus 3 leaves 7, and 10 minus -2 gives 12.
                                // The difference is converted back through ToString and
                                // Str2Decimal.
                                try
                                {
                                    decimal num = Convert.ToDecimal(this.dr_r_polozky["mnozstvi"]);
                                    this.dr_r_polozky["mnozstvi"] = this.Str2Decimal((num - mn).ToString());
                                    // A negative quantity also sets souvislost_s_vicepraci to 1 on
                                    // the dod row, unless ImportBezSkupinDod is set.
                                    if (!this.ImportBezSkupinDod && mn < 0M)
                                        this.dr_r_polozky_dod["souvislost_s_vicepraci"] = (object)1;
                                    continue;
                                }
                                catch
                                {
                                    // Any failure, such as Convert.ToDecimal on a DBNull item
                                    // quantity, leaves the item quantity as it was and moves on.
                                    continue;
                                }
                            case "mnozstvi_prov":
                                // With Zaokrouhli set, the value is parsed to pocetMistMnRozp
                                // decimal places, and the same precision is applied to the
                                // difference below.
                                mn = this.Zaokrouhli ? (decimal)this.Str2Decimal(xRead.ReadString(), this.pocetMistMnRozp) : (decimal)this.Str2Decimal(xRead.ReadString());
                                // This uses the same bez_dodatku gate as mnozstvi. Here, though, a
                                // known id stores the value on the dod row, and an unknown id
                                // takes it off the item's mnozstvi_prov instead.
                                if (!this.dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"].Equals((object)false))
                                    continue;
                                if (this.sls.sl_dodatky[(object)dodatek] == null)
                                {
                                    try
                                    {
                                        decimal num = Convert.ToDecimal(this.dr_r_polozky["mnozstvi_prov"]);
                                        if (this.Zaokrouhli)
                                            this.dr_r_polozky["mnozstvi_prov"] = this.Str2Decimal((num - mn).ToString(), this.pocetMistMnRozp);
                                        else
                                            this.dr_r_polozky["mnozstvi_prov"] = this.Str2Decimal((num - mn).ToString());
                                        continue;
                                    }
                                    catch
                                    {
                                        // A failed conversion keeps the item's mnozstvi_prov
                                        // unchanged.
                                        continue;
                                    }
                                }
                                else
                                {
                                    this.dr_r_polozky_dod[xRead.Name] = (object)mn;
                                    continue;
                                }
                            case "zapocitatelne":
                                string zapocitatelne = xRead.ReadString();
                                // Read only when ImportovatZapocitatelne is set. Empty text leaves
                                // the column untouched, 1 gives true, and any other text gives
                                // false.
                                if (!this.ImportovatZapocitatelne || !(zapocitatelne != ""))
                                    continue;
                                if (zapocitatelne == "1")
                                {
                                    this.dr_r_polozky_dod[xRead.Name] = (object)true;
                                    continue;
                                }
                                this.dr_r_polozky_dod[xRead.Name] = (object)false;
                                continue;
                            case "SZ_reklamace":
                                string reklamace = xRead.ReadString();
                                // Same mapping as zapocitatelne, but with no option gate: empty
                                // text is ignored, 1 gives true, anything else false.
                                if (!(reklamace != ""))
                                    continue;
                                if (reklamace == "1")
                                {
                                    this.dr_r_polozky_dod[xRead.Name] = (object)true;
                                    continue;
                                }
                                this.dr_r_polozky_dod[xRead.Name] = (object)false;
                                continue;
                            case "vymera":
                                if (xRead.IsEmptyElement)
                                    continue;
                                // KontrolujAPrevedVV converts the text before it is stored in
                                // vymera. An empty element leaves the column untouched.
                                string vExpression = xRead.ReadString();
                                this.dr_r_polozky_dod[xRead.Name] = (object)this.KontrolujAPrevedVV(vExpression);
                                continue;
                            case "kategDod":
                                if (this.ImportBezKategDod || xRead.IsEmptyElement)
                                    continue;
                                dodatek = xRead.ReadString();
                                // The code is mapped through sl_kategDOd into
                                // k_torlador_kateg_dod. An unmatched code leaves the column as it
                                // was.
                                object kategDod = this.sls.sl_kategDOd[(object)dodatek];
                                if (kategDod == null)
                                    continue;
                                this.dr_r_polozky_dod["k_torlador_kateg_dod"] = kategDod;
                                continue;
                            case "zatrideni_poldod":
                                // && binds tighter than ||, so this skips when ImportBezKategDod2
                                // is set without _JenKategDod, or when the element is empty.
                                if (this.ImportBezKategDod2 && !this._JenKategDod || xRead.IsEmptyElement)
                                    continue;
                                // The nested reader receives the current k_ref as the owner key.
                                this._importKategoriPolDod(xRead, xRead.Name, k_ref);
                                continue;
                            case "souvislost_s_vicepraci":
                                // Skipped under ImportBezSkupinDod. Otherwise, empty text is
                                // ignored, 1 gives true and other text false.
                                if (this.ImportBezSkupinDod || xRead.IsEmptyElement)
                                    continue;
                                string souvislost = xRead.ReadString();
                                if (!(souvislost != ""))
                                    continue;
                                if (souvislost == "1")
                                {
                                    this.dr_r_polozky_dod[xRead.Name] = (object)true;
                                    continue;
                                }
                                this.dr_r_polozky_dod[xRead.Name] = (object)false;
                                continue;
                            case "skupiny_poldod":
                                // Same precedence as above: skipped when ImportBezSkupinDod is set
                                // without _JenSkupinyDod, or when the element is empty.
                                if (this.ImportBezSkupinDod && !this._JenSkupinyDod || xRead.IsEmptyElement)
                                    continue;
                                this._importSkupinyPolDod(xRead, xRead.Name, k_ref);
                                continue;
                            case "skupiny_poldodSZ":
                                // Same gate as skupiny_poldod, but the children go to
                                // _importSkupinyPolDodSZ.
                                if (this.ImportBezSkupinDod && !this._JenSkupinyDod || xRead.IsEmptyElement)
                                    continue;
                                this._importSkupinyPolDodSZ(xRead, xRead.Name, k_ref);
                                continue;
                            case "hodnota_kategDod":
                                if (this.ImportBezKategDod || xRead.IsEmptyElement)
                                    continue;
                                object hodnotaKategDod = this.Str2Decimal(xRead.ReadString());
                                // Only a value greater than zero is stored. Zero or a negative
                                // value leaves hodnota_torlador_kateg_dod as it was.
                                if (!(Convert.ToDecimal(hodnotaKategDod) > new decimal()))
                                    continue;
                                this.dr_r_polozky_dod["hodnota_torlador_kateg_dod"] = hodnotaKategDod;
                                continue;
                            case "mnozstvi_skup_1":
                                // Uses the same positive-only rule as hodnota_kategDod, here and
                                // for mnozstvi_skup_5 below.
                                if (this.ImportBezKategDod || xRead.IsEmptyElement)
                                    continue;
                                object mnSkup1 = this.Str2Decimal(xRead.ReadString());
                                if (!(Convert.ToDecimal(mnSkup1) > new decimal()))
                                    continue;
                                this.dr_r_polozky_dod["mnozstvi_skup_1"] = mnSkup1;
                                continue;
                            case "mnozstvi_skup_5":
                                if (this.ImportBezKategDod || xRead.IsEmptyElement)
                                    continue;
                                object mnSkup5 = this.Str2Decimal(xRead.ReadString());
                                if (!(Convert.ToDecimal(mnSkup5) > new decimal()))
                                    continue;
                                this.dr_r_polozky_dod["mnozstvi_skup_5"] = mnSkup5;
                                continue;
                            case "RozpisProcentoSdruzeni":
                                // Read only when ImportStavby is set. The current item and dod
                                // counters identify the owner rows, and the nested result becomes
                                // this method's return value unless a later call replaces it.
                                if (!this.ImportStavby)
                                    continue;
                                result = this._importRozpisProcentoSdruzeniPolDod(xRead, this.k_r_polozky, this.k_r_polozky_dod);
                                continue;
                            // Other elements have their text consumed with ReadString.
                            default:
                                dodatek = xRead.ReadString();
                                continue;
                        }
                    // Any other typ ignores the node and lets the loop move on.
                    default:
                        continue;
                }
            }
            // result is null unless a nested call returned a value, and the last such value wins.
            return result;
        }

        /// <summary>
        /// Handles Atributy_PR containers and their Atribut children, accepting both mixed-case and
        /// upper-case element names. Each named attribute becomes an r_polozky_atributy row for
        /// k_ref.
        /// </summary>
        Object _importPRAtributy(XmlTextReader xRead, String typ, int k_ref)
        {
            int depth = xRead.Depth;
            Object result = (Object)null;
            while (this._nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "Atributy_PR":
                    case "ATRIBUTY_PR":
                        if (!xRead.IsEmptyElement)
                        {
                            result = this._importPRAtributy(xRead, xRead.Name, k_ref);
                            continue;
                        }
                        continue;
                    case "Atribut":
                    case "ATRIBUT":
                        switch (xRead.Name)
                        {
                            case "Atribut_hodnota":
                            case "ATRIBUT_HODNOTA":
                                // The value goes to the row made by the latest Atribut_nazev, so
                                // the name must come before the value within an attribute.
                                this.dr_r_polozky_atributy["nazev_hodnoty"] = (object)xRead.ReadString();
                                continue;
                            case "Atribut_nazev":
                            case "ATRIBUT_NAZEV":
                                string nazev = xRead.ReadString();
                                // The counter is used even for an empty name, but only a named
                                // attribute's row is added. An empty name leaves a detached row
                                // that a following value still writes into.
                                this.dr_r_polozky_atributy = this.A8_ds.Tables["r_polozky_atributy"].NewRow();
                                this.k_r_polozky_atributy = checked(this.k_r_polozky_atributy - 1);
                                this.dr_r_polozky_atributy["kod"] = (object)this.k_r_polozky_atributy;
                                this.dr_r_polozky_atributy["kod_novy"] = (object)this.k_r_polozky_atributy;
                                this.dr_r_polozky_atributy["k_polozka"] = (object)k_ref;
                                this.dr_r_polozky_atributy["nazev_atribut"] = (object)nazev;
                                if (nazev.Length <= 0)
                                    continue;
                                this.A8_ds.Tables["r_polozky_atributy"].Rows.Add(this.dr_r_polozky_atributy);
                                continue;
                            default:
                                // Unknown elements have their text consumed so the reader moves
                                // past them.
                                xRead.ReadString();
                                continue;
                        }
                    default:
                        continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Handles RozpisHGM and its HodnotaRozpisHGM children, creating one r_polozky_rozpis row
        /// for k_ref per datum element.
        /// </summary>
        Object _importRozpisCinnosti(XmlTextReader xRead, String typ, int k_ref)
        {
            int depth = xRead.Depth;
            Object result = (Object)null;
            while (this._nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "RozpisHGM":
                        if (!xRead.IsEmptyElement)
                        {
                            result = this._importRozpisCinnosti(xRead, xRead.Name, k_ref);
                            continue;
                        }
                        continue;
                    case "HodnotaRozpisHGM":
                        switch (xRead.Name)
                        {
                            case "cena":
                            case "mnozstvi":
                                // cena and mnozstvi go to the row made by the latest datum, so
                                // datum must come before them.
                                this.dr_r_polozky_rozpis_cinnosti[xRead.Name] = (object)this.Str2Decimal(xRead.ReadString());
                                continue;
                            case "datum":
                                // The row is added to the table before its datum is set.
                                // Str2DateTime converts the text.
                                this.dr_r_polozky_rozpis_cinnosti = this.A8_ds.Tables["r_polozky_rozpis"].NewRow();
                                this.k_r_polozky_rozpis_cinnosti = checked(this.k_r_polozky_rozpis_cinnosti - 1);
                                this.dr_r_polozky_rozpis_cinnosti["kod"] = (object)this.k_r_polozky_rozpis_cinnosti;
                                this.dr_r_polozky_rozpis_cinnosti["kod_novy"] = (object)this.k_r_polozky_rozpis_cinnosti;
                                this.dr_r_polozky_rozpis_cinnosti["k_polozka"] = (object)k_ref;
                                this.A8_ds.Tables["r_polozky_rozpis"].Rows.Add(this.dr_r_polozky_rozpis_cinnosti);
                                this.dr_r_polozky_rozpis_cinnosti[xRead.Name] = (object)this.Str2DateTime(xRead.ReadString());
                                continue;
                            case "keepend":
                                // An empty keepend stores 0. Otherwise Convert.ToInt32 parses the
                                // text and throws FormatException if the text is not an integer.
                                if (xRead.IsEmptyElement)
                                {
                                    this.dr_r_polozky_rozpis_cinnosti[xRead.Name] = (object)0;
                                    continue;
                                }
                                this.dr_r_polozky_rozpis_cinnosti[xRead.Name] = (object)Convert.ToInt32(xRead.ReadString());
                                continue;
                            default:
                                xRead.ReadString();
                                continue;
                        }
                    default:
                        continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Handles RozpisHodnotPKV and its HodnotaPKV children. Each id_PKV adds an r_kv_hodnoty
        /// row for k_ref at once, even when the id is empty.
        /// </summary>
        Object _importPRRozpis(XmlTextReader xRead, String typ, int k_ref)
        {
            int depth = xRead.Depth;
            Object result = (Object)null;
            while (this._nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "RozpisHodnotPKV":
                        if (!xRead.IsEmptyElement)
                        {
                            result = this._importPRRozpis(xRead, xRead.Name, k_ref);
                            continue;
                        }
                        continue;
                    case "HodnotaPKV":
                        switch (xRead.Name)
                        {
                            case "id_PKV":
                                string idPkv = xRead.ReadString();
                                this.dr_r_kv_hodnoty = this.A8_ds.Tables["r_kv_hodnoty"].NewRow();
                                this.A8_ds.Tables["r_kv_hodnoty"].Rows.Add(this.dr_r_kv_hodnoty);
                                this.k_r_kv_hodnoty = checked(this.k_r_kv_hodnoty - 1);
                                this.dr_r_kv_hodnoty["kod"] = (object)this.k_r_kv_hodnoty;
                                this.dr_r_kv_hodnoty["kod_novy"] = (object)this.k_r_kv_hodnoty;
                                this.dr_r_kv_hodnoty["k_polozka"] = (object)k_ref;
                                if (idPkv.Length <= 0)
                                    continue;
                                // The lookup in sl_kv_typy uses the upper-cased id, so abc is
                                // looked up as ABC.
                                object typPkv = this.sls.sl_kv_typy[(object)idPkv.ToUpper()];
                                if (typPkv != null)
                                {
                                    this.dr_r_kv_hodnoty["k_typ_pkv"] = typPkv;
                                    continue;
                                }
                                // As a fallback, the first NezaradeneKVaSR row whose znacka equals
                                // the id as written and whose kv is true supplies novy_kod.
                                // Doubling apostrophes keeps an id like O'K a valid filter literal
                                // ('O''K'). With no match, k_typ_pkv is DBNull.
                                DataRow[] dataRowArray = this.dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = true", (object)idPkv.Replace("'", "''")));
                                if (dataRowArray.Length != 0)
                                {
                                    this.dr_r_kv_hodnoty["k_typ_pkv"] = dataRowArray[0]["novy_kod"];
                                    continue;
                                }
                                this.dr_r_kv_hodnoty["k_typ_pkv"] = DBNull.Value;
                                continue;
                            case "jc":
                                // jc goes to the row created by the latest id_PKV.
                                this.dr_r_kv_hodnoty["jc"] = this.Str2Decimal(xRead.ReadString());
                                continue;
                            default:
                                xRead.ReadString();
                                continue;
                        }
                    default:
                        continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Handles PolozkyOdpadu and its PolozkaOdpadu children, creating one r_polozky_odpady row
        /// for k_ref per id_odpad.
        /// </summary>
        Object _importPolozkyOdpadu(XmlTextReader xRead, String typ, int k_ref)
        {
            int depth = xRead.Depth;
            Object result = (Object)null;
            while (this._nactiDalsi(xRead, depth))
            {
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "PolozkyOdpadu":
                        if (!xRead.IsEmptyElement)
                        {
                            result = this._importPolozkyOdpadu(xRead, xRead.Name, k_ref);
                            continue;
                        }
                        continue;
                    case "PolozkaOdpadu":
                        switch (xRead.Name)
                        {
                            case "id_odpad":
                                string idOdpad = xRead.ReadString();
                                this.dr_r_polozky_odpady = this.A8_ds.Tables["r_polozky_odpady"].NewRow();
                                this.k_r_polozky_odpady = checked(this.k_r_polozky_odpady - 1);
                                this.dr_r_polozky_odpady["kod"] = (object)this.k_r_polozky_odpady;
                                this.dr_r_polozky_odpady["kod_novy"] = (object)this.k_r_polozky_odpady;
                                this.dr_r_polozky_odpady["k_polozka"] = (object)k_ref;
                                // The id is lower-cased before the lookup in sl_odpady and passed
                                // through _nullSafe. A null result keeps the row out of the table,
                                // while later fields still write into it.
                                object odpad = this._nullSafe(this.sls.sl_odpady[(object)idOdpad.ToLower()]);
                                if (odpad == null)
                                    continue;
                                this.dr_r_polozky_odpady["k_odpad"] = odpad;
                                this.A8_ds.Tables["r_polozky_odpady"].Rows.Add(this.dr_r_polozky_odpady);
                                continue;
                            case "jc":
                            case "mnozstvi":
                                // jc and mnozstvi are parsed with Str2Decimal into the row created
                                // by the latest id_odpad.
                                this.dr_r_polozky_odpady[xRead.Name] = (object)this.Str2Decimal(xRead.ReadString());
                                continue;
                            case "vymera":
                                if (xRead.IsEmptyElement)
                                    continue;
                                string vExpression = xRead.ReadString();
                                this.dr_r_polozky_odpady[xRead.Name] = (object)this.KontrolujAPrevedVV(vExpression);
                                continue;
                            default:
                                xRead.ReadString();
                                continue;
                        }
                    default:
                        continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Handles DodavatelePolRozp and its DodavatelPolRozp children, creating one r_polozky_subd
        /// row for k_ref per id_PKV. mn_hlavni is the parent quantity that each row's share is
        /// computed from. idPkv is local to each call, so every child starts with it empty.
        /// </summary>
        Object _importPRSubd(XmlTextReader xRead, String typ, int k_ref, decimal mn_hlavni)
        {
            int eLevel = xRead.Depth;
            Object result = null;
            string hodnota;
            string idPkv = string.Empty;
            while (this._nactiDalsi(xRead, eLevel))
            {
                if (!this.threadBezi)
                    return DBNull.Value;
                switch (typ)
                {
                    case "DodavatelePolRozp":
                        if (!xRead.IsEmptyElement)
                            result = this._importPRSubd(xRead, xRead.Name, k_ref, mn_hlavni);
                        break;
                    case "DodavatelPolRozp":
                        switch (xRead.Name)
                        {
                            case "id_PKV":
                                // The row is added to the table first and filled afterwards.
                                this.dr_r_polozky_subd = this.A8_ds.Tables["r_polozky_subd"].NewRow();
                                this.A8_ds.Tables["r_polozky_subd"].Rows.Add(this.dr_r_polozky_subd);
                                idPkv = xRead.ReadString();
                                this.k_r_polozky_subd = checked(this.k_r_polozky_subd - 1);
                                this.dr_r_polozky_subd["kod"] = (object)this.k_r_polozky_subd;
                                this.dr_r_polozky_subd["kod_novy"] = (object)this.k_r_polozky_subd;
                                this.dr_r_polozky_subd["k_polozka"] = (object)k_ref;
                                // The value type is resolved only for a non-empty id when
                                // _typ_ceny is 2 or 3, following the same sl_kv_typy and
                                // NezaradeneKVaSR path as _importPRRozpis. Otherwise k_typ_pkv is
                                // left as the new row has it.
                                if (idPkv.Length > 0 && (this._typ_ceny == (byte)3 || this._typ_ceny == (byte)2))
                                {
                                    object typPkv = this.sls.sl_kv_typy[(object)idPkv.ToUpper()];
                                    if (typPkv != null)
                                    {
                                        this.dr_r_polozky_subd["k_typ_pkv"] = typPkv;
                                        continue;
                                    }
                                    DataRow[] dataRowArray = this.dsVoleb.Tables["NezaradeneKVaSR"].Select(string.Format("znacka = '{0}' and kv = true", (object)idPkv.Replace("'", "''")));
                                    if (dataRowArray.Length != 0)
                                    {
                                        this.dr_r_polozky_subd["k_typ_pkv"] = dataRowArray[0]["novy_kod"];
                                        continue;
                                    }
                                    this.dr_r_polozky_subd["k_typ_pkv"] = DBNull.Value;
                                    continue;
                                }
                                continue;
                            case "id_dodavatel":
                                hodnota = xRead.ReadString();
                                // Needs both a code and an earlier id_PKV. It fills k_dodavatel
                                // only while that column is still DBNull, so an earlier value
                                // stays.
                                if (hodnota.Length > 0 && idPkv.Length > 0 && this.dr_r_polozky_subd["k_dodavatel"] == DBNull.Value)
                                {
                                    // sl_subd, keyed by the id as written, yields a boxed byte
                                    // that chooses the source: 3 looks up the trimmed code in
                                    // sl_partneri, 4 looks up the code unchanged in sl_utvary, and
                                    // any other value sets nothing. The unboxing cast needs the
                                    // stored object to be a byte.
                                    object jadroDruhStruktury = this.sls.sl_subd[(object)idPkv];
                                    if (jadroDruhStruktury != null)
                                    {
                                        switch ((byte)jadroDruhStruktury)
                                        {
                                            case 3:
                                                this.dr_r_polozky_subd["k_dodavatel"] = this._nullSafe(this.sls.sl_partneri[(object)hodnota.Trim()]);
                                                continue;
                                            case 4:
                                                this.dr_r_polozky_subd["k_dodavatel"] = this._nullSafe(this.sls.sl_utvary[(object)hodnota]);
                                                continue;
                                            default:
                                                continue;
                                        }
                                    }
                                    else
                                        continue;
                                }
                                else
                                    continue;
                            case "dodavatel":
                                if (xRead.IsEmptyElement)
                                    continue;
                                // cestaDodavatele is cleared before _importOdkazDodavatel, and
                                // that shared field is read back after the call returns.
                                this.cestaDodavatele = string.Empty;
                                this._importOdkazDodavatel(xRead);
                                // Unlike id_dodavatel, this branch writes k_dodavatel without
                                // checking for an earlier value, and kind 4 looks up the path in
                                // sl_utvary_cesty.
                                if (this.cestaDodavatele.Length > 0 && idPkv.Length > 0)
                                {
                                    object jadroDruhStruktury = this.sls.sl_subd[(object)idPkv];
                                    if (jadroDruhStruktury != null)
                                    {
                                        switch ((byte)jadroDruhStruktury)
                                        {
                                            case 3:
                                                this.dr_r_polozky_subd["k_dodavatel"] = this._nullSafe(this.sls.sl_partneri[(object)cestaDodavatele.Trim()]);
                                                continue;
                                            case 4:
                                                this.dr_r_polozky_subd["k_dodavatel"] = this._nullSafe(this.sls.sl_utvary_cesty[(object)this.cestaDodavatele]);
                                                continue;
                                            default:
                                                continue;
                                        }
                                    }
                                    else
                                        continue;
                                }
                                else
                                    continue;
                            case "id_kategorie":
                                hodnota = xRead.ReadString();
                                // Empty text leaves k_kategorie unset. Otherwise the sl_kategorie
                                // match, passed through _nullSafe, is stored.
                                if (hodnota.Length <= 0)
                                    continue;
                                this.dr_r_polozky_subd["k_kategorie"] = this._nullSafe(this.sls.sl_kategorie[(object)hodnota]);
                                continue;
                            case "jc":
                            case "procento":
                                // procento must be stored before mnozstvi, which reads it back
                                // from the row.
                                this.dr_r_polozky_subd[xRead.Name] = (object)this.Str2Decimal(xRead.ReadString());
                                continue;
                            case "mnozstvi":
                                // The element's own text is not read; the quantity comes from
                                // mn_hlavni. At exactly 100 percent it is copied unchanged.
                                // Otherwise mn_hlavni × 0.01 × procento is rounded to dr_zakazky's
                                // pocet_des_mnoz_pr places, using Decimal.Round's default to-even
                                // midpoint rule. For example, 10 at 33.333 percent with 2 places
                                // gives 3.33, and 12.5 at 40 gives 5.00. The unboxing casts need
                                // procento to hold a decimal and pocet_des_mnoz_pr to hold a byte.
                                if ((Decimal)this.dr_r_polozky_subd["procento"] == 100M)
                                    this.dr_r_polozky_subd[xRead.Name] = (object)mn_hlavni;
                                else
                                    this.dr_r_polozky_subd[xRead.Name] = (object)Decimal.Round(mn_hlavni * 0.01M * (Decimal)this.dr_r_polozky_subd["procento"], (int)(byte)this.dr_zakazky["pocet_des_mnoz_pr"]);
                                continue;
                            default:
                                // Other elements have their text consumed with ReadString.
                                hodnota = xRead.ReadString();
                                continue;
                        }
                    default:
                        continue;
                }
            }
            return result;
        }
    }
}

/*
 * Reads addenda (Dodatky), additional construction work units (JRBU) with their categories, and
 * construction changes from an XmlTextReader into the DataTables of A8_ds. Each reader walks the
 * children of the current element with _nactiDalsi and the starting depth. An identifier element
 * (id_dodatek, id_jrbu, id_zmena) creates a new row with a decreasing negative key. The following
 * sibling elements fill columns of that row through shared fields such as dr_r_dodatky, so the
 * identifier must come before the other values. Addenda link to JRBU units and construction
 * changes by looking up rows that were already read, so those sections must be imported first.
 * Flags such as preRead, zvoleneObjekty and _kod_var switch between a pre-read pass and a
 * selective import into an existing variant.
 */
using System;
using System.Data;
using System.Xml;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        #region "importDodatky"

        /// <summary>
        /// Provede načtení dodatků ze souboru XML.
        /// </summary>
        /// <param name="xRead">XmlReader, ze kterého se čtou dodatky.</param>
        /// <param name="typ">Název právě zpracovávaného uzlu.</param>
        /// <param name="k_ref">Reference evidenční jednotky dodatků.</param>
        /// <param name="rs_k_predch">Předcházející záznam ve struktuře.</param>
        /// <param name="seq">Sequence, které se importují dodatky.</param>
        /// <returns>DBNull při přerušení vlákna, jinak výsledek vnořeného importu.</returns>
        private object _importDodatky(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch, string seq)
        {
            // The depth of the element being read is the bound for _nactiDalsi, which ends the
            // loop once the reader leaves this element.
            int subD = xRead.Depth;
            object r = null;

            while (_nactiDalsi(xRead, subD))
            {
                // Checked once per child node, so stopping the worker thread ends the import at
                // the next element and returns DBNull instead of a result.
                if (!this.threadBezi)
                {
                    return DBNull.Value;
                }
                switch (typ)
                {
                    // A Dodatky container recurses once for each non-empty child, using the
                    // child's name as typ, so each Dodatek element is read by the "Dodatek"
                    // branch. Only the result of the last recursion is kept in r.
                    case "Dodatky":
                        if (!xRead.IsEmptyElement)
                        {
                            r = _importDodatky(xRead, xRead.Name, k_ref, rs_k_predch, seq);
                        }
                        break;
                    case "Dodatek":
                        switch (xRead.Name)
                        {
                            // The id_dodatek element starts a new addendum. A selection check, row
                            // creation, tree link and protocol back-references all happen here, so
                            // the later field cases need this row to exist first.
                            case "id_dodatek":
                                string kod = xRead.ReadString();

                                // ZDE SE ZKOUŠÍ, ZDA SE MÁ <Dodatek> VYBRAT, POKUD SE NEVYBÍRAJÍ VŠECHNY SE ZVOLENÝM FLAGEM                              
                                if (zvoleneObjekty != null)
                                {
                                    // seq is the path of addendum codes joined with "×". For
                                    // example, an incoming seq "A" with kod "B" gives "A×B", while
                                    // an empty seq gives just "B". Because seq is a parameter, the
                                    // extended path is used for the rest of this Dodatek's
                                    // children.
                                    if (seq == string.Empty)
                                    {
                                        seq = kod;
                                    }
                                    else
                                    {
                                        seq = seq + "×" + kod;
                                    }

                                    // When a selection dictionary exists, only addenda whose full
                                    // path is a key are imported. Without the dictionary, every
                                    // addendum is selected.
                                    if (zvoleneObjekty.ContainsKey(seq))
                                    {
                                        zvolDodatek = true;
                                    }
                                    else
                                    {
                                        zvolDodatek = false;
                                    }
                                }
                                else
                                {
                                    zvolDodatek = true;
                                }
                                // The row is created even for an unselected addendum, so the field
                                // cases below always have a row to write to. It is only added to
                                // the table when it is selected.
                                dr_r_dodatky = this.A8_ds.Tables["r_dodatky"].NewRow();
                                // The counter is decremented before use, so keys run -1, -2, …
                                // from a counter that starts at 0. kod_novy starts equal to kod.
                                k_r_dodatky -= 1;
                                dr_r_dodatky["kod"] = k_r_dodatky;
                                dr_r_dodatky["kod_novy"] = k_r_dodatky;

                                dr_r_dodatky["znacka"] = kod;
                                if (zvolDodatek)
                                {
                                    /////KONTROLA ZDA MÁ SMYSL IMPORT DODATKU
                                    if (_kod_var > 0 && !_JenSkupinyDod)
                                    {
                                        // This applies only when importing into an existing
                                        // variant (_kod_var > 0) and not just groups. It takes the
                                        // first row in the selection data set whose seq matches
                                        // this addendum's path.
                                        var dr = this.dsVoleb.Tables["r_dodatky"].Select("seq='" + _escapujFiltr(seq) + "'")[0];
                                        object kr = dr["kod_r_strom_old"];
                                        // If the stored old tree key is not an int (for example
                                        // DBNull), -1 is sent to the database function instead.
                                        int kod_r_strom_old = kr is int ? Convert.ToInt32(kr) : -1;
                                        var s = System.Convert.ToBoolean(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_MuzuZalozitDodatekImportem(" + kod_r_strom_old + ")"));
                                        // A true result from the scalar function means the
                                        // addendum is skipped. The message is logged, its
                                        // selection row is unmarked, and continue jumps past the
                                        // table insert, tree link, preRead and protocol steps.
                                        if (s == true)
                                        {
                                            logWriter.WriteLine(this.NazevDodatku + " " + dr_r_dodatky["znacka"] + " se neimportuje, je použit na Zjišťovacím protokolu.");
                                            dr["vyber"] = false;
                                            continue;
                                        }
                                    }
                                    // The code is mapped to the new negative key in
                                    // sls.sl_dodatky, so later lookups by code resolve to this
                                    // row.
                                    this.A8_ds.Tables["r_dodatky"].Rows.Add(dr_r_dodatky);
                                    this.sls.sl_dodatky[kod] = dr_r_dodatky["kod"];
                                    // The previous tree node is kept as the predecessor for this
                                    // addendum. rs_k_predch is then replaced by the new tree node,
                                    // which the preRead step writes into the row.
                                    rs_kod_predch_etapy = rs_k_predch;
                                    rs_k_predch = _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU.Dodatek, rs_k_predch, k_r_dodatky, kod, seq);
                                }

                                // In the pre-read pass, the row records its tree node and
                                // predecessor and is marked as selected. This also happens for an
                                // addendum that was not selected, whose row is never added.
                                if (this.preRead)
                                {
                                    dr_r_dodatky["k_r_strom"] = rs_k_predch;
                                    dr_r_dodatky["k_predch_r_strom"] = rs_kod_predch_etapy;
                                    dr_r_dodatky["vyber"] = true;
                                }

                                // Survey protocol rows already loaded with this addendum's code
                                // and path get the new negative key in k_dodatek. Rows in both the
                                // plain table and the sdruzeni table are updated.
                                if (this.ImportStavby)
                                {
                                    DataRow[] parentrows = this.A8_ds.Tables["z_zjist_prot"].Select("id_dodatek='" + _escapujFiltr(kod) + "' and cesta_dodatek = '" + _escapujFiltr(seq) + "'");
                                    if (parentrows.Length > 0)
                                    {
                                        foreach (DataRow cr in parentrows)
                                        {
                                            cr["k_dodatek"] = k_r_dodatky;
                                        }
                                    }
                                    parentrows = this.A8_ds.Tables["z_zjist_prot_sdruzeni"].Select("id_dodatek='" + _escapujFiltr(kod) + "' and cesta_dodatek = '" + _escapujFiltr(seq) + "'");
                                    if (parentrows.Length > 0)
                                    {
                                        foreach (DataRow cr in parentrows)
                                        {
                                            cr["k_dodatek"] = k_r_dodatky;
                                        }
                                    }
                                }

                                break;
                            case "nazev":
                            case "typ_dodatku":
                            case "popis":
                            case "vypracoval":
                            case "nazev_jazyk":
                            case "popis_jazyk":
                            case "zduvodneni":
                            case "popis_zmen":
                            case "za_dodavatele":
                            case "za_projektanta":
                            case "za_dozor":
                            case "za_spravce":
                            case "za_zamestnance_torlador":
                            case "za_inzenyra":
                            case "za_supervizi":
                            case "za_zamestnance_12":
                            case "komentar":
                            case "za_inzenyra_funkce":
                            case "SZ_zhotovitel":
                            case "SZ_dozor":
                            case "SZ_spravce":
                            case "SZ_zastupce":
                            case "SZ_pravnik":
                            case "SZ_odpovedna_osoba":
                            case "SZ_vedouci":
                            case "SZ_reditel":
                            case "SZ_namestek":
                            case "SZ_predbezny_souhlas":
                            case "SZ_iniciator_zmeny":
                            case "typ_SZ_typologie":
                            case "zhotovitel_priloha_7":
                                // The indexer argument xRead.Name is evaluated before ReadString
                                // runs. After ReadString the reader sits on the closing tag, which
                                // has the same name, so the element name still serves as the
                                // column name.
                                dr_r_dodatky[xRead.Name] = xRead.ReadString();
                                break;
                            case "vymera":
                                // An empty vymera element leaves the column unset. Otherwise the
                                // text is checked and converted by KontrolujAPrevedVV.
                                if (xRead.IsEmptyElement) break;
                                string vv = xRead.ReadString();
                                dr_r_dodatky[xRead.Name] = KontrolujAPrevedVV(vv);
                                break;
                            case "mnozstvi_prov":
                            case "mnozstvi":
                                dr_r_dodatky[xRead.Name] = xRead.ReadString();
                                break;
                            case "uzavren":
                                // An empty value leaves the column unset. Only "1" gives true and
                                // any other text gives false, unlike cerpani_rezervy and stav,
                                // which test for "True".
                                string b6 = xRead.ReadString();
                                if (b6 == "")
                                {
                                    continue;
                                }
                                if (b6 == "1")
                                {
                                    dr_r_dodatky[xRead.Name] = true;
                                    break;
                                }
                                dr_r_dodatky[xRead.Name] = false;
                                break;
                            case "zaverecne_zbv":
                                // The value is ignored completely when cerpatZApocitatelneCilVar
                                // is set.
                                if (cerpatZApocitatelneCilVar) continue;
                                string b7 = xRead.ReadString();
                                if (b7 == "")
                                {
                                    continue;
                                }
                                if (b7 == "1")
                                {
                                    dr_r_dodatky[xRead.Name] = true;
                                    // In the pre-read pass, "1" is stored as true without the
                                    // stage check below.
                                    if (preRead) continue;
                                    var dr = this.dsVoleb.Tables["r_dodatky"].Select("seq='" + _escapujFiltr(seq) + "'")[0];
                                    // The check applies only when the selection row is chosen
                                    // (vyber) and not marked for overwrite (prepis). Both are
                                    // compared as trimmed, lower-cased text.
                                    if (dr["vyber"].ToString().Trim().ToLower() == "true" && dr["prepis"].ToString().Trim().ToLower() != "true")
                                    {
                                        // This finds the stage that the addendum belongs to
                                        // through seq_predch, again taking the first match. A
                                        // non-int old key becomes -1.
                                        object kr = this.dsVoleb.Tables["r_etapy_var"].Select("seq = '" + _escapujFiltr(Convert.ToString(dr["seq_predch"])) + "'")[0]["kod_r_strom_old"];
                                        int kod_r_strom_old = kr is int ? Convert.ToInt32(kr) : -1;
                                        // The query counts the addenda already in the database
                                        // under that stage's tree node (the node type the query
                                        // filters on) that have zaverecne_zbv = 1. If any exist,
                                        // the imported flag is reset to false, so a stage ends up
                                        // with no more than one such addendum from this import.
                                        int mp = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(A.kod) as pocet from (select * from r_strom where k_predch = " + kod_r_strom_old + " and k_typ_uzlu = 17) A inner join (select * from r_dodatky where isnull(zaverecne_zbv,0)  = 1) B on A.k_vety = B.kod"));
                                        if (mp > 0)
                                        {
                                            dr_r_dodatky[xRead.Name] = false;
                                        }
                                    }
                                }
                                else
                                {
                                    dr_r_dodatky[xRead.Name] = false;
                                }

                                break;
                            case "cerpani_rezervy":
                                string b8 = xRead.ReadString();
                                if (b8 == "")
                                {
                                    continue;
                                }
                                // Only the exact text "True" gives true. "1" or "true" give false,
                                // and an empty value leaves the column unset.
                                if (b8 == "True")
                                {
                                    dr_r_dodatky[xRead.Name] = true;
                                    break;
                                }
                                dr_r_dodatky[xRead.Name] = false;
                                break;
                            case "dat_vyprac":
                                dr_r_dodatky[xRead.Name] = Str2DateTime(xRead.ReadString());
                                // A missing or unparseable preparation date is replaced by the
                                // current time, so this column is never left as DBNull.
                                if (dr_r_dodatky[xRead.Name] == DBNull.Value)
                                {
                                    dr_r_dodatky[xRead.Name] = DateTime.Now;
                                }
                                break;
                            case "schvaleno":
                            case "datum_neschvaleno":
                            case "SZ_datum_predbezny_souhlas":
                                dr_r_dodatky[xRead.Name] = Str2DateTime(xRead.ReadString());
                                break;
                            case "stav":
                                // Unlike the other flags, an empty stav is explicitly stored as
                                // DBNull rather than left unchanged.
                                string b9 = xRead.ReadString();
                                if (b9 == "")
                                {
                                    dr_r_dodatky[xRead.Name] = DBNull.Value;
                                    break;
                                }
                                if (b9 == "True")
                                {
                                    dr_r_dodatky[xRead.Name] = true;
                                    break;
                                }
                                dr_r_dodatky[xRead.Name] = false;
                                break;
                            case "id_jrbu":
                                // ReadElementString moves past the end tag, which is why the
                                // column name is written literally here instead of taken from
                                // xRead.Name.
                                if (xRead.IsEmptyElement) continue;
                                string sd = xRead.ReadElementString();
                                // The link resolves only against JRBU rows already in A8_ds. When
                                // there is no match, k_dodatek_jrbu stays unset and no error is
                                // raised.
                                DataRow[] drJrbu = A8_ds.Tables["r_dodatky_jrbu"].Select("znacka='" + _escapujFiltr(sd) + "'");
                                if (drJrbu.Length == 0) continue;
                                dr_r_dodatky["k_dodatek_jrbu"] = drJrbu[0]["kod"];
                                break;
                            case "id_zmena_stavby":
                                if (xRead.IsEmptyElement) continue;
                                string sd2 = xRead.ReadElementString();
                                // This works like id_jrbu, but against r_zmeny_stavby. Unknown
                                // change codes leave k_zmena_stavby unset.
                                DataRow[] dr2 = A8_ds.Tables["r_zmeny_stavby"].Select("znacka='" + _escapujFiltr(sd2) + "'");
                                if (dr2.Length == 0) continue;
                                dr_r_dodatky["k_zmena_stavby"] = dr2[0]["kod"];
                                break;
                            case "PopisySkupin":
                                {
                                    // Group descriptions are attached to the current addendum
                                    // through k_r_dodatky, so PopisySkupin must follow id_dodatek.
                                    if (!ImportBezSkupinDod) importSkupinDod(xRead);
                                    break;
                                }
                            default:
                                // Content of any other element is read and discarded. The local
                                // kod is overwritten, but the row's znacka was set earlier.
                                kod = xRead.ReadString();
                                break;
                        }
                        break;
                }
            }
            // r stays null when only "Dodatek" children were read. Otherwise it holds the result
            // of the last nested call.
            return r;
        }

        /// <summary>
        /// Zdvojí apostrofy v hodnotě vkládané do filtru DataTable.Select.
        /// </summary>
        private static string _escapujFiltr(string hodnota)
        {
            // Apostrophes are doubled so a value can sit inside a quoted DataTable.Select literal.
            // For example, O'Neil becomes O''Neil inside 'O''Neil'. Null is passed through.
            return hodnota == null ? null : hodnota.Replace("'", "''");
        }

        /// <summary>
        /// Importuje popisy skupin dodatku.
        /// </summary>
        private void importSkupinDod(XmlTextReader xRead)
        {
            int subD = xRead.Depth;
            while (_nactiDalsi(xRead, subD))
            {
                switch (xRead.Name)
                {
                    case "skupinaDod":
                        // Each skupinaDod element adds a new description row at once and makes it
                        // the current row for the popis elements that follow.
                        this.drPopisSkupinDod = this.A8_ds.Tables["r_dodatky_popis_skupin"].NewRow();
                        this.A8_ds.Tables["r_dodatky_popis_skupin"].Rows.Add(this.drPopisSkupinDod);
                        // The element text is looked up in sls.sl_skupinyDod to get the group key.
                        // _nullSafe handles a text with no mapping.
                        this.drPopisSkupinDod["k_skupina"] = _nullSafe(this.sls.sl_skupinyDod[xRead.ReadString()]);
                        // The row takes the key of the addendum whose id_dodatek was read last,
                        // since k_r_dodatky is shared with _importDodatky.
                        this.drPopisSkupinDod["k_dodatek"] = this.k_r_dodatky;
                        this.drPopisSkupinDod["kod"] = this.kodPopis;
                        this.drPopisSkupinDod["kod_novy"] = this.kodPopis;
                        // Here the key is used first and decremented afterward. Other counters in
                        // this file are decremented first.
                        this.kodPopis -= 1;
                        break;
                    case "popis":
                        // popis fills the row created by the most recent skupinaDod. An empty
                        // element leaves it unset.
                        if (!xRead.IsEmptyElement) this.drPopisSkupinDod["popis"] = xRead.ReadString();
                        break;

                }
            }
        }
        #endregion

        #region "importJRBU"

        /// <summary>
        /// Provede načtení kategorií dodatečných jednotek rozpracovanosti stavby.
        /// </summary>
        /// <param name="xRead">XmlReader prvků, u nichž volajícíobjekt skončil čtení a přenechal řízení na rozhraní tomuto objektu.</param>
        private void _importJRBUKategorie(XmlTextReader xRead)
        {
            int subD = xRead.Depth;
            while (_nactiDalsi(xRead, subD))
            {
                // During the pre-read pass, or when _JenKategDod is set, every child is skipped
                // and no category rows are created.
                if (this.preRead == true || this._JenKategDod == true) continue;
                switch (xRead.Name)
                {
                    case "id_jrbu":
                        // The negative key is decremented before use. The row is added to r_jrbu
                        // immediately, and the fields that follow are written into it through the
                        // shared field.
                        this.k_jrbuK = this.k_jrbuK - 1;
                        this.dr_r_dodatky_jrbuKat = this.A8_ds.Tables["r_jrbu"].NewRow();
                        this.A8_ds.Tables["r_jrbu"].Rows.Add(this.dr_r_dodatky_jrbuKat);
                        if (!xRead.IsEmptyElement) this.dr_r_dodatky_jrbuKat["znacka"] = xRead.ReadString();
                        this.dr_r_dodatky_jrbuKat["kod"] = this.k_jrbuK;
                        this.dr_r_dodatky_jrbuKat["kod_novy"] = this.k_jrbuK;
                        // k_varianta is always -1 here, whatever the variant being imported.
                        this.dr_r_dodatky_jrbuKat["k_varianta"] = -1;
                        break;
                    case "nazev":
                    case "popis":
                    case "vypracoval":
                    case "nazev_jazyk":
                    case "popis_jazyk":
                        if (xRead.IsEmptyElement) continue;
                        this.dr_r_dodatky_jrbuKat[xRead.Name] = xRead.ReadString();
                        break;
                    case "uzavren":
                        string b6 = xRead.ReadString();
                        if (b6 == "")
                        {
                            continue;
                        }
                        // As with addenda, an empty value leaves the column unset, "1" gives true
                        // and anything else gives false.
                        if (b6 == "1")
                        {
                            dr_r_dodatky_jrbuKat[xRead.Name] = true;
                            break;
                        }
                        this.dr_r_dodatky_jrbuKat[xRead.Name] = false;
                        break;
                    case "dat_vyprac":
                    case "schvaleno":
                        // Dates are parsed only for non-empty elements. An empty element leaves
                        // the column unset.
                        if (!xRead.IsEmptyElement)
                            this.dr_r_dodatky_jrbuKat[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                }
            }
        }

        /// <summary>
        /// Provede načtení dodatečných jednotek rozpracovanosti stavby.
        /// </summary>
        /// <param name="xRead">XmlReader prvků, u nichž volajícíobjekt skončil čtení a přenechal řízení na rozhraní tomuto objektu.</param>
        private void _importJRBU(XmlTextReader xRead)
        {
            int subD = xRead.Depth;
            while (_nactiDalsi(xRead, subD))
            {
                // When _JenKategDod is set, the JRBU units are skipped entirely.
                if (this._JenKategDod == true) continue;
                switch (xRead.Name)
                {
                    case "id_jrbu":
                        bool zvoleno = false;
                        this.k_jrbu = this.k_jrbu - 1;
                        this.dr_r_dodatky_jrbu = this.A8_ds.Tables["r_dodatky_jrbu"].NewRow();
                        // ReadElementString consumes the whole element. The code becomes znacka
                        // and is the key checked against zvoleneJRBU.
                        this.dr_r_dodatky_jrbu["znacka"] = xRead.ReadElementString();
                        // With no selection dictionary, every unit is imported. With one, only the
                        // units whose znacka is a key are imported.
                        if (this.zvoleneJRBU != null)
                        {
                            if (this.zvoleneJRBU.ContainsKey(this.dr_r_dodatky_jrbu["znacka"])) zvoleno = true;
                            else zvoleno = false;
                        }
                        else zvoleno = true;
                        this.dr_r_dodatky_jrbu["kod"] = this.k_jrbu;
                        this.dr_r_dodatky_jrbu["kod_novy"] = this.k_jrbu;
                        this.dr_r_dodatky_jrbu["k_varianta"] = -1;
                        if (this.preRead) this.dr_r_dodatky_jrbu["vyber"] = true;
                        // An unselected unit is never added to the table, yet its following fields
                        // are still written into the detached row. Addenda that refer to it by
                        // id_jrbu then find no match.
                        if (!zvoleno) continue;
                        this.A8_ds.Tables["r_dodatky_jrbu"].Rows.Add(this.dr_r_dodatky_jrbu);
                        break;
                    case "nazev":
                        this.dr_r_dodatky_jrbu["nazev"] = xRead.ReadElementString();
                        break;
                    case "popis":
                        this.dr_r_dodatky_jrbu["popis"] = xRead.ReadElementString();
                        break;
                    case "vypracoval":
                    case "nazev_jazyk":
                    case "popis_jazyk":
                        // The indexer argument xRead.Name is evaluated before ReadElementString
                        // advances the reader, so the column is still named after this element.
                        this.dr_r_dodatky_jrbu[xRead.Name] = xRead.ReadElementString();
                        break;
                    case "uzavren":
                        string b6 = xRead.ReadString();
                        if (b6 == "")
                        {
                            continue;
                        }
                        if (b6 == "1")
                        {
                            dr_r_dodatky_jrbu[xRead.Name] = true;
                            break;
                        }
                        this.dr_r_dodatky_jrbu[xRead.Name] = false;
                        break;
                    case "dat_vyprac":
                    case "schvaleno":
                        this.dr_r_dodatky_jrbu[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                    case "rezerva":
                        // The reserve is parsed with Str2Decimal. The other values stay as text,
                        // flags or dates.
                        this.dr_r_dodatky_jrbu[xRead.Name] = Str2Decimal(xRead.ReadString());
                        break;
                }
            }
        }

        /// <summary>
        /// Provede načtení změn stavby.
        /// </summary>
        /// <param name="xRead">XmlReader prvků, u nichž volajícíobjekt skončil čtení a přenechal řízení na rozhraní tomuto objektu.</param>
        private void _importZmenStavby(XmlTextReader xRead)
        {
            int subD = xRead.Depth;
            while (_nactiDalsi(xRead, subD))
            {
                // Changes are skipped when only categories are imported or when importing
                // construction changes is turned off.
                if (this._JenKategDod == true || this._ImportovatZmenyStavby == false) continue;
                switch (xRead.Name)
                {
                    case "id_zmena":
                        this.k_zmena = this.k_zmena - 1;
                        this.dr_r_zmeny_stavby = this.A8_ds.Tables["r_zmeny_stavby"].NewRow();
                        this.dr_r_zmeny_stavby["znacka"] = xRead.ReadString();
                        this.dr_r_zmeny_stavby["kod"] = this.k_zmena;
                        this.dr_r_zmeny_stavby["kod_novy"] = this.k_zmena;
                        // In the pre-read pass, the change gets -1 as its variant. Otherwise it
                        // gets the variant being imported into.
                        if (this.preRead)
                        {
                            this.dr_r_zmeny_stavby["k_varianta"] = -1;
                        }
                        else
                        {
                            this.dr_r_zmeny_stavby["k_varianta"] = this._kod_var;
                        }

                        // The row is added before its fields are read. Addenda that appear later
                        // can link to it by znacka through id_zmena_stavby.
                        this.A8_ds.Tables["r_zmeny_stavby"].Rows.Add(this.dr_r_zmeny_stavby);
                        break;
                    case "nazev":
                    case "popis":
                    case "vypracoval":
                    case "nazev_jazyk":
                    case "popis_jazyk":
                    case "zduvodneni":
                        // Empty text elements leave their columns unset.
                        if (xRead.IsEmptyElement) continue;
                        this.dr_r_zmeny_stavby[xRead.Name] = xRead.ReadString();
                        break;
                    case "uzavren":
                        string b6 = xRead.ReadString();
                        if (b6 == "")
                        {
                            continue;
                        }
                        if (b6 == "1")
                        {
                            dr_r_zmeny_stavby[xRead.Name] = true;
                            break;
                        }
                        this.dr_r_zmeny_stavby[xRead.Name] = false;
                        break;
                    case "dat_vyprac":
                    case "schvaleno":
                        this.dr_r_zmeny_stavby[xRead.Name] = Str2DateTime(xRead.ReadString());
                        break;
                }
            }
        }
        #endregion
    }
}

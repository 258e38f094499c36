/*
 * Turns one invoice element of an imported XML file into a row of the f_faktury table. It walks
 * the element's child nodes with the shared XmlTextReader and dispatches on each element's local
 * name. The row is held in the newRowFaktury field: the id_faktura case creates it, every later
 * case fills it, and nested item and instalment lists are handed to NactiPolozkyFA and
 * NactiSplatkyFa with the same reader. Several fields carry state from one invoice to the next.
 * JinyFormatDatumu switches all later dates to swapped day and month, BylMessazeTELDAREL remembers
 * the phase prompt, Dodavatele tracks placeholder suppliers, and DatumVystaveniMin and
 * chBOdpocitatDane collect results. Dates go through Str2DateTime, and the first failed date can
 * call KOnvertujNacteneFormatyFa, whose DataSet is what this method returns.
 */
namespace AspeClient.modulRealizace.Controls.Export
{
    internal partial class SpolecneFunkceImportFaZP
    {
        /// <summary>
        /// Reads one invoice element from the reader positioned just before it and fills a new row
        /// in f_faktury. It returns the same DataSet, or a replaced one if dates had to be
        /// reconverted. It returns null, with the reader closed, only when the user cancels the
        /// phase prompt. The row lives in the newRowFaktury field, so every case except id_faktura
        /// assumes id_faktura came first and created it.
        /// </summary>
        private System.Data.DataSet NactiFakturu(System.Xml.XmlTextReader reader, System.Data.DataSet ds)
        {
            // Step onto the invoice element itself. Its depth is the lower bound for the loop
            // below, so the loop stops once the reader climbs back above this element.
            reader.Read();
            // A child of the invoice reports a depth one greater than the invoice, and the child's
            // text node two greater, so both keep the loop running. For example, an invoice at
            // depth 2 has its children at 3 and their text at 4.
            int init_depth = reader.Depth;

            // This loop consumes child nodes until the reader leaves the invoice subtree. It reads
            // one node past the end, so the caller receives the reader already advanced beyond the
            // closing tag.
            while (init_depth <= reader.Depth)
            {
                // Each case that calls reader.Read() moves onto the text node. This advance then
                // moves on to the end tag, which is not an element and so gets skipped.
                reader.Read();

                // Only element nodes are dispatched. Text, whitespace, comments and end tags pass
                // through with no effect. An element whose name matches no case is ignored, but
                // the loop still walks into its content, so a nested element with a known name
                // inside it would be read as if it were a direct child.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // The match is on the local name, so a namespace prefix on the element makes
                    // no difference. The match is also case-sensitive: zaklad1 matches a case,
                    // while Zaklad1 matches none and is ignored.
                    switch (reader.LocalName)
                    {
                        // id_faktura opens a new invoice row. All later elements write into this
                        // row, so it has to be the first child of the invoice.
                        case "id_faktura":
                            {
                                // novy radek v tabulce Faktur
                                newRowFaktury = ds.Tables["f_faktury"].NewRow();
                                // Defaults set before any element is read. An invoice without
                                // prenes_DPH, or without a phase element, still has a defined
                                // value.
                                newRowFaktury["prenes_DPH"] = 0;
                                // Under the EU funds variant the phase defaults to 2. The faze_FA
                                // element may override it later.
                                if (this.TELDAREL_EU_fondy)
                                {
                                    // Without the EU funds variant, typ_teldarel_faze_ZP is not
                                    // set here and keeps the new row's default. The faze_FA case
                                    // below never writes it in that mode either.
                                    newRowFaktury["typ_teldarel_faze_ZP"] = 2;
                                }

                                // An empty id_faktura leaves znacka unset. The later lookups of
                                // measured-work reports by znacka then match nothing.
                                if (!reader.IsEmptyElement)
                                {
                                    // IsEmptyElement is true only for a self-closing tag. A pair
                                    // of open and close tags with nothing between them is not
                                    // empty: Read then lands on the end tag, whose Value is an
                                    // empty string, so the column receives an empty string rather
                                    // than staying unset. This holds for every case below that
                                    // uses the same pattern.
                                    reader.Read();
                                    // The mark is stored untrimmed. The report lookups below use
                                    // it exactly as read, only with apostrophes doubled for the
                                    // filter, while the supplier and investor lookups trim their
                                    // own marks before searching.
                                    newRowFaktury["znacka"] = reader.Value;
                                }

                                // nově importované vybírány k zaúčtování
                                if (this.ImportSeSdruzenim)
                                {
                                    // In a joint-venture import the selection is left undecided,
                                    // and the row is marked as not a joint-venture invoice.
                                    newRowFaktury["vyber"] = System.DBNull.Value;
                                    // vyber stays DBNull here, but the vystaveni case can still
                                    // set it to false for an invoice issued on or before the
                                    // closing date.
                                    newRowFaktury["fa_sdruzeni"] = 0;
                                }
                                else
                                    newRowFaktury["vyber"] = true;

                                // Temporary negative keys: the first invoice gets -2, the next -3,
                                // and so on. Rows.Count is read before the Add, so keys never
                                // collide with positive database keys or with one another. The
                                // measured-work reports below are linked through this value.
                                newRowFaktury["kod"] = -(ds.Tables["f_faktury"].Rows.Count + 1);
                                // Only the text 1 in the sleva_bez_valor element turns this flag
                                // on later.
                                newRowFaktury["sleva_bez_valor"] = false;
                                // The row is added before the remaining columns are set. From here
                                // on, changes go straight into the table.
                                ds.Tables["f_faktury"].Rows.Add(newRowFaktury);
                                // The retention type comes from the current retention mode. The
                                // pozastavka and zadrzne cases compare this mode with
                                // typ_pozastavka to decide whether to recompute percentages.
                                newRowFaktury["typ_pozastavka"] = akt_pozastavka;
                                // zapocitatelne starts as true. The zapocitatelne element may
                                // replace it with an integer, or with 1, depending on
                                // akt_zapocitat.
                                newRowFaktury["zapocitatelne"] = true;

                                // A contractor firm takes its own VAT-payer status as the
                                // supplier's status. Later supplier elements may overwrite dod_pl.
                                if (this.typ_F == AspeSdilene.Enums.TYP_FIRMY.zhotovitel)
                                {
                                    // For other firm types dod_pl stays at the new row's default
                                    // unless a supplier lookup in the id_dodavatel case fills it.
                                    newRowFaktury["dod_pl"] = Platce_DPH;
                                }

                                #region prenos zjistenych protokolu
                                // These links work only if the measured-work reports and their
                                // price adjustments were read before this invoice. Reports that
                                // follow the invoice in the file keep no k_faktura.
                                if (this.ImportFa && this.ImportZP)
                                {
                                    // projdu si zjisteny protokol
                                    System.Data.DataRow[] zProtokol = ds.Tables["z_zjist_prot"].Select("id_faktura = '" + newRowFaktury["znacka"].ToString().Replace("'", "''") + "'");

                                    // Every report whose id_faktura equals this invoice mark
                                    // points to the temporary key of the new invoice.
                                    foreach (System.Data.DataRow rowZP in zProtokol)
                                    {
                                        // The filter doubles each apostrophe in the mark so the
                                        // DataTable.Select expression stays a single quoted
                                        // literal. For example, a mark A'1 is searched as 'A''1'.
                                        // Every matching report gets the same temporary key, and a
                                        // link made by an earlier invoice with the same mark is
                                        // overwritten.
                                        rowZP["k_faktura"] = newRowFaktury["kod"];
                                    }

                                    // projdu si valorizaci
                                    zProtokol = ds.Tables["z_valor_zjist_prot"].Select("id_faktura = '" + newRowFaktury["znacka"].ToString().Replace("'", "''") + "'");

                                    // The price adjustment rows of the reports are linked the same
                                    // way, so adjustments follow their invoice.
                                    foreach (System.Data.DataRow rowValor in zProtokol)
                                    {
                                        // Price adjustment rows are filtered on the same escaped
                                        // mark in z_valor_zjist_prot and receive the same negative
                                        // key as the reports above. The invoice, its reports and
                                        // their adjustments then share one value.
                                        rowValor["k_faktura"] = newRowFaktury["kod"];
                                    }
                                }

                                #endregion prenos zjistenych protokolu

                                // The case leaves the reader inside id_faktura, on its text node
                                // or on its end tag. The loop's next Read steps past what remains
                                // of the element.
                                break;
                            }
                        // An empty uid_faktura, or an import without TELDAREL, leaves the ID
                        // column at the new row's default.
                        case "uid_faktura":
                            {
                                // The external UID is stored only under the TELDAREL variant. Otherwise
                                // its text node is left for the main loop to skip.
                                if (!reader.IsEmptyElement)
                                {
                                    if (this.TELDAREL)
                                    {
                                        reader.Read();
                                        // The UID text is stored untrimmed. A pair of tags with
                                        // nothing between them stores an empty string in ID.
                                        newRowFaktury["ID"] = reader.Value;
                                    }
                                }
                                break;
                            }
                        // The investor mark is stored as read. The lookup below trims it only for
                        // the search, so a mark with stray spaces still finds its partner while
                        // the stored investor keeps the spaces.
                        case "id_investor":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["investor"] = reader.Value;

                                    // The investor's company ID is looked up by mark among the
                                    // partners. If several partners share the mark, the last match
                                    // wins, and with no match investor_ico stays unset.
                                    System.Data.DataRow[] it = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["investor"].ToString().Trim().Replace("'", "''") + "'");
                                    // investor_ico is built from the mark as read in the file, not
                                    // from the partner's own znacka, so its spacing follows the
                                    // file.
                                    foreach (System.Data.DataRow ritk in it)
                                    {
                                        // Example: investor "ABC" with ico " 123 " gives "ABC -
                                        // IČO 123".
                                        newRowFaktury["investor_ico"] = newRowFaktury["investor"] + " - IČO " + ritk["ico"].ToString().Trim();
                                    }
                        }

                                // An empty id_investor leaves both investor and investor_ico
                                // unset.
                                break;
                            }
                        // The poznamka text is copied verbatim, including any leading or trailing
                        // spaces in the text node.
                        case "poznamka":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["poznamka"] = reader.Value;
                                }
                                break;
                            }
                        case "id_dodavatel":
                            {
                                // With measured-work reports being imported, the supplier is set
                                // from the one known supplier when KodDodavatele is not negative.
                                // Otherwise it is looked up among partners.
                                if (this.ImportZP)
                                {
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        // The supplier mark from the file is kept as dodavatel in
                                        // both sub-branches below. Only the label, the key and the
                                        // VAT status depend on which path runs.
                                        newRowFaktury["dodavatel"] = reader.Value;

                                        // A negative KodDodavatele means there is no fixed
                                        // supplier, so the mark from the file is resolved against
                                        // the partners.
                                        if (KodDodavatele < 0)
                                        {
                                            // The partner lookup runs only for an investor firm
                                            // outside a joint venture, or for any joint venture
                                            // (typ_sdruzeni above 0). Otherwise k_dodavatel stays
                                            // unset.
                                            if ((AspeClient.Tools.RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.investor && this.typ_sdruzeni == 0) || this.typ_sdruzeni > 0)
                                            {
                                                // The mark is trimmed for the search, and
                                                // apostrophes are doubled so the filter stays valid.
                                                // A mark with no partner leaves dodavatel_ico and
                                                // k_dodavatel unset, and dod_pl keeps whatever
                                                // id_faktura gave it.
                                                System.Data.DataRow[] it = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                                // When several partners share the mark, each
                                                // iteration overwrites the one before, so the last
                                                // row returned by Select decides.
                                                foreach (System.Data.DataRow ritk in it)
                                                {
                                                    // Unlike the investor case, the label uses the
                                                    // partner's own znacka rather than the file text.
                                                    // Example: partner ABC with ico " 456 " gives "ABC -
                                                    // IČO 456".
                                                    newRowFaktury["dodavatel_ico"] = ritk["znacka"] + " - IČO " + ritk["ico"].ToString().Trim();
                                                    // k_dodavatel takes the partner's key. dod_pl is not
                                                    // touched on this path, so it keeps the contractor
                                                    // default or stays unset.
                                                    newRowFaktury["k_dodavatel"] = ritk["kod"];
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The fixed supplier is taken from the first row of
                                            // dodavateli. That table must hold at least one row
                                            // whenever KodDodavatele is 0 or more.
                                            newRowFaktury["dodavatel_ico"] = ds.Tables["dodavateli"].Rows[0]["znacka"] + " - IČO " + ds.Tables["dodavateli"].Rows[0]["ico"].ToString().Trim();
                                            // The stored dodavatel name stays as read from the
                                            // file, while the label and the key describe the fixed
                                            // supplier. The two can therefore disagree when the
                                            // file names someone else.
                                            newRowFaktury["k_dodavatel"] = KodDodavatele;
                                            // This overrides the VAT-payer status that id_faktura
                                            // set for a contractor firm.
                                            newRowFaktury["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                        }


                                    }
                                    else
                                    {
                                        // An empty supplier element with no fixed supplier gets a
                                        // placeholder name.
                                        if (KodDodavatele < 0)
                                        {
                                            // The placeholder is added to partneri only once. The
                                            // Dodavatele list guards against adding the same name
                                            // for every such invoice.
                                            newRowFaktury["dodavatel"] = StringResource.GetString("strNEvypDod");
                                            // The new partner row gets only its mark. Other
                                            // columns stay at their defaults.
                                            System.Data.DataRow newRowPartneri = ds.Tables["partneri"].NewRow();
                                            // A partner row is created for every such invoice. It
                                            // is added to partneri only the first time the
                                            // placeholder name is met; on later invoices it is
                                            // never added. k_dodavatel and dodavatel_ico stay
                                            // unset for these invoices.
                                            if (this.Dodavatele.Contains(newRowFaktury["dodavatel"]) == false)
                                            {
                                                newRowPartneri["znacka"] = newRowFaktury["dodavatel"];
                                                // Once this row is added, later Select calls on
                                                // partneri with the placeholder mark find it.
                                                ds.Tables["partneri"].Rows.Add(newRowPartneri);
                                                // Recording the name here makes the Contains check
                                                // above succeed for later invoices with an empty
                                                // supplier, so the same placeholder is not added
                                                // again.
                                                this.Dodavatele.Add(newRowFaktury["dodavatel"]);
                                            }
                                        }
                                        else
                                        {
                                            // For an empty element with a fixed supplier, the
                                            // label, key and VAT status come from the first
                                            // dodavateli row, as in the non-empty case, but
                                            // dodavatel itself stays unset.
                                            newRowFaktury["dodavatel_ico"] = ds.Tables["dodavateli"].Rows[0]["znacka"] + " - IČO " + ds.Tables["dodavateli"].Rows[0]["ico"].ToString().Trim();
                                            newRowFaktury["k_dodavatel"] = KodDodavatele;
                                            newRowFaktury["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                        }
                                    }
                                }
                                else
                                {
                                    // Without measured-work import there is no fixed-supplier
                                    // path. An empty id_dodavatel leaves every supplier column
                                    // unset, apart from a dod_pl already set in id_faktura.
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["dodavatel"] = reader.Value;

                                        // it is filled from one of two tables, depending on the
                                        // import mode. Both are searched with a trimmed mark whose
                                        // apostrophes are doubled.
                                        System.Data.DataRow[] it;

                                        // A joint-venture import resolves the supplier against the
                                        // original joint-venture members, not the partners.
                                        if (this.ImportSeSdruzenim)
                                        {
                                            // The loop below reads znacka, ico, kod and pl_dph
                                            // from whichever table was searched, so sdruzeni_puv
                                            // needs all four columns just as partneri does.
                                            it = ds.Tables["sdruzeni_puv"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                        }
                                        else
                                        {
                                            // Outside a joint venture the supplier is matched
                                            // among the partners, in the same way as the investor
                                            // and the owner.
                                            it = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                        }

                                        // The last matching row decides the supplier key and
                                        // VAT-payer status. With no match these stay as they were
                                        // before.
                                        foreach (System.Data.DataRow ritk in it)
                                        {
                                            newRowFaktury["dodavatel_ico"] = ritk["znacka"] + " - IČO " + ritk["ico"].ToString().Trim();
                                            newRowFaktury["k_dodavatel"] = ritk["kod"];
                                            // Here, unlike the measured-work branch, dod_pl comes
                                            // from the matched row and replaces the contractor
                                            // default set in id_faktura.
                                            newRowFaktury["dod_pl"] = ritk["pl_dph"];
                                        }
                                    }
                                }
                                break;
                            }
                        // The tax period year is copied as text with no parsing or range check.
                        // Any conversion to the column's type happens in the DataRow assignment,
                        // which throws if the text cannot be converted.
                        case "rok_dan_obdobi":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["rok_dan_obdobi"] = reader.Value;
                                }
                                break;
                            }
                        // The tax period month is stored as read, without the two-digit padding
                        // that the fa_obd and vystaveni cases apply to mesic.
                        case "mesic_dan_obdobi":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["mesic_dan_obdobi"] = reader.Value;
                                }
                                break;
                            }
                        // The owner mark is stored untrimmed and is trimmed only for the partner
                        // lookup that follows.
                        case "id_partner_vlastnik_cd":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["id_partner_vlastnik_cd"] = reader.Value;

                                    // The owner's company ID is looked up by mark, in the same way
                                    // as the investor.
                                    System.Data.DataRow[] it = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["id_partner_vlastnik_cd"].ToString().Trim().Replace("'", "''") + "'");
                                    foreach (System.Data.DataRow ritk in it)
                                    {
                                        // As with the investor, the label joins the file's mark,
                                        // not the partner's, with the trimmed ico. With no
                                        // matching partner the label stays unset.
                                        newRowFaktury["id_partner_vlastnik_cd_ico"] = newRowFaktury["id_partner_vlastnik_cd"] + " - IČO " + ritk["ico"].ToString().Trim();
                                    }
                                }
                                break;
                            }
                        #region faze
                        case "faze_FA":
                            {
                                // Outside the EU funds variant, the first invoice that carries a
                                // phase asks the user once. BylMessazeTELDAREL suppresses the question
                                // for the rest of the import.
                                if (!this.TELDAREL_EU_fondy && !this.BylMessazeTELDAREL)
                                {
                                    // The question is a blocking Windows Forms message box with OK
                                    // and Cancel. Any answer other than Cancel lets the import
                                    // continue and marks the question as asked.
                                    if (System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(StringResource.GetString("strImportFAFaze"),
                                                                                              StringResource.GetString("strASPE"),
                                                                                              System.Windows.Forms.MessageBoxButtons.OKCancel))
                                    {
                                        // Cancel aborts the whole import. The reader is closed
                                        // here, so the caller must handle the null and must not
                                        // read further.
                                        reader.Close();
                                        // The invoice row already added to f_faktury stays in the
                                        // DataSet. BylMessazeTELDAREL stays false, so a later call
                                        // asks the question again.
                                        return null;// navrat
                                    }
                                    else
                                        this.BylMessazeTELDAREL = true;
                                }

                                // ReadString consumes the text and leaves the reader on the end
                                // tag. The main loop then reads on without this case touching the
                                // text again.
                                if (!reader.IsEmptyElement && this.TELDAREL_EU_fondy)
                                {
                                    // Outside the EU funds variant this branch never runs. The
                                    // prompt then only acknowledges the phase, and the file's
                                    // value is not stored.
                                    string sFazeTELDAREL = reader.ReadString();
                                    // An empty phase text falls back to 2, the same default set in
                                    // id_faktura.
                                    if (sFazeTELDAREL == string.Empty)
                                    {
                                        // Only an exactly empty string takes this fallback. Text
                                        // made only of whitespace goes through the integer
                                        // conversion below.
                                        newRowFaktury["typ_teldarel_faze_ZP"] = 2; //ASPE
                                    }
                                    else
                                    {
                                        // Only phases 1 to 8 are accepted. Zero, negative,
                                        // out-of-range or unparsable values all become 2.
                                        int vyslednaFaze = -1;

                                        // The -1 start value is replaced by whatever the helper
                                        // returns, and any result outside 1 to 8 is treated like
                                        // no phase. Example: "5" gives 5, while "9" or "0" gives
                                        // 2.
                                        vyslednaFaze = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(sFazeTELDAREL);
                                        
                                        // Both bounds are exclusive, so 0 and 9 are rejected and
                                        // only 1 through 8 pass.
                                        if (vyslednaFaze > 0  && vyslednaFaze < 9)
                                        {
                                            // TELDAREL 65 - validace odpovida Asp_asp_eu_faze ... ASPE, FM , MMR, LF16 - LF22
                                            newRowFaktury["typ_teldarel_faze_ZP"] = vyslednaFaze;
                                        }
                                        else
                                        {
                                            // pokud nema ( ne nabere se) z XML-F cislo 1 - 8 ... tak se predvypli ASPE - 2
                                            newRowFaktury["typ_teldarel_faze_ZP"] = 2;
                                        }

                                    }
                                }
                                else
                                {
                                    // An empty phase element under the EU funds variant also
                                    // resets the phase to 2.
                                    if (this.TELDAREL_EU_fondy)
                                    {
                                        // This handles a self-closing faze_FA under the EU funds
                                        // variant. It writes the same default as id_faktura, so an
                                        // earlier faze_FA value in the same invoice is replaced.
                                        newRowFaktury["typ_teldarel_faze_ZP"] = 2; //ASPE
                                    }
                                }

                                break;
                            }
                        #endregion faze
                        #region fakturace
                        #region fa_obd + mesic + rok
                        case "fa_obd":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // The raw text is kept in a local so it can be swapped and
                                    // parsed again. The row first receives it unparsed.
                                    string fa_obd = reader.Value;
                                    // For a new import this raw string stays the final fa_obd
                                    // value. In other imports the parse below overwrites it.
                                    newRowFaktury["fa_obd"] = fa_obd;

                                    // For a new import the period comes from the month and year
                                    // chosen for the import, not from the file. fa_obd is then
                                    // kept as the raw text.
                                    if (!this.NovyImport)
                                    {
                                        if (!this.JinyFormatDatumu)
                                        {
                                            // The date is first parsed in the format the import
                                            // currently assumes. In the swapped mode, month and
                                            // day are exchanged before parsing.
                                            newRowFaktury["fa_obd"] = this.Str2DateTime(fa_obd);
                                        }
                                        else
                                        {
                                            // Once JinyFormatDatumu is set, every later date, in
                                            // this invoice and in the ones that follow, is swapped
                                            // before parsing.
                                            fa_obd = this.PrehodMesicDenvDatumu(fa_obd);
                                            newRowFaktury["fa_obd"] = this.Str2DateTime(fa_obd);
                                        }
                                        
                                        // The first date that fails to parse while the text is not
                                        // empty switches the whole import to the swapped day and
                                        // month format. KOnvertujNacteneFormatyFa rewrites what
                                        // has already been read, then this value is parsed again.
                                        // The switch is one-way: once set, no later value triggers
                                        // it again.
                                        if (newRowFaktury["fa_obd"] == System.DBNull.Value && fa_obd != string.Empty && this.JinyFormatDatumu == false)
                                        {
                                            // The flag is raised before the conversion call. The
                                            // dates read so far are therefore converted once, and
                                            // no later date enters this branch.
                                            this.JinyFormatDatumu = true;
                                            // The conversion may return a different DataSet. ds is
                                            // reassigned so the caller gets the converted one.
                                            ds = this.KOnvertujNacteneFormatyFa(ds);
                                            // The local still holds the unswapped text, so it is
                                            // swapped here before the same value is parsed a
                                            // second time.
                                            fa_obd = this.PrehodMesicDenvDatumu(fa_obd);
                                            newRowFaktury["fa_obd"] = this.Str2DateTime(fa_obd);
                                        }

                                        // Month and year are taken only when a real date was
                                        // parsed. A failed parse leaves them empty for vystaveni
                                        // to fill.
                                        if (newRowFaktury["fa_obd"] is System.DateTime)
                                        {
                                            // mesic first receives the month number. The padding
                                            // check then reads it back through ToString, so it
                                            // sees the column's text form.
                                            newRowFaktury["mesic"] = System.Convert.ToDateTime(newRowFaktury["fa_obd"]).Month;
                                            // The month is padded to two digits, for example 3
                                            // becomes "03".
                                            if (newRowFaktury["mesic"].ToString().Trim().Length < 2)
                                            {
                                                // Months 10 to 12 already have two characters and
                                                // pass unchanged.
                                                newRowFaktury["mesic"] = "0" + newRowFaktury["mesic"].ToString().Trim();
                                            }

                                            // rok takes the year of the same parsed date. Example:
                                            // 15 March 2021 gives rok 2021.
                                            newRowFaktury["rok"] = System.Convert.ToDateTime(newRowFaktury["fa_obd"]).Year;
                                        }
                                    }
                                    else
                                    {
                                        // These are the month and year chosen for the import.
                                        // Every invoice in a new import shares them, whatever its
                                        // own fa_obd says.
                                        newRowFaktury["mesic"] = this.mesic;
                                        newRowFaktury["rok"] = this.rok;
                                    }

                                }
                                break;
                            }
                        #endregion fa_obd + mesic + rok
                        // The tax period date uses the same parse, swap and retry pattern as
                        // fa_obd.
                        case "zdan_obd":
                            {
                                // Unlike fa_obd, the tax period date sets no month or year, and it
                                // is parsed even in a new import.
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // The text is kept in a local for the swap and for the
                                    // empty-string test in the retry condition.
                                    string zdan_obd = reader.Value;

                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["zdan_obd"] = this.Str2DateTime(zdan_obd);
                                    }
                                    else
                                    {
                                        zdan_obd = this.PrehodMesicDenvDatumu(zdan_obd);
                                        newRowFaktury["zdan_obd"] = this.Str2DateTime(zdan_obd);
                                    }
                                        
                                    // Empty text never triggers the switch, even when parsing
                                    // gives DBNull, so an empty date cannot put the whole import
                                    // into swapped mode.
                                    if (newRowFaktury["zdan_obd"] == System.DBNull.Value && zdan_obd != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        // From here ds may be a different object. Later cases and
                                        // the final return use the reassigned value.
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        zdan_obd = this.PrehodMesicDenvDatumu(zdan_obd);
                                        newRowFaktury["zdan_obd"] = this.Str2DateTime(zdan_obd);
                                    }
                                }
                                break;
                            }
                        // por_cislo is stored as text, untrimmed.
                        case "por_cislo":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["por_cislo"] = reader.Value;
                                }
                                break;
                            }
                        // smlouva is copied like the other text fields. A pair of tags with
                        // nothing between them stores an empty string instead of leaving the
                        // column unset.
                        case "smlouva":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["smlouva"] = reader.Value;
                                }
                                break;
                            }
                        // czcpa is copied verbatim with no check of its format.
                        case "czcpa":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["czcpa"] = reader.Value;
                                }
                                break;
                            }
                        // var_symbol is assigned as the raw text. Any conversion depends on the
                        // column's type.
                        case "var_symbol":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["var_symbol"] = reader.Value;
                                }
                                break;
                            }
                        case "sazba1":
                            {
                                // The VAT rates are stored only while invoices are being read. The
                                // null check covers a rate that appears before id_faktura.
                                if (newRowFaktury != null && this.NacitamFA == true)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        // Unparsable or empty numbers go through Str2Decimal and
                                        // VratJakoDecimalIDBnull. The outcome for bad text depends
                                        // on those helpers.
                                        newRowFaktury["sazba1"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                    }

                                break;
                            }
                        // The second VAT rate is read under the same conditions as the first. When
                        // NacitamFA is false the reader stays on the start tag, and the loop
                        // passes over the text.
                        case "sazba2":
                            {
                                if (newRowFaktury != null && this.NacitamFA == true)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba2"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                    }

                                break;
                            }
                        // The third VAT rate follows the same guards. A rate that appears before
                        // id_faktura is skipped instead of writing to a missing row.
                        case "sazba3":
                            {
                                if (newRowFaktury != null && this.NacitamFA == true)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba3"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                    }

                                break;
                            }
                        #region zaloha (sepse)
                        // This rate is guarded only against a missing row, not by NacitamFA, so it
                        // is stored whenever an invoice row exists.
                        case "sazba_dph_zaloha":
                            {
                                if (newRowFaktury != null)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba_dph_zaloha"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                    }

                                break;
                            }
                        #endregion zaloha (sepse)
                        #endregion fakturace
                        #region objednavka - ID_SML_OBJ + ID_UCET_OBJ
                        // Both element names fill the same column, so files that use either name
                        // are accepted.
                        case "smlouva_obj":
                        // Whichever of the two names arrives, the same column is written. If both
                        // appear, the later one wins.
                        case "smlouva_objednatel":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["smlouva_objednatel"] = reader.Value;
                                }
                                break;
                            }
                        // id_ucet_obj2 is copied as text.
                        case "id_ucet_obj2":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["id_ucet_obj2"] = reader.Value;
                                }
                                break;
                            }
                            #endregion objednavka - ID_SML_OBJ + ID_UCET_OBJ
                            
                            #region DATOVE POLOZKY
                        // The sending date uses the same parse, swap and retry pattern as the
                        // other dates.
                        case "odeslani":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string odeslani = reader.Value;
                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["odeslani"] = this.Str2DateTime(odeslani);
                                    }
                                    else
                                    {
                                        odeslani = this.PrehodMesicDenvDatumu(odeslani);
                                        newRowFaktury["odeslani"] = this.Str2DateTime(odeslani);
                                    }
                                    
                                    // In normal mode the retry checks the result of this element
                                    // alone. In swapped mode the flag already fails the last test,
                                    // so no second conversion starts.
                                    if (newRowFaktury["odeslani"] == System.DBNull.Value && odeslani != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        odeslani = this.PrehodMesicDenvDatumu(odeslani);
                                        newRowFaktury["odeslani"] = this.Str2DateTime(odeslani);
                                    }
                                }
                                break;
                            }
                        // splatnost goes through the same stages as the other dates: a parse, an
                        // optional swap, and a single retry that switches the format for all later
                        // dates.
                        case "splatnost":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string splatnost = reader.Value;

                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["splatnost"] = this.Str2DateTime(splatnost);
                                    }
                                    else
                                    {
                                        splatnost = this.PrehodMesicDenvDatumu(splatnost);
                                        newRowFaktury["splatnost"] = this.Str2DateTime(splatnost);
                                    }

                                    // A splatnost that parses in neither format stays DBNull, with
                                    // no further attempt.
                                    if (newRowFaktury["splatnost"] == System.DBNull.Value && splatnost != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        splatnost = this.PrehodMesicDenvDatumu(splatnost);
                                        newRowFaktury["splatnost"] = this.Str2DateTime(splatnost);
                                    }
                                }
                                break;
                            }
                        // The issue date fills both vystaveni and vystaveni_tisk. A later
                        // vystaveni_tisk element may overwrite the printed date.
                        case "vystaveni":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string vystaveni = reader.Value;

                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["vystaveni"] = this.Str2DateTime(vystaveni);
                                        // The printed issue date is parsed separately from the
                                        // same text, so both columns get the same result, DBNull
                                        // included.
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni);
                                    }
                                    else
                                    {
                                        vystaveni = this.PrehodMesicDenvDatumu(vystaveni);
                                        newRowFaktury["vystaveni"] = this.Str2DateTime(vystaveni);
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni);
                                    }

                                    // Only vystaveni is tested. vystaveni_tisk is parsed again
                                    // alongside it in the retry, so the two stay equal.
                                    if (newRowFaktury["vystaveni"] == System.DBNull.Value && vystaveni != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        vystaveni = this.PrehodMesicDenvDatumu(vystaveni);
                                        newRowFaktury["vystaveni"] = this.Str2DateTime(vystaveni);
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni);
                                    }

                                    // When the month, year or period is still empty, it is filled
                                    // from the issue date. Example: an issue date of 7 March 2020
                                    // gives mesic "03", rok "2020" and fa_obd "03/2020".
                                    if (newRowFaktury["vystaveni"].ToString().Trim() != "")
                                    {
                                        // ToString of DBNull is empty, so a failed parse skips
                                        // this block. Otherwise the stored value is converted back
                                        // to a DateTime.
                                        System.DateTime dDatumA = System.Convert.ToDateTime(newRowFaktury["vystaveni"]);
                                        // The padding rule matches the fa_obd case: a month below
                                        // 10 gets a leading zero, so 7 becomes 07 and 11 stays 11.
                                        string stred_mesic = dDatumA.Month < 10 ? "0" + dDatumA.Month.ToString() : dDatumA.Month.ToString();
                                        // The year is taken as text from the same date.
                                        string stred_rok = dDatumA.Year.ToString();

                                        // If either field is empty, both are overwritten together.
                                        // Example: a mesic of 05 with an empty rok is replaced by
                                        // the issue month as well.
                                        if (newRowFaktury["mesic"].ToString().Trim() == "" || newRowFaktury["rok"].ToString().Trim() == "")
                                        {
                                            newRowFaktury["mesic"] = stred_mesic;
                                            newRowFaktury["rok"] = stred_rok;
                                        }

                                        // A fa_obd of only "/" counts as empty.
                                        if (newRowFaktury["fa_obd"].ToString().Trim() == "" || newRowFaktury["fa_obd"].ToString().Trim() == "/")
                                        {
                                            // fa_obd here becomes text of the form MM/yyyy, built
                                            // from the padded month and the year, not a parsed
                                            // date.
                                            newRowFaktury["fa_obd"] = stred_mesic + "/" + stred_rok;
                                        }
                                    }

                                    #region 2.4.1
                                    // An issue date that fails to parse in both formats is skipped
                                    // here. Invoices issued on or before the closing date are
                                    // deselected for posting.
                                    if (newRowFaktury["vystaveni"] != System.DBNull.Value && System.Convert.ToDateTime(newRowFaktury["vystaveni"]).Date <= this.dat_uzaverky.Date)
                                    {
                                        // This overrides the selection set in id_faktura, whether
                                        // that was true or DBNull. Only the date parts are
                                        // compared, so the time of day plays no role.
                                        newRowFaktury["vyber"] = false;
                                    }
                                    else if (newRowFaktury["vystaveni"] != System.DBNull.Value)
                                    {
                                        // For invoices after the closing date this keeps the
                                        // latest issue date seen, even though the field name says
                                        // minimum.
                                        if (this.DatumVystaveniMin.Date < System.Convert.ToDateTime(newRowFaktury["vystaveni"]).Date)
                                        {
                                            // Both sides are compared as dates only. Example: with
                                            // the field at 1 May, an issue date of 20 May moves it
                                            // to 20 May, and a later invoice dated 10 May leaves
                                            // it there.
                                            this.DatumVystaveniMin = System.Convert.ToDateTime(newRowFaktury["vystaveni"]).Date;
                                        }
                                    } 
                                    #endregion

                                }
                                break;
                            }
                        // If vystaveni_tisk comes after vystaveni, it replaces the copy made
                        // there. If it comes before, vystaveni overwrites it.
                        case "vystaveni_tisk":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string vystaveni_tisk = reader.Value;

                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni_tisk);
                                    }
                                    else
                                    {
                                        vystaveni_tisk = this.PrehodMesicDenvDatumu(vystaveni_tisk);
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni_tisk);
                                    }

                                    if (newRowFaktury["vystaveni_tisk"] == System.DBNull.Value && vystaveni_tisk != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        vystaveni_tisk = this.PrehodMesicDenvDatumu(vystaveni_tisk);
                                        newRowFaktury["vystaveni_tisk"] = this.Str2DateTime(vystaveni_tisk);
                                    }
                                }
                                break;
                            }
                        // za_zhotovitele is copied verbatim as text, with no lookup.
                        case "za_zhotovitele":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["za_zhotovitele"] = reader.Value;
                                }
                                break;
                            }
                        // Like za_zhotovitele, this text is stored as read and is not looked up
                        // among the partners.
                        case "za_objednatele":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["za_objednatele"] = reader.Value;
                                }
                                break;
                            }
                        // kde is plain text. A self-closing element leaves the new row's default.
                        case "kde":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["kde"] = reader.Value;
                                }
                                break;
                            }
                        // spravce_fa_torlador is copied as text without trimming.
                        case "spravce_fa_torlador":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["spravce_fa_torlador"] = reader.Value;
                                }
                                break;
                            }
                        // zalohova_f is assigned as raw text. Unlike sleva_bez_valor it is not
                        // turned into true or false here, so the column type decides how values
                        // such as 1 or 0 are held.
                        case "zalohova_f":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zalohova_f"] = reader.Value;
                                }
                                break;
                            }
                        case "sleva_bez_valor":
                            {

                                // The discount flag is true only for the exact text "1". Any other
                                // text gives false, and an empty element keeps the default false
                                // set in id_faktura.
                                if (newRowFaktury != null)
                                {
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        object sleva_bez_valor = reader.Value;
                                        // The comparison is exact and ordinal, so " 1", "true" and
                                        // "01" all give false.
                                        if (sleva_bez_valor.ToString() == "1")
                                        {
                                            newRowFaktury["sleva_bez_valor"] = true;
                                        }
                                        else
                                        {
                                            newRowFaktury["sleva_bez_valor"] = false;
                                        }
                                    }
                                }
                                break;
                            }
                        // valorizacni_f is stored as raw text, like zalohova_f.
                        case "valorizacni_f":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["valorizacni_f"] = reader.Value;
                                }
                                break;
                            }
                        // typ_zadani is copied as text, with no check against allowed values.
                        case "typ_zadani":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["typ_zadani"] = reader.Value;
                                }
                                break;
                            }
                        // An empty drawn amount is stored as 0 rather than left null. The same
                        // holds for the second and third drawn bases.
                        case "cerpano_zaklad1":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // Only a self-closing element reaches the else branch with 0.
                                    // A pair of tags with nothing between them passes an empty
                                    // string through Str2Decimal instead.
                                    newRowFaktury["cerpano_zaklad1"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                else
                                {
                                    newRowFaktury["cerpano_zaklad1"] = 0;
                                }
                                break;
                            }
                        // The second drawn base has the same 0 fallback for a self-closing
                        // element.
                        case "cerpano_zaklad2":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["cerpano_zaklad2"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                else
                                {
                                    newRowFaktury["cerpano_zaklad2"] = 0;
                                }
                                break;
                            }
                        // The text is stored and then cast to byte, so the column type must
                        // convert "0" or "1" to byte. An empty element keeps the default 0 set in
                        // id_faktura.
                        case "prenes_DPH":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // The text is assigned first, and the cast below reads back
                                    // the converted value. Text that the column cannot convert to
                                    // its type makes this assignment throw.
                                    newRowFaktury["prenes_DPH"] = reader.Value;
                                    // A reverse-charge invoice from a VAT payer turns on tax
                                    // deduction. The flag is never turned off here.
                                    if ((byte)newRowFaktury["prenes_DPH"] == 1 && this.Platce_DPH == true)
                                    {
                                        // chBOdpocitatDane is shared by all invoices in the
                                        // import, so one reverse-charge invoice from a VAT payer
                                        // is enough to leave it on.
                                        if (!chBOdpocitatDane) chBOdpocitatDane = true;
                                    }
                                }
                                break;
                            }
                        // The third drawn base also falls back to 0 for a self-closing element.
                        case "cerpano_zaklad3":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["cerpano_zaklad3"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                else
                                {
                                    newRowFaktury["cerpano_zaklad3"] = 0;
                                }
                                break;
                            }
                        // valorizace and valorizace_p are stored independently. Nothing here
                        // checks that the amount and the percentage agree.
                        case "valorizace":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["valorizace"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "valorizace_p":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["valorizace_p"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // sleva and sleva_p are likewise read separately, with no recomputation of
                        // one from the other.
                        case "sleva":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["sleva"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "sleva_p":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["sleva_p"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                            #region zaklady + dph
                        // zaklad1 to zaklad3 feed the retention and withheld percentage formulas.
                        // They take part only if they appear in the file before pozastavka and
                        // zadrzne.
                        case "zaklad1":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaklad1"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "zaklad2":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaklad2"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "zaklad3":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaklad3"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // Unlike cerpano_zaklad1, a self-closing element leaves this column unset
                        // rather than 0.
                        case "cerpano_valor1":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["cerpano_valor1"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "cerpano_valor2":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["cerpano_valor2"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "cerpano_valor3":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["cerpano_valor3"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // dph1 to dph3 enter only the mode-0 divisor of the retention and withheld
                        // percentages.
                        case "dph1":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["dph1"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "dph2":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["dph2"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "dph3":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["dph3"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // nezaokrouhlovat_dph is assigned as raw text. The column type decides how
                        // it is held.
                        case "nezaokrouhlovat_dph":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["nezaokrouhlovat_dph"] = reader.Value;
                                }
                                break;
                            }
                            #endregion zaklady + dph
                            #region pozastavka + zadrzne + zaloha
                        // If pozastavka follows and the retention modes differ, this value is
                        // replaced by the recomputed percentage. If pozastavka comes first, this
                        // element overwrites the computed one.
                        case "pozastavka_p":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["pozastavka_p"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // The retention percentage is recomputed only when the current retention
                        // mode differs from typ_pozastavka. The bases and VAT must then come
                        // before this element, because missing ones count as zero. Example: in
                        // mode 0, a retention of 50 over bases of 900 plus VAT of 100 gives 5. In
                        // other modes the VAT is left out, so the same figures give 50/900*100,
                        // about 5.56.
                        case "pozastavka":
                            {
                                // The amount is stored before the percentage is computed, so the
                                // formula below sees the value just read. A self-closing element
                                // still runs the computation with whatever pozastavka already
                                // holds.
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["pozastavka"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }

                                //vypocist si procento
                                if (!(this.typ_pozastavka == this.akt_pozastavka))
                                {
                                    // The percentage is reset to 0 first. With a zero denominator
                                    // it stays 0 instead of dividing by zero.
                                    newRowFaktury["pozastavka_p"] = 0;

                                    // Mode 0 divides by the bases plus VAT. Every other mode
                                    // divides by the bases alone.
                                    if (this.akt_pozastavka == 0)
                                    {
                                        if (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) +
                                            AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]) != 0)
                                        {
                                            // Example in mode 0: pozastavka 30, zaklad1 500,
                                            // zaklad2 80 and dph1 20 give 30/600*100 = 5. No
                                            // rounding is applied here.
                                            newRowFaktury["pozastavka_p"] = (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["pozastavka"]) / (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) +
                                                AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]))) * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) != 0)
                                        {
                                            // Example in another mode: pozastavka 30 over zaklad1
                                            // 500 and zaklad2 100 gives 30/600*100 = 5, whatever
                                            // dph1 to dph3 hold.
                                            newRowFaktury["pozastavka_p"] = (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["pozastavka"]) / (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]))) * 100;
                                        }
                                    }
                                }

                                break;
                            }
                        // The same ordering applies as for pozastavka_p. A later zadrzne with
                        // differing modes replaces this value.
                        case "zadrzne_p":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zadrzne_p"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // The withheld amount percentage follows the same rule as the retention:
                        // reset to 0, then computed over bases plus VAT in mode 0, or over bases
                        // only otherwise.
                        case "zadrzne":
                            {
                                // As with pozastavka, the recomputation below runs even for a
                                // self-closing element.
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zadrzne"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }

                                //vypocist si procento
                                if (!(this.typ_pozastavka == this.akt_pozastavka))
                                {
                                    newRowFaktury["zadrzne_p"] = 0;

                                    if (this.akt_pozastavka == 0)
                                    {
                                        if (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) +
                                            AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]) != 0)
                                        {
                                            // Example in mode 0: zadrzne 12, zaklad1 200 and dph1
                                            // 40 give 12/240*100 = 5.
                                            newRowFaktury["zadrzne_p"] = (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zadrzne"]) / (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) +
                                                AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"]))) * 100;
                                        }
                                    }
                                    else
                                    {
                                        if (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) != 0)
                                        {
                                            // Example in another mode: the same zadrzne 12 and
                                            // zaklad1 200 give 12/200*100 = 6, since dph1 is left
                                            // out.
                                            newRowFaktury["zadrzne_p"] = (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zadrzne"]) / (AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) + AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]))) * 100;
                                        }
                                    }
                                }

                                break;
                            }
                        // The total is stored as given. Nothing here checks it against the bases
                        // and VAT.
                        case "celkem":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["celkem"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // zaloha_p and zaloha are read independently, with no recomputation like
                        // the one for retention.
                        case "zaloha_p":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaloha_p"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "zaloha":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaloha"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                            #endregion pozastavka + zadrzne + zaloha
                            #region zaloha dle ZZL_V ?
                        // typ_sazby_zaloha is stored as raw text.
                        case "typ_sazby_zaloha":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["typ_sazby_zaloha"] = reader.Value;
                                }
                                break;
                            }
                        // dph_zaloha is parsed through the same decimal helpers as the other
                        // amounts.
                        case "dph_zaloha":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["dph_zaloha"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // zbyva is stored as given. It is not derived from the total or from the
                        // advance.
                        case "zbyva":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zbyva"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                            #endregion zaloha dle ZZL_V ?
                            #region subdodavatele + eib + sr
                        // subd_int, subd_ext, eib and sr are plain amounts parsed through the
                        // decimal helpers. Nothing here combines them with other columns.
                        case "subd_int":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["subd_int"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "subd_ext":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["subd_ext"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "eib":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["eib"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        case "sr":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["sr"] = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                break;
                            }
                        // Read in the same way as the other text fields. Empty elements leave the
                        // column unset.
                        case "fce_objednatel": // u obou odliseni pomalu odpadne
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["fce_objednatel"] = reader.Value;
                                }
                                break;
                            }
                        case "fce_zhotovitel": // u obou odliseni pomalu odpadne
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["fce_zhotovitel"] = reader.Value;
                                }
                                break;
                            }
                        #endregion subdodavatele + eib + sr
                        #region platby ze strany zpr
                        // zaplaceno is kept as text, unlike the neighbouring decimal fields.
                        case "zaplaceno":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["zaplaceno"] = reader.Value;
                                }
                                break;
                            }
                        // The payment and contract dates use the same parse, swap and retry
                        // pattern as the other dates.
                        case "dat_platby":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string dat_platby = reader.Value;
                                    
                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["dat_platby"] = this.Str2DateTime(dat_platby);
                                    }
                                    else
                                    {
                                        dat_platby = this.PrehodMesicDenvDatumu(dat_platby);
                                        newRowFaktury["dat_platby"] = this.Str2DateTime(dat_platby);
                                    }

                                    if (newRowFaktury["dat_platby"] == System.DBNull.Value && dat_platby != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        dat_platby = this.PrehodMesicDenvDatumu(dat_platby);
                                        newRowFaktury["dat_platby"] = this.Str2DateTime(dat_platby);
                                    }
                                }
                                break;
                            }
                        // A parse failure here can switch the date format for the rest of the
                        // import, just as a failure in an earlier date would.
                        case "datum_smlouvy":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string datum_smlouvy = reader.Value;
                                    
                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["datum_smlouvy"] = this.Str2DateTime(datum_smlouvy);
                                    }
                                    else
                                    {
                                        datum_smlouvy = this.PrehodMesicDenvDatumu(datum_smlouvy);
                                        newRowFaktury["datum_smlouvy"] = this.Str2DateTime(datum_smlouvy);
                                    }

                                    if (newRowFaktury["datum_smlouvy"] == System.DBNull.Value && datum_smlouvy != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        datum_smlouvy = this.PrehodMesicDenvDatumu(datum_smlouvy);
                                        newRowFaktury["datum_smlouvy"] = this.Str2DateTime(datum_smlouvy);
                                    }
                                }
                                break;
                            }
                        // datum_smlouvy_obj follows the same parse and retry steps as
                        // datum_smlouvy.
                        case "datum_smlouvy_obj":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    string datum_smlouvy_obj = reader.Value;
                                    
                                    if (!this.JinyFormatDatumu)
                                    {
                                        newRowFaktury["datum_smlouvy_obj"] = this.Str2DateTime(datum_smlouvy_obj);
                                    }
                                    else
                                    {
                                        datum_smlouvy_obj = this.PrehodMesicDenvDatumu(datum_smlouvy_obj);
                                        newRowFaktury["datum_smlouvy_obj"] = this.Str2DateTime(datum_smlouvy_obj);
                                    }

                                    if (newRowFaktury["datum_smlouvy_obj"] == System.DBNull.Value && datum_smlouvy_obj != string.Empty && this.JinyFormatDatumu == false)
                                    {
                                        this.JinyFormatDatumu = true;
                                        ds = this.KOnvertujNacteneFormatyFa(ds);
                                        datum_smlouvy_obj = this.PrehodMesicDenvDatumu(datum_smlouvy_obj);
                                        newRowFaktury["datum_smlouvy_obj"] = this.Str2DateTime(datum_smlouvy_obj);
                                    }
                                }
                                break;
                            }
                        #region jen import
                        // uc_doklad is copied as text.
                        case "uc_doklad":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["uc_doklad"] = reader.Value;
                                }
                                break;
                            }
                        // isprofin is copied as text.
                        case "isprofin":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["isprofin"] = reader.Value;
                                }
                                break;
                            }
                        // When akt_zapocitat is 0, the file value is ignored and the invoice
                        // always counts as offsettable.
                        case "zapocitatelne":
                            {
                                // When akt_zapocitat is 0 the reader is not advanced, so the loop
                                // passes over the element's text. A self-closing element is
                                // treated the same way.
                                if (this.akt_zapocitat == 0)//pri aktualizace ZP ne
                                {
                                    newRowFaktury["zapocitatelne"] = 1;
                                }
                                else
                                {
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        // The text is parsed as a whole number. Text that does not
                                        // parse falls through to 1.
                                        object radio_button_value = reader.Value;
                                        int zapocitatelne_hodnota;
                                        // Trim lets " 0 " parse as 0. Any whole number is
                                        // accepted, so 5 or -1 is stored unchanged, while "x" or
                                        // "1.0" gives 1.
                                        if (int.TryParse(radio_button_value.ToString().Trim(), out zapocitatelne_hodnota))
                                        {
                                            newRowFaktury["zapocitatelne"] = zapocitatelne_hodnota;
                                        }
                                        else
                                        {
                                            newRowFaktury["zapocitatelne"] = 1;
                                        }
                                    }
                                    else
                                    {
                                        // A self-closing element counts as offsettable.
                                        newRowFaktury["zapocitatelne"] = 1;
                                    }
                                }
                                break;
                            }
                            #endregion jen import
                            #endregion platby ze strany zpr
                            #endregion DATOVE POLOZKY
                        #region POLOZKY_FA
                        // Invoice items are read by a helper that takes over the reader for this
                        // subtree. The main loop continues from wherever the helper leaves it.
                        case "polozky_fa":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // The helper gets the reader on the polozky_fa start tag,
                                    // together with the current ds, and ds is not reassigned by
                                    // this call. If the helper leaves the reader above the invoice
                                    // depth, the loop ends at its next check. Otherwise the loop's
                                    // next Read moves past the node the helper stopped on, so that
                                    // node is not dispatched.
                                    this.NactiPolozkyFA(reader, ds);
                                }
                                break;
                            }
                        #endregion POLOZKY_FA
                        #region ROZPIS_FAKTURY_SR
                        // Instalments are read the same way, by a helper that shares the reader.
                        case "RozpisFakturySR":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // NactiSplatkyFa shares the reader and the DataSet in the same
                                    // way. The node it leaves the reader on is stepped over by the
                                    // loop's next Read, and returning above the invoice depth ends
                                    // the loop.
                                    this.NactiSplatkyFa(reader, ds);
                                }
                                break;
                            }
                            #endregion ROZPIS_FAKTURY_SR
                    }
                }
            }

            // This returns ds, which may be the DataSet replaced during date reconversion rather
            // than the one passed in.
            return ds;
        }
    }
}

/*
 * Reads import XML into DataSet tables, then matches the imported object tree against the
 * variant's existing one. NactiSdruzeni and NactiValorZP read the XmlReader forward until it
 * leaves the enclosing element. An id_partner or id_valor_ZP element opens a new row, and every
 * later field element writes into that row through class fields (drNewSdruzeni, NewRowZP1,
 * NewRowUtvary1), so field elements must come after the element that opens their row. Date parsing
 * shares the JinyFormatDatumu flag across rows and calls. KontrolaObjektoveStruktury then works on
 * the filled DataSet: it removes zero-quantity items and protocols left without items, copies the
 * existing structure, and writes matched codes into columns it adds. Because it adds those
 * columns, a second call on the same DataSet throws DuplicateNameException.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Xml;
using System.Data;

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// vybrane metody pro importu FA a importu ZP
    /// </summary>
    internal partial class SpolecneFunkceImportFaZP
    {
        /// <summary>
        /// Metoda provede nacitani XML souboru s daty sdruzeni zhotovitelu 
        /// </summary>
        /// <returns></returns>
        public DataSet NactiSdruzeni(XmlReader reader, DataSet ds)
        {
            // integer proměnné
            int depth = reader.Depth;
            // string prommene
            string typStr = string.Empty;

            // The loop runs while the reader is at or deeper than the starting depth. It therefore
            // covers the rest of the current element, its following siblings and all their
            // children, and it ends after the first node shallower than the start, such as the end
            // tag of the enclosing element. Read runs before the node is inspected, so the switch
            // never sees the node the reader sits on at entry.
            while (!(depth > reader.Depth))
            {
                reader.Read();
                // Text nodes, end tags and white space are passed over here, because each element
                // case reads its own text node.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Elements with other names are passed over, and their text nodes are read
                    // past on the next passes as non-element nodes.
                    switch (reader.LocalName)
                    {
                        case "id_partner":
                            // Each id_partner creates a member row and adds it to
                            // r_zakazky_clenove_sdruzeni straight away, so the poradi and procento
                            // that follow write into a row already in the table. A poradi or
                            // procento before the first id_partner of this call writes into
                            // whatever drNewSdruzeni held before.
                            drNewSdruzeni = ds.Tables["r_zakazky_clenove_sdruzeni"].NewRow();
                            ds.Tables["r_zakazky_clenove_sdruzeni"].Rows.Add(drNewSdruzeni);
                            if (!reader.IsEmptyElement)
                            {
                                // Read moves from the start tag to its text node, whose Value is
                                // the element text. A written-out but empty pair such as
                                // <id_partner></id_partner> is not IsEmptyElement, so Read lands
                                // on the end tag and the column gets an empty string.
                                reader.Read();
                                // TrimEnd removes only trailing white space, so any leading spaces
                                // stay in id_partner.
                                drNewSdruzeni["id_partner"] = reader.Value.TrimEnd();
                            }
                            break;
                        case "poradi":
                            // Here the text node is read only when the element is not empty.
                            if (reader.IsEmptyElement)
                                break;
                            reader.Read();
                            // Text that is not a whole number leaves poradi unset.
                            int poradi;
                            if (int.TryParse(reader.Value, out poradi))
                                drNewSdruzeni["poradi"] = poradi;
                            // lidr is set only when the stored poradi equals 1. For example,
                            // <poradi>1</poradi> gives poradi 1 and lidr 1, while
                            // <poradi>2</poradi> leaves lidr as the new row had it. The test reads
                            // the column, not the local, so a failed parse is caught by the DBNull
                            // check.
                            if (drNewSdruzeni["poradi"] != System.DBNull.Value && Convert.ToInt32(drNewSdruzeni["poradi"]) == 1)
                            {
                                drNewSdruzeni["lidr"] = 1;
                            }
                            break;
                        case "procento":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // procento goes to modulAspe.GlobalObj.VratJakoDecimalIDBnull as
                                // raw text, whereas NactiValorZP first passes its decimal texts
                                // through Str2Decimal.
                                drNewSdruzeni["procento"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(reader.Value);
                            }
                            break;
                    }
                }
            }
            // Returns the DataSet instance that was passed in, with the member rows added.
            return ds;
        }

        /// <summary>
        /// Metoda provede nacitani XML souboru s daty valorizacnich a zjistovacich protokolu. 
        /// </summary>
        /// <returns></returns>
        public DataSet NactiValorZP(XmlReader reader, DataSet ds)
        {
            // integer proměnné
            int depth = reader.Depth;
            // uroven is the level used to find or create utvary rows for the provadi chain.
            // provadi resets it to 1 and each id_provadi raises it by one, so the n-th id_provadi
            // after a provadi works on level n. Before any provadi in this call it is 0.
            int uroven = 0;
            // string prommene
            string typStr = string.Empty;
            // The approval elements (teldarel_schvaleno, datum_schvaleno, datum_neschvaleno, komentar)
            // are imported only when the variant has sledovat_stav_zp enabled. Otherwise they are
            // written as null.
            bool sledovat_stav_zp = false;

            // The variant property is tested for DBNull before ToString. bool.TryParse accepts
            // only True or False, in any letter case, so a stored value such as 1 leaves
            // sledovat_stav_zp false.
            object varSledovatStavZP = varianta.VratVlastnost("sledovat_stav_zp");
            if (varSledovatStavZP != System.DBNull.Value)
                bool.TryParse(varSledovatStavZP.ToString(), out sledovat_stav_zp);

            // This uses the same depth-bounded walk as NactiSdruzeni. Everything up to the end of
            // the enclosing element is read, and each id_valor_ZP inside it opens a new protocol
            // row.
            while (!(depth > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        // prevezmu si cislo faktury z pripadneho atributu
                        case "id_faktura":
                            // id_faktura writes into NewRowZP1, the row opened by the last
                            // id_valor_ZP, so it has to come after that element in the file.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["id_faktura"] = reader.Value.TrimEnd();
                            }
                            break;
                        case "id_valor_ZP":
                            // The row is filled with defaults before it is added at the end of
                            // this case. Later elements overwrite them: prenes_DPH, zapocitatelne
                            // and faze_ZP each replace a value set here.
                            NewRowZP1 = ds.Tables["z_valor_zjist_prot"].NewRow();
                            NewRowZP1["prenes_DPH"] = 0; // prenes dph = 0 pokud FA nebo ZP nema tento tag zadan - v tom pripade se nebudou generovat nove faktury ani dobropisy - vyjma kombinace FA k opravnemu dokladu
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // An empty id_valor_ZP still opens a row, with znacka set to an
                                // empty string rather than DBNull.
                                NewRowZP1["znacka"] = reader.Value.ToString().Trim();

                            }
                            else
                            {
                                NewRowZP1["znacka"] = string.Empty;
                            }
                            // With TELDAREL/EU funds enabled, phase 2 is the default. A later faze_ZP
                            // element may replace it.
                            if (TELDAREL_EU_fondy)
                            {
                                NewRowZP1["typ_teldarel_faze_ZP"] = 2;
                            }
                            // kod is minus one more than the current row count, so rows added one
                            // after another to an empty table get -1, -2, -3. These values stay
                            // distinct from earlier ones from this case as long as no rows are
                            // removed in between.
                            NewRowZP1["kod"] = -(ds.Tables["z_valor_zjist_prot"].Rows.Count + 1);
                            // vyber starts true, so each protocol read here begins selected.
                            NewRowZP1["vyber"] = true;

                            // priradim typ_pozastavka k nove faktuře (FA nebo ZP)
                            NewRowZP1["typ_pozastavka"] = typ_pozastavka;
                            

                            // zapocitatelne defaults to 1 here, and a later zapocitatelne element
                            // replaces it with a bool.
                            NewRowZP1["zapocitatelne"] = 1;
                            // The row is added here, before its field elements are read, so the
                            // following cases write directly into a row already in
                            // z_valor_zjist_prot.
                            ds.Tables["z_valor_zjist_prot"].Rows.Add(NewRowZP1);
                            break;
                        // Dates are parsed in one of two modes. While JinyFormatDatumu is false,
                        // the text goes to Str2DateTime unchanged. Once it is true, the text
                        // passes through PrehodMesicDenvDatumu first. The mode switches the first
                        // time a non-empty date gives DBNull in the first mode.
                        case "valor_vystaveni_od":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();

                                // The trimmed text is kept in datum, so the fallback below can
                                // test it for empty and pass it on again.
                                string datum = reader.Value.ToString().Trim();
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP1["valor_vystaveni_od"] = Str2DateTime(datum);
                                }
                                else
                                {
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["valor_vystaveni_od"] = Str2DateTime(datum);
                                }
                                // zde se pomoci konverze ze string (nactenyho ze souboru) do datum zjistí, že použitý formát není format ENU datumu (den/měsíc/rok) ale dané firmy
                                // proto za predpokladu, ze ve firme lze pouzit jen jeden format datumu, je v tomto xml dodavano jinak - (pokud zadny puvodni datum neni konvertovan, tj. JinyFormatDatumu == false)
                                // priznak JinyFormatDatumu se nastavi na TRUE, aby se to pomocne zjisťování nemuselo provadet vicekrat
                                if (NewRowZP1["valor_vystaveni_od"] == System.DBNull.Value && datum != string.Empty && !JinyFormatDatumu)
                                {
                                    // The flag is set before KOnvertujNacteneFormatyZP runs, so
                                    // the second mode applies for the rest of the import. The
                                    // DataSet returned by that call replaces ds, and the current
                                    // text is parsed again. If that also fails, the column stays
                                    // DBNull and there is no further retry, because the flag is
                                    // already set.
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    // PredchoziDatumyKonvertovany takes the value of
                                    // _PredchoziDatumyKonvertovany only after the earlier rows
                                    // have been converted again.
                                    PredchoziDatumyKonvertovany = _PredchoziDatumyKonvertovany;
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["valor_vystaveni_od"] = Str2DateTime(datum);
                                }
                            }
                            break;
                        case "valor_mesic_od":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The valorisation month and year are stored as raw text, without
                                // trimming.
                                NewRowZP1["valor_mesic_od"] = reader.Value;
                            }
                            break;
                        case "valor_rok_od":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["valor_rok_od"] = reader.Value;
                            }
                            break;
                        case "valor_k_vyr_fak_od":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Convert.ToInt32 throws FormatException for text that is not a
                                // whole number, and the exception leaves this method. A
                                // written-out empty pair reads an empty value and throws in the
                                // same way.
                                NewRowZP1["valor_k_vyr_fak_od"] = Convert.ToInt32(reader.Value);
                            }
                            break;
                        case "ID_Investor":
                        // Both spellings of the element name share one branch, and both write
                        // ID_investor.
                        case "id_investor":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["ID_investor"] = reader.Value.ToString().Trim(); ;
                                // porovnava se se znackou, proto musi bt tato znacka v tabulce partneri
                                if (NewRowZP1["ID_investor"].ToString().Trim() == "")
                                {
                                    // The placeholder znacka comes from the StringResource key
                                    // strNevypInv. A partneri row with that znacka is added only
                                    // if none exists yet, so several blank investors share one
                                    // row.
                                    NewRowZP1["ID_investor"] = StringResource.GetString("strNevypInv");
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNevypInv") + "'").Length == 0)
                                    {
                                        System.Data.DataRow NewPartneri = ds.Tables["partneri"].NewRow();
                                        NewPartneri["znacka"] = StringResource.GetString("strNevypInv");
                                        NewPartneri["nazev"] = "";
                                        // The placeholder partner's kod is minus the row count
                                        // before Add. For example, it is -4 when partneri holds 4
                                        // rows, and 0 when the table is empty.
                                        NewPartneri["kod"] = -ds.Tables["partneri"].Rows.Count;
                                        ds.Tables["partneri"].Rows.Add(NewPartneri);
                                    }
                                }
                                // Investori gets each distinct investor value once, the
                                // placeholder included.
                                if (!Investori.Contains(NewRowZP1["ID_investor"]))
                                {
                                    Investori.Add(NewRowZP1["ID_investor"]);
                                }
                            }
                            break;

                        case "ID_Dodavatel":
                        case "id_dodavatel":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // With a negative KodDodavatele, the supplier comes from the file
                                // text. Otherwise the text is read past and the znacka of the
                                // first dodavateli row is used, so that table must hold at least
                                // one row.
                                if (KodDodavatele < 0)
                                {
                                    NewRowZP1["ID_dodavatel"] = reader.Value.ToString().Trim();
                                }
                                else
                                {
                                    NewRowZP1["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                }
                                // A blank supplier is replaced by a placeholder, and the supplier
                                // recorded in Dodavatele, only for the PLANKOVA_OBEC firm type
                                // with akt_typ_sdruzeni other than 1. In every other case a blank
                                // value stays empty.
                                if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.PLANKOVA_OBEC && akt_typ_sdruzeni != 1)
                                {
                                    if (NewRowZP1["ID_dodavatel"].ToString().Trim() == "")
                                    {
                                        NewRowZP1["ID_dodavatel"] = StringResource.GetString("strNEvypDod");
                                        if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypDod") + "'").Length == 0)
                                        {
                                            System.Data.DataRow NewPartneri = ds.Tables["partneri"].NewRow();
                                            NewPartneri["znacka"] = StringResource.GetString("strNEvypDod");
                                            NewPartneri["nazev"] = "";
                                            // Unlike the investor and id_ing_st placeholders, this
                                            // partneri row gets no kod here.
                                            ds.Tables["partneri"].Rows.Add(NewPartneri);
                                        }
                                    }
                                    if (!Dodavatele.Contains(NewRowZP1["ID_dodavatel"]))
                                    {
                                        Dodavatele.Add(NewRowZP1["ID_dodavatel"]);
                                    }
                                }
                            }
                            else
                            {
                                if (KodDodavatele < 0)
                                {
                                }
                                else
                                {
                                    // For an empty supplier element with KodDodavatele at zero or
                                    // above, both the first dodavateli znacka and the code
                                    // KodDodavatele itself are stored. The non-empty branch above
                                    // stores only the znacka.
                                    NewRowZP1["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                    NewRowZP1["k_dodavatel"] = KodDodavatele;
                                }
                            }
                            break;
                        case "ID_Ing_St":
                        case "id_ing_st":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // id_ing_st uses the same pattern of blank text, placeholder and
                                // partneri row as investors, with its own key strNEvypPartner.
                                NewRowZP1["id_ing_st"] = reader.Value.ToString().Trim(); ;
                                // porovnava se se znackou, proto musi bt tato znacka v tabulce partneri
                                if (NewRowZP1["id_ing_st"].ToString().Trim() == "" && !Investori.Contains(NewRowZP["id_ing_st"].ToString().Trim()))
                                {
                                    NewRowZP1["id_ing_st"] = StringResource.GetString("strNEvypPartner");
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypPartner") + "'").Length == 0)
                                    {
                                        System.Data.DataRow NewPartneri = ds.Tables["partneri"].NewRow();
                                        NewPartneri["znacka"] = StringResource.GetString("strNEvypPartner");
                                        NewPartneri["nazev"] = "";
                                        NewPartneri["kod"] = -ds.Tables["partneri"].Rows.Count;
                                        ds.Tables["partneri"].Rows.Add(NewPartneri);
                                    }
                                }
                                // The trimmed id_ing_st value goes into Investori, the same list
                                // that collects investors.
                                if (!Investori.Contains(NewRowZP1["id_ing_st"].ToString().Trim()))
                                {
                                    Investori.Add(NewRowZP1["id_ing_st"].ToString().Trim());
                                }
                            }
                            break;

                        case "zapocitatelne":
                            // This case reads without an IsEmptyElement check. Only the exact text
                            // 1 gives true, so 0, true or an empty value all give false and
                            // replace the default 1.
                            reader.Read();
                            NewRowZP1["zapocitatelne"] = reader.Value.ToString().Trim() == "1";
                            break;
                        case "nerozl_inv":
                            reader.Read();
                            // nerozl_inv follows the same rule: it is true only for the text 1.
                            NewRowZP1["nerozl_inv"] = reader.Value.ToString().Trim() == "1";
                            break;
                        // The user is asked once per import whether to continue when a file
                        // without TELDAREL contains TELDAREL phases. Cancel closes the reader, and after
                        // that the loop condition ends the parse.
                        case "faze_ZP":
                            // jde o import FA nepoužívající TELDAREL a importuje se typ TELDAREL fáze ZP
                            if (!TELDAREL_EU_fondy && !BylMessazeTELDAREL)
                            {
                                // The prompt text and its title come from the StringResource keys
                                // strImportZPFaze and strASPE.
                                if (DialogResult.Cancel == MessageBox.Show(StringResource.GetString("strImportZPFaze"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel))
                                {
                                    reader.Close();
                                }
                                else
                                {
                                    BylMessazeTELDAREL = true;
                                }
                            }
                            // Phases are stored only when TELDAREL_EU_fondy is on. When it is off,
                            // nothing is written and the element text is read past by the main
                            // loop. ReadString returns the element text and leaves the reader on
                            // its end tag.
                            if (!reader.IsEmptyElement && TELDAREL_EU_fondy)
                            {
                                // zkusim, zda-li je faze zadana
                                string hodnota = reader.ReadString();

                                if (hodnota == string.Empty)
                                {
                                    // pokud je prazdna, tak se do TELDAREL kategorizaci importuje 2
                                    NewRowZP1["typ_teldarel_faze_ZP"] = 2;
                                }
                                else
                                {
                                    int faze = 0;
                                    faze = modulAspe.GlobalObj.VratJakoIntIDBnull(hodnota);
                                    // Only phases 1 through 8 are kept, and any other result of
                                    // VratJakoIntIDBnull falls back to phase 2. For example, text
                                    // 5 stores 5, while text 12 stores 2.
                                    if (faze > 0 && faze < 9)
                                    {
                                        NewRowZP1["typ_teldarel_faze_ZP"] = faze;
                                    }
                                    else
                                    {
                                        NewRowZP1["typ_teldarel_faze_ZP"] = 2;
                                    }
                                }
                            }
                            else
                            {
                                // An empty faze_ZP element with TELDAREL_EU_fondy on also gives
                                // phase 2.
                                if (TELDAREL_EU_fondy)
                                    NewRowZP1["typ_teldarel_faze_ZP"] = 2;
                            }
                            break;
                        case "ID_dodatek":
                        case "id_dodatek":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["ID_dodatek"] = reader.Value.ToString().Trim();
                            }
                            typStr = "4";
                            break;
                        case "nazev":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The nazev element fills nazev_dod, and an empty element stores
                                // an empty string rather than DBNull.
                                NewRowZP1["nazev_dod"] = reader.Value.ToString().Trim();

                            }
                            else
                            {
                                NewRowZP1["nazev_dod"] = string.Empty;
                            }
                            break;
                        case "provadi":
                            // provadi starts a new chain of units: the level goes back to 1 and
                            // there is no predecessor, so the next id_provadi finds or creates a
                            // unit on level 1.
                            uroven = 1;
                            posl_kodUtvaru = 0;
                            break;
                        case "id_provadi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Units are looked up by level and znacka. Apostrophes in the text
                                // are doubled so that they stay inside the quoted filter literal.
                                System.Data.DataRow[] rU1 = ds.Tables["utvary"].Select("k_uroven = " + uroven + " and znacka = '" + reader.Value.ToString().Trim().Replace("'", "''") + "'");
                                if (rU1.Length == 0)
                                {
                                    NewRowUtvary1 = ds.Tables["utvary"].NewRow();
                                    // A new unit is linked through k_predch to the unit of the
                                    // previous id_provadi. At the start of a chain posl_kodUtvaru
                                    // is 0, so k_predch stays unset.
                                    if (posl_kodUtvaru != 0)
                                    {
                                        NewRowUtvary1["k_predch"] = posl_kodUtvaru;
                                    }
                                    // kod and posl_kodUtvaru get the same value, because the row
                                    // count is read twice before Add. Trace: utvary has 2 rows,
                                    // then provadi arrives and a new id_provadi A gets kod -3 on
                                    // level 1. A new id_provadi B then gets kod -4, k_predch -3
                                    // and level 2.
                                    NewRowUtvary1["kod"] = -(ds.Tables["utvary"].Rows.Count + 1);
                                    posl_kodUtvaru = -(ds.Tables["utvary"].Rows.Count + 1);
                                    NewRowUtvary1["znacka"] = reader.Value.ToString().Trim();
                                    // Each id_provadi overwrites ID_provadi and k_provadi, so in
                                    // the trace above the protocol ends with B and k_provadi -4,
                                    // the deepest unit of the chain.
                                    NewRowZP1["ID_provadi"] = NewRowUtvary1["znacka"];
                                    NewRowZP1["k_provadi"] = NewRowUtvary1["kod"];
                                    NewRowUtvary1["k_uroven"] = uroven;
                                    uroven++;
                                    ds.Tables["utvary"].Rows.Add(NewRowUtvary1);
                                }
                                else
                                {
                                    // An existing unit is reused: its kod becomes the predecessor
                                    // for the next level, and uroven still goes up by one.
                                    NewRowZP1["ID_provadi"] = rU1[0]["znacka"];
                                    NewRowZP1["k_provadi"] = rU1[0]["kod"];
                                    posl_kodUtvaru = Convert.ToInt32(rU1[0]["kod"]);
                                    uroven++;
                                }
                            }
                            break;

                        case "valorizace_procento":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Decimal texts pass through Str2Decimal and then
                                // VratJakoDecimalIDBnull before they are stored. The retention
                                // amounts and the zadrzne values use the same pair.
                                NewRowZP1["valorizace_p"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "pozastavka_procento":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["pozastavka_p"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "pozastavka":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["pozastavka"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        // The plain text fields from here on are stored trimmed, and only for a
                        // non-empty element. An empty element leaves the column as the row had it.
                        case "misto_stavby":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["misto_stavby"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "okres":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["okres"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "vystaveni":
                            // IsEmptyElement is tested on the vystaveni element before the reader
                            // moves to its text node.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string datum = reader.Value.ToString().Trim();
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP1["vystaveni"] = Str2DateTime(datum);
                                }
                                else
                                {
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["vystaveni"] = Str2DateTime(datum);
                                }
                                // Same two-mode parse and one-time fallback as valor_vystaveni_od,
                                // so a vystaveni date can also switch JinyFormatDatumu for the
                                // whole import.
                                if (NewRowZP1["vystaveni"] == System.DBNull.Value && datum != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    PredchoziDatumyKonvertovany = _PredchoziDatumyKonvertovany;
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["vystaveni"] = Str2DateTime(datum);
                                }


                                // A date that could not be parsed leaves mesic and rok unset.
                                if (NewRowZP1["vystaveni"] == System.DBNull.Value)
                                    break;
                                // výpočet rozpočtového období - tyto datum jsou jednou pro cely blok
                                object mesicDPP = Convert.ToDateTime(NewRowZP1["vystaveni"]).Month;
                                // mesic is stored as a two-character month, so month 3 becomes 03
                                // and month 11 stays 11. rok takes the year as an integer. Neither
                                // is set unless vystaveni parsed.
                                if ((int)mesicDPP < 10 && mesicDPP.ToString().Trim().Length < 2)
                                {
                                    mesicDPP = "0" + mesicDPP.ToString().Trim();
                                }
                                NewRowZP1["mesic"] = mesicDPP.ToString().Trim();
                                NewRowZP1["rok"] = Convert.ToDateTime(NewRowZP1["vystaveni"]).Year;
                            }
                            break;
                        case "datum_valor_vyprac":
                            // pokud je vynechan, přidam datum  Vystaveni
                            if (reader.IsEmptyElement)
                            {
                                // An empty datum_valor_vyprac copies vystaveni, which holds a date
                                // only if vystaveni came earlier in the same protocol. Otherwise
                                // the column gets whatever vystaveni holds at this point.
                                NewRowZP1["datum_valor_vyprac"] = NewRowZP1["vystaveni"];
                            }
                            else
                            {
                                reader.Read();
                                // A filled datum_valor_vyprac follows the same two-mode parse and
                                // fallback as the other dates.
                                string datum = reader.Value.ToString().Trim();
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP1["datum_valor_vyprac"] = Str2DateTime(datum);
                                }
                                else
                                {
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_valor_vyprac"] = Str2DateTime(datum);
                                }
                                if (NewRowZP1["datum_valor_vyprac"] == System.DBNull.Value && datum != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    PredchoziDatumyKonvertovany = _PredchoziDatumyKonvertovany;
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_valor_vyprac"] = Str2DateTime(datum);
                                }
                            }
                            break;
                        case "smlouva":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["smlouva"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // mesic_dan_obdobi and rok_dan_obdobi are kept as trimmed text taken from
                        // the file, unlike mesic and rok, which come from vystaveni.
                        case "mesic_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["mesic_dan_obdobi"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "rok_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["rok_dan_obdobi"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "smlouva_objednatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["smlouva_objednatel"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhotovitele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_zhotovitele"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_objednatele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_objednatele"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhot_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_zhot_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_obje_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_obje_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // The second set of signatory fields, those ending in 2, is stored in the
                        // same way as the first set.
                        case "za_zhotov2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_zhotov2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_objedn2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_objedn2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhot_f2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_zhot_f2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_obje_f2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["za_obje_f2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "kde":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["kde"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "zadrzne":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["zadrzne"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "zadrzne_procento":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["zadrzne_p"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "ing_popis_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["ing_popis_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "ing_stavby":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["ing_stavby"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "ing_funkce":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP1["ing_funkce"] = reader.Value.ToString().Trim(); 
                            }
                            break;

                        // patri do proměnné Prenes_DPH
                        case "prenes_DPH":
                            // prenes_DPH is read without an IsEmptyElement check and stored as raw
                            // text, replacing the default 0 set when the row was opened.
                            reader.Read();
                            NewRowZP1["prenes_DPH"] = reader.Value;
                            break;

                            //data nemus byt vzdy vyplnena
                        case "teldarel_schvaleno":
                            // The non-short-circuit & evaluates both sides, and no text is read
                            // when either is false. Only the exact text True stores true, so true,
                            // 1 or any other text stores false.
                            if (!reader.IsEmptyElement & sledovat_stav_zp)
                            {
                                reader.Read();
                                if (reader.Value.ToString().Trim() == "True")
                                    NewRowZP1["teldarel_schvaleno"] = true;
                                else
                                    NewRowZP1["teldarel_schvaleno"] = false;
                            }
                            else NewRowZP1["teldarel_schvaleno"] = System.DBNull.Value;
                            break;
                        case "datum_schvaleno":
                            if (!reader.IsEmptyElement & sledovat_stav_zp)
                            {
                                reader.Read();
                                // Approval dates use the same two-mode parse and fallback as the
                                // other dates, so they too can switch JinyFormatDatumu.
                                string datum = reader.Value.ToString().Trim();
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP1["datum_schvaleno"] = Str2DateTime(datum);
                                }
                                else
                                {
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_schvaleno"] = Str2DateTime(datum);
                                }
                                if (NewRowZP1["datum_schvaleno"] == System.DBNull.Value && datum != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    PredchoziDatumyKonvertovany = _PredchoziDatumyKonvertovany;
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_schvaleno"] = Str2DateTime(datum);
                                }
                            }
                            else NewRowZP1["datum_schvaleno"] = System.DBNull.Value;
                            break;
                        case "datum_neschvaleno":
                            if (!reader.IsEmptyElement & sledovat_stav_zp)
                            {
                                reader.Read();
                                // datum_neschvaleno repeats the datum_schvaleno handling,
                                // including the DBNull written when tracking is off.
                                string datum = reader.Value.ToString().Trim();
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP1["datum_neschvaleno"] = Str2DateTime(datum);
                                }
                                else
                                {
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_neschvaleno"] = Str2DateTime(datum);
                                }
                                if (NewRowZP1["datum_neschvaleno"] == System.DBNull.Value && datum != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    PredchoziDatumyKonvertovany = _PredchoziDatumyKonvertovany;
                                    datum = PrehodMesicDenvDatumu(datum);
                                    NewRowZP1["datum_neschvaleno"] = Str2DateTime(datum);
                                }
                            }
                            else NewRowZP1["datum_neschvaleno"] = System.DBNull.Value;
                            break;
                        case "komentar":
                            if (!reader.IsEmptyElement & sledovat_stav_zp)
                            {
                                reader.Read();
                                // The comment text is stored trimmed, and only when tracking is
                                // on.
                                NewRowZP1["komentar"] = reader.Value.ToString().Trim();
                            }
                            else NewRowZP1["komentar"] = System.DBNull.Value;
                            break;
                    }
                }
            }
            // Returns ds, which a date fallback may have replaced with the DataSet from
            // KOnvertujNacteneFormatyZP, so callers must use the returned value.
            return ds;
        }

        /// <summary>
        /// metoda poskytující přístup ke vlasnosti _dsObjektovaStrukturaPuvodni (v případě FA nepoužívaná - tyto data jsou v tomto případě vždy aktualizována - jde jen o to je načíst z modulu workflow, zde chceme stav, který je v DB vždy jen při prvním importu ZP)
        /// </summary>
        public System.Data.DataSet _dsObjektovaStrukturaPuvodni
        {
            // Returns the copy that KontrolaObjektoveStruktury takes of dsVsechnyObjekty right
            // after it loads or reuses that DataSet.
            get { return dsObjektovaStrukturaPuvodni; }
        }

        /// <summary>
        /// Metoda provede pripadnou modifikaci objektove struktury, aby se provedl spravny import.
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>       
        public DataSet KontrolaObjektoveStruktury(DataSet ds, ImodulRealizace modulRealizace)
        {
            // kontrola, zda v položkach nejsou nulová množství, pokud jsou nalezena, je nutné je vymazat

            System.Data.DataRow[] VymazPolozky = ds.Tables["z_polozky"].Select("mnozstvi = 0.00 and provedeno = 0.00 ");
            // pokud je nalezena alespoň jedna a pokud je nalezena, tak je nutno cely cyklus projet znovu, protoze se muze stat,
            // ze po mazani polozek nebude u nejakeho ZP zbyvat ani jedna, tedy je i ZP nutno vymazat

            while (VymazPolozky.Length != 0)
            {
                // The item's protocol code is saved before Delete, because the current values of a
                // deleted row can no longer be read.
                int kodZP = Convert.ToInt32(VymazPolozky[0]["k_zjist_protokol"]);

                VymazPolozky[0].Delete();
                // AcceptChanges makes the deletion final, so the row leaves the table and later
                // Select calls no longer see it. Trace: protocol 7 has two zero items. The first
                // pass deletes one and keeps the protocol; the second pass deletes the other,
                // finds no item left and deletes protocol 7.
                ds.Tables["z_polozky"].AcceptChanges();
                // kontrola, zda v ZP zustaly polozky,
                if (ds.Tables["z_polozky"].Select("k_zjist_protokol = " + kodZP).Length == 0)
                {
                    // pokud ne, je ZP nutno vymazat
                    ds.Tables["z_zjist_prot"].Select("kod = " + kodZP)[0].Delete();
                    // The protocol row selected above must exist, since indexing an empty result
                    // throws IndexOutOfRangeException. AcceptChanges then removes it from
                    // z_zjist_prot.
                    ds.Tables["z_zjist_prot"].AcceptChanges();
                }
                // The search runs again on each pass because the previous array holds a row that
                // is now removed.
                VymazPolozky = ds.Tables["z_polozky"].Select("mnozstvi = 0.00 and provedeno = 0.00 ");
            }

            //definovani datasetu se vsemi objekty v dane variantě
            if (!ImportFa) dsVsechnyObjekty = modulRealizace.VratObjektovuStrukturuVarianty(varianta.KodRStrom);
            // DataSet.Copy copies both structure and data, so dsObjektovaStrukturaPuvodni keeps
            // this state even when dsVsechnyObjekty changes later.
            dsObjektovaStrukturaPuvodni = dsVsechnyObjekty.Copy();

            // The added columns hold, for each imported row, its match in the existing structure:
            // k_nahrada on objects, the etapa2 trio on protocols and valorisation rows, and the
            // polozky2 trio on items. log is added here without being filled.
            ds.Tables["objekty"].Columns.Add("k_nahrada", typeof(int));
            ds.Tables["z_zjist_prot"].Columns.Add("etapa2", typeof(string));
            ds.Tables["z_zjist_prot"].Columns.Add("etapazn2", typeof(string));
            ds.Tables["z_zjist_prot"].Columns.Add("k_etapa2", typeof(int));
            ds.Tables["z_objekty_valor"].Columns.Add("etapa2", typeof(string));
            ds.Tables["z_objekty_valor"].Columns.Add("etapazn2", typeof(string));
            ds.Tables["z_objekty_valor"].Columns.Add("k_etapa2", typeof(int));
            ds.Tables["z_polozky"].Columns.Add("IDPolozky2", typeof(string));
            ds.Tables["z_polozky"].Columns.Add("k_polozky2", typeof(int));
            ds.Tables["z_polozky"].Columns.Add("typ_sazby2", typeof(int));
            ds.Tables["objekty"].Columns.Add("log", typeof(bool));

            // Both views below sort on klic, so after this call ds.Tables["objekty"] must have a
            // klic column. dsVsechnyObjekty.Tables[0] must have one whose values can equal the
            // imported ones.
            VytvorKlicRozpoctu(ds.Tables["objekty"], "kod", "k_predch", "znacka", "ID_Varianta");

            System.Data.DataView dv = new System.Data.DataView(ds.Tables["objekty"]);
            dv.Sort = "klic ASC";

            // DataView.Find needs the view sorted on the searched column. It returns the row index
            // in the sorted view, or -1 when no row has the key.
            System.Data.DataView dv1 = new System.Data.DataView(dsVsechnyObjekty.Tables[0]);
            dv1.Sort = "klic ASC";


            int n = 0;
            for (int i = 0; i < dv.Count; i++)
            {
                System.Data.DataRowView d = dv[i];
                // Each imported object is matched by klic alone, and n is its index in the sorted
                // view of existing objects.
                n = dv1.Find(d["klic"]);
                if (n > -1)
                {
                    System.Data.DataRowView d1 = dv1[n];
                    // Node type 12 rows store their match in k_nahrada and pass the matched code
                    // to their valorisation rows. etapazn2 joins znacka and nazev with a hyphen,
                    // so SO01 and Most give SO01-Most.
                    if ((int)d["k_typ_uzlu"] == 12)
                    {
                        // rozšířím objekty o sloupec k_nahrada
                        ds.Tables["objekty"].Select("kod = " + d["kod"])[0]["k_nahrada"] = (int)d1["kod"];
                        System.Data.DataRow[] ObjektyValor = ds.Tables["z_objekty_valor"].Select("k_etapa = " + d["kod"]);
                        foreach (System.Data.DataRow r3 in ObjektyValor)
                        {
                            r3["k_etapa2"] = (int)d1["kod"];
                            r3["etapazn2"] = d1["znacka"].ToString().Trim() + "-" + d1["nazev"].ToString().Trim();
                            r3["etapa2"] = d1["znacka"];
                        }

                        // Whether this object's protocols also get the matched etapa depends on
                        // checkZPConflict for the matched code. Either way they are marked vyber.
                        if (checkZPConflict((int)d1["kod"]))
                        {
                            System.Data.DataRow[] rZP = ds.Tables["z_zjist_prot"].Select("k_etapa = " + d["kod"]);
                            foreach (System.Data.DataRow r4 in rZP)
                            {
                                r4["vyber"] = true;
                                r4["k_etapa2"] = (int)d1["kod"];
                                r4["etapazn2"] = d1["znacka"].ToString().Trim() + "-" + d1["nazev"].ToString().Trim();
                                r4["etapa2"] = d1["znacka"];
                            }
                        }
                        else
                        {
                            System.Data.DataRow[] rZP = ds.Tables["z_zjist_prot"].Select("k_etapa = " + d["kod"]);
                            foreach (System.Data.DataRow r4 in rZP)
                            {
                                r4["vyber"] = true;
                            }
                        }
                    }
                    // Node type 14 rows only record their match in k_nahrada.
                    if ((int)d["k_typ_uzlu"] == 14)
                    {
                        ds.Tables["objekty"].Select("kod = " + d["kod"])[0]["k_nahrada"] = (int)d1["kod"];
                    }
                    // For node type 15, each item takes the matched item code only if its protocol
                    // is selected. Items of an unselected protocol get k_polozky2 cleared but
                    // IDPolozky2 still set. Each item's protocol must exist, since the [0] index
                    // throws on an empty Select.
                    if ((int)d["k_typ_uzlu"] == 15)
                    {
                        System.Data.DataRow[] rPolZaznam = ds.Tables["z_polozky"].Select("k_polozka = " + d["kod"]);
                        foreach (System.Data.DataRow r in rPolZaznam)
                        {
                            if (Convert.ToBoolean(ds.Tables["z_zjist_prot"].Select("kod=" + r["k_zjist_protokol"])[0]["vyber"]))
                            {
                                r["k_polozky2"] = (int)d1["kod"];
                                r["IDPolozky2"] = d1["znacka"];
                                r["typ_sazby2"] = d1["typ_sazby"];
                            }
                            else
                            {
                                r["k_polozky2"] = System.DBNull.Value;
                                r["IDPolozky2"] = d1["znacka"];
                            }
                        }
                    }
                }
                else
                {
                    // polozka do nove struktury nebyla zarazena - muze byt tedy volana trasa, ktera existuje, ale neuvadi da pohled na již existující strukturu
                    // proto se musí projít "sablona" - zařadit ZP dle sablon
                    if (Convert.ToInt32(d["k_typ_uzlu"]) == 15)
                    {
                        // With no match, the object row is found again by klic, and its k_predch
                        // chain is followed up to the nearest node type 12 ancestor. That ancestor
                        // must exist, or indexing an empty Select result throws.
                        System.Data.DataRow rr = ds.Tables["objekty"].Select("klic='" + d["klic"].ToString() + "'")[0];
                        while (Convert.ToInt32(rr["k_typ_uzlu"]) != 12)
                        {
                            rr = ds.Tables["objekty"].Select("kod=" + rr["k_predch"].ToString())[0];
                        }
                        // If the ancestor was matched, its replacement is looked up. When the
                        // replacement has no node type 12 rows whose k_predch equals its k_kod,
                        // the item is skipped and its protocols are left unchanged.
                        if (rr["k_nahrada"] != System.DBNull.Value)
                        {
                            // najde se ocislovana sablona nahrazujiciho objektu. POkud nema tato sablona ocislovane podrrozpocty, pak se vsechny nove polozky nebudou importovat
                            rr = dsVsechnyObjekty.Tables[0].Select("k_typ_uzlu = 12 and kod = " + rr["k_nahrada"].ToString())[0];
                            if (dsVsechnyObjekty.Tables[0].Select("k_typ_uzlu = 12 and k_predch=" + rr["k_kod"]).Length == 0)
                            {
                                // neexistuje ocislovana sablona nahrazujiciho objektu. ergo se nebudou importovat ZP do tohoto nahrazujiciho uzlu
                                continue;
                            }
                            // Otherwise, each protocol that holds this item loses its target
                            // etapa, and all items of that protocol lose their target item code
                            // and IDPolozky2.
                            System.Data.DataRow[] rPolZaznam = ds.Tables["z_polozky"].Select("k_polozka=" + d["kod"]);
                            foreach (System.Data.DataRow r in rPolZaznam)
                            {
                                System.Data.DataRow rZP = ds.Tables["z_zjist_prot"].Select("kod=" + r["k_zjist_protokol"].ToString())[0];
                                rZP["k_etapa2"] = System.DBNull.Value;
                                rZP["etapa2"] = System.DBNull.Value;
                                rZP["etapazn2"] = System.DBNull.Value;
                                System.Data.DataRow[] rPolZaznam2 = ds.Tables["z_polozky"].Select("k_zjist_protokol=" + rZP["kod"]);
                                foreach (System.Data.DataRow r1 in rPolZaznam2)
                                {
                                    r1["k_polozky2"] = System.DBNull.Value;
                                    r1["IDPolozky2"] = System.DBNull.Value;                                    
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // do pozlek se nejsou jine polzky nebo podrozpocty - proto vysypu neprirazene polzoky a zps do neprirazeneho objektu
                            System.Data.DataRow[] rPolZaznam = ds.Tables["z_polozky"].Select("k_polozka=" + d["kod"]);
                            // When the ancestor has no match, the same clearing runs: each
                            // protocol with this item and all items of that protocol lose their
                            // target values.
                            foreach (System.Data.DataRow r in rPolZaznam)
                            {
                                System.Data.DataRow rZP = ds.Tables["z_zjist_prot"].Select("kod=" + r["k_zjist_protokol"].ToString())[0];
                                rZP["k_etapa2"] = System.DBNull.Value;
                                rZP["etapa2"] = System.DBNull.Value;
                                rZP["etapazn2"] = System.DBNull.Value;
                                System.Data.DataRow[] rPolZaznam2 = ds.Tables["z_polozky"].Select("k_zjist_protokol=" + rZP["kod"]);
                                foreach (System.Data.DataRow r1 in rPolZaznam2)
                                {
                                    r1["k_polozky2"] = System.DBNull.Value;
                                    r1["IDPolozky2"] = System.DBNull.Value;
                                }
                            }
                        }
                    }
                }
            }
            // vyhledani a priprave importu prenosu zadrzneho na dodatky
            System.Data.DataRow[] r5 = ds.Tables["z_zjist_prot"].Select("cesta_dod not is null");
            // etapa_dod is added after the Select. The rows in r5 are the same row objects, so
            // they gain the column too, starting as DBNull.
            ds.Tables["z_zjist_prot"].Columns.Add("etapa_dod", typeof(int));
            if (r5.Length != 0)
            {
                foreach (System.Data.DataRow r in r5)
                {
                    if (r["etapa_dod"] == System.DBNull.Value)
                    {
                        // Each protocol with cesta_dod is linked through the dodatky row whose
                        // id_dodatek equals cesta_dod, then through the objekty row whose kod is
                        // that row's etapa1, and it takes that object's k_nahrada. Both lookups
                        // must find a row, or indexing [0] throws.
                        System.Data.DataRow[] r2 = ds.Tables["dodatky"].Select("id_dodatek='" + r["cesta_dod"] + "'");
                        System.Data.DataRow[] r3 = ds.Tables["objekty"].Select("kod =" + r2[0]["etapa1"]);
                        r["etapa_dod"] = r3[0]["k_nahrada"];
                    }
                }
            }
            // Returns the same ds, with zero items and empty protocols removed and the target
            // columns filled.
            return ds;

        }
    }
}

/*
 * Reads one protocol block of an import XML into a new row of the z_zjist_prot table of the given
 * DataSet, and may add placeholder rows to partneri. NactiZP moves the reader forward until it
 * leaves the depth of the block and dispatches on each element's local name, writing the element's
 * text into matching columns of the current row. That row is held in the shared field NewRowZP,
 * which only the ID_ZP or id_ZP element creates, so that element must come before the other fields
 * of a protocol; the stage columns are copied from NewRowObjekty, which must already be set.
 * Shared state such as Investori, Dodavatele, BylMessazeTELDAREL and JinyFormatDatumu carries over
 * between calls. The method returns the DataSet it ends with, or null when the user cancels at the
 * phase prompt.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using AspeClient.modulAspe;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Controls.Export
{
    internal partial class SpolecneFunkceImportFaZP
    {
        /// <summary>
        /// Reads from the reader's current position and returns ds, or the set returned by
        /// KOnvertujNacteneFormatyZP when a date forces a format change, or null on cancel. On a
        /// normal return the reader is left on the first node shallower than the block's content,
        /// and the caller continues reading from there.
        /// </summary>
        private DataSet NactiZP(XmlTextReader reader, DataSet ds)
        {
            // The first Read steps into the block, and its depth becomes the floor for the loop:
            // every node at that depth or deeper is consumed here, and the first shallower node
            // ends it, such as the closing tag of the enclosing element.
            reader.Read();
            int depth1 = reader.Depth;
            while (depth1 <= reader.Depth)
            {
                reader.Read();
                // Only element nodes are dispatched, while text, whitespace and end tags are
                // passed over. A case that reads its own text node leaves the reader on that text,
                // so the next Read lands after it.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    #region switch hlavicka
                    // LocalName matching is case-sensitive, so several fields list two spellings.
                    // An element with no case here is ignored, but its child elements still pass
                    // through this switch.
                    switch (reader.LocalName)
                    {
                        // Each ID_ZP opens a new protocol: a fresh row is created, given defaults
                        // and added to z_zjist_prot at once. Every later case writes into that row
                        // through NewRowZP until the next ID_ZP.
                        case "ID_ZP":
                        case "id_ZP":
                            //nacteni radku ds z ulozeneho typu
                            NewRowZP = ds.Tables["z_zjist_prot"].NewRow();
                            // prenes_DPH defaults to 0 and changes only if a prenes_DPH element
                            // follows.
                            NewRowZP["prenes_DPH"] = 0;
                            if (!reader.IsEmptyElement)
                            {
                                // For a non-empty element the next node is its text, and its
                                // trimmed value becomes the protocol mark. An empty element gives
                                // an empty mark.
                                reader.Read();
                                NewRowZP["znacka"] = reader.Value.ToString().Trim();
                            }
                            else
                            {
                                NewRowZP["znacka"] = string.Empty;
                            }
                            // Only with TELDAREL_EU_fondy does a new protocol get phase 2 up
                            // front, so the row keeps that phase even when no faze_ZP element
                            // follows.
                            if (TELDAREL_EU_fondy)
                            {
                                NewRowZP["typ_teldarel_faze_ZP"] = 2;
                            }
                            // kod is derived from the row count before this row is added. The
                            // first protocol gets -1, and with two rows already present the next
                            // gets -3, so the values stay distinct as long as no rows are removed
                            // during the import.
                            NewRowZP["kod"] = -(ds.Tables["z_zjist_prot"].Rows.Count + 1);
                            NewRowZP["vyber"] = false;
                            NewRowZP["typ_zp"] = 1;
                            // k_etapa and ObjektNadZP are both the negated count of objekty rows
                            // at the moment the protocol opens. For example, three object rows
                            // give -3 for both.
                            NewRowZP["k_etapa"] = -ds.Tables["objekty"].Rows.Count;
                            ObjektNadZP = -ds.Tables["objekty"].Rows.Count;
                            // IDEtapa and etapazn come from NewRowObjekty, so an object row must
                            // have been read before any protocol. A znacka "A1" with nazev "Most"
                            // gives etapazn "A1-Most", since both parts are trimmed and joined by
                            // a hyphen.
                            NewRowZP["IDEtapa"] = NewRowObjekty["znacka"];
                            NewRowZP["etapazn"] = NewRowObjekty["znacka"].ToString().Trim() + "-" + NewRowObjekty["nazev"].ToString().Trim();
                            // typ_pozastavka is copied from shared state. zapocitatelne starts at
                            // 1 until a zapocitatelne element overrides it.
                            NewRowZP["typ_pozastavka"] = typ_pozastavka;
                            NewRowZP["zapocitatelne"] = 1;
                            // The row joins the table before its other fields are known. Later
                            // cases change it in place, so it stays in the table even if the block
                            // ends early.
                            ds.Tables["z_zjist_prot"].Rows.Add(NewRowZP);
                            break;
                        case "prenes_DPH":
                            reader.Read();
                            // The raw text is stored untrimmed and replaces the default 0.
                            NewRowZP["prenes_DPH"] = reader.Value;
                            break;
                        case "id_faktura":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Only trailing whitespace is removed here, unlike most text
                                // fields, which are fully trimmed. An empty element leaves
                                // id_faktura unset.
                                NewRowZP["id_faktura"] = reader.Value.TrimEnd();
                            }
                            break;
                        case "faze_ZP":
                            // The prompt is shown at most once per import because BylMessazeTELDAREL
                            // stays set after OK. Cancel closes the reader and returns null, which
                            // ends the whole import, not just this protocol.
                            if (!TELDAREL_EU_fondy && !BylMessazeTELDAREL)
                            {
                                if (DialogResult.Cancel == MessageBox.Show(StringResource.GetString("strImportZPFaze"), StringResource.GetString("strASPE"),
                                        MessageBoxButtons.OKCancel))
                                {
                                    reader.Close();
                                    return null;
                                }
                                BylMessazeTELDAREL = true;
                            }
                            // Only values 1 to 8 are kept as the phase. An empty, non-numeric or
                            // out-of-range value falls back to 2, which is also what the ID_ZP
                            // branch presets. Without TELDAREL_EU_fondy the phase is never written
                            // here.
                            if (!reader.IsEmptyElement && TELDAREL_EU_fondy)
                            {
                                // ReadString gathers the element's text and leaves the reader on
                                // its end tag.
                                string fze_str = reader.ReadString();
                                if (fze_str == string.Empty)
                                {
                                    NewRowZP["typ_teldarel_faze_ZP"] = 2;
                                }
                                else
                                {
                                    int fze_int = 0;
                                    fze_int = GlobalObj.VratJakoIntIDBnull(fze_str);
                                    // For example, "5" is stored as 5, while "0" or "9" becomes 2.
                                    if (fze_int > 0 && fze_int < 9)
                                    {
                                        NewRowZP["typ_teldarel_faze_ZP"] = fze_int;
                                    }
                                    else
                                    {
                                        NewRowZP["typ_teldarel_faze_ZP"] = 2;
                                    }
                                }
                            }
                            else
                            {
                                if (TELDAREL_EU_fondy)
                                    NewRowZP["typ_teldarel_faze_ZP"] = 2;
                            }
                            break;
                        case "ID_Investor":
                        case "id_investor":
                            // For a non-empty element the trimmed text becomes the investor mark.
                            // An empty text is replaced by the strNevypInv resource text, unless
                            // Investori already holds an empty string.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ID_investor"] = reader.Value.ToString().Trim();
                                if (NewRowZP["ID_investor"].ToString().Trim() == "" && !Investori.Contains(NewRowZP["ID_investor"].ToString().Trim()))
                                {
                                    NewRowZP["ID_investor"] = StringResource.GetString("strNevypInv");
                                    // The placeholder partner is added only when partneri has no
                                    // row with that znacka, so repeated empty investors share one
                                    // row. Its kod is the negated row count before adding: four
                                    // partners give -4, and an empty table gives 0.
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNevypInv") + "'").Length == 0)
                                    {
                                        DataRow PartNadPart = ds.Tables["partneri"].NewRow();
                                        PartNadPart["znacka"] = StringResource.GetString("strNevypInv");
                                        PartNadPart["nazev"] = "";
                                        PartNadPart["kod"] = -ds.Tables["partneri"].Rows.Count;
                                        ds.Tables["partneri"].Rows.Add(PartNadPart);
                                    }
                                }
                                // Investori gets each distinct mark once, whether it was read from
                                // the XML or substituted.
                                if (!Investori.Contains(NewRowZP["ID_investor"]))
                                {
                                    Investori.Add(NewRowZP["ID_investor"]);
                                }
                            }
                            else
                            {
                                // An empty element always yields the placeholder investor, with
                                // the same once-only partner row.
                                NewRowZP["ID_investor"] = StringResource.GetString("strNevypInv");
                                if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNevypInv") + "'").Length == 0)
                                {
                                    DataRow PartNadPart = ds.Tables["partneri"].NewRow();
                                    PartNadPart["znacka"] = StringResource.GetString("strNevypInv");
                                    PartNadPart["nazev"] = "";
                                    PartNadPart["kod"] = -ds.Tables["partneri"].Rows.Count;
                                    ds.Tables["partneri"].Rows.Add(PartNadPart);
                                }
                                if (!Investori.Contains(NewRowZP["ID_investor"]))
                                {
                                    Investori.Add(NewRowZP["ID_investor"]);
                                }
                            }
                            break;
                        case "ID_Dodavatel":
                        case "id_dodavatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The XML mark is used only when ImportSeSdruzenim is set, or when
                                // KodDodavatele is negative and akt_typ_sdruzeni is 0. With a
                                // negative KodDodavatele and a non-zero akt_typ_sdruzeni, nothing
                                // is written.
                                if (ImportSeSdruzenim || KodDodavatele < 0)
                                {
                                    if (akt_typ_sdruzeni == 0 || ImportSeSdruzenim)
                                    {
                                        NewRowZP["ID_dodavatel"] = reader.Value.ToString().Trim();
                                    }
                                }
                                else
                                {
                                    // With KodDodavatele at zero or above and ImportSeSdruzenim
                                    // off, the XML text is ignored and the mark comes from the
                                    // first dodavateli row, which must exist. k_dodavatel is set
                                    // only when akt_typ_sdruzeni is not 0.
                                    if(akt_typ_sdruzeni != 0)
                                    {
                                        NewRowZP["k_dodavatel"] = KodDodavatele;
                                    }
                                    NewRowZP["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                }
                                // Placeholder substitution and collection into Dodavatele happen
                                // only for an internal firm type with akt_typ_sdruzeni 0. In that
                                // case an empty mark becomes the strNEvypDod text, with its
                                // once-only partner row created the same way as for investors.
                                if(RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.interni && akt_typ_sdruzeni == 0)
                                {
                                    if (NewRowZP["ID_dodavatel"].ToString().Trim() == "" && !Dodavatele.Contains(NewRowZP["ID_dodavatel"].ToString().Trim()))
                                    {
                                        NewRowZP["ID_dodavatel"] = StringResource.GetString("strNEvypDod");
                                        if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypDod") + "'").Length == 0)
                                        {
                                            DataRow PartNadPart = ds.Tables["partneri"].NewRow();
                                            PartNadPart["znacka"] = StringResource.GetString("strNEvypDod");
                                            PartNadPart["nazev"] = "";
                                            PartNadPart["kod"] = -ds.Tables["partneri"].Rows.Count;
                                            ds.Tables["partneri"].Rows.Add(PartNadPart);
                                        }
                                    }
                                    if (!Dodavatele.Contains(NewRowZP["ID_dodavatel"]))
                                    {
                                        Dodavatele.Add(NewRowZP["ID_dodavatel"]);
                                    }
                                }
                            }
                            else
                            {
                                // For an empty element the outcome depends on KodDodavatele, not
                                // on ImportSeSdruzenim. A negative value with akt_typ_sdruzeni 0
                                // gives the placeholder; a negative value with any other
                                // akt_typ_sdruzeni leaves the columns untouched.
                                if (KodDodavatele < 0)
                                {
                                    if (akt_typ_sdruzeni == 0)
                                    {
                                        NewRowZP["ID_dodavatel"] = StringResource.GetString("strNEvypDod");
                                        if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypDod") + "'").Length == 0)
                                        {
                                            DataRow PartNadPart = ds.Tables["partneri"].NewRow();
                                            PartNadPart["znacka"] = StringResource.GetString("strNEvypDod");
                                            PartNadPart["nazev"] = "";
                                            PartNadPart["kod"] = -ds.Tables["partneri"].Rows.Count;
                                            ds.Tables["partneri"].Rows.Add(PartNadPart);
                                        }
                                        if (!Dodavatele.Contains(NewRowZP["ID_dodavatel"]))
                                        {
                                            Dodavatele.Add(NewRowZP["ID_dodavatel"]);
                                        }
                                    }
                                }
                                else
                                {
                                    // A KodDodavatele at zero or above copies znacka and pl_dph
                                    // from the first dodavateli row and always sets k_dodavatel.
                                    // In the non-empty branch, by contrast, k_dodavatel depends on
                                    // akt_typ_sdruzeni.
                                    NewRowZP["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                    NewRowZP["k_dodavatel"] = KodDodavatele;
                                    NewRowZP["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                }
                            }
                            break;
                        case "ID_Ing_St":
                        case "id_ing_st":
                            // An empty element leaves id_ing_st unset and adds nothing to
                            // Investori.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["id_ing_st"] = reader.Value.ToString().Trim();
                                // An empty site-engineer mark is set to its own placeholder text,
                                // and the matching placeholder partner is created once if it is
                                // missing. The mark is collected in Investori.
                                if (NewRowZP["id_ing_st"].ToString().Trim() == "" && !Investori.Contains(NewRowZP["id_ing_st"].ToString().Trim()))
                                {
                                    NewRowZP["id_ing_st"] = StringResource.GetString("strNEvypPartner");
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypPartner") + "'").Length == 0)
                                    {
                                        DataRow PartNadPart = ds.Tables["partneri"].NewRow();
                                        PartNadPart["znacka"] = StringResource.GetString("strNEvypPartner");
                                        PartNadPart["nazev"] = "";
                                        PartNadPart["kod"] = -ds.Tables["partneri"].Rows.Count;
                                        ds.Tables["partneri"].Rows.Add(PartNadPart);
                                    }
                                }
                                // The trimmed mark is added once. Because it goes into Investori,
                                // a site-engineer mark and an investor mark with the same text
                                // count as one entry.
                                if (!Investori.Contains(NewRowZP["id_ing_st"].ToString().Trim()))
                                {
                                    Investori.Add(NewRowZP["id_ing_st"].ToString().Trim());
                                }
                            }
                            break;
                        case "zapocitatelne":
                            reader.Read();
                            // The XML value counts only when akt_zapocitat is 1: exactly "1" after
                            // trimming gives true, and any other text gives false. Otherwise the
                            // column is set to true whatever the element holds, replacing the
                            // preset 1.
                            if (akt_zapocitat == 1)
                            {
                                string zapocitatelne_str = reader.Value.ToString().Trim();
                                if (zapocitatelne_str == "1")
                                    NewRowZP["zapocitatelne"] = true;
                                else
                                    NewRowZP["zapocitatelne"] = false;
                            }
                            else
                            {
                                NewRowZP["zapocitatelne"] = true;
                            }
                            break;
                        case "storno":
                            reader.Read();
                            // Only a trimmed "1" sets storno to true; "0", "true" or any other
                            // text gives false.
                            string storno_str = reader.Value.ToString().Trim();
                            if (storno_str == "1")
                                NewRowZP["storno"] = true;
                            else
                                NewRowZP["storno"] = false;
                            break;
                        case "valorizace_procento":
                            reader.Read();
                            // The text passes through Str2Decimal and then VratJakoDecimalIDBnull
                            // before it is stored. The column names valorizace_p, pozastavka_p and
                            // zadrzne_p differ from the element names.
                            NewRowZP["valorizace_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;
                        case "pozastavka_procento":
                            reader.Read();
                            NewRowZP["pozastavka_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;
                        case "pozastavka":
                            reader.Read();
                            NewRowZP["pozastavka"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;
                        // The plain text fields from here to za_obje_f2, plus kde, follow one
                        // pattern: a non-empty element's trimmed text goes into the column of the
                        // same name, and an empty element leaves the column as it was.
                        case "misto_stavby":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["misto_stavby"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "okres":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["okres"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // An empty vystaveni element leaves vystaveni, mesic and rok unset.
                        case "vystaveni":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string vystaveni_str = reader.Value;
                                // Once JinyFormatDatumu is set, each date goes through
                                // PrehodMesicDenvDatumu before Str2DateTime; before that, the text
                                // is parsed as it stands.
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["vystaveni"] = Str2DateTime(vystaveni_str);
                                }
                                else
                                {
                                    vystaveni_str = PrehodMesicDenvDatumu(vystaveni_str);
                                    NewRowZP["vystaveni"] = Str2DateTime(vystaveni_str);
                                }
                                // If the plain parse gives DBNull for non-empty text,
                                // JinyFormatDatumu is switched on, and nothing here resets it. The
                                // data loaded so far is then passed through
                                // KOnvertujNacteneFormatyZP, whose result replaces ds, and this
                                // date is reprocessed and parsed again. The switch can happen only
                                // once, because the check requires the flag to be off.
                                if (NewRowZP["vystaveni"] == System.DBNull.Value && vystaveni_str != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    vystaveni_str = PrehodMesicDenvDatumu(vystaveni_str); ;
                                    NewRowZP["vystaveni"] = Str2DateTime(vystaveni_str);
                                }
                                // mesic and rok come from Convert.ToDateTime on the text, which
                                // may have been reprocessed, and not from the stored column. Month
                                // 3 becomes "03", while 11 stays "11".
                                object month = Convert.ToDateTime(vystaveni_str).Month;
                                if ((int)month < 10 && month.ToString().Trim().Length < 2)
                                {
                                    month = "0" + month.ToString().Trim();
                                }
                                NewRowZP["mesic"] = month.ToString().Trim();
                                NewRowZP["rok"] = Convert.ToDateTime(vystaveni_str).Year;
                            }
                            break;
                        case "smlouva":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["smlouva"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "mesic_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["mesic_dan_obdobi"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "rok_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["rok_dan_obdobi"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "smlouva_objednatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["smlouva_objednatel"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhotovitele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_zhotovitele"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_objednatele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_objednatele"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhot_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_zhot_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_obje_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_obje_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhotov2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_zhotov2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_objedn2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_objedn2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_zhot_f2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_zhot_f2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "za_obje_f2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["za_obje_f2"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "kde":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["kde"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // zadrzne keeps its own name as the column, while zadrzne_procento goes to
                        // zadrzne_p. Both pass through Str2Decimal and VratJakoDecimalIDBnull.
                        case "zadrzne":
                            reader.Read();
                            NewRowZP["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;
                        case "zadrzne_procento":
                            reader.Read();
                            NewRowZP["zadrzne_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;
                        // ing_popis_f, ing_stavby and ing_funkce follow the same trimmed-text
                        // pattern, and an empty element leaves the column as it was.
                        case "ing_popis_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ing_popis_f"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "ing_stavby":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ing_stavby"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "ing_funkce":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ing_funkce"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "teldarel_schvaleno":
                            // teldarel_schvaleno, datum_schvaleno, datum_neschvaleno and komentar
                            // are read only when sledovatStavZP is set. Otherwise, or for an empty
                            // element, the column is set to DBNull, which clears any earlier
                            // value.
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                // The comparison is exact and case-sensitive: only "True" gives
                                // true, so "true" or "1" gives false.
                                if (reader.Value.ToString().Trim() == "True")
                                    NewRowZP["teldarel_schvaleno"] = true;
                                else
                                    NewRowZP["teldarel_schvaleno"] = false;
                            }
                            else
                                NewRowZP["teldarel_schvaleno"] = System.DBNull.Value;
                            break;
                        case "datum_schvaleno":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                // The date handling matches vystaveni, including the one-time
                                // format switch and the replacement of ds, but no month or year
                                // columns are derived.
                                string datum_schvaleno_str = reader.Value;
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(datum_schvaleno_str);
                                }
                                else
                                {
                                    datum_schvaleno_str = PrehodMesicDenvDatumu(datum_schvaleno_str);
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(datum_schvaleno_str);
                                }
                                if (NewRowZP["datum_schvaleno"] == System.DBNull.Value && datum_schvaleno_str != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    datum_schvaleno_str = PrehodMesicDenvDatumu(datum_schvaleno_str); ;
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(datum_schvaleno_str);
                                }
                            }
                            else
                                NewRowZP["datum_schvaleno"] = System.DBNull.Value;
                            break;
                        case "datum_neschvaleno":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                // datum_neschvaleno follows the same pattern as datum_schvaleno
                                // and can also trigger the format switch if neither earlier date
                                // did.
                                string datum_neschvaleno_str = reader.Value;
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["datum_neschvaleno"] = Str2DateTime(datum_neschvaleno_str);
                                }
                                else
                                {
                                    datum_neschvaleno_str = PrehodMesicDenvDatumu(datum_neschvaleno_str);
                                    NewRowZP["datum_neschvaleno"] = Str2DateTime(datum_neschvaleno_str);
                                }
                                if (NewRowZP["datum_neschvaleno"] == System.DBNull.Value && datum_neschvaleno_str != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    datum_neschvaleno_str = PrehodMesicDenvDatumu(datum_neschvaleno_str); ;
                                    NewRowZP["datum_neschvaleno"] = Str2DateTime(datum_neschvaleno_str);
                                }
                            }
                            else
                                NewRowZP["datum_neschvaleno"] = System.DBNull.Value;
                            break;
                        case "komentar":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                NewRowZP["komentar"] = reader.Value.ToString().Trim();
                            }
                            else
                                NewRowZP["komentar"] = System.DBNull.Value;
                            break;
                        case "ID_dodatek":
                        case "id_dodatek":
                            // An empty element leaves ID_dodatek unset.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ID_dodatek"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // The u_id_dodatek text is stored in the cesta_dod column, not in a column
                        // of the same name.
                        case "u_id_dodatek":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["cesta_dod"] = reader.Value.ToString().Trim();
                            }
                            break;
                    }
                    #endregion
                }
            }
            // ds here may be the set returned by KOnvertujNacteneFormatyZP rather than the one
            // passed in, so callers should use the return value.
            return ds;
        }
    }
}

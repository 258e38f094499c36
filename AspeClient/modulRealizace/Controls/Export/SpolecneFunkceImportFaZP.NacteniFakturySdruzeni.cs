/*
 * Reads one invoice block from XML into a new row of the f_faktury table marked fa_sdruzeni = 1,
 * stepping through the reader node by node and sending each known element name to the column it
 * fills. Supplier, investor and owner codes are matched against partneri, sdruzeni_puv or
 * dodavateli. When invoices and ZP are imported together, the ZP header and item rows already
 * loaded are linked to the invoice through its negative kod. Dates are parsed in the current
 * format until the first one fails to parse. At that point JinyFormatDatumu is switched on,
 * KOnvertujNacteneFormatyFa converts what ds already holds, and every later date first goes
 * through PrehodMesicDenvDatumu. The current row, that flag, the phase prompt flag and the
 * Dodavatele list live in class members, so they carry over from one invoice to the next.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.Tools;
using ICSharpCode.SharpZipLib.Zip;
using AspeSdilene.Enums;
using System.Linq;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using GemBox.Spreadsheet.WinFormsUtilities;
using System.Xml;
using System.Data.Common;
using GemBox.Spreadsheet;


namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Nactení faktury ve formatu XML a DDZ
    /// </summary>

    internal partial class SpolecneFunkceImportFaZP 
    {
        #region NactiFakturuSdruzeni
        /// <summary>
        /// Returns ds with one more invoice row, or null when the user cancels the faze_FA prompt,
        /// in which case the reader is already closed. The switch has no default, so unknown
        /// element names are passed over. Text nodes, end tags and whitespace fail the Element test
        /// and are passed over too. ds must already contain f_faktury and partneri, and, depending
        /// on the flags, z_zjist_prot, z_valor_zjist_prot, dodavateli and sdruzeni_puv, because
        /// these tables are indexed by name without a check.
        /// </summary>
        private DataSet NactiFakturuSdruzeni(XmlTextReader reader, DataSet ds)
        {
            // The first Read steps onto the next node, and its depth becomes the floor of the
            // loop. Sibling elements share that depth and their text lies deeper, so the loop
            // keeps going through all of them. It stops on the first node shallower than the
            // floor, which is the end tag of the element that encloses them.
            reader.Read();
            int depth = reader.Depth;
            while (reader.Depth >= depth)
            {
                // Each pass advances one node. The cases that take a value call Read once more to
                // step onto the element's text node. The next pass then lands on that element's
                // end tag, which is not an Element and is passed over.
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Nearly every case checks IsEmptyElement before its own Read. A self-closing
                    // element has no text node, so an unguarded Read would land on the following
                    // node and store that node's Value. The loop's own Read would then move past
                    // that node, and an element there would never reach this switch.
                    switch (reader.LocalName)
                    {

                        // id_faktura opens a new invoice. The row made here is the target of every
                        // later case until the next id_faktura, because newRowFaktury is a class
                        // member and is not reset anywhere else. id_faktura therefore has to be
                        // the first element of each invoice block.
                        case "id_faktura":
                            newRowFaktury = ds.Tables["f_faktury"].NewRow();
                            // These defaults are written before any other element, so later
                            // elements can override them. prenes_DPH starts at 0. In
                            // TELDAREL_EU_fondy mode the phase type starts as EU_fondy, and a
                            // faze_FA element may change it.
                            newRowFaktury["prenes_DPH"] = 0;
                            if (TELDAREL_EU_fondy) newRowFaktury["typ_teldarel_faze_ZP"] = (int)TypFaze.EU_fondy;
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The element text becomes znacka. znacka is also the key used
                                // below to find the ZP rows that belong to this invoice.
                                newRowFaktury["znacka"] = reader.Value;
                            }

                            newRowFaktury["fa_sdruzeni"] = 1;
                            newRowFaktury["vyber"] = true;
                            // kod is negative and is computed before the row is added. With 0 rows
                            // already in f_faktury it is -1; with 4 rows it is -5. Each new row
                            // gets a value one lower as long as no rows are removed, so kod tells
                            // apart the invoices of one import. The ZP rows are linked through
                            // this value.
                            newRowFaktury["kod"] = -(ds.Tables["f_faktury"].Rows.Count + 1);
                            newRowFaktury["sleva_bez_valor"] = false;
                            // The row is attached to the table here. The assignments that follow,
                            // and every later case, change the row already in the table, so there
                            // is no separate commit when the invoice block ends.
                            ds.Tables["f_faktury"].Rows.Add(newRowFaktury);
                            // The row's typ_pozastavka records akt_pozastavka. The pozastavka and
                            // zadrzne cases compare the member typ_pozastavka with the same
                            // akt_pozastavka to decide whether to recompute their percentages.
                            newRowFaktury["typ_pozastavka"] = akt_pozastavka;
                            newRowFaktury["zapocitatelne"] = true;
                            // For ZADVOD firms dod_pl starts as Platce_DPH. The id_dodavatel
                            // branches that read pl_dph from a table replace it. The branches that
                            // don't read pl_dph leave this value in place.
                            if (typ_F == TYP_FIRMY.ZADVOD)
                                newRowFaktury["dod_pl"] = Platce_DPH;
                            //jelikož pomocí faktur ze sdružení jsem neuměl najít faktury, ke kterým se vypláceny vazby, nutno to udělat explicitně - návrat do starého stavu
                            if (ImportFa && ImportZP)
                            {
                                // Select takes a filter expression with the value in single
                                // quotes, so each apostrophe in znacka is doubled: O'B becomes
                                // O''B and still matches. Every ZP header row with that id_faktura
                                // gets this invoice's negative kod as k_faktura. For this to work,
                                // z_zjist_prot must be filled before the invoice is read.
                                DataRow[] rowsZPhlavicka = ds.Tables["z_zjist_prot"].Select("id_faktura = '" + newRowFaktury["znacka"].ToString().Replace("'", "''") + "'");
                                foreach (DataRow rowZP in rowsZPhlavicka)
                                    rowZP["k_faktura"] = newRowFaktury["kod"];
                                // The ZP item rows in z_valor_zjist_prot are linked the same way,
                                // with the same escaped znacka as key.
                                DataRow[] rowsZPpolozka = ds.Tables["z_valor_zjist_prot"].Select("id_faktura = '" + newRowFaktury["znacka"].ToString().Replace("'", "''") + "'");
                                foreach (DataRow rowZP in rowsZPpolozka)
                                    rowZP["k_faktura"] = newRowFaktury["kod"];
                            }
                            break;

                        case "uid_faktura":
                            // uid_faktura is taken only in TELDAREL mode. Otherwise its text node
                            // is passed over by the loop and ID stays unset.
                            if (!reader.IsEmptyElement && TELDAREL)
                            {
                                reader.Read();
                                newRowFaktury["ID"] = reader.Value;
                            }
                            break;

                        case "id_investor":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["investor"] = reader.Value;

                                // The investor code is trimmed for the lookup, but the untrimmed
                                // code goes into the display text. If several partneri rows share
                                // the znacka, each pass overwrites investor_ico, so the last match
                                // wins. With no match, investor_ico stays unset. Example: code X
                                // with ico "123 " gives "X - IČO 123".
                                DataRow[] rowsPartner = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["investor"].ToString().Trim().Replace("'", "''") + "'");
                                foreach (DataRow row in rowsPartner)//nastavi neco
                                {
                                    newRowFaktury["investor_ico"] = newRowFaktury["investor"] + " - IČO " + row["ico"].ToString().Trim();
                                }
                            }
                            break;

                        case "poznamka":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["poznamka"] = reader.Value;
                            }
                            break;

                        case "id_dodavatel":
                            // id_dodavatel is resolved in two ways. With ImportZP the result
                            // depends on KodDodavatele and akt_typ_sdruzeni. Otherwise the code is
                            // looked up in sdruzeni_puv or partneri.
                            if (ImportZP)
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // A negative KodDodavatele takes the supplier from the element
                                    // text. Any other value uses the first dodavateli row and
                                    // stores KodDodavatele itself as k_dodavatel, whatever the
                                    // text says.
                                    if (KodDodavatele < 0)
                                    {
                                        // The text is used for OSTATNI firms when akt_typ_sdruzeni
                                        // is 0, and for any firm when akt_typ_sdruzeni is above 0.
                                        // For other firm types with akt_typ_sdruzeni 0, or for a
                                        // negative akt_typ_sdruzeni, the text is read and dropped.
                                        // dodavatel, dodavatel_ico and k_dodavatel then stay
                                        // unset.
                                        if ((RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.OSTATNI && akt_typ_sdruzeni == 0) || akt_typ_sdruzeni > 0)
                                       {
                                            newRowFaktury["dodavatel"] = reader.Value;
                                            // The supplier is looked up by trimmed znacka in
                                            // partneri, and the last matching row sets
                                            // dodavatel_ico and k_dodavatel. dod_pl is not written
                                            // here, so it keeps what the id_faktura case gave it.
                                            DataRow[] rowsPartner = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                            foreach (DataRow row in rowsPartner)//nastavi neco
                                            {
                                                newRowFaktury["dodavatel_ico"] = row["znacka"] + " - IČO " + row["ico"].ToString().Trim();
                                                newRowFaktury["k_dodavatel"] = row["kod"];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A fixed supplier is taken from the first row of
                                        // dodavateli, so that table must hold at least one row.
                                        // As in the empty-element branch, dod_pl is taken
                                        // from dodavateli.
                                        newRowFaktury["dodavatel_ico"] = ds.Tables["dodavateli"].Rows[0]["znacka"] + " - IČO " + ds.Tables["dodavateli"].Rows[0]["ico"].ToString().Trim();
                                        newRowFaktury["k_dodavatel"] = KodDodavatele;
                                        newRowFaktury["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                    }
                                }
                                else
                                {
                                    // An empty supplier element, with no fixed supplier, still
                                    // gets a supplier, so that every ZP invoice has a name to pair
                                    // with.
                                    if (KodDodavatele < 0)
                                    {
                                        // With akt_typ_sdruzeni above 0, the sdruzeni_puv row with
                                        // poradi 1 stands in as supplier and supplies znacka, ico,
                                        // kod and pl_dph. sdruzeni_puv must then hold such a row,
                                        // because the first Select result is indexed directly.
                                        if (akt_typ_sdruzeni > 0)
                                        {
                                            //zmena formatu XML
                                            DataRow r_sdruz = ds.Tables["sdruzeni_puv"].Select("poradi = 1")[0];
                                            newRowFaktury["dodavatel"] = r_sdruz["znacka"];
                                            newRowFaktury["dodavatel_ico"] = r_sdruz["znacka"] + " - IČO " + r_sdruz["ico"].ToString().Trim();
                                            newRowFaktury["k_dodavatel"] = r_sdruz["kod"];
                                            newRowFaktury["dod_pl"] = r_sdruz["pl_dph"];
                                           
                                            // A partneri row carrying only znacka is added the
                                            // first time this supplier name appears. Dodavatele
                                            // holds the names already added across invoices, so a
                                            // later empty element naming the same supplier adds
                                            // nothing more.
                                            DataRow r_nova = ds.Tables["partneri"].NewRow();
                                            //nutno zaznamenat, jestli jsme ho už nepidali
                                            if (!Dodavatele.Contains(newRowFaktury["dodavatel"]))
                                            {
                                                r_nova["znacka"] = newRowFaktury["dodavatel"];
                                                ds.Tables["partneri"].Rows.Add(r_nova);
                                                Dodavatele.Add(newRowFaktury["dodavatel"]);
                                            }

                                        }
                                        else
                                        {
                                            // Without akt_typ_sdruzeni above 0, the supplier name
                                            // is the strNEvypDod resource text. All such invoices
                                            // share one placeholder partner, which the same
                                            // Dodavatele check adds to partneri only once.
                                            newRowFaktury["dodavatel"] = StringResource.GetString("strNEvypDod");
                                            //Pokud se jedná o neúplného subjektu, je nutné jej přidat do DataSetu partneri. Jinak dochází k nespárování s následujícím zápisem do
                                            //Datasetu z_zjist_prot. 
                                            DataRow dr = ds.Tables["partneri"].NewRow();
                                            //nutno zaznamenat, jestli jsme ho už nepidali
                                            if (!Dodavatele.Contains(newRowFaktury["dodavatel"]))
                                            {
                                                dr["znacka"] = newRowFaktury["dodavatel"];
                                                ds.Tables["partneri"].Rows.Add(dr);
                                                Dodavatele.Add(newRowFaktury["dodavatel"]);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // With a fixed supplier, an empty element gives the same
                                        // dodavateli values as a filled one. dodavateli must hold
                                        // at least one row here as well.
                                        newRowFaktury["dodavatel_ico"] = ds.Tables["dodavateli"].Rows[0]["znacka"] + " - IČO " + ds.Tables["dodavateli"].Rows[0]["ico"].ToString().Trim();
                                        newRowFaktury["k_dodavatel"] = KodDodavatele;
                                        newRowFaktury["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                    }
                                }
                            }
                            else//import fa code...
                            {
                                // Outside ZP import, the code is looked up in sdruzeni_puv when
                                // ImportSeSdruzenim is set, otherwise in partneri. The last
                                // matching row sets dodavatel_ico, k_dodavatel and dod_pl. With no
                                // match only dodavatel is set, and an empty element sets nothing.
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["dodavatel"] = reader.Value;
                                    DataRow[] rowsPartner = ImportSeSdruzenim ? ds.Tables["sdruzeni_puv"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'") :
                                        ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["dodavatel"].ToString().Trim().Replace("'", "''") + "'");
                                    foreach (DataRow row in rowsPartner)//nastavi neco
                                    {
                                        newRowFaktury["dodavatel_ico"] = row["znacka"] + " - IČO " + row["ico"].ToString().Trim();
                                        newRowFaktury["k_dodavatel"] = row["kod"];
                                        newRowFaktury["dod_pl"] = row["pl_dph"];
                                    }
                                }


                            }
                            break;
                        // The tax period year and month are stored as raw text. Unlike the date
                        // fields, they are not parsed.
                        case "rok_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["rok_dan_obdobi"] = reader.Value;
                            }
                            break;
                        case "mesic_dan_obdobi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["mesic_dan_obdobi"] = reader.Value;
                            }
                            break;

                        // The owner code follows the id_investor pattern: the raw code is stored,
                        // the trimmed code is looked up in partneri, and the last match builds the
                        // "code - IČO ico" text.
                        case "id_partner_vlastnik_cd":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["id_partner_vlastnik_cd"] = reader.Value;

                                DataRow[] rowsPartner = ds.Tables["partneri"].Select("znacka = '" + newRowFaktury["id_partner_vlastnik_cd"].ToString().Trim().Replace("'", "''") + "'");
                                foreach (DataRow row in rowsPartner)//nastavi neco
                                {
                                    newRowFaktury["id_partner_vlastnik_cd_ico"] = newRowFaktury["id_partner_vlastnik_cd"] + " - IČO " + row["ico"].ToString().Trim();
                                }
                            }
                            break;

                        //typ_teldarel_fáze
                        case "faze_FA":
                            // Outside EU-funds mode, a phase element triggers a single OK/Cancel
                            // prompt per import, and BylMessazeTELDAREL suppresses the prompt from then
                            // on. Cancel closes the reader and aborts the whole read with null.
                            if (!TELDAREL_EU_fondy && !BylMessazeTELDAREL)
                            {
                                if (DialogResult.Cancel == MessageBox.Show(StringResource.GetString("strImportFAFaze"), StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel))
                                {
                                    reader.Close();
                                    return null;
                                }
                                else
                                {
                                    BylMessazeTELDAREL = true;
                                }
                            }
                            // In TELDAREL_EU_fondy mode the phase comes from the text. ReadString
                            // returns the element text and leaves the reader on the end tag. Empty
                            // text keeps EU_fondy. A result of VratJakoIntIDBnull from 1 to 8 is
                            // stored as it is, and any other result, such as 0 or 9, falls back to
                            // EU_fondy. Outside that mode the text is not read and the column
                            // keeps its value.
                            if (!reader.IsEmptyElement && TELDAREL_EU_fondy)
                            {
                                String typ = reader.ReadString();
                                if (typ == String.Empty) newRowFaktury["typ_teldarel_faze_ZP"] = (int)TypFaze.EU_fondy;
                                else
                                {
                                    int typInt = 0;
                                    typInt = GlobalObj.VratJakoIntIDBnull(typ);
                                    if (typInt > 0 && typInt < 9)
                                        newRowFaktury["typ_teldarel_faze_ZP"] = typInt;
                                    else
                                        newRowFaktury["typ_teldarel_faze_ZP"] = (int)TypFaze.EU_fondy;
                                }
                            }
                            else
                                if (TELDAREL_EU_fondy) newRowFaktury["typ_teldarel_faze_ZP"] = (int)TypFaze.EU_fondy;
                            break;

                        //automatické doplnění období faktury
                        case "fa_obd":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                // The raw text is stored first. Under NovyImport it stays text and
                                // mesic and rok come from members. Otherwise it is replaced by the
                                // parsed value.
                                newRowFaktury["fa_obd"] = text;

                                if (!NovyImport)
                                {

                                    // The date is parsed in the current format. Once
                                    // JinyFormatDatumu is on, the text first goes through
                                    // PrehodMesicDenvDatumu.
                                    if (!JinyFormatDatumu)
                                        newRowFaktury["fa_obd"] = Str2DateTime(text);
                                    else
                                    {
                                        text = PrehodMesicDenvDatumu(text);
                                        newRowFaktury["fa_obd"] = Str2DateTime(text);
                                    }



                                    // When parsing gives DBNull for non-empty text while the flag
                                    // is still off, the flag is switched on for the rest of the
                                    // import. KOnvertujNacteneFormatyFa then converts what ds
                                    // already holds, and the text is parsed again. This can happen
                                    // only once, because the condition needs the flag to be off.
                                    // If the retry fails too, the column stays DBNull. Every date
                                    // case below repeats this block.
                                    if (newRowFaktury["fa_obd"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                    {
                                        JinyFormatDatumu = true;
                                        ds = KOnvertujNacteneFormatyFa(ds);
                                        text = PrehodMesicDenvDatumu(text);
                                        newRowFaktury["fa_obd"] = Str2DateTime(text);
                                    }

                                    // mesic is stored as a two-digit string: month 5 gives "5",
                                    // which is one character long, so it becomes "05"; month 11
                                    // stays "11". rok gets the year. If the date did not parse,
                                    // mesic and rok are left alone, and the vystaveni case may
                                    // fill them later.
                                    if ((newRowFaktury["fa_obd"] is DateTime))
                                    {
                                        newRowFaktury["mesic"] = Convert.ToDateTime(newRowFaktury["fa_obd"]).Month;
                                        if (newRowFaktury["mesic"].ToString().Trim().Length < 2)
                                            newRowFaktury["mesic"] = "0" + newRowFaktury["mesic"].ToString().Trim();
                                        newRowFaktury["rok"] = Convert.ToDateTime(newRowFaktury["fa_obd"]).Year;
                                    }
                                }
                                else
                                {
                                    // Under NovyImport, mesic and rok come from members that are
                                    // the same for every invoice read in this state, and fa_obd is
                                    // not parsed.
                                    newRowFaktury["mesic"] = mesic;
                                    newRowFaktury["rok"] = rok;
                                }
                            }
                            break;

                        // zdan_obd uses the same parse and one-time format switch as fa_obd. It
                        // ignores NovyImport and derives no month or year.
                        case "zdan_obd":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["zdan_obd"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["zdan_obd"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["zdan_obd"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["zdan_obd"] = Str2DateTime(text);
                                }


                            }
                            break;

                        // Sequence number, contract, czcpa and variable symbol are stored exactly
                        // as read, without trimming or parsing.
                        case "por_cislo":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["por_cislo"] = reader.Value;
                            }
                            break;

                        case "smlouva":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["smlouva"] = reader.Value;
                            }
                            break;

                        case "czcpa":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["czcpa"] = reader.Value;
                            }
                            break;

                        case "var_symbol":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["var_symbol"] = reader.Value;
                            }
                            break;
                        // Rates are read only while NacitamFA is set and a current row exists.
                        // Otherwise the text is passed over and the rate stays unset. Each number
                        // goes through Str2Decimal and then VratJakoDecimalIDBnull before it is
                        // stored.
                        case "sazba1":
                            if (newRowFaktury!=null)
                                if (NacitamFA)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                                    }
                            break;

                        case "sazba2":
                            if (newRowFaktury != null)
                                if (NacitamFA)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                                    }
                            break;

                        case "sazba3":
                            if (newRowFaktury != null)
                                if (NacitamFA)
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        newRowFaktury["sazba3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                                    }
                            break;

                        // Unlike sazba1 to sazba3, this rate does not depend on NacitamFA. It only
                        // needs a current row.
                        case "sazba_dph_zaloha":
                            if (newRowFaktury != null)
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    newRowFaktury["sazba_dph_zaloha"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                                }
                            break;

                        // Both element names fill the same column, so either spelling in the XML
                        // fills smlouva_objednatel. If both appear, the one read later wins.
                        case "smlouva_obj":
                        case "smlouva_objednatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["smlouva_objednatel"] = reader.Value;
                            }
                            break;

                        case "id_ucet_obj2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["id_ucet_obj2"] = reader.Value;
                            }
                            break;

                        // The send date uses the same parse and one-time format switch as fa_obd.
                        case "odeslani":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["odeslani"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["odeslani"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["odeslani"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["odeslani"] = Str2DateTime(text);
                                }

                                
                            }
                            break;

                        // The due date uses the same parse and one-time format switch.
                        case "splatnost":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["splatnost"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["splatnost"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["splatnost"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["splatnost"] = Str2DateTime(text);
                                }
                            }
                            break;

                        case "vystaveni":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                // The issue date fills both vystaveni and vystaveni_tisk. A
                                // vystaveni_tisk element later in the block replaces the second
                                // value, and one read earlier is overwritten here.
                                if (!JinyFormatDatumu)
                                {
                                    newRowFaktury["vystaveni"] = Str2DateTime(text);
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                }
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["vystaveni"] = Str2DateTime(text);
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                }


                                if (newRowFaktury["vystaveni"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["vystaveni"] = Str2DateTime(text);
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                }

                                //plnění chybějících polí
                                if (newRowFaktury["vystaveni"].ToString().Trim() != "")
                                {
                                    DateTime datum_plneni = Convert.ToDateTime(newRowFaktury["vystaveni"]);
                                    string mesic_ = (datum_plneni.Month < 10) ? '0' + datum_plneni.Month.ToString() : datum_plneni.Month.ToString();
                                    string rok_ = datum_plneni.Year.ToString();
                                    if (newRowFaktury["mesic"].ToString().Trim() == "" || newRowFaktury["rok"].ToString().Trim() == "")
                                    {
                                        newRowFaktury["mesic"] = mesic_;
                                        newRowFaktury["rok"] = rok_;
                                    }
                                    if (newRowFaktury["fa_obd"].ToString().Trim() == "" || newRowFaktury["fa_obd"].ToString().Trim() == "/")
                                    {
                                        newRowFaktury["fa_obd"] = mesic_ + '/' + rok_;
                                    }
                                }

                                // An invoice issued on or before dat_uzaverky is deselected,
                                // turning off the vyber flag set at id_faktura. For a later
                                // invoice, DatumVystaveniMin is raised whenever this issue date is
                                // later than it. Across the import it ends up holding the latest
                                // such issue date, or its starting value if that is later still.
                                // Only the date parts are compared.
                                if (newRowFaktury["vystaveni"] is DateTime && Convert.ToDateTime(newRowFaktury["vystaveni"]).Date <= dat_uzaverky.Date)
                                    newRowFaktury["vyber"] = false;
                                else if (newRowFaktury["vystaveni"] is DateTime)
                                {
                                    if (DatumVystaveniMin.Date < Convert.ToDateTime(newRowFaktury["vystaveni"]).Date)
                                        DatumVystaveniMin = Convert.ToDateTime(newRowFaktury["vystaveni"]).Date;
                                }
                            }
                            break;

                        // A print issue date given on its own uses the same parse and format
                        // switch as vystaveni.
                        case "vystaveni_tisk":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["vystaveni_tisk"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["vystaveni_tisk"] = Str2DateTime(text);
                                }
                            }
                            break;

                        // Signatory names and places are stored as raw text.
                        case "za_zhotovitele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["za_zhotovitele"] = reader.Value;
                            }
                            break;

                        case "za_objednatele":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["za_objednatele"] = reader.Value;
                            }
                            break;

                        case "kde":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["kde"] = reader.Value;
                            }
                            break;

                        case "spravce_fa_torlador":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["spravce_fa_torlador"] = reader.Value;
                            }
                            break;
                        case "zalohova_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zalohova_f"] = reader.Value;
                            }
                            break;
                        // Only the exact text 1 sets the flag. Anything else, including "true" or
                        // text with spaces around it, gives false. An empty element keeps the
                        // false set at id_faktura.
                        case "sleva_bez_valor":
                            if (newRowFaktury != null)
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    object vlag = reader.Value;
                                    if (vlag.ToString() == "1") newRowFaktury["sleva_bez_valor"] = true;
                                    else newRowFaktury["sleva_bez_valor"] = false;
                                }
                            break;
                        case "valorizacni_f":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["valorizacni_f"] = reader.Value;
                            }
                            break;
                      
                        case "typ_zadani":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["typ_zadani"] = reader.Value;
                            }
                            break;

                        // An empty cerpano_zaklad element stores 0. The plain zaklad, valor and
                        // dph amounts below stay unset when empty.
                        case "cerpano_zaklad1":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_zaklad1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            else newRowFaktury["cerpano_zaklad1"] = 0;
                            break;

                        case "cerpano_zaklad2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_zaklad2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            else newRowFaktury["cerpano_zaklad2"] = 0;
                            break;

                        case "prenes_DPH":
                            // The reverse-charge flag is read as element text and then used as a
                            // byte. When it is 1 and the company pays VAT, tax deduction is
                            // switched on. This case never switches it off. An empty element
                            // keeps the default 0.
                            if (reader.IsEmptyElement)
                                break;
                            reader.Read();
                            newRowFaktury["prenes_DPH"] = reader.Value;

                            if (((byte)newRowFaktury["prenes_DPH"] == 1) && Platce_DPH)
                                if (!chBOdpocitatDane) chBOdpocitatDane = true;
                            break;

                        case "cerpano_zaklad3":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_zaklad3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            else newRowFaktury["cerpano_zaklad3"] = 0;
                            break;

                        // Valorisation and discount amounts and percentages are stored as given.
                        // Nothing here recomputes one from the other.
                        case "valorizace":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["valorizace"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "valorizace_p":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["valorizace_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "sleva":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["sleva"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "sleva_p":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["sleva_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // The base amounts, together with dph1 to dph3, are the base that the
                        // pozastavka and zadrzne cases divide by. They count there only if they
                        // come before those elements.
                        case "zaklad1":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaklad1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaklad2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaklad2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaklad3":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaklad3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_valor1":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_valor1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "cerpano_valor2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_valor2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "cerpano_valor3":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["cerpano_valor3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "dph1":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["dph1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "dph2":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["dph2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "dph3":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["dph3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        // nezaokrouhlovat_dph is stored as raw text and is not otherwise used
                        // here.
                        case "nezaokrouhlovat_dph":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["nezaokrouhlovat_dph"] = reader.Value;
                            }
                            break;

                        case "pozastavka_p":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["pozastavka_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // After reading, the percentage is recomputed when the member
                        // typ_pozastavka differs from akt_pozastavka, even for an empty element.
                        // pozastavka_p is reset to 0 and becomes pozastavka as a percent of a
                        // base. With akt_pozastavka 0 the base is zaklad1 to zaklad3 plus dph1 to
                        // dph3; otherwise it is zaklad1 to zaklad3 only. Example: zaklad1 1000,
                        // dph1 210 and pozastavka 121 give 121 / 1210 * 100 = 10, or 12.1 without
                        // VAT. A zero base leaves 0, and a pozastavka_p element read later
                        // replaces the result.
                        case "pozastavka":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["pozastavka"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            if (typ_pozastavka != akt_pozastavka)
                            {
                                newRowFaktury["pozastavka_p"] = 0;
                                if (akt_pozastavka == 0)//s DPH
                                {
                                    if ((GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"])) != 0)
                                        newRowFaktury["pozastavka_p"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["pozastavka"]) / (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"])) * 100);
                                }
                                else
                                {
                                    if ((GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"])) != 0)
                                        newRowFaktury["pozastavka_p"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["pozastavka"]) / (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"])) * 100);
                                }
                            }
                            break;

                        case "zadrzne_p":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zadrzne_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // Retention follows the same rule as pozastavka, with zadrzne and
                        // zadrzne_p. Example: zadrzne 50 on zaklad1 1000, with akt_pozastavka not
                        // 0, gives 50 / 1000 * 100 = 5.
                        case "zadrzne":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            if (typ_pozastavka != akt_pozastavka)
                            {
                                newRowFaktury["zadrzne_p"] = 0;
                                if (akt_pozastavka == 0)//s DPH
                                {
                                    if ((GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"])) != 0)
                                        newRowFaktury["zadrzne_p"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zadrzne"]) / (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph1"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["dph3"])) * 100);
                                }
                                else
                                {
                                    if ((GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"])) != 0)
                                        newRowFaktury["zadrzne_p"] = (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zadrzne"]) / (GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad2"]) +
                                       GlobalObj.VratJakoDecimalIDBnull(newRowFaktury["zaklad3"])) * 100);
                                }
                            }
                            break;

                        // Totals and advance amounts are copied as given. Nothing here checks them
                        // against the base and VAT amounts.
                        case "celkem":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["celkem"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaloha_p":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaloha_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaloha":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaloha"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        // typ_sazby_zaloha is stored as raw text, while the advance VAT next to it
                        // is parsed as a number.
                        case "typ_sazby_zaloha":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["typ_sazby_zaloha"] = reader.Value;
                            }
                            break;
                        case "dph_zaloha":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["dph_zaloha"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // The remainder and the subsidy and funding amounts are parsed like the
                        // other amounts and are not recalculated.
                        case "zbyva":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zbyva"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "subd_int":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["subd_int"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                        case "subd_ext":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["subd_ext"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "eib":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["eib"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "sr":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["sr"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // The signatories' functions and the payment status are stored as raw
                        // text.
                        case "fce_objednatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["fce_objednatel"] = reader.Value;
                            }
                            break;
                        case "fce_zhotovitel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["fce_zhotovitel"] = reader.Value;
                            }
                            break;

                        case "zaplaceno":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["zaplaceno"] = reader.Value;
                            }
                            break;

                        // The payment date uses the same parse and one-time format switch as
                        // fa_obd.
                        case "dat_platby":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["dat_platby"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["dat_platby"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["dat_platby"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["dat_platby"] = Str2DateTime(text);
                                }
                            }
                            break;

                        // The contract date uses the same parse and one-time format switch.
                        case "datum_smlouvy":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["datum_smlouvy"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["datum_smlouvy"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["datum_smlouvy"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["datum_smlouvy"] = Str2DateTime(text);
                                }
                            }
                            break;

                        // The ordering party's contract date uses the same parse and one-time
                        // format switch.
                        case "datum_smlouvy_obj":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string text = reader.Value;
                                if (!JinyFormatDatumu)
                                    newRowFaktury["datum_smlouvy_obj"] = Str2DateTime(text);
                                else
                                {
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["datum_smlouvy_obj"] = Str2DateTime(text);
                                }

                                if (newRowFaktury["datum_smlouvy_obj"] == System.DBNull.Value && text != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);
                                    text = PrehodMesicDenvDatumu(text);
                                    newRowFaktury["datum_smlouvy_obj"] = Str2DateTime(text);
                                }
                            }
                            break;

                        // The accounting document and isprofin values are stored as raw text.
                        case "uc_doklad":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["uc_doklad"] = reader.Value;
                            }
                            break;

                        case "isprofin":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowFaktury["isprofin"] = reader.Value;
                            }
                            break;

                        case "zapocitatelne":
                            // With akt_zapocitat 0 the element is ignored and the value becomes 1;
                            // the loop passes over its text node. Otherwise text that parses as an
                            // Int32 is kept, so "0" gives 0, while "x" or an empty element gives
                            // 1.
                            if (akt_zapocitat == 0) newRowFaktury["zapocitatelne"] = 1;
                            else
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    object publ = reader.Value;
                                    // Only text that parses as an Int32 is taken over. Anything
                                    // else falls back to 1.
                                    int publInt;
                                    if (Int32.TryParse(publ.ToString().Trim(), out publInt)) newRowFaktury["zapocitatelne"] = publInt;
                                    else newRowFaktury["zapocitatelne"] = 1;
                                }
                                else newRowFaktury["zapocitatelne"] = 1;
                            }
                            break;


                        case "SeznamFA":
                            // The nested list is passed to NactiVazbyFA with the current row and
                            // the reader still on the SeznamFA start tag. The loop resumes from
                            // wherever that call leaves the reader, and the depth test decides
                            // whether the block continues.
                            if (!reader.IsEmptyElement) NactiVazbyFA(newRowFaktury, reader, ds);
                            break;
                    }
                }
            }
            // If a date format switch happened, ds holds the value returned by
            // KOnvertujNacteneFormatyFa; otherwise it is the argument. The caller should keep the
            // returned reference.
            return ds;
        }
        #endregion
    }
}

/*
 * Reads parts of a national-format invoice XML into DataSet tables: instalments (f_inv_splatky),
 * their breakdowns (f_inv_rozpis), invoice items (f_faktury_polozky) with their objects and
 * subdeliveries (f_faktury_subd), and a partner list. Each reader walks forward through one
 * XmlTextReader subtree and stops at the first node shallower than where it started. The methods
 * do not pass rows to each other; they share current-row fields. newRowFaktury must already hold
 * the invoice row, and each child row copies the kod of the row above it, so parents must be read
 * before their children. Partner lookups only find partners already present in the partneri table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1TrueDBGrid;

using AspeClient.modulAspe;



namespace AspeClient.modulRealizace.Controls.Export
{
    partial class SpolecneFunkceImportFaZP
    {

        #region Funkce pro národní formát FA
        /// <summary>
        /// Reads instalments for the current invoice. A new instalment row starts at each nazev
        /// element, and the datum, cena and RozpisPSR elements that follow fill or extend the row
        /// made last, held in the shared NewRowRozpisSplatek field. The method returns ds, which
        /// can be replaced when the date format is switched.
        /// </summary>
        private DataSet NactiSplatkyFa(System.Xml.XmlTextReader reader, DataSet ds)
        {
            // The loop keeps going while the reader stays at or below the start depth, so it ends
            // on the first shallower node, such as the end tag of the enclosing element.
            int StartDepth = reader.Depth;
            while (StartDepth <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "nazev":

                            // A nazev element opens an instalment, so a file must give nazev
                            // before the datum and cena of the same instalment. Otherwise those
                            // values land on the previous instalment.
                            NewRowRozpisSplatek = ds.Tables["f_inv_splatky"].NewRow();
                            NewRowRozpisSplatek["k_faktura"] = newRowFaktury["kod"];
                            // Keys are negative and based on the current row count. An empty table
                            // gives -1, and two existing rows give -3. Breakdown rows store this
                            // value in k_splatka to link to the instalment.
                            NewRowRozpisSplatek["kod"] = -(ds.Tables["f_inv_splatky"].Rows.Count + 1);
                            // An empty element like <nazev/> has no text node to read, so the row
                            // is added with no nazev value.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowRozpisSplatek["nazev"] = reader.Value;
                            }
                            ds.Tables["f_inv_splatky"].Rows.Add(NewRowRozpisSplatek);
                            break;

                        case "datum":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string Datum = reader.Value;
                                // Once JinyFormatDatumu is set, month and day are swapped before
                                // parsing. It stays set for the rest of the reading, so every
                                // later date in this method is swapped.
                                if (JinyFormatDatumu)
                                {
                                    Datum = PrehodMesicDenvDatumu(Datum);
                                    NewRowRozpisSplatek["datum"] = Str2DateTime(Datum);
                                }
                                else
                                {
                                    NewRowRozpisSplatek["datum"] = Str2DateTime(Datum);

                                }

                                // A non-empty date that fails to parse in the normal order is
                                // taken as a sign that the file uses the other order. The flag is
                                // then switched on, ds is passed through
                                // KOnvertujNacteneFormatyFa, and the same text is swapped and
                                // parsed again. The !JinyFormatDatumu test means this switch can
                                // happen at most once.
                                if (NewRowRozpisSplatek["datum"] == System.DBNull.Value && Datum != string.Empty && !JinyFormatDatumu)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyFa(ds);

                                    Datum = PrehodMesicDenvDatumu(Datum);
                                    NewRowRozpisSplatek["datum"] = Str2DateTime(Datum);

                                }
                            }

                            break;

                        case "cena":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The text goes through Str2Decimal and then
                                // GlobalObj.VratJakoDecimalIDBnull before it is stored.
                                NewRowRozpisSplatek["cena"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        // The extra Read steps into the RozpisPSR content so that the nested
                        // reader's start depth is the child level. It then ends at the RozpisPSR
                        // end tag. NewRowRozpisSplatek still points at this instalment, so the
                        // breakdown rows read here link to it.
                        case "RozpisPSR":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                ds = NactiRozpisFaktury(reader, ds);
                            }
                            break;
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// Reads breakdown rows for the current invoice. Each id_psr_investor element opens a row
        /// in f_inv_rozpis, and the following id_partner and cena elements fill it. Each cena also
        /// ties the row to an instalment and may add to that instalment's price.
        /// </summary>
        private DataSet NactiRozpisFaktury(System.Xml.XmlTextReader reader, DataSet ds)
        {
            int StartDepth = reader.Depth;
            while (StartDepth <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {


                        case "id_psr_investor":

                            // Opens a new breakdown row; the following elements fill it until the
                            // next id_psr_investor.
                            newRowRozpisFa = ds.Tables["f_inv_rozpis"].NewRow();
                            newRowRozpisFa["k_faktura"] = newRowFaktury["kod"];
                            // Same negative numbering as the instalments, counted in f_inv_rozpis.
                            // With one breakdown row present, this one gets -2.
                            newRowRozpisFa["kod"] = -(ds.Tables["f_inv_rozpis"].Rows.Count + 1);
                            // The row is added before id_psr is set. Later writes to
                            // newRowRozpisFa change the row already in the table.
                            ds.Tables["f_inv_rozpis"].Rows.Add(newRowRozpisFa);
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowRozpisFa["id_psr"] = reader.Value;
                            }
                            break;

                        case "id_partner":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowRozpisFa["id_partner"] = reader.Value;

                                // Quotes in the mark are doubled so the DataTable.Select filter
                                // stays valid. For example, A'B becomes 'A''B'. Only the searched
                                // value is trimmed; the stored id_partner is kept as read.
                                DataRow[] rows1 = ds.Tables["partneri"].Select("znacka = '" + newRowRozpisFa["id_partner"].ToString().Trim().Replace("'", "''") + "'");
                                foreach (DataRow row in rows1)
                                {
                                    // If several partners share the mark, the last match decides
                                    // id_partner_ico, for example "P1 - IČO 12345678". With no
                                    // match, the field is left unset.
                                    newRowRozpisFa["id_partner_ico"] = newRowRozpisFa["id_partner"] + " - IČO " + row["ico"].ToString().Trim();

                                }
                            }
                            break;

                        case "cena":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowRozpisFa["cena"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            // With no instalment read yet, one instalment is made from this
                            // breakdown row and dated by dat_platby, or by vystaveni when
                            // dat_platby is not a DateTime. It goes into f_inv_splatky and takes
                            // its kod from the f_inv_splatky count. For example, with two
                            // instalments already in that table, the instalment gets -3.
                            if (NewRowRozpisSplatek == null)
                            {

                                NewRowRozpisSplatek = ds.Tables["f_inv_splatky"].NewRow();
                                NewRowRozpisSplatek["k_faktura"] = GlobalObj.VratJakoIntIDBnull(newRowFaktury["kod"]);
                                NewRowRozpisSplatek["kod"] = -(ds.Tables["f_inv_splatky"].Rows.Count + 1);
                                NewRowRozpisSplatek["datum"] = newRowFaktury["dat_platby"] is DateTime
                                    ? Convert.ToDateTime(newRowFaktury["dat_platby"])
                                    : Convert.ToDateTime(newRowFaktury["vystaveni"]);
                                NewRowRozpisSplatek["cena"] =
                                    GlobalObj.VratJakoDecimalIDBnull(newRowRozpisFa["cena"]);

                                ds.Tables["f_inv_splatky"].Rows.Add(NewRowRozpisSplatek);
                            }
                            else
                            {
                                // When an instalment already exists and bylasplatka is false,
                                // every breakdown price is added to it. Two breakdowns of 100 and
                                // 250 under an instalment of 0 leave it at 350. When bylasplatka
                                // is true, the instalment keeps the price read for it.
                                if (bylasplatka == false)
                                {
                                    NewRowRozpisSplatek["cena"] =
                                        GlobalObj.VratJakoDecimalIDBnull(NewRowRozpisSplatek["cena"]) +
                                        GlobalObj.VratJakoDecimalIDBnull(newRowRozpisFa["cena"]);
                                }
                            }

                            // Every breakdown row with a cena gets the key of the current
                            // instalment. That is the one just created or the one still held in
                            // NewRowRozpisSplatek.
                            newRowRozpisFa["k_splatka"] = GlobalObj.VratJakoIntIDBnull(NewRowRozpisSplatek["kod"]);
                            break;
                    }
                }
            }

            return ds;
        }

        /// <summary>
        /// Reads the invoice items. Each id_psr element opens an item row, and the amount elements
        /// that follow fill it. Nested objekty and Subdodavky_fa elements are passed to
        /// NactiObjektyFa and NacteniSubdodavek, which write to the same current item through the
        /// shared newRowPolozkyFa field.
        /// </summary>
        private DataSet NactiPolozkyFA(System.Xml.XmlTextReader reader, DataSet ds)
        {
            // The first Read moves off the current node, so that the start depth is taken from the
            // node after it.
            reader.Read();
            int StartDepth = reader.Depth;
            while (StartDepth <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    #region Položky fa

                    switch (reader.LocalName)
                    {
                        case "id_psr":
                            // Every item copies the invoice kod into k_faktura, so newRowFaktury
                            // must be set before items are read.
                            newRowPolozkyFa = ds.Tables["f_faktury_polozky"].NewRow();
                            newRowPolozkyFa["k_faktura"] = newRowFaktury["kod"];
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["id_psr"] = reader.Value;
                            }

                            // The key is set only after id_psr is read, but before the row is
                            // added. Objects and subdeliveries later refer to it through
                            // k_faktura_polozka.
                            newRowPolozkyFa["kod"] = -(ds.Tables["f_faktury_polozky"].Rows.Count + 1);
                            ds.Tables["f_faktury_polozky"].Rows.Add(newRowPolozkyFa);

                            break;

                        case "typ_polozky_fa":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["typ_polozky_fa"] = reader.Value;
                            }
                            break;

                        // The amount elements below follow one pattern. Empty elements leave the
                        // column untouched, and text is converted through Str2Decimal and
                        // GlobalObj.VratJakoDecimalIDBnull.
                        case "cerpano_zaklad1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_zaklad1"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_zaklad2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_zaklad2"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_zaklad3":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_zaklad3"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_valor1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_valor1"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_valor2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_valor2"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "cerpano_valor3":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["cerpano_valor3"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaklad1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["zaklad1"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaklad2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["zaklad2"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "zaklad3":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["zaklad3"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "dph1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["dph1"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "dph2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["dph2"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "dph3":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["dph3"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            break;

                        case "pozastavka_p":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["pozastavka_p"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            break;

                        // The percentage calculated below uses the zaklad and dph values already
                        // on the row. They count only if their elements came before pozastavka in
                        // the file.
                        case "pozastavka":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["pozastavka"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            // pokud nemaji stejne pozastavky (% a Kc) 
                            // pokud existuje i zaklad tak urcit pomer
                            // pokud ani DPH tak pozastavka_p = 0

                            if (typ_pozastavka != akt_pozastavka)
                            {

                                // When the file's retention type (typ_pozastavka) differs from the
                                // current one (akt_pozastavka), any pozastavka_p from the file is
                                // discarded. The percentage is then derived from the amount, and
                                // it stays 0 when the base sums to zero.
                                newRowPolozkyFa["pozastavka_p"] = 0;

                                if (akt_pozastavka == 0) // pomeky pokud je aktualni typ 0 a jinaký v souboru, tak soucet dph + zakladu
                                {
                                    // With akt_pozastavka 0, the base includes VAT. For example,
                                    // pozastavka 60 with bases 800 and 200 and dph 168 and 42
                                    // gives 60 / 1210 * 100 = about 4.96.
                                    if (GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph3"]) != 0)
                                    {
                                        newRowPolozkyFa["pozastavka_p"] = GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["pozastavka"]) / (GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph3"])) * 100;
                                    }


                                }
                                else // pokud je  akualni typ kc a jiný tak suma zakladu
                                {
                                    // For any other akt_pozastavka, the base is the sum of the
                                    // bases only. The same pozastavka 60 over 800 + 200 gives 6.
                                    if (GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad3"]) != 0)
                                    {
                                        newRowPolozkyFa["pozastavka_p"] = GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["pozastavka"]) / (GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad3"])) * 100;
                                    }
                                }


                            }

                            break;

                        case "zadrzne_p":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["zadrzne_p"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            break;

                        case "zadrzne":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["zadrzne"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            // pokud nemaji stejne pozastavky (% a Kc) 
                            // pokud existuje i zaklad tak urcit pomer
                            // pokud ani DPH tak zadrzne_p = 0

                            if (typ_pozastavka != akt_pozastavka)
                            {

                                // zadrzne_p follows the same rule as pozastavka_p. It is reset
                                // when the types differ and recomputed from zadrzne and the zaklad
                                // and dph values already read.
                                newRowPolozkyFa["zadrzne_p"] = 0;

                                if (akt_pozastavka == 0) // pomeky pokud je aktualni typ 0 a jinaký v souboru, tak soucet dph + zakladu
                                {
                                    // With akt_pozastavka 0, the base includes VAT. For example,
                                    // zadrzne 121 over bases of 1000 and dph of 210 gives 10.
                                    if (GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["dph3"]) != 0)
                                    {
                                        newRowPolozkyFa["zadrzne_p"] = GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zadrzne"]) / (GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad3"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["dph3"])) * 100;
                                    }
                                }
                                else // pokud je  akualni typ kc a jiný tak suma zakladu
                                {
                                    // Otherwise the base is the bases alone. The same zadrzne 121
                                    // over 1000 gives 12.1.
                                    if (GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(newRowPolozkyFa["zaklad3"]) != 0)
                                    {
                                        newRowPolozkyFa["zadrzne_p"] = GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zadrzne"]) / (GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad1"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(
                                            newRowPolozkyFa["zaklad3"])) * 100;
                                    }
                                }


                            }
                            break;

                        case "sleva_p":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["sleva_p"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "sleva":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["sleva"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;


                        case "celkem":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["celkem"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;


                        case "subd_ext":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["subd_ext"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;


                        case "valorizace_p": // odchýlka v %
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["valorizace_p"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;


                        case "valorizace": // odchýlka v Kc
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["valorizace"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;

                        case "subd_int":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPolozkyFa["subd_int"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }

                            break;

                        case "objekty":
                            // The extra Read steps into the objekty content before the nested loop
                            // takes its start depth. The call returns nothing, so ds is not
                            // reassigned here.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NactiObjektyFa(reader, ds);
                            }
                            break;

                        case "Subdodavky_fa":
                            // No Read happens here, because NacteniSubdodavek does its own first
                            // Read.
                            if (!reader.IsEmptyElement)
                            {
                                ds = NacteniSubdodavek(reader, ds);
                            }
                            break;

                    }
                    #endregion
                }
            }
            return ds;

        }

        /// <summary>
        /// Read-write wrapper around dsVsechnyObjekty. Its first table is searched by klic in
        /// NactiObjektyFa, so it must be set before items with objects are read.
        /// </summary>
        public DataSet _dsVsechnyObjekty
        {
            get { return dsVsechnyObjekty; }
            set { dsVsechnyObjekty = value; }
        }

        /// <summary>
        /// Builds a path key from the nested id_objekt elements of one item and resolves it against
        /// the object tables. The results are written to the current item row through
        /// newRowPolozkyFa.
        /// </summary>
        private void NactiObjektyFa(System.Xml.XmlTextReader reader, DataSet ds)
        {
            #region Objekty pro Fa, JS, PKV
            // The loop ends at the first node shallower than the reader's depth on entry.
            int j = reader.Depth;
            string KlicObjekt = string.Empty;

            while (j <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {

                        case "id_objekt":
                            // The text node is read without the IsEmptyElement check used
                            // elsewhere.
                            reader.Read();
                            // Each id_objekt overwrites the item's id_objekt, so the row keeps the
                            // last one read, which is the innermost in a nested path.
                            newRowPolozkyFa["id_objekt"] = reader.Value.ToString();

                            // Ids are joined in reading order, each in brackets. Nested ids E1
                            // then E2 give "[E1]/[E2]", and a single id gives "[E1]".
                            if (KlicObjekt == string.Empty)
                                KlicObjekt = "[" + newRowPolozkyFa["id_objekt"].ToString().Trim() + "]";
                            else
                                KlicObjekt = KlicObjekt + "/[" + newRowPolozkyFa["id_objekt"].ToString().Trim() + "]"; // spojeni pokud je etapa v etape

                            break;

                    }
                }
            }

            // The key is matched against klic in the first table of _dsVsechnyObjekty, with quotes
            // doubled for the filter. Only the first match is used.
            DataRow[] row = _dsVsechnyObjekty.Tables[0].Select("klic ='" + KlicObjekt.Replace("'", "''") + "'");
            if (row.Length > 0)
            {
                // For ZP import, a match in the full object list supplies id_objekt_nahrada and
                // k_etapa2. k_etapa comes from ds's objekty table, which must hold a row with the
                // same klic because its first match is indexed directly.
                if (ImportZP)
                {
                    newRowPolozkyFa["id_objekt_nahrada"] = row[0]["znacka"];
                    newRowPolozkyFa["k_etapa2"] = row[0]["kod"];
                    newRowPolozkyFa["k_etapa"] = ds.Tables["objekty"].Select("klic='" + KlicObjekt.Replace("'", "''") + "'")[0]["kod"];
                }
                else
                {
                    // Outside ZP import, both the replacement mark and k_etapa come from the full
                    // object list.
                    newRowPolozkyFa["id_objekt_nahrada"] = row[0]["znacka"];
                    newRowPolozkyFa["k_etapa"] = row[0]["kod"];
                }
            }
            else
            {
                // With no match in the full list, only ZP import sets anything, and only k_etapa
                // from ds's objekty. Otherwise the item keeps no object key.
                if (ImportZP)
                {
                    newRowPolozkyFa["k_etapa"] =
                        ds.Tables["objekty"].Select("klic='" + KlicObjekt.Replace("'", "''") + "'")[0]["kod"];
                }
            }
            #endregion

        }

        /// <summary>
        /// Reads the subdeliveries of the current item into f_faktury_subd. A non-empty id_pkv
        /// opens a row, and the id_dodavatel and cena elements that follow fill it through the
        /// shared newRowSubdodavky field.
        /// </summary>
        private DataSet NacteniSubdodavek(System.Xml.XmlTextReader reader, DataSet ds)
        {
            // The first Read moves off the Subdodavky_fa start tag, so the loop depth is taken
            // from the node after it.
            reader.Read();
            int j = reader.Depth;
            while (j <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {

                        #region Subdodavky pro Fa

                        case "id_pkv":

                            // An empty id_pkv opens no row, so a following id_dodavatel or cena
                            // writes into the subdelivery opened before.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowSubdodavky = ds.Tables["f_faktury_subd"].NewRow();
                                // Links the subdelivery to the current item's negative kod. Its
                                // own kod is counted in f_faktury_subd, so with no rows it gets
                                // -1.
                                newRowSubdodavky["k_faktura_polozka"] = newRowPolozkyFa["kod"];
                                newRowSubdodavky["kod"] = -(ds.Tables["f_faktury_subd"].Rows.Count + 1);
                                newRowSubdodavky["id_pkv"] = reader.Value;
                                ds.Tables["f_faktury_subd"].Rows.Add(newRowSubdodavky);
                            }
                            break;

                        case "id_dodavatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowSubdodavky["id_dodavatel"] = reader.Value.ToString().Trim();

                                // The supplier mark is trimmed before storage and before the
                                // lookup, and quotes are doubled for the filter.
                                DataRow[] rows2 =
                                    ds.Tables["partneri"].Select("znacka = '" +
                                                                            newRowSubdodavky["id_dodavatel"]
                                                                                .ToString().Trim().Replace("'", "''") + "'");
                                foreach (DataRow row in rows2)
                                {
                                    // With several matching partners, the last one sets both the
                                    // display text, for example "D1 - IČO 87654321", and
                                    // k_dodavatel. With no match, both stay unset.
                                    newRowSubdodavky["id_dodavatel_ico"] = row["znacka"].ToString().Trim() + " - IČO " +
                                                                    row["ico"].ToString().Trim();
                                    newRowSubdodavky["k_dodavatel"] = row["kod"];
                                }
                            }
                            break;



                        case "cena":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The price is converted like the item amounts: Str2Decimal, then
                                // GlobalObj.VratJakoDecimalIDBnull.
                                newRowSubdodavky["cena"] =
                                    GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            }
                            break;
                            #endregion
                    }
                }
            }
            return ds;
        }


        /// <summary>
        /// Funkce pro načtení partnerů
        /// </summary>
        public DataTable NactiPartneri(System.Xml.XmlTextReader reader, DataTable dtPartneri)
        {

            // The first Read moves off the current node, so that the start depth is taken from the
            // node after it.
            reader.Read();

            int StartDepth = reader.Depth;
            #region Cyklus do subtabulek

            while (StartDepth <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {

                        //načteni partneru
                        case "id_Partner_cis":
                        // Either element name opens a new partner row, so files using either
                        // naming are read the same way.
                        case "id_partner":

                            // Later fields are written to this row until the next id element opens
                            // another.
                            newRowPartneri = dtPartneri.NewRow();

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["znacka"] = reader.Value;
                            }
                            else
                            {
                                // An empty id element gives an empty mark instead of leaving the
                                // column unset.
                                newRowPartneri["znacka"] = string.Empty;
                            }
                            // Partner keys follow the negative count rule. A table with three rows
                            // gives -4.
                            newRowPartneri["kod"] = -(dtPartneri.Rows.Count + 1);
                            // pl_dph defaults to 0 and is overwritten only by a non-empty pl_dph
                            // element.
                            newRowPartneri["pl_dph"] = 0;

                            // The row is added at once; the field cases below change the row
                            // already in the table.
                            dtPartneri.Rows.Add(newRowPartneri);
                            break;

                        case "nz_Partner_cis":
                        // nazev is stored as read; the fields below it are trimmed.
                        case "nazev":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["nazev"] = reader.Value;
                            }
                            break;

                        case "nazev_jazyk":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["nazev_jazyk"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "ico":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["ico"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "adresa_banky":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["adresa_banky"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "dic":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["dic"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "pl_dph":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The value is stored as the trimmed text, and conversion is left
                                // to the column type.
                                newRowPartneri["pl_dph"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "prohlaseni_DPH":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["prohlaseni_DPH"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "ulice":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["ulice"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "mesto":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["mesto"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "psc":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["psc"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "pobox":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["pobox"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "telefon":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["telefon"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "telefon_1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["telefon_1"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "telefon_2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["telefon_2"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "telefon_3":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["telefon_3"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "fax":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["fax"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "fax_1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["fax_1"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "e_mail":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["e_mail"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "fakt_misto":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["fakt_misto"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "pracoviste":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["pracoviste"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "registr1":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["registr1"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "registr2":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["registr2"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "icdph":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["icdph"] = reader.Value.ToString().Trim();

                            }
                            break;

                        case "doruc_adresa":

                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                newRowPartneri["doruc_adresa"] = reader.Value.ToString().Trim();

                            }
                            break;

                    }
                }

            }
            #endregion
            // The table that was passed in is returned with the new rows added, so callers can
            // keep using their own reference.
            return dtPartneri;
        }

        /// <summary>
        /// Write-only; the value goes into novastruktura for use elsewhere in the class.
        /// </summary>
        public bool NovaStruktura
        {
            set { novastruktura = value; }
        }

        #endregion
    }
}

/*
 * Reads a construction record from XML with an XmlTextReader into a DataSet, as one part of a
 * partial import class. NactiStavbu walks the stavba-level elements and compares imported settings
 * with the current ones held in the akt_ fields. It asks the user or stops with null, and passes
 * subtrees to readers such as NactiSdruzeni, NactiValorZP and NactiObjekty. NactiSdruzeneZP builds
 * one z_zjist_prot row per grouped protocol in the shared NewRowZP field, and NactiVazbyZP points
 * ordinary protocols of the same object at that row. New rows get negative kod values derived from
 * table row counts, and KontrolaPrirazeneSdruzeni pairs member rows before objects are read. Class
 * fields carry state between all these methods, such as JinyFormatDatumu, Investori, Dodavatele
 * and typ_pozastavka.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using AspeClient.modulRealizace.Controls;
using AspeShared;
using AspeClient.modulCiselniky;
using AspeClient.modulAspe;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using GemBox.Spreadsheet;
using AspeClient.modulRealizace.Controls.Export;

namespace AspeClient.modulRealizace.Controls.Export
{
    internal partial class SpolecneFunkceImportFaZP
    {
        /// <summary>
        /// Reads one grouped protocol subtree into z_zjist_prot. Every field case writes into the
        /// class field NewRowZP, so the ID_ZP or id_ZP element has to come before the other fields.
        /// If it does not, those fields land on whatever row NewRowZP held before, or throw if it
        /// is null. ds can be reassigned from KOnvertujNacteneFormatyZP during date handling, so
        /// callers must keep the returned DataSet rather than the one they passed in.
        /// </summary>
        DataSet NactiSdruzeneZP(XmlTextReader reader, DataSet ds)
        {

            // Steps onto the first child node. level is therefore the depth of the children, and
            // the loop ends once the reader reaches a shallower node, which is the parent's
            // closing tag.
            reader.Read();


            int level = reader.Depth;

            while (level <= reader.Depth)
            {
                reader.Read();

                // Text, whitespace and end-tag nodes pass through the loop too; only element nodes
                // reach the switch, and each case reads its own text node with an extra Read.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {

                        // Both spellings open a new grouped protocol row. prenes_DPH starts at 0
                        // and zapocitatelne at 1 until their own elements, if present, overwrite
                        // them.
                        case "ID_ZP":
                        case "id_ZP":
                            NewRowZP = ds.Tables["z_zjist_prot"].NewRow();
                            NewRowZP["prenes_DPH"] = 0;
                            // An empty element has no text node, so the mark becomes the empty
                            // string without a Read. A Read there would step onto the next element
                            // and take its value.
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["znacka"] = reader.Value.ToString().Trim();
                            }
                            else
                            {
                                NewRowZP["znacka"] = string.Empty;
                            }

                            if (TELDAREL_EU_fondy)
                            {
                                NewRowZP["typ_teldarel_faze_ZP"] = 2; //od 1 ledna 2009 ČR bude patřit do 2
                            }

                            // trid is the mark padded with spaces to 15 characters, so "S1"
                            // becomes "S1" followed by 13 spaces. NactiVazbyZP later prefixes
                            // member rows with this same 15-character block.
                            NewRowZP["trid"] = NewRowZP["znacka"].ToString().PadRight(15, ' ');
                            NewRowZP["typ_zp"] = 2; // Sdružená ZP
                            // Temporary negative key, one below minus the current row count. With
                            // 3 rows already in z_zjist_prot the new row gets -4. NactiVazbyZP
                            // copies this value into k_zp_sdruzeni of the linked protocols.
                            NewRowZP["kod"] = -(ds.Tables["z_zjist_prot"].Rows.Count + 1);
                            NewRowZP["vyber"] = false;
                            // With 5 rows in objekty, k_etapa and ObjektNadZP both become -5.
                            // NactiVazbyZP uses the same k_etapa to restrict its matches to
                            // protocols of this object.
                            NewRowZP["k_etapa"] = -ds.Tables["objekty"].Rows.Count;
                            ObjektNadZP = -ds.Tables["objekty"].Rows.Count;
                            // IDEtapa and etapazn come from the class field NewRowObjekty, so an
                            // object row must be current when a grouped protocol is read. etapazn
                            // joins the trimmed mark and name with a hyphen, e.g. "SO1" and "Most"
                            // give "SO1-Most".
                            NewRowZP["IDEtapa"] = NewRowObjekty["znacka"];
                            NewRowZP["etapazn"] = NewRowObjekty["znacka"].ToString().Trim() + "-" + NewRowObjekty["nazev"].ToString().Trim();
                            // Takes the class-level typ_pozastavka, which NactiStavbu may already
                            // have replaced with akt_pozastavka during its Objekty check.
                            NewRowZP["typ_pozastavka"] = typ_pozastavka;

                            NewRowZP["zapocitatelne"] = 1;

                            ds.Tables["z_zjist_prot"].Rows.Add(NewRowZP);

                            break;

                        // Stores the raw text of the next node over the default 0, without
                        // trimming.
                        case "prenes_DPH":
                            reader.Read();
                            NewRowZP["prenes_DPH"] = reader.Value;
                            break;

                        // Only trailing whitespace is cut here, while the other text fields are
                        // trimmed on both sides. An empty element leaves id_faktura unset.
                        case "id_faktura":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["id_faktura"] = reader.Value.TrimEnd();
                            }
                            break;
                        // A blank or missing investor is replaced by the strNevypInv placeholder
                        // mark, and a partner row carrying that mark is created once, so the mark
                        // can be found in partneri. The final mark, placeholder included, is added
                        // to Investori only if the list does not already hold it.
                        case "ID_Investor":
                        case "id_investor":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ID_investor"] = reader.Value.ToString().Trim();
                                // The placeholder replaces a blank value only while Investori does
                                // not contain the empty string; otherwise the blank mark is kept
                                // as read.
                                if (NewRowZP["ID_investor"].ToString().Trim() == "" && !Investori.Contains(NewRowZP["ID_investor"].ToString().Trim()))
                                {
                                    NewRowZP["ID_investor"] = StringResource.GetString("strNevypInv");

                                    // The Select keeps the placeholder partner unique: with a row
                                    // already carrying that mark, nothing is added.
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNevypInv") + "'").Length == 0)
                                    {
                                        DataRow newRow = ds.Tables["partneri"].NewRow();
                                        newRow["znacka"] = StringResource.GetString("strNevypInv");
                                        newRow["nazev"] = "";
                                        // New partner rows take minus the partner row count. With
                                        // 7 partners the placeholder gets -7.
                                        newRow["kod"] = -ds.Tables["partneri"].Rows.Count;

                                        ds.Tables["partneri"].Rows.Add(newRow);
                                    }
                                }

                                if (!Investori.Contains(NewRowZP["ID_investor"]))
                                {

                                    Investori.Add(NewRowZP["ID_investor"]);
                                }
                            }
                            else
                            {
                                // An empty investor element always gets the placeholder, with no
                                // check of any text.
                                NewRowZP["ID_investor"] = StringResource.GetString("strNevypInv");
                                if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNevypInv") + "'").Length == 0)
                                {
                                    DataRow newRow = ds.Tables["partneri"].NewRow();
                                    newRow["znacka"] = StringResource.GetString("strNevypInv"); ;
                                    newRow["nazev"] = "";
                                    newRow["kod"] = -ds.Tables["partneri"].Rows.Count;

                                    ds.Tables["partneri"].Rows.Add(newRow);
                                }

                                if (!Investori.Contains(NewRowZP["ID_investor"]))
                                {                                    
                                    Investori.Add(NewRowZP["ID_investor"]);
                                }
                            }
                            break;

                        // KodDodavatele selects the source of the supplier. A negative value takes
                        // the mark from the XML text. Zero or more uses the supplier in row 0 of
                        // dodavateli; the XML text is then read but not stored.
                        case "ID_Dodavatel":
                        case "id_dodavatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                if (KodDodavatele < 0)
                                {
                                    NewRowZP["ID_dodavatel"] = reader.Value.ToString().Trim();
                                    // A blank supplier text becomes the strNEvypDod placeholder,
                                    // and its partner row is created once with a negative kod, in
                                    // the same way as for investors.
                                    if (NewRowZP["ID_dodavatel"].ToString().Trim() == "" &&
                                        !Dodavatele.Contains(NewRowZP["ID_dodavatel"].ToString().Trim()))
                                    {
                                        NewRowZP["ID_dodavatel"] = StringResource.GetString("strNEvypDod");

                                        if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypDod") + "'").
                                                    Length == 0)
                                        {
                                            DataRow newRow = ds.Tables["partneri"].NewRow();
                                            newRow["znacka"] = StringResource.GetString("strNEvypDod");
                                            newRow["nazev"] = "";
                                            newRow["kod"] = -ds.Tables["partneri"].Rows.Count;

                                            ds.Tables["partneri"].Rows.Add(newRow);
                                        }
                                    }
                                }
                                else //rozlišený dodavatel - od ASPE 9.2
                                {
                                    if (akt_typ_sdruzeni != 0)//nesdružená nemá k_dodavatel                                        
                                        NewRowZP["k_dodavatel"] = KodDodavatele;
                                    
                                    // dodavateli must hold at least one row on this path, or
                                    // Rows[0] throws.
                                    NewRowZP["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                }
                                // Dodavatele collects the mark only when the company role is
                                // Objednatel and akt_typ_sdruzeni is not 1. For other roles the
                                // list is left as it was.
                                if (RoleFirmy.TypFirmy() == TYP_FIRMY.Objednatel && akt_typ_sdruzeni != 1) //konkrétně nesdružená
                                {
                                    if (!Dodavatele.Contains(NewRowZP["ID_dodavatel"]))
                                    {                                        
                                        Dodavatele.Add(NewRowZP["ID_dodavatel"]);
                                    }
                                }
                            }
                            else
                            {
                                // With an empty element and a negative KodDodavatele, only
                                // akt_typ_sdruzeni 0 gets a value. For any other type ID_dodavatel
                                // stays unset.
                                if (KodDodavatele < 0) //ignorování rožkého dodavatele od ASPE 9.2 (od té doby asi nebude používán dodavatel nevybrán)
                                {
                                    if (akt_typ_sdruzeni == 0) //pro nesdruženou ZP vyplnit hodnotou "Dodavatel nevybrán"
                                    {
                                        NewRowZP["ID_dodavatel"] = StringResource.GetString("strNEvypDod");
                                        if (ds.Tables["partneri"].Select(
                                            "znacka ='" + StringResource.GetString("strNEvypDod") + "'").Length == 0)
                                        {
                                            DataRow newRow = ds.Tables["partneri"].NewRow();
                                            newRow["znacka"] = StringResource.GetString("strNEvypDod");
                                            newRow["nazev"] = "";
                                            newRow["kod"] = -ds.Tables["partneri"].Rows.Count;

                                            ds.Tables["partneri"].Rows.Add(newRow);
                                        }
                                        if (!Dodavatele.Contains(NewRowZP["ID_dodavatel"]))
                                        {
                                            Dodavatele.Add(NewRowZP["ID_dodavatel"]);
                                        }
                                    }
                                }
                                else //msz v členovi s rozlišeným dodavatelem - dodavatel je stejný jako člen - ASPE 9.2
                                {
                                    // Unlike the non-empty branch, this sets k_dodavatel whatever
                                    // akt_typ_sdruzeni is. It also copies the pl_dph flag of
                                    // dodavateli row 0 into dod_pl.
                                    NewRowZP["ID_dodavatel"] = ds.Tables["dodavateli"].Rows[0]["znacka"];
                                    NewRowZP["k_dodavatel"] = KodDodavatele;
                                    NewRowZP["dod_pl"] = ds.Tables["dodavateli"].Rows[0]["pl_dph"];
                                }
                            }
                            break;


                        // The engineer mark is kept in id_ing_st, and its trimmed value goes into
                        // Investori, the same list as investor marks. An empty element leaves the
                        // column untouched and adds nothing to the list.
                        case "ID_Ing_St":
                        case "id_ing_st":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["id_ing_st"] = reader.Value.ToString().Trim();
                                // The placeholder strNEvypPartner applies only to a blank text
                                // while Investori lacks the empty string, mirroring the investor
                                // rule.
                                if (NewRowZP["id_ing_st"].ToString().Trim() == "" && 
                                    !Investori.Contains(NewRowZP["id_ing_st"].ToString().Trim()))
                                {
                                    NewRowZP["id_ing_st"] = StringResource.GetString("strNEvypPartner");

                                    // The mark is set to strNEvypPartner, and the matching
                                    // placeholder partner is created once if it is missing.
                                    if (ds.Tables["partneri"].Select("znacka ='" + StringResource.GetString("strNEvypPartner") + "'").
                                                Length == 0)
                                    {
                                        DataRow newRow = ds.Tables["partneri"].NewRow();
                                        newRow["znacka"] = StringResource.GetString("strNEvypPartner");
                                        newRow["nazev"] = "";
                                        newRow["kod"] = -ds.Tables["partneri"].Rows.Count;

                                        ds.Tables["partneri"].Rows.Add(newRow);
                                    }
                                }

                                if (!Investori.Contains(NewRowZP["id_ing_st"].ToString().Trim()))
                                {                                    
                                    Investori.Add(NewRowZP["id_ing_st"].ToString().Trim());
                                }

                            }
                            break;

                        // When akt_zapocitat is 1, the text "1" gives true and anything else
                        // false. For any other akt_zapocitat the flag is forced to true, whatever
                        // the XML says.
                        case "zapocitatelne":
                            reader.Read();
                            if (akt_zapocitat == 1)
                            {

                                string s = reader.Value.ToString().Trim();
                                if (s == "1") NewRowZP["zapocitatelne"] = true;
                                else NewRowZP["zapocitatelne"] = false;
                            }
                            else NewRowZP["zapocitatelne"] = true;
                            break;

                        // Only the exact trimmed text "1" marks the protocol as cancelled; any
                        // other text stores false.
                        case "storno":
                            reader.Read();
                            {
                                string s = reader.Value.ToString().Trim();
                                if (s == "1") NewRowZP["storno"] = true;
                                else NewRowZP["storno"] = false;
                            }
                            break;

                        // This case and the plain text cases after it copy the trimmed text into
                        // the column of the same name. An empty element leaves the column at its
                        // current value.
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

                        // Dates are parsed with Str2DateTime. Once JinyFormatDatumu is set,
                        // PrehodMesicDenvDatumu is applied to the string before parsing.
                        case "vystaveni":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                string s = reader.Value;
                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["vystaveni"] = Str2DateTime(s);
                                }
                                else
                                {
                                    s = PrehodMesicDenvDatumu(s);

                                    NewRowZP["vystaveni"] = Str2DateTime(s);
                                }
                                // The first non-empty date that yields DBNull while
                                // JinyFormatDatumu is false switches the flag on for the remaining
                                // dates of the import. It passes ds through
                                // KOnvertujNacteneFormatyZP and parses this value again after
                                // PrehodMesicDenvDatumu. An empty string never triggers the
                                // switch.
                                if (NewRowZP["vystaveni"] == DBNull.Value && s != string.Empty && JinyFormatDatumu == false)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    s = PrehodMesicDenvDatumu(s);
                                    NewRowZP["vystaveni"] = Str2DateTime(s);
                                }
                                // mesic and rok come from Convert.ToDateTime on s as it stands
                                // after any swap, using the current culture. A string it cannot
                                // parse throws here.
                                object obj = Convert.ToDateTime(s).Month;
                                // Months below 10 get a leading zero, so March gives "03" while
                                // November stays "11".
                                if ((int)obj < 10 && obj.ToString().Trim().Length < 2)
                                {
                                    obj = "0" + obj.ToString().Trim();
                                }

                                NewRowZP["mesic"] = obj.ToString().Trim();
                                NewRowZP["rok"] = Convert.ToDateTime(s).Year;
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

                        // Str2Decimal converts the text, and VratJakoDecimalIDBnull turns its
                        // result into the value stored. The zadrzne_procento element goes into the
                        // zadrzne_p column.
                        case "zadrzne":
                            reader.Read();
                            NewRowZP["zadrzne"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;

                        case "zadrzne_procento":
                            reader.Read();
                            NewRowZP["zadrzne_p"] = GlobalObj.VratJakoDecimalIDBnull(Str2Decimal(reader.Value));
                            break;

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

                        // State fields are taken only when sledovatStavZP is set. Otherwise, or
                        // for an empty element, the column is cleared to DBNull. Only the exact
                        // text "True" counts as approved, so "true" or "1" store false.
                        case "teldarel_schvaleno":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                if (reader.Value.ToString().Trim() == "True") NewRowZP["teldarel_schvaleno"] = true;
                                else NewRowZP["teldarel_schvaleno"] = false;
                            }
                            else NewRowZP["teldarel_schvaleno"] = DBNull.Value;

                            break;

                        // Uses the same date handling as vystaveni, including the one-time switch
                        // to PrehodMesicDenvDatumu, but it does not derive mesic or rok. Tracking
                        // switched off or an empty element stores DBNull.
                        case "datum_schvaleno":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                string s = reader.Value;

                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(s);
                                }
                                else
                                {
                                    s = PrehodMesicDenvDatumu(s);
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(s);
                                }
                                if (NewRowZP["datum_schvaleno"] == DBNull.Value && s != string.Empty && JinyFormatDatumu == false)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    s = PrehodMesicDenvDatumu(s);
                                    NewRowZP["datum_schvaleno"] = Str2DateTime(s);
                                }
                            }
                            else NewRowZP["datum_schvaleno"] = DBNull.Value;
                            break;

                        // Follows the same rules as datum_schvaleno, including the possible switch
                        // and reassignment of ds.
                        case "datum_neschvaleno":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                string s = reader.Value;

                                if (!JinyFormatDatumu)
                                {
                                    NewRowZP["datum_neschvaleno"] = Str2DateTime(s);
                                }
                                else
                                {
                                    s = PrehodMesicDenvDatumu(s); NewRowZP["datum_neschvaleno"] = Str2DateTime(s);
                                }
                                if (NewRowZP["datum_neschvaleno"] == DBNull.Value && s != string.Empty && JinyFormatDatumu == false)
                                {
                                    JinyFormatDatumu = true;
                                    ds = KOnvertujNacteneFormatyZP(ds);
                                    s = PrehodMesicDenvDatumu(s);
                                    NewRowZP["datum_neschvaleno"] = Str2DateTime(s);
                                }
                            }
                            else NewRowZP["datum_neschvaleno"] = DBNull.Value;
                            break;

                        // The comment text follows the same sledovatStavZP rule as the other state
                        // fields and is cleared to DBNull when it is not taken.
                        case "komentar":
                            if (!reader.IsEmptyElement && sledovatStavZP)
                            {
                                reader.Read();
                                NewRowZP["komentar"] = reader.Value.ToString().Trim();
                            }
                            else NewRowZP["komentar"] = DBNull.Value;
                            break;

                        case "ID_dodatek":
                        case "id_dodatek":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["ID_dodatek"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // The u_id_dodatek text is stored in the cesta_dod column, not in a column
                        // of its own name.
                        case "u_id_dodatek":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowZP["cesta_dod"] = reader.Value.ToString().Trim();
                            }
                            break;
                        // The marks listed under SeznamZP are linked to the current NewRowZP. This
                        // element must therefore follow ID_ZP in the same protocol.
                        case "SeznamZP":
                            if (!reader.IsEmptyElement)
                            {
                                NactiVazbyZP(NewRowZP, reader, ds);
                            }
                            break;


                    }

                }

            }
            // If a date switch happened, ds is the DataSet last returned by
            // KOnvertujNacteneFormatyZP.
            return ds;
        }
        /// <summary>
        /// Links the grouped protocol NewRowZP to protocols already in z_zjist_prot, one lookup per
        /// id_ZP element. The reader starts on the SeznamZP start tag, so level is that element's
        /// own depth. The loop runs until a node shallower than SeznamZP has been read.
        /// </summary>
        private void NactiVazbyZP(DataRow NewRowZP, XmlTextReader reader, DataSet ds)
        {
            int level = reader.Depth;
            while (level <= reader.Depth)
            {
                reader.Read();
                // Only opening tags are handled, so closing tags named id_ZP are skipped.
                if (reader.NodeType != XmlNodeType.Element)
                    continue;
                switch (reader.LocalName)
                {
                    case "id_ZP":
                        // An empty id_ZP leaves the mark empty, so the filter then looks for rows
                        // whose znacka is the empty string.
                        string znackaZP = string.Empty;
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            znackaZP = reader.Value.Trim();
                        }
                        // Matches only rows that are not grouped protocols (typ_zp other than 2)
                        // and belong to the same object (equal k_etapa). A mark with no match
                        // links nothing, and several matches are all linked.
                        DataRow[] newRow = ds.Tables["z_zjist_prot"].Select("znacka='" + znackaZP + "' and typ_zp<>2 and k_etapa =" + NewRowZP["k_etapa"]);
                        foreach (DataRow rw in newRow)
                        {
                            // k_zp_sdruzeni gets the negative kod of the grouped row, and trid
                            // becomes the group's padded mark followed by the member's padded
                            // mark. For example, "S1" and "Z2" give a 30-character key that starts
                            // with the group's trid.
                            rw["k_zp_sdruzeni"] = NewRowZP["kod"];
                            rw["trid"] = NewRowZP["znacka"].ToString().PadRight(15, ' ') + rw["znacka"].ToString().PadRight(15, ' ');
                        }
                        break;


                }
            }
        }
        /// <summary>
        /// Does for invoices what NactiVazbyZP does for protocols. Each id_FA mark selects
        /// f_faktury rows with that znacka and fa_sdruzeni other than 1, and sets their
        /// k_FA_sdruzeni to the kod of NewRowFA. Level handling is the same: the loop runs until a
        /// node shallower than the starting element is read.
        /// </summary>
        private void NactiVazbyFA(DataRow NewRowFA, XmlTextReader reader, DataSet ds)
        {
            int level = reader.Depth;
            while (level <= reader.Depth)
            {
                reader.Read();
                switch (reader.LocalName)
                {
                    case "id_FA":
                        string znackaFA = string.Empty;
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            znackaFA = reader.Value.Trim();
                        }
                        DataRow[] newRow = ds.Tables["f_faktury"].Select("znacka='" + znackaFA + "' and fa_sdruzeni<>1");
                        foreach (DataRow rw in newRow)
                        {
                            rw["k_FA_sdruzeni"] = NewRowFA["kod"];                            
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only view of BylVZP. NactiStavbu sets it when a non-empty
        /// ValorizacniZjistovaciProtokoly element appears and never clears it.
        /// </summary>
        public bool _BylVZP
        {
            get
            {
                return BylVZP;
            }
        }

        /// <summary>
        /// Read-only view of NactiValorizaci, as left by the typ_valorizace case of NactiStavbu.
        /// That method does not reset it at the start of a call.
        /// </summary>
        public bool _NactiValorizaci
        {
            get
            {
                return NactiValorizaci;
            }
        }



        /// <summary>
        /// Pairs each row of r_zakazky_clenove_sdruzeni with a partner and, by mark, with a row of
        /// sdruzeni_puv, and stores the pairs in a new dsPrirazeniSdruzeni on each call. It returns
        /// false only when akt_typ_sdruzeni is 2 and a paired member's procento differs. The
        /// message is shown first, and rows added so far stay in the table. With akt_typ_sdruzeni 0
        /// it returns true and the table stays empty.
        /// </summary>
        public bool KontrolaPrirazeneSdruzeni(DataSet ds)
        {
            dsPrirazeniSdruzeni = new DataSet();
            DataTable dt = new DataTable("dodavatele");

            // Columns ending in 1 describe the member side, taken from r_zakazky_clenove_sdruzeni
            // and partneri. Columns ending in 2 describe the matching sdruzeni_puv row.
            dt.Columns.Add("kod1", typeof(Int32));
            dt.Columns.Add("znacka1", typeof(string));
            dt.Columns.Add("nazev1", typeof(string));
            dt.Columns.Add("poradi1", typeof(int));
            dt.Columns.Add("lidr", typeof(bool));
            dt.Columns.Add("ico1", typeof(string));
            dt.Columns.Add("procento1", typeof(decimal));            

            dt.Columns.Add("kod2", typeof(Int32));
            dt.Columns.Add("znacka2", typeof(string));
            dt.Columns.Add("n", typeof(int));
            dt.Columns.Add("nazev2", typeof(string));
            dt.Columns.Add("poradi2", typeof(int));
            dt.Columns.Add("ico2", typeof(string));
            dt.Columns.Add("pl_dph2", typeof(bool));                        
            dt.Columns.Add("procento2", typeof(decimal));            

            dsPrirazeniSdruzeni.Tables.Add(dt);

            if (akt_typ_sdruzeni != 0) 
            {
                foreach (DataRow dr in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
                { 
                    DataRow drR1 = dsPrirazeniSdruzeni.Tables[0].NewRow();
                    // The filter compares partner marks with the trimmed id_partner, and it is
                    // reused for the sdruzeni_puv lookup just below.
                    string filtr = "znacka = '" + dr["id_partner"].ToString().Trim() + "'";
                    DataRow[] foundRows = ds.Tables["partneri"].Select(filtr);
                    // A member with no partner row gets one. The row copies znacka, nazev and ico
                    // from sdruzeni_puv when that table has the mark, and holds only the mark
                    // otherwise. Its kod is minus the partner count before adding, e.g. -12 with
                    // 12 partners. The Select is repeated so that foundRows[0] below can find the
                    // new row.
                    if (foundRows.Length == 0)
                    {
                        DataRow[] foundpuv = ds.Tables["sdruzeni_puv"].Select(filtr);
                        if (foundpuv.Length > 0)
                        {
                            DataRow newRow = ds.Tables["partneri"].NewRow();
                            newRow["kod"] = -ds.Tables["partneri"].Rows.Count;
                            // The row is added before its fields are filled. A DataRow that is
                            // already in a table can still be edited, so the later assignments are
                            // part of the table.
                            ds.Tables["partneri"].Rows.Add(newRow);
                            newRow["znacka"] = foundpuv[0]["znacka"];
                            newRow["nazev"] = foundpuv[0]["nazev"];
                            newRow["ico"] = foundpuv[0]["ico"];
                            foundRows = ds.Tables["partneri"].Select(filtr);
                        }
                        else 
                        {
                            DataRow newRow = ds.Tables["partneri"].NewRow();
                            newRow["kod"] = -ds.Tables["partneri"].Rows.Count;
                            ds.Tables["partneri"].Rows.Add(newRow);
                            newRow["znacka"] = dr["id_partner"];
                            foundRows = ds.Tables["partneri"].Select(filtr);
                        }
                    }
                    DataRow row = foundRows[0];
                    drR1["kod1"] = row["kod"];
                    drR1["znacka1"] = row["znacka"].ToString().Trim();
                    drR1["nazev1"] = row["nazev"].ToString().Trim();
                    drR1["ico1"] = row["ico"].ToString().Trim();
                    drR1["poradi1"] = dr["poradi"];
                    drR1["lidr"] = dr["lidr"];
                    // The member row is added before its 2 columns are known; they are filled on
                    // the same row object further down.
                    dsPrirazeniSdruzeni.Tables[0].Rows.Add(drR1);
                    if (dr["poradi"] != DBNull.Value && Convert.ToInt32(dr["poradi"]) == 1)
                    {
                        filtr += " or poradi = 1";
                    }
                    // This lookup uses the partner's stored mark as it is, untrimmed, rather than
                    // the filter string built above.
                    DataRow[] foundRows1 = ds.Tables["sdruzeni_puv"].Select("znacka = '" + row["znacka"] + "'");
                    if (foundRows1.Length > 0)
                    {
                        if (akt_typ_sdruzeni == 2) /////////// ve variantě patřící sdruženi
                        {
                            // With akt_typ_sdruzeni 2 the shares must agree. Both sides go through
                            // VratJakoDecimalIDBnull before the comparison.
                            if (GlobalObj.VratJakoDecimalIDBnull(foundRows1[0]["procento"]) != GlobalObj.VratJakoDecimalIDBnull(dr["procento"]))
                            {
                                System.Windows.Forms.MessageBox.Show("Procento je jine. Import zakazan", "Aspe", MessageBoxButtons.OK);
                                return false;
                            }
                        }
                        // A member without a sdruzeni_puv match keeps all its 2 columns as DBNull
                        // and does not make the check fail.
                        drR1["kod2"] = foundRows1[0]["kod"];
                        drR1["znacka2"] = foundRows1[0]["znacka"];
                        drR1["nazev2"] = foundRows1[0]["nazev"];
                        drR1["poradi2"] = foundRows1[0]["poradi"];
                        drR1["procento2"] = foundRows1[0]["procento"];
                        drR1["ico2"] = foundRows1[0]["ico"];
                        drR1["pl_dph2"] = foundRows1[0]["pl_dph"];
                    }                    
                    else { }
                }
            }
            return true;
        }
        /// <summary>
        /// Reads the stavba-level elements, compares imported settings with the current akt_ values
        /// and passes subtrees to the other readers. A null return means the import was stopped, by
        /// the user or by a mismatch, and the result must not be used. Elements are handled in
        /// document order, so cerp_zapocitatelne and typ_pozastavka affect the Objekty checks only
        /// when they come before Objekty.
        /// </summary>
        public DataSet NactiStavbu(XmlTextReader reader, DataSet ds, bool NactiSeSdruzenim)
        {            
            reader.Read();

            // These flags start fresh on each call; BylVZP, NactiValorizaci and dva are not reset
            // here.
            BylMessazeTELDAREL = false;
            BylaZapocitatelnost = false;

            novastruktura = false;
            NovyImport = false;
            BylaZeme = false;

            ImportSeSdruzenim = NactiSeSdruzenim;
            int level = reader.Depth;
            // Jednou limits the retention-type message to one per call, even when several Objekty
            // elements follow.
            Jednou = 0;
            while (level <= reader.Depth)
            {
                reader.Read();

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "Sdruzeni":
                        case "ClenoveSdruzeni":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                ds = NactiSdruzeni(reader, ds);
                                // With NactiSeSdruzenim set, the imported and existing member
                                // lists must have the same count before KontrolaPrirazeneSdruzeni
                                // pairs them. A different count, or a failed pairing, returns
                                // null.
                                if (ImportSeSdruzenim)
                                {
                                    if (ds.Tables["sdruzeni_puv"].Rows.Count != ds.Tables["r_zakazky_clenove_sdruzeni"].Rows.Count)
                                    {
                                        System.Windows.Forms.MessageBox.Show(
                                            "Pocet členů sdružení importované a stavajicí stavby jsou různe. Import nemůže pokračovat", "Aspe",
                                            MessageBoxButtons.OK);
                                        return null;
                                    }
                                    else
                                    {
                                        if (!KontrolaPrirazeneSdruzeni(ds)) 
                                            return null;
                                    }
                                }
                            }
                            break;

                        case "ValorizacniZjistovaciProtokoly":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // BylVZP is set before the subtree is read, so it stays true even
                                // when NactiValorZP finds nothing.
                                BylVZP = true;
                                ds = NactiValorZP(reader, ds);
                            }
                            break;

                        case "Objekty":
                            if (!reader.IsEmptyElement)
                            {
                                // BylaZapocitatelnost false means no cerp_zapocitatelne element
                                // came before this Objekty. When the current stavba has a non-zero
                                // akt_zapocitat, XC4 and XDC refuse the import. Otherwise the user
                                // can accept or cancel.
                                if (!BylaZapocitatelnost)
                                {
                                    if (akt_zapocitat == 0)
                                    {
                                    }
                                    else
                                    {
                                        if (XC4 || XDC)
                                        {
                                            MessageBox.Show(StringResource.GetString("strDataNeroslZApocNelzeImprt"),
                                                            StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                                            reader.Close();
                                            return null;
                                        }
                                        else
                                        {
                                            if (MessageBox.Show(
                                                StringResource.GetString("strImportnerozlZapocBezZapoc"),
                                                StringResource.GetString("strASPE"), MessageBoxButtons.OKCancel) ==
                                                DialogResult.Cancel)
                                            {
                                                reader.Close();
                                                return null;
                                            }
                                        }
                                    }
                                }

                                if (akt_pozastavka != typ_pozastavka)
                                {
                                    // A retention type from older data (negative) or under XC4,
                                    // TELDAREL or XDC is silently replaced by the current type after
                                    // one message. In any other case the user confirms once, and
                                    // cancelling aborts.
                                    if ((typ_pozastavka < 0) || (XC4 || TELDAREL) || XDC)
                                    {
                                        if (Jednou == 0)
                                        {
                                            if ((XC4 || TELDAREL) || XDC)
                                            {
                                                MessageBox.Show(StringResource.GetString("strNahrTypPoz"), StringResource.GetString("strASPE"));
                                            }
                                            else
                                            {
                                                MessageBox.Show(StringResource.GetString("strStarsiTypPozastavky"), StringResource.GetString("strASPE"));
                                            }
                                            typ_pozastavka = akt_pozastavka;
                                            Jednou = 1;
                                        }
                                    }
                                    else
                                    {
                                        // The confirmation is asked only while dva is 0. It is
                                        // incremented only after OK, and NactiStavbu never resets
                                        // it, so a later call on the same instance does not ask
                                        // again.
                                        if (dva == 0)
                                        {
                                            if (MessageBox.Show(null, StringResource.GetString("strDotazZmeny"), StringResource.GetString("strHlavickaZM"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                                            {
                                            }
                                            else
                                            {
                                                reader.Close();
                                                return null;
                                            }
                                            dva++;
                                        }
                                    }
                                }
                                // New stacks are created for each Objekty element, so NactiObjekty
                                // always starts from an empty object path.
                                stNazvyPredchObjektu = new Stack();
                                stStromObjektu = new Stack();
                                ds = NactiObjekty(reader, ds);
                            }
                            break;

                        case "typ_obdobi_cerpani":
                            // NovyImport is set as soon as the element appears, even if it is
                            // empty. An empty element leaves typ_obdobi_cerpani at its earlier
                            // value.
                            NovyImport = true;
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                typ_obdobi_cerpani = GlobalObj.VratJakoIntIDBnull(reader.Value.Trim());
                            }
                            break;
                        case "typ_pozastavka":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // When this element precedes Objekty, this value is what the
                                // retention check there compares with akt_pozastavka, and what
                                // NactiSdruzeneZP later copies into each grouped protocol.
                                typ_pozastavka = GlobalObj.VratJakoIntIDBnull(reader.Value.Trim());
                            }
                            break;

                        case "typ_sdruzeni":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                typ_sdruzeni = GlobalObj.VratJakoIntIDBnull(reader.Value.Trim());
                              
                                // A different typ_sdruzeni stops the import only when importing
                                // with the group. Otherwise the imported value is just stored.
                                if (ImportSeSdruzenim)
                                {
                                    if (akt_typ_sdruzeni != typ_sdruzeni)
                                    {
                                        System.Windows.Forms.MessageBox.Show(
                                            "Stávající stavba má jiný typ sdružení než importovaná. Import nemůže pokračovat.", "Aspe",
                                            MessageBoxButtons.OK);
                                        return null;
                                    }
                                }
                            }
                            break;

                        case "typ_valorizace":

                            reader.Read();
                            // Equal types turn NactiValorizaci on. When the types differ and the
                            // current one is 0, the user may continue with NactiValorizaci false.
                            // When they differ and the current one is non-zero, nothing is asked
                            // and NactiValorizaci keeps its earlier value.
                            if (typ_valorizace == GlobalObj.VratJakoIntIDBnull(reader.Value))
                            {
                                NactiValorizaci = true;
                            }
                            else
                            {
                                if (typ_valorizace == 0)
                                {
                                    if (MessageBox.Show(
                                                StringResource.GetString("strImportValFA"), StringResource.GetString("strVarovani"), MessageBoxButtons.OKCancel) ==
                                                DialogResult.Cancel)
                                    {
                                        reader.Close();
                                        return null;
                                    }
                                    NactiValorizaci = false;
                                }
                            }
                           
                            break;
                        case "typ_obdobi_valorizace":
                            // Its text node is read and dropped; typ_obdobi_valorizace is not
                            // used.
                            reader.Read();

                            break;

                        case "cerp_zapocitatelne":
                        case "cerp_zpocitatelne":
                            // Both spellings are accepted. When akt_zapocitat is 0 and the
                            // imported value differs, for example 1, the user is asked. A non-zero
                            // akt_zapocitat with a different imported value aborts with an error.
                            // An empty element keeps the earlier typ_zapocitat for this
                            // comparison.
                            BylaZapocitatelnost = true;
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                typ_zapocitat = GlobalObj.VratJakoIntIDBnull(reader.Value.Trim());
                            }
                            if (typ_zapocitat != akt_zapocitat)
                            {
                                if (akt_zapocitat == 0)
                                {
                                    if (
                                        MessageBox.Show(StringResource.GetString("strImportFArozlisZapoc"),
                                                        StringResource.GetString("strASPE"),
                                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) ==
                                        DialogResult.Cancel)
                                    {
                                        reader.Close();
                                        return null;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(
                                        StringResource.GetString("strImportDatanerozlZApoc"),
                                        StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                    reader.Close();
                                    return null;
                                }
                            }
                            break;

                        case "zeme_DPH":
                            if (!reader.IsEmptyElement)
                            {
                                BylaZeme = true;//odchytnu i prazdnou - znam aktulni zem
                                reader.Read();
                                object Kod = null;//reseni pro kody zemi existujici zaroven v importovanem i aktualnim souboru
                                string zkratka = reader.Value.Trim();
                                // The trimmed mark is looked up in c_zeme, with single quotes
                                // doubled so that a mark containing an apostrophe stays inside the
                                // quoted filter literal.
                                DataSet dsKod = varianta.VratVlastnostiZTabulky("c_zeme", new string[] { "kod" },"rtrim(ltrim(znacka))='"+zkratka.Replace("'", "''")+"'");
                                if (dsKod != null && dsKod.Tables.Count > 0 && dsKod.Tables[0].Rows.Count > 0)
                                    Kod = dsKod.Tables[0].Rows[0][0];
                                // Kod counts only when the lookup returned a boxed int. No row, or
                                // a value of another numeric type, falls to the unknown-country
                                // branch.
                                if (Kod is int)
                                {
                                    // The same country continues without a prompt. A different
                                    // country asks Yes or No, and No aborts. The message shows the
                                    // imported mark and akt_Zeme, or Nespecifikována when
                                    // akt_Zeme_DPH is 0 or less.
                                    if (akt_Zeme_DPH == Convert.ToInt32(Kod))
                                    { }//konci stejnou zemi
                                    else //je rozdíl v zemích
                                    {
                                        if (MessageBox.Show(String.Format(StringResource.GetString("strZemeDPHVImpDAtech"), zkratka, akt_Zeme_DPH > 0 ? akt_Zeme.ToString() : "Nespecifikována"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            reader.Close();
                                            return null;
                                        }
                                    }
                                }
                                else
                                {
                                    // An imported country that is not known is accepted without
                                    // asking when the current stavba has none, meaning
                                    // akt_Zeme_DPH is below 1. Otherwise the user is asked, and a
                                    // blank mark is shown as Nespecifikována.
                                    if (akt_Zeme_DPH < 1)
                                    { }//v aktualni není vyplněna
                                    else
                                    {
                                        if (MessageBox.Show(String.Format(StringResource.GetString("strZemeDPHVImpDAtech"), zkratka.Trim() == string.Empty ? "Nespecifikována" : zkratka, akt_Zeme), "Aspe", MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            reader.Close();
                                            return null;
                                        }
                                    }
                                }
                            }
                        break;

                    }
                }
            }
            // Reaching this point means every check passed. ds is whatever the last sub-reader
            // returned.
            return ds;
        }

    }
}

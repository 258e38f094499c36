/*
 * Writes the items and code lists of one data set into an XML stream as nested elements, one child
 * element per non-null column. The item exports walk a main reader and advance its cu and jazyk
 * child readers in step, a merge of streams sorted by the same key. Further child rows and all
 * code lookups come from filtered selects on the in-memory dsDZ and dsDZAtributy tables. The
 * lookup helpers turn codes into znacka or nazev text and set pouzito to "ANO" on each row they
 * find. Most export steps leave a status text in importExportInfo under threadSpravce.ID, and
 * kodJazyku decides which translations become jazyk elements.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, AspeServer.Interface.ImodulDatoveZakladny
    {
        /// <summary>
        /// Writes one hmota element per row of the d_hmoty reader, with that row's cu and jazyk
        /// child elements nested inside it. The reader must already stand on its first row, because
        /// each pass reads the current row before calling Read. A null or DBNull kodDZ skips the
        /// export once the status text is set. Otherwise kodDZ is not used here, since the rows
        /// come from readers already placed in exportHTReadery.
        /// </summary>
        private void exportHmota(XmlTextWriter xWrite, object kodDZ)
        {
            // The text is stored under the current thread's ID, so each export step replaces the
            // text left by the step before it.
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportHmoty");
            if (kodDZ != null && kodDZ != DBNull.Value)
            {
                // The entry must be a DZSqlDataReader: with as, any other value becomes null and
                // the EOF check below throws.
                DZSqlDataReader vstupniData = exportHTReadery["d_hmoty"] as DZSqlDataReader;
                while (!vstupniData.EOF)
                {
                    xWrite.WriteStartElement("hmota");
                    // writeString drops null and DBNull columns, so an empty column produces no
                    // child element at all.
                    writeString(xWrite, "znacka", vstupniData["znacka"]);
                    writeString(xWrite, "nazev", vstupniData["nazev"]);
                    writeString(xWrite, "popis", vstupniData["popis"]);
                    writeString(xWrite, "jc", vstupniData["jc"]);
                    writeString(xWrite, "procento", vstupniData["procento"]);
                    writeString(xWrite, "pc", vstupniData["pc"]);
                    writeString(xWrite, "typ_sazby", vstupniData["typ_sazby"]);
                    writeString(xWrite, "dph", vstupniData["dph"]);
                    writeString(xWrite, "typ_dodavatele", vstupniData["typ_dodavatele"]);
                    writeString(xWrite, "jhm1", vstupniData["jhm1"]);
                    writeString(xWrite, "jhm2", vstupniData["jhm2"]);
                    writeString(xWrite, "cis_dodav", vstupniData["cis_dodav"]);
                    writeString(xWrite, "dodaci_lhuta", vstupniData["dodaci_lhuta"]);
                    writeString(xWrite, "sklad_cislo", vstupniData["sklad_cislo"]);
                    writeString(xWrite, "typ_sklad", vstupniData["typ_sklad"]);
                    writeString(xWrite, "koef_mj", vstupniData["koef_mj"]);
                    // exportMJ replaces the unit code with its znacka and marks that c_mj row as
                    // used. An unknown or empty code becomes "" and still yields an empty k_mj
                    // element, because writeString only skips null and DBNull.
                    writeString(xWrite, "k_mj", exportMJ(vstupniData["k_mj"]));
                    writeString(xWrite, "pkv", exportPKV(vstupniData["k_typ_pkv"]));
                    // The owner is resolved through c_utvary, while the next line resolves
                    // k_dodavatel through c_partneri but writes it under the name utvary.
                    writeString(xWrite, "utvaryVl", exportUtvar(vstupniData["k_vlastnik"]));
                    writeString(xWrite, "utvary", exportPartner(vstupniData["k_dodavatel"]));
                    writeString(xWrite, "specifikace", vstupniData["specifikace"]);
                    //export CU
                    DZSqlDataReader cuReader = exportHTReadery["d_hmoty_cu"] as DZSqlDataReader;
                    // Merge step: cu rows are consumed while their k_polozka equals the current
                    // item's kod. This needs d_hmoty_cu ordered by k_polozka in the same order as
                    // d_hmoty by kod, holding only rows for listed items. A cu row whose key
                    // matches no current item stops this loop at every later item. Example: items
                    // kod 5 then 8, cu rows 5, 5, 8: item 5 takes the first two and item 8 the
                    // third. Both columns must hold boxed int values, or the casts throw.
                    while (!cuReader.EOF && (int)cuReader["k_polozka"] == (int)vstupniData["kod"])
                    {
                        xWrite.WriteStartElement("cu");
                        writeString(xWrite, "jc", cuReader["jc"]);
                        writeString(xWrite, "pc", cuReader["pc"]);
                        writeString(xWrite, "k_cu", exportCU(cuReader["k_cen_uroven"]));
                        xWrite.WriteEndElement();
                        // Advancing here is what lets the next item start at its own first cu row;
                        // without it the loop would repeat the same row.
                        cuReader.Read();
                    }
                    //export Jazyky
                    DZSqlDataReader jazReader = exportHTReadery["d_hmoty_jazyk"] as DZSqlDataReader;
                    // The same merge over the language rows, matched on k_hmota, with the same
                    // ordering rule.
                    while (!jazReader.EOF && (int)jazReader["k_hmota"] == (int)vstupniData["kod"])
                    {
                        // Only rows in a language other than kodJazyku become jazyk elements. Rows
                        // in kodJazyku, or whose k_jazyk is not an int, are passed over, but the
                        // reader still advances below.
                        if (jazReader["k_jazyk"] is int && (int)jazReader["k_jazyk"] != kodJazyku)
                        {
                            xWrite.WriteStartElement("jazyk");
                            writeString(xWrite, "nazev", jazReader["nazev"]);
                            writeString(xWrite, "popis", jazReader["popis"]);
                            // The language is written as its nazev from s__jazyky, not as a
                            // numeric code.
                            writeString(xWrite, "k_jazyk", exportJazyk(jazReader["k_jazyk"])); //k_jazyk je Integer
                            xWrite.WriteEndElement();
                        }
                        jazReader.Read();
                    }

                    // The end element comes after the cu and jazyk loops so those children are
                    // nested inside this hmota.
                    xWrite.WriteEndElement();//hmota
                    // Once the ordering rule holds, the child readers already stand on the first
                    // rows of the next item.
                    vstupniData.Read();
                }
                vstupniData.Close();
            }
        }

        /// <summary>
        /// Writes one polozka element per d_agregace row. Each element holds its text in the
        /// current language, then the remaining columns, hodnoty, rozpady, cu, the other-language
        /// jazyk elements, the two typKL codes and the attributes. Unlike the other item exports,
        /// it opens its own readers through vratReaderProExport. Children other than languages come
        /// from selects on dsDZ tables rather than from readers.
        /// </summary>
        private void exportPolozka(XmlTextWriter xWrite, object kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportAgregace");
            if (kodDZ != null && kodDZ != DBNull.Value)
            {
                // Both readers are opened for this call from kodDZ, which must be a boxed int for
                // the cast, and are closed at the end of the method.
                DZSqlDataReader vstupniData = vratReaderProExport((int)kodDZ, "d_agregace");
                DZSqlDataReader vstupniDataJaz = vratReaderProExport((int)kodDZ, "d_agregace_jazyk");
                // temp holds the other-language translations of the current item until after its
                // cu elements, so jazyk follows cu in the output. The list is cleared per item
                // because one instance is reused.
                ArrayList temp = new ArrayList();

                while (!vstupniData.EOF)
                {
                    xWrite.WriteStartElement("polozka");
                    writeString(xWrite, "znacka", vstupniData["znacka"]);
                    temp.Clear();
                    // An exhausted language reader means no later item has language rows, so the
                    // else branch writes the main row's nazev and popis.
                    if (!vstupniDataJaz.EOF)
                    {
                        // zapsano lets only the first kodJazyku row supply nazev and popis, so a
                        // duplicate row for that language cannot write the elements twice.
                        bool zapsano = false;

                        // d_agregace_jazyk must be ordered by k_agregace in step with d_agregace,
                        // as in the other merges. Example: item kod 7 has rows (7, kodJazyku) and
                        // (7, another language). The first row writes nazev and popis; the second
                        // goes to temp and later becomes a jazyk element.
                        while (!vstupniDataJaz.EOF && (int)vstupniDataJaz["k_agregace"] == (int)vstupniData["kod"])
                        {
                            if (vstupniDataJaz["k_jazyk"] is int && (int)vstupniDataJaz["k_jazyk"] != kodJazyku)
                            {
                                temp.Add(new NazevPopis(vstupniDataJaz["nazev"], vstupniDataJaz["popis"], exportJazyk(vstupniDataJaz["k_jazyk"])));
                            }
                            if (vstupniDataJaz["k_jazyk"] is int && (int)vstupniDataJaz["k_jazyk"] == kodJazyku && !zapsano)
                            {
                                writeString(xWrite, "nazev", vstupniDataJaz["nazev"]);
                                writeString(xWrite, "popis", vstupniDataJaz["popis"]);
                                zapsano = true;
                            }
                            vstupniDataJaz.Read();
                        }
                        // With no kodJazyku row for this item, including an item with no language
                        // rows at all, the text of the main row is used instead.
                        if (!zapsano)
                        {
                            writeString(xWrite, "nazev", vstupniData["nazev"]);
                            writeString(xWrite, "popis", vstupniData["popis"]);
                        }
                    }
                    else
                    {
                        writeString(xWrite, "nazev", vstupniData["nazev"]);
                        writeString(xWrite, "popis", vstupniData["popis"]);
                    }
                    // The order of these calls fixes the order of the child elements in the
                    // output.
                    writeString(xWrite, "varianta", vstupniData["varianta"]);
                    writeString(xWrite, "fix_cena", vstupniData["fix_cena"]);
                    writeString(xWrite, "joc", vstupniData["joc"]);
                    writeString(xWrite, "procento", vstupniData["procento"]);
                    writeString(xWrite, "jnc", vstupniData["jnc"]);
                    writeString(xWrite, "typ_sazby", vstupniData["typ_sazby"]);
                    writeString(xWrite, "dph", vstupniData["dph"]);
                    writeString(xWrite, "jhm1", vstupniData["jhm1"]);
                    writeString(xWrite, "jhm2", vstupniData["jhm2"]);
                    writeString(xWrite, "produktivita", vstupniData["produktivita"]);
                    writeString(xWrite, "prebirat_vykon", vstupniData["prebirat_vykon"]);
                    writeString(xWrite, "k_mj", exportMJ(vstupniData["k_mj"]));
                    writeString(xWrite, "pkv", exportPKV(vstupniData["k_typ_pkv"]));
                    writeString(xWrite, "kategorie", exportKategorie(vstupniData["k_kategorie"]));
                    writeString(xWrite, "typ_ceny", vstupniData["typ_ceny"]);
                    writeString(xWrite, "predchudce", vstupniData["predchudce"]);
                    writeString(xWrite, "specifikace", vstupniData["specifikace"]);

                    //hodnoty
                    exportPolozka_Hodnoty(xWrite, (int)vstupniData["kod"]);
                    //rozpady
                    exportPolozka_Rozpady(xWrite, (int)vstupniData["kod"]);

                    //cu
                    DataRow[] rArCU = dsDZ.Tables["d_agregace_cu"].Select(string.Format("k_agregace={0}", vstupniData["kod"]));
                    // Each d_agregace_cu row of the item becomes a cu element. Its joc and jnc
                    // columns are written under the names jc and pc used by the other item
                    // exports.
                    foreach (DataRow r in rArCU)
                    {
                        xWrite.WriteStartElement("cu");
                        writeString(xWrite, "jc", r["joc"]);
                        writeString(xWrite, "pc", r["jnc"]);
                        writeString(xWrite, "k_cu", exportCU(r["k_cen_uroven"]));
                        // The nested select keys on the cu row's own kod, not on the item's kod,
                        // so each cu-hodnota lands under its own cu element.
                        DataRow[] rArCUh = dsDZ.Tables["d_kv_hodnoty_cu"].Select(string.Format("k_agregace_cu={0}", r["kod"]));
                        foreach (DataRow rh in rArCUh)
                        {
                            xWrite.WriteStartElement("cu-hodnota");
                            writeString(xWrite, "jc", rh["jc"]);
                            writeString(xWrite, "pkv", exportPKV(rh["k_typ_pkv"]));
                            xWrite.WriteEndElement();//cu-hodnota
                        }
                        xWrite.WriteEndElement();//cu
                    }

                    //jazyky
                    foreach (NazevPopis ob in temp)
                    {
                        // Translations buffered in temp are written here, each with its language
                        // name from exportJazyk.
                        xWrite.WriteStartElement("jazyk");
                        writeString(xWrite, "nazev", ob.Nazev);
                        writeString(xWrite, "popis", ob.Popis);
                        writeString(xWrite, "k_jazyk", ob.Jazyk);
                        xWrite.WriteEndElement();
                    }

                    // Both codes are resolved through c_sr_typy and written under the names
                    // typKL-SO and typKL-PS.
                    writeString(xWrite, "typKL-SO", exportKL(vstupniData["k_typ_sr"]));
                    writeString(xWrite, "typKL-PS", exportKL(vstupniData["k_typ_sr_PS"]));

                    //atributy
                    if (dsDZAtributy != null)
                    {
                        // This runs only when dsDZAtributy is loaded; with it null, the item has
                        // no atribut_polozky element.
                        exportPolozka_Atributy(xWrite, (int)vstupniData["kod"]);
                    }

                    xWrite.WriteEndElement();//polozka
                    vstupniData.Read();
                }
                // Each Close sits in its own empty catch, so a failure closing the language reader
                // neither stops the main reader from closing nor leaves this method with an
                // exception.
                try
                {
                    vstupniDataJaz.Close();
                }
                catch { }
                try
                {
                    vstupniData.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes a hodnoty wrapper with one hodnota per d_kv_hodnoty row of the item, pkv as the
        /// znacka of its type and jc as stored. With no rows even the wrapper is omitted, so an
        /// item without values has no hodnoty element.
        /// </summary>
        private void exportPolozka_Hodnoty(XmlTextWriter xWrite, object kod)
        {
            // The filter is built by formatting kod into the expression text; item 12 gives
            // k_agregace=12.
            DataRow[] hodnoty = dsDZ.Tables["d_kv_hodnoty"].Select(string.Format("k_agregace={0}", kod));
            if (hodnoty.Length > 0)
            {
                xWrite.WriteStartElement("hodnoty");
                foreach (DataRow h in hodnoty)
                {
                    xWrite.WriteStartElement("hodnota");
                    writeString(xWrite, "pkv", exportPKV(h["k_typ_pkv"]));
                    writeString(xWrite, "jc", h["jc"]);
                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a rozpady wrapper with one rozpad per d_agregace_kalk row of the item; like
        /// hodnoty, the wrapper is omitted when there are no rows.
        /// </summary>
        private void exportPolozka_Rozpady(XmlTextWriter xWrite, object kod)
        {
            DataRow[] rozpady = dsDZ.Tables["d_agregace_kalk"].Select(string.Format("k_agregace={0}", kod));
            if (rozpady.Length > 0)
            {
                xWrite.WriteStartElement("rozpady");
                foreach (DataRow r in rozpady)
                {
                    xWrite.WriteStartElement("rozpad");
                    if (r["typ_ciselniku"] != null && r["typ_ciselniku"] != DBNull.Value)
                    {
                        // typ_ciselniku must be stored as byte, or the unboxing cast throws.
                        // Values 1 to 5 are written as the labels in the cases below. Any other
                        // value writes no typ_ciselniku element, and the rest of the rozpad is
                        // still written.
                        switch ((byte)r["typ_ciselniku"])
                        {
                            case 1:
                                writeString(xWrite, "typ_ciselniku", "Agregace");
                                break;
                            case 2:
                                writeString(xWrite, "typ_ciselniku", "Hmoty");
                                break;
                            case 3:
                                writeString(xWrite, "typ_ciselniku", "Profese");
                                break;
                            case 4:
                                writeString(xWrite, "typ_ciselniku", "Stroje");
                                break;
                            case 5:
                                writeString(xWrite, "typ_ciselniku", "Ostatni");
                                break;
                        }
                    }                    
                    writeString(xWrite, "dz", r["dz"]);
                    // The znacka element takes its text from znacka_mat, and k_dodavatel is
                    // resolved to a partner znacka, which marks that partner as used.
                    writeString(xWrite, "znacka", r["znacka_mat"]);
                    writeString(xWrite, "pkv", exportPKV(r["k_typ_pkv"]));
                    writeString(xWrite, "typ_vykon", r["typ_vykon"]);
                    writeString(xWrite, "faktor", r["faktor"]);
                    writeString(xWrite, "vymera_faktor", r["vymera_faktor"]);
                    writeString(xWrite, "norma", r["norma"]);
                    writeString(xWrite, "vymera", r["vymera"]);
                    writeString(xWrite, "jc", r["jc"]);
                    writeString(xWrite, "typ_dodavatele", r["typ_dodavatele"]);
                    writeString(xWrite, "k_dodavatel", exportPartner(r["k_dodavatel"]));
                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

        private string exportPolozka_Rozpady_PolDz(object typCiselniku, object polDZ)
        {
            return "";
        }

        /// <summary>
        /// Writes an atribut_polozky element with one kod_hodnota per attribute row of the item.
        /// The value is the raw k_atribut_hodnota code, not a looked-up znacka. dsDZAtributy is
        /// used without a null check, so the caller must test it as exportPolozka does.
        /// </summary>
        private void exportPolozka_Atributy(XmlTextWriter xWrite, object kod)
        {
            DataRow[] rows = dsDZAtributy.Tables["d_agregace_atributy"].Select(string.Format("k_agregace={0}", kod));
            if (rows.Length > 0)
            {
                xWrite.WriteStartElement("atribut_polozky");
                foreach (DataRow r in rows)
                {
                    writeString(xWrite, "kod_hodnota", r["k_atribut_hodnota"]);
                }
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Follows the same reader-merge pattern as exportHmota for d_profese and its d_profese_cu
        /// and d_profese_jazyk readers. It adds produktivita with its own unit k_mj_produkt next to
        /// k_mj, and both units go through exportMJ.
        /// </summary>
        private void exportMzda(XmlTextWriter xWrite, object kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportMzdy");
            if (kodDZ != null && kodDZ != DBNull.Value)
            {
                DZSqlDataReader vstupniData = exportHTReadery["d_profese"] as DZSqlDataReader;
                while (!vstupniData.EOF)
                {
                    xWrite.WriteStartElement("mzda");
                    writeString(xWrite, "znacka", vstupniData["znacka"]);
                    writeString(xWrite, "nazev", vstupniData["nazev"]);
                    writeString(xWrite, "popis", vstupniData["popis"]);
                    writeString(xWrite, "jc", vstupniData["jc"]);
                    writeString(xWrite, "procento", vstupniData["procento"]);
                    writeString(xWrite, "pc", vstupniData["pc"]);
                    writeString(xWrite, "typ_sazby", vstupniData["typ_sazby"]);
                    writeString(xWrite, "dph", vstupniData["dph"]);
                    writeString(xWrite, "produktivita", vstupniData["produktivita"]);
                    writeString(xWrite, "k_mj_produkt", exportMJ(vstupniData["k_mj_produkt"]));
                    writeString(xWrite, "koef_mj", vstupniData["koef_mj"]);
                    writeString(xWrite, "k_mj", exportMJ(vstupniData["k_mj"]));
                    writeString(xWrite, "pkv", exportPKV(vstupniData["k_typ_pkv"]));
                    //export CU
                    DZSqlDataReader cuReader = exportHTReadery["d_profese_cu"] as DZSqlDataReader;

                    // d_profese_cu must follow the order of d_profese by kod, as with the other cu
                    // merges.
                    while (!cuReader.EOF && (int)cuReader["k_polozka"] == (int)vstupniData["kod"])
                    {
                        xWrite.WriteStartElement("cu");
                        writeString(xWrite, "jc", cuReader["jc"]);
                        writeString(xWrite, "pc", cuReader["pc"]);
                        writeString(xWrite, "k_cu", exportCU(cuReader["k_cen_uroven"]));
                        xWrite.WriteEndElement();
                        cuReader.Read();
                    }
                    //export Jazyky
                    DZSqlDataReader jazReader = exportHTReadery["d_profese_jazyk"] as DZSqlDataReader;
                    // Language rows are matched on k_profese here; rows in kodJazyku are skipped
                    // but still read past.
                    while (!jazReader.EOF && (int)jazReader["k_profese"] == (int)vstupniData["kod"])
                    {
                        if (jazReader["k_jazyk"] is int && (int)jazReader["k_jazyk"] != kodJazyku)
                        {
                            xWrite.WriteStartElement("jazyk");
                            writeString(xWrite, "nazev", jazReader["nazev"]);
                            writeString(xWrite, "popis", jazReader["popis"]);
                            writeString(xWrite, "k_jazyk", exportJazyk(jazReader["k_jazyk"]));
                            xWrite.WriteEndElement();
                        }
                        jazReader.Read();
                    }

                    xWrite.WriteEndElement();//mzda
                    vstupniData.Read();
                }
                vstupniData.Close();
            }
        }

        /// <summary>
        /// Applies the reader-merge pattern to d_stroje and its d_stroje_cu and d_stroje_jazyk
        /// readers. It adds spz, produktivita with k_mj_produkt, typ_vlastnictvi and the owner from
        /// c_utvary.
        /// </summary>
        private void exportStroj(XmlTextWriter xWrite, object kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportStroje");
            if (kodDZ != null && kodDZ != DBNull.Value)
            {
                DZSqlDataReader vstupniData = exportHTReadery["d_stroje"] as DZSqlDataReader;
                while (!vstupniData.EOF)
                {
                    xWrite.WriteStartElement("stroj");
                    writeString(xWrite, "znacka", vstupniData["znacka"]);
                    writeString(xWrite, "nazev", vstupniData["nazev"]);
                    writeString(xWrite, "popis", vstupniData["popis"]);
                    writeString(xWrite, "jc", vstupniData["jc"]);
                    writeString(xWrite, "procento", vstupniData["procento"]);
                    writeString(xWrite, "pc", vstupniData["pc"]);
                    writeString(xWrite, "typ_sazby", vstupniData["typ_sazby"]);
                    writeString(xWrite, "dph", vstupniData["dph"]);
                    writeString(xWrite, "spz", vstupniData["spz"]);
                    writeString(xWrite, "produktivita", vstupniData["produktivita"]);
                    writeString(xWrite, "k_mj_produkt", exportMJ(vstupniData["k_mj_produkt"]));
                    writeString(xWrite, "typ_vlastnictvi", vstupniData["typ_vlastnictvi"]);
                    writeString(xWrite, "koef_mj", vstupniData["koef_mj"]);
                    writeString(xWrite, "k_mj", exportMJ(vstupniData["k_mj"]));
                    writeString(xWrite, "pkv", exportPKV(vstupniData["k_typ_pkv"]));
                    writeString(xWrite, "utvaryVl", exportUtvar(vstupniData["k_vlastnik"]));
                    //export CU
                    DZSqlDataReader cuReader = exportHTReadery["d_stroje_cu"] as DZSqlDataReader;
                    // d_stroje_cu must follow the order of d_stroje by kod.
                    while (!cuReader.EOF && (int)cuReader["k_polozka"] == (int)vstupniData["kod"])
                    {
                        xWrite.WriteStartElement("cu");
                        writeString(xWrite, "jc", cuReader["jc"]);
                        writeString(xWrite, "pc", cuReader["pc"]);
                        writeString(xWrite, "k_cu", exportCU(cuReader["k_cen_uroven"]));
                        xWrite.WriteEndElement();
                        cuReader.Read();
                    }
                    //export Jazyky
                    DZSqlDataReader jazReader = exportHTReadery["d_stroje_jazyk"] as DZSqlDataReader;
                    // Language rows are matched on k_stroj.
                    while (!jazReader.EOF && (int)jazReader["k_stroj"] == (int)vstupniData["kod"])
                    {
                        if (jazReader["k_jazyk"] is int && (int)jazReader["k_jazyk"] != kodJazyku)
                        {
                            xWrite.WriteStartElement("jazyk");
                            writeString(xWrite, "nazev", jazReader["nazev"]);
                            writeString(xWrite, "popis", jazReader["popis"]);
                            writeString(xWrite, "k_jazyk", exportJazyk(jazReader["k_jazyk"]));
                            xWrite.WriteEndElement();
                        }
                        jazReader.Read();
                    }

                    // This closes the stroj element after its cu and jazyk children.
                    xWrite.WriteEndElement();
                    vstupniData.Read();
                }
                vstupniData.Close();
            }
        }

        /// <summary>
        /// Applies the same pattern to d_ostatni and its cu and jazyk readers, writing ostatek
        /// elements. Here the partner from c_partneri is written under the name dodavatel.
        /// </summary>
        private void exportOstatni(XmlTextWriter xWrite, object kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportOstatni");
            if (kodDZ != null && kodDZ != DBNull.Value)
            {
                DZSqlDataReader vstupniData = exportHTReadery["d_ostatni"] as DZSqlDataReader;
                while (!vstupniData.EOF)
                {
                    xWrite.WriteStartElement("ostatek");
                    writeString(xWrite, "znacka", vstupniData["znacka"]);
                    writeString(xWrite, "nazev", vstupniData["nazev"]);
                    writeString(xWrite, "popis", vstupniData["popis"]);
                    writeString(xWrite, "jc", vstupniData["jc"]);
                    writeString(xWrite, "procento", vstupniData["procento"]);
                    writeString(xWrite, "pc", vstupniData["pc"]);
                    writeString(xWrite, "typ_sazby", vstupniData["typ_sazby"]);
                    writeString(xWrite, "dph", vstupniData["dph"]);
                    writeString(xWrite, "typ_dodavatele", vstupniData["typ_dodavatele"]);
                    writeString(xWrite, "koef_mj", vstupniData["koef_mj"]);
                    writeString(xWrite, "k_mj", exportMJ(vstupniData["k_mj"]));
                    writeString(xWrite, "pkv", exportPKV(vstupniData["k_typ_pkv"]));
                    writeString(xWrite, "dodavatel", exportPartner(vstupniData["k_dodavatel"]));
                    //export CU
                    DZSqlDataReader cuReader = exportHTReadery["d_ostatni_cu"] as DZSqlDataReader;
                    // d_ostatni_cu must follow the order of d_ostatni by kod.
                    while (!cuReader.EOF && (int)cuReader["k_polozka"] == (int)vstupniData["kod"])
                    {
                        xWrite.WriteStartElement("cu");
                        writeString(xWrite, "jc", cuReader["jc"]);
                        writeString(xWrite, "pc", cuReader["pc"]);
                        writeString(xWrite, "k_cu", exportCU(cuReader["k_cen_uroven"]));
                        xWrite.WriteEndElement();
                        cuReader.Read();
                    }
                    //export Jazyky
                    DZSqlDataReader jazReader = exportHTReadery["d_ostatni_jazyk"] as DZSqlDataReader;
                    // Language rows are matched on k_ostatni.
                    while (!jazReader.EOF && (int)jazReader["k_ostatni"] == (int)vstupniData["kod"])
                    {
                        if (jazReader["k_jazyk"] is int && (int)jazReader["k_jazyk"] != kodJazyku)
                        {
                            xWrite.WriteStartElement("jazyk");
                            writeString(xWrite, "nazev", jazReader["nazev"]);
                            writeString(xWrite, "popis", jazReader["popis"]);
                            writeString(xWrite, "k_jazyk", exportJazyk(jazReader["k_jazyk"]));
                            xWrite.WriteEndElement();
                        }
                        jazReader.Read();
                    }

                    xWrite.WriteEndElement();
                    vstupniData.Read();
                }
                vstupniData.Close();
            }
        }

        /// <summary>
        /// Writes one C_PKV element for the c_kv_seznam row with code kodKV, holding its znacka,
        /// nazev and the whole tree of its c_kv_pkv rows. A null, DBNull, empty-text or unmatched
        /// kodKV writes nothing. kodDZ is passed down to choose the formulas and coefficients of
        /// that data set.
        /// </summary>
        private void exportKV(XmlTextWriter xWrite, object kodKV, int kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportKV");
            if (kodKV != null && kodKV != DBNull.Value && kodKV.ToString() != "")
            {
                DataRow[] rArr = dsDZ.Tables["c_kv_seznam"].Select(string.Format("kod={0}", kodKV));
                // If several rows share the kod, only the first is exported.
                if (rArr.Length > 0)
                {
                    xWrite.WriteStartElement("C_PKV");
                    writeString(xWrite, "znacka", rArr[0]["znacka"]);
                    writeString(xWrite, "nazev", rArr[0]["nazev"]);

                    // -1 starts the walk at the root rows, those whose k_predch is null.
                    exportKV_PKV(xWrite, (int)rArr[0]["kod"], -1, kodDZ);

                    xWrite.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Depth-first walk over the c_kv_pkv rows of one list. Each call exports the rows whose
        /// k_predch equals k_predch, or the roots for -1, and recurses into each row's children
        /// before closing its element. Example: rows kod 10 with no k_predch and kod 11 with
        /// k_predch 10 give a p for 10 that contains an r for 11. The k_predch links must form a
        /// tree, since no check stops a row from leading back to itself. Each call also resets the
        /// status text.
        /// </summary>
        private void exportKV_PKV(XmlTextWriter xWrite, int k_kv, int k_predch, int kodDZ)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportPlozkyKV");
            DataRow[] rArr = null;
            if (k_predch == -1) //-1 znamena, ze je vybran cely KLV
            {
                // A null parent cannot be matched with an equality test, so the root level needs
                // its own is null filter.
                rArr = dsDZ.Tables["c_kv_pkv"].Select(string.Format("(k_kv={0})and(k_predch is null)", k_kv));
            }
            else
            {
                rArr = dsDZ.Tables["c_kv_pkv"].Select(string.Format("(k_kv={0})and(k_predch = {1})", k_kv, k_predch));
            }
            foreach (DataRow r in rArr)
            {
                // Only the root level has a DBNull k_predch, so p appears at the first level and r
                // everywhere below it.
                if (r["k_predch"] == System.DBNull.Value)
                {
                    xWrite.WriteStartElement("p");
                }
                else
                {
                    xWrite.WriteStartElement("r");
                }
                // exportC_PKV opens no element of its own; it writes the type's fields straight
                // into the p or r element just opened.
                exportC_PKV(xWrite, r["k_typ_pkv"]);
                // The value is written only when stored as byte, and it is shifted up by one, so a
                // stored 0 is exported as 1 and 2 as 3.
                if (r["typ_vypoctu"] is byte)
                {
                    writeString(xWrite, "typ_vypoctu", (byte)r["typ_vypoctu"] + 1); //dle vzoru Agregace to musi mit +1
                }                

                // The formula is chosen per data set: k_str_dz must equal kodDZ and k_pkv must
                // equal this row's kod. Only the first match is written.
                DataRow[] vzRows = dsDZ.Tables["d_kv_vzorce"].Select(string.Format("(k_str_dz={0})and(k_pkv={1})", kodDZ, r["kod"]));
                if (vzRows.Length > 0)
                {
                    xWrite.WriteStartElement("vzorec");
                    // The formula text becomes text content of vzorec, and its koeficienty
                    // elements follow inside the same element.
                    xWrite.WriteString(vzRows[0]["vzorec"].ToString());
                    //export koeficientu
                    exportKV_KOEF(xWrite, (int)vzRows[0]["kod"], kodDZ);
                    xWrite.WriteEndElement();
                }
                //export dalsi urovne DataSetu
                exportKV_PKV(xWrite, k_kv, (int)r["kod"], kodDZ);
                // The end element follows the recursive call so that all descendants are nested in
                // this row's element.
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one koeficienty element per d_kv_koef row of data set kodDZ, with its znacka and
        /// koef. A real k_vzorec limits the rows to that formula. -1 takes every coefficient of the
        /// data set and adds to each the znacka of the type behind its formula.
        /// </summary>
        private void exportKV_KOEF(XmlTextWriter xWrite, int k_vzorec, int kodDZ)
        {
            DataRow[] rArr = null;
            if (k_vzorec == -1) //mame export cistych koeficientu
            {
                rArr = dsDZ.Tables["d_kv_koef"].Select(string.Format("(k_str_dz={0})", kodDZ));
            }
            else
            {
                rArr = dsDZ.Tables["d_kv_koef"].Select(string.Format("(k_str_dz={0})and(k_vzorec={1})", kodDZ, k_vzorec));
            }
            foreach (DataRow r in rArr)
            {
                xWrite.WriteStartElement("koeficienty");
                if (k_vzorec == -1) //mame export cistych koeficientu
                {
                    // pkv stays "" when any link in the lookup chain has no row. An empty pkv
                    // element is then still written, because writeString skips only null and
                    // DBNull.
                    string pkv = "";
                    DataRow[] rArrVz = null;
                    // The chain goes from the coefficient's k_vzorec to its d_kv_vzorce row, from
                    // that row's k_pkv to c_kv_pkv, and from that row's k_typ_pkv to the c_kv_typy
                    // znacka. Unlike exportPKV, this path sets no pouzito flag.
                    rArrVz = dsDZ.Tables["d_kv_vzorce"].Select(string.Format("(kod={0})", r["k_vzorec"]));
                    if (rArrVz.Length > 0)
                    {
                        DataRow[] rArrPkv = null;
                        rArrPkv = dsDZ.Tables["c_kv_pkv"].Select(string.Format("(kod={0})", rArrVz[0]["k_pkv"]));
                        if (rArrPkv.Length > 0)
                        {
                            DataRow[] rArrTyp = null;
                            rArrTyp = dsDZ.Tables["c_kv_typy"].Select(string.Format("(kod={0})", rArrPkv[0]["k_typ_pkv"]));
                            if (rArrTyp.Length > 0)
                            {
                                pkv = rArrTyp[0]["znacka"].ToString().Trim();
                            }
                        }
                    }
                    writeString(xWrite, "pkv", pkv);
                }
                writeString(xWrite, "znacka", r["znacka"]);
                writeString(xWrite, "koef", r["koef"]);
                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes every leaf element: null and DBNull write nothing, and any other value is
        /// converted with ToString and trimmed. Numbers are formatted with the current thread's
        /// culture, so the decimal separator depends on it, and bool values appear as True or
        /// False.
        /// </summary>
        private void writeString(XmlTextWriter xWrite, string typ, object data)
        {
            if (data != null && data != System.DBNull.Value)
            {
                xWrite.WriteElementString(typ, data.ToString().Trim());
            }
        }

        /// <summary>
        /// Turns a c_mj code into its trimmed znacka and sets that row's pouzito to "ANO", so
        /// afterwards the DataSet shows which units were referenced. It returns "" for null or
        /// DBNull codes and for codes without a row, and the table needs a writable pouzito column.
        /// A DBNull znacka still marks the row and gives "", since DBNull's ToString is empty.
        /// </summary>
        private string exportMJ(object k_mj)
        {
            if (k_mj != null && k_mj != DBNull.Value)
            {
                // The code is formatted into the filter, for example kod=3, and only the first
                // matching row is used.
                DataRow[] rArr = dsDZ.Tables["c_mj"].Select(string.Format("kod={0}", k_mj));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ lookup and marking pattern against c_kategorie, for the item's
        /// k_kategorie.
        /// </summary>
        private string exportKategorie(object k_kat)
        {
            if (k_kat != null && k_kat != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_kategorie"].Select(string.Format("kod={0}", k_kat));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ pattern against c_partneri, used for every k_dodavatel column.
        /// </summary>
        private string exportPartner(object k_par)
        {
            if (k_par != null && k_par != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_partneri"].Select(string.Format("kod={0}", k_par));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ pattern against c_utvary, used for the owner column k_vlastnik.
        /// </summary>
        private string exportUtvar(object k_ut)
        {
            if (k_ut != null && k_ut != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_utvary"].Select(string.Format("kod={0}", k_ut));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ pattern against c_kv_typy, used for every k_typ_pkv column in
        /// items, values, rozpady and cu-hodnota rows.
        /// </summary>
        private string exportPKV(object k_pkv)
        {
            if (k_pkv != null && k_pkv != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_kv_typy"].Select(string.Format("kod={0}", k_pkv));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ pattern against d_cu, used for every k_cen_uroven column.
        /// </summary>
        private string exportCU(object k_cu)
        {
            if (k_cu != null && k_cu != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["d_cu"].Select(string.Format("kod={0}", k_cu));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Unlike the other lookups, this returns the nazev of the s__jazyky row rather than a
        /// znacka, so languages are identified in the XML by their name.
        /// </summary>
        private string exportJazyk(object k_jazyk)
        {
            if (k_jazyk != null && k_jazyk != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["s__jazyky"].Select(string.Format("kod={0}", k_jazyk));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["nazev"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["nazev"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the exportMJ pattern against c_sr_typy, used for the typKL-SO and typKL-PS
        /// codes.
        /// </summary>
        private string exportKL(object k_sr_typy)
        {
            if (k_sr_typy != null && k_sr_typy != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_sr_typy"].Select(string.Format("kod={0}", k_sr_typy));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        rArr[0]["pouzito"] = "ANO";
                        return rArr[0]["znacka"].ToString().Trim();
                    }
                }
            }
            return "";
        }

        #region exportCiselniku
        /// <summary>
        /// Writes one c_mj row as an mj element with znacka, nazev and symbol; the caller chooses
        /// the rows and the surrounding element.
        /// </summary>
        private void exportC_MJ(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportujiMJ");
            xWrite.WriteStartElement("mj");
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);
            writeString(xWrite, "symbol", row["symbol"]);
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes the fields of one c_kv_typy row into whatever element is currently open, or
        /// nothing if the code is null, DBNull or unknown. It does not set pouzito on the type row
        /// itself, but its k_mj lookup marks the unit as used.
        /// </summary>
        private void exportC_PKV(XmlTextWriter xWrite, object k_pkv)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportujiPolozkyKV1");
            if (k_pkv != null && k_pkv != DBNull.Value)
            {
                DataRow[] rArr = dsDZ.Tables["c_kv_typy"].Select(string.Format("kod={0}", k_pkv));
                if (rArr != null && rArr.Length != 0)
                {
                    if (rArr[0]["znacka"] != null)
                    {
                        writeString(xWrite, "znacka", rArr[0]["znacka"]);
                        writeString(xWrite, "nazev", rArr[0]["nazev"]);
                        writeString(xWrite, "typ_ciselniku", rArr[0]["typ_ciselniku"]);
                        writeString(xWrite, "k_mj", exportMJ(rArr[0]["k_mj"]));
                        writeString(xWrite, "pouzivat", rArr[0]["pouzivat"]);
                    }
                }
            }
        }

        /// <summary>
        /// A language is written by nazev only, matching exportJazyk, which also refers to
        /// languages by nazev.
        /// </summary>
        private void exportC_Jazyk(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strEportujuJazyky");
            xWrite.WriteStartElement("jazyk");
            writeString(xWrite, "nazev", row["nazev"]);
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Uses the same element name cu as the per-item cu rows, but with znacka and nazev, so
        /// k_cu references in items can be matched against these znacka values.
        /// </summary>
        private void exportD_CU(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportujiCenoveUrovne");
            xWrite.WriteStartElement("cu");
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes one kategorie element whose znacka matches what exportKategorie puts into items.
        /// </summary>
        private void exportC_Kategorie(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportujiKategorie");
            xWrite.WriteStartElement("kategorie");
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes a typKL element whose znacka matches the typKL-SO and typKL-PS references, plus
        /// three flags written as integers.
        /// </summary>
        private void exportC_sr_typy(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportKL");
            xWrite.WriteStartElement("typKL");
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);
            // DBNull flags are replaced with false in the row itself, which changes the DataSet,
            // because Convert.ToInt32 throws on DBNull. The flags are then written as 1 for true
            // and 0 for false.
            if (row["inv_so"] == DBNull.Value)
                row["inv_so"] = false;
            if (row["inv_ps"] == DBNull.Value)
                row["inv_ps"] = false;
            if (row["odpady"] == DBNull.Value)
                row["odpady"] = false;

            writeString(xWrite, "inv_SO", Convert.ToInt32(row["inv_so"]));
            writeString(xWrite, "inv_PS", Convert.ToInt32(row["inv_ps"]));
            writeString(xWrite, "odpady", Convert.ToInt32(row["odpady"]));
            xWrite.WriteEndElement();
        }

        /// <summary>
        /// Writes an atribut element with its znacka and nazev and, when values exist, a nested
        /// atribut_hodnoty list from d_atributy_hodnoty. dsDZAtributy is used without a null check.
        /// </summary>
        private void exportC_atributy(XmlTextWriter xWrite, DataRow row)
        {
            importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strExportAtributy");
            xWrite.WriteStartElement("atribut");
            writeString(xWrite, "znacka", row["znacka"]);
            writeString(xWrite, "nazev", row["nazev"]);
            DataRow[] rows = dsDZAtributy.Tables["d_atributy_hodnoty"].Select(string.Format("k_atribut = {0}", row["kod"]));
            if (rows != null && rows.Length > 0)
            {
                xWrite.WriteStartElement("atribut_hodnoty");
                foreach (DataRow r in rows)
                {
                    // Each value row is written by exportC_atributyHodnoty into the open
                    // atribut_hodnoty element.
                    exportC_atributyHodnoty(xWrite, r);
                }
                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement();
        }

        #endregion
    }
}

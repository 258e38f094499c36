/*
 * Loads a data foundation from an XML stream into the in-memory DataSet dsDZ by recursive descent.
 * _importDZ is called with a typ that names the element the reader stands on, plus the row index
 * (kod) of the parent row. It creates the matching row, walks the element's children through
 * _nactiDalsi, and either writes their text into columns or calls itself for nested elements,
 * passing its own kod down as the new parent. Detail rows for items, materials, wages, machines
 * and other costs are built detached and added when their element ends; a ConstraintException then
 * removes the child rows already added under them. Code lists such as units, price levels,
 * departments, partners, languages, P/KV types and item types are merged on znacka or nazev, so a
 * matching row is overwritten rather than duplicated. Progress, a call counter and a status text
 * are kept per threadSpravce.ID, and the threadBezi flag lets another thread stop the import
 * between elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;

using AspeServer;
using AspeServer.Interface;
using AspeServer.Jadro;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>
        /// Handles one XML element of kind typ and returns an Object so several outcomes can share
        /// one return type. DBNull.Value means the import was stopped or typ is unknown. -1 marks
        /// group elements, failed adds and merged code-list rows. Any other int is the row index a
        /// caller can store as a foreign key. kodPredch is the parent's index, or -1 for top-level
        /// elements. The reader is shared by all recursive calls, so each nested call must consume
        /// exactly its own element before control returns to the caller's loop.
        /// </summary>
        private Object _importDZ(XmlTextReader xRead, String typ, int kodPredch)
        {
            // Every call, at any depth, first checks threadBezi. Once the flag drops, each level
            // returns DBNull.Value as it is reached and clears ImportBezi, so the whole recursion
            // unwinds without reading further.
            if (!threadBezi)
            {
                ImportBezi = false;
                return DBNull.Value;
            }

            ImportBezi = true;
            if (pocetRadku > 0)
                importExportProcento = (int)(100L * xRead.LineNumber / pocetRadku);
            else if (velikostSouboru > 0)
                importExportProcento = (int)(100L * xRead.LinePosition / velikostSouboru);
            // The fallback ratio can exceed the total, so the value is clamped to keep the
            // reported percent in the 0–100 range.
            if (importExportProcento > 100)
                importExportProcento = 100;

            // Counts calls for this thread. The slot holds no int until the first call, which
            // stores 0. Each later call adds one, so the third call leaves 2.
            if (importExportPozice[threadSpravce.ID] is int)
                importExportPozice[threadSpravce.ID] = (int)importExportPozice[threadSpravce.ID] + 1;
            else
                importExportPozice[threadSpravce.ID] = 0;

            // The element's depth on entry is the boundary handed to _nactiDalsi in every loop
            // below. It keeps each loop on this element's own children.
            int deptOriginal = xRead.Depth;

            // Only the five top-level cost groups set a status text. Nested elements leave the
            // text of the group they belong to.
            switch (typ)
            {
                case "Agregace":
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strImportujiSeAgregace");
                    break;
                case "Hmoty":
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strImportujiHmoty");
                    break;
                case "Mzdy":
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strImportujiMzdy");
                    break;
                case "Stroje":
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strImportujiStroje");
                    break;
                case "Ostatni":
                    importExportInfo[threadSpravce.ID] = StringResource.LoadStringCLI("strImportujiOstatni");
                    break;
            }

            // kod stays -1 for elements that create no row of their own. All row variables are
            // locals, so a nested call fills its own rows and never touches the parent's
            // half-built row.
            int kod = -1;
            DataRow drAgregace = null;
            DataRow drAgregaceJazyk = null;
            DataRow drHmota = null;
            DataRow drHmotaJazyk = null;
            DataRow drProfese = null;
            DataRow drProfeseJazyk = null;
            DataRow drStroj = null;
            DataRow drStrojJazyk = null;
            DataRow drOstatek = null;
            DataRow drOstatekJazyk = null;
            DataRow drC_MJ = null;
            DataRow drC_KV_PKV = null;
            DataRow drCU = null;
            DataRow drC_Utvary = null;
            DataRow drC_Partneri = null;
            DataRow drJazyky = null;
            DataRow drSRTypy = null;
            DataRow drAtribut = null;
            DataRow drHodnota;
            DataRow drAtributHodnota = null;
            DataRow drSpecifikace = null;
            DataRow drSpecifikaceVazba = null;
            DataRow drC_DZ;
            String nazev = "";
            // Objekty založit podle toho jaký uzel se řeší

            String typUzlu = typ;
            // Rows are made in one of two ways. Most cases append a copy of row 0 of the target
            // table and fill the copy in place by index, so every table used this way must already
            // hold a row 0 as a template. The item, material, wage, machine and other-cost cases
            // instead build a detached NewRow that is added only after all its children have been
            // read.
            switch (typUzlu)
            {
                case "Datovky":
                    {
                        break;
                    }
                case "DZ":
                    {
                        // The template copy becomes the new last row, and its kod column is set to
                        // that index. With 3 rows already present, the new row sits at index 3 and
                        // gets kod 3.
                        dsDZ.Tables["d_str_dz"].Rows.Add(dsDZ.Tables["d_str_dz"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_str_dz"].Rows.Count - 1;
                        dsDZ.Tables["d_str_dz"].Rows[kod]["kod"] = kod;
                        break;
                    }
                case "C_PKV":
                    {
                        // kodKV is a field, not a local. Every P/KV row read after this list
                        // element stores it as k_kv, so a list must be read before its own P/KV
                        // children.
                        dsDZ.Tables["c_kv_seznam"].Rows.Add(dsDZ.Tables["c_kv_seznam"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["c_kv_seznam"].Rows.Count - 1;
                        kodKV = kod;


                        break;
                    }
                case "Agregace":
                    {
                        break;
                    }
                case "Struktura":
                    {
                        // přidání - řádek struktua
                        dsDZ.Tables["d_str_dz"].Rows.Add(dsDZ.Tables["d_str_dz"].Rows[0].ItemArray);
                        // k_predch holds the parent's index. Nested Struktura elements therefore
                        // form a tree inside d_str_dz, rooted at the DZ row.
                        kod = dsDZ.Tables["d_str_dz"].Rows.Count - 1;
						
                        dsDZ.Tables["d_str_dz"].Rows[kod]["kod"] = kod;
                        dsDZ.Tables["d_str_dz"].Rows[kod]["k_predch"] = kodPredch;
                        break;
                    }
                case "Struktura-jazyk":
                    {
                        // přidání - jazyk struktua
                        dsDZ.Tables["d_str_dz_jazyk"].Rows.Add(dsDZ.Tables["d_str_dz_jazyk"].Rows[0].ItemArray);
                        // Language rows of a structure node point back to it through k_str_dz. No
                        // kod column is written for them here.
                        kod = dsDZ.Tables["d_str_dz_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_str_dz_jazyk"].Rows[kod]["k_str_dz"] = kodPredch;
                        break;
                    }
                case "polozka": // nová pozcie - užíť na začátku
                    {
                        // The item row is detached, so kod is the current row count, which is the
                        // index the row will take when added at the end of its element. With 40
                        // rows present, kod is 40. Child rows such as cu, calculations, values and
                        // attributes are written with this 40 before the item itself exists in the
                        // table.
                        drAgregace = dsDZ.Tables["d_agregace"].NewRow();
                        drAgregaceJazyk = dsDZ.Tables["d_agregace_jazyk"].NewRow();
                        kod = dsDZ.Tables["d_agregace"].Rows.Count;

                        drAgregace["kod"] = kod;
                        drAgregace["k_str_dz"] = kodPredch;
                        break;
                    }
                case "cu-polozka": // také cu položky
                    {
                        // A price-level row for an item: a template copy linked to the item
                        // through k_agregace.
                        dsDZ.Tables["d_agregace_cu"].Rows.Add(dsDZ.Tables["d_agregace_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_agregace_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_agregace_cu"].Rows[kod]["k_agregace"] = kodPredch;
                        break;
                    }
                case "polozka-jazyk":
                    {
                        // An extra language row for an item, filled in by the polozka-jazyk
                        // branch.
                        dsDZ.Tables["d_agregace_jazyk"].Rows.Add(dsDZ.Tables["d_agregace_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_agregace_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_agregace_jazyk"].Rows[kod]["k_agregace"] = kodPredch;
                        break;
                    }
                case "rozpady": // polubí kalk-polozky nemusí obsahovat nic
                    {
                        break;
                    }
                case "rozpad": // kalkulace
                    {
                        // The flag records, for code outside this method, that the import contains
                        // at least one calculation breakdown.
                        importObsahujeRozpad = true;

                        dsDZ.Tables["d_agregace_kalk"].Rows.Add(dsDZ.Tables["d_agregace_kalk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_agregace_kalk"].Rows.Count - 1;
                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["k_agregace"] = kodPredch;
                        // faktor starts at 1, so a breakdown whose XML has no faktor element still
                        // keeps 1.
                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["faktor"] = 1;

                        break;
                    }
                case "hodnoty": // polubí kalk-polozky nemusí obsahovat nic
                    {
                        break;
                    }
                case "hodnota":
                    {
                        // A value row for a calculation; its parent is the item index passed down
                        // through the hodnoty group.
                        dsDZ.Tables["d_kv_hodnoty"].Rows.Add(dsDZ.Tables["d_kv_hodnoty"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_kv_hodnoty"].Rows.Count - 1;

                        dsDZ.Tables["d_kv_hodnoty"].Rows[kod]["k_agregace"] = kodPredch;
                        break;
                    }
                case "cu-hodnota":
                    {
                        // The parent here is the index of a d_agregace_cu row, not an item,
                        // because cu-hodnota is only reached from inside cu-polozka.
                        dsDZ.Tables["d_kv_hodnoty_cu"].Rows.Add(dsDZ.Tables["d_kv_hodnoty_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_kv_hodnoty_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_kv_hodnoty_cu"].Rows[kod]["k_agregace_cu"] = kodPredch;
                        break;
                    }
                case "koeficienty":
                    {
                        // Coefficient rows hang on a structure node through k_str_dz.
                        dsDZ.Tables["d_kv_koef"].Rows.Add(dsDZ.Tables["d_kv_koef"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_kv_koef"].Rows.Count - 1;
                        dsDZ.Tables["d_kv_koef"].Rows[kod]["k_str_dz"] = kodPredch;
                        break;
                    }
                case "Hmoty":
                    {
                        break;
                    }
                case "hmota": // nová hmota
                    {
                        // The material row is built detached, as items are. kod is the index it
                        // will take, and k_dz carries the DZ index that Hmoty passes through
                        // unchanged.
                        drHmota = dsDZ.Tables["d_hmoty"].NewRow();
                        drHmotaJazyk = dsDZ.Tables["d_hmoty_jazyk"].NewRow();
                        kod = dsDZ.Tables["d_hmoty"].Rows.Count;

                        drHmota["kod"] = kod;
                        drHmota["k_dz"] = kodPredch;
                        break;
                    }
                case "cu-hmota": // cu hmoty
                    {
                        // Price-level rows of materials, wages, machines and other costs all link
                        // to their owner through a k_polozka column.
                        dsDZ.Tables["d_hmoty_cu"].Rows.Add(dsDZ.Tables["d_hmoty_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_hmoty_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_hmoty_cu"].Rows[kod]["k_polozka"] = kodPredch;
                        break;
                    }
                case "hmota-jazyk": // překladová tabulka hmoty
                    {
                        dsDZ.Tables["d_hmoty_jazyk"].Rows.Add(dsDZ.Tables["d_hmoty_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_hmoty_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_hmoty_jazyk"].Rows[kod]["k_hmota"] = kodPredch;
                        break;
                    }

                case "Mzdy":
                    {
                        break;
                    }
                case "mzda": // nová mzda
                    {
                        // The wage row is detached, with its future index and the DZ index as
                        // k_dz, following the material pattern.
                        drProfese = dsDZ.Tables["d_profese"].NewRow();
                        drProfeseJazyk = dsDZ.Tables["d_profese_jazyk"].NewRow();
                        kod = dsDZ.Tables["d_profese"].Rows.Count;

                        drProfese["kod"] = kod;
                        drProfese["k_dz"] = kodPredch;
                        break;
                    }
                case "cu-mzda": // cu mzdy
                    {
                        dsDZ.Tables["d_profese_cu"].Rows.Add(dsDZ.Tables["d_profese_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_profese_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_profese_cu"].Rows[kod]["k_polozka"] = kodPredch;
                        break;
                    }
                case "mzda-jazyk": // překladová tabulka mzdy
                    {
                        dsDZ.Tables["d_profese_jazyk"].Rows.Add(dsDZ.Tables["d_profese_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_profese_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_profese_jazyk"].Rows[kod]["k_profese"] = kodPredch;
                        break;
                    }

                case "Stroje":
                    {
                        break;
                    }
                case "stroj": // nový stroj
                    {
                        // The machine row is detached, following the same pattern as materials and
                        // wages.
                        drStroj = dsDZ.Tables["d_stroje"].NewRow();
                        drStrojJazyk = dsDZ.Tables["d_stroje_jazyk"].NewRow();
                        kod = dsDZ.Tables["d_stroje"].Rows.Count;

                        drStroj["kod"] = kod;
                        drStroj["k_dz"] = kodPredch;
                        break;
                    }
                case "cu-stroj": // cu stroje
                    {
                        dsDZ.Tables["d_stroje_cu"].Rows.Add(dsDZ.Tables["d_stroje_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_stroje_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_stroje_cu"].Rows[kod]["k_polozka"] = kodPredch;
                        break;
                    }
                case "stroj-jazyk": // překladová tabulka stroje
                    {
                        dsDZ.Tables["d_stroje_jazyk"].Rows.Add(dsDZ.Tables["d_stroje_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_stroje_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_stroje_jazyk"].Rows[kod]["k_stroj"] = kodPredch;
                        break;
                    }

                case "Ostatni":
                    {
                        break;
                    }
                case "ostatek": // nový ostatek
                    {
                        // The other-cost row is detached, following the same pattern.
                        drOstatek = dsDZ.Tables["d_ostatni"].NewRow();
                        drOstatekJazyk = dsDZ.Tables["d_ostatni_jazyk"].NewRow();
                        kod = dsDZ.Tables["d_ostatni"].Rows.Count;

                        drOstatek["kod"] = kod;
                        drOstatek["k_dz"] = kodPredch;
                        break;
                    }
                case "cu-ostatek": // cu ostatku
                    {
                        dsDZ.Tables["d_ostatni_cu"].Rows.Add(dsDZ.Tables["d_ostatni_cu"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_ostatni_cu"].Rows.Count - 1;
                        dsDZ.Tables["d_ostatni_cu"].Rows[kod]["k_polozka"] = kodPredch;
                        break;
                    }
                case "ostatek-jazyk": // překladová tabulka ostatku
                    {
                        dsDZ.Tables["d_ostatni_jazyk"].Rows.Add(dsDZ.Tables["d_ostatni_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["d_ostatni_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["d_ostatni_jazyk"].Rows[kod]["k_ostatni"] = kodPredch;
                        break;
                    }
                case "mj-jazyk":
                    {
                        // A unit language row linked to its unit through k_mj, which is the kod
                        // the enclosing mj call computed.
                        dsDZ.Tables["c_mj_jazyk"].Rows.Add(dsDZ.Tables["c_mj_jazyk"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["c_mj_jazyk"].Rows.Count - 1;
                        dsDZ.Tables["c_mj_jazyk"].Rows[kod]["k_mj"] = kodPredch;
                        break;
                    }
                case "C_MJ":
                    {
                        break;
                    }
                case "mj": // měrná jednotka
                    {
                        // The unit row is detached. kod is Count - 1 at this point, and it is the
                        // value that nested mj-jazyk rows receive as k_mj. The index the unit
                        // finally gets is only settled by the merge at the end of its branch.
                        drC_MJ = dsDZ.Tables["c_mj"].NewRow();
                        kod = dsDZ.Tables["c_mj"].Rows.Count -1;
                        break;
                    }
                case "kv_pkv": // P/KV
                case "kv_pkv_agregace":
                case "kv_pkv_hmota":
                case "kv_pkv_mzda":
                case "kv_pkv_stroj":
                case "kv_pkv_ostatni":
                    {
                        // A P/KV element yields two rows. The type row in c_kv_typy is built
                        // detached and merged by znacka at the end. The c_kv_pkv row is added at
                        // once from the template.
                        drC_KV_PKV = dsDZ.Tables["c_kv_typy"].NewRow();

                        // The variant of typ fixes the code-list category: 1 items, 2 materials, 3
                        // wages, 4 machines, 5 other costs. Plain kv_pkv keeps 0 until a
                        // typ_ciselniku element sets it.
                        Byte ciselnik = 0;
                        switch (typ)
                        {
                            case "kv_pkv_agregace":
                                ciselnik = 1;
                                break;
                            case "kv_pkv_hmota":
                                ciselnik = 2;
                                break;
                            case "kv_pkv_mzda":
                                ciselnik = 3;
                                break;
                            case "kv_pkv_stroj":
                                ciselnik = 4;
                                break;
                            case "kv_pkv_ostatni":
                                ciselnik = 5;
                                break;

                        }

                        drC_KV_PKV["typ_ciselniku"] = ciselnik;

                        // The P/KV row's kod equals its index, which nested P/KV elements receive
                        // as their parent.
                        dsDZ.Tables["c_kv_pkv"].Rows.Add(dsDZ.Tables["c_kv_pkv"].Rows[0].ItemArray);
                        kod = dsDZ.Tables["c_kv_pkv"].Rows.Count - 1;
                        dsDZ.Tables["c_kv_pkv"].Rows[kod]["kod"] = kod;
                        // -1 means a top-level P/KV, so k_predch is stored as a database null
                        // rather than a -1 key.
                        if (kodPredch == -1)
                            dsDZ.Tables["c_kv_pkv"].Rows[kod]["k_predch"] = DBNull.Value;
                        else
                            dsDZ.Tables["c_kv_pkv"].Rows[kod]["k_predch"] = kodPredch;
                        // Every P/KV row, nested ones included, takes the list index left in kodKV
                        // by the last C_PKV element.
                        dsDZ.Tables["c_kv_pkv"].Rows[kod]["k_kv"] = kodKV;

                        break;
                    }
                case "D_CU":
                    {
                        break;
                    }
                case "cuT": // cenová úroveň
                    {
                        // A price level is built detached and merged by znacka once its element
                        // ends.
                        drCU = dsDZ.Tables["d_cu"].NewRow();
                        break;
                    }
                case "utvary": // útvary
                    {
                        drC_Utvary = dsDZ.Tables["c_utvary"].NewRow();
                        break;
                    }
                case "partneri": // partnerská organizace
                    {
                        drC_Partneri = dsDZ.Tables["c_partneri"].NewRow();
                        break;
                    }

                case "JAZYKY":
                    {
                        break;
                    }
                case "jazyky": // jazyky
                    {
                        break;
                    }
                case "jazyk": // jazyk
                    {
                        // A language row is built detached and merged by name once its element
                        // ends.
                        drJazyky = dsDZ.Tables["jazyk"].NewRow();
                        break;
                    }
                case "C_SR_TYPY": // global kl
                    {
                        break;
                    }
                case "typkl": // global kl
                    {
                        // The item-type row is detached. kod is Count - 1 here, but the branch
                        // below returns the merged or appended index instead of this value.
                        drSRTypy = dsDZ.Tables["c_sr_typy"].NewRow();
                        kod = dsDZ.Tables["c_sr_typy"].Rows.Count - 1;
                        break;
                    }
                case "atribut_polozky":
                    {
                        break;
                    }
                case "C_ATRIBUTY":
                    {
                        break;
                    }
                case "atribut": // atrubut dz
                    {
                        // The attribute's kod is Count - 1 at creation. It is both written to the
                        // row and passed to its values as k_atribut.
                        drAtribut = dsDZ.Tables["d_atributy_seznam"].NewRow();
                        kod = dsDZ.Tables["d_atributy_seznam"].Rows.Count - 1;
                        drAtribut["kod"] = kod;
                        break;
                    }
                case "atribut_hodnoty":
                    {
                        break;
                    }
                case "atribut_hodnota": // atrubut dz
                    { 
                        // A value row starts with kod Count - 1 and the attribute index as
                        // k_atribut. A kod element in the XML can still overwrite it.
                        drAtributHodnota = dsDZ.Tables["d_atributy_hodnoty"].NewRow();
                        kod = dsDZ.Tables["d_atributy_hodnoty"].Rows.Count -1;
                        drAtributHodnota["kod"] = kod;
                        drAtributHodnota["k_atribut"] = kodPredch;
                        break;
                    }
                case "specifikace_predpis":
                    { // specifikace
                        // A specification row is built detached and added after its links have
                        // been read.
                        drSpecifikace = dsDZ.Tables["d_vazby_spec"].NewRow();

                        break;
                    }
                case "specifikace_vazby":
                    {
                        // nic
                        break;
                    }
                case "specifikace_vazba": // TP na začátku specifikace
                    {
                        // A specification link row is built detached and added when its element
                        // ends.
                        drSpecifikaceVazba = dsDZ.Tables["d_vazby_spec_predpis"].NewRow();
                        break;
                    }
                case "C_DZ":
                    {
                        break;
                    }
                case "datzakl":
                    {
                        break;
                    }
                // An unknown typ returns DBNull.Value before any reading, so this call does not
                // move the reader.
                default:
                    {
                        return DBNull.Value;
                    }
            }

// +++++++++++++++++++++++++++++++++++++ Datovky z XML ++++++++++++++++++++++++++++++++++++
            if (typ == "Datovky")
            {
                // The top-level loop. Each recognised section starts with parent -1, because these
                // sections have no owner row.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }

                    // Names are lowercased here, so section names match regardless of case.
                    // Several branches further down compare names exactly.
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        case "dz": _importDZ(xRead, "DZ", -1); break;               // číselník dz
                        case "c_mj": _importDZ(xRead, "C_MJ", -1); break;              // číselník mj
                        case "d_cu": _importDZ(xRead, "D_CU", -1); break;              // cenové úrovně
                        case "partneri": _importDZ(xRead, "partneri", -1); break;              // partneři
                        case "utvary": _importDZ(xRead, "utvary", -1); break;              // útvary
                        case "jazyky": _importDZ(xRead, "JAZYKY", -1); break;              // jazyky
                        case "c_sr_typy": _importDZ(xRead, "C_SR_TYPY", -1); break;              // typy
                        case "c_atributy": _importDZ(xRead, "C_ATRIBUTY", -1); break;              // atributy
                        case "specifikace_predpis": _importDZ(xRead, "specifikace_predpis", -1); break;              // specifikace
                        // Unrecognised sections are passed to xReadSkip, so the loop continues
                        // with the next sibling.
                        default: xReadSkip(xRead); break;
                    }
                }
                // The root element produces no row of its own, so it reports -1.
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ DZ z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "DZ")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        // PadRight then Substring caps the mark at 20 characters without throwing
                        // on short input. "ABC" is padded to 20 and trimmed back to "ABC", while a
                        // 25-character mark keeps its first 20. The same idiom with other widths
                        // is used for every length-limited column below.
                        case "znacka": dsDZ.Tables["d_str_dz"].Rows[kod]["znacka"] = xRead.ReadString().PadRight(20).Substring(0, 20).Trim(); break;
                        case "nazev":
                            {
                                nazev = xRead.ReadString();

                                // The name is stored only as a language row with k_jazyk 1, copied
                                // from the template and linked to this DZ row.
                                dsDZ.Tables["d_str_dz_jazyk"].Rows.Add(dsDZ.Tables["d_str_dz_jazyk"].Rows[0].ItemArray);
                                int kod1 = dsDZ.Tables["d_str_dz_jazyk"].Rows.Count - 1;
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["nazev"] = nazev.PadRight(150).Substring(0, 150).Trim();
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["k_str_dz"] = kod;
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["k_jazyk"] = 1;
                                break;
                            }
                        case "c_pkv":                                   // P/KV
                        // Only this call uses a nested result: the index of the new P/KV list row
                        // becomes the DZ row's k_kv.
                        case "kv": dsDZ.Tables["d_str_dz"].Rows[kod]["k_kv"] = _importDZ(xRead, "C_PKV", kod); break; // P/KV
                        case "agregace": _importDZ(xRead, "Agregace", kod); break;      // nadstavbové prvky
                        case "struktura": _importDZ(xRead, "Struktura", kod); break;    // větev structury
                        case "polozka": _importDZ(xRead, "polozka", kod); break;        // výkaz výměr
                        case "hmoty": _importDZ(xRead, "Hmoty", kod); break;            // materiály
                        case "stroje": _importDZ(xRead, "Stroje", kod); break;          // stroje
                        case "mzdy": _importDZ(xRead, "Mzdy", kod); break;              // mzdy
                        case "ostatni": _importDZ(xRead, "Ostatni", kod); break;        // ostatní
                        // A jazyk child of DZ is read with the structure-language branch, so its
                        // row goes to d_str_dz_jazyk, linked to this DZ row.
                        case "jazyk": _importDZ(xRead, "Struktura-jazyk", kod); break; // podprvek struktura
                        case "jazyky": _importDZ(xRead, "jazyky", kod); break; // jazyky

                        case "c_mj": _importDZ(xRead, "C_MJ", -1); break;              // číselník mj

                        // typ_dz is stored trimmed and then checked against three type tests of
                        // modulAspeServer, each with its own side effect.
                        case "typ_dz":
                            {
                                String TypDz = xRead.ReadString().Trim();
                                dsDZ.Tables["d_str_dz"].Rows[kod]["typ_dz"] = TypDz;
                                // For this type the row's vazba column receives the value of
                                // LicenseHash.
                                if (modulAspeServer.JeToURS(TypDz))
                                    dsDZ.Tables["d_str_dz"].Rows[kod]["vazba"] = LicenseHash();  // u URS settingMasterLicenses..LicenseHash()
                                // Marks, for this thread only, that the import is of this type;
                                // the flag is read outside this method.
                                if (modulAspeServer.JeToOTSKP69(TypDz))
                                    importOTSKP[threadSpravce.ID] = true;
                                // Clears the primary key of d_agregace for the rest of the import.
                                // Items read afterwards are added without that key definition.
                                if (modulAspeServer.JeToTSPSK(TypDz))
                                {
                                    dsDZ.Tables["d_agregace"].PrimaryKey = null;
                                }
                                
                                break;
                            }
                        case "c_dz": _importDZ(xRead, "C_DZ", -1); break;          // číselník dz

                        default: xReadSkip(xRead); break;
                    }
                }
                // Returns this DZ row's index; the caller in the top-level loop ignores it.
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ PKV z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "C_PKV")
            {
                // Unlike the group loops, this loop does not check threadBezi, so a stop takes
                // effect at the next nested call's entry check.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        case "znacka": dsDZ.Tables["c_kv_seznam"].Rows[kod]["znacka"] = xRead.ReadString(); break;
                        case "nazev":
                            {
                                dsDZ.Tables["c_kv_seznam"].Rows[kod]["nazev"] = xRead.ReadString();
                                break;
                            }
                        case "p":
                        // P/KV children of a list are top-level P/KV rows, hence parent -1. Their
                        // k_kv link comes from kodKV instead.
                        case "pkv": _importDZ(xRead, "kv_pkv", -1); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Agregace z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Agregace")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    // Names are compared case-sensitively here. Both child kinds receive the DZ
                    // index unchanged, so a group adds nothing to the tree.
                    if (xRead.Name == "Struktura") _importDZ(xRead, "Struktura", kodPredch);    // větev structury
                    else if (xRead.Name == "polozka") _importDZ(xRead, "polozka", kodPredch);    // výkaz výměr
                    else xReadSkip(xRead);
                }
                return -1;
            }
			
// +++++++++++++++++++++++++++++++++++++ Struktura z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Struktura")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        // Structure marks are capped at 10 characters, half the width used for the
                        // DZ mark.
                        case "znacka": dsDZ.Tables["d_str_dz"].Rows[kod]["znacka"] = xRead.ReadString().PadRight(10).Substring(0, 10).Trim(); break;
                        case "nazev":
                            {
                                // The name goes both into the structure row itself and into a new
                                // language row with k_jazyk 1.
                                nazev = xRead.ReadString();
                                dsDZ.Tables["d_str_dz"].Rows[kod]["nazev"] = nazev.PadRight(150).Substring(0, 150).Trim();

                                dsDZ.Tables["d_str_dz_jazyk"].Rows.Add(dsDZ.Tables["d_str_dz_jazyk"].Rows[0].ItemArray);
                                int kod1 = dsDZ.Tables["d_str_dz_jazyk"].Rows.Count - 1;
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["nazev"] = nazev.PadRight(150).Substring(0, 150).Trim();
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["k_str_dz"] = kod;
                                dsDZ.Tables["d_str_dz_jazyk"].Rows[kod1]["k_jazyk"] = 1;



                                break;
                            }
                        // Recursion with this node's kod as parent builds the tree to any depth.
                        // Items found here attach to this node through k_str_dz.
                        case "struktura": _importDZ(xRead, "Struktura", kod); break;    // větev structury
                        case "polozka": _importDZ(xRead, "polozka", kod); break;        // výkaz výměr
                        case "jazyk": _importDZ(xRead, "Struktura-jazyk", kod); break;
                        // Coefficients are tied to this structure node.
                        case "koeficienty": _importDZ(xRead, "koeficienty", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Struktura  - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Struktura-jazyk")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Case-sensitive names: only lowercase nazev and k_jazyk are read.
                    switch (xRead.Name)
                    {
                        case "nazev": dsDZ.Tables["d_str_dz_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(150).Substring(0, 150).Trim(); break;
                        // The text is passed to the string overload of _importDZ with lookup kind
                        // k_jazyk, and its result is stored as the language key.
                        case "k_jazyk": dsDZ.Tables["d_str_dz_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        // An id element is matched but not read; its content is not stored in any
                        // column.
                        case "id": break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Výkaz výměr (Položka) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "polozka")
            {
                // The item branch has no threadBezi check in its loop; nested calls still check on
                // entry.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        case "znacka":
                            // The item mark is capped at 15 characters.
                            drAgregace["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim();
                            break;
                        case "nazev":
                            // The name is cut to 160 characters once, and the same value is used
                            // in both the item and its default language row.
                            nazev = xRead.ReadString().PadRight(160).Substring(0, 160).Trim();
                            drAgregace["nazev"] = nazev;
                            drAgregaceJazyk["nazev"] = nazev;
                            // Setting k_agregace is what later allows the default language row to
                            // be added. An item without a nazev element gets no default language
                            // row.
                            drAgregaceJazyk["k_agregace"] = kod;
                            drAgregaceJazyk["k_jazyk"] = 1;
                            break;
                        case "popis":
                            String popis = xRead.ReadString();
                            drAgregace["popis"] = popis;
                            drAgregaceJazyk["popis"] = popis;
                            break;
                        case "jazyk": _importDZ(xRead, "polozka-jazyk", kod); break;
                        case "typ_ceny": drAgregace["typ_ceny"] = xRead.ReadString(); break;
                        // Only "1" or any casing of "true" yields true; any other text, including
                        // an empty string, stores false.
                        case "fix_cena": String tmpStr = xRead.ReadString(); if (tmpStr == "1" || tmpStr.ToLower() == "true") drAgregace["fix_cena"] = true; else drAgregace["fix_cena"] = false; break;
                        case "varianta": drAgregace["varianta"] = xRead.ReadString(); break;
                        case "predchudce": drAgregace["predchudce"] = xRead.ReadString(); break;
                        // Numbers are converted by stringToDecimal before they are stored.
                        case "jnc": drAgregace["jnc"] = stringToDecimal(xRead.ReadString()); break;
                        case "produktivita": drAgregace["produktivita"] = stringToDecimal(xRead.ReadString()); break;
                        case "prebirat_vykon": String tmpStr1 = xRead.ReadString(); if (tmpStr1 == "1" || tmpStr1.ToLower() == "true") drAgregace["prebirat_vykon"] = true; else drAgregace["prebirat_vykon"] = false; break;
                        case "procento": drAgregace["procento"] = stringToDecimal(xRead.ReadString()); break;
                        case "joc": drAgregace["joc"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_sazby": drAgregace["typ_sazby"] = xRead.ReadString(); break;
                        case "dph": drAgregace["dph"] = stringToDecimal(xRead.ReadString()); break;
                        case "jhm1": drAgregace["jhm1"] = stringToDecimal(xRead.ReadString()); break;
                        case "jhm2": drAgregace["jhm2"] = stringToDecimal(xRead.ReadString()); break;
                        case "k_mj":
                        case "mj":
                            {
                                // The unit text is resolved through the c_mj lookup. When it
                                // returns null or DBNull, continue moves to the next element, so
                                // k_mj is left unset instead of being overwritten with a null.
                                Object kMJ = _importDZ(xRead.ReadString(), "c_mj", kod);
                                if (kMJ == null || kMJ is DBNull) continue;
                                else drAgregace["k_mj"] = kMJ;
                                
                                break;
                            }
                        // The P/KV text is resolved with the item-specific lookup kind, and the
                        // result is stored as k_typ_pkv.
                        case "pkv": drAgregace["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv_agregace", kod); break;      // P/KV

                        // Both the group tag rozpady and a rozpad directly under an item open the
                        // group branch. A podpolozka is read directly as one breakdown. All three
                        // link to this item.
                        case "rozpady": _importDZ(xRead, "rozpady", kod); break;   // kalkulace - kalkulační položky
                        case "rozpad": _importDZ(xRead, "rozpady", kod); break;   // kalkulace - kalkulační položky
                        case "podpolozka": _importDZ(xRead, "rozpad", kod); break;   // kalkulace - kalkulační položky
                        case "hodnoty": _importDZ(xRead, "hodnoty", kod); break;   // kalkulace - kalkulační položky
                        // Each cu child appends a price-level row for this item at once, before
                        // the item row itself is added.
                        case "cu": _importDZ(xRead, "cu-polozka", kod); break;    // CU položky
                        case "specifikace": drAgregace["specifikace"] = xRead.ReadString(); break;
                        // Two separate item-type references, resolved through the same c_sr_typy
                        // lookup.
                        case "typkl-so": drAgregace["k_typ_sr"] = _importDZ(xRead.ReadString(), "c_sr_typy", kod); break;
                        case "typkl-ps": drAgregace["k_typ_sr_ps"] = _importDZ(xRead.ReadString(), "c_sr_typy", kod); break;
                        // Attribute rows are added immediately with this item's kod, so the
                        // cleanup below must remove them if the item is rejected.
                        case "atribut_polozky": _importDZ(xRead, "atribut_polozky", kod); break;


                        default: xReadSkip(xRead); break;
                    }
                }
                // The item row is added only now, after all child rows already reference its kod.
                try
                {
                    dsDZ.Tables["d_agregace"].Rows.Add(drAgregace);
                    // k_agregace is still DBNull when no nazev was read, and in that case no
                    // default language row is added.
                    if (drAgregaceJazyk["k_agregace"] != DBNull.Value)
                        dsDZ.Tables["d_agregace_jazyk"].Rows.Add(drAgregaceJazyk);

                }
                catch (System.Data.ConstraintException)
                {
                    // On a constraint violation, every child row written under this kod is removed
                    // from the language, price-level, calculation, value and attribute tables. For
                    // an item with kod 40, the filter k_agregace = 40 selects them.
                    DataRow[] drs = dsDZ.Tables["d_agregace_jazyk"].Select(String.Format("k_agregace = {0}", drAgregace["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_agregace_jazyk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_agregace_cu"].Select(String.Format("k_agregace = {0}", drAgregace["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_agregace_cu"].Rows.Remove(drs[i]);


                    drs = dsDZ.Tables["d_agregace_kalk"].Select(String.Format("k_agregace = {0}", drAgregace["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_agregace_kalk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_kv_hodnoty"].Select(String.Format("k_agregace = {0}", drAgregace["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_kv_hodnoty"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_agregace_atributy"].Select(String.Format("k_agregace = {0}", drAgregace["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_agregace_atributy"].Rows.Remove(drs[i]);

                    // -1 tells the caller that the item was not kept.
                    return -1;
                }
                // The item's index is returned on success.
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - polozky (CU) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-polozka")
            {
                // Case-sensitive child names. Value children receive this price-level row's index
                // as their parent.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "cu-hodnota": _importDZ(xRead, "cu-hodnota", kod); break;
                        case "k_cu":
                            dsDZ.Tables["d_agregace_cu"].Rows[kod]["k_cen_uroven"] = _importDZ(xRead.ReadString(), "cu", kod);
                            break;
                        // jc is stored in the joc column and pc in the jnc column.
                        case "jc": dsDZ.Tables["d_agregace_cu"].Rows[kod]["joc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": dsDZ.Tables["d_agregace_cu"].Rows[kod]["jnc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }

// +++++++++++++++++++++++++++++++++++++ Polozka - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "polozka-jazyk")
            {


                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // An extra language text for an item. It uses the same 160-character cap
                        // as the item name, and popis is stored in full.
                        case "nazev": dsDZ.Tables["d_agregace_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(160).Substring(0, 160).Trim(); break;
                        case "popis": dsDZ.Tables["d_agregace_jazyk"].Rows[kod]["popis"] = xRead.ReadString(); break;
                        case "k_jazyk": dsDZ.Tables["d_agregace_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - rozpady (K) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "rozpady")
            {
                // Each breakdown receives the item index (kodPredch), not a row of its own group,
                // because the group creates no row.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        case "rozpad": _importDZ(xRead, "rozpad", kodPredch); break;
                        case "podpolozka": _importDZ(xRead, "rozpad", kodPredch); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                // The group returns the item index it was given.
                return kodPredch;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - rozpad (K) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "rozpad")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
						// The P/KV text is resolved through the c_pkv lookup, and its result is
						// stored as k_typ_pkv of this breakdown.
						case "pkv": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv", kod); break;      // P/KV
                        case "faktor": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["faktor"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_vykon": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_vykon"] = xRead.ReadString(); break;
                        case "norma": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["norma"] = stringToDecimal(xRead.ReadString()); break;
                        case "vymera": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["vymera"] = xRead.ReadString(); break;
                        case "vymera_faktor": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["vymera_faktor"] = xRead.ReadString(); break;
                        case "jc": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        // k_pol_dz and znacka both write the znacka column, so whichever element
                        // comes later in the XML wins.
                        case "k_pol_dz": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["znacka"] = xRead.ReadString(); break;
						case "znacka":
							{
								dsDZ.Tables["d_agregace_kalk"].Rows[kod]["znacka"] = xRead.ReadString(); break;
							}

                        // Category names map to numbers: agregace 1, hmoty 2, mzdy or profese 3,
                        // stroje 4, ostatni 5. Matching ignores case ("Hmoty" gives 2). Any other
                        // name falls back to 1.
                        case "typ_ciselniku":
                            {
                                String typCislniku = xRead.ReadString().ToLower();
                                switch (typCislniku)
                                {
                                    case "agregace":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 1;
                                        break;
                                    case "hmoty":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 2;
                                        break;
                                    case "mzdy":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 3;
                                        break;
                                    case "profese":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 3;
                                        break;
                                    case "stroje":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 4;
                                        break;
                                    case "ostatni":
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 5;
                                        break;
                                    default:
                                        dsDZ.Tables["d_agregace_kalk"].Rows[kod]["typ_ciselniku"] = 1;
                                        break;
                                }
                                break;
                            }
                        // The DZ reference text is resolved through the dz lookup.
                        case "dz": dsDZ.Tables["d_agregace_kalk"].Rows[kod]["dz"] = _importDZ(xRead.ReadString(), "dz", kod); break;
                        // mnozstvi is matched but not read; no column receives it.
                        case "mnozstvi": break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - hodnoty (K) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "hodnoty")
            {
                // Every value of the group is tied to the item (kodPredch), not to the group.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (xRead.Name == "hodnota") _importDZ(xRead, "hodnota", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1; // z důvodu že více hodnot by jinak bylo budeno přiřazeno do stejného objektu typ uživetí agregace
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - hodnota (K) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "hodnota")
            {
                // One calculation value: its P/KV reference and unit price.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "pkv": dsDZ.Tables["d_kv_hodnoty"].Rows[kod]["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv", kod); break;
                        case "jc": dsDZ.Tables["d_kv_hodnoty"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// ++++++++++++++++++++++++++++++++++++ Cenové úrovně - hodnoty CU (K) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-hodnota")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // A price-level value: unit price and P/KV reference under a d_agregace_cu
                        // row.
                        case "jc": dsDZ.Tables["d_kv_hodnoty_cu"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pkv": dsDZ.Tables["d_kv_hodnoty_cu"].Rows[kod]["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - koeficienty z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "koeficienty")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name.ToLower();
                    switch (name)
                    {
                        // Braces around the mark are removed, so "{A1}" is stored as "A1".
                        case "znacka": {String tmpStr =  xRead.ReadString().Trim();
                                       tmpStr = tmpStr.Replace("{", "");
                                       dsDZ.Tables["d_kv_koef"].Rows[kod]["znacka"] = tmpStr.Replace("}", "");
                                        break;
                        }
                        case "pkv": dsDZ.Tables["d_kv_koef"].Rows[kod]["pkv"] = xRead.ReadString(); break;
                        case "koef": dsDZ.Tables["d_kv_koef"].Rows[kod]["koef"] = stringToDecimal(xRead.ReadString()); break;
                        // The formula text is stored in k_vzorec as read.
                        case "vzorec": dsDZ.Tables["d_kv_koef"].Rows[kod]["k_vzorec"] = xRead.ReadString(); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Materiály z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Hmoty")
            {
                // The group checks threadBezi before each material and passes the DZ index through
                // unchanged as the parent.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    // Only lowercase hmota children are read; any other element is skipped.
                    if (xRead.Name == "hmota") _importDZ(xRead, "hmota", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ Hmota z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "hmota")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name;
                    switch (name)
                    {
                        // Element names are compared exactly, without lowercasing. The mark is
                        // capped at 15 characters.
                        case "znacka": drHmota["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim(); break;
                        case "nazev":
                            nazev = xRead.ReadString();
                            // The name, cut to 160 characters, fills the default language row
                            // (k_jazyk 1) and the material row. Setting k_hmota is what later
                            // allows the language row to be added.
                            drHmotaJazyk["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            drHmotaJazyk["k_hmota"] = kod;
                            drHmotaJazyk["k_jazyk"] = 1;
                            drHmota["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            break;
                        case "popis":
                            String popis = xRead.ReadString();
                            // popis is capped at 5000 characters in the material row but kept at
                            // full length in the default language row.
                            drHmota["popis"] = popis.PadRight(5000).Substring(0, 5000).Trim();
                            drHmotaJazyk["popis"] = popis;
                            break;
                        case "jazyk": _importDZ(xRead, "hmota-jazyk", kod); break;
                        case "jc": drHmota["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "procento": drHmota["procento"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": drHmota["pc"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_sazby": drHmota["typ_sazby"] = xRead.ReadString(); break;
                        case "dph": drHmota["dph"] = stringToDecimal(xRead.ReadString()); break;
                        case "jhm1": drHmota["jhm1"] = stringToDecimal(xRead.ReadString()); break;
                        case "jhm2": drHmota["jhm2"] = stringToDecimal(xRead.ReadString()); break;
                        case "cis_dodav": drHmota["cis_dodav"] = xRead.ReadString(); break;
                        case "dodaci_lhuta": drHmota["dodaci_lhuta"] = stringToDecimal(xRead.ReadString()); break;
                        case "sklad_cislo": drHmota["sklad_cislo"] = xRead.ReadString(); break;
                        case "typ_sklad": drHmota["typ_sklad"] = xRead.ReadString(); break;
                        case "koef_mj": drHmota["koef_mj"] = stringToDecimal(xRead.ReadString()); break;
                        case "k_mj":
                        // Unlike the item branch, the result of the unit lookup is stored even
                        // when it is null or DBNull.
                        case "mj": drHmota["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        // utvaryVl is resolved as a department (c_utvary) into k_vlastnik, while
                        // utvary is resolved as a partner (c_partneri) into k_dodavatel.
                        case "utvaryVl": drHmota["k_vlastnik"] = _importDZ(xRead.ReadString(), "c_utvary", kod); break;
                        case "typ_dodavatele": drHmota["typ_dodavatele"] = xRead.ReadString(); break;
                        case "utvary": drHmota["k_dodavatel"] = _importDZ(xRead.ReadString(), "c_partneri", kod); break;
                        case "pkv": drHmota["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv_hmota", kod); break;      // P/KV
                        // Price-level rows are added at once, before the material itself.
                        case "cu": _importDZ(xRead, "cu-hmota", kod); break;    // CU položky
                        case "specifikace": drHmota["specifikace"] = xRead.ReadString(); break;

                        default: xReadSkip(xRead); break;
                    }
                }
                // The material row is added after its children. Its default language row is added
                // only if a name was read.
                try
                {
                    dsDZ.Tables["d_hmoty"].Rows.Add(drHmota);
                    if (drHmotaJazyk["k_hmota"] != DBNull.Value)
                        dsDZ.Tables["d_hmoty_jazyk"].Rows.Add(drHmotaJazyk);

                }
                catch (System.Data.ConstraintException)
                {
                    // On a constraint violation, the language rows (k_hmota) and the price-level
                    // rows (k_polozka) already written under this kod are removed, and -1 is
                    // returned.
                    DataRow[] drs = dsDZ.Tables["d_hmoty_jazyk"].Select(String.Format("k_hmota = {0}", drHmota["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_hmoty_jazyk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_hmoty_cu"].Select(String.Format("k_polozka = {0}", drHmota["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_hmoty_cu"].Rows.Remove(drs[i]);


                    return -1;
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - polozky (CU) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-hmota")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Price-level row of a material: price-level reference, jc and pc.
                        case "k_cu": dsDZ.Tables["d_hmoty_cu"].Rows[kod]["k_cen_uroven"] = _importDZ(xRead.ReadString(), "cu", kod); break;
                        case "jc": dsDZ.Tables["d_hmoty_cu"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": dsDZ.Tables["d_hmoty_cu"].Rows[kod]["pc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Hmota - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "hmota-jazyk")
            {

                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Extra language text of a material, with 160- and 5000-character caps.
                        case "nazev": dsDZ.Tables["d_hmoty_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(160).Substring(0, 160).Trim(); break;
                        case "popis": dsDZ.Tables["d_hmoty_jazyk"].Rows[kod]["popis"] = xRead.ReadString().PadRight(5000).Substring(0, 5000).Trim(); break;
                        case "k_jazyk": dsDZ.Tables["d_hmoty_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }

// +++++++++++++++++++++++++++++++++++++ Mzdy z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Mzdy")
            {
                // The wage group checks threadBezi and passes the DZ index through as the parent.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    if (xRead.Name == "mzda") _importDZ(xRead, "mzda", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ mzda  Profese z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "mzda")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name;
                    switch (name)
                    {
                        case "znacka": drProfese["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim(); break;
                        case "nazev":
                            // The name fills both the default language row and the wage row, with
                            // the same 160-character cap.
                            nazev = xRead.ReadString();
                            drProfeseJazyk["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            drProfeseJazyk["k_profese"] = kod;
                            drProfeseJazyk["k_jazyk"] = 1;
                            drProfese["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            break;
                        case "popis":
                            String popis = xRead.ReadString();
                            drProfese["popis"] = popis.PadRight(5000).Substring(0, 5000).Trim();
                            drProfeseJazyk["popis"] = popis;
                            break;
                        case "jazyk": _importDZ(xRead, "mzda-jazyk", kod); break;
                        case "jc": drProfese["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "procento": drProfese["procento"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": drProfese["pc"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_sazby": drProfese["typ_sazby"] = xRead.ReadString(); break;
                        case "dph": drProfese["dph"] = stringToDecimal(xRead.ReadString()); break;
                        case "produktivita": drProfese["produktivita"] = stringToDecimal(xRead.ReadString()); break;
                        case "koef_mj": drProfese["koef_mj"] = stringToDecimal(xRead.ReadString()); break;
                        case "k_mj":
                        case "mj": drProfese["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        // The productivity unit is resolved through the same c_mj lookup as the
                        // main unit.
                        case "k_mj_produkt": drProfese["k_mj_produkt"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        case "pkv": drProfese["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv_mzda", kod); break;      // P/KV
                        case "cu": _importDZ(xRead, "cu-mzda", kod); break;    // CU položky
                        case "jhm1": break; // překladová chyba v DZPB0000000078
                        case "jhm2": break; // překladová chyba v DZPB0000000078
                        default: xReadSkip(xRead); break;
                    }

                }
                // The wage row is added after its children. A constraint violation removes the
                // language and price-level rows written under this kod and returns -1.
                try
                {
                    dsDZ.Tables["d_profese"].Rows.Add(drProfese);
                    if (drProfeseJazyk["k_profese"] != DBNull.Value)
                        dsDZ.Tables["d_profese_jazyk"].Rows.Add(drProfeseJazyk);

                }
                catch (System.Data.ConstraintException)
                {
                    DataRow[] drs = dsDZ.Tables["d_profese_jazyk"].Select(String.Format("k_profese = {0}", drProfese["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_profese_jazyk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_profese_cu"].Select(String.Format("k_polozka = {0}", drProfese["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_profese_cu"].Rows.Remove(drs[i]);


                    return -1;
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - polozky (CU) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-mzda")
            {
                // Price-level row of a wage: price-level reference, jc and pc.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "k_cu": dsDZ.Tables["d_profese_cu"].Rows[kod]["k_cen_uroven"] = _importDZ(xRead.ReadString(), "cu", kod); break;
                        case "jc": dsDZ.Tables["d_profese_cu"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": dsDZ.Tables["d_profese_cu"].Rows[kod]["pc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Mzda - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "mzda-jazyk")
            {
                // Extra language name of a wage. Only nazev and k_jazyk are read.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "nazev": dsDZ.Tables["d_profese_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(160).Substring(0, 160).Trim(); break;
                        case "k_jazyk": dsDZ.Tables["d_profese_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Stroje z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Stroje")
            {
                // The machine group checks threadBezi and passes the DZ index through as the
                // parent.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    if (xRead.Name == "stroj") _importDZ(xRead, "stroj", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ stroj z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "stroj")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name;
                    switch (name)
                    {
                        case "znacka": drStroj["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim(); break;
                        case "nazev":
                            nazev = xRead.ReadString();
                            drStrojJazyk["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            drStrojJazyk["k_stroj"] = kod;
                            drStrojJazyk["k_jazyk"] = 1;
                            drStroj["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            break;
                        case "popis":
                            String popis = xRead.ReadString();
                            drStroj["popis"] = popis.PadRight(5000).Substring(0, 5000).Trim();
                            drStrojJazyk["popis"] = popis;
                            break;
                        case "jazyk": _importDZ(xRead, "stroj-jazyk", kod); break;
                        case "jc": drStroj["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "procento": drStroj["procento"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": drStroj["pc"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_sazby": drStroj["typ_sazby"] = xRead.ReadString(); break;
                        case "dph": drStroj["dph"] = stringToDecimal(xRead.ReadString()); break;
                        case "produktivita": drStroj["produktivita"] = stringToDecimal(xRead.ReadString()); break;
                        // Ownership type and registration are stored as text, without a length
                        // cap.
                        case "typ_vlastnictvi": drStroj["typ_vlastnictvi"] = xRead.ReadString(); break;
                        case "spz": drStroj["spz"] = xRead.ReadString(); break;
                        case "koef_mj": drStroj["koef_mj"] = stringToDecimal(xRead.ReadString()); break;
                        case "k_mj":
                        case "mj": drStroj["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        case "pkv": drStroj["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv_stroj", kod); break;      // P/KV
                        case "k_mj_produkt": drStroj["k_mj_produkt"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        // The owner is resolved as a department; machines have no partner
                        // reference.
                        case "utvaryVl": drStroj["k_vlastnik"] = _importDZ(xRead.ReadString(), "c_utvary", kod); break;
                        case "cu": _importDZ(xRead, "cu-stroj", kod); break;    // CU položky
                       
                        default: xReadSkip(xRead); break;
                    }

                }
                // The machine row is added after its children. A constraint violation removes its
                // language and price-level rows and returns -1.
                try
                {
                    dsDZ.Tables["d_stroje"].Rows.Add(drStroj);
                    if (drStrojJazyk["k_stroj"] != DBNull.Value)
                        dsDZ.Tables["d_stroje_jazyk"].Rows.Add(drStrojJazyk);

                }
                catch (System.Data.ConstraintException)
                {
                    DataRow[] drs = dsDZ.Tables["d_stroje_jazyk"].Select(String.Format("k_stroj = {0}", drStroj["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_stroje_jazyk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_stroje_cu"].Select(String.Format("k_polozka = {0}", drStroj["kod"]));
                    for (int i = 0; i < drs.Length; i++)
						dsDZ.Tables["d_stroje_cu"].Rows.Remove(drs[i]);


                    return -1;
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - polozky (CU) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-stroj")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Price-level row of a machine: price-level reference, jc and pc.
                        case "k_cu": dsDZ.Tables["d_stroje_cu"].Rows[kod]["k_cen_uroven"] = _importDZ(xRead.ReadString(), "cu", kod); break;
                        case "jc": dsDZ.Tables["d_stroje_cu"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": dsDZ.Tables["d_stroje_cu"].Rows[kod]["pc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ stroj - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "stroj-jazyk")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Extra language name of a machine.
                        case "nazev": dsDZ.Tables["d_stroje_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(160).Substring(0, 160).Trim(); break;
                        case "k_jazyk": dsDZ.Tables["d_stroje_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Ostatní z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "Ostatni")
            {
                // The other-cost group checks threadBezi and passes the DZ index through as the
                // parent.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    if (xRead.Name == "ostatek") _importDZ(xRead, "ostatek", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ ostatek z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "ostatek")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    String name = xRead.Name;
                    switch (name)
                    {
                        case "znacka": drOstatek["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim(); break;
                        case "nazev":
                            nazev = xRead.ReadString();
                            drOstatekJazyk["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            drOstatekJazyk["k_ostatni"] = kod;
                            drOstatekJazyk["k_jazyk"] = 1;
                            drOstatek["nazev"] = nazev.PadRight(160).Substring(0, 160).Trim();
                            break;
                        case "popis":
                            String popis = xRead.ReadString();
                            drOstatek["popis"] = popis.PadRight(5000).Substring(0, 5000).Trim();
                            drOstatekJazyk["popis"] = popis;
                            break;
                        case "jazyk": _importDZ(xRead, "ostatek-jazyk", kod); break;
                        case "jc": drOstatek["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "procento": drOstatek["procento"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": drOstatek["pc"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_sazby": drOstatek["typ_sazby"] = xRead.ReadString(); break;
                        case "dph": drOstatek["dph"] = stringToDecimal(xRead.ReadString()); break;
                        case "typ_dodavatele": drOstatek["typ_dodavatele"] = xRead.ReadString(); break;
                        case "k_mj":
                        case "mj": drOstatek["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", kod); break;
                        case "pkv": drOstatek["k_typ_pkv"] = _importDZ(xRead.ReadString(), "c_pkv_ostatni", kod); break;      // P/KV
                        // As for materials, the utvary element is resolved against partners and
                        // stored as the supplier k_dodavatel.
                        case "utvary": drOstatek["k_dodavatel"] = _importDZ(xRead.ReadString(), "c_partneri", kod); break;
                        case "cu": _importDZ(xRead, "cu-ostatek", kod); break;    // CU položky
                        
                        default: xReadSkip(xRead); break;
                    }

                }
                // The other-cost row is added after its children. A constraint violation removes
                // its language and price-level rows and returns -1.
                try
                {
                    dsDZ.Tables["d_ostatni"].Rows.Add(drOstatek);
                    if (drOstatekJazyk["k_ostatni"] != DBNull.Value)
                        dsDZ.Tables["d_ostatni_jazyk"].Rows.Add(drOstatekJazyk);
                }
                catch (System.Data.ConstraintException)
                {
                    DataRow[] drs = dsDZ.Tables["d_ostatni_jazyk"].Select(String.Format("k_ostatni = {0}", drOstatek["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_ostatni_jazyk"].Rows.Remove(drs[i]);

                    drs = dsDZ.Tables["d_ostatni_cu"].Select(String.Format("k_polozka = {0}", drOstatek["kod"]));
                    for (int i = 0; i < drs.Length; i++)
                        dsDZ.Tables["d_ostatni_cu"].Rows.Remove(drs[i]);


                    return -1;
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Cenové úrovně - polozky (CU) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cu-ostatek")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Price-level row of an other-cost item: price-level reference, jc and pc.
                        case "k_cu": dsDZ.Tables["d_ostatni_cu"].Rows[kod]["k_cen_uroven"] = _importDZ(xRead.ReadString(), "cu", kod); break;
                        case "jc": dsDZ.Tables["d_ostatni_cu"].Rows[kod]["jc"] = stringToDecimal(xRead.ReadString()); break;
                        case "pc": dsDZ.Tables["d_ostatni_cu"].Rows[kod]["pc"] = stringToDecimal(xRead.ReadString()); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Ostatki - neměnící se text z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "ostatek-jazyk")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // Extra language name of an other-cost item.
                        case "nazev": dsDZ.Tables["d_ostatni_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(160).Substring(0, 160).Trim(); break;
                        case "k_jazyk": dsDZ.Tables["d_ostatni_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ C_MJ Měrné jednotky z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "mj-jazyk")
            {
                // Unit language row: name up to 80 characters, mark up to 10 and symbol up to 5.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "nazev": dsDZ.Tables["c_mj_jazyk"].Rows[kod]["nazev"] = xRead.ReadString().PadRight(80).Substring(0, 80).Trim(); break;
                        case "k_jazyk": dsDZ.Tables["c_mj_jazyk"].Rows[kod]["k_jazyk"] = _importDZ(xRead.ReadString(), "k_jazyk", kod); break;
                        case "znacka": dsDZ.Tables["c_mj_jazyk"].Rows[kod]["znacka"] = xRead.ReadString().PadRight(10).Substring(0, 10).Trim(); break;
                        case "symbol": dsDZ.Tables["c_mj_jazyk"].Rows[kod]["symbol"] = xRead.ReadString().PadRight(5).Substring(0, 5).Trim(); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ Měrky z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "C_MJ")
            {
                // The unit list accepts both MJ and mj as the child name. The group itself returns
                // -1.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (xRead.Name == "MJ") _importDZ(xRead, "mj", kodPredch);
                    else if (xRead.Name == "mj") _importDZ(xRead, "mj", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ typKL Měrné jednotky z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "mj")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Names are lowercased, so any casing of znacka, nazev or symbol is read.
                    switch (xRead.Name.ToLower())
                    {
                        case "znacka":
							drC_MJ["znacka"] = xRead.ReadString().PadRight(10).Substring(0, 10).Trim(); break;
						case "nazev":
            				// The unit name is capped at 50 characters, shorter than the 80
            				// allowed in its language rows.
            				String name = xRead.ReadString().PadRight(50).Substring(0, 50).Trim();
                            drC_MJ["nazev"] = name;
							break;
						case "symbol": drC_MJ["symbol"] = xRead.ReadString().PadRight(5).Substring(0, 5).Trim(); break;
                        // The nested language element is read as a language row of this
                        // unit.
                        case "jazyk":  _importDZ(xRead, "mj-jazyk", kod); break;
                        // k_jazyk is read the same way as jazyk: as a nested language element of
                        // this unit.
                        case "k_jazyk":  _importDZ(xRead, "mj-jazyk", kod); break;
							
						default: xReadSkip(xRead); break;
                    }
                }
				// Units are merged on their mark. If c_mj already holds "m" at index 0 and "kg" at
				// index 1, importing "kg" overwrites row 1 and returns 1. A unit without a mark is
				// always appended.
				if(drC_MJ["znacka"] != null && drC_MJ["znacka"] != DBNull.Value)
				{
					int i = 0;
					foreach(DataRow dr in dsDZ.Tables["c_mj"].Rows)
					{
						if(dr["znacka"] != DBNull.Value && dr["znacka"].ToString() == drC_MJ["znacka"].ToString())
						{
							// The existing row takes all values of the new one, and the detached
							// row is dropped.
							dr.ItemArray = drC_MJ.ItemArray;
							return i;
						}
						i++;
					}
				}

                // A new unit is appended, and its index is returned.
                dsDZ.Tables["c_mj"].Rows.Add(drC_MJ);
                kod = dsDZ.Tables["c_mj"].Rows.Count - 1;
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ typKL P/KV z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "kv_pkv" || typ == "kv_pkv_agregace" || typ == "kv_pkv_hmota" || typ == "kv_pkv_mzda"
                || typ == "kv_pkv_stroj" || typ == "kv_pkv_ostatni")
            {
                // jeRadaP turns true once a nested P/KV is seen. nazevTypuPKV keeps the raw
                // category text, so the merge can tell whether one was read.
                bool jeRadaP = false;
                String nazevTypuPKV = "";

                while (_nactiDalsi(xRead, deptOriginal))
                {
                    #region Načtení XML záznamů
                    switch (xRead.Name.ToLower())
                    {
                        // When the column stores Byte, the text is converted on assignment and
                        // then lowered by one: "1" becomes 0, "3" becomes 2, and 0 stays 0. After
                        // the first nested P/KV, a later typ_vypoctu is read and discarded,
                        // because nesting already fixed the value at 2.
                        case "typ_vypoctu":
                            {
                                if (!jeRadaP)
                                {
                                    dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"] = xRead.ReadString();
                                    if (dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"] is Byte && (Byte)dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"] != 0)
                                        dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"] = ((Byte)dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"]) - 1;
                                }
                                else
                                {
                                    xRead.ReadString(); // načíst ale nepoužívat
                                }
                                break;
                            }
                        case "r": // hybridní kalk.
                        case "pkv":
                            {
                                // A nested P/KV sets calculation type 2. The child's variant is
                                // taken from the current category of this type row, unboxed as
                                // Byte, so a typ_ciselniku element must come before the children
                                // to affect them.
                                dsDZ.Tables["c_kv_pkv"].Rows[kod]["typ_vypoctu"] = 2;
                                jeRadaP = true;
                                switch ((Byte)drC_KV_PKV["typ_ciselniku"])
                                {
                                    case 1: _importDZ(xRead, "kv_pkv_agregace", kod); break;
                                    case 2: _importDZ(xRead, "kv_pkv_hmota", kod); break;
                                    case 3: _importDZ(xRead, "kv_pkv_mzda", kod); break;
                                    case 4: _importDZ(xRead, "kv_pkv_stroj", kod); break;
                                    case 5: _importDZ(xRead, "kv_pkv_ostatni", kod); break;
                                    default: _importDZ(xRead, "kv_pkv", kod); break;
                                }
                                break;
                            }
                        case "vzorec":
                            {
                                // The formula's inner XML is parsed again as an element fragment.
                                // Text nodes become the formula, and koeficienty elements become
                                // coefficient rows.
                                String vzorec = xRead.ReadInnerXml();
                                XmlNamespaceManager nt = new XmlNamespaceManager(new System.Xml.NameTable());
                                XmlParserContext pc = new XmlParserContext(null, nt, null, XmlSpace.None);
                                XmlTextReader reader = new XmlTextReader(vzorec, XmlNodeType.Element, pc);

                                while (!(reader.EOF))
                                {
                                    // The only element allowed in a formula is koeficienty; any
                                    // other start element throws a format error.
                                    if (reader.IsStartElement())
                                    {
                                        switch (reader.Name.ToLower())
                                        {
                                            case "koeficienty":
                                                {
                                                    // Each coefficient block appends a template copy to
                                                    // c_kv_koef, linked to this P/KV through k_pkv.
                                                    DataRow dr = dsDZ.Tables["c_kv_koef"].Rows.Add(dsDZ.Tables["c_kv_koef"].Rows[0].ItemArray);
                                                    dr["k_pkv"] = kod;
                                                    reader.ReadStartElement();
                                                    int CuDept = reader.Depth;
                                                    while (reader.Depth >= CuDept || reader.EOF)
                                                    {
                                                        if (reader.IsStartElement())
                                                        {
                                                            switch (reader.Name.ToLower())
                                                            {
                                                                case "znacka":
                                                                    {
                                                                        // Braces are removed from the coefficient mark, so
                                                                        // "{K}" is stored as "K".
                                                                        String tmpStr = reader.ReadString();
                                                                        reader.ReadEndElement();
                                                                        tmpStr = tmpStr.Replace("}", "");
                                                                        dr["znacka"] = tmpStr.Replace("{", "");
                                                                    }
                                                                    break;
                                                                case "koef": dr["koef"] = stringToDecimal(reader.ReadString()); reader.ReadEndElement(); break;
                                                                // Inside a coefficient block only znacka and koef
                                                                // are allowed; any other tag throws with its name
                                                                // appended to the message.
                                                                default: throw new Exception(StringResource.LoadStringCLI("strXMLErrorNeznamyTag") + reader.Name);
                                                            }
                                                        }
                                                        else
                                                            reader.ReadEndElement();
                                                    }
                                                }
                                                break;

                                            default: throw new Exception(StringResource.LoadStringCLI("strXMLFormatError"));
                                        }
                                    }
                                    else if (reader.ReadState == ReadState.Interactive)
                                    {
                                        // Each non-empty text node overwrites the P/KV's vzorec
                                        // and adds its own d_kv_vzorce row with the same text.
                                        if (reader.Value != "")
                                        {
                                            dsDZ.Tables["c_kv_pkv"].Rows[kod]["vzorec"] = reader.Value;
                                            DataRow dr = dsDZ.Tables["d_kv_vzorce"].NewRow();
                                            // kod is Count - 1 taken before the add. Rows.Add with
                                            // the ItemArray creates a second row from these
                                            // values, leaving dr detached.
                                            dr["kod"] = dsDZ.Tables["d_kv_vzorce"].Rows.Count - 1;
                                            dr["vzorec"] = reader.Value;
                                            dr["k_pkv"] = kod;
                                            dsDZ.Tables["d_kv_vzorce"].Rows.Add(dr.ItemArray);
                                        }
                                        // Moves past the text node so the loop can continue.
                                        reader.Read();
                                    }
                                    else
                                        dsDZ.Tables["c_kv_pkv"].Rows[kod]["vzorec"] = reader.ReadString();
                                }
                                break;
                            }
                        case "znacka":
                            {
                                drC_KV_PKV["znacka"] = xRead.ReadString();
                                break;
                            }
                        case "nazev":
                            {
                                drC_KV_PKV["nazev"] = xRead.ReadString();
                                break;
                            }
                        case "typ_ciselniku":
                            {
                                // Names map to categories 1 to 5. Any other text is assigned as
                                // is, so a digit such as "3" can be converted by the column. A
                                // value the column rejects is swallowed, and the previous category
                                // stays.
                                nazevTypuPKV = xRead.ReadString();
                                String typCislniku = nazevTypuPKV.ToLower();
                                switch (typCislniku)
                                {
                                    case "agregace":
                                        drC_KV_PKV["typ_ciselniku"] = 1;
                                        break;
                                    case "hmoty":
                                        drC_KV_PKV["typ_ciselniku"] = 2;
                                        break;
                                    case "mzdy":
                                        drC_KV_PKV["typ_ciselniku"] = 3;
                                        break;
                                    case "stroje":
                                        drC_KV_PKV["typ_ciselniku"] = 4;
                                        break;
                                    case "ostatni":
                                        drC_KV_PKV["typ_ciselniku"] = 5;
                                        break;
                                    default:
                                        {
                                            try
                                            {
                                                drC_KV_PKV["typ_ciselniku"] = nazevTypuPKV;
                                            }
                                            catch
                                            {
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case "typ_pkv":
                            {
                                drC_KV_PKV["typ_pkv"] = xRead.ReadString();
                                break;
                            }
                        case "pouzivat":
                            {
                                drC_KV_PKV["pouzivat"] = xRead.ReadString();
                                break;
                            }
                        case "k_mj":
                            {
                                // The unit is resolved with parent -1, because it belongs to the
                                // type row, not to an item.
                                drC_KV_PKV["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", -1);
                                break;
                            }
                        case "koef":
                            {
                                // koef and koeficienty outside a formula are consumed and
                                // discarded.
                                xRead.ReadInnerXml();
                                break;
                            }
                        case "koeficienty":
                            {
                                xRead.ReadInnerXml();
                                break;
                            }
                        default: xReadSkip(xRead); break;
                    }
                    #endregion
                }
                // Type rows are merged on their mark. Every matching row is overwritten, and the
                // P/KV row's k_typ_pkv points to the last match.
                bool nalezenTyp = false;
                if (drC_KV_PKV["znacka"] != null && drC_KV_PKV["znacka"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["c_kv_typy"].Rows)
                    {
                        if (dr["znacka"] != DBNull.Value && dr["znacka"].ToString() == drC_KV_PKV["znacka"].ToString())
                        {
                            // The existing category is kept as text. If no typ_ciselniku element
                            // was read, it is restored after the overwrite, so the new row's
                            // default cannot replace it.
                            String typCiselniku = dr["typ_ciselniku"].ToString();
                            dr.ItemArray = drC_KV_PKV.ItemArray;
                            if (nazevTypuPKV == "") dr["typ_ciselniku"] = typCiselniku; //pokud u typu nebyl překladem určen typ ciselníku tento naps odstraneme, pokud ho známe
                            // kod is reset to the row's index, because the copied values carry the
                            // detached row's kod.
                            dr["kod"] = i;
                            dsDZ.Tables["c_kv_pkv"].Rows[kod]["k_typ_pkv"] = i;
                            nalezenTyp = true;
                        }
                        i++;
                    }//foreach

                }//if

                // With no match, the type is appended. With 4 rows present, it lands at index 4,
                // and both its kod and the P/KV row's k_typ_pkv become 4.
                if (nalezenTyp == false)
                {
                    dsDZ.Tables["c_kv_typy"].Rows.Add(drC_KV_PKV);
                    dsDZ.Tables["c_kv_typy"].Rows[dsDZ.Tables["c_kv_typy"].Rows.Count - 1]["kod"] = dsDZ.Tables["c_kv_typy"].Rows.Count - 1;
                    dsDZ.Tables["c_kv_pkv"].Rows[kod]["k_typ_pkv"] = dsDZ.Tables["c_kv_typy"].Rows.Count - 1;
                }
                // Returns the c_kv_pkv index; the type row's index is reachable through k_typ_pkv.
                return kod;
            }
//+++++++++++++++++++++++++++++++++++++ typKL CU z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "D_CU")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Only CU or cu children are read as price levels.
                    if (xRead.Name == "CU" || xRead.Name == "cu") _importDZ(xRead, "cuT", kodPredch);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ typKL CU z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "cuT")
            {
                // A price level reads only its mark and name; other children are skipped.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "znacka":
                            drCU["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
                            String name = xRead.ReadString();
                            drCU["nazev"] = name;
                            break;
						
                        default: xReadSkip(xRead); break;
                    }
                }
                // Price levels are merged on their mark, and every matching row is overwritten.
                // The branch returns -1 whether the level was merged or appended.
                bool nalezen = false;
                if (drCU["znacka"] != null && drCU["znacka"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["d_cu"].Rows)
                    {
                        if (dr["znacka"] != DBNull.Value && dr["znacka"].ToString() == drCU["znacka"].ToString())
                        {
                            dr.ItemArray = drCU.ItemArray;
                            nalezen = true;
                        }
                        i++;
                    }
                }
                if (nalezen == false)
                {
                    dsDZ.Tables["d_cu"].Rows.Add(drCU);
                }
                return -1;
            }
//+++++++++++++++++++++++++++++++++++++ typKL Utvary z XML ++++++++++++++++++++++++++++++++++++

            else if (typ == "utvary")
            {
                // A department reads only its mark and name.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "znacka":
                            drC_Utvary["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
                            String name1 = xRead.ReadString();
                            drC_Utvary["nazev"] = name1;
                            break;
                        default: xReadSkip(xRead); break;
                    }
                }
                // Departments are merged on their mark, the same way as price levels, and the
                // branch returns -1.
                bool nalezen = false;
                if (drC_Utvary["znacka"] != null && drC_Utvary["znacka"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["c_utvary"].Rows)
                    {
                        if (dr["znacka"] != DBNull.Value && dr["znacka"].ToString() == drC_Utvary["znacka"].ToString())
                        {
                            dr.ItemArray = drC_Utvary.ItemArray;
                            nalezen = true;
                        }
                        i++;
                    }
                }
                if (nalezen == false)
                {
                    dsDZ.Tables["c_utvary"].Rows.Add(drC_Utvary);
                }
                return -1;
            }

//+++++++++++++++++++++++++++++++++++++ typKL Partneri z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "partneri")
            {
                // A partner reads only its mark and name.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        case "znacka":
                            drC_Partneri["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
							String name1 = xRead.ReadString();
							drC_Partneri["nazev"] = name1;
							break;
                        default: xReadSkip(xRead); break;
                    }
                }
                // Partners are merged on their mark, and the branch returns -1.
                bool nalezen = false;
                if (drC_Partneri["znacka"] != null && drC_Partneri["znacka"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["c_partneri"].Rows)
                    {
                        if (dr["znacka"] != DBNull.Value && dr["znacka"].ToString() == drC_Partneri["znacka"].ToString())
                        {
                            dr.ItemArray = drC_Partneri.ItemArray;
                            nalezen = true;
                        }
                        i++;
                    }
                }
                if (nalezen == false)
                {
                    dsDZ.Tables["c_partneri"].Rows.Add(drC_Partneri);
                }
                return -1;
            }


//+++++++++++++++++++++++++++++++++++++ typKL JAZYK z XML ++++++++++++++++++++++++++++++++++++
 
else if (typ == "JAZYKY" || typ == "jazyky")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Both spellings of the language list reach this branch, and each jazyk child
                    // is read as one language.
                    if (xRead.Name == "jazyk" || xRead.Name == "jazyk") _importDZ(xRead, "jazyk", kodPredch);
                }
                return -1;
            }
// '++++++++++++++++++++++++++++++++++++ typKL JAZYK z XML ++++++++++++++++++++++++++++++++++++

            else if (typ == "jazyk")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                        // The id element is stored as the language's kod, as text converted by the
                        // column.
                        case "nazev": drJazyky["nazev"] = xRead.ReadString(); break;
                        case "id": drJazyky["kod"] = xRead.ReadString(); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                // Languages are merged on their name, not a mark, so a new id for an existing name
                // overwrites that row's kod.
                bool nalezen = false;
                if (drJazyky["nazev"] != null && drJazyky["nazev"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["jazyk"].Rows)
                    {
                        if (dr["nazev"] != DBNull.Value && dr["nazev"].ToString() == drJazyky["nazev"].ToString())
                        {
                            dr.ItemArray = drJazyky.ItemArray;
                            nalezen = true;
                        }
                        i++;
                    }
                }
                if (nalezen == false)
                {
                    dsDZ.Tables["jazyk"].Rows.Add(drJazyky);
                }
                return -1;
            }
//+++++++++++++++++++++++++++++++++++++ typKL SR z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "C_SR_TYPY")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Item-type children match in any casing.
                    if (xRead.Name.ToLower() == "typkl") _importDZ(xRead, "typkl", kodPredch);
                    else xReadSkip(xRead);
					
					
                }
                return -1;
				
				
            }
// '++++++++++++++++++++++++++++++++++++ typKL typkl SR z XML ++++++++++++++++++++++++++++++++++++

            else if (typ == "typkl")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        // Item-type mark capped at 15 characters, name at 100.
                        case "znacka": drSRTypy["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim(); break;
                        case "nazev":
                            nazev = xRead.ReadString().PadRight(100).Substring(0, 100).Trim();
                            drSRTypy["nazev"] = nazev;
                            break;
                        case "inv_so":
                            {
                                String tmpStr = xRead.ReadString();
                                // Each flag is true only for "1" or any casing of "true".
                                drSRTypy["inv_so"] = (tmpStr == "1" || tmpStr.ToLower() == "true" ? 1 : 0) != 0;
                                break;
                            }
                        case "inv_ps":
                            {
                                String tmpStr = xRead.ReadString();
                                drSRTypy["inv_ps"] = (tmpStr == "1" || tmpStr.ToLower() == "true" ? 1 : 0) != 0;
                                break;
                            }
                        case "odpady":
                            {
                                String tmpStr = xRead.ReadString();
                                drSRTypy["odpady"] = (tmpStr == "1" || tmpStr.ToLower() == "true" ? 1 : 0) != 0;
                                break;
                            }
                        default: xReadSkip(xRead); break;
                    }
                }

                // Equals compares the stored object with a string, so a row only matches when its
                // znacka is held as the same string. On a match the row is overwritten and its
                // index returned.
                if (drSRTypy["znacka"] != null && drSRTypy["znacka"] != DBNull.Value)
                {
                    int i = 0;
                    foreach (DataRow dr in dsDZ.Tables["c_sr_typy"].Rows)
                    {
                        if (dr["znacka"] != DBNull.Value && dr["znacka"].Equals(drSRTypy["znacka"].ToString()))
                        {
                            dr.ItemArray = drSRTypy.ItemArray;
                            return i;
                        }
                        i++;
                    }
                }

                // An unmatched item type is appended, and its new index is returned as the key for
                // k_typ_sr or k_typ_sr_ps.
                dsDZ.Tables["c_sr_typy"].Rows.Add(drSRTypy);
                kod = dsDZ.Tables["c_sr_typy"].Rows.Count - 1;
                return kod;

            }

// ++++++++++++++++++++++++++++++++++++ typKL atribut polozky ++++++++++++++++++++++++++++++++++++

            else if (typ == "atribut_polozky")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Each kod_hodnota child adds one item-attribute link at once, holding the
                    // value key as text.
                    if (xRead.Name.ToLower() == "kod_hodnota")
                    {
                        drHodnota = dsDZ.Tables["d_agregace_atributy"].NewRow();
                        // kod is Count - 1 before the add, and k_agregace is the item's future
                        // index.
                        drHodnota["kod"] = dsDZ.Tables["d_agregace_atributy"].Rows.Count - 1;
                        drHodnota["k_agregace"] = kodPredch;
                        drHodnota["k_atribut_hodnota"] = xRead.ReadString();
                        dsDZ.Tables["d_agregace_atributy"].Rows.Add(drHodnota);
                    }
                    else xReadSkip(xRead);
                }
                return -1;
            }

// ++++++++++++++++++++++++++++++++++++ typKL atribut z XML ++++++++++++++++++++++++++++++++++++

            else if (typ == "C_ATRIBUTY")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Only lowercase atribut children are read.
                    if (xRead.Name == "atribut") _importDZ(xRead, "atribut", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
// +++++++++++++++++++++++++++++++++++++ typKL atribut dz z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "atribut")
            {

                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        case "znacka":
                            drAtribut["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
                            drAtribut["nazev"] = xRead.ReadString();

                            break;
                        case "atribut_hodnoty":
                            // Value rows are added while the attribute is still detached, so they
                            // precede it in their table and use the kod computed at creation.
                            _importDZ(xRead, "atribut_hodnoty", kod);
                            break;
                        default:
                            xReadSkip(xRead);
                            break;
                    }
                }
                // The attribute is added after its values, and its precomputed kod is returned.
                dsDZ.Tables["d_atributy_seznam"].Rows.Add(drAtribut);

                return kod;
            }

            //+++++++++++++++++++++++++++++++++++++ typKL atribut hodnoty dz z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "atribut_hodnoty")
            {

                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Each value receives the attribute's kod as its parent.
                    if (xRead.Name.ToLower() == "atribut_hodnota")
                        _importDZ(xRead, "atribut_hodnota", kodPredch);
                    else
                        xReadSkip(xRead);
                }
                return -1;
            }

//+++++++++++++++++++++++++++++++++++++ typKL atribut hodnota dz z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "atribut_hodnota")
            {

                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        // A kod element replaces the precomputed value key.
                        case "kod": drAtributHodnota["kod"] = xRead.ReadString();
                            break;
                        case "znacka":
                            drAtributHodnota["znacka"] = xRead.ReadString();
                            break;
                        case "nazev":
                            drAtributHodnota["nazev"] = xRead.ReadString();
                            break;
                        default:
                            xReadSkip(xRead);
                            break;
                    }
                }
                // The value row is added once its element ends.
                dsDZ.Tables["d_atributy_hodnoty"].Rows.Add(drAtributHodnota);
                return kod;
            }
// +++++++++++++++++++++++++++++++++++++ typKL specifikace z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "specifikace_predpis")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        // Specification mark capped at 15 characters, name at 60.
                        case "znacka":
                            drSpecifikace["znacka"] = xRead.ReadString().PadRight(15).Substring(0, 15).Trim();
                            break;
                        case "nazev":
                            drSpecifikace["nazev"] = xRead.ReadString().PadRight(60).Substring(0, 60).Trim();
                            break;
                        case "dz_specifikace":
                            drSpecifikace["DZ_specifikace"] = xRead.ReadString().Trim();
                            break;
                        // Link rows are read with the parent this call received, which is -1 from
                        // the top-level loop.
                        case "specifikace_vazby": _importDZ(xRead, "specifikace_vazby", kodPredch); break;
                        default: xReadSkip(xRead); break;
                    }
                }
                // The specification is added after its links, and the branch returns -1.
                dsDZ.Tables["d_vazby_spec"].Rows.Add(drSpecifikace);
                return -1;
            }

// +++++++++++++++++++++++++++++++++++++ typKL specifikace vazby z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "specifikace_vazby")
            {
                // The link group checks threadBezi before each link.
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    if (!threadBezi)
                    {
                        ImportBezi = false;
                        return DBNull.Value;
                    }
                    // Only exact specifikace_vazba children are read as links.
                    if (xRead.Name == "specifikace_vazba")
                        _importDZ(xRead, "specifikace_vazba", kodPredch);
                    else
                        xReadSkip(xRead);
                }
                return -1;
            }


            
           
            
// +++++++++++++++++++++++++++++++++++++ typKL specifikace vazba (TP) z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "specifikace_vazba")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name.ToLower())
                    {
                        case "polozka":
                            // The item and specification texts of a link are each capped at 12
                            // characters.
                            drSpecifikaceVazba["polozka"] = xRead.ReadString().PadRight(12).Substring(0, 12).Trim();
                            break;
                        case "k_mj":
                        case "mj":
                            // The unit is resolved through the c_mj lookup with parent -1.
                            drSpecifikaceVazba["k_mj"] = _importDZ(xRead.ReadString(), "c_mj", -1);
                            break;
                        case "specifikace":
                            drSpecifikaceVazba["specifikace"] = xRead.ReadString().PadRight(12).Substring(0, 12).Trim();
                            break;
                        case "koeficient":
                            // The coefficient text is trimmed before stringToDecimal converts it.
                            drSpecifikaceVazba["koeficient"] = stringToDecimal(xRead.ReadString().Trim());
                            break;
                        default:
                            xReadSkip(xRead);
                            break;
                    }
                }
                // No column set here ties the link row to its specification row.
                dsDZ.Tables["d_vazby_spec_predpis"].Rows.Add(drSpecifikaceVazba);
                return -1;
            }

			
// +++++++++++++++++++++++++++++++++++++ typKL číselník DZ z XML ++++++++++++++++++++++++++++++++++++
            else if (typ == "C_DZ")
            {
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    // Each dat_zakl child is read as one code-list entry.
                    if (xRead.Name.ToLower() == "dat_zakl") _importDZ(xRead, "datzakl", kodPredch);
                    else xReadSkip(xRead);
                }
                return -1;
            }
        // Pokud existuje číselník layout tj první typ
            else if (typ == "datzakl")
            {
                String znackaDZ ="";
                while (_nactiDalsi(xRead, deptOriginal))
                {
                    switch (xRead.Name)
                    {
                    case "znacka_dz":
                            // znacka_dz must come before typ_dz in the XML, since the rows built
                            // for typ_dz copy whatever mark has been read so far; otherwise they
                            // get an empty mark.
                            znackaDZ = xRead.ReadString();
                            break;
                        case "typ_dz":
                            {
                            String TypDz = xRead.ReadString();
                            // An empty type text runs no query.
                            if (TypDz != "")
                            {
                            // The query reads DZ rows of the same type from the database,
                            // returning the kod and "mark - name" with both parts trimmed. Single
                            // quotes in the type are doubled so the value stays inside the SQL
                            // literal.
                            DataSet dsDZTyp1 = ProvedPrikazVracejiciData("select kod,RTRIM(LTRIM(znacka)) + ' - ' + RTRIM(LTRIM(nazev))  from d_str_dz where typ_dz='" + TypDz.Replace("'", "''") + "'");
                            if (dsDZTyp1 != null && dsDZTyp1.Tables.Count > 0 && dsDZTyp1.Tables[0].Rows.Count > 0)
                                {
                                foreach (DataRow dr in dsDZTyp1.Tables[0].Rows)
                                {
                                    // Each matching database row adds one c_dz row that pairs the
                                    // imported mark with that DZ's kod and label. When no row
                                    // matches, nothing is added.
                                    drC_DZ = dsDZ.Tables["c_dz"].NewRow();
                                    drC_DZ["znacka"] = znackaDZ;
                                    drC_DZ["znacka_imp"] = dr[1];
                                    drC_DZ["kod"] = dr[0];
                                    dsDZ.Tables["c_dz"].Rows.Add(drC_DZ);
                                }
                            }
                            }
                            break;
                            }

                        default: xReadSkip(xRead); break;
                    }
                }
                // A code-list entry returns -1, because it may produce zero or several rows.
                return -1;
            }

            return kod;
        }
    }
}

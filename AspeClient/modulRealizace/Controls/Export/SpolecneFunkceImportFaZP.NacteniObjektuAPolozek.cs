/*
 * Loads the object, section and budget-item branch of an XML import into a DataSet, streaming it
 * with an XmlTextReader. Objects, sections and items all become rows of "objekty", the quantities
 * drawn per protocol go to "z_polozky", and their per-supplier splits go to "z_polozky_subd". Each
 * method reads one container element: it steps to the first child, takes that depth as its level,
 * and loops until the reader climbs above it, dispatching on element names and handing nested
 * containers to the next method down. The methods pass no rows to each other; instead they share
 * class fields such as the current row of each table, the stacks of ancestor codes and marks, the
 * last section and item, and the item nesting level. New rows get temporary negative keys -(row
 * count + 1) and point to their parent through k_predch and znacka_predch. An ID element must come
 * before the other fields of its record, because those fields are written into whichever row was
 * created last.
 */
using System;
using System.Data;
using System.Xml;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

using Crownwood.Magic.Menus;

using AspeServer;
using AspeServer.Interface;

using AspeShared;
using AspeShared.Dodatky;

using AspeClient;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.Rozpocet;


using AspeClient.modulRealizace;
using AspeClient.modulRealizace.Controls;
using AspeClient.modulRealizace.Controls.Export;



namespace AspeClient.modulRealizace.Controls.Export
{
    partial class SpolecneFunkceImportFaZP
    {
        /// <summary>
        /// Reads the children of an objects container. Each object ID starts a new "objekty" row of
        /// type 12 and places it in the object tree through the two parallel stacks. Later elements
        /// (name, valorization, protocols, sections, amendments) apply to that row until the next
        /// ID. Nested containers are handed to the other readers, which take the reader and return
        /// the DataSet.
        /// </summary>
        private DataSet NactiObjekty(XmlTextReader reader, DataSet ds)
        {
            //cteni uzlu 'IDObjektu'

            reader.Read();
            // The first Read moves onto the first child node, so m is the depth of the container's
            // children; for <a><b/></a> entered on <a> at depth 1, m is 2.
            int m = reader.Depth;

            // Stays inside the container while the reader is at depth m or deeper; reaching the
            // container's end tag at depth m - 1 ends the loop and leaves the reader there for the
            // caller.
            while (!(m > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        // Three spellings of the object ID are accepted. With novastruktura set,
                        // the tree level is the depth minus urovenobjekty; otherwise it is half of
                        // that difference, so each object level spans two XML levels.
                        case "IDObjektu":
                        case "id_objekt":
                        case "id_Objekt":
                            if (novastruktura)
                            {
                                // NewRowObjekty System.Data.DataRow
                                NewRowObjekty = ds.Tables["objekty"].NewRow();
                                NewRowObjekty["k_typ_uzlu"] = 12;
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    // Only trailing spaces are cut from the stored mark, while the
                                    // copy pushed onto the name stack is trimmed at both ends.
                                    NewRowObjekty["znacka"] = reader.Value.ToString().TrimEnd();
                                }
                                else
                                {
                                    NewRowObjekty["znacka"] = string.Empty;
                                }

                                // kod is computed before the add, as in the branch below, so the
                                // first object gets -(0 + 1) = -1.
                                NewRowObjekty["kod"] = -(ds.Tables["objekty"].Rows.Count + 1);
                                // The row is added before its parent columns are filled; it is the
                                // same DataRow object, so the later assignments still update the
                                // row in the table.
                                ds.Tables["objekty"].Rows.Add(NewRowObjekty);

                                // An empty stack means no open ancestor, so the object becomes a
                                // root with no parent code and an empty parent mark, and it opens
                                // the chain.
                                if (stStromObjektu.Count == 0) // jedna se o koren se jako ProTreeView
                                {
                                    stStromObjektu.Push(NewRowObjekty["kod"]);
                                    stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                    NewRowObjekty["k_predch"] = DBNull.Value;
                                    NewRowObjekty["znacka_predch"] = string.Empty;
                                }
                                else if (stStromObjektu.Count < reader.Depth - urovenobjekty)
                                {
                                    // Reached when the level exceeds the stack count, for example
                                    // one code on the stack and an object at level 2. The object
                                    // hangs under the top of the stack and is pushed. The depth is
                                    // taken after the value text was entered, so for a non-empty
                                    // ID it is one more than the element's own depth.
                                    NewRowObjekty["k_predch"] = stStromObjektu.Peek();
                                    NewRowObjekty["znacka_predch"] = stNazvyPredchObjektu.Peek();
                                    stStromObjektu.Push(NewRowObjekty["kod"]);
                                    stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                }
                                else if (!(stStromObjektu.Count < reader.Depth - urovenobjekty ))
                                {
                                    // Covers one step down, siblings and returns upward: ancestors
                                    // are popped until the count is no more than the level.
                                    // Example: with -1, -2, -3 on the stack (levels 0, 1, 2), a
                                    // new object at level 1 pops -3 and -2, leaving -1 as its
                                    // parent, which makes it a sibling of -2.
                                    while (stStromObjektu.Count > reader.Depth - urovenobjekty && stStromObjektu.Count != 0)
                                    {
                                        stStromObjektu.Pop();
                                        stNazvyPredchObjektu.Pop();
                                    }
                                    // Popping emptied the stack (level 0 or below), so the object
                                    // starts another root, just like the first one.
                                    if (stStromObjektu.Count == 0)
                                    {
                                        stStromObjektu.Push(NewRowObjekty["kod"]);
                                        stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());

                                        NewRowObjekty["k_predch"] = DBNull.Value;
                                        NewRowObjekty["znacka_predch"] = string.Empty;
                                    }
                                    else
                                    {
                                        // The remaining top is the parent; for a child one level
                                        // below, nothing was popped and the previous object
                                        // becomes the parent.
                                        NewRowObjekty["k_predch"] = stStromObjektu.Peek();
                                        NewRowObjekty["znacka_predch"] = stNazvyPredchObjektu.Peek().ToString().Trim();

                                        stStromObjektu.Push(NewRowObjekty["kod"]);
                                        stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                    }
                                }
                            }
                            else
                            {
                                // NewRowObjekty System.Data.DataRow

                                // dat pozor na to, že odsud může být i více než jeden objekt až se budu eventuelně ještě k této funkci někdy vracet
                                NewRowObjekty = ds.Tables["objekty"].NewRow();
                                NewRowObjekty["k_typ_uzlu"] = 12;
                                reader.Read();
                                // Here the mark is trimmed at both ends before it is stored.
                                NewRowObjekty["znacka"] = reader.Value.ToString().Trim();
                                NewRowObjekty["kod"] = -(ds.Tables["objekty"].Rows.Count + 1);

                                ds.Tables["objekty"].Rows.Add(NewRowObjekty);

                                if (stStromObjektu.Count == 0) // jedna se o koren se jako ProTreeView
                                {
                                    // The depth of the first root's value text becomes the base
                                    // depth, so that root is level 0 and later objects count their
                                    // level from it.
                                    urovenobjekty = reader.Depth; //jak hluboko je první koreňový objekt
                                    stStromObjektu.Push(NewRowObjekty["kod"]);
                                    stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                    NewRowObjekty["k_predch"] = DBNull.Value;
                                    NewRowObjekty["znacka_predch"] = string.Empty;
                                }
                                else if (stStromObjektu.Count < (reader.Depth - urovenobjekty) / 2)
                                {
                                    // Same placement as in the branch above, but with halved
                                    // levels; integer division rounds down, so with base 4 the
                                    // depths 6 and 7 both give level 1.
                                    NewRowObjekty["k_predch"] = stStromObjektu.Peek();
                                    NewRowObjekty["znacka_predch"] = stNazvyPredchObjektu.Peek();
                                    stStromObjektu.Push(NewRowObjekty["kod"]);
                                    stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                }
                                else if (!(stStromObjektu.Count < (reader.Depth - urovenobjekty) / 2 ))
                                {
                                    // Example with base 4: -1 (depth 4) and -2 (depth 6) are on
                                    // the stack and a new object arrives at depth 6. Its level is
                                    // 1, so one pop leaves -1, which becomes its parent.
                                    while (stStromObjektu.Count > (reader.Depth - urovenobjekty) / 2 && stStromObjektu.Count != 0)
                                    {
                                        stStromObjektu.Pop();
                                        stNazvyPredchObjektu.Pop();
                                    }
                                    if (stStromObjektu.Count == 0)
                                    {
                                        stStromObjektu.Push(NewRowObjekty["kod"]);
                                        stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());

                                        NewRowObjekty["k_predch"] = DBNull.Value;
                                        NewRowObjekty["znacka_predch"] = string.Empty;
                                    }
                                    else
                                    {
                                        NewRowObjekty["k_predch"] = stStromObjektu.Peek();
                                        NewRowObjekty["znacka_predch"] = stNazvyPredchObjektu.Peek().ToString().Trim();

                                        stStromObjektu.Push(NewRowObjekty["kod"]);
                                        stNazvyPredchObjektu.Push(NewRowObjekty["znacka"].ToString().Trim());
                                    }
                                }
                            }
                            break;
                        // The name goes to the object row created by the latest ID; an empty
                        // element stores an empty string.
                        case "NazevObjektu":
                        case "nazev":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowObjekty["nazev"] = reader.Value.ToString().Trim();
                            }
                            else
                            {
                                NewRowObjekty["nazev"] = string.Empty;
                            }
                            break;
                       
                        // Valorization receives the current object's temporary key, converted to
                        // int.
                        case "ValorizaceObjektu":
                            if (!reader.IsEmptyElement)
                                ds = NactiValorNaObjektu(reader, Convert.ToInt32(NewRowObjekty["kod"]), ds);
                            break;
                        case "ZjistovaciProtokoly":
                            if (!reader.IsEmptyElement)
                                ds = NactiZP(reader, ds);
                            break;
                        // Pooled protocols are passed to NactiSdruzeneZP only when
                        // ImportSeSdruzenim is set; otherwise the loop goes on reading inside the
                        // element.
                        case "SdruzeneZjistovaciProtokoly":
                            if (ImportSeSdruzenim)
                                if (!reader.IsEmptyElement)
                                    ds = NactiSdruzeneZP(reader, ds);
                            break;
                        // Sections are placed under the object on top of the stack, so they must
                        // come after an object ID has pushed one.
                        case "StavebniDily":
                        case "StavDily":
                            if (!reader.IsEmptyElement)
                                ds = NactiSD(reader, ds);
                            break;
                        // Amendments receive the current object row itself rather than its key.
                        case "Dodatky":
                            if (!reader.IsEmptyElement)
                                ds = NactiDodatky(reader, NewRowObjekty, ds);
                            break;
                    }
                }
            }
            return ds;
        }


        /// <summary>
        /// Reads a sections container. Each section ID creates a row of type 14 under the object on
        /// top of the stack. That row becomes the parent of the items that follow, and the item
        /// state is reset.
        /// </summary>
        private DataSet NactiSD(XmlTextReader reader, DataSet ds)
        {
            reader.Read();
            int m = reader.Depth;

            while (!(m > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "IDStavebnihoDilu":
                        case "id_stavdil":
                            // The row is only created here; it is added to the table later, when
                            // the section name is read.
                            NewRowObjekty = ds.Tables["objekty"].NewRow();
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowObjekty["znacka"] = reader.Value.ToString().TrimEnd();
                            }
                            else
                            {
                                NewRowObjekty["znacka"] = string.Empty;
                            }

                            // The key comes from the current row count, so with five rows already
                            // in the table the section gets -6.
                            NewRowObjekty["kod"] = -(ds.Tables["objekty"].Rows.Count + 1);
                            // Peek needs an open object on the stack from NactiObjekty; the
                            // section itself is not pushed, so it leaves the object tree
                            // unchanged.
                            NewRowObjekty["k_predch"] = stStromObjektu.Peek();
                            NewRowObjekty["znacka_predch"] = stNazvyPredchObjektu.Peek();
                            NewRowObjekty["k_typ_uzlu"] = 14;

                            // Remembers this section as the parent of top-level items and clears
                            // the last item and the item level, so item data from an earlier
                            // section is not reused.
                            PosledniStavDil = Convert.ToInt32(NewRowObjekty["kod"]);
                            NazevPoslStDil = NewRowObjekty["znacka"].ToString().TrimEnd();
                            iPosledniPolozka = 0;
                            urovenpolozky = 0;
                            break;
                        case "NazevStavebnihoDilu":
                        case "nazev":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowObjekty["nazev"] = reader.Value.ToString().Trim();
                            }

                            // The section row reaches the table only here, after its name, whether
                            // or not the name element had content.
                            ds.Tables["objekty"].Rows.Add(NewRowObjekty);
                            break;
                        case "PolozkyRozpoctu":
                        case "polozky":
                            if (!reader.IsEmptyElement)
                            {
                                // Item nesting restarts at zero for every item list.
                                urovenpolozky = 0;
                                ds = NactiPolozkyRozpoctu(reader, ds);
                            }
                            break;
                    }
                }
            }
            return ds;
        }


        /// <summary>
        /// Reads a budget-items container and, by recursion, each nested item element.
        /// urovenpolozky tracks how deep the current item is: each item ID raises it and each
        /// finished nested item element lowers it. The ID of a top item therefore gives level 1,
        /// and the ID of an item nested inside it gives level 2.
        /// </summary>
        private DataSet NactiPolozkyRozpoctu(XmlTextReader reader, DataSet ds)
        {
            reader.Read();
            int m = reader.Depth;

            while (!(m > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "IDPolozky":
                        case "id_polozka":
                            {
                                urovenpolozky++;
                                NewRowObjekty = ds.Tables["objekty"].NewRow();
                                NewRowObjekty["kod"] = -(ds.Tables["objekty"].Rows.Count + 1);
                                NewRowObjekty["k_typ_uzlu"] = 15;

                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    NewRowObjekty["znacka"] = reader.Value.ToString().TrimEnd();
                                }

                                // An item at level 2 is attached to the last level-1 item. Any
                                // other level, normally 1, is attached to the current section and
                                // becomes the last item for the sub-items that follow.
                                if (urovenpolozky == 2)
                                {
                                    NewRowObjekty["k_predch"] = iPosledniPolozka;
                                    NewRowObjekty["znacka_predch"] = NazevPoslPolozky;
                                }
                                else
                                {
                                    NewRowObjekty["k_predch"] = PosledniStavDil;
                                    NewRowObjekty["znacka_predch"] = NazevPoslStDil;
                                    iPosledniPolozka = Convert.ToInt32(NewRowObjekty["kod"]);
                                    NazevPoslPolozky = NewRowObjekty["znacka"].ToString().TrimEnd();
                                }
                            }

                            break;
                        case "NazevPolozky":
                        case "nazev":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowObjekty["nazev"] = reader.Value.ToString().Trim();
                            }
                            else
                            {
                                NewRowObjekty["nazev"] = string.Empty;
                            }
                            // As with sections, the item row is added only when its name element
                            // is read; an empty name stores an empty string.
                            ds.Tables["objekty"].Rows.Add(NewRowObjekty);

                            break;
                        case "varianta":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Each '^' in the variant text becomes a space; the value is not
                                // trimmed.
                                NewRowObjekty["ID_Varianta"] = reader.Value.ToString().Replace('^', ' ');
                            }
                            else
                            {
                                NewRowObjekty["ID_Varianta"] = string.Empty;
                            }
                            break;
                        // Drawn quantities read here use NewRowObjekty, so they must follow the
                        // item's ID and variant.
                        case "cerpani_PR":
                            if (!reader.IsEmptyElement)
                                ds = NactiPolozkyZP(reader, ds);
                            break;
                        case "PolozkaRozpoctu":
                        case "polozka":
                            // The recursive call starts at this item element's children; after it
                            // returns, the level taken by that item's ID is given back.
                            ds = NactiPolozkyRozpoctu(reader, ds);
                            urovenpolozky--;
                            break;
                    }
                }
            }
            return ds;
        }



        /// <summary>
        /// Reads the drawn quantities of the current item. Each protocol ID creates a "z_polozky"
        /// row and links it to its protocol and to the item. The quantity, measurement and supplier
        /// elements that follow fill that row.
        /// </summary>
        private DataSet NactiPolozkyZP(XmlTextReader reader, DataSet ds)
        {
            reader.Read();
            int m = reader.Depth;

            while (!(m > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "ID_zp":
                        case "id_zp":
                            // The value is read without an empty-element check, so the protocol ID
                            // needs text content.
                            reader.Read();

                            NewRowPOloZP = ds.Tables["z_polozky"].NewRow();
                            // The temporary key comes from the row count of z_polozky,
                            // independently of the keys in objekty.
                            NewRowPOloZP["kod"] = -(ds.Tables["z_polozky"].Rows.Count + 1);
                            NewRowPOloZP["ID_ZP"] = reader.Value.ToString().Trim();

                            ds.Tables["z_polozky"].Rows.Add(NewRowPOloZP);

                            // Finds the protocol with this mark under the stage in ObjektNadZP.
                            // Single quotes are doubled as the DataTable.Select filter syntax
                            // requires, so a mark such as O'B is matched literally.
                            DataRow[] ZP = ds.Tables["z_zjist_prot"].Select("k_etapa = " + ObjektNadZP.ToString() + " and znacka = '" + NewRowPOloZP["ID_ZP"].ToString().Replace("'", "''") + "'");
                            // Only the first match is used, and at least one is needed: with no
                            // match, ZP[0] throws IndexOutOfRangeException.
                            NewRowPOloZP["k_zjist_protokol"] = ZP[0]["kod"];
                            NewRowPOloZP["ID_dodatek"] = ZP[0]["ID_dodatek"];
                            NewRowPOloZP["zapocitatelne"] = ZP[0]["zapocitatelne"];


                            // At level 1 the item data comes from the remembered last item, with
                            // the variant taken from NazevPosledniVarianty; otherwise it comes
                            // from the current object row and the variant read for it.
                            if (urovenpolozky == 1)
                            {
                                NewRowPOloZP["ID_Polozka"] = NazevPoslPolozky;
                                NewRowPOloZP["k_polozka"] = iPosledniPolozka;
                                NewRowPOloZP["ID_Varianta"] = NazevPosledniVarianty;
                            }
                            else
                            {
                                NewRowPOloZP["k_polozka"] = NewRowObjekty["kod"];
                                NewRowPOloZP["ID_Polozka"] = NewRowObjekty["znacka"];
                                NewRowPOloZP["ID_Varianta"] = NewRowObjekty["ID_Varianta"];
                            }
                            break;
                        case "typ_sazby":
                            reader.Read();
                            
                            // The rate type is stored on both the item row and the drawn-quantity
                            // row; Convert.ToInt32 throws FormatException on non-numeric text.
                            NewRowObjekty["typ_sazby"]=NewRowPOloZP["typ_sazby"] = Convert.ToInt32(reader.Value);
                            
                            break;
                        case "Mnozstvi":
                        case "mnozstvi":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // With Zaokrouhli set, the value is rounded by Znacky.Round5 to
                                // pocet_des_mnoz_pr_cerp_akt decimals. The other branch passes the
                                // raw text to VratJakoDecimalIDBnull and then Convert.ToDecimal,
                                // without Str2Decimal.
                                if (Zaokrouhli)
                                    NewRowPOloZP["mnozstvi"] = Znacky.Round5(modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value)), pocet_des_mnoz_pr_cerp_akt);
                                else
                                    NewRowPOloZP["mnozstvi"] = Convert.ToDecimal(modulAspe.GlobalObj.VratJakoDecimalIDBnull(reader.Value));
                            }
                            else
                            {
                                // An empty quantity element gives 0, not DBNull.
                                NewRowPOloZP["mnozstvi"] = 0;
                            }
                            break;
                        case "vymera":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // The measurement is kept as trimmed text, not converted to a
                                // number.
                                NewRowPOloZP["vymera"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "Provedeno":
                        case "provedeno":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Same rounding rule as the quantity, but the unrounded branch
                                // goes through Str2Decimal and skips Convert.ToDecimal.
                                if (Zaokrouhli)
                                    NewRowPOloZP["provedeno"] = Znacky.Round5(modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value)), pocet_des_mnoz_pr_cerp_akt);
                                else
                                    NewRowPOloZP["provedeno"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                            }
                            else
                            {
                                NewRowPOloZP["provedeno"] = 0;
                            }
                            break;
                        case "Dodavatele_cerpani":
                            // Supplier splits attach to NewRowPOloZP, so they must follow this
                            // record's protocol ID.
                            if (!reader.IsEmptyElement)
                                ds = NactiSubdodavkyZP(reader, ds);
                            break;
                    }
                }
            }
            return ds;
        }


        /// <summary>
        /// Reads the supplier splits of the current drawn-quantity row. Each id_pkv element starts
        /// a "z_polozky_subd" row. The supplier, quantity, done and unit-price elements then fill
        /// the row last started.
        /// </summary>
        private DataSet NactiSubdodavkyZP(XmlTextReader reader, DataSet ds)
        {
            reader.Read();
            int m = reader.Depth;

            while (!(m > reader.Depth))
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case "ID_Dodavatel":
                        case "id_dodavatel":
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                // Writes into the row started by the latest id_pkv, so within a
                                // split, id_pkv must come before the supplier ID.
                                NewRowPolZPSubd["ID_dodavatel"] = reader.Value.ToString().Trim();
                            }
                            break;
                        case "id_pkv":
                            NewRowPolZPSubd = ds.Tables["z_polozky_subd"].NewRow();
                            NewRowPolZPSubd["kod"] = -(ds.Tables["z_polozky_subd"].Rows.Count + 1);
                            // Links the split to the drawn-quantity row through that row's
                            // temporary key.
                            NewRowPolZPSubd["k_z_polozka"] = NewRowPOloZP["kod"];
                            
                            // The row is added before its fields are read; later assignments
                            // update the same row in the table.
                            ds.Tables["z_polozky_subd"].Rows.Add(NewRowPolZPSubd);
                            if (!reader.IsEmptyElement)
                            {
                                reader.Read();
                                NewRowPolZPSubd["ID_pkv"] = reader.Value.ToString().Trim();
                            }
                            break;

                        // A split's quantity and done amount follow the same rounding rule as the
                        // drawn-quantity row, and an empty element gives 0.
                        case "mnozstvi":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    if (Zaokrouhli)
                                        NewRowPolZPSubd["mnozstvi"] = Znacky.Round5(modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value)), pocet_des_mnoz_pr_cerp_akt);
                                    else
                                        NewRowPolZPSubd["mnozstvi"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                else
                                {
                                    NewRowPolZPSubd["mnozstvi"] = 0;
                                }
                            }
                            break;
                        case "provedeno":
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    reader.Read();
                                    if (Zaokrouhli)
                                        NewRowPolZPSubd["provedeno"] = Znacky.Round5(modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value)), pocet_des_mnoz_pr_cerp_akt);
                                    else
                                        NewRowPolZPSubd["provedeno"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                                }
                                else
                                {
                                    NewRowPolZPSubd["provedeno"] = 0;
                                }
                            }
                            break;
                            
                        case "jedn_cena":
                        case "jednotna_cena":
                            {
                                // The unit price is read without an empty-element check and is
                                // stored in column jc.
                                reader.Read();
                                NewRowPolZPSubd["jc"] = modulAspe.GlobalObj.VratJakoDecimalIDBnull(this.Str2Decimal(reader.Value));
                            }
                            break;
                    }
                }
            }
            return ds;
        }
    }
}

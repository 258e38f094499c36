/*
 * Loads the investor budget structure of an XML import into DataSets with an XmlTextReader.
 * NactiStrukturuPolozekSRINV recurses through nested structures: each id_psr adds an item row to
 * c_sr_pol, and sub-sections go to readers that add value breakdown and coefficient rows tied to
 * the current item. Every loop steps through _nactiDalsi, which stops when the reader gets back to
 * the depth of the element the loop started on. The readers share class fields (current rows,
 * znackaINV, typ_PSR, TELDAREL_Priprava), so values read earlier feed later steps. Each item is
 * linked to a c_sr_typy row, found or created by marking, TELDAREL preparation and PSR type.
 */
namespace AspeServer.Jadro
{
    using AspeServer;
    using AspeServer.Interface;
    using AspeShared;
    using AspeShared.Dodatky;
    using NLog;
    using System;
    using System.Data;
    using System.Linq;
    using System.Xml;

    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Each of the three event handler types passes only the sender, with no event data.
        /// </summary>
        public delegate void AfterTypCenyStavbyReadEventHandler(object sender);
        public delegate void AfterStavbaReadEventHandler(object sender);
        public delegate void BeforeStavbaReadEventHandler(object sender);

        // pomocna trida pro parsovani vykazu vymeru
        class VykazVymer
        {
            public string PoradoveCislo { get; set; }
            public string Typ { get; set; }
            public string Popis { get; set; }
            public string Vyraz { get; set; }
            public string Hodnota { get; set; }
        }
        
        //---------------------------------------

        /// <summary>
        /// metoda dohleda nebo zalozi typ investorskeho rozpoctu podle ZnackyINV, TELDAREL pripravy a typu PSR
        /// a priradi ho aktualni polozce
        /// </summary>
        /// <param name="xRead"></param>
        /// <param name="nazevPolozky"></param>
        /// <param name="cislo_polozky"></param>
        /// <param name="inv_ps"></param>
        /// <param name="inv_so"></param>
        /// <param name="teldarel_priprava"></param>
        private void DohledaniZnackyNeniTELDAREL_Priprava(XmlTextReader xRead, string nazevPolozky, string cislo_polozky, object inv_ps, object inv_so, object teldarel_priprava, string znacka_sr_typy)
        {
            // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
            string where = string.Empty;

            // Builds a DataTable.Select filter. Quotes in the marking are doubled, so a marking
            // O'K becomes znacka='O''K'. A DBNull marking matches rows whose znacka is null, while
            // an empty string matches znacka=''.
            if (znackaINV == System.DBNull.Value)
            {
                where = "znacka is null";
            }
            else
            {
                where = "znacka='" + znackaINV.ToString().Trim().Replace("'", "''") + "'";
            }

            where += " and teldarel_priprava = " + teldarel_priprava;

            // typ_PSR is added without quotes, so marking A1, preparation 0 and type 2 give the
            // filter znacka='A1' and teldarel_priprava = 0 and typ_psr = 2.
            if (typ_PSR == System.DBNull.Value)
            {
                where += " and typ_psr is null ";
            }
            else
            {
                where += " and typ_psr = " + typ_PSR.ToString().Trim();
            }

            // The match is by marking, TELDAREL preparation and type only, so the first matching type
            // is reused and any later item with the same triple shares it.
            DataRow[] drs = srInv_ds.Tables["c_sr_typy"].Select(where);

            if (drs.Length > 0)
            {
                dr_c_sr_typy_Inv = drs[0];
            }
            else
            {
                // The new row is added to the table before its columns are set. kod_c_sr_typy is
                // decremented before use, so if it holds -2 the new type gets -3.
                dr_c_sr_typy_Inv = srInv_ds.Tables["c_sr_typy"].NewRow();
                srInv_ds.Tables["c_sr_typy"].Rows.Add(dr_c_sr_typy_Inv);

                kod_c_sr_typy--;
                dr_c_sr_typy_Inv["kod"] = kod_c_sr_typy;
                dr_c_sr_typy_Inv["znacka"] = znackaINV;
               
                // nazevPolozky, cislo_polozky, inv_ps and inv_so come from the caller's locals,
                // which are not reset when a new id_psr starts. An item without one of these
                // elements takes the value last read at its level.
                dr_c_sr_typy_Inv["nazev"] = nazevPolozky;
                dr_c_sr_typy_Inv["cislo"] = cislo_polozky;              
             
                dr_c_sr_typy_Inv["k_ikona"] = 1;

                dr_c_sr_typy_Inv["pouzivat"] = true;

                dr_c_sr_typy_Inv["typ_psr"] = typ_PSR;
                dr_c_sr_typy_Inv["typ_psr_inv"] = 0;
                dr_c_sr_typy_Inv["teldarel_priprava"] = teldarel_priprava; // pridani TELDAREL pripravy

                // Only a value equal to the string 1 sets the flag. The text is stored untrimmed,
                // so ' 1', 'true' or the starting empty string all give false.
                if (object.Equals(inv_so, "1"))
                    dr_c_sr_typy_Inv["inv_so"] = true;
                else
                    dr_c_sr_typy_Inv["inv_so"] = false;

                if (object.Equals(inv_ps, "1"))
                    dr_c_sr_typy_Inv["inv_ps"] = true;
                else
                    dr_c_sr_typy_Inv["inv_ps"] = false;
            }

            // Links the current item to the found or new type. dr_c_sr_koef_Inv is cleared, so a
            // koef read before the next znacka has no coefficient row to write into.
            dr_c_sr_pol_Inv["k_typ_sr"] = dr_c_sr_typy_Inv["kod"];
            dr_c_sr_koef_Inv = null;
        }



        /// <summary>
        /// Reads one level of the item structure, from the element the reader is on to its end tag,
        /// and returns null, or DBNull.Value when threadBezi turns false. k_predch is the kod of
        /// the parent item and is stored in each item read at this level. Nested levels are read by
        /// calling itself with the current item's kod.
        /// </summary>
        private object NactiStrukturuPolozekSRINV(System.Xml.XmlTextReader xRead, object k_predch)
        {
            // startLevel is the depth _nactiDalsi watches for, so the loop ends at this element's
            // end tag.
            int startLevel = xRead.Depth;
            object ret = null;
            string nazevPolozky = string.Empty;
            string cislo_polozky = string.Empty;

            // inv_ps and inv_so start as empty strings, which count as false, and
            // teldarel_priprava starts at 0.
            object inv_ps = string.Empty, inv_so = string.Empty, teldarel_priprava = 0;

            string znacka_sr_typy = string.Empty;

            while (_nactiDalsi(xRead, startLevel))
            {
                // When threadBezi is false the method returns at once and skips the type lookup
                // after the loop. The recursive call in the structure case discards this value.
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                switch (xRead.Name)
                {
                    // rekurze do podpolozek
                    case "STRUKTURA_PSR_investor":
                        // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                        if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                        {
                            // The guarded lookup runs only while no teldarel_priprava element has
                            // been read and the current item still has no type. This gives the
                            // item a type before its children are read.
                            DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                        }

                        // Nested items take this item's kod as k_predch. On return,
                        // dr_c_sr_pol_Inv holds the last item read inside, not this one, so later
                        // fields at this level write into that row.
                        NactiStrukturuPolozekSRINV(xRead, dr_c_sr_pol_Inv["kod"]);
                        break;

                    // datove hodnoty
                    case "id_psr":

                        // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                        if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                        {
                            // Runs for the previous item at this level, finishing its type before
                            // the row for the new item replaces dr_c_sr_pol_Inv.
                            DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                        }

                        dr_c_sr_pol_Inv = srInv_ds.Tables["c_sr_pol"].NewRow();

                        if (!xRead.IsEmptyElement)
                        {
                            // znackaINV is read after the check above, so
                            // DohledaniZnackyNeniTELDAREL_Priprava still uses the marking of the
                            // previous item.
                            znackaINV = xRead.ReadString().Trim();
                        }
                        else
                        {
                            znackaINV = string.Empty;
                        }

                        srInv_ds.Tables["c_sr_pol"].Rows.Add(dr_c_sr_pol_Inv);

                        // The key is minus the table's row count after the add, so the fifth row
                        // gets -5. Keys stay distinct only while rows are only added.
                        dr_c_sr_pol_Inv["kod"] = 0 - srInv_ds.Tables["c_sr_pol"].Rows.Count;
                        // Stays 1 unless a nepocitat_skutecnost element says otherwise. k_sr is
                        // fixed at -1.
                        dr_c_sr_pol_Inv["nepocitat_skutecnost"] = 1;

                        dr_c_sr_pol_Inv["k_predch"] = k_predch;
                        dr_c_sr_pol_Inv["k_sr"] = -1;

                        break;

                    // 2015-P
                    case "teldarel_priprava":

                        // pokud ma hodnotu 1 pocita se s pripravou dani
                        TELDAREL_Priprava = true;

                        // TELDAREL_Priprava becomes true whatever the value is, and these methods
                        // never reset it. From here on the guarded lookups are skipped for every
                        // later item.
                        if (!xRead.IsEmptyElement)
                        {
                            object vstupTeldarelPriprava = xRead.ReadString().Trim();

                            try
                            {
                                // Text that Convert.ToInt32 rejects, such as 'x', falls back to 0.
                                // '1' gives 1.
                                teldarel_priprava = Convert.ToInt32(vstupTeldarelPriprava);
                            }
                            catch
                            {
                                teldarel_priprava = 0;
                            }
                        }
                        else
                        {
                            teldarel_priprava = 0;
                        }

                        string where = string.Empty;

                        if (znackaINV == System.DBNull.Value)
                        {
                            where = "znacka is null";
                        }
                        else
                        {
                            where = "znacka='" + znackaINV.ToString().Trim().Replace("'", "''") + "'";
                        }

                        where += " and teldarel_priprava = " + teldarel_priprava;

                        // This is the same type lookup as in DohledaniZnackyNeniTELDAREL_Priprava, done
                        // as soon as the element is read; it uses nazev, cislo and the flags only
                        // if they come before it in the XML.
                        if (typ_PSR == System.DBNull.Value)
                        {
                            where += " and typ_psr is null ";
                        }
                        else
                        {
                            where = where + " and typ_psr = " + typ_PSR.ToString().Trim();
                        }

                        // Only the first matching row is taken. The match ignores nazev, cislo and
                        // the inv flags, so two items that differ only in those share one type.
                        DataRow[] drsx = srInv_ds.Tables["c_sr_typy"].Select(where);

                        if (drsx.Length > 0)
                        {
                            dr_c_sr_typy_Inv = drsx[0];
                        }
                        else
                        {

                            dr_c_sr_typy_Inv = srInv_ds.Tables["c_sr_typy"].NewRow();
                            srInv_ds.Tables["c_sr_typy"].Rows.Add(dr_c_sr_typy_Inv);

                            kod_c_sr_typy--;
                            dr_c_sr_typy_Inv["kod"] = kod_c_sr_typy;
                            dr_c_sr_typy_Inv["znacka"] = znackaINV;
                                                  
                            dr_c_sr_typy_Inv["nazev"] = nazevPolozky;
                            dr_c_sr_typy_Inv["cislo"] = cislo_polozky;                              
                 
                            dr_c_sr_typy_Inv["k_ikona"] = 1;

                            dr_c_sr_typy_Inv["pouzivat"] = true;

                            dr_c_sr_typy_Inv["typ_psr"] = typ_PSR;
                            dr_c_sr_typy_Inv["typ_psr_inv"] = 0;
                            dr_c_sr_typy_Inv["teldarel_priprava"] = teldarel_priprava; // pridani TELDAREL pripravy

                            
                            if (object.Equals(inv_so, "1"))
                                dr_c_sr_typy_Inv["inv_so"] = true;
                            else
                                dr_c_sr_typy_Inv["inv_so"] = false;

                            if (object.Equals(inv_ps, "1"))
                                dr_c_sr_typy_Inv["inv_ps"] = true;
                            else
                                dr_c_sr_typy_Inv["inv_ps"] = false;
                        }

                        // Unlike the guarded path, this assignment runs even when the item already
                        // has a type, and replaces it.
                        dr_c_sr_pol_Inv["k_typ_sr"] = dr_c_sr_typy_Inv["kod"];

                        break;

                    case "nazev":
                        if (!xRead.IsEmptyElement)
                            nazevPolozky = xRead.ReadString().Trim();
                        else
                            nazevPolozky = string.Empty;

                        break;

                    //ALDEMEX-14268 Import nabídky: kódy a čísla pol. švsz 
                    case "typ_vypoctu":

                        if (xRead.IsEmptyElement) { continue; }

                        // Non-numeric text makes Convert.ToInt32 throw FormatException, which
                        // propagates out of this method.
                        dr_c_sr_pol_Inv["typ_vypoctu"] = Convert.ToInt32(xRead.ReadString().Trim());
                        break;

                    //ALDEMEX-14268 Import nabídky: kódy a čísla pol. švsz 
                    case "setrid":

                        if (xRead.IsEmptyElement) { continue; }

                        dr_c_sr_pol_Inv["setrid"] = Convert.ToInt32(xRead.ReadString().Trim());
                        break;



                    case "typ_psr":

                        // typ_PSR is a shared field, not a local. It keeps its value into later
                        // items and nested levels until another typ_psr element is read. DBNull
                        // makes lookups filter on typ_psr is null.
                        if (!xRead.IsEmptyElement)
                            typ_PSR = xRead.ReadString().Trim();
                        else
                            typ_PSR = DBNull.Value;

                        break;

                    case "cislo":

                        // cislo is stored untrimmed, unlike nazev, so surrounding spaces carry
                        // into a new type's cislo.
                        if (!xRead.IsEmptyElement)
                            cislo_polozky = xRead.ReadString();
                        else
                            cislo_polozky = string.Empty;

                        break;

                    case "inv_ps":
                        if (!xRead.IsEmptyElement)
                            inv_ps = xRead.ReadString();
                        else
                            inv_ps = 0;

                        break;

                    case "inv_so":
                        if (!xRead.IsEmptyElement)
                            inv_so = xRead.ReadString();
                        else
                            inv_so = 0;

                        break;

                    case "vzorec":
                        if (!xRead.IsEmptyElement)
                            dr_c_sr_pol_Inv["vzorec"] = xRead.ReadString().Trim();
                        else
                            dr_c_sr_pol_Inv["vzorec"] = string.Empty;
                        break;

                    case "nepocitat_skutecnost":

                        // The recognised spellings map to 0 or 1. Any other text, for example
                        // 'yes', gives 0.
                        if (!xRead.IsEmptyElement)
                            switch (xRead.ReadString().Trim())
                            {
                                case "0":
                                case "False":
                                case "false":
                                case "FALSE":
                                    dr_c_sr_pol_Inv["nepocitat_skutecnost"] = 0;
                                    break;
                                case "1":
                                case "True":
                                case "true":
                                case "TRUE":
                                    dr_c_sr_pol_Inv["nepocitat_skutecnost"] = 1;
                                    break;

                                default:
                                    dr_c_sr_pol_Inv["nepocitat_skutecnost"] = 0;
                                    break;
                            }
                        
                        break;

                    case "RozpisHodnotPSR":
                       
                        // The value breakdown is attached to the current item, so the guarded
                        // lookup first gives the item a type, which the breakdown reader's
                        // k_typ_sr filter uses.
                        if (xRead.IsEmptyElement)
                            continue;

                        // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                        if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                        {
                            DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                        }

                        NactemeHodnotuRozpisuInv(xRead);
                        break;

                    case "RozpisHodnotPSRObjekty":

                        if (xRead.IsEmptyElement)
                            continue;

                        // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                        if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                        {
                            DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                        }

                        NactiHodnotuRozpisuEta(xRead);
                        break;

                    case "Koeficienty_PSR":
                    case "Koeficienty":

                        if (xRead.IsEmptyElement)
                            continue;

                        // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                        if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                        {
                            DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                        }

                        NactiKoeficienty(xRead);
                        break;

                    case "Koeficienty_PSR_eta":

                        if (!xRead.IsEmptyElement)
                        {
                            // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
                            if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
                            {
                                DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
                            }

                            NactiKoeficienty_eta(xRead);
                        }
                        break;

                }
            }

            // 2016-F Zmena logiky negenerovani investorskeho rozpoctu, B1F-4
            if (TELDAREL_Priprava == false && dr_c_sr_pol_Inv != null && dr_c_sr_pol_Inv["k_typ_sr"] == System.DBNull.Value)
            {
                DohledaniZnackyNeniTELDAREL_Priprava(xRead, nazevPolozky, cislo_polozky, inv_ps, inv_so, teldarel_priprava, znacka_sr_typy);
            }

            // ret is never assigned, so a completed read returns null.
            return ret;
        }

        /// <summary>
        /// Reads one RozpisHodnotPSR section into r_sr_hodnoty_rozpis of A8_ds, one row per
        /// id_partnera, for the current item. With preRead set it returns before reading, which
        /// leaves the reader on the section's start element for the caller's loop to walk through.
        /// </summary>
        private object NactemeHodnotuRozpisuInv(System.Xml.XmlTextReader xRead)
        {
            int startLevel = xRead.Depth;
            object ret = null;

            if (preRead)
            {
                return null;
            }

            string id_partner = string.Empty;

            while (_nactiDalsi(xRead, startLevel))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }

                switch (xRead.Name)
                {
                    case "id_partnera":

                        // Each id_partnera opens a new row and the following rok and oc values
                        // fill it, so those values need an id_partnera ahead of them.
                        dr_r_sr_hodnota_rozpis = A8_ds.Tables["r_sr_hodnoty_rozpis"].NewRow();
                        A8_ds.Tables["r_sr_hodnoty_rozpis"].Rows.Add(dr_r_sr_hodnota_rozpis);

                        dr_r_sr_hodnota_rozpis["kod"] = 0 - A8_ds.Tables["r_sr_hodnoty_rozpis"].Rows.Count;
                        dr_r_sr_hodnota_rozpis["kod_novy"] = dr_r_sr_hodnota_rozpis["kod"];
                        dr_r_sr_hodnota_rozpis["nepocitat_skutecnost"] = dr_c_sr_pol_Inv["nepocitat_skutecnost"];
                        dr_r_sr_hodnota_rozpis["k_varianta"] = -1;

                        // k_typ_sr is kept only if some item of the same type has typ_vypoctu 1
                        // and the same nepocitat_skutecnost. For an item of type -3 with flag 1
                        // the filter reads nepocitat_skutecnost=1 and  typ_vypoctu = 1 and
                        // k_typ_sr = -3, and a match copies -3. With no match the column stays
                        // unset.
                        string filter = "nepocitat_skutecnost=" + dr_c_sr_pol_Inv["nepocitat_skutecnost"] + " and  typ_vypoctu = 1 and k_typ_sr = " + dr_c_sr_pol_Inv["k_typ_sr"];
                        DataRow[] drsi = srInv_ds.Tables["c_sr_pol"].Select(filter);

                        if (drsi.Length > 0)
                            dr_r_sr_hodnota_rozpis["k_typ_sr"] = drsi[0]["k_typ_sr"];

                        // k_psr is the current item's negative kod, which links the breakdown row
                        // to its item.
                        dr_r_sr_hodnota_rozpis["k_psr"] = Convert.ToInt32(dr_c_sr_pol_Inv["kod"]);

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["klic_partnera"] = xRead.ReadString().Trim();

                        break;

                    case "rok":
                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["rok"] = xRead.ReadString().Trim();

                        break;

                    case "oc":

                        // Str2Decimal gets the untrimmed text. An empty string yields
                        // DBNull.Value.
                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["oc"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "oc_skutecnost":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["oc_skutecnost"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "oc_mena_skutecnost":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["oc_mena_skutecnost"] = Str2Decimal(xRead.ReadString());

                        break;


                    case "oc_mena":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis["oc_mena"] = Str2Decimal(xRead.ReadString());

                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Works like NactemeHodnotuRozpisuInv for a RozpisHodnotPSRObjekty section and writes to
        /// r_sr_hodnoty_rozpis_eta, without k_varianta. It also accepts an objekt child whose key
        /// goes to klic_etapy.
        /// </summary>
        private object NactiHodnotuRozpisuEta(System.Xml.XmlTextReader xRead)
        {
            if (preRead)
            {
                return null;
            }

            int startLevel = xRead.Depth;
            object ret = null;

            string klic_etapy = string.Empty;

            while (_nactiDalsi(xRead, startLevel))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }

                switch (xRead.Name)
                {
                    case "id_partnera":

                        dr_r_sr_hodnota_rozpis_eta = A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].NewRow();
                        A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Rows.Add(dr_r_sr_hodnota_rozpis_eta);

                        dr_r_sr_hodnota_rozpis_eta["kod"] = 0 - A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Rows.Count;
                        dr_r_sr_hodnota_rozpis_eta["kod_novy"] = dr_r_sr_hodnota_rozpis_eta["kod"];
                        dr_r_sr_hodnota_rozpis_eta["nepocitat_skutecnost"] = dr_c_sr_pol_Inv["nepocitat_skutecnost"];


                        string filter = "nepocitat_skutecnost=" + dr_c_sr_pol_Inv["nepocitat_skutecnost"] + " and  typ_vypoctu = 1 and k_typ_sr = " + dr_c_sr_pol_Inv["k_typ_sr"];
                        DataRow[] drsi = srInv_ds.Tables["c_sr_pol"].Select(filter);

                        if (drsi.Length > 0)
                            dr_r_sr_hodnota_rozpis_eta["k_typ_sr"] = drsi[0]["k_typ_sr"];

                        dr_r_sr_hodnota_rozpis_eta["k_psr"] = Convert.ToInt32(dr_c_sr_pol_Inv["kod"]);



                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis_eta["klic_partnera"] = xRead.ReadString().Trim();
                        break;

                    case "rok":

                        if (!xRead.IsEmptyElement)
                        {
                            string rok = xRead.ReadString().Trim();
                            dr_r_sr_hodnota_rozpis_eta["rok"] = rok;
                        }

                        break;

                    case "oc":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis_eta["oc"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "oc_skutecnost":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis_eta["oc_skutecnost"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "oc_mena_skutecnost":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis_eta["oc_mena_skutecnost"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "oc_mena":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_hodnota_rozpis_eta["oc_mena"] = Str2Decimal(xRead.ReadString());

                        break;

                    case "objekt":
                        // NactiObjektyAVratKlic reads the objekt subtree, and the key it returns
                        // is stored on the current row.
                        klic_etapy = NactiObjektyAVratKlic(xRead);
                        dr_r_sr_hodnota_rozpis_eta["klic_etapy"] = klic_etapy;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the current item's coefficients into c_sr_koef of srInv_ds. Each znacka opens a
        /// row keyed minus the row count and linked by k_psr to the item's kod, and a following
        /// koef sets that row's value.
        /// </summary>
        private object NactiKoeficienty(System.Xml.XmlTextReader xRead)
        {
            int startLevel = xRead.Depth;
            object ret = null;

            string znacka = string.Empty;

            while (_nactiDalsi(xRead, startLevel))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }

                switch (xRead.Name)
                {
                    case "znacka":

                        object znackaKoeficientPSR = string.Empty;

                        if (!xRead.IsEmptyElement)
                            znackaKoeficientPSR = xRead.ReadString().Trim();

                        dr_c_sr_koef_Inv = srInv_ds.Tables["c_sr_koef"].NewRow();
                        srInv_ds.Tables["c_sr_koef"].Rows.Add(dr_c_sr_koef_Inv);

                        dr_c_sr_koef_Inv["znacka"] = znackaKoeficientPSR;
                        dr_c_sr_koef_Inv["kod"] = 0 - srInv_ds.Tables["c_sr_koef"].Rows.Count;
                        dr_c_sr_koef_Inv["k_psr"] = Convert.ToInt32(dr_c_sr_pol_Inv["kod"]);
                        break;

                    case "koef":

                        if (!xRead.IsEmptyElement)
                            dr_c_sr_koef_Inv["koef"] = Str2Decimal(xRead.ReadString());

                        break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Reads stage coefficients into r_sr_koef_inv of A8_ds, one row per znacka, with typ_vety
        /// 1 and an optional objekt key in klic_etapy.
        /// </summary>
        private object NactiKoeficienty_eta(System.Xml.XmlTextReader xRead)
        {
            int startLevel = xRead.Depth;
            object ret = null;

            string klic_etapy = string.Empty;

            while (_nactiDalsi(xRead, startLevel))
            {
                if (!threadBezi)
                {
                    return DBNull.Value;
                }

                switch (xRead.Name)
                {
                    case "znacka":

                        object znackaEta = string.Empty;
                        if (!xRead.IsEmptyElement)
                            znackaEta = xRead.ReadString().Trim();

                        dr_r_sr_koef_inv = A8_ds.Tables["r_sr_koef_inv"].NewRow();
                        A8_ds.Tables["r_sr_koef_inv"].Rows.Add(dr_r_sr_koef_inv);

                        dr_r_sr_koef_inv["znacka"] = znackaEta;
                        dr_r_sr_koef_inv["kod"] = 0 - A8_ds.Tables["r_sr_koef_inv"].Rows.Count;
                        // kod and kod_novy get the same value: minus the row count after the add.
                        dr_r_sr_koef_inv["kod_novy"] = 0 - A8_ds.Tables["r_sr_koef_inv"].Rows.Count;

                        dr_r_sr_koef_inv["typ_vety"] = 1;

                        // Unlike NactiKoeficienty, k_psr gets the item's type key k_typ_sr rather
                        // than its kod. Convert.ToInt32 throws if the item has no type yet,
                        // because DBNull cannot be converted.
                        dr_r_sr_koef_inv["k_psr"] = Convert.ToInt32(dr_c_sr_pol_Inv["k_typ_sr"]);

                        break;

                    case "koef":

                        if (!xRead.IsEmptyElement)
                            dr_r_sr_koef_inv["koef"] = Str2Decimal(xRead.ReadString());
                        break;

                    case "objekt":
                        klic_etapy = NactiObjektyAVratKlic(xRead);
                        dr_r_sr_koef_inv["klic_etapy"] = klic_etapy;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Moves the reader to the next non-empty start element below depth hloubka and returns
        /// true. It returns false at the end of input, or when it reaches a node at depth hloubka,
        /// which is the end tag of the element the caller's loop started on.
        /// </summary>
        bool _nactiDalsi(System.Xml.XmlTextReader xRead, int hloubka)
        {
            // When isSkip is set, the flag is cleared and the reader is not advanced first, so the
            // node it is already on is examined again.
            if (isSkip)
            {
                isSkip = false;
            }
            else
            {
                // IsStartElement first moves past whitespace and comments. If the reader is still
                // on a start element, one Read steps off it.
                if (xRead.IsStartElement())
                {
                    xRead.Read();
                }
            }

            // Empty elements are passed over like end tags and text, so callers stop only on
            // non-empty start elements. For example, after ReadString leaves the reader on the end
            // tag of rok, that tag is one level deeper than hloubka and is read past.
            while (!xRead.EOF && (xRead.IsEmptyElement || !xRead.IsStartElement()))
            {
                if (xRead.Depth == hloubka)
                {
                    return false;
                }
                else
                {
                    xRead.Read();
                }
            }

            return xRead.EOF ? false : true;
        }

        /// <summary>
        /// Turns null into DBNull.Value so that the value can be stored in a DataRow column.
        /// </summary>
        private object _nullSafe(object obj1)
        {
            if (obj1 == null)
                return System.DBNull.Value;
            else
                return obj1;
        }

        private object Str2Decimal(string strDecimal)
        {
            // Dots become commas before parsing with CI.NumberFormat, so '12.5' is parsed as
            // '12,5'. An empty string gives DBNull.Value.
            strDecimal = strDecimal.Replace(".", ",");
            if (strDecimal.Length > 0)
            {
                return decimal.Parse(strDecimal, CI.NumberFormat);
            }
            else
            {
                return System.DBNull.Value;
            }
        }

        private object Str2Decimal(string strDecimal, int Zaokr)
        {
            strDecimal = strDecimal.Replace(".", ",");
            if (strDecimal.Length > 0)
            {
                // Does the same conversion, then passes the parsed value and Zaokr to
                // Znacky.Round5.
                return Znacky.Round5(decimal.Parse(strDecimal, CI.NumberFormat), Zaokr);
            }
            else
            {
                return System.DBNull.Value;
            }
        }

        private object Str2DateTime(string strDateTime)
        {
            // The placeholder object is always replaced in the non-empty path: text that throws
            // FormatException becomes DBNull.Value, and so does empty input.
            object ret = new object();
            if (strDateTime.Length > 0)
            {
                try
                {
                    ret = DateTime.Parse(strDateTime, CI.DateTimeFormat);
                }
                catch (FormatException)
                {
                    ret = System.DBNull.Value;
                }
            }
            else
            {
                return System.DBNull.Value;
            }

            return ret;
        }
    }
}

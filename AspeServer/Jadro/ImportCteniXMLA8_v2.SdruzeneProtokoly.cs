/*
 * Reads parts of an XML import file through an XmlTextReader and turns them into rows of the
 * DataSet A8_ds: protocol (ZP) rows of a joint venture, tree links, joint venture members and
 * investor bank accounts. Each reader method records the reader's depth at entry and loops with
 * _nactiDalsi until that element ends, dispatching on the element name. The first element of each
 * record creates a new row and adds it to its table, and later elements write into that row. New
 * rows get negative temporary keys, which stay apart from positive database keys and let other
 * imported rows point to them before the real keys are known. Partner and unit identifiers are
 * resolved through the lookup tables in sls, and invoice links of protocols are gathered in the
 * shared htFA table.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Data;
using System.Xml;
using System.Collections;
using AspeShared;
using AspeSdilene;

namespace AspeServer.Jadro
{
	#region Nacitani souboru BIN_A8v2.xml

	public partial class ImportCteniXMLA8_v2 
	{
        /// <summary>
        /// Importuje data zapocitatelnych a nezapocitatelnych ZP
        /// </summary>
        /// <param name="xRead">XMLReader, ve kterem je nactena cast souboru XML prislusejici importu ZP</param>
        /// <returns>objekt nebo DBNull.Value</returns>
        private Object _importZPSdruzeni(XmlTextReader xRead, int k_ref)
        {
            #region
            // drZP holds the protocol currently being filled; every element except ID_ZP writes
            // into it, so each protocol block must start with its ID_ZP element.
            DataRow drZP = null;
            // A fresh object returned at the end tells the caller the read finished, while
            // DBNull.Value means it was stopped.
            Object v = new Object();
            String s = string.Empty;
            // The depth at entry is passed to _nactiDalsi on every step, which decides when the
            // loop ends.
            int n = xRead.Depth;
            // lzPlatit is never set to true here, so teldarel_schvaleno, datum_schvaleno,
            // datum_neschvaleno and komentar always end up as DBNull.Value.
            Boolean lzPlatit = false;

            while (_nactiDalsi(xRead, n))
            {
                // When threadBezi turns false the method returns DBNull.Value at once; rows
                // already added to the tables stay there.
                if (!threadBezi)
                {
                    return DBNull.Value;
                }
                String nazev = xRead.Name;
                switch (nazev)
                {
                case "ID_ZP":
                case "id_ZP":
                    // Each ID_ZP (either spelling) starts a new protocol row with defaults:
                    // counted as creditable, not cancelled, linked to the stage k_ref.
                    drZP = A8_ds.Tables["z_zjist_prot_sdruzeni"].NewRow();
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        drZP["znacka"] = s.Trim();
                    }
                    else
                    {
                        drZP["znacka"] = string.Empty;
                    }
                    // The key is taken from the row count before the Add below, so with two rows
                    // already present the new protocol gets kod -3, and kod_novy gets the same
                    // value.
                    drZP["kod"] = 0 - (A8_ds.Tables["z_zjist_prot_sdruzeni"].Rows.Count + 1);
                    drZP["kod_novy"] = 0 - (A8_ds.Tables["z_zjist_prot_sdruzeni"].Rows.Count + 1);
                    drZP["zapocitatelne"] = true;
                    drZP["storno"] = false;
                    drZP["k_etapa"] = k_ref;
                    // The row is added before prenes_DPH and typ_teldarel_faze_ZP are set, so those two
                    // values are written on a row already in the table.
                    A8_ds.Tables["z_zjist_prot_sdruzeni"].Rows.Add(drZP);
                    drZP["prenes_DPH"] = 0;
                    // With TELDAREL_EU_fondy set, the phase defaults to 2; a later faze_ZP element
                    // can replace it.
                    if(TELDAREL_EU_fondy)
                    {
                        drZP["typ_teldarel_faze_ZP"] = 2;
                    }
                    
                    break;

                case "SeznamZP":
                    // Links listed under SeznamZP are read against the negative kod of the current
                    // protocol, so they need an ID_ZP before them.
                    NactiVazbyZP(xRead, Convert.ToInt32(drZP["kod"]), k_ref);
                    break;

                case "zapocitatelne":
                    if (drZP.Table.Columns.Contains("zapocitatelne") && !xRead.IsEmptyElement)
                    {
                        String Z = (xRead.ReadString());
                        // The value is used only when ImportovatZapocitatelne is on: "1" gives
                        // true and any other non-empty text gives false. An empty element keeps
                        // the default true set when the row was created.
                        if (ImportovatZapocitatelne && Z != "")
                        {
                            if (Z == "1")
                            {
                                drZP["zapocitatelne"] = true;
                            }
                            else
                            {
                                drZP["zapocitatelne"] = false;
                            }
                        }
                    }
                    break;

                case "id_faktura":
                    if (!xRead.IsEmptyElement)
                    {
                        // The invoice link is recorded only if the option vazba_ZP_FA in the first
                        // row of VolbyImportu is true.
                        if (Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["vazba_ZP_FA"]))
                        {
                            String Id_faktura = (xRead.ReadString()).TrimEnd();
                            // htFA maps an invoice id, with trailing spaces removed, to the list
                            // of protocol keys that point to it. Several protocols can share one
                            // invoice, so a known id gets one more key in its list.
                            if (htFA.ContainsKey(Id_faktura))
                            {
                                ArrayList al = (ArrayList)htFA[Id_faktura];
                                al.Add(drZP["kod"]);
                                htFA[Id_faktura] = al;
                            }
                            else
                            {
                                ArrayList alFA = new ArrayList();
                                alFA.Add(drZP["kod"]);
                                htFA.Add(Id_faktura, alFA);
                            }
                        }
                    }
                    break;

                case "storno":
                    if (drZP.Table.Columns.Contains("storno") && !xRead.IsEmptyElement)
                    {
                        String Z = (xRead.ReadString());
                        // Same rule as zapocitatelne, with no import option: "1" means cancelled,
                        // any other non-empty text means not cancelled, and empty keeps false.
                        if (Z != "")
                        {
                            if (Z == "1")
                            {
                                drZP["storno"] = true;
                            }
                            else
                            {
                                drZP["storno"] = false;
                            }
                        }
                    }
                    break;
                
                case "id_investor":
                    s = (xRead.ReadString());
                    // The trimmed partner id is looked up in sls.sl_partneri, and the result goes
                    // through _nullSafe before it is stored.
                    drZP["k_investor"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                    break;

                case "id_dodavatel":
                    s = (xRead.ReadString());
                    drZP["k_dodavatel"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                    break;

                case "id_ing_st":
                    s = (xRead.ReadString());
                    // An empty engineer id leaves k_ing_st as it is.
                    if (s.Length > 0)
                    {
                        drZP["k_ing_st"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                    }
                    break;

                case "id_dodatek":
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        drZP["ID_dodatek"] = s;
                    }
                    break;

                case "objekt": // id_dodatek ze Sinu 
                    // The objekt subtree is read by NactiDodatek, which sets cesta_dodatek from
                    // it.
                    NactiDodatek(xRead, drZP);
                    break;

                case "nazev":
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        drZP["nazev_dodatek"] = s;
                    }
                    else
                    {
                        drZP["nazev_dodatek"] = string.Empty;
                    }
                    break;

                case "faze_ZP":
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        // Only phases 1 to 4 are kept; empty text, text that is not a number
                        // (parsed as 0) and numbers out of range all give 2. For example "3" stays
                        // 3, while "7" and "abc" both become 2.
                        var faze_zp_teldarel = 2;
                        if (s == string.Empty)
                            drZP["typ_teldarel_faze_ZP"] = 2;
                        else
                        {
                            try
                            {
                                faze_zp_teldarel = System.Convert.ToInt32(s);
                            }
                            catch
                            {
                                faze_zp_teldarel = 0;
                            }
                            finally
                            {
                                if ( faze_zp_teldarel > 0 && faze_zp_teldarel < 5)
                                    drZP["typ_teldarel_faze_ZP"] = faze_zp_teldarel;
                                else
                                    drZP["typ_teldarel_faze_ZP"] = 2;
                            }
                        }
                    }
                    else
                        drZP["typ_teldarel_faze_ZP"] = 2;
                    break;

                case "mesic_dan_obdobi":
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        drZP["mesic_dan_obdobi"] = s;
                    }
                    break;

                case "rok_dan_obdobi":
                    if (!xRead.IsEmptyElement)
                    {
                        s = xRead.ReadString();
                        drZP["rok_dan_obdobi"] = s;
                    }
                    break;

                case "id_provadi":
                    s = xRead.ReadString();
                    // Unlike the partner lookups, the unit id is used in sls.sl_utvary without
                    // trimming.
                    drZP["k_provadi"] = _nullSafe(sls.sl_utvary[s]);
                    break;

                case "valorizace_procento":
                    s = xRead.ReadString();
                    try
                    {
                        // Text that Str2Decimal cannot convert stores 0; the same fallback is used
                        // for the other percentage and amount fields below.
                        drZP["valorizace_p"] = Str2Decimal(s);
                    }
                    catch
                    {
                        drZP["valorizace_p"] = 0;
                    }
                    break;

                case "pozastavka_procento":
                    s = xRead.ReadString();
                    try
                    {
                        drZP["pozastavka_p"] = Str2Decimal(s);
                    }
                    catch
                    {
                        drZP["pozastavka_p"] = 0;
                    }
                    break;               

                case "pozastavka":
                    s = xRead.ReadString();
                    try
                    {
                        drZP["pozastavka"] = Str2Decimal(s);
                    }
                    catch
                    {
                        drZP["pozastavka"] = 0;
                    }
                    break;

                case "prenes_DPH":
                    s = xRead.ReadString();
                    try
                    {
                        // The raw text is stored and the column converts it; if that throws, 0 is
                        // stored.
                        drZP["prenes_DPH"] = s;
                    }
                    catch
                    {
                        drZP["prenes_DPH"] = 0;
                    }
                    break;

                case "misto_stavby":
                    s = xRead.ReadString();
                    drZP["misto_stavby"] = s;
                    break;

                case "okres":
                    s = xRead.ReadString();
                    drZP["okres"] = s;
                    break;

                case "vystaveni":
                    s = xRead.ReadString();
                    // Str2DateTime can give DBNull.Value; only a real date fills mesic and rok.
                    drZP["vystaveni"] = Str2DateTime(s);
                    if (drZP["vystaveni"] != DBNull.Value)
                    {
                        Object m = Convert.ToDateTime(drZP["vystaveni"]).Month;
                        // The month is padded to two digits, so March gives "03" and December
                        // stays "12"; rok is the year of the same date.
                        if (((int)m) < 10 && m.ToString().Trim().Length < 2)
                        {
                            m = "0" + m.ToString().Trim();
                        }
                        drZP["mesic"] = m.ToString().Trim();
                        drZP["rok"] = Convert.ToDateTime(drZP["vystaveni"]).Year;
                    }
                    break;

                case "smlouva":
                    s = xRead.ReadString();
                    drZP["smlouva"] = s;
                    break;

                case "smlouva_objednatel":
                    s = xRead.ReadString();
                    drZP["smlouva_objednatel"] = s;
                    break;

                case "za_zhotovitele":
                    s = xRead.ReadString();
                    drZP["za_zhotovitele"] = s;
                    break;

                case "za_objednatele":
                    s = xRead.ReadString();
                    drZP["za_objednatele"] = s;
                    break;

                case "za_zhot_f":
                    s = xRead.ReadString();
                    drZP["za_zhot_f"] = s;
                    break;

                case "za_obje_f":
                    s = xRead.ReadString();
                    drZP["za_obje_f"] = s;
                    break;

                case "za_zhotov2":
                    s = xRead.ReadString();
                    drZP["za_zhotov2"] = s;
                    break;

                case "za_objedn2":
                    s = xRead.ReadString();
                    drZP["za_objedn2"] = s;
                    break;

                case "za_zhot_f2":
                    s = xRead.ReadString();
                    drZP["za_zhot_f2"] = s;
                    break;

                case "za_obje_f2":
                    s = xRead.ReadString();
                    drZP["za_obje_f2"] = s;
                    break;

                case "kde":
                    s = xRead.ReadString();
                    drZP["kde"] = s;
                    break;

                case "zadrzne":
                    s = xRead.ReadString();
                    try
                    {
                        drZP["zadrzne"] = Str2Decimal(s);
                    }
                    catch
                    {
                        drZP["zadrzne"] = 0;
                    }
                    break;

                case "zadrzne_procento":
                    s = xRead.ReadString();
                    try
                    {
                        drZP["zadrzne_p"] = Str2Decimal(s);
                    }
                    catch
                    {
                        drZP["zadrzne_p"] = 0;
                    }
                    break;

                case "ing_popis_f":  // Objedn. geom plánu
                    s = xRead.ReadString();
                    drZP["ing_popis_f"] = s;
                    break;

                case "ing_stavby":
                    s = xRead.ReadString();
                    drZP["ing_stavby"] = s;
                    break;

                case "ing_funkce":
                    s = xRead.ReadString();
                    drZP["ing_funkce"] = s;
                    break;

                case "id_obdobi":
                    {
                        if (!xRead.IsEmptyElement)
                        {
                            // zaznamenani vazby na vyresenou fakturu
                            s = xRead.ReadString();
                            // The id is negated so it matches the negative temporary keys used
                            // during import. For example "5" gives -5, and "0" gives 0, which is
                            // skipped so k_vyr_fak is left unset.
                            int Id = 0 - Convert.ToInt32(s);
                            if (Id != 0)
                            {
                                drZP["k_vyr_fak"] = Id;
                            }
                        }
                    }
                    break;

                case "teldarel_schvaleno":
                    {
                        s = xRead.ReadString();
                        // With lzPlatit true, only the exact text "True" gives true; any other
                        // non-empty text gives false.
                        if (s == "" || !lzPlatit)
                        {
                            drZP["teldarel_schvaleno"] = DBNull.Value;
                        }
                        else if (s == "True")
                        {
                            drZP["teldarel_schvaleno"] = true;
                        }
                        else
                        {
                            drZP["teldarel_schvaleno"] = false;
                        }
                        break;
                    }
                case "datum_schvaleno":
                case "datum_neschvaleno":
                    {
                        if (lzPlatit == false)
                        {
                            // The element name is also the column name, so one branch fills either
                            // datum_schvaleno or datum_neschvaleno.
                            drZP[xRead.Name] = DBNull.Value;
                        }
                        else
                        {
                            drZP[xRead.Name] = Str2DateTime(xRead.ReadString());
                        }
                        break;
                    }
                case "komentar":
                    {
                        if (lzPlatit == false)
                        {
                            drZP[xRead.Name] = DBNull.Value;
                        }
                        else
                        {
                            drZP[xRead.Name] = xRead.ReadString();
                        }
                        break;
                    }
                }
            }
            return v;
            #endregion
        }

        /// <summary>
        /// Reads the objekt subtree with NactiObjektyAVratKlic and combines the returned key with
        /// the current id_dodatek.
        /// </summary>
        private void NactiDodatek(XmlTextReader xRead, DataRow drZP)
        {
            #region
            String s = NactiObjektyAVratKlic(xRead);

            #endregion

            // The path is the object key, the "×" separator and the id_dodatek value already in
            // the row at this point.
            drZP["cesta_dodatek"] = s + "×" + drZP["id_dodatek"];
        }
        /// <summary>
        /// Prida vazbu do r_strom
        /// a preda klic r_strom do importu TDP
        /// </summary>
        /// <param name="tu">typ uzlu (TYP_UZLU)</param>
        /// <param name="k_predch">klic v r_strom na predchozi uzel</param>
        /// <param name="k_vety">klic v p_vety na aktualni vetu</param>
        /// <returns>klic r_strom </returns>
        private int _pridej_odkaz_r_strom(AspeSdilene.Enums.TYP_UZLU tu, 
            Object k_predch, int k_vety, String Id, String seq)
        {
            // Adds one row to r_strom and returns its new key, so callers can chain nodes by
            // passing a returned key as k_predch of the next call.
            DataRow drr = A8_ds.Tables["r_strom"].NewRow();
            // k_r_strom is a counter shared across calls, so each call gives a key one lower than
            // the one before and no two tree rows of an import share a key.
            k_r_strom--;					// zaporne cislo kvuli importu TDP
            drr["kod"] = k_r_strom;
            // The *_novy columns start at 0.
            drr["kod_novy"] = 0;		// jako vychozi hodnota

            drr["k_predch"] = k_predch;
            drr["k_predch_novy"] = 0;	// jako vychozi hodnota

            drr["k_typ_uzlu"] = (Int32)tu;
            drr["k_vety"] = k_vety;
            drr["k_vety_novy"] = 0;		// jako vychozi hodnota

            drr["Id"] = Id;
            drr["seq"] = seq;

            A8_ds.Tables["r_strom"].Rows.Add(drr);
            return k_r_strom;
        }
        /// <summary>
        /// Preda zaznam o novem clenovi sdruzeni do tabulky r_zakazky_clenove_sdruzeni
        /// </summary>
        /// <param name="xRead">XMLReader</param>
        private void _importClenoveSdruzeni(XmlTextReader xRead)
        {
            // Reads the joint venture members. Each id_partner starts a new row in
            // r_zakazky_clenove_sdruzeni, and the following procento and poradi elements fill it.
            Int32 p = xRead.Depth;
            // The temporary keys count down from 0 on each call, so the first member gets kod -1
            // and the second -2.
            Int32 adIdTemp = 0;
            while (_nactiDalsi(xRead, p))
            {
                String s;
                switch (xRead.Name)
                {
                    case "id_partner":
                        adIdTemp -= 1;  // aby nedoslo ke kolizi
                        // drSdruzeni is a field that always holds the last member created, so
                        // procento or poradi before the first id_partner has no row of this call
                        // to write to.
                        drSdruzeni = A8_ds.Tables["r_zakazky_clenove_sdruzeni"].NewRow();
                        s = (xRead.ReadString());
                        drSdruzeni["k_partner"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                        drSdruzeni["k_zakazka"] = -1; // je zde jako kocka - pri importu se doplni
                        drSdruzeni["kod_novy"] = adIdTemp;
                        drSdruzeni["kod"] = adIdTemp;
                        // The default order is the negated key, so members are numbered 1, 2, 3 in
                        // the order read, unless a poradi element replaces it.
                        drSdruzeni["poradi"] = 0 - adIdTemp;	// kvuli razeni
                        // The share starts at 0.0 in case the member has no procento element.
                        drSdruzeni["procento"] = 0.0;
                        A8_ds.Tables["r_zakazky_clenove_sdruzeni"].Rows.Add(drSdruzeni);
                        break;
                    case "procento":
                        s = (xRead.ReadString());
                        drSdruzeni["procento"] = Str2Decimal(s);

                        break;

                    case "poradi":
                        s = (xRead.ReadString());
                        // Convert.ToInt32 throws on empty or non-numeric text, and nothing here
                        // catches it.
                        drSdruzeni["poradi"] = Convert.ToInt32(s);
                        break;
                }
            }
        }
        /// <summary>
        /// Preda bankovni spojeni do r_zakazky_var_ucet_investor
        /// </summary>
        /// <param name="xRead">XMLReader</param>
        private void _importBankSpoje(XmlTextReader xRead)
        {
            // Reads the investor bank accounts in the same way. Each id_investor starts a row in
            // r_zakazky_var_ucet_investor, and the elements after it fill that row.
            Int32 p = xRead.Depth;
            // The keys restart at -1 for each call; kod and kod_novy get the same value.
            Int32 adIdTemp = 0;
            while (_nactiDalsi(xRead, p))
            {
                String s;
                switch (xRead.Name)
                {
                    case "id_investor":
                        adIdTemp -= 1;  // aby nedoslo ke kolizi
                        // drBankSpoj is a field that holds the last account created, so cis_uctu,
                        // kont_osoba and id_banka write to the account opened by the latest
                        // id_investor.
                        drBankSpoj = A8_ds.Tables["r_zakazky_var_ucet_investor"].NewRow();
                        s = (xRead.ReadString());
                        drBankSpoj["k_investor"] = _nullSafe(sls.sl_partneri[s.Trim()]);
                        drBankSpoj["k_varianta"] = -1; // je zde jako kocka - pri importu se doplni
                        drBankSpoj["kod_novy"] = adIdTemp;
                        drBankSpoj["kod"] = adIdTemp;
                        A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows.Add(drBankSpoj);
                        break;

                    case "cis_uctu":
                        s = (xRead.ReadString());
                        drBankSpoj["cis_uctu"] = s;
                        break;

                    case "kont_osoba":
                        s = (xRead.ReadString());
                        drBankSpoj["kont_osoba"] = s;
                        break;

                    case "id_banka":
                        if (!xRead.IsEmptyElement)
                        {
                            s = (xRead.ReadString());
                            drBankSpoj["id_banka"] = s;
                            // The bank code is looked up in c_banky, with each single quote
                            // doubled so the text stays inside the SQL string literal.
                            Object Z = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_banky", "kod_banky = '" + s.Replace("'", "''") + "'");
                            // k_banka is set only when the lookup returns an int; otherwise the
                            // row keeps only the text id_banka.
                            if (Z is int)
                                drBankSpoj["k_banka"] = (int)Z;
                        }
                        break;
                }
            }
        }

        #endregion Nacitani souboru BIN_A8v2.xml
	}

}

/*
 * Creates z_zjist_prot records from per-item quantities for a group of suppliers. Each supplier
 * with some non-zero selected quantity gets one record, and a z_zjist_prot_sdruzeni header row is
 * created that those records point to through k_ZP_sdruzeni. PreberPRZRozpoctuSdruzeni inserts
 * each supplier's record and passes a reshaped copy of the item table to PreberPRZRozpoctu. That
 * method writes the z_polozky rows, optionally their z_polozky_subd splits, and then calls
 * KontrolaPrecerpani. The other methods fetch investor, period and proposal data through stored
 * procedures or SQL, or delete a joint protocol or joint invoice after unlinking its children. The
 * create and delete paths share one transaction on modulAspeSpravce.AspeTabulky, committed on
 * success and rolled back on exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AspeServer.Interface;
using System.Data.SqlClient;
using Aldemex.Dms.Shared;

using System.IO;

using ICSharpCode.SharpZipLib.Zip;

using NLog;


namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace
    {
        /// <summary>
        /// Returns object[4]: [0] success flag, [1] the message list, [2] ht["ZnackaZP"] as text,
        /// [3] an error text. ds must hold vybrano, mn_fakt_obdobi, mn_prov_obdobi and, for each
        /// supplier code, columns named code+"F" and code+"P". dsZnackyZP maps k_dodavatel to
        /// znackaZP, and dsSdruzeni lists the suppliers with kod and poradi.
        /// </summary>
        public object[] PreberPRZRozpoctuSdruzeni(System.Data.DataSet ds, System.Data.DataSet dsZnackyZP, System.Data.DataSet dsSdruzeni , System.Collections.Hashtable ht, IVarianta varianta, IEtapa Etapa)
        {
            object[] retVal = new object[4];
            System.Collections.ArrayList messageChybaNulBylaZalzZP = new System.Collections.ArrayList();
            // The transaction opens before the try so that every per-supplier insert, its items
            // and the joint header commit together or are all rolled back.
            modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                System.Collections.ArrayList ZPKodyCilove = new System.Collections.ArrayList();

                // Only valorizace_p from this first g_param row is used below.
                DataSet dParam = varianta.ProvedPrikazVracejiciData("select valorizace_p,pozastavka_p,zadrzne_p from g_param");
                // Both flags are read from row 0 for every record, so the zakazka must return one
                // row.
                DataSet dsNast = ((IZakazka)varianta.Parent).VratVlastnosti(new string[] { "teldarel_EUfondy", "typ_teldarel_faze" });


                //nacteni vlastnosti objektu IEtapa
                var vlastnostiEtapy = new string[]
                {
                    "kod", "za_zhotovitele", "za_objednatele", "za_zhot_f", "za_obje_f", "za_zhotov2", "za_objedn2",
                    "za_zhot_f2", "za_obje_f2", "kde", "ing_popis_f", "k_ing_st", "ing_stavby", "ing_funkce",
                    "k_investor", "k_dodavatel", "typ_cerpani"
                };
                var vlastnostiEtapyDS = Etapa.VratVlastnosti(vlastnostiEtapy);

                int platceDPH = varianta.JeFirmaPlatcemDPH();
                IZakazka zakazka = varianta.Parent as IZakazka;
                //nacteni vlastnosti objektu IZakazka
                var vlastnostiZakazky = new string[]
                {
                    "kod", "misto_stavby", "okres", "smlouva", "smlouva_objednatel", "cerpani_dodatku",
                    "pozastavka_p", "zadrzne_p","k_dodavatel", "k_investor", "typ_pozastavka"
                };
                // Taking Rows[0] throws when no row comes back; the catch then rolls back and
                // returns the exception text in retVal[3].
                DataRow rZakazka = zakazka.VratVlastnosti(vlastnostiZakazky).Tables[0].Rows[0];


                // Convert.ToDateTime turns a missing (null) value into DateTime.MinValue rather
                // than throwing.
                DateTime vystaveni = Convert.ToDateTime(ht["vystaveni"]);
                DataRow rEtapa = vlastnostiEtapyDS.Tables[0].Rows[0];
                object typCerpani = rEtapa["typ_cerpani"];

                // reset holds typ_cerpani when it is a byte and stays 0 otherwise; a non-zero
                // value stops the retention percentages being copied from the zakazka.
                int reset = 0;
                int iZalozeno = 0;
                foreach (DataRow rd in dsSdruzeni.Tables[0].Rows)
                {
                    // For kod "123  " the filter reads: vybrano = 'true' and (([123F] <> 0) or
                    // ([123P] <> 0)); the brackets quote the supplier-specific column names.
                    string kriteriumRadek = "vybrano = 'true' and (([" + rd["kod"].ToString().TrimEnd() + "F] <> 0) or ([" + rd["kod"].ToString().TrimEnd() + "P] <> 0))";
                    // A supplier with no selected row carrying a non-zero quantity gets no record,
                    // only a message built from its mark.
                    if (ds.Tables[0].Select(kriteriumRadek).Length == 0) // pokud ZP obsahuje samé nuly
                    {
                        // Select(...)[0] throws when dsZnackyZP has no row for this supplier,
                        // which aborts the whole call.
                        string messageChybaNulBylaZalzZPKod = dsZnackyZP.Tables[0].Select("k_dodavatel =" + rd["kod"])[0]["znackaZP"].ToString() + " nebyl založen z důvodu nulového čerpání ";
                        messageChybaNulBylaZalzZP.Add(messageChybaNulBylaZalzZPKod);
                        continue;
                    }
                    // iZalozeno decides later whether the joint header is created or the
                    // transaction is rolled back.
                    iZalozeno++;
                    // VytvorDefaultniVetu yields a dataset whose first row is prefilled and is
                    // inserted later by ZalozNovouVetu.
                    DataSet dsNewZp = modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("z_zjist_prot");
                    DataRow ZP = dsNewZp.Tables[0].Rows[0];
                    ZP["znacka"] = dsZnackyZP.Tables[0].Select("k_dodavatel =" + rd["kod"])[0]["znackaZP"];
                    ZP["k_etapa"] = ht["kodEtapy"];
                    ZP["k_varianta"] = ht["kodvarianty"];
                    ZP["typ_pozastavka"] = rZakazka["typ_pozastavka"];
                    // The phase is written only when the EU-fund flag holds a real boolean true; a
                    // phase value that is not an int, such as DBNull, becomes 2.
                    if (dsNast.Tables[0].Rows[0]["teldarel_EUfondy"] is bool && Convert.ToBoolean(dsNast.Tables[0].Rows[0]["teldarel_EUfondy"]))
                    {
                        ZP["typ_teldarel_faze_ZP"] = dsNast.Tables[0].Rows[0]["typ_teldarel_faze"] is int ? Convert.ToInt32(dsNast.Tables[0].Rows[0]["typ_teldarel_faze"]) : 2;
                    }
                    // varOk depends on whether ht["kodvarianty"] supplied a value in the line
                    // above.
                    if (ZP["k_varianta"] != DBNull.Value && ZP["k_varianta"] != null)
                    {
                        ZP["varOk"] = 1; // zalozeno v aktualni variante
                    }
                    // A missing g_param row or a DBNull value gives 0m; the direct (decimal) cast
                    // needs the column to be decimal.
                    if (dParam != null && dParam.Tables.Count > 0 && dParam.Tables[0].Rows.Count > 0)
                    {
                        ZP["valorizace_p"] = dParam.Tables[0].Rows[0]["valorizace_p"] == DBNull.Value ? 0m : (decimal)dParam.Tables[0].Rows[0]["valorizace_p"];
                    }
                    else
                    {
                        ZP["valorizace_p"] = 0m;
                    }
                    // k_dodatek is set only when puv_dod is a boxed int greater than zero;
                    // otherwise the default stays.
                    if (ht["puv_dod"] is int && Convert.ToInt32(ht["puv_dod"]) > 0)
                    {
                        ZP["k_dodatek"] = ht["puv_dod"];
                    }
                    ZP["vystaveni"] = vystaveni;
                    // Year 2024 becomes "2024" and month 3 becomes "03"; padding keeps the fixed
                    // widths.
                    ZP["rok"] = vystaveni.Year.ToString().Trim().PadLeft(4, '0');
                    ZP["mesic"] = vystaveni.Month.ToString().Trim().PadLeft(2, '0');
                    ZP["prenes_DPH"] = platceDPH;
                    ZP["k_dodavatel"] = rd["kod"];
                    ZP["k_investor"] = ht["k_investor"];
                    // This assignment replaces the value from JeFirmaPlatcemDPH, so the stored
                    // prenes_DPH is ht["prenesDPH"].
                    ZP["prenes_DPH"] = ht["prenesDPH"];
                    if (typCerpani is byte)
                    {
                        reset = Convert.ToInt32(typCerpani);
                    }
                    if (reset == 0)
                    {
                        ZP["pozastavka_p"] = rZakazka["pozastavka_p"];
                        ZP["zadrzne_p"] = rZakazka["zadrzne_p"];
                    }
                    ZP["misto_stavby"] = rZakazka["misto_stavby"];
                    ZP["okres"] = rZakazka["okres"];
                    ZP["smlouva"] = rZakazka["smlouva"];
                    ZP["smlouva_objednatel"] = rZakazka["smlouva_objednatel"];

                    // zapocitatelne is false only when rozlisovatZApocitatelne is true and
                    // zapocitatenyZP is false; Convert.ToBoolean turns a missing key (null) into
                    // false.
                    if (!Convert.ToBoolean(ht["rozlisovatZApocitatelne"]) || (Convert.ToBoolean(ht["rozlisovatZApocitatelne"]) && Convert.ToBoolean(ht["zapocitatenyZP"])))
                        ZP["zapocitatelne"] = true; //zalozeni zapocitatelneho zp
                    else
                        ZP["zapocitatelne"] = false;

                    // The signatory and engineer fields come from the single etapa row read before
                    // the loop.
                    ZP["za_zhotovitele"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhotovitele"];
                    ZP["za_objednatele"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_objednatele"];
                    ZP["za_zhot_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhot_f"];
                    ZP["za_obje_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_obje_f"];
                    ZP["za_zhotov2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhotov2"];
                    ZP["za_objedn2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_objedn2"];
                    ZP["za_zhot_f2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhot_f2"];
                    ZP["za_obje_f2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_obje_f2"];
                    ZP["kde"] = vlastnostiEtapyDS.Tables[0].Rows[0]["kde"];
                    ZP["ing_popis_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_popis_f"];
                    ZP["k_ing_st"] = vlastnostiEtapyDS.Tables[0].Rows[0]["k_ing_st"];
                    ZP["ing_stavby"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_stavby"];
                    ZP["ing_funkce"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_funkce"];
                    // " 3" becomes "03" and blank text becomes DBNull; a missing key makes
                    // ToString throw, which rolls back everything.
                    if (ht["mesic_dan_obdobi"].ToString().Trim() != string.Empty) ZP["mesic_dan_obdobi"] = ht["mesic_dan_obdobi"].ToString().Trim().PadLeft(2, '0');
                    else ZP["mesic_dan_obdobi"] = System.DBNull.Value;
                    if (ht["rok_dan_obdobi"].ToString().Trim() != string.Empty) ZP["rok_dan_obdobi"] = ht["rok_dan_obdobi"].ToString().Trim().PadLeft(4, '0');
                    else ZP["rok_dan_obdobi"] = System.DBNull.Value;

                    // The first element of the returned code array is the key of the new record,
                    // used for its items and for linking to the header.
                    int kod = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNewZp)[0][0];
                    ZPKodyCilove.Add(kod);
                    // The same list that collects skip messages also receives the mark of each
                    // created record.
                    messageChybaNulBylaZalzZP.Add(dsZnackyZP.Tables[0].Select("k_dodavatel =" + rd["kod"])[0]["znackaZP"].ToString());

                    // The copy is reshaped so this supplier's columns carry the generic names
                    // PreberPRZRozpoctu reads. For kod 123, "123F" becomes mn_fakt_obdobi and
                    // "123P" becomes mn_prov_obdobi, after the original generic columns are
                    // removed to free those names.
                    DataSet ds2 = new DataSet();
                    ds2.Tables.Add(ds.Tables[0].Copy());
                    ds2.Tables[0].Columns.Remove("mn_fakt_obdobi");
                    ds2.Tables[0].Columns.Remove("mn_prov_obdobi");
                    ds2.Tables[0].Columns[rd["kod"].ToString().TrimEnd() + "F"].ColumnName = "mn_fakt_obdobi";
                    ds2.Tables[0].Columns[rd["kod"].ToString().TrimEnd() + "P"].ColumnName = "mn_prov_obdobi";
                    // -1 means there is no corrected protocol, so the period copying in
                    // PreberPRZRozpoctu is skipped.
                    this.PreberPRZRozpoctu(kod, ds2, Convert.ToBoolean(ht["PrebiratSubd"]), -1);
                }

                if (iZalozeno > 0)
                {
                    // The message list is returned only here; when nothing was created it is left
                    // out of the result.
                    retVal[1] = messageChybaNulBylaZalzZP;

                    // The joint header gets the same shared fields as the per-supplier records but
                    // no percentages or valorisation.
                    DataSet dsNewZp2 = modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("z_zjist_prot_sdruzeni");
                    DataRow ZP2 = dsNewZp2.Tables[0].Rows[0];
                    ZP2["znacka"] = ht["ZnackaZP"];
                    ZP2["k_etapa"] = ht["kodEtapy"];
                    ZP2["k_varianta"] = ht["kodvarianty"];
                    if (dsNast.Tables[0].Rows[0]["teldarel_EUfondy"] is bool && Convert.ToBoolean(dsNast.Tables[0].Rows[0]["teldarel_EUfondy"]))
                    {
                        ZP2["typ_teldarel_faze_ZP"] = dsNast.Tables[0].Rows[0]["typ_teldarel_faze"] is int ? Convert.ToInt32(dsNast.Tables[0].Rows[0]["typ_teldarel_faze"]) : 2;
                    }
                    if (ZP2["k_varianta"] != DBNull.Value && ZP2["k_varianta"] != null)
                    {
                        ZP2["varOk"] = 1; // zalozeno v aktualni variante
                    }
                    ZP2["vystaveni"] = vystaveni;
                    ZP2["rok"] = vystaveni.Year.ToString().Trim().PadLeft(4, '0');
                    ZP2["mesic"] = vystaveni.Month.ToString().Trim().PadLeft(2, '0');
                    ZP2["prenes_DPH"] = platceDPH;
                    if (ht["mesic_dan_obdobi"].ToString().Trim() != string.Empty) ZP2["mesic_dan_obdobi"] = ht["mesic_dan_obdobi"].ToString().Trim().PadLeft(2, '0');
                    else ZP2["mesic_dan_obdobi"] = System.DBNull.Value;
                    if (ht["rok_dan_obdobi"].ToString().Trim() != string.Empty) ZP2["rok_dan_obdobi"] = ht["rok_dan_obdobi"].ToString().Trim().PadLeft(4, '0');
                    else ZP2["rok_dan_obdobi"] = System.DBNull.Value;


                    // The header's supplier is the one with poradi = 1; [0] throws when no such
                    // row exists.
                    ZP2["k_dodavatel"] = dsSdruzeni.Tables[0].Select("poradi = 1")[0]["kod"];


                    if (ht["puv_dod"] is int && Convert.ToInt32(ht["puv_dod"]) > 0)
                    {
                        ZP2["k_dodatek"] = ht["puv_dod"];
                    }
                    ZP2["k_investor"] = ht["k_investor"];

                    ZP2["prenes_DPH"] = ht["prenesDPH"];
                    if (typCerpani is byte)
                    {
                        reset = Convert.ToInt32(typCerpani);
                    }
                    ZP2["misto_stavby"] = rZakazka["misto_stavby"];
                    ZP2["okres"] = rZakazka["okres"];
                    ZP2["smlouva"] = rZakazka["smlouva"];
                    ZP2["smlouva_objednatel"] = rZakazka["smlouva_objednatel"];

                    if (!Convert.ToBoolean(ht["rozlisovatZApocitatelne"]) || (Convert.ToBoolean(ht["rozlisovatZApocitatelne"]) && Convert.ToBoolean(ht["zapocitatenyZP"])))
                        ZP2["zapocitatelne"] = true; //zalozeni zapocitatelneho zp
                    else
                        ZP2["zapocitatelne"] = false;

                    ZP2["za_zhotovitele"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhotovitele"];
                    ZP2["za_objednatele"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_objednatele"];
                    ZP2["za_zhot_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhot_f"];
                    ZP2["za_obje_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_obje_f"];
                    ZP2["za_zhotov2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhotov2"];
                    ZP2["za_objedn2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_objedn2"];
                    ZP2["za_zhot_f2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_zhot_f2"];
                    ZP2["za_obje_f2"] = vlastnostiEtapyDS.Tables[0].Rows[0]["za_obje_f2"];
                    ZP2["kde"] = vlastnostiEtapyDS.Tables[0].Rows[0]["kde"];
                    ZP2["ing_popis_f"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_popis_f"];
                    ZP2["k_ing_st"] = vlastnostiEtapyDS.Tables[0].Rows[0]["k_ing_st"];
                    ZP2["ing_stavby"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_stavby"];
                    ZP2["ing_funkce"] = vlastnostiEtapyDS.Tables[0].Rows[0]["ing_funkce"];

                    // Each created record is then updated to point at the header, inside the same
                    // transaction.
                    int SZPKod = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNewZp2)[0][0];
                    foreach (int kod in ZPKodyCilove)
                    {
                        modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update z_zjist_prot set k_ZP_sdruzeni =" + SZPKod + " where kod = " + kod, "z_zjist_prot");
                    }
                    retVal[2] = ht["ZnackaZP"].ToString();
                    // The commit comes only after all links are written, so a failed update leaves
                    // no partial group.
                    modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    retVal[0] = true;
                }
                else
                {
                    // Rolling back here discards nothing inserted, since no record was created,
                    // and ends the transaction opened above.
                    modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    retVal[0] = false;
                    retVal[3] = "ZP nebyly založený z důvodu nulového čerpání";
                }



                return retVal;
            }
            catch (Exception e)
            {
                // Any failure, including one from PreberPRZRozpoctu or KontrolaPrecerpani, undoes
                // every insert made in this call.
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                retVal[0] = false;
                retVal[3] = e.Message;
                return retVal;
            }
        }

        /// <summary>
        /// Updates the selected z_polozky rows that already exist for kodZP and inserts new ones
        /// for the remaining selected rows, as long as they have a non-zero quantity. ds needs
        /// vybrano, kod, mn_fakt_obdobi and mn_prov_obdobi. A positive kodStornoZP copies the
        /// period and prenes_DPH from that protocol and turns off subcontract splits.
        /// </summary>
        public void PreberPRZRozpoctu(int kodZP, DataSet ds, bool prebiratSubdodavky, int kodStornoZP)
        {
            // The existing items are loaded first so that items already on the protocol are
            // updated instead of duplicated; the table name lets AktualizujVety address z_polozky.
            string robjv = string.Format("select * from z_polozky where k_zjist_protokol = {0}", kodZP);
            DataSet dsZpolS = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(robjv);
            dsZpolS.Tables[0].TableName = "z_polozky";

            // Pokud je zadana hodnota v kodStornoZP, tak ZP, ktery se zakaldal, se bude tykat opraveneho ZP.
            // Nastavi se tedy obdobi a faze obdobi stejne jako v opravovaneem ZP

            if (kodStornoZP > 0)
            {
                // nastaveni obdobi
                DataSet dsZPs = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot where kod=" + kodStornoZP);
                // The new record is re-read, given the corrected protocol's tax period and
                // prenes_DPH, and saved before the items are written.
                DataSet dsZPnovy = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot where kod=" + kodZP);

                dsZPnovy.Tables[0].Rows[0]["rok_dan_obdobi"] = dsZPs.Tables[0].Rows[0]["rok_dan_obdobi"];
                dsZPnovy.Tables[0].Rows[0]["mesic_dan_obdobi"] = dsZPs.Tables[0].Rows[0]["mesic_dan_obdobi"];
                dsZPnovy.Tables[0].Rows[0]["prenes_DPH"] = dsZPs.Tables[0].Rows[0]["prenes_DPH"];
                dsZPnovy.Tables[0].TableName = "z_zjist_prot";
                modulAspeSpravce.AspeTabulky.AktualizujVety(dsZPnovy);
                prebiratSubdodavky = false;
            }


            // Clone copies only the schema, so ds2 holds just the rows to insert.
            DataSet ds2 = new DataSet();
            ds2.Tables.Add(dsZpolS.Tables[0].Clone());

            foreach (DataRow rDs in ds.Tables[0].Rows)
            {
                if (Convert.ToBoolean(rDs["vybrano"]))
                {
                    // An existing item is overwritten with both quantities even when they are zero
                    // or DBNull.
                    DataRow[] rZpol = dsZpolS.Tables[0].Select(string.Format("k_polozka = {0}", rDs["kod"]));
                    if (rZpol.Length > 0)
                    {
                        rZpol[0]["mnozstvi"] = rDs["mn_fakt_obdobi"];
                        rZpol[0]["provedeno"] = rDs["mn_prov_obdobi"];
                    }
                    else
                    {
                        // && binds tighter than ||, so the row is added when either quantity is a
                        // non-zero decimal; DBNull or zero in both is skipped.
                        if (rDs["mn_fakt_obdobi"] is decimal && (decimal)rDs["mn_fakt_obdobi"] != 0 || rDs["mn_prov_obdobi"] is decimal && (decimal)rDs["mn_prov_obdobi"] != 0)
                        {
                            DataRow rNew = ds2.Tables[0].NewRow();
                            rNew["k_zjist_protokol"] = kodZP;
                            rNew["k_polozka"] = rDs["kod"];
                            rNew["mnozstvi"] = rDs["mn_fakt_obdobi"];
                            rNew["provedeno"] = rDs["mn_prov_obdobi"];
                            ds2.Tables[0].Rows.Add(rNew);
                        }
                    }
                }
            }

            // The subcontract loop below reads kody[0][i] as the key of the i-th inserted row of
            // ds2.
            int[][] kody = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2);
            // The modified existing rows are saved after the new inserts.
            modulAspeSpravce.AspeTabulky.AktualizujVety(dsZpolS);
            // zalozeni prislusnych podrizenych polozek
            if (prebiratSubdodavky)
            {
                // Only newly inserted items get subcontract rows; updated existing items do not.
                for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
                {
                    DataRow rPZp = ds2.Tables[0].Rows[i];

                    robjv = string.Format("select * from r_polozky_subd where k_polozka = {0}", rPZp["k_polozka"]);

                    DataSet dsSubdPol = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(robjv);

                    foreach (DataRow rSubd in dsSubdPol.Tables[0].Rows)
                    {
                        DataSet dsZpolSub = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky_subd");
                        // A procento that is not a decimal counts as 0, giving zero quantities.
                        // For example, mnozstvi 10 with procento 25 gives 10 * 25 / 100 = 2.5.
                        decimal procento = rSubd["procento"] is decimal ? (decimal)rSubd["procento"] : 0;

                        dsZpolSub.Tables[0].Rows[0]["k_z_polozka"] = kody[0][i];
                        dsZpolSub.Tables[0].Rows[0]["k_typ_pkv"] = rSubd["k_typ_pkv"];
                        dsZpolSub.Tables[0].Rows[0]["k_dodavatel"] = rSubd["k_dodavatel"];
                        dsZpolSub.Tables[0].Rows[0]["procento"] = rSubd["procento"];
                        dsZpolSub.Tables[0].Rows[0]["mnozstvi"] = PrevodDecimal(rPZp["mnozstvi"]) * procento / 100;
                        dsZpolSub.Tables[0].Rows[0]["provedeno"] = PrevodDecimal(rPZp["provedeno"]) * procento / 100;
                        dsZpolSub.Tables[0].Rows[0]["jc"] = rSubd["jc"];
                        modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZpolSub);
                    }
                }
            }

            // The overdraw check runs after every item and split has been written.
            KontrolaPrecerpani(kodZP);
        }

        public DataSet VratInvestorySR(int cislo_varianty)
        {
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestory");
            par[0].Direction = ParameterDirection.Input;
            par[0].Value = cislo_varianty;
            // The stored procedure gets the variant number as its only, input-direction,
            // parameter.
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestory", par);
        }

        public DataSet VratInvestoryZP(int cislo_varianty)
        {
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratVsechnyInvestoryZP");
            par[0].Value = cislo_varianty;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratVsechnyInvestoryZP", par);
        }

        public DataSet VratInvestoraStavby(int cislo_varianty)
        {
            // Walks from variant to zakazka to investor partner and returns that partner's kod,
            // znacka and nazev.
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c.kod, c.znacka, c.nazev from c_partneri c inner join r_zakazky v on c.kod = v.k_investor " +
                                                                       "inner join r_zakazky_var r on v.kod = r.k_zakazka   where r.kod = " + cislo_varianty);
        }


        public DataSet VratNaslednikyStromuCerpaniPodleKoduRStromu(int kod)
        {
            // The join keeps only those descendant nodes whose k_vety matches some
            // z_polozky.k_polozka.
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select rpol.kod from uf_Nasledniky(" + kod + ", 15) rpol " +
                                                                          "INNER JOIN z_polozky zpol on rpol.k_vety = zpol.k_polozka");
        }



        public DataSet VratPosledniObdobiValorProt(int cislo_varianty, int k_partner)
        {
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPosledniObdobiVZPPodleInvestora");
            par[0].Value = cislo_varianty;
            par[1].Value = k_partner;

            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPosledniObdobiVZPPodleInvestora", par);
        }

        public int VratPocetValorZPVObdobi(int cislo_varianty, int k_investor, DateTime DateOd, DateTime DateDo, byte prenes_DPH)
        {
            // The date values are formatted with the current culture, and set dateformat DMY tells
            // the server to read them as day-month-year. The count covers type-1 records without
            // k_etapa whose dates, investor and prenes_DPH match exactly.
            string sql = "set dateformat  DMY " +
                         "select count(*) from z_zjist_prot where (k_etapa is null) and (typ_zp =1) and k_varianta =" + cislo_varianty + " and valor_vystaveni_od='" + DateOd +
                         "' and vystaveni='" + DateDo + "' and k_investor=" + k_investor + " and prenes_DPH =" + prenes_DPH;
            return (int)modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
        }

        public DataSet VratDataProVytvoreniValorizacnehoZP(int cislo_varianty, DateTime datOD, DateTime datDO, int k_investor, byte prenes_DPH, bool nerozl_inv)
        {
            // The dateformat setting is sent as its own command before the procedure call.
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("set dateformat dmy");

            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VsechnyObjCerpani");
            par[0].Value = cislo_varianty;
            par[1].Value = datOD;
            par[2].Value = datDO;
            par[3].Value = k_investor;
            par[4].Value = prenes_DPH;
            par[5].Value = nerozl_inv;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VsechnyObjCerpani", par);
        }

        public DataSet VratTabulkuHromadneVytvVZP(int cislo_varianty, DateTime datOD, DateTime datDO, int k_investor, bool nerozlInv)
        {
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("set dateformat dmy");
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratNavrhVZP");
            par[0].Value = cislo_varianty;
            par[1].Value = datOD;
            par[2].Value = datDO;
            par[3].Value = k_investor;
            par[4].Value = nerozlInv;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratNavrhVZP", par);
        }

        public DataSet VratInvestoryZPProTvorbuSZP(int cislo_varianty)
        {
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratVsechnyInvestoryZPProSZP");
            par[0].Value = cislo_varianty;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratVsechnyInvestoryZPProSZP", par);
        }

        public DataSet VratTabulkuHromadneVytvSpolecnychZP(int cislo_varianty, DateTime datOD, int k_investor, System.Collections.ArrayList ObjZP)
        {
            SqlParameter[] par = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratNavrhSpolecnychZP");
            par[0].Value = cislo_varianty;
            // The period is year followed by a two-digit month: 3/2024 gives "202403".
            par[1].Value = datOD.Year.ToString() + (datOD.Month.ToString().Length < 2 ? "0" + datOD.Month.ToString() : datOD.Month.ToString());
            par[2].Value = k_investor;
            // The protocol codes in ObjZP are gathered into one list value passed as the fourth
            // parameter.
            SQLIntListCreator parForSql = new SQLIntListCreator();
            foreach (object zp in ObjZP)
            {
                parForSql.AddValue(zp);
            }
            par[3].Value = parForSql.GetList();

            DataSet dsZpSFce = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratNavrhSpolecnychZP", par);
            dsZpSFce.Tables[0].TableName = "SpolecneZP";
            dsZpSFce.Tables[1].TableName = "ZPpodSZP";
            dsZpSFce.Tables[2].TableName = "Parametry";
            // The procedure must return three tables. The relation ties each joint proposal (k) to
            // its child protocols (k_sdruzeni), and adding it fails if a child has no matching
            // parent.
            dsZpSFce.Relations.Add("MMM", dsZpSFce.Tables[0].Columns["k"], dsZpSFce.Tables[1].Columns["k_sdruzeni"]);

            // For a month other than the current one, every proposal's vystaveni becomes that
            // month's last day; February 2024 gives the 29th.
            if (DateTime.Today.Year != datOD.Year || DateTime.Today.Month != datOD.Month)
            {
                foreach (DataRow parent in dsZpSFce.Tables["SpolecneZP"].Rows)
                {
                    parent["vystaveni"] = new DateTime(datOD.Year, datOD.Month, DateTime.DaysInMonth(datOD.Year, datOD.Month));
                }
            }

            return dsZpSFce;
        }


        /// <summary>
        /// With vcPodrizenych, child protocols whose k_faktura is not an int are deleted first.
        /// Invoiced children survive and are only unlinked when the header is removed, all in one
        /// transaction that is rethrown on failure.
        /// </summary>
        public void SmazSpolecnyZP(int kodZP, bool vcPodrizenych)
        {
            try
            {
                modulAspeSpravce.AspeTabulky.ZacniTransakci();

                if (vcPodrizenych)
                {
                    DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot where k_ZP_sdruzeni =" + kodZP);

                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        if (!(r["k_faktura"] is Int32))
                            ZjistovaciProtokol.Create((int)r["kod"]).Delete(false);
                    }
                }
                SmazSpolecnyZP(kodZP);
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception)
            {
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Children are unlinked before the header row is deleted, so no record is left pointing at
        /// a removed header.
        /// </summary>
        public void SmazSpolecnyZP(int kodZP)
        {
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update z_zjist_prot set k_ZP_sdruzeni = null where k_ZP_sdruzeni =" + kodZP);
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete z_zjist_prot_sdruzeni where kod =" + kodZP);
        }

        /// <summary>
        /// With vcPodrizenych, protocols referencing the child invoices are detached first, and
        /// then each child invoice is deleted through its own object before the joint invoice is
        /// removed, all in one transaction.
        /// </summary>
        public void SmazSpolecnuFA(int kodFA, bool vcPodrizenych)
        {
            try
            {
                modulAspeSpravce.AspeTabulky.ZacniTransakci();

                if (vcPodrizenych)
                {
                    DataSet ds;
                    modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update z_zjist_prot set k_faktura = null where k_faktura in (select kod from f_faktury where k_FA_sdruzeni = " + kodFA + " )");
                    ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from f_faktury where k_FA_sdruzeni =" + kodFA);

                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        ((Trida)OtevriFakturaci((int)r["kod"])).SmazPrvek(false, false);
                    }
                }
                SmazSpolecnuFA(kodFA);
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception)
            {
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Clears k_FA_sdruzeni on the child invoices before the joint invoice row is deleted,
        /// mirroring SmazSpolecnyZP.
        /// </summary>
        public void SmazSpolecnuFA(int kodFA)
        {
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update f_faktury set k_FA_sdruzeni = null where k_FA_sdruzeni =" + kodFA);
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete f_faktury_sdruzeni where kod =" + kodFA);
        }
    }
}

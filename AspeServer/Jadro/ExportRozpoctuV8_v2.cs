/*
 * Writes parts of a budget variant's DataSet as nested XML through an XmlTextWriter: valorization
 * periods of an object, plain and joint inspection protocols with their addenda, the member list
 * of a joint protocol, per-member percentage splits of items, and item drawdown by protocol with
 * its suppliers. Each writer selects child rows with a filter on the parent's kod, opens its
 * wrapper element only when rows match, and closes every element it opens. The protocol writers
 * rename duplicate znacka values inside the DataSet rows before writing them, and the invoice
 * check does the same in f_faktury. Later writers that read those marks therefore see the renamed
 * values only if they run afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Security.Permissions;

using System.Security;
using System.Xml;
using System.Security.Cryptography;

using AspeServer.Interface;
using AspeSdilene.Struct;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        IVarianta varianta = null;
        /// <summary>
        /// Read by ExportujZP from table nastaveni, row 0, column vazba_ZP_FA. No constructor shown
        /// sets it, so it must be assigned before ExportujZP runs or that read throws a
        /// NullReferenceException.
        /// </summary>
        DataSet dsSetup;
        
        KONFIGURACE_EXPORTU8 ke;
        public Boolean SELDARO = false;

        Boolean ImportStavby;
        Boolean ImportRealizace;
        Boolean XC4;
        CultureInfo CI = new CultureInfo("cs-CZ", false);
        Stack myST = new Stack();
        int typ_obdobi_cerpani;
        DataSet dsObdobi;

        string jmenoDocasSouboru;
        IsolatedStorageFile exportTmpFile;
        bool BezPOdrizPol;
        bool BezPolozekBezMn;
        bool BezPolozekSMn0;
        /// <summary>
        /// When true, ExportujZP adds a faze_ZP element to every protocol it writes.
        /// </summary>
        bool TELDAREL_EU_fondy;
        bool ZBVproSZ;
        int k_root;
        DataSet ds_predch;

        bool BezKategDod1 = true;
        bool BezKategDod2 = true;
        bool PouzivatKategDod;
        bool BezHistorieCEF = true;

        int KodClenaSdruzeni = -1;
        int TELDAREL_Faze = -1;
        bool BezSkupiny = true;

        ArrayList ZPMazat;
        ArrayList FAMazat;

        ArrayList ArrNeExportobvaneJRBU;

        #region export

        public ExportRozpoctuV8_v2(KONFIGURACE_EXPORTU8 ke, IVarianta var)
        {
            // This constructor leaves ImportStavby, ImportRealizace and XC4 at false.
            varianta = var;
            this.ke = ke;
        }


        /// <summary>
        /// The second constructor turns on ImportStavby and may also turn on ImportRealizace.
        /// </summary>
        public ExportRozpoctuV8_v2(IVarianta var, Boolean _ImportStavby)
        {
            varianta = var;
            ImportStavby = _ImportStavby;

            // The && short-circuits, so the cast to IRstrom happens only when _ImportStavby is
            // true. In that case a variant that does not implement IRstrom throws
            // InvalidCastException. ImportRealizace stays false unless the typ_stav property
            // converts to 2.
            if (ImportStavby && Convert.ToInt32(((IRstrom)var).VratVlastnost("typ_stav")) == 2)
            {
                ImportRealizace = true;
            }

        }

        public ExportRozpoctuV8_v2(IVarianta var)
        {
            // This constructor sets only XC4. ke stays null and ImportStavby stays false.
            varianta = var;
            XC4 = true;
        }

        Hashtable _ht_DodatkuVObjektu = new Hashtable();



        /// <summary>
        /// For the object row dR, writes a ValorizaceObjektu block with one period per z_obj_valor
        /// row whose k_objekt equals dR's kod. Nothing is written when no rows match.
        /// </summary>
        void ExportujValorNaOBJ(XmlTextWriter xWrite, DataSet ds, DataRow dR)
        {
            DataRow[] DS = ds.Tables["z_obj_valor"].Select("k_objekt=" + dR["kod"]);
            if (DS.Length > 0)
            {
                xWrite.WriteStartElement("ValorizaceObjektu");
                foreach (DataRow dpvp_dilc in DS)
                {
                    xWrite.WriteStartElement("ValorizaceObjektuObdobi");

                    // Takes the protocol mark from z_zjist_prot as it currently stands, so
                    // renaming done earlier by ExportujZP shows up here. The [0] throws
                    // IndexOutOfRangeException if the referenced protocol row is absent.
                    xWrite.WriteElementString("id_valor_ZP",
                        ds.Tables["z_zjist_prot"].Select("kod=" + dpvp_dilc["k_zjist_protokol"])[0]["znacka"].ToString().Trim());

                    xWrite.WriteElementString("procento", kDecimal(dpvp_dilc["procento"]));

                    xWrite.WriteEndElement();
                }

                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the joint protocols of stage row dR from z_zjist_prot_sdruzeni. The element
        /// layout mostly matches ExportujZP, with no retention or valorization fields and with a
        /// SeznamZP list of member protocols added.
        /// </summary>
        void ExportujZPSdruzeni(XmlTextWriter xWrite, DataSet ds, DataRow dR)
        {
            DataRow[] DS = ds.Tables["z_zjist_prot_sdruzeni"].Select("k_etapa=" + dR["kod"]);
            if (DS.Length > 0)
            {
                // Holds the trimmed marks already written in this call only, so duplicates are
                // detected within one stage but not across calls.
                ArrayList arr11 = new ArrayList();

                xWrite.WriteStartElement("SdruzeneZjistovaciProtokoly");
                foreach (DataRow dpvp_dilc in DS)
                {
                    xWrite.WriteStartElement("SdruzenyZjistovaciProtokol");

                    string Znacka = string.Empty;
                    // The first occurrence of a mark is kept unchanged. Only repeats are renamed,
                    // and the new name is written back into the DataSet row so the id_ZP written
                    // below uses it.
                    if (!arr11.Contains(dpvp_dilc["znacka"].ToString().Trim()))
                    {
                        arr11.Add(dpvp_dilc["znacka"].ToString().Trim());
                    }
                    else
                    {
                        if ((dpvp_dilc["znacka"] == DBNull.Value) || (dpvp_dilc["znacka"].ToString().Trim() == string.Empty))
                        {
                            // A blank or null repeat becomes "ZP_0~" plus the number of marks seen
                            // so far. With two marks already recorded, it becomes "ZP_0~2".
                            Znacka = "ZP_0" + "~" + arr11.Count.ToString().Trim();
                            arr11.Add(Znacka);
                            dpvp_dilc["znacka"] = Znacka;
                        }
                        else
                        {
                            if (dpvp_dilc["znacka"].ToString().Trim().Length >= 14)
                            {
                                // For marks of 14 or more characters, the four characters at index
                                // 10 are replaced by "~" plus the count. Replace swaps every
                                // occurrence of that four-character text, not only the one at
                                // index 10. With 3 marks seen, "ABCDEFGHIJKLMN" becomes
                                // "ABCDEFGHIJ~3".
                                Znacka = dpvp_dilc["znacka"].ToString().Trim().Replace(dpvp_dilc["znacka"].ToString().Trim().Substring(10, 4), "~" + arr11.Count.ToString().Trim());
                                dpvp_dilc["znacka"] = Znacka;
                                arr11.Add(Znacka);
                            }
                            else
                            {
                                // Shorter repeats just get the count appended. A second "A" after
                                // one recorded mark becomes "A1".
                                Znacka = dpvp_dilc["znacka"].ToString().Trim() + arr11.Count.ToString().Trim();
                                dpvp_dilc["znacka"] = Znacka;
                                arr11.Add(Znacka);
                            }
                        }
                    }


                    xWrite.WriteElementString("id_ZP",
                        kString(dpvp_dilc["znacka"]));

                    // The Dodatek element is always written. It stays empty when k_dodatek is
                    // null, and the (int) cast expects the column to hold Int32.
                    xWrite.WriteStartElement("Dodatek");
                    if (dpvp_dilc["k_dodatek"] != DBNull.Value)
                        ExportujDodatek(xWrite, (int)dpvp_dilc["k_dodatek"], ds);
                    xWrite.WriteEndElement();

                    

                    xWrite.WriteElementString("vystaveni", kDateTime(dpvp_dilc["vystaveni"]));

                    xWrite.WriteElementString("id_obdobi",
                              kInteger(dpvp_dilc["k_vyr_fak"]));

                    xWrite.WriteElementString("id_investor",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_investor"])));

                    xWrite.WriteElementString("id_dodavatel",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_dodavatel"])));

                    xWrite.WriteElementString("id_ing_st",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_investor"])));

                    // The organizational-unit reference is written only when k_provadi is set.
                    // Otherwise nothing is emitted for it.
                    if (dpvp_dilc["k_provadi"] != DBNull.Value)
                        ExportOdkazuUtvaru(xWrite, VratEnumeratorProUtvary(ds, dpvp_dilc["k_provadi"]));

                    xWrite.WriteElementString("kurz", kDecimal(dpvp_dilc["kurz"]));

                    xWrite.WriteElementString("misto_stavby", kString(dpvp_dilc["misto_stavby"]));
                    xWrite.WriteElementString("okres", kString(dpvp_dilc["okres"]));
                    xWrite.WriteElementString("smlouva_objednatel", kString(dpvp_dilc["smlouva_objednatel"]));
                    xWrite.WriteElementString("za_zhotovitele", kString(dpvp_dilc["za_zhotovitele"]));
                    xWrite.WriteElementString("za_objednatele", kString(dpvp_dilc["za_objednatele"]));
                    xWrite.WriteElementString("za_zhot_f", kString(dpvp_dilc["za_zhot_f"]));
                    xWrite.WriteElementString("za_obje_f", kString(dpvp_dilc["za_obje_f"]));
                    xWrite.WriteElementString("prenes_DPH", kInteger(dpvp_dilc["prenes_DPH"]));
                    xWrite.WriteElementString("za_zhotov2", kString(dpvp_dilc["za_zhotov2"]));
                    xWrite.WriteElementString("za_objedn2", kString(dpvp_dilc["za_objedn2"]));
                    xWrite.WriteElementString("za_zhot_f2", kString(dpvp_dilc["za_zhot_f2"]));
                    xWrite.WriteElementString("za_obje_f2", kString(dpvp_dilc["za_obje_f2"]));
                    xWrite.WriteElementString("kde", kString(dpvp_dilc["kde"]));
                    xWrite.WriteElementString("ing_popis_f", kString(dpvp_dilc["ing_popis_f"]));
                    xWrite.WriteElementString("ing_stavby", kString(dpvp_dilc["ing_stavby"]));
                    xWrite.WriteElementString("ing_funkce", kString(dpvp_dilc["ing_funkce"]));
                    xWrite.WriteElementString("mesic_dan_obdobi", kString(dpvp_dilc["mesic_dan_obdobi"]));
                    xWrite.WriteElementString("rok_dan_obdobi", kString(dpvp_dilc["rok_dan_obdobi"]));
                    xWrite.WriteElementString("teldarel_schvaleno", kString(dpvp_dilc["teldarel_schvaleno"]));
                    xWrite.WriteElementString("datum_schvaleno", kDateTime(dpvp_dilc["datum_schvaleno"]));
                    xWrite.WriteElementString("datum_neschvaleno", kDateTime(dpvp_dilc["datum_neschvaleno"]));
                    xWrite.WriteElementString("komentar", kString(dpvp_dilc["komentar"]));

                    // If reading the column or converting it throws, storno is still written with
                    // the fallback "0". For zapocitatelne below, the fallback is "1". This keeps
                    // both elements present even when the row lacks the column.
                    try { xWrite.WriteElementString("storno", kBool(dpvp_dilc["storno"])); }
                    catch
                    { xWrite.WriteElementString("storno", "0"); }

                    try { xWrite.WriteElementString("zapocitatelne", kBool(dpvp_dilc["zapocitatelne"])); }
                    catch
                    { xWrite.WriteElementString("zapocitatelne", "1"); }


                    // Lists the protocols whose k_zp_sdruzeni points at this joint protocol,
                    // placed before the smlouva element.
                    ZapisSeznamPodrizenychZP(Convert.ToInt32(dpvp_dilc["kod"]), xWrite, ds);
                    xWrite.WriteElementString("smlouva", kString(dpvp_dilc["smlouva"]));

                    xWrite.WriteEndElement();
                }

                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a SeznamZP element with one id_ZP per row of z_zjist_prot that belongs to the
        /// given joint protocol. The element appears even when the list is empty.
        /// </summary>
        private void ZapisSeznamPodrizenychZP(int kodSdruzenehoZP, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] ZPs = ds.Tables["z_zjist_prot"].Select("k_zp_sdruzeni = " + kodSdruzenehoZP);
            xmlWriter.WriteStartElement("SeznamZP");
            foreach(DataRow dr in ZPs)
                xmlWriter.WriteElementString("id_ZP", dr["znacka"].ToString().TrimEnd());
            xmlWriter.WriteEndElement(); //UzavriSeznamPodrizenychZP
        }

        /// <summary>
        /// Zakomponování exportu Zjišťovacího protokolu
        /// </summary>
        void ExportujZP(XmlTextWriter xWrite, DataSet ds, DataRow dR)
        {
            // Protocols are selected by k_etapa of the stage row. When none match, no
            // ZjistovaciProtokoly wrapper is written at all.
            DataRow[] DS = ds.Tables["z_zjist_prot"].Select("k_etapa=" + dR["kod"]);
            if (DS.Length > 0)
            {
                // Duplicate handling below follows the same rules as in ExportujZPSdruzeni.
                // Because the renamed marks are stored back into z_zjist_prot, ExportujPolozkyZP,
                // ExportujValorNaOBJ and ZapisSeznamPodrizenychZP refer to the new names only when
                // they run after this method.
                ArrayList arr11 = new ArrayList();

                xWrite.WriteStartElement("ZjistovaciProtokoly");
                foreach (DataRow dpvp_dilc in DS)
                {
                    xWrite.WriteStartElement("ZjistovaciProtokol");

                    string Znacka = string.Empty;
                    if (!arr11.Contains(dpvp_dilc["znacka"].ToString().Trim()))
                    {
                        arr11.Add(dpvp_dilc["znacka"].ToString().Trim());
                    }
                    else
                    {
                        if ((dpvp_dilc["znacka"] == DBNull.Value) || (dpvp_dilc["znacka"].ToString().Trim() == string.Empty))
                        {
                            Znacka = "ZP_0" + "~" + arr11.Count.ToString().Trim();
                            arr11.Add(Znacka);
                            dpvp_dilc["znacka"] = Znacka;
                        }
                        else
                        {
                            if (dpvp_dilc["znacka"].ToString().Trim().Length >= 14)
                            {
                                Znacka = dpvp_dilc["znacka"].ToString().Trim().Replace(dpvp_dilc["znacka"].ToString().Trim().Substring(10, 4), "~" + arr11.Count.ToString().Trim());
                                dpvp_dilc["znacka"] = Znacka;
                                arr11.Add(Znacka);
                            }
                            else
                            {
                                Znacka = dpvp_dilc["znacka"].ToString().Trim() + arr11.Count.ToString().Trim();
                                dpvp_dilc["znacka"] = Znacka;
                                arr11.Add(Znacka);
                            }
                        }
                    }


                    xWrite.WriteElementString("id_ZP",
                        kString(dpvp_dilc["znacka"]));

                    xWrite.WriteStartElement("Dodatek");
                    if (dpvp_dilc["k_dodatek"] != DBNull.Value)
                        ExportujDodatek( xWrite, (int) dpvp_dilc["k_dodatek"],ds );
                    xWrite.WriteEndElement();

                    xWrite.WriteElementString("vystaveni", kDateTime(dpvp_dilc["vystaveni"]));

                    xWrite.WriteElementString("id_obdobi",
                              kInteger(dpvp_dilc["k_vyr_fak"]));

                    xWrite.WriteElementString("id_investor",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_investor"])));

                    xWrite.WriteElementString("id_dodavatel",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_dodavatel"])));

                    xWrite.WriteElementString("id_ing_st",
                        kString(prevedID(ds, "c_partneri", dpvp_dilc["k_investor"])));

                    if (dpvp_dilc["k_provadi"] != DBNull.Value)
                        ExportOdkazuUtvaru(xWrite, VratEnumeratorProUtvary(ds, dpvp_dilc["k_provadi"]));

                    xWrite.WriteElementString("kurz", kDecimal(dpvp_dilc["kurz"]));

                    // Retention, valorization and withholding amounts appear only in this
                    // plain-protocol element, not in the joint one.
                    xWrite.WriteElementString("valorizace_procento", kDecimal(dpvp_dilc["valorizace_p"]));
                    xWrite.WriteElementString("pozastavka_procento", kDecimal(dpvp_dilc["pozastavka_p"]));
                    xWrite.WriteElementString("pozastavka", kDecimal(dpvp_dilc["pozastavka"]));

                    xWrite.WriteElementString("misto_stavby", kString(dpvp_dilc["misto_stavby"]));
                    xWrite.WriteElementString("okres", kString(dpvp_dilc["okres"]));
                    xWrite.WriteElementString("smlouva_objednatel", kString(dpvp_dilc["smlouva_objednatel"]));
                    xWrite.WriteElementString("za_zhotovitele", kString(dpvp_dilc["za_zhotovitele"]));
                    xWrite.WriteElementString("za_objednatele", kString(dpvp_dilc["za_objednatele"]));
                    xWrite.WriteElementString("za_zhot_f", kString(dpvp_dilc["za_zhot_f"]));
                    xWrite.WriteElementString("za_obje_f", kString(dpvp_dilc["za_obje_f"]));
                    xWrite.WriteElementString("prenes_DPH", kInteger(dpvp_dilc["prenes_DPH"]));
                    xWrite.WriteElementString("za_zhotov2", kString(dpvp_dilc["za_zhotov2"]));
                    xWrite.WriteElementString("za_objedn2", kString(dpvp_dilc["za_objedn2"]));
                    xWrite.WriteElementString("za_zhot_f2", kString(dpvp_dilc["za_zhot_f2"]));
                    xWrite.WriteElementString("za_obje_f2", kString(dpvp_dilc["za_obje_f2"]));
                    xWrite.WriteElementString("kde", kString(dpvp_dilc["kde"]));
                    xWrite.WriteElementString("zadrzne", kDecimal(dpvp_dilc["zadrzne"]));
                    xWrite.WriteElementString("zadrzne_procento", kDecimal(dpvp_dilc["zadrzne_p"]));
                    xWrite.WriteElementString("ing_popis_f", kString(dpvp_dilc["ing_popis_f"]));
                    xWrite.WriteElementString("ing_stavby", kString(dpvp_dilc["ing_stavby"]));
                    xWrite.WriteElementString("ing_funkce", kString(dpvp_dilc["ing_funkce"]));
                    xWrite.WriteElementString("mesic_dan_obdobi", kString(dpvp_dilc["mesic_dan_obdobi"]));
                    xWrite.WriteElementString("rok_dan_obdobi", kString(dpvp_dilc["rok_dan_obdobi"]));
                    xWrite.WriteElementString("teldarel_schvaleno", kString(dpvp_dilc["teldarel_schvaleno"]));
                    xWrite.WriteElementString("datum_schvaleno", kDateTime(dpvp_dilc["datum_schvaleno"])); 
                    xWrite.WriteElementString("datum_neschvaleno", kDateTime(dpvp_dilc["datum_neschvaleno"]));
                    xWrite.WriteElementString("komentar", kString(dpvp_dilc["komentar"]));
                    xWrite.WriteElementString("typ_zp", kInteger(dpvp_dilc["typ_zp"]));
                    if (TELDAREL_EU_fondy)
                    {
                       // Only a value boxed as int is passed through. DBNull or a value of any
                       // other numeric type falls back to phase 2.
                       xWrite.WriteElementString("faze_ZP", dpvp_dilc["typ_teldarel_faze_ZP"] is int ? kInteger(dpvp_dilc["typ_teldarel_faze_ZP"]) : kInteger(2));
                    }

                    try { xWrite.WriteElementString("storno", kBool(dpvp_dilc["storno"])); }
                    catch
                    { xWrite.WriteElementString("storno", "0"); }

                    try { xWrite.WriteElementString("zapocitatelne", kBool(dpvp_dilc["zapocitatelne"])); }
                    catch
                    { xWrite.WriteElementString("zapocitatelne", "1"); }

                    // pokud je zapnuta Volba spolecne faktury s ZP tak zapiseme Znacku FA ke kteremu ZP paruje (problemy s pozastavkovymi FA)
                    if (Convert.ToBoolean(dsSetup.Tables["nastaveni"].Rows[0]["vazba_ZP_FA"]) && dpvp_dilc["k_faktura"] != DBNull.Value)
                    {
                        DataRow[] drs_FA = ds.Tables["f_faktury"].Select("kod=" + dpvp_dilc["k_faktura"]);
                        // The invoice mark is written only when exactly one f_faktury row has this
                        // kod.
                        if (drs_FA.Length == 1)
                        {
                            // The duplicate check runs first, and the next line reads znacka again
                            // from the same row. If the check renamed it, the written id_faktura
                            // carries the "~n" suffix.
                            KontrolaJedinZnFA(ds, drs_FA[0]["znacka"].ToString().TrimEnd());
                            xWrite.WriteElementString("id_faktura", drs_FA[0]["znacka"].ToString().TrimEnd());
                        }
                    }


                    xWrite.WriteElementString("smlouva", kString(dpvp_dilc["smlouva"]));

                    xWrite.WriteEndElement();
                }

                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Makes an invoice mark unique within f_faktury. If exactly one row has it, nothing
        /// changes. If none has it, the loop does nothing.
        /// </summary>
        private void KontrolaJedinZnFA(DataSet ds, string zn_FA)
        {
            // Single quotes are doubled so a mark containing an apostrophe does not break the
            // DataTable filter expression.
            DataRow[] drs_FA = ds.Tables["f_faktury"].Select("znacka ='" + zn_FA.TrimEnd().Replace("'", "''") + "'");
            if (drs_FA.Length != 1)
            {
                // pokud jsou ve znacke stejne pridame na konec ~ + cislo
                foreach (DataRow dr in drs_FA)
                {
                    // Each row gets the smallest suffix "~n" (n from 0) that no row has yet. The
                    // rename takes effect immediately, so the next row's search sees it. Two
                    // invoices "F1" become "F1~0" and then "F1~1", since "F1~0" exists by the
                    // second pass.
                    Int32 n_poradi = 0;
                    DataRow[] drs_bude_stajne = ds.Tables["f_faktury"].Select("znacka ='" + dr["znacka"].ToString().TrimEnd().Replace("'", "''") + "~" + n_poradi.ToString() + "'");
                    while (drs_bude_stajne.Length != 0)
                    {
                        n_poradi++;
                        drs_bude_stajne = ds.Tables["f_faktury"].Select("znacka ='" + dr["znacka"].ToString().TrimEnd().Replace("'", "''") + "~" + n_poradi.ToString() + "'");
                    }
                    dr["znacka"] = dr["znacka"].ToString().TrimEnd() + "~" + n_poradi.ToString();
                }
            }

        }

        /// <summary>
        /// Writes the addendum's mark, then finds the tree node of type 17 that refers to this
        /// addendum. It climbs to that node's parent through k_predch and passes the parent's
        /// k_vety to ZapisObjekt. Each [0] throws IndexOutOfRangeException if a lookup finds no
        /// row.
        /// </summary>
        private void ExportujDodatek(XmlTextWriter xmlWrite, Int32 k_dodatek, DataSet ds)
        {
            xmlWrite.WriteElementString("id_dodatek",
                           kString(ds.Tables["r_dodatky"].Select("kod=" + k_dodatek)[0]["znacka"]));

            Int32 kType17_ID = Convert.ToInt32(ds.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety=" + k_dodatek)[0]["k_predch"]);
            // The first value is a node kod in r_strom. This line converts it into the record key
            // that the parent node points to.
            kType17_ID = Convert.ToInt32(ds.Tables["r_strom"].Select("kod=" + kType17_ID)[0]["k_vety"]);

            ZapisObjekt(kType17_ID, xmlWrite, ds);
        }

        //Podrobnosti o sdruženi
        void ExportujProcentoSdruzeni(XmlTextWriter xWrite, DataSet ds, int kod)
        {
            DataRow[] DS = ds.Tables["r_polozky_procento_sdruzeni"].Select("k_r_polozky_dod is null and k_polozka = " + kod);
            if (DS.Length > 0)
            {
                xWrite.WriteStartElement("RozpisProcentoSdruzeni");
                foreach (DataRow dpvp_dilc in DS)
                {
                    xWrite.WriteStartElement("RozpisProcent");


                    // Members are identified by their poradi in r_zakazky_clenove_sdruzeni, not by
                    // key. A missing member row throws at [0].
                    xWrite.WriteElementString("poradiSdruzeni",
                        ds.Tables["r_zakazky_clenove_sdruzeni"].Select("kod= " + dpvp_dilc["k_clen"])[0]["poradi"].ToString().Trim());

                    // procento and mnozstvi are written with plain ToString, so their number
                    // format follows the current thread culture.
                    xWrite.WriteElementString("procento", dpvp_dilc["procento"].ToString().Trim());
                    xWrite.WriteElementString("mnozstvi", dpvp_dilc["mnozstvi"].ToString().Trim());

                    xWrite.WriteEndElement();
                }

                xWrite.WriteEndElement();
            }
        }
        //Podrobnosti o sdruženi

        void ExportujProcentoSdruzeniPolDod(XmlTextWriter xWrite, DataSet ds, int kod)
        {
            DataRow[] DS = ds.Tables["r_polozky_procento_sdruzeni"].Select("k_r_polozky_dod = " + kod);
            if (DS.Length > 0)
            {
                xWrite.WriteStartElement("RozpisProcentoSdruzeni");
                foreach (DataRow dpvp_dilc in DS)
                {
                    xWrite.WriteStartElement("RozpisProcent");


                    xWrite.WriteElementString("poradiSdruzeni",
                        ds.Tables["r_zakazky_clenove_sdruzeni"].Select("kod= " + dpvp_dilc["k_clen"])[0]["poradi"].ToString().Trim());

                    xWrite.WriteElementString("procento", dpvp_dilc["procento"].ToString().Trim());
                    xWrite.WriteElementString("mnozstvi", dpvp_dilc["mnozstvi"].ToString().Trim());

                    xWrite.WriteEndElement();
                }

                xWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the drawdown of item kod for each protocol row in z_polozky. Each row nests its
        /// subsupplier lines from z_polozky_subd, and that block is omitted when there are none.
        /// </summary>
        void ExportujPolozkyZP(XmlTextWriter xWrite, DataSet ds, int kod)
        {
            DataRow[] DSx = ds.Tables["z_polozky"].Select("k_polozka = " + kod);
            if (DSx.Length > 0)
            {
                xWrite.WriteStartElement("cerpani_PR");
                foreach (DataRow dpvp_dilc1 in DSx)
                {
                    xWrite.WriteStartElement("Cerpani_PR_ZP");

                    // The protocol mark is read at this moment, so it matches the id_ZP written by
                    // ExportujZP only if that method already renamed any duplicates.
                    xWrite.WriteElementString("id_zp",
                    ds.Tables["z_zjist_prot"].Select("kod= " + dpvp_dilc1["k_zjist_protokol"])[0]["znacka"].ToString().Trim());

                    // These raw values go through ToString().Trim(), unlike the subsupplier
                    // amounts below, which pass through kDecimal.
                    xWrite.WriteElementString("mnozstvi", dpvp_dilc1["mnozstvi"].ToString().Trim());
                    xWrite.WriteElementString("provedeno", dpvp_dilc1["provedeno"].ToString().Trim());
                    xWrite.WriteElementString("typ_sazby", dpvp_dilc1["typ_sazby"].ToString().Trim());
                    xWrite.WriteElementString("vymera", dpvp_dilc1["vymera"].ToString().Trim());

                    DataRow[] DS1 = ds.Tables["z_polozky_subd"].Select("k_z_polozka=" + dpvp_dilc1["kod"]);
                    if (DS1.Length > 0)
                    {
                        xWrite.WriteStartElement("Dodavatele_cerpani");
                        foreach (DataRow dpvp_dilc2 in DS1)
                        {
                            xWrite.WriteStartElement("Dodavatel_cerpani");
                            xWrite.WriteElementString("id_typ_pkv",
                                kString(prevedID(ds, "c_kv_typy", dpvp_dilc2["k_typ_pkv"])));

                            if (dpvp_dilc2["k_typ_pkv"] != DBNull.Value)
                            {
                                // The supplier kind is looked up through
                                // modulAspeServer.modulAspeSpravce.AspeTabulky rather than through
                                // the DataSet ds. When the lookup yields DBNull, neither dodavatel
                                // nor id_dodavatel is written for this line.
                                object typ_pkv = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod = " + dpvp_dilc2["k_typ_pkv"].ToString());
                                if (typ_pkv != DBNull.Value)
                                {
                                    // The value is compared as a boxed byte, so a result of
                                    // another numeric type matches neither branch. Kind 3 resolves
                                    // k_dodavatel in c_partneri, and kind 4 resolves it in
                                    // c_utvary.
                                    if (typ_pkv.Equals((byte)3))
                                    {
                                        xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", dpvp_dilc2["k_dodavatel"])));
                                    }
                                    else
                                    {
                                        if (typ_pkv.Equals((byte)4))
                                        {
                                            xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_utvary", dpvp_dilc2["k_dodavatel"])));
                                        }
                                        else
                                        {
                                            // Any other kind writes an empty dodavatel element
                                            // plus an empty id_dodavatel, the same shape as when
                                            // k_typ_pkv is null.
                                            xWrite.WriteStartElement("dodavatel");
                                            xWrite.WriteEndElement();
                                            xWrite.WriteElementString("id_dodavatel", string.Empty);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                xWrite.WriteStartElement("dodavatel");
                                xWrite.WriteEndElement();
                                xWrite.WriteElementString("id_dodavatel", string.Empty);
                            }

                            // Quantity, completed amount and unit price are written for every
                            // subsupplier line, whatever the supplier kind.
                            xWrite.WriteElementString("mnozstvi", kDecimal(dpvp_dilc2["mnozstvi"]));
                            xWrite.WriteElementString("provedeno", kDecimal(dpvp_dilc2["provedeno"]));
                            xWrite.WriteElementString("jedn_cena", kDecimal(dpvp_dilc2["jc"]));
                            xWrite.WriteEndElement();
                        }

                        xWrite.WriteEndElement();
                    }

                    xWrite.WriteEndElement();
                }
                xWrite.WriteEndElement();
            }
        }

        #endregion
    }


}

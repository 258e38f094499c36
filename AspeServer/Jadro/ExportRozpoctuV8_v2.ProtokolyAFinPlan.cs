/*
 * Writes sections of a budget export as XML through an XmlTextWriter, reading them from the tables
 * of a DataSet: financial plan breakdowns, interruption links, valorization protocols, cost
 * objects, JRBU categories and lists, and construction changes. Each export method opens and
 * closes its own elements, so the writer must already be inside the intended parent element. One
 * method also removes protocols and invoices tied to objects that are not being exported. Shared
 * fields carry state between methods: ZPMazat and FAMazat collect the removed keys, and
 * ArrNeExportobvaneJRBU is filled by ExportJRBUKateg and read by ExportujJRBUKategPolozky.
 */
using System;
using System.Collections;
using System.Linq;
using Aldemex.Dms.DataLayer;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;
using System.Xml;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        /// <summary>
        /// For every object marked as not exported, walks its tree branch upward and deletes the
        /// protocols and invoices on each stage, together with their items, sub-items and
        /// installments.
        /// </summary>
        private void promazatCastiZPaFANeimportovat(DataSet ds)
        {
            // Both lists are reset once per call and then grow across every object and tree level,
            // so after the call they hold every protocol and invoice key that was removed.
            ZPMazat = new ArrayList();
            FAMazat = new ArrayList();

            // Only objects whose setup row has exportovat false are pruned; exported objects leave
            // the DataSet untouched.
            foreach (DataRow drObjekt in dsSetup.Tables["objekty"].Select("exportovat = 'False'"))
            {
                // Each such object and every ancestor reached through k_predch must exist in
                // r_strom, because drrStrom[0] is read without a length check.
                DataRow[] drrStrom = ds.Tables["r_strom"].Select("kod = " + drObjekt["kodobjektu"].ToString());

                // Climbs from the object's node through k_predch and handles each node, stopping
                // at the first node of type 11 without handling it; if the object's own node is
                // type 11, nothing is removed for that object.
                while (Convert.ToInt32(drrStrom[0]["k_typ_uzlu"]) != 11)
                {
                    // Protocols are matched by k_etapa against the node's k_vety, not against its
                    // kod.
                    foreach (DataRow drZP in ds.Tables["z_zjist_prot"].Select("k_etapa =" + drrStrom[0]["k_vety"]))
                    {
                        // Protocol keys are added without a Contains check; a repeated key only
                        // causes an extra Select that finds nothing.
                        ZPMazat.Add(drZP["kod"]);

                        // k_faktura is taken only when it holds an Int32, so a protocol without an
                        // invoice (DBNull) adds nothing; invoice keys are kept unique.
                        if (drZP["k_faktura"] is Int32)
                        {
                            if (!FAMazat.Contains(drZP["k_faktura"]))
                            {
                                FAMazat.Add(drZP["k_faktura"]);
                            }
                        }
                    }

                    // An invoice is also collected when any of its items sits on this node's
                    // stage, even if no protocol refers to it.
                    foreach (DataRow drFA in ds.Tables["f_faktury_polozky"].Select("k_etapa =" + drrStrom[0]["k_vety"]))
                    {
                        if (!FAMazat.Contains(drFA["k_faktura"]))
                        {
                            FAMazat.Add(drFA["k_faktura"]);
                        }
                    }

                    // The whole list is replayed at every level, so keys removed at a lower level
                    // select no rows now and their loops run zero times.
                    foreach (object kod in ZPMazat)
                    {
                        DataRow[] drrZP = ds.Tables["z_zjist_prot"].Select("kod =" + kod);
                        // Deletion runs from the deepest table upward: sub-rows of each item, then
                        // the item, then the protocol itself.
                        while (drrZP.Length != 0)
                        {
                            DataRow[] drrZP_pol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drrZP[0]["kod"]);
                            while (drrZP_pol.Length != 0)
                            {
                                DataRow[] drrZP_pol_subd = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drrZP_pol[0]["kod"]);
                                while (drrZP_pol_subd.Length != 0)
                                {
                                    // Delete marks the row, and AcceptChanges then removes it from
                                    // the table, so the table's change tracking will not report it
                                    // as a deletion; AcceptChanges also commits every other
                                    // pending change in that table. The array is re-selected after
                                    // each removal instead of iterating the old result.
                                    drrZP_pol_subd[0].Delete();
                                    ds.Tables["z_polozky_subd"].AcceptChanges();
                                    drrZP_pol_subd = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drrZP_pol[0]["kod"]);
                                }

                                drrZP_pol[0].Delete();
                                ds.Tables["z_polozky"].AcceptChanges();
                                drrZP_pol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drrZP[0]["kod"]);
                            }

                            drrZP[0].Delete();
                            ds.Tables["z_zjist_prot"].AcceptChanges();
                            drrZP = ds.Tables["z_zjist_prot"].Select("kod =" + kod);
                        }
                    }

                    // Invoices follow the same pattern. Every item of a collected invoice is
                    // removed, including items on other stages, and so are its f_inv_splatky rows.
                    foreach (object kod in FAMazat)
                    {
                        DataRow[] drrFA = ds.Tables["f_faktury"].Select("kod =" + kod);
                        while (drrFA.Length != 0)
                        {
                            DataRow[] drrFA_pol = ds.Tables["f_faktury_polozky"].Select("k_faktura =" + drrFA[0]["kod"]);
                            while (drrFA_pol.Length != 0)
                            {
                                DataRow[] drrFA_pol_subd = ds.Tables["f_faktury_subd"].Select("k_faktura_polozka =" + drrFA_pol[0]["kod"]);
                                while (drrFA_pol_subd.Length != 0)
                                {
                                    drrFA_pol_subd[0].Delete();
                                    ds.Tables["f_faktury_subd"].AcceptChanges();
                                    drrFA_pol_subd = ds.Tables["f_faktury_subd"].Select("k_faktura_polozka =" + drrFA_pol[0]["kod"]);
                                }

                                drrFA_pol[0].Delete();
                                ds.Tables["f_faktury_polozky"].AcceptChanges();
                                drrFA_pol = ds.Tables["f_faktury_polozky"].Select("k_faktura =" + drrFA[0]["kod"]);
                            }

                            // The item array variable is reused here for the invoice's installment
                            // rows.
                            drrFA_pol = ds.Tables["f_inv_splatky"].Select("k_faktura =" + drrFA[0]["kod"]);
                            while (drrFA_pol.Length != 0)
                            {
                                drrFA_pol[0].Delete();
                                ds.Tables["f_inv_splatky"].AcceptChanges();
                                drrFA_pol = ds.Tables["f_inv_splatky"].Select("k_faktura =" + drrFA[0]["kod"]);
                            }

                            drrFA[0].Delete();
                            ds.Tables["f_faktury"].AcceptChanges();
                            drrFA = ds.Tables["f_faktury"].Select("kod =" + kod);
                        }
                    }

                    // Moves to the parent node; the loop condition then checks that node's type.
                    drrStrom = ds.Tables["r_strom"].Select("kod = " + drrStrom[0]["k_predch"].ToString());
                }
            }
        }

        /// <summary>
        /// Writes one FinPlan element for the hgm_fp_rozpis rows whose kod equals kRstrom; when no
        /// rows match, the element is closed at once and left empty.
        /// </summary>
        private void ExportujFinPlan(XmlTextWriter xWrite, DataSet ds, int kRstrom)
        {
            DataRow[] drrHgmFpRozpisy = ds.Tables["hgm_fp_rozpis"].Select("kod=" + kRstrom);
            xWrite.WriteStartElement("FinPlan");

            if(drrHgmFpRozpisy.Length == 0)
            {
                xWrite.WriteEndElement();
                return;
            }

            xWrite.WriteStartElement("Verze");

            // A null value makes WriteElementString write an empty id_verze element.
            xWrite.WriteElementString("id_verze", null);

            xWrite.WriteStartElement("Rozpisy");

            foreach(var dr in drrHgmFpRozpisy)
            {
                xWrite.WriteStartElement("Rozpis");

                // Field<int> and Field<decimal> throw on DBNull, so rok, mesic and cena_plan must
                // be filled. ToString uses the current thread culture, so 1234.5m comes out as
                // "1234.5" or "1234,5" depending on that culture.
                xWrite.WriteElementString("rok", dr.Field<int>("rok").ToString());

                xWrite.WriteElementString("mesic", dr.Field<int>("mesic").ToString());

                xWrite.WriteElementString("cena_plan", dr.Field<decimal>("cena_plan").ToString());

                // A null actual price is written as the literal "0.00", which does not follow the
                // culture the way a non-null value does.
                xWrite.WriteElementString("cena_skut", dr.Field<decimal?>("cena_skut").HasValue ?
                        dr.Field<decimal>("cena_skut").ToString() : "0.00");

                xWrite.WriteEndElement();
            }

            xWrite.WriteEndElement(); //" Rozpisy"

            xWrite.WriteEndElement(); //" Verze"

            xWrite.WriteEndElement();//" FinPlan"
        }

        /// <summary>
        /// With dR null, writes the links whose k_rstrom is null; otherwise writes the links of
        /// dR's kod. The wrapper element is written even when no rows match.
        /// </summary>
        private void ExportPreruseni(XmlTextWriter xWrite, DataSet ds,  DataRow dR)
        {
            DataRow[] drrPreruseniVazby;
            if (dR == null)
                drrPreruseniVazby = ds.Tables["p_preruseni_vazby"].Select("k_rstrom is null");
            else
                drrPreruseniVazby = ds.Tables["p_preruseni_vazby"].Select("k_rstrom=" + dR.Field<int>("kod"));

            xWrite.WriteStartElement("PreruseniVazby");

            foreach (System.Data.DataRow pV in drrPreruseniVazby)
            {
                xWrite.WriteStartElement("PreruseniVazba");

                // id_preruseni must be non-null. The other values are nullable, and a null one
                // gives an empty element through Nullable.ToString(). Bools are written as
                // "True"/"False" and dates in the current culture's format.
                xWrite.WriteElementString("id_preruseni", pV.Field<int>("k_preruseni").ToString());
                xWrite.WriteElementString("keepend", pV.Field<bool?>("keepend").ToString());
                xWrite.WriteElementString("odstup", pV.Field<int?>("odstup").ToString());
                xWrite.WriteElementString("plati_od", pV.Field<DateTime?>("plati_od").ToString());
                xWrite.WriteElementString("plati_do", pV.Field<DateTime?>("plati_do").ToString());
                xWrite.WriteElementString("nepouzivat", pV.Field<bool?>("nepouzivat").ToString());

                xWrite.WriteEndElement(); //" PreruseniVazba"
            }

            xWrite.WriteEndElement(); //" PreruseniVazby"
        }

        /// <summary>
        /// When dR is null, the key comes from varianta cast to IRstrom, so varianta must implement
        /// that interface or the cast throws; the element itself is written empty.
        /// </summary>
        private void ExportVerzeFPData(XmlTextWriter xWrite, DataSet ds,  DataRow dR)
        {
            DataRow[] drrRange;
            if (dR == null)
                drrRange = ds.Tables["hgm_fp_ver_data"].Select("k_rstrom=" + ((IRstrom)varianta).KodRStrom);
            else
                drrRange = ds.Tables["hgm_fp_ver_data"].Select("k_rstrom=" + dR.Field<int>("kod"));

            xWrite.WriteStartElement("verzeFPData");

            xWrite.WriteEndElement(); //" verzeFPData"
        }

        /// <summary>
        /// Writes an empty VerzeHGM element.
        /// </summary>
        private void ExportujSeznamVerzi(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("VerzeHGM");
            xWrite.WriteEndElement(); //" VerzeHGM"
        }

        public ArrayList dodatkyKExportu {get;set;}

        /// <summary>
        /// Writes protocols with no k_etapa as valorization protocols and gives repeated marks
        /// unique values. When there are no such rows, not even the wrapper element is written.
        /// </summary>
        private void ExportujVZP(XmlTextWriter xWrite, DataSet ds)
        {
            DataRow[] drrZP = ds.Tables["z_zjist_prot"].Select("k_etapa is null");

            if (drrZP.Length != 0)
            {
                // Holds each trimmed mark already used in this call; its Count supplies the number
                // used to rename a repeated mark.
                ArrayList arznZP = new ArrayList();
                xWrite.WriteStartElement("ValorizacniZjistovaciProtokoly");
                foreach (DataRow dr in drrZP)
                {
                    xWrite.WriteStartElement("ValorizacniZP");

                    int zn = 0;
                    string znacka = string.Empty;

                    // A first occurrence is kept unchanged, including the first blank mark,
                    // because DBNull.ToString() gives "" and "" is not yet listed.
                    if (!arznZP.Contains(dr["znacka"].ToString().Trim()))
                    {
                        arznZP.Add(dr["znacka"].ToString().Trim());
                    }
                    else if (dr["znacka"] == DBNull.Value || dr["znacka"].ToString().Trim() == string.Empty)
                    {
                        // A repeated blank mark becomes "ZP_0~" plus the list size; for example,
                        // with "A" and "" already listed, the next blank mark becomes "ZP_0~2".
                        zn = arznZP.Count;
                        znacka = "ZP_0~" + zn.ToString().Trim();
                        arznZP.Add(znacka);
                        // The new mark is written back into the row, so later reads of this
                        // protocol from ds see the renamed value.
                        dr["znacka"] = znacka;
                    }
                    else
                    {
                        // For a repeated mark of 14 or more characters, the four characters at
                        // offsets 10 to 13 are replaced by "~" and the count. string.Replace swaps
                        // every occurrence of those four characters; for example, "ABCDEFGHIJKLMN"
                        // with count 3 becomes "ABCDEFGHIJ~3".
                        if (dr["znacka"].ToString().Trim().Length >= 14)
                        {
                            zn = arznZP.Count;
                            znacka = dr["znacka"].ToString().Trim().Replace(dr["znacka"].ToString().Trim().Substring(10, 4), "~" + zn.ToString().Trim());
                            dr["znacka"] = znacka;
                            arznZP.Add(znacka);
                        }
                        else
                        {
                            // A shorter repeated mark gets the count appended; for example, "ZP1"
                            // with count 2 becomes "ZP12".
                            zn = arznZP.Count;
                            znacka = dr["znacka"].ToString().Trim() + zn.ToString().Trim();
                            dr["znacka"] = znacka;
                            arznZP.Add(znacka);
                        }
                    }
                    xWrite.WriteElementString("id_valor_ZP", kString(dr["znacka"]));

                    xWrite.WriteElementString("vystaveni", kDateTime(dr["vystaveni"]));

                    // When the valorization date is missing, the issue date is written in its
                    // place.
                    if (dr["datum_valor_vyprac"] != DBNull.Value)
                        xWrite.WriteElementString("datum_valor_vyprac", kDateTime(dr["datum_valor_vyprac"]));
                    else
                        xWrite.WriteElementString("datum_valor_vyprac", kDateTime(dr["vystaveni"]));

                    xWrite.WriteElementString("id_obdobi", kInteger(dr["k_vyr_fak"]));
                    xWrite.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", dr["k_investor"])));

                    xWrite.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", dr["k_dodavatel"])));

                    xWrite.WriteElementString("id_ing_st", kString(prevedID(ds, "c_partneri", dr["k_investor"])));

                    if (dr["k_provadi"] != DBNull.Value)
                    {
                        // The reference to the performing units is written only when k_provadi is
                        // set.
                        ExportOdkazuUtvaru(xWrite, VratEnumeratorProUtvary(ds, dr["k_provadi"]));
                    }

                    xWrite.WriteElementString("kurz", kDecimal(dr["kurz"]));
                    xWrite.WriteElementString("valorizace_procento", kDecimal(dr["valorizace_p"]));
                    xWrite.WriteElementString("pozastavka_procento", kDecimal(dr["pozastavka_p"]));
                    xWrite.WriteElementString("pozastavka", kDecimal(dr["pozastavka"]));
                    xWrite.WriteElementString("misto_stavby", kString(dr["misto_stavby"]));
                    xWrite.WriteElementString("okres", kString(dr["okres"]));
                    xWrite.WriteElementString("smlouva_objednatel", kString(dr["smlouva_objednatel"]));
                    xWrite.WriteElementString("za_zhotovitele", kString(dr["za_zhotovitele"]));
                    xWrite.WriteElementString("za_objednatele", kString(dr["za_objednatele"]));
                    xWrite.WriteElementString("za_zhot_f", kString(dr["za_zhot_f"]));
                    xWrite.WriteElementString("za_obje_f", kString(dr["za_obje_f"]));
                    xWrite.WriteElementString("prenes_DPH", kInteger(dr["prenes_DPH"]));
                    xWrite.WriteElementString("typ_zp", kInteger(dr["typ_zp"]));
                    xWrite.WriteElementString("za_zhotov2", kString(dr["za_zhotov2"]));
                    xWrite.WriteElementString("za_objedn2", kString(dr["za_objedn2"]));
                    xWrite.WriteElementString("za_zhot_f2", kString(dr["za_zhot_f2"]));
                    xWrite.WriteElementString("za_obje_f2", kString(dr["za_obje_f2"]));
                    xWrite.WriteElementString("kde", kString(dr["kde"]));
                    xWrite.WriteElementString("zadrzne", kDecimal(dr["zadrzne"]));

                    xWrite.WriteElementString("zadrzne_procento", kDecimal(dr["zadrzne_p"]));
                    xWrite.WriteElementString("ing_popis_f", kString(dr["ing_popis_f"]));
                    xWrite.WriteElementString("ing_stavby", kString(dr["ing_stavby"]));
                    xWrite.WriteElementString("ing_funkce", kString(dr["ing_funkce"]));
                    xWrite.WriteElementString("mesic_dan_obdobi", kString(dr["mesic_dan_obdobi"]));
                    xWrite.WriteElementString("rok_dan_obdobi", kString(dr["rok_dan_obdobi"]));
                    xWrite.WriteElementString("teldarel_schvaleno", kString(dr["teldarel_schvaleno"]));
                    xWrite.WriteElementString("datum_schvaleno", kDateTime(dr["datum_schvaleno"]));
                    xWrite.WriteElementString("datum_neschvaleno", kDateTime(dr["datum_neschvaleno"]));
                    xWrite.WriteElementString("komentar", kString(dr["komentar"]));

                    // faze_ZP is written only when TELDAREL_EU_fondy is set; a non-integer value,
                    // including DBNull, is written as 2.
                    if (TELDAREL_EU_fondy)
                    {
                        if (dr["typ_teldarel_faze_ZP"] is int)
                            xWrite.WriteElementString("faze_ZP", kInteger(dr["typ_teldarel_faze_ZP"]));
                        else
                            xWrite.WriteElementString("faze_ZP", kInteger(2));
                    }

                    // zapocitatelne
                    try
                    {
                        // The argument is evaluated before WriteElementString runs. If reading or
                        // converting the column throws, for example because the column is absent,
                        // nothing has been written yet and the catch writes the default "1".
                        // nerozl_inv falls back to "0" in the same way.
                        xWrite.WriteElementString("zapocitatelne", kBool(dr["zapocitatelne"]));
                    }
                    catch
                    {
                        xWrite.WriteElementString("zapocitatelne", "1");
                    }
                    // nerozl_inv
                    try
                    {
                        xWrite.WriteElementString("nerozl_inv", kBool(dr["nerozl_inv"]));
                    }
                    catch
                    {
                        xWrite.WriteElementString("nerozl_inv", "0");
                    }
                    xWrite.WriteElementString("valor_vystaveni_od", kDateTime(dr["valor_vystaveni_od"]));
                    xWrite.WriteElementString("valor_mesic_od", kString(dr["valor_mesic_od"]));
                    xWrite.WriteElementString("valor_rok_od", kString(dr["valor_rok_od"]));
                    xWrite.WriteElementString("valor_k_vyr_fak_od", kInteger(dr["valor_k_vyr_fak_od"]));

                    // The invoice reference depends on vazba_ZP_FA in the first row of the
                    // nastaveni setup table and on the protocol having an invoice. It is written
                    // only when exactly one invoice row matches, as that invoice's znacka with
                    // trailing spaces removed.
                    if (Convert.ToBoolean(dsSetup.Tables["nastaveni"].Rows[0]["vazba_ZP_FA"]) && dr["k_faktura"] != DBNull.Value)
                    {
                        DataRow[] drrFA = ds.Tables["f_faktury"].Select("kod=" + dr["k_faktura"]);
                        if (drrFA.Length == 1)
                        {
                            KontrolaJedinZnFA(ds, drrFA[0]["znacka"].ToString().TrimEnd());
                            xWrite.WriteElementString("id_faktura", drrFA[0]["znacka"].ToString().TrimEnd());
                        }
                    }

                    xWrite.WriteElementString("smlouva", kString(dr["smlouva"]));
                    xWrite.WriteEndElement(); //"ValorizacniZP"
                }
                xWrite.WriteEndElement(); //"ValorizacniZjistovaciProtokoly"
            }
        }

        /// <summary>
        /// Writes every row of v_nakl_objekty, with the trimmed znacka serving as both id_no and
        /// znacka; values go through ToString, so DBNull becomes an empty element.
        /// </summary>
        private void ExportNO(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("Nakladove_objekty");
            foreach (DataRow dr in ds.Tables["v_nakl_objekty"].Rows)
            {
                xWrite.WriteStartElement("Nakladovy_objekt");

                xWrite.WriteElementString("id_no", dr["znacka"].ToString().Trim());
                xWrite.WriteElementString("znacka", dr["znacka"].ToString().Trim());
                xWrite.WriteElementString("nazev", dr["nazev"].ToString().Trim());

                xWrite.WriteEndElement(); //"Nakladovy_objekt"
            }
            xWrite.WriteEndElement(); //"Nakladove_objekty"
        }

        /// <summary>
        /// Writes one JRBU_PR element per r_polozky_jrbu row of the item and skips the JRBU keys
        /// that ExportJRBUKateg put in ArrNeExportobvaneJRBU. While that list is null nothing is
        /// skipped, so the filter works only after ExportJRBUKateg has run.
        /// </summary>
        private void ExportujJRBUKategPolozky(XmlTextWriter xWrite, DataSet ds, int kod_pol)
        {
            DataRow[] drrJRBU = ds.Tables["r_polozky_jrbu"].Select("k_polozka=" + kod_pol);

            foreach (DataRow dr in drrJRBU)
            {
                if (ArrNeExportobvaneJRBU != null && ArrNeExportobvaneJRBU.Contains(dr["k_jrbu"]))
                    continue;

                xWrite.WriteStartElement("JRBU_PR");

                // The amendment identifier is looked up in _ht_DodatkuVObjektu using the row's
                // k_dodatek.
                xWrite.WriteElementString("id_dodatek", kString(_ht_DodatkuVObjektu[dr["k_dodatek"]]));
                xWrite.WriteElementString("mnozstvi", kDecimal(dr["mnozstvi"]));
                xWrite.WriteElementString("kategDod", kString(prevedID(ds, "c_kateg_dod", dr["k_kategorie"])));

                DataRow[] drr = ds.Tables["r_jrbu"].Select("kod=" + dr["k_jrbu"]);
                // id_jrbu is written only when the referenced r_jrbu row exists; otherwise the
                // element has no id_jrbu.
                if (drr.Length != 0)
                {
                    xWrite.WriteElementString("id_jrbu", kString(drr[0]["znacka"]));
                }

                xWrite.WriteEndElement(); //"JRBU_PR"
            }
        }

        /// <summary>
        /// Rebuilds the skip list, then calls usp_PovolExportJRBU once for each r_jrbu row to
        /// decide whether it is exported.
        /// </summary>
        private void ExportJRBUKateg(XmlTextWriter xWrite, DataSet ds)
        {
            ArrNeExportobvaneJRBU = new ArrayList();
            SqlParameter[] parParams = AspeTabulky.VratStoredParams("usp_PovolExportJRBU");
            SQLIntListCreator sQLIntListCreator = new SQLIntListCreator();
            // Parameter 0 receives the kodobjektu of every row in the first setup table whose
            // exportovat is false. The (bool) and (int) casts need non-null values. The same
            // parameter array is reused, so only parameter 1 changes per row.
            foreach (DataRow dr in dsSetup.Tables[0].Rows)
            {
                if (!(bool)dr["exportovat"])
                    sQLIntListCreator.AddValue((int)dr["kodobjektu"]);
            }
            parParams[0].Value = sQLIntListCreator.GetList();

            xWrite.WriteStartElement("SeznamJRBUKategorie");
            // With BezKategDod2 set, an empty element is written, the procedure is never called
            // and the skip list stays empty.
            if (!BezKategDod2)
            {
                foreach (DataRow dr in ds.Tables["r_jrbu"].Rows)
                {
                    parParams[1].Value = (int)dr["kod"];

                    object vysledek = AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_PovolExportJRBU", parParams);
                    // Only a result of 1 exports the category. Any other value, including a result
                    // that is not an int, counts as 0 and adds the key to the skip list.
                    int nasledujiciKod = vysledek is int ? (int)vysledek : 0;

                    if (nasledujiciKod == 1)
                    {
                        xWrite.WriteStartElement("JRBU");

                        xWrite.WriteElementString("id_jrbu", kString(dr["znacka"]));
                        xWrite.WriteElementString("nazev", kString(dr["nazev"]));
                        xWrite.WriteElementString("popis", kString(dr["popis"]));
                        xWrite.WriteElementString("vypracoval", kString(dr["vypracoval"]));
                        xWrite.WriteElementString("dat_vyprac", kDateTime(dr["dat_vyprac"]));
                        xWrite.WriteElementString("uzavren", kBool(dr["uzavren"]));
                        xWrite.WriteElementString("nazev_jazyk", kString(dr["nazev_jazyk"]));
                        xWrite.WriteElementString("popis_jazyk", kString(dr["popis_jazyk"]));
                        xWrite.WriteElementString("schvaleno", kDateTime(dr["schvaleno"]));

                        xWrite.WriteEndElement(); //"JRBU"
                    }
                    else
                    {
                        ArrNeExportobvaneJRBU.Add(dr["kod"]);
                    }
                }
            }
            xWrite.WriteEndElement(); //"SeznamJRBUKategorie"
        }

        /// <summary>
        /// Writes every r_dodatky_jrbu row with the same fields as a JRBU category plus rezerva;
        /// the skip list is not applied here.
        /// </summary>
        private void ExportJRBU(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("SeznamJRBU");

            foreach (DataRow dr in ds.Tables["r_dodatky_jrbu"].Rows)
            {
                xWrite.WriteStartElement("JRBU");

                xWrite.WriteElementString("id_jrbu", kString(dr["znacka"]));
                xWrite.WriteElementString("nazev", kString(dr["nazev"]));
                xWrite.WriteElementString("popis", kString(dr["popis"]));
                xWrite.WriteElementString("vypracoval", kString(dr["vypracoval"]));
                xWrite.WriteElementString("dat_vyprac", kDateTime(dr["dat_vyprac"]));
                xWrite.WriteElementString("uzavren", kBool(dr["uzavren"]));
                xWrite.WriteElementString("nazev_jazyk", kString(dr["nazev_jazyk"]));
                xWrite.WriteElementString("popis_jazyk", kString(dr["popis_jazyk"]));
                xWrite.WriteElementString("schvaleno", kDateTime(dr["schvaleno"]));
                xWrite.WriteElementString("rezerva", kDecimal(dr["rezerva"]));

                xWrite.WriteEndElement(); //"JRBU"
            }
            xWrite.WriteEndElement(); //"SeznamJRBU"
        }
        /// <summary>
        /// Writes every r_zmeny_stavby row as a construction change, with the same descriptive
        /// fields plus zduvodneni.
        /// </summary>
        private void ExportZmenStavby(XmlTextWriter xWrite, DataSet ds)
        {
            xWrite.WriteStartElement("SeznamZmenStavby");

            foreach (DataRow dr in ds.Tables["r_zmeny_stavby"].Rows)
            {
                xWrite.WriteStartElement("Zmena_stavby");

                xWrite.WriteElementString("id_zmena", kString(dr["znacka"]));
                xWrite.WriteElementString("nazev", kString(dr["nazev"]));
                xWrite.WriteElementString("popis", kString(dr["popis"]));
                xWrite.WriteElementString("vypracoval", kString(dr["vypracoval"]));
                xWrite.WriteElementString("dat_vyprac", kDateTime(dr["dat_vyprac"]));
                xWrite.WriteElementString("uzavren", kBool(dr["uzavren"]));
                xWrite.WriteElementString("nazev_jazyk", kString(dr["nazev_jazyk"]));
                xWrite.WriteElementString("popis_jazyk", kString(dr["popis_jazyk"]));
                xWrite.WriteElementString("schvaleno", kDateTime(dr["schvaleno"]));
                xWrite.WriteElementString("zduvodneni", kString(dr["zduvodneni"]));

                xWrite.WriteEndElement(); //"Zmena_stavby"
            }

            xWrite.WriteEndElement(); //"SeznamZmenStavby"
        }

    }
}

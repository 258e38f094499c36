/*
 * Builds a table of billing periods for the current variant and writes invoices, grouped by
 * period, as nested XML. VytvorTabulkuObdobi creates the period table in one of two ways. It
 * either collects the months found on invoice and survey-protocol rows, or it reads stored period
 * records. It then links the ds rows to period ids through k_vyr_fak and fills three VAT rates for
 * each period. ExportRealizace walks the rows of the field dsObdobi and selects each period's
 * ordinary and grouped invoices by k_vyr_fak. It passes the nested parts to ZapisPolozkyFaktury,
 * ZapisSplatkyFaktury, ZapisFaSdruzeni and their helpers. The shared field varianta supplies the
 * database queries, the variant's properties and the VAT rates used throughout.
 */
using System;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Linq;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using AspeShared;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        /// <summary>
        /// Funkce prevari tabulku obdobi podle typu, ktery vraci funkce cerpaniZobrazit
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="typ_obdobi_cerpani"></param>
        private DataSet VytvorTabulkuObdobi(DataSet ds, int typ_obdobi_cerpani)
        {
            // The result is a new DataSet holding one period table: id_obdobi, an od/do date
            // range, rok and mesic as text, and three VAT rates. For types 0 and 1 the method also
            // writes into ds itself, setting k_vyr_fak on rows of four tables (and sometimes a
            // padded mesic). After the call, the caller's invoice and protocol rows point at the
            // new period ids.
            DataSet dsDested = new DataSet();
            DataTable dtTabulka = new DataTable();

            // rok and mesic are stored as strings because the Select filters below compare them as
            // quoted text. Months are always padded to two digits first, so '3' and '03' end up in
            // the same period.
            dtTabulka.Columns.Add("id_obdobi", typeof(int));
            dtTabulka.Columns.Add("od", typeof(DateTime));
            dtTabulka.Columns.Add("do", typeof(DateTime));
            dtTabulka.Columns.Add("rok", typeof(string));
            dtTabulka.Columns.Add("mesic", typeof(string));
            // The three rate columns stay null until the final pass, which fills them from
            // varianta.VratSazbyZaObdobi.
            dtTabulka.Columns.Add("sazba1", typeof(decimal));
            dtTabulka.Columns.Add("sazba2", typeof(decimal));
            dtTabulka.Columns.Add("sazba3", typeof(decimal));

            dsDested.Tables.Add(dtTabulka);

            // Types 0 and 1 build periods from the months found on the rows themselves, and type 2
            // takes stored periods from r_vyr_fak. Any other value leaves the table empty, so the
            // rate pass has nothing to fill and an empty period table is returned.
            switch (typ_obdobi_cerpani)
            {
                case 0:
                case 1:
                    DateTime cerpaniDo;
                    try
                    {
                        // Fallback date for rows that lack mesic or rok: the variant's
                        // termin_cerpani property. If the property table has no row, or the value
                        // is DBNull or not a date, the conversion throws and the current time is
                        // used instead.
                        cerpaniDo = Convert.ToDateTime(((IPrvek)varianta).VratVlastnosti("termin_cerpani").Tables[0].Rows[0]["termin_cerpani"]);
                    }
                    catch
                    {
                        cerpaniDo = DateTime.Now;
                    }
                    // Each ordinary invoice is tied to a period by its month and year. Example:
                    // rows with mesic/rok 3/2020, 3/2020 and 11/2020 create period 1 ('03','2020')
                    // and period 2 ('11','2020'), and the three rows get k_vyr_fak 1, 1 and 2.
                    foreach (DataRow Row_fa in ds.Tables["f_faktury"].Rows)
                    {
                        string mesic;
                        string rok;
                        // The row's own month is used only when both mesic and rok are non-null.
                        // If either one is null, the fallback date supplies both.
                        if (Row_fa["mesic"] != DBNull.Value && Row_fa["rok"] != DBNull.Value)
                        {
                            mesic = Row_fa["mesic"].ToString().Trim();
                            // A single-digit month gets a leading zero. The padded value is
                            // written back into the row, so the row and its period carry the same
                            // text.
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_fa["mesic"] = mesic;
                            }
                            rok = Row_fa["rok"].ToString().Trim();
                        }
                        else
                        {
                            // Month and year come from the fallback date; a month below 10 is
                            // padded the same way, e.g. March gives '03'.
                            mesic = cerpaniDo.Month.ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_fa["mesic"] = mesic;
                            }
                            rok = cerpaniDo.Year.ToString().Trim();
                        }

                        // Looks for an existing period with the same month and year text. A new
                        // period is added only when this finds nothing, so each pair occurs at
                        // most once in the table.
                        DataRow[] rows_obdobi = dsDested.Tables[0].Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                        if (rows_obdobi.Length == 0)
                        {
                            DataRow Row_kv = dsDested.Tables[0].NewRow();
                            // Ids run 1, 2, 3… in order of first appearance, because the row count
                            // is read before the new row is added.
                            Row_kv["id_obdobi"] = dsDested.Tables[0].Rows.Count + 1;
                            Row_kv["mesic"] = mesic;
                            Row_kv["rok"] = rok;
                            dsDested.Tables[0].Rows.Add(Row_kv);

                            // This link is what ExportRealizace later filters on to pick each
                            // period's invoices.
                            Row_fa["k_vyr_fak"] = Row_kv["id_obdobi"];
                        }
                        else
                        {
                            Row_fa["k_vyr_fak"] = rows_obdobi[0]["id_obdobi"];
                        }
                    }

                    // Grouped invoices go through the same matching. They reuse periods already
                    // created by ordinary invoices and can add periods of their own.
                    foreach (DataRow Row_fa in ds.Tables["f_faktury_sdruzeni"].Rows)
                    {
                        string mesic;
                        string rok;
                        if (Row_fa["mesic"] != DBNull.Value && Row_fa["rok"] != DBNull.Value)
                        {
                            mesic = Row_fa["mesic"].ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_fa["mesic"] = mesic;
                            }
                            rok = Row_fa["rok"].ToString().Trim();
                        }
                        else 
                        {
                            mesic = cerpaniDo.Month.ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_fa["mesic"] = mesic;
                            }
                            rok = cerpaniDo.Year.ToString().Trim();
                        }

                        DataRow[] rows_obdobi = dsDested.Tables[0].Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                        if (rows_obdobi.Length == 0)
                        {
                            DataRow Row_kv = dsDested.Tables[0].NewRow();
                            Row_kv["id_obdobi"] = dsDested.Tables[0].Rows.Count + 1;
                            Row_kv["mesic"] = mesic;
                            Row_kv["rok"] = rok;
                            dsDested.Tables[0].Rows.Add(Row_kv);

                            Row_fa["k_vyr_fak"] = Row_kv["id_obdobi"];
                        }
                        else
                        {
                            Row_fa["k_vyr_fak"] = rows_obdobi[0]["id_obdobi"];
                        }
                    }

                    #region Zjistovaci protokoly - naplnim tabulku obdobi
                    // The fallback date is read again with the same rule before the two protocol
                    // tables are processed.
                    try
                    {
                        cerpaniDo = Convert.ToDateTime(((IPrvek)varianta).VratVlastnosti("termin_cerpani").Tables[0].Rows[0]["termin_cerpani"]);
                    }
                    catch
                    {
                        cerpaniDo = DateTime.Now;
                    }
                    // Survey-protocol rows are matched the same way. A protocol from the same
                    // month as an invoice gets the same period id.
                    foreach (DataRow Row_zp in ds.Tables["z_zjist_prot"].Rows)
                    {
                        string mesic;
                        string rok;
                        if (Row_zp["mesic"] != DBNull.Value && Row_zp["rok"] != DBNull.Value)
                        {
                            mesic = Row_zp["mesic"].ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_zp["mesic"] = mesic;
                            }
                            rok = Row_zp["rok"].ToString().Trim();
                        }
                        else 
                        {
                            mesic = cerpaniDo.Month.ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_zp["mesic"] = mesic;
                            }
                            rok = cerpaniDo.Year.ToString().Trim();
                        }

                        DataRow[] rows_obdobi = dsDested.Tables[0].Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                        if (rows_obdobi.Length == 0)
                        {
                            DataRow Row_kv = dsDested.Tables[0].NewRow();
                            Row_kv["id_obdobi"] = dsDested.Tables[0].Rows.Count + 1;
                            Row_kv["mesic"] = mesic;
                            Row_kv["rok"] = rok;
                            dsDested.Tables[0].Rows.Add(Row_kv);

                            Row_zp["k_vyr_fak"] = Row_kv["id_obdobi"];
                        }
                        else
                        {
                            Row_zp["k_vyr_fak"] = rows_obdobi[0]["id_obdobi"];
                        }
                    }

                    // Grouped protocol rows follow the same matching and can still add new periods
                    // at the end of the table.
                    foreach (DataRow Row_zp in ds.Tables["z_zjist_prot_sdruzeni"].Rows)
                    {
                        string mesic;
                        string rok;
                        if (Row_zp["mesic"] != DBNull.Value && Row_zp["rok"] != DBNull.Value)
                        {
                            mesic = Row_zp["mesic"].ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_zp["mesic"] = mesic;
                            }
                            rok = Row_zp["rok"].ToString().Trim();
                        }
                        else 
                        {
                            mesic = cerpaniDo.Month.ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                Row_zp["mesic"] = mesic;
                            }
                            rok = cerpaniDo.Year.ToString().Trim();
                        }

                        DataRow[] rows_obdobi = dsDested.Tables[0].Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                        if (rows_obdobi.Length == 0)
                        {
                            DataRow Row_kv = dsDested.Tables[0].NewRow();
                            Row_kv["id_obdobi"] = dsDested.Tables[0].Rows.Count + 1;
                            Row_kv["mesic"] = mesic;
                            Row_kv["rok"] = rok;
                            dsDested.Tables[0].Rows.Add(Row_kv);

                            Row_zp["k_vyr_fak"] = Row_kv["id_obdobi"];
                        }
                        else
                        {
                            Row_zp["k_vyr_fak"] = rows_obdobi[0]["id_obdobi"];
                        }
                    }
                    #endregion

                    break;
                case 2:
                    // Type 2 turns each r_vyr_fak row of this variant into a period: its kod
                    // becomes id_obdobi, od/do become the date range, and mesic and rok are taken
                    // from the end date. Example: do = 31.12.2021 gives mesic '12' and rok '2021'.
                    // Unlike types 0 and 1, this branch writes nothing into ds, so the invoices'
                    // existing k_vyr_fak values decide where they belong.
                    foreach (DataRow Row_vf in varianta.ProvedPrikazVracejiciData("select * from r_vyr_fak where k_varianta = " + ((IRstrom)varianta).KodVety).Tables[0].Rows)
                    {
                        DataRow newRow = dsDested.Tables[0].NewRow();

                        newRow["id_obdobi"] = Row_vf["kod"];
                        newRow["od"] = Row_vf["od"];
                        newRow["do"] = Row_vf["do"];
                        int Mezcervenec = Convert.ToDateTime(Row_vf["do"]).Month;

                        // Months below 10 are padded, e.g. 4 becomes '04'; 10 to 12 are written as
                        // they are.
                        if (Mezcervenec < 10)
                        {
                            newRow["mesic"] = "0" + Mezcervenec.ToString().Trim();
                        }
                        else
                        {
                            newRow["mesic"] = Mezcervenec.ToString();
                        }

                        // The integer year is stored into the string column; the DataTable
                        // converts it to text such as '2021'.
                        newRow["rok"] = Convert.ToDateTime(Row_vf["do"]).Year;

                        dsDested.Tables[0].Rows.Add(newRow);
                    }

                    // For each row returned by the property query, one extra period is added after
                    // the stored ones. It spans from dat_uzaverky to termin_cerpani.
                    foreach (DataRow Row_Cas in ((IPrvek)varianta).VratVlastnosti("dat_uzaverky", "termin_cerpani").Tables[0].Rows)
                    {
                        DateTime uzaverkaOd;
                        DateTime terminCerpani;
                        // If either date is missing or cannot be converted, both fall back to the
                        // current time.
                        try
                        {
                            uzaverkaOd = Convert.ToDateTime(Row_Cas["dat_uzaverky"]);
                            terminCerpani = Convert.ToDateTime(Row_Cas["termin_cerpani"]);
                        }
                        catch
                        {
                            uzaverkaOd = DateTime.Now;
                            terminCerpani = DateTime.Now;
                        }

                        
                            DataRow newRow = dsDested.Tables[0].NewRow();

                            // This period has no id. ExportRealizace therefore matches it with the
                            // invoices whose k_vyr_fak is null.
                            newRow["id_obdobi"] = DBNull.Value;
                            newRow["od"] = uzaverkaOd;
                            newRow["do"] = terminCerpani;
                            int Mezcervenec = Convert.ToDateTime(terminCerpani).Month;

                            if (Mezcervenec < 10)
                            {
                                newRow["mesic"] = "0" + Mezcervenec.ToString().Trim();
                            }
                            else
                            {
                                newRow["mesic"] = Mezcervenec.ToString();
                            }

                            newRow["rok"] = Convert.ToDateTime(terminCerpani).Year;

                            dsDested.Tables[0].Rows.Add(newRow);
                        
                    }

                    break;
            }


            #region Doplneni sazeb DPH

            // Rates are filled for every row, whichever branch built the table.
            foreach (DataRow row in dsDested.Tables[0].Rows)
            {
                // Rows with a full date range (from type 2) use the end date for the rate lookup.
                // Rows without one (from types 0 and 1) use their stored rok and mesic.
                if (row["od"] != DBNull.Value && row["do"] != DBNull.Value)
                {
                    DateTime dt = Convert.ToDateTime(row["do"]);

                    // The lookup key is the year followed by the month, e.g. an end date of
                    // 31.12.2021 gives '202112'.
                    double[] mesice = varianta.VratSazbyZaObdobi( dt.Year.ToString().Trim() + dt.Month.ToString().Trim());

                    // The first three returned values go into sazba1..sazba3, so the returned
                    // array must have at least three entries. The DataTable converts the doubles
                    // to decimal.
                    row["sazba1"] = mesice[0];
                    row["sazba2"] = mesice[1];
                    row["sazba3"] = mesice[2];
                }
                else if (row["rok"] != DBNull.Value && row["mesic"] != DBNull.Value)
                {
                    // Here the stored padded texts are joined, e.g. rok '2020' and mesic '03' give
                    // '202003'. Rows that have neither a date range nor rok and mesic keep null
                    // rates.
                    double[] mesice = varianta.VratSazbyZaObdobi(row["rok"].ToString().Trim() + row["mesic"].ToString().Trim());
                    
                    row["sazba1"] = mesice[0];
                    row["sazba2"] = mesice[1];
                    row["sazba3"] = mesice[2];
                }
            }
            #endregion

            return dsDested;
        }

        /// <summary>
        /// Exportuje realizace roku.
        /// </summary>
        /// <param name="xmlWriter"></param>
        /// <param name="ds"></param>
        private void ExportRealizace(XmlTextWriter xmlWriter, DataSet ds)
        {

            // Writes one Obdobi element for each row of dsObdobi, in table order. Each element
            // holds the period's own fields, a Faktury list of its ordinary invoices and, only
            // when any exist, a SdruzeneFaktury list. ds must contain the f_faktury and
            // f_faktury_sdruzeni tables with a k_vyr_fak column. xmlWriter must be positioned
            // where a sequence of Obdobi elements may start.
            foreach (DataRow xmlRowObd in dsObdobi.Tables[0].Rows)
            {

                #region soubor ze vsech realizaci
                xmlWriter.WriteStartElement("Obdobi");

                xmlWriter.WriteElementString("id_obdobi", kInteger(xmlRowObd["id_obdobi"]));
                xmlWriter.WriteElementString("od", kDateTime(xmlRowObd["od"]));
                xmlWriter.WriteElementString("do", kDateTime(xmlRowObd["do"]));
                xmlWriter.WriteElementString("rok", kString(xmlRowObd["rok"]));
                xmlWriter.WriteElementString("mesic", kString(xmlRowObd["mesic"]));
                xmlWriter.WriteElementString("sazba1", kDecimal(xmlRowObd["sazba1"]));
                xmlWriter.WriteElementString("sazba2", kDecimal(xmlRowObd["sazba2"]));
                xmlWriter.WriteElementString("sazba3", kDecimal(xmlRowObd["sazba3"]));

                #region Faktury
                DataRow[] DatRTempFakt;
                string id_vyr_fak;
                // A period with an id selects invoices whose k_vyr_fak equals it, e.g. id 3 gives
                // the filter 'k_vyr_fak = 3'. A period with a null id selects the invoices that
                // have no k_vyr_fak at all.
                if (xmlRowObd["id_obdobi"] != DBNull.Value)
                {
                    id_vyr_fak = "k_vyr_fak = " + xmlRowObd["id_obdobi"];
                }
                else
                {                    
                    id_vyr_fak = "k_vyr_fak is null ";
                }

                // The same filter text is applied again to grouped invoices once the Faktury list
                // is closed.
                DatRTempFakt = ds.Tables["f_faktury"].Select(id_vyr_fak);
                
                //Zapis obycejnych faktur zacatek
                xmlWriter.WriteStartElement("Faktury");

                // Faktury is opened before this loop, so it is written even for a period with no
                // ordinary invoices and is then left empty.
                foreach (DataRow Row_fa in DatRTempFakt)
                {
                    #region zapis zaznamu o fakture

                    // The Faktura element stays open until its items and installments are written.
                    // Every element in between is a child of it, so the Start/End pairs below must
                    // stay balanced.
                    xmlWriter.WriteStartElement("Faktura");

                    xmlWriter.WriteElementString("id_faktura", kString(Row_fa["znacka"]));
                    // Partner keys are not written directly; they pass through prevedID with the
                    // c_partneri table first.
                    xmlWriter.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", Row_fa["k_investor"])));
                    xmlWriter.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", Row_fa["k_dodavatel"])));
                    xmlWriter.WriteElementString("fa_obd", kString(Row_fa["fa_obd"]));
                    xmlWriter.WriteElementString("zdan_obd", kDateTime(Row_fa["zdan_obd"]));
                    xmlWriter.WriteElementString("por_cislo", kInteger(Row_fa["por_cislo"]));
                    xmlWriter.WriteElementString("smlouva", kString(Row_fa["smlouva"]));
                    xmlWriter.WriteElementString("smlouva_objednatel", kString(Row_fa["smlouva_objednatel"]));
                    xmlWriter.WriteElementString("var_symbol", kString(Row_fa["var_symbol"]));
                    xmlWriter.WriteElementString("sazba1", kDecimal(Row_fa["sazba1"]));
                    xmlWriter.WriteElementString("sazba2", kDecimal(Row_fa["sazba2"]));
                    xmlWriter.WriteElementString("sazba3", kDecimal(Row_fa["sazba3"]));
                    xmlWriter.WriteElementString("sazba_dph_zaloha", kDecimal(Row_fa["sazba_dph_zaloha"]));
                    xmlWriter.WriteElementString("rok_dan_obdobi", kString(Row_fa["rok_dan_obdobi"]));
                    xmlWriter.WriteElementString("mesic_dan_obdobi", kString(Row_fa["mesic_dan_obdobi"]));


                    // id_ucet_obj2 needs two extra queries: first the c_partneri_bu row whose kod
                    // equals k_ucet_obj2, then the c_banky row of that account's k_banka. The two
                    // values are joined as 'znacka/kod_banky'. A null k_ucet_obj2, or any failure
                    // along the way such as a missing row, gives an empty element, so the element
                    // is written either way.
                    string partnerZnacka = string.Empty;
                    string bankaKod = string.Empty;
                    try
                    {
                        if (Row_fa["k_ucet_obj2"] != DBNull.Value)
                        {
                            DataRow rowPartnerBu = varianta.ProvedPrikazVracejiciData("select * from c_partneri_bu where kod=" + Row_fa["k_ucet_obj2"].ToString().Trim()).Tables[0].Rows[0];
                            partnerZnacka = rowPartnerBu["znacka"].ToString();
                            bankaKod = varianta.ProvedPrikazVracejiciData("select * from c_banky where kod = " + rowPartnerBu["k_banka"]).Tables[0].Rows[0]["kod_banky"].ToString();
                            xmlWriter.WriteElementString("id_ucet_obj2", kString(partnerZnacka + "/" + bankaKod));
                        }
                        else
                        {
                            xmlWriter.WriteElementString("id_ucet_obj2", string.Empty);
                        }
                    }
                    catch 
                    {
                        xmlWriter.WriteElementString("id_ucet_obj2", string.Empty);
                    }
                    


                    xmlWriter.WriteElementString("odeslani", kDateTime(Row_fa["odeslani"]));
                    xmlWriter.WriteElementString("splatnost", kDateTime(Row_fa["splatnost"]));
                    xmlWriter.WriteElementString("vystaveni", kDateTime(Row_fa["vystaveni"]));
                    xmlWriter.WriteElementString("vystaveni_tisk", kDateTime(Row_fa["vystaveni_tisk"]));
                    xmlWriter.WriteElementString("za_zhotovitele", kString(Row_fa["za_zhotovitele"]));
                    xmlWriter.WriteElementString("za_objednatele", kString(Row_fa["za_objednatele"]));
                    xmlWriter.WriteElementString("kde", kString(Row_fa["kde"]));
                    xmlWriter.WriteElementString("spravce_fa_torlador", kString(Row_fa["spravce_fa_torlador"]));
                    xmlWriter.WriteElementString("zalohova_f", kBool(Row_fa["zalohova_f"]));
                    xmlWriter.WriteElementString("valorizacni_f", kBool(Row_fa["valorizacni_f"]));
                    xmlWriter.WriteElementString("typ_zadani", kInteger(Row_fa["typ_zadani"]));
                    xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(Row_fa["cerpano_zaklad1"]));
                    xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(Row_fa["cerpano_zaklad2"]));
                    xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(Row_fa["cerpano_zaklad3"]));
                    xmlWriter.WriteElementString("cerpano_valor1", kDecimal(Row_fa["cerpano_valor1"]));
                    xmlWriter.WriteElementString("cerpano_valor2", kDecimal(Row_fa["cerpano_valor2"]));
                    xmlWriter.WriteElementString("cerpano_valor3", kDecimal(Row_fa["cerpano_valor3"]));
                    xmlWriter.WriteElementString("valorizace_p", kDecimal(Row_fa["valorizace_p"]));
                    xmlWriter.WriteElementString("valorizace", kDecimal(Row_fa["valorizace"]));
                    xmlWriter.WriteElementString("sleva_p", kDecimal(Row_fa["sleva_p"]));
                    xmlWriter.WriteElementString("sleva", kDecimal(Row_fa["sleva"]));
                    xmlWriter.WriteElementString("zaklad1", kDecimal(Row_fa["zaklad1"]));
                    xmlWriter.WriteElementString("zaklad2", kDecimal(Row_fa["zaklad2"]));
                    xmlWriter.WriteElementString("zaklad3", kDecimal(Row_fa["zaklad3"]));
                    xmlWriter.WriteElementString("dph1", kDecimal(Row_fa["dph1"]));
                    xmlWriter.WriteElementString("dph2", kDecimal(Row_fa["dph2"]));
                    xmlWriter.WriteElementString("dph3", kDecimal(Row_fa["dph3"]));
                    xmlWriter.WriteElementString("nezaokrouhlovat_dph", kBool(Row_fa["nezaokrouhlovat_dph"]));

                    xmlWriter.WriteElementString("pozastavka_p", kDecimal(Row_fa["pozastavka_p"]));
                    xmlWriter.WriteElementString("pozastavka", kDecimal(Row_fa["pozastavka"]));
                    xmlWriter.WriteElementString("zadrzne_p", kDecimal(Row_fa["zadrzne_p"]));
                    xmlWriter.WriteElementString("zadrzne", kDecimal(Row_fa["zadrzne"]));
                    xmlWriter.WriteElementString("celkem", kDecimal(Row_fa["celkem"]));
                    xmlWriter.WriteElementString("zaloha_p", kDecimal(Row_fa["zaloha_p"]));
                    xmlWriter.WriteElementString("zaloha", kDecimal(Row_fa["zaloha"]));
                    xmlWriter.WriteElementString("typ_sazby_zaloha", kDecimal(Row_fa["typ_sazby_zaloha"]));
                    xmlWriter.WriteElementString("dph_zaloha", kDecimal(Row_fa["dph_zaloha"]));
                    xmlWriter.WriteElementString("zbyva", kDecimal(Row_fa["zbyva"]));
                    xmlWriter.WriteElementString("subd_int", kDecimal(Row_fa["subd_int"]));
                    xmlWriter.WriteElementString("subd_ext", kDecimal(Row_fa["subd_ext"]));
                    xmlWriter.WriteElementString("eib", kDecimal(Row_fa["eib"]));
                    xmlWriter.WriteElementString("sr", kDecimal(Row_fa["sr"]));
                    xmlWriter.WriteElementString("fce_objednatel", kString(Row_fa["fce_objednatel"]));
                    xmlWriter.WriteElementString("fce_zhotovitel", kString(Row_fa["fce_zhotovitel"]));
                    xmlWriter.WriteElementString("czcpa", kString(Row_fa["czcpa"]));
                    xmlWriter.WriteElementString("id_partner_vlastnik_cd", kString(prevedID(ds, "c_partneri", Row_fa["k_vlastnik_cd"])));

                    xmlWriter.WriteElementString("zaplaceno", kInteger(Row_fa["zaplaceno"]));
                    xmlWriter.WriteElementString("dat_platby", kDateTime(Row_fa["dat_platby"]));

                    // If reading or converting zapocitatelne throws, for example because the table
                    // has no such column, the element is written as '1' instead.
                    try
                    {
                        xmlWriter.WriteElementString("zapocitatelne", kBool(Row_fa["zapocitatelne"]));
                    }
                    catch
                    {
                        xmlWriter.WriteElementString("zapocitatelne", "1");
                    }

                    xmlWriter.WriteElementString("datum_smlouvy_obj", kDateTime(Row_fa["datum_smlouvy_obj"]));
                    xmlWriter.WriteElementString("datum_smlouvy", kDateTime(Row_fa["datum_smlouvy"]));
                    xmlWriter.WriteElementString("typ_sazby_zaloha", kInteger(Row_fa["typ_sazby_zaloha"]));
                    xmlWriter.WriteElementString("uc_doklad", kString(Row_fa["uc_doklad"]));
                    xmlWriter.WriteElementString("isprofin", kString(Row_fa["isprofin"]));

                    //nove v dotaznikovem rizeni pro DS
                    xmlWriter.WriteElementString("prenes_DPH", kInteger(Row_fa["prenes_DPH"]));
                    xmlWriter.WriteElementString("sleva_bez_valor", kBool(Row_fa["sleva_bez_valor"]));
                    // faze_FA is written only when TELDAREL_EU_fondy is set. Any value that is not an
                    // int, including DBNull, is exported as 2.
                    if (TELDAREL_EU_fondy)
                    {
                        xmlWriter.WriteElementString("faze_FA", Row_fa["typ_teldarel_faze_ZP"] is int? kInteger(Row_fa["typ_teldarel_faze_ZP"]) : kInteger(2));
                    }

                    //novinka NIP
                    xmlWriter.WriteElementString("poznamka", kString(Row_fa["poznamka"]));
                    // typ_sdruzeni is written only for ordinary invoices; grouped invoices written
                    // by ZapisFaSdruzeni do not carry it.
                    xmlWriter.WriteElementString("typ_sdruzeni", kInteger(Row_fa["typ_sdruzeni"]));

                    // The invoice items are written by ZapisPolozkyFaktury inside polozky_fa,
                    // which is opened and closed here around the call.
                    xmlWriter.WriteStartElement("polozky_fa");

                    ZapisPolozkyFaktury(Row_fa, xmlWriter, ds);

                    xmlWriter.WriteEndElement(); // uzaviram listu se zaznamy o fakturach a jejich polozkach

                    // Installments and their splits go inside RozpisFakturySR. The element is
                    // still written, empty, when the invoice has no installments.
                    xmlWriter.WriteStartElement("RozpisFakturySR");

                    ZapisSplatkyFaktury(Row_fa, xmlWriter, ds);

                    xmlWriter.WriteEndElement(); // uzaviram RozpisFakturySR

                    xmlWriter.WriteEndElement(); // uzaviram element Faktura

                    #endregion
                }

                xmlWriter.WriteEndElement(); // uzaviram zaznam obsahujici listu se zaznamy o fakturach a jejich polozkach
                #endregion

                #region sdruzene faktury
                // Grouped invoices of the same period are selected with the same filter. Unlike
                // Faktury, the SdruzeneFaktury element is written only when at least one row
                // matches.
                DatRTempFakt = ds.Tables["f_faktury_sdruzeni"].Select(id_vyr_fak);

                if (DatRTempFakt.Length != 0)
                {

                    ZapisFaSdruzeni(DatRTempFakt, xmlWriter, ds);
                }
                //Zapis sdruzenych faktur konec
                #endregion
                xmlWriter.WriteEndElement(); // Obdobi
            }  //konec datRTempObdobi

            #endregion
        }
        #region Zapis SDRUZENE FAKTURY

        /// <summary>
        /// Writes one SdruzeneFaktury element containing a SdruzenaFaktura for each given row. The
        /// fields and account lookup are the same as for ordinary invoices. Instead of items and
        /// installments, each grouped invoice carries a SeznamFA list of its member invoices. Every
        /// row needs a kod that converts to int, because the member lookup uses it.
        /// </summary>
        private void ZapisFaSdruzeni(DataRow[] DatRTempFakt, XmlWriter xmlWriter, DataSet ds)
        {
            #region Sdruzene Faktury
            ///Zapis sdruzenych faktur zacatek
            xmlWriter.WriteStartElement("SdruzeneFaktury");

            foreach (DataRow Row_fa in DatRTempFakt)
            {
                #region zapis zaznamu o fakture
                xmlWriter.WriteStartElement("SdruzenaFaktura");

                xmlWriter.WriteElementString("id_faktura", kString(Row_fa["znacka"]));
                xmlWriter.WriteElementString("id_investor", kString(prevedID(ds, "c_partneri", Row_fa["k_investor"])));
                xmlWriter.WriteElementString("id_dodavatel", kString(prevedID(ds, "c_partneri", Row_fa["k_dodavatel"])));
                xmlWriter.WriteElementString("fa_obd", kString(Row_fa["fa_obd"]));
                xmlWriter.WriteElementString("zdan_obd", kDateTime(Row_fa["zdan_obd"]));
                xmlWriter.WriteElementString("por_cislo", kInteger(Row_fa["por_cislo"]));
                xmlWriter.WriteElementString("smlouva", kString(Row_fa["smlouva"]));
                xmlWriter.WriteElementString("smlouva_objednatel", kString(Row_fa["smlouva_objednatel"]));
                xmlWriter.WriteElementString("var_symbol", kString(Row_fa["var_symbol"]));
                xmlWriter.WriteElementString("sazba1", kDecimal(Row_fa["sazba1"]));
                xmlWriter.WriteElementString("sazba2", kDecimal(Row_fa["sazba2"]));
                xmlWriter.WriteElementString("sazba3", kDecimal(Row_fa["sazba3"]));
                xmlWriter.WriteElementString("sazba_dph_zaloha", kDecimal(Row_fa["sazba_dph_zaloha"]));
                xmlWriter.WriteElementString("rok_dan_obdobi", kString(Row_fa["rok_dan_obdobi"]));
                xmlWriter.WriteElementString("mesic_dan_obdobi", kString(Row_fa["mesic_dan_obdobi"]));


                string partnerZnacka = string.Empty;
                string bankaKod = string.Empty;
                try
                {
                    if (Row_fa["k_ucet_obj2"] != DBNull.Value)
                    {
                        // The account text uses the same two lookups as for ordinary invoices: the
                        // c_partneri_bu row, then its bank code. Any failure gives an empty
                        // id_ucet_obj2.
                        DataRow rowPartnerBu = varianta.ProvedPrikazVracejiciData("select * from c_partneri_bu where kod=" + Row_fa["k_ucet_obj2"].ToString().Trim()).Tables[0].Rows[0];
                        partnerZnacka = rowPartnerBu["znacka"].ToString();
                        bankaKod = varianta.ProvedPrikazVracejiciData("select * from c_banky where kod = " + rowPartnerBu["k_banka"]).Tables[0].Rows[0]["kod_banky"].ToString();
                        xmlWriter.WriteElementString("id_ucet_obj2", kString(partnerZnacka + "/" + bankaKod));
                    }
                    else
                    {
                        xmlWriter.WriteElementString("id_ucet_obj2", string.Empty);
                    }
                }
                catch
                {
                    xmlWriter.WriteElementString("id_ucet_obj2", string.Empty);
                }



                xmlWriter.WriteElementString("odeslani", kDateTime(Row_fa["odeslani"]));
                xmlWriter.WriteElementString("splatnost", kDateTime(Row_fa["splatnost"]));
                xmlWriter.WriteElementString("vystaveni", kDateTime(Row_fa["vystaveni"]));
                xmlWriter.WriteElementString("vystaveni_tisk", kDateTime(Row_fa["vystaveni_tisk"]));
                xmlWriter.WriteElementString("za_zhotovitele", kString(Row_fa["za_zhotovitele"]));
                xmlWriter.WriteElementString("za_objednatele", kString(Row_fa["za_objednatele"]));
                xmlWriter.WriteElementString("kde", kString(Row_fa["kde"]));
                xmlWriter.WriteElementString("spravce_fa_torlador", kString(Row_fa["spravce_fa_torlador"]));
                xmlWriter.WriteElementString("zalohova_f", kBool(Row_fa["zalohova_f"]));
                xmlWriter.WriteElementString("valorizacni_f", kBool(Row_fa["valorizacni_f"]));
                xmlWriter.WriteElementString("typ_zadani", kInteger(Row_fa["typ_zadani"]));
                xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(Row_fa["cerpano_zaklad1"]));
                xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(Row_fa["cerpano_zaklad2"]));
                xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(Row_fa["cerpano_zaklad3"]));
                xmlWriter.WriteElementString("cerpano_valor1", kDecimal(Row_fa["cerpano_valor1"]));
                xmlWriter.WriteElementString("cerpano_valor2", kDecimal(Row_fa["cerpano_valor2"]));
                xmlWriter.WriteElementString("cerpano_valor3", kDecimal(Row_fa["cerpano_valor3"]));
                xmlWriter.WriteElementString("valorizace_p", kDecimal(Row_fa["valorizace_p"]));
                xmlWriter.WriteElementString("valorizace", kDecimal(Row_fa["valorizace"]));
                xmlWriter.WriteElementString("sleva_p", kDecimal(Row_fa["sleva_p"]));
                xmlWriter.WriteElementString("sleva", kDecimal(Row_fa["sleva"]));
                xmlWriter.WriteElementString("zaklad1", kDecimal(Row_fa["zaklad1"]));
                xmlWriter.WriteElementString("zaklad2", kDecimal(Row_fa["zaklad2"]));
                xmlWriter.WriteElementString("zaklad3", kDecimal(Row_fa["zaklad3"]));
                xmlWriter.WriteElementString("dph1", kDecimal(Row_fa["dph1"]));
                xmlWriter.WriteElementString("dph2", kDecimal(Row_fa["dph2"]));
                xmlWriter.WriteElementString("dph3", kDecimal(Row_fa["dph3"]));
                xmlWriter.WriteElementString("nezaokrouhlovat_dph", kBool(Row_fa["nezaokrouhlovat_dph"]));

                xmlWriter.WriteElementString("pozastavka_p", kDecimal(Row_fa["pozastavka_p"]));
                xmlWriter.WriteElementString("pozastavka", kDecimal(Row_fa["pozastavka"]));
                xmlWriter.WriteElementString("zadrzne_p", kDecimal(Row_fa["zadrzne_p"]));
                xmlWriter.WriteElementString("zadrzne", kDecimal(Row_fa["zadrzne"]));
                xmlWriter.WriteElementString("celkem", kDecimal(Row_fa["celkem"]));
                xmlWriter.WriteElementString("zaloha_p", kDecimal(Row_fa["zaloha_p"]));
                xmlWriter.WriteElementString("zaloha", kDecimal(Row_fa["zaloha"]));
                xmlWriter.WriteElementString("typ_sazby_zaloha", kDecimal(Row_fa["typ_sazby_zaloha"]));
                xmlWriter.WriteElementString("dph_zaloha", kDecimal(Row_fa["dph_zaloha"]));
                xmlWriter.WriteElementString("zbyva", kDecimal(Row_fa["zbyva"]));
                xmlWriter.WriteElementString("subd_int", kDecimal(Row_fa["subd_int"]));
                xmlWriter.WriteElementString("subd_ext", kDecimal(Row_fa["subd_ext"]));
                xmlWriter.WriteElementString("eib", kDecimal(Row_fa["eib"]));
                xmlWriter.WriteElementString("sr", kDecimal(Row_fa["sr"]));
                xmlWriter.WriteElementString("fce_objednatel", kString(Row_fa["fce_objednatel"]));
                xmlWriter.WriteElementString("fce_zhotovitel", kString(Row_fa["fce_zhotovitel"]));
                xmlWriter.WriteElementString("czcpa", kString(Row_fa["czcpa"]));
                xmlWriter.WriteElementString("id_partner_vlastnik_cd", kString(prevedID(ds, "c_partneri", Row_fa["k_vlastnik_cd"])));

                xmlWriter.WriteElementString("zaplaceno", kInteger(Row_fa["zaplaceno"]));
                xmlWriter.WriteElementString("dat_platby", kDateTime(Row_fa["dat_platby"]));

                try
                {
                    // As for ordinary invoices, '1' is written whenever reading or converting
                    // zapocitatelne throws.
                    xmlWriter.WriteElementString("zapocitatelne", kBool(Row_fa["zapocitatelne"]));
                }
                catch
                {
                    xmlWriter.WriteElementString("zapocitatelne", "1");
                }

                xmlWriter.WriteElementString("datum_smlouvy_obj", kDateTime(Row_fa["datum_smlouvy_obj"]));
                xmlWriter.WriteElementString("datum_smlouvy", kDateTime(Row_fa["datum_smlouvy"]));
                xmlWriter.WriteElementString("typ_sazby_zaloha", kInteger(Row_fa["typ_sazby_zaloha"]));
                xmlWriter.WriteElementString("uc_doklad", kString(Row_fa["uc_doklad"]));
                xmlWriter.WriteElementString("isprofin", kString(Row_fa["isprofin"]));

                //nove v dotaznikovem rizeni pro DS
                xmlWriter.WriteElementString("prenes_DPH", kInteger(Row_fa["prenes_DPH"]));
                xmlWriter.WriteElementString("sleva_bez_valor", kBool(Row_fa["sleva_bez_valor"]));
                // faze_FA uses the same flag and the same default of 2 as for ordinary invoices.
                if (TELDAREL_EU_fondy)
                {
                    xmlWriter.WriteElementString("faze_FA", Row_fa["typ_teldarel_faze_ZP"] is int ? kInteger(Row_fa["typ_teldarel_faze_ZP"]) : kInteger(2));
                }

                //novinka NIP
                xmlWriter.WriteElementString("poznamka", kString(Row_fa["poznamka"]));

                // ted je pod sdruzenou fakturou vypsan seznam podrizenych faktur
                // <SeznamFA>
                // <id_FA>200000002</id_FA>
                // <id_FA>HVS0000045</id_FA>
                // </SeznamFA>

                ZapisSeznamPodrizenychFA(Convert.ToInt32(Row_fa["kod"]), xmlWriter, ds);

                // Closes the SdruzenaFaktura element after the SeznamFA list, so the list stays
                // inside the grouped invoice.
                xmlWriter.WriteEndElement(); // uzaviram element Faktura

                #endregion
            }

            xmlWriter.WriteEndElement(); // uzaviram SdruzeneFaktury

            #endregion
        }
        #endregion

        /// <summary>
        /// Writes a SeznamFA element containing the znacka of every f_faktury row whose
        /// k_fa_sdruzeni equals the given code. The search covers the whole table, not only the
        /// current period. When no invoice points to the group, the SeznamFA element is written
        /// empty.
        /// </summary>
        private void ZapisSeznamPodrizenychFA(int kodSdruzeneFA, XmlWriter xmlWriter, DataSet ds)
        {

            DataRow[] drFA = ds.Tables["f_faktury"].Select("k_fa_sdruzeni = " + kodSdruzeneFA);

            xmlWriter.WriteStartElement("SeznamFA");

            foreach (DataRow drPodrizenaFA in drFA)
            {
                // Only trailing spaces are removed, e.g. 'HVS0000045   ' is written as
                // 'HVS0000045'.
                xmlWriter.WriteElementString("id_FA", drPodrizenaFA["znacka"].ToString().TrimEnd());
            }

            xmlWriter.WriteEndElement();

            // <SeznamFA>
            // <id_FA>200000002</id_FA>
            // <id_FA>HVS0000045</id_FA>
            // </SeznamFA>

        }

        #region Zapis SPLATKY FAKTURY

        /// <summary>
        /// Writes one SplatkaFaktury for each f_inv_splatky row whose k_faktura equals the
        /// invoice's kod, in the order Select returns them. ExportRealizace opens and closes the
        /// surrounding RozpisFakturySR element. Each installment holds its name, date and amount,
        /// followed by a RozpisPSR element that ZapisRospisSR fills.
        /// </summary>
        private void ZapisSplatkyFaktury(DataRow Row_fa, XmlTextWriter xmlWriter, DataSet ds)
        {
            DataRow[] DatRTempSplatky = ds.Tables["f_inv_splatky"].Select("k_faktura = " + Row_fa["kod"]);

            foreach (DataRow Splatka_fa in DatRTempSplatky)
            {

                xmlWriter.WriteStartElement("SplatkaFaktury");
                // nazev is written as the cell's text trimmed on both sides, without going through
                // kString.
                xmlWriter.WriteElementString("nazev", Splatka_fa["nazev"].ToString().Trim());
                xmlWriter.WriteElementString("datum", kDateTime(Splatka_fa["datum"]));
                xmlWriter.WriteElementString("cena", kDecimal(Splatka_fa["cena"]));

                xmlWriter.WriteStartElement("RozpisPSR");

                ZapisRospisSR(Splatka_fa, xmlWriter, ds);

                xmlWriter.WriteEndElement(); // uzaviram RozpisPSR
                xmlWriter.WriteEndElement(); // uzaviram SplatkaFaktury
            }

        }

        #endregion

        #region Zapis ROZPIS SR

        /// <summary>
        /// Row_fa here is an installment row, not an invoice. Its kod selects the f_inv_rozpis rows
        /// whose k_splatka matches, and each of those becomes a PSRFaktura inside the RozpisPSR
        /// element opened by the caller.
        /// </summary>
        private void ZapisRospisSR(DataRow Row_fa, XmlTextWriter xmlWriter, DataSet ds)
        {
            DataRow[] DatRTempRozpis = ds.Tables["f_inv_rozpis"].Select("k_splatka = " + Row_fa["kod"]);
            foreach (DataRow RozpisSplatkyFa in DatRTempRozpis) //polozky z rozpisu ke splatce faktury
            {
                xmlWriter.WriteStartElement("PSRFaktura");
                // id_psr_investor is the znacka of the first c_sr_typy row whose kod equals
                // k_typ_sr. If no row matches, indexing the empty result throws and the exception
                // leaves this method.
                xmlWriter.WriteElementString("id_psr_investor", ds.Tables["c_sr_typy"].Select("kod=" + RozpisSplatkyFa["k_typ_sr"])[0]["znacka"].ToString());
                // The split's partner key goes through prevedID with c_partneri, as the invoice
                // partner keys do.
                xmlWriter.WriteElementString("id_partner", kString(prevedID(ds, "c_partneri", RozpisSplatkyFa["k_partner"])));
                xmlWriter.WriteElementString("cena", kDecimal(RozpisSplatkyFa["cena"]));
                xmlWriter.WriteEndElement(); // uzaviram PSRFaktura
            }

        }
        #endregion


    }

}

/*
 * Reads one combined-invoice section of the XML import into tables of the A8_ds DataSet, plus the
 * installment schedule and its breakdown for an invoice. NactiSdruzeneFaktury walks the child
 * elements, creates an f_faktury_sdruzeni row with a temporary negative key when it meets
 * id_faktura, and fills that row's columns from the elements that follow. At SeznamFA it hands the
 * reader to NactiVazbyFa, which writes the new key into the matching f_faktury rows.
 * _importRozpisuFa builds f_inv_splatky rows and passes each RozpisPSR block to
 * NactiRozpisSplatky, which adds f_inv_rozpis rows. Every reading loop checks the shared
 * threadBezi flag and returns DBNull.Value once it is cleared.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.DirectoryServices;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        #region Metody načítání prvků XML
        /// <summary>
        /// Načítání údajů o Sdružených fakturách
        /// </summary>
        /// <param name="xRead"></param>
        /// <returns></returns>
        private object NactiSdruzeneFaktury(XmlTextReader xRead)
        {
            // ret is a fresh object returned when the loop ends normally, while DBNull.Value is
            // returned when threadBezi stops the import, so the caller can tell the two outcomes
            // apart.
            object ret = new object();
            // The depth of the section element is passed to _nactiDalsi on every call, and the
            // loop ends when that method returns false.
            int Start_Depth = xRead.Depth;
            string nazev = string.Empty;
            object cislo_faktury = string.Empty;
            preRead = true;
            bool CisloFa_Zaokr = false;
            string obd_rok = string.Empty;
            string obd_mesic = string.Empty;
            // newDr_fak_sdr stays null until id_faktura creates the row, and most cases below
            // write to it without a null check, so id_faktura has to come before the other child
            // elements.
            DataRow newDr_fak_sdr = null;
            // The key stays 0 until id_faktura sets it, so a SeznamFA element read before
            // id_faktura would link invoices to key 0.
            int NewKod_fa_sdr = 0;

            while (_nactiDalsi(xRead, Start_Depth))
            {
                // The check runs before every element, so a cancelled import stops partway through
                // the section, and the rows already added stay in A8_ds.
                if (!threadBezi)
                    return DBNull.Value;

                switch (xRead.Name)
                {
                    case "id_faktura":
                        // Clearing the shared NacitamOBD flag here lets the sazba1, sazba2 and
                        // sazba3 cases below store their rates for this invoice.
                        NacitamOBD = false;
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // The temporary key is the negative of the row count plus one,
                            // computed before the row is added. For example, 3 existing rows give
                            // -4 and an empty table gives -1.
                            NewKod_fa_sdr = 0 - (A8_ds.Tables["f_faktury_sdruzeni"].Rows.Count + 1);
                            newDr_fak_sdr = A8_ds.Tables["f_faktury_sdruzeni"].NewRow();
                            // The row joins the table before its columns are filled, so it stays
                            // in f_faktury_sdruzeni even if a later element is missing or fails to
                            // parse.
                            A8_ds.Tables["f_faktury_sdruzeni"].Rows.Add(newDr_fak_sdr);
                            newDr_fak_sdr["kod"] = NewKod_fa_sdr;
                            newDr_fak_sdr["kod_novy"] = NewKod_fa_sdr;
                            //Číslo variaby bude = -1 - tim bude považováno za číslo variabilní
                            newDr_fak_sdr["k_varianta"] = -1;
                            // These defaults stand until a later element overwrites them.
                            // zapocitatelne keeps true when its element is absent or
                            // ImportovatZapocitatelne is off.
                            newDr_fak_sdr["zaloha"] = 0;
                            newDr_fak_sdr["znacka"] = nazev;
                            newDr_fak_sdr["zapocitatelne"] = true;
                            newDr_fak_sdr["prenes_DPH"] = 0;
                            newDr_fak_sdr["sleva_bez_valor"] = false;
                            if (CisloFa_Zaokr && cislo_faktury is int && ((int)cislo_faktury) > 0)
                                newDr_fak_sdr["k_vyr_fak"] = 0 - Convert.ToInt32(cislo_faktury);

                            // With TELDAREL_EU_fondy set, the phase starts at 2, which is the same
                            // fallback value the faze_FA case uses, and a later faze_FA element
                            // can still change it.
                            if (TELDAREL_EU_fondy)
                                newDr_fak_sdr["typ_teldarel_faze_ZP"] = 2;
                        }
                        break;
                    case "id_investor":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            nazev.Trim();
                            // The partner key is looked up by trimmed id in sls.sl_partneri and
                            // passed through _nullSafe before it is stored. The id_dodavatel and
                            // id_partner_vlastnik_cd cases use the same lookup for their columns.
                            newDr_fak_sdr["k_investor"] = _nullSafe(sls.sl_partneri[nazev.Trim()]);
                        }
                        break;
                    case "id_dodavatel":
                        if (!xRead.IsEmptyElement)
                        {

                            nazev = xRead.ReadString();
                            newDr_fak_sdr["k_dodavatel"] = _nullSafe(sls.sl_partneri[nazev.Trim()]);
                        }
                        break;
                    case "id_partner_vlastnik_cd":
                        if (!xRead.IsEmptyElement)
                        {

                            nazev = xRead.ReadString();
                            newDr_fak_sdr["k_vlastnik_cd"] = _nullSafe(sls.sl_partneri[nazev.Trim()]);
                        }
                        break;
                    case "fa_obd":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["fa_obd"] = nazev;
                        }
                        else
                            newDr_fak_sdr["fa_obd"] = obd_mesic + '/' + obd_rok;

                        // mesic and rok are written from the same two locals whether or not the
                        // element had text.
                        newDr_fak_sdr["mesic"] = obd_mesic;
                        newDr_fak_sdr["rok"] = obd_rok;
                        break;
                    case "zdan_obd":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // A date that fails to parse is ignored and leaves zdan_obd as it was.
                            // The odeslani and dat_platby cases handle failures the same way.
                            try
                            {
                                newDr_fak_sdr["zdan_obd"] = Str2DateTime(nazev);
                            }
                            catch { }
                        }
                        break;
                    case "por_cislo":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["por_cislo"] = nazev;
                        }

                        break;
                    case "smlouva":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["smlouva"] = nazev;
                        }
                        break;
                    // Both element names fill the single column smlouva_objednatel.
                    case "smlouva_obj"://Použito pro smlouvu_objenatele  - změna 2015.11.10
                    case "smlouva_objednatel":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["smlouva_objednatel"] = nazev;
                        }
                        break;
                    case "id_ucet_obj2":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // The value is expected in the form account/bankcode. For example,
                            // "123456789/0100" splits into the account "123456789" and the bank
                            // code "0100".
                            string[] nazevPole = nazev.Split('/');
                            string uctObjednatel = nazevPole[0];

                            string strBU4 = nazevPole[1];

                            // The first lookup finds the c_banky key for the bank code. Single
                            // quotes are doubled so that the value stays inside the SQL string
                            // literal.
                            object objBU4 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", 
                                "c_banky", "kod_banky = '" + strBU4.Replace("'", "''") + "'");
                            if (objBU4 is int)
                            {
                                // The second lookup finds the account in c_partneri_bu by trimmed
                                // znacka and bank key. k_ucet_obj2 is set only when both lookups
                                // return an int, and otherwise it is left unchanged.
                                object obj_sql_p =
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_partneri_bu", 
                                    "ltrim(rtrim(znacka))='" + uctObjednatel.Replace("'", "''") + "' and k_banka = " + objBU4);
                                if (obj_sql_p is int)
                                {
                                    newDr_fak_sdr["k_ucet_obj2"] = Convert.ToInt32(obj_sql_p);
                                }
                            }
                        }
                        break;
                    case "faze_FA":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // An element written with separate start and end tags but no text is
                            // not IsEmptyElement, so ReadString returns "" here and the phase
                            // falls back to 2.
                            if (nazev == string.Empty)
                            {
                                newDr_fak_sdr["typ_teldarel_faze_ZP"] = 2;
                            }
                            else
                            {
                                int faze = 0;
                                // The finally block runs after either path. A text that converts
                                // to 1 through 4 is kept; "7" becomes 2, and "abc" fails
                                // conversion, leaves faze at 0 and so also becomes 2.
                                try
                                {
                                    faze = Convert.ToInt32(nazev);
                                }
                                catch
                                {
                                    faze = 0;
                                }
                                finally
                                {
                                    if ((faze > 0) && (faze < 5))
                                        newDr_fak_sdr["typ_teldarel_faze_ZP"] = faze;
                                    else
                                        newDr_fak_sdr["typ_teldarel_faze_ZP"] = 2;
                                }
                            }
                        }
                        else
                            newDr_fak_sdr["typ_teldarel_faze_ZP"] = 2;
                        break;
                    case "odeslani":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["odeslani"] = Str2DateTime(nazev);
                            }
                            catch { }

                        }
                        break;
                    case "splatnost":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["splatnost"] = Str2DateTime(nazev);
                        }
                        break;
                    case "vystaveni":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // vystaveni_tisk starts out with the issue date, and a vystaveni_tisk
                            // element read later replaces it.
                            newDr_fak_sdr["vystaveni"] = Str2DateTime(nazev);
                            newDr_fak_sdr["vystaveni_tisk"] = Str2DateTime(nazev);
                            // When Str2DateTime gives DBNull.Value, the break leaves the switch
                            // early and no period values are derived from the issue date.
                            if (newDr_fak_sdr["vystaveni"] == "" || newDr_fak_sdr["vystaveni"] == null || newDr_fak_sdr["vystaveni"] == DBNull.Value)
                                break;

                            DateTime date_vystaveni = Convert.ToDateTime(newDr_fak_sdr["vystaveni"]);
                            // The month is zero-padded. For example, an issue date in March 2015
                            // gives "03" and "2015", and these strings feed mesic, rok and fa_obd
                            // in the steps below.
                            string str_vystaveni_mesic = date_vystaveni.Month < 10 ? "0" + date_vystaveni.Month : date_vystaveni.Month.ToString();
                            string str_vystaveni_rok = date_vystaveni.Year.ToString();

                            if (newDr_fak_sdr["mesic"] == "" || newDr_fak_sdr["rok"] == "")
                            {
                                newDr_fak_sdr["mesic"] = str_vystaveni_mesic;
                                newDr_fak_sdr["rok"] = str_vystaveni_rok;
                            }

                            if (newDr_fak_sdr["fa_obd"] == "/" || newDr_fak_sdr["fa_obd"] == "" || newDr_fak_sdr["fa_obd"] == null || newDr_fak_sdr["fa_obd"] == DBNull.Value)
                                newDr_fak_sdr["fa_obd"] = str_vystaveni_mesic + "/" + str_vystaveni_rok;
                        }
                        break;
                    case "vystaveni_tisk":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["vystaveni_tisk"] = Str2DateTime(nazev);
                        }
                        break;
                    case "za_zhotovitele":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["za_zhotovitele"] = nazev;
                        }
                        break;
                    case "za_objednatele":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["za_objednatele"] = nazev;
                        }
                        break;
                    case "sleva_bez_valor":
                        {
                            // This case does not check IsEmptyElement, and an empty or missing
                            // text stores false. Only the exact text "1" gives true, so "true" or
                            // "2" also store false.
                            string pole2 = xRead.ReadString();
                            if (pole2 != "")
                            {
                                if (pole2 == "1")
                                    newDr_fak_sdr[xRead.Name] = true;
                                else
                                    newDr_fak_sdr[xRead.Name] = false;
                            }
                            else
                                newDr_fak_sdr[xRead.Name] = false;
                        }
                        break;
                    case "prenes_DPH":
                        {
                            // Same rule as sleva_bez_valor. The row was created with 0 in this
                            // column, and an element here replaces that with a bool.
                            string pole2 = xRead.ReadString();
                            if (pole2 != "")
                            {
                                if (pole2 == "1")
                                    newDr_fak_sdr[xRead.Name] = true;
                                else
                                    newDr_fak_sdr[xRead.Name] = false;
                            }
                            else
                                newDr_fak_sdr[xRead.Name] = false;
                        }
                        break;

                    case "kde":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["kde"] = nazev;
                        }
                        break;
                    case "spravce_fa_torlador":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["spravce_fa_torlador"] = nazev;
                        }
                        break;
                    case "czcpa":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["czcpa"] = nazev;
                        }
                        break;
                    case "zalohova_f":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // Only the text "0" means false. Any other text, such as "1" or "2",
                            // stores true, while an empty element leaves the column unset.
                            if (nazev == "0")
                                newDr_fak_sdr["zalohova_f"] = false;
                            else
                                newDr_fak_sdr["zalohova_f"] = true;
                        }
                        break;
                    case "valorizacni_f":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            if (nazev == "0")
                                newDr_fak_sdr["valorizacni_f"] = false;
                            else
                                newDr_fak_sdr["valorizacni_f"] = true;
                        }
                        break;
                    case "typ_zadani":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["typ_zadani"] = nazev;
                        }
                        break;
                    case "cerpano_zaklad1":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                // If parsing fails, 0 is stored. This differs from zdan_obd, where
                                // a failed parse leaves the previous value in place. All six
                                // cerpano_ cases follow this rule.
                                newDr_fak_sdr["cerpano_zaklad1"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_zaklad1"] = 0; }
                        }
                        break;
                    case "cerpano_zaklad2":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["cerpano_zaklad2"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_zaklad2"] = 0; }
                        }
                        break;
                    case "cerpano_zaklad3":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["cerpano_zaklad3"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_zaklad3"] = 0; }
                        }
                        break;
                    case "cerpano_valor1":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["cerpano_valor1"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_valor1"] = 0; }
                        }
                        break;
                    case "cerpano_valor2":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["cerpano_valor2"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_valor2"] = 0; }
                        }
                        break;
                    case "cerpano_valor3":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["cerpano_valor3"] = Str2Decimal(nazev);
                            }
                            catch { newDr_fak_sdr["cerpano_valor3"] = 0; }
                        }
                        break;
                    case "valorizace":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            // There is no try block here, so whatever Str2Decimal throws on bad
                            // text leaves this method. The same applies to the other plain amount
                            // cases down to zbyva.
                            newDr_fak_sdr["valorizace"] = Str2Decimal(nazev);
                        }
                        break;
                    case "valorizace_p":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["valorizace_p"] = Str2Decimal(nazev);
                        }
                        break;
                    case "sleva":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sleva"] = Str2Decimal(nazev);
                        }
                        break;
                    case "sleva_p":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sleva_p"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zaklad1":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zaklad1"] = Str2Decimal(nazev);

                        }
                        break;
                    case "zaklad2":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zaklad2"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zaklad3":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zaklad3"] = Str2Decimal(nazev);
                        }
                        break;
                    case "dph1":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["dph1"] = Str2Decimal(nazev);
                        }
                        break;
                    case "dph2":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["dph2"] = Str2Decimal(nazev);
                        }
                        break;
                    case "dph3":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["dph3"] = Str2Decimal(nazev);
                        }
                        break;
                    case "nezaokrouhlovat_dph":
                        if (!xRead.IsEmptyElement)
                        {
                            string pole2 = xRead.ReadString();
                            // An empty text leaves the column unchanged, unlike sleva_bez_valor
                            // and prenes_DPH, which store false in that case.
                            if (pole2 != "")
                            {
                                if (pole2 == "1")
                                    newDr_fak_sdr["nezaokrouhlovat_dph"] = true;
                                else
                                    newDr_fak_sdr["nezaokrouhlovat_dph"] = false;
                            }
                        }
                        break;
                    case "pozastavka_p":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["pozastavka_p"] = Str2Decimal(nazev);
                        }
                        break;
                    case "pozastavka":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["pozastavka"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zadrzne_p":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zadrzne_p"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zadrzne":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zadrzne"] = Str2Decimal(nazev);
                        }
                        break;
                    case "celkem":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["celkem"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zaloha_p":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zaloha_p"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zaloha"] = Str2Decimal(nazev);
                        }
                        break;
                    case "typ_sazby_zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["typ_sazby_zaloha"] = nazev;
                            }
                            catch { }
                        }
                        break;
                    case "dph_zaloha":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["dph_zaloha"] = Str2Decimal(nazev);
                        }
                        break;
                    case "zbyva":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["zbyva"] = Str2Decimal(nazev);
                        }
                        break;
                    case "subd_int":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                // Parse failures are swallowed and the column keeps its current
                                // value. The subd_ext, eib and sr cases work the same way.
                                newDr_fak_sdr["subd_int"] = Str2Decimal(nazev);
                            }
                            catch { }
                        }
                        break;
                    case "subd_ext":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["subd_ext"] = Str2Decimal(nazev);
                            }
                            catch { }
                        }
                        break;
                    case "eib":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["eib"] = Str2Decimal(nazev);
                            }
                            catch { }
                        }
                        break;
                    case "sr":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["sr"] = Str2Decimal(nazev);
                            }
                            catch { }
                        }
                        break;
                    case "fce_objednatel":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["fce_objednatel"] = nazev;
                        }
                        break;
                    case "fce_zhotovitel":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["fce_zhotovitel"] = nazev;
                        }
                        break;
                    case "zaplaceno":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["zaplaceno"] = nazev;
                            }
                            catch { }

                        }
                        break;
                    case "dat_platby":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            try
                            {
                                newDr_fak_sdr["dat_platby"] = Str2DateTime(nazev);
                            }
                            catch { }

                        }
                        break;
                    case "zapocitatelne":
                        // The text is read only when the table has the column. It is applied only
                        // when ImportovatZapocitatelne is set, so with that flag off the element
                        // is read and discarded.
                        if (newDr_fak_sdr.Table.Columns.Contains("zapocitatelne") && !xRead.IsEmptyElement)//kontrola zda v XML je elent zapocitatelne - chybějící elemnt natavuje default hodnotu true
                        {
                            string pole = xRead.ReadString();
                            if (ImportovatZapocitatelne && pole != "")
                            {
                                if (pole == "1")
                                    newDr_fak_sdr["zapocitatelne"] = true;
                                else
                                    newDr_fak_sdr["zapocitatelne"] = false;
                            }
                        }
                        break;
                    case "datum_smlouvy_obj":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["datum_smlouvy_obj"] = Str2DateTime(nazev);
                        }
                        break;
                    case "datum_smlouvy":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["datum_smlouvy"] = Str2DateTime(nazev);
                        }
                        break;
                    case "isprofin":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["isprofin"] = nazev;
                        }
                        break;
                    case "uc_doklad":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["uc_doklad"] = nazev;
                        }
                        break;
                    case "var_symbol":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["var_symbol"] = nazev;
                        }
                        break;
                    case "sazba1":
                        // The rates are stored only when a row exists and the shared NacitamOBD
                        // flag is false. That flag can be set outside this method, and while it is
                        // true these elements are skipped.
                        if (newDr_fak_sdr != null && !NacitamOBD && !xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sazba1"] = Str2Decimal(nazev);
                        }
                        break;
                    case "sazba2":
                        if (newDr_fak_sdr != null && !NacitamOBD && !xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sazba2"] = Str2Decimal(nazev);
                        }
                        break;
                    case "sazba3":
                        if (newDr_fak_sdr != null && !NacitamOBD && !xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sazba3"] = Str2Decimal(nazev);
                        }
                        break;
                    case "sazba_dph_zaloha":
                        // Unlike sazba1 to sazba3, this rate is not gated by NacitamOBD.
                        if (newDr_fak_sdr != null && !xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["sazba_dph_zaloha"] = Str2Decimal(nazev);
                        }
                        break;
                    case "mesic_dan_obdobi":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["mesic_dan_obdobi"] = nazev;
                        }
                        break;
                    case "rok_dan_obdobi":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["rok_dan_obdobi"] = nazev;
                        }
                        break;
                    case "poznamka":
                        if (!xRead.IsEmptyElement)
                        {
                            nazev = xRead.ReadString();
                            newDr_fak_sdr["poznamka"] = nazev;
                        }
                        break;
                    case "SeznamFA":
                        // NactiVazbyFa consumes the SeznamFA subtree and writes the current
                        // temporary key into k_FA_sdruzeni of every f_faktury row whose znacka
                        // matches a listed id.
                        NactiVazbyFa(xRead, NewKod_fa_sdr);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// načítání provázaných dokladů
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="kodSdruzeneFa"></param>
        private void NactiVazbyFa(XmlReader reader, int kodSdruzeneFa)
        {
            // The loop runs until the reader reaches the starting element's end tag. Each Read
            // moves one node forward, so the loop also ends at the end of the document, when Read
            // returns false.
            int _depth = reader.Depth;
            // An empty element has no children, so the method returns at once.
            if (reader.IsEmptyElement)
                return;

            // Depth > _depth ends the loop at the end tag of the starting element, before it reads
            // any sibling nodes.
            while (reader.Read() && reader.Depth > _depth)
            {
                #region Vazby faktur
                // Non-element nodes map to an empty name, so text, whitespace and end tags match
                // no case and are skipped.
                switch (reader.NodeType == XmlNodeType.Element ? reader.LocalName : string.Empty)
                {
                    case "id_FA":
                        string id_FA = string.Empty;
                        if (!reader.IsEmptyElement)
                        {
                            // The extra Read moves onto the element's text node, and its trimmed
                            // value is the invoice id.
                            reader.Read();
                            id_FA = reader.Value.Trim();
                        }
                        // Quotes are doubled so that the id stays a string literal in the
                        // DataTable filter. Every row with that znacka is updated, and if none
                        // match, nothing changes.
                        foreach (DataRow drInn in A8_ds.Tables["f_faktury"].Select("znacka='" + id_FA.Replace("'", "''") + "'"))
                        {
                            drInn["k_FA_sdruzeni"] = kodSdruzeneFa;
                        }
                        break;
                }
                #endregion
            }
        }

        /// <summary>
        /// načítání provázaných dokladů
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="kodSdruzeneZP"></param>
        /// <param name="kod_Etapy"></param>
        private void NactiVazbyZP(XmlReader reader, int kodSdruzeneZP, int kod_Etapy)
        {
            // Same reading pattern as NactiVazbyFa, but it links rows of z_zjist_prot through
            // k_ZP_sdruzeni.
            int _depth = reader.Depth;
            if (reader.IsEmptyElement)
                return;

            while (reader.Read() && reader.Depth > _depth)
            {
                #region Vazby faktur
                switch (reader.NodeType == XmlNodeType.Element ? reader.LocalName : string.Empty)
                {
                    case "id_ZP":
                        string id_ZP = string.Empty;
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            id_ZP = reader.Value.Trim();
                        }
                        // The filter also requires k_etapa to equal kod_Etapy, so a protocol with
                        // the same znacka in another stage is left untouched.
                        foreach (DataRow drInn in A8_ds.Tables["z_zjist_prot"].Select("znacka='" + id_ZP.Replace("'", "''") + "' and k_etapa = " + kod_Etapy))
                        {
                            drInn["k_ZP_sdruzeni"] = kodSdruzeneZP;
                        }
                        break;
                }
                #endregion
            }
        }

        /// <summary>
        /// prohozeni měsíce a dne v datumu - zdejší formát date: DD.MM.YYYY nebo MM.DD.YYYY
        /// </summary>
        /// <param name="id_string"></param>
        /// <returns></returns>
        private string PrehodMesicDenvDatumu(string id_string)
        {
            //mesic_den
            //27.12.2010
            if (id_string.Contains("/"))
            {
                // '/' is checked first. Splitting into at most 3 parts keeps anything after the
                // year, such as a time, in the third part: "12/27/2010 10:30" becomes "27/12/2010
                // 10:30".
                string[] pole_string_split = id_string.Split(new char[] { '/' }, 3);
                // 1 + '/' + 0 + '/' + 2 - kompatabilita s t-sql
                id_string = pole_string_split[1] + '/' + pole_string_split[0] + '/' + pole_string_split[2];
            }
            else
            {
                // "27.12.2010" becomes "12.27.2010". The input needs at least two separators, and
                // applying the method twice restores the original order.
                string[] pole_string_split = id_string.Split(new char[] { '.' }, 3);
                // 1 + '.' + 0 + '.' + 2 - kompatabilita s t-sql
                id_string = pole_string_split[1] + '.' + pole_string_split[0] + '.' + pole_string_split[2];
            }
            return id_string;
        }

        #region rozpis a splatky
        /// <summary>
        /// import rozpisu splatek pro sdruženou fakturu z XML
        /// </summary>
        /// <param name="xRead"></param>
        /// <param name="kod_faktury"></param>
        /// <returns></returns>
        private object _importRozpisuFa(XmlTextReader xRead, int kod_faktury)
        {
            // null is returned when the loop ends normally, and DBNull.Value when threadBezi stops
            // it.
            object ret = null;
            int Start_Depth = xRead.Depth;
            // Resetting the shared NewDrSplatky field lets the RozpisPSR case tell whether a nazev
            // element has already created an installment row in this call.
            NewDrSplatky = null;

            while (_nactiDalsi(xRead, Start_Depth))
            {
                if (!threadBezi)
                    return DBNull.Value;

                string hod_split;
                switch (xRead.Name)
                {
                    case "nazev":
                        hod_split = string.Empty;
                        if (!xRead.IsEmptyElement)
                            hod_split = xRead.ReadString().Trim();

                        // Each nazev starts a new installment row. The datum, cena and RozpisPSR
                        // elements that follow apply to the latest row, so nazev has to come
                        // before datum and cena.
                        NewDrSplatky = A8_ds.Tables["f_inv_splatky"].NewRow();
                        A8_ds.Tables["f_inv_splatky"].Rows.Add(NewDrSplatky);
                        NewDrSplatky["k_faktura"] = kod_faktury;
                        NewDrSplatky["nazev"] = hod_split;
                        // The key is computed after Add, so the count already includes the new
                        // row. An empty table gives -2 here, unlike f_faktury_sdruzeni, where the
                        // first key is -1.
                        NewDrSplatky["kod"] = 0 - (A8_ds.Tables["f_inv_splatky"].Rows.Count + 1);
                        NewDrSplatky["kod_novy"] = 0 - (A8_ds.Tables["f_inv_splatky"].Rows.Count + 1);
                        break;
                    case "datum":
                        hod_split = string.Empty;
                        if (!xRead.IsEmptyElement)
                            hod_split = xRead.ReadString().Trim();

                        #region Formátování datumu
                        // JinyFormatDatumu is a shared field. Once it is set, every later date,
                        // including those in later calls, is swapped to month-first order before
                        // parsing.
                        if (!JinyFormatDatumu)
                        {
                            NewDrSplatky["datum"] = Str2DateTime(hod_split);
                        }
                        else
                        {
                            hod_split = PrehodMesicDenvDatumu(hod_split);
                            NewDrSplatky["datum"] = Str2DateTime(hod_split);
                        }

                        // The first date that Str2DateTime cannot read in day-first order switches
                        // the flag. The date is parsed again with day and month swapped; for
                        // example, "12.27.2010" becomes "27.12.2010".
                        if (!JinyFormatDatumu && NewDrSplatky["datum"] == DBNull.Value)
                        {
                            JinyFormatDatumu = true;
                            hod_split = PrehodMesicDenvDatumu(hod_split);
                            NewDrSplatky["datum"] = Str2DateTime(hod_split);

                            // After the switch, the dates already stored in other f_inv_splatky
                            // rows are swapped as well, so every row in the table is read under
                            // the same order.
                            foreach (DataRow dr in A8_ds.Tables["f_inv_splatky"].Rows)
                            {
                                if (dr != NewDrSplatky && dr["datum"] != DBNull.Value)
                                {
                                    // Each stored date is turned back into text with ToString,
                                    // swapped and parsed again. This depends on that text using
                                    // the '.' or '/' separators that PrehodMesicDenvDatumu splits
                                    // on.
                                    hod_split = dr["datum"].ToString();
                                    hod_split = PrehodMesicDenvDatumu(hod_split);
                                    dr["datum"] = Str2DateTime(hod_split);
                                }
                            }
                        }
                        #endregion
                        break;
                    case "cena":
                        hod_split = string.Empty;
                        if (!xRead.IsEmptyElement)
                            hod_split = xRead.ReadString().Trim();

                        NewDrSplatky["cena"] = Str2Decimal(hod_split);
                        break;
                    case "RozpisPSR":
                        if (!xRead.IsEmptyElement)
                        {
                            // A RozpisPSR element with no preceding nazev gets an unnamed
                            // installment row, so the breakdown always has a row key to refer to.
                            if (NewDrSplatky == null)
                            {
                                NewDrSplatky = A8_ds.Tables["f_inv_splatky"].NewRow();
                                A8_ds.Tables["f_inv_splatky"].Rows.Add(NewDrSplatky);
                                NewDrSplatky["k_faktura"] = kod_faktury;
                                NewDrSplatky["kod"] = 0 - (A8_ds.Tables["f_inv_splatky"].Rows.Count + 1);
                                NewDrSplatky["kod_novy"] = 0 - (A8_ds.Tables["f_inv_splatky"].Rows.Count + 1);
                            }
                            // The cast needs kod to hold an int, which both the row creation here
                            // and the nazev case provide.
                            NactiRozpisSplatky(xRead, (int)NewDrSplatky["kod"], kod_faktury);
                        }

                        break;
                }
            }

            return ret;
        }

        private object NactiRozpisSplatky(XmlTextReader xRead, int kod_splatky, int kod_faktury)
        {
            // The return values follow the same rule as in _importRozpisuFa: null when the loop
            // finishes, DBNull.Value when threadBezi stops it.
            object ret = null;
            int Start_Depth = xRead.Depth;
            string nazev;
            DataRow newRowRozpis = null;
            while (_nactiDalsi(xRead, Start_Depth))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (xRead.Name)
                {
                    case "id_psr_investor":
                        nazev = xRead.ReadString().Trim();
                        // Each id_psr_investor starts a new breakdown row that is not yet in the
                        // table. It replaces any earlier row that was never added.
                        newRowRozpis = A8_ds.Tables["f_inv_rozpis"].NewRow();
                        newRowRozpis["k_faktura"] = kod_faktury;
                        newRowRozpis["k_splatka"] = kod_splatky;

                        // The type is looked up first in sls.sl_sr_typy and, if that does not
                        // yield an int, in sls.sl_srInv_typy.
                        newRowRozpis["k_typ_sr"] = _nullSafe(sls.sl_sr_typy[nazev]);
                        if (!(newRowRozpis["k_typ_sr"] is int))
                            newRowRozpis["k_typ_sr"] = _nullSafe(sls.sl_srInv_typy[nazev]);

                        //2015.02.17 pokud nenajdu položku čísleníku fakura není rozpadlá a NewRowRozpis["k_typ_sr"] is int - skončí pokus o vložení položky
                        newRowRozpis["kod"] = 0 - (A8_ds.Tables["f_inv_rozpis"].Rows.Count + 1);
                        // The row is not yet added when the key is computed, so the count excludes
                        // it. For example, 5 rows already in f_inv_rozpis give -6.
                        newRowRozpis["kod_novy"] = 0 - (A8_ds.Tables["f_inv_rozpis"].Rows.Count + 1);
                        break;
                    case "id_partner":
                        nazev = xRead.ReadString();
                        // The partner goes into the row created by the last id_psr_investor, so
                        // that element has to come first.
                        newRowRozpis["k_partner"] = _nullSafe(sls.sl_partneri[nazev.Trim()]);
                        break;
                    case "cena":
                        nazev = xRead.ReadString();
                        try
                        {
                            // A failed amount parse is ignored, and the row can still be added
                            // without a cena value.
                            newRowRozpis["cena"] = Str2Decimal(nazev);
                        }
                        catch { }

                        // The row joins f_inv_rozpis only here, at its cena element, and only when
                        // k_typ_sr resolved to an int.
                        if (newRowRozpis["k_typ_sr"] is int)
                            A8_ds.Tables["f_inv_rozpis"].Rows.Add(newRowRozpis);
                        break;
                }
            }
            return ret;
        }
        #endregion
        #endregion
    }
}
